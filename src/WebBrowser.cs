/*
 * A component facade that forwards each browser call to a platform implementation. That
 * implementation is added lazily to the same GameObject: the editor browser in the editor, the
 * Android or iOS browser on those devices, and the no-op browser anywhere else.
 */
using UnityEngine;

public class WebBrowser : WebBrowserBase {
	private WebBrowserBase _browser;

    private WebBrowserBase browser {
        get {
            // Created on first access and then cached, so each WebBrowser adds exactly one
            // implementation component.
            if (_browser == null) {
                if (Application.isEditor) {
                    _browser = gameObject.AddComponent<EditorWebBrowser>();    
                }
                else if (Application.platform == RuntimePlatform.Android) {
                    _browser = gameObject.AddComponent<AndroidWebBrowser>();
                }
                else if (Application.platform == RuntimePlatform.IPhonePlayer) {
                    _browser = gameObject.AddComponent<IOSWebBrowser>();
                }
                else {
                    _browser = gameObject.AddComponent<EmptyWebBrowser>();
                }
            }
            return _browser;
        }
    }

    public override void OpenUrl(string url) {
        browser.OpenUrl(url);
    }

    public override void ReLoad() {
        browser.ReLoad();
    }

    public override void OpenHtml(string html, string baseUrl) {
        browser.OpenHtml(html, baseUrl);
    }

    public override void JavaScript(string javascript) {
        browser.JavaScript(javascript);
    }

    public override void SetUseWideViewPort(bool use) {
        browser.SetUseWideViewPort(use);
    }
}
