/*
 * A text loader using YwWwwCreator and the auto-retry background pool proxy.
 * UnreadMessageCountLoader returns a prepared loader that posts the user id to the unread-count
 * URL. It is returned without calling Load.
 */
using UnityEngine;
using CasualLib;

public class WwwTextBackgroindLoader : WwwLoader<WwwTextBackgroindLoader, string, YwWwwCreator, AutoRetryBackgroundWebLoaderPoolProxy>
{
    public WwwTextBackgroindLoader()
    {
    }

    protected override string Fetch(WWW request)
    {
        return request.text;
    }

    public static WwwTextBackgroindLoader UnreadMessageCountLoader()
    {
        WwwTextBackgroindLoader loader = WwwTextBackgroindLoader.Create();
        loader.Setup.BaseUrl = MainServer.UnreadMessageCountUrl;
        loader.Setup.Post.Add("memberid", PlayerPropertiy.UserId);
        return loader;
    }
}
