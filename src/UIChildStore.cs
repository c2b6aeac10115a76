/*
 * Opens the child store page in this object's web browser. The query string carries mode AppKids,
 * the current child id and, when set, a StartMenu. Each static Show method creates a new
 * GameObject with this component. The variants set startMenu right after creation, and this still
 * takes effect because Unity runs Start later, before the object's first frame.
 */
using CasualLib;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(WebViewFileListReceiver))]
[RequireComponent(typeof(UIWebBrowser))]
[RequireComponent(typeof(WebViewParentSettingReceiver))]
[RequireComponent(typeof(WebViewDownloadReceiver))]
public class UIChildStore : MonoBehaviour
{
	UIWebBrowser _webView;
	string startMenu = string.Empty;

	/// <summary>
	/// Looked up once on first use and then cached; the RequireComponent attribute makes sure the
	/// component exists.
	/// </summary>
	UIWebBrowser webView {
		get {
			if (_webView == null) {
				_webView = GetComponent<UIWebBrowser>();
			}
			return _webView;
		}
	}


	void Start()
	{
		webView.SetUseWideViewPort (true);
		var option = new Dictionary<string, string>();
		option.Add("mode", "AppKids");
		option.Add("ChildID", PlayerPropertiy.ChildId);
		// StartMenu is left out entirely when no variant set it, so the plain Show opens the page
		// without it.
		if (!string.IsNullOrEmpty(startMenu)) {
			option.Add("StartMenu", startMenu);
		}
		var url = string.Format("{0}?{1}", MainServer.ChildStoreUrl, QueryString.ToString(option));
		webView.OpenUrl(url);
	}

	
	public static void Show()
	{
		new GameObject("UIChildStore", new System.Type[]{typeof(UIChildStore)});
	}
	
	public static void ShowSong()
	{
		GameObject gameObject = new GameObject("UIChildStore", new System.Type[]{typeof(UIChildStore)});
		UIChildStore uiChildStore = gameObject.GetComponent<UIChildStore>();
		uiChildStore.startMenu = "Song";
	}
	
	public static void ShowStory()
	{
		GameObject gameObject = new GameObject("UIChildStore", new System.Type[]{typeof(UIChildStore)});
		UIChildStore uiChildStore = gameObject.GetComponent<UIChildStore>();
		uiChildStore.startMenu = "Story";
	}

	public static void ShowPretest()
	{
		GameObject gameObject = new GameObject("UIChildStore", new System.Type[]{typeof(UIChildStore)});
		UIChildStore uiChildStore = gameObject.GetComponent<UIChildStore>();
		uiChildStore.startMenu = "Pretest";
	}
}
