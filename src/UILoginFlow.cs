/*
 * The parent's sign-in: opens the login page. Its messages store the parent's settings
 * (WebViewParentSettingReceiver), the announcements to show on the child list
 * (OnReceiveAnnouncementNotify?Content=[..]) and, on success, the signed-in identity
 * (WebViewLoginSuccessReceiver), after which the child list ("AccountSelect") opens.
 */
using UnityEngine;

[RequireComponent(typeof(WebViewLoginSuccessReceiver))]
[RequireComponent(typeof(WebViewParentSettingReceiver))]
[RequireComponent(typeof(UIWebBrowser))]
public class UILoginFlow : MonoBehaviour
{
	void Awake()
	{
		GetComponent<WebViewLoginSuccessReceiver>().AfterReceived += AfterLoginSuccess;
	}

	void Start()
	{
		GetComponent<UIWebBrowser>().OpenUrl(MainServer.LoginUrl);
	}

	void OnReceiveAnnouncementNotify(UniWebViewMessage message)
	{
		string content;
		if (message.args.TryGetValue("Content", out content)) {
			AnnouncementSetting.Setup.Clear();
			AnnouncementSetting.Set(content);
		}
	}

	void AfterLoginSuccess()
	{
		Teleportation.Goto("AccountSelect");
	}
}
