/*
 * Answers the page's question for the app version (OnReceiveVersionNotify?callback=fn) with
 * fn({"version":code,"display":name,"platform":store}), the values the update check sends.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(UIWebBrowser))]
public class WebViewVersionReceiver : MonoBehaviour
{
	void OnReceiveVersionNotify(UniWebViewMessage message)
	{
		var version = new Dictionary<string, string>();
		version.Add("version", SystemVersion.Code());
		version.Add("display", SystemVersion.Name());
		version.Add("platform", ReleaseStore.Source);
		GetComponent<UIWebBrowser>().Reply(message, version);
	}
}
