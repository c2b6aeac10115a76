// Part of the stand-in for the Unity engine: uGUI (UnityEngine.UI), EventSystems, Events and Analytics; widgets keep state and show nothing.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	/// <summary>
	/// Of the widgets, only Slider raises an event itself. Its value is held in 0 to 1, with no
	/// minimum, maximum or whole-number settings as Unity's Slider has.
	/// </summary>
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public abstract class UnityEventBase { }
	public class UnityEvent : UnityEventBase
	{
		readonly List<UnityAction> calls = new List<UnityAction>();
		public void AddListener(UnityAction call) => calls.Add(call);
		public void RemoveAllListeners() => calls.Clear();
		public void Invoke() { foreach (var c in calls.ToArray()) c(); }
	}
	public class UnityEvent<T0> : UnityEventBase
	{
		readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) => calls.Add(call);
		public void RemoveAllListeners() => calls.Clear();
		public void Invoke(T0 arg) { foreach (var c in calls.ToArray()) c(arg); }
	}
}

namespace UnityEngine.EventSystems
{
	public class UIBehaviour : MonoBehaviour { }
	public class EventSystem : UIBehaviour
	{
		public static EventSystem current => FindObjectOfType<EventSystem>();
	}
	public class BaseEventData
	{
		public BaseEventData(EventSystem eventSystem) { }
	}
	public class PointerEventData : BaseEventData
	{
		public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
		public Vector2 position { get; set; }
		public Vector2 delta { get; set; }
		public bool dragging { get; set; }
	}
	public interface IEventSystemHandler { }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
	public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
	public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
	public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;
	using UnityEngine.EventSystems;

	public class Graphic : UIBehaviour
	{
		public Color color { get; set; } = Color.white;
		public Material material { get; set; }
		/// <summary>
		/// Does nothing, also for Image. Unity's Image resizes itself to its sprite's pixel size.
		/// </summary>
		public void SetNativeSize() { }
	}
	public class Text : Graphic
	{
		public string text { get; set; } = "";
	}
	public class Image : Graphic
	{
		public Sprite sprite { get; set; }
		public Sprite overrideSprite { get; set; }
		public bool preserveAspect { get; set; }
		public float fillAmount { get; set; } = 1;
	}
	public class Selectable : UIBehaviour
	{
		public bool interactable { get; set; } = true;
	}
	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
	}
	public class Slider : Selectable
	{
		public class SliderEvent : UnityEvent<float> { }
		float v;
		public SliderEvent onValueChanged { get; set; } = new SliderEvent();
		public float value { get => v; set { value = Mathf.Clamp01(value); if (v == value) return; v = value; onValueChanged.Invoke(value); } }
	}
	public class Scrollbar : Selectable
	{
		float v;
		public float value { get => v; set => v = Mathf.Clamp01(value); }
	}
	public class ScrollRect : UIBehaviour
	{
		public RectTransform content { get; set; }
	}
	public class LayoutGroup : UIBehaviour
	{
		public RectOffset padding { get; set; } = new RectOffset();
	}
	public class GridLayoutGroup : LayoutGroup { }
	public class BaseRaycaster : UIBehaviour { }
	public class GraphicRaycaster : BaseRaycaster
	{
		public enum BlockingObjects { None, TwoD, ThreeD, All }
		public BlockingObjects blockingObjects { get; set; }
		public bool ignoreReversedGraphics { get; set; } = true;
	}
}

namespace UnityEngine.Analytics
{
	public static class Analytics { }
}
