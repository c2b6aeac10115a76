// Part of the stand-in for the Unity engine: uGUI (UnityEngine.UI), UnityEngine.EventSystems, UnityEngine.Events
// and UnityEngine.Analytics; widgets keep state and show nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public abstract class UnityEventBase { }
	public class UnityEvent : UnityEventBase
	{
		readonly List<UnityAction> calls = new List<UnityAction>();
		public void AddListener(UnityAction call) => calls.Add(call);
		public void RemoveListener(UnityAction call) => calls.Remove(call);
		public void RemoveAllListeners() => calls.Clear();
		public void Invoke() { foreach (var c in calls.ToArray()) c(); }
	}
	public class UnityEvent<T0> : UnityEventBase
	{
		readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) => calls.Add(call);
		public void RemoveListener(UnityAction<T0> call) => calls.Remove(call);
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
		public GameObject pointerPress { get; set; }
	}
	public interface IEventSystemHandler { }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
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
		public bool raycastTarget { get; set; } = true;
		public Material material { get; set; }
		public void SetNativeSize() { }
	}
	public class Text : Graphic
	{
		public string text { get; set; } = "";
		public int fontSize { get; set; } = 14;
		public Font font { get; set; }
	}
	public class Image : Graphic
	{
		public Sprite sprite { get; set; }
		public Sprite overrideSprite { get; set; }
		public float fillAmount { get; set; } = 1;
		public bool preserveAspect { get; set; }
	}
	public class RawImage : Graphic
	{
		public Texture texture { get; set; }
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
	public class Toggle : Selectable
	{
		public class ToggleEvent : UnityEvent<bool> { }
		bool on;
		public ToggleEvent onValueChanged { get; set; } = new ToggleEvent();
		public bool isOn { get => on; set { if (on == value) return; on = value; onValueChanged.Invoke(value); } }
	}
	public class Slider : Selectable
	{
		public class SliderEvent : UnityEvent<float> { }
		float v;
		public float minValue { get; set; }
		public float maxValue { get; set; } = 1;
		public SliderEvent onValueChanged { get; set; } = new SliderEvent();
		public float value { get => v; set { value = Mathf.Clamp(value, minValue, maxValue); if (v == value) return; v = value; onValueChanged.Invoke(value); } }
	}
	public class Scrollbar : Selectable
	{
		public class ScrollEvent : UnityEvent<float> { }
		float v;
		public float size { get; set; } = 0.2f;
		public ScrollEvent onValueChanged { get; set; } = new ScrollEvent();
		public float value { get => v; set { value = Mathf.Clamp01(value); if (v == value) return; v = value; onValueChanged.Invoke(value); } }
	}
	public class LayoutGroup : UIBehaviour
	{
		public RectOffset padding { get; set; } = new RectOffset();
	}
	public class GridLayoutGroup : LayoutGroup
	{
		public Vector2 cellSize { get; set; } = new Vector2(100, 100);
		public Vector2 spacing { get; set; }
	}
	public class BaseRaycaster : UIBehaviour { }
	public class GraphicRaycaster : BaseRaycaster
	{
		public enum BlockingObjects { None, TwoD, ThreeD, All }
		public BlockingObjects blockingObjects { get; set; }
		public bool ignoreReversedGraphics { get; set; } = true;
	}
	public class ScrollRect : UIBehaviour
	{
		public class ScrollRectEvent : UnityEvent<Vector2> { }
		public RectTransform content { get; set; }
		public bool horizontal { get; set; } = true;
		public bool vertical { get; set; } = true;
		public Vector2 normalizedPosition { get; set; }
		public float horizontalNormalizedPosition { get => normalizedPosition.x; set => normalizedPosition = new Vector2(value, normalizedPosition.y); }
		public float verticalNormalizedPosition { get => normalizedPosition.y; set => normalizedPosition = new Vector2(normalizedPosition.x, value); }
		public ScrollRectEvent onValueChanged { get; set; } = new ScrollRectEvent();
	}
}

namespace UnityEngine.Analytics
{
	public static class Analytics
	{
		public static void CustomEvent(string customEventName, IDictionary<string, object> eventData) { }
	}
}
