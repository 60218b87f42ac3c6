using System.Collections.Generic;
using Zaltario.UBase;
using ELNEZA.Marshalling;
using ELNEZA.TES;

namespace Zaltario.USpatial.MonitorRequests
{
	/// <summary>
	/// Class <c>Relations</c> provides methods for inserting, modifying and deleting relations in the 
	/// database, as well as allowing for database queries and handlers for database updates for 
	/// these methods on the rows in the relations table.
	/// <para>The methods expose an interface to the Relations table as defined in 
	/// USpatialMonitorRequests.tbs.</para>
	/// <para>Note: It is not part of the design of the schema for a client of it to instantiate this class.</para>
	/// </summary>
	public class Relations
	{
		/// <summary>
		/// Internal so that only this assembly creates instances; callers use the static members.
		/// </summary>
		internal Relations()
		{
		}

		/// <summary>
		/// Adds a new handler for insert operations on the relations table.
		/// </summary>
		/// <param name="_schema">The Schema object on which to add the handler.</param>
		/// <param name="handler">The method to be called for inserts (where the paramaters are (<see cref="ICursor{RowType}" />, <see cref="RowType" />)).</param>
		public static void AddInsertHandler(Schema _schema, InsertEventHandler<RowType> handler)
		{
			(_schema._table_Relations).AddInsertHandler(handler);
		}

		/// <summary>
		/// Adds a new handler for update operations on the  relations table.
		/// </summary>
		/// <param name="_schema">The Schema object on which to add the handler.</param>
		/// <param name="handler">The method to be called for updates (where the paramaters are (<see cref="ICursor{RowType}" />, <see cref="RowType" />, <see cref="RowType" />)).</param>
		public static void AddUpdateHandler(Schema _schema, UpdateEventHandler<RowType> handler)
		{
			(_schema._table_Relations).AddUpdateHandler(handler);
		}

		/// <summary>
		/// Adds a new handler for delete operations on the relations table.
		/// </summary>
		/// <param name="_schema">The Schema object on which to add the handler.</param>
		/// <param name="handler">The method to be called for deletes (parameters (<see cref="ICursor{RowType}" />, <see cref="RowType" />)).</param>
		public static void AddDeleteHandler(Schema _schema, DeleteEventHandler<RowType> handler)
		{
			(_schema._table_Relations).AddDeleteHandler(handler);
		}

		/// <summary>
		/// Inserts a new row into the the relations table.
		/// </summary>
		/// <param name="xact">The write transaction.</param>
		/// <param name="row">The new row to insert.</param>
		public static void Insert(WriteTransaction xact, RowType row)
		{
			// Applied straight into the write transaction; use InsertPending inside a commit
			// function instead.
			xact._zd._table_Relations.Insert(xact.write_xact, row);
		}

		/// <summary>
		/// Updates the row at the given cursor position in the relations table with the new values.
		/// </summary>
		/// <param name="xact">The write transaction.</param>
		/// <param name="cursor">Refers to the row to update.</param>
		/// <param name="row">The new values for the row.</param>
		public static void Update(WriteTransaction xact, ICursor<RowType> cursor, RowType row)
		{
			// Only the cursor's RowId is used, so the cursor must point at the intended row when
			// this is called.
			xact._zd._table_Relations.Update(xact.write_xact, cursor.RowId, row);
		}

		/// <summary>
		/// Deletes the row at the given cursor position in the relations table.
		/// </summary>
		/// <param name="xact">The write transaction.</param>
		/// <param name="cursor">Refers to the row to delete.</param>
		public static void Delete(WriteTransaction xact, ICursor<RowType> cursor)
		{
			// Only the cursor's RowId is used; the cursor's query key plays no part in which row
			// is removed.
			xact._zd._table_Relations.Delete(xact.write_xact, cursor.RowId);
		}

		/// <summary>
		/// Inserts a new row into the relations table during a commit function.
		/// </summary>
		/// <param name="xact">The write transaction.</param>
		/// <param name="row">The new row to insert.</param>
		public static void InsertPending(WriteTransaction xact, RowType row)
		{
			// Queued on the table without the write transaction, so nothing changes until
			// ApplyPending runs.
			xact._zd._table_Relations.InsertPending(row);
		}

		/// <summary>
		///  Updates the row at the given cursor position in the relations table with the new values  during a commit function.
		/// </summary>
		/// <param name="xact">The write transaction.</param>
		/// <param name="cursor">Refers to the row to update.</param>
		/// <param name="row">Indicates the new values for the row.</param>
		public static void UpdatePending(WriteTransaction xact, ICursor<RowType> cursor, RowType row)
		{
			// Queued by RowId only; the row is replaced when ApplyPending runs, not now.
			xact._zd._table_Relations.UpdatePending(cursor.RowId, row);
		}

		/// <summary>
		/// Deletes the row at the given cursor position in the relations table during a commit function.
		/// </summary>
		/// <param name="xact">The write transaction.</param>
		/// <param name="cursor">Refers to the row to delete.</param>
		public static void DeletePending(WriteTransaction xact, ICursor<RowType> cursor)
		{
			// Queued by RowId only; the row stays visible until ApplyPending runs.
			xact._zd._table_Relations.DeletePending(cursor.RowId);
		}

		/// <summary>
		/// Makes all pending changes into real changes for the Relations table.
		/// </summary>
		/// <param name="xact">The write transaction.</param>
		public static void ApplyPending(WriteTransaction xact)
		{
			// Flushes every queued insert, update and delete for this table into the write
			// transaction in one step.
			xact._zd._table_Relations.ApplyPending(xact.write_xact);
		}

		/// <summary>
		/// Returns a cursor on all rows of the relations table.  Cursors may be ordered.  The indexing key for this query is <see cref="key" />.
		/// </summary>
		/// <param name="_xact">The read transaction.</param>
		/// <returns>The cursor on all the rows.</returns>
		public static ICursor<RowType> key_(ReadTransaction _xact)
		{
			// Bounds carry prefix 1 and 3 while stored rows are projected with 2, so the
			// comparator puts the lower bound before every row and the upper bound after every
			// row.
			return new Cursor<RowType, ___lop_key_key_>((_xact)._zd._index_table_Relations_key_, (_xact)._zd._table_Relations, new ___lop_key_key_(1), new ___lop_key_key_(3));
		}

		/// <summary>
		/// Returns a cursor on rows of the relations table with container_ = <c>container_</c>.  Cursors may be ordered.  The indexing key for this query is <see cref="key" />.
		/// </summary>
		/// <param name="_xact">The read transaction.</param>
		/// <param name="container_">The key value to match.</param>
		/// <returns>The cursor on all the rows that match.</returns>
		public static ICursor<RowType> key_(ReadTransaction _xact, Symbol container_)
		{
			// Same 1 and 3 bounds with container_ fixed. The comparator stops after container_, so
			// every contained_ and application_ under it falls inside.
			return new Cursor<RowType, ___lop_key_key_>((_xact)._zd._index_table_Relations_key_, (_xact)._zd._table_Relations, new ___lop_key_key_(container_, 1), new ___lop_key_key_(container_, 3));
		}

		/// <summary>
		/// Returns a cursor on rows of the relations table with container_ = <c>container_</c> and contained_ = <c>contained_</c> Cursors may be ordered. The indexing key for this query is <see cref="key" />.
		/// </summary>
		/// <param name="_xact">The read transaction.</param>
		/// <param name="container_">The first key value to match.</param>
		/// <param name="contained_">The second key value to match.</param>
		/// <returns>The cursor on all the rows that match.</returns>
		public static ICursor<RowType> key_(ReadTransaction _xact, Symbol container_, Symbol contained_)
		{
			// Two key fields fixed; application_ is left open by the bounds.
			return new Cursor<RowType, ___lop_key_key_>((_xact)._zd._index_table_Relations_key_, (_xact)._zd._table_Relations, new ___lop_key_key_(container_, contained_, 1), new ___lop_key_key_(container_, contained_, 3));
		}

		/// <summary>
		/// Returns a cursor on rows of the relations table with container_ = <c>container_</c>, contained_ = <c>contained_</c> and application_ = <c>application_</c>. Cursors may be ordered.  The indexing key for this query is <see cref="key" />.
		/// </summary>
		/// <param name="_xact">The read transaction.</param>
		/// <param name="container_">The first key value to match.</param>
		/// <param name="contained_">The second key value to match.</param>
		/// <param name="application_">The third key value to match.</param>
		/// <returns>The cursor on all the rows that match.</returns>
		public static ICursor<RowType> key_(ReadTransaction _xact, Symbol container_, Symbol contained_, Symbol application_)
		{
			// All three key fields fixed, so the range covers only rows equal to this full key;
			// duplicates of it all fall inside.
			return new Cursor<RowType, ___lop_key_key_>((_xact)._zd._index_table_Relations_key_, (_xact)._zd._table_Relations, new ___lop_key_key_(container_, contained_, application_, 1), new ___lop_key_key_(container_, contained_, application_, 3));
		}

		/// <summary>
		/// Returns a cursor on all rows of the relations table.  Cursors may be ordered.  The indexing key for this query is <see cref="contained" />.
		/// </summary>
		/// <param name="_xact">The read transaction.</param>
		/// <returns>The cursor on all the rows.</returns>
		public static ICursor<RowType> contained_(ReadTransaction _xact)
		{
			// Range over the contained_ index, built the same way as the key_ range with bounds 1
			// and 3.
			return new Cursor<RowType, ___lop_key_contained_>((_xact)._zd._index_table_Relations_contained_, (_xact)._zd._table_Relations, new ___lop_key_contained_(1), new ___lop_key_contained_(3));
		}

		/// <summary>
		/// Returns a cursor on rows of the relations table with contained_ = <c>contained_</c>.  Cursors may be ordered.  The indexing key for this query is <see cref="contained" />.
		/// </summary>
		/// <param name="_xact">The read transaction.</param>
		/// <param name="contained_">The key value to match.</param>
		/// <returns>The cursor on all the rows that match.</returns>
		public static ICursor<RowType> contained_(ReadTransaction _xact, Symbol contained_)
		{
			// Matches every row with this contained_, whatever its container_ or application_.
			return new Cursor<RowType, ___lop_key_contained_>((_xact)._zd._index_table_Relations_contained_, (_xact)._zd._table_Relations, new ___lop_key_contained_(contained_, 1), new ___lop_key_contained_(contained_, 3));
		}

		/// <summary>
		/// Returns a cursor on all rows of the relations table.  Cursors may be ordered.  The indexing key for this query is <see cref="application" />.
		/// </summary>
		/// <param name="_xact">The read transaction.</param>
		/// <returns>The cursor on all the rows.</returns>
		public static ICursor<RowType> application_(ReadTransaction _xact)
		{
			// Range over the application_ index with bounds 1 and 3, so it spans every row.
			return new Cursor<RowType, ___lop_key_application_>((_xact)._zd._index_table_Relations_application_, (_xact)._zd._table_Relations, new ___lop_key_application_(1), new ___lop_key_application_(3));
		}

		/// <summary>
		/// Returns a cursor on rows of the relations table with application_ = <c>application_</c>.  Cursors may be ordered.  The indexing key for this query is <see cref="application" />.
		/// </summary>
		/// <param name="_xact">The read transaction.</param>
		/// <param name="application_">The key value to match.</param>
		/// <returns>The cursor on all the rows that match.</returns>
		public static ICursor<RowType> application_(ReadTransaction _xact, Symbol application_)
		{
			// Matches every row with this application_, whatever its other fields.
			return new Cursor<RowType, ___lop_key_application_>((_xact)._zd._index_table_Relations_application_, (_xact)._zd._table_Relations, new ___lop_key_application_(application_, 1), new ___lop_key_application_(application_, 3));
		}

		/// <summary>
		/// Value object for the <c>Relations</c> table type.
		/// </summary>
		public struct RowType
		{
			/// <value>
			/// The row element type is typically inferred to be <see cref="Symbol" />.
			/// </value>
			public Symbol container_;
			/// <value>
			/// The row element type is typically inferred to be <see cref="Symbol" />.
			/// </value>
			public Symbol contained_;
			/// <value>
			/// The row element type is typically inferred to be <see cref="Symbol" />.
			/// </value>
			public Symbol application_;

			/// <summary>
			/// Argument order is container_, contained_, application_, which is also the order the
			/// key index sorts by.
			/// </summary>
			public RowType(Symbol container_, Symbol contained_, Symbol application_)
			{
				this.container_ = container_;
				this.contained_ = contained_;
				this.application_ = application_;
			}
		}

		/// <summary>
		/// Index key for the key_ queries. The first number in IndexPrefix counts how many leading
		/// fields are set (0 to 3); the second marks a row (2) or a range bound (1 or 3).
		/// </summary>
		internal struct ___lop_key_key_
		{
			internal IndexPrefix __prefix;
			internal Symbol container_;
			internal Symbol contained_;
			internal Symbol application_;

			/// <summary>
			/// No fields set. Default Symbols fill the unused fields, which the comparator never
			/// reads.
			/// </summary>
			internal ___lop_key_key_(ushort _prefix)
			{
				this.container_ = default(Symbol);
				this.contained_ = default(Symbol);
				this.application_ = default(Symbol);
				this.__prefix = new IndexPrefix(0, _prefix);
			}

			/// <summary>
			/// Only container_ is set; the other fields keep default values the comparator does not
			/// reach.
			/// </summary>
			internal ___lop_key_key_(Symbol container_, ushort _prefix)
			{
				this.container_ = container_;
				this.contained_ = default(Symbol);
				this.application_ = default(Symbol);
				this.__prefix = new IndexPrefix(1, _prefix);
			}

			/// <summary>
			/// container_ and contained_ are set; application_ stays default and is not compared.
			/// </summary>
			internal ___lop_key_key_(Symbol container_, Symbol contained_, ushort _prefix)
			{
				this.container_ = container_;
				this.contained_ = contained_;
				this.application_ = default(Symbol);
				this.__prefix = new IndexPrefix(2, _prefix);
			}

			/// <summary>
			/// All three fields set, as for a full-key match.
			/// </summary>
			internal ___lop_key_key_(Symbol container_, Symbol contained_, Symbol application_, ushort _prefix)
			{
				this.container_ = container_;
				this.contained_ = contained_;
				this.application_ = application_;
				this.__prefix = new IndexPrefix(3, _prefix);
			}
		}


		/// <summary>
		/// Compares field by field, reading each prefix Field before the value it guards. Value
		/// fields are compared only when both sides carry 2 at that position, so a bound compares
		/// equal to or brackets a row as soon as its fields run out.
		/// </summary>
		internal struct ___lop_cmp_key_ : IComparer<___lop_key_key_>
		{
			public int Compare(___lop_key_key_ one, ___lop_key_key_ other)
			{
				// A difference in the prefix marker decides the order first. For example, a bound
				// with 1 sorts before a row with 2, and a bound with 3 sorts after it.
				int ___cmpf_n = one.__prefix.Field(0) - other.__prefix.Field(0);
				if (___cmpf_n != 0)
				{
					return ___cmpf_n;
				}
				// Both markers are equal here. If the marker is not 2, this side is a bound with
				// no more fields, so the remaining fields are ignored.
				if ((one).__prefix.Field(0) != 2)
				{
					return 0;
				}
				___cmpf_n = (one.container_).CompareTo(other.container_);
				if (___cmpf_n != 0)
				{
					return ___cmpf_n;
				}
				// Same marker step for the second field, so a one-field bound brackets all rows
				// that share its container_.
				___cmpf_n = one.__prefix.Field(1) - other.__prefix.Field(1);
				if (___cmpf_n != 0)
				{
					return ___cmpf_n;
				}
				if ((one).__prefix.Field(1) != 2)
				{
					return 0;
				}
				___cmpf_n = (one.contained_).CompareTo(other.contained_);
				if (___cmpf_n != 0)
				{
					return ___cmpf_n;
				}
				// Marker step for the third field, which limits a two-field bound to rows with its
				// container_ and contained_.
				___cmpf_n = one.__prefix.Field(2) - other.__prefix.Field(2);
				if (___cmpf_n != 0)
				{
					return ___cmpf_n;
				}
				if ((one).__prefix.Field(2) != 2)
				{
					return 0;
				}
				___cmpf_n = (one.application_).CompareTo(other.application_);
				if (___cmpf_n != 0)
				{
					return ___cmpf_n;
				}
				// Trailing marker; for full-key bounds this puts 1 before the matching rows and 3
				// after them.
				___cmpf_n = one.__prefix.Field(3) - other.__prefix.Field(3);
				if (___cmpf_n != 0)
				{
					return ___cmpf_n;
				}
				return 0;
			}
		}

		/// <summary>
		/// Index key for the contained_ queries, with the same prefix layout as the key_ index but
		/// with one field.
		/// </summary>
		internal struct ___lop_key_contained_
		{
			internal IndexPrefix __prefix;
			internal Symbol contained_;

			internal ___lop_key_contained_(ushort _prefix)
			{
				this.contained_ = default(Symbol);
				this.__prefix = new IndexPrefix(0, _prefix);
			}

			internal ___lop_key_contained_(Symbol contained_, ushort _prefix)
			{
				this.contained_ = contained_;
				this.__prefix = new IndexPrefix(1, _prefix);
			}
		}


		/// <summary>
		/// One-field form of the key_ comparator: prefix marker, then contained_ only when the
		/// marker is 2, then the trailing marker.
		/// </summary>
		internal struct ___lop_cmp_contained_ : IComparer<___lop_key_contained_>
		{
			public int Compare(___lop_key_contained_ one, ___lop_key_contained_ other)
			{
				int ___cmpf_n = one.__prefix.Field(0) - other.__prefix.Field(0);
				if (___cmpf_n != 0)
				{
					return ___cmpf_n;
				}
				if ((one).__prefix.Field(0) != 2)
				{
					return 0;
				}
				___cmpf_n = (one.contained_).CompareTo(other.contained_);
				if (___cmpf_n != 0)
				{
					return ___cmpf_n;
				}
				___cmpf_n = one.__prefix.Field(1) - other.__prefix.Field(1);
				if (___cmpf_n != 0)
				{
					return ___cmpf_n;
				}
				return 0;
			}
		}

		/// <summary>
		/// Index key for the application_ queries, one field, same prefix layout.
		/// </summary>
		internal struct ___lop_key_application_
		{
			internal IndexPrefix __prefix;
			internal Symbol application_;

			internal ___lop_key_application_(ushort _prefix)
			{
				this.application_ = default(Symbol);
				this.__prefix = new IndexPrefix(0, _prefix);
			}

			internal ___lop_key_application_(Symbol application_, ushort _prefix)
			{
				this.application_ = application_;
				this.__prefix = new IndexPrefix(1, _prefix);
			}
		}


		/// <summary>
		/// One-field comparator over application_, following the same marker-then-value order.
		/// </summary>
		internal struct ___lop_cmp_application_ : IComparer<___lop_key_application_>
		{
			public int Compare(___lop_key_application_ one, ___lop_key_application_ other)
			{
				int ___cmpf_n = one.__prefix.Field(0) - other.__prefix.Field(0);
				if (___cmpf_n != 0)
				{
					return ___cmpf_n;
				}
				if ((one).__prefix.Field(0) != 2)
				{
					return 0;
				}
				___cmpf_n = (one.application_).CompareTo(other.application_);
				if (___cmpf_n != 0)
				{
					return ___cmpf_n;
				}
				___cmpf_n = one.__prefix.Field(1) - other.__prefix.Field(1);
				if (___cmpf_n != 0)
				{
					return ___cmpf_n;
				}
				return 0;
			}
		}
	}
}
