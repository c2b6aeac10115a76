/*
 * Immutable pair and four-value holders with value equality: two instances are equal when each
 * slot compares equal under EqualityComparer<T>.Default. The hash code mixes every slot, so equal
 * tuples hash alike and can serve as dictionary keys. Unpack hands all slots to a delegate in
 * order.
 */
using System;
using System.Collections.Generic;

namespace Wellalia
{
    /// <summary>
    /// Tuple 2
    /// </summary>
    public sealed class Tuple<T1, T2>
    {
        public T1 Item1 { get { return item1; } }
        public T2 Item2 { get { return item2; } }
        
        /// <summary>
        /// Readonly, so a tuple never changes after construction and its hash code stays stable
        /// while it sits in a hash set or dictionary.
        /// </summary>
        private readonly T1 item1;
        private readonly T2 item2;
        
        public Tuple(T1 item1, T2 item2)
        {
            this.item1 = item1;
            this.item2 = item2;
        }
        
        public override string ToString()
        {
            return string.Format("Tuple({0}, {1})", Item1, Item2);
        }
        
        public override int GetHashCode()
        {
            unchecked
            {
                // Seed 17, then multiply by 23 and add each slot's hash, where a null slot adds 0.
                // With slot hashes 1 and 2: 17*23+1 = 392, then 392*23+2 = 9018. The unchecked
                // block lets the products wrap past int range rather than throw, even when
                // overflow checking is on for the build.
                int hash = 17;
                hash = hash * 23 + ((item1 == null) ? 0 : item1.GetHashCode());
                hash = hash * 23 + ((item2 == null) ? 0 : item2.GetHashCode());
                return hash;
            }
        }
        
        public override bool Equals(object o)
        {
            // Any object that is not a Tuple<T1, T2>, including null, gives false; the rest defers
            // to the == operator.
            if (!(o is Tuple<T1, T2>)) return false;
            Tuple<T1, T2> t = (Tuple<T1, T2>)o;
            return this == t;
        }

        public bool Equals(Tuple<T1, T2> other)
        {
            return this == other;
        }

        public void Unpack(Action<T1, T2> unpackerDelegate)
        {
            unpackerDelegate(Item1, Item2);
        }
        
        public static bool operator ==(Tuple<T1, T2> a, Tuple<T1, T2> b)
        {
            // Two null references are equal, and a null against a non-null one is not.
            // ReferenceEquals is used so these checks never call back into this operator.
            if (object.ReferenceEquals(a, null)) return object.ReferenceEquals(b, null);
            if (object.ReferenceEquals(b, null)) return false;
            // A null slot on the left against a non-null one on the right ends early with false.
            // Every other case falls through to the default comparers, which also treat two nulls
            // as equal.
            if (a.item1 == null && b.item1 != null) return false;
            if (a.item2 == null && b.item2 != null) return false;
            return EqualityComparer<T1>.Default.Equals(a.item1, b.item1)
                && EqualityComparer<T2>.Default.Equals(a.item2, b.item2);
        }
        
        public static bool operator !=(Tuple<T1, T2> a, Tuple<T1, T2> b)
        {
            return !(a == b);
        }
    }
    
    /// <summary>
    /// Tuple 4
    /// </summary>
    public sealed class Tuple<T1, T2, T3, T4>
    {
        public T1 Item1 { get { return item1; } }
        public T2 Item2 { get { return item2; } }
        public T3 Item3 { get { return item3; } }
        public T4 Item4 { get { return item4; } }
        
        private readonly T1 item1;
        private readonly T2 item2;
        private readonly T3 item3;
        private readonly T4 item4;
        
        public Tuple(T1 item1, T2 item2, T3 item3, T4 item4)
        {
            this.item1 = item1;
            this.item2 = item2;
            this.item3 = item3;
            this.item4 = item4;
        }
        
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 17;
                hash = hash * 23 + ((item1 == null) ? 0 : item1.GetHashCode());
                hash = hash * 23 + ((item2 == null) ? 0 : item2.GetHashCode());
                hash = hash * 23 + ((item3 == null) ? 0 : item3.GetHashCode());
                hash = hash * 23 + ((item4 == null) ? 0 : item4.GetHashCode());
                return hash;
            }
        }
        
        public override bool Equals(object o)
        {
            // This demands the exact runtime type, where the pair uses a type test; because the
            // class is sealed the outcome is the same, and null gives false.
            if (o == null || o.GetType() != typeof(Tuple<T1, T2, T3, T4>)) return false;
            Tuple<T1, T2, T3, T4> t = (Tuple<T1, T2, T3, T4>)o;
            return this == t;
        }

        public void Unpack(Action<T1, T2, T3, T4> unpackerDelegate)
        {
            unpackerDelegate(Item1, Item2, Item3, Item4);
        }
        
        public static bool operator ==(Tuple<T1, T2, T3, T4> a, Tuple<T1, T2, T3, T4> b)
        {
            if (object.ReferenceEquals(a, null)) return object.ReferenceEquals(b, null);
            if (object.ReferenceEquals(b, null)) return false;
            if (a.item1 == null && b.item1 != null) return false;
            if (a.item2 == null && b.item2 != null) return false;
            if (a.item3 == null && b.item3 != null) return false;
            if (a.item4 == null && b.item4 != null) return false;
            return EqualityComparer<T1>.Default.Equals(a.item1, b.item1)
                && EqualityComparer<T2>.Default.Equals(a.item2, b.item2)
                && EqualityComparer<T3>.Default.Equals(a.item3, b.item3)
                && EqualityComparer<T4>.Default.Equals(a.item4, b.item4);
        }
        
        public static bool operator !=(Tuple<T1, T2, T3, T4> a, Tuple<T1, T2, T3, T4> b)
        {
            return !(a == b);
        }
    }
}
