/*
 * Requests a pooled resource by id. The generic Load hands the loader itself to
 * ResourcePool.Generate, and OnResourceLoaded raises OnLoadFinished with this loader so that
 * listeners can read its Id, Asset or Tag.
 */
using System;
using UnityEngine;

namespace CasualLib {
	public abstract class ResourceLoader {
		private string id = string.Empty;
		public string Id { get { return id; } }

		public ResourceLoader(string id) {
			this.id = id;
		}
		public event Action<ResourceLoader> OnLoadFinished;

		public abstract void Load();

		public void OnResourceLoaded() {
			// If nothing has subscribed, the call does nothing.
			if (OnLoadFinished != null) {
				OnLoadFinished(this);
			}
		}
	}

	public class ResourceLoader<TResult> : ResourceLoader 
		where TResult : ResourceDefine {
		public TResult Asset;

		public ResourceLoader(string id) : base(id) {
		}

		public override void Load() {
			ResourcePool.Generate<TResult>(this);
		}
	}

	public class ResourceLoader<TResult,TTag> : ResourceLoader<TResult> 
		where TResult : ResourceDefine
		where TTag : class {

		private TTag tag;
		public TTag Tag { get { return tag; } }

		public ResourceLoader(string id, TTag tag) : base(id) {
			this.tag = tag;
		}
	}
}
