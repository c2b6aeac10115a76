/*
 * The same key wrapper for value types. Two distinct proxies holding equal values compare equal
 * and hash alike, so they find the same dictionary entry.
 */
using System;

namespace CasualLib {
	public class DictionaryStructKeyProxy<T> where T : struct {
		private T idx = default(T);
		public DictionaryStructKeyProxy(T idx) {
			this.idx = idx;
		}
		public override bool Equals(object o) {
			if (!(o is DictionaryStructKeyProxy<T>)) {
				return false;
			}
			DictionaryStructKeyProxy<T> other = (DictionaryStructKeyProxy<T>) o;
			return this == other;
		}
		public override int GetHashCode() {
			int hash = 17;
			hash = hash * 23 + idx.GetHashCode();
			return hash;
		}
		/// <summary>
		/// Two null proxies compare equal and a null never equals a non-null proxy; the wrapped
		/// values are compared only when both proxies exist.
		/// </summary>
		public static bool operator ==(DictionaryStructKeyProxy<T> x, DictionaryStructKeyProxy<T> y) {
			if (ReferenceEquals(x, null)) {
				return ReferenceEquals(y, null);
			}
			if (ReferenceEquals(y, null)) {
				return ReferenceEquals(x, null);
			}
			return x.idx.Equals(y.idx);
		}
		public static bool operator !=(DictionaryStructKeyProxy<T> x, DictionaryStructKeyProxy<T> y) {
			return !(x == y);
		}
	}
}
