/*
 * Represents a spatial cell as an Id plus a dynamic type Symbol, with a class-wide static type
 * "USpatial::Cell" used whenever the dynamic type is nil. Construction, narrowing and uniquing
 * always set both fields together. Equality, ordering and hashing all go through DynamicType and
 * Id, so a cell whose stored type is nil behaves like one stored with the static type.
 */
using System;
using System.ComponentModel;
using Zaltario.UBase;

namespace Zaltario.USpatial
{
	public struct Cell : IObject, IComparable<Cell>, IEquatable<Cell>, IFormattable
	{
		private Zaltario.UBase.Symbol dynamic_type;
		private static Zaltario.UBase.Symbol static_type;
		private Zaltario.UBase.Id id;
		public static bool operator==(Cell x, Cell y) { return x.CompareTo(y) == 0; }

		public static bool operator!=(Cell x, Cell y) { return x.CompareTo(y) != 0; }

		public static bool operator<(Cell x, Cell y) { return x.CompareTo(y) <  0; }

		public static bool operator>(Cell x, Cell y) { return x.CompareTo(y) >  0; }


		public static implicit operator Zaltario.UBase.UObject(Cell x) { return new Zaltario.UBase.UObject(x.Id, x.DynamicType, 53766315); }

		public static implicit operator Zaltario.UCell.Cell(Cell x) { return new Zaltario.UCell.Cell(x.Id, x.DynamicType, 53766315); }

		static Cell() { Cell.static_type = new Zaltario.UBase.Symbol("USpatial::Cell"); }
		/// <summary>
		/// Takes the given id and type only when the cookie equals 53766315, the value both
		/// implicit conversions pass. Any other cookie yields a nil cell.
		/// </summary>
		public Cell(Zaltario.UBase.Id other_id, Zaltario.UBase.Symbol other_type, uint cookie)
		{
			if (cookie == 53766315) {
				id = other_id;
				dynamic_type = other_type;
			} else {
				id = default(Zaltario.UBase.Id);
				dynamic_type = default(Zaltario.UBase.Symbol);
			}
		}
		/// <summary>
		/// true gives a fresh Id(true) typed as USpatial::Cell. false gives Id(false) with a nil
		/// type, which DynamicType still reports as the static type.
		/// </summary>
		public Cell(bool unique)
		{
			if (unique) {
				id = new Zaltario.UBase.Id(true);
				dynamic_type = static_type;
			} else {
				id = new Zaltario.UBase.Id(false);
					dynamic_type = default(Zaltario.UBase.Symbol);
			}
		}
		public Zaltario.UBase.Symbol StaticType { get { return static_type; } }
		public Zaltario.UBase.Symbol DynamicType { get { return dynamic_type.IsNil ? static_type : dynamic_type; } }
		public Zaltario.UBase.Id Id { get { return id; } }
		/// <summary>
		/// Adopts the other object's id and type only when its dynamic type inherits from
		/// USpatial::Cell. Otherwise the cell is reset to nil rather than left unchanged.
		/// </summary>
		public void Narrow(Zaltario.UBase.IObject other) 
		{
			if (Zaltario.UBase.Inheritance.Inherits(other.DynamicType, StaticType)) {
				id = other.Id;
				dynamic_type = other.DynamicType;
			} else {
				id = default(Zaltario.UBase.Id);
				dynamic_type = default(Zaltario.UBase.Symbol);
			}
		}
		public void Unique() { id.Unique(); dynamic_type = static_type;  }
		public bool Nil() { return id.IsNil(); }

		public override string ToString() { return "[" + DynamicType.ToString() + ":" + Id.ToString() + "]"; }

		public string ToString(string format, IFormatProvider provider) { return ToString(); }

		public override bool Equals(object obj) {
			if (obj == null) return false;
			try {
				Cell that = (Cell) obj;
				return Equals(that);
			} catch (InvalidCastException) {
				return false;
			}
		}
		public override int GetHashCode() {
			return DynamicType.GetHashCode() ^
			Id.GetHashCode();
		}

		public int CompareTo(Cell other) {
		if (DynamicType != other.DynamicType) return DynamicType < other.DynamicType ? -1 : 1;

		if (Id != other.Id) return Id < other.Id ? -1 : 1;

		return 0;
		}

		public bool Equals(Cell other) { return CompareTo(other) == 0; }
	}
}
