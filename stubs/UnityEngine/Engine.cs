// Plain stand-in for the Unity engine: the player loop, which the example runs frame by frame,
// and the engine's time, screen, input and application calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {

	public static class Engine {
		public const float frameTime = 1f / 60;

		// The loaded scene.
		public static readonly List<GameObject> objects = new List<GameObject>();

		// False once the app quits or another level loads; the example then closes the scene.
		public static bool running = true;

		static int frame;
		static readonly List<(IEnumerator routine, int frame, float time)> routines = new List<(IEnumerator, int, float)>();

		// A fresh start of the player, before a scene is built.
		public static void Reset() {
			objects.Clear();
			routines.Clear();
			frame = 0;
			Time.time = 0;
			running = true;
			GUI.drawn.Clear();
			Input.acceleration = Vector3.zero;
			Input.pressedKey = KeyCode.None;
			AudioListener.volume = 1;
		}

		// One frame as Unity runs it: Start once before a behaviour's first Update, then
		// FixedUpdate, Update, coroutines, animations and OnGUI.
		public static void Frame() {
			Time.time = (float)(frame / 60.0);
			List<MonoBehaviour> live = Live<MonoBehaviour>();

			foreach (MonoBehaviour behaviour in live) {
				if (behaviour.enabled && !behaviour.started) {
					behaviour.started = true;
					behaviour.Call("Start");
				}
			}
			Each(live, "FixedUpdate");
			Each(live, "Update");

			foreach (var waiting in routines.ToArray()) {
				if (frame >= waiting.frame && Time.time + 0.0001f >= waiting.time) {
					routines.Remove(waiting);
					Resume(waiting.routine);
				}
			}

			foreach (Animation animation in Live<Animation>())
				if (animation.enabled)
					animation.Advance(Time.deltaTime);

			GUI.drawn.Clear();
			Each(live, "OnGUI");
			frame++;
		}

		// The components of the active objects.
		static List<T> Live<T>() where T : Component {
			List<T> live = new List<T>();
			foreach (GameObject obj in objects)
				if (obj.activeSelf)
					live.AddRange(obj.GetComponents<T>());
			return live;
		}

		static void Each(List<MonoBehaviour> live, string methodName) {
			foreach (MonoBehaviour behaviour in live)
				if (behaviour.enabled && behaviour.started && behaviour.gameObject.activeSelf)
					behaviour.Call(methodName);
		}

		// Runs a coroutine up to its next yield: null waits a frame, WaitForSeconds game time.
		internal static void Resume(IEnumerator routine) {
			if (!routine.MoveNext())
				return;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			routines.Add((routine, frame + 1, wait == null ? 0 : Time.time + wait.seconds));
		}

		// Unloads the scene, as a level load or the app closing does: OnDisable on each enabled
		// behaviour.
		public static void Close() {
			foreach (MonoBehaviour behaviour in Live<MonoBehaviour>())
				if (behaviour.enabled)
					behaviour.Call("OnDisable");
			objects.Clear();
			routines.Clear();
		}
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get { return Engine.frameTime; } }
	}

	public static class Screen {
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
	}

	public enum KeyCode { None, Escape }

	public static class Input {
		public static Vector3 acceleration { get; set; }

		// The key pressed in this frame, set by the example.
		public static KeyCode pressedKey { get; set; }

		public static bool GetKeyDown(KeyCode key) {
			return key == pressedKey;
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Application {
		// Preferences are kept in the folder the run starts in.
		public static string persistentDataPath { get { return Directory.GetCurrentDirectory(); } }

		public static void OpenURL(string url) {
			Console.WriteLine("page opened: " + url);
		}

		// Only the scripts' own scenes are built here, so the level itself is not loaded: the
		// current scene closes.
		public static void LoadLevelAsync(string levelName) {
			Console.WriteLine("level loaded: " + levelName);
			Engine.running = false;
		}

		public static void Quit() {
			Console.WriteLine("quit");
			Engine.running = false;
		}
	}
}
