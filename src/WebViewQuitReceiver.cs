/*
 * Takes the page's quit (OnReceiveQuitNotify) and closes the page as the back key does.
 */
using UnityEngine;

[RequireComponent(typeof(UIWebBrowser))]
public class WebViewQuitReceiver : MonoBehaviour
{
	void OnReceiveQuitNotify(UniWebViewMessage message)
	{
		GetComponent<UIWebBrowser>().Close();
	}
}
