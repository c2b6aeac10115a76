/*
 * Shows the daily login reward window and tells each child gift box the current day. Closing
 * shrinks the window over 0.3 seconds, then raises OnClose and destroys this object.
 */
using System;
using UnityEngine;

public class UILoginReward : MonoBehaviour
{
	public GameObject Window;
	public UILabel Title;
	
	public event Action OnClose;
	
	void Start()
	{
		Title.text = CommonData.UIContent(600001);
	}
	
	public void Prepare(int Days)
	{
		foreach (var box in GetComponentsInChildren<UILoginRewardGiftBox>()) {
			box.NowDay = Days;
			box.Prepare();
		}
	}
	
	void OnXClick()
	{
		TweenScale.Begin(Window, 0.3f, new Vector3(0.001f, 0.001f, 0.001f));
		Window.GetComponent<TweenScale>().onFinished = (UITweener a) => {
			if (OnClose != null) {
				OnClose();
			}
			Destroy(gameObject);
		};
	}
}
