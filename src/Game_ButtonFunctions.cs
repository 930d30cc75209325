/*
 * Button handlers that open the store page, load the start menu, or reload the current level. Each
 * load also sets time scale back to 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Game_ButtonFunctions : MonoBehaviour {

	public void Rate()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example");
	}

	public void Home()
	{
		Application.LoadLevel("StartMenu");
		Time.timeScale = 1;
	}
	public void Restart()
	{
		Application.LoadLevel(Application.loadedLevel);
		Time.timeScale = 1;
	}
}
