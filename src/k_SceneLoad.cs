/*
 * Waits the configured number of whole seconds in a coroutine, then loads the scene named by
 * sceneName.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[System.Serializable]
public class k_SceneLoad : MonoBehaviour  {
public string sceneName;
public int time;

	/// <summary>
	/// The field values are copied into the coroutine here, so changing sceneName or time later
	/// does not alter the pending load.
	/// </summary>
	public virtual void Start()  {
		StartCoroutine(LoadScene(sceneName, time));
	}

	public virtual IEnumerator LoadScene(string sceneName, int time)  {
		yield return new WaitForSeconds(time);
		Application.LoadLevel(sceneName);
	}

	public virtual void Main() {
	}
}
