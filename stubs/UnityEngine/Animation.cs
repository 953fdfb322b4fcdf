// Stand-in for the Unity engine: legacy Animation timing. Clips have a name and a length and move nothing.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode
	{
		Default = 0,
		Once = 1,
		Loop = 2,
		PingPong = 4,
		ClampForever = 8
	}

	public enum QueueMode
	{
		CompleteOthers,
		PlayNow
	}

	public class AnimationClip : Object
	{
		public float length;
		public WrapMode wrapMode;
	}

	public class AnimationState
	{
		public AnimationClip clip;
		public string name;
		public float time;
		public float speed = 1;
		public WrapMode wrapMode;
		public bool enabled;

		public float length
		{
			get { return clip == null ? 0 : clip.length; }
		}

		public float normalizedTime
		{
			get { return length > 0 ? time / length : 0; }
			set { time = value * length; }
		}

		public float normalizedSpeed
		{
			get { return length > 0 ? speed / length : speed; }
			set { speed = length > 0 ? value * length : value; }
		}

		internal bool Loops
		{
			get { return wrapMode == WrapMode.Loop || wrapMode == WrapMode.PingPong || wrapMode == WrapMode.ClampForever; }
		}
	}

	public class Animation : Behaviour
	{
		public AnimationClip clip;
		// The clips listed in the Inspector.
		public AnimationClip[] animations = new AnimationClip[0];
		public bool playAutomatically = true;
		Dictionary<string, AnimationState> states;
		AnimationState current;
		List<AnimationState> queue = new List<AnimationState>();
		bool autoPlayed;

		Dictionary<string, AnimationState> States
		{
			get
			{
				if (states == null)
				{
					states = new Dictionary<string, AnimationState>();
					if (clip != null)
						AddClip(clip, clip.name);
					foreach (AnimationClip c in animations)
						if (c != null && !states.ContainsKey(c.name))
							AddClip(c, c.name);
				}
				return states;
			}
		}

		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				return name != null && States.TryGetValue(name, out s) ? s : null;
			}
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			States[newName] = new AnimationState { clip = clip, name = newName, wrapMode = clip.wrapMode };
		}

		public bool isPlaying
		{
			get { return current != null; }
		}

		public bool IsPlaying(string name)
		{
			return current != null && current.name == name;
		}

		public bool Play()
		{
			if (clip == null)
				return false;
			if (this[clip.name] == null)
				AddClip(clip, clip.name);
			return Play(clip.name);
		}

		public bool Play(string name)
		{
			AnimationState s = this[name];
			if (s == null)
				return false;
			queue.Clear();
			Start(s);
			return true;
		}

		void Start(AnimationState s)
		{
			if (current != s)
			{
				if (current != null)
					current.enabled = false;
				s.time = 0;
			}
			s.enabled = true;
			current = s;
		}

		/// <summary>
		/// The fade length is ignored: the clip switches at once, where Unity blends it in over the
		/// fade time.
		/// </summary>
		public void CrossFade(string name)
		{
			Play(name);
		}

		/// <summary>
		/// fadeLength is ignored here too, so there is no blend; Unity fades over that many
		/// seconds.
		/// </summary>
		public void CrossFade(string name, float fadeLength)
		{
			Play(name);
		}

		public AnimationState CrossFadeQueued(string name, float fadeLength, QueueMode queue)
		{
			AnimationState s = this[name];
			if (s == null)
				return null;
			if (current == null || queue == QueueMode.PlayNow)
				Play(name);
			else
				this.queue.Add(s);
			return s;
		}

		public void Stop()
		{
			foreach (AnimationState s in States.Values)
			{
				s.enabled = false;
				s.time = 0;
			}
			current = null;
			queue.Clear();
		}

		/// <summary>
		/// Does nothing in this stub; Unity applies the current animation state to the object when
		/// this is called.
		/// </summary>
		public void Sample()
		{
		}

		internal void Advance(float dt)
		{
			if (!autoPlayed)
			{
				autoPlayed = true;
				if (playAutomatically && current == null && clip != null)
					Play();
			}
			if (current == null)
				return;
			current.time += dt * current.speed;
			if (current.Loops || current.time < current.length)
				return;
			current.enabled = false;
			current.time = 0;
			current = null;
			if (queue.Count > 0)
			{
				AnimationState next = queue[0];
				queue.RemoveAt(0);
				Start(next);
			}
		}

		internal override void OnCloned(Dictionary<Object, Object> map)
		{
			states = null;
			current = null;
			autoPlayed = false;
			queue = new List<AnimationState>();
		}
	}
}
