using UnityEngine;
using PreviewLabs;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

/// <summary>
/// Holds the flight scene's pause state and control mode for the scripts that read them.
/// </summary>
public class GameUIManager : MonoBehaviour {
	
	public static bool pausedMode = false;
	public static bool touchControls = false;
	
	void Start() {
		// The menu's controls switch stores true for touch and false for tilt, and writes true
		// when nothing is stored yet.
		touchControls = PlayerPrefs.GetBool("Controls", true);
	}
}
