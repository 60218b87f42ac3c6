using System;

namespace Zaltario.UBase
{
    /// Base class for UBase::Object
  public struct Object :
    IObject, IComparable<Object>, IEquatable< Object>, IFormattable
  {
    static Symbol static_type;
    Symbol dynamic_type;
    Id id;

    /// Equality operator.
    public static bool operator ==(Object x, Object y) { return x.CompareTo(y)==0; }
    /// Inequality operator.
    public static bool operator !=(Object x, Object y) { return x.CompareTo(y)!=0; } 
    /// Inequality operator.
    public static bool operator <(Object x, Object y) { return x.CompareTo(y)<0; }
    /// Inequality operator.
    public static bool operator >(Object x, Object y) { return x.CompareTo(y)>0; }

    /// Constructor.
    static Object()
    {
      static_type = new Symbol("UBase::Object");
    }

    /// Constructor.
    public Object(Id other_id, Symbol other_type, uint cookie)
    {
      // The id and type are copied only when the cookie matches; any other value yields a nil id
      // and nil type.
      if (cookie == 53766315u)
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

    /// Constructor.
    public Object(bool unique)
    {
      if (unique)
        {
          // A unique object takes the static type; a non-unique one has a nil type, which
          // DynamicType reports as the static type.
          id = new Id(true);
          dynamic_type = static_type;
        }
      else
        {
          id = new Id(false);
          dynamic_type = new Symbol();
        }
    }

    /// Property: static type.
    public Symbol StaticType {
      get { return static_type; }
    }
    /// Property: dynamic type.
    public Symbol DynamicType {
      // A nil dynamic type is reported as UBase::Object, so nil-typed and explicitly typed objects
      // with equal ids compare equal.
      get { if (dynamic_type.IsNil) return static_type; return dynamic_type; }
    }
    /// Property: object id.
    public Id Id { get { return id; } }

    /// Typecast object with checks.
    public void Narrow(IObject other) {
      // Narrowing to an incompatible type leaves this object nil instead of throwing.
      if (Inheritance.Inherits(other.DynamicType, StaticType)) 
        {id = other.Id; dynamic_type = other.DynamicType;}
      else
        {id = new Id(); dynamic_type = new Symbol();}
    }

    /// Overwrite object with unique value.
    public void Unique() {
      id.Unique();
      dynamic_type = static_type;
    }

    /// Test if id is nil.
    public bool Nil() { return id.IsNil(); }

    /// Returns string [DynamicType:Id].
    public override string ToString() { return "[" + DynamicType.ToString() + ":" + Id.ToString() + "]"; }
    /// Ignores provider and format to yield same as ToString().
    public string ToString(string format, System.IFormatProvider provider) { return ToString(); }

    /// Standard equality test.
    public override bool Equals(object obj)
    {
      if (obj == null) { return false; }
      try {
	Object o_ = (Object) obj;
	return Equals(o_);
      } catch (InvalidCastException) {
	return false;
      }
    }

    /// Standard hash function.
    public override int GetHashCode() { return DynamicType.GetHashCode() ^ Id.GetHashCode(); }

    ///Comparison function
    public int CompareTo(Object other)
    {
      // Ordering is by dynamic type first, then id, so objects of different types never compare
      // equal even with the same id.
      if (DynamicType != other.DynamicType)
	{if (DynamicType < other.DynamicType) return -1; return 1;}
      if (Id != other.Id)
	{if (Id < other.Id) return -1; return 1;}
      return 0;
    }

    /// Standard type-safe equality test
    public bool Equals(Object other) { return CompareTo(other)==0; }      
  }
  // end of Object type
}
// end of Object.cs
