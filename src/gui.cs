using UnityEngine;

/// <summary>
/// Immediate-mode drawing on the game's 960x640 design screen. Every rectangle is given in design
/// units and scaled to the real screen here, so the screens are laid out once for every phone.
/// Drawing calls are valid only in an OnGUI pass; Contains also works outside it.
/// </summary>
public static class gui
{
	public const float DesignWidth = 960;
	public const float DesignHeight = 640;

	/// <summary>
	/// One-frame hardware back press. It is GameManager's own flag (set in its Update), so what
	/// the manager records is what the screens read and clear.
	/// </summary>
	public static bool isBackKeyPressed
	{
		get { return GameManager.SharedInstance != null && GameManager.SharedInstance.isBackKeyPressed; }
		set { if(GameManager.SharedInstance != null) GameManager.SharedInstance.isBackKeyPressed = value; }
	}
	public static int backKeycount;

	private static float scaleX
	{
		get { return Screen.width > 0 ? Screen.width / DesignWidth : 1; }
	}

	private static float scaleY
	{
		get { return Screen.height > 0 ? Screen.height / DesignHeight : 1; }
	}

	private static Rect ScaledRect(float x, float y, float w, float h)
	{
		return new Rect(x * scaleX, y * scaleY, w * scaleX, h * scaleY);
	}

	public static void DrawTexture(float x, float y, float w, float h, IMAGE_TYPE type)
	{
		GUI.DrawTexture(ScaledRect(x, y, w, h), Images.getTexture(type));
	}

	/// <summary>
	/// Image button: shows the active image while the pointer is held on it; true on the click.
	/// </summary>
	public static bool Button(float x, float y, float w, float h, IMAGE_TYPE normal, IMAGE_TYPE active)
	{
		IMAGE_TYPE shown = (Input.GetMouseButton(0) && Contains(x, y, w, h)) ? active : normal;
		return GUI.Button(ScaledRect(x, y, w, h), Images.getTexture(shown), GUIStyle.none);
	}

	/// <summary>
	/// The click sound plays on the given transform when the button is pressed.
	/// </summary>
	public static bool Button(float x, float y, float w, float h, IMAGE_TYPE normal, IMAGE_TYPE active, Transform soundAt)
	{
		bool clicked = Button(x, y, w, h, normal, active);
		if(clicked && soundAt != null)
			MySound.playSoundOneShot(SOUND_CLIP.BUTTON_CLICK, soundAt);
		return clicked;
	}

	/// <summary>
	/// A disabled button is drawn but never reports a click.
	/// </summary>
	public static bool Button(float x, float y, float w, float h, IMAGE_TYPE normal, IMAGE_TYPE active, bool disabled, Transform soundAt)
	{
		bool clicked = Button(x, y, w, h, normal, active, soundAt);
		return clicked && !disabled;
	}

	/// <summary>
	/// As above, with a text drawn over the image when it is not empty.
	/// </summary>
	public static bool Button(float x, float y, float w, float h, IMAGE_TYPE normal, IMAGE_TYPE active, bool disabled, Transform soundAt, string text)
	{
		bool clicked = Button(x, y, w, h, normal, active, disabled, soundAt);
		if(!string.IsNullOrEmpty(text))
			Label(x, y, w, h, text, 16, Color.white, TextAnchor.MiddleCenter);
		return clicked;
	}

	public static bool Button(float x, float y, float w, float h, string text)
	{
		return GUI.Button(ScaledRect(x, y, w, h), text);
	}

	/// <summary>
	/// With GUIStyle.none and an empty text this is an invisible hit area.
	/// </summary>
	public static bool Button(float x, float y, float w, float h, string text, GUIStyle style)
	{
		return GUI.Button(ScaledRect(x, y, w, h), text, style);
	}

	/// <summary>
	/// Shows the on or the off image for the current value and returns the value after this frame:
	/// a click flips it.
	/// </summary>
	public static bool ToggleButton(float x, float y, float w, float h, IMAGE_TYPE on, IMAGE_TYPE off, bool current, Transform soundAt)
	{
		IMAGE_TYPE shown = current ? on : off;
		if(Button(x, y, w, h, shown, shown, soundAt))
			return !current;
		return current;
	}

	public static void Label(float x, float y, float w, float h, string text, int fontSize, Color color)
	{
		Label(x, y, w, h, text, fontSize, color, TextAnchor.UpperLeft);
	}

	public static void Label(float x, float y, float w, float h, string text, int fontSize, Color color, TextAnchor anchor)
	{
		GUIStyle style = new GUIStyle();
		style.fontSize = (int)(fontSize * scaleY + 0.5f);
		style.normal.textColor = color;
		style.alignment = anchor;
		GUI.Label(ScaledRect(x, y, w, h), text, style);
	}

	/// <summary>
	/// Rectangles inside a group are relative to its corner and clipped to it.
	/// </summary>
	public static void BeginGroup(float x, float y, float w, float h, string text)
	{
		GUI.BeginGroup(ScaledRect(x, y, w, h), text);
	}

	public static void BeginGroup(float x, float y, float w, float h)
	{
		GUI.BeginGroup(ScaledRect(x, y, w, h));
	}

	public static void EndGroup()
	{
		GUI.EndGroup();
	}

	/// <summary>
	/// Whether the pointer lies in the rectangle, in design units with the origin at the top left
	/// (the pointer is read with its origin at the bottom left, as Unity gives it).
	/// </summary>
	public static bool Contains(float x, float y, float w, float h)
	{
		Vector3 pointer = Input.mousePosition;
		float px = pointer.x / scaleX;
		float py = (Screen.height - pointer.y) / scaleY;
		return px >= x && px < x + w && py >= y && py < y + h;
	}
}
