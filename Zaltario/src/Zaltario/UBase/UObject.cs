using System;

namespace Zaltario.UBase
{
	/*F:0:
	 * <p>Basic UPlatform type, with no attributes other than the user
	 * unique id.</p>
	 *
	 *F:!
	 */
	public struct UObject : IObject, IComparable<UObject>, IEquatable<UObject>, IFormattable
	{
		private Id id;

		/*F:1: #label(UObjectStaticType)
		 *<p>Passes call to unique static object.</p>
		 *F:!
		 */
		private static Symbol static_type;
		public Symbol StaticType
		{
			get
			{
				return static_type;
			}
		}
		/*F:!
		 *
		 *F:4:
		 *<p>Passes call to corresponding instance or to the class if the instance does not know its type.</p>
		 *F:!
		 */
		private Symbol dynamic_type;
		public Symbol DynamicType
		{
			get
			{
				// An instance that never had a type set falls back to the static type.
				if (dynamic_type.IsNil)
					return static_type;
				return dynamic_type;
			}
		}
		/*F:!*/

        /*F:8: "#references::UObject::Id #reference-label::objectid" */
		public Id Id
		{
			get
			{
				return id;
			}
		}
		/*F:!*/

		/*F:11: #label(narrowing)
		 *<p>Narrow the object without any checks.</p>
		 *F:!
		 */
		public void Narrow(IObject other)
		{
			// No type check is done; id and dynamic type are copied as given.
			id = other.Id;
			dynamic_type = other.DynamicType;
		}
		/*F:!*/

		/*F:14:
		 *<p>Makes the object unique.</p>
		 *F:!
		 */
		public void Unique()
		{
			id.Unique();
			// After Unique the object always reports exactly the static type.
			dynamic_type = static_type;
		}
	    /*F:!*/

	    /*F:17: #label(nil)
	     *<p>Determines whether the object is ''nil'' object.</p>
	     *
	     *Return value :
	     * : ''true'' if the object is nil.
	     *
	     *F:!
	     */
	    public bool Nil()
		{
			return id.IsNil();
		}
		/*F:!*/

		/*F:20:
		 *<p>Returns the string representation of this instance. Format is [DynamicTypeName:ObjectID].</p>
		F:!*/
        public string ToString(string format, IFormatProvider formatProvider)
        {
            return ToString();
        }
        public override string ToString()
        {
            return "[" + DynamicType.ToString() + ":" + this.Id.ToString() + "]";
        }
        /*F:!
		 *
		 *F:21:
		 *<p>Internal ctor. Construct an object explicitly.</p>
		 *
		 *<table>
		 *<tr><td>cookie</td><td>magic number</td></tr>
		 *<tr><td>other_id</td><td>required object ID</td></tr>
		 *<tr><td>other_type</td><td>required dynamic type</td></tr>
		 *
		 *</table>
		 *F:2:
		 *This is not a good public interface to use when constructing UObjects.
		 *</p>
		 *F:!
		 */
        public UObject(Id other_id, Symbol other_type, uint cookie)
        {
            // Only this cookie value accepts the given id and type; any other value produces an
            // empty id and nil type.
            if (cookie == 53766315)
            {
                id = other_id;
                dynamic_type = other_type;
            }
            else
            {
                id = new Id();
                dynamic_type = new Symbol();
            }
        }
        /*F:!
		 *
		 *F:23:
		 *<p>Type of this class.</p>
		 *F:!*/
        static UObject()
        {
            static_type = new Symbol("UBase::Object");
        }
        /*F:!
		 *
		 *F:25:
		 <p>
		 Implements the IEquatable.Equals interface method.
		 </p>
		 *F:!
		 */
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            try
            {
                UObject other = (UObject)obj;
                return Equals(other);
            }
            catch (InvalidCastException)
            {
                return false;
            }
        }
        /*F:!
		 *
		 *F:28:
		 <p>
		 Returns a hash code combining the dynamic type and the object id.
		 </p>
		 *F:!
		 */
        public override int GetHashCode()
        {
            // Uses DynamicType, so an unset dynamic type hashes like the static type, matching
            // CompareTo.
            return DynamicType.GetHashCode() ^ this.Id.GetHashCode();
        }
        /*F:!
		 *
		 *F:29:
		 <p>
		 Implements the IComparable.CompareTo interface method.
		 </p>
		 *F:!
		 */
        public int CompareTo(UObject other)
        {
            // Objects are ordered by dynamic type first and by id only within the same type.
            if (DynamicType != other.DynamicType)
            {
                if (DynamicType < other.DynamicType)
                {
                    return -1;
                }
                return 1;
            }
            else if (this.Id != other.Id)
            {
                if (this.Id < other.Id)
                {
                    return -1;
                }
                return 1;
            }
            return 0;
        }
        /*F:!
		 *
		 *F:30:
		 <p>
		 Implements the IEquatable.Equals interface method.
		 </p>
		 *F:!
		 */
        public bool Equals(UObject other)
        {
            return CompareTo(other) == 0;
        }
        /*F:!
		 *
		 *F:32:
		 <p>
		 Implements operator == by calling CompareTo and returning true
		 if the objects compare equal, or false otherwise.
		 </p>
		 *F:!
		 */
        public static bool operator ==(UObject x, UObject y)
        {
            return x.CompareTo(y) == 0;
        }
        /*F:!
		 *
		 *F:34:
		 <p>
		 Implements operator != by calling CompareTo and returning true
		 if the objects compare unequal, or false otherwise.
		 </p>
		 *F:!
		 */
        public static bool operator !=(UObject x, UObject y)
        {
            return x.CompareTo(y) != 0;
        }
        /*F:!
		 *
		 *F:36:
		 <p>
		 Implements operator &lt; by calling CompareTo and returning true
		 if the object goes first, or false otherwise.
		 </p>
		 *F:!
		 */
        public static bool operator <(UObject x, UObject y)
        {
            return x.CompareTo(y) < 0;
        }
        /*F:!
		 *
		 *F:38:
		 <p>
		 Implements operator &gt; by calling CompareTo and returning true
		 if the object goes second, or false otherwise.
		 </p>
		 *F:!
		 */
        public static bool operator >(UObject x, UObject y)
        {
            return x.CompareTo(y) > 0;
        }
        /*F:!
		 *
		 *F:40:
		 <p>
		 Implements operator &lt;= by calling CompareTo and returning true
		 if the object goes first or they are considered equal, or false otherwise.
		 </p>
		 *F:!
		 */
        public static bool operator <=(UObject x, UObject y)
        {
            return x.CompareTo(y) <= 0;
        }
        /*F:!
		 *
		 *F:42:
		 <p>
		 Implements operator &gt;= by calling CompareTo and returning true
		 if the object goes second or they are considered equal, or false otherwise.
		 </p>
		 *F:!
		 */
        public static bool operator >=(UObject x, UObject y)
        {
            return x.CompareTo(y) >= 0;
        }
    }
}
