// Stand-in for the Unity engine's UI and event-system types: plain holders, nothing drawn.
namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		public bool raycastTarget = true;
	}

	public class Text : Graphic { public string text = ""; }

	public class Image : Graphic
	{
		public float fillAmount = 1f;
		public Sprite sprite;
	}

	public class Button : Behaviour { public bool interactable = true; }

	public class Dropdown : Behaviour
	{
		public int value;
		public Text captionText;
	}

	public class ScrollRect : Behaviour { public float horizontalNormalizedPosition; }
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }
	public interface IPointerDownHandler { void OnPointerDown (PointerEventData eventData); }
	public interface IPointerUpHandler { void OnPointerUp (PointerEventData eventData); }
}

namespace UnityEngine.Advertisements
{
	/// <summary>The ad service is not here; only the namespace is named by the scripts.</summary>
	internal static class Advertisement { }
}
