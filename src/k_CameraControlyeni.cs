/*
 * Switches between two cameras when a touch begins on the on-screen camera button: odd taps show
 * camerayukari and hide cameramain, even taps reverse that.
 */
using UnityEngine;

[System.Serializable]
public class k_CameraControlyeni : MonoBehaviour
{
	public  int tik ;
	public  GameObject cameramain ;
	public  GameObject camerayukari ;
	public  GUITexture guitexture_camera ;
	public  int degertik ;

	// Update is called once per frame
	public void Update ()
	{

		if (Input.touchCount != 0) {
			for (int i = 0; (i < Input.touchCount); i++) {
				Touch t = Input.touches [i];
				if ((t.phase == TouchPhase.Began) && (guitexture_camera.HitTest (t.position))) {
					degertik += 1;
					if ((degertik == 1)) {
						cameramain.active = false ;
						camerayukari.active = true ;
					}
					else if ((degertik == 2)) {
						cameramain.active = true ;
						camerayukari.active = false ;
						// Resetting to zero keeps the count cycling 1, 2, 1, 2, so each tap flips
						// the view.
						degertik = 0 ;
					}
				}
			}
		}
	}
	public void OnGUI ()
	{
	}
}
