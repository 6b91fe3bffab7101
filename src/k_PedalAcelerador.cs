/*
 * Sets forward each Update to 1 while any touch that has not ended or been cancelled lies on the
 * pedal's button, else 0. The brake pedal reuses Pressed.
 */
using UnityEngine;

[System.Serializable]
public class k_PedalAcelerador : MonoBehaviour
{
	public  float forward ;

	public void Update ()
	{
		forward = Pressed (GetComponent<GUITexture>()) ;
	}
	public static float Pressed (GUITexture pedal)
	{
		foreach (Touch t in Input.touches) {
			if ((t.phase != TouchPhase.Ended) && (t.phase != TouchPhase.Canceled) && (pedal.HitTest (t.position))) {
				return 1 ;
			}
		}
		return 0 ;
	}
}
