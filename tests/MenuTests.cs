/*
 * Drives the menu scene and checks its buttons, stored settings, audio, ad popup, links and
 * scenery through the objects, UI elements, GUI draws and console output it leaves. Shown finds
 * only enabled elements, so a null result means that button's panel is hidden. Each test waits a
 * second after opening a panel before expecting its buttons at alpha 1. Several tests touch a
 * switch and read the stored preference straight back, so the switches save at once; sensitivity
 * is the exception and is saved only when the run ends.
 */
using PreviewLabs;
using UnityEngine;
using Xunit;
using static Play;

// What the menu scene does, each through the scripts as the example joins them.
public class MenuTests {

	/// <summary>
	/// The main panel's buttons, each expected at full alpha a second after the menu opens.
	/// </summary>
	static string[] mainButtons = { "PlayUp.png", "StatsUp.png", "OptionsUp.png", "MoreGamesUp.png", "facebookUp.png", "twitterUp.png", "googleUp.png" };

	[Fact]
	public void MenuOpensWithItsButtonsAndStoredSettings() {
		// A stored show time of 0 makes the ad popup due as soon as the menu opens.
		PlayerPrefs.SetFloat("PopUpShowAt", 0);
		PlayerPrefs.SetBool("Controls", false);
		PlayerPrefs.SetBool("Music", true);
		PlayerPrefs.SetBool("Sound", true);
		string output = Run("menu", "wait 1");
		foreach (string image in mainButtons)
			Assert.Equal(1, Shown(image).alpha);
		// The stored false survives the opening; the true here is only the default for a missing
		// key.
		Assert.False(PlayerPrefs.GetBool("Controls", true));
		// Music and Sound stored as true leave the camera's music stopped and the listener at
		// volume 0, the same states the switch tests reach after saving true.
		Assert.False(Find("Main Camera").GetComponent<AudioSource>().isPlaying);
		Assert.Equal(0, AudioListener.volume);
		Assert.Contains("ad popup shown", output);
	}

	[Fact]
	public void PlayLoadsTheLevelAndSavesOnUnload() {
		PlayerPrefs.SetInt("LoadLevel", 0);
		string output = Run("menu", "wait 1", "touch PlayUp.png");
		Assert.True(Find("MainMenu").GetComponent<AudioSource>().isPlaying);
		Assert.Contains("analytics event: Menu:Play", output);
		Assert.Contains("level loaded: LoadScene", output);
		// Play raises LoadLevel from 0 to 2 and ends the engine run as the next level loads.
		Assert.Equal(2, PlayerPrefs.GetInt("LoadLevel"));
		Assert.False(Engine.running);
	}

	[Fact]
	public void StatsShowStoredTotalsAndGoBack() {
		PlayerPrefs.SetInt("TotalCrashes", 7);
		PlayerPrefs.SetFloat("TotalTime", 3725.9f);
		Run("menu", "wait 1", "touch StatsUp.png", "wait 1");
		// 3725.9 seconds is 1 hour, 2 minutes and 5.9 seconds, shown as 01:02:05 with the fraction
		// dropped.
		Assert.True(Drawn("CRASHES") && Drawn("7") && Drawn("FLIGHT TIME") && Drawn("01:02:05"));
		// A fresh load: stats, then back, which removes the stats text and brings the main buttons
		// back.
		Run("menu", "wait 1", "touch StatsUp.png", "wait 1", "touch menuDown.png", "wait 1");
		Assert.False(Drawn("CRASHES"));
		Assert.NotNull(Shown("PlayUp.png"));
	}

	[Fact]
	public void OptionsShowTheirControlsAndGoBack() {
		PlayerPrefs.SetBool("Controls", true);
		PlayerPrefs.SetBool("Music", false);
		PlayerPrefs.SetBool("Sound", false);
		Run("menu", "wait 1", "touch OptionsUp.png", "wait 1");
		foreach (string image in new[] { "touchOnUp.png", "musicOnUp.png", "soundOnUp.png", "obrazo.png", "unity.png", "musicBy.png", "removeAdsDown.png", "sliderTop.fw.png", "menuDown.png" })
			Assert.Equal(1, Shown(image).alpha);
		// Options replace the main panel, so PlayUp.png has no enabled element while they show.
		Assert.Null(Shown("PlayUp.png"));
		Program.Command("touch menuDown.png");
		Program.Command("wait 1");
		Assert.Null(Shown("touchOnUp.png"));
		Assert.Equal(1, Shown("PlayUp.png").alpha);
	}

	[Fact]
	public void ControlsSwitchIsSavedAndTheFlightFollowsIt() {
		PlayerPrefs.SetBool("Controls", true);
		Run("menu", "wait 1", "touch OptionsUp.png", "wait 1", "touch touchOnUp.png");
		// The switch flips the stored value and the button image at once; the next flight then
		// draws the tilt crosshair and annulus.
		Assert.False(PlayerPrefs.GetBool("Controls"));
		Assert.NotNull(Shown("tiltOnUp.png"));
		Run("flight L13");
		Assert.True(Drawn("crossHair") && Drawn("annulus"));
	}

	[Fact]
	public void MusicSwitchPausesTheMusicAndIsSaved() {
		PlayerPrefs.SetBool("Music", false);
		// Music stored false shows musicOnUp.png; touching it stores true, shows musicOffUp.png
		// and leaves the music stopped.
		Run("menu", "wait 1", "touch OptionsUp.png", "wait 1", "touch musicOnUp.png");
		Assert.False(Find("Main Camera").GetComponent<AudioSource>().isPlaying);
		Assert.True(PlayerPrefs.GetBool("Music"));
		Assert.NotNull(Shown("musicOffUp.png"));
	}

	[Fact]
	public void SoundSwitchMutesTheListenerAndIsSaved() {
		PlayerPrefs.SetBool("Sound", false);
		// Touching it stores true and leaves the listener volume at 0.
		Run("menu", "wait 1", "touch OptionsUp.png", "wait 1", "touch soundOnUp.png");
		Assert.Equal(0, AudioListener.volume);
		Assert.True(PlayerPrefs.GetBool("Sound"));
	}

	[Fact]
	public void SensitivityIsSavedWhenTheMenuCloses() {
		PlayerPrefs.SetFloat("TiltSensitivity", 0.7f);
		// The slider changes the value only in memory; End runs the program's end-of-input path,
		// which writes 0.3 out.
		Run("menu", "wait 1", "touch OptionsUp.png", "wait 1", "slide 0.3");
		Assert.Equal(0.7f, PlayerPrefs.GetFloat("TiltSensitivity"));
		End();
		Assert.Equal(0.3f, PlayerPrefs.GetFloat("TiltSensitivity"));
	}

	[Fact]
	public void LinksOpenTheirPagesAndSendTheirEvents() {
		// Eight of these touches open pages: four on the main panel and four on the options panel;
		// three of the eight go to the same developer page.
		string output = Run("menu", "wait 1", "touch facebookUp.png", "touch twitterUp.png", "touch googleUp.png", "touch MoreGamesUp.png",
			"touch OptionsUp.png", "wait 1", "touch unity.png", "touch musicBy.png", "touch obrazo.png", "touch removeAdsDown.png");
		Assert.Equal(8, output.Split("page opened: ").Length - 1);
		Assert.Contains("page opened: https://www.facebook.com/ExampleStudio", output);
		Assert.Contains("page opened: http://unity3d.com/", output);
		Assert.Equal(3, Count(output, "page opened: https://play.google.com/store/apps/developer?id=Example+Studio"));
		foreach (string name in new[] { "Menu:Facebook", "Social:Facebook", "Menu:Twitter", "Social:Twitter", "Menu:Google", "Social:Google", "Sponsors:Unity", "Sponsors:Composer", "Sponsors:MelbeRex" })
			Assert.Contains("analytics event: " + name, output);
	}

	[Fact]
	public void AdPopupShowsWhenDueThenEvery180Seconds() {
		PlayerPrefs.SetFloat("PopUpShowAt", 0);
		// Due at once and again 180 seconds later, so 181 seconds of waiting shows it twice.
		Assert.Equal(2, Count(Run("menu", "wait 181"), "ad popup shown"));
	}

	[Fact]
	public void BackKeyQuitsAndEndsTheRun() {
		PlayerPrefs.SetInt("LoadLevel", 0);
		Run("menu");
		// Back quits and ends the run, which empties the scene, so the touch that follows doesn't
		// raise LoadLevel.
		Program.Run(new System.IO.StringReader("back\ntouch PlayUp.png\n"));
		Assert.Empty(Engine.objects);
		Assert.Equal(0, PlayerPrefs.GetInt("LoadLevel"));
	}

	[Fact]
	public void SceneryMoves() {
		Run("menu");
		GameObject boat = Find("Boat"), camera = Find("Main Camera"), turbine = Find("Windturbine");
		Vector3 boatAt = boat.transform.position, cameraAt = camera.transform.position;
		Quaternion turbineAt = turbine.transform.rotation;
		// One second of play moves the boat and camera and turns the wind turbine.
		Program.Command("wait 1");
		Assert.NotEqual(boatAt, boat.transform.position);
		Assert.NotEqual(cameraAt, camera.transform.position);
		Assert.NotEqual(turbineAt, turbine.transform.rotation);
	}
}
