/*
 * Exposes a shared table of parameter rows (name, value, description) through a Schema that can
 * act as a client or as a server. On the client side, set_param and remove_param write an
 * operation symbol, the argument and invocation data into a memory stream and send it through the
 * client connection. On the server side, _Server.Execute reads the argument and the invocation
 * data back in that same order, stores the invocation data on the shared Schema and calls the
 * user's Server implementation. ReadTransaction and WriteTransaction wrap the underlying
 * transactions, and ParamHasValue's static methods use them to change the schema's table or to
 * open cursors over its name index. A Schema is built first, then connected with ConnectAsServer
 * or ConnectAsClient, before Dispatch or remote calls are used.
 */
namespace Zaltario.UConfig.Params {
 /// <summary>
 /// Turns incoming requests into calls on the user's Server implementation, passing along the
 /// Schema it was built with.
 /// </summary>
 class _Server : ELNEZA.TES.Server {
  Schema _schema;
  Server _server;
  internal _Server(Schema _zd, Server _zs, string service_name)
   : base(_zd._zd, ELNEZA.TES.MulticastAssignment.AssignMcast(service_name), service_name, "UConfig", "Params", 0, true) {
   _schema = _zd;
   _server = _zs;
  }
  internal _Server(Schema _zd, Server _zs, string service_name, Zaltario.UCell.Cell cell)
   : base(_zd._zd, ELNEZA.TES.MulticastAssignment.AssignMcast(service_name), cell, service_name, "UConfig", "Params", 0, true) {
   _schema = _zd;
   _server = _zs;
  }

  /// <summary>
  /// Picks the branch by the operation's text and returns false for any name it does not know. For
  /// each known name it reads the argument first and then the invocation data, matching the order
  /// the client methods write them after the symbol.
  /// </summary>
  public override bool Execute(Zaltario.UBase.Symbol _op, ELNEZA.Marshalling.UBinaryReader _source, ELNEZA.Marshalling.UBinaryWriter _sink) {
   switch (_op.ToString()) {
   case "UConfig::Params::set_param": {
    ParamHasValue.RowType param;
    TalreLio.Zaltario.UConfig.Params.ParamHasValue.RowType param_marshaller = new TalreLio.Zaltario.UConfig.Params.ParamHasValue.RowType();
    param_marshaller.Unmarshall(_source, out param);
    TalreLio.Zaltario.UBase.InvocationData _invd_marshaller = new TalreLio.Zaltario.UBase.InvocationData();
    Zaltario.UBase.InvocationData _invd;
    _invd_marshaller.Unmarshall(_source, out _invd);
    // The operation is stored on the invocation data, and that data on the shared Schema before
    // the upcall, so the implementation can read both through its schema argument. Each request
    // overwrites the previous value.
    _invd.Operation = _op;
    _schema.InvocationData = _invd;
    try {
     _server.set_param(_schema, param);
    }
    catch (System.Exception e) {
     // Any failure in the implementation is rethrown as an UpcallException that keeps the original
     // as its inner exception.
     throw new Zaltario.UBase.UpcallException("Server upcall of set_param failed", e);
    }
    return true;
   }
   case "UConfig::Params::remove_param": {
    // remove_param identifies the row by its name string only, whereas set_param carries a whole
    // row.
    string param;
    TalreLio.System.String param_marshaller = new TalreLio.System.String();
    param_marshaller.Unmarshall(_source, out param);
    TalreLio.Zaltario.UBase.InvocationData _invd_marshaller = new TalreLio.Zaltario.UBase.InvocationData();
    Zaltario.UBase.InvocationData _invd;
    _invd_marshaller.Unmarshall(_source, out _invd);
    _invd.Operation = _op;
    _schema.InvocationData = _invd;
    try {
     _server.remove_param(_schema, param);
    }
    catch (System.Exception e) {
     throw new Zaltario.UBase.UpcallException("Server upcall of remove_param failed", e);
    }
    return true;
   }
   }
   return false;
  }
 }
 /// <summary>
 /// Holds the table, its name index, and the client, server and persistence objects that connect
 /// them to other processes.
 /// </summary>
 public class Schema :
  Zaltario.UBase.IConvertibleSchema,
  System.IDisposable {
  internal ELNEZA.TES.Schema _zd;
  internal ELNEZA.TES.Client _zc;
  ELNEZA.TES.Persistent _zp;
  /// <summary>
  /// Converters collected here are handed to the persistence layer only inside
  /// CreateSchemaContents. They must be added before ConnectAsServer.
  /// </summary>
  System.Collections.Generic.List<Zaltario.UBase.SchemaConverter> _zl;
  _Server _zs;
  /// <summary>
  /// When set, ReadTransaction skips both its dataless check and its disconnected check.
  /// </summary>
  bool _rxpo;
  Zaltario.UBase.InvocationData _invd;
  public
  Schema(bool dataless) {
   _zl = new System.Collections.Generic.List<Zaltario.UBase.SchemaConverter>();
   _zd = new ELNEZA.TES.Schema(dataless);
   // The table is created even for a dataless schema, but the index is built only when data is
   // kept. On a dataless schema the index field stays null.
   _table_ParamHasValue = new ELNEZA.TES.Table<ParamHasValue.RowType>(_zd, new TalreLio.Zaltario.UConfig.Params.ParamHasValue.RowType(), new Zaltario.UBase.DictionaryMarshaller<ulong, TalreLio.System.UInt64, ParamHasValue.RowType, TalreLio.Zaltario.UConfig.Params.ParamHasValue.RowType>());
   if (!dataless) {
    // Every stored key is projected from the row's param_ with marker 2. The cursor bounds use
    // markers 1 and 3 on either side of it.
    _index_table_ParamHasValue_param_ = new ELNEZA.TES.Index<ParamHasValue.RowType, ParamHasValue.___lop_key_param_>(_table_ParamHasValue, new ELNEZA.TES.Projection<ParamHasValue.RowType, ParamHasValue.___lop_key_param_>((_x) => {return new ParamHasValue.___lop_key_param_(_x.param_, 2);}), new ParamHasValue.___lop_cmp_param_());    }
  }
  public bool
  ReadTransactionPreconditionOverride {
   set {_rxpo = value;}
   get {return _rxpo;}
  }
  /// <summary>
  /// Returns null whenever there is no client connection, including on a schema that is only
  /// serving.
  /// </summary>
  public Zaltario.UBase.ZeroedBinaryString
  AuthenticatedUser {
   get {
    if (_zc == null) {
     return null;
    }
    return _zc.GetAuthenticatedUser();
   }
  }
  public Zaltario.UBase.InvocationData
  InvocationData {
   set {_invd = value;}
   get {return _invd;}
  }

  public void
  Dispose() {
   DisposeManaged();
   System.GC.SuppressFinalize(this);
  }
  protected virtual void
  DisposeManaged() {
   Disconnect();
  }

  public void
  Disconnect() {
   if (_zc != null) {
    _zc.Dispose();
   }
   _zc = null;
   if (_zs != null) {
    _zs.Dispose();
   }
   _zs = null;
  }

  public Zaltario.UBase.SchemaConversionHook
  GetHook() {
   Zaltario.UBase.SchemaConversionHook _hk = new Zaltario.UBase.SchemaConversionHook();
   _hk.Hook(_zd);
   return _hk;
  }

  public void
  AddConverter(Zaltario.UBase.SchemaConverter converter) {
   _zl.Add(converter);
  }

  public Zaltario.UConfig.Params.ReadTransaction
  ReadTransaction() {
   // Without the override, a read transaction needs data to be kept and either a client or a
   // server connection.
   if (!ReadTransactionPreconditionOverride && _zd.IsDataless()) {
    throw new Zaltario.UBase.ClientException("Attempt to create ReadTransaction on dataless schema", "UConfig%Params");
   }
   if (!ReadTransactionPreconditionOverride && _zs == null && _zc == null) {
    throw new Zaltario.UBase.ClientException("Attempt to create ReadTransaction on disconnected schema", "UConfig%Params");
   }
   return new Zaltario.UConfig.Params.ReadTransaction(new ELNEZA.TES.ReadTransaction(_zd), this);
  }

  public Zaltario.UConfig.Params.WriteTransaction
  WriteTransaction() {
   Zaltario.UConfig.Params.WriteTransaction xact = null;
   if (!_zd.IsDataless()) {
    xact = new Zaltario.UConfig.Params.WriteTransaction(new ELNEZA.TES.WriteTransaction(_zd), this);
   }
   return xact;
  }

  public void ConnectAsClient() {
   ConnectAsClient(null);
  }
  public void
  ConnectAsClient(string cell_name) {
   string fq_service_name = "UConfig%Params";
   if (cell_name != null) {
    fq_service_name = cell_name + "%" + fq_service_name;
   }
   _zc = new ELNEZA.TES.Client(_zd, fq_service_name, true);
   // Sync is called right after the client is created, before any remote call is made through it.
   _zc.Sync();
  }
  public void
  ConnectAsServer(Zaltario.UConfig.Params.Server service_impl,
                  bool persistent,
                  uint schema_major_version,
                  uint schema_minor_version) {
   string service_name = "UConfig%Params";
   // Persistence and the key constraint are set up before the _Server object is built from this
   // schema.
   CreateSchemaContents(service_impl, persistent, service_name, schema_major_version, schema_minor_version);
   _zs = new Zaltario.UConfig.Params._Server(this, service_impl, service_name);
  }
  public void
  ConnectAsServer(Zaltario.UConfig.Params.Server service_impl,
                  bool persistent,
                  uint schema_major_version, uint schema_minor_version,
                  Zaltario.UCell.Cell cell) {
   string service_name = cell.Id + "%UConfig%Params";
   CreateSchemaContents(service_impl, persistent, service_name, schema_major_version, schema_minor_version);
   _zs = new Zaltario.UConfig.Params._Server(this, service_impl, service_name, cell);
  }
  /// <summary>
  /// In persistent mode, the persistence object receives every registered converter before Init is
  /// given the service name. The key constraint on the name index is then added whether or not the
  /// schema is persistent.
  /// </summary>
  void CreateSchemaContents(Zaltario.UConfig.Params.Server service_impl,
                            bool persistent,
                            string service_name,
                            uint schema_major_version, uint schema_minor_version) {
   if (persistent) {
    _zp = new ELNEZA.TES.Persistent(_zd, 300, schema_major_version, schema_minor_version);
    foreach (Zaltario.UBase.SchemaConverter conv in _zl) {
     _zp.AddConverter(conv);
    }
    _zp.Init(service_name);
   } {
    // Declares the name index as a key of the table, making param_ the identifying column of each
    // row.
    new ELNEZA.TES.IsKey<Zaltario.UConfig.Params.ParamHasValue.RowType, Zaltario.UConfig.Params.ParamHasValue.___lop_key_param_>(_index_table_ParamHasValue_param_);
   }
  }
  /// <summary>
  /// Serves requests for up to the given timeout. It needs a prior ConnectAsServer, because _zs is
  /// null until then.
  /// </summary>
  public void Dispatch(int timeout) {
   _zs.Serve(timeout);
  }
  public void AddCommitHandler(Zaltario.UBase.CommitEventHandler handler) {
   _zd.AddUserCommitHandler(handler);
  }
  public void AddEstablishHandler(Zaltario.UBase.EstablishEventHandler handler) {
   _zd.AddUserEstablishHandler(handler);
  }
  public void AddInvalidHandler(Zaltario.UBase.InvalidEventHandler handler) {
   _zd.AddUserInvalidHandler(handler);
  }
  /// <summary>
  /// Writes the symbol, then the row, then invocation data created from the client connection. This
  /// is the order Execute expects after the symbol. A null result stream is reported as a
  /// ClientException.
  /// </summary>
  public void set_param(Zaltario.UConfig.Params.ParamHasValue.RowType param) {
   if (_zc == null) {
    throw new Zaltario.UBase.ClientException("Attempt to invoke remote procedure set_param on disconnected client schema", "UConfig%Params");
   }
   TalreLio.Zaltario.UConfig.Params.ParamHasValue.RowType param_marshaller = new TalreLio.Zaltario.UConfig.Params.ParamHasValue.RowType();
   System.IO.MemoryStream memstream = new System.IO.MemoryStream();
   System.IO.BinaryWriter sink = new ELNEZA.Marshalling.UBinaryWriter(memstream);
   TalreLio.Zaltario.UBase.Symbol _op_marshaller = new TalreLio.Zaltario.UBase.Symbol();
   _op_marshaller.Marshall(sink, new Zaltario.UBase.Symbol("UConfig::Params::set_param"));
   param_marshaller.Marshall(sink, ref param);
   TalreLio.Zaltario.UBase.InvocationData _invd_marshaller = new TalreLio.Zaltario.UBase.InvocationData();
   _invd_marshaller.Marshall(sink, ELNEZA.TES.InvocationDataFactory.CreateInvocationData(_zc));
   System.IO.Stream resultstream = _zc.Invoke(memstream, false);
   if (resultstream == null) {
    throw new Zaltario.UBase.ClientException("Remote invocation of set_param failed", "UConfig%Params");
   }
   ELNEZA.Marshalling.UBinaryReader source = new ELNEZA.Marshalling.UBinaryReader(resultstream);
  }
  /// <summary>
  /// Follows the same framing as set_param, but carries only the parameter name.
  /// </summary>
  public void remove_param(string param) {
   if (_zc == null) {
    throw new Zaltario.UBase.ClientException("Attempt to invoke remote procedure remove_param on disconnected client schema", "UConfig%Params");
   }
   TalreLio.System.String param_marshaller = new TalreLio.System.String();
   System.IO.MemoryStream memstream = new System.IO.MemoryStream();
   System.IO.BinaryWriter sink = new ELNEZA.Marshalling.UBinaryWriter(memstream);
   TalreLio.Zaltario.UBase.Symbol _op_marshaller = new TalreLio.Zaltario.UBase.Symbol();
   _op_marshaller.Marshall(sink, new Zaltario.UBase.Symbol("UConfig::Params::remove_param"));
   param_marshaller.Marshall(sink, ref param);
   TalreLio.Zaltario.UBase.InvocationData _invd_marshaller = new TalreLio.Zaltario.UBase.InvocationData();
   _invd_marshaller.Marshall(sink, ELNEZA.TES.InvocationDataFactory.CreateInvocationData(_zc));
   System.IO.Stream resultstream = _zc.Invoke(memstream, false);
   if (resultstream == null) {
    throw new Zaltario.UBase.ClientException("Remote invocation of remove_param failed", "UConfig%Params");
   }
   ELNEZA.Marshalling.UBinaryReader source = new ELNEZA.Marshalling.UBinaryReader(resultstream);
  }
  /// <summary>
  /// Both fields are set in the constructor and reached through a transaction's _zd by
  /// ParamHasValue.
  /// </summary>
  internal ELNEZA.TES.Table<Zaltario.UConfig.Params.ParamHasValue.RowType> _table_ParamHasValue;
  internal ELNEZA.TES.Index<Zaltario.UConfig.Params.ParamHasValue.RowType, Zaltario.UConfig.Params.ParamHasValue.___lop_key_param_> _index_table_ParamHasValue_param_;
 }

 /// <summary>
 /// Pairs an underlying transaction with its Schema so that the static ParamHasValue methods can
 /// reach the table and index.
 /// </summary>
 public class ReadTransaction :
  System.IDisposable {
  internal Schema _zd;
  internal ELNEZA.TES.ReadTransaction read_xact;
  internal ReadTransaction(ELNEZA.TES.ReadTransaction read_xact, Schema _zd) {
   this.read_xact = read_xact;
   this._zd = _zd;
  }
  public virtual void Dispose() {read_xact.Dispose();}
 }

 public class WriteTransaction : ReadTransaction {
  internal ELNEZA.TES.WriteTransaction write_xact;
  /// <summary>
  /// The base part gets a null read transaction. Dispose is overridden to release only the write
  /// transaction, and a WriteTransaction can be passed wherever a ReadTransaction is accepted.
  /// </summary>
  internal WriteTransaction(ELNEZA.TES.WriteTransaction write_xact, Schema _zd) : base(null, _zd) {this.write_xact = write_xact;}
  public override void Dispose() {write_xact.Dispose();}

  public void Commit() {write_xact.Commit();}
  public void Rollback() {write_xact.Rollback();}
 }

 /// <summary>
 /// Groups the table's operations as static methods, each reaching the table through a schema or
 /// transaction.
 /// </summary>
 public class ParamHasValue {
  internal ParamHasValue() {}
  public static void AddInsertHandler(Schema _schema,
                                      Zaltario.UBase.InsertEventHandler<ParamHasValue.RowType> handler) {
   _schema._table_ParamHasValue.AddInsertHandler(handler);
  }
  public static void AddUpdateHandler(Schema _schema,
                                      Zaltario.UBase.UpdateEventHandler<ParamHasValue.RowType> handler) {
   _schema._table_ParamHasValue.AddUpdateHandler(handler);
  }
  public static void AddDeleteHandler(Schema _schema,
                                      Zaltario.UBase.DeleteEventHandler<ParamHasValue.RowType> handler) {
   _schema._table_ParamHasValue.AddDeleteHandler(handler);
  }

  public static
  void Insert(WriteTransaction xact, ParamHasValue.RowType row) {
   xact._zd._table_ParamHasValue.Insert(xact.write_xact, row);
  }

  public static
  void Update(WriteTransaction xact,
              Zaltario.UBase.ICursor<ParamHasValue.RowType> cursor,
              ParamHasValue.RowType row) {
   // Update and Delete locate the row by the cursor's current RowId, so the cursor must be
   // positioned on a row.
   xact._zd._table_ParamHasValue.Update(xact.write_xact, cursor.RowId, row);
  }

  public static
  void Delete(WriteTransaction xact,
              Zaltario.UBase.ICursor<ParamHasValue.RowType> cursor) {
   xact._zd._table_ParamHasValue.Delete(xact.write_xact, cursor.RowId);
  }

  public static
  void InsertPending(WriteTransaction xact,
                     ParamHasValue.RowType row) {
   // The pending variants pass no transaction to the table. Only ApplyPending supplies
   // xact.write_xact.
   xact._zd._table_ParamHasValue.InsertPending(row);
  }

  public static
  void UpdatePending(WriteTransaction xact,
                     Zaltario.UBase.ICursor<ParamHasValue.RowType> cursor,
                     ParamHasValue.RowType row) {
   xact._zd._table_ParamHasValue.UpdatePending(cursor.RowId, row);
  }

  public static
  void DeletePending(WriteTransaction xact,
                     Zaltario.UBase.ICursor<ParamHasValue.RowType> cursor) {
   xact._zd._table_ParamHasValue.DeletePending(cursor.RowId);
  }

  public static
  void ApplyPending(WriteTransaction xact) {
   xact._zd._table_ParamHasValue.ApplyPending(xact.write_xact);
  }

  /// <summary>
  /// Rows are ordered by ordinal comparison of param_, then value_, then desc_. For example,
  /// ("a","2","x") against ("a","10","x") returns 1, because '2' sorts after '1', so the "10" row
  /// comes first.
  /// </summary>
  public struct RowType : System.IComparable<ParamHasValue.RowType>, System.IEquatable<ParamHasValue.RowType> {
   public static bool
   operator ==(ParamHasValue.RowType x, ParamHasValue.RowType y) {return x.CompareTo(y) == 0;}
   public static bool
   operator !=(ParamHasValue.RowType x, ParamHasValue.RowType y) {return x.CompareTo(y) != 0;}
   public static bool
   operator <(ParamHasValue.RowType x, ParamHasValue.RowType y) {return x.CompareTo(y) < 0;}
   public static bool
   operator >(ParamHasValue.RowType x, ParamHasValue.RowType y) {return x.CompareTo(y) > 0;}
   public
   RowType(string param_, string value_, string desc_) {
    this.param_ = param_;
    this.value_ = value_;
    this.desc_ = desc_;
   }
   public string param_;
   public string value_;
   public string desc_;

   public override bool Equals(object obj) {
    if (obj == null) { return false; }
    try {
     // Any object that is not a RowType fails the cast, and the method returns false instead of
     // throwing.
     ParamHasValue.RowType other = (ParamHasValue.RowType)obj;
     return Equals(other);
    } catch (System.InvalidCastException) {
     return false;
    }
   }
   public override int GetHashCode() {
    return 1
     * param_.GetHashCode()
     * value_.GetHashCode()
     * desc_.GetHashCode();
   }
   /// <summary>
   /// Returns only -1, 0 or 1, whatever the size of the ordinal difference. Fields that are equal
   /// by == are skipped.
   /// </summary>
   public int CompareTo(ParamHasValue.RowType other) {
    if (param_ != other.param_) {
     return (System.String.CompareOrdinal(param_, other.param_) < 0 ? -1 : 1);
    }
    if (value_ != other.value_) {
     return (System.String.CompareOrdinal(value_, other.value_) < 0 ? -1 : 1);
    }
    if (desc_ != other.desc_) {
     return (System.String.CompareOrdinal(desc_, other.desc_) < 0 ? -1 : 1);
    }
    return 0;
   }
   public bool Equals(ParamHasValue.RowType other) {
    return CompareTo(other) == 0;
   }
  }

  public static Zaltario.UBase.ICursor<ParamHasValue.RowType>
  param_(ReadTransaction _xact) {
   return new ELNEZA.TES.Cursor<ParamHasValue.RowType, ParamHasValue.___lop_key_param_>
    (_xact._zd._index_table_ParamHasValue_param_, _xact._zd._table_ParamHasValue,
     new ParamHasValue.___lop_key_param_(1), new ParamHasValue.___lop_key_param_(3));
  }
  public static Zaltario.UBase.ICursor<ParamHasValue.RowType>
  param_(ReadTransaction _xact, string param_) {
   return new ELNEZA.TES.Cursor<ParamHasValue.RowType, ParamHasValue.___lop_key_param_>
    (_xact._zd._index_table_ParamHasValue_param_, _xact._zd._table_ParamHasValue, new ParamHasValue.___lop_key_param_(param_, 1), new ParamHasValue.___lop_key_param_(param_, 3));
  }
  /// <summary>
  /// The key pairs a name with an IndexPrefix. The constructor without a name uses 0 as the
  /// prefix's first argument and an empty name, while the named constructor uses 1.
  /// </summary>
  internal struct ___lop_key_param_ {
   internal ELNEZA.TES.IndexPrefix __prefix;
   internal string param_;
   internal ___lop_key_param_(ushort _prefix) {
    // Builds an empty string, so param_ is never null in a bound without a name.
    param_ = new string('0', 0);
    __prefix = new ELNEZA.TES.IndexPrefix(0, _prefix);
   }
   internal ___lop_key_param_(string param_, ushort _prefix) {
    this.param_ = param_;
    __prefix = new ELNEZA.TES.IndexPrefix(1, _prefix);
   }
  }
  internal struct ___lop_cmp_param_ : System.Collections.Generic.IComparer<ParamHasValue.___lop_key_param_> {
   /// <summary>
   /// Compares prefix field 0 first and returns the raw difference; for example, 1 against 2 gives
   /// -1. If field 0 is equal but not 2, the keys count as equal without looking at the names.
   /// Otherwise the ordinal name comparison decides, and prefix field 1 breaks any tie that
   /// remains.
   /// </summary>
   public int Compare(ParamHasValue.___lop_key_param_ one, ParamHasValue.___lop_key_param_ other) {
    {
     int cmp = one.__prefix.Field(0) - other.__prefix.Field(0);
     if (cmp != 0) {
      return cmp;
     }
     if (one.__prefix.Field(0) != 2) {
      return 0;
     }
    }
    {
     int cmp = System.String.CompareOrdinal(one.param_, other.param_);
     if (cmp != 0) {
      return cmp;
     }
    }
    {
     int cmp = one.__prefix.Field(1) - other.__prefix.Field(1);
     if (cmp != 0) {
      return cmp;
     }
    }
    return 0;
   }
  }

 }
}
