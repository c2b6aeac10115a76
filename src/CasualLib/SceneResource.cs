/*
 * Holds resource templates that belong to one scene. ResourcePool copies matches out of it by id,
 * and the templates go away with the scene.
 */
using UnityEngine;
using CasualLib.Extension;

namespace CasualLib
{
    /// <summary>
    /// 只存放在场景中的资源请求
    /// 不会加入到池中
    /// 此场景销毁资源即销毁
    /// </summary>
    [RequireComponent(typeof(Canvas))]
    [ExecuteInEditMode]
    [RequireComponent(typeof(CanvasGroup))]
    public class SceneResource : GameBehaviour
    {
        protected CanvasGroup group
        {
            get { return cache.Fetch<CanvasGroup>("group"); }
        }

        private Canvas canvas
        {
            get { return cache.Fetch<Canvas>("canvas"); }
        }

        /// <summary>
        /// 管理器初始化
        /// </summary>
        protected override void OnAwake()
        {
            // Renders on the main camera at a plane distance of 1500 and starts hidden, so the
            // templates are not shown while they wait.
            canvas.renderMode = RenderMode.ScreenSpaceCamera;
            canvas.worldCamera = Camera.main;
            canvas.planeDistance = 1500;
            group.Hide();
        }

        public T Find<T>(string id) where T : ResourceDefine
        {
            // Scans the child components on every call, and the first Id match wins.
            var defines = base.GetComponentsInChildren<T>();
            foreach (var iter in defines)
            {
                if (iter.Id == id)
                {
                    return iter;
                }
            }
            return null;
        }
    }
}
