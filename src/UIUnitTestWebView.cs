/*
 * Debug panel whose buttons each create a fresh GameObject with a UIWebBrowser and open a page or
 * a small HTML link, covering login, an error page, custom link schemes, browser detection and
 * quitting.
 */
using UnityEngine;

public class UIUnitTestWebView : UIUnitTestBase
{
    public override void OnGUILayout()
    {
        if (GUILayout.Button("Login Url", GUILayoutDefine.Options))
        {
            Login();
        }

        if (GUILayout.Button("Error Page", GUILayoutDefine.Options))
        {
			GameObject instance = new GameObject("UIWebBrowser");
			UIWebBrowser webView = instance.AddComponent<UIWebBrowser>();
			webView.OpenUrl("http://192.168.1.140/a.php");
        }

        if (GUILayout.Button("External", GUILayoutDefine.Options))
        {
            GameObject instance = new GameObject("UIWebBrowser");
            UIWebBrowser webView = instance.AddComponent<UIWebBrowser>();
            webView.OpenHtml("<a href='external://http://www.google.com'>External</a>", string.Empty);
        }

        if (GUILayout.Button("AppRecommender", GUILayoutDefine.Options))
        {
            GameObject instance = new GameObject("UIWebBrowser");
            UIWebBrowser webView = instance.AddComponent<UIWebBrowser>();
            webView.OpenHtml("<a href='apprecommender://'>AppRecommender</a>", string.Empty);
        }


        if (GUILayout.Button("DetectBrowser", GUILayoutDefine.Options))
        {
            GameObject instance = new GameObject("UIWebBrowser");
            UIWebBrowser webView = instance.AddComponent<UIWebBrowser>();
            webView.OpenUrl("http://detectmobilebrowsers.com/");
        }

        if (GUILayout.Button("Quit", GUILayoutDefine.Options))
		{
			GameObject instance = new GameObject("UIWebBrowser");
			UIWebBrowser webView = instance.AddComponent<UIWebBrowser>();
			WebViewQuitReceiver quitReceiver = instance.AddComponent<WebViewQuitReceiver>();
			// The link's host names OnReceiveQuitNotify, and WebViewQuitReceiver sits on the same
			// object as the browser.
			webView.OpenHtml("<a href='uniwebview://OnReceiveQuitNotify'>Quit</a>", string.Empty);
		}
    }

    /// <summary>
    /// Opens the login start page with a login-success receiver attached; when it fires, the whole
    /// browser object is destroyed.
    /// </summary>
    void Login()
    {
        GameObject instance = new GameObject("UIWebBrowser");
        UIWebBrowser webView = instance.AddComponent<UIWebBrowser>();
        WebViewLoginSuccessReceiver loginReceiver = instance.AddComponent<WebViewLoginSuccessReceiver>();
        loginReceiver.AfterReceived += () =>
        {
            Destroy(instance);
        };
        webView.OpenUrl("http://dev.game.example/appwebview/start");
    }
}
