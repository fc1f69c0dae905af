using UnityEngine;

/// <summary>
/// Holds the saved settings for the scene. Every scene has one; it must come before the scripts that
/// read it, so its Awake has loaded them first.
/// </summary>
public class Settings_DB : MonoBehaviour {

	public bool isVROn;
	public bool isHighGraphics;

	void Awake () {
		// Any nonzero stored value counts as on, as the menu reads it.
		isVROn = PlayerPrefs.GetInt ("VR_On") != 0;
		isHighGraphics = PlayerPrefs.GetInt ("HG_On") != 0;
	}
}
