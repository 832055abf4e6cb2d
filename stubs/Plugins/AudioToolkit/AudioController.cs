// Stand-in for the audio toolkit's AudioController: keeps music, playing sounds, category volumes and pause state; no sound device.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Every call is static and works on the one instance, which is kept across scene loads. A sound
/// plays for SOUND_SECONDS (there are no clips to give its length); music plays until it is stopped
/// or other music starts. Fade times are accepted and the change happens at once. Prints nothing.
/// </summary>
public class AudioController : SingletonMonoBehaviour<AudioController>
{
	public const float SOUND_SECONDS = 1f;

	private readonly List<AudioObject> playing = new List<AudioObject>();
	private readonly Dictionary<string, float> categoryVolumes = new Dictionary<string, float>();
	private AudioObject currentMusic;
	private float lastRealTime;

	protected override void Awake()
	{
		base.Awake();
		lastRealTime = Time.realtimeSinceStartup;
		DontDestroyOnLoad(gameObject);
	}

	private void Update()
	{
		float now = Time.realtimeSinceStartup;
		float dt = now - lastRealTime;
		lastRealTime = now;
		foreach (AudioObject audio in playing.ToArray())
		{
			if (audio == null)
			{
				playing.Remove(audio);
				continue;
			}
			audio.Advance(dt);
			if (!audio.isMusic && audio.audioTime >= SOUND_SECONDS)
			{
				StopObject(audio);
			}
		}
	}

	public static AudioObject Play(string audioID)
	{
		return Play(audioID, 1f, 0f, 0f);
	}

	public static AudioObject Play(string audioID, float volume, float delay, float startTime)
	{
		return Instance.StartAudio(audioID, volume, delay, startTime, false);
	}

	public static AudioObject PlayMusic(string audioID)
	{
		return PlayMusic(audioID, 1f, 0f, 0f);
	}

	/// <summary>
	/// Stops the current music and starts this one as the current music.
	/// </summary>
	public static AudioObject PlayMusic(string audioID, float volume, float delay, float startTime)
	{
		AudioController c = Instance;
		if (c.currentMusic != null)
		{
			c.StopObject(c.currentMusic);
		}
		c.currentMusic = c.StartAudio(audioID, volume, delay, startTime, true);
		return c.currentMusic;
	}

	public static AudioObject GetCurrentMusic()
	{
		AudioController c = Instance;
		return c.currentMusic != null ? c.currentMusic : null;
	}

	public static bool StopMusic()
	{
		return StopMusic(0f);
	}

	public static bool StopMusic(float fadeOut)
	{
		AudioController c = Instance;
		if (c.currentMusic == null)
		{
			return false;
		}
		c.StopObject(c.currentMusic);
		return true;
	}

	public static bool PauseMusic(float fadeOut)
	{
		AudioController c = Instance;
		if (c.currentMusic == null)
		{
			return false;
		}
		c.currentMusic.paused = true;
		return true;
	}

	/// <summary>
	/// Stops every sound or music of that id. False when none was playing.
	/// </summary>
	public static bool Stop(string audioID, float fadeOut)
	{
		AudioController c = Instance;
		bool found = false;
		foreach (AudioObject audio in c.playing.ToArray())
		{
			if (audio != null && audio.audioID == audioID)
			{
				c.StopObject(audio);
				found = true;
			}
		}
		return found;
	}

	public static void PauseAll(float fadeOut)
	{
		AudioController c = Instance;
		foreach (AudioObject audio in c.playing)
		{
			if (audio != null)
			{
				audio.paused = true;
			}
		}
	}

	public static void UnpauseAll(float fadeIn)
	{
		AudioController c = Instance;
		foreach (AudioObject audio in c.playing)
		{
			if (audio != null)
			{
				audio.paused = false;
			}
		}
	}

	public static void SetCategoryVolume(string name, float volume)
	{
		Instance.categoryVolumes[name] = volume;
	}

	private AudioObject StartAudio(string audioID, float volume, float delay, float startTime, bool isMusic)
	{
		GameObject go = new GameObject();
		go.name = audioID;
		go.transform.parent = transform;
		AudioObject audio = go.AddComponent<AudioObject>();
		audio.Init(audioID, volume, delay, startTime, isMusic);
		playing.Add(audio);
		return audio;
	}

	private void StopObject(AudioObject audio)
	{
		playing.Remove(audio);
		if (audio == currentMusic)
		{
			currentMusic = null;
		}
		Destroy(audio.gameObject);
	}
}
