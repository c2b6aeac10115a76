/*
 * Opens the registration page in the attached web browser and, once the login-success receiver
 * fires, notifies listeners and destroys the whole object, browser included.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(WebViewLoginSuccessReceiver))]
[RequireComponent(typeof(UIWebBrowser))]
public class UIRegister : MonoBehaviour
{
    private UIWebBrowser mWebView;

    public event Action OnAfterRegister;

    private void Awake()
    {
        mWebView = GetComponent<UIWebBrowser>();
		WebViewLoginSuccessReceiver receiver = GetComponent<WebViewLoginSuccessReceiver>();
		receiver.AfterReceived += AfterReceivedLoginSuccess;
    }

    public void Begin()
	{
		mWebView.OpenUrl(MainServer.RegisterUrl);
	}

	private void OnReceivedMessage(UniWebViewMessage message)
	{
		// Forwards the message to whichever component method on this object is named by the
		// message path.
		SendMessage(message.path, message);
	}

	private void AfterReceivedLoginSuccess()
	{
		SendMessage("OnReceiveRegisterSuccessNotify");
		if (OnAfterRegister != null)
		{
			OnAfterRegister();
		}
		Destroy(gameObject);
	}
}
