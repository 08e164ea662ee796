using System;
using System.IO;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The engine stand-in is one static scene, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Loads scenes and drives them through the example's own code.
static class Play {

	// Loads the scene, runs the commands, and returns what left the game; the scene stays open.
	public static string Run(string scene, params string[] commands) {
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try {
			Assert.True(Scenes.Load(scene.Split(' ')));
			foreach (string command in commands)
				Program.Command(command);
			return output.ToString();
		}
		finally {
			Console.SetOut(console);
		}
	}

	// Ends the run as the program does at the end of its input.
	public static void End() {
		Program.Run(new StringReader(""));
	}

	public static int Count(string output, string line) {
		return Array.FindAll(output.Split('\n'), l => l.Trim() == line).Length;
	}

	public static bool Drawn(string content) {
		return GUI.drawn.Exists(d => d.content == content);
	}

	public static UIElement Shown(string image) {
		return Object.FindObjectOfType<UIToolkit>().elements.Find(e => !e.disabled && e.image == image);
	}

	public static GameObject Find(string name) {
		return Engine.objects.Find(o => o.name == name);
	}
}
