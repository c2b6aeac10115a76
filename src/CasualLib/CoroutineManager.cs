/*
 * Static front for coroutines run on the shared instance. The wait helpers run the callback once,
 * after one frame or after the given seconds, and StartCoroutine drives a Coroutine<T> so its
 * Value is set when the returned handle finishes.
 */
using System;
using System.Collections;
using UnityEngine;

namespace CasualLib {
	public class CoroutineManager : Singleton<CoroutineManager> {
		public static Coroutine StartCoroutine<T>(Coroutine<T> c) {
			return instance.StartCoroutine(c.Start());
		}

		public static void WaitForSeconds(float second, Action next) {
			instance.StartCoroutine(instance.WaitingSeconds(second, next));
		}

		public static void WaitForOneFrame(Action next) {
			instance.StartCoroutine(instance.WaitingOneFrame(next));
		}

		private IEnumerator WaitingOneFrame(Action next) {
			yield return null;
			next();
		}
		private IEnumerator WaitingSeconds(float second, Action next) {
			// The name is fully qualified because otherwise this class's own static WaitForSeconds
			// would be chosen.
			yield return new UnityEngine.WaitForSeconds(second);
			next();
		}
	}
}
