// Stand-in for the Unity engine's UI: Image, Text and Slider, and the pointer events of the
// event system.
using System;

namespace UnityEngine.UI
{
	public class Image : Component
	{
		float fill = 1f;
		public Sprite sprite;

		// Clamped to 0..1, as Unity clamps it.
		public float fillAmount { get { return fill; } set { fill = Math.Clamp(value, 0f, 1f); } }
	}

	public class Text : Component
	{
		public string text;
	}

	public class Slider : Component
	{
		public float value;
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
		public Vector2 position;
	}

	public interface IPointerDownHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}

	public interface IDragHandler
	{
		void OnDrag(PointerEventData eventData);
	}

	public interface IPointerUpHandler
	{
		void OnPointerUp(PointerEventData eventData);
	}
}
