// Stand-in for the iTween tweening library (absent here): move/scale tweens and timers with oncomplete messages.
using System;
using System.Collections;
using UnityEngine;

// One component per tween; several run side by side on an object. A tween that starts stops the
// running ones of the same kind that drive any of its axes, as iTween replaces conflicting tweens.
public class iTween : MonoBehaviour {
	Hashtable args;
	bool scale, local, started, paused, done;
	float delay, time, runtime;
	int axes;   // bit 0 x, 1 y, 2 z; none: a pure timer
	Vector3 from, to;

	public static Hashtable Hash(params object[] pairs) {
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < pairs.Length; i += 2) h[pairs[i]] = pairs[i + 1];
		return h;
	}

	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, true); }
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, false); }

	public static void Stop(GameObject target) {
		foreach (iTween t in On(target)) t.Finish();
	}

	public static void Pause(GameObject target) {
		foreach (iTween t in On(target)) t.paused = true;
	}

	public static void Resume(GameObject target) {
		foreach (iTween t in On(target)) t.paused = false;
	}

	static Component[] On(GameObject target) {
		return target.GetComponents(typeof(iTween));
	}

	static void Launch(GameObject target, Hashtable args, bool scale) {
		iTween t = target.AddComponent<iTween>();
		t.args = args;
		t.scale = scale;
		t.delay = Num(args, "delay", 0);
		t.time = Num(args, "time", 1);
		object local = Get(args, "islocal");
		t.local = local != null && Convert.ToBoolean(local);
	}

	// Keys match whatever their case ("onComplete" = "oncomplete").
	static object Get(Hashtable args, string key) {
		foreach (DictionaryEntry e in args)
			if (string.Equals(e.Key as string, key, StringComparison.OrdinalIgnoreCase)) return e.Value;
		return null;
	}

	static float Num(Hashtable args, string key, float fallback) {
		object v = Get(args, key);
		return v == null ? fallback : Convert.ToSingle(v);
	}

	void Finish() {
		done = true;
		Destroy(this);
	}

	void Update() {
		if (done || paused) return;
		if (!started) {
			delay -= Time.deltaTime;
			if (delay > 0) return;
			Begin();
			runtime = -delay;
		} else {
			runtime += Time.deltaTime;
		}
		if (runtime < time) {
			Apply(runtime / time);
			return;
		}
		Apply(1);
		Finish();
		string message = Get(args, "oncomplete") as string;
		if (string.IsNullOrEmpty(message)) return;
		GameObject receiver = Get(args, "oncompletetarget") as GameObject ?? gameObject;
		object param = Get(args, "oncompleteparams");
		if (param == null) receiver.SendMessage(message, SendMessageOptions.DontRequireReceiver);
		else receiver.SendMessage(message, param, SendMessageOptions.DontRequireReceiver);
	}

	// Reads the start value once the delay is over, and the target from "scale"/"position" or x, y, z.
	void Begin() {
		started = true;
		from = Current();
		to = from;
		object v = Get(args, scale ? "scale" : "position");
		Transform tv = v as Transform;
		if (tv != null) v = scale ? tv.localScale : local ? tv.localPosition : tv.position;
		if (v is Vector3) { to = (Vector3)v; axes = 7; }
		object x = Get(args, "x"), y = Get(args, "y"), z = Get(args, "z");
		if (x != null) { to.x = Convert.ToSingle(x); axes |= 1; }
		if (y != null) { to.y = Convert.ToSingle(y); axes |= 2; }
		if (z != null) { to.z = Convert.ToSingle(z); axes |= 4; }
		if (axes == 0) return;
		foreach (iTween t in On(gameObject))
			if (t != this && t.started && !t.done && t.scale == scale && (t.axes & axes) != 0) t.Finish();
	}

	Vector3 Current() {
		return scale ? transform.localScale : local ? transform.localPosition : transform.position;
	}

	// Linear ease: only the tween's own axes are written; the last step lands exactly on the target.
	void Apply(float p) {
		if (axes == 0) return;
		Vector3 v = Current();
		if ((axes & 1) != 0) v.x = p >= 1 ? to.x : from.x + (to.x - from.x) * p;
		if ((axes & 2) != 0) v.y = p >= 1 ? to.y : from.y + (to.y - from.y) * p;
		if ((axes & 4) != 0) v.z = p >= 1 ? to.z : from.z + (to.z - from.z) * p;
		if (scale) transform.localScale = v;
		else if (local) transform.localPosition = v;
		else transform.position = v;
	}
}
