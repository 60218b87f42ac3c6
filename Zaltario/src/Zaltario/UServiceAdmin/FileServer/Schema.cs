/*
 * Gives FileServer clients and servers one object: it owns a dataless or data-holding store,
 * connects as client or server under a service name optionally prefixed by a cell, and issues four
 * remote calls for listing, removing, loading and saving files. Each remote call writes the
 * operation symbol, its arguments and the caller's invocation data into a memory stream, sends it
 * through the client connection and reads the reply. The argument and reply order must stay in
 * step with _Server.Execute, which reads and writes the same fields in the same order. Remote
 * calls need ConnectAsClient first; Dispatch needs ConnectAsServer.
 */
using System;
using System.IO;
using Zaltario.UBase;
using ELNEZA.Marshalling;
using ELNEZA.TES;
using TalreLio.Zaltario.UServiceAdmin;
namespace Zaltario.UServiceAdmin.FileServer {
  public class Schema : IConvertibleSchema, IDisposable {
    internal ELNEZA.TES.Schema _zd;
    internal Client _zc;
    private Persistent _zp;
    private System.Collections.Generic.List<SchemaConverter> _zl;
    private _Server _zs;
    private bool _rxpo;
    private InvocationData _invd;
    /// <summary>
    /// Unlike DeploymentState, this schema defines no tables, so the dataless flag only reaches the
    /// store itself.
    /// </summary>
    public Schema(bool dataless) {
      _zl = new System.Collections.Generic.List<SchemaConverter>();
      _zd = new ELNEZA.TES.Schema(dataless);
      Inheritance.Assert("UServiceAdmin::Service", "UBase::Object");
      Inheritance.Assert("UServiceAdmin::Node", "UBase::Object");
      Inheritance.Globalise();
    }
    public bool ReadTransactionPreconditionOverride {
    	get { return _rxpo; }
    	set { _rxpo = value; }
    }
    /// <summary>
    /// Null when no client connection is held, as on a server-side schema.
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
    /// <summary>
    /// On the server this is overwritten by _Server.Execute before each upcall, so it reflects the
    /// request currently being handled.
    /// </summary>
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
    /// Disposes and clears whichever connections exist; calling again is harmless, and later remote
    /// calls throw ClientException.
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
    /// <summary>
    /// Converters only take effect if added before ConnectAsServer with persistence enabled.
    /// </summary>
    public void AddConverter(SchemaConverter converter) {
    	_zl.Add(converter);
    }
    /// <summary>
    /// Either check is skipped when ReadTransactionPreconditionOverride is true; otherwise a
    /// dataless or unconnected schema throws ClientException.
    /// </summary>
    public ReadTransaction ReadTransaction ()
    {
      if (!ReadTransactionPreconditionOverride && _zd.IsDataless()) {
        throw new ClientException("Attempt to create ReadTransaction on dataless schema", "UServiceAdmin%FileServer");
      }
      if (!ReadTransactionPreconditionOverride && _zs == null && _zc == null) {
        throw new ClientException("Attempt to create ReadTransaction on disconnected schema", "UServiceAdmin%FileServer");
      }
      return new ReadTransaction(new ELNEZA.TES.ReadTransaction(_zd), this);
    }
    /// <summary>
    /// Yields null rather than throwing when the store is dataless.
    /// </summary>
    public WriteTransaction WriteTransaction ()
    {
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
      // A cell_name of "c1" yields "c1%UServiceAdmin%FileServer"; null leaves the unprefixed name.
      string service_name = "UServiceAdmin%FileServer";
      if (cell_name != null) {
      	service_name = cell_name + "%" + service_name;
      }
      // This client connection is what the remote calls and the connected check rely on.
      _zc = new Client(_zd, service_name, true);
      _zc.Sync();
    }
    public void ConnectAsServer (Zaltario.UServiceAdmin.FileServer.Server service_impl, bool persistent, uint schema_major_version, uint schema_minor_version)
    {
      string service_name = "UServiceAdmin%FileServer";
      CreateSchemaContents(service_impl, persistent, service_name, schema_major_version, schema_minor_version);
      _zs = new _Server(this, service_impl, service_name);
    }
    public void ConnectAsServer (Zaltario.UServiceAdmin.FileServer.Server service_impl, bool persistent, uint schema_major_version, uint schema_minor_version, Zaltario.UCell.Cell cell)
    {
      // Prefixes the cell's Id, matching the form a client builds when given that Id as its cell
      // name.
      string service_name = cell.Id.ToString() + "%UServiceAdmin%FileServer";
      CreateSchemaContents(service_impl, persistent, service_name, schema_major_version, schema_minor_version);
    _zs = new _Server(this, service_impl, service_name, cell);
    }
    private void CreateSchemaContents(Zaltario.UServiceAdmin.FileServer.Server service_impl, bool persistent, string service_name, uint schema_major_version, uint schema_minor_version)
    {
      // Converters registered with AddConverter are handed over only here, before Init; later
      // additions never reach persistence.
      if (persistent) {
      	_zp = new Persistent(_zd, 300, schema_major_version, schema_minor_version);
      	foreach (SchemaConverter _zl1 in this._zl) {
      	_zp.AddConverter(_zl1);
      }
      _zp.Init(service_name);
      }
    }
    /// <summary>
    /// Only usable after ConnectAsServer has set _zs.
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
    /// <summary>
    /// Fails fast when no client connection exists; the request holds the symbol, name, version,
    /// arch, filename and invocation data, and the reply holds just the boolean result.
    /// </summary>
    public bool list_file (ServiceName name, Version version, string arch, string filename)
    {
      if (_zc == null) {
        throw new ClientException("Attempt to invoke remote procedure list_file on disconnected client schema", "UServiceAdmin%FileServer");
      }
      // Each default(...) value here serves only as a marshaller for its type, through Marshall
      // and Unmarshall.
      var _zr2 = default(TalreLio.Zaltario.UServiceAdmin.ServiceName);
      var _zr3 = default(TalreLio.Zaltario.UServiceAdmin.Version);
      var _zr4 = default(TalreLio.System.String);
      var _zr5 = default(TalreLio.System.String);
      bool _zret_0646_u;
      var _zret_06 = default(TalreLio.System.Boolean);
      MemoryStream _zostr = new MemoryStream();
      System.IO.BinaryWriter _zw = new UBinaryWriter(_zostr);
      System.IO.BinaryReader _zr;
      var _zo1 = default(TalreLio.Zaltario.UBase.Symbol);
      // The symbol string must equal the one _Server.Execute compares against, or the server
      // returns false for the request.
      _zo1.Marshall(_zw, new Symbol("UServiceAdmin::FileServer::list_file"));
      _zr2.Marshall(_zw, ref name);
      _zr3.Marshall(_zw, ref version);
      _zr4.Marshall(_zw, ref arch);
      _zr5.Marshall(_zw, ref filename);
      var _zo0 = default(TalreLio.Zaltario.UBase.InvocationData);
      // Invocation data is written last, after the arguments, because the server reads it only
      // after unmarshalling all of them.
      _zo0.Marshall(_zw, InvocationDataFactory.CreateInvocationData(_zc));
      // A null reply stream means the invocation failed and becomes a ClientException; the false
      // argument is the notimeout flag.
      var _zistr = _zc.Invoke(_zostr, /*notimeout=*/false);
      if (_zistr == null) {
      	throw new ClientException("Remote invocation of list_file failed", "UServiceAdmin%FileServer");
      }
      else {
      	_zr = new UBinaryReader(_zistr);
      }
      _zret_06.Unmarshall(_zr, out _zret_0646_u);
      return _zret_0646_u;
    }
    /// <summary>
    /// Same request shape as list_file under the remove_file symbol; only the boolean result comes
    /// back.
    /// </summary>
    public bool remove_file (ServiceName name, Version version, string arch, string filename)
    {
      if (_zc == null) {
        throw new ClientException("Attempt to invoke remote procedure remove_file on disconnected client schema", "UServiceAdmin%FileServer");
      }
      var _zr8 = default(TalreLio.Zaltario.UServiceAdmin.ServiceName);
      var _zr9 = default(TalreLio.Zaltario.UServiceAdmin.Version);
      var _zr10 = default(TalreLio.System.String);
      var _zr11 = default(TalreLio.System.String);
      bool _zret_0746_u;
      var _zret_07 = default(TalreLio.System.Boolean);
      MemoryStream _zostr = new MemoryStream();
      System.IO.BinaryWriter _zw = new UBinaryWriter(_zostr);
      System.IO.BinaryReader _zr;
      var _zo3 = default(TalreLio.Zaltario.UBase.Symbol);
      _zo3.Marshall(_zw, new Symbol("UServiceAdmin::FileServer::remove_file"));
      _zr8.Marshall(_zw, ref name);
      _zr9.Marshall(_zw, ref version);
      _zr10.Marshall(_zw, ref arch);
      _zr11.Marshall(_zw, ref filename);
      var _zo2 = default(TalreLio.Zaltario.UBase.InvocationData);
      _zo2.Marshall(_zw, InvocationDataFactory.CreateInvocationData(_zc));
      // As in list_file, a null reply becomes a ClientException rather than a false result, so a
      // false return is the server's answer and not a transport failure.
      var _zistr = _zc.Invoke(_zostr, /*notimeout=*/false);
      if (_zistr == null) {
      	throw new ClientException("Remote invocation of remove_file failed", "UServiceAdmin%FileServer");
      }
      else {
      	_zr = new UBinaryReader(_zistr);
      }
      _zret_07.Unmarshall(_zr, out _zret_0746_u);
      return _zret_0746_u;
    }
    /// <summary>
    /// The request matches list_file; the reply carries the blob first and the boolean second, the
    /// order in which the server marshals them.
    /// </summary>
    public bool load_file (ServiceName name, Version version, string arch, string filename, out Blob blob)
    {
      if (_zc == null) {
        throw new ClientException("Attempt to invoke remote procedure load_file on disconnected client schema", "UServiceAdmin%FileServer");
      }
      var _zr12 = default(TalreLio.Zaltario.UServiceAdmin.ServiceName);
      var _zr13 = default(TalreLio.Zaltario.UServiceAdmin.Version);
      var _zr14 = default(TalreLio.System.String);
      var _zr15 = default(TalreLio.System.String);
      var _zr16_u = default(TalreLio.Zaltario.UBase.Blob);
      bool _zret_0846_u;
      var _zret_08 = default(TalreLio.System.Boolean);
      MemoryStream _zostr = new MemoryStream();
      System.IO.BinaryWriter _zw = new UBinaryWriter(_zostr);
      System.IO.BinaryReader _zr;
      var _zo5 = default(TalreLio.Zaltario.UBase.Symbol);
      // This symbol must match the load_file branch in _Server.Execute.
      _zo5.Marshall(_zw, new Symbol("UServiceAdmin::FileServer::load_file"));
      _zr12.Marshall(_zw, ref name);
      _zr13.Marshall(_zw, ref version);
      _zr14.Marshall(_zw, ref arch);
      _zr15.Marshall(_zw, ref filename);
      var _zo4 = default(TalreLio.Zaltario.UBase.InvocationData);
      _zo4.Marshall(_zw, InvocationDataFactory.CreateInvocationData(_zc));
      var _zistr = _zc.Invoke(_zostr, /*notimeout=*/false);
      if (_zistr == null) {
      	throw new ClientException("Remote invocation of load_file failed", "UServiceAdmin%FileServer");
      }
      else {
      	_zr = new UBinaryReader(_zistr);
      }
      // The blob must be read before the result, mirroring the server writing blob then result;
      // swapping these would misread the stream.
      _zr16_u.Unmarshall(_zr, out blob);
      _zret_08.Unmarshall(_zr, out _zret_0846_u);
      return _zret_0846_u;
    }
    /// <summary>
    /// The blob is sent after filename and before the invocation data, the same position the server
    /// reads it from.
    /// </summary>
    public bool save_file (ServiceName name, Version version, string arch, string filename, Blob blob)
    {
      if (_zc == null) {
        throw new ClientException("Attempt to invoke remote procedure save_file on disconnected client schema", "UServiceAdmin%FileServer");
      }
      var _zr17 = default(TalreLio.Zaltario.UServiceAdmin.ServiceName);
      var _zr18 = default(TalreLio.Zaltario.UServiceAdmin.Version);
      var _zr19 = default(TalreLio.System.String);
      var _zr20 = default(TalreLio.System.String);
      var _zr21 = default(TalreLio.Zaltario.UBase.Blob);
      bool _zret_0946_u;
      var _zret_09 = default(TalreLio.System.Boolean);
      MemoryStream _zostr = new MemoryStream();
      System.IO.BinaryWriter _zw = new UBinaryWriter(_zostr);
      System.IO.BinaryReader _zr;
      var _zo7 = default(TalreLio.Zaltario.UBase.Symbol);
      _zo7.Marshall(_zw, new Symbol("UServiceAdmin::FileServer::save_file"));
      _zr17.Marshall(_zw, ref name);
      _zr18.Marshall(_zw, ref version);
      _zr19.Marshall(_zw, ref arch);
      _zr20.Marshall(_zw, ref filename);
      _zr21.Marshall(_zw, ref blob);
      var _zo6 = default(TalreLio.Zaltario.UBase.InvocationData);
      _zo6.Marshall(_zw, InvocationDataFactory.CreateInvocationData(_zc));
      var _zistr = _zc.Invoke(_zostr, /*notimeout=*/false);
      if (_zistr == null) {
      	throw new ClientException("Remote invocation of save_file failed", "UServiceAdmin%FileServer");
      }
      else {
      	_zr = new UBinaryReader(_zistr);
      }
      // Only the boolean result is returned; the blob is not echoed back.
      _zret_09.Unmarshall(_zr, out _zret_0946_u);
      return _zret_0946_u;
    }
  }
}
