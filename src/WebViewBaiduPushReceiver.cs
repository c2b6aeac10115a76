/*
 * Takes the page's push notification choice (OnReceiveBaiduPushNotify?Enable=1|0) and starts or
 * stops the Baidu push binding.
 */
using UnityEngine;

public class WebViewBaiduPushReceiver : MonoBehaviour
{
	void OnReceiveBaiduPushNotify(UniWebViewMessage message)
	{
		string enable;
		if (message.args.TryGetValue("Enable", out enable) && enable == "1") {
			AndroidBaiduPushSetup.StartBinding();
		} else {
			AndroidBaiduPushSetup.StopBinding();
		}
	}
}
