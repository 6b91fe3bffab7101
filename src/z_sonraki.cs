/*
 * On Android or iOS, loads the "anasayfa" scene when a touch begins inside this object's
 * GUITexture.
 */
using System;
using UnityEngine;

[Serializable]
public class z_sonraki : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			foreach (Touch touch in Input.touches)
			{
				// Requiring the Began phase fires once per new touch, not on every frame a finger
				// stays down.
				if (GetComponent<GUITexture>().HitTest(touch.position) && touch.phase == TouchPhase.Began)
				{
					Application.LoadLevel("anasayfa");
				}
			}
		}
	}

	public virtual void Main()
	{
	}
}
