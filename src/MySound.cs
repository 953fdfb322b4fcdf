using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Sound effects by SOUND_CLIP, played by AudioSources on the object whose transform the caller
/// gives. The clips load from Resources/Sounds/<clip>. The static calls work with or without a
/// MySound in the scene; the instance holds the sound setting and the pause.
/// </summary>
public class MySound : MonoBehaviour
{
	public bool soundON = true;

	private static MySound _instance = null;
	private static Dictionary<SOUND_CLIP, AudioClip> clips = new Dictionary<SOUND_CLIP, AudioClip>();
	private static List<AudioSource> sources = new List<AudioSource>();
	private List<AudioSource> pausedSources = new List<AudioSource>();

	public static MySound SharedInstance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(MySound)) as MySound;
			}

			return _instance;
		}
	}

	private void Awake()
	{
		soundON = PlayersPrefData.GetBool(PlayersPrefData.soundStatus, true);
	}

	private static bool isSoundOn()
	{
		return _instance == null || _instance.soundON;
	}

	private static AudioClip getClip(SOUND_CLIP clip)
	{
		AudioClip audioClip;
		if(!clips.TryGetValue(clip, out audioClip) || audioClip == null)
		{
			audioClip = Resources.Load<AudioClip>("Sounds/" + clip);
			clips[clip] = audioClip;
		}
		return audioClip;
	}

	/// <summary>
	/// A looping clip already playing on that transform is left as it is, so callers may call this
	/// every frame.
	/// </summary>
	public static void playSound(SOUND_CLIP clip, Transform at, bool loop, float volume)
	{
		play(getClip(clip), at, loop, volume);
	}

	public static void playSound(AudioClip clip, Transform at, bool loop)
	{
		play(clip, at, loop, 1);
	}

	public static void playSoundOneShot(SOUND_CLIP clip, Transform at)
	{
		play(getClip(clip), at, false, 1);
	}

	public static void StopSound(SOUND_CLIP clip, Transform at)
	{
		if(at == null)
			return;
		AudioClip audioClip = getClip(clip);
		foreach(AudioSource source in sources)
		{
			if(source != null && source.gameObject == at.gameObject && source.clip == audioClip)
				source.Stop();
		}
	}

	private static void play(AudioClip clip, Transform at, bool loop, float volume)
	{
		if(at == null || clip == null || !isSoundOn())
			return;
		sources.RemoveAll(s => s == null);
		AudioSource free = null;
		foreach(AudioSource source in sources)
		{
			if(source.gameObject != at.gameObject)
				continue;
			if(loop && source.loop && source.clip == clip && source.isPlaying)
				return;
			if(free == null && !source.isPlaying)
				free = source;
		}
		if(free == null)
		{
			free = at.gameObject.AddComponent<AudioSource>();
			sources.Add(free);
		}
		free.clip = clip;
		free.loop = loop;
		free.volume = volume;
		free.Play();
	}

	/// <summary>
	/// Pauses every effect that is playing (the pause menu); ResumeSound plays them on.
	/// </summary>
	public void PauseSound()
	{
		foreach(AudioSource source in sources)
		{
			if(source != null && source.isPlaying)
			{
				source.Pause();
				pausedSources.Add(source);
			}
		}
	}

	public void ResumeSound()
	{
		foreach(AudioSource source in pausedSources)
		{
			if(source != null)
				source.UnPause();
		}
		pausedSources.Clear();
	}

	/// <summary>
	/// Sound off stops what is playing and keeps new effects from starting.
	/// </summary>
	public void setSoundMode(bool on)
	{
		soundON = on;
		if(!on)
		{
			foreach(AudioSource source in sources)
			{
				if(source != null)
					source.Stop();
			}
		}
	}
}
