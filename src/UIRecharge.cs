/*
 * Opens the recharge page in the web view and turns its callbacks into events. Both billing
 * callbacks raise OnFinishRecharge with the order id. The VIP callback raises OnFinishVIP and then
 * destroys this object.
 */
using System;
using UnityEngine;
using CasualLib;

[RequireComponent(typeof(WebViewCMBillingReceiver))]
[RequireComponent(typeof(UIWebBrowser))]
public class UIRecharge : MonoBehaviour
{	
	public event Action<string> OnFinishRecharge;
	public event Action<bool> OnFinishVIP;
	public event Action<string> OnError;
	
	UIWebBrowser mWebView;
	
	void Awake()
	{
		mWebView = GetComponent<UIWebBrowser>();
	}
	
	// Use this for initialization
	void Start () {
		mWebView.OpenUrl( MainServer.RecharegeUrl );
	}

	void OnReceiveCMBillingFinishRecharge(string orderId)
	{
		if (OnFinishRecharge != null) {
			OnFinishRecharge(orderId);
		}

	}
	
	void OnReceiveBillingFinishNotifyRecharge(string orderId)
	{
		if (OnFinishRecharge != null) {
			OnFinishRecharge(orderId);
		}
	}
	
	void OnReceiveVIPNotify(UniWebViewMessage message)
	{
		if (OnFinishVIP != null) {
			bool isShowStarAction = false;
			if (message.args.ContainsKey("ShowStarAction")) {
				// The argument is read as an integer, so 0 gives false and any other number gives
				// true; without the key the value stays false.
				isShowStarAction = System.Convert.ToBoolean(System.Convert.ToInt32( message.args["ShowStarAction"] ));
			}
			OnFinishVIP( isShowStarAction );
		}
		Destroy(gameObject);
	}
}
