using UnityEngine;

[System.Serializable]
public class k_LevelManager : MonoBehaviour
{
	public static  bool gameEnded ;
	public  GameObject winPanel ;
	public  GameObject gameOverPanel ;
	public  TextMesh gameOverText ;

	// A static outlives a scene, so each level starts running again.
	public void Start ()
	{
		gameEnded = false ;
	}
	public void Win ()
	{
		gameEnded = true ;
		winPanel.active = true ;
	}
	public void GameOver (string message)
	{
		gameEnded = true ;
		gameOverText.text = message ;
		gameOverPanel.active = true ;
	}
}
