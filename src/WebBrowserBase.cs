/*
 * The common contract for browser components. Setup finds or adds a WebBrowserSetup on the same
 * GameObject, so all browsers on that GameObject share one settings component.
 */
using UnityEngine;

public abstract class WebBrowserBase : MonoBehaviour {
    public WebBrowserSetup Setup {
        get {
            var setup = GetComponent<WebBrowserSetup>();
            if (setup == null) setup = gameObject.AddComponent<WebBrowserSetup>();
            return setup;
        }
    }

    public abstract void OpenUrl(string url);
    public abstract void ReLoad();
    public abstract void OpenHtml(string html, string baseUrl);
    public abstract void JavaScript(string javascript);
    public abstract void SetUseWideViewPort(bool use);
}
