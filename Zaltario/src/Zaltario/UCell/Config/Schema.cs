/*
 * Binds a cell configuration model to an ELNEZA.TES schema and lets the process act either as a
 * client of the "UCell%Config" service or as its server. The model has two tables: Names, indexed
 * by name and by cell, and Hierarchy, indexed by parent-child pair, by parent and by child. The
 * constructor builds the tables and, unless the schema is dataless, their indexes. ConnectAsClient
 * then sets _zc, while ConnectAsServer sets up optional persistence and the key and reference
 * declarations before it sets _zs. Transactions and the remote procedure wrappers depend on which
 * of these is set, and Disconnect or Dispose releases both. Converters only take effect if
 * AddConverter is called before a persistent ConnectAsServer, since that is the only point where
 * they are copied into the store.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ELNEZA.Marshalling;
using ELNEZA.TES;
using Zaltario.UBase;

namespace Zaltario.UCell.Config {
    public class Schema : IConvertibleSchema, IDisposable {
        /// <summary>
        /// Underlying schema that every table, index, transaction and event handler below is
        /// attached to.
        /// </summary>
        internal ELNEZA.TES.Schema _zd;
        /// <summary>
        /// Set only by ConnectAsClient and cleared by Disconnect; each remote procedure method
        /// throws while it is null.
        /// </summary>
        internal ELNEZA.TES.Client _zc;
        /// <summary>
        /// Created only when ConnectAsServer is called with persistent set to true.
        /// </summary>
        ELNEZA.TES.Persistent _zp;
        /// <summary>
        /// Converters collected by AddConverter; they are read only when a persistent store is
        /// created.
        /// </summary>
        List<SchemaConverter> _zl;
        /// <summary>
        /// Server endpoint set by ConnectAsServer; Dispatch serves requests through it.
        /// </summary>
        _Server _zs;

        /// <summary>
        /// When true, ReadTransaction skips both its dataless check and its connection check.
        /// </summary>
        bool _rxpo;

        public bool ReadTransactionPreconditionOverride { get { return _rxpo; } set { _rxpo = value; } }

        /// <summary>
        /// With dataless true, only the two tables are built and every index field stays null. The
        /// Inheritance calls run on each construction, before any table is created.
        /// </summary>
        public Schema(bool dataless) {
            _zl = new List<SchemaConverter>();
            _zd = new ELNEZA.TES.Schema(dataless);
            Inheritance.Assert("UCell::Cell", "UBase::Object");
            Inheritance.Globalise();
            // The marshaller pairs a ulong key type with the Names row type for storing rows in
            // the table.
            _table_Names = new Table<Names.RowType>(
                _zd,
                new TalreLio.Zaltario.UCell.Config.Names.RowType(),
                new DictionaryMarshaller<ulong, TalreLio.System.UInt64, Names.RowType, TalreLio.Zaltario.UCell.Config.Names.RowType>()
            );
            // Each index is guarded separately, so for a dataless schema none of the index fields
            // is assigned.
            if( !dataless ) {
                // The projection builds the key from the row's name_ field. Each key in this file
                // is built with the same constant (ushort) 2 as its second argument.
                _index_table_Names_name_ = new Index<Names.RowType, Names.___lop_key_name_>(
                    _table_Names,
                    new Projection<Names.RowType, Names.___lop_key_name_>(
                        (_x) => { return new Names.___lop_key_name_(_x.name_  , (ushort) 2); }
                    ),
                    new Names.___lop_cmp_name_()
                );
            }
            if( !dataless ) {
                // Same pattern as the name index, keyed on the row's cell_ field with its own
                // comparer.
                _index_table_Names_cell_ = new Index<Names.RowType, Names.___lop_key_cell_>(
                    _table_Names,
                    new Projection<Names.RowType, Names.___lop_key_cell_>(
                        (_x) => { return new Names.___lop_key_cell_(_x.cell_  , (ushort) 2); }
                    ),
                    new Names.___lop_cmp_cell_()
                );
            }
            // Hierarchy rows go through the same kind of marshaller as Names rows, with a ulong
            // key type.
            _table_Hierarchy = new Table<Hierarchy.RowType>(
                _zd,
                new TalreLio.Zaltario.UCell.Config.Hierarchy.RowType(),
                new DictionaryMarshaller<ulong, TalreLio.System.UInt64, Hierarchy.RowType, TalreLio.Zaltario.UCell.Config.Hierarchy.RowType>()
            );
            if( !dataless ) {
                // A composite key of parent_ and child_, so the comparer orders rows by the pair
                // rather than by either field alone.
                _index_table_Hierarchy_parent_child_ = new Index<Hierarchy.RowType, Hierarchy.___lop_key_parent_child_>(
                    _table_Hierarchy,
                    new Projection<Hierarchy.RowType, Hierarchy.___lop_key_parent_child_>(
                        (_x) => { return new Hierarchy.___lop_key_parent_child_(_x.parent_  , _x.child_  , (ushort) 2); }
                    ),
                    new Hierarchy.___lop_cmp_parent_child_()
                );
            }
            if( !dataless ) {
                // Keyed on parent_ alone. CreateSchemaContents declares no IsKey on this index, so
                // several rows may share one parent.
                _index_table_Hierarchy_parent_ = new Index<Hierarchy.RowType, Hierarchy.___lop_key_parent_>(
                    _table_Hierarchy,
                    new Projection<Hierarchy.RowType, Hierarchy.___lop_key_parent_>(
                        (_x) => { return new Hierarchy.___lop_key_parent_(_x.parent_  , (ushort) 2); }
                    ),
                    new Hierarchy.___lop_cmp_parent_()
                );
            }
            if( !dataless ) {
                // Keyed on child_ alone. Unlike the parent index, it is declared as a key in
                // CreateSchemaContents.
                _index_table_Hierarchy_child_ = new Index<Hierarchy.RowType, Hierarchy.___lop_key_child_>(
                    _table_Hierarchy,
                    new Projection<Hierarchy.RowType, Hierarchy.___lop_key_child_>(
                        (_x) => { return new Hierarchy.___lop_key_child_(_x.child_  , (ushort) 2); }
                    ),
                    new Hierarchy.___lop_cmp_child_()
                );
            }
        }

        // Internal tables and index accessors.
        // ------------------------------------
        internal Table< Names.RowType                               > _table_Names       ;
        /// <summary>
        /// Each index field pairs a row type with the key struct that its projection in the
        /// constructor produces.
        /// </summary>
        internal Index< Names.RowType, Names.___lop_key_name_       > _index_table_Names_name_   ;
        internal Index< Names.RowType, Names.___lop_key_cell_       > _index_table_Names_cell_   ;
        internal Table< Hierarchy.RowType                           > _table_Hierarchy   ;
        internal Index< Hierarchy.RowType, Hierarchy.___lop_key_parent_child_ > _index_table_Hierarchy_parent_child_;
        internal Index< Hierarchy.RowType, Hierarchy.___lop_key_parent_ > _index_table_Hierarchy_parent_;
        internal Index< Hierarchy.RowType, Hierarchy.___lop_key_child_ > _index_table_Hierarchy_child_;
        // ------------------------------------
        public ZeroedBinaryString AuthenticatedUser {
            // Returns null whenever no client connection exists, including when the schema is
            // connected only as a server.
            get {
                if( _zc == null ) {
                    return null;
                }
                return _zc.GetAuthenticatedUser();
            }
        }

        /// <summary>
        /// Stored and returned as set. The remote procedure methods below build their own
        /// invocation data from _zc instead of reading this field.
        /// </summary>
        InvocationData _invd;
        public InvocationData InvocationData {
            get { return _invd; }
            set { _invd = value; }
        }

        /// <summary>
        /// Disposal closes the client and server connections through the virtual DisposeManaged, so
        /// a subclass can extend the cleanup by overriding it.
        /// </summary>
        public void Dispose() {
            DisposeManaged();
            GC.SuppressFinalize(this);
        }

        protected virtual void DisposeManaged() {
            Disconnect();
        }

        /// <summary>
        /// Both connections are disposed and the fields set to null. A second call finds both null
        /// and does nothing, and afterwards ReadTransaction and the remote procedures see the
        /// schema as disconnected.
        /// </summary>
        public void Disconnect() {
            if( _zc != null ) {
                _zc.Dispose();
            }
            _zc = null;
            if( _zs != null ) {
                _zs.Dispose();
            }
            _zs = null;
        }

        /// <summary>
        /// Each call creates a new hook attached to _zd and hands it to the caller.
        /// </summary>
        public SchemaConversionHook GetHook() {
            SchemaConversionHook hook = new SchemaConversionHook();
            hook.Hook(_zd);
            return hook;
        }

        /// <summary>
        /// The converter is only queued here. It reaches the persistent store when
        /// CreateSchemaContents runs.
        /// </summary>
        public void AddConverter(SchemaConverter converter) {
            _zl.Add(converter);
        }

        /// <summary>
        /// Unless the override is set, the dataless check runs first, then the connection check.
        /// For example, a dataless schema throws even while connected, and a schema with data but
        /// neither a client nor a server throws the disconnected error. Being connected as either a
        /// client or a server is enough.
        /// </summary>
        public ReadTransaction ReadTransaction() {
            if( ! ReadTransactionPreconditionOverride && _zd.IsDataless() ) {
                throw new ClientException(
                    "Attempt to create ReadTransaction on dataless schema",
                    "UCell%Config"
                );
            }
            if( ! ReadTransactionPreconditionOverride 
                && _zs == null 
                && _zc == null )
            {
                throw new ClientException(
                    "Attempt to create ReadTransaction on disconnected schema",
                    "UCell%Config"
                );
            }
            ReadTransaction xact = new ReadTransaction(
                new ELNEZA.TES.ReadTransaction(_zd),
                this
            );
            return xact;
        }

        /// <summary>
        /// A dataless schema gets null rather than an exception, and no connection check is made,
        /// so callers must test the result before using it.
        /// </summary>
        public WriteTransaction WriteTransaction() {
            WriteTransaction xact = null;
            if( ! _zd.IsDataless() ) {
                xact = new WriteTransaction(
                    new ELNEZA.TES.WriteTransaction(_zd),
                    this
                );
            }
            return xact;
        }

        public void ConnectAsClient() {
            ConnectAsClient(null);
        }

        /// <summary>
        /// A non-null cell name is put in front of the service name. For example, "A" gives
        /// "A%UCell%Config", and null keeps "UCell%Config". Sync runs before the method returns, so
        /// the client has synchronised before any remote call is made.
        /// </summary>
        public void ConnectAsClient(string cell_name) {
            string service_name = "UCell%Config";
            if( cell_name != null ) {
                service_name = cell_name+"%"+service_name;
            }
            _zc = new Client(_zd,service_name,true);
            _zc.Sync();
        }

        /// <summary>
        /// CreateSchemaContents runs before the server object is built, so persistence and the key
        /// and reference declarations are in place before any request can be served.
        /// </summary>
        public void ConnectAsServer(
            Server service_impl,
            bool persistent,
            uint schema_major_version,
            uint schema_minor_version)
        {
            string service_name = "UCell%Config";
            CreateSchemaContents(
                service_impl,
                persistent,
                service_name,
                schema_major_version,
                schema_minor_version
            );
            _zs = new _Server(
                this,
                service_impl,
                service_name
            );
        }

        public void ConnectAsServer(
            Server service_impl,
            bool persistent,
            uint schema_major_version,
            uint schema_minor_version,
            Cell cell)
        {
            // Uses the cell's id as the prefix. For example, id 7 gives the service name
            // "7%UCell%Config", which also names the persistent store.
            string service_name = cell.Id.ToString()+"%UCell%Config";
            CreateSchemaContents(
                service_impl,
                persistent,
                service_name,
                schema_major_version,
                schema_minor_version
            );
            _zs = new _Server(
                this,
                service_impl,
                service_name,
                cell
            );
        }

        /// <summary>
        /// When persistent is true, the store is created with the schema version numbers, given
        /// every queued converter, and only then initialised under the service name. The key and
        /// reference objects are then constructed. None of them is stored in a field, so all of
        /// their effect comes from construction.
        /// </summary>
        void CreateSchemaContents(
            Server service_impl,
            bool persistent,
            string service_name,
            uint schema_major_version,
            uint schema_minor_version)
        {
            if(persistent) {
                _zp = new ELNEZA.TES.Persistent(
                    _zd,
                    300,
                    schema_major_version,
                    schema_minor_version
                );
                // Converters have to be added before Init, which is why they were queued in _zl.
                foreach(SchemaConverter cv in _zl ) {
                    _zp.AddConverter(cv);
                }
                _zp.Init(service_name);
            }
            // Keys are declared on the name, cell, parent-child and child indexes. The parent
            // index has none.
            new IsKey< Names.RowType, Names.___lop_key_name_ >(_index_table_Names_name_);
            new IsKey< Names.RowType, Names.___lop_key_cell_ >(_index_table_Names_cell_);
            new IsKey< Hierarchy.RowType, Hierarchy.___lop_key_parent_child_ >(_index_table_Hierarchy_parent_child_);
            new IsKey< Hierarchy.RowType, Hierarchy.___lop_key_child_ >(_index_table_Hierarchy_child_);
            // Ties each Hierarchy row's parent_ to the Names cell index by projecting it into a
            // Names cell key.
            new References< Hierarchy.RowType, Names.RowType, Names.___lop_key_cell_ >(
                _table_Hierarchy,
                new Projection< Hierarchy.RowType, Names.___lop_key_cell_ >(
                    (_x) => { return new Names.___lop_key_cell_(_x.parent_, (ushort) 2); }
                ),
                _index_table_Names_cell_
            );
            // The reverse direction: each Names row's cell_ is projected into a parent key and
            // looked up in the Hierarchy parent index.
            new IsReferenced< Names.RowType, Hierarchy.RowType, Hierarchy.___lop_key_parent_ >(
                _table_Names,
                new Projection< Names.RowType, Hierarchy.___lop_key_parent_ >(
                    (_x) => { return new Hierarchy.___lop_key_parent_(_x.cell_, (ushort) 2); }
                ),
                _index_table_Hierarchy_parent_
            );
            // Same pairing as for parent_, applied to the Hierarchy row's child_.
            new References< Hierarchy.RowType, Names.RowType, Names.___lop_key_cell_ >(
                _table_Hierarchy,
                new Projection< Hierarchy.RowType, Names.___lop_key_cell_ >(
                    (_x) => { return new Names.___lop_key_cell_(_x.child_, (ushort) 2); }
                ),
                _index_table_Names_cell_
            );
            // Reverse direction for child_, looking up Names cell_ values in the Hierarchy child
            // index.
            new IsReferenced< Names.RowType, Hierarchy.RowType, Hierarchy.___lop_key_child_ >(
                _table_Names,
                new Projection< Names.RowType, Hierarchy.___lop_key_child_ >(
                    (_x) => { return new Hierarchy.___lop_key_child_(_x.cell_, (ushort) 2); }
                ),
                _index_table_Hierarchy_child_
            );
        }

        /// <summary>
        /// Relies on ConnectAsServer having set _zs; the timeout is passed unchanged to Serve.
        /// </summary>
        public void Dispatch(int timeout) {
            _zs.Serve(timeout);
        }

        /// <summary>
        /// Each handler is registered on the underlying schema rather than on either connection, so
        /// registration does not depend on how the schema is connected.
        /// </summary>
        public void AddCommitHandler(CommitEventHandler handler) {
            _zd.AddUserCommitHandler(handler);
        }

        public void AddEstablishHandler(EstablishEventHandler handler) {
            _zd.AddUserEstablishHandler(handler);
        }

        public void AddInvalidHandler(InvalidEventHandler handler) {
            _zd.AddUserInvalidHandler(handler);
        }
        /// <summary>
        /// The request is written in a fixed order: the operation symbol, the name, then invocation
        /// data built from the client. The response is read back as the cell first and then the
        /// boolean result, and this order has to match what the server writes.
        /// </summary>
        public bool get_named_cell(string name , out Cell cell) {
            if( _zc == null) {
                throw new ClientException(
                    "Attempt to invoke remote procedure get_named_cell on disconnected client schema",
                    "UCell%Config"
                );
            }
            TalreLio.System.String symbol_name;
            TalreLio.Zaltario.UCell.Cell marshal_cell;
            TalreLio.System.Boolean ret_res;
            // Each call writes into its own memory buffer, which is then handed to the client's
            // Invoke.
            MemoryStream buffer = new MemoryStream();
            System.IO.BinaryWriter invoke_writer = new UBinaryWriter(buffer);
            TalreLio.Zaltario.UBase.Symbol marshal_operation = new TalreLio.Zaltario.UBase.Symbol();
            marshal_operation.Marshall(
                invoke_writer,
                new Symbol("UCell::Config::get_named_cell")
            );
            symbol_name.Marshall(invoke_writer, ref name);
            TalreLio.Zaltario.UBase.InvocationData invd = new TalreLio.Zaltario.UBase.InvocationData();
            invd.Marshall(invoke_writer, InvocationDataFactory.CreateInvocationData(_zc));
            // A null response stream is the only failure that is turned into a ClientException
            // here.
            System.IO.Stream response_stream = _zc.Invoke(buffer, false);
            if( response_stream == null ) {
                throw new ClientException(
                    "Remote invocation of get_named_cell failed",
                    "UCell%Config"
                );
            }
            System.IO.BinaryReader response_reader = new UBinaryReader(response_stream);
            // The out cell is assigned from the response before the result flag is read.
            marshal_cell.Unmarshall(response_reader, out cell);
            ret_res.Unmarshall(response_reader, out bool _res);
            return _res;
        }
        /// <summary>
        /// Mirrors get_named_cell: it sends a cell and reads back the name and then the boolean
        /// result, in that order.
        /// </summary>
        public bool get_cell_name(Cell cell , out string name) {
            if( _zc == null) {
                throw new ClientException(
                    "Attempt to invoke remote procedure get_cell_name on disconnected client schema",
                    "UCell%Config"
                );
            }
            TalreLio.Zaltario.UCell.Cell marshal_cell;
            TalreLio.System.String symbol_name;
            TalreLio.System.Boolean ret_res;
            MemoryStream buffer = new MemoryStream();
            System.IO.BinaryWriter invoke_writer = new UBinaryWriter(buffer);
            TalreLio.Zaltario.UBase.Symbol marshal_operation = new TalreLio.Zaltario.UBase.Symbol();
            marshal_operation.Marshall(
                invoke_writer,
                new Symbol("UCell::Config::get_cell_name")
            );
            marshal_cell.Marshall(invoke_writer, ref cell);
            TalreLio.Zaltario.UBase.InvocationData invd = new TalreLio.Zaltario.UBase.InvocationData();
            invd.Marshall(invoke_writer, InvocationDataFactory.CreateInvocationData(_zc));
            System.IO.Stream response_stream = _zc.Invoke(buffer, false);
            if( response_stream == null ) {
                throw new ClientException(
                    "Remote invocation of get_cell_name failed",
                    "UCell%Config"
                );
            }
            System.IO.BinaryReader response_reader = new UBinaryReader(response_stream);
            symbol_name.Unmarshall(response_reader, out name);
            ret_res.Unmarshall(response_reader, out bool _res);
            return _res;
        }
        /// <summary>
        /// Sends the cell and then the name; the only value read back is the boolean result.
        /// </summary>
        public bool set_cell_name(Cell cell , string name) {
            if( _zc == null) {
                throw new ClientException(
                    "Attempt to invoke remote procedure set_cell_name on disconnected client schema",
                    "UCell%Config"
                );
            }
            TalreLio.Zaltario.UCell.Cell marshal_cell;
            TalreLio.System.String symbol_name;
            TalreLio.System.Boolean ret_res;
            MemoryStream buffer = new MemoryStream();
            System.IO.BinaryWriter invoke_writer = new UBinaryWriter(buffer);
            TalreLio.Zaltario.UBase.Symbol marshal_operation = new TalreLio.Zaltario.UBase.Symbol();
            marshal_operation.Marshall(
                invoke_writer,
                new Symbol("UCell::Config::set_cell_name")
            );
            marshal_cell.Marshall(invoke_writer, ref cell);
            symbol_name.Marshall(invoke_writer, ref name);
            TalreLio.Zaltario.UBase.InvocationData invd = new TalreLio.Zaltario.UBase.InvocationData();
            invd.Marshall(invoke_writer, InvocationDataFactory.CreateInvocationData(_zc));
            System.IO.Stream response_stream = _zc.Invoke(buffer, false);
            if( response_stream == null ) {
                throw new ClientException(
                    "Remote invocation of set_cell_name failed",
                    "UCell%Config"
                );
            }
            System.IO.BinaryReader response_reader = new UBinaryReader(response_stream);
            ret_res.Unmarshall(response_reader, out bool _res);
            return _res;
        }
        /// <summary>
        /// The parent is written before the child, so the argument order must match the server's
        /// reading order.
        /// </summary>
        public bool add_parent_child(Cell parent , Cell child) {
            if( _zc == null) {
                throw new ClientException(
                    "Attempt to invoke remote procedure add_parent_child on disconnected client schema",
                    "UCell%Config"
                );
            }
            TalreLio.Zaltario.UCell.Cell marshal_parent;
            TalreLio.Zaltario.UCell.Cell marshal_child;
            TalreLio.System.Boolean ret_res;
            MemoryStream buffer = new MemoryStream();
            System.IO.BinaryWriter invoke_writer = new UBinaryWriter(buffer);
            TalreLio.Zaltario.UBase.Symbol marshal_operation = new TalreLio.Zaltario.UBase.Symbol();
            marshal_operation.Marshall(
                invoke_writer,
                new Symbol("UCell::Config::add_parent_child")
            );
            marshal_parent.Marshall(invoke_writer, ref parent);
            marshal_child.Marshall(invoke_writer, ref child);
            TalreLio.Zaltario.UBase.InvocationData invd = new TalreLio.Zaltario.UBase.InvocationData();
            invd.Marshall(invoke_writer, InvocationDataFactory.CreateInvocationData(_zc));
            System.IO.Stream response_stream = _zc.Invoke(buffer, false);
            if( response_stream == null ) {
                throw new ClientException(
                    "Remote invocation of add_parent_child failed",
                    "UCell%Config"
                );
            }
            System.IO.BinaryReader response_reader = new UBinaryReader(response_stream);
            ret_res.Unmarshall(response_reader, out bool _res);
            return _res;
        }
        /// <summary>
        /// Same request layout as add_parent_child, sent under the remove_parent_child operation
        /// symbol.
        /// </summary>
        public bool remove_parent_child(Cell parent , Cell child) {
            if( _zc == null) {
                throw new ClientException(
                    "Attempt to invoke remote procedure remove_parent_child on disconnected client schema",
                    "UCell%Config"
                );
            }
            TalreLio.Zaltario.UCell.Cell marshal_parent;
            TalreLio.Zaltario.UCell.Cell marshal_child;
            TalreLio.System.Boolean ret_res;
            MemoryStream buffer = new MemoryStream();
            System.IO.BinaryWriter invoke_writer = new UBinaryWriter(buffer);
            TalreLio.Zaltario.UBase.Symbol marshal_operation = new TalreLio.Zaltario.UBase.Symbol();
            marshal_operation.Marshall(
                invoke_writer,
                new Symbol("UCell::Config::remove_parent_child")
            );
            marshal_parent.Marshall(invoke_writer, ref parent);
            marshal_child.Marshall(invoke_writer, ref child);
            TalreLio.Zaltario.UBase.InvocationData invd = new TalreLio.Zaltario.UBase.InvocationData();
            invd.Marshall(invoke_writer, InvocationDataFactory.CreateInvocationData(_zc));
            System.IO.Stream response_stream = _zc.Invoke(buffer, false);
            if( response_stream == null ) {
                throw new ClientException(
                    "Remote invocation of remove_parent_child failed",
                    "UCell%Config"
                );
            }
            System.IO.BinaryReader response_reader = new UBinaryReader(response_stream);
            ret_res.Unmarshall(response_reader, out bool _res);
            return _res;
        }
        /// <summary>
        /// Returns nothing. Apart from the checks for a missing client and a null response, no
        /// outcome is reported to the caller.
        /// </summary>
        public void remove_cell(Cell cell) {
            if( _zc == null) {
                throw new ClientException(
                    "Attempt to invoke remote procedure remove_cell on disconnected client schema",
                    "UCell%Config"
                );
            }
            TalreLio.Zaltario.UCell.Cell marshal_cell;
            MemoryStream buffer = new MemoryStream();
            System.IO.BinaryWriter invoke_writer = new UBinaryWriter(buffer);
            TalreLio.Zaltario.UBase.Symbol marshal_operation = new TalreLio.Zaltario.UBase.Symbol();
            marshal_operation.Marshall(
                invoke_writer,
                new Symbol("UCell::Config::remove_cell")
            );
            marshal_cell.Marshall(invoke_writer, ref cell);
            TalreLio.Zaltario.UBase.InvocationData invd = new TalreLio.Zaltario.UBase.InvocationData();
            invd.Marshall(invoke_writer, InvocationDataFactory.CreateInvocationData(_zc));
            System.IO.Stream response_stream = _zc.Invoke(buffer, false);
            if( response_stream == null ) {
                throw new ClientException(
                    "Remote invocation of remove_cell failed",
                    "UCell%Config"
                );
            }
            System.IO.BinaryReader response_reader = new UBinaryReader(response_stream);
        }
        /// <summary>
        /// Sends the child and unmarshals the reply into a SortedSet of parent cells.
        /// </summary>
        public SortedSet<Cell> get_parents(Cell child) {
            if( _zc == null) {
                throw new ClientException(
                    "Attempt to invoke remote procedure get_parents on disconnected client schema",
                    "UCell%Config"
                );
            }
            TalreLio.Zaltario.UCell.Cell marshal_child;
            TalreLio.System.Collections.Generic.SortedSet<Cell,TalreLio.Zaltario.UCell.Cell> ret_parents;
            SortedSet<Cell> parents;
            MemoryStream buffer = new MemoryStream();
            System.IO.BinaryWriter invoke_writer = new UBinaryWriter(buffer);
            TalreLio.Zaltario.UBase.Symbol marshal_operation = new TalreLio.Zaltario.UBase.Symbol();
            marshal_operation.Marshall(
                invoke_writer,
                new Symbol("UCell::Config::get_parents")
            );
            marshal_child.Marshall(invoke_writer, ref child);
            TalreLio.Zaltario.UBase.InvocationData invd = new TalreLio.Zaltario.UBase.InvocationData();
            invd.Marshall(invoke_writer, InvocationDataFactory.CreateInvocationData(_zc));
            System.IO.Stream response_stream = _zc.Invoke(buffer, false);
            if( response_stream == null ) {
                throw new ClientException(
                    "Remote invocation of get_parents failed",
                    "UCell%Config"
                );
            }
            System.IO.BinaryReader response_reader = new UBinaryReader(response_stream);
            // The set comes straight from the response reader, so its contents are whatever the
            // server wrote.
            ret_parents.Unmarshall(response_reader, out parents);
            return parents;
        }
        /// <summary>
        /// Sends the parent and unmarshals the reply into a SortedSet of child cells, in the same
        /// way as get_parents.
        /// </summary>
        public SortedSet<Cell> get_children(Cell parent) {
            if( _zc == null) {
                throw new ClientException(
                    "Attempt to invoke remote procedure get_children on disconnected client schema",
                    "UCell%Config"
                );
            }
            TalreLio.Zaltario.UCell.Cell marshal_parent;
            TalreLio.System.Collections.Generic.SortedSet<Cell,TalreLio.Zaltario.UCell.Cell> ret_children;
            SortedSet<Cell> children;
            MemoryStream buffer = new MemoryStream();
            System.IO.BinaryWriter invoke_writer = new UBinaryWriter(buffer);
            TalreLio.Zaltario.UBase.Symbol marshal_operation = new TalreLio.Zaltario.UBase.Symbol();
            marshal_operation.Marshall(
                invoke_writer,
                new Symbol("UCell::Config::get_children")
            );
            marshal_parent.Marshall(invoke_writer, ref parent);
            TalreLio.Zaltario.UBase.InvocationData invd = new TalreLio.Zaltario.UBase.InvocationData();
            invd.Marshall(invoke_writer, InvocationDataFactory.CreateInvocationData(_zc));
            System.IO.Stream response_stream = _zc.Invoke(buffer, false);
            if( response_stream == null ) {
                throw new ClientException(
                    "Remote invocation of get_children failed",
                    "UCell%Config"
                );
            }
            System.IO.BinaryReader response_reader = new UBinaryReader(response_stream);
            ret_children.Unmarshall(response_reader, out children);
            return children;
        }
    }

    /// <summary>
    /// Pairs an underlying read transaction with the Schema that created it. The constructor is
    /// internal, so outside callers obtain one through Schema.ReadTransaction.
    /// </summary>
    public class ReadTransaction : IDisposable {
        internal Schema _zd;
        internal ELNEZA.TES.ReadTransaction read_xact;

        internal ReadTransaction(ELNEZA.TES.ReadTransaction read_xact, Schema _zd) {
            this.read_xact = read_xact;
            this._zd = _zd;
        }

        /// <summary>
        /// Disposes the wrapped underlying read transaction.
        /// </summary>
        public virtual void Dispose() {
            read_xact.Dispose();
        }
    }

    /// <summary>
    /// Passes null as the base read transaction and keeps the underlying write transaction instead.
    /// All of its operations, including Dispose, go through write_xact.
    /// </summary>
    public class WriteTransaction : ReadTransaction {
        internal ELNEZA.TES.WriteTransaction write_xact;

        internal WriteTransaction(ELNEZA.TES.WriteTransaction write_xact, Schema _zd) : base(null, _zd) {
            this.write_xact = write_xact;
        }

        /// <summary>
        /// Overrides the base Dispose so that the write transaction is disposed rather than the
        /// base read transaction field.
        /// </summary>
        public override void Dispose() {
            write_xact.Dispose();
        }

        /// <summary>
        /// Forwards to the underlying write transaction.
        /// </summary>
        public void Commit() {
            write_xact.Commit();
        }

        /// <summary>
        /// Forwards to the underlying write transaction.
        /// </summary>
        public void Rollback() {
            write_xact.Rollback();
        }
    }
}
