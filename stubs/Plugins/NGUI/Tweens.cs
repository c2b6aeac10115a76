// Stand-in for NGUI's tweens (UITweener, TweenPosition, TweenScale, TweenAlpha): values move over frames by Time.deltaTime.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Style { Once, Loop, PingPong }
	public delegate void OnFinished(UITweener tween);

	public OnFinished onFinished;
	public Style style = Style.Once;
	public float delay;
	public float duration = 1f;
	public GameObject eventReceiver;
	public string callWhenFinished;
	bool mStarted;
	float mStartTime, mFactor;
	int mDir = 1;

	float amountPerDelta { get { return (duration > 0f ? 1f / duration : 1000f) * mDir; } }

	void Update()
	{
		if (!mStarted) { mStarted = true; mStartTime = Time.time + delay; }
		if (Time.time < mStartTime) return;
		// Progress follows Time.deltaTime, so Time.timeScale slows or stops it, and it stays
		// linear; NGUI's tweener runs on real time by default and can ease by its method setting.
		mFactor += amountPerDelta * Time.deltaTime;
		if (style == Style.Loop && mFactor > 1f) mFactor -= Mathf.Floor(mFactor);
		else if (style == Style.PingPong && (mFactor > 1f || mFactor < 0f))
		{
			mFactor = mFactor > 1f ? 2f - mFactor : -mFactor;
			mDir = -mDir;
		}
		if (style != Style.Once || (mFactor >= 0f && mFactor <= 1f)) { OnUpdate(mFactor, false); return; }
		mFactor = Mathf.Clamp01(mFactor);
		OnUpdate(mFactor, true);
		if (onFinished != null) onFinished(this);
		if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
			eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
		if (mFactor == 1f && mDir > 0 || mFactor == 0f && mDir < 0) enabled = false;
	}

	protected abstract void OnUpdate(float factor, bool isFinished);

	public void Play(bool forward)
	{
		mDir = forward ? 1 : -1;
		enabled = true;
	}

	public void Reset()
	{
		mStarted = false;
		mFactor = mDir < 0 ? 1f : 0f;
		OnUpdate(mFactor, false);
	}

	public static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if (comp == null) comp = go.AddComponent<T>();
		comp.mStarted = false;
		comp.mFactor = 0f;
		comp.mDir = 1;
		comp.duration = duration;
		comp.style = Style.Once;
		comp.eventReceiver = null;
		comp.callWhenFinished = null;
		comp.onFinished = null;
		comp.enabled = true;
		return comp;
	}

	protected static T Finish<T>(T comp, float duration) where T : UITweener
	{
		if (duration <= 0f) { comp.OnUpdate(1f, true); comp.enabled = false; }
		return comp;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;

	protected override void OnUpdate(float f, bool isFinished) { transform.localPosition = from * (1f - f) + to * f; }

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		var comp = Begin<TweenPosition>(go, duration);
		comp.from = go.transform.localPosition;
		comp.to = pos;
		return Finish(comp, duration);
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;

	protected override void OnUpdate(float f, bool isFinished) { transform.localScale = from * (1f - f) + to * f; }

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		var comp = Begin<TweenScale>(go, duration);
		comp.from = go.transform.localScale;
		comp.to = scale;
		return Finish(comp, duration);
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1f, to = 1f;

	protected override void OnUpdate(float f, bool isFinished)
	{
		float a = from * (1f - f) + to * f;
		var panel = GetComponent<UIPanel>();
		if (panel != null) { panel.alpha = a; return; }
		var widget = GetComponentInChildren<UIWidget>();
		if (widget != null) widget.alpha = a;
	}
}

public class TweenColor : UITweener
{
	public Color from = Color.white, to = Color.white;

	protected override void OnUpdate(float f, bool isFinished)
	{
		var widget = GetComponent<UIWidget>();
		if (widget != null) widget.color = new Color(from.r + (to.r - from.r) * f, from.g + (to.g - from.g) * f, from.b + (to.b - from.b) * f, from.a + (to.a - from.a) * f);
	}
}
