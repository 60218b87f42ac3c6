using System.Collections.Generic;
using Zaltario.UBase;
using ELNEZA.Marshalling;
using ELNEZA.TES;

namespace Zaltario.USpatial.MonitorRequests
{
	/// <summary>
	/// Class <c>ExternalRolePrefix</c> provides methods for inserting, modifying and deleting prefixes in the 
	/// database, as well as allowing for database queries and handlers for database updates for 
	/// these methods on the rows in the _prefix table.
	/// <para>The methods expose an interface to the  ExternalRolePrefix table as defined in 
	/// USpatialMonitorRequests.tbs.</para>
	/// <para>Note: It is not part of the design of the schema for a client of it to instantiate this class.</para>
	/// </summary>
	public class ExternalRolePrefix
	{
		/// <summary>
		/// Internal so that only this assembly creates instances; callers use the static members.
		/// </summary>
		internal ExternalRolePrefix()
		{
		}

		/// <summary>
		/// Adds a new handler for insert operations on the  ExternalRolePrefix table.
		/// </summary>
		/// <param name="_schema">The Schema object on which to add the handler.</param>
		/// <param name="handler">The method to be called for inserts (where the paramaters are (<see cref="ICursor{RowType}" />, <see cref="RowType" />)).</param>
		public static void AddInsertHandler(Schema _schema, InsertEventHandler<RowType> handler)
		{
			(_schema._table_ExternalRolePrefix).AddInsertHandler(handler);
		}

		/// <summary>
		/// Adds a new handler for update operations on the  ExternalRolePrefix table.
		/// </summary>
		/// <param name="_schema">The Schema object on which to add the handler.</param>
		/// <param name="handler">The method to be called for updates (where the paramaters are (<see cref="ICursor{RowType}" />, <see cref="RowType" />, <see cref="RowType" />)).</param>
		public static void AddUpdateHandler(Schema _schema, UpdateEventHandler<RowType> handler)
		{
			(_schema._table_ExternalRolePrefix).AddUpdateHandler(handler);
		}

		/// <summary>
		/// Adds a new handler for delete operations on the  ExternalRolePrefix table.
		/// </summary>
		/// <param name="_schema">The Schema object on which to add the handler.</param>
		/// <param name="handler">The method to be called for deletes (parameters (<see cref="ICursor{RowType}" />, <see cref="RowType" />)).</param>
		public static void AddDeleteHandler(Schema _schema, DeleteEventHandler<RowType> handler)
		{
			(_schema._table_ExternalRolePrefix).AddDeleteHandler(handler);
		}

		/// <summary>
		/// Inserts a new row into the the ExternalRolePrefix table.
		/// </summary>
		/// <param name="xact">The write transaction.</param>
		/// <param name="row">The new row to insert.</param>
		public static void Insert(WriteTransaction xact, RowType row)
		{
			// Applied straight into the write transaction; inside a commit function use
			// InsertPending instead.
			xact._zd._table_ExternalRolePrefix.Insert(xact.write_xact, row);
		}

		/// <summary>
		/// Updates the row at the given cursor position in the ExternalRolePrefix table with the new values.
		/// </summary>
		/// <param name="xact">The write transaction.</param>
		/// <param name="cursor">Refers to the row to update.</param>
		/// <param name="row">The new values for the row.</param>
		public static void Update(WriteTransaction xact, ICursor<RowType> cursor, RowType row)
		{
			// Only the cursor's RowId is used to pick the row to replace.
			xact._zd._table_ExternalRolePrefix.Update(xact.write_xact, cursor.RowId, row);
		}

		/// <summary>
		/// Deletes the row at the given cursor position in the ExternalRolePrefix table.
		/// </summary>
		/// <param name="xact">The write transaction.</param>
		/// <param name="cursor">Refers to the row to delete.</param>
		public static void Delete(WriteTransaction xact, ICursor<RowType> cursor)
		{
			// Only the cursor's RowId is used to pick the row to remove.
			xact._zd._table_ExternalRolePrefix.Delete(xact.write_xact, cursor.RowId);
		}

		/// <summary>
		/// Inserts a new row into the ExternalRolePrefix table during a commit function.
		/// </summary>
		/// <param name="xact">The write transaction.</param>
		/// <param name="row">The new row to insert.</param>
		public static void InsertPending(WriteTransaction xact, RowType row)
		{
			// Queued without the write transaction; takes effect only when ApplyPending runs.
			xact._zd._table_ExternalRolePrefix.InsertPending(row);
		}

		/// <summary>
		///  Updates the row at the given cursor position in the ExternalRolePrefix table with the new values  during a commit function.
		/// </summary>
		/// <param name="xact">The write transaction.</param>
		/// <param name="cursor">Refers to the row to update.</param>
		/// <param name="row">Indicates the new values for the row.</param>
		public static void UpdatePending(WriteTransaction xact, ICursor<RowType> cursor, RowType row)
		{
			// Queued by RowId; the row keeps its old values until ApplyPending runs.
			xact._zd._table_ExternalRolePrefix.UpdatePending(cursor.RowId, row);
		}

		/// <summary>
		/// Deletes the row at the given cursor position in the ExternalRolePrefix table during a commit function.
		/// </summary>
		/// <param name="xact">The write transaction.</param>
		/// <param name="cursor">Refers to the row to delete.</param>
		public static void DeletePending(WriteTransaction xact, ICursor<RowType> cursor)
		{
			// Queued by RowId; the row remains until ApplyPending runs.
			xact._zd._table_ExternalRolePrefix.DeletePending(cursor.RowId);
		}

		/// <summary>
		/// Makes all pending changes into real changes for the ExternalRolePrefix table.
		/// </summary>
		/// <param name="xact">The write transaction.</param>
		public static void ApplyPending(WriteTransaction xact)
		{
			// Moves all queued changes for this table into the write transaction at once.
			xact._zd._table_ExternalRolePrefix.ApplyPending(xact.write_xact);
		}

		/// <summary>
		/// Returns a cursor on all rows of the ExternalRolePrefix table.  Cursors may be ordered.  The indexing key for this query is <see cref="prefix" />.
		/// </summary>
		/// <param name="_xact">The read transaction.</param>
		/// <returns>The cursor on all the rows.</returns>
		public static ICursor<RowType> prefix_(ReadTransaction _xact)
		{
			// The bounds use 1 and 3 around the row marker 2, so this range spans every prefix,
			// including null or empty ones.
			return new Cursor<RowType, ___lop_key_prefix_>((_xact)._zd._index_table_ExternalRolePrefix_prefix_, (_xact)._zd._table_ExternalRolePrefix, new ___lop_key_prefix_(1), new ___lop_key_prefix_(3));
		}

		/// <summary>
		/// Returns a cursor on rows of the ExternalRolePrefix table with prefix_ = <c>prefix_</c>.  Cursors may be ordered.  The indexing key for this query is <see cref="prefix" />.
		/// </summary>
		/// <param name="_xact">The read transaction.</param>
		/// <param name="prefix_">The key value to match.</param>
		/// <returns>The cursor on all the rows that match.</returns>
		public static ICursor<RowType> prefix_(ReadTransaction _xact, string prefix_)
		{
			// Matches rows whose prefix_ equals this string exactly under ordinal comparison. It
			// is not a starts-with search.
			return new Cursor<RowType, ___lop_key_prefix_>((_xact)._zd._index_table_ExternalRolePrefix_prefix_, (_xact)._zd._table_ExternalRolePrefix, new ___lop_key_prefix_(prefix_, 1), new ___lop_key_prefix_(prefix_, 3));
		}

		/// <summary>
		/// Value object for the <c>ExternalRolePrefix</c> table type.
		/// </summary>
		public struct RowType
		{
			/// <value>
			/// The row element type is typically inferred to be <see cref="string" />.
			/// </value>
			public string prefix_;

			/// <summary>
			/// A single string column forms the whole row and also its only index key.
			/// </summary>
			public RowType(string prefix_)
			{
				this.prefix_ = prefix_;
			}
		}

		/// <summary>
		/// Index key for prefix_ queries. IndexPrefix holds the set-field count (0 or 1) and the
		/// row (2) or bound (1, 3) marker.
		/// </summary>
		internal struct ___lop_key_prefix_
		{
			internal IndexPrefix __prefix;
			internal string prefix_;

			/// <summary>
			/// The string field is filled only so it holds a value; with no fields set the
			/// comparator never reads it.
			/// </summary>
			internal ___lop_key_prefix_(ushort _prefix)
			{
				this.prefix_ = new string('0', 0);
				this.__prefix = new IndexPrefix(0, _prefix);
			}

			/// <summary>
			/// One field set. The string is kept as passed, so matching is case-sensitive.
			/// </summary>
			internal ___lop_key_prefix_(string prefix_, ushort _prefix)
			{
				this.prefix_ = prefix_;
				this.__prefix = new IndexPrefix(1, _prefix);
			}
		}


		/// <summary>
		/// Same marker-then-value order as the other comparators, but the value step compares
		/// strings.
		/// </summary>
		internal struct ___lop_cmp_prefix_ : IComparer<___lop_key_prefix_>
		{
			public int Compare(___lop_key_prefix_ one, ___lop_key_prefix_ other)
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
				// Ordinal comparison keeps the order independent of culture, so index order stays
				// the same on every machine.
				___cmpf_n = (string.Compare(one.prefix_, other.prefix_, System.StringComparison.Ordinal));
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
