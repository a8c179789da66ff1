// Stands in for the Unity player that loads this game's scenes. Scenes are not written: it builds a
// screen the way its scene would, then reads commands, one a line, and does the player's part.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public class Player {
	/// <summary>
	/// Script and Field look names up only in the assembly that holds MenuManager.
	/// </summary>
	static readonly Assembly scripts = typeof (MenuManager).Assembly;
	/// <summary>
	/// The root built by the last open; the next open destroys it with all its children.
	/// </summary>
	GameObject screen;

	// The game's first scene holds a gameConfigs object, kept across level loads.
	public Player () {
		// Clearing first drops objects, timers and saved values left by an earlier Player in the
		// same process, as each test builds a new one.
		Host.Clear ();
		new GameObject ("gameConfigs").AddComponent<gameConfigs> ();
	}

	public static void Main () {
		Player player = new Player ();
		string line;
		while ((line = Console.ReadLine ()) != null)
			player.Do (line);
	}

	public void Do (string line) {
		// A null separator splits on any whitespace, and empty entries are dropped, so runs of
		// spaces give no empty words.
		string[] words = line.Split ((char[]) null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		try {
			switch (words[0]) {
			case "open":
				// Without a count, GUITexture[] fields get empty arrays.
				Open (Script (words[1]), words.Length > 2 ? int.Parse (words[2]) : 0);
				break;
			case "put":
				new GameObject (words[2]).AddComponent (Script (words[1]));
				break;
			case "hit":
				Hit (Find (words[1]), words.Length > 2 ? words[2] : "Player");
				break;
			case "click":
				// The press goes to the rect's centre: an element at position (0.5, 0.5) with the
				// 128 pixel inset has rect (640, 400, 128, 128) and is pressed at (704, 464).
				Rect rect = Element (words[1]).GetScreenRect ();
				Host.Press (new Vector3 (rect.x + rect.width / 2, rect.y + rect.height / 2, 0));
				break;
			case "wait":
				// Invariant culture keeps "0.1" readable in any locale; Host.Run rounds to whole
				// frames, so 0.1 seconds is 3 frames.
				Host.Run (float.Parse (words[1], CultureInfo.InvariantCulture));
				break;
			case "set":
				FieldInfo field = Field (words[1]);
				field.SetValue (null, Convert.ChangeType (words[2], field.FieldType, CultureInfo.InvariantCulture));
				break;
			case "get":
				Console.WriteLine (words[1] + " = " + Field (words[1]).GetValue (null));
				break;
			case "show":
				Show ();
				break;
			default:
				Console.WriteLine ("No command " + words[0] + ": open, put, hit, click, wait, set, get or show");
				break;
			}
		} catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException) {
			Console.WriteLine ("Cannot run \"" + line + "\": " + e.Message);
		}
	}

	public GameObject Find (string name) {
		// The first match in creation order; an object waiting on a delayed Destroy is still
		// found.
		GameObject found = Host.Objects.FirstOrDefault (o => o.name == name);
		if (found == null)
			throw new ArgumentException ("no object " + name);
		return found;
	}

	public GUITexture Element (string name) {
		GUITexture element = Find (name).GetComponent<GUITexture> ();
		if (element == null)
			throw new ArgumentException (name + " is not a GUITexture");
		return element;
	}

	// A root named after the script, with a child for each of its public GUITexture and GUIText
	// fields, and count children for each GUITexture[] field; the fields are set before Awake.
	void Open (Type type, int count) {
		// The bool conversion reads false for a screen already destroyed, for instance by a level
		// load.
		if (screen)
			Object.DestroyImmediate (screen);
		screen = new GameObject (type.Name);
		Component script = screen.AddComponent (type);
		foreach (FieldInfo field in type.GetFields (BindingFlags.Public | BindingFlags.Instance)) {
			if (field.FieldType == typeof (GUITexture) || field.FieldType == typeof (GUIText))
				field.SetValue (script, Child (field.Name, field.FieldType));
			else if (field.FieldType == typeof (GUITexture[]))
				field.SetValue (script, Enumerable.Range (0, count).Select (i => (GUITexture) Child (field.Name + "[" + i + "]", typeof (GUITexture))).ToArray ());
		}
	}

	Component Child (string name, Type type) {
		GameObject child = new GameObject (name);
		child.transform.parent = screen.transform;
		Component element = child.AddComponent (type);
		if (element is GUITexture texture)
			texture.pixelInset = new Rect (0, 0, 128, 128);
		return element;
	}

	static void Hit (GameObject target, string tag) {
		GameObject other = new GameObject (tag) { tag = tag };
		target.SendMessage ("OnTriggerEnter", other.AddComponent<Collider> ());
		Object.DestroyImmediate (other);
	}

	static Type Script (string name) {
		Type type = scripts.GetType (name);
		if (type == null || !type.IsSubclassOf (typeof (MonoBehaviour)))
			throw new ArgumentException ("no script " + name);
		return type;
	}

	static FieldInfo Field (string path) {
		string[] parts = path.Split ('.');
		// The path must be exactly Type.field, such as MenuManager.selectMenu, naming a public
		// static field.
		FieldInfo field = parts.Length == 2 ? scripts.GetType (parts[0])?.GetField (parts[1], BindingFlags.Public | BindingFlags.Static) : null;
		if (field == null)
			throw new ArgumentException ("no static field " + path);
		return field;
	}

	static void Show () {
		foreach (GameObject o in Host.Objects) {
			string line = o.name + (o.activeSelf ? " active " : " inactive ") + o.transform.position;
			GUITexture texture = o.GetComponent<GUITexture> ();
			if (texture != null)
				line += " rect " + texture.GetScreenRect ();
			GUIText text = o.GetComponent<GUIText> ();
			if (text != null)
				line += " text \"" + text.text + "\"";
			foreach (MonoBehaviour script in o.GetComponents<MonoBehaviour> ())
				foreach (FieldInfo field in script.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance))
					if (field.FieldType == typeof (int) || field.FieldType == typeof (bool))
						line += " " + field.Name + "=" + field.GetValue (script);
			Console.WriteLine (line);
		}
		// Keys come out in sorted order, since the prefs are a SortedDictionary.
		foreach (KeyValuePair<string, int> pref in Host.Prefs)
			Console.WriteLine ("PlayerPrefs " + pref.Key + " = " + pref.Value);
	}
}
