/*
 * String values that name the on and off states of the sound setting.
 */
using UnityEngine;

[System.Serializable]
public class SoundConstants {
	public const string soundOn = "on";//音响按钮可供选择的选项：在播放和静音
	public const string soundOff = "off";
}
