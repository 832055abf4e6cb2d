// Stand-in for LeanTween (early Hashtable-options API): value, scale and move tweens advanced frame by frame.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Static tween calls. The first call makes a hidden object that survives scene loads and carries
/// this component; its Update advances every tween. Options: "ease" (LeanTweenType), "delay"
/// (seconds), "useEstimatedTime" (true: real time, unaffected by timeScale), "onComplete" (name of a
/// method sent to the tweened object at the end).
/// </summary>
public class LeanTween : MonoBehaviour
{
	private enum Kind { Value, Scale, MoveLocal, MoveLocalY }

	private class Tween
	{
		public int id;
		public GameObject go;
		public Kind kind;
		public string callOnUpdate;
		public Vector3 from;
		public Vector3 to;
		public bool started;
		public float time;
		public float delay;
		public float passed;
		public LeanTweenType ease;
		public bool useEstimatedTime;
		public string onComplete;
		public bool paused;
		public bool done;
	}

	private static LeanTween instance;
	private static List<Tween> tweens = new List<Tween>();
	private static int nextId;
	private float lastRealTime;

	public static int value(GameObject gameObject, string callOnUpdate, float from, float to, float time, Hashtable optional)
	{
		Tween t = Add(gameObject, Kind.Value, new Vector3(to, 0f, 0f), time, optional);
		t.callOnUpdate = callOnUpdate;
		t.from = new Vector3(from, 0f, 0f);
		t.started = true;
		return t.id;
	}

	public static int scale(GameObject gameObject, Vector3 to, float time, Hashtable optional)
	{
		return Add(gameObject, Kind.Scale, to, time, optional).id;
	}

	public static int moveLocal(GameObject gameObject, Vector3 to, float time, Hashtable optional)
	{
		return Add(gameObject, Kind.MoveLocal, to, time, optional).id;
	}

	public static int moveLocalY(GameObject gameObject, float to, float time, Hashtable optional)
	{
		return Add(gameObject, Kind.MoveLocalY, new Vector3(0f, to, 0f), time, optional).id;
	}

	/// <summary>
	/// Removes every tween of the object; none of them calls back again.
	/// </summary>
	public static void cancel(GameObject gameObject)
	{
		foreach (Tween t in tweens)
		{
			if (t.go == gameObject)
			{
				t.done = true;
			}
		}
		tweens.RemoveAll(t => t.done);
	}

	public static void cancel(GameObject gameObject, int id)
	{
		foreach (Tween t in tweens)
		{
			if (t.id == id && t.go == gameObject)
			{
				t.done = true;
			}
		}
		tweens.RemoveAll(t => t.done);
	}

	/// <summary>
	/// Holds every tween of the object where it is until it is resumed.
	/// </summary>
	public static void pause(GameObject gameObject)
	{
		foreach (Tween t in tweens)
		{
			if (t.go == gameObject)
			{
				t.paused = true;
			}
		}
	}

	public static void resume(GameObject gameObject, int id)
	{
		foreach (Tween t in tweens)
		{
			if (t.id == id && t.go == gameObject)
			{
				t.paused = false;
			}
		}
	}

	private static Tween Add(GameObject gameObject, Kind kind, Vector3 to, float time, Hashtable optional)
	{
		if (instance == null)
		{
			GameObject updater = new GameObject();
			updater.name = "~LeanTween";
			DontDestroyOnLoad(updater);
			instance = updater.AddComponent<LeanTween>();
			instance.lastRealTime = Time.realtimeSinceStartup;
		}
		Tween t = new Tween();
		t.id = nextId++;
		t.go = gameObject;
		t.kind = kind;
		t.to = to;
		t.time = time;
		t.ease = LeanTweenType.linear;
		if (optional != null)
		{
			if (optional["ease"] is LeanTweenType)
			{
				t.ease = (LeanTweenType)optional["ease"];
			}
			if (optional["delay"] != null)
			{
				t.delay = System.Convert.ToSingle(optional["delay"]);
			}
			if (optional["useEstimatedTime"] is bool)
			{
				t.useEstimatedTime = (bool)optional["useEstimatedTime"];
			}
			t.onComplete = optional["onComplete"] as string;
		}
		tweens.Add(t);
		return t;
	}

	private void Update()
	{
		float now = Time.realtimeSinceStartup;
		float realDelta = now - lastRealTime;
		lastRealTime = now;

		// Callbacks may add or cancel tweens, so a copy is walked.
		foreach (Tween t in tweens.ToArray())
		{
			if (t.done || t.paused)
			{
				continue;
			}
			if (t.go == null)
			{
				t.done = true;
				continue;
			}
			float dt = t.useEstimatedTime ? realDelta : Time.deltaTime;
			if (t.delay > 0f)
			{
				t.delay -= dt;
				if (t.delay > 0f)
				{
					continue;
				}
				dt = -t.delay;
				t.delay = 0f;
			}
			if (!t.started)
			{
				Transform tr = t.go.transform;
				t.from = t.kind == Kind.Scale ? tr.localScale : tr.localPosition;
				t.started = true;
			}
			t.passed += dt;
			float ratio = t.time > 0f && t.passed < t.time ? t.passed / t.time : 1f;
			Apply(t, Ease(t.ease, ratio));
			if (ratio >= 1f && !t.done)
			{
				t.done = true;
				if (!string.IsNullOrEmpty(t.onComplete) && t.go != null)
				{
					t.go.transform.SendMessage(t.onComplete);
				}
			}
		}
		tweens.RemoveAll(t => t.done);
	}

	private static void Apply(Tween t, float k)
	{
		Vector3 v = t.from + (t.to - t.from) * k;
		Transform tr = t.go.transform;
		switch (t.kind)
		{
		case Kind.Value:
			tr.SendMessage(t.callOnUpdate, v.x);
			break;
		case Kind.Scale:
			tr.localScale = v;
			break;
		case Kind.MoveLocal:
			tr.localPosition = v;
			break;
		case Kind.MoveLocalY:
			Vector3 p = tr.localPosition;
			p.y = t.from.y + (t.to.y - t.from.y) * k;
			tr.localPosition = p;
			break;
		}
	}

	private static float Ease(LeanTweenType ease, float r)
	{
		switch (ease)
		{
		case LeanTweenType.easeOutQuad:
			return r * (2f - r);
		case LeanTweenType.easeInQuad:
			return r * r;
		case LeanTweenType.easeInOutCubic:
			if (r < 0.5f)
			{
				return 4f * r * r * r;
			}
			float f = 2f * r - 2f;
			return 0.5f * f * f * f + 1f;
		default:
			return r;
		}
	}
}
