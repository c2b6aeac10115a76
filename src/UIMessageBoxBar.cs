/*
 * The button row of a message box. AddButton creates child objects that hold a button component.
 * Show lets each button create its prefab, then asks the grid and centring components to lay out
 * the children again.
 */
using CasualLib;
using UnityEngine;

[RequireComponent(typeof(UIGrid))]
[RequireComponent(typeof(UICenterChildren))]
public class UIMessageBoxBar : UIMessageShowable
{
	UIGrid mGrid;
	UICenterChildren mCenter;

	void Awake () {
		mGrid = GetComponent<UIGrid>();
		mCenter = GetComponent<UICenterChildren>();
	}
	
	public T AddButton<T>() where T : UIMessageBoxButton
	{
		var gameObject = new GameObject(string.Format("Button({0})", typeof(T).Name)) {
			transform = {
				parent = this.transform,
				localScale = new Vector3(1.0f, 1.0f, 1.0f),
				localPosition = new Vector3(0, 0, -300)
			}
		};
		return gameObject.AddComponent<T>();
	}
	
	public override void Show()
	{
		var buttons = GetComponentsInChildren<UIMessageBoxButton>();
		foreach (var i in buttons) {
			i.Show();
		}
		Reposition();
	}
	
	public void Reposition()
	{
		// Both lines only set flags, so the layout happens in a later update, not during this
		// call.
		mGrid.repositionNow = true;
		mCenter.repositionNow = true;
	}
}
