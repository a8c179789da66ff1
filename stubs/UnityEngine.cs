// Stand-in for the Unity engine, which is not rebuilt: only the members these scripts call, and Host,
// an entry of its own that runs frames and presses the mouse. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString () {
			return FormattableString.Invariant ($"({x:0.###}, {y:0.###}, {z:0.###})");
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains (Vector3 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		public override string ToString () {
			return FormattableString.Invariant ($"(x:{x:0.#}, y:{y:0.#}, width:{width:0.#}, height:{height:0.#})");
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public class Object {
		public string name;
		internal bool destroyed;

		/// <summary>
		/// In this stub only this conversion treats a destroyed object as missing, and == null
		/// compares references, unlike Unity, whose == also gives true for a destroyed object
		/// against null.
		/// </summary>
		public static implicit operator bool (Object obj) {
			return !ReferenceEquals (obj, null) && !obj.destroyed;
		}

		// At the end of the frame in which t seconds of game time have passed.
		public static void Destroy (Object obj, float t = 0) {
			Host.destroys.Add (new Host.Timer { target = obj, due = Host.clock + t });
		}

		public static void DestroyImmediate (Object obj) {
			obj.destroyed = true;
			GameObject gameObject = obj as GameObject;
			if (gameObject == null) {
				((Component) obj).gameObject.components.Remove ((Component) obj);
				return;
			}
			Host.objects.Remove (gameObject);
			foreach (Component component in gameObject.components)
				component.destroyed = true;
			foreach (Transform child in gameObject.transform.children.ToArray ())
				DestroyImmediate (child.gameObject);
			gameObject.transform.parent = null;
		}

		public static void DontDestroyOnLoad (Object target) {
			((target as Component)?.gameObject ?? (GameObject) target).kept = true;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		internal bool kept;
		bool active = true;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Host.objects.Add (this);
		}

		public bool activeSelf {
			get { return active; }
		}

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// This stub only sets the flag, while Unity also calls OnEnable or OnDisable on the
		/// object's scripts.
		/// </summary>
		public void SetActive (bool value) {
			active = value;
		}

		public T AddComponent<T> () where T : Component {
			return (T) AddComponent (typeof (T));
		}

		/// <summary>
		/// Awake does not run here but in Host's next frame, unlike Unity, which calls Awake of a
		/// script on an active object during AddComponent.
		/// </summary>
		public Component AddComponent (Type componentType) {
			Component component = (Component) Activator.CreateInstance (componentType);
			component.name = name;
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component {
			return GetComponents<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> () where T : Component {
			return components.OfType<T> ().ToArray ();
		}

		/// <summary>
		/// A name no component has is passed over silently in this stub, while Unity by default
		/// logs an error when no receiver is found.
		/// </summary>
		public void SendMessage (string methodName, object value) {
			foreach (Component component in components.ToArray ())
				component.GetType ().GetMethod (methodName, Host.Members)?.Invoke (component, new[] { value });
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public GUIText guiText {
			get { return gameObject.GetComponent<GUIText> (); }
		}

		// Active objects only: this one and all below it.
		public T[] GetComponentsInChildren<T> () where T : Component {
			List<T> found = new List<T> ();
			Collect (transform, found);
			return found.ToArray ();
		}

		static void Collect<T> (Transform transform, List<T> found) where T : Component {
			if (!transform.gameObject.activeInHierarchy)
				return;
			found.AddRange (transform.gameObject.GetComponents<T> ());
			foreach (Transform child in transform.children)
				Collect (child, found);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		internal readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}
	}

	public class MonoBehaviour : Component {
		internal bool awake, started;

		public void Invoke (string methodName, float time) {
			Host.invokes.Add (new Host.Timer { target = this, method = methodName, due = Host.clock + time });
		}

		public static void print (object message) {
			Debug.Log (message);
		}

		internal void Call (string methodName) {
			GetType ().GetMethod (methodName, Host.Members)?.Invoke (this, null);
		}
	}

	public class GUITexture : Component {
		public Rect pixelInset;
		public Color color = new Color (0.5f, 0.5f, 0.5f, 0.5f);

		// The position is a fraction of the screen; the inset is in pixels.
		public Rect GetScreenRect () {
			return new Rect (transform.position.x * Screen.width + pixelInset.x, transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIText : Component {
		public string text = "";
		public int fontSize;
	}

	public class Collider : Component {
	}

	public static class Screen {
		/// <summary>
		/// A fixed size in this stub; Unity reports the actual window or display.
		/// </summary>
		public static int width = 1280;
		public static int height = 800;
	}

	public static class Input {
		internal static bool buttonDown;

		public static Vector3 mousePosition { get; internal set; }

		/// <summary>
		/// Any button other than 0 gives false here, unlike Unity, which also reports buttons 1 and
		/// 2.
		/// </summary>
		public static bool GetMouseButtonDown (int button) {
			return button == 0 && buttonDown;
		}
	}

	public static class Time {
		public static float timeScale = 1;

		public static float deltaTime { get; internal set; }
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public static class PlayerPrefs {
		/// <summary>
		/// These values live only in memory, while Unity's PlayerPrefs are kept on disk between
		/// runs of the player.
		/// </summary>
		internal static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int> ();

		public static int GetInt (string key, int defaultValue = 0) {
			int value;
			return values.TryGetValue (key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value) {
			values[key] = value;
		}
	}

	public static class Application {
		public static string loadedLevelName { get; internal set; } = "";

		// The level loads at the end of this frame.
		public static void LoadLevel (string name) {
			Host.levelToLoad = name;
		}

		// Every level is local.
		public static float GetStreamProgressForLevel (string levelName) {
			return 1;
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	// Not Unity's: the entry through which the host program and the tests run the engine.
	public static class Host {
		const float FrameTime = 1f / 30;
		internal const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Timer> invokes = new List<Timer> ();
		internal static readonly List<Timer> destroys = new List<Timer> ();
		internal static string levelToLoad;
		internal static double clock;

		internal class Timer {
			public Object target;
			public string method;
			public double due;
		}

		public static IReadOnlyList<GameObject> Objects {
			get { return objects; }
		}

		public static IDictionary<string, int> Prefs {
			get { return PlayerPrefs.values; }
		}

		// The engine as a new player process finds it: no objects, no saved values.
		public static void Clear () {
			objects.Clear ();
			invokes.Clear ();
			destroys.Clear ();
			PlayerPrefs.values.Clear ();
			levelToLoad = null;
			Application.loadedLevelName = "";
			Time.timeScale = 1;
			AudioListener.volume = 1;
		}

		// Frames of FrameTime for that long; game time moves by Time.timeScale of it.
		public static void Run (float seconds) {
			for (int frames = (int) Math.Round (seconds / FrameTime); frames > 0; frames--)
				Frame ();
		}

		// The left button goes down at that point for one frame.
		public static void Press (Vector3 point) {
			Input.mousePosition = point;
			Input.buttonDown = true;
			Frame ();
			Input.buttonDown = false;
		}

		static void Frame () {
			Time.deltaTime = FrameTime * Time.timeScale;
			clock += Time.deltaTime;
			foreach (MonoBehaviour behaviour in Behaviours ().Where (b => !b.awake)) {
				behaviour.awake = true;
				behaviour.Call ("Awake");
			}
			foreach (MonoBehaviour behaviour in Behaviours ().Where (b => b.awake && !b.started)) {
				behaviour.started = true;
				behaviour.Call ("Start");
			}
			foreach (MonoBehaviour behaviour in Behaviours ().Where (b => b.started))
				if (behaviour && behaviour.gameObject.activeInHierarchy)
					behaviour.Call ("Update");
			foreach (Timer timer in Due (invokes))
				if (timer.target)
					((MonoBehaviour) timer.target).Call (timer.method);
			foreach (Timer timer in Due (destroys))
				if (timer.target)
					Object.DestroyImmediate (timer.target);
			if (levelToLoad != null) {
				foreach (GameObject gameObject in objects.Where (o => o.transform.parent == null && !o.kept).ToArray ())
					Object.DestroyImmediate (gameObject);
				Application.loadedLevelName = levelToLoad;
				levelToLoad = null;
				Debug.Log ("Loaded level " + Application.loadedLevelName);
			}
		}

		static List<MonoBehaviour> Behaviours () {
			return objects.Where (o => o.activeInHierarchy).SelectMany (o => o.GetComponents<MonoBehaviour> ()).ToList ();
		}

		static List<Timer> Due (List<Timer> timers) {
			List<Timer> due = timers.Where (t => t.due <= clock + 1e-4).OrderBy (t => t.due).ToList ();
			timers.RemoveAll (due.Contains);
			return due;
		}
	}
}
