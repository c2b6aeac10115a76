/*
 * Caches scene components by type so that repeated lookups skip scanning the scene. Find returns
 * the first cached component of a type, or searches the scene for one and caches all of that type.
 * Finds does the same for all components of a type. The cache is keyed by the type's Name (a
 * same-named type's list is replaced) and cleared when a new level loads, so lookups after a scene
 * change find the new scene's objects.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

namespace CasualLib
{
    /// <summary>
    /// 关卡重启会自动抓取新的实例
    /// 僅限於SceneContent裡使用 作為單場景引用
    /// </summary>
    public class SceneSingleton : Singleton<SceneSingleton>
    {
        private Dictionary<string, IList> container = new Dictionary<string, IList>();

        private List<T> FindCaches<T>() where T : Component
        {
            IList cache = null;
            // A list stored under this name for a different type is treated as a miss.
            if (this.container.TryGetValue(typeof(T).Name, out cache) && cache is List<T>)
            {
                return cache as List<T>;
            }

            return null;
        }

        private T FindCache<T>() where T : Component
        {
            var cache = this.FindCaches<T>();
            if (cache == null)
            {
                return default(T);
            }
            if (cache.Count != 0)
            {
                return cache.First();
            }

            return default(T);
        }

        private T FindScene<T>() where T : Component
        {
            var out_put = GameObject.FindObjectOfType<T>();
            if (out_put == null)
            {
                return default(T);
            }
            // Nothing is cached when the search fails, so a later call searches again. What is
            // cached is every component of the type, as Finds caches it, so a later Finds gets them all.
            this.container[typeof(T).Name] = new List<T>(GameObject.FindObjectsOfType<T>());
            return out_put;
        }

        private List<T> FindScenes<T>() where T : Component
        {
            // An empty result is cached as well, so Finds does not search for this type again until
            // the next level load (Find does, and caches what it finds).
            var out_put = new List<T>(GameObject.FindObjectsOfType<T>());
            this.container[typeof(T).Name] = out_put;
            return out_put;
        }

        public static T Find<T>() where T : Component
        {
            var result = SceneSingleton.instance.FindCache<T>();
            if (result == null)
            {
                result = SceneSingleton.instance.FindScene<T>();
            }
            return result;
        }

        public static List<T> Finds<T>() where T : Component
        {
            var result = SceneSingleton.instance.FindCaches<T>();
            if (result == null)
            {
                result = SceneSingleton.instance.FindScenes<T>();
            }
            return result;
        }

        private void OnLevelWasLoaded()
        {
            this.container.Clear();
        }
    }
}
