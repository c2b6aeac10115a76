/*
 * Non-generic base for singletons that finds or creates one shared root object holding a
 * SingletonRoot component and caches it in a static field. Unity's null check on a destroyed
 * object makes the getter look the root up again.
 */
using UnityEngine;

namespace CasualLib
{
    [ExecuteInEditMode]
    public class Singleton : GameBehaviour
    {
        private static GameObject rootCache = null;
        protected static GameObject root
        {
            get
            {
                if (rootCache == null)
                {
                    var root = FindObjectOfType<SingletonRoot>();
                    if (root == null)
                    {
                        rootCache = new GameObject("SingletonRoot", typeof(SingletonRoot));
                    }
                    else
                    {
                        rootCache = root.gameObject;
                    }
                }
                return rootCache;
            }
        }
    }
}
