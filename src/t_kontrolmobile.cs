/*
 * A touch beginning on the button claims the wheel and records its angle about the button's
 * centre. Later moves of that finger add their change of angle, and with no such touch angle
 * returns to 0.
 */
using UnityEngine;

[System.Serializable]
public class t_kontrolmobile : MonoBehaviour
{
	public  float angle ;
	public  float maxAngle = 360 ;
	private  int finger = -1 ;
	private  float fingerAngle ;

	// Follows the turn of the finger that grabbed it, counter-clockwise positive, till it lifts.
	public void Update ()
	{
		Rect wheel = GetComponent<GUITexture>().pixelInset ;
		bool held = false ;
		foreach (Touch t in Input.touches) {
			float a = Mathf.Atan2 (t.position.y - wheel.center.y, t.position.x - wheel.center.x) * Mathf.Rad2Deg ;
			if ((t.phase == TouchPhase.Began) && (GetComponent<GUITexture>().HitTest (t.position))) {
				finger = t.fingerId ;
			}
			else if ((t.fingerId == finger) && (t.phase != TouchPhase.Ended) && (t.phase != TouchPhase.Canceled)) {
				// DeltaAngle keeps each step within ±180. For example, 180 to -90 gives -270 % 360
				// = -270, plus 360, so +90.
				angle = Mathf.Clamp (angle + Mathf.DeltaAngle (fingerAngle, a), -maxAngle, maxAngle) ;
			}
			else {
				continue ;
			}
			fingerAngle = a ;
			held = true ;
		}
		if (!held) {
			finger = -1 ;
			angle = 0 ;
		}
	}
}
