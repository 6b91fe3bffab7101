/*
 * Ends the game when this object's collider hits one named Terrain or yasak, with a message chosen
 * by the dil preference.
 */
using UnityEngine;

[System.Serializable]
public class k_yeredustu : MonoBehaviour  {
   public AudioClip CrashSound;
	public k_LevelManager levelManager;

	public virtual void Start() {
	}

	public virtual void Update() {
	}

	public virtual void OnCollisionEnter(Collision collision) {
		// The else pairs with the dil check, so any value other than "eng" gives the second
		// message; nothing happens once gameEnded is true.
		if(collision.collider.name == "Terrain" || collision.collider.name == "yasak") if(!k_LevelManager.gameEnded) if(PlayerPrefs.GetString("dil", "eng") == "eng") levelManager.GameOver("Cargo !! Crashed!"); else levelManager.GameOver("Yuk Kamyondan Dustu !!");
	}

	public virtual void Main() {
	}
}
