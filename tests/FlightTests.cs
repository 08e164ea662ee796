/*
 * Drives the flight scene through Play.Run, which loads it and feeds the same text commands the
 * program reads, then checks the objects, GUI draws and stored preferences left behind. Each test
 * sets the preferences it relies on before loading, and some go on with Program.Command on the
 * scene Run left open.
 */
using PreviewLabs;
using UnityEngine;
using Xunit;
using static Play;

// What the flight scene does, each through the scripts as the example joins them.
public class FlightTests {

	[Fact]
	public void LaunchHoldsTheAircraftThenPushesItToSpeed() {
		// With Controls on, the countdown is drawn from 4 straight after loading.
		PlayerPrefs.SetBool("Controls", true);
		Run("flight L13");
		Rigidbody body = Find("Aircraft").GetComponent<Rigidbody>();
		Assert.True(Drawn("4"));
		// A velocity set during the countdown is cleared within a second, so the aircraft is held
		// in place.
		body.velocity = new Vector3(1, 0, 0);
		Program.Command("wait 1");
		Assert.Equal(Vector3.zero, body.velocity);
		// Four seconds in, the launch has pushed the aircraft along z and turned its start
		// alignment off.
		Program.Command("wait 3");
		Assert.InRange(body.velocity.z, 2.63f, 3.2f);
		Assert.False(Find("Aircraft").GetComponent<AlignToStart>().enabled);
	}

	[Fact]
	public void L13FlapsTurnAndShowTheirAerofoils() {
		string output = Run("flight L13", "airbrake", "wait 2");
		Assert.Contains("air brake on", output);
		Assert.True(Find("AerofoilLeftB").activeSelf);
		// 0.35 rad, about 20 degrees, down from the rest tilt of -5: x = sin(15 / 2 degrees).
		Assert.InRange(Find("FlapRightT").transform.localRotation.x, 0.128f, 0.134f);
		// Toggling twice hides the aerofoils again and returns the flap to its rest tilt: x =
		// sin(-5 / 2 degrees) ≈ -0.0436.
		Run("flight L13", "airbrake", "wait 2", "airbrake", "wait 3");
		Assert.False(Find("AerofoilLeftB").activeSelf);
		Assert.InRange(Find("FlapRightT").transform.localRotation.x, -0.045f, -0.042f);
	}

	[Fact]
	public void AirBrakes747PlayTheirClipsForwardAndBack() {
		Run("flight 747", "airbrake", "wait 2");
		// The first toggle plays the clip forward to time 1; the second plays it back to 0.
		Assert.Equal(1, Find("AirBrake2Right").animation["AirBrake2Right"].time);
		Assert.True(Find("AirBrakeWing1Left").activeSelf);
		Assert.Contains("air brake off", Run("flight 747", "airbrake", "wait 2", "airbrake", "wait 2"));
		Assert.Equal(0, Find("AirBrake2Right").animation["AirBrake2Right"].time);
		Assert.False(Find("AirBrakeWing1Left").activeSelf);
	}

	[Fact]
	public void WheelsAreBraked() {
		Run("flight 747");
		Assert.Equal(5000, Find("WheelLeft").GetComponent<WheelCollider>().brakeTorque);
		Assert.Equal(5000, Find("WheelRight").GetComponent<WheelCollider>().brakeTorque);
	}

	[Fact]
	public void PausedCameraDriftsBackToItsPose() {
		Run("flight L13");
		Transform camera = Find("Camera").transform;
		Vector3 saved = new Vector3(0, 60, -80), started = camera.position;
		Program.Command("pause");
		Program.Command("wait 3");
		// While paused, the camera closes at least 10 units on the saved pose in 3 seconds, then
		// stays put for a second after resuming.
		Assert.True(Vector3.Distance(camera.position, saved) < Vector3.Distance(started, saved) - 10);
		Vector3 paused = camera.position;
		Program.Command("resume");
		Program.Command("wait 1");
		Assert.Equal(paused, camera.position);
	}

	[Fact]
	public void FlightTimeIsAddedAndShownInTheStats() {
		PlayerPrefs.SetBool("Controls", true);
		PlayerPrefs.SetFloat("TotalTime", 0);
		Run("flight L13", "wait 6", "stop", "wait 1");
		float total = PlayerPrefs.GetFloat("TotalTime");
		// Four of the six seconds go to the countdown, so about 2 to 3.5 seconds are added; the
		// stats show whole seconds, e.g. 2.7 as 00:00:02.
		Assert.InRange(total, 2, 3.5f);
		Run("menu", "wait 1", "touch StatsUp.png", "wait 1");
		Assert.True(Drawn("00:00:0" + (int)total));
	}
}
