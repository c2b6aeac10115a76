/*
 * Shows a reward message that shrinks away when closed, then raises OnClose and destroys itself.
 */
using System;
using UnityEngine;

public class UIStarPointReward : MonoBehaviour
{
    public GameObject Window;
	public UILabel MessageLabel;
    public event Action OnClose;

	void OnXClick()
	{
		TweenScale.Begin(transform.FindChild("Window").gameObject, 0.3f, new Vector3(0.001f, 0.001f, 0.001f));
		// The callback sits on the Window field's tweener, so Window must be the child named
		// Window that TweenScale.Begin animates.
		Window.GetComponent<TweenScale>().onFinished = ((UITweener a) =>
		{
            if (OnClose != null)
            {
                OnClose.Invoke();
            }            
            Destroy(gameObject);
		});
	}

	public string Message
	{
		set
		{
			MessageLabel.text = value;
		}
	}
}
