using System;

namespace Zaltario.UBase
{
	/*F:0:
	 *
	 * [[text: Symbols]]
	 *
	 * "#references#target::Symbol::Symbol(String) #label::stringctor":
	 * "#references#target::Symbol::Name #label::attrname":
	 *
	 * <p>UBase symbols provide a way to work with strings that are guaranteed to be equal if their string implementation is equal.
	 * Unlike common string implementations symbols provide a way to access their string implementation via the ''Name'' attribute.
	 *</p>
	 *
	 *
	 *
	 * F:!*/
	public struct Symbol : IFormattable, IComparable<Symbol>, IEquatable<Symbol>
	{
		internal int tag;
		internal string impl;
		public Symbol(string str)
		{
			// Equal strings always receive the same tag, so comparisons and hashes only use the
			// tag.
			Internalise(str, out impl, out tag);
		}
		/*F:1:
		 * <p>
		 * Returns or sets the string representation of this ''Symbol'' instance.
		 * </p>
		 *
		 * Remarks:
		 * : Setting the string representation of this ''Symbol'' instance using ''Name''
		 *   always returns a well formed ''Symbol'' instance.
		 *
		 F:!*/
		public string Name
		{
			get {
				GuaranteeInitialised();
				// Returns a copy so callers never hold the interned string instance.
				return new string(impl.ToCharArray());
			}
			set {
				Internalise(value, out this.impl, out tag);
			}
		}
		/*F:!*/
		/*F:5:
		 * <p>
		 * Returns the string representation of this Symbol
		 * </p>
		F:!*/
		public string ToString(string format, IFormatProvider formatProvider)
		{
			GuaranteeInitialised();
			return this.impl.ToString(formatProvider);
		}
		/*F:!*/
		/*F:9:
		 * <p>
		 * Returns the string representation of this Symbol.
		 * </p>
		F:!*/
		public override string ToString()
		{
			GuaranteeInitialised();
			return new string(impl.ToCharArray());
		}
		/*F:!*/
		/*F:11:
		 * <p>
		 * Returns True if this Symbol is the nil-Symbol
		 * </p>
		F:!*/
		public bool IsNil
		{
			get {
				GuaranteeInitialised();
				// Tag 1 is reserved for the nil symbol, tag 0 marks an uninitialised default
				// value, and real names start at 2.
				return tag == 1;
			}
		}
		/*F:!*/
		/*F:13:
		 * <p>
		 * Returns the i-th character of the this ''Symbol'' instance.
		 * </p>
		F:!*/
		public char this[int i]
		{
			get {
				GuaranteeInitialised();
				return this.impl[i];
			}
		}
		/*F:!*/
		/*F:15:
		 * <p>
		 * Returns the length of the string representation of this Symbol
		 * </p>
		F:!*/
		public int Length
		{
			get {
				GuaranteeInitialised();
				return impl.Length;
			}
		}
		/*F:!*/
		/*F:17:
		 * <p>
		 * Implements the equality check defined in interface IEquatable.
		 * </p>
		 *
		 *F:!*/
		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;
			try
			{
				Symbol v = (Symbol)obj;
				return Equals(v);
			}
			catch (InvalidCastException)
			{
				return false;
			}
		}
		/*F:19:
		 * <p>
		 * Implements the equality check defined in interface IEquatable.
		 * </p>
		 *
		 *F:!*/
		public bool Equals(Symbol x)
		{
			return this.CompareTo(x) == 0;
		}
		/*F:!*/

		private static IMarshaller<Symbol> Marshaller = default(TalreLio.Zaltario.UBase.Symbol);
		/*F:21:
		 * <p>
		 * Defines the generic hash method for ''Symbol'' instances that overrides ''HashCode()'' in ''Object''.
		 * </p>
		 *
		F:!*/
		public override int GetHashCode()
		{
			GuaranteeInitialised();
			// Tags are unique per name within a process, so they are not stable between runs and
			// are not sent on the wire as-is.
			return tag;
		}
		/*F:!*/
		/*F:26:
		 * <p>
		 * Defines the ordering of ''Symbol'' instances by their internal tag.
		 * </p>
		 *
		 *F:!*/
		public int CompareTo(Symbol other)
		{
			this.GuaranteeInitialised();
			other.GuaranteeInitialised();
			// Ordering follows interning order, not alphabetical order.
			if (this.tag < other.tag)
			{
				return -1;
			}
			else if (this.tag > other.tag)
			{
				return 1;
			}
			return 0;
		}
		/*F:!*/
		/*F:28: #label::opeq
		 * <p> Equality relation.
		 * </p>
		 *
		 *F:!*/
		public static bool operator ==(Symbol x, Symbol y)
		{
			return x.CompareTo(y) == 0;
		}
		/*F:!*/
		/*F:30:
		 *
		 * <p> Non-Equality relation.
		 * </p>
		 *
		 *F:!*/
		public static bool operator !=(Symbol x, Symbol y)
		{
			return x.CompareTo(y) != 0;
		}

		/*F:33:
		 * <p> Less relation.
		 * </p>
		 *
		 *F:!*/
		public static bool operator <(Symbol x, Symbol y)
		{
			return x.CompareTo(y) < 0;
		}
		/*F:36:
		 * <p> Greater relation.
		 * </p>
		 *
		 *F:!*/
		public static bool operator >(Symbol x, Symbol y)
		{
			return x.CompareTo(y) > 0;
		}
		/*F:39:
		 * <p> Less equal relation.
		 * </p>
		 *
		 *F:!*/
		public static bool operator <=(Symbol x, Symbol y)
		{
			return x.CompareTo(y) <= 0;
		}
		/*F:42:
		 * <p> Greater equal relation.
		 * </p>
		 *
		 * F:!*/
		public static bool operator >=(Symbol x, Symbol y)
		{
			return x.CompareTo(y) >= 0;
		}
		/*F:45:
		 * <p>
		 * Defines reader method for alternative marshalling.
		 * </p>
		 *
		 * Return value:
		 * : ''Symbol'' instance
		 *
		 *F:!*/
		public static Symbol Read(System.IO.BinaryReader reader)
		{
			return Marshaller.Unmarshall(reader);
		}
		/*F:47:
		 * <p>
		 * Defines writer method for alternative marshalling.
		 * </p>
		 * Return value:
		 * : void
		 *
		 *F:!*/
		public void Write(System.IO.BinaryWriter writer)
		{
			GuaranteeInitialised();
			Marshaller.Marshall(writer, ref this);
		}
		/*F:!*/
		internal static void Internalise(string value, out string impl, out int tag)
		{
			// The empty string is never put in the table and always maps to the nil tag 1.
			if (value == "")
			{
				impl = nil_string;
				tag = 1;
				return;
			}
			// The table is shared across threads; the lock keeps lookup and insertion atomic so
			// one name cannot get two tags.
			lock (symbol_table)
			{
				Iterator<System.Collections.Generic.KeyValuePair<string, int>> it = symbol_table.Find(value);
				if (it.Eq(symbol_table.End))
				{
					// Count + 2 skips the reserved tags 0 and 1, so the first inserted name gets
					// tag 2.
					tag = symbol_table.Count() + 2;
					impl = value;
					symbol_table.Insert(new System.Collections.Generic.KeyValuePair<string, int>(value, tag));
				}
				else
				{
					System.Collections.Generic.KeyValuePair<string, int> kv = it.Value;
					impl = kv.Key;
					tag = kv.Value;
				}
			}
		}

		private void GuaranteeInitialised()
		{
			// default(Symbol) has tag 0 and is lazily turned into nil on first use.
			if (tag == 0)
			{
				Internalise("", out impl, out tag);
			}
		}
		// Ordinal, so that only identical names share a tag.
		private static Map<string, int> symbol_table = new Map<string, int>(StringComparer.Ordinal);

		private static string nil_string = "";
	}
}
