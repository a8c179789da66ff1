// Stand-in for iTween, the tweening library for Unity that no registry serves. After "delay" seconds a
// tween takes the named values from where they stand to the given ones over "time" seconds, in a
// straight line; the ease type is accepted. A new tween of the same kind on an object replaces the
// one there.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { easeInBack, easeInCirc, easeInOutBack, easeInOutBounce, easeOutBack, easeOutBounce }

	static readonly string[] axes = { "x", "y", "z" };
	static readonly string[] alpha = { "alpha" };

	string kind;
	Hashtable args;
	float clock;
	float[] from;

	public static Hashtable Hash (params object[] args) {
		Hashtable table = new Hashtable ();
		for (int i = 0; i < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo (GameObject target, Hashtable args) {
		Launch (target, "move", args);
	}

	public static void ScaleTo (GameObject target, Hashtable args) {
		Launch (target, "scale", args);
	}

	public static void FadeTo (GameObject target, Hashtable args) {
		Launch (target, "fade", args);
	}

	static void Launch (GameObject target, string kind, Hashtable args) {
		iTween tween = target.GetComponents<iTween> ().FirstOrDefault (t => t.kind == kind);
		if (tween == null) {
			tween = target.AddComponent<iTween> ();
			tween.kind = kind;
		}
		tween.args = args;
		tween.clock = 0;
		tween.from = null;
	}

	float Number (string key) {
		return args.ContainsKey (key) ? Convert.ToSingle (args[key]) : 0;
	}

	void Update () {
		if (args == null)
			return;
		clock += Time.deltaTime;
		float delay = Number ("delay"), time = Number ("time");
		if (clock < delay)
			return;
		if (from == null)
			from = Values ();
		float done = time > 0 ? Math.Min (1, (clock - delay) / time) : 1;
		string[] keys = kind == "fade" ? alpha : axes;
		float[] values = Values ();
		for (int i = 0; i < keys.Length; i++)
			if (args.ContainsKey (keys[i]))
				values[i] = from[i] + (Number (keys[i]) - from[i]) * done;
		if (kind == "fade")
			gameObject.GetComponent<GUITexture> ().color.a = values[0];
		else if (kind == "move")
			transform.position = new Vector3 (values[0], values[1], values[2]);
		else
			transform.localScale = new Vector3 (values[0], values[1], values[2]);
		if (done >= 1)
			args = null;
	}

	float[] Values () {
		if (kind == "fade")
			return new[] { gameObject.GetComponent<GUITexture> ().color.a };
		Vector3 v = kind == "move" ? transform.position : transform.localScale;
		return new[] { v.x, v.y, v.z };
	}
}
