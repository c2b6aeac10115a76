/*
 * Base for pooled objects: Initial and Recycle each call an overridable hook. Recycle marks the
 * object as going away before OnRecycle runs, so the hook already sees IsWillDestroy as true, and
 * only then hands the GameObject to ResourcePool.
 */
using UnityEngine;

namespace CasualLib {
	public abstract class ResourceDefine : GameBehaviour {
		private bool isWillDestroyCache = false;
		public bool IsWillDestroy { get { return isWillDestroyCache; } }
		public abstract string Id { get; }

		public void Initial()
		{
			OnInitial();
		}

		protected virtual void OnInitial()
		{
		}

		public void Recycle() {
			isWillDestroyCache = true;
			OnRecycle();
			ResourcePool.Recycle(gameObject);
		}
		protected virtual void OnRecycle() {
		}
	}
}
