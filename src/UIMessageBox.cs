/*
 * A message box that starts hidden at zero scale and is filled through AddContent and AddButton.
 * Show moves its state component forward. The Ready state sends OnReceiveStarShowNotify, which
 * shows every UIMessageShowable child and then scales the box up to setup.Scale. Clicking any
 * added button, or receiving the close notification, destroys the box.
 */
using System;
using UnityEngine;
using CasualLib;

[RequireComponent(typeof(UIMessageBoxSetup))]
public class UIMessageBox : GameBehaviour
{	
	public event Action OnCloseClick;
	
	UIMessageBoxSetup _setup;
	public UIMessageBoxSetup setup {
		get {
			if (_setup == null) {
				_setup = GetComponent<UIMessageBoxSetup>();
			}
			return _setup;
		}
	}
	
	protected override void OnAwake()
	{
		HideSelf();
	}
	
	public T AddContent<T>() where T : UIMessageBoxContent
	{
		// Content sits at local z -300, the same depth the bar gives its buttons.
		var gameObject = new GameObject(string.Format("Content({0})", typeof(T).Name)) {
			transform = {
				parent = this.transform,
				localScale = Vector3.one,
				localPosition = Vector3.back * 300
			}
		};
		return gameObject.AddComponent<T>();
	}
	
	public T AddButton<T>() where T : UIMessageBoxButton
	{
		var bar = GetComponentInChildren<UIMessageBoxBar>();
		var newBtn = bar.AddButton<T>();
		newBtn.OnClick += () => {
						Destroy (this.gameObject);
			            };
		
		return newBtn;
	}
	
	public void Show()
	{
		UIMessageBoxState state = GetComponent<UIMessageBoxState>();
		state.Show();
	}
	
	void OnReceiveStarShowNotify()
	{
		var array = GetComponentsInChildren<UIMessageShowable>();
		foreach (var i in array) {
			i.Show();
		}
		ShowSelf();
	}
	
	protected virtual void ShowSelf()
	{
		// Scales x and y by setup.Scale but keeps z at 1; for example, Scale 0.8 gives (0.8, 0.8,
		// 1).
		transform.localScale = (Vector3.up + Vector3.right) * setup.Scale + Vector3.forward;
	}
	
	protected virtual void HideSelf()
	{
		transform.localScale = Vector3.zero;
	}

	void OnReceiveCloseClichNotify()
	{
		if (OnCloseClick != null) {
			OnCloseClick();
		}
		Destroy (this.gameObject);
	}
}
