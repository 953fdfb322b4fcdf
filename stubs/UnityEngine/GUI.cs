// Stand-in for the Unity engine: immediate-mode GUI. Nothing is drawn; buttons answer the frame's click
// and labels and drawn textures are recorded for the host.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor
	{
		UpperLeft,
		UpperCenter,
		UpperRight,
		MiddleLeft,
		MiddleCenter,
		MiddleRight,
		LowerLeft,
		LowerCenter,
		LowerRight
	}

	public class GUIStyleState
	{
		public Color textColor = Color.black;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public int fontSize;
		public TextAnchor alignment;

		public static GUIStyle none
		{
			get { return new GUIStyle(); }
		}
	}

	public class GUISkin : Object
	{
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		// The texts GUI.Label drew in the last GUI pass, in drawing order.
		public static readonly List<string> FrameLabels = new List<string>();
		// What the last GUI pass showed, in drawing order: "label <text>" and "image <texture name>".
		public static readonly List<string> FrameDrawn = new List<string>();
		static readonly Stack<Vector2> offsets = new Stack<Vector2>();
		static Vector2 offset;
		static bool clicked;
		static Vector2 click;

		internal static void Reset()
		{
			FrameLabels.Clear();
			FrameDrawn.Clear();
			offsets.Clear();
			offset = Vector2.zero;
			clicked = false;
		}

		// The click of this frame is the pointer's release, in GUI coordinates (top-left origin).
		internal static void BeginFrame()
		{
			FrameLabels.Clear();
			FrameDrawn.Clear();
			clicked = Input.GetMouseButtonUp(0);
			Vector3 m = Input.mousePosition;
			click = new Vector2(m.x, Screen.height - m.y);
		}

		internal static void BeginBehaviour()
		{
			offsets.Clear();
			offset = Vector2.zero;
		}

		static bool Hit(Rect r)
		{
			if (!clicked)
				return false;
			if (!new Rect(r.x + offset.x, r.y + offset.y, r.width, r.height).Contains(click))
				return false;
			clicked = false;
			return true;
		}

		public static bool Button(Rect position, string text)
		{
			return Hit(position);
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			return Hit(position);
		}

		public static bool Button(Rect position, Texture image)
		{
			return Hit(position);
		}

		public static bool Button(Rect position, Texture image, GUIStyle style)
		{
			return Hit(position);
		}

		public static void Label(Rect position, string text)
		{
			FrameLabels.Add(text);
			FrameDrawn.Add("label " + text);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			FrameLabels.Add(text);
			FrameDrawn.Add("label " + text);
		}

		// Textures loaded from Resources are named by their path; the last part names the image.
		public static void DrawTexture(Rect position, Texture image)
		{
			if (image != null)
				FrameDrawn.Add("image " + image.name.Substring(image.name.LastIndexOf('/') + 1));
		}

		public static void BeginGroup(Rect position)
		{
			offsets.Push(offset);
			offset = new Vector2(offset.x + position.x, offset.y + position.y);
		}

		public static void BeginGroup(Rect position, string text)
		{
			BeginGroup(position);
		}

		public static void EndGroup()
		{
			if (offsets.Count > 0)
				offset = offsets.Pop();
		}

		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
		{
			BeginGroup(new Rect(position.x - scrollPosition.x, position.y - scrollPosition.y, 0, 0));
			return scrollPosition;
		}

		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical)
		{
			return BeginScrollView(position, scrollPosition, viewRect);
		}

		public static void EndScrollView()
		{
			EndGroup();
		}

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style)
		{
			BeginGroup(clientRect);
			func(id);
			EndGroup();
			return clientRect;
		}
	}
}
