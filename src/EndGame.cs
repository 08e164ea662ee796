using UnityEngine;
using PreviewLabs;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

/// <summary>
/// Ends the flight when the launched aircraft comes to rest, and adds the flight's time to the
/// total that the menu's stats screen shows.
/// </summary>
public class EndGame : MonoBehaviour {
	
	// Off until AlignToStart launches the aircraft, which is held still during the countdown.
	private bool stopCheckerOn = false;
	private float resumedAt;
	
	public void ResumeStopChecker() {
		stopCheckerOn = true;
		resumedAt = Time.time;
	}
	
	void Update() {
		if(stopCheckerOn && rigidbody.velocity.magnitude < 0.1f) {
			stopCheckerOn = false;
			PlayerPrefs.SetFloat("TotalTime", PlayerPrefs.GetFloat("TotalTime") + Time.time - resumedAt);
			PlayerPrefs.Flush();
		}
	}
}
