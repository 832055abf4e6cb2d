// Stand-in for the NGUI 2 plug-in: tweens (alpha, colour, position) and their time base.
using System;
using AnimationOrTween;
using UnityEngine;

/// <summary>
/// Gives the real time that passed since the last call, so a script can run while Time.timeScale
/// is 0.
/// </summary>
public class IgnoreTimeScale : MonoBehaviour
{
	float mLastTime;
	bool mTimeStarted;

	protected void OnEnable()
	{
		mTimeStarted = false;
	}

	protected float UpdateRealTimeDelta()
	{
		float now = Time.realtimeSinceStartup;
		float delta = mTimeStarted ? Math.Max(0f, now - mLastTime) : 0f;
		mTimeStarted = true;
		mLastTime = now;
		return delta;
	}
}

/// <summary>
/// Moves a factor from 0 to 1 (forward) or back over duration seconds after delay seconds, and
/// applies the eased factor each frame while enabled. Style Once stops at the end, disables
/// itself and calls onFinished.
/// </summary>
public abstract class UITweener : IgnoreTimeScale
{
	public enum Method
	{
		Linear,
		EaseIn,
		EaseOut,
		BounceIn,
		BounceOut,
	}

	public enum Style
	{
		Once,
		Loop,
		PingPong,
	}

	public delegate void OnFinished(UITweener tween);

	public OnFinished onFinished;
	public Method method = Method.Linear;
	public Style style = Style.Once;
	public bool ignoreTimeScale = true;
	public float delay;
	public float duration = 1f;

	float mFactor;
	Direction mDirection = Direction.Forward;
	float mDelayLeft;
	bool mStarted;

	/// <summary>
	/// Plays towards the end (forward) or back towards the start from where the tween is, after
	/// waiting delay seconds.
	/// </summary>
	public void Play(bool forward)
	{
		mDirection = forward ? Direction.Forward : Direction.Reverse;
		mDelayLeft = delay;
		mStarted = true;
		enabled = true;
	}

	/// <summary>
	/// Sets the delay and starts waiting it from now.
	/// </summary>
	public void UpdateDelay(float delay)
	{
		this.delay = delay;
		mDelayLeft = delay;
		mStarted = true;
	}

	protected void Update()
	{
		float delta = ignoreTimeScale ? UpdateRealTimeDelta() : Time.deltaTime;

		if (!mStarted)
		{
			mStarted = true;
			mDelayLeft = delay;
		}

		if (mDelayLeft > 0f)
		{
			mDelayLeft -= delta;
			if (mDelayLeft > 0f) return;
			delta = -mDelayLeft;
			mDelayLeft = 0f;
		}

		float step = (duration > 0f) ? delta / duration : 1f;
		mFactor += (mDirection == Direction.Forward) ? step : -step;

		bool finished = false;
		if (style == Style.Loop)
		{
			if (mFactor > 1f || mFactor < 0f) mFactor -= (float)Math.Floor(mFactor);
		}
		else if (style == Style.PingPong)
		{
			if (mFactor > 1f)
			{
				mFactor = Math.Max(0f, 2f - mFactor);
				mDirection = Direction.Reverse;
			}
			else if (mFactor < 0f)
			{
				mFactor = Math.Min(1f, -mFactor);
				mDirection = Direction.Forward;
			}
		}
		else
		{
			if (mDirection == Direction.Forward && mFactor >= 1f)
			{
				mFactor = 1f;
				finished = true;
			}
			else if (mDirection == Direction.Reverse && mFactor <= 0f)
			{
				mFactor = 0f;
				finished = true;
			}
		}

		Sample(mFactor);

		if (finished)
		{
			// Disabled first, so that onFinished may play the tween again.
			enabled = false;
			OnFinished callback = onFinished;
			if (callback != null) callback(this);
		}
	}

	void Sample(float factor)
	{
		OnUpdate(Ease(factor));
	}

	float Ease(float f)
	{
		switch (method)
		{
			case Method.EaseIn: return 1f - (float)Math.Sin(0.5 * Math.PI * (1f - f));
			case Method.EaseOut: return (float)Math.Sin(0.5 * Math.PI * f);
			case Method.BounceIn: return 1f - Bounce(1f - f);
			case Method.BounceOut: return Bounce(f);
			default: return f;
		}
	}

	/// <summary>
	/// Reaches 1 and bounces back three times, each bounce lower.
	/// </summary>
	static float Bounce(float f)
	{
		const float k = 7.5625f;
		if (f < 1f / 2.75f) return k * f * f;
		if (f < 2f / 2.75f) { f -= 1.5f / 2.75f; return k * f * f + 0.75f; }
		if (f < 2.5f / 2.75f) { f -= 2.25f / 2.75f; return k * f * f + 0.9375f; }
		f -= 2.625f / 2.75f;
		return k * f * f + 0.984375f;
	}

	/// <summary>
	/// Applies the eased factor (0 = from, 1 = to).
	/// </summary>
	protected abstract void OnUpdate(float factor);

	protected static T GetOrAdd<T>(GameObject go) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if (comp == null) comp = go.AddComponent<T>();
		return comp;
	}

	/// <summary>
	/// For Begin: plays forward from the start over duration seconds after delay; a duration of 0
	/// or less applies the end value at once and leaves the tween disabled.
	/// </summary>
	protected void Restart(float duration)
	{
		this.duration = duration;
		mFactor = 0f;
		Play(true);
		if (duration <= 0f)
		{
			mFactor = 1f;
			Sample(1f);
			enabled = false;
		}
	}

	protected static float Lerp(float from, float to, float factor)
	{
		return from + (to - from) * factor;
	}
}

/// <summary>
/// Tweens the alpha of the UIWidget on the object, or else of its UIPanel.
/// </summary>
public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	float value
	{
		get
		{
			UIWidget w = GetComponent<UIWidget>();
			if (w != null) return w.alpha;
			UIPanel p = GetComponent<UIPanel>();
			return (p != null) ? p.alpha : 1f;
		}
		set
		{
			UIWidget w = GetComponent<UIWidget>();
			if (w != null) { w.alpha = value; return; }
			UIPanel p = GetComponent<UIPanel>();
			if (p != null) p.alpha = value;
		}
	}

	protected override void OnUpdate(float factor)
	{
		value = Lerp(from, to, factor);
	}

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha comp = GetOrAdd<TweenAlpha>(go);
		comp.from = comp.value;
		comp.to = alpha;
		comp.Restart(duration);
		return comp;
	}
}

/// <summary>
/// Tweens the colour of the UIWidget on the object.
/// </summary>
public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;

	protected override void OnUpdate(float factor)
	{
		UIWidget w = GetComponent<UIWidget>();
		if (w != null)
		{
			w.color = new Color(Lerp(from.r, to.r, factor), Lerp(from.g, to.g, factor),
				Lerp(from.b, to.b, factor), Lerp(from.a, to.a, factor));
		}
	}

	public static TweenColor Begin(GameObject go, float duration, Color color)
	{
		TweenColor comp = GetOrAdd<TweenColor>(go);
		UIWidget w = go.GetComponent<UIWidget>();
		comp.from = (w != null) ? w.color : Color.white;
		comp.to = color;
		comp.Restart(duration);
		return comp;
	}
}

/// <summary>
/// Tweens the object's localPosition.
/// </summary>
public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor)
	{
		transform.localPosition = new Vector3(Lerp(from.x, to.x, factor), Lerp(from.y, to.y, factor),
			Lerp(from.z, to.z, factor));
	}

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition comp = GetOrAdd<TweenPosition>(go);
		comp.from = go.transform.localPosition;
		comp.to = pos;
		comp.Restart(duration);
		return comp;
	}
}
