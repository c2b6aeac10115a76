/*
 * Takes the page's login success (OnReceiveLoginSuccessNotify): the signed-in identity it carries
 * (uid, AccessToken, ParentPass, IsInTrial, and the ServerTime and FirstBinding marks) is stored in
 * the PlayerPrefs keys of the same names, then AfterReceived is raised.
 */
using System;
using UnityEngine;

public class WebViewLoginSuccessReceiver : MonoBehaviour
{
	static readonly string[] keys = { "uid", "AccessToken", "ParentPass", "IsInTrial", "ServerTime", "FirstBinding" };

	public event Action AfterReceived;

	void OnReceiveLoginSuccessNotify(UniWebViewMessage message)
	{
		foreach (string key in keys) {
			if (message.args.ContainsKey(key)) {
				PlayerPrefs.SetString(key, message.args[key]);
			}
		}
		if (AfterReceived != null) {
			AfterReceived();
		}
	}
}
