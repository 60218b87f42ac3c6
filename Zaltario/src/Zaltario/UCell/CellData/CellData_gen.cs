using System;
using System.Collections.Generic;
using TalreLio.System.Collections.Generic;
using TalreLio.Zaltario.UBase;
using TalreLio.Zaltario.UCell;
using TalreLio.Zaltario.UCell.CellData;
//---------------------------------------------------------------------------------------------------------
namespace Zaltario.UCell.CellData
{

    /// Server interface for schema UCell::CellData
    public interface Server
    { 
        /// <summary>
        /// Each call receives the schema it was dispatched from; returns whether the object has a
        /// containing cell, and when false the cell out value carries no meaning.
        /// </summary>
        bool get_child(Schema _schema, UBase.UObject obj, out Cell cell);
        SortedSet< UBase.UObject > get_contents(Schema _schema, Cell cell);
        void remove_object(Schema _schema, UBase.UObject obj);
        /// <summary>
        /// Sightings arrive as Route rows; the client side sends them one-way and never waits for a
        /// reply.
        /// </summary>
        void apply_sightings(Schema _schema, LinkedList< Route.RowType > sightings);
    }

    /// Schema class for UCell::CellData
    public partial class Schema : UBase.IConvertibleSchema, IDisposable
    {
        internal ELNEZA.TES.Schema _zd; // contained alter ego
        internal ELNEZA.TES.Client _zc; // client object (null if service-process)
        ELNEZA.TES.Persistent _zp; // persistent object (null if dataless)
        List< UBase.SchemaConverter > _zl; // converters to be applied at Serve
        _Server _zs; // server object (null if client-process)
        bool _rxpo; // whether to override precondition in ReadTransaction

        UBase.InvocationData _invd; // InvocationData of current/last transaction
        internal ELNEZA.TES.Table< Route.RowType > _table_Route;
        internal ELNEZA.TES.Index< Route.RowType, Route.___lop_key_object_ > _index_table_Route_object_;

        /// Create schema.
        public Schema(bool dataless) {
            _zl = new List< UBase.SchemaConverter >();
            _zd = new ELNEZA.TES.Schema(dataless);
            // Registers Cell as a subtype of Object before tables are built, so narrowing a Cell
            // from an Object can succeed in this process.
            UBase.Inheritance.Assert("UCell::Cell", "UBase::Object");
            UBase.Inheritance.Globalise();
            // The table is keyed by ulong row ids, which are what cursors hand to Update and
            // Delete.
            _table_Route = new ELNEZA.TES.Table< Route.RowType >(_zd, new TalreLio.Zaltario.UCell.CellData.Route.RowType(), new UBase.DictionaryMarshaller< ulong, TalreLio.System.UInt64, Route.RowType, TalreLio.Zaltario.UCell.CellData.Route.RowType >());
            // Dataless schemas get no index, so the Route cursors and CreateSchemaContents need a
            // schema built with dataless false.
            if (!dataless)
                _index_table_Route_object_ = new ELNEZA.TES.Index< Route.RowType, Route.___lop_key_object_ >(_table_Route,
                                                                                                           new ELNEZA.TES.Projection< Route.RowType, Route.___lop_key_object_ >((Route.RowType _x) => 
                                                                                                                                                                                  new Route.___lop_key_object_(_x.object_, 2)),
                                                                                                           new Route.___lop_cmp_object_());
        }

        /// Property: whether to override precondition in ReadTransaction.
        public bool ReadTransactionPreconditionOverride { get { return _rxpo; } set { _rxpo = value; } }
      
        /// Property: name of authenticated user behind connection (client only).
        public UBase.ZeroedBinaryString AuthenticatedUser { get { if (_zc == null) return null; else return _zc.GetAuthenticatedUser(); } }

        /// Property: invocation data of current/last transaction.
        public UBase.InvocationData InvocationData { get { return _invd; } set { _invd = value; } }

        /// Step 4 of 4 of IDisposable pattern: dispose of managed and unmanaged resources.
        public void Dispose() { // implement IDisposable
            // SuppressFinalize is called after disposal, so a throw from Disconnect leaves the
            // finalizer registered.
            DisposeManaged();
            GC.SuppressFinalize(this);
        }
      
        /// Step 3 of 4 of IDisposable pattern: perform disposal of managed resources.
        protected virtual void DisposeManaged() {
            Disconnect();
        }

        /// Disconnect from service.
        public void Disconnect() {
            // Both sides are released and nulled, so calling Disconnect twice, or on a
            // never-connected schema, does nothing more.
            if (_zc != null) _zc.Dispose();
            _zc = null;
            if (_zs != null) _zs.Dispose();
            _zs = null;
        }

        /// Get conversion hook (applying to this process only).
        public UBase.SchemaConversionHook GetHook() {
            UBase.SchemaConversionHook hook = new UBase.SchemaConversionHook();
            hook.Hook(_zd);
            return hook;
        }

        /// Add a converter to be applied to this schema at service connection.
        public void AddConverter(UBase.SchemaConverter converter) {
            _zl.Add(converter);
        }

        /// Factory method: create a read transaction.Throws exception if schema is dataless or disconnected (non-client).
        public ReadTransaction ReadTransaction() {
            // Setting the override skips both checks, so a transaction can be created on a
            // dataless or unconnected schema.
            if (!ReadTransactionPreconditionOverride && _zd.IsDataless())
                throw new UBase.ClientException("Attempt to create ReadTransaction on dataless schema", "UCell%CellData");
            if (!ReadTransactionPreconditionOverride && _zs == null && _zc == null)
                throw new UBase.ClientException("Attempt to create ReadTransaction on disconnected schema", "UCell%CellData");
            return new UCell.CellData.ReadTransaction(new ELNEZA.TES.ReadTransaction(this._zd), this);
        }

        /// Factory method: create a write transaction. Returns null if schema is dataless.
        public WriteTransaction WriteTransaction() {
            WriteTransaction xact = null;
            // Unlike ReadTransaction this does not throw; callers must check for null before using
            // the result.
            if (!_zd.IsDataless())
                xact = new UCell.CellData.WriteTransaction(new ELNEZA.TES.WriteTransaction(this._zd), this);
            return xact;
        }

        /// Client method: connect as client.
        public void ConnectAsClient() {
            ConnectAsClient(null);
        }

        /// Client method: connect as client with cell name.
        public void ConnectAsClient(string cell_name) {
            string service_name = "UCell%CellData";
            // With a cell name the service becomes "name%UCell%CellData", so a client must use the
            // same name the server derived from its cell id.
            if (cell_name != null) service_name = cell_name + "%" + service_name;
            _zc = new ELNEZA.TES.Client(_zd, service_name, true);
            // Blocks until the local copy has been synchronised with the service.
            _zc.Sync();
        }

        /// Server method: connect as server.
        public void ConnectAsServer( Server service_impl, bool persistent, uint schema_major_version, uint schema_minor_version ) {
            string service_name = "UCell%CellData";
            CreateSchemaContents(service_impl, persistent, service_name, schema_major_version, schema_minor_version);
            _zs = new UCell.CellData._Server(this, service_impl, service_name);
        }

        /// Server method: connect as server with cell name.
        public void ConnectAsServer( Server service_impl, bool persistent, uint schema_major_version, uint schema_minor_version, UCell.Cell cell ) {
            // Uses the cell id's string form as the prefix, matching the client's "name%" form.
            string service_name = cell.Id.ToString() + "%UCell%CellData";
            CreateSchemaContents(service_impl, persistent, service_name, schema_major_version, schema_minor_version);
            _zs = new UCell.CellData._Server(this, service_impl, service_name, cell);
        }

        void CreateSchemaContents(Server service_impl, bool persistent, string service_name, uint schema_major_version, uint schema_minor_version) {       
            if (persistent) {
                // Converters are handed over before Init, so only those added with AddConverter
                // before connecting take effect.
                _zp = new ELNEZA.TES.Persistent(_zd, 300, schema_major_version, schema_minor_version);
                foreach (UBase.SchemaConverter sc in _zl)
                    _zp.AddConverter(sc);
                _zp.Init(service_name);
            }
            // Marks the object index as a unique key, so each tagged object has at most one Route
            // row; it needs the index made by a non-dataless schema.
            new ELNEZA.TES.IsKey< UCell.CellData.Route.RowType, UCell.CellData.Route.___lop_key_object_ >(_index_table_Route_object_);
        }

        /// Server method: dispatch service requests (blocking) and return on timeout or idle connection (ms).
        public void Dispatch(Int32 timeout) {
            // Throws if called on a schema that was never connected as server, because _zs is
            // still null.
            _zs.Serve(timeout);
        }

        /// Use this to handle commit events (server or client).
        public void AddCommitHandler(UBase.CommitEventHandler handler) {
            _zd.AddUserCommitHandler(handler);
        }

        /// Use this to handle establish events (client).
        public void AddEstablishHandler(UBase.EstablishEventHandler handler) {
            _zd.AddUserEstablishHandler(handler);
        }

        /// Use this to handle invalid events (client).
        public void AddInvalidHandler(UBase.InvalidEventHandler handler) {
            _zd.AddUserInvalidHandler(handler);
        }

        /// Remote procedure invocation (client, outside transaction): Get cell containing object. 
        public bool get_child(UBase.UObject obj, out Cell cell) {
            // Only a connected client may invoke; a server-process schema has _zc null and throws
            // here too.
            if (_zc == null)
                throw new UBase.ClientException("Attempt to invoke remote procedure get_child on disconnected client schema", "UCell%CellData");

            TalreLio.Zaltario.UBase.UObject _marshaller_obj = default(TalreLio.Zaltario.UBase.UObject);
            TalreLio.Zaltario.UCell.Cell _marshaller_cell = default(TalreLio.Zaltario.UCell.Cell);
            bool _result;
            TalreLio.System.Boolean _marshaller_rv = default(TalreLio.System.Boolean);
            System.IO.MemoryStream _ostr = new System.IO.MemoryStream();
            System.IO.BinaryWriter _writer = new ELNEZA.Marshalling.UBinaryWriter(_ostr);
            // Request layout is the procedure symbol, then the arguments in declaration order,
            // then invocation data; the server must read them in this order.
            new TalreLio.Zaltario.UBase.Symbol().Marshall(_writer, new UBase.Symbol("UCell::CellData::get_child"));
            _marshaller_obj.Marshall(_writer, ref obj);
            TalreLio.Zaltario.UBase.InvocationData _invdatum = default(TalreLio.Zaltario.UBase.InvocationData);
            _invdatum.Marshall(_writer, ELNEZA.TES.InvocationDataFactory.CreateInvocationData(_zc));
            // The second argument false makes this a request/reply call; a null stream means the
            // call failed.
            System.IO.Stream _istr = _zc.Invoke(_ostr, false);
            if (_istr == null) throw new UBase.ClientException( "Remote invocation of get_child failed", "UCell%CellData");
            System.IO.BinaryReader _reader = new ELNEZA.Marshalling.UBinaryReader(_istr);
            // Reply fields are read in the order the server writes them: the out parameter first,
            // then the return value.
            _marshaller_cell.Unmarshall(_reader, out cell);
            _marshaller_rv.Unmarshall(_reader, out _result);
            return _result;
        }

        /// Remote procedure invocation (client, outside transaction): Get contents of cell. 
        public SortedSet< UBase.UObject > get_contents(Cell cell) {
            if (_zc == null)
                throw new UBase.ClientException("Attempt to invoke remote procedure get_contents on disconnected client schema", "UCell%CellData");

            TalreLio.Zaltario.UCell.Cell _marshaller_cell = default(TalreLio.Zaltario.UCell.Cell);
            SortedSet< UBase.UObject > _result;
            TalreLio.System.Collections.Generic.SortedSet< UBase.UObject, TalreLio.Zaltario.UBase.UObject > _marshaller_rv = default(TalreLio.System.Collections.Generic.SortedSet< UBase.UObject, TalreLio.Zaltario.UBase.UObject >);
            System.IO.MemoryStream _ostr = new System.IO.MemoryStream();
            System.IO.BinaryWriter _writer = new ELNEZA.Marshalling.UBinaryWriter(_ostr);
            new TalreLio.Zaltario.UBase.Symbol().Marshall(_writer, new UBase.Symbol("UCell::CellData::get_contents"));
            _marshaller_cell.Marshall(_writer, ref cell);
            TalreLio.Zaltario.UBase.InvocationData _invdatum = default(TalreLio.Zaltario.UBase.InvocationData);
            _invdatum.Marshall(_writer, ELNEZA.TES.InvocationDataFactory.CreateInvocationData(_zc));
            System.IO.Stream _istr = _zc.Invoke(_ostr, false);
            if (_istr == null) throw new UBase.ClientException( "Remote invocation of get_contents failed", "UCell%CellData");
            System.IO.BinaryReader _reader = new ELNEZA.Marshalling.UBinaryReader(_istr);
            _marshaller_rv.Unmarshall(_reader, out _result);
            return _result;
        }

        /// Remote procedure invocation (client, outside transaction): Remove object from cell.
        public void remove_object(UBase.UObject obj) {
            if (_zc == null)
                throw new UBase.ClientException("Attempt to invoke remote procedure remove_object on disconnected client schema", "UCell%CellData");

            TalreLio.Zaltario.UBase.UObject _marshaller_obj = default(TalreLio.Zaltario.UBase.UObject);
            System.IO.MemoryStream _ostr = new System.IO.MemoryStream();
            System.IO.BinaryWriter _writer = new ELNEZA.Marshalling.UBinaryWriter(_ostr);
            new TalreLio.Zaltario.UBase.Symbol().Marshall(_writer, new UBase.Symbol("UCell::CellData::remove_object"));
            _marshaller_obj.Marshall(_writer, ref obj);
            TalreLio.Zaltario.UBase.InvocationData _invdatum = default(TalreLio.Zaltario.UBase.InvocationData);
            _invdatum.Marshall(_writer, ELNEZA.TES.InvocationDataFactory.CreateInvocationData(_zc));
            System.IO.Stream _istr = _zc.Invoke(_ostr, false);
            if (_istr == null) throw new UBase.ClientException( "Remote invocation of remove_object failed", "UCell%CellData");
            // The reply carries no data; only its arrival is checked.
            System.IO.BinaryReader _reader = new ELNEZA.Marshalling.UBinaryReader(_istr);
        }

        /// Remote procedure invocation (client, outside transaction): Apply sightings to cell. 
        public void apply_sightings(LinkedList< Route.RowType > sightings) {
            if (_zc == null)
                throw new UBase.ClientException("Attempt to invoke remote procedure apply_sightings on disconnected client schema", "UCell%CellData");

            TalreLio.System.Collections.Generic.LinkedList< Route.RowType, TalreLio.Zaltario.UCell.CellData.Route.RowType > _marshaller_sightings = default(TalreLio.System.Collections.Generic.LinkedList< Route.RowType, TalreLio.Zaltario.UCell.CellData.Route.RowType >);
            System.IO.MemoryStream _ostr = new System.IO.MemoryStream();
            System.IO.BinaryWriter _writer = new ELNEZA.Marshalling.UBinaryWriter(_ostr);
            new TalreLio.Zaltario.UBase.Symbol().Marshall(_writer, new UBase.Symbol("UCell::CellData::apply_sightings"));
            _marshaller_sightings.Marshall(_writer, ref sightings);
            TalreLio.Zaltario.UBase.InvocationData _invdatum = default(TalreLio.Zaltario.UBase.InvocationData);
            _invdatum.Marshall(_writer, ELNEZA.TES.InvocationDataFactory.CreateInvocationData(_zc));
            // One-way call: the returned stream is ignored, so failures are not reported to the
            // caller.
            _zc.Invoke(_ostr, true);
        }
    }

    /// Read transaction class for schema UCell::CellData
    public class ReadTransaction : IDisposable
    {
        internal Schema _zd; // schema owner of transaction
        internal ELNEZA.TES.ReadTransaction read_xact; // contained alter ego

        internal ReadTransaction(ELNEZA.TES.ReadTransaction read_xact, Schema _zd) {
            this.read_xact = read_xact; this._zd = _zd;
        }

        /// Abort read transaction.
        public virtual void Dispose() {
            read_xact.Dispose();
        }
    }

    /// Write transaction class for schema UCell::CellData
    public class WriteTransaction : ReadTransaction
    {
        internal ELNEZA.TES.WriteTransaction write_xact; // contained alter ego
     
        /// <summary>
        /// The base read transaction is null, so the base Dispose must never run for a write
        /// transaction; the override disposes only write_xact.
        /// </summary>
        internal WriteTransaction(ELNEZA.TES.WriteTransaction write_xact, Schema _zd) : base(null, _zd) {
            this.write_xact = write_xact;
        }

        /// Abort any changes to database.
        public override void Dispose() {
            write_xact.Dispose();
        }

        /// Commit changes to database.
        public void Commit() {
            write_xact.Commit();
        }

        /// Rollback changes to database.
        public void Rollback() {
            write_xact.Rollback();
        }
    }

    /// Definitions pertaining to table Route
    public class Route
    {
        internal Route() {} // prevent construction

        /// Row type.    
        public struct RowType : IComparable< Route.RowType >, IEquatable< Route.RowType>
        {
            /// Tagged object in the cell
            public UBase.UObject object_;

            /// Cell containing tagged object
            public Cell cell_;

            /// Last modification time
            public System.DateTime modified_;

            /// Equality operator
            public static bool operator ==(RowType x, RowType y) { return x.CompareTo(y) == 0; }
            /// Inequality operator
            public static bool operator !=(RowType x, RowType y) { return x.CompareTo(y) != 0; }
            /// Ordering operator
            public static bool operator <(RowType x, RowType y) { return x.CompareTo(y) < 0; }
            /// Ordering operator
            public static bool operator >(RowType x, RowType y) { return x.CompareTo(y) > 0; }
            /// Constructor
            public RowType(UBase.UObject object_ , Cell cell_ , System.DateTime modified_ ) { this.object_ = object_; this.cell_ = cell_; this.modified_ = modified_; }
            /// Test if row has same value as other object
            public override bool Equals(object obj) { if (obj == null) { return false; } try { RowType o_ = (RowType) obj; return Equals(o_); } catch (InvalidCastException) { return false; } }
            /// Calculate hash code
            public override int GetHashCode() { return 1 * object_.GetHashCode() * cell_.GetHashCode() * modified_.GetHashCode(); }

            ///Comparison function
            public int CompareTo(RowType other)
            {
                // Rows order by object, then cell, then modified time, which matches the object
                // index's leading key.
                if (object_ != other.object_) { if (object_ < other.object_) return -1; return 1; } 
                if (cell_ != other.cell_) { if (cell_ < other.cell_) return -1; return 1; } 
                if (modified_ != other.modified_) { if (modified_ < other.modified_) return -1; return 1; } 
                return 0;
            }
      
            /// Test if row has same value as other row
            public bool Equals(RowType other) { return CompareTo(other) == 0; }
        } // type RowType

        /// Attach insert event handler to table
        public static void AddInsertHandler(Schema _schema, UBase.InsertEventHandler< RowType > handler) { _schema._table_Route.AddInsertHandler(handler); }
        /// Attach update event handler to table
        public static void AddUpdateHandler(Schema _schema, UBase.UpdateEventHandler< RowType > handler) { _schema._table_Route.AddUpdateHandler(handler); }
        /// Attach delete event handler to table
        public static void AddDeleteHandler(Schema _schema, UBase.DeleteEventHandler< RowType > handler) { _schema._table_Route.AddDeleteHandler(handler); }
        /// Insert row into table
        public static void Insert(WriteTransaction xact, RowType row) { xact._zd._table_Route.Insert(xact.write_xact, row); }
        /// Update row in table
        public static void Update(WriteTransaction xact, UBase.ICursor< RowType > cursor, RowType row) { xact._zd._table_Route.Update(xact.write_xact, cursor.RowId, row); }
        /// Delete row from table
        public static void Delete(WriteTransaction xact, UBase.ICursor< RowType > cursor) { xact._zd._table_Route.Delete(xact.write_xact, cursor.RowId); }
        /// Insert row into pending set (see ApplyPending)
        public static void InsertPending(WriteTransaction xact, RowType row) { xact._zd._table_Route.InsertPending(row); }
        /// Update row in pending set (see ApplyPending)
        public static void UpdatePending(WriteTransaction xact, UBase.ICursor< RowType > cursor, RowType row) { xact._zd._table_Route.UpdatePending(cursor.RowId, row); }
        /// Delete row from pending set (see ApplyPending)
        public static void DeletePending(WriteTransaction xact, UBase.ICursor< RowType > cursor) { xact._zd._table_Route.DeletePending(cursor.RowId); }
        /// Apply modifications to table from sorted pending set
        public static void ApplyPending(WriteTransaction xact) { xact._zd._table_Route.ApplyPending(xact.write_xact); }
        /// <summary>
        /// Index key for table Route by object, with a prefix that lets cursors form lower and
        /// upper bounds.
        /// </summary>
        internal struct ___lop_key_object_ {
            internal ELNEZA.TES.IndexPrefix __prefix;
            internal UBase.UObject object_;
            /// <summary>
            /// Prefix field 0 is 0 here, so this key carries no object and compares equal to any
            /// other key with field 0 of 0.
            /// </summary>
            internal ___lop_key_object_(ushort _prefix) {this.object_ = new UBase.UObject(); this.__prefix = new ELNEZA.TES.IndexPrefix(0, _prefix); }
            /// <summary>
            /// Keys built from an object use field 0 of 1; the index projection itself uses 2 as
            /// the second argument.
            /// </summary>
            internal ___lop_key_object_(UBase.UObject object_, ushort _prefix) {this.object_ = object_; this.__prefix = new ELNEZA.TES.IndexPrefix(1, _prefix);}
        }
        internal struct ___lop_cmp_object_ : IComparer< Route.___lop_key_object_> {
            public int Compare( Route.___lop_key_object_ one, Route.___lop_key_object_ other) {
                int result = 0; // key component: "moiety" (explicit)
                // Keys first split on prefix field 0; object comparison only happens when both
                // have field 0 equal to 2.
                result = one.__prefix.Field(0) - other.__prefix.Field(0);
                if (result != 0) return result;
                if (one.__prefix.Field(0) != 2) return 0;
                result = one.object_.CompareTo(other.object_);
                if (result != 0) return result;
                // Field 1 ties break last, so bounds with 1 and 3 bracket index entries stamped
                // with 2 for the same object.
                result = one.__prefix.Field(1) - other.__prefix.Field(1);
                 if (result != 0) return result;
                return 0;
            }
        }
        /// Create cursor of rows
        public static UBase.ICursor< RowType > object_(ReadTransaction _xact) { return new ELNEZA.TES.Cursor< RowType, ___lop_key_object_ >(_xact._zd._index_table_Route_object_, _xact._zd._table_Route, new ___lop_key_object_( 1), new ___lop_key_object_( 3)); }
        /// Create cursor of rows
        public static UBase.ICursor< RowType > object_(ReadTransaction _xact, UBase.UObject object_) { return new ELNEZA.TES.Cursor< RowType, ___lop_key_object_ >(_xact._zd._index_table_Route_object_, _xact._zd._table_Route, new ___lop_key_object_(object_, 1), new ___lop_key_object_(object_, 3)); }
    } // class Route

}
// end of CellData_gen.cs
