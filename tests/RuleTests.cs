/*
 * Checks the rules behind the flight countdown, the stop checker, back-key quitting, the ad
 * popup's first showing and the options' state buttons. Countdown loads the L13 flight in tilt
 * mode, runs the given commands and returns the first single-digit text drawn, the countdown's
 * current number.
 */
using PreviewLabs;
using UnityEngine;
using Xunit;
using static Play;

// The rules the menu and the flight rest on.
public class RuleTests {

	static string Countdown(params string[] commands) {
		PlayerPrefs.SetBool("Controls", false);
		Run("flight L13", commands);
		return GUI.drawn.Find(d => d.content.Length == 1 && char.IsDigit(d.content[0])).content;
	}

	[Fact]
	public void CountdownRunsOnlyInsideTheTiltLimitsAndPauseResetsIt() {
		// A tilt of 0.34, 0.2, 0.6 lets the count fall from 3 to 2 in 1.5 seconds; -0.36 on the
		// first axis or 0.5 on the second holds it at 3, and a pause resets it to 3.
		Assert.Equal("2", Countdown("tilt 0.34 0.2 0.6", "wait 1.5"));
		Assert.Equal("3", Countdown("tilt -0.36 0 0", "wait 2", "tilt 0 0 0"));
		Assert.Equal("3", Countdown("tilt 0 0.5 0", "wait 2", "tilt 0 0 0"));
		Assert.Equal("3", Countdown("wait 1.5", "pause", "wait 1", "resume"));
	}

	[Fact]
	public void CountdownHeightFollowsTheScreenRatio() {
		PlayerPrefs.SetBool("Controls", true);
		// Expected y is height times a ratio factor minus 4% of the width: 1280x720 gives 720 *
		// 0.74 - 51.2 = 481.6; 3:2 uses 0.72, 4:3 uses 0.69.
		foreach (var (size, y) in new[] { ("1280x720", 720 * 0.74f - 1280 * 0.04f), ("1440x960", 960 * 0.72f - 1440 * 0.04f), ("1024x768", 768 * 0.69f - 1024 * 0.04f) }) {
			Run("flight L13 " + size);
			Assert.Equal(y, GUI.drawn.Find(d => d.content == "4").rect.y, 2);
		}
	}

	[Fact]
	public void StopCheckerStaysOffBeforeTheLaunch() {
		PlayerPrefs.SetBool("Controls", false);
		PlayerPrefs.SetFloat("TotalTime", 5);
		// Tilted out of the limits, the launch never comes, so 5 seconds add nothing; once level,
		// 4 seconds cover the countdown and stop adds 1 to 3 seconds.
		Run("flight L13", "tilt 0.5 0 0", "wait 5");
		Assert.Equal(5, PlayerPrefs.GetFloat("TotalTime"));
		Program.Command("tilt 0 0 0");
		Program.Command("wait 4");
		Program.Command("stop");
		Assert.InRange(PlayerPrefs.GetFloat("TotalTime") - 5, 1, 3);
	}

	[Fact]
	public void BackKeyQuitsOnceInThreeSeconds() {
		// A second back within 3 seconds is ignored; after 3 seconds it quits again.
		Assert.Equal(1, Count(Run("menu", "back", "back"), "quit"));
		Assert.Equal(2, Count(Run("menu", "back", "wait 3", "back"), "quit"));
	}

	[Fact]
	public void NoPopupAtStartWhileTheStoredTimeIsAhead() {
		// A stored show time of 100 holds the first popup until 100 seconds of play have passed.
		PlayerPrefs.SetFloat("PopUpShowAt", 100);
		Assert.DoesNotContain("ad popup shown", Run("menu", "wait 99"));
		Assert.Contains("ad popup shown", Run("menu", "wait 101"));
	}

	[Fact]
	public void StateButtonsShowTheStoredSettingsEachTimeOptionsOpen() {
		PlayerPrefs.SetBool("Controls", false);
		PlayerPrefs.SetBool("Music", true);
		PlayerPrefs.SetBool("Sound", true);
		Run("menu", "wait 1", "touch OptionsUp.png", "wait 1");
		Assert.NotNull(Shown("tiltOnUp.png"));
		Assert.NotNull(Shown("musicOffUp.png"));
		Assert.NotNull(Shown("soundOffUp.png"));
		// Touching flips the stored Sound; reopening options shows the button for the new value,
		// not the old one.
		Program.Command("touch soundOffUp.png");
		Program.Command("touch menuDown.png");
		Program.Command("wait 1");
		Program.Command("touch OptionsUp.png");
		Program.Command("wait 1");
		Assert.NotNull(Shown("soundOnUp.png"));
		Assert.Null(Shown("soundOffUp.png"));
	}
}
