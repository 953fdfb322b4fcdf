// Stand-in for the Unity engine: time, input, screen, application and the debug log.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
		/// <summary>
		/// Unity's default fixed timestep is 0.02 seconds, not 1/60.
		/// </summary>
		public static float fixedDeltaTime = 1f / 60;

		internal static void Reset()
		{
			time = 0;
			deltaTime = 0;
			timeScale = 1;
		}
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public float deltaTime;
		public int tapCount;
		public TouchPhase phase;
	}

	public enum KeyCode
	{
		None = 0,
		Escape = 27,
		UpArrow = 273,
		DownArrow = 274,
		RightArrow = 275,
		LeftArrow = 276
	}

	public static class Input
	{
		static Vector2 nextPosition, position, lastPosition;
		static bool nextPressed, pressed, wasPressed;
		static readonly List<KeyCode> nextKeys = new List<KeyCode>();
		static readonly List<KeyCode> keysDown = new List<KeyCode>();
		static readonly List<KeyCode> keysUp = new List<KeyCode>();
		public static bool multiTouchEnabled = true;

		// The host's pointer for the next frame, in pixels from the bottom-left corner; the mouse
		// and touch 0 follow it.
		public static void SetPointer(Vector2 screenPos, bool down)
		{
			nextPosition = screenPos;
			nextPressed = down;
		}

		// GetKeyDown is true in the next frame and GetKeyUp in the frame after.
		public static void PressKey(KeyCode key)
		{
			nextKeys.Add(key);
		}

		internal static void BeginFrame()
		{
			lastPosition = position;
			position = nextPosition;
			pressed = nextPressed;
			keysUp.Clear();
			keysUp.AddRange(keysDown);
			keysDown.Clear();
			keysDown.AddRange(nextKeys);
			nextKeys.Clear();
		}

		internal static void EndFrame()
		{
			wasPressed = pressed;
		}

		internal static void Reset()
		{
			nextPosition = position = lastPosition = Vector2.zero;
			nextPressed = pressed = wasPressed = false;
			nextKeys.Clear();
			keysDown.Clear();
			keysUp.Clear();
		}

		public static Vector3 mousePosition
		{
			get { return position; }
		}

		/// <summary>
		/// Only button 0 is tracked. Unity also reports buttons 1 and 2, which are always false
		/// here.
		/// </summary>
		public static bool GetMouseButton(int button)
		{
			return button == 0 && pressed;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && pressed && !wasPressed;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && !pressed && wasPressed;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return keysDown.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return keysUp.Contains(key);
		}

		public static int touchCount
		{
			// The mouse pointer counts as touch 0 here, so a held or just-released button gives 1.
			// Unity reports no touches for a mouse.
			get { return pressed || wasPressed ? 1 : 0; }
		}

		public static Touch GetTouch(int index)
		{
			if (index != 0 || touchCount == 0)
				throw new System.IndexOutOfRangeException("Index out of bounds.");
			Touch t = new Touch();
			t.position = position;
			t.deltaPosition = position - lastPosition;
			t.deltaTime = Time.deltaTime;
			t.tapCount = 1;
			if (!wasPressed)
			{
				t.phase = TouchPhase.Began;
				t.deltaPosition = Vector2.zero;
			}
			else if (!pressed)
				t.phase = TouchPhase.Ended;
			else
				t.phase = t.deltaPosition.x != 0 || t.deltaPosition.y != 0 ? TouchPhase.Moved : TouchPhase.Stationary;
			return t;
		}

		public static Touch[] touches
		{
			get { return touchCount == 0 ? new Touch[0] : new[] { GetTouch(0) }; }
		}
	}

	public static class Screen
	{
		/// <summary>
		/// These sizes are fixed, while Unity reports the real screen or window size.
		/// </summary>
		public static int width
		{
			get { return 960; }
		}

		public static int height
		{
			get { return 640; }
		}
	}

	public static class Cursor
	{
		public static bool visible = true;
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";

		public static bool isEditor
		{
			get { return false; }
		}

		// Takes effect at the end of the frame.
		public static void LoadLevel(string name)
		{
			Engine.pendingLevel = name;
		}

		public static void Quit()
		{
			Engine.QuitRequested = true;
			PlayerPrefs.Flush();
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.Output.WriteLine(message);
		}
	}
}
