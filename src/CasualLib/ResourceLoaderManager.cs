/*
 * Runs a queue of resource loaders one at a time. Load starts the loader at the head of the queue.
 * Each loader's finish notification, wired up in Prepare, reports the loaded item and calls Load
 * again for the next one. When the queue is empty, OnFinishLoaded fires and the manager leaves a
 * static set that keeps every unfinished manager referenced.
 */
using System;
using System.Collections.Generic;

namespace CasualLib
{
    /// <summary>
    /// 统一管理多个载入.任务载入
    /// </summary>
    public abstract class ResourceLoaderManager
    {
        private Queue<ResourceLoader> loaders = new Queue<ResourceLoader>();

        public ResourceLoaderManager()
        {
            managers.Add(this);
        }

        public event Action OnFinishLoaded;

        protected void AddQueue(ResourceLoader loader)
        {
            this.loaders.Enqueue(loader);
        }

        public void Load()
        {
            if (this.loaders.Count != 0)
            {
                // The chain moves on only when this loader raises OnLoadFinished, and calling Load
                // with nothing prepared fires OnFinishLoaded at once.
                this.loaders.Dequeue().Load();
            }
            else
            {
                if (this.OnFinishLoaded != null)
                {
                    this.OnFinishLoaded();
                }

                managers.Remove(this);
            }
        }

        private static HashSet<ResourceLoaderManager> managers = new HashSet<ResourceLoaderManager>();

        protected abstract void OnResourceLoadFinished(ResourceLoader loader);
    }

    public class ResourceLoaderManager<TLoader> : ResourceLoaderManager where TLoader : ResourceLoader
    {
        public event Action<TLoader> OnResourceLoaded;

        public void Prepare(TLoader loader)
        {
            loader.OnLoadFinished += (obj) => { OnResourceLoadFinished(obj); };
            AddQueue(loader);
        }

        protected override void OnResourceLoadFinished(ResourceLoader loader)
        {
            if (this.OnResourceLoaded != null)
            {
                this.OnResourceLoaded(loader as TLoader);
            }
            Load();
        }
    }
}
