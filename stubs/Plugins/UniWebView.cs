// Stand-in for UniWebView 2: a web view that fetches its page and shows only the page's uniwebview:// links; loads complete a frame
// later, and the host injects messages and presses close.
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using UnityEngine;

public class UniWebView : MonoBehaviour
{
	public delegate void ReceivedMessageDelegate(UniWebView webView, UniWebViewMessage message);
	public delegate void LoadCompleteDelegate(UniWebView webView, bool success, string errorMessage);
	public delegate bool WebViewShouldCloseDelegate(UniWebView webView);

	public event ReceivedMessageDelegate OnReceivedMessage;
	public event LoadCompleteDelegate OnLoadComplete;
	public event WebViewShouldCloseDelegate OnWebViewShouldClose;

	static readonly List<UniWebView> open = new List<UniWebView>();
	public string url;
	public string html;
	public UniWebViewEdgeInsets insets = new UniWebViewEdgeInsets(0, 0, 0, 0);
	public bool autoShowWhenLoadComplete;
	public bool useWideViewPort;
	public bool shown;
	// what the host's screen prints for a shown page: its url and the uniwebview:// links it holds
	public string text { get { return shown ? "web page " + url + Links() : null; } }
	bool mLoading;
	WWW page;

	void Awake() { open.Add(this); }
	void OnDestroy() { open.Remove(this); }

	public void Load() { Load(url); }

	public void Load(string aUrl)
	{
		url = aUrl;
		html = null;
		page = new WWW(aUrl);
		mLoading = true;
	}

	public void LoadHTMLString(string htmlString, string baseUrl)
	{
		url = baseUrl;
		html = htmlString;
		mLoading = true;
	}

	string Links()
	{
		string body = html ?? (page != null && page.isDone ? page.text : "");
		return string.Concat(Regex.Matches(body, "uniwebview://[^\"'<>\\s]+").Select(m => " " + WebUtility.HtmlDecode(m.Value)).Distinct());
	}

	public void Stop() { mLoading = false; }
	public void Show() { shown = true; }
	public void Hide() { shown = false; }
	public void SetUseWideViewPort(bool use) { useWideViewPort = use; }

	// no page runs here
	public void EvaluatingJavaScript(string javaScript) { }

	void Update()
	{
		if (!mLoading) return;
		mLoading = false;
		if (autoShowWhenLoadComplete) Show();
		if (OnLoadComplete != null) OnLoadComplete(this, true, null);
	}

	// host: a page opened uniwebview://path?args; every open web view receives it. Returns how many did.
	public static int Inject(string messageUrl)
	{
		var message = new UniWebViewMessage(messageUrl);
		if (message.scheme != "uniwebview") return 0;
		int n = 0;
		foreach (var view in open.ToArray())
			if (view != null && view.OnReceivedMessage != null) { view.OnReceivedMessage(view, message); n++; }
		return n;
	}

	// host: the user pressed the web views' close button; each closes if OnWebViewShouldClose allows. Returns how many closed.
	public static int PressClose()
	{
		int n = 0;
		foreach (var view in open.ToArray())
		{
			if (view == null || view.OnWebViewShouldClose != null && !view.OnWebViewShouldClose(view)) continue;
			view.Hide();
			Destroy(view);
			n++;
		}
		return n;
	}
}

public class UniWebViewEdgeInsets
{
	public int top, left, bottom, right;

	public UniWebViewEdgeInsets(int aTop, int aLeft, int aBottom, int aRight)
	{
		top = aTop;
		left = aLeft;
		bottom = aBottom;
		right = aRight;
	}
}

public struct UniWebViewMessage
{
	public string rawMessage { get; private set; }
	public string scheme { get; private set; }
	public string path { get; private set; }
	public Dictionary<string, string> args { get; private set; }

	// "scheme://path?key=value&key=value"; a repeated key joins its values with ","
	public UniWebViewMessage(string rawMessage) : this()
	{
		this.rawMessage = WebUtility.UrlDecode(rawMessage);
		args = new Dictionary<string, string>();
		int at = rawMessage.IndexOf("://");
		if (at < 0) { Debug.LogError("Bad url scheme. Can not be parsed to UniWebViewMessage: " + rawMessage); return; }
		scheme = rawMessage.Substring(0, at);
		string[] split = rawMessage.Substring(at + 3).Replace("://", "").Split('?');
		path = WebUtility.UrlDecode(split[0].TrimEnd('/'));
		if (split.Length < 2) return;
		foreach (string pair in split[1].Split('&'))
		{
			string[] kv = pair.Split('=');
			if (kv.Length < 2) continue;
			string key = WebUtility.UrlDecode(kv[0]);
			string value = WebUtility.UrlDecode(kv[1]);
			args[key] = args.ContainsKey(key) ? args[key] + "," + value : value;
		}
	}
}
