/*
 * Stands in for the web view in the editor. URLs open in the system browser, the other browser
 * calls do nothing, and an on-screen window lets a developer send hand-typed messages to the same
 * receivers the device browsers notify.
 */
using UnityEngine;

public class EditorWebBrowser : WebBrowserBase
{
    string mContent = "uniwebview://";
    public EditorWebBrowser()
    {
    }

    public override void OpenUrl(string url)
    {
        Application.OpenURL(url);
        // Sent right after the URL is handed off, with no success or error notification following.
        SendMessage("OnReceiveWebBrowserCompleteNotify", SendMessageOptions.DontRequireReceiver);
    }

    public override void ReLoad()
    {
    }

    public override void OpenHtml(string html, string baseUrl)
    {
    }

    public override void JavaScript(string javascript)
    {
    }

    public override void SetUseWideViewPort(bool use)
    {
    }

    void OnGUI()
    {
        GUILayout.Window(0, GUILayoutDefine.WindowRect, EditorMenu, "Editor Menu", GUILayoutDefine.WindowOptions);
    }

    void EditorMenu(int id)
    {
        mContent = GUILayout.TextField(mContent, GUILayoutDefine.Options);

        if (GUILayout.Button("Message", GUILayoutDefine.Options))
        {
            SendMessage("OnReceiveWebBrowserMessageNotify", new UniWebViewMessage(mContent.Replace("uniwebview://", string.Empty)));
        }

        if (GUILayout.Button("JSON Message", GUILayoutDefine.Options))
        {
            SendMessage("OnReceiveWebBrowserMessageNotify", new UniWebViewMessage("OnReceiveSuccessNotify?Content=" + mContent));
        }
    }
}
