/*
 * Service is a value-type handle that pairs a type symbol with an Id. Its equality, order, hash
 * and text all use DynamicType and Id, and a nil stored type stands as "UServiceAdmin::Service".
 * Handles are filled by the constructor when the cookie matches, by Narrow from another IObject,
 * or by Unique. The implicit UObject conversion passes the same cookie, so a UObject's id and type
 * can build a Service again.
 */
using UBase = Zaltario.UBase;
namespace Zaltario.UServiceAdmin {
  /// <summary>
  /// Typed handle to a service (UServiceAdmin::Service), made of a dynamic type symbol and an Id, in the form of
  /// Zaltario.UCell.Cell.
  /// </summary>
  public struct Service : UBase::IObject, System.IComparable < Service >, System.IEquatable < Service >, System.IFormattable {
    /// <summary>
    /// Nil until set; DynamicType then falls back to static_type.
    /// </summary>
    private UBase::Symbol dynamic_type;
    private static UBase::Symbol static_type;
    private UBase::Id id;
    public static bool operator==(Service x, Service y) { return x.CompareTo(y) == 0; }
    public static bool operator!=(Service x, Service y) { return x.CompareTo(y) != 0; }
    public static bool operator<(Service x, Service y) { return x.CompareTo(y) < 0; }
    public static bool operator>(Service x, Service y) { return x.CompareTo(y) > 0; }
    public static implicit operator UBase::UObject(Service x) { return new UBase::UObject(x.Id, x.DynamicType, 53766315); }
    static Service() { static_type = new UBase::Symbol("UServiceAdmin::Service"); }
    /// <summary>
    /// A cookie other than the one the UObject conversion uses gives a handle with nil id and nil
    /// type rather than the passed values.
    /// </summary>
    public Service(UBase::Id other_id, UBase::Symbol other_type, uint cookie) {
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
    /// Succeeds only when other's dynamic type inherits StaticType; otherwise the handle becomes
    /// nil instead of keeping its old value.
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
      // Unboxing a boxed value of any other type throws InvalidCastException, turned into false.
      try {
        Service value = (Service)obj;
        return Equals(value);
      } catch (System.InvalidCastException) {
        return false;
      }
    }
    /// <summary>
    /// XOR of the hashes of the values CompareTo compares, so handles that compare equal hash
    /// alike.
    /// </summary>
    public override int GetHashCode() { return DynamicType.GetHashCode() ^ Id.GetHashCode(); }
    /// <summary>
    /// DynamicType decides first and Id breaks ties; a nil dynamic_type counts as static_type here
    /// too.
    /// </summary>
    public int CompareTo(Service other) {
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
    public bool Equals(Service other) { return CompareTo(other) == 0; }
  }
}
