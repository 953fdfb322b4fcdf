// Stand-in for the Unity engine: the uGUI components the game sets. Nothing is drawn.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		public float fillAmount = 1;
	}

	public class Button : Behaviour
	{
		public class ButtonClickedEvent : UnityEvent
		{
		}

		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		/// <summary>
		/// A clone starts with an empty onClick, while Unity's Instantiate copies listeners set in
		/// the Inspector.
		/// </summary>
		internal override void OnCloned(Dictionary<Object, Object> map)
		{
			onClick = new ButtonClickedEvent();
		}
	}

	public class CanvasScaler : Behaviour
	{
		public float matchWidthOrHeight;
	}

	public class ScrollRect : Behaviour
	{
	}
}
