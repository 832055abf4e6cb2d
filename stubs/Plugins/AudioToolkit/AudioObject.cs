// Stand-in for the audio toolkit's AudioObject: one playing sound or music, without a sound device.
using System;
using UnityEngine;

/// <summary>
/// Made by AudioController on its own object, named after the audio id. audioTime is the play
/// position in seconds; AudioController advances it in real time (sound is not slowed by timeScale).
/// </summary>
public class AudioObject : RegisteredComponent
{
	private string id;
	private float time;
	internal float delay;
	internal bool isMusic;
	internal bool paused;

	public string audioID
	{
		get { return id; }
	}

	public float audioTime
	{
		get { return time; }
		set { time = value; }
	}

	public override Type GetRegisteredComponentBaseClassType()
	{
		return typeof(AudioObject);
	}

	internal void Init(string audioID, float volume, float delay, float startTime, bool isMusic)
	{
		this.id = audioID;
		this.delay = delay;
		this.time = startTime;
		this.isMusic = isMusic;
	}

	internal void Advance(float dt)
	{
		if (paused)
		{
			return;
		}
		if (delay > 0f)
		{
			delay -= dt;
			if (delay > 0f)
			{
				return;
			}
			dt = -delay;
			delay = 0f;
		}
		time += dt;
	}
}
