/*
 * A browser that silently ignores every call; it serves platforms that have no web view
 * implementation.
 */
using UnityEngine;

public class EmptyWebBrowser : WebBrowserBase {

    public override void ReLoad() {
    }

    public override void OpenUrl(string url) {
    }

    public override void OpenHtml(string html, string baseUrl) {
    }

    public override void JavaScript(string javascript) {
    }

    public override void SetUseWideViewPort(bool use) {
    }
}
