/*
 * A button placeholder. Show creates the prefab at ResourcePath beside this object and labels it
 * with Text. Through UIButtonMessage it routes the prefab's click to OnReceiveClickNotify here,
 * which raises OnClick.
 */
using System;
using UnityEngine;

public class UIMessageBoxButton : UnityEngine.MonoBehaviour
{
	public string ResourcePath = "WWW/UIMessageBoxButton";
	public string Text = string.Empty;
	
	public event Action OnClick;

	public void Show()
	{
		var buttonObject = UnityEngine.GameObject.Instantiate(Resources.Load(ResourcePath)) as GameObject;
		buttonObject.transform.parent = this.transform.parent;
		buttonObject.transform.localPosition = new Vector3(0f, 0f, -300f);
		buttonObject.transform.localScale = new Vector3(1f, 1f, 1f);
		// The prefab must carry UIButtonMessage and a child UILabel for these lines to work.
		buttonObject.GetComponent<UIButtonMessage>().functionName = "OnReceiveClickNotify";
		buttonObject.GetComponent<UIButtonMessage>().target = this.gameObject;
		buttonObject.GetComponentInChildren<UILabel>().text = Text;
	}

	void OnReceiveClickNotify()
	{
		if (OnClick != null) {
			OnClick();
		}
	}
}
