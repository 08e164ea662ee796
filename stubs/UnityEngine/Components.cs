// Plain stand-in for the Unity engine's audio, physics and animation components: no sound and no
// physics; a rigidbody holds its velocity, and animation states only move their time.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public bool isPlaying { get; private set; }

		public void Play() {
			isPlaying = true;
		}

		public void Pause() {
			isPlaying = false;
		}
	}

	public static class AudioListener {
		public static float volume { get; set; } = 1;
	}

	public class Rigidbody : Component {
		public Vector3 velocity { get; set; }
		public Vector3 angularVelocity { get; set; }
	}

	public class WheelCollider : Component {
		public float brakeTorque { get; set; }
	}

	public class AnimationClip : Object {
		public float length;
	}

	public class AnimationState {
		public string name { get; internal set; }
		public float length { get; internal set; }
		public float time { get; set; }
		public float speed { get; set; } = 1;
		internal bool playing;
	}

	public class Animation : Behaviour, IEnumerable {
		readonly List<AnimationState> states = new List<AnimationState>();

		public AnimationState this[string name] { get { return states.Find(s => s.name == name); } }

		public void AddClip(AnimationClip clip, string newName) {
			states.Add(new AnimationState { name = newName, length = clip.length });
		}

		public void CrossFade(string animation) {
			this[animation].playing = true;
		}

		public IEnumerator GetEnumerator() {
			return states.GetEnumerator();
		}

		// A playing state moves by its speed and stops at 0 or at its length.
		internal void Advance(float deltaTime) {
			foreach (AnimationState state in states) {
				if (!state.playing)
					continue;
				state.time += state.speed * deltaTime;
				if (state.time >= state.length || state.time <= 0) {
					state.time = state.time <= 0 ? 0 : state.length;
					state.playing = false;
				}
			}
		}
	}
}
