/*
 * Sets brake to 1 while a live touch lies on its button, else 0.
 */
using UnityEngine;

[System.Serializable]
public class k_PedalFreno : MonoBehaviour
{
	public  float brake ;

	public void Update ()
	{
		brake = k_PedalAcelerador.Pressed (GetComponent<GUITexture>()) ;
	}
}
