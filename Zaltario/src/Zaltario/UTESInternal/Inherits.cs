/*
 * Inherits is a descendant-ancestor pair of Symbols, ordered first by descendant and then by
 * ancestor. Equality and every comparison operator go through CompareTo, which lets the pair sit
 * in the SortedSet passed to assert_inheritance.
 */
namespace Zaltario.UTESInternal {
    using System;

    using Zaltario.UBase;

    public struct Inherits : IComparable<Inherits>, IEquatable<Inherits> {
        public Symbol descendant_;
        public Symbol ancestor_;

        public static bool operator ==(Inherits x, Inherits y) {
            return x.CompareTo(y) == 0;
        }

        public static bool operator !=(Inherits x, Inherits y) {
            return x.CompareTo(y) != 0;
        }

        public static bool operator <(Inherits x, Inherits y) {
            return x.CompareTo(y) <  0;
        }

        public static bool operator >(Inherits x, Inherits y) {
            return x.CompareTo(y) >  0;
        }

        public Inherits(Symbol descendant_, Symbol ancestor_) {
            this.descendant_ = descendant_;
            this.ancestor_ = ancestor_;
        }

        /// <summary>
        /// Unboxing an object that is not an Inherits throws InvalidCastException, which is turned
        /// into false.
        /// </summary>
        public override bool Equals(object obj) {
            if (obj == null) {
                return false;
            }
            try {
                Inherits r = (Inherits) obj;
                return Equals(r);
            }
            catch (InvalidCastException) {
                return false;
            }
        }

        /// <summary>
        /// Multiplies the two Symbol hashes, so equal pairs hash alike. A pair and its reverse also
        /// hash alike, because the product does not depend on order.
        /// </summary>
        public override int GetHashCode() {
            return 1 * this.descendant_.GetHashCode() *
                       this.ancestor_.GetHashCode();
        }

        /// <summary>
        /// Example: comparing (B, A) with (B, C), the descendants are equal, so the ancestors
        /// decide, giving -1 when A &lt; C.
        /// </summary>
        public int CompareTo(Inherits other) {
            if (this.descendant_ != other.descendant_) {
                if (this.descendant_ < other.descendant_) {
                    return -1;
                }
                return 1;
            }
            if (this.ancestor_ != other.ancestor_) {
                if (this.ancestor_ < other.ancestor_) {
                    return -1;
                }
                return 1;
            }
            return 0;
        }

        public bool Equals(Inherits other) {
            return CompareTo(other) == 0;
        }
    }
}
