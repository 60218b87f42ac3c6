/*
 * Holds a parameter store made of four TES tables (default values, base per-type values, per-type
 * values and per-object values), each with a sorted index. It can act as a server that owns the
 * data or as a client that reaches a server by service name. A caller builds a Schema, adds
 * converters, then calls ConnectAsServer or ConnectAsClient before using transactions or the
 * remote update call. The nested accessor classes are static. They reach the tables through the
 * schema field of a ReadTransaction or WriteTransaction, so every row operation and cursor goes
 * through a transaction from this Schema.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using ELNEZA.Marshalling;
using TES = ELNEZA.TES;
using Zaltario.UBase;
using Object = Zaltario.UBase.Object;
using TalreLio;

namespace Zaltario.UParameters.Store
{
  /// <summary>
  /// Owns the TES schema, its tables and indexes, and at most one client or server connection. The
  /// connection fields are replaced on each Connect call and cleared by Disconnect.
  /// </summary>
  [Obfuscation(Exclude=true)]
  public class Schema : IConvertibleSchema, IDisposable
  {
    /// <summary>
    /// Set to the module name with "%Parameters" appended. It is the base of every client and
    /// server service name and the source passed to each ClientException.
    /// </summary>
    string _serviceName;
    internal TES.Schema _zd;
    /// <summary>
    /// Set only by ConnectAsClient and cleared by Disconnect; update and AuthenticatedUser both
    /// test it for null.
    /// </summary>
    internal TES.Client _zc;
    /// <summary>
    /// Created only when ConnectAsServer is called with persistent set.
    /// </summary>
    TES.Persistent _zp;
    /// <summary>
    /// Converters are handed to the persistent store only inside CreateSchemaContents, so only
    /// those added before ConnectAsServer take effect.
    /// </summary>
    List<SchemaConverter> _zl;
    _Server _zs;
    /// <summary>
    /// When true, ReadTransaction is allowed even on a dataless schema.
    /// </summary>
    bool _rxpo;
    /// <summary>
    /// Only stored and returned by the InvocationData property; update builds its own invocation
    /// data from the client.
    /// </summary>
    InvocationData _invd;
    
    /// <summary>
    /// Each table is registered with _zd and stores rows through a DictionaryMarshaller keyed by
    /// ulong. Each index is created only when the schema is not dataless, so on a dataless schema
    /// the index fields stay null.
    /// </summary>
    internal TES.Table<ParameterDefaultValue> _table_ParameterDefaultValues;
    internal TES.Index<ParameterDefaultValue, ParameterDefaultValues.___lop_key_name_> _index_table_ParameterDefaultValues_name_;
    internal TES.Table<BaseParameterTypeValues.RowType> _table_BaseParameterTypeValues;
    internal TES.Index<BaseParameterTypeValues.RowType, BaseParameterTypeValues.___lop_key_name_type_> _index_table_BaseParameterTypeValues_name_type_;
    internal TES.Table<ParameterTypeValues.RowType> _table_ParameterTypeValues;
    internal TES.Index<ParameterTypeValues.RowType, ParameterTypeValues.___lop_key_name_type_> _index_table_ParameterTypeValues_name_type_;
    internal TES.Table<ParameterObjectValue> _table_ParameterObjectValues;
    internal TES.Index<ParameterObjectValue, ParameterObjectValues.___lop_key_name_object_> _index_table_ParameterObjectValues_name_object_;
    
    /// <summary>
    /// Builds the TES schema first, because every table constructor takes it. Each index is then
    /// built over its table, with a key that takes the indexed columns from a row.
    /// </summary>
    public Schema(string module, bool dataless)
    {
      // For module "Foo" the service name becomes "Foo%Parameters".
      _serviceName = module+"%Parameters";
      _zl = new List<SchemaConverter>();
      _zd = new TES.Schema(dataless);
      
      _table_ParameterDefaultValues = new TES.Table<ParameterDefaultValue>(_zd,new TalreLio.Zaltario.UParameters.ParameterDefaultValue(),new DictionaryMarshaller<ulong,TalreLio.System.UInt64,ParameterDefaultValue,TalreLio.Zaltario.UParameters.ParameterDefaultValue>());
      // Row keys are built with 2 as the prefix argument. The cursor bounds in the accessor
      // classes use 1 and 3, so the comparers can place bounds before or after the rows that share
      // their leading fields.
      if (!dataless)
        _index_table_ParameterDefaultValues_name_ = new TES.Index<ParameterDefaultValue, ParameterDefaultValues.___lop_key_name_>(_table_ParameterDefaultValues, _x => new ParameterDefaultValues.___lop_key_name_(_x.name_,(ushort)2), new ParameterDefaultValues.___lop_cmp_name_());
     
      _table_BaseParameterTypeValues = new TES.Table<BaseParameterTypeValues.RowType>(_zd,new TalreLio.Zaltario.UParameters.Store.BaseParameterTypeValues.RowType(),new DictionaryMarshaller<ulong,TalreLio.System.UInt64,BaseParameterTypeValues.RowType,TalreLio.Zaltario.UParameters.Store.BaseParameterTypeValues.RowType>());
      if (!dataless)
        _index_table_BaseParameterTypeValues_name_type_ = new TES.Index<BaseParameterTypeValues.RowType, BaseParameterTypeValues.___lop_key_name_type_>(_table_BaseParameterTypeValues, _x => new BaseParameterTypeValues.___lop_key_name_type_(_x.name_,_x.type_,(ushort)2), new BaseParameterTypeValues.___lop_cmp_name_type_());
     
      _table_ParameterTypeValues = new TES.Table<ParameterTypeValues.RowType>(_zd,new TalreLio.Zaltario.UParameters.Store.ParameterTypeValues.RowType(),new DictionaryMarshaller<ulong,TalreLio.System.UInt64,ParameterTypeValues.RowType,TalreLio.Zaltario.UParameters.Store.ParameterTypeValues.RowType>());
      if (!dataless)
        _index_table_ParameterTypeValues_name_type_ = new TES.Index<ParameterTypeValues.RowType, ParameterTypeValues.___lop_key_name_type_>(_table_ParameterTypeValues, _x => new ParameterTypeValues.___lop_key_name_type_(_x.name_,_x.type_,(ushort)2), new ParameterTypeValues.___lop_cmp_name_type_());
     
      _table_ParameterObjectValues = new TES.Table<ParameterObjectValue>(_zd,new TalreLio.Zaltario.UParameters.ParameterObjectValue(),new DictionaryMarshaller<ulong,TalreLio.System.UInt64,ParameterObjectValue,TalreLio.Zaltario.UParameters.ParameterObjectValue>());
      if (!dataless)
        _index_table_ParameterObjectValues_name_object_ = new TES.Index<ParameterObjectValue, ParameterObjectValues.___lop_key_name_object_>(_table_ParameterObjectValues, _x => new ParameterObjectValues.___lop_key_name_object_(_x.name_,_x.object_,(ushort)2), new ParameterObjectValues.___lop_cmp_name_object_());
      
    }

    public bool ReadTransactionPreconditionOverride
    {
      get { return _rxpo; }
      set { _rxpo = value; }
    }

    /// <summary>
    /// Null while no client is connected; otherwise asks the client for the authenticated user.
    /// </summary>
    public UBase.ZeroedBinaryString AuthenticatedUser
    {
      get { return (_zc==null)?null:_zc.GetAuthenticatedUser(); }
    }    
    public UBase.InvocationData InvocationData
    {
      get { return _invd; }
      set { _invd = value; }
    }
    
    /// <summary>
    /// Dispose only disconnects the client and the server. The schema, its tables and the persistent store stay as
    /// they are.
    /// </summary>
    public void Dispose()
    {
      DisposeManaged();
      System.GC.SuppressFinalize(this);
    }
    
    /// <summary>
    /// Subclasses can override this to release more resources, but should still end with a
    /// disconnect.
    /// </summary>
    protected virtual void DisposeManaged()
    {
      Disconnect();
    }

    /// <summary>
    /// Disposes the client and the server if present and nulls both fields, so a second call does
    /// nothing. Afterwards update throws and AuthenticatedUser returns null.
    /// </summary>
    public void Disconnect()
    {
      if (_zc != null) _zc.Dispose();
      _zc = null;
      if (_zs != null) _zs.Dispose();
      _zs = null;
    }
    
    /// <summary>
    /// Returns a new hook attached to this schema's TES schema; each call creates a separate hook.
    /// </summary>
    public SchemaConversionHook GetHook()
    {
      SchemaConversionHook hook=new SchemaConversionHook(); 
      hook.Hook(_zd);
      return hook;
    }
    
    public void AddConverter(SchemaConverter converter)
    {
      _zl.Add(converter);
    }

    /// <summary>
    /// Throws on a dataless schema unless ReadTransactionPreconditionOverride is set. The caller
    /// owns the result and must dispose it.
    /// </summary>
    public ReadTransaction ReadTransaction()
    {
      if(!ReadTransactionPreconditionOverride && _zd.IsDataless())
        throw new ClientException("Attempt to create ReadTransaction on dataless schema",_serviceName);
      return new ReadTransaction(new TES.ReadTransaction(_zd),this);
    }
    
    /// <summary>
    /// Returns null on a dataless schema instead of throwing, so callers must check the result
    /// before use.
    /// </summary>
    public WriteTransaction WriteTransaction()
    {
      WriteTransaction xact=null;
      if (!_zd.IsDataless()) xact=new WriteTransaction(new TES.WriteTransaction(_zd),this);
      return xact;
    }
    
    public void ConnectAsClient()
    {
      ConnectAsClient(null);
    }
    
    /// <summary>
    /// With cell "C1" and module "Foo" the client connects to "C1%Foo%Parameters"; with no cell it
    /// connects to "Foo%Parameters".
    /// </summary>
    public void ConnectAsClient(string cell_name)
    {
      string service_name = _serviceName;
      if(cell_name != null)
        service_name = cell_name + "%" + service_name;
      _zc = new TES.Client(_zd,service_name,true);
      // Syncs right after connecting, so the local tables are filled before the first transaction.
      _zc.Sync();
    }

    /// <summary>
    /// The schema contents, and the persistent store if requested, are set up before the server
    /// object is created, so the server never starts without them.
    /// </summary>
    public void ConnectAsServer(Server service_impl, bool persistent, uint schema_major_version, uint schema_minor_version)
    {
      CreateSchemaContents(service_impl, persistent, _serviceName, schema_major_version, schema_minor_version);
      _zs = new _Server(this, service_impl, _serviceName);
    }

    public void ConnectAsServer(Server service_impl, bool persistent, uint schema_major_version, uint schema_minor_version, UCell.Cell cell)
    {
      // A per-cell server is named from the cell's Id, as a client names it by cell name.
      string service_name = cell.Id.ToString() + "%" + _serviceName;
      CreateSchemaContents(service_impl, persistent, service_name, schema_major_version, schema_minor_version);
      _zs = new _Server(this, service_impl, service_name, cell);
    }

    /// <summary>
    /// Valid only after ConnectAsServer: runs the requests that clients have sent.
    /// </summary>
    public void Dispatch(int timeout)
    {
      // Passes the timeout straight to the server's Serve call.
      _zs.Serve(timeout);
    }

    /// <summary>
    /// Opens the persistent store if asked, adds the stored converters and then initialises the
    /// store under the given service name. After that it wraps each of the four indexes in a
    /// TES.IsKey.
    /// </summary>
    void CreateSchemaContents(Server service_impl, bool persistent, string service_name,
                              uint schema_major_version, uint schema_minor_version)
    {
      if (persistent) {
        _zp = new TES.Persistent(_zd, 300, schema_major_version, schema_minor_version);
        foreach (SchemaConverter conv in _zl)
          _zp.AddConverter(conv);
        // Init is called only after all converters are added. For a per-cell server the store name
        // includes the cell Id, so each cell gets its own store name.
        _zp.Init(service_name);
      }
      
      TES.IsKey<ParameterDefaultValue,ParameterDefaultValues.___lop_key_name_> dummy_ParameterDefaultValues_name_ = new TES.IsKey<ParameterDefaultValue,ParameterDefaultValues.___lop_key_name_>(_index_table_ParameterDefaultValues_name_);
       
      TES.IsKey<BaseParameterTypeValues.RowType,BaseParameterTypeValues.___lop_key_name_type_> dummy_BaseParameterTypeValues_name_type_ = new TES.IsKey<BaseParameterTypeValues.RowType,BaseParameterTypeValues.___lop_key_name_type_>(_index_table_BaseParameterTypeValues_name_type_);
       
      TES.IsKey<ParameterTypeValues.RowType,ParameterTypeValues.___lop_key_name_type_> dummy_ParameterTypeValues_name_type_ = new TES.IsKey<ParameterTypeValues.RowType,ParameterTypeValues.___lop_key_name_type_>(_index_table_ParameterTypeValues_name_type_);
       
      TES.IsKey<ParameterObjectValue,ParameterObjectValues.___lop_key_name_object_> dummy_ParameterObjectValues_name_object_ = new TES.IsKey<ParameterObjectValue,ParameterObjectValues.___lop_key_name_object_>(_index_table_ParameterObjectValues_name_object_);
       
    }

    /// <summary>
    /// The commit, establish and invalid handlers are all registered on the TES schema, not on one
    /// table, so they apply to the whole schema.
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
    /// Remote call to the server's update procedure. It sends the parameter name, the list of
    /// default-value changes and the list of per-object changes, and returns the server's Report.
    /// </summary>
    public Zaltario.UBase.Report update(Zaltario.UBase.Symbol name, System.Collections.Generic.List<ParameterDefaultValue> default_changes, System.Collections.Generic.List<ParameterObjectValue> instance_changes)
    {
      // Fails before any marshalling if the schema has no client connection.
      if (_zc==null) throw new UBase.ClientException("Attempt to invoke remote procedure update on disconnected client schema",_serviceName);
      // Creates one marshaller per argument and one for the Report result.
      TalreLio.Zaltario.UBase.Symbol __wName=new TalreLio.Zaltario.UBase.Symbol();TalreLio.System.Collections.Generic.List<ParameterDefaultValue, TalreLio.Zaltario.UParameters.ParameterDefaultValue> __wDefaultChanges=new TalreLio.System.Collections.Generic.List<ParameterDefaultValue, TalreLio.Zaltario.UParameters.ParameterDefaultValue>();TalreLio.System.Collections.Generic.List<ParameterObjectValue, TalreLio.Zaltario.UParameters.ParameterObjectValue> __wInstanceChanges=new TalreLio.System.Collections.Generic.List<ParameterObjectValue, TalreLio.Zaltario.UParameters.ParameterObjectValue>();Zaltario.UBase.Report __rResult;TalreLio.Zaltario.UBase.Report __wResult=new TalreLio.Zaltario.UBase.Report();
      MemoryStream __m=new MemoryStream();BinaryWriter __w=new UBinaryWriter(__m);BinaryReader __reader;
      // Writes the request in a fixed order: the procedure symbol "UParameters::Store::update",
      // the name, the default changes, the instance changes, then invocation data taken from the
      // client. A null reply stream becomes a ClientException; otherwise the Report is read from
      // the reply.
      new TalreLio.Zaltario.UBase.Symbol().Marshall(__w,new UBase.Symbol("UParameters::Store::update"));__wName.Marshall(__w,ref name);__wDefaultChanges.Marshall(__w,ref default_changes);__wInstanceChanges.Marshall(__w,ref instance_changes);new TalreLio.Zaltario.UBase.InvocationData().Marshall(__w,TES.InvocationDataFactory.CreateInvocationData(_zc));Stream __r=_zc.Invoke(__m,false);if(__r==null) throw new UBase.ClientException("Remote invocation of update failed",_serviceName);__reader=new UBinaryReader(__r);__wResult.Unmarshall(__reader,out __rResult);return __rResult;
    }
  }
  
  /// <summary>
  /// Pairs a TES read transaction with the Schema that made it. The constructor is internal, so
  /// only Schema creates these, and the accessor classes read the tables and indexes through _zd.
  /// </summary>
  public class ReadTransaction : IDisposable
  {   
    internal Schema _zd;
    internal TES.ReadTransaction read_xact;
    
    internal ReadTransaction(TES.ReadTransaction read_xact, Schema _zd)
    {
      this.read_xact = read_xact;
      this._zd=_zd;
    }

    public virtual void Dispose()
    {
      read_xact.Dispose();
    } 
   }
  
  /// <summary>
  /// Passes null as the base read transaction, so Dispose is overridden to dispose the write
  /// transaction instead. Reads through a WriteTransaction still reach the tables through the
  /// inherited _zd.
  /// </summary>
  public class WriteTransaction : ReadTransaction
  {
    internal TES.WriteTransaction write_xact; 
 
    internal WriteTransaction(TES.WriteTransaction write_xact, Schema _zd) : base(null,_zd)
    {
      this.write_xact = write_xact;
    }
    
    public override void Dispose()
    {
      write_xact.Dispose();
    }

    /// <summary>
    /// Commit and Rollback both go straight to the TES write transaction; the caller still has to
    /// dispose this object.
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
namespace Zaltario.UParameters.Store{
  /// <summary>
  /// Static accessors for the ParameterDefaultValues table, which has one index on name. The
  /// constructor is internal, so no outside code creates instances.
  /// </summary>
  public class ParameterDefaultValues
  {

    internal ParameterDefaultValues()
    {}

    /// <summary>
    /// Handlers are added to the table of the schema passed in, not to a transaction, so they fire
    /// for all later changes to that table.
    /// </summary>
    public static void AddInsertHandler(Schema _schema, InsertEventHandler<ParameterDefaultValue> handler)
    {
     _schema._table_ParameterDefaultValues.AddInsertHandler(handler);
    }

    public static void AddUpdateHandler(Schema _schema, UpdateEventHandler<ParameterDefaultValue> handler)
    {
     _schema._table_ParameterDefaultValues.AddUpdateHandler(handler);
    }

    public static void AddDeleteHandler(Schema _schema, DeleteEventHandler<ParameterDefaultValue> handler)
    {
     _schema._table_ParameterDefaultValues.AddDeleteHandler(handler);
    }
  
    /// <summary>
    /// Insert, Update and Delete act inside the given write transaction right away. Update and
    /// Delete use the cursor's current RowId, so the cursor must be on a row.
    /// </summary>
    public static void Insert(WriteTransaction xact,ParameterDefaultValue row)
    {
     xact._zd._table_ParameterDefaultValues.Insert(xact.write_xact, row);
    }
    
    public static void Update(WriteTransaction xact, ICursor<ParameterDefaultValue> cursor, ParameterDefaultValue row)
    {
     xact._zd._table_ParameterDefaultValues.Update(xact.write_xact, cursor.RowId, row);
    }
    
    public static void Delete(WriteTransaction xact, ICursor<ParameterDefaultValue> cursor)
    {
     xact._zd._table_ParameterDefaultValues.Delete(xact.write_xact, cursor.RowId);
    }

    /// <summary>
    /// The pending calls use the transaction only to reach the schema's table. The row change is
    /// handed to the table without a transaction until ApplyPending passes the write transaction.
    /// </summary>
    public static void InsertPending(WriteTransaction xact, ParameterDefaultValue row)
    {
     xact._zd._table_ParameterDefaultValues.InsertPending(row);
    }
    
    public static void UpdatePending(WriteTransaction xact, ICursor<ParameterDefaultValue> cursor, ParameterDefaultValue row)
    {
     xact._zd._table_ParameterDefaultValues.UpdatePending(cursor.RowId, row);
    }
    
    public static void DeletePending(WriteTransaction xact, ICursor<ParameterDefaultValue> cursor)
    {
     xact._zd._table_ParameterDefaultValues.DeletePending(cursor.RowId);
    }

    /// <summary>
    /// Hands the write transaction to the table so that pending inserts, updates and deletes for
    /// this table take effect in it.
    /// </summary>
    public static void ApplyPending(WriteTransaction xact)
    {
     xact._zd._table_ParameterDefaultValues.ApplyPending(xact.write_xact);
    }

    /// <summary>
    /// Bounds built with 1 and 3 and no name, so the cursor spans the whole name index.
    /// </summary>
    public static ICursor<ParameterDefaultValue> name_(ReadTransaction _xact)
    {
      return new TES.Cursor<ParameterDefaultValue,___lop_key_name_>(_xact._zd._index_table_ParameterDefaultValues_name_, _xact._zd._table_ParameterDefaultValues, new ___lop_key_name_((ushort)1), new ___lop_key_name_((ushort)3));;
    }
    
    /// <summary>
    /// Both bounds carry the given name, with 1 and 3 as prefix, so the cursor covers the rows that
    /// have that name.
    /// </summary>
    public static ICursor<ParameterDefaultValue> name_(ReadTransaction _xact, UBase.Symbol name_)
    {
       return new TES.Cursor<ParameterDefaultValue,___lop_key_name_>(_xact._zd._index_table_ParameterDefaultValues_name_, _xact._zd._table_ParameterDefaultValues, new ___lop_key_name_(name_, (ushort)1), new ___lop_key_name_(name_, (ushort)3));;
    }

    /// <summary>
    /// Index key for the name index. __prefix records how many leading fields are set (0 or 1),
    /// together with the prefix value passed in.
    /// </summary>
    internal struct ___lop_key_name_
    {
      internal ELNEZA.TES.IndexPrefix __prefix;
      internal UBase.Symbol name_;
      
      /// <summary>
      /// The name is a fresh Symbol here; the comparer does not read it unless Field(0) of both
      /// keys is 2.
      /// </summary>
      internal ___lop_key_name_(ushort _prefix)
      {
        name_=new UBase.Symbol();
      
        __prefix=new ELNEZA.TES.IndexPrefix(0,_prefix);
       }
      
      internal ___lop_key_name_(UBase.Symbol name_, ushort _prefix)
      {
        this.name_=name_;
      
        __prefix=new ELNEZA.TES.IndexPrefix(1,_prefix);
      }
    }

    /// <summary>
    /// Orders keys position by position: it first compares Field(0). Only when both give 2 does it
    /// compare the names, and on equal names Field(1) decides. For example, two keys with equal
    /// names where one gives 1 at Field(1) and the other 2 return -1, so the first sorts before.
    /// When Field(0) matches but is not 2, the keys count as equal and the names are ignored.
    /// </summary>
    internal struct ___lop_cmp_name_ : IComparer<___lop_key_name_>
    {
      public int Compare(___lop_key_name_ one, ___lop_key_name_ other)
      {
        int d;
        d = one.__prefix.Field(0)-other.__prefix.Field(0);
        if (d!=0) return d;
        if (one.__prefix.Field(0)!=2) return 0;
        d = one.name_.CompareTo(other.name_);
        if (d!=0) return d;        
        d = one.__prefix.Field(1)-other.__prefix.Field(1);
        if (d!=0) return d;
        return 0;
      }
    }
  }

  /// <summary>
  /// Static accessors for the BaseParameterTypeValues table, indexed by name and then type, with
  /// cursors by all rows, by name, or by name and type.
  /// </summary>
  public class BaseParameterTypeValues
  {
    /// <summary>
    /// One stored row: a name, a type and the value as a Blob. The index key uses name and type
    /// only.
    /// </summary>
    public struct RowType{
      public UBase.Symbol name_;
      public UBase.Symbol type_;
      public UBase.Blob value_;
      
      public RowType(UBase.Symbol name_, UBase.Symbol type_, UBase.Blob value_)
      {
        this.name_ = name_;
        this.type_ = type_;
        this.value_ = value_;
      }
    }

    internal BaseParameterTypeValues()
    {}

    public static void AddInsertHandler(Schema _schema, InsertEventHandler<RowType> handler)
    {
     _schema._table_BaseParameterTypeValues.AddInsertHandler(handler);
    }

    public static void AddUpdateHandler(Schema _schema, UpdateEventHandler<RowType> handler)
    {
     _schema._table_BaseParameterTypeValues.AddUpdateHandler(handler);
    }

    public static void AddDeleteHandler(Schema _schema, DeleteEventHandler<RowType> handler)
    {
     _schema._table_BaseParameterTypeValues.AddDeleteHandler(handler);
    }
  
    /// <summary>
    /// The row operations mirror ParameterDefaultValues: immediate changes need the write
    /// transaction, and Update and Delete act on the cursor's current RowId.
    /// </summary>
    public static void Insert(WriteTransaction xact,RowType row)
    {
     xact._zd._table_BaseParameterTypeValues.Insert(xact.write_xact, row);
    }
    
    public static void Update(WriteTransaction xact, ICursor<RowType> cursor, RowType row)
    {
     xact._zd._table_BaseParameterTypeValues.Update(xact.write_xact, cursor.RowId, row);
    }
    
    public static void Delete(WriteTransaction xact, ICursor<RowType> cursor)
    {
     xact._zd._table_BaseParameterTypeValues.Delete(xact.write_xact, cursor.RowId);
    }

    /// <summary>
    /// Pending changes go to the table without the transaction; ApplyPending below applies them in
    /// it.
    /// </summary>
    public static void InsertPending(WriteTransaction xact, RowType row)
    {
     xact._zd._table_BaseParameterTypeValues.InsertPending(row);
    }
    
    public static void UpdatePending(WriteTransaction xact, ICursor<RowType> cursor, RowType row)
    {
     xact._zd._table_BaseParameterTypeValues.UpdatePending(cursor.RowId, row);
    }
    
    public static void DeletePending(WriteTransaction xact, ICursor<RowType> cursor)
    {
     xact._zd._table_BaseParameterTypeValues.DeletePending(cursor.RowId);
    }

    public static void ApplyPending(WriteTransaction xact)
    {
     xact._zd._table_BaseParameterTypeValues.ApplyPending(xact.write_xact);
    }

    /// <summary>
    /// Unbounded range over the whole name/type index, built from bounds with 1 and 3 and no fields
    /// set.
    /// </summary>
    public static ICursor<RowType> name_type_(ReadTransaction _xact)
    {
      return new TES.Cursor<RowType,___lop_key_name_type_>(_xact._zd._index_table_BaseParameterTypeValues_name_type_, _xact._zd._table_BaseParameterTypeValues, new ___lop_key_name_type_((ushort)1), new ___lop_key_name_type_((ushort)3));;
    }
    
    /// <summary>
    /// Name set and type left as a fresh Symbol, so the cursor covers every type stored for that
    /// name.
    /// </summary>
    public static ICursor<RowType> name_type_(ReadTransaction _xact, UBase.Symbol name_)
    {
       return new TES.Cursor<RowType,___lop_key_name_type_>(_xact._zd._index_table_BaseParameterTypeValues_name_type_, _xact._zd._table_BaseParameterTypeValues, new ___lop_key_name_type_(name_, (ushort)1), new ___lop_key_name_type_(name_, (ushort)3));;
    }
    
    /// <summary>
    /// Both fields set, so the range covers only rows with this name and type.
    /// </summary>
    public static ICursor<RowType> name_type_(ReadTransaction _xact, UBase.Symbol name_, UBase.Symbol type_)
    {
       return new TES.Cursor<RowType, ___lop_key_name_type_>(_xact._zd._index_table_BaseParameterTypeValues_name_type_, _xact._zd._table_BaseParameterTypeValues, new ___lop_key_name_type_(name_, type_, (ushort)1), new ___lop_key_name_type_(name_, type_, (ushort)3));;
    }

    /// <summary>
    /// Two-field key. __prefix's first argument is 0, 1 or 2, the number of leading fields the
    /// constructor sets.
    /// </summary>
    internal struct ___lop_key_name_type_
    {
      internal ELNEZA.TES.IndexPrefix __prefix;
      internal UBase.Symbol name_;
      internal UBase.Symbol type_;
      
      internal ___lop_key_name_type_(ushort _prefix)
      {
        name_=new UBase.Symbol();
      
        type_=new UBase.Symbol();
      
        __prefix=new ELNEZA.TES.IndexPrefix(0,_prefix);
       }
      
      internal ___lop_key_name_type_(UBase.Symbol name_, ushort _prefix)
      {
        this.name_=name_;
      
        type_=new UBase.Symbol();
      
        __prefix=new ELNEZA.TES.IndexPrefix(1,_prefix);
      }
      
      internal ___lop_key_name_type_(UBase.Symbol name_, UBase.Symbol type_, ushort _prefix)
      {
        this.name_=name_;
      
        this.type_=type_;
      
        __prefix=new ELNEZA.TES.IndexPrefix(2,_prefix);
      }
    }

    /// <summary>
    /// Same scheme as the single-name comparer, one level deeper. Names are compared only when both
    /// keys give 2 at Field(0), and types only when both also give 2 at Field(1). The last value at
    /// Field(2) breaks ties. For a name-only bound against a row with the same name, the order
    /// comes from Field(1), not from the type.
    /// </summary>
    internal struct ___lop_cmp_name_type_ : IComparer<___lop_key_name_type_>
    {
      public int Compare(___lop_key_name_type_ one, ___lop_key_name_type_ other)
      {
        int d;
        d = one.__prefix.Field(0)-other.__prefix.Field(0);
        if (d!=0) return d;
        if (one.__prefix.Field(0)!=2) return 0;
        d = one.name_.CompareTo(other.name_);
        if (d!=0) return d;        
        d = one.__prefix.Field(1)-other.__prefix.Field(1);
        if (d!=0) return d;
        if (one.__prefix.Field(1)!=2) return 0;
        d = one.type_.CompareTo(other.type_);
        if (d!=0) return d;        
        d = one.__prefix.Field(2)-other.__prefix.Field(2);
        if (d!=0) return d;
        return 0;
      }
    }
  }

  /// <summary>
  /// Same layout as BaseParameterTypeValues, but backed by its own table and index in the schema,
  /// so rows and handlers are kept apart.
  /// </summary>
  public class ParameterTypeValues
  {
    public struct RowType{
      public UBase.Symbol name_;
      public UBase.Symbol type_;
      public UBase.Blob value_;
      
      public RowType(UBase.Symbol name_, UBase.Symbol type_, UBase.Blob value_)
      {
        this.name_ = name_;
        this.type_ = type_;
        this.value_ = value_;
      }
    }

    internal ParameterTypeValues()
    {}

    /// <summary>
    /// Handlers are registered on this schema's ParameterTypeValues table only.
    /// </summary>
    public static void AddInsertHandler(Schema _schema, InsertEventHandler<RowType> handler)
    {
     _schema._table_ParameterTypeValues.AddInsertHandler(handler);
    }

    public static void AddUpdateHandler(Schema _schema, UpdateEventHandler<RowType> handler)
    {
     _schema._table_ParameterTypeValues.AddUpdateHandler(handler);
    }

    public static void AddDeleteHandler(Schema _schema, DeleteEventHandler<RowType> handler)
    {
     _schema._table_ParameterTypeValues.AddDeleteHandler(handler);
    }
  
    /// <summary>
    /// Writes go straight into the transaction; for Update and Delete, the cursor's RowId picks the
    /// row.
    /// </summary>
    public static void Insert(WriteTransaction xact,RowType row)
    {
     xact._zd._table_ParameterTypeValues.Insert(xact.write_xact, row);
    }
    
    public static void Update(WriteTransaction xact, ICursor<RowType> cursor, RowType row)
    {
     xact._zd._table_ParameterTypeValues.Update(xact.write_xact, cursor.RowId, row);
    }
    
    public static void Delete(WriteTransaction xact, ICursor<RowType> cursor)
    {
     xact._zd._table_ParameterTypeValues.Delete(xact.write_xact, cursor.RowId);
    }

    /// <summary>
    /// Pending changes are recorded on the table and need ApplyPending with a write transaction to
    /// take effect.
    /// </summary>
    public static void InsertPending(WriteTransaction xact, RowType row)
    {
     xact._zd._table_ParameterTypeValues.InsertPending(row);
    }
    
    public static void UpdatePending(WriteTransaction xact, ICursor<RowType> cursor, RowType row)
    {
     xact._zd._table_ParameterTypeValues.UpdatePending(cursor.RowId, row);
    }
    
    public static void DeletePending(WriteTransaction xact, ICursor<RowType> cursor)
    {
     xact._zd._table_ParameterTypeValues.DeletePending(cursor.RowId);
    }

    public static void ApplyPending(WriteTransaction xact)
    {
     xact._zd._table_ParameterTypeValues.ApplyPending(xact.write_xact);
    }

    /// <summary>
    /// Spans the whole index: no fields set, with 1 and 3 as the bounds' prefix values.
    /// </summary>
    public static ICursor<RowType> name_type_(ReadTransaction _xact)
    {
      return new TES.Cursor<RowType,___lop_key_name_type_>(_xact._zd._index_table_ParameterTypeValues_name_type_, _xact._zd._table_ParameterTypeValues, new ___lop_key_name_type_((ushort)1), new ___lop_key_name_type_((ushort)3));;
    }
    
    /// <summary>
    /// Covers all types for the given name, in type order.
    /// </summary>
    public static ICursor<RowType> name_type_(ReadTransaction _xact, UBase.Symbol name_)
    {
       return new TES.Cursor<RowType,___lop_key_name_type_>(_xact._zd._index_table_ParameterTypeValues_name_type_, _xact._zd._table_ParameterTypeValues, new ___lop_key_name_type_(name_, (ushort)1), new ___lop_key_name_type_(name_, (ushort)3));;
    }
    
    /// <summary>
    /// Narrowest range: exact name and type.
    /// </summary>
    public static ICursor<RowType> name_type_(ReadTransaction _xact, UBase.Symbol name_, UBase.Symbol type_)
    {
       return new TES.Cursor<RowType, ___lop_key_name_type_>(_xact._zd._index_table_ParameterTypeValues_name_type_, _xact._zd._table_ParameterTypeValues, new ___lop_key_name_type_(name_, type_, (ushort)1), new ___lop_key_name_type_(name_, type_, (ushort)3));;
    }

    /// <summary>
    /// Key for this table's name/type index. It is separate from the BaseParameterTypeValues key
    /// type, though its fields and constructors match.
    /// </summary>
    internal struct ___lop_key_name_type_
    {
      internal ELNEZA.TES.IndexPrefix __prefix;
      internal UBase.Symbol name_;
      internal UBase.Symbol type_;
      
      internal ___lop_key_name_type_(ushort _prefix)
      {
        name_=new UBase.Symbol();
      
        type_=new UBase.Symbol();
      
        __prefix=new ELNEZA.TES.IndexPrefix(0,_prefix);
       }
      
      internal ___lop_key_name_type_(UBase.Symbol name_, ushort _prefix)
      {
        this.name_=name_;
      
        type_=new UBase.Symbol();
      
        __prefix=new ELNEZA.TES.IndexPrefix(1,_prefix);
      }
      
      internal ___lop_key_name_type_(UBase.Symbol name_, UBase.Symbol type_, ushort _prefix)
      {
        this.name_=name_;
      
        this.type_=type_;
      
        __prefix=new ELNEZA.TES.IndexPrefix(2,_prefix);
      }
    }

    /// <summary>
    /// Compares the same way as the BaseParameterTypeValues comparer. The order is Field(0), then
    /// the name, then Field(1), then the type, then Field(2), and each symbol is read only when
    /// both keys give 2 at the field before it.
    /// </summary>
    internal struct ___lop_cmp_name_type_ : IComparer<___lop_key_name_type_>
    {
      public int Compare(___lop_key_name_type_ one, ___lop_key_name_type_ other)
      {
        int d;
        d = one.__prefix.Field(0)-other.__prefix.Field(0);
        if (d!=0) return d;
        if (one.__prefix.Field(0)!=2) return 0;
        d = one.name_.CompareTo(other.name_);
        if (d!=0) return d;        
        d = one.__prefix.Field(1)-other.__prefix.Field(1);
        if (d!=0) return d;
        if (one.__prefix.Field(1)!=2) return 0;
        d = one.type_.CompareTo(other.type_);
        if (d!=0) return d;        
        d = one.__prefix.Field(2)-other.__prefix.Field(2);
        if (d!=0) return d;
        return 0;
      }
    }
  }
}
