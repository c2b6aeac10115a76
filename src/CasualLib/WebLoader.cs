/*
 * Runs one web load per GameObject and reports the result. A loader is created with Create,
 * configured through Setup, then handed to its pool proxy with Ready. The pool calls Load, which
 * runs OnReceiveLoadNotify. A memory cache hit returns at once; otherwise LoadAsync runs with an
 * optional spinner around it. Success caches the result when enabled, raises OnLoadedFinish and
 * calls Finish. Failure raises OnLoadedError, runs attached WebLoaderExceptionHandler components
 * and calls pool.Error. The proxy type TPool decides whether the loader is then destroyed or
 * retried.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LittleIO;

namespace CasualLib
{
    public abstract class WebLoader : GameBehaviour
    {
        protected abstract IWebLoaderPoolProxy pool { get; }

        protected abstract IEnumerator OnReceiveLoadNotify();

        public WebLoaderSetup Setup = new WebLoaderSetup();

        /// <summary>
        /// Called by the pool when this loader's turn comes; the coroutine runs on this component,
        /// so it stops if the object is destroyed or deactivated.
        /// </summary>
        public void Load()
        {
            StartCoroutine(OnReceiveLoadNotify());
        }

        public void Ready()
        {
            pool.Ready(this);
        }

        public void Finish()
        {
            pool.Finish(this);
        }
    }

    public abstract class WebLoader<TDerived, TResult, TPool> : WebLoader
        where TDerived : WebLoader
        where TPool : IWebLoaderPoolProxy, new()
    {
        private IWebLoadingSpinner loadingSpinner;
        /// <summary>
        /// Each loader gets its own proxy instance, but the BackgroundWebLoaderPool proxies all
        /// forward to one shared queue.
        /// </summary>
        private IWebLoaderPoolProxy poolCache = new TPool();

        public event Action<TResult> OnLoadedFinish;
        public event Action<WebLoader, Exception> OnLoadedError;
        protected abstract IEnumerator LoadAsync();

        protected override IWebLoaderPoolProxy pool {
            get { return poolCache; }
        }

        protected override void OnAwake()
        {
            // Attaching on awake moves the new object under the pool; for the background pools
            // that is under the singleton root, which survives scene loads.
            pool.Attach(this);
        }

        public static TDerived Create()
        {
            var target = new GameObject(typeof(TDerived).Name);
            return target.AddComponent<TDerived>();
        }

        public static TDerived CreateForAssetBundle()
        {
            var request = WebLoader<TDerived, TResult, TPool>.Create();
            request.Setup.Chnnel = WwwLoaderChnnel.Asset;
            return request;
        }

        public T AddExceptionHandler<T>() where T : WebLoaderExceptionHandler
        {
            // Handlers are plain components on the loader's object, found later by
            // HandleLoadedError with GetComponents.
            return gameObject.AddComponent<T>();
        }

        public WebLoaderExceptionHandler AddExceptionHandler(Type type)
        {
            return gameObject.AddComponent(type) as WebLoaderExceptionHandler;
        }

        public void SetLoadingSpinner(IWebLoadingSpinner spinner)
        {
            loadingSpinner = spinner;
        }

        void HandleLoadedFinish(TResult result)
        {
            try
            {
                if (OnLoadedFinish != null)
                {
                    OnLoadedFinish(result);
                }
            }
            catch (Exception e)
            {
                //デリゲート先でエラーが起きてもFinish()はする
                Debug.LogException(e);
            }
            Finish();
        }

        void HandleLoadedError(Exception error)
        {
            // Order on failure: log, OnLoadedError, each handler, then pool.Error, which may
            // destroy the loader or queue it again.
            Debug.LogException(error);
            if (OnLoadedError != null)
            {
                OnLoadedError(this, error);
            }
            var handlers = GetComponents<WebLoaderExceptionHandler>();
            foreach (var handler in handlers)
            {
                handler.Execuate(this, error);
            }
            pool.Error(this);
        }

        protected override IEnumerator OnReceiveLoadNotify()
        {
            // A cache hit skips the spinner and the network but still goes through
            // HandleLoadedFinish, so Finish is called.
            if (Setup.IsUsedMemoryCache && WebLoaderMemoryCache<TResult>.IsHas(Setup.Url))
            {
                HandleLoadedFinish(WebLoaderMemoryCache<TResult>.Get(Setup.Url));
                yield break;
            }

            //ローディングスピナー
            if (loadingSpinner != null)
            {
                loadingSpinner.Show();
            }

            //本処理
            var roution = new Coroutine<TResult>(LoadAsync());
            // LoadAsync runs inside the Coroutine<TResult> wrapper, and its outcome is read
            // through Value below.
            yield return CoroutineManager.StartCoroutine<TResult>(roution);

            //ローディングスピナー
            if (loadingSpinner != null)
            {
                loadingSpinner.Hide();
            }

            //結果処理
            Exception error = null;
            TResult result = default(TResult);
            try
            {
                // Any exception raised while reading Value is treated as the load failure.
                result = roution.Value;
            }
            catch (Exception e)
            {
                error = e;
            }

            //後始末
            if (error != null)
            {
                HandleLoadedError(error);
                yield break;
            }

            //MemoryCacheに登録
            if (Setup.IsUsedMemoryCache)
            {
                // Only successful results are cached, keyed by the full Url including its query
                // string.
                WebLoaderMemoryCache<TResult>.Set(Setup.Url, result);
            }

            HandleLoadedFinish(result);
        }
    }
}
