/*
 * Wraps the required UniWebView component behind WebBrowserBase, with code matching the Android
 * adapter. Overrides forward each call to the web view. Its message, load and close events are
 * relayed as SendMessage notifications to sibling components.
 */
using UnityEngine;

[RequireComponent(typeof(UniWebView))]
public class IOSWebBrowser : WebBrowserBase
{
	protected UniWebView mWebView;

	public IOSWebBrowser()
	{
	}

	void Awake()
	{
		mWebView = GetComponent<UniWebView>();
		mWebView.OnReceivedMessage += HandleOnReceivedMessage;
		mWebView.OnLoadComplete += HandleOnLoadComplete;
		mWebView.OnWebViewShouldClose += HandleOnWebViewShouldClose;
	}

	void Start()
	{
		// Read in Start, which runs after Awake, so a Setup value assigned right after the
		// component is added still takes effect.
		mWebView.autoShowWhenLoadComplete = Setup.IsAutoShowWhenLoadComplete;
	}

	void Update()
	{
	}

	void ChangeSize()
	{
		if (ScreenOrientationController.IsInLandscape())
		{
			mWebView.insets = new UniWebViewEdgeInsets(0, 300, 0, 300);
		}
		else if (ScreenOrientationController.IsInPortrait())
		{
			mWebView.insets = new UniWebViewEdgeInsets(0, 0, 0, 0); ;
		}
	}

	public override void JavaScript(string javascript)
	{
		mWebView.EvaluatingJavaScript(javascript);
	}

	public override void OpenUrl(string url)
	{
		mWebView.Load(url);
	}

	public override void ReLoad()
	{
		mWebView.Load();
	}

	public override void OpenHtml(string html, string baseUrl)
	{
		mWebView.LoadHTMLString(html, baseUrl);
	}
	public override void SetUseWideViewPort(bool use)
	{
		mWebView.SetUseWideViewPort(use);
	}

	void HandleOnReceivedMessage(UniWebView webView, UniWebViewMessage message)
	{
		SendMessage("OnReceiveWebBrowserMessageNotify", message);
	}

	void HandleOnLoadComplete(UniWebView webView, bool success, string errorMessage)
	{
		// Every load sends complete first and then exactly one of success or error, all three
		// tolerating a missing receiver.
		SendMessage("OnReceiveWebBrowserCompleteNotify", SendMessageOptions.DontRequireReceiver);
		
		if(success)
		{
			SendMessage("OnReceiveWebBrowserSuccessNotify", SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			SendMessage("OnReceiveWebBrowserErrorNotify", SendMessageOptions.DontRequireReceiver);
		}
	}

    /// <summary>
    /// The return value answers the web view's close request. When Setup forbids closing, false is
    /// returned and nothing else happens; otherwise the whole GameObject, browser and web view
    /// together, is destroyed first.
    /// </summary>
    bool HandleOnWebViewShouldClose(UniWebView webView)
    {
        if (!Setup.IsWebViewShouldClose)
        {
            return false;
        }
        else
        {
            Destroy(gameObject);
            return true;
        }
    }
}
