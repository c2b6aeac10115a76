/*
 * Sets a UIScrollBar's scrollValue on each tween update by blending from and to with the tween
 * factor; Begin starts the tween from the bar's present value.
 */
using UnityEngine;

// Tweens a UIScrollBar's scroll value, as NGUI's tweens do their values.
public class TweenScrollValue : UITweener
{
	public float from;
	public float to;

	UIScrollBar scrollBar { get { return GetComponent<UIScrollBar>(); } }

	protected override void OnUpdate(float factor, bool isFinished)
	{
		// A straight-line blend: with from 0.2, to 1 and factor 0.5 the value is 0.6.
		scrollBar.scrollValue = from * (1f - factor) + to * factor;
	}

	public static TweenScrollValue Begin(GameObject go, float duration, float value)
	{
		TweenScrollValue tween = UITweener.Begin<TweenScrollValue>(go, duration);
		tween.from = go.GetComponent<UIScrollBar>().scrollValue;
		tween.to = value;
		return tween;
	}
}
