/*
 * Drives a truck from on-screen controls on every physics step. Engine RPM comes from the front
 * wheels and the current gear, and ShiftGears may then change the gear. The pedal, lever and
 * steering-wheel components set torque, brakes and steering on all four wheel colliders, and the
 * engine sound's pitch follows RPM. Start sets the sign text and centre of mass, and the collision
 * callbacks handle winning and crash sounds.
 */
using UnityEngine;

[System.Serializable]
public class k_CamionManejo : MonoBehaviour
{
	public  k_LevelManager levelManager ;
	public  Transform CenterOfMass ;
	public  TextMesh pano ;
	public  WheelCollider FrontLeftWheel ;
	public  WheelCollider FrontRightWheel ;
	public  WheelCollider backLeftWheel ;
	public  WheelCollider backRightWheel ;
	public  t_kontrolmobile volante ;
	public  k_PedalAcelerador pedalAcelerador ;
	public  k_PedalFreno pedalFreno ;
	public  k_PalancaCambios palancaCambios ;
	public  AudioClip CrashSound ;
	public  int MaxSpeedFwd = 6 ;
	public  int MaxSpeedRev = 3 ;
	public  float[] GearRatio ;
	public  int CurrentGear ;
	public  float EngineTorque = 800f ;
	public  float MaxEngineRPM = 3000f ;
	public  float MinEngineRPM = 1000f ;
	public  float BrakeTorque = 10000 ;
	private  float EngineRPM ;
	public  bool AttachedTrailer ;

	// Use this for initialization
	public void Start ()
	{
		// Any language setting except "eng" shows the saved "yazi" text. GetString returns an
		// empty string for a missing key, so the fixed label is the fallback.
		if ((PlayerPrefs.GetString ("dil") != "eng")) {
			if ((PlayerPrefs.GetString ("yazi") != string.Empty)) {
				pano.text = PlayerPrefs.GetString ("yazi") ;
			}
			else {
				pano.text = "Baba Yorgun" ;
			}
		}
		else {
			pano.text = PlayerPrefs.GetString (string.Empty) ;
		}

		GetComponent<Rigidbody>().centerOfMass = CenterOfMass.localPosition ;
	}
	// FixedUpdate is called once per Physics frame rate
	public void FixedUpdate ()
	{
		// Averages the front wheel RPMs and scales by the current ratio, so 100 and 120 rpm at
		// ratio 4 give 440. GearRatio must hold an entry at CurrentGear.
		EngineRPM = (((FrontLeftWheel.rpm + FrontRightWheel.rpm) / 2) * GearRatio [CurrentGear]);
		ShiftGears ();
		// Pitch is 1 plus the RPM fraction. 1500 of 3000 gives 1.5, while 3600 gives 2.2, which
		// exceeds 2 and is reset to 1.5.
		GetComponent<AudioSource>().pitch = Mathf.Abs ((EngineRPM / MaxEngineRPM)) + 1 ;
		if (!((GetComponent<AudioSource>().pitch <= 2))) {
			GetComponent<AudioSource>().pitch = 1.5f ;
		}

		if (!(palancaCambios.palancaReversa)) {
			// Forward torque is EngineTorque over the ratio, times pedal input, times 12, so 800 /
			// 4 * 1 * 12 = 2400.
			backLeftWheel.motorTorque = ((EngineTorque / GearRatio [CurrentGear]) * pedalAcelerador.forward) * 12 ;
			backRightWheel.motorTorque = ((EngineTorque / GearRatio [CurrentGear]) * pedalAcelerador.forward) * 12 ;
			FrontLeftWheel.motorTorque = ((EngineTorque / GearRatio [CurrentGear]) * pedalAcelerador.forward) * 12 ;
			FrontRightWheel.motorTorque = ((EngineTorque / GearRatio [CurrentGear]) * pedalAcelerador.forward) * 12 ;
			// Above MaxSpeedFwd the torque is zeroed for this step, so the truck coasts until it
			// slows.
			if (!((GetComponent<Rigidbody>().velocity.magnitude <= MaxSpeedFwd))) {
				backRightWheel.motorTorque = 0 ;
				backLeftWheel.motorTorque = 0 ;
				FrontLeftWheel.motorTorque = 0 ;
				FrontRightWheel.motorTorque = 0 ;
			}
		}
		if (palancaCambios.palancaReversa) {
			// Reverse scales by -8 instead of 12, pushing backward.
			backLeftWheel.motorTorque = ((EngineTorque / GearRatio [CurrentGear]) * pedalAcelerador.forward) * -8 ;
			backRightWheel.motorTorque = ((EngineTorque / GearRatio [CurrentGear]) * pedalAcelerador.forward) * -8 ;
			FrontLeftWheel.motorTorque = ((EngineTorque / GearRatio [CurrentGear]) * pedalAcelerador.forward) * -8 ;
			FrontRightWheel.motorTorque = ((EngineTorque / GearRatio [CurrentGear]) * pedalAcelerador.forward) * -8 ;
			if (!((GetComponent<Rigidbody>().velocity.magnitude <= MaxSpeedRev))) {
				backRightWheel.motorTorque = 0 ;
				backLeftWheel.motorTorque = 0 ;
				FrontLeftWheel.motorTorque = 0 ;
				FrontRightWheel.motorTorque = 0 ;
			}
		}
		// Brakes apply in either direction, on top of any motor torque.
		FrontLeftWheel.brakeTorque = BrakeTorque * pedalFreno.brake ;
		FrontRightWheel.brakeTorque = BrakeTorque * pedalFreno.brake ;
		backLeftWheel.brakeTorque = BrakeTorque * pedalFreno.brake ;
		backRightWheel.brakeTorque = BrakeTorque * pedalFreno.brake ;
		// The wheel angle is inverted and divided by 12, so 240 becomes -20 degrees.
		FrontLeftWheel.steerAngle = -volante.angle / 12 ;
		FrontRightWheel.steerAngle = -volante.angle / 12 ;
	}
	public void ShiftGears ()
	{
		int AppropriateGear ;
		// At or above MaxEngineRPM, this takes the first ratio in array order that keeps
		// front-left RPM below the limit. With ratios 4, 2, 1 at 900 rpm, that is index 1 (1800).
		// If none qualifies, the gear stays.
		if (!((EngineRPM < MaxEngineRPM))) {
			AppropriateGear = CurrentGear ;
			for (int i = 0; (i < GearRatio.Length); i++) {
				if (!(((FrontLeftWheel.rpm * GearRatio [i]) >= MaxEngineRPM))) {
					AppropriateGear = i ;
					break;
				}
			}
			CurrentGear = AppropriateGear ;
		}
		// At or below MinEngineRPM, this scans from the last ratio down for the first that lifts
		// RPM above the minimum.
		if (!((EngineRPM > MinEngineRPM))) {
			AppropriateGear = CurrentGear ;
			for (int j = (GearRatio.Length - 1); (j >= 0); j--) {
				if (!(((FrontLeftWheel.rpm * GearRatio [j]) <= MinEngineRPM))) {
					AppropriateGear = j ;
					break;
				}
			}
			CurrentGear = AppropriateGear ;
		}
	}
	public void OnTriggerEnter (Collider other)
	{
		if ((other.name == "WinPoint")) {
			// The static gameEnded flag stops Win from being called again after the game is over.
			if (!(k_LevelManager.gameEnded)) {
				levelManager.Win ();
			}
		}
	}
	public void OnCollisionEnter (Collision collision)
	{
		// No crash sound plays for listed collider names or after the game ends.
		if ((collision.collider.name != "Bridge") && (collision.collider.name != "road") && (collision.collider.name != "hayvan") && (collision.collider.name != "odun") && (collision.collider.name != "yon") && (collision.collider.name != "Ground") && (collision.collider.name != "Terrain") && (collision.collider.name != "yuk") && (collision.collider.name != "hayvan") && (collision.collider.name != "Acoplado") && !(k_LevelManager.gameEnded)) {
			GetComponent<AudioSource>().PlayOneShot (CrashSound);
		}
	}
}
