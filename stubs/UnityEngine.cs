// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement): only the
// members that the scripts in src/ and the example call. Engine runs the frames and messages that
// Unity would; the example builds the scenes and passes on the player's input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		// A destroyed object compares equal to null, as in the engine.
		public static bool operator == (Object a, Object b) {
			bool aNull = (object) a == null || a.destroyed, bNull = (object) b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals (object other) {
			return other is Object o && this == o;
		}

		public override int GetHashCode () {
			return base.GetHashCode ();
		}

		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
			GameObject source = original as GameObject ?? (original as Component).gameObject;
			var copy = new GameObject (source.name + "(Clone)") { tag = source.tag };
			copy.SetActive (source.activeSelf);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component c in source.GetComponents<Component> ().Where (c => !(c is Transform)))
				copy.components.Add (c.CopyTo (copy));
			return original is GameObject ? copy as T : copy.GetComponent (typeof (T)) as T;
		}

		/// <summary>
		/// Destruction takes effect at once here: the object leaves Engine.objects and compares
		/// equal to null immediately. Unity delays destruction until after the current Update loop.
		/// </summary>
		public static void Destroy (Object obj) {
			if (obj is GameObject go) {
				foreach (Component c in go.components)
					c.destroyed = true;
				Engine.objects.Remove (go);
			}
			obj.destroyed = true;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeSelf { get { return active; } }

		public void SetActive (bool value) {
			active = value;
		}

		public Component GetComponent (Type type) {
			return components.FirstOrDefault (type.IsInstanceOfType);
		}

		public T GetComponent<T> () where T : Component {
			return GetComponent (typeof (T)) as T;
		}

		public T[] GetComponents<T> () where T : Component {
			return components.OfType<T> ().ToArray ();
		}

		public Component AddComponent (Type type) {
			var c = (Component) Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T AddComponent<T> () where T : Component {
			return AddComponent (typeof (T)) as T;
		}

		// The first live, active object with that tag, else null.
		public static GameObject FindGameObjectWithTag (string tag) {
			// A tag that no object uses simply gives null here, unlike Unity, which throws for a
			// tag not defined in its tag list.
			return Engine.objects.FirstOrDefault (o => o.active && o.tag == tag);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}

		internal virtual Component CopyTo (GameObject owner) {
			var c = (Component) MemberwiseClone ();
			c.gameObject = owner;
			return c;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void StartCoroutine (IEnumerator routine) {
			Engine.Start (this, routine);
		}

		internal override Component CopyTo (GameObject owner) {
			var c = (MonoBehaviour) base.CopyTo (owner);
			c.started = false;
			return c;
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = new Quaternion { w = 1 };
		public Quaternion localRotation { get { return rotation; } set { rotation = value; } }

		// Turns about the vertical axis to face the target.
		public void LookAt (Transform target) {
			// Only the heading about the vertical axis is set, unlike Unity's LookAt, which also
			// tilts the forward axis up or down toward the target.
			double half = Math.Atan2 (target.position.x - position.x, target.position.z - position.z) / 2;
			rotation = new Quaternion { y = (float) Math.Sin (half), w = (float) Math.Cos (half) };
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			float dx = target.x - current.x, dy = target.y - current.y, dz = target.z - current.z;
			float distance = (float) Math.Sqrt (dx * dx + dy * dy + dz * dz);
			if (distance <= maxDistanceDelta || distance == 0)
				return target;
			float f = maxDistanceDelta / distance;
			return new Vector3 (current.x + dx * f, current.y + dy * f, current.z + dz * f);
		}

		public override string ToString () {
			return string.Format (System.Globalization.CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;
	}

	public static class Time {
		public static float timeScale = 1;
		/// <summary>
		/// Every frame lasts exactly 1/60 s before scaling, unlike Unity, where deltaTime is the
		/// measured length of the last frame.
		/// </summary>
		public static float deltaTime { get { return Engine.frame * timeScale; } }
	}

	public enum KeyCode { UpArrow }

	public static class Input {
		public static bool GetKeyDown (KeyCode key) {
			return Engine.keysDown.Contains (key);
		}

		public static bool GetKeyUp (KeyCode key) {
			return Engine.keysUp.Contains (key);
		}
	}

	// Kept in memory for the run; a key that was never set reads as the default given, else 0.
	public static class PlayerPrefs {
		public static SortedDictionary<string, object> values = new SortedDictionary<string, object> ();

		public static int GetInt (string key, int defaultValue = 0) {
			return values.TryGetValue (key, out object v) && v is int i ? i : defaultValue;
		}

		public static void SetInt (string key, int value) {
			values[key] = value;
		}

		public static float GetFloat (string key) {
			return values.TryGetValue (key, out object v) && v is float f ? f : 0;
		}

		public static void SetFloat (string key, float value) {
			values[key] = value;
		}
	}

	public static class Application {
		public static int loadedLevel { get { return Engine.scenes.IndexOf (Engine.scene); } }

		public static void OpenURL (string url) {
			// Prints the address instead of opening it as Unity does.
			Console.WriteLine ("open URL: " + url);
		}

		public static void Quit () {
			Console.WriteLine ("quit");
			// Unity's Quit ends the player; here the flag only stops the example's command loop
			// and its frame waits.
			Engine.quit = true;
		}

		public static void LoadLevel (int index) {
			SceneManagement.SceneManager.LoadScene (Engine.scenes[index]);
		}
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public class Animator : Behaviour {
	}

	public class Animation : Behaviour {
	}

	public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

	public class Rigidbody : Component {
		public RigidbodyConstraints constraints;
	}

	public class Collider : Component {
	}

	// Counted in scaled time, so a pause holds the routine that waits.
	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	// The engine's frame loop, scene loading and message delivery.
	public static class Engine {
		public const float frame = 1f / 60;
		public static List<string> scenes = new List<string> ();
		public static Action<string> build;
		public static string scene, pending;
		public static bool quit;
		public static List<GameObject> objects = new List<GameObject> ();
		public static HashSet<KeyCode> keysDown = new HashSet<KeyCode> (), keysUp = new HashSet<KeyCode> ();
		static double now;
		static List<Routine> routines = new List<Routine> ();

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public double wake;
		}

		// A scene asked for is loaded before the next frame: the old scene's objects go; static fields stay.
		public static void Load () {
			if (pending == null)
				return;
			foreach (GameObject o in objects.ToArray ())
				Object.Destroy (o);
			routines.Clear ();
			scene = pending;
			pending = null;
			build (scene);
		}

		public static void Frame () {
			Load ();
			now += Time.deltaTime;
			foreach (MonoBehaviour s in Scripts ())
				if (!s.started && Live (s)) {
					s.started = true;
					Send (s, "Start");
				}
			foreach (MonoBehaviour s in Scripts ())
				if (s.started && Live (s))
					Send (s, "Update");
			foreach (Routine r in routines.ToArray ())
				if (r.wake <= now + 1e-6)
					Step (r);
			keysDown.Clear ();
			keysUp.Clear ();
		}

		// The physics' part: each side's scripts get OnTriggerEnter with the other's Collider.
		public static void Touch (GameObject a, GameObject b) {
			foreach (var (self, other) in new[] { (a, b), (b, a) })
				foreach (MonoBehaviour s in self.GetComponents<MonoBehaviour> ())
					if (Live (s))
						Send (s, "OnTriggerEnter", other.GetComponent<Collider> ());
		}

		internal static void Start (MonoBehaviour owner, IEnumerator body) {
			var r = new Routine { owner = owner, body = body };
			routines.Add (r);
			Step (r);
		}

		static MonoBehaviour[] Scripts () {
			return objects.Where (o => o.activeSelf).SelectMany (o => o.GetComponents<MonoBehaviour> ()).ToArray ();
		}

		static bool Live (MonoBehaviour s) {
			return s.gameObject != null && s.gameObject.activeSelf && s.enabled;
		}

		static void Send (MonoBehaviour s, string message, params object[] args) {
			MethodInfo m = s.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return;
			try {
				if (m.Invoke (s, args) is IEnumerator routine)
					Start (s, routine);
			} catch (TargetInvocationException e) {
				Report (e.InnerException);
			}
		}

		// A routine ends with its object, or when it throws; else it waits for its WaitForSeconds.
		static void Step (Routine r) {
			try {
				if (r.owner.gameObject == null || !r.owner.gameObject.activeSelf || !r.body.MoveNext ()) {
					routines.Remove (r);
					return;
				}
			} catch (Exception e) {
				routines.Remove (r);
				Report (e);
				return;
			}
			r.wake = now + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
		}

		static void Report (Exception e) {
			Console.WriteLine (e.GetType ().Name + ": " + e.Message);
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
	}

	public class Image : Component {
		float fill = 1;
		public float fillAmount { get { return fill; } set { fill = Math.Clamp (value, 0, 1); } }
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static void LoadScene (string name) {
			Engine.pending = name;
		}
	}
}

// Only named in a using: nothing of them is called, and a namespace is seen only through a type in it.
namespace UnityEngine.EventSystems {
	static class Named {
	}
}

namespace UnityStandardAssets.CrossPlatformInput {
	static class Named {
	}
}

namespace EasyRoads3D {
	static class Named {
	}
}
