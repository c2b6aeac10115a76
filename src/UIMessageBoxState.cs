/*
 * Message box states replace themselves as components. Prepare's Show adds Ready. Ready's Show
 * sends OnReceiveStarShowNotify and adds Showing. Showing's Show does nothing. UIMessagePanel
 * calls Ready's Show only while no box under it is showing.
 */
using UnityEngine;

public abstract class UIMessageBoxState : MonoBehaviour
{
	UIMessageBoxSetup _setup;
	
	public abstract void Show();
	
	public UIMessageBoxSetup setup {
		get {
			if (_setup == null) {
				_setup = GetComponent<UIMessageBoxSetup>();
			}
			return _setup;
		}
	}
}

public class UIMessageBoxPrepareState : UIMessageBoxState
{	
	public override void Show()
	{
		gameObject.AddComponent<UIMessageBoxReadyState>();
		// DestroyImmediate removes the old state at once, so GetComponent then finds only the new
		// one.
		DestroyImmediate(this);
	}
}

public class UIMessageBoxReadyState : UIMessageBoxState
{
	public override void Show()
	{
		SendMessage("OnReceiveStarShowNotify");
		gameObject.AddComponent<UIMessageBoxShowingState>();
		DestroyImmediate(this);
	}
}

public class UIMessageBoxShowingState : UIMessageBoxState
{	
	public override void Show()
	{
	}
}
