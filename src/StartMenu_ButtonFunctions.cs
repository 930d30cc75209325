/*
 * Start menu actions. Escape quits, and the buttons open the store page, load the Game scene, or
 * mute through SoundManager.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartMenu_ButtonFunctions : MonoBehaviour {
	void Update(){
		if (Input.GetKeyDown (KeyCode.Escape)) {//当Escape键按下时候
			Application.Quit ();
		}
	}
	public void Rate()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example");
	}

	public void Play()
	{
		Application.LoadLevel("Game");
	}

	public void Mute()
	{
		SoundManager.instance.Mute ();
	}

}
