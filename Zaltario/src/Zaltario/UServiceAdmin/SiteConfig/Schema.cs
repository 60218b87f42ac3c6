using System;
using System.Collections.Generic;
using System.IO;
using ELNEZA.TES;

using Zaltario.UBase;

namespace Zaltario.UServiceAdmin.SiteConfig
{
	/// <summary>
	/// Typed schema over a ELNEZA.TES schema. One instance acts either as a client (through
	/// ConnectAsClient) or as a server (through ConnectAsServer). It owns the table and index
	/// objects, the client or server connection and, when persistent, the on-disk store. Dispose or
	/// Disconnect releases the connection, but the tables stay usable in memory.
	/// </summary>
	public class Schema : IConvertibleSchema, IDisposable
	{
		/// <summary>
		/// Underlying TES schema that every table below is registered with. It is created once in
		/// the constructor and never replaced.
		/// </summary>
		internal ELNEZA.TES.Schema _zd;
		/// <summary>
		/// Set only by ConnectAsClient. Every remote procedure checks it first, so a schema
		/// connected only as a server cannot issue remote calls.
		/// </summary>
		internal Client _zc;
		/// <summary>
		/// Assigned only when ConnectAsServer is called with persistent set to true; otherwise it
		/// stays null.
		/// </summary>
		Persistent _zp;
		/// <summary>
		/// Converters collected before ConnectAsServer. They are handed to the persistent store
		/// only at that moment, so converters added later never reach it.
		/// </summary>
		private List<SchemaConverter> _zl;
		/// <summary>
		/// Set only by ConnectAsServer. Dispatch depends on it being non-null.
		/// </summary>
		_Server _zs;
		
		/// <summary>
		/// When true, ReadTransaction skips both its dataless check and its connected check.
		/// </summary>
		bool _rxpo;
		/// <summary>
		/// Whether to override the precondition check for ReadTransaction()
		/// </summary>
		/// <value><c>true</c> if read transaction precondition override; otherwise, <c>false</c>.</value>
		public bool ReadTransactionPreconditionOverride
		{
			// Plain backing field with no side effects. Changing it affects only ReadTransaction
			// calls made afterwards.
			get { return _rxpo; }
			set { _rxpo = value; }
		}
		/// <summary>
		/// Gets the authenticated user or none if this schema is not connected to any cell
		/// </summary>
		/// <value>The authenticated user.</value>
		public ZeroedBinaryString AuthenticatedUser { get { return _zc == null ? null : _zc.GetAuthenticatedUser(); } }
		/// <summary>
		/// Stored as given. The remote procedures below do not read this field; they build fresh
		/// invocation data from the client on each call.
		/// </summary>
		InvocationData _invd;
		/// <summary>
		/// Gets or sets the invocation data
		/// </summary>
		/// <value>The invocation data.</value>
		public InvocationData InvocationData { get { return _invd; } set { _invd = value; } }
		/// <summary>
		/// Each table is paired with one or more indexes. A key object is built from the indexed
		/// columns, and a comparer orders those keys. The index fields stay null on a dataless
		/// schema because the constructor creates them only when the schema holds data.
		/// </summary>
		internal Table<NodeProperties.RowType> _table_NodeProperties;
		internal Index<NodeProperties.RowType, NodeProperties.___lop_key_node_> _index_table_NodeProperties_node_;
		internal Index<NodeProperties.RowType, NodeProperties.___lop_key_name_> _index_table_NodeProperties_name_;
		internal Table<NodeAllocation.RowType> _table_NodeAllocation;
		internal Index<NodeAllocation.RowType, NodeAllocation.___lop_key_node_> _index_table_NodeAllocation_node_;
		internal Index<NodeAllocation.RowType, NodeAllocation.___lop_key_cell_> _index_table_NodeAllocation_cell_;
		internal Table<ServiceProperties.RowType> _table_ServiceProperties;
		internal Index<ServiceProperties.RowType, ServiceProperties.___lop_key_service_> _index_table_ServiceProperties_service_;
		internal Index<ServiceProperties.RowType, ServiceProperties.___lop_key_name_> _index_table_ServiceProperties_name_;
		internal Table<ServiceFiles.RowType> _table_ServiceFiles;
		/// <summary>
		/// The key for this index combines service and version. It is declared unique in
		/// CreateSchemaContents, so at most one file row exists for each pair of service and
		/// version.
		/// </summary>
		internal Index<ServiceFiles.RowType, ServiceFiles.___lop_key_service_> _index_table_ServiceFiles_service_;
		/// <summary>
		/// This index is keyed by service alone and is not unique. It exists so that the
		/// ServiceProperties rows can find every file row that refers to them.
		/// </summary>
		internal Index<ServiceFiles.RowType, ServiceFiles.___lop_key_service_ref_> _index_table_ServiceFiles_service_ref_;
		internal Table<DisabledServices.RowType> _table_DisabledServices;
		internal Index<DisabledServices.RowType, DisabledServices.___lop_key_service_> _index_table_DisabledServices_service_;
		/// <summary>
		/// DesiredState and ActualState share the row type State and its marshaller. They differ
		/// only in which indexes and constraints are attached to them.
		/// </summary>
		internal Table<State> _table_DesiredState;
		/// <summary>
		/// The key combines service and cell, and it is declared unique. This gives at most one
		/// desired state row per service in each cell.
		/// </summary>
		internal Index<State, DesiredState.___lop_key_service_> _index_table_DesiredState_service_;
		internal Index<State, DesiredState.___lop_key_node_> _index_table_DesiredState_node_;
		/// <summary>
		/// This index is keyed by service only. It backs the IsReferenced check from
		/// ServiceProperties, which would fail if it had to rely on the unique index keyed by
		/// service and cell.
		/// </summary>
		internal Index<State, DesiredState.___lop_key_service_ref_> _index_table_DesiredState_service_ref_;
		/// <summary>
		/// No References or IsReferenced constraint is attached to ActualState. Its rows can
		/// therefore name nodes or services that have no properties row.
		/// </summary>
		internal Table<State> _table_ActualState;
		internal Index<State, ActualState.___lop_key_service_> _index_table_ActualState_service_;
		internal Index<State, ActualState.___lop_key_node_> _index_table_ActualState_node_;
		internal Table<Commentary.RowType> _table_Commentary;
		internal Index<Commentary.RowType, Commentary.___lop_key_time_> _index_table_Commentary_time_;
		/// <summary>
		/// This table has a single index, keyed by the enabled column, and no uniqueness constraint
		/// is attached to it.
		/// </summary>
		internal Table<AutomaticDeployment.RowType> _table_AutomaticDeployment;
		internal Index<AutomaticDeployment.RowType, AutomaticDeployment.___lop_key_enabled_> _index_table_AutomaticDeployment_enabled_;
		/// <summary>
		/// Create a schema that is not connected to any TES daemon
		/// </summary>
		/// <param name="dataless">Whether to create a metadata-only schema.</param>
		public Schema( bool dataless )
		{
			// The converter list must exist before AddConverter can be called, because it collects
			// converters for a later ConnectAsServer.
			_zl = new List<SchemaConverter>();
			_zd = new ELNEZA.TES.Schema( dataless );
			
			// The inheritance relations are asserted and then made global before any table is
			// built. The marshallers created below may rely on the Service and Node types being
			// known to derive from UBase::Object.
			Inheritance.Assert("UServiceAdmin::Service", "UBase::Object");
			Inheritance.Assert("UServiceAdmin::Node", "UBase::Object");
			Inheritance.Globalise();
			// Every table is always created, even on a dataless schema, so the metadata stays
			// complete. Rows are marshalled by the generated TalreLio types and kept in
			// a dictionary keyed by UInt64.
			_table_NodeProperties = new Table<NodeProperties.RowType>( _zd, new TalreLio.Zaltario.UServiceAdmin.SiteConfig.NodeProperties.RowType(), new Zaltario.UBase.DictionaryMarshaller<UInt64, TalreLio.System.UInt64, NodeProperties.RowType, TalreLio.Zaltario.UServiceAdmin.SiteConfig.NodeProperties.RowType>() );
			// Indexes are skipped when the schema is dataless, because a metadata-only schema
			// holds no rows to index. Every later use of an index therefore assumes a schema that
			// holds data.
			if( !dataless ) _index_table_NodeProperties_node_ = new Index<NodeProperties.RowType, NodeProperties.___lop_key_node_>( _table_NodeProperties, delegate( NodeProperties.RowType _x ) { return new NodeProperties.___lop_key_node_( _x.node_, 2 ); }, new NodeProperties.___lop_cmp_node_() );
			if( !dataless ) _index_table_NodeProperties_name_ = new Index<NodeProperties.RowType, NodeProperties.___lop_key_name_>( _table_NodeProperties, delegate( NodeProperties.RowType _x ) { return new NodeProperties.___lop_key_name_( _x.name_, 2 ); }, new NodeProperties.___lop_cmp_name_() );
			_table_NodeAllocation = new Table<NodeAllocation.RowType>( _zd, new TalreLio.Zaltario.UServiceAdmin.SiteConfig.NodeAllocation.RowType(), new Zaltario.UBase.DictionaryMarshaller<UInt64, TalreLio.System.UInt64, NodeAllocation.RowType, TalreLio.Zaltario.UServiceAdmin.SiteConfig.NodeAllocation.RowType>() );
			if( !dataless ) _index_table_NodeAllocation_node_ = new Index<NodeAllocation.RowType, NodeAllocation.___lop_key_node_>( _table_NodeAllocation, delegate( NodeAllocation.RowType _x ) { return new NodeAllocation.___lop_key_node_( _x.node_, 2 ); }, new NodeAllocation.___lop_cmp_node_() );
			if( !dataless ) _index_table_NodeAllocation_cell_ = new Index<NodeAllocation.RowType, NodeAllocation.___lop_key_cell_>( _table_NodeAllocation, delegate( NodeAllocation.RowType _x ) { return new NodeAllocation.___lop_key_cell_( _x.cell_, 2 ); }, new NodeAllocation.___lop_cmp_cell_() );
			_table_ServiceProperties = new Table<ServiceProperties.RowType>( _zd, new TalreLio.Zaltario.UServiceAdmin.SiteConfig.ServiceProperties.RowType(), new Zaltario.UBase.DictionaryMarshaller<UInt64, TalreLio.System.UInt64, ServiceProperties.RowType, TalreLio.Zaltario.UServiceAdmin.SiteConfig.ServiceProperties.RowType>() );
			if( !dataless ) _index_table_ServiceProperties_service_ = new Index<ServiceProperties.RowType, ServiceProperties.___lop_key_service_>( _table_ServiceProperties, delegate( ServiceProperties.RowType _x ) { return new ServiceProperties.___lop_key_service_( _x.service_, 2 ); }, new ServiceProperties.___lop_cmp_service_() );
			if( !dataless ) _index_table_ServiceProperties_name_ = new Index<ServiceProperties.RowType, ServiceProperties.___lop_key_name_>( _table_ServiceProperties, delegate( ServiceProperties.RowType _x ) { return new ServiceProperties.___lop_key_name_( _x.name_, 2 ); }, new ServiceProperties.___lop_cmp_name_() );
			_table_ServiceFiles = new Table<ServiceFiles.RowType>( _zd, new TalreLio.Zaltario.UServiceAdmin.SiteConfig.ServiceFiles.RowType(), new Zaltario.UBase.DictionaryMarshaller<UInt64, TalreLio.System.UInt64, ServiceFiles.RowType, TalreLio.Zaltario.UServiceAdmin.SiteConfig.ServiceFiles.RowType>() );
			// This key takes both service and version, unlike the other key delegates, which take
			// a single column. The order of the columns inside the key decides the sort order of
			// the index.
			if( !dataless ) _index_table_ServiceFiles_service_ = new Index<ServiceFiles.RowType, ServiceFiles.___lop_key_service_>( _table_ServiceFiles, delegate( ServiceFiles.RowType _x ) { return new ServiceFiles.___lop_key_service_( _x.service_, _x.version_, 2 ); }, new ServiceFiles.___lop_cmp_service_() );
			if( !dataless ) _index_table_ServiceFiles_service_ref_ = new Index<ServiceFiles.RowType, ServiceFiles.___lop_key_service_ref_>( _table_ServiceFiles, delegate( ServiceFiles.RowType _x ) { return new ServiceFiles.___lop_key_service_ref_( _x.service_, 2 ); }, new ServiceFiles.___lop_cmp_service_ref_() );
			_table_DisabledServices = new Table<DisabledServices.RowType>( _zd, new TalreLio.Zaltario.UServiceAdmin.SiteConfig.DisabledServices.RowType(), new Zaltario.UBase.DictionaryMarshaller<UInt64, TalreLio.System.UInt64, DisabledServices.RowType, TalreLio.Zaltario.UServiceAdmin.SiteConfig.DisabledServices.RowType>() );
			if( !dataless ) _index_table_DisabledServices_service_ = new Index<DisabledServices.RowType, DisabledServices.___lop_key_service_>( _table_DisabledServices, delegate( DisabledServices.RowType _x ) { return new DisabledServices.___lop_key_service_( _x.service_, 2 ); }, new DisabledServices.___lop_cmp_service_() );
			// This table is built with the shared State marshaller rather than a SiteConfig
			// RowType.
			_table_DesiredState = new Table<State>( _zd, new TalreLio.Zaltario.UServiceAdmin.State(), new Zaltario.UBase.DictionaryMarshaller<UInt64, TalreLio.System.UInt64, State, TalreLio.Zaltario.UServiceAdmin.State>() );
			// Both the service key and the node key of DesiredState mirror the ones on
			// ActualState. If the column choice changes on one table, the same change is needed on
			// the other so that lookups by service and cell stay symmetric.
			if( !dataless ) _index_table_DesiredState_service_ = new Index<State, DesiredState.___lop_key_service_>( _table_DesiredState, delegate( State _x ) { return new DesiredState.___lop_key_service_( _x.service_, _x.cell_, 2 ); }, new DesiredState.___lop_cmp_service_() );
			if( !dataless ) _index_table_DesiredState_node_ = new Index<State, DesiredState.___lop_key_node_>( _table_DesiredState, delegate( State _x ) { return new DesiredState.___lop_key_node_( _x.node_, 2 ); }, new DesiredState.___lop_cmp_node_() );
			if( !dataless ) _index_table_DesiredState_service_ref_ = new Index<State, DesiredState.___lop_key_service_ref_>( _table_DesiredState, delegate( State _x ) { return new DesiredState.___lop_key_service_ref_( _x.service_, 2 ); }, new DesiredState.___lop_cmp_service_ref_() );
			_table_ActualState = new Table<State>( _zd, new TalreLio.Zaltario.UServiceAdmin.State(), new Zaltario.UBase.DictionaryMarshaller<UInt64, TalreLio.System.UInt64, State, TalreLio.Zaltario.UServiceAdmin.State>() );
			if( !dataless ) _index_table_ActualState_service_ = new Index<State, ActualState.___lop_key_service_>( _table_ActualState, delegate( State _x ) { return new ActualState.___lop_key_service_( _x.service_, _x.cell_, 2 ); }, new ActualState.___lop_cmp_service_() );
			if( !dataless ) _index_table_ActualState_node_ = new Index<State, ActualState.___lop_key_node_>( _table_ActualState, delegate( State _x ) { return new ActualState.___lop_key_node_( _x.node_, 2 ); }, new ActualState.___lop_cmp_node_() );
			_table_Commentary = new Table<Commentary.RowType>( _zd, new TalreLio.Zaltario.UServiceAdmin.SiteConfig.Commentary.RowType(), new Zaltario.UBase.DictionaryMarshaller<UInt64, TalreLio.System.UInt64, Commentary.RowType, TalreLio.Zaltario.UServiceAdmin.SiteConfig.Commentary.RowType>() );
			if( !dataless ) _index_table_Commentary_time_ = new Index<Commentary.RowType, Commentary.___lop_key_time_>( _table_Commentary, delegate( Commentary.RowType _x ) { return new Commentary.___lop_key_time_( _x.time_, 2 ); }, new Commentary.___lop_cmp_time_() );
			_table_AutomaticDeployment = new Table<AutomaticDeployment.RowType>( _zd, new TalreLio.Zaltario.UServiceAdmin.SiteConfig.AutomaticDeployment.RowType(), new Zaltario.UBase.DictionaryMarshaller<UInt64, TalreLio.System.UInt64, AutomaticDeployment.RowType, TalreLio.Zaltario.UServiceAdmin.SiteConfig.AutomaticDeployment.RowType>() );
			if( !dataless ) _index_table_AutomaticDeployment_enabled_ = new Index<AutomaticDeployment.RowType, AutomaticDeployment.___lop_key_enabled_>( _table_AutomaticDeployment, delegate( AutomaticDeployment.RowType _x ) { return new AutomaticDeployment.___lop_key_enabled_( _x.enabled_, 2 ); }, new AutomaticDeployment.___lop_cmp_enabled_() );
		}
		/// <summary>
		/// Disconnect from the TES daemon (if any)
		/// </summary>
		public void Dispose() { DisposeManaged(); GC.SuppressFinalize(this); }
		/// <summary>
		/// Virtual so that a subclass can release extra resources. An override should still call
		/// the base method so that the connections are closed.
		/// </summary>
		protected virtual void DisposeManaged()
		{
			// Dispose only disconnects. The tables and the underlying TES schema remain reachable
			// afterwards.
			Disconnect();
		}
		/// <summary>
		/// Disconnect from the TES daemon (if any)
		/// </summary>
		public void Disconnect()
		{
			// The client and the server are each disposed and then nulled. This makes a repeated
			// call to Disconnect, or a Dispose after Disconnect, a no-op.
			if( _zc != null ) _zc.Dispose();
			_zc = null;
			// After this line ReadTransaction throws a disconnected error, unless the precondition
			// override is set.
			if( _zs != null ) _zs.Dispose();
			_zs = null;
		}
		/// <summary>
		/// Get a hook object to initiate conversions on this schema
		/// </summary>
		/// <returns>The hook object</returns>
		public UBase.SchemaConversionHook GetHook() { UBase.SchemaConversionHook _x = new UBase.SchemaConversionHook(); _x.Hook( _zd ); return _x; }
		/// <summary>
		/// Add a schema converter to the schema
		/// </summary>
		/// <param name="converter">The converter to add</param>
		public void AddConverter( SchemaConverter converter )
		{
			// The converter is only stored here. It affects persistence only if it is added before
			// ConnectAsServer is called with persistent set to true.
			_zl.Add( converter );
		}
		/// <summary>
		/// Create a local read transaction
		/// </summary>
		/// <returns>The local read transaction</returns>
		public ReadTransaction ReadTransaction()
		{
			// A dataless schema has no indexes and no rows, so a read transaction over it would
			// find nothing.
			if ( !ReadTransactionPreconditionOverride && _zd.IsDataless() ) throw new UBase.ClientException( "Attempt to create ReadTransaction on dataless schema", "UServiceAdmin%SiteConfig" );
			// Neither a client nor a server connection exists, so the local tables have never been
			// synchronised. Reads would see empty or stale data.
			if ( !ReadTransactionPreconditionOverride && _zs == null && _zc == null ) throw new UBase.ClientException( "Attempt to create ReadTransaction on disconnected schema", "UServiceAdmin%SiteConfig" );
			return new ReadTransaction( new ELNEZA.TES.ReadTransaction( _zd ), this );
		}
		/// <summary>
		/// Create a local write transaction
		/// </summary>
		/// <returns>The local write transaction (or null)</returns>
		public WriteTransaction WriteTransaction()
		{
			// Returns null on a dataless schema instead of throwing, unlike ReadTransaction.
			// Callers must test the result for null.
			WriteTransaction _y = null;
			// No connected check is made here, so a write transaction can be opened on a
			// disconnected schema that holds data.
			if( !_zd.IsDataless() ) _y = new WriteTransaction( new ELNEZA.TES.WriteTransaction( _zd ), this );
			return _y;
		}
		/// <summary>
		/// Connect to the local TES daemon as a client
		/// </summary>
		public void ConnectAsClient()
		{
			ConnectAsClient( null );
		}
		/// <summary>
		/// Connect to a particular TES daemon as a client
		/// </summary>
		/// <param name="cell_name">The name of the daemon’s cell</param>
		public void ConnectAsClient( string cell_name )
		{
			// The service name is "UServiceAdmin%SiteConfig" for the local daemon. For a named
			// cell it becomes "<cell>%UServiceAdmin%SiteConfig", so "north" gives
			// "north%UServiceAdmin%SiteConfig". The '%' separator must match the name the server
			// registered under.
			string q = "UServiceAdmin%SiteConfig";
			if ( cell_name != null ) q = cell_name + "%" + q;
			// A new client replaces the field. Remote procedures and AuthenticatedUser use
			// whichever client was assigned last.
			_zc = new Client( _zd, q, true );
			// Sync runs right after the connection is made, so the local tables are populated
			// before this method returns.
			_zc.Sync();
		}
		/// <summary>
		/// Connect to the local TES daemon as a server (not for normal user applications)
		/// </summary>
		/// <param name="service_impl">The object to which remote invocations should be directed</param>
		/// <param name="persistent">Whether to maintain on-disk records of schema contents</param>
		/// <param name="schema_major_version">The major version of storage format to use</param>
		/// <param name="schema_minor_version">The minor version of storage format to use</param>
		public void ConnectAsServer( Server service_impl, bool persistent, uint schema_major_version, uint schema_minor_version )
		{
			// With no cell, the server registers under the same name that ConnectAsClient(null)
			// looks up.
			string q = "UServiceAdmin%SiteConfig";
			// The schema contents, meaning persistence and constraints, must be in place before
			// the server object is created. This lets the first requests it serves see the loaded
			// rows and the enforced keys.
			CreateSchemaContents( service_impl, persistent, q, schema_major_version, schema_minor_version );
			_zs = new _Server( this, service_impl, q );
		}
		/// <summary>
		/// Connect to the local TES daemon as a server (not for normal user applications)
		/// </summary>
		/// <param name="service_impl">The object to which remote invocations should be directed</param>
		/// <param name="persistent">Whether to maintain on-disk records of schema contents</param>
		/// <param name="schema_major_version">The major version of storage format to use</param>
		/// <param name="schema_minor_version">The minor version of storage format to use</param>
		/// <param name="cell">The cell that this service will belong to</param>
		public void ConnectAsServer( Server service_impl, bool persistent, uint schema_major_version, uint schema_minor_version, UCell.Cell cell )
		{
			// cell.Id is used as the prefix. A client must pass a cell_name that gives the same
			// string, or it will not find this server.
			string q = cell.Id + "%UServiceAdmin%SiteConfig";
			CreateSchemaContents( service_impl, persistent, q, schema_major_version, schema_minor_version );
			_zs = new _Server( this, service_impl, q, cell );
		}
		/// <summary>
		/// Shared server setup. It optionally attaches on-disk persistence, then declares the key
		/// and referential constraints. It relies on the indexes created in the constructor, so it
		/// assumes the schema was not built as dataless.
		/// </summary>
		void CreateSchemaContents( Server service_impl, bool persistent, string service_name, uint schema_major_version, uint schema_minor_version )
		{
			if ( persistent )
			{
				// The storage format version is passed straight through. The converters registered
				// beforehand are handed to this store by the next line.
				_zp = new Persistent( _zd, 300, schema_major_version, schema_minor_version );
				// The converters are added before Init, so they are available while the stored
				// contents are loaded under the service name.
				foreach ( SchemaConverter conv in _zl ) _zp.AddConverter( conv );
				// Init runs before the constraints below are declared.
				_zp.Init( service_name );
			}
			// Uniqueness declarations: each node id and each node name appears at most once, and
			// the same holds for service ids and names. Each pair of service and version has at
			// most one file row. Each service has at most one disabled row. Each pair of service
			// and cell has at most one desired and one actual state row. The IsKey objects are not
			// kept in fields; only their construction is needed here.
			new IsKey<NodeProperties.RowType, NodeProperties.___lop_key_node_>( _index_table_NodeProperties_node_ );
			new IsKey<NodeProperties.RowType, NodeProperties.___lop_key_name_>( _index_table_NodeProperties_name_ );
            new IsKey<ServiceProperties.RowType, ServiceProperties.___lop_key_service_>( _index_table_ServiceProperties_service_ );
            new IsKey<ServiceProperties.RowType, ServiceProperties.___lop_key_name_>( _index_table_ServiceProperties_name_ );
            new IsKey<ServiceFiles.RowType, ServiceFiles.___lop_key_service_>( _index_table_ServiceFiles_service_ );
            new IsKey<DisabledServices.RowType, DisabledServices.___lop_key_service_>( _index_table_DisabledServices_service_ );
			new IsKey<State, DesiredState.___lop_key_service_>( _index_table_DesiredState_service_ );
            new IsKey<State, ActualState.___lop_key_service_>( _index_table_ActualState_service_ );

			// References and IsReferenced come in pairs for each relation. References requires a
			// child row to point at an existing parent through the parent's key index.
			// IsReferenced lets the parent table find the child rows that depend on it through the
			// child index.
			new References<NodeAllocation.RowType, NodeProperties.RowType, NodeProperties.___lop_key_node_>( _table_NodeAllocation, delegate( NodeAllocation.RowType _x ) { return new NodeProperties.___lop_key_node_( _x.node_, 2 ); }, _index_table_NodeProperties_node_ );
			// NodeAllocation is linked to NodeProperties through the non-unique node index of
			// NodeAllocation, so a node may have many allocation rows.
			new IsReferenced<NodeProperties.RowType, NodeAllocation.RowType, NodeAllocation.___lop_key_node_>( _table_NodeProperties, delegate( NodeProperties.RowType _x ) { return new NodeAllocation.___lop_key_node_( _x.node_, 2 ); }, _index_table_NodeAllocation_node_ );
			new References<ServiceFiles.RowType, ServiceProperties.RowType, ServiceProperties.___lop_key_service_>( _table_ServiceFiles, delegate( ServiceFiles.RowType _x ) { return new ServiceProperties.___lop_key_service_( _x.service_, 2 ); }, _index_table_ServiceProperties_service_ );
			// The link goes through service_ref, which is keyed by service only, rather than the
			// unique index keyed by service and version. A lookup by service alone must match
			// every version.
			new IsReferenced<ServiceProperties.RowType, ServiceFiles.RowType, ServiceFiles.___lop_key_service_ref_>( _table_ServiceProperties, delegate( ServiceProperties.RowType _x ) { return new ServiceFiles.___lop_key_service_ref_( _x.service_, 2 ); }, _index_table_ServiceFiles_service_ref_ );
			new References<DisabledServices.RowType, ServiceProperties.RowType, ServiceProperties.___lop_key_service_>( _table_DisabledServices, delegate( DisabledServices.RowType _x ) { return new ServiceProperties.___lop_key_service_( _x.service_, 2 ); }, _index_table_ServiceProperties_service_ );
			new IsReferenced<ServiceProperties.RowType, DisabledServices.RowType, DisabledServices.___lop_key_service_>( _table_ServiceProperties, delegate( ServiceProperties.RowType _x ) { return new DisabledServices.___lop_key_service_( _x.service_, 2 ); }, _index_table_DisabledServices_service_ );
			// DesiredState rows must name an existing node and an existing service. Both the node
			// link and the service link, declared below, are enforced in both directions.
			new References<State, NodeProperties.RowType, NodeProperties.___lop_key_node_>( _table_DesiredState, delegate( State _x ) { return new NodeProperties.___lop_key_node_( _x.node_, 2 ); }, _index_table_NodeProperties_node_ );
			new IsReferenced<NodeProperties.RowType, State, DesiredState.___lop_key_node_>( _table_NodeProperties, delegate( NodeProperties.RowType _x ) { return new DesiredState.___lop_key_node_( _x.node_, 2 ); }, _index_table_DesiredState_node_ );
			new References<State, ServiceProperties.RowType, ServiceProperties.___lop_key_service_>( _table_DesiredState, delegate( State _x ) { return new ServiceProperties.___lop_key_service_( _x.service_, 2 ); }, _index_table_ServiceProperties_service_ );
			// This again uses the index keyed by service only, for the same reason as the
			// ServiceFiles link.
			new IsReferenced<ServiceProperties.RowType, State, DesiredState.___lop_key_service_ref_>( _table_ServiceProperties, delegate( ServiceProperties.RowType _x ) { return new DesiredState.___lop_key_service_ref_( _x.service_, 2 ); }, _index_table_DesiredState_service_ref_ );
		}
		/// <summary>
		/// Wait for and process requests from clients
		/// </summary>
		/// <param name="timeout">How long to wait for a request (in milliseconds) or -1 to wait forever</param>
		public void Dispatch( int timeout ) { _zs.Serve( timeout ); }
		/// <summary>
		/// Add a commit event handler
		/// </summary>
		/// <param name="handler">The commit event handler (or null to remove a handler)</param>
		public void AddCommitHandler( UBase.CommitEventHandler handler ) { _zd.AddUserCommitHandler( handler ); }
		/// <summary>
		/// Add an establish event handler
		/// </summary>
		/// <param name="handler">The establish event handler (or null to remove a handler)</param>
		public void AddEstablishHandler( UBase.EstablishEventHandler handler ) { _zd.AddUserEstablishHandler( handler ); }
		/// <summary>
		/// Add an invalid event handler
		/// </summary>
		/// <param name="handler">The invalid event handler (or null to remove a handler)</param>
		public void AddInvalidHandler( UBase.InvalidEventHandler handler ) { _zd.AddUserInvalidHandler( handler ); }

        /// <summary>
        /// Create a node description
        /// </summary>
        /// <param name="name">the node name</param>
        /// <param name="architecture">the node architecture</param>
        /// <param name="errors">returns a list of any errors resulting from the operation</param>
        /// <returns>the command result</returns>
		public bool create_node( System.String name, System.String architecture, out System.Collections.Generic.List<System.String> errors )
		{
			// Every remote procedure below follows the same wire layout. It writes the procedure
			// symbol, then each argument in declaration order, then the invocation data last. The
			// reply is read back as the error list and then the boolean result. The server reads
			// the fields in the same order, so adding, removing or reordering a parameter changes
			// the protocol on both sides.
			if( _zc == null ) throw new UBase.ClientException( "Attempt to invoke remote procedure create_node on disconnected client schema", "UServiceAdmin%SiteConfig");
			TalreLio.System.String _x = new TalreLio.System.String();
			TalreLio.System.String _y = new TalreLio.System.String();
			// The marshaller objects hold no data. They only serialise values of their type into
			// the writer or read them out of the reader.
			TalreLio.Zaltario.UBase.Symbol op0 = new TalreLio.Zaltario.UBase.Symbol();
			TalreLio.Zaltario.UBase.InvocationData op1 = new TalreLio.Zaltario.UBase.InvocationData();
			TalreLio.System.Collections.Generic.List<System.String, TalreLio.System.String> op2 = new TalreLio.System.Collections.Generic.List<System.String, TalreLio.System.String>();
			bool _r;
			TalreLio.System.Boolean op3 = new TalreLio.System.Boolean();

			// The request is built fully in memory and then sent as one buffer.
			MemoryStream _i = new MemoryStream(); BinaryWriter _p = new ELNEZA.Marshalling.UBinaryWriter( _i );
			// The fully qualified symbol "UServiceAdmin::SiteConfig::create_node" is how the
			// server selects its handler. It must exactly match the name the server dispatches on.
			op0.Marshall( _p, new Zaltario.UBase.Symbol( "UServiceAdmin::SiteConfig::create_node" ));
			_x.Marshall( _p, ref name );
			_y.Marshall( _p, ref architecture );
			// The invocation data comes from the client connection at the time of each call. The
			// InvocationData property of this schema is not used here.
			op1.Marshall( _p, ELNEZA.TES.InvocationDataFactory.CreateInvocationData( _zc ) );
			// The second argument is passed as false in every remote procedure here.
			Stream _o = _zc.Invoke( _i, false );
			// A null reply stream means the invocation itself failed. In that case the out
			// parameter is never assigned because the exception is thrown first. A false return,
			// by contrast, is a failure reported by the server.
			if( _o == null ) throw new UBase.ClientException( "Remote invocation of create_node failed", "UServiceAdmin%SiteConfig");
			BinaryReader _q = new ELNEZA.Marshalling.UBinaryReader( _o );
			// The errors are read before the result. Reversing these two reads would misread the
			// reply.
			op2.Unmarshall( _q, out errors );
			op3.Unmarshall( _q, out _r );
			return _r;
		}
        /// <summary>
        /// Delete a node description
        /// </summary>
        /// <param name="name">the node name</param>
        /// <param name="force">whether to force the deletion to succeed even if it will timeout</param>
        /// <param name="errors">returns a list of any errors resulting from the operation</param>
        /// <returns>the command result</returns>
		public bool remove_node( System.String name, System.Boolean force, out System.Collections.Generic.List<System.String> errors )
		{
			if( _zc == null ) throw new UBase.ClientException( "Attempt to invoke remote procedure remove_node on disconnected client schema", "UServiceAdmin%SiteConfig");
			TalreLio.System.String _x = new TalreLio.System.String();
			TalreLio.System.Boolean _y = new TalreLio.System.Boolean();
			TalreLio.Zaltario.UBase.Symbol op0 = new TalreLio.Zaltario.UBase.Symbol();
			TalreLio.Zaltario.UBase.InvocationData op1 = new TalreLio.Zaltario.UBase.InvocationData();
			TalreLio.System.Collections.Generic.List<System.String, TalreLio.System.String> op2 = new TalreLio.System.Collections.Generic.List<System.String, TalreLio.System.String>();
			bool _r;
			TalreLio.System.Boolean op3 = new TalreLio.System.Boolean();

			MemoryStream _i = new MemoryStream(); BinaryWriter _p = new ELNEZA.Marshalling.UBinaryWriter( _i );
			op0.Marshall( _p, new Zaltario.UBase.Symbol( "UServiceAdmin::SiteConfig::remove_node" ));
			_x.Marshall( _p, ref name );
			// The force flag travels as a plain Boolean after the name.
			_y.Marshall( _p, ref force );
			op1.Marshall( _p, ELNEZA.TES.InvocationDataFactory.CreateInvocationData( _zc ) );
			Stream _o = _zc.Invoke( _i, false );
			if( _o == null ) throw new UBase.ClientException( "Remote invocation of remove_node failed", "UServiceAdmin%SiteConfig");
			BinaryReader _q = new ELNEZA.Marshalling.UBinaryReader( _o );
			op2.Unmarshall( _q, out errors );
			op3.Unmarshall( _q, out _r );
			return _r;
		}
        /// <summary>
        /// Set the set of cells that a node can operate in
        /// </summary>
        /// <param name="node">the node to set for</param>
        /// <param name="cells">the cells that the node is in or null to revert to the default configuration</param>
        /// <param name="errors">returns a list of any errors resulting from the operation</param>
        /// <returns>the command result</returns>
		public bool set_node_cells( Node node, System.Collections.Generic.SortedSet<Zaltario.UCell.Cell> cells, out System.Collections.Generic.List<System.String> errors )
		{
			if( _zc == null ) throw new UBase.ClientException( "Attempt to invoke remote procedure set_node_cells on disconnected client schema", "UServiceAdmin%SiteConfig");
			TalreLio.Zaltario.UServiceAdmin.Node _x = new TalreLio.Zaltario.UServiceAdmin.Node();
			TalreLio.System.Collections.Generic.SortedSet<Zaltario.UCell.Cell, TalreLio.Zaltario.UCell.Cell> _y = new TalreLio.System.Collections.Generic.SortedSet<Zaltario.UCell.Cell, TalreLio.Zaltario.UCell.Cell>();
			TalreLio.Zaltario.UBase.Symbol op0 = new TalreLio.Zaltario.UBase.Symbol();
			TalreLio.Zaltario.UBase.InvocationData op1 = new TalreLio.Zaltario.UBase.InvocationData();
			TalreLio.System.Collections.Generic.List<System.String, TalreLio.System.String> op2 = new TalreLio.System.Collections.Generic.List<System.String, TalreLio.System.String>();
			bool _r;
			TalreLio.System.Boolean op3 = new TalreLio.System.Boolean();

			MemoryStream _i = new MemoryStream(); BinaryWriter _p = new ELNEZA.Marshalling.UBinaryWriter( _i );
			op0.Marshall( _p, new Zaltario.UBase.Symbol( "UServiceAdmin::SiteConfig::set_node_cells" ));
			// The node is marshalled through the Node type marshaller, and the cell set through
			// the generic SortedSet marshaller. A null set means "revert to default", which is the
			// meaning stated in the documentation comment above this method.
			_x.Marshall( _p, ref node );
			_y.Marshall( _p, ref cells );
			op1.Marshall( _p, ELNEZA.TES.InvocationDataFactory.CreateInvocationData( _zc ) );
			Stream _o = _zc.Invoke( _i, false );
			if( _o == null ) throw new UBase.ClientException( "Remote invocation of set_node_cells failed", "UServiceAdmin%SiteConfig");
			BinaryReader _q = new ELNEZA.Marshalling.UBinaryReader( _o );
			op2.Unmarshall( _q, out errors );
			op3.Unmarshall( _q, out _r );
			return _r;
		}
        /// <summary>
        /// Set the set of nodes that a cell can use
        /// </summary>
        /// <param name="cell">the cell to set for</param>
        /// <param name="nodes">the nodes that the cell may use or null to revert to the default configuration</param>
        /// <param name="errors">returns a list of any errors resulting from the operation</param>
        /// <returns>the command result</returns>
		public bool set_cell_nodes( Zaltario.UCell.Cell cell, System.Collections.Generic.SortedSet<Node> nodes, out System.Collections.Generic.List<System.String> errors )
		{
			if( _zc == null ) throw new UBase.ClientException( "Attempt to invoke remote procedure set_cell_nodes on disconnected client schema", "UServiceAdmin%SiteConfig");
			TalreLio.Zaltario.UCell.Cell _x = new TalreLio.Zaltario.UCell.Cell();
			TalreLio.System.Collections.Generic.SortedSet<Node, TalreLio.Zaltario.UServiceAdmin.Node> _y = new TalreLio.System.Collections.Generic.SortedSet<Node, TalreLio.Zaltario.UServiceAdmin.Node>();
			TalreLio.Zaltario.UBase.Symbol op0 = new TalreLio.Zaltario.UBase.Symbol();
			TalreLio.Zaltario.UBase.InvocationData op1 = new TalreLio.Zaltario.UBase.InvocationData();
			TalreLio.System.Collections.Generic.List<System.String, TalreLio.System.String> op2 = new TalreLio.System.Collections.Generic.List<System.String, TalreLio.System.String>();
			bool _r;
			TalreLio.System.Boolean op3 = new TalreLio.System.Boolean();

			MemoryStream _i = new MemoryStream(); BinaryWriter _p = new ELNEZA.Marshalling.UBinaryWriter( _i );
			op0.Marshall( _p, new Zaltario.UBase.Symbol( "UServiceAdmin::SiteConfig::set_cell_nodes" ));
			// This mirrors set_node_cells with the roles swapped: the cell goes first, then the
			// set of nodes.
			_x.Marshall( _p, ref cell );
			_y.Marshall( _p, ref nodes );
			op1.Marshall( _p, ELNEZA.TES.InvocationDataFactory.CreateInvocationData( _zc ) );
			Stream _o = _zc.Invoke( _i, false );
			if( _o == null ) throw new UBase.ClientException( "Remote invocation of set_cell_nodes failed", "UServiceAdmin%SiteConfig");
			BinaryReader _q = new ELNEZA.Marshalling.UBinaryReader( _o );
			op2.Unmarshall( _q, out errors );
			op3.Unmarshall( _q, out _r );
			return _r;
		}
        /// <summary>
        /// Create a service description
        /// </summary>
        /// <param name="name">the service name</param>
        /// <param name="level">the asserted status level</param>
        /// <param name="errors">returns a list of any errors resulting from the operation</param>
        /// <returns>the command result</returns>
		public bool create_service( ServiceName name, Zaltario.UBase.Symbol level, out System.Collections.Generic.List<System.String> errors )
		{
			if( _zc == null ) throw new UBase.ClientException( "Attempt to invoke remote procedure create_service on disconnected client schema", "UServiceAdmin%SiteConfig");
			TalreLio.Zaltario.UServiceAdmin.ServiceName _x = new TalreLio.Zaltario.UServiceAdmin.ServiceName();
			TalreLio.Zaltario.UBase.Symbol _y = new TalreLio.Zaltario.UBase.Symbol();
			TalreLio.Zaltario.UBase.Symbol op0 = new TalreLio.Zaltario.UBase.Symbol();
			TalreLio.Zaltario.UBase.InvocationData op1 = new TalreLio.Zaltario.UBase.InvocationData();
			TalreLio.System.Collections.Generic.List<System.String, TalreLio.System.String> op2 = new TalreLio.System.Collections.Generic.List<System.String, TalreLio.System.String>();
			bool _r;
			TalreLio.System.Boolean op3 = new TalreLio.System.Boolean();

			MemoryStream _i = new MemoryStream(); BinaryWriter _p = new ELNEZA.Marshalling.UBinaryWriter( _i );
			op0.Marshall( _p, new Zaltario.UBase.Symbol( "UServiceAdmin::SiteConfig::create_service" ));
			_x.Marshall( _p, ref name );
			// The level is marshalled as a UBase symbol, not as a string.
			_y.Marshall( _p, ref level );
			op1.Marshall( _p, ELNEZA.TES.InvocationDataFactory.CreateInvocationData( _zc ) );
			Stream _o = _zc.Invoke( _i, false );
			if( _o == null ) throw new UBase.ClientException( "Remote invocation of create_service failed", "UServiceAdmin%SiteConfig");
			BinaryReader _q = new ELNEZA.Marshalling.UBinaryReader( _o );
			op2.Unmarshall( _q, out errors );
			op3.Unmarshall( _q, out _r );
			return _r;
		}
        /// <summary>
        /// Register a service file specification
        /// </summary>
        /// <param name="service">the name of the service</param>
        /// <param name="version">the version of the service</param>
        /// <param name="architectures">the set of architectures for the service</param>
        /// <param name="programs">the programs made available by the service</param>
        /// <param name="libraries">additional libraries required by the programs for each architecture</param>
        /// <param name="data">additional data files required by the service</param>
        /// <param name="errors">returns a list of any errors resulting from the operation</param>
        /// <returns>the command result</returns>
		public bool register_files( ServiceName service, Version version, System.Collections.Generic.SortedSet<System.String> architectures, System.Collections.Generic.SortedDictionary<System.String, System.String> programs, System.Collections.Generic.SortedDictionary<System.String, System.Collections.Generic.SortedSet<System.String>> libraries, System.Collections.Generic.SortedSet<System.String> data, out System.Collections.Generic.List<System.String> errors )
		{
			if( _zc == null ) throw new UBase.ClientException( "Attempt to invoke remote procedure register_files on disconnected client schema", "UServiceAdmin%SiteConfig");
			TalreLio.Zaltario.UServiceAdmin.ServiceName _x = new TalreLio.Zaltario.UServiceAdmin.ServiceName();
			TalreLio.Zaltario.UServiceAdmin.Version _y = new TalreLio.Zaltario.UServiceAdmin.Version();
			TalreLio.System.Collections.Generic.SortedSet<System.String, TalreLio.System.String> _q = new TalreLio.System.Collections.Generic.SortedSet<System.String, TalreLio.System.String>();
			TalreLio.System.Collections.Generic.SortedDictionary<System.String, TalreLio.System.String, System.String, TalreLio.System.String> _t = new TalreLio.System.Collections.Generic.SortedDictionary<System.String, TalreLio.System.String, System.String, TalreLio.System.String>();
			TalreLio.System.Collections.Generic.SortedDictionary<System.String, TalreLio.System.String, System.Collections.Generic.SortedSet<System.String>, TalreLio.System.Collections.Generic.SortedSet<System.String, TalreLio.System.String>> _u = new TalreLio.System.Collections.Generic.SortedDictionary<System.String, TalreLio.System.String, System.Collections.Generic.SortedSet<System.String>, TalreLio.System.Collections.Generic.SortedSet<System.String, TalreLio.System.String>>();
			TalreLio.System.Collections.Generic.SortedSet<System.String, TalreLio.System.String> _v = new TalreLio.System.Collections.Generic.SortedSet<System.String, TalreLio.System.String>();
			TalreLio.Zaltario.UBase.Symbol op0 = new TalreLio.Zaltario.UBase.Symbol();
			TalreLio.Zaltario.UBase.InvocationData op1 = new TalreLio.Zaltario.UBase.InvocationData();
			TalreLio.System.Collections.Generic.List<System.String, TalreLio.System.String> op2 = new TalreLio.System.Collections.Generic.List<System.String, TalreLio.System.String>();
			bool _r;
			TalreLio.System.Boolean op3 = new TalreLio.System.Boolean();

			MemoryStream _i = new MemoryStream(); BinaryWriter _p = new ELNEZA.Marshalling.UBinaryWriter( _i );
			op0.Marshall( _p, new Zaltario.UBase.Symbol( "UServiceAdmin::SiteConfig::register_files" ));
            // The six arguments go onto the wire in the order service, version, architectures,
            // programs, libraries, data. The nested libraries map uses a dictionary marshaller
            // whose value marshaller is itself a SortedSet marshaller.
            _x.Marshall( _p, ref service );
            _y.Marshall( _p, ref version );
			_q.Marshall( _p, ref architectures );
			_t.Marshall( _p, ref programs );
			_u.Marshall( _p, ref libraries );
			_v.Marshall( _p, ref data );
			op1.Marshall( _p, ELNEZA.TES.InvocationDataFactory.CreateInvocationData( _zc ) );
			Stream _o = _zc.Invoke( _i, false );
			if( _o == null ) throw new UBase.ClientException( "Remote invocation of register_files failed", "UServiceAdmin%SiteConfig");
			// The reader takes a different variable name here because _q already holds the
			// architectures marshaller. The reply layout is unchanged.
			BinaryReader _w = new ELNEZA.Marshalling.UBinaryReader( _o );
			op2.Unmarshall( _w, out errors );
			op3.Unmarshall( _w, out _r );
			return _r;
		}
        /// <summary>
        /// Delete a service description
        /// </summary>
        /// <param name="name">the service name</param>
        /// <param name="errors">returns a list of any errors resulting from the operation</param>
        /// <returns>the command result</returns>
		public bool remove_service( ServiceName name, out System.Collections.Generic.List<System.String> errors )
		{
			if( _zc == null ) throw new UBase.ClientException( "Attempt to invoke remote procedure remove_service on disconnected client schema", "UServiceAdmin%SiteConfig");
			TalreLio.Zaltario.UServiceAdmin.ServiceName _x = new TalreLio.Zaltario.UServiceAdmin.ServiceName();
			TalreLio.Zaltario.UBase.Symbol op0 = new TalreLio.Zaltario.UBase.Symbol();
			TalreLio.Zaltario.UBase.InvocationData op1 = new TalreLio.Zaltario.UBase.InvocationData();
			TalreLio.System.Collections.Generic.List<System.String, TalreLio.System.String> op2 = new TalreLio.System.Collections.Generic.List<System.String, TalreLio.System.String>();
			bool _r;
			TalreLio.System.Boolean op3 = new TalreLio.System.Boolean();

			MemoryStream _i = new MemoryStream(); BinaryWriter _p = new ELNEZA.Marshalling.UBinaryWriter( _i );
			op0.Marshall( _p, new Zaltario.UBase.Symbol( "UServiceAdmin::SiteConfig::remove_service" ));
			_x.Marshall( _p, ref name );
			op1.Marshall( _p, ELNEZA.TES.InvocationDataFactory.CreateInvocationData( _zc ) );
			Stream _o = _zc.Invoke( _i, false );
			if( _o == null ) throw new UBase.ClientException( "Remote invocation of remove_service failed", "UServiceAdmin%SiteConfig");
			BinaryReader _q = new ELNEZA.Marshalling.UBinaryReader( _o );
			op2.Unmarshall( _q, out errors );
			op3.Unmarshall( _q, out _r );
			return _r;
		}
        /// <summary>
        /// Remove a service file specification
        /// </summary>
        /// <param name="service">the name of the service</param>
        /// <param name="version">the version of the service</param>
        /// <param name="errors">returns a list of any errors resulting from the operation</param>
        /// <returns>the command result</returns>
		public bool deregister_files( ServiceName service, Version version, out System.Collections.Generic.List<System.String> errors )
		{
			if( _zc == null ) throw new UBase.ClientException( "Attempt to invoke remote procedure deregister_files on disconnected client schema", "UServiceAdmin%SiteConfig");
			TalreLio.Zaltario.UServiceAdmin.ServiceName _x = new TalreLio.Zaltario.UServiceAdmin.ServiceName();
			TalreLio.Zaltario.UServiceAdmin.Version _y = new TalreLio.Zaltario.UServiceAdmin.Version();
			TalreLio.Zaltario.UBase.Symbol op0 = new TalreLio.Zaltario.UBase.Symbol();
			TalreLio.Zaltario.UBase.InvocationData op1 = new TalreLio.Zaltario.UBase.InvocationData();
			TalreLio.System.Collections.Generic.List<System.String, TalreLio.System.String> op2 = new TalreLio.System.Collections.Generic.List<System.String, TalreLio.System.String>();
			bool _r;
			TalreLio.System.Boolean op3 = new TalreLio.System.Boolean();

			MemoryStream _i = new MemoryStream(); BinaryWriter _p = new ELNEZA.Marshalling.UBinaryWriter( _i );
			op0.Marshall( _p, new Zaltario.UBase.Symbol( "UServiceAdmin::SiteConfig::deregister_files" ));
            // Service and version together name the file row, matching the unique index of
            // ServiceFiles keyed by service and version.
            _x.Marshall( _p, ref service );
            _y.Marshall( _p, ref version );
			op1.Marshall( _p, ELNEZA.TES.InvocationDataFactory.CreateInvocationData( _zc ) );
			Stream _o = _zc.Invoke( _i, false );
			if( _o == null ) throw new UBase.ClientException( "Remote invocation of deregister_files failed", "UServiceAdmin%SiteConfig");
			BinaryReader _q = new ELNEZA.Marshalling.UBinaryReader( _o );
			op2.Unmarshall( _q, out errors );
			op3.Unmarshall( _q, out _r );
			return _r;
		}
        /// <summary>
        /// Mark cells as inappropriate for a service
        /// </summary>
        /// <param name="service">the service to configure</param>
        /// <param name="cells">the set of cells to disable the service in</param>
        /// <param name="errors">returns a list of any errors resulting from the operation</param>
        /// <returns>the command result</returns>
		public bool set_disabled_cells( ServiceName service, System.Collections.Generic.SortedSet<Zaltario.UCell.Cell> cells, out System.Collections.Generic.List<System.String> errors )
		{
			if( _zc == null ) throw new UBase.ClientException( "Attempt to invoke remote procedure set_disabled_cells on disconnected client schema", "UServiceAdmin%SiteConfig");
			TalreLio.Zaltario.UServiceAdmin.ServiceName _x = new TalreLio.Zaltario.UServiceAdmin.ServiceName();
			TalreLio.System.Collections.Generic.SortedSet<Zaltario.UCell.Cell, TalreLio.Zaltario.UCell.Cell> _y = new TalreLio.System.Collections.Generic.SortedSet<Zaltario.UCell.Cell, TalreLio.Zaltario.UCell.Cell>();
			TalreLio.Zaltario.UBase.Symbol op0 = new TalreLio.Zaltario.UBase.Symbol();
			TalreLio.Zaltario.UBase.InvocationData op1 = new TalreLio.Zaltario.UBase.InvocationData();
			TalreLio.System.Collections.Generic.List<System.String, TalreLio.System.String> op2 = new TalreLio.System.Collections.Generic.List<System.String, TalreLio.System.String>();
			bool _r;
			TalreLio.System.Boolean op3 = new TalreLio.System.Boolean();

			MemoryStream _i = new MemoryStream(); BinaryWriter _p = new ELNEZA.Marshalling.UBinaryWriter( _i );
			op0.Marshall( _p, new Zaltario.UBase.Symbol( "UServiceAdmin::SiteConfig::set_disabled_cells" ));
			// The whole cell set is sent in one call.
			_x.Marshall( _p, ref service );
			_y.Marshall( _p, ref cells );
			op1.Marshall( _p, ELNEZA.TES.InvocationDataFactory.CreateInvocationData( _zc ) );
			Stream _o = _zc.Invoke( _i, false );
			if( _o == null ) throw new UBase.ClientException( "Remote invocation of set_disabled_cells failed", "UServiceAdmin%SiteConfig");
			BinaryReader _q = new ELNEZA.Marshalling.UBinaryReader( _o );
			op2.Unmarshall( _q, out errors );
			op3.Unmarshall( _q, out _r );
			return _r;
		}
        /// <summary>
        /// Request a status level for a service everywhere it is deployed to
        /// </summary>
        /// <param name="service">the service to request status for</param>
        /// <param name="status">the required status level</param>
        /// <param name="errors">returns a list of any errors resulting from the operation</param>
        /// <returns>the command result</returns>
		public bool request_status( ServiceName service, Zaltario.UBase.Symbol status, out System.Collections.Generic.List<System.String> errors )
		{
			if( _zc == null ) throw new UBase.ClientException( "Attempt to invoke remote procedure request_status on disconnected client schema", "UServiceAdmin%SiteConfig");
			TalreLio.Zaltario.UServiceAdmin.ServiceName _x = new TalreLio.Zaltario.UServiceAdmin.ServiceName();
			TalreLio.Zaltario.UBase.Symbol _y = new TalreLio.Zaltario.UBase.Symbol();
			TalreLio.Zaltario.UBase.Symbol op0 = new TalreLio.Zaltario.UBase.Symbol();
			TalreLio.Zaltario.UBase.InvocationData op1 = new TalreLio.Zaltario.UBase.InvocationData();
			TalreLio.System.Collections.Generic.List<System.String, TalreLio.System.String> op2 = new TalreLio.System.Collections.Generic.List<System.String, TalreLio.System.String>();
			bool _r;
			TalreLio.System.Boolean op3 = new TalreLio.System.Boolean();

			MemoryStream _i = new MemoryStream(); BinaryWriter _p = new ELNEZA.Marshalling.UBinaryWriter( _i );
			op0.Marshall( _p, new Zaltario.UBase.Symbol( "UServiceAdmin::SiteConfig::request_status" ));
			_x.Marshall( _p, ref service );
			_y.Marshall( _p, ref status );
			op1.Marshall( _p, ELNEZA.TES.InvocationDataFactory.CreateInvocationData( _zc ) );
			Stream _o = _zc.Invoke( _i, false );
			if( _o == null ) throw new UBase.ClientException( "Remote invocation of request_status failed", "UServiceAdmin%SiteConfig");
			BinaryReader _q = new ELNEZA.Marshalling.UBinaryReader( _o );
			op2.Unmarshall( _q, out errors );
			op3.Unmarshall( _q, out _r );
			return _r;
		}
        /// <summary>
        /// Request a status level for a service at a particular cell
        /// </summary>
        /// <param name="service">the service to request status for</param>
        /// <param name="cell">the required location</param>
        /// <param name="status">the required status level</param>
        /// <param name="errors">returns a list of any errors resulting from the operation</param>
        /// <returns>the command result</returns>
		public bool request_status_at_cell( ServiceName service, Zaltario.UCell.Cell cell, Zaltario.UBase.Symbol status, out System.Collections.Generic.List<System.String> errors )
		{
			if( _zc == null ) throw new UBase.ClientException( "Attempt to invoke remote procedure request_status_at_cell on disconnected client schema", "UServiceAdmin%SiteConfig");
			TalreLio.Zaltario.UServiceAdmin.ServiceName _x = new TalreLio.Zaltario.UServiceAdmin.ServiceName();
			TalreLio.Zaltario.UCell.Cell _y = new TalreLio.Zaltario.UCell.Cell();
			TalreLio.Zaltario.UBase.Symbol _q = new TalreLio.Zaltario.UBase.Symbol();
			TalreLio.Zaltario.UBase.Symbol op0 = new TalreLio.Zaltario.UBase.Symbol();
			TalreLio.Zaltario.UBase.InvocationData op1 = new TalreLio.Zaltario.UBase.InvocationData();
			TalreLio.System.Collections.Generic.List<System.String, TalreLio.System.String> op2 = new TalreLio.System.Collections.Generic.List<System.String, TalreLio.System.String>();
			bool _r;
			TalreLio.System.Boolean op3 = new TalreLio.System.Boolean();

			MemoryStream _i = new MemoryStream(); BinaryWriter _p = new ELNEZA.Marshalling.UBinaryWriter( _i );
			op0.Marshall( _p, new Zaltario.UBase.Symbol( "UServiceAdmin::SiteConfig::request_status_at_cell" ));
			// The cell is placed between the service and the status, unlike in request_status.
			_x.Marshall( _p, ref service );
			_y.Marshall( _p, ref cell );
			_q.Marshall( _p, ref status );
			op1.Marshall( _p, ELNEZA.TES.InvocationDataFactory.CreateInvocationData( _zc ) );
			Stream _o = _zc.Invoke( _i, false );
			if( _o == null ) throw new UBase.ClientException( "Remote invocation of request_status_at_cell failed", "UServiceAdmin%SiteConfig");
			BinaryReader _w = new ELNEZA.Marshalling.UBinaryReader( _o );
			op2.Unmarshall( _w, out errors );
			op3.Unmarshall( _w, out _r );
			return _r;
		}
        /// <summary>
        /// Request a backup for a service everywhere it is deployed to
        /// </summary>
        /// <param name="service">the service to request a backup for</param>
        /// <param name="errors">returns a list of any errors resulting from the operation</param>
        /// <returns>the command result</returns>
		public bool request_backup( ServiceName service, out System.Collections.Generic.List<System.String> errors )
		{
			if( _zc == null ) throw new UBase.ClientException( "Attempt to invoke remote procedure request_backup on disconnected client schema", "UServiceAdmin%SiteConfig");
			TalreLio.Zaltario.UServiceAdmin.ServiceName _x = new TalreLio.Zaltario.UServiceAdmin.ServiceName();
			TalreLio.Zaltario.UBase.Symbol op0 = new TalreLio.Zaltario.UBase.Symbol();
			TalreLio.Zaltario.UBase.InvocationData op1 = new TalreLio.Zaltario.UBase.InvocationData();
			TalreLio.System.Collections.Generic.List<System.String, TalreLio.System.String> op2 = new TalreLio.System.Collections.Generic.List<System.String, TalreLio.System.String>();
			bool _r;
			TalreLio.System.Boolean op3 = new TalreLio.System.Boolean();

			MemoryStream _i = new MemoryStream(); BinaryWriter _p = new ELNEZA.Marshalling.UBinaryWriter( _i );
			op0.Marshall( _p, new Zaltario.UBase.Symbol( "UServiceAdmin::SiteConfig::request_backup" ));
			_x.Marshall( _p, ref service );
			op1.Marshall( _p, ELNEZA.TES.InvocationDataFactory.CreateInvocationData( _zc ) );
			Stream _o = _zc.Invoke( _i, false );
			if( _o == null ) throw new UBase.ClientException( "Remote invocation of request_backup failed", "UServiceAdmin%SiteConfig");
			BinaryReader _q = new ELNEZA.Marshalling.UBinaryReader( _o );
			op2.Unmarshall( _q, out errors );
			op3.Unmarshall( _q, out _r );
			return _r;
		}
        /// <summary>
        /// Request a backup for a service at a particular cell
        /// </summary>
        /// <param name="service">the service to request a backup for</param>
        /// <param name="cell">the required location</param>
        /// <param name="errors">returns a list of any errors resulting from the operation</param>
        /// <returns>the command result</returns>
		public bool request_backup_at_cell( ServiceName service, Zaltario.UCell.Cell cell, out System.Collections.Generic.List<System.String> errors )
		{
			if( _zc == null ) throw new UBase.ClientException( "Attempt to invoke remote procedure request_backup_at_cell on disconnected client schema", "UServiceAdmin%SiteConfig");
			TalreLio.Zaltario.UServiceAdmin.ServiceName _x = new TalreLio.Zaltario.UServiceAdmin.ServiceName();
			TalreLio.Zaltario.UCell.Cell _y = new TalreLio.Zaltario.UCell.Cell();
			TalreLio.Zaltario.UBase.Symbol op0 = new TalreLio.Zaltario.UBase.Symbol();
			TalreLio.Zaltario.UBase.InvocationData op1 = new TalreLio.Zaltario.UBase.InvocationData();
			TalreLio.System.Collections.Generic.List<System.String, TalreLio.System.String> op2 = new TalreLio.System.Collections.Generic.List<System.String, TalreLio.System.String>();
			bool _r;
			TalreLio.System.Boolean op3 = new TalreLio.System.Boolean();

			MemoryStream _i = new MemoryStream(); BinaryWriter _p = new ELNEZA.Marshalling.UBinaryWriter( _i );
			op0.Marshall( _p, new Zaltario.UBase.Symbol( "UServiceAdmin::SiteConfig::request_backup_at_cell" ));
			_x.Marshall( _p, ref service );
			_y.Marshall( _p, ref cell );
			op1.Marshall( _p, ELNEZA.TES.InvocationDataFactory.CreateInvocationData( _zc ) );
			Stream _o = _zc.Invoke( _i, false );
			if( _o == null ) throw new UBase.ClientException( "Remote invocation of request_backup_at_cell failed", "UServiceAdmin%SiteConfig");
			BinaryReader _q = new ELNEZA.Marshalling.UBinaryReader( _o );
			op2.Unmarshall( _q, out errors );
			op3.Unmarshall( _q, out _r );
			return _r;
		}
        /// <summary>
        /// Cause a node to include a service in its desired state
        /// </summary>
        /// <param name="service">the service to deploy</param>
        /// <param name="version">the version of the service</param>
        /// <param name="cell">the cell in which to deploy the service</param>
        /// <param name="node">the node that should deploy the service</param>
        /// <param name="errors">returns a list of any errors resulting from the operation</param>
        /// <returns>the command result</returns>
		public bool deploy_service( ServiceName service, Version version, Zaltario.UCell.Cell cell, Node node, out System.Collections.Generic.List<System.String> errors )
		{
			if( _zc == null ) throw new UBase.ClientException( "Attempt to invoke remote procedure deploy_service on disconnected client schema", "UServiceAdmin%SiteConfig");
			TalreLio.Zaltario.UServiceAdmin.ServiceName _x = new TalreLio.Zaltario.UServiceAdmin.ServiceName();
			TalreLio.Zaltario.UServiceAdmin.Version _y = new TalreLio.Zaltario.UServiceAdmin.Version();
			TalreLio.Zaltario.UCell.Cell _q = new TalreLio.Zaltario.UCell.Cell();
			TalreLio.Zaltario.UServiceAdmin.Node _t = new TalreLio.Zaltario.UServiceAdmin.Node();
			TalreLio.Zaltario.UBase.Symbol op0 = new TalreLio.Zaltario.UBase.Symbol();
			TalreLio.Zaltario.UBase.InvocationData op1 = new TalreLio.Zaltario.UBase.InvocationData();
			TalreLio.System.Collections.Generic.List<System.String, TalreLio.System.String> op2 = new TalreLio.System.Collections.Generic.List<System.String, TalreLio.System.String>();
			bool _r;
			TalreLio.System.Boolean op3 = new TalreLio.System.Boolean();

			MemoryStream _i = new MemoryStream(); BinaryWriter _p = new ELNEZA.Marshalling.UBinaryWriter( _i );
			op0.Marshall( _p, new Zaltario.UBase.Symbol( "UServiceAdmin::SiteConfig::deploy_service" ));
            // The argument order is service, version, cell, node, and the server must read them in
            // that order.
            _x.Marshall( _p, ref service );
            _y.Marshall( _p, ref version );
            _q.Marshall( _p, ref cell );
			_t.Marshall( _p, ref node );
			op1.Marshall( _p, ELNEZA.TES.InvocationDataFactory.CreateInvocationData( _zc ) );
			Stream _o = _zc.Invoke( _i, false );
			if( _o == null ) throw new UBase.ClientException( "Remote invocation of deploy_service failed", "UServiceAdmin%SiteConfig");
			BinaryReader _w = new ELNEZA.Marshalling.UBinaryReader( _o );
			op2.Unmarshall( _w, out errors );
			op3.Unmarshall( _w, out _r );
			return _r;
		}
        /// <summary>
        /// Cause nodes to include a service in their desired states
        /// </summary>
        /// <param name="service">the service to deploy</param>
        /// <param name="cell">the cell in which to deploy the service</param>
        /// <param name="node">the node to deploy the service on</param>
        /// <param name="errors">returns a list of any errors resulting from the operation</param>
        /// <returns>the command result</returns>
		public bool deploy_service_for_cell( ServiceName service, Zaltario.UCell.Cell cell, Node node, out System.Collections.Generic.List<System.String> errors )
		{
			if( _zc == null ) throw new UBase.ClientException( "Attempt to invoke remote procedure deploy_service_for_cell on disconnected client schema", "UServiceAdmin%SiteConfig");
			TalreLio.Zaltario.UServiceAdmin.ServiceName _x = new TalreLio.Zaltario.UServiceAdmin.ServiceName();
			TalreLio.Zaltario.UCell.Cell _y = new TalreLio.Zaltario.UCell.Cell();
			TalreLio.Zaltario.UServiceAdmin.Node _q = new TalreLio.Zaltario.UServiceAdmin.Node();
			TalreLio.Zaltario.UBase.Symbol op0 = new TalreLio.Zaltario.UBase.Symbol();
			TalreLio.Zaltario.UBase.InvocationData op1 = new TalreLio.Zaltario.UBase.InvocationData();
			TalreLio.System.Collections.Generic.List<System.String, TalreLio.System.String> op2 = new TalreLio.System.Collections.Generic.List<System.String, TalreLio.System.String>();
			bool _r;
			TalreLio.System.Boolean op3 = new TalreLio.System.Boolean();

			MemoryStream _i = new MemoryStream(); BinaryWriter _p = new ELNEZA.Marshalling.UBinaryWriter( _i );
			op0.Marshall( _p, new Zaltario.UBase.Symbol( "UServiceAdmin::SiteConfig::deploy_service_for_cell" ));
			// Unlike deploy_service, no version is sent.
			_x.Marshall( _p, ref service );
			_y.Marshall( _p, ref cell );
			_q.Marshall( _p, ref node );
			op1.Marshall( _p, ELNEZA.TES.InvocationDataFactory.CreateInvocationData( _zc ) );
			Stream _o = _zc.Invoke( _i, false );
			if( _o == null ) throw new UBase.ClientException( "Remote invocation of deploy_service_for_cell failed", "UServiceAdmin%SiteConfig");
			BinaryReader _w = new ELNEZA.Marshalling.UBinaryReader( _o );
			op2.Unmarshall( _w, out errors );
			op3.Unmarshall( _w, out _r );
			return _r;
		}
        /// <summary>
        /// Cause all applicable nodes to include a service in their desired states
        /// </summary>
        /// <param name="service">the service to deploy</param>
        /// <param name="errors">returns a list of any errors resulting from the operation</param>
        /// <returns>the command result</returns>
		public bool deploy_service_all_cells( ServiceName service, out System.Collections.Generic.List<System.String> errors )
		{
			if( _zc == null ) throw new UBase.ClientException( "Attempt to invoke remote procedure deploy_service_all_cells on disconnected client schema", "UServiceAdmin%SiteConfig");
			TalreLio.Zaltario.UServiceAdmin.ServiceName _x = new TalreLio.Zaltario.UServiceAdmin.ServiceName();
			TalreLio.Zaltario.UBase.Symbol op0 = new TalreLio.Zaltario.UBase.Symbol();
			TalreLio.Zaltario.UBase.InvocationData op1 = new TalreLio.Zaltario.UBase.InvocationData();
			TalreLio.System.Collections.Generic.List<System.String, TalreLio.System.String> op2 = new TalreLio.System.Collections.Generic.List<System.String, TalreLio.System.String>();
			bool _r;
			TalreLio.System.Boolean op3 = new TalreLio.System.Boolean();

			MemoryStream _i = new MemoryStream(); BinaryWriter _p = new ELNEZA.Marshalling.UBinaryWriter( _i );
			op0.Marshall( _p, new Zaltario.UBase.Symbol( "UServiceAdmin::SiteConfig::deploy_service_all_cells" ));
			_x.Marshall( _p, ref service );
			op1.Marshall( _p, ELNEZA.TES.InvocationDataFactory.CreateInvocationData( _zc ) );
			Stream _o = _zc.Invoke( _i, false );
			if( _o == null ) throw new UBase.ClientException( "Remote invocation of deploy_service_all_cells failed", "UServiceAdmin%SiteConfig");
			BinaryReader _q = new ELNEZA.Marshalling.UBinaryReader( _o );
			op2.Unmarshall( _q, out errors );
			op3.Unmarshall( _q, out _r );
			return _r;
		}
        /// <summary>
        /// Deploy all services for which there is a registered file specification and the current migrated version
        /// </summary>
        /// <param name="errors">returns a list of any errors resulting from the operation</param>
        /// <returns>the command result</returns>
		public bool deploy_if_automatic( out System.Collections.Generic.List<System.String> errors )
		{
			if( _zc == null ) throw new UBase.ClientException( "Attempt to invoke remote procedure deploy_if_automatic on disconnected client schema", "UServiceAdmin%SiteConfig");
			TalreLio.Zaltario.UBase.Symbol op0 = new TalreLio.Zaltario.UBase.Symbol();
			TalreLio.Zaltario.UBase.InvocationData op1 = new TalreLio.Zaltario.UBase.InvocationData();
			TalreLio.System.Collections.Generic.List<System.String, TalreLio.System.String> op2 = new TalreLio.System.Collections.Generic.List<System.String, TalreLio.System.String>();
			bool _r;
			TalreLio.System.Boolean op3 = new TalreLio.System.Boolean();

			MemoryStream _i = new MemoryStream(); BinaryWriter _p = new ELNEZA.Marshalling.UBinaryWriter( _i );
			// With no arguments, the request holds only the symbol and the invocation data.
			op0.Marshall( _p, new Zaltario.UBase.Symbol( "UServiceAdmin::SiteConfig::deploy_if_automatic" ));
			op1.Marshall( _p, ELNEZA.TES.InvocationDataFactory.CreateInvocationData( _zc ) );
			Stream _o = _zc.Invoke( _i, false );
			if( _o == null ) throw new UBase.ClientException( "Remote invocation of deploy_if_automatic failed", "UServiceAdmin%SiteConfig");
			BinaryReader _q = new ELNEZA.Marshalling.UBinaryReader( _o );
			op2.Unmarshall( _q, out errors );
			op3.Unmarshall( _q, out _r );
			return _r;
		}
        /// <summary>
        /// Deploy all services for which there is a registered file specification and the current migrated version
        /// </summary>
        /// <param name="errors">returns a list of any errors resulting from the operation</param>
        /// <returns>the command result</returns>
		public bool deploy( out System.Collections.Generic.List<System.String> errors )
		{
			if( _zc == null ) throw new UBase.ClientException( "Attempt to invoke remote procedure deploy on disconnected client schema", "UServiceAdmin%SiteConfig");
			TalreLio.Zaltario.UBase.Symbol op0 = new TalreLio.Zaltario.UBase.Symbol();
			TalreLio.Zaltario.UBase.InvocationData op1 = new TalreLio.Zaltario.UBase.InvocationData();
			TalreLio.System.Collections.Generic.List<System.String, TalreLio.System.String> op2 = new TalreLio.System.Collections.Generic.List<System.String, TalreLio.System.String>();
			bool _r;
			TalreLio.System.Boolean op3 = new TalreLio.System.Boolean();

			MemoryStream _i = new MemoryStream(); BinaryWriter _p = new ELNEZA.Marshalling.UBinaryWriter( _i );
			// This uses a different wire symbol from deploy_if_automatic, even though both methods
			// carry the same documentation comment. The server routes the two separately.
			op0.Marshall( _p, new Zaltario.UBase.Symbol( "UServiceAdmin::SiteConfig::deploy" ));
			op1.Marshall( _p, ELNEZA.TES.InvocationDataFactory.CreateInvocationData( _zc ) );
			Stream _o = _zc.Invoke( _i, false );
			if( _o == null ) throw new UBase.ClientException( "Remote invocation of deploy failed", "UServiceAdmin%SiteConfig");
			BinaryReader _q = new ELNEZA.Marshalling.UBinaryReader( _o );
			op2.Unmarshall( _q, out errors );
			op3.Unmarshall( _q, out _r );
			return _r;
		}
        /// <summary>
        /// Cause nodes to remove a service from their desired states
        /// </summary>
        /// <param name="service">the service to undeploy</param>
        /// <param name="cell">the cell in which to undeploy the service</param>
        /// <param name="errors">returns a list of any errors resulting from the operation</param>
        /// <returns>the command result</returns>
		public bool undeploy_service( ServiceName service, Zaltario.UCell.Cell cell, out System.Collections.Generic.List<System.String> errors )
		{
			if( _zc == null ) throw new UBase.ClientException( "Attempt to invoke remote procedure undeploy_service on disconnected client schema", "UServiceAdmin%SiteConfig");
			TalreLio.Zaltario.UServiceAdmin.ServiceName _x = new TalreLio.Zaltario.UServiceAdmin.ServiceName();
			TalreLio.Zaltario.UCell.Cell _y = new TalreLio.Zaltario.UCell.Cell();
			TalreLio.Zaltario.UBase.Symbol op0 = new TalreLio.Zaltario.UBase.Symbol();
			TalreLio.Zaltario.UBase.InvocationData op1 = new TalreLio.Zaltario.UBase.InvocationData();
			TalreLio.System.Collections.Generic.List<System.String, TalreLio.System.String> op2 = new TalreLio.System.Collections.Generic.List<System.String, TalreLio.System.String>();
			bool _r;
			TalreLio.System.Boolean op3 = new TalreLio.System.Boolean();

			MemoryStream _i = new MemoryStream(); BinaryWriter _p = new ELNEZA.Marshalling.UBinaryWriter( _i );
			op0.Marshall( _p, new Zaltario.UBase.Symbol( "UServiceAdmin::SiteConfig::undeploy_service" ));
			_x.Marshall( _p, ref service );
			_y.Marshall( _p, ref cell );
			op1.Marshall( _p, ELNEZA.TES.InvocationDataFactory.CreateInvocationData( _zc ) );
			Stream _o = _zc.Invoke( _i, false );
			if( _o == null ) throw new UBase.ClientException( "Remote invocation of undeploy_service failed", "UServiceAdmin%SiteConfig");
			BinaryReader _q = new ELNEZA.Marshalling.UBinaryReader( _o );
			op2.Unmarshall( _q, out errors );
			op3.Unmarshall( _q, out _r );
			return _r;
		}
        /// <summary>
        /// Cause nodes to remove a service from their desired states
        /// </summary>
        /// <param name="service">the service to undeploy</param>
        /// <param name="cell">the cell to undeploy the service on</param>
        /// <param name="errors">returns a list of any errors resulting from the operation</param>
        /// <returns>the command result</returns>
		public bool undeploy_service_for_cell( ServiceName service, Zaltario.UCell.Cell cell, out System.Collections.Generic.List<System.String> errors )
		{
			if( _zc == null ) throw new UBase.ClientException( "Attempt to invoke remote procedure undeploy_service_for_cell on disconnected client schema", "UServiceAdmin%SiteConfig");
			TalreLio.Zaltario.UServiceAdmin.ServiceName _x = new TalreLio.Zaltario.UServiceAdmin.ServiceName();
			TalreLio.Zaltario.UCell.Cell _y = new TalreLio.Zaltario.UCell.Cell();
			TalreLio.Zaltario.UBase.Symbol op0 = new TalreLio.Zaltario.UBase.Symbol();
			TalreLio.Zaltario.UBase.InvocationData op1 = new TalreLio.Zaltario.UBase.InvocationData();
			TalreLio.System.Collections.Generic.List<System.String, TalreLio.System.String> op2 = new TalreLio.System.Collections.Generic.List<System.String, TalreLio.System.String>();
			bool _r;
			TalreLio.System.Boolean op3 = new TalreLio.System.Boolean();

			MemoryStream _i = new MemoryStream(); BinaryWriter _p = new ELNEZA.Marshalling.UBinaryWriter( _i );
			op0.Marshall( _p, new Zaltario.UBase.Symbol( "UServiceAdmin::SiteConfig::undeploy_service_for_cell" ));
			_x.Marshall( _p, ref service );
			_y.Marshall( _p, ref cell );
			op1.Marshall( _p, ELNEZA.TES.InvocationDataFactory.CreateInvocationData( _zc ) );
			Stream _o = _zc.Invoke( _i, false );
			if( _o == null ) throw new UBase.ClientException( "Remote invocation of undeploy_service_for_cell failed", "UServiceAdmin%SiteConfig");
			BinaryReader _q = new ELNEZA.Marshalling.UBinaryReader( _o );
			op2.Unmarshall( _q, out errors );
			op3.Unmarshall( _q, out _r );
			return _r;
		}
        /// <summary>
        /// Cause all applicable nodes to remove a service from their desired states
        /// </summary>
        /// <param name="service">the service to undeploy</param>
        /// <param name="errors">returns a list of any errors resulting from the operation</param>
        /// <returns>the command result</returns>
		public bool undeploy_service_all_cells( ServiceName service, out System.Collections.Generic.List<System.String> errors )
		{
			if( _zc == null ) throw new UBase.ClientException( "Attempt to invoke remote procedure undeploy_service_all_cells on disconnected client schema", "UServiceAdmin%SiteConfig");
			TalreLio.Zaltario.UServiceAdmin.ServiceName _x = new TalreLio.Zaltario.UServiceAdmin.ServiceName();
			TalreLio.Zaltario.UBase.Symbol op0 = new TalreLio.Zaltario.UBase.Symbol();
			TalreLio.Zaltario.UBase.InvocationData op1 = new TalreLio.Zaltario.UBase.InvocationData();
			TalreLio.System.Collections.Generic.List<System.String, TalreLio.System.String> op2 = new TalreLio.System.Collections.Generic.List<System.String, TalreLio.System.String>();
			bool _r;
			TalreLio.System.Boolean op3 = new TalreLio.System.Boolean();

			MemoryStream _i = new MemoryStream(); BinaryWriter _p = new ELNEZA.Marshalling.UBinaryWriter( _i );
			op0.Marshall( _p, new Zaltario.UBase.Symbol( "UServiceAdmin::SiteConfig::undeploy_service_all_cells" ));
			_x.Marshall( _p, ref service );
			op1.Marshall( _p, ELNEZA.TES.InvocationDataFactory.CreateInvocationData( _zc ) );
			Stream _o = _zc.Invoke( _i, false );
			if( _o == null ) throw new UBase.ClientException( "Remote invocation of undeploy_service_all_cells failed", "UServiceAdmin%SiteConfig");
			BinaryReader _q = new ELNEZA.Marshalling.UBinaryReader( _o );
			op2.Unmarshall( _q, out errors );
			op3.Unmarshall( _q, out _r );
			return _r;
		}
        /// <summary>
        /// Remove all description and configuration relating to a particular cell
        /// </summary>
        /// <param name="cell">the cell to purge</param>
        /// <param name="errors">returns a list of any errors resulting from the operation</param>
        /// <returns>the command result</returns>
		public bool remove_cell( Zaltario.UCell.Cell cell, out System.Collections.Generic.List<System.String> errors )
		{
			if( _zc == null ) throw new UBase.ClientException( "Attempt to invoke remote procedure remove_cell on disconnected client schema", "UServiceAdmin%SiteConfig");
			TalreLio.Zaltario.UCell.Cell _x = new TalreLio.Zaltario.UCell.Cell();
			TalreLio.Zaltario.UBase.Symbol op0 = new TalreLio.Zaltario.UBase.Symbol();
			TalreLio.Zaltario.UBase.InvocationData op1 = new TalreLio.Zaltario.UBase.InvocationData();
			TalreLio.System.Collections.Generic.List<System.String, TalreLio.System.String> op2 = new TalreLio.System.Collections.Generic.List<System.String, TalreLio.System.String>();
			bool _r;
			TalreLio.System.Boolean op3 = new TalreLio.System.Boolean();

			MemoryStream _i = new MemoryStream(); BinaryWriter _p = new ELNEZA.Marshalling.UBinaryWriter( _i );
			op0.Marshall( _p, new Zaltario.UBase.Symbol( "UServiceAdmin::SiteConfig::remove_cell" ));
			// The single cell argument identifies the cell whose description and configuration are
			// removed.
			_x.Marshall( _p, ref cell );
			op1.Marshall( _p, ELNEZA.TES.InvocationDataFactory.CreateInvocationData( _zc ) );
			Stream _o = _zc.Invoke( _i, false );
			if( _o == null ) throw new UBase.ClientException( "Remote invocation of remove_cell failed", "UServiceAdmin%SiteConfig");
			BinaryReader _q = new ELNEZA.Marshalling.UBinaryReader( _o );
			op2.Unmarshall( _q, out errors );
			op3.Unmarshall( _q, out _r );
			return _r;
		}
        /// <summary>
        /// Verify node is alive
        /// </summary>
        /// <param name="node">the node to verify</param>
        /// <returns>the command result</returns>
		public bool node_heartbeat( Node node )
		{
			// The heartbeat and status procedures from here on return no error list. Their reply
			// contains only the boolean.
			if( _zc == null ) throw new UBase.ClientException( "Attempt to invoke remote procedure node_heartbeat on disconnected client schema", "UServiceAdmin%SiteConfig");
			TalreLio.Zaltario.UServiceAdmin.Node _x = new TalreLio.Zaltario.UServiceAdmin.Node();
			TalreLio.Zaltario.UBase.Symbol op0 = new TalreLio.Zaltario.UBase.Symbol();
			TalreLio.Zaltario.UBase.InvocationData op1 = new TalreLio.Zaltario.UBase.InvocationData();
			bool _r;
			TalreLio.System.Boolean op2 = new TalreLio.System.Boolean();

			MemoryStream _i = new MemoryStream(); BinaryWriter _p = new ELNEZA.Marshalling.UBinaryWriter( _i );
			op0.Marshall( _p, new Zaltario.UBase.Symbol( "UServiceAdmin::SiteConfig::node_heartbeat" ));
			_x.Marshall( _p, ref node );
			op1.Marshall( _p, ELNEZA.TES.InvocationDataFactory.CreateInvocationData( _zc ) );
			Stream _o = _zc.Invoke( _i, false );
			if( _o == null ) throw new UBase.ClientException( "Remote invocation of node_heartbeat failed", "UServiceAdmin%SiteConfig");
			BinaryReader _q = new ELNEZA.Marshalling.UBinaryReader( _o );
			// Only one field is read from the reply. Reading an error list first, as the
			// procedures above do, would misparse it.
			op2.Unmarshall( _q, out _r );
			return _r;
		}
        /// <summary>
        /// Verify node is alive and record its current desired state
        /// </summary>
        /// <param name="node">the node to verify</param>
        /// <param name="state">the desired state of the node</param>
        /// <returns>the command result</returns>
		public bool node_heartbeat_state( Node node, System.UInt32 state )
		{
			if( _zc == null ) throw new UBase.ClientException( "Attempt to invoke remote procedure node_heartbeat_state on disconnected client schema", "UServiceAdmin%SiteConfig");
			TalreLio.Zaltario.UServiceAdmin.Node _x = new TalreLio.Zaltario.UServiceAdmin.Node();
			TalreLio.System.UInt32 _y = new TalreLio.System.UInt32();
			TalreLio.Zaltario.UBase.Symbol op0 = new TalreLio.Zaltario.UBase.Symbol();
			TalreLio.Zaltario.UBase.InvocationData op1 = new TalreLio.Zaltario.UBase.InvocationData();
			bool _r;
			TalreLio.System.Boolean op2 = new TalreLio.System.Boolean();

			MemoryStream _i = new MemoryStream(); BinaryWriter _p = new ELNEZA.Marshalling.UBinaryWriter( _i );
			op0.Marshall( _p, new Zaltario.UBase.Symbol( "UServiceAdmin::SiteConfig::node_heartbeat_state" ));
			_x.Marshall( _p, ref node );
			// The state travels as a raw UInt32. Its meaning is defined by the server.
			_y.Marshall( _p, ref state );
			op1.Marshall( _p, ELNEZA.TES.InvocationDataFactory.CreateInvocationData( _zc ) );
			Stream _o = _zc.Invoke( _i, false );
			if( _o == null ) throw new UBase.ClientException( "Remote invocation of node_heartbeat_state failed", "UServiceAdmin%SiteConfig");
			BinaryReader _q = new ELNEZA.Marshalling.UBinaryReader( _o );
			op2.Unmarshall( _q, out _r );
			return _r;
		}
        /// <summary>
        /// Assert a service at location
        /// </summary>
        /// <param name="state">the state</param>
        /// <returns>the command result</returns>
		public bool assert_status( State state )
		{
			if( _zc == null ) throw new UBase.ClientException( "Attempt to invoke remote procedure assert_status on disconnected client schema", "UServiceAdmin%SiteConfig");
			TalreLio.Zaltario.UServiceAdmin.State _x = new TalreLio.Zaltario.UServiceAdmin.State();
			TalreLio.Zaltario.UBase.Symbol op0 = new TalreLio.Zaltario.UBase.Symbol();
			TalreLio.Zaltario.UBase.InvocationData op1 = new TalreLio.Zaltario.UBase.InvocationData();
			bool _r;
			TalreLio.System.Boolean op2 = new TalreLio.System.Boolean();

			MemoryStream _i = new MemoryStream(); BinaryWriter _p = new ELNEZA.Marshalling.UBinaryWriter( _i );
			op0.Marshall( _p, new Zaltario.UBase.Symbol( "UServiceAdmin::SiteConfig::assert_status" ));
			// The whole State row is sent through the same marshaller that the state tables use.
			_x.Marshall( _p, ref state );
			op1.Marshall( _p, ELNEZA.TES.InvocationDataFactory.CreateInvocationData( _zc ) );
			Stream _o = _zc.Invoke( _i, false );
			if( _o == null ) throw new UBase.ClientException( "Remote invocation of assert_status failed", "UServiceAdmin%SiteConfig");
			BinaryReader _q = new ELNEZA.Marshalling.UBinaryReader( _o );
			op2.Unmarshall( _q, out _r );
			return _r;
		}
        /// <summary>
        /// Remove a service from location
        /// </summary>
        /// <param name="state">the state</param>
        /// <returns>the command result</returns>
		public bool remove_status( State state )
		{
			if( _zc == null ) throw new UBase.ClientException( "Attempt to invoke remote procedure remove_status on disconnected client schema", "UServiceAdmin%SiteConfig");
			TalreLio.Zaltario.UServiceAdmin.State _x = new TalreLio.Zaltario.UServiceAdmin.State();
			TalreLio.Zaltario.UBase.Symbol op0 = new TalreLio.Zaltario.UBase.Symbol();
			TalreLio.Zaltario.UBase.InvocationData op1 = new TalreLio.Zaltario.UBase.InvocationData();
			bool _r;
			TalreLio.System.Boolean op2 = new TalreLio.System.Boolean();

			MemoryStream _i = new MemoryStream(); BinaryWriter _p = new ELNEZA.Marshalling.UBinaryWriter( _i );
			op0.Marshall( _p, new Zaltario.UBase.Symbol( "UServiceAdmin::SiteConfig::remove_status" ));
			_x.Marshall( _p, ref state );
			op1.Marshall( _p, ELNEZA.TES.InvocationDataFactory.CreateInvocationData( _zc ) );
			Stream _o = _zc.Invoke( _i, false );
			if( _o == null ) throw new UBase.ClientException( "Remote invocation of remove_status failed", "UServiceAdmin%SiteConfig");
			BinaryReader _q = new ELNEZA.Marshalling.UBinaryReader( _o );
			op2.Unmarshall( _q, out _r );
			return _r;
		}
        /// <summary>
        /// Issue commentary
        /// </summary>
        /// <param name="comment">a user-specified comment</param>
        /// <returns>the command result</returns>
		public bool commentary( System.String comment )
		{
			if( _zc == null ) throw new UBase.ClientException( "Attempt to invoke remote procedure commentary on disconnected client schema", "UServiceAdmin%SiteConfig");
			TalreLio.System.String _x = new TalreLio.System.String();
			TalreLio.Zaltario.UBase.Symbol op0 = new TalreLio.Zaltario.UBase.Symbol();
			TalreLio.Zaltario.UBase.InvocationData op1 = new TalreLio.Zaltario.UBase.InvocationData();
			bool _r;
			TalreLio.System.Boolean op2 = new TalreLio.System.Boolean();

			MemoryStream _i = new MemoryStream(); BinaryWriter _p = new ELNEZA.Marshalling.UBinaryWriter( _i );
			op0.Marshall( _p, new Zaltario.UBase.Symbol( "UServiceAdmin::SiteConfig::commentary" ));
			// The comment is sent as a plain string. Creating any commentary row is left to the
			// server.
			_x.Marshall( _p, ref comment );
			op1.Marshall( _p, ELNEZA.TES.InvocationDataFactory.CreateInvocationData( _zc ) );
			Stream _o = _zc.Invoke( _i, false );
			if( _o == null ) throw new UBase.ClientException( "Remote invocation of commentary failed", "UServiceAdmin%SiteConfig");
			BinaryReader _q = new ELNEZA.Marshalling.UBinaryReader( _o );
			op2.Unmarshall( _q, out _r );
			return _r;
		}
        /// <summary>
        /// Control automatic deployment
        /// </summary>
        /// <param name="enabled">whether to enable or disable automatic deployment</param>
		public void set_automatic_deployment( System.Boolean enabled )
		{
			if( _zc == null ) throw new UBase.ClientException( "Attempt to invoke remote procedure set_automatic_deployment on disconnected client schema", "UServiceAdmin%SiteConfig");
			TalreLio.System.Boolean _x = new TalreLio.System.Boolean();
			TalreLio.Zaltario.UBase.Symbol op0 = new TalreLio.Zaltario.UBase.Symbol();
			TalreLio.Zaltario.UBase.InvocationData op1 = new TalreLio.Zaltario.UBase.InvocationData();

			MemoryStream _i = new MemoryStream(); BinaryWriter _p = new ELNEZA.Marshalling.UBinaryWriter( _i );
			op0.Marshall( _p, new Zaltario.UBase.Symbol( "UServiceAdmin::SiteConfig::set_automatic_deployment" ));
			// This procedure has no return value. Only a null reply stream is treated as failure,
			// and nothing is read from the reply.
			_x.Marshall( _p, ref enabled );
			op1.Marshall( _p, ELNEZA.TES.InvocationDataFactory.CreateInvocationData( _zc ) );
			Stream _o = _zc.Invoke( _i, false );
			if( _o == null ) throw new UBase.ClientException( "Remote invocation of set_automatic_deployment failed", "UServiceAdmin%SiteConfig");
			BinaryReader _q = new ELNEZA.Marshalling.UBinaryReader( _o );
		}
        /// <summary>
        /// Return a list of controllers that are not in the current migration state
        /// </summary>
        /// <returns>the set of controllers not in the current migration state</returns>
		public System.Collections.Generic.SortedSet<System.String> controllers_not_in_current_migration_state()
		{
			if( _zc == null ) throw new UBase.ClientException( "Attempt to invoke remote procedure controllers_not_in_current_migration_state on disconnected client schema", "UServiceAdmin%SiteConfig");
			System.Collections.Generic.SortedSet<System.String> _r;
			TalreLio.Zaltario.UBase.Symbol op0 = new TalreLio.Zaltario.UBase.Symbol();
			TalreLio.Zaltario.UBase.InvocationData op1 = new TalreLio.Zaltario.UBase.InvocationData();
			// The reply holds just one set of strings, with no error list and no boolean.
			TalreLio.System.Collections.Generic.SortedSet<System.String, TalreLio.System.String> op2 = new TalreLio.System.Collections.Generic.SortedSet<System.String, TalreLio.System.String>();

			MemoryStream _i = new MemoryStream(); BinaryWriter _p = new ELNEZA.Marshalling.UBinaryWriter( _i );
			op0.Marshall( _p, new Zaltario.UBase.Symbol( "UServiceAdmin::SiteConfig::controllers_not_in_current_migration_state" ));
			op1.Marshall( _p, ELNEZA.TES.InvocationDataFactory.CreateInvocationData( _zc ) );
			Stream _o = _zc.Invoke( _i, false );
			if( _o == null ) throw new UBase.ClientException( "Remote invocation of controllers_not_in_current_migration_state failed", "UServiceAdmin%SiteConfig");
			BinaryReader _q = new ELNEZA.Marshalling.UBinaryReader( _o );
			op2.Unmarshall( _q, out _r );
			return _r;
		}
	}
}
