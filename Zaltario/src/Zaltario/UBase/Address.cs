/*
 * Network endpoint type built on IPEndPoint that adds ordering, equality and hashing, all derived
 * from the endpoint's ToString text. Two instances are therefore equal exactly when their text
 * forms compare equal. Null counts as smaller than any address, both in CompareTo and in every
 * operator.
 */
using System;
using System.Net;
using PublicELNEZA.Resources;

namespace Zaltario.UBase
{
    public class Address : IPEndPoint, IFormattable, IComparable<Address>, IEquatable<Address>
    {
        public Address(long addr, int port)
            : base(addr, port)
        { }

        public Address(IPAddress addr, int port)
            : base(addr, port)
        { }

        /// <summary>
        /// Address 0, port 0.
        /// </summary>
        public Address()
            : base(0, 0)
        { }

        /// <summary>
        /// Format and provider are ignored.
        /// </summary>
        public string ToString(string format, IFormatProvider formatProvider)
        {
            return ToString();
        }

        public int CompareTo(Address other)
        {
            if ((object)other == null)
                return 1;
            // Ordering uses the culture-sensitive String.CompareTo on the text forms, so it is
            // lexical, not numeric: on the same IP, port 80 sorts after port 443.
            return this.ToString().CompareTo(other.ToString());
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            // A non-Address argument, including a plain IPEndPoint, lands in the
            // InvalidCastException handler and yields false.
            try
            {
                Address uAddrObj = (Address)obj;
                return Equals(uAddrObj);
            }
            catch (InvalidCastException)
            {
                return false;
            }
        }

        public bool Equals(Address other)
        {
            if ((object)this == (object)other)
                return true;
            return CompareTo(other) == 0;
        }

        public override int GetHashCode()
        {
            // Hashing the same text that equality compares keeps equal addresses hashing alike.
            return ToString().GetHashCode();
        }

        /// <summary>
        /// In all six operators null is the smallest value: null == null, null &lt; any non-null,
        /// and for non-null x, x &gt; null because CompareTo returns 1.
        /// </summary>
        public static bool operator ==(Address x, Address y)
        {
            if ((object)x == null) return ((object)y == null);
            return x.CompareTo(y) == 0;
        }
        public static bool operator !=(Address x, Address y)
        {
            if ((object)x == null) return ((object)y != null);
            return x.CompareTo(y) != 0;
        }
        public static bool operator <(Address x, Address y)
        {
            if ((object)x == null) return ((object)y != null);
            return x.CompareTo(y) < 0;
        }
        public static bool operator >(Address x, Address y)
        {
            if ((object)x == null) return false;
            return x.CompareTo(y) > 0;
        }
        public static bool operator <=(Address x, Address y)
        {
            if ((object)x == null) return true;
            return x.CompareTo(y) <= 0;
        }
        public static bool operator >=(Address x, Address y)
        {
            if ((object)x == null) return ((object)y == null);
            return x.CompareTo(y) >= 0;
        }
    }
}
