// Stand-in for the NGUI 2 plug-in: sprite animation.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows, on the UISprite of the object, the atlas's sprites whose names start with namePrefix, in
/// name order, framesPerSecond a second. Without loop it stops on the last frame and isPlaying
/// turns false; an atlas with no such sprites has nothing to play.
/// </summary>
public class UISpriteAnimation : MonoBehaviour
{
	public int framesPerSecond = 30;
	public string namePrefix = "";
	public bool loop = true;

	/// <summary>
	/// Frames advance in real time, so the animation runs while Time.timeScale is 0.
	/// </summary>
	public bool isIgnoreTimeScale;

	UISprite mSprite;
	List<string> mFrames;
	int mIndex;
	float mTime;
	bool mActive = true;
	float mLastRealTime = -1f;

	public bool isPlaying
	{
		get { return mActive; }
	}

	/// <summary>
	/// Starts again from the first frame.
	/// </summary>
	public void Reset()
	{
		mActive = true;
		mIndex = 0;
		mTime = 0f;
		if (mFrames != null && mFrames.Count > 0 && mSprite != null) mSprite.spriteName = mFrames[0];
	}

	void Start()
	{
		mSprite = GetComponent<UISprite>();
		mFrames = new List<string>();
		if (mSprite != null && mSprite.atlas != null)
		{
			foreach (string n in mSprite.atlas.GetSpriteNames())
			{
				if (n.StartsWith(namePrefix ?? "")) mFrames.Add(n);
			}
			mFrames.Sort(string.CompareOrdinal);
		}
	}

	void Update()
	{
		float now = Time.realtimeSinceStartup;
		float delta = isIgnoreTimeScale ? ((mLastRealTime < 0f) ? 0f : now - mLastRealTime) : Time.deltaTime;
		mLastRealTime = now;

		if (!mActive) return;
		if (mFrames.Count == 0 || framesPerSecond <= 0)
		{
			mActive = false;
			return;
		}

		mTime += delta;
		float frameTime = 1f / framesPerSecond;
		while (mActive && mTime >= frameTime)
		{
			mTime -= frameTime;
			if (mIndex + 1 < mFrames.Count)
			{
				mIndex++;
			}
			else if (loop)
			{
				mIndex = 0;
			}
			else
			{
				mActive = false;
			}
		}
		mSprite.spriteName = mFrames[mIndex];
	}

	void OnDisable()
	{
		mLastRealTime = -1f;
	}
}
