// The engine's part of loading a scene: builds the menu or a flight scene in code, with the
// project's scripts joined as in the game's scenes and blank placeholder art, then runs its first
// frame. Tests load their scenes here too.
using System.Text.RegularExpressions;
using UnityEngine;

public static class Scenes {

	// "menu", "flight L13" or "flight 747", with a screen size such as 1440x960 last.
	public static bool Load(params string[] args) {
		if (args.Length == 0)
			return false;
		Engine.Reset();
		Match size = Regex.Match(args[args.Length - 1], @"^(\d+)x(\d+)$");
		Screen.width = size.Success ? int.Parse(size.Groups[1].Value) : 1280;
		Screen.height = size.Success ? int.Parse(size.Groups[2].Value) : 720;
		string aircraft = args.Length > 1 ? args[1] : "";
		if (args[0] == "menu")
			Menu();
		else if (args[0] == "flight" && (aircraft == "L13" || aircraft == "747"))
			Flight(aircraft == "L13");
		else
			return false;
		Engine.Frame();
		return true;
	}

	static void Menu() {
		UIToolkit toolkit = new GameObject("UIToolkit").AddComponent<UIToolkit>();
		GameObject menu = new GameObject("MainMenu");
		menu.AddComponent<AudioSource>();
		MainMenuManager manager = menu.AddComponent<MainMenuManager>();
		manager.menuToolkit = toolkit;
		manager.statsFont = new Font { name = "statsFont" };

		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 5, -20);
		camera.AddComponent<AudioSource>();
		camera.AddComponent<AudioOptions>();
		camera.AddComponent<CameraFloatUpDown>();

		new GameObject("Ads").AddComponent<GoogleAdsOBRAZO>();
		new GameObject("Boat").AddComponent<BoatMenuBob>();
		new GameObject("Windturbine").AddComponent<Windturbine>();
	}

	static void Flight(bool l13) {
		GameUIManager.pausedMode = false;
		new GameObject("GameUIManager").AddComponent<GameUIManager>();

		GameObject aircraft = new GameObject("Aircraft");
		aircraft.AddComponent<Rigidbody>();
		AlignToStart align = aircraft.AddComponent<AlignToStart>();
		align.countFont = new Font { name = "countFont" };
		align.annulusTexture = new Texture { name = "annulus" };
		align.crossHairTexture = new Texture { name = "crossHair" };
		aircraft.AddComponent<EndGame>();

		if (l13) {
			AirBrakeL13 flaps = aircraft.AddComponent<AirBrakeL13>();
			flaps.flapRightTModel = Flap("FlapRightT");
			flaps.flapRightBModel = Flap("FlapRightB");
			flaps.flapLeftTModel = Flap("FlapLeftT");
			flaps.flapLeftBModel = Flap("FlapLeftB");
			// The aerofoils are hidden while the flaps are up.
			flaps.flapsAerofoilRightT = Hidden("AerofoilRightT");
			flaps.flapsAerofoilRightB = Hidden("AerofoilRightB");
			flaps.flapsAerofoilLeftT = Hidden("AerofoilLeftT");
			flaps.flapsAerofoilLeftB = Hidden("AerofoilLeftB");
		}
		else {
			AirBrakes747 brakes = aircraft.AddComponent<AirBrakes747>();
			brakes.aB1Left = Panel("AirBrake1Left");
			brakes.aB2Left = Panel("AirBrake2Left");
			brakes.aB1Right = Panel("AirBrake1Right");
			brakes.aB2Right = Panel("AirBrake2Right");
			brakes.aBWing1Left = new GameObject("AirBrakeWing1Left");
			brakes.aBWing2Left = new GameObject("AirBrakeWing2Left");
			brakes.aBWing1Right = new GameObject("AirBrakeWing1Right");
			brakes.aBWing2Right = new GameObject("AirBrakeWing2Right");
		}

		foreach (string name in new[] { "WheelLeft", "WheelRight" }) {
			GameObject wheel = new GameObject(name);
			wheel.AddComponent<WheelCollider>();
			wheel.AddComponent<BrakeAuto>();
		}

		GameObject camera = new GameObject("Camera");
		camera.transform.position = new Vector3(0, 60, -80);
		camera.AddComponent<CameraMover>();
	}

	static GameObject Hidden(string name) {
		GameObject obj = new GameObject(name);
		obj.SetActive(false);
		return obj;
	}

	// The flap models rest tilted 5 degrees up, as they sit in the wing.
	static Transform Flap(string name) {
		Transform flap = new GameObject(name).transform;
		flap.localRotation = Quaternion.Euler(-5, 0, 0);
		return flap;
	}

	// Each panel's clip is named like its object, as AirBrakes747 looks it up.
	static GameObject Panel(string name) {
		GameObject panel = new GameObject(name);
		panel.AddComponent<Animation>().AddClip(new AnimationClip { length = 1 }, name);
		return panel;
	}
}
