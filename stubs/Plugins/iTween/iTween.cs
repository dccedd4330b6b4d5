// Stand-in for the iTween plug-in: a small tween written from this project's calls, not the plug-in's code.
// Each call adds an iTween component to its target; the component animates in Update by Time.deltaTime
// (so disabling it pauses the tween), ends exactly on the target value, then calls "oncomplete" on the
// target and removes itself (tweens without a loop only). Hash keys are matched in any case.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, spring, easeInOutQuad, easeInOutSine, easeInOutBounce }

	public enum LoopType { none, loop, pingPong }

	enum Kind { Move, Scale, RotateAdd, PunchRotation, PunchScale }

	/// <summary>Builds the argument table from key, value pairs; keys compare case-insensitively.</summary>
	public static Hashtable Hash(params object[] args)
	{
		if (args.Length % 2 != 0)
			throw new ArgumentException("iTween.Hash needs key, value pairs.");
		var table = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i < args.Length; i += 2)
			table[(string)args[i]] = args[i + 1];
		return table;
	}

	/// <summary>Keys: position, x, y, z, path (Vector3[]), orienttopath.</summary>
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, Kind.Move, args); }

	/// <summary>Keys: scale, x, y, z.</summary>
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, Kind.Scale, args); }

	/// <summary>Keys: x, y, z (degrees added on the local axes).</summary>
	public static void RotateAdd(GameObject target, Hashtable args) { Launch(target, Kind.RotateAdd, args); }

	/// <summary>Keys: x, y, z or amount (degrees of the punch).</summary>
	public static void PunchRotation(GameObject target, Hashtable args) { Launch(target, Kind.PunchRotation, args); }

	/// <summary>Keys: amount or x, y, z (scale added at the punch's peak).</summary>
	public static void PunchScale(GameObject target, Hashtable args) { Launch(target, Kind.PunchScale, args); }

	// Common keys: time (default 1), delay, easetype (default linear), looptype, oncomplete,
	// oncompleteparams, oncompletetarget.
	static void Launch(GameObject target, Kind kind, Hashtable table)
	{
		var a = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
		foreach (DictionaryEntry e in table)
			a[e.Key.ToString()] = e.Value;
		iTween tw = target.AddComponent<iTween>();
		tw.kind = kind;
		tw.args = a;
		tw.time = a.TryGetValue("time", out object t) ? ToFloat(t) : 1f;
		tw.delayLeft = a.TryGetValue("delay", out object d) ? ToFloat(d) : 0f;
		tw.ease = a.TryGetValue("easetype", out object ez) ? ToEnum<EaseType>(ez) : EaseType.linear;
		tw.loop = a.TryGetValue("looptype", out object lp) ? ToEnum<LoopType>(lp) : LoopType.none;
	}

	Kind kind;
	Dictionary<string, object> args;
	float time, delayLeft, elapsed;
	EaseType ease;
	LoopType loop;
	bool started, finished, forward = true;
	Vector3 from, to, amount;
	Quaternion rotFrom;
	Vector3[] path;
	float[] pathLen;
	bool orient;

	void Update()
	{
		if (args == null || finished)
			return;
		float dt = Time.deltaTime;
		if (!started)
		{
			if (delayLeft > 0f)
			{
				delayLeft -= dt;
				if (delayLeft > 0f)
					return;
				dt = -delayLeft;
			}
			Begin();
			started = true;
		}
		elapsed += dt;
		if (time <= 0f || elapsed >= time)
		{
			if (loop == LoopType.none)
			{
				Apply(1f);
				Finish();
				return;
			}
			if (time <= 0f)
			{
				Apply(1f);
				return;
			}
			while (elapsed >= time)
			{
				elapsed -= time;
				if (loop == LoopType.pingPong)
					forward = !forward;
			}
		}
		float p = elapsed / time;
		Apply(forward ? p : 1f - p);
	}

	void Begin()
	{
		Transform tr = transform;
		switch (kind)
		{
			case Kind.Move:
				if (args.TryGetValue("path", out object pv) && pv is Vector3[] pts && pts.Length > 0)
				{
					var list = new List<Vector3>(pts);
					if (list[0] != tr.position)
						list.Insert(0, tr.position);
					path = list.ToArray();
					pathLen = new float[path.Length];
					for (int i = 1; i < path.Length; i++)
						pathLen[i] = pathLen[i - 1] + Vector3.Distance(path[i - 1], path[i]);
					orient = args.TryGetValue("orienttopath", out object o) && Convert.ToBoolean(o);
				}
				else
				{
					from = tr.position;
					to = TargetVector(from, "position");
				}
				break;
			case Kind.Scale:
				from = tr.localScale;
				to = TargetVector(from, "scale");
				break;
			case Kind.RotateAdd:
			case Kind.PunchRotation:
				rotFrom = tr.localRotation;
				amount = TargetVector(Vector3.zero, "amount");
				break;
			case Kind.PunchScale:
				from = tr.localScale;
				amount = TargetVector(Vector3.zero, "amount");
				break;
		}
	}

	// The vector under key (or start), with any of x, y, z replacing its components.
	Vector3 TargetVector(Vector3 start, string key)
	{
		Vector3 v = args.TryGetValue(key, out object o) && o is Vector3 given ? given : start;
		if (args.TryGetValue("x", out object x)) v.x = ToFloat(x);
		if (args.TryGetValue("y", out object y)) v.y = ToFloat(y);
		if (args.TryGetValue("z", out object z)) v.z = ToFloat(z);
		return v;
	}

	// u is the raw progress 0..1; the ends land exactly on the start and target values.
	void Apply(float u)
	{
		Transform tr = transform;
		bool end = u >= 1f;
		float e = end ? 1f : Ease(ease, u);
		switch (kind)
		{
			case Kind.Move:
				if (path != null)
				{
					Vector3 pos = PathPoint(end ? 1f : Math.Clamp(e, 0f, 1f));
					if (orient)
					{
						Vector3 dir = end ? path[path.Length - 1] - PathPoint(0.99f) : PathPoint(Math.Min(e + 0.01f, 1f)) - pos;
						if (dir.sqrMagnitude > 1e-8f)
							tr.rotation = Quaternion.LookRotation(dir);
					}
					tr.position = pos;
				}
				else
					tr.position = end ? to : from + (to - from) * e;
				break;
			case Kind.Scale:
				tr.localScale = end ? to : from + (to - from) * e;
				break;
			case Kind.RotateAdd:
				tr.localRotation = rotFrom * Quaternion.Euler(amount * e);
				break;
			case Kind.PunchRotation:
				tr.localRotation = u >= 1f || u <= 0f ? rotFrom : rotFrom * Quaternion.Euler(amount * Punch(u));
				break;
			case Kind.PunchScale:
				tr.localScale = u >= 1f || u <= 0f ? from : from + amount * Punch(u);
				break;
		}
	}

	// Point at fraction f of the path's length (straight segments between the nodes).
	Vector3 PathPoint(float f)
	{
		float total = pathLen[pathLen.Length - 1];
		if (f >= 1f || total <= 0f)
			return path[path.Length - 1];
		float d = f * total;
		for (int i = 1; i < path.Length; i++)
		{
			if (d <= pathLen[i])
			{
				float seg = pathLen[i] - pathLen[i - 1];
				float k = seg > 0f ? (d - pathLen[i - 1]) / seg : 1f;
				return path[i - 1] + (path[i] - path[i - 1]) * k;
			}
		}
		return path[path.Length - 1];
	}

	void Finish()
	{
		finished = true;
		if (args.TryGetValue("oncomplete", out object m) && m is string method && method.Length > 0)
		{
			GameObject target = args.TryGetValue("oncompletetarget", out object t) && t is GameObject go ? go : gameObject;
			if (args.TryGetValue("oncompleteparams", out object p) && p != null)
				target.SendMessage(method, p, SendMessageOptions.DontRequireReceiver);
			else
				target.SendMessage(method, SendMessageOptions.DontRequireReceiver);
		}
		Destroy(this);
	}

	// A shake that starts at rest, peaks early and dies away to rest.
	static float Punch(float u)
	{
		double rest = 1.0 - u;
		return (float)(Math.Sin(u * Math.PI * 4.0) * rest * rest * rest);
	}

	static float Ease(EaseType type, float t)
	{
		double x = t;
		switch (type)
		{
			case EaseType.spring:
				// Overshoots the target, then settles on it.
				return (float)(1.0 - (1.0 - x) * (1.0 - x) * Math.Cos(x * Math.PI * 2.5));
			case EaseType.easeInOutQuad:
				return (float)(x < 0.5 ? 2 * x * x : 1 - Math.Pow(-2 * x + 2, 2) / 2);
			case EaseType.easeInOutSine:
				return (float)(-(Math.Cos(Math.PI * x) - 1) / 2);
			case EaseType.easeInOutBounce:
				return (float)(x < 0.5 ? (1 - BounceOut(1 - 2 * x)) / 2 : (1 + BounceOut(2 * x - 1)) / 2);
			default:
				return t;
		}
	}

	static double BounceOut(double x)
	{
		const double n = 7.5625, d = 2.75;
		if (x < 1 / d) return n * x * x;
		if (x < 2 / d) { x -= 1.5 / d; return n * x * x + 0.75; }
		if (x < 2.5 / d) { x -= 2.25 / d; return n * x * x + 0.9375; }
		x -= 2.625 / d;
		return n * x * x + 0.984375;
	}

	static float ToFloat(object o)
	{
		return Convert.ToSingle(o, CultureInfo.InvariantCulture);
	}

	static T ToEnum<T>(object o) where T : struct
	{
		if (o is T v)
			return v;
		if (o is string s)
			return Enum.Parse<T>(s, true);
		return (T)Enum.ToObject(typeof(T), Convert.ToInt32(o, CultureInfo.InvariantCulture));
	}
}
