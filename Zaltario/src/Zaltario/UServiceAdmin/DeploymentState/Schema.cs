/*
 * Sets up and owns the DeploymentState store: one table of LastDesiredState rows and, when the
 * schema holds data, an index on service and cell. The schema is then attached either as a client,
 * which syncs from the named service, or as a server, which optionally sets up persistence and
 * answers requests through _Server. Read and write transactions are created against the same
 * underlying store. Disconnect or Dispose tears down whichever connection exists. Converters must
 * be added before ConnectAsServer to reach persistence.
 */
using System;
using Zaltario.UBase;
using ELNEZA.Marshalling;
using ELNEZA.TES;
using TalreLio.Zaltario.UServiceAdmin.DeploymentState;
using TalreLio.Zaltario.UServiceAdmin;
using Zaltario.UServiceAdmin.FileServer;
namespace Zaltario.UServiceAdmin.DeploymentState {
  public class Schema : IConvertibleSchema, IDisposable {
    internal ELNEZA.TES.Schema _zd;
    internal Client _zc;
    private Persistent _zp;
    private System.Collections.Generic.List<SchemaConverter> _zl;
    private _Server _zs;
    private bool _rxpo;
    private InvocationData _invd;
    internal ELNEZA.TES.Table<LastDesiredState.RowType> _table_LastDesiredState;
    internal ELNEZA.TES.Index<LastDesiredState.RowType, LastDesiredState.___lop_key_service_cell_> _index_table_LastDesiredState_service_cell_;
    /// <summary>
    /// A dataless schema gets the table but no service/cell index; the index key is built from each
    /// row's service_ and cell_ fields.
    /// </summary>
    public Schema(bool dataless) {
      _zl = new System.Collections.Generic.List<SchemaConverter>();
      _zd = new ELNEZA.TES.Schema(dataless);
      Inheritance.Assert("UServiceAdmin::Service", "UBase::Object");
      Inheritance.Assert("UServiceAdmin::Node", "UBase::Object");
      Inheritance.Globalise();
    	_table_LastDesiredState = new ELNEZA.TES.Table<LastDesiredState.RowType>(_zd, default(TalreLio.Zaltario.UServiceAdmin.DeploymentState.LastDesiredState.RowType), default(DictionaryMarshaller<ulong, TalreLio.System.UInt64, LastDesiredState.RowType, TalreLio.Zaltario.UServiceAdmin.DeploymentState.LastDesiredState.RowType>));
      if (!dataless) {
    		this._index_table_LastDesiredState_service_cell_ = new ELNEZA.TES.Index<LastDesiredState.RowType, LastDesiredState.___lop_key_service_cell_>(_table_LastDesiredState, new Projection<LastDesiredState.RowType, LastDesiredState.___lop_key_service_cell_>((LastDesiredState.RowType _x) => {
        	return new LastDesiredState.___lop_key_service_cell_(_x.service_, _x.cell_, 2);
    }), new LastDesiredState.___lop_cmp_service_cell_());
    	}
    }
    public bool ReadTransactionPreconditionOverride {
    	get { return _rxpo; }
    	set { _rxpo = value; }
    }
    /// <summary>
    /// Null when the schema has no client connection, including when it was connected as a server.
    /// </summary>
    public ZeroedBinaryString AuthenticatedUser {
    	get {
    		if (_zc == null) {
    			return null;
    		}
        	else {
    			return _zc.GetAuthenticatedUser();
    		}
    	}
    }
    public InvocationData InvocationData {
    	get { return _invd; }
    	set { _invd = value; }
    }
    public void Dispose () {
      DisposeManaged();
      GC.SuppressFinalize(this);
    }
    protected virtual void DisposeManaged() {
      Disconnect();
    }
    /// <summary>
    /// Each connection is disposed only if present and is then cleared, so a repeated call does
    /// nothing more; afterwards ReadTransaction throws unless the override is set.
    /// </summary>
    public void Disconnect () {
      if (_zc != null) {
      	_zc.Dispose();
      }
      _zc = null;
      if (_zs != null) {
      	_zs.Dispose();
      }
      _zs = null;
    }
    public SchemaConversionHook GetHook ()
    {
      SchemaConversionHook retval = new SchemaConversionHook();
      retval.Hook(_zd);
    	return retval;
    }
    public void AddConverter(SchemaConverter converter) {
    	_zl.Add(converter);
    }
    public ReadTransaction ReadTransaction ()
    {
      // Setting ReadTransactionPreconditionOverride skips both checks, so a read transaction can
      // be opened on a dataless or unconnected schema.
      if (!ReadTransactionPreconditionOverride && _zd.IsDataless()) {
        throw new ClientException("Attempt to create ReadTransaction on dataless schema", "UServiceAdmin%DeploymentState");
      }
      if (!ReadTransactionPreconditionOverride && _zs == null && _zc == null) {
        throw new ClientException("Attempt to create ReadTransaction on disconnected schema", "UServiceAdmin%DeploymentState");
      }
      return new ReadTransaction(new ELNEZA.TES.ReadTransaction(_zd), this);
    }
    public WriteTransaction WriteTransaction ()
    {
      // Returns null on a dataless schema instead of throwing, so callers must check the result
      // before use.
      WriteTransaction retval = null;
      if (!_zd.IsDataless()) {
      	retval = new WriteTransaction(new ELNEZA.TES.WriteTransaction(_zd), this);
      }
    	return retval;
    }
    public void ConnectAsClient ()
    {
      ConnectAsClient(null);
    }
    public void ConnectAsClient (string cell_name)
    {
      // With a cell name the service name gains a prefix: cell_name "c1" gives
      // "c1%UServiceAdmin%DeploymentState", while null keeps the bare name.
      string service_name = "UServiceAdmin%DeploymentState";
      if (cell_name != null) {
      	service_name = cell_name + "%" + service_name;
      }
      _zc = new Client(_zd, service_name, true);
      _zc.Sync();
    }
    public void ConnectAsServer (Zaltario.UServiceAdmin.DeploymentState.Server service_impl, bool persistent, uint schema_major_version, uint schema_minor_version)
    {
      string service_name = "UServiceAdmin%DeploymentState";
      CreateSchemaContents(service_impl, persistent, service_name, schema_major_version, schema_minor_version);
      _zs = new _Server(this, service_impl, service_name);
    }
    public void ConnectAsServer (Zaltario.UServiceAdmin.DeploymentState.Server service_impl, bool persistent, uint schema_major_version, uint schema_minor_version, Zaltario.UCell.Cell cell)
    {
      // Uses the cell's Id as the prefix, giving the same "<id>%UServiceAdmin%DeploymentState"
      // form that a client builds from a cell name.
      string service_name = cell.Id.ToString() + "%UServiceAdmin%DeploymentState";
      CreateSchemaContents(service_impl, persistent, service_name, schema_major_version, schema_minor_version);
    _zs = new _Server(this, service_impl, service_name, cell);
    }
    private void CreateSchemaContents(Zaltario.UServiceAdmin.DeploymentState.Server service_impl, bool persistent, string service_name, uint schema_major_version, uint schema_minor_version)
    {
      // Converters are copied into the persistence layer here, before Init, so any added with
      // AddConverter after ConnectAsServer are not passed on.
      if (persistent) {
      	_zp = new Persistent(_zd, 300, schema_major_version, schema_minor_version);
      	foreach (SchemaConverter _zl1 in this._zl) {
      	_zp.AddConverter(_zl1);
      }
      _zp.Init(service_name);
      }
    	// Constructed on every server connection, persistent or not, over the service/cell index
    	// made in the constructor.
    	new IsKey<LastDesiredState.RowType, LastDesiredState.___lop_key_service_cell_>(_index_table_LastDesiredState_service_cell_);
    }
    /// <summary>
    /// Requires a prior ConnectAsServer, which is what sets _zs.
    /// </summary>
    public void Dispatch (int timeout)
    {
      _zs.Serve(timeout);
    }
    public void AddCommitHandler (CommitEventHandler handler)
    {
    	_zd.AddUserCommitHandler(handler);
    }
    public void AddEstablishHandler (EstablishEventHandler handler)
    {
    	_zd.AddUserEstablishHandler(handler);
    }
    public void AddInvalidHandler (InvalidEventHandler handler)
    {
    	_zd.AddUserInvalidHandler(handler);
    }
  }
}
