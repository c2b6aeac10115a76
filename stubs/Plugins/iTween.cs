// Stand-in for iTween: each tween is an iTween component on the target that moves its values frame by frame and calls back by name.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInQuad, easeOutQuad, easeInOutQuad, easeOutExpo, easeInBack, easeInOutBack, easeInElastic, easeOutElastic }
	public enum LoopType { none, loop, pingPong }

	Dictionary<string, object> args;
	string type, method;
	float time, delay, elapsed, fromF, toF;
	EaseType ease;
	LoopType loopType;
	bool running, reverse, done;
	Vector3 from, to;
	Vector3[] path;

	public static Hashtable Hash(params object[] args)
	{
		var h = new Hashtable(args.Length / 2);
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "move", "to"); }
	public static void MoveAdd(GameObject target, Hashtable args) { Launch(target, args, "move", "add"); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, "scale", "to"); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, "rotate", "to"); }
	public static void RotateBy(GameObject target, Hashtable args) { Launch(target, args, "rotate", "by"); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, "value", "to"); }

	// keys are case-insensitive, as iTween lower-cases them
	static void Launch(GameObject target, Hashtable hash, string type, string method)
	{
		var t = target.AddComponent<iTween>();
		t.args = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
		foreach (DictionaryEntry e in hash) t.args[e.Key.ToString()] = e.Value;
		t.type = type;
		t.method = method;
		// Only a time argument sets the duration here; a speed argument is ignored, unlike iTween,
		// which works the duration out from the distance and the speed.
		t.time = t.F("time", 1f);
		t.delay = t.F("delay", 0f);
		// An easetype given as a string throws an invalid cast here, while iTween also accepts the
		// ease's name as a string.
		t.ease = t.args.ContainsKey("easetype") ? (EaseType)t.args["easetype"] : EaseType.easeOutExpo;
		t.loopType = t.args.ContainsKey("looptype") ? (LoopType)t.args["looptype"] : LoopType.none;
		object p;
		if (t.args.TryGetValue("path", out p))
		{
			var ts = p as Transform[];
			t.path = ts == null ? (Vector3[])p : Array.ConvertAll(ts, x => x.position);
		}
	}

	float F(string key, float otherwise)
	{
		object v;
		return args.TryGetValue(key, out v) && v != null ? Convert.ToSingle(v) : otherwise;
	}

	bool Local { get { object v; return args.TryGetValue("islocal", out v) && (bool)v; } }

	Vector3 Current
	{
		get
		{
			if (type == "scale") return transform.localScale;
			if (type == "rotate") return Local ? transform.localEulerAngles : transform.eulerAngles;
			return Local ? transform.localPosition : transform.position;
		}
		set
		{
			if (type == "scale") transform.localScale = value;
			else if (type == "rotate") { if (Local) transform.localEulerAngles = value; else transform.eulerAngles = value; }
			else if (Local) transform.localPosition = value;
			else transform.position = value;
		}
	}

	void Update()
	{
		if (done) return;
		if (!running)
		{
			delay -= Time.deltaTime;
			if (delay > 0f || !Begin()) return;
		}
		elapsed += Time.deltaTime;
		float p = time > 0f ? Mathf.Clamp01(elapsed / time) : 1f;
		Apply(reverse ? 1f - p : p);
		if (p >= 1f) Complete();
	}

	bool Begin()
	{
		if (type != "value")
			foreach (var other in GetComponents<iTween>())
				if (other != this && other.running && !other.done && other.type == type && other.method == method)
				{
					if (Same(other)) { Stop(); return false; }
					other.Stop();
				}
		running = true;
		if (type == "value") { fromF = F("from", 0f); toF = F("to", 0f); return true; }
		from = Current;
		if (method == "to")
			to = new Vector3(F("x", from.x), F("y", from.y), F("z", from.z));
		else
			to = from + new Vector3(F("x", 0f), F("y", 0f), F("z", 0f)) * (type == "rotate" ? 360f : 1f);
		if (path != null)
		{
			var pts = new Vector3[path.Length + 1];
			pts[0] = from;
			path.CopyTo(pts, 1);
			path = pts;
		}
		return true;
	}

	bool Same(iTween other)
	{
		if (other.args.Count != args.Count) return false;
		foreach (var kv in args)
		{
			object v;
			if (!other.args.TryGetValue(kv.Key, out v) || !Equals(v, kv.Value)) return false;
		}
		return true;
	}

	void Stop()
	{
		done = true;
		Destroy(this);
	}

	void Apply(float p)
	{
		float e = Ease(ease, p);
		if (type == "value")
		{
			Call("onupdate", fromF + (toF - fromF) * e);
			return;
		}
		if (path == null) Current = from + (to - from) * e;
		else
		{
			// The path's points are joined by straight segments here, whereas iTween moves along a
			// Catmull-Rom spline through them.
			float s = Mathf.Clamp(e, 0f, 1f) * (path.Length - 1);
			int i = Mathf.Min((int)s, path.Length - 2);
			Current = path[i] + (path[i + 1] - path[i]) * (s - i);
		}
		object up;
		// For move, scale and rotate tweens, onupdate is sent only when onupdateparams is given,
		// whereas iTween sends it every frame whenever onupdate is set.
		if (args.TryGetValue("onupdateparams", out up)) Call("onupdate", up);
	}

	void Complete()
	{
		if (loopType == LoopType.none) Stop();
		else
		{
			elapsed = 0f;
			if (loopType == LoopType.pingPong) reverse = !reverse;
		}
		object param;
		args.TryGetValue("oncompleteparams", out param);
		Call("oncomplete", param);
	}

	// sends the callback named under key to key+"target" (else this object); an int parameter stays an int
	void Call(string key, object param)
	{
		object name, target;
		if (!args.TryGetValue(key, out name) || !(name is string)) return;
		GameObject go = args.TryGetValue(key + "target", out target) ? target as GameObject : gameObject;
		if (go == null) return;
		if (param == null) go.SendMessage((string)name, SendMessageOptions.DontRequireReceiver);
		else go.SendMessage((string)name, param, SendMessageOptions.DontRequireReceiver);
	}

	static float Ease(EaseType ease, float t)
	{
		const float s = 1.70158f, s2 = s * 1.525f;
		switch (ease)
		{
			case EaseType.easeInQuad: return t * t;
			case EaseType.easeOutQuad: return -t * (t - 2f);
			case EaseType.easeInOutQuad: return t < 0.5f ? 2f * t * t : -0.5f * ((2f * t - 1f) * (2f * t - 3f) - 1f);
			case EaseType.easeOutExpo: return 1f - Mathf.Pow(2f, -10f * t);
			case EaseType.easeInBack: return t * t * ((s + 1f) * t - s);
			case EaseType.easeInOutBack:
				t *= 2f;
				if (t < 1f) return 0.5f * t * t * ((s2 + 1f) * t - s2);
				t -= 2f;
				return 0.5f * (t * t * ((s2 + 1f) * t + s2) + 2f);
			case EaseType.easeInElastic:
				if (t <= 0f || t >= 1f) return t;
				return -Mathf.Pow(2f, 10f * (t - 1f)) * Mathf.Sin((t - 1.075f) * 2f * Mathf.PI / 0.3f);
			case EaseType.easeOutElastic:
				if (t <= 0f || t >= 1f) return t;
				return Mathf.Pow(2f, -10f * t) * Mathf.Sin((t - 0.075f) * 2f * Mathf.PI / 0.3f) + 1f;
			default: return t;
		}
	}
}
