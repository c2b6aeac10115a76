/*
 * Gives each derived type one shared component living under the singleton root. The first access
 * searches the root and its children. If none is found, it creates a child object named after the
 * type and adds the component. The cache is cleared when that component is destroyed, so the next
 * access finds or recreates it.
 */
using UnityEngine;

namespace CasualLib
{
    public class Singleton<TDerived> : Singleton where TDerived : Singleton<TDerived>
    {
        private static TDerived instanceCache;
        protected static TDerived instance
        {
            get
            {
                if (instanceCache == null)
                {
                    instanceCache = root.GetComponentInChildren<TDerived>();
                    if (instanceCache == null)
                    {
                        var target = new GameObject(typeof(TDerived).Name);
                        target.transform.SetParent(Singleton.root.transform, false);
                        instanceCache = target.AddComponent<TDerived>();
                    }
                }
                return instanceCache;
            }
        }

        void OnDestroy()
        {
            instanceCache = null;
        }
    }
}
