// Does the engine's part for the scripts in src/: builds each scene's objects in code, wires the
// scripts' public fields, runs frames and takes typed commands from standard input (see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Plays the engine's part for the scripts. Main fills the scene list, registers Build as the
/// engine's scene builder, and loads MainMenu at once. It then hands each input line to Run until
/// input ends or Engine.quit is set. Run turns a command into one of five things: a script method
/// call, a count of frames, a pair of trigger messages, a key press or a printout. Build makes a
/// scene's objects through Put, which keeps one object per name in named. Wire then fills each new
/// component's empty object fields with the objects of those names, and Put makes any that are
/// missing.
/// </summary>
class Program {
	static Dictionary<string, GameObject> named;

	static void Main () {
		// Invariant culture makes float.Parse read "2.6", and the show printout write numbers,
		// with a dot whatever the machine's locale.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// Scene indexes follow this order: MainMenu 0, Level Selection 1, Car Selection 2, then
		// OffRoad n at n + 2. So Application.LoadLevel (5) loads OffRoad 3.
		Engine.scenes.AddRange (new[] { "MainMenu", "Level Selection", "Car Selection" });
		for (int i = 1; i <= 10; i++)
			Engine.scenes.Add ("OffRoad " + i);
		Engine.build = Build;
		SceneManager.LoadScene ("MainMenu");
		// LoadScene only records the name as pending; this Load builds it now, so a command given
		// before any wait already finds the menu's objects.
		Engine.Load ();
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null)
			try {
				// A failing command prints its message and the loop goes on. A script method run
				// through reflection throws a TargetInvocationException, hence the inner
				// exception's message.
				Run (line.Split (' ', StringSplitOptions.RemoveEmptyEntries));
			} catch (Exception e) {
				Console.WriteLine ((e.InnerException ?? e).Message);
			}
	}

	static void Run (string[] words) {
		switch (words.FirstOrDefault ()) {
		case "click":
			// For "click MainMenu.play", the type is looked up in the scripts' assembly and the
			// component is taken from the first active object that has one. The public method then
			// runs with no arguments, and First throws when no active object has it.
			string[] call = words[1].Split ('.');
			Type type = typeof (MainMenu).Assembly.GetType (call[0]);
			Component script = Engine.objects.Where (o => o.activeSelf).Select (o => o.GetComponent (type)).First (c => c != null);
			type.GetMethod (call[1]).Invoke (script, null);
			break;
		case "wait":
			// Seconds become whole frames of the fixed 1/60 s step whatever Time.timeScale is:
			// "wait 0.1" runs 6 frames and "wait 2.6" runs 156. The loop stops early once a script
			// quits.
			for (int n = (int) Math.Round (float.Parse (words[1]) / Engine.frame); n > 0 && !Engine.quit; n--)
				Engine.Frame ();
			break;
		case "touch":
			Engine.Touch (Find (words[1]), Find (words[2]));
			break;
		case "key":
			(words[1] == "down" ? Engine.keysDown : Engine.keysUp).Add (Enum.Parse<KeyCode> (words[2]));
			break;
		case "show":
			Show ();
			break;
		case null:
			break;
		default:
			Console.WriteLine ("unknown command: " + words[0]);
			break;
		}
	}

	// By tag, else by name: a live, active object.
	static GameObject Find (string name) {
		return GameObject.FindGameObjectWithTag (name) ?? Engine.objects.First (o => o.activeSelf && o.name == name);
	}

	static void Show () {
		Console.WriteLine ("scene: " + Engine.scene);
		foreach (GameObject o in Engine.objects.Where (o => o.activeSelf)) {
			string line = "  " + o.name + " tag=" + o.tag + " at " + o.transform.position;
			if (o.GetComponent<Text> () is Text text)
				line += " text=" + text.text;
			if (o.GetComponent<Image> () is Image image)
				line += " fill=" + image.fillAmount.ToString ("0.000");
			if (o.GetComponent<Animation> () is Animation animation)
				line += " animation=" + (animation.enabled ? "on" : "off");
			if (o.GetComponent<Animator> () is Animator animator)
				line += " animator=" + (animator.enabled ? "on" : "off");
			if (o.GetComponent<Rigidbody> () is Rigidbody body)
				line += " rigidbody=" + (body.constraints == RigidbodyConstraints.FreezeAll ? "frozen" : "free");
			Console.WriteLine (line);
		}
		Console.WriteLine ("timeScale=" + Time.timeScale + " volume=" + AudioListener.volume);
		Console.WriteLine ("banners: " + string.Join (" ", admob.Admob.Instance ().banners));
		Console.WriteLine ("prefs: " + string.Join (" ", PlayerPrefs.values.Select (p => p.Key + "=" + p.Value)));
		// Only primitive public static fields of the scripts' assembly are listed, ordered by type
		// name; this is how tests read values such as selectCar or tiltuse.
		IEnumerable<FieldInfo> statics = typeof (MainMenu).Assembly.GetTypes ().OrderBy (t => t.Name).SelectMany (t => t.GetFields (BindingFlags.Public | BindingFlags.Static));
		Console.WriteLine ("statics: " + string.Join (" ", statics.Where (f => f.FieldType.IsPrimitive).Select (f => f.DeclaringType.Name + "." + f.Name + "=" + f.GetValue (null))));
	}

	// Each scene as the engine would load it; objects are named after the fields that refer to them.
	static void Build (string scene) {
		named = new Dictionary<string, GameObject> ();
		if (scene == "MainMenu") {
			foreach (string panel in new[] { "MainPanel1", "MainPanel2", "LoadingPanel" })
				Put (panel, "Untagged", 0, 0, typeof (Animator));
			// These objects are made before the scripts, so Wire later finds them by name and
			// leaves them inactive rather than making active ones.
			Hide ("settingPanel", "SoundOffButn", "SteeringLight", "TiltLight");
			Put ("MainMenu", "Untagged", 0, 0, typeof (MainMenu), typeof (MainMenuPanel));
		} else if (scene == "Level Selection") {
			Put ("LevelSelection", "Untagged", 0, 0, typeof (LevelSelection), typeof (levelLock));
		} else if (scene.StartsWith ("OffRoad")) {
			Put ("FuelStation", "Untagged", 20, 0, typeof (Collider), typeof (Fuel), typeof (FuelArrowDisable));
			Hide ("pausePanel", "completePanel", "failPanel", "settingPanel", "quitPanel", "FuelPanel", "notEnoughtCash", "AnimiCam");
			named["pausePanel"].AddComponent<Animator> ();
			Put ("Canvas", "Untagged", 0, 0, typeof (GamePlayPanelScript), typeof (Carhandle), typeof (fuelEvent), typeof (LevelUnlock));
			for (int i = 1; i <= 4; i++)
				Put ("cube" + i, "carMove" + i, 2 * i, 0);
			Put ("cube5", "person2Move", 1, 3);
			Put ("cube6", "malePerson2", 3, 3);
			Put ("CarDoor", "CarDoor", 0, 0, typeof (Animator)).GetComponent<Animator> ().enabled = false;
			Put ("MainCamera", "MainCamera", 0, -5);
			Put ("cube7", "Untagged", 8, 10, typeof (Collider), typeof (DestroyPerson));
			Put ("personMove", "Untagged", 1, 4, typeof (Collider), typeof (personMove));
			foreach (string trigger in new[] { "passPick", "PassDrop", "GameOverCube" })
				Put (trigger, trigger, 0, 0, typeof (Collider));
			string[] prefabs = { "Person1Prefab", "Person2Prefab", "FemalePrefab" };
			for (int i = 1; i <= 3; i++) {
				Put ("person" + i, "banda" + i, i - 1, 6, typeof (Animation), typeof (Collider));
				// The prefab shares its person's tag but leaves Engine.objects, so it is not
				// shown, found or sent messages. It stays in named, and Instantiate can copy it.
				Engine.objects.Remove (Put (prefabs[i - 1], "banda" + i, 0, 0, typeof (Animation), typeof (Collider)));
			}
			for (int i = 1; i <= 3; i++)
				Engine.objects.Remove (Put ("Car" + i, "Gari", 0, 0, typeof (Rigidbody), typeof (Collider), typeof (carScript)));
			Put ("cube", "Untagged", -3, 0);
			Put ("LevelLoad", "Untagged", 0, 0, typeof (LevelLoad));
		}
	}

	static GameObject Put (string name, string tag, float x, float z, params Type[] components) {
		// A second Put of a name returns the first object unchanged, ignoring the tag, position
		// and components passed.
		if (named.TryGetValue (name, out GameObject go))
			return go;
		go = named[name] = new GameObject (name) { tag = tag };
		go.transform.position = new Vector3 (x, 0, z);
		foreach (Type type in components)
			Wire (go.AddComponent (type));
		return go;
	}

	static void Hide (params string[] names) {
		foreach (string name in names)
			Put (name, "Untagged", 0, 0).SetActive (false);
	}

	// Every public field that refers to an object gets the object of that name.
	static void Wire (Component script) {
		foreach (FieldInfo f in script.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance))
			if (typeof (UnityEngine.Object).IsAssignableFrom (f.FieldType) && f.GetValue (script) == null) {
				GameObject go = Put (f.Name, "Untagged", 0, 0);
				// A GameObject field gets the object itself, and a component field gets that
				// object's component of the type, added when absent. An added component's own
				// fields are not wired.
				f.SetValue (script, f.FieldType == typeof (GameObject) ? go : go.GetComponent (f.FieldType) ?? go.AddComponent (f.FieldType));
			}
	}
}
