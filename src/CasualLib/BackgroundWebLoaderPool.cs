/*
 * Runs queued web loaders one at a time in the background. Proxies queue loaders with AddReady.
 * Each frame, Update starts the next one, but only while the device has some network reachability
 * and nothing is already loading. The proxy's RemoveLoading call on finish or error then unblocks
 * the queue. Attach parents each loader under the pool's singleton object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace CasualLib
{
    public class BackgroundWebLoaderPool : Singleton<BackgroundWebLoaderPool>
    {
        /// <summary>
        /// First-in, first-out list of loaders waiting to start; a loader enqueued twice is loaded
        /// twice.
        /// </summary>
        private Queue<WebLoader> ready = new Queue<WebLoader>();
        private List<WebLoader> loading = new List<WebLoader>();

        public static void Attach(WebLoader loader)
        {
            loader.transform.SetParent(instance.transform, false);
        }

        public static void AddReady(WebLoader loader)
        {
            instance.ready.Enqueue(loader);
        }

        public static void AddLoading(WebLoader loader)
        {
            instance.loading.Add(loader);
        }

        public static void RemoveLoading(WebLoader loader)
        {
            instance.loading.Remove(loader);
        }

        bool IsInConnected()
        {
            return Application.internetReachability != NetworkReachability.NotReachable;
        }

        void Update()
        {
            if (!IsInConnected()) { return; }

            // A running load blocks the queue until a proxy's RemoveLoading empties this list.
            if (loading.Count != 0) { return; }
            if (ready.Count == 0) { return; }

            var loader = ready.Dequeue();
            loading.Add(loader);
            loader.Load();
        }
    }
}
