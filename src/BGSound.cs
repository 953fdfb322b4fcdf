using UnityEngine;

/// <summary>
/// The menu music: one looping AudioSource on this object playing Resources/Sounds/BG.
/// </summary>
public class BGSound : MonoBehaviour
{
	private static BGSound _instance = null;
	private AudioSource source;

	public static BGSound SharedInstance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(BGSound)) as BGSound;
			}

			return _instance;
		}
	}

	private AudioSource getSource()
	{
		if(source == null)
		{
			source = gameObject.AddComponent<AudioSource>();
			source.clip = Resources.Load<AudioClip>("Sounds/" + SOUND_CLIP.BG);
			source.loop = true;
		}
		return source;
	}

	public void PlayBgSound()
	{
		AudioSource music = getSource();
		music.volume = 1;
		if(!music.isPlaying)
			music.Play();
	}

	/// <summary>
	/// The music goes on silently, so switching it back on carries on where it is.
	/// </summary>
	public void muteBGSound()
	{
		getSource().volume = 0;
	}

	public void stopBgSound()
	{
		getSource().Stop();
	}
}
