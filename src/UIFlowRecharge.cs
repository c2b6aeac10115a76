/*
 * Runs the recharge flow behind a child-lock check. Trial users, with PlayerPrefs IsInTrial equal
 * to "1", first get a message box and reach the recharge page only when it reports register
 * success. UIRecharge then reports either a finished order or a VIP result. A finished order is
 * posted to the billing query and the reply is shown in a box. Both paths reload PlayerMoney if
 * one exists; the order path plays the star animation when its box closes, and the VIP path plays
 * it only when asked.
 */
using System.Collections.Generic;
using UnityEngine;
using CasualLib;

public class UIFlowRecharge : UIFlowChildLock
{
	public void Begin()
	{
		GenUILock ("OnReceiveRechargeValidChildLockNotify");
	}
	
	void OnReceiveRechargeValidChildLockNotify()
	{

		if (PlayerPrefs.GetString("IsInTrial") == "1") {
			var obj = new GameObject("UIInTrialMessageBox");
			var messageBox = UIAlert.AddUIMessageBox("WWW/UIInTrialMessageBox") as UIInTrialMessageBox;
			messageBox.OnRegisterSuccess += ShowUIRecharge;
			messageBox.Show();
		}else{
			ShowUIRecharge();			
		}

	}
	
	void ShowUIRecharge()
	{
		var obj = new GameObject("Recharge");
		var recharge = obj.AddComponent<UIRecharge>();
		recharge.OnFinishRecharge += AfterRecharge;		
		// The VIP path drops the cached entries for both the money URL and the parent list URL
		// before the reload.
		recharge.OnFinishVIP += isShowStarAction => {
			if (isShowStarAction) {
				var animaStar = Instantiate(Resources.Load("AddStarAni")) as GameObject;
				animaStar.transform.parent = NGUITools.GetRoot(this.gameObject).transform;
				animaStar.transform.localPosition = Vector3.zero;
				animaStar.transform.localScale = Vector3.one;
				animaStar.GetComponent<AnimationStar>().AddStarAni(36, true);
			}

			WebLoaderMemoryCache<string>.Remove( MainServer.QueryMoneyUrl );
			WebLoaderMemoryCache<string>.Remove( MainServer.ParentDisplayListAllUrl );

			var playerMoney = GameObject.FindObjectOfType<PlayerMoney>();

			if (playerMoney != null) {
				playerMoney.Reload();
			}
		};
		recharge.OnError += RechargeError;
	}
	
	void AfterRecharge(string orderId)
	{
		// Posts the order id to MainServer.BillingQuery with a loading spinner; the response text
		// goes to AfterVaild.
		var loader = WebLoader<WwwTextLoader, string, WebLoaderPoolProxy>.Create();
		loader.Setup.BaseUrl = MainServer.BillingQuery;
		loader.Setup.Post.Add("orderId", orderId);
		loader.SetLoadingSpinner(new WwwLoadingSpinner());
		loader.OnLoadedFinish += AfterVaild;
		loader.Ready();
	}
	
	void AfterVaild(string content)
	{
		ShowUIMessageBox (content);	
	}

	void ShowUIMessageBox(string text)
	{
		UIMessageBox messageBox = UIAlert.AddUIMessageBox("WWW/UIMessageBox");
		// The star animation and the money refresh wait until the player closes the result box.
		messageBox.OnCloseClick += () => {
			var animaStar = Instantiate(Resources.Load("AddStarAni")) as GameObject;
			animaStar.transform.parent = NGUITools.GetRoot(this.gameObject).transform;
			animaStar.transform.localPosition = Vector3.zero;
			animaStar.transform.localScale = Vector3.one;
			animaStar.GetComponent<AnimationStar>().AddStarAni(36, false);

			WebLoaderMemoryCache<string>.Remove( MainServer.QueryMoneyUrl );
			
			var playerMoney = GameObject.FindObjectOfType<PlayerMoney>();

			if (playerMoney != null) {
				playerMoney.Reload();
			}
		};
		
		UIMessageBoxTextContent content = messageBox.AddContent<UIMessageBoxTextContent>();
		content.ResourcePath = "WWW/UIMessageBoxTextContent";
		content.Text = text;
		
		messageBox.Show();
	}
	
	void RechargeError(string message)
	{
		Daemon<CUIManager>.Instance.UIMessage(transform, message, null, null);
	}
}
