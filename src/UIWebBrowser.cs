/*
 * The in-app web page used by the screens: a WebBrowser that routes each page message
 * (uniwebview://path?args) to SendMessage(method, message) on its own GameObject, the method being
 * the one added for the path with AddSendMessage or else the path itself. The page is shown once it
 * has loaded. A close of an opened page (the web view's close, the back key, which goes to the
 * latest opened page as the phone's web view takes it, or Close) raises OnClose once, even when
 * Setup.IsWebViewShouldClose refuses it; an allowed close destroys the GameObject.
 */
using System;
using System.Collections.Generic;
using MiniJSON;
using UnityEngine;

public class UIWebBrowser : WebBrowser
{
	static List<UIWebBrowser> opened = new List<UIWebBrowser>();
	Dictionary<string, string> sendMessages = new Dictionary<string, string>();
	bool isClosed;

	public event Action OnClose;

	public static UIWebBrowser Top {
		get {
			opened.RemoveAll(browser => browser == null);
			return opened.Count == 0 ? null : opened[opened.Count - 1];
		}
	}

	void OnDestroy()
	{
		opened.Remove(this);
	}

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape) && Top == this) {
			Close();
		}
	}

	public void AddSendMessage(string path, string method)
	{
		sendMessages[path] = method;
	}

	public override void OpenUrl(string url)
	{
		base.OpenUrl(url);
		Opened();
	}

	public override void OpenHtml(string html, string baseUrl)
	{
		base.OpenHtml(html, baseUrl);
		Opened();
	}

	void Opened()
	{
		if (!opened.Contains(this)) {
			opened.Add(this);
			var view = GetComponent<UniWebView>();
			if (view != null) {
				view.OnWebViewShouldClose += webView => RaiseClose();
			}
		}
	}

	bool RaiseClose()
	{
		if (!isClosed) {
			isClosed = true;
			if (OnClose != null) {
				OnClose();
			}
		}
		return Setup.IsWebViewShouldClose;
	}

	public void Close()
	{
		if (RaiseClose()) {
			Destroy(gameObject);
		}
	}

	// Answers a page message by calling the page's function named in its "callback" argument.
	public void Reply(UniWebViewMessage message, object data)
	{
		string callback;
		if (message.args != null && message.args.TryGetValue("callback", out callback)) {
			JavaScript(string.Format("{0}({1})", callback, Json.Serialize(data)));
		}
	}

	void OnReceiveWebBrowserMessageNotify(UniWebViewMessage message)
	{
		if (string.IsNullOrEmpty(message.path)) {
			return;
		}
		string method;
		if (!sendMessages.TryGetValue(message.path, out method)) {
			method = message.path;
		}
		SendMessage(method, message);
	}

	void OnReceiveWebBrowserCompleteNotify()
	{
		var view = GetComponent<UniWebView>();
		if (view != null) {
			view.Show();
		}
	}
}
