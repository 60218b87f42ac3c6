/*
 * Wraps the UCell Extent schema. Schema owns a single CellHasExtent table of cell and extent rows,
 * indexed by cell. It can connect as a client, which offers the remote calls set_cell_extent and
 * remove_cell_extent, or as a server, with optional persistence and request dispatch.
 * ReadTransaction and WriteTransaction wrap the underlying transactions and carry their owning
 * Schema. The static CellHasExtent helpers use that Schema to route inserts, updates, deletes and
 * cursor queries to the table and index. A Schema must have data to hand out transactions. Its
 * read transactions also need a connection unless ReadTransactionPreconditionOverride is set.
 */
using System;
using ELNEZA.TES;
using SchemaConversionHook = Zaltario.UBase.SchemaConversionHook;
using SchemaConverter = Zaltario.UBase.SchemaConverter;
using System.Collections.Generic;
using ZeroedBinaryString = Zaltario.UBase.ZeroedBinaryString;
namespace Zaltario.UCell
{
namespace Extent
{
public class Schema : Zaltario.UBase.IConvertibleSchema, System.IDisposable
{
  internal ELNEZA.TES.Schema  _zd;
  internal ELNEZA.TES.Client  _zc;
  ELNEZA.TES.Persistent  _zp;
  /// <summary>
  /// Converters collected by AddConverter are only handed on when ConnectAsServer runs with
  /// persistent true, so they must be added before connecting.
  /// </summary>
  List<SchemaConverter> _zl;
  _Server  _zs;
  /// <summary>
  /// Every construction asserts that UCell::Cell inherits from UBase::Object and globalises the
  /// inheritance data. The table is always created, but the cell index only when dataless is false.
  /// Code that touches the index, such as ConnectAsServer or the cell_ cursors, therefore needs a
  /// schema with data.
  /// </summary>
  public Schema (bool dataless) {
     _zl = new List<SchemaConverter>();
    _zd = new ELNEZA.TES.Schema(dataless);
    Zaltario.UBase.Inheritance.Assert("UCell::Cell","UBase::Object");
    Zaltario.UBase.Inheritance.Globalise();
    _table_CellHasExtent = new ELNEZA.TES.Table<CellHasExtent.RowType>(_zd,new TalreLio.Zaltario.UCell.Extent.CellHasExtent.RowType (),new Zaltario.UBase.DictionaryMarshaller<ulong,TalreLio.System.UInt64,CellHasExtent.RowType,TalreLio.Zaltario.UCell.Extent.CellHasExtent.RowType>());
    if (!dataless) {
      // Each stored row's index key holds the row's cell with prefix value 2.
      _index_table_CellHasExtent_cell_ = new ELNEZA.TES.Index<CellHasExtent.RowType,CellHasExtent.___lop_key_cell_>(_table_CellHasExtent,(CellHasExtent.RowType _x) => { return new CellHasExtent.___lop_key_cell_(_x.cell_,(ushort)2); },new CellHasExtent.___lop_cmp_cell_());
    }
  }
  /// <summary>
  /// When true, ReadTransaction skips both the dataless check and the disconnected check.
  /// </summary>
  public bool ReadTransactionPreconditionOverride {
    get;
    set;
  }
  /// <summary>
  /// Null unless connected as a client.
  /// </summary>
  public ZeroedBinaryString AuthenticatedUser {
    get {
      if (_zc == null) return null;
      return _zc.GetAuthenticatedUser();
    }
  }
  public Zaltario.UBase.InvocationData InvocationData {
    get;
    set;
  }
  public void Dispose () {
    DisposeManaged();
    System.GC.SuppressFinalize(this);
  }
  protected virtual void DisposeManaged () {
    Disconnect();
  }
  /// <summary>
  /// Disposes the client and the server if present and clears both, so calling it again does
  /// nothing. Afterwards the remote calls throw, and so does ReadTransaction unless the override is
  /// set.
  /// </summary>
  public void Disconnect () {
    if (_zc != null)  _zc.Dispose();
    _zc = null;
    if (_zs != null)  _zs.Dispose();
    _zs = null;
  }
  /// <summary>
  /// Each call creates and hooks a new SchemaConversionHook onto the underlying schema.
  /// </summary>
  public SchemaConversionHook GetHook () {
    SchemaConversionHook hook = new SchemaConversionHook();
    hook.Hook(_zd);
    return hook;
  }
  public void AddConverter (SchemaConverter converter) {
    _zl.Add(converter);
  }
  /// <summary>
  /// The dataless check runs before the connection check, so a dataless, disconnected schema
  /// reports the dataless error.
  /// </summary>
  public ReadTransaction ReadTransaction () {
    if ((!ReadTransactionPreconditionOverride) && _zd.IsDataless()) throw new Zaltario.UBase.ClientException("Attempt to create ReadTransaction on dataless schema","UCell%Extent");
    if ((!ReadTransactionPreconditionOverride) && (_zs == null) && (_zc == null)) throw new Zaltario.UBase.ClientException("Attempt to create ReadTransaction on disconnected schema","UCell%Extent");
    return new ReadTransaction(new global::ELNEZA.TES.ReadTransaction(_zd),this);
  }
  /// <summary>
  /// Returns null for a dataless schema instead of throwing, and unlike ReadTransaction it does not
  /// require a connection.
  /// </summary>
  public WriteTransaction WriteTransaction () {
    WriteTransaction _xact = null;
    if (!_zd.IsDataless()) {
      _xact = new WriteTransaction(new global::ELNEZA.TES.WriteTransaction(_zd),this);
    }
    return _xact;
  }
  public void ConnectAsClient () {
    ConnectAsClient(null);
  }
  /// <summary>
  /// The cell name is prefixed with a percent sign: "A" gives "A%UCell%Extent", while null gives
  /// "UCell%Extent". Sync runs right after the client is created.
  /// </summary>
  public void ConnectAsClient (string cell_name) {
    string service_name = "UCell%Extent";
    if (cell_name != null)  service_name = cell_name + "%" + service_name;
    _zc = new ELNEZA.TES.Client(_zd,service_name,true);
    _zc.Sync();
  }
  public void ConnectAsServer (Server service_impl, bool persistent, uint schema_major_version, uint schema_minor_version) {
    string service_name = "UCell%Extent";
    CreateSchemaContents(service_impl,persistent,service_name,schema_major_version,schema_minor_version);
    _zs = new _Server(this,service_impl,service_name);
  }
  /// <summary>
  /// The service name uses cell.Id: an Id of 7 gives "7%UCell%Extent". A client reaches it by
  /// passing "7" as cell_name.
  /// </summary>
  public void ConnectAsServer (Server service_impl, bool persistent, uint schema_major_version, uint schema_minor_version, Cell cell) {
    string service_name = cell.Id.ToString() + "%UCell%Extent";
    CreateSchemaContents(service_impl,persistent,service_name,schema_major_version,schema_minor_version);
    _zs = new _Server(this,service_impl,service_name,cell);
  }
  /// <summary>
  /// With persistence, converters are added before Init is called with the service name. The IsKey
  /// over the cell index is created in both the persistent and the non-persistent case and is not
  /// stored.
  /// </summary>
  void CreateSchemaContents (Server service_impl, bool persistent, string service_name, uint schema_major_version, uint schema_minor_version) {
    if (persistent) {
      _zp = new global::ELNEZA.TES.Persistent(_zd,300,schema_major_version,schema_minor_version);
      foreach (SchemaConverter _conv in _zl) {
        _zp.AddConverter(_conv);
      }
      _zp.Init(service_name);
    }
    new ELNEZA.TES.IsKey<CellHasExtent.RowType,CellHasExtent.___lop_key_cell_>(_index_table_CellHasExtent_cell_);
  }
  /// <summary>
  /// Needs a prior ConnectAsServer: with no server, as before connecting or after Disconnect, the
  /// call throws NullReferenceException.
  /// </summary>
  public void Dispatch (int timeout) {
    _zs.Serve(timeout);
  }
  public void AddCommitHandler (Zaltario.UBase.CommitEventHandler handler) {
    _zd.AddUserCommitHandler(handler);
  }
  public void AddEstablishHandler (Zaltario.UBase.EstablishEventHandler handler) {
    _zd.AddUserEstablishHandler(handler);
  }
  public void AddInvalidHandler (Zaltario.UBase.InvalidEventHandler handler) {
    _zd.AddUserInvalidHandler(handler);
  }
  internal ELNEZA.TES.Table<CellHasExtent.RowType> _table_CellHasExtent;
  internal ELNEZA.TES.Index<CellHasExtent.RowType,CellHasExtent.___lop_key_cell_> _index_table_CellHasExtent_cell_;
  /// <summary>
  /// The request is written as the operation symbol, then cell, then extent, then invocation data
  /// created from the client. Only a null response is treated as failure, and no reply values are
  /// read.
  /// </summary>
  public void set_cell_extent (Cell cell,PolygonalPrism extent) {
    if (_zc == null) throw new Zaltario.UBase.ClientException("Attempt to invoke remote procedure set_cell_extent on disconnected client schema","UCell%Extent");
    TalreLio.Zaltario.UCell.Cell _arg0;
    TalreLio.Zaltario.UCell.PolygonalPrism _arg1;
    global::System.IO.MemoryStream _stream = new global::System.IO.MemoryStream();
    global::System.IO.BinaryWriter _sink = new global::ELNEZA.Marshalling.UBinaryWriter(_stream);
    TalreLio.Zaltario.UBase.Symbol _msym;
    _msym.Marshall(_sink,new Zaltario.UBase.Symbol("UCell::Extent::set_cell_extent"));
    _arg0.Marshall(_sink,ref cell);
    _arg1.Marshall(_sink,ref extent);
    TalreLio.Zaltario.UBase.InvocationData _minvd;
    _minvd.Marshall(_sink,ELNEZA.TES.InvocationDataFactory.CreateInvocationData(_zc));
    global::System.IO.Stream _response = _zc.Invoke(_stream,false);
    if (_response == null) throw new Zaltario.UBase.ClientException("Remote invocation of set_cell_extent failed","UCell%Extent");
    global::ELNEZA.Marshalling.UBinaryReader  _source = new global::ELNEZA.Marshalling.UBinaryReader(_response);
    return;
  }
  /// <summary>
  /// Same request layout as set_cell_extent, but with the cell as the only argument.
  /// </summary>
  public void remove_cell_extent (Cell cell) {
    if (_zc == null) throw new Zaltario.UBase.ClientException("Attempt to invoke remote procedure remove_cell_extent on disconnected client schema","UCell%Extent");
    TalreLio.Zaltario.UCell.Cell _arg0;
    global::System.IO.MemoryStream _stream = new global::System.IO.MemoryStream();
    global::System.IO.BinaryWriter _sink = new global::ELNEZA.Marshalling.UBinaryWriter(_stream);
    TalreLio.Zaltario.UBase.Symbol _msym;
    _msym.Marshall(_sink,new Zaltario.UBase.Symbol("UCell::Extent::remove_cell_extent"));
    _arg0.Marshall(_sink,ref cell);
    TalreLio.Zaltario.UBase.InvocationData _minvd;
    _minvd.Marshall(_sink,ELNEZA.TES.InvocationDataFactory.CreateInvocationData(_zc));
    global::System.IO.Stream _response = _zc.Invoke(_stream,false);
    if (_response == null) throw new Zaltario.UBase.ClientException("Remote invocation of remove_cell_extent failed","UCell%Extent");
    global::ELNEZA.Marshalling.UBinaryReader  _source = new global::ELNEZA.Marshalling.UBinaryReader(_response);
    return;
  }
}

public class ReadTransaction : System.IDisposable
{
  internal Schema  _zd;
  internal  ELNEZA.TES.ReadTransaction  read_xact;
  internal ReadTransaction (ELNEZA.TES.ReadTransaction read_xact,Schema _zd) {
    this.read_xact = read_xact;
    this._zd = _zd;
  }
  public virtual void Dispose () {
    read_xact.Dispose();
  }
}

/// <summary>
/// The base class gets a null read transaction. All work goes through write_xact, which is also the
/// only object its Dispose releases.
/// </summary>
public class WriteTransaction: ReadTransaction
{
  internal ELNEZA.TES.WriteTransaction  write_xact;
  internal WriteTransaction (ELNEZA.TES.WriteTransaction write_xact,Schema _zd) : base(null,_zd) {
    this.write_xact = write_xact;
  }
  public override void Dispose () {
    write_xact.Dispose();
  }
  public void Commit () {
    write_xact.Commit();
  }
  public void Rollback () {
    write_xact.Rollback();
  }
}
public class CellHasExtent
{
  internal CellHasExtent () {}

  public struct RowType
  {
    public Cell  cell_;
    public PolygonalPrism  extent_;
    public RowType(Cell cell_,PolygonalPrism extent_) {
      this.cell_ = cell_;
      this.extent_ = extent_;
    }
  }
  /// <summary>
  /// The constructor without a cell uses the default cell and 0 as the first IndexPrefix argument.
  /// The constructor with a cell uses 1.
  /// </summary>
  internal struct ___lop_key_cell_ {
    internal ELNEZA.TES.IndexPrefix __prefix;
    internal Cell  cell_;
    internal ___lop_key_cell_ (ushort _prefix) {
      cell_ = default(Cell);
      __prefix = new ELNEZA.TES.IndexPrefix(0,_prefix);
    }
    internal ___lop_key_cell_ (Cell cell_,ushort _prefix) {
      this.cell_ = cell_;
      __prefix = new ELNEZA.TES.IndexPrefix(1,_prefix);
    }
  }
  /// <summary>
  /// Keys are first ordered by Field(0). Cells, and then Field(1), are compared only when both keys
  /// have Field(0) equal to 2. Any other pair with equal Field(0) compares as equal.
  /// </summary>
  internal struct ___lop_cmp_cell_: System.Collections.Generic.IComparer<___lop_key_cell_> {
    public int Compare (___lop_key_cell_ one,___lop_key_cell_ other) {
      int _r = one.__prefix.Field(0) - other.__prefix.Field(0);
      if (_r != 0) return _r;
      if (one.__prefix.Field(0) != 2) return 0;
      _r = one.cell_.CompareTo(other.cell_);
      if (_r != 0) return _r;
      _r = one.__prefix.Field(1) - other.__prefix.Field(1);
      if (_r != 0) return _r;
      return 0;
    }
  }
  public static void AddInsertHandler (Schema _schema,UBase.InsertEventHandler<CellHasExtent.RowType> handler) {
    _schema._table_CellHasExtent.AddInsertHandler(handler);
  }
  public static void AddUpdateHandler (Schema _schema,UBase.UpdateEventHandler<CellHasExtent.RowType> handler) {
    _schema._table_CellHasExtent.AddUpdateHandler(handler);
  }
  public static void AddDeleteHandler (Schema _schema,UBase.DeleteEventHandler<CellHasExtent.RowType> handler) {
    _schema._table_CellHasExtent.AddDeleteHandler(handler);
  }
  /// <summary>
  /// Insert, Update and Delete reach the table through the transaction's owning Schema and apply
  /// the change inside write_xact. Update and Delete locate the row by the cursor's RowId.
  /// </summary>
  public static void Insert (WriteTransaction xact,CellHasExtent.RowType row) {
    xact._zd._table_CellHasExtent.Insert(xact.write_xact,row);
  }
  public static void Update (WriteTransaction xact,UBase.ICursor<CellHasExtent.RowType> cursor,CellHasExtent.RowType row) {
    xact._zd._table_CellHasExtent.Update(xact.write_xact,cursor.RowId,row);
  }
  public static void Delete (WriteTransaction xact,UBase.ICursor<CellHasExtent.RowType> cursor) {
    xact._zd._table_CellHasExtent.Delete(xact.write_xact,cursor.RowId);
  }
  /// <summary>
  /// The pending variants queue changes on the table without using write_xact, and ApplyPending
  /// applies the queue within the given transaction.
  /// </summary>
  public static void InsertPending (WriteTransaction xact,CellHasExtent.RowType row) {
    xact._zd._table_CellHasExtent.InsertPending(row);
  }
  public static void UpdatePending (WriteTransaction xact,UBase.ICursor<CellHasExtent.RowType> cursor,CellHasExtent.RowType row) {
    xact._zd._table_CellHasExtent.UpdatePending(cursor.RowId,row);
  }
  public static void DeletePending (WriteTransaction xact,UBase.ICursor<CellHasExtent.RowType> cursor) {
    xact._zd._table_CellHasExtent.DeletePending(cursor.RowId);
  }
  public static void ApplyPending (WriteTransaction xact) {
    xact._zd._table_CellHasExtent.ApplyPending(xact.write_xact);
  }
  /// <summary>
  /// Lower and upper bounds are keys built with prefix values 1 and 3 and no cell, while stored
  /// rows use 2.
  /// </summary>
  public static UBase.ICursor<CellHasExtent.RowType> cell_ (ReadTransaction _xact) {
    return new ELNEZA.TES.Cursor<CellHasExtent.RowType,CellHasExtent.___lop_key_cell_>(_xact._zd._index_table_CellHasExtent_cell_,_xact._zd._table_CellHasExtent,new CellHasExtent.___lop_key_cell_((ushort)1),new CellHasExtent.___lop_key_cell_((ushort)3));
  }
  /// <summary>
  /// Both bounds carry the given cell, with prefix values 1 and 3 around the 2 used by stored rows.
  /// </summary>
  public static UBase.ICursor<CellHasExtent.RowType> cell_ (ReadTransaction _xact,Cell cell_) {
    return new ELNEZA.TES.Cursor<CellHasExtent.RowType,CellHasExtent.___lop_key_cell_>(_xact._zd._index_table_CellHasExtent_cell_,_xact._zd._table_CellHasExtent,new CellHasExtent.___lop_key_cell_(cell_,(ushort)1),new CellHasExtent.___lop_key_cell_(cell_,(ushort)3));
  }
}
}
}
