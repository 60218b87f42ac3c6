/*
 * Cell is a value handle that pairs an Id with a type Symbol. Equality, the ordering operators and
 * Equals all come from CompareTo, which orders by DynamicType first and then by Id. The implicit
 * conversion to UObject passes the same constant that the three-argument constructor checks, so id
 * and type carry over intact. A constructor call with any other cookie yields a default Id and
 * Symbol instead.
 */
using UBase = Zaltario.UBase;
namespace Zaltario.UCell {
  public struct Cell : UBase::IObject, System.IComparable < Cell >, System.IEquatable < Cell >, System.IFormattable {
    /// <summary>
    /// May be nil; DynamicType then reports static_type, so a nil stored type still reads as
    /// UCell::Cell.
    /// </summary>
    private UBase::Symbol dynamic_type;
    private static UBase::Symbol static_type;
    private UBase::Id id;
    public static bool operator==(Cell x, Cell y) { return x.CompareTo(y) == 0; }
    public static bool operator!=(Cell x, Cell y) { return x.CompareTo(y) != 0; }
    public static bool operator<(Cell x, Cell y) { return x.CompareTo(y) < 0; }
    public static bool operator>(Cell x, Cell y) { return x.CompareTo(y) > 0; }
    /// <summary>
    /// Passes the constant 53766315, the same value the (Id, Symbol, uint) constructor checks
    /// before it keeps the id and type.
    /// </summary>
    public static implicit operator UBase::UObject(Cell x) { return new UBase::UObject(x.Id, x.DynamicType, 53766315); }
    static Cell() { static_type = new UBase::Symbol("UCell::Cell"); }
    /// <summary>
    /// The id and type are kept only when cookie equals 53766315; any other value leaves the cell
    /// with a default Id and Symbol.
    /// </summary>
    public Cell(UBase::Id other_id, UBase::Symbol other_type, uint cookie) {
      if (cookie == 53766315) {
        id = other_id;
        dynamic_type = other_type;
      } else {
        id = new UBase::Id();
        dynamic_type = new UBase::Symbol();
      }
    }
    /// <summary>
    /// With unique true, the Id comes from Id(true) and the type is stamped with the static type;
    /// with false, the Id comes from Id(false) and the type stays nil.
    /// </summary>
    public Cell(bool unique) {
      if (unique) {
        id = new UBase::Id(true);
        dynamic_type = static_type;
      } else {
        id = new UBase::Id(false);
        dynamic_type = new UBase::Symbol();
      }
    }
    public UBase::Symbol StaticType { get { return static_type; } }
    public UBase::Symbol DynamicType { get { if (dynamic_type.IsNil) return static_type; else return dynamic_type; } }
    public UBase::Id Id { get { return id; } }
    /// <summary>
    /// Adopts the other object's id and type only if its dynamic type inherits from UCell::Cell;
    /// otherwise resets both to defaults. Because Cell is a struct, this changes only the copy it
    /// is called on.
    /// </summary>
    public void Narrow(UBase::IObject other) { if (UBase::Inheritance.Inherits(other.DynamicType, StaticType)) { id = other.Id; dynamic_type = other.DynamicType; } else { id = new UBase::Id(); dynamic_type = new UBase::Symbol(); } }
    public void Unique() { id.Unique(); dynamic_type = static_type; }
    public bool Nil() { return id.IsNil(); }
    public override string ToString() { return ("[" + DynamicType.ToString() + ":" + Id.ToString() + "]"); }
    public string ToString(string format, System.IFormatProvider provider) { return ToString(); }
    /// <summary>
    /// Unboxes obj; a non-Cell throws InvalidCastException, which is caught and turned into false.
    /// </summary>
    public override bool Equals(object obj) {
      if (obj == null) {
        return false;
      }
      try {
        Cell value = (Cell)obj;
        return Equals(value);
      } catch (System.InvalidCastException) {
        return false;
      }
    }
    /// <summary>
    /// Built from the same two values CompareTo uses, so cells that compare equal hash equal.
    /// </summary>
    public override int GetHashCode() { return DynamicType.GetHashCode() ^ Id.GetHashCode(); }
    /// <summary>
    /// For example, two cells with the same dynamic type are ordered by Id alone; otherwise the
    /// type decides, whatever the Ids are.
    /// </summary>
    public int CompareTo(Cell other) {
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
    public bool Equals(Cell other) { return CompareTo(other) == 0; }
  }
}
