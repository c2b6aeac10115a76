/*
 * Lets a coroutine hand back a value. Start forwards each yield to Unity until one arrives whose
 * runtime type is exactly T (a subclass does not count), stores it as the result and stops. If the
 * enumerator throws, the exception is kept and Value rethrows it; before either happens, Value
 * reads default(T).
 */
using System;
using System.Collections;

namespace CasualLib {
	public class Coroutine<T> {
		private IEnumerator coroutine;
		private Exception error;
		private T result = default(T);

		public Coroutine(IEnumerator coroutine) {
			this.coroutine = coroutine;
		}

		public T Value {
			get {
				if (error != null) {
					throw error;
				}
				return result;
			}
		}

		public IEnumerator Start() {
			while (true) {
				try {
					if (coroutine.MoveNext() == false) {
						break;
					}
				} catch (Exception e) {
					error = e;
					break;
				}
				var yielded = coroutine.Current;
				if (yielded != null && yielded.GetType() == typeof(T)) {
					result = (T) yielded;
					yield break;
				}
				yield return coroutine.Current;
			}
		}
	}
}
