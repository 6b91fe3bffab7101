/*
 * Toggles palancaReversa on each touch that begins on the lever's button; a finger held there does
 * not toggle it again.
 */
using UnityEngine;

[System.Serializable]
public class k_PalancaCambios : MonoBehaviour
{
	public  bool palancaReversa ;

	public void Update ()
	{
		foreach (Touch t in Input.touches) {
			if ((t.phase == TouchPhase.Began) && (GetComponent<GUITexture>().HitTest (t.position))) {
				palancaReversa = !palancaReversa ;
			}
		}
	}
}
