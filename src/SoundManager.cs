using UnityEngine;

public class SoundManager : MonoBehaviour {
	public static SoundManager instance;
	public AudioSource efxSource;
	public ToggleSound toggleSound;

	void Awake() {
		instance = this;
	}

	public void PlaySingle(AudioClip clip) {
		if (Manager_Sound.GetInstance().mute) {
			return;
		}
		efxSource.clip = clip;
		efxSource.Play();
	}

	/// <summary>
	/// Turns the sound off, or on again, as Open_Panel's sound button does.
	/// </summary>
	public void Mute() {
		bool mute = !Manager_Sound.GetInstance().mute;
		Manager_Sound.GetInstance().mute = mute;
		foreach (AudioSource audio in gameObject.GetComponents<AudioSource>()) {
			audio.volume = mute ? 0 : 1;
		}
		PlayerPrefs.SetFloat("volume", mute ? 1 : 0);
		PlayerPrefs.Save();
		if (toggleSound != null) {
			toggleSound.soundButton.sprite = mute ? toggleSound.soundOff : toggleSound.soundOn;
		}
	}
}
