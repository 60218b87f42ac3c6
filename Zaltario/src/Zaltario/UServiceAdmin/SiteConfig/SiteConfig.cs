/*
 * Exposes five tables as static classes whose methods forward to table and index objects: disabled
 * services, desired and actual state, time-stamped commentary, and an automatic-deployment flag.
 * Handlers are registered through a Schema, and reads and writes reach the tables through a
 * transaction's _zd. Writes either go straight into the write transaction or wait in a queue on
 * the table until ApplyPending flushes them with that transaction. Reads return cursors over one
 * index, bounded by a lower and an upper key built from the same column values. Each index has a
 * key struct and a comparer that orders keys column by column, and the comparer uses the markers
 * in the key's IndexPrefix to decide how far to compare.
 */
namespace Zaltario.UServiceAdmin.SiteConfig
{
	/// <summary>
	/// Static access to the disabled-services table. The internal constructor keeps code outside
	/// the assembly from creating instances, and every member takes the Schema or transaction that
	/// holds the table.
	/// </summary>
	public class DisabledServices
	{
		internal DisabledServices() { }
		/// <summary>
		/// Handlers go to the table field of the Schema, while inserts, updates, deletes and
		/// cursors reach a table through the transaction's _zd object.
		/// </summary>
		public static void AddInsertHandler(Schema _schema, Zaltario.UBase.InsertEventHandler<DisabledServices.RowType> handler)
		{
			_schema._table_DisabledServices.AddInsertHandler(handler);
		}
		public static void AddUpdateHandler(Schema _schema, Zaltario.UBase.UpdateEventHandler<DisabledServices.RowType> handler)
		{
			_schema._table_DisabledServices.AddUpdateHandler(handler);
		}
		public static void AddDeleteHandler(Schema _schema, Zaltario.UBase.DeleteEventHandler<DisabledServices.RowType> handler)
		{
			_schema._table_DisabledServices.AddDeleteHandler(handler);
		}
		/// <summary>
		/// Writes at once inside xact.write_xact. InsertPending, by contrast, only queues the row
		/// on the table.
		/// </summary>
		public static void Insert(WriteTransaction xact, DisabledServices.RowType row)
		{
			xact._zd._table_DisabledServices.Insert(xact.write_xact, row);
		}
		/// <summary>
		/// The row to replace is named by cursor.RowId, so the cursor must stand on the intended
		/// row. The whole new row value is passed, not single columns.
		/// </summary>
		public static void Update(WriteTransaction xact, Zaltario.UBase.ICursor<DisabledServices.RowType> cursor, DisabledServices.RowType row)
		{
			xact._zd._table_DisabledServices.Update(xact.write_xact, cursor.RowId, row);
		}
		/// <summary>
		/// Deletes whichever row cursor.RowId names at the time of the call.
		/// </summary>
		public static void Delete(WriteTransaction xact, Zaltario.UBase.ICursor<DisabledServices.RowType> cursor)
		{
			xact._zd._table_DisabledServices.Delete(xact.write_xact, cursor.RowId);
		}
		/// <summary>
		/// Queues the row on the table without passing write_xact. Nothing reaches the transaction
		/// until ApplyPending runs for this table.
		/// </summary>
		public static void InsertPending(WriteTransaction xact, DisabledServices.RowType row)
		{
			xact._zd._table_DisabledServices.InsertPending(row);
		}
		/// <summary>
		/// cursor.RowId is read now, when the update is queued, not when ApplyPending later runs.
		/// </summary>
		public static void UpdatePending(WriteTransaction xact, Zaltario.UBase.ICursor<DisabledServices.RowType> cursor, DisabledServices.RowType row)
		{
			xact._zd._table_DisabledServices.UpdatePending(cursor.RowId, row);
		}
		public static void DeletePending(WriteTransaction xact, Zaltario.UBase.ICursor<DisabledServices.RowType> cursor)
		{
			xact._zd._table_DisabledServices.DeletePending(cursor.RowId);
		}
		/// <summary>
		/// Flushes what InsertPending, UpdatePending and DeletePending queued on this table into
		/// xact.write_xact. Queued changes that are never followed by this call are not written
		/// through the transaction.
		/// </summary>
		public static void ApplyPending(WriteTransaction xact)
		{
			xact._zd._table_DisabledServices.ApplyPending(xact.write_xact);
		}
		/// <summary>
		/// Both bounds are built with no column set and differ only in the ushort marker, 1 for the
		/// lower bound and 3 for the upper. Because no service is compared, the range is not
		/// narrowed by any column.
		/// </summary>
		public static Zaltario.UBase.ICursor<DisabledServices.RowType> service_(ReadTransaction _xact)
		{
			return new ELNEZA.TES.Cursor<DisabledServices.RowType, DisabledServices.___lop_key_service_>(_xact._zd._index_table_DisabledServices_service_, _xact._zd._table_DisabledServices, new DisabledServices.___lop_key_service_(1), new DisabledServices.___lop_key_service_(3));
		}
		/// <summary>
		/// The same bounds, but with service_ set on both, so only keys whose service compares
		/// equal to service_ fall inside the range.
		/// </summary>
		public static Zaltario.UBase.ICursor<DisabledServices.RowType> service_(ReadTransaction _xact, Service service_)
		{
			return new ELNEZA.TES.Cursor<DisabledServices.RowType, DisabledServices.___lop_key_service_>(_xact._zd._index_table_DisabledServices_service_, _xact._zd._table_DisabledServices, new DisabledServices.___lop_key_service_(service_, 1), new DisabledServices.___lop_key_service_(service_, 3));
		}
		/// <summary>
		/// Row value of this table. Because the SortedSet field is a reference, copying a RowType
		/// copies the reference, and the copies share one set of cells.
		/// </summary>
		public struct RowType
		{
			public Service service_;
			public System.Collections.Generic.SortedSet<Zaltario.UCell.Cell> cells_;
			public RowType(Service service_, System.Collections.Generic.SortedSet<Zaltario.UCell.Cell> cells_)
			{
				this.service_ = service_;
				this.cells_ = cells_;
			}
		}
		/// <summary>
		/// Key of the service_ index. The first IndexPrefix argument is 0 when no column is filled
		/// and 1 when service_ is filled, and the second carries the bound marker.
		/// </summary>
		internal struct ___lop_key_service_
		{
			internal ELNEZA.TES.IndexPrefix __prefix;
			internal Service service_;
			internal ___lop_key_service_(ushort _prefix)
			{
				// Only fills the field. The comparer reads service_ only when both keys have
				// Field(0) equal to 2.
				service_ = default(Service);
				__prefix = new ELNEZA.TES.IndexPrefix(0, _prefix);
			}
			internal ___lop_key_service_(Service service_, ushort _prefix)
			{
				this.service_ = service_;
				__prefix = new ELNEZA.TES.IndexPrefix(1, _prefix);
			}
		}
		/// <summary>
		/// Orders keys marker by marker. A column value is compared only where both keys carry 2 at
		/// that position.
		/// </summary>
		internal struct ___lop_cmp_service_ : System.Collections.Generic.IComparer<DisabledServices.___lop_key_service_>
		{
			public int Compare(DisabledServices.___lop_key_service_ one, DisabledServices.___lop_key_service_ other)
			{
				int r;
				// The Field values are subtracted. For example, 1 against 2 gives -1 and 3 against
				// 2 gives 1, so keys carrying 1 and 3 sort on either side of a key carrying 2 at
				// the same position.
				r = one.__prefix.Field(0) - other.__prefix.Field(0);
				if (r != 0) return r;
				// At this point the markers are equal. Any marker other than 2 ends the comparison
				// as equal, so a bound with no service set compares equal to other keys with the
				// same marker.
				if (one.__prefix.Field(0) != 2) return 0;
				r = one.service_.CompareTo(other.service_);
				if (r != 0) return r;
				// After equal services, the next marker decides, in the same way, whether the
				// lower and upper bounds sort around the key.
				r = one.__prefix.Field(1) - other.__prefix.Field(1);
				if (r != 0) return r;
				return 0;
			}
		}
	}
	/// <summary>
	/// Table of State rows with three indexes: service_ (optionally narrowed by cell), node_, and
	/// service_ref_ (keyed by service alone). Writes follow the same direct and queued paths as
	/// DisabledServices.
	/// </summary>
	public class DesiredState
	{
		internal DesiredState() { }
		public static void AddInsertHandler(Schema _schema, Zaltario.UBase.InsertEventHandler<State> handler)
		{
			_schema._table_DesiredState.AddInsertHandler(handler);
		}
		public static void AddUpdateHandler(Schema _schema, Zaltario.UBase.UpdateEventHandler<State> handler)
		{
			_schema._table_DesiredState.AddUpdateHandler(handler);
		}
		public static void AddDeleteHandler(Schema _schema, Zaltario.UBase.DeleteEventHandler<State> handler)
		{
			_schema._table_DesiredState.AddDeleteHandler(handler);
		}
		/// <summary>
		/// Direct insert into xact.write_xact. Use InsertPending together with ApplyPending to
		/// defer the write.
		/// </summary>
		public static void Insert(WriteTransaction xact, State row)
		{
			xact._zd._table_DesiredState.Insert(xact.write_xact, row);
		}
		/// <summary>
		/// Needs a cursor positioned on the row to replace, because only its RowId is passed on.
		/// </summary>
		public static void Update(WriteTransaction xact, Zaltario.UBase.ICursor<State> cursor, State row)
		{
			xact._zd._table_DesiredState.Update(xact.write_xact, cursor.RowId, row);
		}
		public static void Delete(WriteTransaction xact, Zaltario.UBase.ICursor<State> cursor)
		{
			xact._zd._table_DesiredState.Delete(xact.write_xact, cursor.RowId);
		}
		public static void InsertPending(WriteTransaction xact, State row)
		{
			xact._zd._table_DesiredState.InsertPending(row);
		}
		public static void UpdatePending(WriteTransaction xact, Zaltario.UBase.ICursor<State> cursor, State row)
		{
			xact._zd._table_DesiredState.UpdatePending(cursor.RowId, row);
		}
		public static void DeletePending(WriteTransaction xact, Zaltario.UBase.ICursor<State> cursor)
		{
			xact._zd._table_DesiredState.DeletePending(cursor.RowId);
		}
		/// <summary>
		/// Applies every change queued on the DesiredState table through xact.write_xact.
		/// </summary>
		public static void ApplyPending(WriteTransaction xact)
		{
			xact._zd._table_DesiredState.ApplyPending(xact.write_xact);
		}
		/// <summary>
		/// Bounds with no column set, differing only in the 1 and 3 markers, so the service_ index
		/// is walked without narrowing.
		/// </summary>
		public static Zaltario.UBase.ICursor<State> service_(ReadTransaction _xact)
		{
			return new ELNEZA.TES.Cursor<State, DesiredState.___lop_key_service_>(_xact._zd._index_table_DesiredState_service_, _xact._zd._table_DesiredState, new DesiredState.___lop_key_service_(1), new DesiredState.___lop_key_service_(3));
		}
		public static Zaltario.UBase.ICursor<State> service_(ReadTransaction _xact, Service service_)
		{
			return new ELNEZA.TES.Cursor<State, DesiredState.___lop_key_service_>(_xact._zd._index_table_DesiredState_service_, _xact._zd._table_DesiredState, new DesiredState.___lop_key_service_(service_, 1), new DesiredState.___lop_key_service_(service_, 3));
		}
		/// <summary>
		/// The narrowest service_ lookup. Both bounds are built with service and cell set (first
		/// IndexPrefix argument 2), so only keys matching both columns fall in range.
		/// </summary>
		public static Zaltario.UBase.ICursor<State> service_(ReadTransaction _xact, Service service_, Zaltario.UCell.Cell cell_)
		{
			return new ELNEZA.TES.Cursor<State, DesiredState.___lop_key_service_>(_xact._zd._index_table_DesiredState_service_, _xact._zd._table_DesiredState, new DesiredState.___lop_key_service_(service_, cell_, 1), new DesiredState.___lop_key_service_(service_, cell_, 3));
		}
		/// <summary>
		/// The node_ index is read with no node set, so this range is not narrowed by node.
		/// </summary>
		public static Zaltario.UBase.ICursor<State> node_(ReadTransaction _xact)
		{
			return new ELNEZA.TES.Cursor<State, DesiredState.___lop_key_node_>(_xact._zd._index_table_DesiredState_node_, _xact._zd._table_DesiredState, new DesiredState.___lop_key_node_(1), new DesiredState.___lop_key_node_(3));
		}
		public static Zaltario.UBase.ICursor<State> node_(ReadTransaction _xact, Node node_)
		{
			return new ELNEZA.TES.Cursor<State, DesiredState.___lop_key_node_>(_xact._zd._index_table_DesiredState_node_, _xact._zd._table_DesiredState, new DesiredState.___lop_key_node_(node_, 1), new DesiredState.___lop_key_node_(node_, 3));
		}
		/// <summary>
		/// service_ref_ is a separate index keyed only by service. Its key has no cell, so it
		/// offers no lookup by cell.
		/// </summary>
		public static Zaltario.UBase.ICursor<State> service_ref_(ReadTransaction _xact)
		{
			return new ELNEZA.TES.Cursor<State, DesiredState.___lop_key_service_ref_>(_xact._zd._index_table_DesiredState_service_ref_, _xact._zd._table_DesiredState, new DesiredState.___lop_key_service_ref_(1), new DesiredState.___lop_key_service_ref_(3));
		}
		public static Zaltario.UBase.ICursor<State> service_ref_(ReadTransaction _xact, Service service_)
		{
			return new ELNEZA.TES.Cursor<State, DesiredState.___lop_key_service_ref_>(_xact._zd._index_table_DesiredState_service_ref_, _xact._zd._table_DesiredState, new DesiredState.___lop_key_service_ref_(service_, 1), new DesiredState.___lop_key_service_ref_(service_, 3));
		}
		/// <summary>
		/// Key of up to two columns. The constructors fill nothing, the service, or the service and
		/// the cell, passing 0, 1 or 2 as the first IndexPrefix argument.
		/// </summary>
		internal struct ___lop_key_service_
		{
			internal ELNEZA.TES.IndexPrefix __prefix;
			internal Service service_;
			internal Zaltario.UCell.Cell cell_;
			internal ___lop_key_service_(ushort _prefix)
			{
				service_ = default(Service);
				cell_ = default(Zaltario.UCell.Cell);
				__prefix = new ELNEZA.TES.IndexPrefix(0, _prefix);
			}
			internal ___lop_key_service_(Service service_, ushort _prefix)
			{
				this.service_ = service_;
				cell_ = default(Zaltario.UCell.Cell);
				__prefix = new ELNEZA.TES.IndexPrefix(1, _prefix);
			}
			internal ___lop_key_service_(Service service_, Zaltario.UCell.Cell cell_, ushort _prefix)
			{
				this.service_ = service_;
				this.cell_ = cell_;
				__prefix = new ELNEZA.TES.IndexPrefix(2, _prefix);
			}
		}
		internal struct ___lop_cmp_service_ : System.Collections.Generic.IComparer<DesiredState.___lop_key_service_>
		{
			/// <summary>
			/// Walks the markers in order: Field(0), then the service, then Field(1), then the
			/// cell, then Field(2). It stops wherever a marker differs or is not 2.
			/// </summary>
			public int Compare(DesiredState.___lop_key_service_ one, DesiredState.___lop_key_service_ other)
			{
				int r;
				r = one.__prefix.Field(0) - other.__prefix.Field(0);
				if (r != 0) return r;
				if (one.__prefix.Field(0) != 2) return 0;
				r = one.service_.CompareTo(other.service_);
				if (r != 0) return r;
				r = one.__prefix.Field(1) - other.__prefix.Field(1);
				if (r != 0) return r;
				// The cell is compared only when both keys still carry 2 at position 1. A bound
				// built with only a service stops here and compares equal to keys with any cell.
				if (one.__prefix.Field(1) != 2) return 0;
				r = one.cell_.CompareTo(other.cell_);
				if (r != 0) return r;
				// Final tie-break. The 1 and 3 markers of bounds built with both columns place
				// them on either side of a key carrying 2 here.
				r = one.__prefix.Field(2) - other.__prefix.Field(2);
				if (r != 0) return r;
				return 0;
			}
		}
		/// <summary>
		/// Key of the node_ index: either no column, or the node filled with first IndexPrefix
		/// argument 1.
		/// </summary>
		internal struct ___lop_key_node_
		{
			internal ELNEZA.TES.IndexPrefix __prefix;
			internal Node node_;
			internal ___lop_key_node_(ushort _prefix)
			{
				node_ = default(Node);
				__prefix = new ELNEZA.TES.IndexPrefix(0, _prefix);
			}
			internal ___lop_key_node_(Node node_, ushort _prefix)
			{
				this.node_ = node_;
				__prefix = new ELNEZA.TES.IndexPrefix(1, _prefix);
			}
		}
		internal struct ___lop_cmp_node_ : System.Collections.Generic.IComparer<DesiredState.___lop_key_node_>
		{
			public int Compare(DesiredState.___lop_key_node_ one, DesiredState.___lop_key_node_ other)
			{
				int r;
				r = one.__prefix.Field(0) - other.__prefix.Field(0);
				if (r != 0) return r;
				if (one.__prefix.Field(0) != 2) return 0;
				// Node's own CompareTo decides the order within equal markers.
				r = one.node_.CompareTo(other.node_);
				if (r != 0) return r;
				r = one.__prefix.Field(1) - other.__prefix.Field(1);
				if (r != 0) return r;
				return 0;
			}
		}
		/// <summary>
		/// Key of the service_ref_ index. It has the same shape as the DisabledServices service key
		/// but uses its own index field.
		/// </summary>
		internal struct ___lop_key_service_ref_
		{
			internal ELNEZA.TES.IndexPrefix __prefix;
			internal Service service_;
			internal ___lop_key_service_ref_(ushort _prefix)
			{
				service_ = default(Service);
				__prefix = new ELNEZA.TES.IndexPrefix(0, _prefix);
			}
			internal ___lop_key_service_ref_(Service service_, ushort _prefix)
			{
				this.service_ = service_;
				__prefix = new ELNEZA.TES.IndexPrefix(1, _prefix);
			}
		}
		internal struct ___lop_cmp_service_ref_ : System.Collections.Generic.IComparer<DesiredState.___lop_key_service_ref_>
		{
			/// <summary>
			/// Same marker logic as the node_ comparer, but applied to the service only.
			/// </summary>
			public int Compare(DesiredState.___lop_key_service_ref_ one, DesiredState.___lop_key_service_ref_ other)
			{
				int r;
				r = one.__prefix.Field(0) - other.__prefix.Field(0);
				if (r != 0) return r;
				if (one.__prefix.Field(0) != 2) return 0;
				r = one.service_.CompareTo(other.service_);
				if (r != 0) return r;
				r = one.__prefix.Field(1) - other.__prefix.Field(1);
				if (r != 0) return r;
				return 0;
			}
		}
	}
	/// <summary>
	/// Mirrors DesiredState on its own table and index fields. It has the service_ (optionally with
	/// cell) and node_ indexes but no service_ref_ index.
	/// </summary>
	public class ActualState
	{
		internal ActualState() { }
		public static void AddInsertHandler(Schema _schema, Zaltario.UBase.InsertEventHandler<State> handler)
		{
			_schema._table_ActualState.AddInsertHandler(handler);
		}
		public static void AddUpdateHandler(Schema _schema, Zaltario.UBase.UpdateEventHandler<State> handler)
		{
			_schema._table_ActualState.AddUpdateHandler(handler);
		}
		public static void AddDeleteHandler(Schema _schema, Zaltario.UBase.DeleteEventHandler<State> handler)
		{
			_schema._table_ActualState.AddDeleteHandler(handler);
		}
		/// <summary>
		/// Direct write into xact.write_xact. Any insert handler registered through the Schema is
		/// attached to this same table object.
		/// </summary>
		public static void Insert(WriteTransaction xact, State row)
		{
			xact._zd._table_ActualState.Insert(xact.write_xact, row);
		}
		public static void Update(WriteTransaction xact, Zaltario.UBase.ICursor<State> cursor, State row)
		{
			xact._zd._table_ActualState.Update(xact.write_xact, cursor.RowId, row);
		}
		public static void Delete(WriteTransaction xact, Zaltario.UBase.ICursor<State> cursor)
		{
			xact._zd._table_ActualState.Delete(xact.write_xact, cursor.RowId);
		}
		/// <summary>
		/// Deferred counterpart of Insert. The row stays queued on the table until ApplyPending.
		/// </summary>
		public static void InsertPending(WriteTransaction xact, State row)
		{
			xact._zd._table_ActualState.InsertPending(row);
		}
		public static void UpdatePending(WriteTransaction xact, Zaltario.UBase.ICursor<State> cursor, State row)
		{
			xact._zd._table_ActualState.UpdatePending(cursor.RowId, row);
		}
		public static void DeletePending(WriteTransaction xact, Zaltario.UBase.ICursor<State> cursor)
		{
			xact._zd._table_ActualState.DeletePending(cursor.RowId);
		}
		/// <summary>
		/// Must follow the queue calls for their changes to be written through this transaction.
		/// </summary>
		public static void ApplyPending(WriteTransaction xact)
		{
			xact._zd._table_ActualState.ApplyPending(xact.write_xact);
		}
		public static Zaltario.UBase.ICursor<State> service_(ReadTransaction _xact)
		{
			return new ELNEZA.TES.Cursor<State, ActualState.___lop_key_service_>(_xact._zd._index_table_ActualState_service_, _xact._zd._table_ActualState, new ActualState.___lop_key_service_(1), new ActualState.___lop_key_service_(3));
		}
		public static Zaltario.UBase.ICursor<State> service_(ReadTransaction _xact, Service service_)
		{
			return new ELNEZA.TES.Cursor<State, ActualState.___lop_key_service_>(_xact._zd._index_table_ActualState_service_, _xact._zd._table_ActualState, new ActualState.___lop_key_service_(service_, 1), new ActualState.___lop_key_service_(service_, 3));
		}
		/// <summary>
		/// Both bounds carry the service and the cell, so the range holds only keys matching that
		/// pair.
		/// </summary>
		public static Zaltario.UBase.ICursor<State> service_(ReadTransaction _xact, Service service_, Zaltario.UCell.Cell cell_)
		{
			return new ELNEZA.TES.Cursor<State, ActualState.___lop_key_service_>(_xact._zd._index_table_ActualState_service_, _xact._zd._table_ActualState, new ActualState.___lop_key_service_(service_, cell_, 1), new ActualState.___lop_key_service_(service_, cell_, 3));
		}
		public static Zaltario.UBase.ICursor<State> node_(ReadTransaction _xact)
		{
			return new ELNEZA.TES.Cursor<State, ActualState.___lop_key_node_>(_xact._zd._index_table_ActualState_node_, _xact._zd._table_ActualState, new ActualState.___lop_key_node_(1), new ActualState.___lop_key_node_(3));
		}
		/// <summary>
		/// Bounds with node_ set on both narrow the range to keys whose node compares equal.
		/// </summary>
		public static Zaltario.UBase.ICursor<State> node_(ReadTransaction _xact, Node node_)
		{
			return new ELNEZA.TES.Cursor<State, ActualState.___lop_key_node_>(_xact._zd._index_table_ActualState_node_, _xact._zd._table_ActualState, new ActualState.___lop_key_node_(node_, 1), new ActualState.___lop_key_node_(node_, 3));
		}
		/// <summary>
		/// Identical layout to DesiredState's service key, but typed separately so each table's
		/// index uses its own comparer.
		/// </summary>
		internal struct ___lop_key_service_
		{
			internal ELNEZA.TES.IndexPrefix __prefix;
			internal Service service_;
			internal Zaltario.UCell.Cell cell_;
			internal ___lop_key_service_(ushort _prefix)
			{
				service_ = default(Service);
				cell_ = default(Zaltario.UCell.Cell);
				__prefix = new ELNEZA.TES.IndexPrefix(0, _prefix);
			}
			internal ___lop_key_service_(Service service_, ushort _prefix)
			{
				this.service_ = service_;
				cell_ = default(Zaltario.UCell.Cell);
				__prefix = new ELNEZA.TES.IndexPrefix(1, _prefix);
			}
			internal ___lop_key_service_(Service service_, Zaltario.UCell.Cell cell_, ushort _prefix)
			{
				this.service_ = service_;
				this.cell_ = cell_;
				__prefix = new ELNEZA.TES.IndexPrefix(2, _prefix);
			}
		}
		internal struct ___lop_cmp_service_ : System.Collections.Generic.IComparer<ActualState.___lop_key_service_>
		{
			public int Compare(ActualState.___lop_key_service_ one, ActualState.___lop_key_service_ other)
			{
				int r;
				r = one.__prefix.Field(0) - other.__prefix.Field(0);
				if (r != 0) return r;
				if (one.__prefix.Field(0) != 2) return 0;
				r = one.service_.CompareTo(other.service_);
				if (r != 0) return r;
				r = one.__prefix.Field(1) - other.__prefix.Field(1);
				if (r != 0) return r;
				// A key built with only a service ends the comparison here, so a service-only
				// cursor spans all cells of that service.
				if (one.__prefix.Field(1) != 2) return 0;
				r = one.cell_.CompareTo(other.cell_);
				if (r != 0) return r;
				r = one.__prefix.Field(2) - other.__prefix.Field(2);
				if (r != 0) return r;
				return 0;
			}
		}
		internal struct ___lop_key_node_
		{
			internal ELNEZA.TES.IndexPrefix __prefix;
			internal Node node_;
			internal ___lop_key_node_(ushort _prefix)
			{
				node_ = default(Node);
				__prefix = new ELNEZA.TES.IndexPrefix(0, _prefix);
			}
			internal ___lop_key_node_(Node node_, ushort _prefix)
			{
				this.node_ = node_;
				__prefix = new ELNEZA.TES.IndexPrefix(1, _prefix);
			}
		}
		internal struct ___lop_cmp_node_ : System.Collections.Generic.IComparer<ActualState.___lop_key_node_>
		{
			/// <summary>
			/// Compares markers, then the node, then the closing marker. This matches the
			/// DesiredState node comparer.
			/// </summary>
			public int Compare(ActualState.___lop_key_node_ one, ActualState.___lop_key_node_ other)
			{
				int r;
				r = one.__prefix.Field(0) - other.__prefix.Field(0);
				if (r != 0) return r;
				if (one.__prefix.Field(0) != 2) return 0;
				r = one.node_.CompareTo(other.node_);
				if (r != 0) return r;
				r = one.__prefix.Field(1) - other.__prefix.Field(1);
				if (r != 0) return r;
				return 0;
			}
		}
	}
	/// <summary>
	/// Table of time-stamped messages, indexed by time_.
	/// </summary>
	public class Commentary
	{
		internal Commentary() { }
		public static void AddInsertHandler(Schema _schema, Zaltario.UBase.InsertEventHandler<Commentary.RowType> handler)
		{
			_schema._table_Commentary.AddInsertHandler(handler);
		}
		public static void AddUpdateHandler(Schema _schema, Zaltario.UBase.UpdateEventHandler<Commentary.RowType> handler)
		{
			_schema._table_Commentary.AddUpdateHandler(handler);
		}
		public static void AddDeleteHandler(Schema _schema, Zaltario.UBase.DeleteEventHandler<Commentary.RowType> handler)
		{
			_schema._table_Commentary.AddDeleteHandler(handler);
		}
		public static void Insert(WriteTransaction xact, Commentary.RowType row)
		{
			xact._zd._table_Commentary.Insert(xact.write_xact, row);
		}
		public static void Update(WriteTransaction xact, Zaltario.UBase.ICursor<Commentary.RowType> cursor, Commentary.RowType row)
		{
			xact._zd._table_Commentary.Update(xact.write_xact, cursor.RowId, row);
		}
		public static void Delete(WriteTransaction xact, Zaltario.UBase.ICursor<Commentary.RowType> cursor)
		{
			xact._zd._table_Commentary.Delete(xact.write_xact, cursor.RowId);
		}
		public static void InsertPending(WriteTransaction xact, Commentary.RowType row)
		{
			xact._zd._table_Commentary.InsertPending(row);
		}
		public static void UpdatePending(WriteTransaction xact, Zaltario.UBase.ICursor<Commentary.RowType> cursor, Commentary.RowType row)
		{
			xact._zd._table_Commentary.UpdatePending(cursor.RowId, row);
		}
		public static void DeletePending(WriteTransaction xact, Zaltario.UBase.ICursor<Commentary.RowType> cursor)
		{
			xact._zd._table_Commentary.DeletePending(cursor.RowId);
		}
		public static void ApplyPending(WriteTransaction xact)
		{
			xact._zd._table_Commentary.ApplyPending(xact.write_xact);
		}
		/// <summary>
		/// Unnarrowed walk of the time_ index, with bounds differing only in the 1 and 3 markers.
		/// </summary>
		public static Zaltario.UBase.ICursor<Commentary.RowType> time_(ReadTransaction _xact)
		{
			return new ELNEZA.TES.Cursor<Commentary.RowType, Commentary.___lop_key_time_>(_xact._zd._index_table_Commentary_time_, _xact._zd._table_Commentary, new Commentary.___lop_key_time_(1), new Commentary.___lop_key_time_(3));
		}
		/// <summary>
		/// Only keys whose time compares equal to time_ fall between the bounds. A different tick
		/// count falls outside the range.
		/// </summary>
		public static Zaltario.UBase.ICursor<Commentary.RowType> time_(ReadTransaction _xact, System.DateTime time_)
		{
			return new ELNEZA.TES.Cursor<Commentary.RowType, Commentary.___lop_key_time_>(_xact._zd._index_table_Commentary_time_, _xact._zd._table_Commentary, new Commentary.___lop_key_time_(time_, 1), new Commentary.___lop_key_time_(time_, 3));
		}
		/// <summary>
		/// Row value: a timestamp and a message string.
		/// </summary>
		public struct RowType
		{
			public System.DateTime time_;
			public string message_;
			public RowType(System.DateTime time_, string message_)
			{
				this.time_ = time_;
				this.message_ = message_;
			}
		}
		internal struct ___lop_key_time_
		{
			internal ELNEZA.TES.IndexPrefix __prefix;
			internal System.DateTime time_;
			/// <summary>
			/// Bound with no time set. time_ holds default(DateTime) only to fill the field.
			/// </summary>
			internal ___lop_key_time_(ushort _prefix)
			{
				time_ = default(System.DateTime);
				__prefix = new ELNEZA.TES.IndexPrefix(0, _prefix);
			}
			internal ___lop_key_time_(System.DateTime time_, ushort _prefix)
			{
				this.time_ = time_;
				__prefix = new ELNEZA.TES.IndexPrefix(1, _prefix);
			}
		}
		internal struct ___lop_cmp_time_ : System.Collections.Generic.IComparer<Commentary.___lop_key_time_>
		{
			public int Compare(Commentary.___lop_key_time_ one, Commentary.___lop_key_time_ other)
			{
				int r;
				r = one.__prefix.Field(0) - other.__prefix.Field(0);
				if (r != 0) return r;
				if (one.__prefix.Field(0) != 2) return 0;
				// DateTime.CompareTo compares ticks and ignores Kind, so a local and a UTC value
				// with equal ticks compare as equal here.
				r = one.time_.CompareTo(other.time_);
				if (r != 0) return r;
				r = one.__prefix.Field(1) - other.__prefix.Field(1);
				if (r != 0) return r;
				return 0;
			}
		}
	}
	/// <summary>
	/// Table holding a single boolean flag, indexed on that flag.
	/// </summary>
	public class AutomaticDeployment
	{
		internal AutomaticDeployment() { }
		public static void AddInsertHandler(Schema _schema, Zaltario.UBase.InsertEventHandler<AutomaticDeployment.RowType> handler)
		{
			_schema._table_AutomaticDeployment.AddInsertHandler(handler);
		}
		public static void AddUpdateHandler(Schema _schema, Zaltario.UBase.UpdateEventHandler<AutomaticDeployment.RowType> handler)
		{
			_schema._table_AutomaticDeployment.AddUpdateHandler(handler);
		}
		public static void AddDeleteHandler(Schema _schema, Zaltario.UBase.DeleteEventHandler<AutomaticDeployment.RowType> handler)
		{
			_schema._table_AutomaticDeployment.AddDeleteHandler(handler);
		}
		public static void Insert(WriteTransaction xact, AutomaticDeployment.RowType row)
		{
			xact._zd._table_AutomaticDeployment.Insert(xact.write_xact, row);
		}
		public static void Update(WriteTransaction xact, Zaltario.UBase.ICursor<AutomaticDeployment.RowType> cursor, AutomaticDeployment.RowType row)
		{
			xact._zd._table_AutomaticDeployment.Update(xact.write_xact, cursor.RowId, row);
		}
		public static void Delete(WriteTransaction xact, Zaltario.UBase.ICursor<AutomaticDeployment.RowType> cursor)
		{
			xact._zd._table_AutomaticDeployment.Delete(xact.write_xact, cursor.RowId);
		}
		public static void InsertPending(WriteTransaction xact, AutomaticDeployment.RowType row)
		{
			xact._zd._table_AutomaticDeployment.InsertPending(row);
		}
		public static void UpdatePending(WriteTransaction xact, Zaltario.UBase.ICursor<AutomaticDeployment.RowType> cursor, AutomaticDeployment.RowType row)
		{
			xact._zd._table_AutomaticDeployment.UpdatePending(cursor.RowId, row);
		}
		public static void DeletePending(WriteTransaction xact, Zaltario.UBase.ICursor<AutomaticDeployment.RowType> cursor)
		{
			xact._zd._table_AutomaticDeployment.DeletePending(cursor.RowId);
		}
		public static void ApplyPending(WriteTransaction xact)
		{
			xact._zd._table_AutomaticDeployment.ApplyPending(xact.write_xact);
		}
		/// <summary>
		/// Unnarrowed walk of the enabled_ index, covering rows with either flag value.
		/// </summary>
		public static Zaltario.UBase.ICursor<AutomaticDeployment.RowType> enabled_(ReadTransaction _xact)
		{
			return new ELNEZA.TES.Cursor<AutomaticDeployment.RowType, AutomaticDeployment.___lop_key_enabled_>(_xact._zd._index_table_AutomaticDeployment_enabled_, _xact._zd._table_AutomaticDeployment, new AutomaticDeployment.___lop_key_enabled_(1), new AutomaticDeployment.___lop_key_enabled_(3));
		}
		/// <summary>
		/// With the flag set on both bounds, the range holds only rows whose enabled_ equals the
		/// given value.
		/// </summary>
		public static Zaltario.UBase.ICursor<AutomaticDeployment.RowType> enabled_(ReadTransaction _xact, bool enabled_)
		{
			return new ELNEZA.TES.Cursor<AutomaticDeployment.RowType, AutomaticDeployment.___lop_key_enabled_>(_xact._zd._index_table_AutomaticDeployment_enabled_, _xact._zd._table_AutomaticDeployment, new AutomaticDeployment.___lop_key_enabled_(enabled_, 1), new AutomaticDeployment.___lop_key_enabled_(enabled_, 3));
		}
		/// <summary>
		/// Row value holding only the flag.
		/// </summary>
		public struct RowType
		{
			public bool enabled_;
			public RowType(bool enabled_)
			{
				this.enabled_ = enabled_;
			}
		}
		internal struct ___lop_key_enabled_
		{
			internal ELNEZA.TES.IndexPrefix __prefix;
			internal bool enabled_;
			/// <summary>
			/// Bound with no flag set. enabled_ is filled with false only because the field must be
			/// assigned, and the comparer does not read it unless both markers are 2.
			/// </summary>
			internal ___lop_key_enabled_(ushort _prefix)
			{
				enabled_ = default(bool);
				__prefix = new ELNEZA.TES.IndexPrefix(0, _prefix);
			}
			internal ___lop_key_enabled_(bool enabled_, ushort _prefix)
			{
				this.enabled_ = enabled_;
				__prefix = new ELNEZA.TES.IndexPrefix(1, _prefix);
			}
		}
		internal struct ___lop_cmp_enabled_ : System.Collections.Generic.IComparer<AutomaticDeployment.___lop_key_enabled_>
		{
			public int Compare(AutomaticDeployment.___lop_key_enabled_ one, AutomaticDeployment.___lop_key_enabled_ other)
			{
				int r;
				r = one.__prefix.Field(0) - other.__prefix.Field(0);
				if (r != 0) return r;
				if (one.__prefix.Field(0) != 2) return 0;
				// Each bool is mapped to 0 or 1 through Convert.ToInt32 before comparing, so false
				// sorts before true.
				r = System.Convert.ToInt32(one.enabled_).CompareTo(System.Convert.ToInt32(other.enabled_));
				if (r != 0) return r;
				r = one.__prefix.Field(1) - other.__prefix.Field(1);
				if (r != 0) return r;
				return 0;
			}
		}
	}
}
