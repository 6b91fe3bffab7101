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
		// Other platforms never react.
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			int num = 0;
			Touch[] array = Input.touches;
			for (int length = array.Length; num < length; num++)
			{
				// Only touches that begin this frame over the texture count, so held or dragged
				// fingers never reload.
				if (base.GetComponent<GUITexture>().HitTest(array[num].position) && array[num].phase == TouchPhase.Began)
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
