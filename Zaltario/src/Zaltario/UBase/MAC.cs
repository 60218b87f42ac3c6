using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
namespace Zaltario.UBase
{
	/*F:0:
	 * <p>
	 * MAC adress conversion class to convert MAC instances to and from a string representation.
	 * Mainly used by the ZaltarioSensorGateway application to apply the correct formatting to
	 * settings.
	 * </p>
	 F:!*/
	public class MACConverter : TypeConverter
	{

		/*F:1:
		 * refer::ifrom<br>
		 * <p>
		 * Determines if the given source type (in this converter is expected to be <i>System.String</i>)
		 * can be converted to a class instance.
		 * </p>
		 *
		 * Return value:
		 * : true if conversion is possible
		 F:!*/
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			if (sourceType.Equals(typeof(string)))
			{
				return true;
			}
			return base.CanConvertFrom(context, sourceType);
		}
		/*F:!*/
		/*F:3:
		 * refer::cfrom<br>
		 * Creates an instance of the intended type from a string representation.
		 * Value is expected to be of Type string.<br>
		 * F:!*/
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if (value is string)
			{
				return new MAC((string)value);
			}
			return base.ConvertFrom(context, culture, value);
		}
		/*F:!*/
		/*F:5:
 * refer::ito<br>
 * <p>Determines whether conversion to the specified destination type (in this
 * converter expected to be <i>System.String</i>) is possible.
 * Returns true if this converter may convert to the specified destination Type.<br>
 F:!*/
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType.Equals(typeof(string)))
			{
				return true;
			}
			return base.CanConvertTo(context, destinationType);
		}
		/*F:!*/
		/*F:7:
		 * refer::cto<br>
		 * Converts the instance to its string representation.<br>
		 * F:!*/
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType.Equals(typeof(string)))
			{
				return value.ToString();
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
		/*F:!*/

		/*F:9:
		 * Returns that instances of this class provide properties.
		 * Return value: true if this instance provides properties.
		 F:!*/
		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return true;
		}
		/*F:!*/

		/*F:11:
		 * Fetches the expected properties of the converter type.
		 * Intended to be used with a <i>PropertyGrid</i>.
		 *
		 * Return value:
		 * : property collection of the converters target type instance.
		 F:!*/
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
		{
			return TypeDescriptor.GetProperties(value);
		}
		/*F:!*/

	}
	/*F:20:
	 * <p>A 48-bit MAC address. Equivalent to EUI-48.</p>
	F:!*/
	[TypeConverter(typeof(MACConverter))]
	public class MAC : IFormattable, IComparable<MAC>, IEquatable<MAC>
	{

		private byte[] address;
		/*F:21:
		 * <p>Returns or sets the ''MAC'' address as array of bytes.</p>
		 *
		 F:!*/
		public byte[] Address
		{
			get
			{
				return address;
			}
			set
			{
				address = value;
			}
		}
		/*F:!*/
		public static MAC Nil = new MAC();
		/*F:23:
		 * <p>Gets the byte at the specified index.</p>
		 F:!*/
		public byte this[int index]
		{
			get
			{
				return address[index];
			}
			set
			{
				address[index] = value;
			}
		}
		/*F:!*/
		/*F:26: "#references #ref(MAC::MAC(byte[])) #label(defaultctorlabel)"
		 * <p>Constructs a ''MAC'' instance with 6-Byte address initialised to zeros.</p>
		F:!*/
		public MAC()
		{
			this.address = new byte[6];
		}
		/*F:!*/
		/*F:29: "#references #ref:MAC(byte[]) #label:arrayctor"
		 * <p>Constructs a ''MAC'' instance with 6-Byte address from an array of bytes.</p>
		 *
		 *<table>
		 *<tr><td>address</td><td>array of bytes:
		 *array of arbitrary length, but only six elements will be used as ''MAC'' address. Can saturate from left.</td></tr></table>
		F:!*/
		public MAC(byte[] address)
		{
			// The address is always a fresh six-byte array; shorter input leaves the trailing
			// bytes zero and longer input is truncated.
			this.address = new byte[6];
			for (int i = 0; i < 6; ++i)
			{
				// Reads from r.ReadBytes(6) can return fewer bytes at end of stream; those bytes
				// stay zero.
				if (i >= address.Length)
					break;
				this.address[i] = address[i];
			}
		}
		/*F:!*/
		/*F:32:
		 *
		 * <p>Copy ctor.</p>
		 *
		 * <table>
		 *<tr><td>other</td><td>the other ''MAC'' instance.</td></tr>
		 *</table>
		F:!*/
		public MAC(MAC other) : this(other.address)
		{
		}
		/*F:!*/
		/*F:35:
		 *
		 * refer:: mac ctor and hex<br>
		 * <p>Construction from a ''string'' instance. XX denotes the corresponding Byte value.
		 *XX:XX:XX:XX:XX:XX</p>
		 *<table><tr><td>s</td><td>hex string representing an ''EUI-48'' MAC address</td></tr></table>
		F:!*/
		public MAC(string s) : this(Parse(s))
		{

		}
		/*F:!*/
		public static MAC Parse(string s)
		{
			// Exactly six colon-separated hex groups are accepted; any other count or a bad group
			// yields the shared Nil instance.
			string[] tok = s.Split(':');
			if (tok.Length != 6)
				return Nil;
			try {
				MAC address = new MAC();
				for (int i = 0; i < 6; ++i)
				{
					// Each group must fit in one byte, so "1FF" throws and is turned into Nil by
					// the catch.
					Byte value = Byte.Parse(tok[i], NumberStyles.HexNumber);
					address[i] = value;
				}
				return address;
			} catch
			{
				return Nil;
			}
		}

		public override string ToString()
		{
			// Routes through the IFormattable overload, producing upper-case groups such as
			// 0A:1B:2C:3D:4E:5F.
			return String.Format("{0}", this);
		}
		/*F:37: 'implement ToString' 
		 *F:!*/
		public string ToString(string format, IFormatProvider formatProvider)
		{
			return String.Format("{0:X2}:{1:X2}:{2:X2}:{3:X2}:{4:X2}:{5:X2}",
										address[0],
										address[1],
										address[2],
										address[3],
										address[4],
										address[5]);
		}
		/*F:!*/
		/*F:41: 'hashing function'
		 *F:!*/
		public override int GetHashCode()
		{
			// Equal addresses always give equal hashes, which is all Dictionary and HashSet rely
			// on here.
			return (address[5] << 24) ^
				((address[4] << 24) + (address[3] << 16)) ^
				(((address[2] << 16) + address[1]) << (8 + address[0]));
		}
		/*F:!*/
		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;
			try
			{
				MAC v = (MAC)obj;
				return Equals(v);
			}
			catch (InvalidCastException)
			{
				return false;
			}
		}
		public bool Equals(MAC other)
		{
			// This uses the overloaded ==, which compares bytes through CompareTo, so it already
			// covers equal contents as well as a null pair.
			if (this == other)
				return true;
			if (other == null)
				return false;

			for (int i = 0; i < 6; ++i)
			{
				if (address[i] != other.address[i])
					return false;
			}
			return true;
		}
		public int CompareTo(MAC other)
		{
			// A non-null address always sorts after null, consistent with the null rules in the
			// operators below.
			if (other == null)
			{
				return 1;
			}
			// Bytes are compared from index 0 upward, so ordering matches the printed text order.
			for (int i = 0; i < 6; ++i)
			{
				if (address[i] < other[i])
				{
					return -1;
				}
				else if (address[i] > other[i])
				{
					return 1;
				}
			}
			return 0;
		}
		/*F:"#referencesstargetend #ref(*CompareTo) #label(equalitycomp)":*/
		public static bool operator ==(MAC x, MAC y)
		{
			// The object casts avoid recursing into this operator when testing for null.
			if ((object)x == null)
			{
				return (object)y == null;
			}
			return x.CompareTo(y) == 0;
		}
		/*F:!*/
		public static bool operator !=(MAC x, MAC y)
		{
			if ((object)x == null)
			{
				return (object)y != null;
			}
			return x.CompareTo(y) != 0;
		}

		public static bool operator <(MAC x, MAC y)
		{
			if ((object)x == null)
			{
				return (object)y != null;
			}
			return x.CompareTo(y) < 0;
		}

		public static bool operator >(MAC x, MAC y)
		{
			if ((object)x == null)
			{
				return false;
			}
			return x.CompareTo(y) > 0;
		}

		public static bool operator <=(MAC x, MAC y)
		{
			if ((object)x == null)
			{
				return true;
			}
			return x.CompareTo(y) <= 0;
		}

		public static bool operator >=(MAC x, MAC y)
		{
			if ((object)x == null)
			{
				return (object)y == null;
			}
			return x.CompareTo(y) >= 0;
		}
		/*F:48:
		 *
		 *
		 *<table>
		 *<tr><td>r</td><td>the reader</td></tr>
		 *</table>
		 *
		 *F:!*/
		public static MAC Read(BinaryReader r)
		{
			// ReadBytes does not throw at end of stream, so a truncated stream yields a
			// zero-padded address rather than an error.
			return new MAC(r.ReadBytes(6));
		}
		/*F:48: */
		public void Write(BinaryWriter w)
		{
			w.Write(address);
		}
		/*F:!*/
	}
}
