/*
 * Holds a sound button image and its on and off sprites, all set in the Inspector.
 */
using UnityEngine;
using UnityEngine.UI;
public class ToggleSound : MonoBehaviour {
	public Image soundButton;
	public Sprite soundOn;
	public Sprite soundOff;

	void Update () {
	
	}
}
