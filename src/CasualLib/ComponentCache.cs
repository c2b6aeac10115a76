/*
 * Memoizes component lookups under string keys. Each public Fetch variant passes a lookup delegate
 * to one of the two core Fetch overloads, and that delegate runs only when the key has no cached
 * list yet, or (for a single result) its cached component is missing or destroyed, which the new
 * result replaces. Single results are stored as one-element lists so that both kinds share one
 * dictionary, and FatchCaches checks the stored list's type on every read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace CasualLib {
	public class ComponentCache : MonoBehaviour {
		/// <summary>
		/// Keys are chosen by the caller. A key must always be read with the component type it was
		/// first stored with, or FatchCaches throws UnityException.
		/// </summary>
		private Dictionary<string, IList> cacheData = new Dictionary<string, IList>();
		private List<TData> FatchCaches<TData>(string idx) where TData : Component {
			IList cache = null;
			if (cacheData.TryGetValue(idx, out cache)) {
				if (cache is List<TData>) {
					return cache as List<TData>;
				} else {
					throw new UnityException(string.Format("MonoBehaviour Type Not Match : {0}", idx));
				}
			}
			return null;
		}
		private TData FatchCache<TData>(string idx) where TData : Component {
			List<TData> cache = FatchCaches<TData>(idx);
			if (cache == null) {
				return null;
			}
			if (cache.Count != 0) {
				return cache.First();
			}
			return null;
		}
		public TData FetchScene<TData>(string idx) where TData : Component {
			return Fetch<TData>(idx, () => SceneSingleton.Find<TData>());
		}
		public List<TData> FetchScenes<TData>(string idx) where TData : Component {
			return Fetch<TData>(idx, () => SceneSingleton.Finds<TData>());
		}
		public TData FetchSibling<TData>(string idx) where TData : Component {
			return Fetch<TData>(idx, () => transform.parent.GetComponentInChildren<TData>());
		}
		public TData Fetch<TData>(string idx) where TData : Component {
			return Fetch<TData>(idx, () => GetComponent<TData>());
		}
		public TData FetchChild<TData>(string idx) where TData : Component {
			return Fetch<TData>(idx, () => GetComponentInChildren<TData>());
		}
		public TData FetchParent<TData>(string idx) where TData : Component {
			return Fetch<TData>(idx, () => GetComponentInParent<TData>());
		}
		public TData Fetch<TData>(string idx, Func<TData> func) where TData : Component {
			TData cache = FatchCache<TData>(idx);
			if (cache == null) {
				cache = func();
				cacheData[idx] = new List<TData>(new TData[] { cache });
			}
			return cache;
		}
		/// <summary>
		/// The returned list is the cached instance itself, so any change a caller makes to it is
		/// seen by later calls with the same key.
		/// </summary>
		public List<TData> Fetch<TData>(string idx, Func<List<TData>> func) where TData : Component {
			List<TData> cache = FatchCaches<TData>(idx);
			if (cache == null) {
				cache = func();
				cacheData.Add(idx, cache);
			}
			return cache;
		}
	}
}
