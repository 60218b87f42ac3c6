/*
 * Gives typed access to four tables held by a Schema object, each exposed as a static class with a
 * RowType struct, per-index key structs and comparers. Callers open a ReadTransaction or
 * WriteTransaction, which wrap an ELNEZA.TES transaction together with the Schema, and pass it to
 * the static methods. Those methods reach the Schema's table and index fields and forward to them.
 * Writes take the WriteTransaction's write_xact. Index lookups return cursors, and Update and
 * Delete take a cursor and act on its current RowId. Event handlers are registered on the Schema's
 * table objects, not on a transaction.
 */
namespace Zaltario.UServiceAdmin.SiteConfig {

  /// <summary>
  /// Pairs a storage-layer read transaction with the Schema whose tables and indexes the static
  /// table methods reach through it.
  /// </summary>
  public class ReadTransaction : System.IDisposable {
	/// <summary>
	/// Schema holding the table and index objects; every static method in this namespace reads its
	/// tables from here.
	/// </summary>
	internal Schema _zd;
	/// <summary>
	/// Null when this object is the base part of a WriteTransaction, because that constructor
	/// passes null here.
	/// </summary>
	internal ELNEZA.TES.ReadTransaction read_xact;
	/// <summary>
	/// Internal, so outside code cannot build one directly.
	/// </summary>
	internal ReadTransaction( ELNEZA.TES.ReadTransaction read_xact, Schema _zd ) {
		this.read_xact = read_xact;
		this._zd = _zd;
	}
	/// <summary>
	/// Virtual so that WriteTransaction can dispose its own write_xact instead.
	/// </summary>
	public virtual void Dispose() {
		read_xact.Dispose();
	}
  }

  /// <summary>
  /// Derives from ReadTransaction so a write transaction can be passed to the cursor methods. Those
  /// methods use only _zd, never read_xact, so the null read_xact set below does not reach them.
  /// </summary>
  public class WriteTransaction : ReadTransaction {
	internal ELNEZA.TES.WriteTransaction write_xact;
	/// <summary>
	/// Passes null as the read transaction, so only write_xact carries a live storage transaction.
	/// </summary>
	internal WriteTransaction( ELNEZA.TES.WriteTransaction write_xact, Schema _zd ) : base( null, _zd ) {
		this.write_xact = write_xact;
	}
	/// <summary>
	/// Disposes write_xact only and does not call base.Dispose, whose read_xact is null for this
	/// type.
	/// </summary>
	public override void Dispose() {
		write_xact.Dispose();
	}
	/// <summary>
	/// Commit and Rollback forward straight to write_xact; no state is kept in this wrapper.
	/// </summary>
	public void Commit() {
		write_xact.Commit();
	}
	public void Rollback() {
		write_xact.Rollback();
	}
  }

  /// <summary>
  /// Static access to the NodeProperties table, with two indexes: node_ and name_. The private
  /// constructor keeps it from being instantiated.
  /// </summary>
  public class NodeProperties {
	internal NodeProperties() {}
	/// <summary>
	/// Handlers go onto the table object owned by the Schema, so they are shared by every
	/// transaction opened against that Schema.
	/// </summary>
	public static void AddInsertHandler( Schema _schema, Zaltario.UBase.InsertEventHandler<RowType> handler ) {
		_schema._table_NodeProperties.AddInsertHandler( handler );
	}
	public static void AddUpdateHandler( Schema _schema, Zaltario.UBase.UpdateEventHandler<RowType> handler ) {
		_schema._table_NodeProperties.AddUpdateHandler( handler );
	}
	public static void AddDeleteHandler( Schema _schema, Zaltario.UBase.DeleteEventHandler<RowType> handler ) {
		_schema._table_NodeProperties.AddDeleteHandler( handler );
	}

	/// <summary>
	/// Table, index and handler objects come from xact._zd, and the storage transaction comes from
	/// xact.write_xact.
	/// </summary>
	public static void Insert( WriteTransaction xact, RowType row ) {
		xact._zd._table_NodeProperties.Insert( xact.write_xact, row );
	}
	/// <summary>
	/// The cursor supplies only its current RowId. The caller must position it on the row to
	/// replace before calling.
	/// </summary>
	public static void Update( WriteTransaction xact, Zaltario.UBase.ICursor<RowType> cursor, RowType row ) {
		xact._zd._table_NodeProperties.Update( xact.write_xact, cursor.RowId, row );
	}
	public static void Delete( WriteTransaction xact, Zaltario.UBase.ICursor<RowType> cursor ) {
		xact._zd._table_NodeProperties.Delete( xact.write_xact, cursor.RowId );
	}

	/// <summary>
	/// The Pending variants give the table only the row or row id, not the write transaction.
	/// ApplyPending is the call that hands write_xact to the table.
	/// </summary>
	public static void InsertPending( WriteTransaction xact, RowType row ) {
		xact._zd._table_NodeProperties.InsertPending( row );
	}
	public static void UpdatePending( WriteTransaction xact, Zaltario.UBase.ICursor<RowType> cursor, RowType row ) {
		xact._zd._table_NodeProperties.UpdatePending( cursor.RowId, row );
	}
	public static void DeletePending( WriteTransaction xact, Zaltario.UBase.ICursor<RowType> cursor ) {
		xact._zd._table_NodeProperties.DeletePending( cursor.RowId );
	}
	/// <summary>
	/// Passes write_xact to the table for the changes recorded by the Pending calls on this same
	/// table object.
	/// </summary>
	public static void ApplyPending( WriteTransaction xact ) {
		xact._zd._table_NodeProperties.ApplyPending( xact.write_xact );
	}

	/// <summary>
	/// Builds a cursor over the whole node_ index. It passes two keys that carry no node value and
	/// differ only in the prefix argument, 1 and 3.
	/// </summary>
	public static Zaltario.UBase.ICursor<RowType> node_( ReadTransaction _xact ) {
		return new ELNEZA.TES.Cursor<RowType, ___lop_key_node_>( _xact._zd._index_table_NodeProperties_node_,
			_xact._zd._table_NodeProperties, new ___lop_key_node_( 1 ), new ___lop_key_node_( 3 ) );
	}
	/// <summary>
	/// Same as above, but both keys carry the given node. This narrows the cursor to keys built
	/// with that node, set apart by prefix argument 1 versus 3.
	/// </summary>
	public static Zaltario.UBase.ICursor<RowType> node_( ReadTransaction _xact, Node node_ ) {
		return new ELNEZA.TES.Cursor<RowType, ___lop_key_node_>( _xact._zd._index_table_NodeProperties_node_,
			_xact._zd._table_NodeProperties, new ___lop_key_node_( node_, 1 ), new ___lop_key_node_( node_, 3 ) );
	}
	/// <summary>
	/// Cursor over the name_ index, built the same way as the node_ overloads: two keys with prefix
	/// argument 1 and 3.
	/// </summary>
	public static Zaltario.UBase.ICursor<RowType> name_( ReadTransaction _xact ) {
		return new ELNEZA.TES.Cursor<RowType, ___lop_key_name_>( _xact._zd._index_table_NodeProperties_name_,
			_xact._zd._table_NodeProperties, new ___lop_key_name_( 1 ), new ___lop_key_name_( 3 ) );
	}
	public static Zaltario.UBase.ICursor<RowType> name_( ReadTransaction _xact, string name_ ) {
		return new ELNEZA.TES.Cursor<RowType, ___lop_key_name_>( _xact._zd._index_table_NodeProperties_name_,
			_xact._zd._table_NodeProperties, new ___lop_key_name_( name_, 1 ), new ___lop_key_name_( name_, 3 ) );
	}
	/// <summary>
	/// One NodeProperties row. The table is indexed by node_ and by name_. The heartbeat fields are
	/// plain values set through the constructor.
	/// </summary>
	public struct RowType {
		public Node node_;
		public string name_;
		public string architecture_;
		public System.DateTime heartbeat_;
		public uint missed_heartbeats_;
		public RowType( Node node_, string name_, string architecture_, System.DateTime heartbeat_, uint missed_heartbeats_ ) {
			this.node_ = node_;
			this.name_ = name_;
			this.architecture_ = architecture_;
			this.heartbeat_ = heartbeat_;
			this.missed_heartbeats_ = missed_heartbeats_;
		}
	}
	/// <summary>
	/// Index key for node_. The first IndexPrefix argument is 0 when no node is given and 1 when
	/// one is. The second argument is the caller's 1 or 3.
	/// </summary>
	internal struct ___lop_key_node_ {
		internal ELNEZA.TES.IndexPrefix __prefix;
		internal Node node_;
		/// <summary>
		/// No node: node_ takes its default value and the first prefix argument is 0.
		/// </summary>
		internal ___lop_key_node_( ushort _prefix ) {
			node_ = default( Node );
			__prefix = new ELNEZA.TES.IndexPrefix( 0, _prefix );
		}
		internal ___lop_key_node_( Node node_, ushort _prefix ) {
			this.node_ = node_;
			__prefix = new ELNEZA.TES.IndexPrefix( 1, _prefix );
		}
	}
	/// <summary>
	/// Orders node_ keys by prefix field 0, then node, then prefix field 1. It stops early when
	/// field 0 is not 2.
	/// </summary>
	internal struct ___lop_cmp_node_ : System.Collections.Generic.IComparer<___lop_key_node_> {
		public int Compare( ___lop_key_node_ one, ___lop_key_node_ other ) {
			// Integer difference of field 0. For example, values 1 and 2 give -1, so the first key
			// sorts first.
			int result = one.__prefix.Field( 0 ) - other.__prefix.Field( 0 );
			if ( result != 0 ) {
				return result;
			}
			// When both field 0 values match but are not 2, the keys compare equal without looking
			// at node_ or field 1.
			if ( one.__prefix.Field( 0 ) != 2 ) {
				return 0;
			}
			// Node order comes from Node.CompareTo, so index order follows that type's own
			// ordering.
			result = one.node_.CompareTo( other.node_ );
			if ( result != 0 ) {
				return result;
			}
			// Last tie-break, applied only for equal nodes. It again uses a plain difference of
			// the two field 1 values.
			result = one.__prefix.Field( 1 ) - other.__prefix.Field( 1 );
			if ( result != 0 ) {
				return result;
			}
			return 0;
		}
	}
	/// <summary>
	/// Index key for name_, with the same prefix scheme as the node_ key: 0 without a name, 1 with
	/// one.
	/// </summary>
	internal struct ___lop_key_name_ {
		internal ELNEZA.TES.IndexPrefix __prefix;
		internal string name_;
		internal ___lop_key_name_( ushort _prefix ) {
			name_ = new string( '0', 0 );
			__prefix = new ELNEZA.TES.IndexPrefix( 0, _prefix );
		}
		/// <summary>
		/// Stores the name as given. Ordering is decided by the comparer below.
		/// </summary>
		internal ___lop_key_name_( string name_, ushort _prefix ) {
			this.name_ = name_;
			__prefix = new ELNEZA.TES.IndexPrefix( 1, _prefix );
		}
	}
	/// <summary>
	/// Same three-step order as the node_ comparer, with string comparison in place of CompareTo.
	/// </summary>
	internal struct ___lop_cmp_name_ : System.Collections.Generic.IComparer<___lop_key_name_> {
		public int Compare( ___lop_key_name_ one, ___lop_key_name_ other ) {
			int result = one.__prefix.Field( 0 ) - other.__prefix.Field( 0 );
			if ( result != 0 ) {
				return result;
			}
			if ( one.__prefix.Field( 0 ) != 2 ) {
				return 0;
			}
			// Ordinal comparison orders names by UTF-16 code unit, not by culture rules. For
			// example, "B" sorts before "a" because 0x42 is less than 0x61.
			result = string.Compare( one.name_, other.name_, System.StringComparison.Ordinal );
			if ( result != 0 ) {
				return result;
			}
			result = one.__prefix.Field( 1 ) - other.__prefix.Field( 1 );
			if ( result != 0 ) {
				return result;
			}
			return 0;
		}
	}
  }

  /// <summary>
  /// Static access to the NodeAllocation table. It has the same method set as NodeProperties and
  /// two indexes: node_ and cell_.
  /// </summary>
  public class NodeAllocation {
	internal NodeAllocation() {}
	public static void AddInsertHandler( Schema _schema, Zaltario.UBase.InsertEventHandler<RowType> handler ) {
		_schema._table_NodeAllocation.AddInsertHandler( handler );
	}
	public static void AddUpdateHandler( Schema _schema, Zaltario.UBase.UpdateEventHandler<RowType> handler ) {
		_schema._table_NodeAllocation.AddUpdateHandler( handler );
	}
	public static void AddDeleteHandler( Schema _schema, Zaltario.UBase.DeleteEventHandler<RowType> handler ) {
		_schema._table_NodeAllocation.AddDeleteHandler( handler );
	}

	/// <summary>
	/// Insert, Update and Delete behave as in NodeProperties, routed to _table_NodeAllocation.
	/// </summary>
	public static void Insert( WriteTransaction xact, RowType row ) {
		xact._zd._table_NodeAllocation.Insert( xact.write_xact, row );
	}
	public static void Update( WriteTransaction xact, Zaltario.UBase.ICursor<RowType> cursor, RowType row ) {
		xact._zd._table_NodeAllocation.Update( xact.write_xact, cursor.RowId, row );
	}
	public static void Delete( WriteTransaction xact, Zaltario.UBase.ICursor<RowType> cursor ) {
		xact._zd._table_NodeAllocation.Delete( xact.write_xact, cursor.RowId );
	}

	/// <summary>
	/// Pending calls again skip write_xact; ApplyPending below is the one that passes it.
	/// </summary>
	public static void InsertPending( WriteTransaction xact, RowType row ) {
		xact._zd._table_NodeAllocation.InsertPending( row );
	}
	public static void UpdatePending( WriteTransaction xact, Zaltario.UBase.ICursor<RowType> cursor, RowType row ) {
		xact._zd._table_NodeAllocation.UpdatePending( cursor.RowId, row );
	}
	public static void DeletePending( WriteTransaction xact, Zaltario.UBase.ICursor<RowType> cursor ) {
		xact._zd._table_NodeAllocation.DeletePending( cursor.RowId );
	}
	public static void ApplyPending( WriteTransaction xact ) {
		xact._zd._table_NodeAllocation.ApplyPending( xact.write_xact );
	}

	/// <summary>
	/// Cursors over the node_ index use the same key pattern as NodeProperties: no value, or a
	/// given node, with prefix argument 1 and 3.
	/// </summary>
	public static Zaltario.UBase.ICursor<RowType> node_( ReadTransaction _xact ) {
		return new ELNEZA.TES.Cursor<RowType, ___lop_key_node_>( _xact._zd._index_table_NodeAllocation_node_,
			_xact._zd._table_NodeAllocation, new ___lop_key_node_( 1 ), new ___lop_key_node_( 3 ) );
	}
	public static Zaltario.UBase.ICursor<RowType> node_( ReadTransaction _xact, Node node_ ) {
		return new ELNEZA.TES.Cursor<RowType, ___lop_key_node_>( _xact._zd._index_table_NodeAllocation_node_,
			_xact._zd._table_NodeAllocation, new ___lop_key_node_( node_, 1 ), new ___lop_key_node_( node_, 3 ) );
	}
	/// <summary>
	/// Cursor over the cell_ index, built from two keys with prefix argument 1 and 3.
	/// </summary>
	public static Zaltario.UBase.ICursor<RowType> cell_( ReadTransaction _xact ) {
		return new ELNEZA.TES.Cursor<RowType, ___lop_key_cell_>( _xact._zd._index_table_NodeAllocation_cell_,
			_xact._zd._table_NodeAllocation, new ___lop_key_cell_( 1 ), new ___lop_key_cell_( 3 ) );
	}
	public static Zaltario.UBase.ICursor<RowType> cell_( ReadTransaction _xact, Zaltario.UCell.Cell cell_ ) {
		return new ELNEZA.TES.Cursor<RowType, ___lop_key_cell_>( _xact._zd._index_table_NodeAllocation_cell_,
			_xact._zd._table_NodeAllocation, new ___lop_key_cell_( cell_, 1 ), new ___lop_key_cell_( cell_, 3 ) );
	}
	/// <summary>
	/// One row linking a cell to a node. Both columns are indexed.
	/// </summary>
	public struct RowType {
		public Zaltario.UCell.Cell cell_;
		public Node node_;
		public RowType( Zaltario.UCell.Cell cell_, Node node_ ) {
			this.cell_ = cell_;
			this.node_ = node_;
		}
	}
	/// <summary>
	/// Its own key type, separate from NodeProperties.___lop_key_node_, but with the same fields
	/// and prefix scheme.
	/// </summary>
	internal struct ___lop_key_node_ {
		internal ELNEZA.TES.IndexPrefix __prefix;
		internal Node node_;
		internal ___lop_key_node_( ushort _prefix ) {
			node_ = default( Node );
			__prefix = new ELNEZA.TES.IndexPrefix( 0, _prefix );
		}
		internal ___lop_key_node_( Node node_, ushort _prefix ) {
			this.node_ = node_;
			__prefix = new ELNEZA.TES.IndexPrefix( 1, _prefix );
		}
	}
	internal struct ___lop_cmp_node_ : System.Collections.Generic.IComparer<___lop_key_node_> {
		public int Compare( ___lop_key_node_ one, ___lop_key_node_ other ) {
			int result = one.__prefix.Field( 0 ) - other.__prefix.Field( 0 );
			if ( result != 0 ) {
				return result;
			}
			if ( one.__prefix.Field( 0 ) != 2 ) {
				return 0;
			}
			result = one.node_.CompareTo( other.node_ );
			if ( result != 0 ) {
				return result;
			}
			result = one.__prefix.Field( 1 ) - other.__prefix.Field( 1 );
			if ( result != 0 ) {
				return result;
			}
			return 0;
		}
	}
	/// <summary>
	/// Key for the cell_ index. With no cell, cell_ takes its default value and the first prefix
	/// argument is 0; with a cell, it is 1.
	/// </summary>
	internal struct ___lop_key_cell_ {
		internal ELNEZA.TES.IndexPrefix __prefix;
		internal Zaltario.UCell.Cell cell_;
		internal ___lop_key_cell_( ushort _prefix ) {
			cell_ = default( Zaltario.UCell.Cell );
			__prefix = new ELNEZA.TES.IndexPrefix( 0, _prefix );
		}
		internal ___lop_key_cell_( Zaltario.UCell.Cell cell_, ushort _prefix ) {
			this.cell_ = cell_;
			__prefix = new ELNEZA.TES.IndexPrefix( 1, _prefix );
		}
	}
	/// <summary>
	/// Orders by prefix field 0, then Cell.CompareTo, then prefix field 1. It returns 0 early when
	/// field 0 is not 2.
	/// </summary>
	internal struct ___lop_cmp_cell_ : System.Collections.Generic.IComparer<___lop_key_cell_> {
		public int Compare( ___lop_key_cell_ one, ___lop_key_cell_ other ) {
			int result = one.__prefix.Field( 0 ) - other.__prefix.Field( 0 );
			if ( result != 0 ) {
				return result;
			}
			if ( one.__prefix.Field( 0 ) != 2 ) {
				return 0;
			}
			result = one.cell_.CompareTo( other.cell_ );
			if ( result != 0 ) {
				return result;
			}
			result = one.__prefix.Field( 1 ) - other.__prefix.Field( 1 );
			if ( result != 0 ) {
				return result;
			}
			return 0;
		}
	}
  }

  /// <summary>
  /// Static access to the ServiceProperties table, indexed by service_ and by name_. Its name
  /// column is of type ServiceName, not string.
  /// </summary>
  public class ServiceProperties {
	internal ServiceProperties() {}
	public static void AddInsertHandler( Schema _schema, Zaltario.UBase.InsertEventHandler<RowType> handler ) {
		_schema._table_ServiceProperties.AddInsertHandler( handler );
	}
	public static void AddUpdateHandler( Schema _schema, Zaltario.UBase.UpdateEventHandler<RowType> handler ) {
		_schema._table_ServiceProperties.AddUpdateHandler( handler );
	}
	public static void AddDeleteHandler( Schema _schema, Zaltario.UBase.DeleteEventHandler<RowType> handler ) {
		_schema._table_ServiceProperties.AddDeleteHandler( handler );
	}

	/// <summary>
	/// The write, pending and handler methods follow the same forwarding pattern as the other table
	/// classes, routed to _table_ServiceProperties.
	/// </summary>
	public static void Insert( WriteTransaction xact, RowType row ) {
		xact._zd._table_ServiceProperties.Insert( xact.write_xact, row );
	}
	public static void Update( WriteTransaction xact, Zaltario.UBase.ICursor<RowType> cursor, RowType row ) {
		xact._zd._table_ServiceProperties.Update( xact.write_xact, cursor.RowId, row );
	}
	public static void Delete( WriteTransaction xact, Zaltario.UBase.ICursor<RowType> cursor ) {
		xact._zd._table_ServiceProperties.Delete( xact.write_xact, cursor.RowId );
	}

	public static void InsertPending( WriteTransaction xact, RowType row ) {
		xact._zd._table_ServiceProperties.InsertPending( row );
	}
	public static void UpdatePending( WriteTransaction xact, Zaltario.UBase.ICursor<RowType> cursor, RowType row ) {
		xact._zd._table_ServiceProperties.UpdatePending( cursor.RowId, row );
	}
	public static void DeletePending( WriteTransaction xact, Zaltario.UBase.ICursor<RowType> cursor ) {
		xact._zd._table_ServiceProperties.DeletePending( cursor.RowId );
	}
	public static void ApplyPending( WriteTransaction xact ) {
		xact._zd._table_ServiceProperties.ApplyPending( xact.write_xact );
	}

	/// <summary>
	/// Cursor over the service_ index. The parameterless overload uses valueless keys; the overload
	/// below narrows it to one Service.
	/// </summary>
	public static Zaltario.UBase.ICursor<RowType> service_( ReadTransaction _xact ) {
		return new ELNEZA.TES.Cursor<RowType, ___lop_key_service_>( _xact._zd._index_table_ServiceProperties_service_,
			_xact._zd._table_ServiceProperties, new ___lop_key_service_( 1 ), new ___lop_key_service_( 3 ) );
	}
	public static Zaltario.UBase.ICursor<RowType> service_( ReadTransaction _xact, Service service_ ) {
		return new ELNEZA.TES.Cursor<RowType, ___lop_key_service_>( _xact._zd._index_table_ServiceProperties_service_,
			_xact._zd._table_ServiceProperties, new ___lop_key_service_( service_, 1 ), new ___lop_key_service_( service_, 3 ) );
	}
	public static Zaltario.UBase.ICursor<RowType> name_( ReadTransaction _xact ) {
		return new ELNEZA.TES.Cursor<RowType, ___lop_key_name_>( _xact._zd._index_table_ServiceProperties_name_,
			_xact._zd._table_ServiceProperties, new ___lop_key_name_( 1 ), new ___lop_key_name_( 3 ) );
	}
	/// <summary>
	/// The name_ cursor takes a ServiceName, and its key is compared with ServiceName.CompareTo.
	/// </summary>
	public static Zaltario.UBase.ICursor<RowType> name_( ReadTransaction _xact, ServiceName name_ ) {
		return new ELNEZA.TES.Cursor<RowType, ___lop_key_name_>( _xact._zd._index_table_ServiceProperties_name_,
			_xact._zd._table_ServiceProperties, new ___lop_key_name_( name_, 1 ), new ___lop_key_name_( name_, 3 ) );
	}
	/// <summary>
	/// One ServiceProperties row. level_ is not indexed, so it can only be found by iterating a
	/// service_ or name_ cursor.
	/// </summary>
	public struct RowType {
		public Service service_;
		public ServiceName name_;
		public Zaltario.UBase.Symbol level_;
		public RowType( Service service_, ServiceName name_, Zaltario.UBase.Symbol level_ ) {
			this.service_ = service_;
			this.name_ = name_;
			this.level_ = level_;
		}
	}
	internal struct ___lop_key_service_ {
		internal ELNEZA.TES.IndexPrefix __prefix;
		internal Service service_;
		internal ___lop_key_service_( ushort _prefix ) {
			service_ = default( Service );
			__prefix = new ELNEZA.TES.IndexPrefix( 0, _prefix );
		}
		internal ___lop_key_service_( Service service_, ushort _prefix ) {
			this.service_ = service_;
			__prefix = new ELNEZA.TES.IndexPrefix( 1, _prefix );
		}
	}
	internal struct ___lop_cmp_service_ : System.Collections.Generic.IComparer<___lop_key_service_> {
		public int Compare( ___lop_key_service_ one, ___lop_key_service_ other ) {
			int result = one.__prefix.Field( 0 ) - other.__prefix.Field( 0 );
			if ( result != 0 ) {
				return result;
			}
			if ( one.__prefix.Field( 0 ) != 2 ) {
				return 0;
			}
			result = one.service_.CompareTo( other.service_ );
			if ( result != 0 ) {
				return result;
			}
			result = one.__prefix.Field( 1 ) - other.__prefix.Field( 1 );
			if ( result != 0 ) {
				return result;
			}
			return 0;
		}
	}
	/// <summary>
	/// Unlike the NodeProperties name key, the valueless constructor leaves name_ at
	/// default(ServiceName).
	/// </summary>
	internal struct ___lop_key_name_ {
		internal ELNEZA.TES.IndexPrefix __prefix;
		internal ServiceName name_;
		internal ___lop_key_name_( ushort _prefix ) {
			name_ = default( ServiceName );
			__prefix = new ELNEZA.TES.IndexPrefix( 0, _prefix );
		}
		internal ___lop_key_name_( ServiceName name_, ushort _prefix ) {
			this.name_ = name_;
			__prefix = new ELNEZA.TES.IndexPrefix( 1, _prefix );
		}
	}
	internal struct ___lop_cmp_name_ : System.Collections.Generic.IComparer<___lop_key_name_> {
		public int Compare( ___lop_key_name_ one, ___lop_key_name_ other ) {
			int result = one.__prefix.Field( 0 ) - other.__prefix.Field( 0 );
			if ( result != 0 ) {
				return result;
			}
			if ( one.__prefix.Field( 0 ) != 2 ) {
				return 0;
			}
			// Uses ServiceName's own CompareTo rather than ordinal string comparison.
			result = one.name_.CompareTo( other.name_ );
			if ( result != 0 ) {
				return result;
			}
			result = one.__prefix.Field( 1 ) - other.__prefix.Field( 1 );
			if ( result != 0 ) {
				return result;
			}
			return 0;
		}
	}
  }

  /// <summary>
  /// Static access to the ServiceFiles table. It has two indexes over the same service column:
  /// service_, a two-part key of service then version, and service_ref_, which holds the service
  /// only.
  /// </summary>
  public class ServiceFiles {
	internal ServiceFiles() {}
	public static void AddInsertHandler( Schema _schema, Zaltario.UBase.InsertEventHandler<RowType> handler ) {
		_schema._table_ServiceFiles.AddInsertHandler( handler );
	}
	public static void AddUpdateHandler( Schema _schema, Zaltario.UBase.UpdateEventHandler<RowType> handler ) {
		_schema._table_ServiceFiles.AddUpdateHandler( handler );
	}
	public static void AddDeleteHandler( Schema _schema, Zaltario.UBase.DeleteEventHandler<RowType> handler ) {
		_schema._table_ServiceFiles.AddDeleteHandler( handler );
	}

	public static void Insert( WriteTransaction xact, RowType row ) {
		xact._zd._table_ServiceFiles.Insert( xact.write_xact, row );
	}
	public static void Update( WriteTransaction xact, Zaltario.UBase.ICursor<RowType> cursor, RowType row ) {
		xact._zd._table_ServiceFiles.Update( xact.write_xact, cursor.RowId, row );
	}
	public static void Delete( WriteTransaction xact, Zaltario.UBase.ICursor<RowType> cursor ) {
		xact._zd._table_ServiceFiles.Delete( xact.write_xact, cursor.RowId );
	}

	public static void InsertPending( WriteTransaction xact, RowType row ) {
		xact._zd._table_ServiceFiles.InsertPending( row );
	}
	public static void UpdatePending( WriteTransaction xact, Zaltario.UBase.ICursor<RowType> cursor, RowType row ) {
		xact._zd._table_ServiceFiles.UpdatePending( cursor.RowId, row );
	}
	public static void DeletePending( WriteTransaction xact, Zaltario.UBase.ICursor<RowType> cursor ) {
		xact._zd._table_ServiceFiles.DeletePending( cursor.RowId );
	}
	public static void ApplyPending( WriteTransaction xact ) {
		xact._zd._table_ServiceFiles.ApplyPending( xact.write_xact );
	}

	/// <summary>
	/// Three overloads give cursors at three widths: whole index, one service, or one service and
	/// version.
	/// </summary>
	public static Zaltario.UBase.ICursor<RowType> service_( ReadTransaction _xact ) {
		return new ELNEZA.TES.Cursor<RowType, ___lop_key_service_>( _xact._zd._index_table_ServiceFiles_service_,
			_xact._zd._table_ServiceFiles, new ___lop_key_service_( 1 ), new ___lop_key_service_( 3 ) );
	}
	public static Zaltario.UBase.ICursor<RowType> service_( ReadTransaction _xact, Service service_ ) {
		return new ELNEZA.TES.Cursor<RowType, ___lop_key_service_>( _xact._zd._index_table_ServiceFiles_service_,
			_xact._zd._table_ServiceFiles, new ___lop_key_service_( service_, 1 ), new ___lop_key_service_( service_, 3 ) );
	}
	/// <summary>
	/// Narrowest lookup. Both keys carry service and version, so the prefix's first argument is 2.
	/// </summary>
	public static Zaltario.UBase.ICursor<RowType> service_( ReadTransaction _xact, Service service_, Version version_ ) {
		return new ELNEZA.TES.Cursor<RowType, ___lop_key_service_>( _xact._zd._index_table_ServiceFiles_service_,
			_xact._zd._table_ServiceFiles, new ___lop_key_service_( service_, version_, 1 ), new ___lop_key_service_( service_, version_, 3 ) );
	}
	/// <summary>
	/// Second index on the same service column, with a one-part key. It is queried without a
	/// version.
	/// </summary>
	public static Zaltario.UBase.ICursor<RowType> service_ref_( ReadTransaction _xact ) {
		return new ELNEZA.TES.Cursor<RowType, ___lop_key_service_ref_>( _xact._zd._index_table_ServiceFiles_service_ref_,
			_xact._zd._table_ServiceFiles, new ___lop_key_service_ref_( 1 ), new ___lop_key_service_ref_( 3 ) );
	}
	public static Zaltario.UBase.ICursor<RowType> service_ref_( ReadTransaction _xact, Service service_ ) {
		return new ELNEZA.TES.Cursor<RowType, ___lop_key_service_ref_>( _xact._zd._index_table_ServiceFiles_service_ref_,
			_xact._zd._table_ServiceFiles, new ___lop_key_service_ref_( service_, 1 ), new ___lop_key_service_ref_( service_, 3 ) );
	}
	/// <summary>
	/// One ServiceFiles row. The four collection fields are reference types, so copying this struct
	/// copies the references, and the copies share the same set and dictionary objects.
	/// </summary>
	public struct RowType {
		public Service service_;
		public Version version_;
		/// <summary>
		/// Sorted collections keep their contents in key order.
		/// </summary>
		public System.Collections.Generic.SortedSet<string> architectures_;
		public System.Collections.Generic.SortedDictionary<string, string> programs_;
		public System.Collections.Generic.SortedDictionary<string, System.Collections.Generic.SortedSet<string>> libraries_;
		public System.Collections.Generic.SortedSet<string> data_;
		public RowType( Service service_, Version version_, System.Collections.Generic.SortedSet<string> architectures_, System.Collections.Generic.SortedDictionary<string, string> programs_, System.Collections.Generic.SortedDictionary<string, System.Collections.Generic.SortedSet<string>> libraries_, System.Collections.Generic.SortedSet<string> data_ ) {
			this.service_ = service_;
			this.version_ = version_;
			this.architectures_ = architectures_;
			this.programs_ = programs_;
			this.libraries_ = libraries_;
			this.data_ = data_;
		}
	}
	/// <summary>
	/// Two-column key. The first IndexPrefix argument counts the columns given: 0, 1 or 2.
	/// </summary>
	internal struct ___lop_key_service_ {
		internal ELNEZA.TES.IndexPrefix __prefix;
		internal Service service_;
		internal Version version_;
		internal ___lop_key_service_( ushort _prefix ) {
			service_ = default( Service );
			version_ = default( Version );
			__prefix = new ELNEZA.TES.IndexPrefix( 0, _prefix );
		}
		internal ___lop_key_service_( Service service_, ushort _prefix ) {
			this.service_ = service_;
			this.version_ = default( Version );
			__prefix = new ELNEZA.TES.IndexPrefix( 1, _prefix );
		}
		/// <summary>
		/// Full key: both service and version are set, and the first prefix argument is 2.
		/// </summary>
		internal ___lop_key_service_( Service service_, Version version_, ushort _prefix ) {
			this.service_ = service_;
			this.version_ = version_;
			__prefix = new ELNEZA.TES.IndexPrefix( 2, _prefix );
		}
	}
	/// <summary>
	/// Nested ordering: field 0, service, field 1, version, field 2. Each stage is reached only
	/// when the earlier ones tie.
	/// </summary>
	internal struct ___lop_cmp_service_ : System.Collections.Generic.IComparer<___lop_key_service_> {
		public int Compare( ___lop_key_service_ one, ___lop_key_service_ other ) {
			int result = one.__prefix.Field( 0 ) - other.__prefix.Field( 0 );
			if ( result != 0 ) {
				return result;
			}
			if ( one.__prefix.Field( 0 ) != 2 ) {
				return 0;
			}
			result = one.service_.CompareTo( other.service_ );
			if ( result != 0 ) {
				return result;
			}
			// After the service matches, field 1 is compared as a difference before any version is
			// looked at.
			result = one.__prefix.Field( 1 ) - other.__prefix.Field( 1 );
			if ( result != 0 ) {
				return result;
			}
			// Version is compared only when field 1 is 2. Otherwise, keys with equal service and
			// field 1 compare equal.
			if ( one.__prefix.Field( 1 ) != 2 ) {
				return 0;
			}
			// Version order comes from Version.CompareTo.
			result = one.version_.CompareTo( other.version_ );
			if ( result != 0 ) {
				return result;
			}
			// Last tie-break on field 2, using the same subtraction as the earlier prefix steps.
			result = one.__prefix.Field( 2 ) - other.__prefix.Field( 2 );
			if ( result != 0 ) {
				return result;
			}
			return 0;
		}
	}
	/// <summary>
	/// Key for the service_ref_ index. It follows the single-column pattern with service only and
	/// has no version field.
	/// </summary>
	internal struct ___lop_key_service_ref_ {
		internal ELNEZA.TES.IndexPrefix __prefix;
		internal Service service_;
		internal ___lop_key_service_ref_( ushort _prefix ) {
			service_ = default( Service );
			__prefix = new ELNEZA.TES.IndexPrefix( 0, _prefix );
		}
		internal ___lop_key_service_ref_( Service service_, ushort _prefix ) {
			this.service_ = service_;
			__prefix = new ELNEZA.TES.IndexPrefix( 1, _prefix );
		}
	}
	/// <summary>
	/// Same shape as the single-column comparers above: field 0, then Service.CompareTo, then field
	/// 1.
	/// </summary>
	internal struct ___lop_cmp_service_ref_ : System.Collections.Generic.IComparer<___lop_key_service_ref_> {
		public int Compare( ___lop_key_service_ref_ one, ___lop_key_service_ref_ other ) {
			int result = one.__prefix.Field( 0 ) - other.__prefix.Field( 0 );
			if ( result != 0 ) {
				return result;
			}
			if ( one.__prefix.Field( 0 ) != 2 ) {
				return 0;
			}
			result = one.service_.CompareTo( other.service_ );
			if ( result != 0 ) {
				return result;
			}
			result = one.__prefix.Field( 1 ) - other.__prefix.Field( 1 );
			if ( result != 0 ) {
				return result;
			}
			return 0;
		}
	}
  }

}
