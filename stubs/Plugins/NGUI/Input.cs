// Stand-in for NGUI's input scripts (UIButtonMessage, UIEventListener, UICheckbox), driven by the OnClick/OnPress/OnHover messages.
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
	public enum Trigger { OnClick, OnMouseOver, OnMouseOut, OnPress, OnRelease, OnDoubleClick }

	public GameObject target;
	public string functionName;
	public Trigger trigger = Trigger.OnClick;

	void OnHover(bool isOver)
	{
		if (enabled && (isOver ? trigger == Trigger.OnMouseOver : trigger == Trigger.OnMouseOut)) Send();
	}

	void OnPress(bool isPressed)
	{
		if (enabled && (isPressed ? trigger == Trigger.OnPress : trigger == Trigger.OnRelease)) Send();
	}

	void OnClick()
	{
		if (enabled && trigger == Trigger.OnClick) Send();
	}

	void OnDoubleClick()
	{
		if (enabled && trigger == Trigger.OnDoubleClick) Send();
	}

	void Send()
	{
		if (string.IsNullOrEmpty(functionName)) return;
		if (target == null) target = gameObject;
		target.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);

	/// <summary>
	/// Only clicks and presses reach a delegate here; NGUI's UIEventListener also has delegates for
	/// hover, drag and other events.
	/// </summary>
	public VoidDelegate onClick;
	public BoolDelegate onPress;

	void OnClick() { if (onClick != null) onClick(gameObject); }
	void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }

	public static UIEventListener Get(GameObject go)
	{
		var listener = go.GetComponent<UIEventListener>();
		return listener != null ? listener : go.AddComponent<UIEventListener>();
	}
}

public class UICheckbox : MonoBehaviour
{
	public static UICheckbox current;
	public UISprite checkSprite;
	public GameObject eventReceiver;
	public string functionName = "OnActivate";
	public bool startsChecked = true;
	public Transform radioButtonRoot;
	bool mChecked = true;
	bool mStarted;

	public bool isChecked
	{
		get { return mChecked; }
		set { if (radioButtonRoot == null || value || !mStarted) Set(value); }
	}

	void Awake()
	{
		if (checkSprite != null) checkSprite.alpha = startsChecked ? 1f : 0f;
	}

	void Start()
	{
		if (eventReceiver == null) eventReceiver = gameObject;
		mChecked = !startsChecked;
		mStarted = true;
		Set(startsChecked);
	}

	void OnClick()
	{
		if (enabled) isChecked = !isChecked;
	}

	void Set(bool state)
	{
		if (!mStarted)
		{
			mChecked = startsChecked = state;
			if (checkSprite != null) checkSprite.alpha = state ? 1f : 0f;
			return;
		}
		if (mChecked == state) return;
		if (radioButtonRoot != null && state)
			foreach (var cb in radioButtonRoot.GetComponentsInChildren<UICheckbox>(true))
				if (cb != this && cb.radioButtonRoot == radioButtonRoot) cb.Set(false);
		mChecked = state;
		// The check mark's alpha jumps at once here, where NGUI fades it with a TweenAlpha.
		if (checkSprite != null) checkSprite.alpha = state ? 1f : 0f;
		current = this;
		if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
			eventReceiver.SendMessage(functionName, state, SendMessageOptions.DontRequireReceiver);
		current = null;
	}
}

// Tweens its target's colour on press and release, as NGUI's UIButton does.
public class UIButton : MonoBehaviour
{
	public GameObject tweenTarget;
	public Color defaultColor = Color.white, pressed = new Color(0.7f, 0.7f, 0.7f, 1f);
	public float duration = 0.2f;

	/// <summary>
	/// NGUI's button also tweens its colour on hover; this one tweens only on press and release.
	/// </summary>
	void OnPress(bool isPressed)
	{
		if (!enabled || tweenTarget == null) return;
		var widget = tweenTarget.GetComponent<UIWidget>();
		var tween = UITweener.Begin<TweenColor>(tweenTarget, duration);
		tween.from = widget != null ? widget.color : defaultColor;
		tween.to = isPressed ? pressed : defaultColor;
	}
}

public class UIScrollBar : MonoBehaviour
{
	float mValue, mSize = 1f;

	public float scrollValue { get { return mValue; } set { mValue = Mathf.Clamp01(value); } }
	public float barSize { get { return mSize; } set { mSize = Mathf.Clamp01(value); } }
}
