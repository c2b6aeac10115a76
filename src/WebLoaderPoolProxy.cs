/*
 * Routes loader lifecycle events to WwwLoaderPool. Attach parents the loader under the pool, and
 * Ready queues it. Finish removes it from loading and destroys its GameObject, and errors are
 * ignored.
 */
using UnityEngine;
using CasualLib;

public class WebLoaderPoolProxy : IWebLoaderPoolProxy
{
    public WebLoaderPoolProxy()
    {
    }

    public void Attach(WebLoader loader)
    {
        WwwLoaderPool.Attach(loader);
    }

    public void Ready(WebLoader loader)
    {
        WwwLoaderPool.AddReady(loader);
    }

    public void Finish(WebLoader loader)
    {
        WwwLoaderPool.RemoveLoading(loader);
        GameObject.Destroy(loader.gameObject);
    }

    public void Error(WebLoader loader)
    {
    }
}
