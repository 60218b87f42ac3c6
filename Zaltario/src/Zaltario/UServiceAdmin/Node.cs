/*
 * Node is a value-type handle that pairs a type symbol with an Id. Equality, ordering, hashing and
 * text all read DynamicType and Id, so a nil stored type acts as the static type
 * "UServiceAdmin::Node". A handle is set by the cookie-checked constructor, by Narrow from another
 * IObject, or by Unique. It converts implicitly to UObject with the same cookie, so the
 * constructor accepts that pair back.
 */
using UBase = Zaltario.UBase;
namespace Zaltario.UServiceAdmin {
  /// <summary>
  /// Typed handle to a node (UServiceAdmin::Node), made of a dynamic type symbol and an Id, in the form of
  /// Zaltario.UCell.Cell.
  /// </summary>
  public struct Node : UBase::IObject, System.IComparable < Node >, System.IEquatable < Node >, System.IFormattable {
    /// <summary>
    /// Nil until set; while nil, DynamicType reports static_type in its place.
    /// </summary>
    private UBase::Symbol dynamic_type;
    private static UBase::Symbol static_type;
    private UBase::Id id;
    public static bool operator==(Node x, Node y) { return x.CompareTo(y) == 0; }
    public static bool operator!=(Node x, Node y) { return x.CompareTo(y) != 0; }
    public static bool operator<(Node x, Node y) { return x.CompareTo(y) < 0; }
    public static bool operator>(Node x, Node y) { return x.CompareTo(y) > 0; }
    public static implicit operator UBase::UObject(Node x) { return new UBase::UObject(x.Id, x.DynamicType, 53766315); }
    static Node() { static_type = new UBase::Symbol("UServiceAdmin::Node"); }
    /// <summary>
    /// Only the cookie that the UObject conversion also passes copies the id and type; any other
    /// value leaves both nil.
    /// </summary>
    public Node(UBase::Id other_id, UBase::Symbol other_type, uint cookie) {
      if (cookie == 53766315) {
        id = other_id;
        dynamic_type = other_type;
      } else {
        id = new UBase::Id();
        dynamic_type = new UBase::Symbol();
      }
    }
    public UBase::Symbol StaticType { get { return static_type; } }
    public UBase::Symbol DynamicType { get { if (dynamic_type.IsNil) return static_type; else return dynamic_type; } }
    public UBase::Id Id { get { return id; } }
    /// <summary>
    /// Keeps other's id and type only when its dynamic type inherits StaticType; any other object
    /// resets this handle to nil.
    /// </summary>
    public void Narrow(UBase::IObject other) { if (UBase::Inheritance.Inherits(other.DynamicType, StaticType)) { id = other.Id; dynamic_type = other.DynamicType; } else { id = new UBase::Id(); dynamic_type = new UBase::Symbol(); } }
    public void Unique() { id.Unique(); dynamic_type = static_type; }
    public bool Nil() { return id.IsNil(); }
    public override string ToString() { return ("[" + DynamicType.ToString() + ":" + Id.ToString() + "]"); }
    public string ToString(string format, System.IFormatProvider provider) { return ToString(); }
    public override bool Equals(object obj) {
      if (obj == null) {
        return false;
      }
      // A boxed value of another type makes the unboxing cast throw InvalidCastException, which is
      // reported as not equal.
      try {
        Node value = (Node)obj;
        return Equals(value);
      } catch (System.InvalidCastException) {
        return false;
      }
    }
    /// <summary>
    /// Hashes the same two values CompareTo checks, so equal handles hash alike.
    /// </summary>
    public override int GetHashCode() { return DynamicType.GetHashCode() ^ Id.GetHashCode(); }
    /// <summary>
    /// Orders by DynamicType, then by Id. A handle with nil dynamic_type and one holding
    /// static_type with the same Id compare as equal.
    /// </summary>
    public int CompareTo(Node other) {
      if (DynamicType != other.DynamicType) {
        if (DynamicType < other.DynamicType) {
          return -1;
        }
        return 1;
      }
      if (Id != other.Id) {
        if (Id < other.Id) {
          return -1;
        }
        return 1;
      }
      return 0;
    }
    public bool Equals(Node other) { return CompareTo(other) == 0; }
  }
}
