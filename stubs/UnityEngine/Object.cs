// Plain stand-in for the Unity engine: objects, components and behaviours of the loaded scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// Only the components of active objects in the loaded scene are found.
		public static T FindObjectOfType<T>() where T : Object {
			foreach (GameObject obj in Engine.objects) {
				if (obj.activeSelf) {
					T found = obj.GetComponent<T>();
					if (found != null)
						return found;
				}
			}
			return null;
		}
	}

	public sealed class GameObject : Object {
		readonly List<Component> components = new List<Component>();

		public string tag = "Untagged";
		public bool activeSelf { get; private set; }
		public Transform transform { get; private set; }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public GameObject(string name) {
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : class {
			foreach (Component component in components) {
				T found = component as T;
				if (found != null)
					return found;
			}
			return null;
		}

		public List<T> GetComponents<T>() where T : Component {
			return components.FindAll(c => c is T).ConvertAll(c => (T)c);
		}

		public void SetActive(bool value) {
			activeSelf = value;
		}

		// Calls the named method, private or public, on every behaviour of this object.
		public void SendMessage(string methodName) {
			foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>())
				behaviour.Call(methodName);
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			return Engine.objects.Find(o => o.activeSelf && o.tag == tag);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public T GetComponent<T>() where T : class {
			return gameObject.GetComponent<T>();
		}

		public void SendMessage(string methodName) {
			gameObject.SendMessage(methodName);
		}
	}

	public class Behaviour : Component {
		bool isEnabled = true;

		// Turning a behaviour off calls its OnDisable.
		public bool enabled {
			get { return isEnabled; }
			set {
				bool wasEnabled = isEnabled;
				isEnabled = value;
				if (wasEnabled && !value)
					Call("OnDisable");
			}
		}

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal bool started;

		internal void Call(string methodName) {
			MethodInfo method;
			if (!methods.TryGetValue((GetType(), methodName), out method)) {
				method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
				methods[(GetType(), methodName)] = method;
			}
			if (method != null)
				method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public class MonoBehaviour : Behaviour {
		// Runs the coroutine at once up to its first yield; the engine resumes it in later frames,
		// whether or not this behaviour is still enabled.
		public void StartCoroutine(IEnumerator routine) {
			Engine.Resume(routine);
		}
	}

	public class Transform : Component {
		public Vector3 position { get; set; }
		public Quaternion rotation { get; set; } = Quaternion.identity;

		// Objects have no parents here, so local and world rotation are the same.
		public Quaternion localRotation { get { return rotation; } set { rotation = value; } }
		public Vector3 localEulerAngles { set { rotation = Quaternion.Euler(value.x, value.y, value.z); } }
		public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }
	}
}
