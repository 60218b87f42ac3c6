/*
 * Provides a typed client and server binding for the USpatial MonitorRequests service, built over
 * ELNEZA.TES. A Schema owns two tables, Relations and ExternalRolePrefix, plus their lookup
 * indexes. It connects either as a client, which syncs the data and sends four remote procedures,
 * or as a server, which may load persistent data and hands each incoming request to a user Server
 * through _Server.Execute. On both sides the wire order is the same: an operation symbol, then the
 * arguments, then invocation data, and a single bool comes back. ReadTransaction and
 * WriteTransaction wrap the underlying transactions on the schema's data.
 */
namespace Zaltario.USpatial.MonitorRequests
{
  using System;
  using System.IO;
  using System.Net;
  using System.Collections.Generic;
  using Zaltario.UBase;
  using ELNEZA.Marshalling;
  using ELNEZA.TES;
  using _b_Marshall = TalreLio.System.Boolean;
  using _s_Marshall = TalreLio.System.String;
  using _u64_Marshall = TalreLio.System.UInt64;
  using _sym_Marshall = TalreLio.Zaltario.UBase.Symbol;
  using _invd_Marshall = TalreLio.Zaltario.UBase.InvocationData;
  using _Relations_Marshall = TalreLio.Zaltario.USpatial.MonitorRequests.Relations.RowType;
  using _ExternalRolePrefix_Marshall = TalreLio.Zaltario.USpatial.MonitorRequests.ExternalRolePrefix.RowType;

  /// <summary>
  /// Server-side dispatcher that decodes one incoming request, calls the matching method on the
  /// user's Server and writes back its bool result.
  /// </summary>
  internal class _Server
    : ELNEZA.TES.Server
  {
    /// <summary>
    /// Shared with every request; Execute writes each request's invocation data into it before the
    /// upcall.
    /// </summary>
    private Schema _schema;
    private Server _server;

    /// <summary>
    /// The multicast endpoint comes from the service name through MulticastAssignment, so a client
    /// using the same name reaches this server.
    /// </summary>
    internal _Server(Schema _zd, Server _zs, string service_name): base(_zd._zd, (IPEndPoint)ELNEZA.TES.MulticastAssignment.AssignMcast(service_name), service_name, "USpatial", "MonitorRequests", 0, true)
    {
      this._schema = _zd;
      this._server = _zs;
    }

    /// <summary>
    /// Same as the other constructor, but the cell is also passed to the base server, and the
    /// caller supplies a cell-prefixed service name.
    /// </summary>
    internal _Server(Schema _zd, Server _zs, string service_name, Zaltario.UCell.Cell cell): base(_zd._zd, (IPEndPoint)ELNEZA.TES.MulticastAssignment.AssignMcast(service_name), cell, service_name, "USpatial", "MonitorRequests", 0, true)
    {
      this._schema = _zd;
      this._server = _zs;
    }

    /// <summary>
    /// Picks the branch by exact string match on the operation name. Each branch must read its
    /// arguments in the order the client stubs in Schema wrote them, or the stream goes out of
    /// step. Returns true once a response is written and false for any name not listed.
    /// </summary>
    public override bool Execute(Symbol _op, UBinaryReader _source, UBinaryWriter _sink)
    {
      if (_op.ToString() == "USpatial::MonitorRequests::monitor")
      {
        Symbol _f_0__c;
        _sym_Marshall _m_0__c = default;
        _m_0__c.Unmarshall(_source, out _f_0__c);
        Symbol _f_1__c;
        _sym_Marshall _m_1__c = default;
        _m_1__c.Unmarshall(_source, out _f_1__c);
        Symbol _f_2__c;
        _sym_Marshall _m_2__c = default;
        _m_2__c.Unmarshall(_source, out _f_2__c);
        bool _resp_res;
        _b_Marshall _m_resp = default;
        InvocationData _f__u_invd;
        _invd_Marshall _m__u_invd = default;
        _m__u_invd.Unmarshall(_source, out _f__u_invd);
        // The decoded invocation data is stamped with the operation. It is then stored on the
        // shared schema so the implementation can read it through Schema.InvocationData; nothing
        // clears it after the call.
        _f__u_invd.Operation = _op;
        _schema.InvocationData = _f__u_invd;
        try
        {
          _resp_res = _server.monitor(_schema, _f_0__c, _f_1__c, _f_2__c);
        }
        catch (Exception _x)
        {
          // Any exception from the implementation is wrapped in UpcallException. The response
          // below is then never written.
          throw new UpcallException("Server upcall of monitor failed", _x);
        }

        _m_resp.Marshall(_sink, ref _resp_res);
        return true;
      }
      if (_op.ToString() == "USpatial::MonitorRequests::remove_monitor")
      {
        Symbol _f_0__c;
        _sym_Marshall _m_0__c = default;
        _m_0__c.Unmarshall(_source, out _f_0__c);
        Symbol _f_1__c;
        _sym_Marshall _m_1__c = default;
        _m_1__c.Unmarshall(_source, out _f_1__c);
        Symbol _f_2__c;
        _sym_Marshall _m_2__c = default;
        _m_2__c.Unmarshall(_source, out _f_2__c);
        bool _resp_res;
        _b_Marshall _m_resp = default;
        InvocationData _f__u_invd;
        _invd_Marshall _m__u_invd = default;
        _m__u_invd.Unmarshall(_source, out _f__u_invd);
        _f__u_invd.Operation = _op;
        _schema.InvocationData = _f__u_invd;
        try
        {
          _resp_res = _server.remove_monitor(_schema, _f_0__c, _f_1__c, _f_2__c);
        }
        catch (Exception _x)
        {
          throw new UpcallException("Server upcall of remove_monitor failed", _x);
        }

        _m_resp.Marshall(_sink, ref _resp_res);
        return true;
      }
      // The prefix branches carry one string argument instead of three symbols, followed by
      // invocation data as before.
      if (_op.ToString() == "USpatial::MonitorRequests::assert_external_role_prefix")
      {
        string _f_0__prefix;
        _s_Marshall _m_0__prefix = default;
        _m_0__prefix.Unmarshall(_source, out _f_0__prefix);
        bool _resp_res;
        _b_Marshall _m_resp = default;
        InvocationData _f__u_invd;
        _invd_Marshall _m__u_invd = default;
        _m__u_invd.Unmarshall(_source, out _f__u_invd);
        _f__u_invd.Operation = _op;
        _schema.InvocationData = _f__u_invd;
        try
        {
          _resp_res = _server.assert_external_role_prefix(_schema, _f_0__prefix);
        }
        catch (Exception _x)
        {
          throw new UpcallException("Server upcall of assert_external_role_prefix failed", _x);
        }

        _m_resp.Marshall(_sink, ref _resp_res);
        return true;
      }
      if (_op.ToString() == "USpatial::MonitorRequests::retract_external_role_prefix")
      {
        string _f_0__prefix;
        _s_Marshall _m_0__prefix = default;
        _m_0__prefix.Unmarshall(_source, out _f_0__prefix);
        bool _resp_res;
        _b_Marshall _m_resp = default;
        InvocationData _f__u_invd;
        _invd_Marshall _m__u_invd = default;
        _m__u_invd.Unmarshall(_source, out _f__u_invd);
        _f__u_invd.Operation = _op;
        _schema.InvocationData = _f__u_invd;
        try
        {
          _resp_res = _server.retract_external_role_prefix(_schema, _f_0__prefix);
        }
        catch (Exception _x)
        {
          throw new UpcallException("Server upcall of retract_external_role_prefix failed", _x);
        }

        _m_resp.Marshall(_sink, ref _resp_res);
        return true;
      }
      // Unknown operation: nothing is read from the source and nothing is written to the sink.
      return false;
    }
  }

  /// <summary>
  /// Entry point for users of the service: holds the table data and at most one client link and one
  /// server link.
  /// </summary>
  public class Schema
    : IConvertibleSchema, IDisposable
  {
    /// <summary>
    /// Underlying schema that holds the tables; _Server and the transactions reach it through this
    /// field.
    /// </summary>
    internal ELNEZA.TES.Schema _zd;
    /// <summary>
    /// Non-null only after ConnectAsClient; the remote procedure stubs and AuthenticatedUser depend
    /// on it.
    /// </summary>
    internal ELNEZA.TES.Client _zc;
    private ELNEZA.TES.Persistent _zp;
    /// <summary>
    /// Converters collected by AddConverter; they are handed on only when a persistent server is
    /// created.
    /// </summary>
    private List<SchemaConverter> _zl;
    private _Server _zs;
    /// <summary>
    /// When set, ReadTransaction skips both its dataless and disconnected checks.
    /// </summary>
    private bool _rxpo;
    private InvocationData _invd;
    /// <summary>
    /// Table and index fields; the index fields stay null when the schema is dataless.
    /// </summary>
    internal ELNEZA.TES.Table<Relations.RowType> _table_Relations;
    internal ELNEZA.TES.Index<Relations.RowType, Relations.___lop_key_key_> _index_table_Relations_key_;
    internal ELNEZA.TES.Index<Relations.RowType, Relations.___lop_key_contained_> _index_table_Relations_contained_;
    internal ELNEZA.TES.Index<Relations.RowType, Relations.___lop_key_application_> _index_table_Relations_application_;
    internal ELNEZA.TES.Table<ExternalRolePrefix.RowType> _table_ExternalRolePrefix;
    internal ELNEZA.TES.Index<ExternalRolePrefix.RowType, ExternalRolePrefix.___lop_key_prefix_> _index_table_ExternalRolePrefix_prefix_;
    /// <summary>
    /// A dataless schema still creates both tables but builds none of the indexes. The inheritance
    /// assertions are made and globalised before any table is created.
    /// </summary>
    public Schema(bool dataless)
    {
      _zl = new List<SchemaConverter>();
      _zd = new ELNEZA.TES.Schema(dataless);
      Inheritance.Assert("USpatial::Cell", "UBase::Object");
      Inheritance.Assert("USpatial::Cell", "UCell::Cell");
      Inheritance.Globalise();
      // Rows are marshalled as a dictionary keyed by ulong.
      _table_Relations = new ELNEZA.TES.Table<Relations.RowType>(_zd, default(_Relations_Marshall), default(DictionaryMarshaller<ulong, _u64_Marshall, Relations.RowType, _Relations_Marshall>));
      if (!dataless)
        _index_table_Relations_key_ = new ELNEZA.TES.Index<Relations.RowType, Relations.___lop_key_key_>(_table_Relations, delegate (Relations.RowType _x)
        {
          // Composite key over container, contained and application; CreateSchemaContents makes
          // this index a key for Relations.
          return new Relations.___lop_key_key_(_x.container_, _x.contained_, _x.application_, (ushort)2);
        }, default(Relations.___lop_cmp_key_));
      if (!dataless)
        _index_table_Relations_contained_ = new ELNEZA.TES.Index<Relations.RowType, Relations.___lop_key_contained_>(_table_Relations, delegate (Relations.RowType _x)
        {
          // Secondary lookup by the contained symbol alone.
          return new Relations.___lop_key_contained_(_x.contained_, (ushort)2);
        }, default(Relations.___lop_cmp_contained_));
      if (!dataless)
        _index_table_Relations_application_ = new ELNEZA.TES.Index<Relations.RowType, Relations.___lop_key_application_>(_table_Relations, delegate (Relations.RowType _x)
        {
          return new Relations.___lop_key_application_(_x.application_, (ushort)2);
        }, default(Relations.___lop_cmp_application_));
      _table_ExternalRolePrefix = new ELNEZA.TES.Table<ExternalRolePrefix.RowType>(_zd, default(_ExternalRolePrefix_Marshall), default(DictionaryMarshaller<ulong, _u64_Marshall, ExternalRolePrefix.RowType, _ExternalRolePrefix_Marshall>));
      if (!dataless)
        _index_table_ExternalRolePrefix_prefix_ = new ELNEZA.TES.Index<ExternalRolePrefix.RowType, ExternalRolePrefix.___lop_key_prefix_>(_table_ExternalRolePrefix, delegate (ExternalRolePrefix.RowType _x)
        {
          return new ExternalRolePrefix.___lop_key_prefix_(_x.prefix_, (ushort)2);
        }, default(ExternalRolePrefix.___lop_cmp_prefix_));
    }
    /// <summary>
    /// Lets a caller open read transactions even on a dataless or disconnected schema.
    /// </summary>
    public bool ReadTransactionPreconditionOverride
    {
      get { return _rxpo; }
      set { _rxpo = value; }
    }
    public ZeroedBinaryString AuthenticatedUser
    {
      // Null whenever no client connection exists, including on a server-only schema.
      get { return _zc == null ? null : _zc.GetAuthenticatedUser(); }
    }
    public InvocationData InvocationData
    {
      get { return _invd; }
      set { _invd = value; }
    }
    /// <summary>
    /// Finalization is suppressed even though the class declares no finalizer.
    /// </summary>
    public void Dispose()
    {
      DisposeManaged();
      GC.SuppressFinalize(this);
    }
    protected virtual void DisposeManaged()
    {
      Disconnect();
    }
    /// <summary>
    /// Can be called more than once, because each link is nulled after disposal. Afterwards
    /// ReadTransaction fails its connection check unless the override is set.
    /// </summary>
    public void Disconnect()
    {
      if (_zc != null)
        _zc.Dispose();
      _zc = null;
      if (_zs != null)
        _zs.Dispose();
      _zs = null;
    }
    /// <summary>
    /// Returns a new hook attached to the underlying schema on each call.
    /// </summary>
    public SchemaConversionHook GetHook()
    {
      SchemaConversionHook _d = new SchemaConversionHook();
      _d.Hook(this._zd);
      return _d;
    }
    /// <summary>
    /// Must be called before ConnectAsServer with persistent set to true, since the converters are
    /// copied to the persistent store only at that point.
    /// </summary>
    public void AddConverter(SchemaConverter converter)
    {
      _zl.Add(converter);
    }
    /// <summary>
    /// Throws ClientException if the schema is dataless or has neither a client nor a server link,
    /// unless ReadTransactionPreconditionOverride is set.
    /// </summary>
    public ReadTransaction ReadTransaction()
    {
      if (!ReadTransactionPreconditionOverride && _zd.IsDataless())
        throw new ClientException("Attempt to create ReadTransaction on dataless schema", "USpatial%MonitorRequests");
      if (!ReadTransactionPreconditionOverride && _zs == null && _zc == null)
        throw new ClientException("Attempt to create ReadTransaction on disconnected schema", "USpatial%MonitorRequests");
      return new ReadTransaction(new ELNEZA.TES.ReadTransaction(_zd), this);
    }
    /// <summary>
    /// Returns null for a dataless schema instead of throwing. Unlike ReadTransaction, it does not
    /// check for a connection.
    /// </summary>
    public WriteTransaction WriteTransaction()
    {
      WriteTransaction _xact = null;
      if (!_zd.IsDataless())
        _xact = new WriteTransaction(new ELNEZA.TES.WriteTransaction(_zd), this);
      return _xact;
    }
    public void ConnectAsClient()
    {
      ConnectAsClient(null);
    }
    /// <summary>
    /// The cell name becomes a prefix: for cell_name "c1" the service name is
    /// "c1%USpatial%MonitorRequests". Sync is called right after the client is created, before this
    /// method returns.
    /// </summary>
    public void ConnectAsClient(string cell_name)
    {
      string _3_service_name = "USpatial%MonitorRequests";
      if (cell_name != null)
        _3_service_name = cell_name + "%" + _3_service_name;
      _zc = new ELNEZA.TES.Client(_zd, _3_service_name, true);
      _zc.Sync();
    }
    /// <summary>
    /// Schema contents, including persistent loading, are set up before the _Server is created.
    /// </summary>
    public void ConnectAsServer(Server service_impl, bool persistent, uint schema_major_version, uint schema_minor_version)
    {
      string _3_service_name = "USpatial%MonitorRequests";
      CreateSchemaContents(service_impl, persistent, _3_service_name, schema_major_version, schema_minor_version);
      _zs = new _Server(this, service_impl, _3_service_name);
    }
    public void ConnectAsServer(Server service_impl, bool persistent, uint schema_major_version, uint schema_minor_version, Zaltario.UCell.Cell cell)
    {
      // Prefixes the cell id, giving the same form as a client that passes that id string as
      // cell_name.
      string _3_service_name = cell.Id.ToString() + "%USpatial%MonitorRequests";
      CreateSchemaContents(service_impl, persistent, _3_service_name, schema_major_version, schema_minor_version);
      _zs = new _Server(this, service_impl, _3_service_name, cell);
    }
    /// <summary>
    /// With persistent set, the store is created, given every converter added so far, and only then
    /// initialised under the service name. The IsKey calls run in both cases.
    /// </summary>
    private void CreateSchemaContents(Server service_impl, bool persistent, string service_name, uint schema_major_version, uint schema_minor_version)
    {
      if (persistent)
      {
        // The numeric argument is handed straight to ELNEZA.TES.Persistent. The major and minor
        // versions, together with any converters added beforehand, govern how stored data from
        // another schema version is loaded.
        _zp = new ELNEZA.TES.Persistent(_zd, 300, schema_major_version, schema_minor_version);
        foreach (SchemaConverter _converter in _zl)
          _zp.AddConverter(_converter);
        _zp.Init(service_name);
      }
      // The IsKey objects are not kept; they are built only for their effect on the given indexes.
      new IsKey<Relations.RowType, Relations.___lop_key_key_>(_index_table_Relations_key_);
      new IsKey<ExternalRolePrefix.RowType, ExternalRolePrefix.___lop_key_prefix_>(_index_table_ExternalRolePrefix_prefix_);
    }
    /// <summary>
    /// Requires a prior ConnectAsServer, since _zs is null until then. The timeout is passed to
    /// Serve as is.
    /// </summary>
    public void Dispatch(int timeout)
    {
      _zs.Serve(timeout);
    }
    /// <summary>
    /// Handler registration goes to the underlying schema, so it works whether this schema is used
    /// as a client or a server.
    /// </summary>
    public void AddCommitHandler(CommitEventHandler handler)
    {
      _zd.AddUserCommitHandler(handler);
    }
    public void AddEstablishHandler(EstablishEventHandler handler)
    {
      _zd.AddUserEstablishHandler(handler);
    }
    public void AddInvalidHandler(InvalidEventHandler handler)
    {
      _zd.AddUserInvalidHandler(handler);
    }
    /// <summary>
    /// Client stub: writes the operation symbol, the three symbols and fresh invocation data into a
    /// memory buffer, then sends it. A null reply stream becomes a ClientException; otherwise one
    /// bool is read and returned.
    /// </summary>
    public bool monitor(Symbol container, Symbol contained, Symbol application)
    {
      if (_zc == null)
        throw new ClientException("Attempt to invoke remote procedure monitor on disconnected client schema", "USpatial%MonitorRequests");
      _sym_Marshall _4_container_m = default;
      _sym_Marshall _4_contained_m = default;
      _sym_Marshall _4_application_m = default;
      bool _resp_res;
      _b_Marshall _3_resp_m = default;
      MemoryStream _f_input = new MemoryStream();
      BinaryWriter sink = new UBinaryWriter(_f_input);
      _sym_Marshall _3_fop_m = default;
      // The operation name must equal the string that _Server.Execute compares against.
      _3_fop_m.Marshall(sink, new Symbol("USpatial::MonitorRequests::monitor"));
      _4_container_m.Marshall(sink, ref container);
      _4_contained_m.Marshall(sink, ref contained);
      _4_application_m.Marshall(sink, ref application);
      _invd_Marshall _m__u_invd = default;
      // Invocation data is built from the client connection for each call and is written last,
      // matching the server's read order.
      _m__u_invd.Marshall(sink, InvocationDataFactory.CreateInvocationData(_zc));
      Stream output = _zc.Invoke(_f_input, false);
      if (output == null)
        throw new ClientException("Remote invocation of monitor failed", "USpatial%MonitorRequests");
      BinaryReader source = new UBinaryReader(output);
      _3_resp_m.Unmarshall(source, out _resp_res);
      return _resp_res;
    }
    /// <summary>
    /// Same wire layout as monitor; only the operation name differs.
    /// </summary>
    public bool remove_monitor(Symbol container, Symbol contained, Symbol application)
    {
      if (_zc == null)
        throw new ClientException("Attempt to invoke remote procedure remove_monitor on disconnected client schema", "USpatial%MonitorRequests");
      _sym_Marshall _4_container_m = default;
      _sym_Marshall _4_contained_m = default;
      _sym_Marshall _4_application_m = default;
      bool _resp_res;
      _b_Marshall _3_resp_m = default;
      MemoryStream _f_input = new MemoryStream();
      BinaryWriter sink = new UBinaryWriter(_f_input);
      _sym_Marshall _3_fop_m = default;
      _3_fop_m.Marshall(sink, new Symbol("USpatial::MonitorRequests::remove_monitor"));
      _4_container_m.Marshall(sink, ref container);
      _4_contained_m.Marshall(sink, ref contained);
      _4_application_m.Marshall(sink, ref application);
      _invd_Marshall _m__u_invd = default;
      _m__u_invd.Marshall(sink, InvocationDataFactory.CreateInvocationData(_zc));
      Stream output = _zc.Invoke(_f_input, false);
      if (output == null)
        throw new ClientException("Remote invocation of remove_monitor failed", "USpatial%MonitorRequests");
      BinaryReader source = new UBinaryReader(output);
      _3_resp_m.Unmarshall(source, out _resp_res);
      return _resp_res;
    }
    /// <summary>
    /// Sends the operation symbol, one marshalled string and invocation data, then reads back one
    /// bool.
    /// </summary>
    public bool assert_external_role_prefix(string prefix)
    {
      if (_zc == null)
        throw new ClientException("Attempt to invoke remote procedure assert_external_role_prefix on disconnected client schema", "USpatial%MonitorRequests");
      _s_Marshall _f_prefix_m = default;
      bool _resp_res;
      _b_Marshall _3_resp_m = default;
      MemoryStream _f_input = new MemoryStream();
      BinaryWriter sink = new UBinaryWriter(_f_input);
      _sym_Marshall _3_fop_m = default;
      _3_fop_m.Marshall(sink, new Symbol("USpatial::MonitorRequests::assert_external_role_prefix"));
      _f_prefix_m.Marshall(sink, ref prefix);
      _invd_Marshall _m__u_invd = default;
      _m__u_invd.Marshall(sink, InvocationDataFactory.CreateInvocationData(_zc));
      Stream output = _zc.Invoke(_f_input, false);
      if (output == null)
        throw new ClientException("Remote invocation of assert_external_role_prefix failed", "USpatial%MonitorRequests");
      BinaryReader source = new UBinaryReader(output);
      _3_resp_m.Unmarshall(source, out _resp_res);
      return _resp_res;
    }
    /// <summary>
    /// Mirror of assert_external_role_prefix under its own operation name.
    /// </summary>
    public bool retract_external_role_prefix(string prefix)
    {
      if (_zc == null)
        throw new ClientException("Attempt to invoke remote procedure retract_external_role_prefix on disconnected client schema", "USpatial%MonitorRequests");
      _s_Marshall _f_prefix_m = default;
      bool _resp_res;
      _b_Marshall _3_resp_m = default;
      MemoryStream _f_input = new MemoryStream();
      BinaryWriter sink = new UBinaryWriter(_f_input);
      _sym_Marshall _3_fop_m = default;
      _3_fop_m.Marshall(sink, new Symbol("USpatial::MonitorRequests::retract_external_role_prefix"));
      _f_prefix_m.Marshall(sink, ref prefix);
      _invd_Marshall _m__u_invd = default;
      _m__u_invd.Marshall(sink, InvocationDataFactory.CreateInvocationData(_zc));
      Stream output = _zc.Invoke(_f_input, false);
      if (output == null)
        throw new ClientException("Remote invocation of retract_external_role_prefix failed", "USpatial%MonitorRequests");
      BinaryReader source = new UBinaryReader(output);
      _3_resp_m.Unmarshall(source, out _resp_res);
      return _resp_res;
    }
  }

  /// <summary>
  /// Pairs an underlying read transaction with the schema that opened it; disposing it disposes the
  /// underlying transaction.
  /// </summary>
  public class ReadTransaction
    : IDisposable
  {
    internal Schema _zd;
    internal ELNEZA.TES.ReadTransaction read_xact;
    internal ReadTransaction(ELNEZA.TES.ReadTransaction read_xact, Schema _zd)
    {
      this.read_xact = read_xact;
      this._zd = _zd;
    }

    public virtual void Dispose()
    {
      read_xact.Dispose();
    }
  }

  public class WriteTransaction
    : ReadTransaction
  {
    internal ELNEZA.TES.WriteTransaction write_xact;
    /// <summary>
    /// Passes null as the base read transaction, so read_xact is null on write transactions.
    /// Dispose is overridden for this reason.
    /// </summary>
    internal WriteTransaction(ELNEZA.TES.WriteTransaction write_xact, Schema _zd): base(null, _zd)
    {
      this.write_xact = write_xact;
    }

    /// <summary>
    /// Disposes only the write transaction, since the base read transaction is null here.
    /// </summary>
    public override void Dispose()
    {
      write_xact.Dispose();
    }
    /// <summary>
    /// Commit and Rollback delegate directly to the underlying write transaction.
    /// </summary>
    public void Commit()
    {
      write_xact.Commit();
    }
    public void Rollback()
    {
      write_xact.Rollback();
    }
  }
}
