/*
 * Opens the modify-child page for Cid in the attached web browser; on destroy, clears cached list
 * responses and notifies UIAccountSelect.
 */
using UnityEngine;
using CasualLib;
using System.Collections.Generic;

[RequireComponent(typeof(UIWebBrowser))]
public class UIModifyDefaultChild : MonoBehaviour 
{
    /// <summary>
    /// Sent as the childid query parameter, so it must be set before Start runs.
    /// </summary>
    public string Cid = string.Empty;

    private UIWebBrowser mWebView;

    void Awake()
    {
        // Fetched in Awake so Start can use it; RequireComponent guarantees it exists.
        mWebView = GetComponent<UIWebBrowser>();
    }

    void Start()
    {
        var param = new Dictionary<string, string>();
        param.Add("childid", Cid);
        var url = string.Format("{0}?{1}", MainServer.ModifyChildUrl, QueryString.ToString(param));
        Debug.Log("UIModifyDefaultChild url : " + url);
        mWebView.OpenUrl(url);
    }

    void OnDestroy()
    {
        // Removing these entries keeps later requests for these URLs from being served from the
        // memory cache.
        WebLoaderMemoryCache<string>.Remove(MainServer.QueryChildListUrl);
        WebLoaderMemoryCache<string>.Remove(MainServer.ParentDisplayListAllUrl);
        UIAccountSelect comp = GameObject.FindObjectOfType<UIAccountSelect>();
        WebLoaderMemoryCache<string>.Remove(MainServer.QueryChildListUrl);
        comp.SendMessage("OnReceiveRestartNotifty");
    }
}
