/*
 * Holds the TES schema for the UTESInternal DB, with one Inherits table and two indexes over it.
 * It hands out read and write transactions, connects either as a client of or as the server for
 * the UTESInternal%DB service, and carries client stubs for the assert_inheritance and remove_type
 * remote procedures. A server is set up with ConnectAsServer and then driven by repeated Dispatch
 * calls. A client calls ConnectAsClient before using the stubs or opening read transactions.
 * Converters must be added before a persistent ConnectAsServer, because that is where they are
 * handed to the persistent store.
 */
namespace Zaltario.UTESInternal.DB {
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    using ELNEZA.Marshalling;

    using Zaltario.UBase;
    
    public class Schema: IConvertibleSchema, IDisposable {
        internal global::ELNEZA.TES.Schema _zd;
        internal ELNEZA.TES.Client _zc;
        private ELNEZA.TES.Persistent _zp = null;
        private List<SchemaConverter> _zl = new List<SchemaConverter>();
        private _Server _zs = null;

        /// <summary>
        /// Backing field for ReadTransactionPreconditionOverride. When it is true, ReadTransaction
        /// skips both its dataless check and its disconnected check.
        /// </summary>
        private bool _rxpo = false;
        public bool ReadTransactionPreconditionOverride {
            get { return _rxpo; }
            set { _rxpo = value; }
        }

        /// <summary>
        /// Set by the server dispatcher before each upcall, holding the incoming call's invocation
        /// data.
        /// </summary>
        private InvocationData _invd;
        /// <summary>
        /// Null before ConnectAsClient and after Disconnect; otherwise the value is asked of the
        /// TES client.
        /// </summary>
        public ZeroedBinaryString AuthenticatedUser {
            get {
                if (_zc == null) {
                    return null;
                }
                return _zc.GetAuthenticatedUser();
            }
        }
        
        public InvocationData InvocationData {
            get { return _invd; }
            set { _invd = value; }
        }
        
        /// <summary>
        /// The Inherits table, keyed by UInt64 through the dictionary marshaller. Its two indexes
        /// are built only when dataless is false and stay null otherwise.
        /// </summary>
        internal ELNEZA.TES.Table<Inherits> _table_InheritsT;
        internal ELNEZA.TES.Index<Inherits, 
            InheritsT.___lop_key_pair_idx>
            _index_table_InheritsT_pair_idx;
        internal ELNEZA.TES.Index<Inherits, 
            InheritsT.___lop_key_inv_idx>
            _index_table_InheritsT_inv_idx;
        public Schema (bool dataless) {
            _zd = new global::ELNEZA.TES.Schema(dataless);
            _table_InheritsT = new ELNEZA.TES.Table<Inherits>(_zd, 
                new TalreLio.Zaltario.UTESInternal.Inherits(),
                new DictionaryMarshaller<System.UInt64, TalreLio.System.UInt64, 
                Inherits,TalreLio.Zaltario.UTESInternal.Inherits>());
            if (!dataless) {
                // pair_idx keys each row by descendant and then ancestor, matching the ordering of
                // Inherits itself.
                this._index_table_InheritsT_pair_idx =
                    new ELNEZA.TES.Index<
                        Inherits,
                        InheritsT.___lop_key_pair_idx>
                        (this._table_InheritsT, 
                            (_x) =>
                                new InheritsT.___lop_key_pair_idx(
                                    _x.descendant_,
                                    _x.ancestor_,
                                    2),
                            new InheritsT.___lop_cmp_pair_idx());
            }
            if (!dataless) {
                // inv_idx keys rows by ancestor alone, so several rows may share one key.
                this._index_table_InheritsT_inv_idx =
                    new ELNEZA.TES.Index<
                        Inherits,
                        InheritsT.___lop_key_inv_idx>
                        (this._table_InheritsT, 
                            (_x) =>
                                new InheritsT.___lop_key_inv_idx(
                                    _x.ancestor_,
                                    2),
                            new InheritsT.___lop_cmp_inv_idx());
            }
        }

        /// <summary>
        /// DisposeManaged is virtual, so a subclass can add cleanup. The finalizer is suppressed
        /// after disconnecting.
        /// </summary>
        public void Dispose() {
            DisposeManaged();
            GC.SuppressFinalize(this);
        }

        protected virtual void DisposeManaged() {
            this.Disconnect();
        }

        /// <summary>
        /// Disposes and clears the client and the server if present. A second call finds both null
        /// and does nothing more.
        /// </summary>
        public void Disconnect() {
            if (_zc != null) {
                _zc.Dispose();
            }
            _zc = null;
            if (_zs != null) {
                _zs.Dispose();
            }
            _zs = null;
        }

        /// <summary>
        /// Returns a conversion hook attached to this schema's TES schema.
        /// </summary>
        public SchemaConversionHook GetHook() {
            SchemaConversionHook _hook = new SchemaConversionHook();
            _hook.Hook(_zd);
            return _hook;
        }

        public void AddConverter(SchemaConverter converter) {
            _zl.Add(converter);
        }

        /// <summary>
        /// Both checks are skipped when the override is set. Otherwise a dataless schema, or one
        /// with neither a client nor a server, raises ClientException.
        /// </summary>
        public ReadTransaction ReadTransaction() {
            if (!ReadTransactionPreconditionOverride && _zd.IsDataless()) {
                throw new ClientException
                    ("Attempt to create ReadTransaction on dataless schema",
                     "UTESInternal%DB");
            }
            if (!ReadTransactionPreconditionOverride &&
                    _zs == null && _zc == null) {
                throw new ClientException
                    ("Attempt to create ReadTransaction on disconnected schema",
                     "UTESInternal%DB");
            }
            return new ReadTransaction(
                       new ELNEZA.TES.ReadTransaction(_zd),
                       this);
        }

        /// <summary>
        /// Returns null rather than throwing on a dataless schema, so callers must check the
        /// result.
        /// </summary>
        public WriteTransaction WriteTransaction() {
            WriteTransaction result = null;
            if (!_zd.IsDataless()) {
                result = new WriteTransaction(
                             new ELNEZA.TES.WriteTransaction(_zd),
                             this);
            }
            return result;
        }
        
        public void ConnectAsClient() {
            ConnectAsClient(null);
        }

        /// <summary>
        /// Example: cell_name "c1" gives the service name "c1%UTESInternal%DB", while null leaves
        /// "UTESInternal%DB". Sync runs right after the client is created.
        /// </summary>
        public void ConnectAsClient(string cell_name) {
            string service_name = "UTESInternal%DB";
            if (cell_name != null) {
               service_name = cell_name + "%" + service_name;
            }
            _zc =
                new ELNEZA.TES.Client(_zd,
                                    service_name,
                                    true);
            _zc.Sync();
        }

        /// <summary>
        /// Builds persistent storage and the key index registration first, then creates the server
        /// that answers on service_name.
        /// </summary>
        public void ConnectAsServer
                        (Server service_impl, bool persistent, 
                         uint schema_major_version, uint schema_minor_version
                        ) {
            string service_name = "UTESInternal%DB";
            CreateSchemaContents(service_impl,
                                 persistent,
                                 service_name,
                                 schema_major_version, schema_minor_version);
            _zs = new _Server(this,
                              service_impl,
                              service_name);
        }

        public void ConnectAsServer(Server service_impl, bool persistent, uint schema_major_version, uint schema_minor_version, 
            UCell.Cell cell) {
            // The cell Id is prefixed the same way the client prefixes cell_name. A client passing
            // that Id's text as cell_name therefore builds the same service name.
            string service_name = cell.Id + "%UTESInternal%DB";
            CreateSchemaContents(service_impl,
                                 persistent,
                                 service_name,
                                 schema_major_version, schema_minor_version);
            _zs = new _Server(this,
                              service_impl,
                              service_name,
                              cell);
        }
        
        private void CreateSchemaContents(
                Server service_impl, bool persistent, 
                string service_name,
                uint schema_major_version, uint schema_minor_version
            ) {
            // Converters registered through AddConverter are passed to the persistent store before
            // Init runs. Converters added later are not passed on.
            if (persistent) {
                _zp = new ELNEZA.TES.Persistent(_zd, 300, schema_major_version, schema_minor_version);
                foreach (var converter in _zl) {
                    _zp.AddConverter(converter);
                }
                _zp.Init(service_name);
            }
            // Applies IsKey to the descendant-ancestor pair index created in the constructor.
            new ELNEZA.TES.IsKey<UTESInternal.Inherits, 
                DB.InheritsT.___lop_key_pair_idx>(
                _index_table_InheritsT_pair_idx
            );
        }

        /// <summary>
        /// Passes timeout to the server's Serve. _zs is set only by ConnectAsServer.
        /// </summary>
        public void Dispatch(int timeout) {
            _zs.Serve(timeout);
        }
        
        /// <summary>
        /// These handlers are registered on the underlying TES schema, not on this wrapper.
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
        /// Client stub: it writes the operation Symbol, then the pairs, then the client's
        /// invocation data into a buffer, invokes it, and reads a bool back. _Server.Execute reads
        /// the request in the same order.
        /// </summary>
        public bool assert_inheritance(
                    SortedSet<Inherits> pairs
                ) {
            if (_zc == null) {
                throw new ClientException
                    ("Attempt to invoke remote procedure " +
                         "assert_inheritance on disconnected client schema",
                     "UTESInternal%DB");
            }
            MemoryStream _sink = new MemoryStream();
            BinaryWriter _sink_writer = new UBinaryWriter(_sink);
            new TalreLio.Zaltario.UBase.Symbol().Marshall
                (_sink_writer, new Symbol("UTESInternal::DB::assert_inheritance"));
            new TalreLio.System.Collections.Generic.SortedSet<Inherits, TalreLio.Zaltario.UTESInternal.Inherits>().Marshall
                (_sink_writer, ref pairs);
            new TalreLio.Zaltario.UBase.InvocationData().Marshall(_sink_writer, ELNEZA.TES.InvocationDataFactory.CreateInvocationData(_zc));
            // A null reply stream means the invocation failed and is turned into a
            // ClientException.
            Stream _sink_stream = _zc.Invoke(_sink, false);
            if (_sink_stream == null) {
                throw new ClientException
                    ("Remote invocation of assert_inheritance " +
                         "failed", 
                     "UTESInternal%DB");
            }
            BinaryReader _source = new UBinaryReader(_sink_stream);
            bool _result;
            new TalreLio.System.Boolean().Unmarshall
                (_source, out _result);
            return _result;
        }

        /// <summary>
        /// Follows the same call pattern as assert_inheritance, with a single Symbol argument.
        /// </summary>
        public bool remove_type(
                    Symbol to_remove
                ) {
            if (_zc == null) {
                throw new ClientException
                    ("Attempt to invoke remote procedure " +
                         "remove_type on disconnected client schema",
                     "UTESInternal%DB");
            }
            MemoryStream _sink = new MemoryStream();
            BinaryWriter _sink_writer = new UBinaryWriter(_sink);
            new TalreLio.Zaltario.UBase.Symbol().Marshall
                (_sink_writer, new Symbol("UTESInternal::DB::remove_type"));
            new TalreLio.Zaltario.UBase.Symbol().Marshall
                (_sink_writer, ref to_remove);
            new TalreLio.Zaltario.UBase.InvocationData().Marshall(_sink_writer, ELNEZA.TES.InvocationDataFactory.CreateInvocationData(_zc));
            Stream _sink_stream = _zc.Invoke(_sink, false);
            if (_sink_stream == null) {
                throw new ClientException
                    ("Remote invocation of remove_type " +
                         "failed", 
                     "UTESInternal%DB");
            }
            BinaryReader _source = new UBinaryReader(_sink_stream);
            bool _result;
            new TalreLio.System.Boolean().Unmarshall
                (_source, out _result);
            return _result;
        }
        
    }
}
