/*
 * Connects a loader to BackgroundWebLoaderPool. On both success and failure the loader leaves the
 * loading list and its GameObject is destroyed, so a failed load is not retried.
 */
using UnityEngine;

namespace CasualLib
{
    public class BackgroundWebLoaderPoolProxy : IWebLoaderPoolProxy
    {
        public void Attach(WebLoader loader)
        {
            BackgroundWebLoaderPool.Attach(loader);
        }

        public void Ready(WebLoader loader)
        {
            BackgroundWebLoaderPool.AddReady(loader);
        }
        
        public void Finish(WebLoader loader)
        {
            BackgroundWebLoaderPool.RemoveLoading(loader);
            Object.Destroy(loader.gameObject);
        }

        public void Error(WebLoader loader)
        {
            BackgroundWebLoaderPool.RemoveLoading(loader);
            Object.Destroy(loader.gameObject);
        }
    }
}
