/*
 * Drives the purchase of the store item in SelectedItem. Begin asks for the child-lock check when
 * buying is locked or the item's UCoinPrice is not "0", and otherwise goes straight on. A package
 * first shows a detail box. Every item then gets a confirm box, and if its result has m_id 1,
 * UpdateItemListID is sent upwards. Each step names the next by string, so renaming these methods
 * breaks the chain.
 */
using UnityEngine;
using CasualLib;

public class UIFlowBuyingProduct : UIFlowChildLock
{
	public GameObject SelectedItem;
	public int StarPointNumber = 0;
	
	CUIPurchaseBuyingMessageBox messageBox;

	/// <summary>
	/// Read from SelectedItem on every access, so SelectedItem must be set before Begin and stay
	/// set until the flow ends.
	/// </summary>
	StorelItemAttacher attacher {
		get {
			return SelectedItem.GetComponent<StorelItemAttacher>();
		}
	}

	public void Begin()
	{
		if (ParentSetting.IsBuyLock() == true)
		{
			GenUILock ("OnReceiveBuyingProductValidChildLockNotify");
			return;
		}
		if (attacher.UCoinPrice != "0")
		{
			GenUILock ("OnReceiveBuyingProductValidChildLockNotify");
			return;
		}
		
		OnReceiveBuyingProductValidChildLockNotify();
	}
	
	void OnReceiveBuyingProductValidChildLockNotify()
	{
		if (attacher.IsPackage) {
			var parent = NGUITools.GetRoot(this.gameObject);
			UIShopConfirmBoxParameter parameter = new UIShopConfirmBoxParameter();
			parameter.Attacher = attacher;
			parameter.Parent = parent;
			parameter.EventReceiver = gameObject;
			parameter.CallWhenResult = "OnReceiveBuyingPackageNotify";
			
			Daemon<CUIManager>.Instance.UIPackageDetailBox(parameter);
		} else {
			OnReceiveBuyingPackageNotify();
		}
	}
	
	void OnReceiveBuyingPackageNotify()
	{
		var parent = NGUITools.GetRoot(this.gameObject);
		UIShopConfirmBoxParameter parameter = new UIShopConfirmBoxParameter();
		parameter.Attacher = attacher;
		parameter.Parent = parent;
		parameter.EventReceiver = gameObject;
		parameter.CallWhenResult = "OnReceiveBuyingOKNotify";
		messageBox = Daemon<CUIManager>.Instance.UIShopConfirmBox(parameter);
	}
	
	void OnReceiveBuyingOKNotify(ResultPacket resultOK)
	{
		if (resultOK.m_id == 1) {
			SendMessageUpwards("UpdateItemListID", SelectedItem);
		}
	}
	
	/// <summary>
	/// Closes the confirm box if one is open and forgets the item.
	/// </summary>
	void OnReceiveBuyingFinishNotify()
	{
		if (messageBox != null) {
			messageBox.DestroyMessageBox();
			messageBox = null;
		}
		SelectedItem = null;
	}	
}
