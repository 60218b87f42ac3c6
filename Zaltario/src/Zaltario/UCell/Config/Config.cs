/*
 * Typed access to two tables reached through a Schema or a transaction: Names, whose rows pair a
 * Cell with a string, and Hierarchy, whose rows pair a parent Cell with a child Cell. Every static
 * method forwards to a table or index object stored on the Schema or on the transaction's _zd.
 * Insert, Update and Delete pass write_xact with each call, while the Pending variants hand over
 * only the row or RowId and the table receives the write transaction through ApplyPending. Lookups
 * build an ELNEZA.TES.Cursor over one index from two keys that differ only in their _prefix
 * argument, 1 and 3, and each index has its own key struct and comparer.
 */
using System;
using System.Collections.Generic;

namespace Zaltario.UCell.Config
{
	public class Names
	{
		/// <summary>
		/// Names has only static members, and the internal constructor stops code outside this
		/// assembly from creating instances.
		/// </summary>
		internal Names() { }
		/// <summary>
		/// Handlers are registered on the table held by _schema, not on a transaction; the next two
		/// methods add update and delete handlers the same way.
		/// </summary>
		public static void AddInsertHandler(Schema _schema,Zaltario.UBase.InsertEventHandler<RowType> handler)
		{
			_schema._table_Names.AddInsertHandler(handler);
		}
		public static void AddUpdateHandler(Schema _schema,Zaltario.UBase.UpdateEventHandler<RowType> handler)
		{
			_schema._table_Names.AddUpdateHandler(handler);
		}
		public static void AddDeleteHandler(Schema _schema,Zaltario.UBase.DeleteEventHandler<RowType> handler)
		{
			_schema._table_Names.AddDeleteHandler(handler);
		}
		/// <summary>
		/// The table is picked from xact._zd, not from a Schema argument, and the row is written
		/// through xact.write_xact.
		/// </summary>
		public static void Insert(WriteTransaction xact,RowType row)
		{
			xact._zd._table_Names.Insert(xact.write_xact, row);
		}
		/// <summary>
		/// The target row is whatever cursor.RowId names at the time of the call, and row supplies
		/// all of the new column values.
		/// </summary>
		public static void Update(WriteTransaction xact,Zaltario.UBase.ICursor<RowType> cursor,RowType row)
		{
			xact._zd._table_Names.Update(xact.write_xact, cursor.RowId, row);
		}
		public static void Delete(WriteTransaction xact,Zaltario.UBase.ICursor<RowType> cursor)
		{
			xact._zd._table_Names.Delete(xact.write_xact, cursor.RowId);
		}
		/// <summary>
		/// Unlike Insert, this gives the table no write transaction; the write transaction reaches
		/// the table only through ApplyPending below.
		/// </summary>
		public static void InsertPending(WriteTransaction xact,RowType row)
		{
			xact._zd._table_Names.InsertPending(row);
		}
		public static void UpdatePending(WriteTransaction xact,Zaltario.UBase.ICursor<RowType> cursor,RowType row)
		{
			xact._zd._table_Names.UpdatePending(cursor.RowId, row);
		}
		public static void DeletePending(WriteTransaction xact,Zaltario.UBase.ICursor<RowType> cursor)
		{
			xact._zd._table_Names.DeletePending(cursor.RowId);
		}
		/// <summary>
		/// Hands xact.write_xact to the table, the only step here that links earlier InsertPending,
		/// UpdatePending and DeletePending calls on this table with the write transaction.
		/// </summary>
		public static void ApplyPending(WriteTransaction xact)
		{
			xact._zd._table_Names.ApplyPending(xact.write_xact);
		}
		/// <summary>
		/// A Names row. Ordering, equality and all four operators are defined by CompareTo, which
		/// compares cell_ first and then name_.
		/// </summary>
		public struct RowType : IComparable<RowType>, IEquatable<RowType>
		{
			public Cell cell_;
			public string name_;

			public static bool operator ==(RowType x, RowType y) { return x.CompareTo(y) == 0; }
			public static bool operator !=(RowType x, RowType y) { return x.CompareTo(y) != 0; }
			public static bool operator <(RowType x, RowType y) { return x.CompareTo(y) < 0; }
			public static bool operator >(RowType x, RowType y) { return x.CompareTo(y) > 0; }

			public RowType(Cell cell_, string name_)
			{
				this.cell_ = cell_;
				this.name_ = name_;
			}

			public override bool Equals(object obj)
			{
				// A null object, or a boxed value of another type, gives false; the
				// InvalidCastException from the unboxing cast is what rejects other types.
				if (obj == null) { return false; }
				try
				{
					RowType other = (RowType)obj;
					return Equals(other);
				}
				catch (InvalidCastException) { return false; }
			}
			/// <summary>
			/// The hash is the product of the two field hashes, so name_ must be non-null whenever
			/// a row is hashed.
			/// </summary>
			public override int GetHashCode()
			{
				return 1
					* cell_.GetHashCode()
					* name_.GetHashCode()
					;
			}
			/// <summary>
			/// Returns only -1, 0 or 1. Cells are ordered with Cell's &lt; operator and names
			/// ordinally, so culture never affects the order; for the same cell, (c, "B") sorts
			/// before (c, "a") because 'B' is 0x42 and 'a' is 0x61.
			/// </summary>
			public int CompareTo(RowType other)
			{
				if (cell_ != other.cell_)
				{
					if (cell_ < other.cell_) return -1;
					else return 1;
				}
				if (name_ != other.name_)
				{
					if (String.Compare(name_, other.name_, StringComparison.Ordinal) < 0) return -1;
					else return 1;
				}
				return 0;
			}
			public bool Equals(RowType other)
			{
				return CompareTo(other) == 0;
			}
		}

		/// <summary>
		/// Orders keys of the cell_ index. Field(0) of the prefixes decides first; cell_ values are
		/// compared only when both keys have Field(0) equal to 2, and Field(1) breaks any remaining
		/// tie.
		/// </summary>
		internal struct ___lop_cmp_cell_ : IComparer<___lop_key_cell_>
		{
			public int Compare(___lop_key_cell_ one, ___lop_key_cell_ other)
			{
				int cmp;
				cmp = one.__prefix.Field(0) - other.__prefix.Field(0);
				if (cmp != 0) return cmp;
				// Keys with equal Field(0) other than 2 compare equal whatever their cells; for
				// example, two keys that both have Field(0) 1 but different cells give 0.
				if (one.__prefix.Field(0) != 2) return 0;
				cmp = one.cell_.CompareTo(other.cell_);
				if (cmp != 0) return cmp;
				cmp = one.__prefix.Field(1) - other.__prefix.Field(1);
				if (cmp != 0) return cmp;
				return 0;
			}
		}

		/// <summary>
		/// Search key for the cell_ index. The constructor without a Cell passes 0 as the first
		/// IndexPrefix argument, the one with a Cell passes 1, and both pass _prefix second.
		/// </summary>
		internal struct ___lop_key_cell_
		{
			internal ELNEZA.TES.IndexPrefix __prefix;
			internal Cell cell_;
			internal ___lop_key_cell_(ushort _prefix)
			{
				// new Cell() fills cell_ only because a struct constructor must assign every
				// field; this form of the key carries no cell to search for.
				cell_ = new Cell();
				__prefix = new ELNEZA.TES.IndexPrefix(0, _prefix);
			}
			internal ___lop_key_cell_(Cell cell_, ushort _prefix)
			{
				this.cell_ = cell_;
				__prefix = new ELNEZA.TES.IndexPrefix(1, _prefix);
			}
		}
		/// <summary>
		/// Same scheme as the cell_ comparer, with an ordinal comparison of name_ in place of the
		/// cell comparison.
		/// </summary>
		internal struct ___lop_cmp_name_ : IComparer<___lop_key_name_>
		{
			public int Compare(___lop_key_name_ one, ___lop_key_name_ other)
			{
				int cmp;
				cmp = one.__prefix.Field(0) - other.__prefix.Field(0);
				if (cmp != 0) return cmp;
				if (one.__prefix.Field(0) != 2) return 0;
				cmp = String.Compare(one.name_, other.name_, StringComparison.Ordinal);
				if (cmp != 0) return cmp;
				cmp = one.__prefix.Field(1) - other.__prefix.Field(1);
				if (cmp != 0) return cmp;
				return 0;
			}
		}

		internal struct ___lop_key_name_
		{
			internal ELNEZA.TES.IndexPrefix __prefix;
			internal string name_;
			internal ___lop_key_name_(ushort _prefix)
			{
				// Placeholder value, since every field must be assigned; this form of the key
				// carries no name.
				name_ = new string('0',0);
				__prefix = new ELNEZA.TES.IndexPrefix(0, _prefix);
			}
			internal ___lop_key_name_(string name_, ushort _prefix)
			{
				this.name_ = name_;
				__prefix = new ELNEZA.TES.IndexPrefix(1, _prefix);
			}
		}

		/// <summary>
		/// Uses the name_ index with two keys that carry no name and differ only in _prefix, 1
		/// against 3.
		/// </summary>
		public static Zaltario.UBase.ICursor<RowType> name_(ReadTransaction _xact)
		{
			return new ELNEZA.TES.Cursor<RowType, ___lop_key_name_>(_xact._zd._index_table_Names_name_, _xact._zd._table_Names, new ___lop_key_name_(1), new ___lop_key_name_(3));
		}
		/// <summary>
		/// Both keys carry the given name, so the comparer also compares name_ for them whenever
		/// Field(0) on both sides is 2.
		/// </summary>
		public static Zaltario.UBase.ICursor<RowType> name_(ReadTransaction _xact, string name_)
		{
			return new ELNEZA.TES.Cursor<RowType, ___lop_key_name_>(_xact._zd._index_table_Names_name_, _xact._zd._table_Names, new ___lop_key_name_(name_, 1), new ___lop_key_name_(name_, 3));
		}
		/// <summary>
		/// Same as name_(xact), but over the cell_ index with keys that carry no cell.
		/// </summary>
		public static Zaltario.UBase.ICursor<RowType> cell_(ReadTransaction _xact)
		{
			return new ELNEZA.TES.Cursor<RowType, ___lop_key_cell_>(_xact._zd._index_table_Names_cell_, _xact._zd._table_Names, new ___lop_key_cell_(1), new ___lop_key_cell_(3));
		}
		/// <summary>
		/// Both keys carry the given cell and differ only in _prefix, 1 against 3.
		/// </summary>
		public static Zaltario.UBase.ICursor<RowType> cell_(ReadTransaction _xact, Cell cell_)
		{
			return new ELNEZA.TES.Cursor<RowType, ___lop_key_cell_>(_xact._zd._index_table_Names_cell_, _xact._zd._table_Names, new ___lop_key_cell_(cell_, 1), new ___lop_key_cell_(cell_, 3));
		}
	}

	/// <summary>
	/// Same forwarding pattern as Names, for the table of parent and child Cell pairs, with three
	/// indexes: parent_ alone, child_ alone, and parent_ followed by child_.
	/// </summary>
	public class Hierarchy
	{
		internal Hierarchy() { }
		/// <summary>
		/// Handlers are registered on the Hierarchy table held by _schema, not on a transaction.
		/// </summary>
		public static void AddInsertHandler(Schema _schema,Zaltario.UBase.InsertEventHandler<RowType> handler)
		{
			_schema._table_Hierarchy.AddInsertHandler(handler);
		}
		public static void AddUpdateHandler(Schema _schema,Zaltario.UBase.UpdateEventHandler<RowType> handler)
		{
			_schema._table_Hierarchy.AddUpdateHandler(handler);
		}
		public static void AddDeleteHandler(Schema _schema,Zaltario.UBase.DeleteEventHandler<RowType> handler)
		{
			_schema._table_Hierarchy.AddDeleteHandler(handler);
		}
		public static void Insert(WriteTransaction xact,RowType row)
		{
			xact._zd._table_Hierarchy.Insert(xact.write_xact, row);
		}
		/// <summary>
		/// The row to replace is chosen only by cursor.RowId, and row gives both new cells.
		/// </summary>
		public static void Update(WriteTransaction xact,Zaltario.UBase.ICursor<RowType> cursor,RowType row)
		{
			xact._zd._table_Hierarchy.Update(xact.write_xact, cursor.RowId, row);
		}
		public static void Delete(WriteTransaction xact,Zaltario.UBase.ICursor<RowType> cursor)
		{
			xact._zd._table_Hierarchy.Delete(xact.write_xact, cursor.RowId);
		}
		/// <summary>
		/// The table gets no write transaction here; that happens only in ApplyPending.
		/// </summary>
		public static void InsertPending(WriteTransaction xact,RowType row)
		{
			xact._zd._table_Hierarchy.InsertPending(row);
		}
		public static void UpdatePending(WriteTransaction xact,Zaltario.UBase.ICursor<RowType> cursor,RowType row)
		{
			xact._zd._table_Hierarchy.UpdatePending(cursor.RowId, row);
		}
		public static void DeletePending(WriteTransaction xact,Zaltario.UBase.ICursor<RowType> cursor)
		{
			xact._zd._table_Hierarchy.DeletePending(cursor.RowId);
		}
		public static void ApplyPending(WriteTransaction xact)
		{
			xact._zd._table_Hierarchy.ApplyPending(xact.write_xact);
		}
		/// <summary>
		/// A Hierarchy row, ordered and compared by parent_ first and then child_.
		/// </summary>
		public struct RowType : IComparable<RowType>, IEquatable<RowType>
		{
			public Cell parent_;
			public Cell child_;

			public static bool operator ==(RowType x, RowType y) { return x.CompareTo(y) == 0; }
			public static bool operator !=(RowType x, RowType y) { return x.CompareTo(y) != 0; }
			public static bool operator <(RowType x, RowType y) { return x.CompareTo(y) < 0; }
			public static bool operator >(RowType x, RowType y) { return x.CompareTo(y) > 0; }

			public RowType(Cell parent_, Cell child_)
			{
				this.parent_ = parent_;
				this.child_ = child_;
			}

			public override bool Equals(object obj)
			{
				if (obj == null) { return false; }
				try
				{
					RowType other = (RowType)obj;
					return Equals(other);
				}
				catch (InvalidCastException) { return false; }
			}
			/// <summary>
			/// Product of the two cell hashes, the same form as the Names row hash.
			/// </summary>
			public override int GetHashCode()
			{
				return 1
					* parent_.GetHashCode()
					* child_.GetHashCode()
					;
			}
			/// <summary>
			/// The child is consulted only on a parent tie: with p1 &lt; p2, (p1, c9) sorts before
			/// (p2, c0) whatever c9 and c0 are.
			/// </summary>
			public int CompareTo(RowType other)
			{
				if (parent_ != other.parent_)
				{
					if (parent_ < other.parent_) return -1;
					else return 1;
				}
				if (child_ != other.child_)
				{
					if (child_ < other.child_) return -1;
					else return 1;
				}
				return 0;
			}
			public bool Equals(RowType other)
			{
				return CompareTo(other) == 0;
			}
		}

		/// <summary>
		/// Comparer for the child_ index, with the same Field(0) rule as the Names comparers: cells
		/// are compared only when both keys have Field(0) equal to 2.
		/// </summary>
		internal struct ___lop_cmp_child_ : IComparer<___lop_key_child_>
		{
			public int Compare(___lop_key_child_ one, ___lop_key_child_ other)
			{
				int cmp;
				cmp = one.__prefix.Field(0) - other.__prefix.Field(0);
				if (cmp != 0) return cmp;
				if (one.__prefix.Field(0) != 2) return 0;
				cmp = one.child_.CompareTo(other.child_);
				if (cmp != 0) return cmp;
				cmp = one.__prefix.Field(1) - other.__prefix.Field(1);
				if (cmp != 0) return cmp;
				return 0;
			}
		}

		internal struct ___lop_key_child_
		{
			internal ELNEZA.TES.IndexPrefix __prefix;
			internal Cell child_;
			internal ___lop_key_child_(ushort _prefix)
			{
				child_ = new Cell();
				__prefix = new ELNEZA.TES.IndexPrefix(0, _prefix);
			}
			internal ___lop_key_child_(Cell child_, ushort _prefix)
			{
				this.child_ = child_;
				__prefix = new ELNEZA.TES.IndexPrefix(1, _prefix);
			}
		}
		/// <summary>
		/// Comparer for the parent_ index, built the same way as the child_ comparer.
		/// </summary>
		internal struct ___lop_cmp_parent_ : IComparer<___lop_key_parent_>
		{
			public int Compare(___lop_key_parent_ one, ___lop_key_parent_ other)
			{
				int cmp;
				cmp = one.__prefix.Field(0) - other.__prefix.Field(0);
				if (cmp != 0) return cmp;
				if (one.__prefix.Field(0) != 2) return 0;
				cmp = one.parent_.CompareTo(other.parent_);
				if (cmp != 0) return cmp;
				cmp = one.__prefix.Field(1) - other.__prefix.Field(1);
				if (cmp != 0) return cmp;
				return 0;
			}
		}

		internal struct ___lop_key_parent_
		{
			internal ELNEZA.TES.IndexPrefix __prefix;
			internal Cell parent_;
			internal ___lop_key_parent_(ushort _prefix)
			{
				parent_ = new Cell();
				__prefix = new ELNEZA.TES.IndexPrefix(0, _prefix);
			}
			internal ___lop_key_parent_(Cell parent_, ushort _prefix)
			{
				this.parent_ = parent_;
				__prefix = new ELNEZA.TES.IndexPrefix(1, _prefix);
			}
		}
		/// <summary>
		/// Two-level comparison. It checks Field(0), then parent_ only when both Field(0) are 2,
		/// then Field(1), then child_ only when both Field(1) are 2, and finally Field(2).
		/// </summary>
		internal struct ___lop_cmp_parent_child_ : IComparer<___lop_key_parent_child_>
		{
			public int Compare(___lop_key_parent_child_ one, ___lop_key_parent_child_ other)
			{
				int cmp;
				cmp = one.__prefix.Field(0) - other.__prefix.Field(0);
				if (cmp != 0) return cmp;
				if (one.__prefix.Field(0) != 2) return 0;
				cmp = one.parent_.CompareTo(other.parent_);
				if (cmp != 0) return cmp;
				cmp = one.__prefix.Field(1) - other.__prefix.Field(1);
				if (cmp != 0) return cmp;
				// Keys with equal parents and equal Field(1) other than 2 stop here and compare
				// equal whatever their child_ values.
				if (one.__prefix.Field(1) != 2) return 0;
				cmp = one.child_.CompareTo(other.child_);
				if (cmp != 0) return cmp;
				cmp = one.__prefix.Field(2) - other.__prefix.Field(2);
				if (cmp != 0) return cmp;
				return 0;
			}
		}

		/// <summary>
		/// The three constructors pass 0, 1 or 2 as the first IndexPrefix argument, according to
		/// how many of parent_ and child_ they are given; Cells they are not given are filled with
		/// new Cell().
		/// </summary>
		internal struct ___lop_key_parent_child_
		{
			internal ELNEZA.TES.IndexPrefix __prefix;
			internal Cell parent_;
			internal Cell child_;
			internal ___lop_key_parent_child_(ushort _prefix)
			{
				parent_ = new Cell();
				child_ = new Cell();
				__prefix = new ELNEZA.TES.IndexPrefix(0, _prefix);
			}
			internal ___lop_key_parent_child_(Cell parent_, ushort _prefix)
			{
				this.parent_ = parent_;
				child_ = new Cell();
				__prefix = new ELNEZA.TES.IndexPrefix(1, _prefix);
			}
			internal ___lop_key_parent_child_(Cell parent_, Cell child_, ushort _prefix)
			{
				this.parent_ = parent_;
				this.child_ = child_;
				__prefix = new ELNEZA.TES.IndexPrefix(2, _prefix);
			}
		}

		/// <summary>
		/// Both keys carry neither a parent nor a child, and differ only in _prefix, 1 against 3.
		/// </summary>
		public static Zaltario.UBase.ICursor<RowType> parent_child_(ReadTransaction _xact)
		{
			return new ELNEZA.TES.Cursor<RowType, ___lop_key_parent_child_>(_xact._zd._index_table_Hierarchy_parent_child_, _xact._zd._table_Hierarchy, new ___lop_key_parent_child_(1), new ___lop_key_parent_child_(3));
		}
		/// <summary>
		/// Both keys carry the given parent only, so child_ values are never compared for them.
		/// </summary>
		public static Zaltario.UBase.ICursor<RowType> parent_child_(ReadTransaction _xact, Cell parent_)
		{
			return new ELNEZA.TES.Cursor<RowType, ___lop_key_parent_child_>(_xact._zd._index_table_Hierarchy_parent_child_, _xact._zd._table_Hierarchy, new ___lop_key_parent_child_(parent_, 1), new ___lop_key_parent_child_(parent_, 3));
		}
		/// <summary>
		/// Both keys carry the full parent and child pair, so all levels of the comparer come into
		/// play.
		/// </summary>
		public static Zaltario.UBase.ICursor<RowType> parent_child_(ReadTransaction _xact, Cell parent_, Cell child_)
		{
			return new ELNEZA.TES.Cursor<RowType, ___lop_key_parent_child_>(_xact._zd._index_table_Hierarchy_parent_child_, _xact._zd._table_Hierarchy, new ___lop_key_parent_child_(parent_, child_, 1), new ___lop_key_parent_child_(parent_, child_, 3));
		}
		/// <summary>
		/// Uses the parent_ index with keys that carry no parent.
		/// </summary>
		public static Zaltario.UBase.ICursor<RowType> parent_(ReadTransaction _xact)
		{
			return new ELNEZA.TES.Cursor<RowType, ___lop_key_parent_>(_xact._zd._index_table_Hierarchy_parent_, _xact._zd._table_Hierarchy, new ___lop_key_parent_(1), new ___lop_key_parent_(3));
		}
		public static Zaltario.UBase.ICursor<RowType> parent_(ReadTransaction _xact, Cell parent_)
		{
			return new ELNEZA.TES.Cursor<RowType, ___lop_key_parent_>(_xact._zd._index_table_Hierarchy_parent_, _xact._zd._table_Hierarchy, new ___lop_key_parent_(parent_, 1), new ___lop_key_parent_(parent_, 3));
		}
		/// <summary>
		/// Uses the child_ index with keys that carry no child; the overload below puts the given
		/// child into both keys.
		/// </summary>
		public static Zaltario.UBase.ICursor<RowType> child_(ReadTransaction _xact)
		{
			return new ELNEZA.TES.Cursor<RowType, ___lop_key_child_>(_xact._zd._index_table_Hierarchy_child_, _xact._zd._table_Hierarchy, new ___lop_key_child_(1), new ___lop_key_child_(3));
		}
		public static Zaltario.UBase.ICursor<RowType> child_(ReadTransaction _xact, Cell child_)
		{
			return new ELNEZA.TES.Cursor<RowType, ___lop_key_child_>(_xact._zd._index_table_Hierarchy_child_, _xact._zd._table_Hierarchy, new ___lop_key_child_(child_, 1), new ___lop_key_child_(child_, 3));
		}
	} // class Hierarchy
} // namespace Zaltario.UCell.Config
