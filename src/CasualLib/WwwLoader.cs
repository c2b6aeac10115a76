using LittleIO;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace CasualLib
{
    public abstract class WwwLoader<TDerived, TResult, TWwwCreator, TPool> : WebLoader<TDerived, TResult, TPool> 
        where TDerived : WwwLoader<TDerived, TResult, TWwwCreator, TPool> 
        where TWwwCreator : WwwCreator, new()
        where TPool : IWebLoaderPoolProxy, new()
    {
        public event Action<float> OnProgressChanged;
        private TWwwCreator wwwCreator = new TWwwCreator();
        private WWW request;
        private bool isTimeOut = false;
        private float progressHaltTimeSecond = 0f;
        private float progress = 0f;

        void Update()
        {
            if (request == null) { return; }

            // Example: progress stuck at 0.4 adds each frame's deltaTime, while any change resets
            // the count and raises OnProgressChanged. Only 60 seconds in a row without movement
            // trips the timeout.
            if (Mathf.Approximately(progress, request.progress))
            {
                progressHaltTimeSecond += Time.deltaTime;
                if (progressHaltTimeSecond >= 60f)//60秒動かなければタイムアウトにする
                {
                    isTimeOut = true;
                }
            }
            else
            {
                progressHaltTimeSecond = 0f;
                progress = request.progress;
                if (OnProgressChanged != null)
                {
                    OnProgressChanged(progress);
                }
            }
        }

        protected override IEnumerator LoadAsync()
        {
            // Checked before any request exists, so an offline start fails at once instead of
            // waiting out the timeout.
            if (!NetworkDetector.IsInConnected())
            {
                throw new Exception("No Network Connected");
            }

            request = wwwCreator.Create(Setup);
            // Both timeout values are reset per request, since a retried loader reuses this
            // object.
            isTimeOut = false;
            progressHaltTimeSecond = 0f;
            while (!request.isDone)
            {
                if (isTimeOut)
                {
                    var message = string.Format("Connection Time Out : {0}", request.url);
                    // The request is disposed and cleared so Update stops tracking it.
                    request.Dispose();
                    request = null;
                    throw new Exception(message);
                }
                yield return null;
            }

            if (request.error != null)
            {
                var message = string.Format("{0} : {1}", request.error, request.url);
                request.Dispose();
                request = null;
                throw new Exception(message);
            }

            // Fetch's result is yielded as the final value of this enumerator for the
            // Coroutine<TResult> wrapper in WebLoader.
            yield return Fetch(request);
        }

        protected abstract TResult Fetch(WWW request);
    }
}
