// Stand-in for the iTween plug-in, which no registry serves: a tween moves its object's transform
// (its localPosition with "islocal") or scales it to the target, evenly, over "delay" + "time"
// seconds of frames, then sends "oncomplete" to "oncompletetarget". Ease types are not applied.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {

	public enum EaseType { easeInSine, easeInBack, spring }

	Hashtable args;
	bool scale;
	Vector3 from;
	float elapsed;

	public static Hashtable Hash (params object[] args) {
		Hashtable hash = new Hashtable ();
		for (int i = 0; i < args.Length; i += 2)
			hash [args [i]] = args [i + 1];
		return hash;
	}

	public static void MoveTo (GameObject target, Hashtable args) {
		Add (target, args, false);
	}

	public static void ScaleTo (GameObject target, Hashtable args) {
		Add (target, args, true);
	}

	static void Add (GameObject target, Hashtable args, bool scale) {
		iTween tween = target.AddComponent<iTween> ();
		tween.args = args;
		tween.scale = scale;
		tween.from = tween.value;
	}

	bool local { get { return Equals (args ["islocal"], true); } }

	Vector3 value {
		get { return scale ? transform.localScale : local ? transform.localPosition : transform.position; }
		set {
			if (scale)
				transform.localScale = value;
			else if (local)
				transform.localPosition = value;
			else
				transform.position = value;
		}
	}

	float Seconds (string key) {
		return args.ContainsKey (key) ? Convert.ToSingle (args [key]) : 0;
	}

	void Update () {
		elapsed += Time.deltaTime;
		float t = Math.Clamp ((elapsed - Seconds ("delay")) / Seconds ("time"), 0, 1);
		value = from + ((Vector3)args [scale ? "scale" : "position"] - from) * t;
		if (t < 1)
			return;
		Destroy (this);
		if (args.ContainsKey ("oncomplete"))
			((GameObject)(args ["oncompletetarget"] ?? gameObject)).SendMessage ((string)args ["oncomplete"], null);
	}
}
