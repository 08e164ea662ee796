// The start: loads the menu or a flight scene on the engine stand-in, then reads commands from
// standard input, one a line, and runs frames of 1/60 s as Unity would.
using System;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program {

	/// <summary>
	/// Scenes.Load fails when there are no arguments or the scene or aircraft is unknown, and the
	/// exit code is then 1. The code is 0 once the input runs out or the scene closes.
	/// </summary>
	public static int Main(string[] args) {
		if (!Scenes.Load(args)) {
			Console.WriteLine("usage: menu | flight L13 | flight 747, then a screen size such as 1440x960 if not 1280x720");
			return 1;
		}
		Run(Console.In);
		return 0;
	}

	// Quit, a level load or the end of input closes the scene.
	public static void Run(TextReader input) {
		string line;
		// Engine.running is tested before each read, so no further line is taken from the input
		// after a quit or level load.
		while (Engine.running && (line = input.ReadLine()) != null)
			Command(line);
		Engine.Close();
	}

	// Each command but wait and show is followed by one frame.
	public static void Command(string line) {
		// Only spaces separate words, and a run of them counts as one, so "wait  2" reads like
		// "wait 2".
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		try {
			switch (words[0]) {
			case "wait":
				// Seconds become whole frames at 60 a second: "wait 0.5" runs 30 frames, "wait
				// 0.01" gives 0.6 and rounds to 1, and zero or a negative time runs none.
				for (int frames = (int)Math.Round(Number(words[1]) * 60); frames > 0; frames--)
					Engine.Frame();
				return;
			case "show":
				Show();
				return;
			case "touch":
				// Enabled finds the first element, in the toolkit's list order, that is not
				// disabled and shows this image. Its touch runs its handlers before the frame
				// below.
				UIElement element = Enabled(e => e.image == words[1]);
				if (element == null) {
					Console.WriteLine("no enabled element shows " + words[1]);
					return;
				}
				element.touch();
				break;
			case "slide":
				// Only the first enabled slider in the list is moved, and with none the cast of
				// null stays null.
				UISlider slider = (UISlider)Enabled(e => e is UISlider);
				if (slider == null) {
					Console.WriteLine("no enabled slider");
					return;
				}
				slider.slide(Number(words[1]));
				break;
			case "back":
				// The key is held for exactly the one frame run here and cleared after it, so
				// GetKeyDown sees it once and no second frame follows.
				Input.pressedKey = KeyCode.Escape;
				Engine.Frame();
				Input.pressedKey = KeyCode.None;
				return;
			case "tilt":
				// Fewer than three numbers throws IndexOutOfRangeException, which is caught below.
				Input.acceleration = new Vector3(Number(words[1]), Number(words[2]), Number(words[3]));
				break;
			case "pause":
			case "resume":
				GameUIManager.pausedMode = words[0] == "pause";
				break;
			case "airbrake":
			case "stop":
				EndGame aircraft = Object.FindObjectOfType<EndGame>();
				if (aircraft == null) {
					Console.WriteLine("no aircraft in this scene");
					return;
				}
				if (words[0] == "stop") {
					// With the aircraft at rest, EndGame's next Update finds the speed under 0.1.
					// If the launch has turned its checker on, it turns it off and adds the flight
					// time to TotalTime.
					aircraft.rigidbody.velocity = Vector3.zero;
					aircraft.rigidbody.angularVelocity = Vector3.zero;
					break;
				}
				AirBrakeL13 flaps = aircraft.GetComponent<AirBrakeL13>();
				// A flight scene built by Scenes puts either AirBrakeL13 or AirBrakes747 on the
				// aircraft, so the second is looked up only when the first is absent.
				bool on = flaps != null ? flaps.TriggerAirBrake() : aircraft.GetComponent<AirBrakes747>().TriggerAirBrake();
				Console.WriteLine("air brake " + (on ? "on" : "off"));
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				return;
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
			Console.WriteLine("cannot read: " + line);
			return;
		}
		Engine.Frame();
	}

	static float Number(string word) {
		// InvariantCulture reads "0.5" the same whatever the machine's locale, with a point as the
		// decimal mark.
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	static UIElement Enabled(Predicate<UIElement> match) {
		UIToolkit toolkit = Object.FindObjectOfType<UIToolkit>();
		// This gives null when the scene has no UIToolkit, as in a flight scene built by Scenes,
		// so touch and slide report that nothing matched.
		return toolkit == null ? null : toolkit.elements.Find(e => !e.disabled && match(e));
	}

	// What was drawn in the last frame, the enabled UI elements, and each object's state.
	static void Show() {
		Console.WriteLine("time " + Time.time.ToString("F2") + ", listener volume " + AudioListener.volume);
		// Engine.Frame clears this list just before OnGUI, so it holds only the last frame's
		// labels and textures.
		foreach (var drawn in GUI.drawn)
			Console.WriteLine("gui " + drawn.content + " at " + drawn.rect);
		UIToolkit toolkit = Object.FindObjectOfType<UIToolkit>();
		if (toolkit != null)
			foreach (UIElement element in toolkit.elements)
				if (!element.disabled)
					Console.WriteLine("ui " + element.image + " alpha " + element.alpha.ToString("F2"));
		// Objects print in the order the scene created them, each with only the components it has.
		foreach (GameObject obj in Engine.objects) {
			StringBuilder text = new StringBuilder(obj.name + ": position " + obj.transform.position + ", rotation " + obj.transform.rotation);
			text.Append(obj.activeSelf ? ", active" : ", inactive");
			AudioSource audio = obj.GetComponent<AudioSource>();
			if (audio != null)
				text.Append(audio.isPlaying ? ", audio playing" : ", audio not playing");
			Rigidbody body = obj.GetComponent<Rigidbody>();
			if (body != null)
				text.Append(", velocity " + body.velocity + ", speed " + body.velocity.magnitude.ToString("F2"));
			if (obj.animation != null)
				foreach (AnimationState state in obj.animation)
					text.Append(", clip " + state.name + " at " + state.time.ToString("F2") + " of " + state.length.ToString("F2"));
			WheelCollider wheel = obj.GetComponent<WheelCollider>();
			if (wheel != null)
				text.Append(", brake torque " + wheel.brakeTorque);
			// Only disabled behaviours are named, and enabled ones add nothing.
			foreach (Behaviour behaviour in obj.GetComponents<Behaviour>())
				if (!behaviour.enabled)
					text.Append(", " + behaviour.GetType().Name + " disabled");
			Console.WriteLine(text);
		}
	}
}
