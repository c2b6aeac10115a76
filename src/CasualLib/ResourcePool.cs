/*
 * Hands out ResourceDefine objects by id, trying three sources in order: a reusable child of this
 * pool, a copy of a template held by a scene's SceneResource, and a new instance of the asset
 * loaded from Resources under that id. Generate returns the object directly, while the loader
 * overload does the same in a coroutine with an asynchronous load and reports through the loader.
 * Every object handed out has Initial called on it. Recycle parents objects back under the pool,
 * and Update destroys any child flagged IsWillDestroy, so flagged objects are never handed out
 * again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CasualLib.Extension;

namespace CasualLib
{
    /// <summary>
    /// 资源池.物件快取池.FIFO
    /// </summary>
    [RequireComponent(typeof(CanvasGroup))]
    [RequireComponent(typeof(Canvas))]
    public class ResourcePool : Singleton<ResourcePool>
    {
        private Canvas canvas
        {
            get { return cache.Fetch<Canvas>("canvas"); }
        }

        private CanvasGroup group
        {
            get { return cache.Fetch<CanvasGroup>("group"); }
        }

        private List<SceneResource> sceneResources
        {
            get { return SceneSingleton.Finds<SceneResource>(); }
        }

        protected override void OnAwake()
        {
            // Parked objects sit under a world-space canvas that is moved 5000 units along each
            // axis and then hidden.
            canvas.renderMode = RenderMode.WorldSpace;
            this.transform.localPosition = Vector3.one * 5000f;
            group.Hide();
        }

        void Update()
        {
            // Scans all children every frame, so a flagged object is destroyed on the first Update
            // after it is flagged.
            var defines = base.GetComponentsInChildren<ResourceDefine>();
            foreach (var iter in defines)
            {
                if (iter.IsWillDestroy)
                {
                    GameObject.Destroy(iter.gameObject);
                }
            }
        }

        /// <summary>
        /// 生成资源
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="id"></param>
        public static T Generate<T>(string id) where T : ResourceDefine
        {
            var result = default(T);
            result = ResourcePool.instance.Fetch<T>(id);
            if (result == null)
            {
                // Reached only when neither the pool nor any scene holds an object with this id.
                var asset = Resources.Load(id);
                GameObject go = asset != null ? Object.Instantiate(asset) as GameObject : null;
                if (go != null)
                {
                    result = go.GetComponent<T>();
                }
            }

            if (result != null)
            {
                result.Initial();
            }

            return result;
        }

        public static void Generate<T>(ResourceLoader<T> loader) where T : ResourceDefine
        {
            // The coroutine runs on the pool instance, so it stops if that object is disabled or
            // destroyed.
            instance.StartCoroutine(instance.GenerateAsync<T>(loader));
        }

        public static void Recycle(GameObject go)
        {
            // Passing false means the object keeps its local layout relative to the pool rather
            // than its old world placement, and it is then centred on the pool.
            go.transform.SetParent(instance.transform, false);
            go.transform.localPosition = Vector3.zero;
        }

        private T Fetch<T>(string id) where T : ResourceDefine
        {
            var result = default(T);
            //管理器中搜尋
            result = FetchChild<T>(id);
            if (result == null)
            {
                result = FetchScene<T>(id);
            }
            return result;
        }

        private T FetchChild<T>(string id) where T : ResourceDefine
        {
            //在回收站中寻找
            var defines = base.GetComponentsInChildren<T>();
            foreach (T iter in defines)
            {
                if (iter.IsWillDestroy)
                {
                    continue;
                }
                if (iter.Id != id)
                {
                    continue;
                }
                return iter;
            }

            return null;
        }

        private T FetchScene<T>(string id) where T : ResourceDefine
        {
            foreach (var iter in sceneResources)
            {
                var result = iter.Find<T>(id);
                if (result != null)
                {
                    // The scene object is a template, so a copy is returned and the original stays
                    // in its SceneResource.
                    var clone = Object.Instantiate(result) as T;
                    return clone;
                }
            }
            return null;
        }

        IEnumerator GenerateAsync<T>(ResourceLoader<T> loader) where T : ResourceDefine
        {
            var result = default(T);
            result = Fetch<T>(loader.Id);
            if (result == null)
            {
                var request = Resources.LoadAsync(loader.Id);
                yield return request;

                GameObject go = request.asset != null ? Object.Instantiate(request.asset) as GameObject : null;
                if (go != null)
                {
                    result = go.GetComponent<T>();
                }
            }

            if (result != null)
            {
                result.Initial();
                loader.Asset = result;
            }

            // Called even when nothing was found or created, in which case Asset is left unset, so
            // callers always get the notification.
            loader.OnResourceLoaded();
        }
    }
}
