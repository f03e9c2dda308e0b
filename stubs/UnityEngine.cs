// Stand-in for the Unity engine, which can't be had here: the members that the game's scripts call,
// behaving as Unity does for them, and the player loop (PlayerLoop.Frame) for the host to run. There
// is no renderer and no physics: the host delivers OnTriggerEnter through SendMessage.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public enum KeyCode { A, D, Escape }
	public enum Space { World, Self }

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }
		public static Quaternion Inverse (Quaternion q) { return new Quaternion (-q.x, -q.y, -q.z, q.w); }
		// Degrees about z, then x, then y, as Unity applies them.
		public static Quaternion Euler (float x, float y, float z) { return Axis (y, 0, 1, 0) * Axis (x, 1, 0, 0) * Axis (z, 0, 0, 1); }
		static Quaternion Axis (float degrees, float x, float y, float z) {
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin (half);
			return new Quaternion (x * s, y * s, z * s, (float)Math.Cos (half));
		}
		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion (a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Quaternion p = q * new Quaternion (v.x, v.y, v.z, 0) * Inverse (q);
			return new Vector3 (p.x, p.y, p.z);
		}
	}

	public class Object {
		// Clones the object with its components (field values copied) and its children.
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			// The clone's Awake and Start wait for the next PlayerLoop.Frame in this stub, because
			// its components restart at stage 0; Unity calls Awake on an active clone inside
			// Instantiate.
			GameObject clone = GameObject.Clone (original, null);
			clone.name += "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}
		/// <summary>
		/// With no delay the object and its children go at once in this stub; Unity defers
		/// destruction until after the current Update loop.
		/// </summary>
		public static void Destroy (GameObject obj, float t = 0) {
			if (t > 0) PlayerLoop.destroys.Add ((obj, Time.time + t));
			else obj.Remove ();
		}
		// The components of type T on active objects.
		public static T[] FindObjectsOfType<T> () where T : Component {
			return GameObject.all.Where (g => g.activeInHierarchy).SelectMany (g => g.components).OfType<T> ().ToArray ();
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> all = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		public string name;
		public string tag = "Untagged";
		public readonly Transform transform;
		public bool activeSelf { get; private set; } = true;
		public bool destroyed { get; private set; }

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			all.Add (this);
		}
		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// Only the flag changes in this stub; Unity also calls OnEnable or OnDisable on the
		/// object's scripts.
		/// </summary>
		public void SetActive (bool value) { activeSelf = value; }
		public T AddComponent<T> () where T : Component, new() {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}
		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }
		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) { return all.FirstOrDefault (g => g.tag == tag && g.activeInHierarchy); }
		// Calls the method of that name on each of this object's components that has one.
		public void SendMessage (string methodName, object value) {
			// When no component has the method, nothing happens in this stub; Unity's SendMessage
			// by default logs an error because it requires a receiver.
			foreach (Component c in components.ToList ())
				if (!destroyed) c.GetType ().GetMethod (methodName, PlayerLoop.Methods)?.Invoke (c, new[] { value });
		}
		internal void Remove () {
			destroyed = true;
			all.Remove (this);
			foreach (Transform child in transform.children.ToList ()) child.gameObject.Remove ();
			transform.parent?.children.Remove (transform);
		}
		internal static GameObject Clone (GameObject original, Transform parent) {
			GameObject clone = new GameObject (original.name) { tag = original.tag, activeSelf = original.activeSelf };
			clone.transform.parent = parent;
			clone.transform.localPosition = original.transform.localPosition;
			clone.transform.localRotation = original.transform.localRotation;
			foreach (Component c in original.components)
				if (!(c is Transform)) clone.components.Add (c.CopyTo (clone));
			foreach (Transform child in original.transform.children) Clone (child.gameObject, clone.transform);
			return clone;
		}
	}

	public class Component : Object {
		internal int stage; // 0 new, 1 awoken, 2 started
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
		internal Component CopyTo (GameObject owner) {
			Component copy = (Component)MemberwiseClone ();
			copy.gameObject = owner;
			copy.stage = 0;
			return copy;
		}
	}

	public class Transform : Component {
		internal List<Transform> children = new List<Transform> ();
		Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		// Setting the parent keeps the world position and rotation.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
				position = p;
				rotation = r;
			}
		}
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position); }
		}
		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value; }
		}
		public void Rotate (float x, float y, float z, Space relativeTo = Space.Self) {
			Quaternion e = Quaternion.Euler (x, y, z);
			rotation = relativeTo == Space.Self ? rotation * e : e * rotation;
		}
		public void Translate (float x, float y, float z, Space relativeTo = Space.Self) {
			Vector3 v = new Vector3 (x, y, z);
			position = position + (relativeTo == Space.Self ? rotation * v : v);
		}
	}

	public class Collider : Component { }

	public class Animator : Component {
		public string playing;
		public void Play (string stateName) { playing = stateName; }
	}

	public class MonoBehaviour : Component {
		public void Invoke (string methodName, float time) { PlayerLoop.invokes.Add ((this, methodName, Time.time + time)); }
		public static void print (object message) { Console.WriteLine (message); }
	}

	public static class Time {
		public static float deltaTime, time;
		public static float timeScale = 1;
	}

	public static class Input {
		static HashSet<KeyCode> down = new HashSet<KeyCode> (), up = new HashSet<KeyCode> ();
		public static bool GetKeyDown (KeyCode key) { return down.Contains (key); }
		public static bool GetKeyUp (KeyCode key) { return up.Contains (key); }
		// For the host: the key reads as down, or up, during the next frame.
		public static void Press (KeyCode key) { down.Add (key); }
		public static void Release (KeyCode key) { up.Add (key); }
		internal static void EndFrame () { down.Clear (); up.Clear (); }
	}

	// Kept for the life of the process.
	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int> ();
		public static int GetInt (string key) { return ints.TryGetValue (key, out int value) ? value : 0; }
		public static void SetInt (string key, int value) { ints[key] = value; }
	}

	public static class Random {
		static System.Random random = new System.Random ();
		public static int Range (int min, int max) { return random.Next (min, max); }
	}

	public static class Mathf {
		public static float Round (float f) { return (float)Math.Round (f); }
		public static int RoundToInt (float f) { return (int)Math.Round (f); }
	}

	public static class StaticBatchingUtility {
		// There is no renderer: batching changes nothing that can be seen.
		public static void Combine (GameObject staticBatchRoot) { }
	}

	public static class Application {
		public static bool quitRequested;
		// Records the request; the process goes on.
		public static void Quit () {
			quitRequested = true;
			Console.WriteLine ("Application.Quit");
		}
	}

	// The engine's part: one call runs a frame of the given length.
	public static class PlayerLoop {
		internal const BindingFlags Methods = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DoNotWrapExceptions;
		internal static List<(MonoBehaviour target, string method, float at)> invokes = new List<(MonoBehaviour, string, float)> ();
		internal static List<(GameObject target, float at)> destroys = new List<(GameObject, float)> ();

		public static void Frame (float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour> ())
				if (b.stage == 0) { b.stage = 1; Call (b, "Awake"); }
			foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour> ())
				if (b.stage == 1) { b.stage = 2; Call (b, "Start"); }
			foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour> ())
				if (b.stage == 2) Call (b, "Update");
			Time.time += Time.deltaTime;
			foreach (var i in invokes.Where (i => i.at <= Time.time).ToList ()) {
				invokes.Remove (i);
				Call (i.target, i.method);
			}
			foreach (var d in destroys.Where (d => d.at <= Time.time).ToList ()) {
				destroys.Remove (d);
				d.target.Remove ();
			}
			Input.EndFrame ();
		}
		static void Call (MonoBehaviour b, string method) {
			if (!b.gameObject.destroyed) b.GetType ().GetMethod (method, Methods)?.Invoke (b, null);
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
	}
}

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public string name;
	}

	public static class SceneManager {
		static Scene active;
		// For the host, to build the scene that became active.
		public static event Action<Scene> sceneLoaded;
		public static Scene GetActiveScene () { return active; }
		// Destroys the objects of the active scene and makes the named one active.
		public static void LoadScene (string sceneName) {
			// The switch happens at once in this stub; Unity's LoadScene loads the new scene in
			// the next frame.
			foreach (GameObject g in GameObject.all.ToList ()) g.Remove ();
			active.name = sceneName;
			sceneLoaded?.Invoke (active);
		}
	}
}
