/*
 * Hosts the parent-center web page in portrait and turns its notifications into game actions. Its
 * handler methods reload money or the unread count and clear login data on logout. They also raise
 * OnRefreshChildList or OnFinishRecharge for subscribers such as UIFlowParentCenter. A
 * login-success report refreshes the child list and closes the page; destroying the page returns
 * the screen to landscape.
 */
using UnityEngine;
using CasualLib;
using System.Collections;

[RequireComponent(typeof(WebViewVersionReceiver))]
[RequireComponent(typeof(WebViewQuitReceiver))]
[RequireComponent(typeof(WebViewLobbyGameNotify))]
[RequireComponent(typeof(WebViewLoginSuccessReceiver))]
[RequireComponent(typeof(WebViewCMBillingReceiver))]
[RequireComponent(typeof(WebViewParentSettingReceiver))]
[RequireComponent(typeof(WebViewDownloadReceiver))]
[RequireComponent(typeof(WebViewFileListReceiver))]
[RequireComponent(typeof(WebViewBaiduPushReceiver))]
[RequireComponent(typeof(UIWebBrowser))]
public class UIParentCenter : MonoBehaviour 
{
    private UIWebBrowser mWebView;
    private bool mIsGotoGuiz = false;

    public event System.Action OnRefreshChildList;
    public event System.Action<string> OnFinishRecharge;

    void Awake()
    {
        mWebView = GetComponent<UIWebBrowser>();
        mWebView.AddSendMessage("OnReceivehomelockNotify", "OnReceiveHomeLockNotify");
        mWebView.AddSendMessage("refresh", "OnReceiveRefreshNotify");
        mWebView.AddSendMessage("LoginSuccess", "OnReceiveLoginSuccessNotify");
        mWebView.AddSendMessage("DownloadAndPlay", "OnReceiveDownloadNotify");

        var comp = GetComponent<WebViewLoginSuccessReceiver>();
        comp.AfterReceived += AfterReceivedLoginSuccess;
    }

    void Start()
    {
        this.mWebView.SetUseWideViewPort(true);
        this.mWebView.OpenUrl(MainServer.ParentCenterUrl);
    }

    void OnReceiveWebBrowserCompleteNotify()
    {
        // Orientation switches when the page reports completion rather than in Start.
        ScreenOrientationController.PortraitAndOnlyPortrait();
    }

    void OnDestroy()
    {
        ScreenOrientationController.LandscapeAndOnlyLandscape();
    }

    private void AfterReceivedLoginSuccess()
    {
        if (this.OnRefreshChildList != null)
        {
            OnRefreshChildList();
        }
        // The list is refreshed before the page is destroyed, so subscribers still see this
        // object.
        Destroy(this.gameObject);
    }

    private IEnumerator OnReceiveLobbyGameNotify(UniWebViewMessage message)
    {
        yield return null;
        this.mIsGotoGuiz = true;
    }

    private void OnReceiveRefreshNotify(UniWebViewMessage message)
    {        
        // Drops the cached money response before Reload, matching the recharge path in
        // UIFlowParentCenter.
        WebLoaderMemoryCache<string>.Remove(MainServer.QueryMoneyUrl);
        var comp = FindObjectOfType<PlayerMoney>();
        if (comp != null)
        {
            comp.Reload();
        }
    }

    /// <summary>
    /// Both billing handlers forward the order id to OnFinishRecharge in the same way.
    /// </summary>
    private void OnReceiveCMBillingFinishRecharge(string orderId)
    {
        if (OnFinishRecharge != null)
        {
            OnFinishRecharge(orderId);
        }
    }

    private void OnReceiveBillingFinishNotifyRecharge(string orderId)
    {
        if (OnFinishRecharge != null)
        {
            OnFinishRecharge(orderId);
        }
    }

    private void OnReceiveUpdateUnreadMessageNotify(UniWebViewMessage message)
    {
        // Messages without a Count argument are ignored. The value is passed on as text, so "0"
        // hides the badge in UIUnreadMessageCount.
        if (message.args.ContainsKey("Count"))
        {            
            var count = message.args["Count"];            
            var comp = FindObjectOfType<UIUnreadMessageCount>();
            if (comp != null)
            {
                comp.Reload(count);
            }
        }
    }

    private void OnReceiveChildPhotoChangeNotify(UniWebViewMessage message)
    {
        // Unlike login success, a photo change refreshes the list but keeps the page open.
        if (OnRefreshChildList != null)
        {
            OnRefreshChildList();
        }
    }

    private void OnReceiveLogoutSuccessNotify(UniWebViewMessage message)
    {
        // Logout empties the whole text cache and removes the server time and this user's day
        // keys, which are suffixed with the stored uid.
        WebLoaderMemoryCache<string>.Clear();

        // 伺服器時戳與登入日期
        PlayerPrefs.DeleteKey("ServerTime");
        PlayerPrefs.DeleteKey("ServerDay" + PlayerPrefs.GetString("uid"));
        PlayerPrefs.DeleteKey("LastLoginDay" + PlayerPrefs.GetString("uid"));
    }
}
