// Stand-in for the Unity engine: audio that keeps what is playing and makes no sound.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		public bool isPlaying { get; private set; }
		bool paused;

		public void Play()
		{
			isPlaying = clip != null;
			paused = false;
		}

		public void Stop()
		{
			isPlaying = false;
			paused = false;
		}

		public void Pause()
		{
			paused = isPlaying;
			isPlaying = false;
		}

		public void UnPause()
		{
			if (paused)
				isPlaying = true;
			paused = false;
		}
	}
}
