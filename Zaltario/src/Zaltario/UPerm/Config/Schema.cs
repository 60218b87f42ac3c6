/*
 * Lays out eight typed tables over one ELNEZA.TES schema: user properties, user auth data, group
 * properties, group-implies-group links, user/group/cell memberships, schema permissions, schema
 * modes and capabilities. The schema can then be opened as a client or served under a name ending
 * in "UPerm%Config". The constructor builds every table, and the secondary indexes too unless the
 * schema is dataless. ConnectAsServer then optionally attaches persistence, with any converters
 * added before it, and declares key and cross-table reference rules over those indexes;
 * ConnectAsClient opens a client and syncs it. Each remote-procedure method writes a procedure
 * symbol, its arguments and invocation data to a stream, sends it through the client, and reads
 * back a report list followed by a bool.
 */
using System;
using System.Collections.Generic;
using Zaltario.UBase;

namespace Zaltario.UPerm.Config
{
	/// <summary>
	/// One instance owns the schema object, at most one client connection and at most one server
	/// connection; Dispose only tears down the two connections, leaving tables and indexes to the
	/// garbage collector.
	/// </summary>
	public class Schema : IConvertibleSchema, IDisposable
	{
		/// <summary>
		/// Schema object created in the constructor and shared by every table, transaction, hook
		/// and handler registration below; all data access goes through it.
		/// </summary>
		internal ELNEZA.TES.Schema _zd;
		/// <summary>
		/// Client connection, set only by ConnectAsClient and cleared by Disconnect; every
		/// remote-procedure method throws ClientException while it is null.
		/// </summary>
		internal ELNEZA.TES.Client _zc;
		/// <summary>
		/// Persistence object, created only when ConnectAsServer is called with persistent set to
		/// true; it stays null otherwise.
		/// </summary>
		private ELNEZA.TES.Persistent _zp;
		/// <summary>
		/// Converters gathered by AddConverter; they reach persistence only at the moment
		/// CreateSchemaContents runs, so converters added later are not passed on.
		/// </summary>
		private List<SchemaConverter> _zl;
		/// <summary>
		/// Server endpoint set by either ConnectAsServer overload; Dispatch calls it unchecked, and
		/// ReadTransaction counts it as a connection.
		/// </summary>
		private _Server _zs;
		/// <summary>
		/// Builds the eight tables unconditionally; with dataless set to true the seventeen index
		/// fields are left null, so anything reading them must expect null.
		/// </summary>
		public Schema(bool dataless)
		{
			// The converter list must exist before any AddConverter call, so it is created first.
			_zl = new List<SchemaConverter>();
			_zd = new ELNEZA.TES.Schema(dataless);
			// Registers the subtype relations for the user, Windows-authenticated user and group
			// types before Globalise; this runs on every construction, not once per process.
			Inheritance.Assert("UPerm::User","UBase::Object");
			Inheritance.Assert("UPerm::WindowsAuthenticatedUser","UBase::Object");
			Inheritance.Assert("UPerm::WindowsAuthenticatedUser","UPerm::User");
			Inheritance.Assert("UPerm::Group","UBase::Object");
			Inheritance.Globalise();
			// Each table gets the shared schema, a fresh marshaller instance for its row type, and
			// a dictionary marshaller keyed by UInt64 for that row type; the same pattern repeats
			// for every table below.
			_table_UserHasProperties = new ELNEZA.TES.Table<UserProperties>(_zd,new TalreLio.Zaltario.UPerm.Config.UserProperties(),new Zaltario.UBase.DictionaryMarshaller<UInt64, TalreLio.System.UInt64, UserProperties, TalreLio.Zaltario.UPerm.Config.UserProperties>());
			if (!dataless) {
				// The index wraps the user-properties table and keys it on the row's user_ field,
				// using a projection lambda and a matching comparer type; CreateSchemaContents
				// later reads this index both as a key and as a reference target.
				_index_table_UserHasProperties_user_ = new ELNEZA.TES.Index<UserProperties,UserHasProperties.___lop_key_user_>(
					this._table_UserHasProperties,
					new ELNEZA.TES.Projection<UserProperties,UserHasProperties.___lop_key_user_>(
						(UserProperties _x) => {
							// The projection builds the key from the row fields only; the trailing
							// constant is passed the same way in every key built in this file.
							return new UserHasProperties.___lop_key_user_(
								_x.user_,
								2);
						}),
					new UserHasProperties.___lop_cmp_user_());
			}
			if (!dataless) {
				// Second index on the same table, keyed on name_; CreateSchemaContents later
				// declares it as a key as well.
				_index_table_UserHasProperties_name_ = new ELNEZA.TES.Index<UserProperties,UserHasProperties.___lop_key_name_>(
					this._table_UserHasProperties,
					new ELNEZA.TES.Projection<UserProperties,UserHasProperties.___lop_key_name_>(
						(UserProperties _x) => {
							return new UserHasProperties.___lop_key_name_(
								_x.name_,
								2);
						}),
					new UserHasProperties.___lop_cmp_name_());
			}
			// Auth-data table; its two indexes key on the (scheme_, user_) pair and on user_
			// alone.
			_table_UserHasAuthData = new ELNEZA.TES.Table<UserAuthData>(_zd,new TalreLio.Zaltario.UPerm.Config.UserAuthData(),new Zaltario.UBase.DictionaryMarshaller<UInt64, TalreLio.System.UInt64, UserAuthData, TalreLio.Zaltario.UPerm.Config.UserAuthData>());
			if (!dataless) {
				// Composite index whose key takes scheme_ first and user_ second, so rows are
				// grouped by scheme before user.
				_index_table_UserHasAuthData_scheme_user_ = new ELNEZA.TES.Index<UserAuthData,UserHasAuthData.___lop_key_scheme_user_>(
					this._table_UserHasAuthData,
					new ELNEZA.TES.Projection<UserAuthData,UserHasAuthData.___lop_key_scheme_user_>(
						(UserAuthData _x) => {
							return new UserHasAuthData.___lop_key_scheme_user_(
								_x.scheme_,
								_x.user_,
								2);
						}),
					new UserHasAuthData.___lop_cmp_scheme_user_());
			}
			if (!dataless) {
				// The user_-only index on auth data is what the IsReferenced rule in
				// CreateSchemaContents uses to find auth rows belonging to a user.
				_index_table_UserHasAuthData_user_ = new ELNEZA.TES.Index<UserAuthData,UserHasAuthData.___lop_key_user_>(
					this._table_UserHasAuthData,
					new ELNEZA.TES.Projection<UserAuthData,UserHasAuthData.___lop_key_user_>(
						(UserAuthData _x) => {
							return new UserHasAuthData.___lop_key_user_(
								_x.user_,
								2);
						}),
					new UserHasAuthData.___lop_cmp_user_());
			}
			// Group-properties table, indexed by group_ and by name_; its group_ index is the
			// target of every group reference declared later.
			_table_GroupHasProperties = new ELNEZA.TES.Table<GroupProperties>(_zd,new TalreLio.Zaltario.UPerm.Config.GroupProperties(),new Zaltario.UBase.DictionaryMarshaller<UInt64, TalreLio.System.UInt64, GroupProperties, TalreLio.Zaltario.UPerm.Config.GroupProperties>());
			if (!dataless) {
				_index_table_GroupHasProperties_group_ = new ELNEZA.TES.Index<GroupProperties,GroupHasProperties.___lop_key_group_>(
					this._table_GroupHasProperties,
					new ELNEZA.TES.Projection<GroupProperties,GroupHasProperties.___lop_key_group_>(
						(GroupProperties _x) => {
							return new GroupHasProperties.___lop_key_group_(
								_x.group_,
								2);
						}),
					new GroupHasProperties.___lop_cmp_group_());
			}
			if (!dataless) {
				_index_table_GroupHasProperties_name_ = new ELNEZA.TES.Index<GroupProperties,GroupHasProperties.___lop_key_name_>(
					this._table_GroupHasProperties,
					new ELNEZA.TES.Projection<GroupProperties,GroupHasProperties.___lop_key_name_>(
						(GroupProperties _x) => {
							return new GroupHasProperties.___lop_key_name_(
								_x.name_,
								2);
						}),
					new GroupHasProperties.___lop_cmp_name_());
			}
			// Implication table whose rows hold a subject_ group and an object_ group; three
			// indexes cover the pair, the subject alone and the object alone.
			_table_GroupImpliesGroup = new ELNEZA.TES.Table<Implies>(_zd,new TalreLio.Zaltario.UPerm.Config.Implies(),new Zaltario.UBase.DictionaryMarshaller<UInt64, TalreLio.System.UInt64, Implies, TalreLio.Zaltario.UPerm.Config.Implies>());
			if (!dataless) {
				// Pair index with subject_ first, then object_; CreateSchemaContents declares it
				// as the table's key.
				_index_table_GroupImpliesGroup_subject_object_ = new ELNEZA.TES.Index<Implies,GroupImpliesGroup.___lop_key_subject_object_>(
					this._table_GroupImpliesGroup,
					new ELNEZA.TES.Projection<Implies,GroupImpliesGroup.___lop_key_subject_object_>(
						(Implies _x) => {
							return new GroupImpliesGroup.___lop_key_subject_object_(
								_x.subject_,
								_x.object_,
								2);
						}),
					new GroupImpliesGroup.___lop_cmp_subject_object_());
			}
			if (!dataless) {
				// The subject-only and object-only indexes exist so that each side of an
				// implication can be looked up from a group row in the IsReferenced rules.
				_index_table_GroupImpliesGroup_subject_ = new ELNEZA.TES.Index<Implies,GroupImpliesGroup.___lop_key_subject_>(
					this._table_GroupImpliesGroup,
					new ELNEZA.TES.Projection<Implies,GroupImpliesGroup.___lop_key_subject_>(
						(Implies _x) => {
							return new GroupImpliesGroup.___lop_key_subject_(
								_x.subject_,
								2);
						}),
					new GroupImpliesGroup.___lop_cmp_subject_());
			}
			if (!dataless) {
				_index_table_GroupImpliesGroup_object_ = new ELNEZA.TES.Index<Implies,GroupImpliesGroup.___lop_key_object_>(
					this._table_GroupImpliesGroup,
					new ELNEZA.TES.Projection<Implies,GroupImpliesGroup.___lop_key_object_>(
						(Implies _x) => {
							return new GroupImpliesGroup.___lop_key_object_(
								_x.object_,
								2);
						}),
					new GroupImpliesGroup.___lop_cmp_object_());
			}
			// Membership table relating user_, group_ and cell_; four indexes are built over it.
			_table_UserHasGroupInCell = new ELNEZA.TES.Table<UserGroupCell>(_zd,new TalreLio.Zaltario.UPerm.Config.UserGroupCell(),new Zaltario.UBase.DictionaryMarshaller<UInt64, TalreLio.System.UInt64, UserGroupCell, TalreLio.Zaltario.UPerm.Config.UserGroupCell>());
			if (!dataless) {
				// Full triple index in user, group, cell order; CreateSchemaContents declares it
				// as the key.
				_index_table_UserHasGroupInCell_user_group_cell_ = new ELNEZA.TES.Index<UserGroupCell,UserHasGroupInCell.___lop_key_user_group_cell_>(
					this._table_UserHasGroupInCell,
					new ELNEZA.TES.Projection<UserGroupCell,UserHasGroupInCell.___lop_key_user_group_cell_>(
						(UserGroupCell _x) => {
							return new UserHasGroupInCell.___lop_key_user_group_cell_(
								_x.user_,
								_x.group_,
								_x.cell_,
								2);
						}),
					new UserHasGroupInCell.___lop_cmp_user_group_cell_());
			}
			if (!dataless) {
				// Index on (group_, cell_) without the user; no constraint in CreateSchemaContents
				// uses it.
				_index_table_UserHasGroupInCell_group_cell_ = new ELNEZA.TES.Index<UserGroupCell,UserHasGroupInCell.___lop_key_group_cell_>(
					this._table_UserHasGroupInCell,
					new ELNEZA.TES.Projection<UserGroupCell,UserHasGroupInCell.___lop_key_group_cell_>(
						(UserGroupCell _x) => {
							return new UserHasGroupInCell.___lop_key_group_cell_(
								_x.group_,
								_x.cell_,
								2);
						}),
					new UserHasGroupInCell.___lop_cmp_group_cell_());
			}
			if (!dataless) {
				// The user_-only and group_-only indexes serve the IsReferenced rules from the
				// user and group tables.
				_index_table_UserHasGroupInCell_user_ = new ELNEZA.TES.Index<UserGroupCell,UserHasGroupInCell.___lop_key_user_>(
					this._table_UserHasGroupInCell,
					new ELNEZA.TES.Projection<UserGroupCell,UserHasGroupInCell.___lop_key_user_>(
						(UserGroupCell _x) => {
							return new UserHasGroupInCell.___lop_key_user_(
								_x.user_,
								2);
						}),
					new UserHasGroupInCell.___lop_cmp_user_());
			}
			if (!dataless) {
				_index_table_UserHasGroupInCell_group_ = new ELNEZA.TES.Index<UserGroupCell,UserHasGroupInCell.___lop_key_group_>(
					this._table_UserHasGroupInCell,
					new ELNEZA.TES.Projection<UserGroupCell,UserHasGroupInCell.___lop_key_group_>(
						(UserGroupCell _x) => {
							return new UserHasGroupInCell.___lop_key_group_(
								_x.group_,
								2);
						}),
					new UserHasGroupInCell.___lop_cmp_group_());
			}
			// Permission table keyed by module_, schema_ and group_; a second index on group_
			// alone lets group rows find their permissions.
			_table_SchemaHasPermission = new ELNEZA.TES.Table<SchemaPermission>(_zd,new TalreLio.Zaltario.UPerm.Config.SchemaPermission(),new Zaltario.UBase.DictionaryMarshaller<UInt64, TalreLio.System.UInt64, SchemaPermission, TalreLio.Zaltario.UPerm.Config.SchemaPermission>());
			if (!dataless) {
				_index_table_SchemaHasPermission_module_schema_group_ = new ELNEZA.TES.Index<SchemaPermission,SchemaHasPermission.___lop_key_module_schema_group_>(
					this._table_SchemaHasPermission,
					new ELNEZA.TES.Projection<SchemaPermission,SchemaHasPermission.___lop_key_module_schema_group_>(
						(SchemaPermission _x) => {
							return new SchemaHasPermission.___lop_key_module_schema_group_(
								_x.module_,
								_x.schema_,
								_x.group_,
								2);
						}),
					new SchemaHasPermission.___lop_cmp_module_schema_group_());
			}
			if (!dataless) {
				_index_table_SchemaHasPermission_group_ = new ELNEZA.TES.Index<SchemaPermission,SchemaHasPermission.___lop_key_group_>(
					this._table_SchemaHasPermission,
					new ELNEZA.TES.Projection<SchemaPermission,SchemaHasPermission.___lop_key_group_>(
						(SchemaPermission _x) => {
							return new SchemaHasPermission.___lop_key_group_(
								_x.group_,
								2);
						}),
					new SchemaHasPermission.___lop_cmp_group_());
			}
			// Mode table with a single index on (module_, schema_).
			_table_SchemaHasMode = new ELNEZA.TES.Table<SchemaMode>(_zd,new TalreLio.Zaltario.UPerm.Config.SchemaMode(),new Zaltario.UBase.DictionaryMarshaller<UInt64, TalreLio.System.UInt64, SchemaMode, TalreLio.Zaltario.UPerm.Config.SchemaMode>());
			if (!dataless) {
				_index_table_SchemaHasMode_module_schema_ = new ELNEZA.TES.Index<SchemaMode,SchemaHasMode.___lop_key_module_schema_>(
					this._table_SchemaHasMode,
					new ELNEZA.TES.Projection<SchemaMode,SchemaHasMode.___lop_key_module_schema_>(
						(SchemaMode _x) => {
							return new SchemaHasMode.___lop_key_module_schema_(
								_x.module_,
								_x.schema_,
								2);
						}),
					new SchemaHasMode.___lop_cmp_module_schema_());
			}
			// Capabilities stores rows of its nested RowType, with one index over (name_, value_);
			// no reference rules are declared for this table or the mode table.
			_table_Capabilities = new ELNEZA.TES.Table<Capabilities.RowType>(_zd,new TalreLio.Zaltario.UPerm.Config.Capabilities.RowType(),new Zaltario.UBase.DictionaryMarshaller<UInt64, TalreLio.System.UInt64, Capabilities.RowType, TalreLio.Zaltario.UPerm.Config.Capabilities.RowType>());
			if (!dataless) {
				_index_table_Capabilities_name_value_ = new ELNEZA.TES.Index<Capabilities.RowType,Capabilities.___lop_key_name_value_>(
					this._table_Capabilities,
					new ELNEZA.TES.Projection<Capabilities.RowType,Capabilities.___lop_key_name_value_>(
						(Capabilities.RowType _x) => {
							return new Capabilities.___lop_key_name_value_(
								_x.name_,
								_x.value_,
								2);
						}),
					new Capabilities.___lop_cmp_name_value_());
			}
		}
		/// <summary>
		/// Read only by ReadTransaction, where it bypasses both the dataless check and the
		/// connection check.
		/// </summary>
		private bool _rxpo;   // Flag overriding requirement not to create read transactions on dataless or disconnected schemas.
		public bool ReadTransactionPreconditionOverride { get { return _rxpo; } set { _rxpo=value; } }
		/// <summary>
		/// Null when no client is connected; otherwise whatever the client reports for the
		/// authenticated user.
		/// </summary>
		public ZeroedBinaryString AuthenticatedUser { get { return (_zc==null) ? null : _zc.GetAuthenticatedUser(); } }
		/// <summary>
		/// Holds a caller-set value with no checks on get or set; the remote-procedure methods
		/// below build their own invocation data from the client.
		/// </summary>
		private InvocationData _invd;
		public InvocationData InvocationData   { get { return _invd; }  set { _invd=value; }  }

		/// <summary>
		/// Public disposal path: releases the connections, then suppresses finalization.
		/// </summary>
		public void Dispose()
		{
			DisposeManaged();
			GC.SuppressFinalize(this);
		}
		/// <summary>
		/// Override point for subclasses; the base version only disconnects, so a subclass should
		/// call it if it adds its own cleanup.
		/// </summary>
		protected virtual void DisposeManaged()
		{
			Disconnect();
		}
		/// <summary>
		/// Can be called repeatedly: each field is checked before Dispose and set to null
		/// afterwards, so a second call does nothing.
		/// </summary>
		public void Disconnect()
		{
			// The assignment after the semicolon runs whether or not the client was non-null; on a
			// null client it just stores null again.
			if (_zc!=null) _zc.Dispose(); _zc=null;
			// Only the connections are released here; the schema, the tables and any persistence
			// object are left as they are.
			if (_zs!=null) _zs.Dispose(); _zs=null;
		}
		/// <summary>
		/// Hooks a new SchemaConversionHook to the shared schema and hands it back; each call makes
		/// a separate hook.
		/// </summary>
		public SchemaConversionHook GetHook()
		{
			SchemaConversionHook hook=new SchemaConversionHook();
			hook.Hook(_zd);
			return hook;
		}
		/// <summary>
		/// Must be called before ConnectAsServer with persistent set, because the list is copied
		/// into persistence only there.
		/// </summary>
		public void AddConverter(SchemaConverter converter)
		{
			_zl.Add(converter);
		}
		/// <summary>
		/// Returns a wrapper around a new ELNEZA.TES read transaction on the shared schema; without
		/// the override it needs both data and a connection.
		/// </summary>
		public ReadTransaction ReadTransaction()
		{
			// A dataless schema has no indexes, so reads are refused with ClientException unless
			// the override is set.
			if (!ReadTransactionPreconditionOverride && _zd.IsDataless()) {
				throw new ClientException("Attempt to create ReadTransaction on dataless schema","UPerm%Config");
			}
			// Counts as connected if either a server or a client exists; for example, after
			// Disconnect both are null and this branch throws unless the override is set.
			if (!ReadTransactionPreconditionOverride && _zs==null && _zc==null) {
				throw new ClientException("Attempt to create ReadTransaction on disconnected schema","UPerm%Config");
			}
			return new ReadTransaction(new ELNEZA.TES.ReadTransaction(_zd),this);
		}
		/// <summary>
		/// Unlike ReadTransaction this neither throws nor checks the connection: on a dataless
		/// schema it returns null, so callers must test the result.
		/// </summary>
		public WriteTransaction WriteTransaction()
		{
			WriteTransaction rb=null;
			if (!_zd.IsDataless()) rb=new WriteTransaction(new ELNEZA.TES.WriteTransaction(_zd),this);
			return rb;
		}
		/// <summary>
		/// Same as ConnectAsClient(null): connects to the plain "UPerm%Config" cell.
		/// </summary>
		public void ConnectAsClient()
		{
			ConnectAsClient(null);
		}
		/// <summary>
		/// Assigns the client before calling Sync, so if Sync throws the field is already set and
		/// Disconnect is still needed to release it.
		/// </summary>
		public void ConnectAsClient(string cell_name)
		{
			string cell="UPerm%Config";
			// A cell name is put in front with a percent separator; for example, "north" gives
			// "north%UPerm%Config", and null leaves the plain name.
			if (cell_name!=null) cell=cell_name+"%"+"UPerm%Config";
			// The new client replaces any earlier one without disposing it, so call Disconnect
			// before reconnecting.
			_zc=new ELNEZA.TES.Client(_zd,cell,true);
			_zc.Sync();
		}
		/// <summary>
		/// Serves under the plain "UPerm%Config" name; the schema contents are created before the
		/// server object, so if they throw the server field stays unset.
		/// </summary>
		public void ConnectAsServer(Server service_impl,bool persistent,UInt32 schema_major_version,UInt32 schema_minor_version)
		{
			string service_name="UPerm%Config";
			CreateSchemaContents(service_impl,persistent,service_name,schema_major_version,schema_minor_version);
			_zs=new _Server(this,service_impl,service_name);
		}
		/// <summary>
		/// Cell-scoped variant: the service name starts with the cell's Id text, for example an Id
		/// printing as 7 gives "7%UPerm%Config", and the cell is also passed to the server.
		/// </summary>
		public void ConnectAsServer(Server service_impl,bool persistent,UInt32 schema_major_version,UInt32 schema_minor_version,Zaltario.UCell.Cell cell)
		{
			string service_name=cell.Id.ToString()+"%"+"UPerm%Config";
			CreateSchemaContents(service_impl,persistent,service_name,schema_major_version,schema_minor_version);
			_zs=new _Server(this,service_impl,service_name,cell);
		}
		/// <summary>
		/// Shared setup for both server overloads: first optional persistence, then key
		/// declarations, then reference declarations, all on this schema's tables and indexes.
		/// </summary>
		private void CreateSchemaContents(Server service_impl,bool persistent,string service_name,UInt32 schema_major_version,UInt32 schema_minor_version)
		{
			if (persistent) {
				// Built from the shared schema, a constant and the caller's major and minor schema
				// versions; it exists only on this persistent path.
				_zp=new ELNEZA.TES.Persistent(_zd,300,schema_major_version,schema_minor_version);
				// Converters registered before this point are handed over in the order they were
				// added.
				foreach(SchemaConverter converter in _zl) {
					_zp.AddConverter(converter);
				}
				// Initialised with the service name, so a cell-scoped server and a plain one use
				// different names here.
				_zp.Init(service_name);
			}
			{
				// Each IsKey wraps one index, and the object is not kept in any field; ten such
				// declarations follow, covering both user-properties indexes, the auth (scheme,
				// user) pair, both group-properties indexes, the implication pair, the membership
				// triple, the permission triple, the mode pair and the capability pair.
				new ELNEZA.TES.IsKey<UserProperties,UserHasProperties.___lop_key_user_>(
					this._index_table_UserHasProperties_user_);
			}
			{
				new ELNEZA.TES.IsKey<UserProperties,UserHasProperties.___lop_key_name_>(
					this._index_table_UserHasProperties_name_);
			}
			{
				new ELNEZA.TES.IsKey<UserAuthData,UserHasAuthData.___lop_key_scheme_user_>(
					this._index_table_UserHasAuthData_scheme_user_);
			}
			{
				new ELNEZA.TES.IsKey<GroupProperties,GroupHasProperties.___lop_key_group_>(
					this._index_table_GroupHasProperties_group_);
			}
			{
				new ELNEZA.TES.IsKey<GroupProperties,GroupHasProperties.___lop_key_name_>(
					this._index_table_GroupHasProperties_name_);
			}
			{
				new ELNEZA.TES.IsKey<Implies,GroupImpliesGroup.___lop_key_subject_object_>(
					this._index_table_GroupImpliesGroup_subject_object_);
			}
			{
				new ELNEZA.TES.IsKey<UserGroupCell,UserHasGroupInCell.___lop_key_user_group_cell_>(
					this._index_table_UserHasGroupInCell_user_group_cell_);
			}
			{
				new ELNEZA.TES.IsKey<SchemaPermission,SchemaHasPermission.___lop_key_module_schema_group_>(
					this._index_table_SchemaHasPermission_module_schema_group_);
			}
			{
				new ELNEZA.TES.IsKey<SchemaMode,SchemaHasMode.___lop_key_module_schema_>(
					this._index_table_SchemaHasMode_module_schema_);
			}
			{
				new ELNEZA.TES.IsKey<Capabilities.RowType,Capabilities.___lop_key_name_value_>(
					this._index_table_Capabilities_name_value_);
			}
			{
				// Auth rows point at users: each auth row's user_ is projected into the
				// user-properties key type and matched against the user_ index of the
				// user-properties table.
				new ELNEZA.TES.References<UserAuthData,UserProperties,UserHasProperties.___lop_key_user_>(
					this._table_UserHasAuthData,
					new ELNEZA.TES.Projection<UserAuthData,UserHasProperties.___lop_key_user_>(
						(UserAuthData _x) => {
							return new UserHasProperties.___lop_key_user_(
								_x.user_,
								2);
						}),
					this._index_table_UserHasProperties_user_);
				// The reverse link: each user-properties row is projected into the auth user key
				// and looked up in the auth user_ index, pairing with the References rule above.
				new ELNEZA.TES.IsReferenced<UserProperties,UserAuthData,UserHasAuthData.___lop_key_user_>(
					this._table_UserHasProperties,
					new ELNEZA.TES.Projection<UserProperties,UserHasAuthData.___lop_key_user_>(
						(UserProperties _x) => {
							return new UserHasAuthData.___lop_key_user_(
								_x.user_,
								2);
						}),
					this._index_table_UserHasAuthData_user_);
				// An implication's subject_ is projected into the group key and matched against
				// the group-properties group_ index.
				new ELNEZA.TES.References<Implies,GroupProperties,GroupHasProperties.___lop_key_group_>(
					this._table_GroupImpliesGroup,
					new ELNEZA.TES.Projection<Implies,GroupHasProperties.___lop_key_group_>(
						(Implies _x) => {
							return new GroupHasProperties.___lop_key_group_(
								_x.subject_,
								2);
						}),
					this._index_table_GroupHasProperties_group_);
				// Reverse side for subjects: a group row's group_ becomes the implication subject
				// key, looked up in the subject index.
				new ELNEZA.TES.IsReferenced<GroupProperties,Implies,GroupImpliesGroup.___lop_key_subject_>(
					this._table_GroupHasProperties,
					new ELNEZA.TES.Projection<GroupProperties,GroupImpliesGroup.___lop_key_subject_>(
						(GroupProperties _x) => {
							return new GroupImpliesGroup.___lop_key_subject_(
								_x.group_,
								2);
						}),
					this._index_table_GroupImpliesGroup_subject_);
				// Second reference from the same implication table to the same group index, this
				// time from object_, so both ends of an implication are tied to group rows.
				new ELNEZA.TES.References<Implies,GroupProperties,GroupHasProperties.___lop_key_group_>(
					this._table_GroupImpliesGroup,
					new ELNEZA.TES.Projection<Implies,GroupHasProperties.___lop_key_group_>(
						(Implies _x) => {
							return new GroupHasProperties.___lop_key_group_(
								_x.object_,
								2);
						}),
					this._index_table_GroupHasProperties_group_);
				// Reverse side for objects: a group row's group_ is looked up in the implication
				// object index.
				new ELNEZA.TES.IsReferenced<GroupProperties,Implies,GroupImpliesGroup.___lop_key_object_>(
					this._table_GroupHasProperties,
					new ELNEZA.TES.Projection<GroupProperties,GroupImpliesGroup.___lop_key_object_>(
						(GroupProperties _x) => {
							return new GroupImpliesGroup.___lop_key_object_(
								_x.group_,
								2);
						}),
					this._index_table_GroupImpliesGroup_object_);
				// Membership rows reference users through user_, using the same target index as
				// the auth-data rule.
				new ELNEZA.TES.References<UserGroupCell,UserProperties,UserHasProperties.___lop_key_user_>(
					this._table_UserHasGroupInCell,
					new ELNEZA.TES.Projection<UserGroupCell,UserHasProperties.___lop_key_user_>(
						(UserGroupCell _x) => {
							return new UserHasProperties.___lop_key_user_(
								_x.user_,
								2);
						}),
					this._index_table_UserHasProperties_user_);
				// User rows are paired with memberships through the membership user_ index.
				new ELNEZA.TES.IsReferenced<UserProperties,UserGroupCell,UserHasGroupInCell.___lop_key_user_>(
					this._table_UserHasProperties,
					new ELNEZA.TES.Projection<UserProperties,UserHasGroupInCell.___lop_key_user_>(
						(UserProperties _x) => {
							return new UserHasGroupInCell.___lop_key_user_(
								_x.user_,
								2);
						}),
					this._index_table_UserHasGroupInCell_user_);
				// Membership rows reference groups through group_ against the group-properties
				// index.
				new ELNEZA.TES.References<UserGroupCell,GroupProperties,GroupHasProperties.___lop_key_group_>(
					this._table_UserHasGroupInCell,
					new ELNEZA.TES.Projection<UserGroupCell,GroupHasProperties.___lop_key_group_>(
						(UserGroupCell _x) => {
							return new GroupHasProperties.___lop_key_group_(
								_x.group_,
								2);
						}),
					this._index_table_GroupHasProperties_group_);
				// Group rows are paired with memberships through the membership group_ index.
				new ELNEZA.TES.IsReferenced<GroupProperties,UserGroupCell,UserHasGroupInCell.___lop_key_group_>(
					this._table_GroupHasProperties,
					new ELNEZA.TES.Projection<GroupProperties,UserHasGroupInCell.___lop_key_group_>(
						(GroupProperties _x) => {
							return new UserHasGroupInCell.___lop_key_group_(
								_x.group_,
								2);
						}),
					this._index_table_UserHasGroupInCell_group_);
				// Permission rows reference groups through group_, making the group_ index the
				// target of four separate References rules.
				new ELNEZA.TES.References<SchemaPermission,GroupProperties,GroupHasProperties.___lop_key_group_>(
					this._table_SchemaHasPermission,
					new ELNEZA.TES.Projection<SchemaPermission,GroupHasProperties.___lop_key_group_>(
						(SchemaPermission _x) => {
							return new GroupHasProperties.___lop_key_group_(
								_x.group_,
								2);
						}),
					this._index_table_GroupHasProperties_group_);
				// Group rows are paired with permissions through the permission group_ index; this
				// is the last of the six reference pairs.
				new ELNEZA.TES.IsReferenced<GroupProperties,SchemaPermission,SchemaHasPermission.___lop_key_group_>(
					this._table_GroupHasProperties,
					new ELNEZA.TES.Projection<GroupProperties,SchemaHasPermission.___lop_key_group_>(
						(GroupProperties _x) => {
							return new SchemaHasPermission.___lop_key_group_(
								_x.group_,
								2);
						}),
					this._index_table_SchemaHasPermission_group_);
			}
		}
		/// <summary>
		/// Requires a prior ConnectAsServer; before that, or after Disconnect, the server field is
		/// null and the call throws NullReferenceException.
		/// </summary>
		public void Dispatch(int timeout)
		{
			_zs.Serve(timeout);
		}
		/// <summary>
		/// Registered on the shared schema, so the handler applies whether this instance later acts
		/// as client or server.
		/// </summary>
		public void AddCommitHandler(CommitEventHandler handler)
		{
			_zd.AddUserCommitHandler(handler);
		}		
		/// <summary>
		/// Also forwarded straight to the shared schema; this class keeps no list of its own.
		/// </summary>
		public void AddEstablishHandler(EstablishEventHandler handler)
		{
			_zd.AddUserEstablishHandler(handler);
		}		
		/// <summary>
		/// Same forwarding as the two methods above, for the invalid event.
		/// </summary>
		public void AddInvalidHandler(InvalidEventHandler handler)
		{
			_zd.AddUserInvalidHandler(handler);
		}
		/// <summary>
		/// User-properties table and its indexes on user_ and name_; both indexes are null when the
		/// schema was built dataless.
		/// </summary>
		internal ELNEZA.TES.Table<UserProperties> _table_UserHasProperties;
		internal ELNEZA.TES.Index<UserProperties, UserHasProperties.___lop_key_user_> _index_table_UserHasProperties_user_;
		internal ELNEZA.TES.Index<UserProperties, UserHasProperties.___lop_key_name_> _index_table_UserHasProperties_name_;

		/// <summary>
		/// Auth-data table with indexes on (scheme_, user_) and on user_.
		/// </summary>
		internal ELNEZA.TES.Table<UserAuthData> _table_UserHasAuthData;
		internal ELNEZA.TES.Index<UserAuthData, UserHasAuthData.___lop_key_scheme_user_> _index_table_UserHasAuthData_scheme_user_;
		internal ELNEZA.TES.Index<UserAuthData, UserHasAuthData.___lop_key_user_> _index_table_UserHasAuthData_user_;

		/// <summary>
		/// Group-properties table; its group_ index is the shared target of the group references.
		/// </summary>
		internal ELNEZA.TES.Table<GroupProperties> _table_GroupHasProperties;
		internal ELNEZA.TES.Index<GroupProperties, GroupHasProperties.___lop_key_group_> _index_table_GroupHasProperties_group_;
		internal ELNEZA.TES.Index<GroupProperties, GroupHasProperties.___lop_key_name_> _index_table_GroupHasProperties_name_;

		/// <summary>
		/// Implication table with pair, subject and object indexes.
		/// </summary>
		internal ELNEZA.TES.Table<Implies> _table_GroupImpliesGroup;
		internal ELNEZA.TES.Index<Implies, GroupImpliesGroup.___lop_key_subject_object_> _index_table_GroupImpliesGroup_subject_object_;
		internal ELNEZA.TES.Index<Implies, GroupImpliesGroup.___lop_key_subject_> _index_table_GroupImpliesGroup_subject_;
		internal ELNEZA.TES.Index<Implies, GroupImpliesGroup.___lop_key_object_> _index_table_GroupImpliesGroup_object_;

		/// <summary>
		/// Membership table with four indexes: the full triple, (group_, cell_), user_ and group_.
		/// </summary>
		internal ELNEZA.TES.Table<UserGroupCell> _table_UserHasGroupInCell;
		internal ELNEZA.TES.Index<UserGroupCell, UserHasGroupInCell.___lop_key_user_group_cell_> _index_table_UserHasGroupInCell_user_group_cell_;
		internal ELNEZA.TES.Index<UserGroupCell, UserHasGroupInCell.___lop_key_group_cell_> _index_table_UserHasGroupInCell_group_cell_;
		internal ELNEZA.TES.Index<UserGroupCell, UserHasGroupInCell.___lop_key_user_> _index_table_UserHasGroupInCell_user_;
		internal ELNEZA.TES.Index<UserGroupCell, UserHasGroupInCell.___lop_key_group_> _index_table_UserHasGroupInCell_group_;

		/// <summary>
		/// Permission table with its triple key index and a group_ index.
		/// </summary>
		internal ELNEZA.TES.Table<SchemaPermission> _table_SchemaHasPermission;
		internal ELNEZA.TES.Index<SchemaPermission, SchemaHasPermission.___lop_key_module_schema_group_> _index_table_SchemaHasPermission_module_schema_group_;
		internal ELNEZA.TES.Index<SchemaPermission, SchemaHasPermission.___lop_key_group_> _index_table_SchemaHasPermission_group_;

		/// <summary>
		/// Mode table with its (module_, schema_) index.
		/// </summary>
		internal ELNEZA.TES.Table<SchemaMode> _table_SchemaHasMode;
		internal ELNEZA.TES.Index<SchemaMode, SchemaHasMode.___lop_key_module_schema_> _index_table_SchemaHasMode_module_schema_;

		/// <summary>
		/// Capabilities table of RowType with its (name_, value_) index.
		/// </summary>
		internal ELNEZA.TES.Table<Capabilities.RowType> _table_Capabilities;
		internal ELNEZA.TES.Index<Capabilities.RowType, Capabilities.___lop_key_name_value_> _index_table_Capabilities_name_value_;

		/// <summary>
		/// Sends a list of change operations in one remote call and returns the server's bool, with
		/// its messages in report; it throws ClientException if no client is connected or the call
		/// returns no stream.
		/// </summary>
		public bool batch_change(LinkedList<ChangeOperation> changes,out List<string> report)
		{
			// Checked before anything is marshalled, so a disconnected call leaves report
			// unassigned and nothing is sent.
			if (_zc==null) throw new ClientException("Attempt to invoke remote procedure batch_change on disconnected client schema","UPerm%Config");
			// The zy_ objects are per-type marshallers; for the out values they are only used to
			// read the reply.
			TalreLio.System.Collections.Generic.LinkedList<ChangeOperation,TalreLio.Zaltario.UPerm.Config.ChangeOperation> zy_changes=new TalreLio.System.Collections.Generic.LinkedList<ChangeOperation,TalreLio.Zaltario.UPerm.Config.ChangeOperation>();
			TalreLio.System.Collections.Generic.List<string,TalreLio.System.String> zy_report=new TalreLio.System.Collections.Generic.List<string,TalreLio.System.String>();
			bool _rval;
			TalreLio.System.Boolean zy__rval=new TalreLio.System.Boolean();
			// The request is built in memory and sent as a whole by Invoke.
			System.IO.MemoryStream zy_memory=new System.IO.MemoryStream();
			System.IO.BinaryWriter zy_writer=new ELNEZA.Marshalling.UBinaryWriter(zy_memory);
			TalreLio.Zaltario.UBase.Symbol zy_pname=new TalreLio.Zaltario.UBase.Symbol();
			// The procedure symbol goes first, so the receiver can pick the handler before reading
			// the arguments.
			zy_pname.Marshall(zy_writer,new Zaltario.UBase.Symbol("UPerm::Config::batch_change"));
			// Arguments follow in declaration order; the receiving side must read them in the same
			// order.
			zy_changes.Marshall(zy_writer,ref changes);
			TalreLio.Zaltario.UBase.InvocationData zy_invd=new TalreLio.Zaltario.UBase.InvocationData();
			// Invocation data is made from the current client and always written last in the
			// request.
			zy_invd.Marshall(zy_writer,ELNEZA.TES.InvocationDataFactory.CreateInvocationData(_zc));
			// A null stream means the remote call failed and is turned into ClientException below;
			// any other stream is read as the reply.
			System.IO.Stream zy_reader_backing_memory=_zc.Invoke(zy_memory,false);
			if (zy_reader_backing_memory==null) throw new Zaltario.UBase.ClientException("Remote invocation of batch_change failed","UPerm%Config");
			System.IO.BinaryReader zy_reader=new ELNEZA.Marshalling.UBinaryReader(zy_reader_backing_memory);
			// The reply holds the report list first and then the bool result; swapping these reads
			// would misread the stream.
			zy_report.Unmarshall(zy_reader,out report);
			zy__rval.Unmarshall(zy_reader,out _rval);
			return _rval;
		}
		/// <summary>
		/// Same request/reply sequence as batch_change, with one UserProperties argument marshalled
		/// after the procedure symbol.
		/// </summary>
		public bool set_user_properties(UserProperties props,out List<string> report)
		{
			// The disconnected check comes first, so no request is built without a client.
			if (_zc==null) throw new ClientException("Attempt to invoke remote procedure set_user_properties on disconnected client schema","UPerm%Config");
			TalreLio.Zaltario.UPerm.Config.UserProperties zy_props=new TalreLio.Zaltario.UPerm.Config.UserProperties();
			TalreLio.System.Collections.Generic.List<string,TalreLio.System.String> zy_report=new TalreLio.System.Collections.Generic.List<string,TalreLio.System.String>();
			bool _rval;
			TalreLio.System.Boolean zy__rval=new TalreLio.System.Boolean();
			System.IO.MemoryStream zy_memory=new System.IO.MemoryStream();
			System.IO.BinaryWriter zy_writer=new ELNEZA.Marshalling.UBinaryWriter(zy_memory);
			TalreLio.Zaltario.UBase.Symbol zy_pname=new TalreLio.Zaltario.UBase.Symbol();
			zy_pname.Marshall(zy_writer,new Zaltario.UBase.Symbol("UPerm::Config::set_user_properties"));
			zy_props.Marshall(zy_writer,ref props);
			TalreLio.Zaltario.UBase.InvocationData zy_invd=new TalreLio.Zaltario.UBase.InvocationData();
			zy_invd.Marshall(zy_writer,ELNEZA.TES.InvocationDataFactory.CreateInvocationData(_zc));
			// Same Invoke call and null-stream handling as every other remote method in this
			// class.
			System.IO.Stream zy_reader_backing_memory=_zc.Invoke(zy_memory,false);
			if (zy_reader_backing_memory==null) throw new Zaltario.UBase.ClientException("Remote invocation of set_user_properties failed","UPerm%Config");
			System.IO.BinaryReader zy_reader=new ELNEZA.Marshalling.UBinaryReader(zy_reader_backing_memory);
			zy_report.Unmarshall(zy_reader,out report);
			zy__rval.Unmarshall(zy_reader,out _rval);
			return _rval;
		}
		/// <summary>
		/// Sends a user and the remove_references flag in that order; the bool is marshalled
		/// through its own Boolean marshaller.
		/// </summary>
		public bool remove_user(User user,bool remove_references,out List<string> report)
		{
			// Like every remote method here, this fails fast with ClientException when no client
			// is connected.
			if (_zc==null) throw new ClientException("Attempt to invoke remote procedure remove_user on disconnected client schema","UPerm%Config");
			TalreLio.Zaltario.UPerm.User zy_user=new TalreLio.Zaltario.UPerm.User();
			TalreLio.System.Boolean zy_remove_references=new TalreLio.System.Boolean();
			TalreLio.System.Collections.Generic.List<string,TalreLio.System.String> zy_report=new TalreLio.System.Collections.Generic.List<string,TalreLio.System.String>();
			bool _rval;
			TalreLio.System.Boolean zy__rval=new TalreLio.System.Boolean();
			System.IO.MemoryStream zy_memory=new System.IO.MemoryStream();
			System.IO.BinaryWriter zy_writer=new ELNEZA.Marshalling.UBinaryWriter(zy_memory);
			TalreLio.Zaltario.UBase.Symbol zy_pname=new TalreLio.Zaltario.UBase.Symbol();
			zy_pname.Marshall(zy_writer,new Zaltario.UBase.Symbol("UPerm::Config::remove_user"));
			zy_user.Marshall(zy_writer,ref user);
			zy_remove_references.Marshall(zy_writer,ref remove_references);
			TalreLio.Zaltario.UBase.InvocationData zy_invd=new TalreLio.Zaltario.UBase.InvocationData();
			zy_invd.Marshall(zy_writer,ELNEZA.TES.InvocationDataFactory.CreateInvocationData(_zc));
			// Reply layout is the same report-then-bool pair.
			System.IO.Stream zy_reader_backing_memory=_zc.Invoke(zy_memory,false);
			if (zy_reader_backing_memory==null) throw new Zaltario.UBase.ClientException("Remote invocation of remove_user failed","UPerm%Config");
			System.IO.BinaryReader zy_reader=new ELNEZA.Marshalling.UBinaryReader(zy_reader_backing_memory);
			zy_report.Unmarshall(zy_reader,out report);
			zy__rval.Unmarshall(zy_reader,out _rval);
			return _rval;
		}
		/// <summary>
		/// Sends user, scheme and password, in that order, with the password marshalled by the
		/// ZeroedBinaryString marshaller; the result and report come back as in the other calls.
		/// </summary>
		public bool set_user_auth_data(User user,Scheme scheme,ZeroedBinaryString password,out List<string> report)
		{
			if (_zc==null) throw new ClientException("Attempt to invoke remote procedure set_user_auth_data on disconnected client schema","UPerm%Config");
			TalreLio.Zaltario.UPerm.User zy_user=new TalreLio.Zaltario.UPerm.User();
			TalreLio.Zaltario.UPerm.Scheme zy_scheme=new TalreLio.Zaltario.UPerm.Scheme();
			TalreLio.Zaltario.UBase.ZeroedBinaryString zy_password=new TalreLio.Zaltario.UBase.ZeroedBinaryString();
			TalreLio.System.Collections.Generic.List<string,TalreLio.System.String> zy_report=new TalreLio.System.Collections.Generic.List<string,TalreLio.System.String>();
			bool _rval;
			TalreLio.System.Boolean zy__rval=new TalreLio.System.Boolean();
			System.IO.MemoryStream zy_memory=new System.IO.MemoryStream();
			System.IO.BinaryWriter zy_writer=new ELNEZA.Marshalling.UBinaryWriter(zy_memory);
			TalreLio.Zaltario.UBase.Symbol zy_pname=new TalreLio.Zaltario.UBase.Symbol();
			zy_pname.Marshall(zy_writer,new Zaltario.UBase.Symbol("UPerm::Config::set_user_auth_data"));
			zy_user.Marshall(zy_writer,ref user);
			zy_scheme.Marshall(zy_writer,ref scheme);
			// The password is the last argument, just before the invocation data.
			zy_password.Marshall(zy_writer,ref password);
			TalreLio.Zaltario.UBase.InvocationData zy_invd=new TalreLio.Zaltario.UBase.InvocationData();
			zy_invd.Marshall(zy_writer,ELNEZA.TES.InvocationDataFactory.CreateInvocationData(_zc));
			// On a null reply a ClientException naming this procedure is thrown and report is not
			// assigned.
			System.IO.Stream zy_reader_backing_memory=_zc.Invoke(zy_memory,false);
			if (zy_reader_backing_memory==null) throw new Zaltario.UBase.ClientException("Remote invocation of set_user_auth_data failed","UPerm%Config");
			System.IO.BinaryReader zy_reader=new ELNEZA.Marshalling.UBinaryReader(zy_reader_backing_memory);
			zy_report.Unmarshall(zy_reader,out report);
			zy__rval.Unmarshall(zy_reader,out _rval);
			return _rval;
		}
		/// <summary>
		/// Same as set_user_auth_data but without the password: only user and scheme are sent.
		/// </summary>
		public bool remove_user_auth_data(User user,Scheme scheme,out List<string> report)
		{
			if (_zc==null) throw new ClientException("Attempt to invoke remote procedure remove_user_auth_data on disconnected client schema","UPerm%Config");
			TalreLio.Zaltario.UPerm.User zy_user=new TalreLio.Zaltario.UPerm.User();
			TalreLio.Zaltario.UPerm.Scheme zy_scheme=new TalreLio.Zaltario.UPerm.Scheme();
			TalreLio.System.Collections.Generic.List<string,TalreLio.System.String> zy_report=new TalreLio.System.Collections.Generic.List<string,TalreLio.System.String>();
			bool _rval;
			TalreLio.System.Boolean zy__rval=new TalreLio.System.Boolean();
			System.IO.MemoryStream zy_memory=new System.IO.MemoryStream();
			System.IO.BinaryWriter zy_writer=new ELNEZA.Marshalling.UBinaryWriter(zy_memory);
			TalreLio.Zaltario.UBase.Symbol zy_pname=new TalreLio.Zaltario.UBase.Symbol();
			zy_pname.Marshall(zy_writer,new Zaltario.UBase.Symbol("UPerm::Config::remove_user_auth_data"));
			zy_user.Marshall(zy_writer,ref user);
			zy_scheme.Marshall(zy_writer,ref scheme);
			TalreLio.Zaltario.UBase.InvocationData zy_invd=new TalreLio.Zaltario.UBase.InvocationData();
			zy_invd.Marshall(zy_writer,ELNEZA.TES.InvocationDataFactory.CreateInvocationData(_zc));
			// The reply handling is the same as in the calls above.
			System.IO.Stream zy_reader_backing_memory=_zc.Invoke(zy_memory,false);
			if (zy_reader_backing_memory==null) throw new Zaltario.UBase.ClientException("Remote invocation of remove_user_auth_data failed","UPerm%Config");
			System.IO.BinaryReader zy_reader=new ELNEZA.Marshalling.UBinaryReader(zy_reader_backing_memory);
			zy_report.Unmarshall(zy_reader,out report);
			zy__rval.Unmarshall(zy_reader,out _rval);
			return _rval;
		}
		/// <summary>
		/// Group counterpart of set_user_properties: one GroupProperties argument.
		/// </summary>
		public bool set_group_properties(GroupProperties props,out List<string> report)
		{
			if (_zc==null) throw new ClientException("Attempt to invoke remote procedure set_group_properties on disconnected client schema","UPerm%Config");
			TalreLio.Zaltario.UPerm.Config.GroupProperties zy_props=new TalreLio.Zaltario.UPerm.Config.GroupProperties();
			TalreLio.System.Collections.Generic.List<string,TalreLio.System.String> zy_report=new TalreLio.System.Collections.Generic.List<string,TalreLio.System.String>();
			bool _rval;
			TalreLio.System.Boolean zy__rval=new TalreLio.System.Boolean();
			System.IO.MemoryStream zy_memory=new System.IO.MemoryStream();
			System.IO.BinaryWriter zy_writer=new ELNEZA.Marshalling.UBinaryWriter(zy_memory);
			TalreLio.Zaltario.UBase.Symbol zy_pname=new TalreLio.Zaltario.UBase.Symbol();
			zy_pname.Marshall(zy_writer,new Zaltario.UBase.Symbol("UPerm::Config::set_group_properties"));
			zy_props.Marshall(zy_writer,ref props);
			TalreLio.Zaltario.UBase.InvocationData zy_invd=new TalreLio.Zaltario.UBase.InvocationData();
			zy_invd.Marshall(zy_writer,ELNEZA.TES.InvocationDataFactory.CreateInvocationData(_zc));
			// Same invoke and failure path as the other remote methods.
			System.IO.Stream zy_reader_backing_memory=_zc.Invoke(zy_memory,false);
			if (zy_reader_backing_memory==null) throw new Zaltario.UBase.ClientException("Remote invocation of set_group_properties failed","UPerm%Config");
			System.IO.BinaryReader zy_reader=new ELNEZA.Marshalling.UBinaryReader(zy_reader_backing_memory);
			zy_report.Unmarshall(zy_reader,out report);
			zy__rval.Unmarshall(zy_reader,out _rval);
			return _rval;
		}
		/// <summary>
		/// Group counterpart of remove_user, sending the group and then the remove_references flag.
		/// </summary>
		public bool remove_group(Group group,bool remove_references,out List<string> report)
		{
			if (_zc==null) throw new ClientException("Attempt to invoke remote procedure remove_group on disconnected client schema","UPerm%Config");
			TalreLio.Zaltario.UPerm.Group zy_group=new TalreLio.Zaltario.UPerm.Group();
			TalreLio.System.Boolean zy_remove_references=new TalreLio.System.Boolean();
			TalreLio.System.Collections.Generic.List<string,TalreLio.System.String> zy_report=new TalreLio.System.Collections.Generic.List<string,TalreLio.System.String>();
			bool _rval;
			TalreLio.System.Boolean zy__rval=new TalreLio.System.Boolean();
			System.IO.MemoryStream zy_memory=new System.IO.MemoryStream();
			System.IO.BinaryWriter zy_writer=new ELNEZA.Marshalling.UBinaryWriter(zy_memory);
			TalreLio.Zaltario.UBase.Symbol zy_pname=new TalreLio.Zaltario.UBase.Symbol();
			zy_pname.Marshall(zy_writer,new Zaltario.UBase.Symbol("UPerm::Config::remove_group"));
			zy_group.Marshall(zy_writer,ref group);
			zy_remove_references.Marshall(zy_writer,ref remove_references);
			TalreLio.Zaltario.UBase.InvocationData zy_invd=new TalreLio.Zaltario.UBase.InvocationData();
			zy_invd.Marshall(zy_writer,ELNEZA.TES.InvocationDataFactory.CreateInvocationData(_zc));
			// A null reply raises ClientException; otherwise report and the bool are read in that
			// order.
			System.IO.Stream zy_reader_backing_memory=_zc.Invoke(zy_memory,false);
			if (zy_reader_backing_memory==null) throw new Zaltario.UBase.ClientException("Remote invocation of remove_group failed","UPerm%Config");
			System.IO.BinaryReader zy_reader=new ELNEZA.Marshalling.UBinaryReader(zy_reader_backing_memory);
			zy_report.Unmarshall(zy_reader,out report);
			zy__rval.Unmarshall(zy_reader,out _rval);
			return _rval;
		}
		/// <summary>
		/// Sends the subject group before the object group; swapping them would send the
		/// implication the other way round, since the order fixes which is subject.
		/// </summary>
		public bool assert_group_implies_group(Group isubject,Group iobject,out List<string> report)
		{
			if (_zc==null) throw new ClientException("Attempt to invoke remote procedure assert_group_implies_group on disconnected client schema","UPerm%Config");
			TalreLio.Zaltario.UPerm.Group zy_isubject=new TalreLio.Zaltario.UPerm.Group();
			TalreLio.Zaltario.UPerm.Group zy_iobject=new TalreLio.Zaltario.UPerm.Group();
			TalreLio.System.Collections.Generic.List<string,TalreLio.System.String> zy_report=new TalreLio.System.Collections.Generic.List<string,TalreLio.System.String>();
			bool _rval;
			TalreLio.System.Boolean zy__rval=new TalreLio.System.Boolean();
			System.IO.MemoryStream zy_memory=new System.IO.MemoryStream();
			System.IO.BinaryWriter zy_writer=new ELNEZA.Marshalling.UBinaryWriter(zy_memory);
			TalreLio.Zaltario.UBase.Symbol zy_pname=new TalreLio.Zaltario.UBase.Symbol();
			zy_pname.Marshall(zy_writer,new Zaltario.UBase.Symbol("UPerm::Config::assert_group_implies_group"));
			zy_isubject.Marshall(zy_writer,ref isubject);
			zy_iobject.Marshall(zy_writer,ref iobject);
			TalreLio.Zaltario.UBase.InvocationData zy_invd=new TalreLio.Zaltario.UBase.InvocationData();
			zy_invd.Marshall(zy_writer,ELNEZA.TES.InvocationDataFactory.CreateInvocationData(_zc));
			// Reply handling is the same as in every other call here.
			System.IO.Stream zy_reader_backing_memory=_zc.Invoke(zy_memory,false);
			if (zy_reader_backing_memory==null) throw new Zaltario.UBase.ClientException("Remote invocation of assert_group_implies_group failed","UPerm%Config");
			System.IO.BinaryReader zy_reader=new ELNEZA.Marshalling.UBinaryReader(zy_reader_backing_memory);
			zy_report.Unmarshall(zy_reader,out report);
			zy__rval.Unmarshall(zy_reader,out _rval);
			return _rval;
		}
		/// <summary>
		/// Mirror of assert_group_implies_group, with the same subject-then-object argument order.
		/// </summary>
		public bool retract_group_implies_group(Group isubject,Group iobject,out List<string> report)
		{
			if (_zc==null) throw new ClientException("Attempt to invoke remote procedure retract_group_implies_group on disconnected client schema","UPerm%Config");
			TalreLio.Zaltario.UPerm.Group zy_isubject=new TalreLio.Zaltario.UPerm.Group();
			TalreLio.Zaltario.UPerm.Group zy_iobject=new TalreLio.Zaltario.UPerm.Group();
			TalreLio.System.Collections.Generic.List<string,TalreLio.System.String> zy_report=new TalreLio.System.Collections.Generic.List<string,TalreLio.System.String>();
			bool _rval;
			TalreLio.System.Boolean zy__rval=new TalreLio.System.Boolean();
			System.IO.MemoryStream zy_memory=new System.IO.MemoryStream();
			System.IO.BinaryWriter zy_writer=new ELNEZA.Marshalling.UBinaryWriter(zy_memory);
			TalreLio.Zaltario.UBase.Symbol zy_pname=new TalreLio.Zaltario.UBase.Symbol();
			zy_pname.Marshall(zy_writer,new Zaltario.UBase.Symbol("UPerm::Config::retract_group_implies_group"));
			zy_isubject.Marshall(zy_writer,ref isubject);
			zy_iobject.Marshall(zy_writer,ref iobject);
			TalreLio.Zaltario.UBase.InvocationData zy_invd=new TalreLio.Zaltario.UBase.InvocationData();
			zy_invd.Marshall(zy_writer,ELNEZA.TES.InvocationDataFactory.CreateInvocationData(_zc));
			// On failure a ClientException naming retract_group_implies_group is thrown.
			System.IO.Stream zy_reader_backing_memory=_zc.Invoke(zy_memory,false);
			if (zy_reader_backing_memory==null) throw new Zaltario.UBase.ClientException("Remote invocation of retract_group_implies_group failed","UPerm%Config");
			System.IO.BinaryReader zy_reader=new ELNEZA.Marshalling.UBinaryReader(zy_reader_backing_memory);
			zy_report.Unmarshall(zy_reader,out report);
			zy__rval.Unmarshall(zy_reader,out _rval);
			return _rval;
		}
		/// <summary>
		/// Sends one whole UserGroupCell row rather than its separate fields.
		/// </summary>
		public bool assert_user_group_cell(UserGroupCell r,out List<string> report)
		{
			if (_zc==null) throw new ClientException("Attempt to invoke remote procedure assert_user_group_cell on disconnected client schema","UPerm%Config");
			TalreLio.Zaltario.UPerm.Config.UserGroupCell zy_r=new TalreLio.Zaltario.UPerm.Config.UserGroupCell();
			TalreLio.System.Collections.Generic.List<string,TalreLio.System.String> zy_report=new TalreLio.System.Collections.Generic.List<string,TalreLio.System.String>();
			bool _rval;
			TalreLio.System.Boolean zy__rval=new TalreLio.System.Boolean();
			System.IO.MemoryStream zy_memory=new System.IO.MemoryStream();
			System.IO.BinaryWriter zy_writer=new ELNEZA.Marshalling.UBinaryWriter(zy_memory);
			TalreLio.Zaltario.UBase.Symbol zy_pname=new TalreLio.Zaltario.UBase.Symbol();
			zy_pname.Marshall(zy_writer,new Zaltario.UBase.Symbol("UPerm::Config::assert_user_group_cell"));
			zy_r.Marshall(zy_writer,ref r);
			TalreLio.Zaltario.UBase.InvocationData zy_invd=new TalreLio.Zaltario.UBase.InvocationData();
			zy_invd.Marshall(zy_writer,ELNEZA.TES.InvocationDataFactory.CreateInvocationData(_zc));
			// The reply is read as report first and then the bool.
			System.IO.Stream zy_reader_backing_memory=_zc.Invoke(zy_memory,false);
			if (zy_reader_backing_memory==null) throw new Zaltario.UBase.ClientException("Remote invocation of assert_user_group_cell failed","UPerm%Config");
			System.IO.BinaryReader zy_reader=new ELNEZA.Marshalling.UBinaryReader(zy_reader_backing_memory);
			zy_report.Unmarshall(zy_reader,out report);
			zy__rval.Unmarshall(zy_reader,out _rval);
			return _rval;
		}
		/// <summary>
		/// Removal counterpart of assert_user_group_cell, taking the same single row argument.
		/// </summary>
		public bool retract_user_group_cell(UserGroupCell r,out List<string> report)
		{
			if (_zc==null) throw new ClientException("Attempt to invoke remote procedure retract_user_group_cell on disconnected client schema","UPerm%Config");
			TalreLio.Zaltario.UPerm.Config.UserGroupCell zy_r=new TalreLio.Zaltario.UPerm.Config.UserGroupCell();
			TalreLio.System.Collections.Generic.List<string,TalreLio.System.String> zy_report=new TalreLio.System.Collections.Generic.List<string,TalreLio.System.String>();
			bool _rval;
			TalreLio.System.Boolean zy__rval=new TalreLio.System.Boolean();
			System.IO.MemoryStream zy_memory=new System.IO.MemoryStream();
			System.IO.BinaryWriter zy_writer=new ELNEZA.Marshalling.UBinaryWriter(zy_memory);
			TalreLio.Zaltario.UBase.Symbol zy_pname=new TalreLio.Zaltario.UBase.Symbol();
			zy_pname.Marshall(zy_writer,new Zaltario.UBase.Symbol("UPerm::Config::retract_user_group_cell"));
			zy_r.Marshall(zy_writer,ref r);
			TalreLio.Zaltario.UBase.InvocationData zy_invd=new TalreLio.Zaltario.UBase.InvocationData();
			zy_invd.Marshall(zy_writer,ELNEZA.TES.InvocationDataFactory.CreateInvocationData(_zc));
			// Same null-reply check as every other call here.
			System.IO.Stream zy_reader_backing_memory=_zc.Invoke(zy_memory,false);
			if (zy_reader_backing_memory==null) throw new Zaltario.UBase.ClientException("Remote invocation of retract_user_group_cell failed","UPerm%Config");
			System.IO.BinaryReader zy_reader=new ELNEZA.Marshalling.UBinaryReader(zy_reader_backing_memory);
			zy_report.Unmarshall(zy_reader,out report);
			zy__rval.Unmarshall(zy_reader,out _rval);
			return _rval;
		}
		/// <summary>
		/// Sends one SchemaPermission row; the reply pattern does not change.
		/// </summary>
		public bool assert_schema_permission(SchemaPermission permission,out List<string> report)
		{
			if (_zc==null) throw new ClientException("Attempt to invoke remote procedure assert_schema_permission on disconnected client schema","UPerm%Config");
			TalreLio.Zaltario.UPerm.Config.SchemaPermission zy_permission=new TalreLio.Zaltario.UPerm.Config.SchemaPermission();
			TalreLio.System.Collections.Generic.List<string,TalreLio.System.String> zy_report=new TalreLio.System.Collections.Generic.List<string,TalreLio.System.String>();
			bool _rval;
			TalreLio.System.Boolean zy__rval=new TalreLio.System.Boolean();
			System.IO.MemoryStream zy_memory=new System.IO.MemoryStream();
			System.IO.BinaryWriter zy_writer=new ELNEZA.Marshalling.UBinaryWriter(zy_memory);
			TalreLio.Zaltario.UBase.Symbol zy_pname=new TalreLio.Zaltario.UBase.Symbol();
			zy_pname.Marshall(zy_writer,new Zaltario.UBase.Symbol("UPerm::Config::assert_schema_permission"));
			zy_permission.Marshall(zy_writer,ref permission);
			TalreLio.Zaltario.UBase.InvocationData zy_invd=new TalreLio.Zaltario.UBase.InvocationData();
			zy_invd.Marshall(zy_writer,ELNEZA.TES.InvocationDataFactory.CreateInvocationData(_zc));
			// A null reply raises ClientException naming assert_schema_permission.
			System.IO.Stream zy_reader_backing_memory=_zc.Invoke(zy_memory,false);
			if (zy_reader_backing_memory==null) throw new Zaltario.UBase.ClientException("Remote invocation of assert_schema_permission failed","UPerm%Config");
			System.IO.BinaryReader zy_reader=new ELNEZA.Marshalling.UBinaryReader(zy_reader_backing_memory);
			zy_report.Unmarshall(zy_reader,out report);
			zy__rval.Unmarshall(zy_reader,out _rval);
			return _rval;
		}
		/// <summary>
		/// Removal counterpart of assert_schema_permission with the same row argument.
		/// </summary>
		public bool retract_schema_permission(SchemaPermission permission,out List<string> report)
		{
			if (_zc==null) throw new ClientException("Attempt to invoke remote procedure retract_schema_permission on disconnected client schema","UPerm%Config");
			TalreLio.Zaltario.UPerm.Config.SchemaPermission zy_permission=new TalreLio.Zaltario.UPerm.Config.SchemaPermission();
			TalreLio.System.Collections.Generic.List<string,TalreLio.System.String> zy_report=new TalreLio.System.Collections.Generic.List<string,TalreLio.System.String>();
			bool _rval;
			TalreLio.System.Boolean zy__rval=new TalreLio.System.Boolean();
			System.IO.MemoryStream zy_memory=new System.IO.MemoryStream();
			System.IO.BinaryWriter zy_writer=new ELNEZA.Marshalling.UBinaryWriter(zy_memory);
			TalreLio.Zaltario.UBase.Symbol zy_pname=new TalreLio.Zaltario.UBase.Symbol();
			zy_pname.Marshall(zy_writer,new Zaltario.UBase.Symbol("UPerm::Config::retract_schema_permission"));
			zy_permission.Marshall(zy_writer,ref permission);
			TalreLio.Zaltario.UBase.InvocationData zy_invd=new TalreLio.Zaltario.UBase.InvocationData();
			zy_invd.Marshall(zy_writer,ELNEZA.TES.InvocationDataFactory.CreateInvocationData(_zc));
			// The invoke and reply reading are the same as above.
			System.IO.Stream zy_reader_backing_memory=_zc.Invoke(zy_memory,false);
			if (zy_reader_backing_memory==null) throw new Zaltario.UBase.ClientException("Remote invocation of retract_schema_permission failed","UPerm%Config");
			System.IO.BinaryReader zy_reader=new ELNEZA.Marshalling.UBinaryReader(zy_reader_backing_memory);
			zy_report.Unmarshall(zy_reader,out report);
			zy__rval.Unmarshall(zy_reader,out _rval);
			return _rval;
		}
		/// <summary>
		/// Sends one SchemaMode row under the set_schema_auth_mode symbol.
		/// </summary>
		public bool set_schema_auth_mode(SchemaMode s,out List<string> report)
		{
			if (_zc==null) throw new ClientException("Attempt to invoke remote procedure set_schema_auth_mode on disconnected client schema","UPerm%Config");
			TalreLio.Zaltario.UPerm.Config.SchemaMode zy_s=new TalreLio.Zaltario.UPerm.Config.SchemaMode();
			TalreLio.System.Collections.Generic.List<string,TalreLio.System.String> zy_report=new TalreLio.System.Collections.Generic.List<string,TalreLio.System.String>();
			bool _rval;
			TalreLio.System.Boolean zy__rval=new TalreLio.System.Boolean();
			System.IO.MemoryStream zy_memory=new System.IO.MemoryStream();
			System.IO.BinaryWriter zy_writer=new ELNEZA.Marshalling.UBinaryWriter(zy_memory);
			TalreLio.Zaltario.UBase.Symbol zy_pname=new TalreLio.Zaltario.UBase.Symbol();
			zy_pname.Marshall(zy_writer,new Zaltario.UBase.Symbol("UPerm::Config::set_schema_auth_mode"));
			zy_s.Marshall(zy_writer,ref s);
			TalreLio.Zaltario.UBase.InvocationData zy_invd=new TalreLio.Zaltario.UBase.InvocationData();
			zy_invd.Marshall(zy_writer,ELNEZA.TES.InvocationDataFactory.CreateInvocationData(_zc));
			// A null reply raises ClientException; otherwise report and then the bool are read.
			System.IO.Stream zy_reader_backing_memory=_zc.Invoke(zy_memory,false);
			if (zy_reader_backing_memory==null) throw new Zaltario.UBase.ClientException("Remote invocation of set_schema_auth_mode failed","UPerm%Config");
			System.IO.BinaryReader zy_reader=new ELNEZA.Marshalling.UBinaryReader(zy_reader_backing_memory);
			zy_report.Unmarshall(zy_reader,out report);
			zy__rval.Unmarshall(zy_reader,out _rval);
			return _rval;
		}
		/// <summary>
		/// Mirror of set_schema_auth_mode: same argument type, different procedure symbol.
		/// </summary>
		public bool unset_schema_auth_mode(SchemaMode s,out List<string> report)
		{
			if (_zc==null) throw new ClientException("Attempt to invoke remote procedure unset_schema_auth_mode on disconnected client schema","UPerm%Config");
			TalreLio.Zaltario.UPerm.Config.SchemaMode zy_s=new TalreLio.Zaltario.UPerm.Config.SchemaMode();
			TalreLio.System.Collections.Generic.List<string,TalreLio.System.String> zy_report=new TalreLio.System.Collections.Generic.List<string,TalreLio.System.String>();
			bool _rval;
			TalreLio.System.Boolean zy__rval=new TalreLio.System.Boolean();
			System.IO.MemoryStream zy_memory=new System.IO.MemoryStream();
			System.IO.BinaryWriter zy_writer=new ELNEZA.Marshalling.UBinaryWriter(zy_memory);
			TalreLio.Zaltario.UBase.Symbol zy_pname=new TalreLio.Zaltario.UBase.Symbol();
			zy_pname.Marshall(zy_writer,new Zaltario.UBase.Symbol("UPerm::Config::unset_schema_auth_mode"));
			zy_s.Marshall(zy_writer,ref s);
			TalreLio.Zaltario.UBase.InvocationData zy_invd=new TalreLio.Zaltario.UBase.InvocationData();
			zy_invd.Marshall(zy_writer,ELNEZA.TES.InvocationDataFactory.CreateInvocationData(_zc));
			// Last remote method; it follows the same invoke, null check and report-then-bool read
			// as all the others.
			System.IO.Stream zy_reader_backing_memory=_zc.Invoke(zy_memory,false);
			if (zy_reader_backing_memory==null) throw new Zaltario.UBase.ClientException("Remote invocation of unset_schema_auth_mode failed","UPerm%Config");
			System.IO.BinaryReader zy_reader=new ELNEZA.Marshalling.UBinaryReader(zy_reader_backing_memory);
			zy_report.Unmarshall(zy_reader,out report);
			zy__rval.Unmarshall(zy_reader,out _rval);
			return _rval;
		}
	}
}
