/*
 * Wraps a reference as a dictionary key whose equality and hash come from the wrapped object's own
 * Equals and GetHashCode, not from the proxy's identity.
 */
using System;

namespace CasualLib {
	public class DictionaryClassKeyProxy<T> where T : class {
		private T idx;
		public DictionaryClassKeyProxy(T idx) {
			this.idx = idx;
		}
		public override bool Equals(object o) {
			if (!(o is DictionaryClassKeyProxy<T>)) {
				return false;
			}
			DictionaryClassKeyProxy<T> other = (DictionaryClassKeyProxy<T>) o;
			return this == other;
		}
		public override int GetHashCode() {
			int hash = 17;
			// A wrapped hash of 5 gives 17*23+5 = 396. In the default unchecked context the sum
			// wraps on overflow instead of throwing.
			hash = hash * 23 + idx.GetHashCode();
			return hash;
		}
		public static bool operator ==(DictionaryClassKeyProxy<T> x, DictionaryClassKeyProxy<T> y) {
			if (ReferenceEquals(x, null)) {
				return ReferenceEquals(y, null);
			}
			if (ReferenceEquals(y, null)) {
				return ReferenceEquals(x, null);
			}
			return x.idx.Equals(y.idx);
		}
		public static bool operator !=(DictionaryClassKeyProxy<T> x, DictionaryClassKeyProxy<T> y) {
			return !(x == y);
		}
	}
}
