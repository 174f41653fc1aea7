// Stand-in for the iTween animation plugin: MoveTo, RotateTo, ScaleTo and AudioTo over scaled time,
// with the linear, easeOutSine, easeInBack and easeOutBack curves. A tween is a component on its target;
// a new tween of the same kind on that object replaces the running one.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutSine, easeInBack, easeOutBack }

	string kind;
	bool isLocal;
	float duration, delay, elapsed;
	/// <summary>
	/// Unity's iTween falls back to easeOutExpo when no easetype is given; this stub uses
	/// easeOutSine.
	/// </summary>
	EaseType ease = EaseType.easeOutSine;
	Vector3 from, to;
	AudioSource source;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween t = Launch(target, "move", args);
		t.from = t.isLocal ? target.transform.localPosition : target.transform.position;
		// Unity's iTween also accepts separate x, y and z keys here; this stub reads only the
		// position vector.
		t.to = (Vector3)args["position"];
	}

	public static void RotateTo(GameObject target, Hashtable args)
	{
		iTween t = Launch(target, "rotate", args);
		t.from = t.isLocal ? target.transform.localEulerAngles : target.transform.eulerAngles;
		t.to = (Vector3)args["rotation"];
		// Turns the short way round, as iTween does.
		t.to = new Vector3(Near(t.from.x, t.to.x), Near(t.from.y, t.to.y), Near(t.from.z, t.to.z));
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		iTween t = Launch(target, "scale", args);
		t.from = target.transform.localScale;
		// This stub reads only the x, y and z keys; a whole vector passed under "scale", which
		// Unity's iTween accepts, is ignored.
		t.to = new Vector3(Num(args, "x", t.from.x), Num(args, "y", t.from.y), Num(args, "z", t.from.z));
	}

	public static void AudioTo(GameObject target, Hashtable args)
	{
		iTween t = Launch(target, "audio", args);
		t.source = target.GetComponent<AudioSource>();
		t.from = new Vector3(t.source != null ? t.source.volume : 0f, 0, 0);
		t.to = new Vector3(Num(args, "volume", t.from.x), 0, 0);
	}

	static iTween Launch(GameObject target, string kind, Hashtable args)
	{
		foreach (iTween running in target.GetComponents<iTween>())
			if (running.kind == kind) DestroyImmediate(running);
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		t.isLocal = args.ContainsKey("islocal") && (bool)args["islocal"];
		t.duration = Num(args, "time", 1f);
		t.delay = Num(args, "delay", 0f);
		if (args.ContainsKey("easetype")) t.ease = (EaseType)args["easetype"];
		return t;
	}

	static float Num(Hashtable args, string key, float fallback)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
	}

	static float Near(float from, float to)
	{
		float d = ((to - from) % 360f + 540f) % 360f - 180f;
		return from + d;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		float t = duration <= 0 ? 1f : Mathf.Clamp01((elapsed - delay) / duration);
		Apply(Vector3.LerpUnclamped(from, to, Curve(ease, t)));
		if (t >= 1f) Destroy(this);
	}

	void Apply(Vector3 v)
	{
		switch (kind)
		{
			case "move":
				if (isLocal) transform.localPosition = v; else transform.position = v;
				break;
			case "rotate":
				if (isLocal) transform.localEulerAngles = v; else transform.eulerAngles = v;
				break;
			case "scale":
				transform.localScale = v;
				break;
			case "audio":
				if (source != null) source.volume = v.x;
				break;
		}
	}

	/// <summary>The share of the way done at time t (0-1) for each curve.</summary>
	public static float Curve(EaseType ease, float t)
	{
		const float s = 1.70158f;
		switch (ease)
		{
			case EaseType.easeOutSine:
				return Mathf.Sin(t * Mathf.PI / 2f);
			case EaseType.easeInBack:
				return t * t * ((s + 1) * t - s);
			case EaseType.easeOutBack:
				t -= 1f;
				return t * t * ((s + 1) * t + s) + 1f;
			default:
				return t;
		}
	}
}
