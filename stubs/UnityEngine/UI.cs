// Stand-in for the Unity engine's UI, event system and events: only the members the scripts call.
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		public RectTransform rectTransform { get { return (RectTransform)transform; } }
		public bool IsActive() { return isActiveAndEnabled; }
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public struct ColorBlock
	{
		public Color normalColor, highlightedColor;
	}

	public class Selectable : Behaviour
	{
		/// <summary>
		/// Both colours start white here; Unity's default ColorBlock has a light grey
		/// highlightedColor of (245, 245, 245).
		/// </summary>
		public ColorBlock colors = new ColorBlock { normalColor = Color.white, highlightedColor = Color.white };
		public Image image;
	}

	public class Button : Selectable { }

	public class Slider : Selectable
	{
		float _value;
		public float value { get { return _value; } set { _value = Mathf.Clamp01(value); } }
	}

	public class Scrollbar : Selectable
	{
		float _size;
		public float size { get { return _size; } set { _size = Mathf.Clamp01(value); } }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager { }
}

namespace UnityEngine.Events
{
	public delegate void UnityAction<T>(T arg);

	public class UnityEvent<T>
	{
		readonly List<UnityAction<T>> listeners = new List<UnityAction<T>>();
		public void AddListener(UnityAction<T> call) { listeners.Add(call); }
		public void Invoke(T arg) { foreach (UnityAction<T> call in listeners.ToArray()) call(arg); }
	}
}

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler { }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
	public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
	public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
	public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }

	public class BaseEventData { }

	public class PointerEventData : BaseEventData
	{
		public Vector2 position;
	}

	public enum EventTriggerType { PointerEnter, PointerExit, PointerDown, PointerUp, PointerClick }

	/// <summary>Runs its entries whose event matches the one the event system hands it.</summary>
	public class EventTrigger : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler
	{
		public class TriggerEvent : Events.UnityEvent<BaseEventData> { }

		public class Entry
		{
			public EventTriggerType eventID;
			public TriggerEvent callback = new TriggerEvent();
		}

		public List<Entry> triggers = new List<Entry>();

		void Execute(EventTriggerType id, BaseEventData data)
		{
			foreach (Entry e in triggers.ToArray()) if (e.eventID == id) e.callback.Invoke(data);
		}

		public void OnPointerEnter(PointerEventData data) { Execute(EventTriggerType.PointerEnter, data); }
		public void OnPointerExit(PointerEventData data) { Execute(EventTriggerType.PointerExit, data); }
		public void OnPointerDown(PointerEventData data) { Execute(EventTriggerType.PointerDown, data); }
		public void OnPointerUp(PointerEventData data) { Execute(EventTriggerType.PointerUp, data); }
		public void OnPointerClick(PointerEventData data) { Execute(EventTriggerType.PointerClick, data); }
	}
}
