/*
 * Provides a named multicast-address service (look up, assign and remove by name) over an
 * ELNEZA.TES schema that also holds a MulticastAddress table indexed by name and by address.
 * Client calls in Schema marshal an operation symbol, the name and the caller's invocation data
 * into a buffer, send it through Client.Invoke and unmarshal the reply. _Server.Execute reads the
 * same fields in the same order, stores the invocation data on the shared Schema, calls the user's
 * Server implementation and writes results back in the order the client reads them. Converters
 * must be added before ConnectAsServer, and Dispatch needs ConnectAsServer first.
 */
namespace Zaltario.UMulticast.Assigned {
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using Zaltario.UCell;
    using Zaltario.UBase;
    using TalreLio.Zaltario.UMulticast.Assigned;
    using ELNEZA.TES;
    using ELNEZA.Marshalling;

    // Internal server implementation
    internal class _Server : ELNEZA.TES.Server {
        /// <summary>
        /// Schema whose InvocationData is overwritten before every upcall, so the implementation
        /// can read the current caller and operation from it.
        /// </summary>
        private Schema _schema;
        /// <summary>
        /// User-supplied implementation that Execute forwards each decoded request to.
        /// </summary>
        private Server _server;

        /// <summary>
        /// The base server gets the endpoint that MulticastAssignment.AssignMcast returns for the
        /// full service name, including any cell prefix built by Schema.ConnectAsServer; this
        /// overload passes no Cell.
        /// </summary>
        internal _Server(Schema _zd, Server _zs, string service_name)
         : base(_zd._zd, 
										(System.Net.IPEndPoint) MulticastAssignment.AssignMcast(service_name), 
										service_name, 
										"UMulticast", 
										"Assigned", 
										0,
										true) {
            _schema = _zd;
            _server = _zs;
        }

        /// <summary>
        /// Same as the other constructor but also hands the Cell to the base server; used by the
        /// cell overload of Schema.ConnectAsServer.
        /// </summary>
        internal _Server(Schema _zd, Server _zs, string service_name, Cell cell)
         : base(_zd._zd, 
										(System.Net.IPEndPoint)  MulticastAssignment.AssignMcast(service_name), 
										cell, 
										service_name,
										"UMulticast", 
										"Assigned", 
										0,
										true) {
            _schema = _zd;
            _server = _zs;
        }

        /// <summary>
        /// Matches the operation symbol's string form against each supported operation name;
        /// returns true once a request is handled and its reply written, and false for any other
        /// name.
        /// </summary>
        public override bool Execute(Symbol _op,
																	 UBinaryReader _source, 
																	 UBinaryWriter _sink) {
            if (_op.ToString() == 
										"UMulticast::Assigned::get_multicast_address") {
                // Reads the name, then the invocation data, the order Schema.get_multicast_address
                // writes them after the symbol; reading in another order would misparse the
                // request.
                string name;
                new TalreLio.System.String().Unmarshall(_source, 
																																	 out name);
                InvocationData _in_invd;
                new TalreLio.Zaltario.UBase.InvocationData().Unmarshall(_source, 
                                                               out _in_invd);
                // Stamping the operation and storing the data on the shared schema before the
                // upcall lets the implementation see the caller through _schema.InvocationData;
                // the next request overwrites it.
                _in_invd.Operation = _op;
                _schema.InvocationData = _in_invd;
                Address address;
                bool _ret;
                try {
                    _ret = 
																	_server.get_multicast_address(_schema, name, out address);
                } catch (Exception e) {
                    throw 
																new UpcallException("Server upcall of get_multicast_address failed", e);
                }
                // The reply is the address followed by the found flag, the order
                // Schema.get_multicast_address unmarshals them.
                new TalreLio.Zaltario.UBase.Address().Marshall(_sink, 
                        ref address);
                new TalreLio.System.Boolean().Marshall(_sink, ref _ret);
                return true;
            }
            if (_op.ToString() == 
										"UMulticast::Assigned::assign_multicast_address") {
                string name;
                new TalreLio.System.String().Unmarshall(_source, 
																																	 out name);
                InvocationData _in_invd;
                new TalreLio.Zaltario.UBase.InvocationData().Unmarshall(_source, 
                        out _in_invd);
                _in_invd.Operation = _op;
                _schema.InvocationData = _in_invd;
                Address _ret;
                try {
                    _ret = _server.assign_multicast_address(_schema, 
																																			name);
                } catch (Exception e) {
                    throw 
																new UpcallException(
																				"Server upcall of assign_multicast_address failed", 
																				e);
                }
                // The assign reply is a single Address, matching what
                // Schema.assign_multicast_address reads.
                new TalreLio.Zaltario.UBase.Address().Marshall(_sink, 
                        ref _ret);
                return true;
            }
            if (_op.ToString() == 
										"UMulticast::Assigned::remove_multicast_address") {
                string name;
                new TalreLio.System.String().Unmarshall(_source, 
																																	 out name);
                InvocationData _in_invd;
                new TalreLio.Zaltario.UBase.InvocationData().Unmarshall(_source, 
                        out _in_invd);
                _in_invd.Operation = _op;
                _schema.InvocationData = _in_invd;
                // Remove writes no reply fields; the request counts as handled only by returning
                // true.
                try {
                    _server.remove_multicast_address(_schema, name);
                } catch (Exception e) {
                    throw 
																new UpcallException(
																					"Server upcall of remove_multicast_address failed", 
																					e);
                }
                return true;
            }
            // No operation name matched.
            return false;
        }
    }
    
    /// <summary>
    /// Client and server facade over one ELNEZA.TES schema: holds the connection objects,
    /// persistence, converters, the MulticastAddress table with its indexes and the invocation data
    /// of the request being served.
    /// </summary>
    public class Schema : IConvertibleSchema, IDisposable {
        internal ELNEZA.TES.Schema _zd;
        /// <summary>
        /// Set only by ConnectAsClient; while null, the remote-call methods throw ClientException.
        /// </summary>
        internal Client _zc;
        private Persistent _zp;
        /// <summary>
        /// Converters collected by AddConverter; they reach persistence only when
        /// CreateSchemaContents runs with persistent set, so they must be added before
        /// ConnectAsServer.
        /// </summary>
        private List<SchemaConverter> _zl = new List<SchemaConverter>();
        private _Server _zs;
        /// <summary>
        /// When true, ReadTransaction skips both its dataless and its disconnected checks.
        /// </summary>
        private bool _rxpo;
        /// <summary>
        /// Written by _Server.Execute before each upcall and not reset afterwards.
        /// </summary>
        private InvocationData _invd;
        internal Table<MulticastAddress.RowType> _table_MulticastAddress;
				internal Index<MulticastAddress.RowType, 
											 MulticastAddress.___lop_key_name_>
								_index_table_MulticastAddress_name_;
				internal Index<MulticastAddress.RowType, 
											 MulticastAddress.___lop_key_address_>
								_index_table_MulticastAddress_address_;

        /// <summary>
        /// A dataless schema gets the table but neither index.
        /// </summary>
        public Schema(bool dataless) {
            _zd = new ELNEZA.TES.Schema(dataless);
            // Rows are marshalled with a dictionary marshaller keyed by ulong.
            _table_MulticastAddress = new Table<MulticastAddress.RowType>(_zd,
                    new TalreLio.Zaltario.UMulticast.Assigned.MulticastAddress.RowType(), 
                    new Zaltario.UBase.DictionaryMarshaller<ulong, TalreLio.System.UInt64, MulticastAddress.RowType, TalreLio.Zaltario.UMulticast.Assigned.MulticastAddress.RowType>());
            if (!dataless) {
                // Name index: each row is projected to a key holding its name_ with prefix
                // argument 2 and ordered by ___lop_cmp_name_.
                _index_table_MulticastAddress_name_ = 
																new Index<MulticastAddress.RowType, 
																					MulticastAddress.___lop_key_name_>(_table_MulticastAddress, 
																				new Projection<MulticastAddress.RowType,
																								MulticastAddress.___lop_key_name_>( 
                             _x => new MulticastAddress.___lop_key_name_(_x.name_, 2)), 
																					default(MulticastAddress.___lop_cmp_name_));
            }
            if (!dataless) {
                // Address index, built the same way from address_.
                _index_table_MulticastAddress_address_ = 
																new Index<MulticastAddress.RowType, 
																					MulticastAddress.___lop_key_address_>(_table_MulticastAddress, 
																				new Projection<MulticastAddress.RowType,
																								MulticastAddress.___lop_key_address_>( 
                             _x => new MulticastAddress.___lop_key_address_(_x.address_, 2)), 
																					default(MulticastAddress.___lop_cmp_address_));
            }
        }

        public bool ReadTransactionPreconditionOverride {
            get {
                return _rxpo;
            }
            set {
                _rxpo = value;
            }
        }

        public ZeroedBinaryString AuthenticatedUser {
            get {
                // Null whenever the schema is not connected as a client.
                if (_zc == null) return null;
                return _zc.GetAuthenticatedUser();
            }
        }

        public InvocationData InvocationData {
            get {
                return _invd;
            }
            set {
                _invd = value;
            }
        }

        /// <summary>
        /// Cleanup goes through DisposeManaged so a subclass can extend it by overriding;
        /// finalization is then suppressed.
        /// </summary>
        public void Dispose() {
            DisposeManaged();
            GC.SuppressFinalize(this);
        }

        protected virtual void DisposeManaged() {
            Disconnect();
        }

        /// <summary>
        /// Disposes client and server and nulls both, so a second call does nothing and a later
        /// ReadTransaction reports a disconnected schema unless the override is set.
        /// </summary>
        public void Disconnect() {
            if (_zc != null) _zc.Dispose();
            _zc = null;
            if (_zs != null) _zs.Dispose();
            _zs = null;
        }

        /// <summary>
        /// Each call wraps the underlying schema in a new SchemaConversionHook.
        /// </summary>
        public SchemaConversionHook GetHook() {
            SchemaConversionHook retv = new SchemaConversionHook();
            retv.Hook(_zd);
            return retv;
        }

        public void AddConverter(SchemaConverter converter) {
            _zl.Add(converter);
        }
        
        /// <summary>
        /// Refuses a dataless schema and a schema with neither client nor server; the override
        /// skips both checks. Example: a dataless, connected schema with the override off throws
        /// the dataless error, since that check runs first.
        /// </summary>
        public ReadTransaction ReadTransaction() {
            if (!ReadTransactionPreconditionOverride && _zd.IsDataless()) {
                throw new ClientException("Attempt to create ReadTransaction" +
																			" on dataless schema",
																			"UMulticast%Assigned");
            }

            if (!ReadTransactionPreconditionOverride && 
							 (_zs == null) && (_zc == null)) {
            throw new ClientException("Attempt to create ReadTransaction" +
																			" on disconnected schema",
																			"UMulticast%Assigned");
            }

            return new ReadTransaction(new ELNEZA.TES.ReadTransaction(_zd), this);
        }
        
        /// <summary>
        /// Unlike ReadTransaction, returns null instead of throwing for a dataless schema and does
        /// not check the connection, so callers must test the result for null.
        /// </summary>
        public WriteTransaction WriteTransaction() {
            WriteTransaction ret = null;
            if (!_zd.IsDataless()) {
                ret = new WriteTransaction(
                            new ELNEZA.TES.WriteTransaction(_zd), this);
            }
            return ret;
        }

        public void ConnectAsClient() {
            ConnectAsClient(null);
        }

        /// <summary>
        /// With a cell the service name gains a prefix, e.g. cell "a1" gives
        /// "a1%UMulticast%Assigned"; without one it stays "UMulticast%Assigned".
        /// </summary>
        public void ConnectAsClient(string cell_name) {
            string _svc_nm = "UMulticast%Assigned";
						if (cell_name != null) {
								_svc_nm = cell_name + "%" + _svc_nm;
						}

            // _zc is assigned before Sync, so if Sync throws the schema still counts as
            // client-connected.
            _zc = new Client(_zd, _svc_nm, true);
            _zc.Sync();
        }

        public void ConnectAsServer(
								Server service_impl, 
								bool persistent, 
								uint schema_major_version,
								uint schema_minor_version) {
            string _svc_nm = "UMulticast%Assigned";
            
            // Persistence and converters are set up before the _Server is created.
            CreateSchemaContents(service_impl, persistent, _svc_nm, 
																  schema_major_version, 
																	schema_minor_version);
            _zs = new _Server(this, service_impl, _svc_nm);
        }

        public void ConnectAsServer(Server service_impl, bool persistent,
                uint schema_major_version, uint schema_minor_version,
                Cell cell) {
            // The prefix comes from cell.Id rather than from a name string.
            string _svc_nm = cell.Id.ToString() + "%" + "UMulticast%Assigned";

            CreateSchemaContents(service_impl, persistent, _svc_nm, 
																	schema_major_version, 
																	schema_minor_version);
            _zs = new _Server(this, service_impl, _svc_nm, cell);
        }

        private void CreateSchemaContents(Server service_impl, bool persistent,
                string service_name, uint schema_major_version, 
                uint schema_minor_version) {
            // Converters are copied into the new Persistent store before Init(service_name), so
            // converters added after this call are not applied to it.
            if (persistent) {
                _zp = new Persistent(_zd, 300, schema_major_version, 
                        schema_minor_version);
                foreach (SchemaConverter _zi in _zl) {
                    _zp.AddConverter(_zi);
                }
                _zp.Init(service_name);
            }
            IsKey<MulticastAddress.RowType, MulticastAddress.___lop_key_name_> _isk_0 = 
                            new IsKey<MulticastAddress.RowType, MulticastAddress.___lop_key_name_>(_index_table_MulticastAddress_name_);
        }

        /// <summary>
        /// Requires ConnectAsServer first and no Disconnect since; _zs is null otherwise and this
        /// throws NullReferenceException.
        /// </summary>
        public void Dispatch(int timeout) {
            _zs.Serve(timeout);
        }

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
        /// Precondition: connected as client. The request is the symbol, the name and
        /// InvocationData built from the client; the reply is read as an Address then a bool,
        /// mirroring _Server.Execute.
        /// </summary>
        public 
							bool get_multicast_address(string name, out Address address) {
            if (_zc == null) {
                throw new ClientException(
                        "Attempt to invoke remote procedure " + 
												"get_multicast_address on disconnected " +
												"client schema", "UMulticast%Assigned");
            }
            TalreLio.System.String m_name = new TalreLio.System.String();
            TalreLio.Zaltario.UBase.Address m_address = new TalreLio.Zaltario.UBase.Address();
            TalreLio.System.Boolean m_ret = new TalreLio.System.Boolean();
            MemoryStream _mem = new MemoryStream();
            BinaryWriter _writer = new UBinaryWriter(_mem);
            new TalreLio.Zaltario.UBase.Symbol().Marshall(_writer, 
                    new Symbol("UMulticast::Assigned::get_multicast_address")); 
            m_name.Marshall(_writer, ref name);
            new TalreLio.Zaltario.UBase.InvocationData().Marshall(_writer, 
                    InvocationDataFactory.CreateInvocationData(_zc));
            // A null stream from Invoke is reported as ClientException naming the operation.
            Stream _strm = _zc.Invoke(_mem, false);
            if (_strm == null) {
                throw new ClientException(
                            "Remote invocation of get_multicast_address failed", 
														"UMulticast%Assigned");
            }
            BinaryReader _reader = new UBinaryReader(_strm);
            m_address.Unmarshall(_reader, out address); 
            m_ret.Unmarshall(_reader, out bool ret); 
            return ret;
        }
        
        public 
							Address assign_multicast_address(string name) {
            // Same request layout as get_multicast_address; the reply is one Address.
            if (_zc == null) {
                throw new ClientException(
                        "Attempt to invoke remote procedure " + 
												"assign_multicast_address on disconnected " +
												"client schema", "UMulticast%Assigned");
            }
            TalreLio.System.String m_name = new TalreLio.System.String();
            TalreLio.Zaltario.UBase.Address m_ret = new TalreLio.Zaltario.UBase.Address();
            MemoryStream _mem = new MemoryStream();
            BinaryWriter _writer = new UBinaryWriter(_mem);
            new TalreLio.Zaltario.UBase.Symbol().Marshall(_writer, 
                    new Symbol("UMulticast::Assigned::assign_multicast_address")); 
            m_name.Marshall(_writer, ref name);
            new TalreLio.Zaltario.UBase.InvocationData().Marshall(_writer, 
                    InvocationDataFactory.CreateInvocationData(_zc));
            Stream _strm = _zc.Invoke(_mem, false);
            if (_strm == null) {
                throw new ClientException(
                            "Remote invocation of assign_multicast_address failed", 
														"UMulticast%Assigned");
            }
            BinaryReader _reader = new UBinaryReader(_strm);
            m_ret.Unmarshall(_reader, out Address ret); 
            return ret;
        }
        
        public 
							void remove_multicast_address(string name) {
            // Same request layout; no reply fields are read, so success only means Invoke returned
            // a stream.
            if (_zc == null) {
                throw new ClientException(
                        "Attempt to invoke remote procedure " + 
												"remove_multicast_address on disconnected " +
												"client schema", "UMulticast%Assigned");
            }
            TalreLio.System.String m_name = new TalreLio.System.String();
            MemoryStream _mem = new MemoryStream();
            BinaryWriter _writer = new UBinaryWriter(_mem);
            new TalreLio.Zaltario.UBase.Symbol().Marshall(_writer, 
                    new Symbol("UMulticast::Assigned::remove_multicast_address")); 
            m_name.Marshall(_writer, ref name);
            new TalreLio.Zaltario.UBase.InvocationData().Marshall(_writer, 
                    InvocationDataFactory.CreateInvocationData(_zc));
            Stream _strm = _zc.Invoke(_mem, false);
            if (_strm == null) {
                throw new ClientException(
                            "Remote invocation of remove_multicast_address failed", 
														"UMulticast%Assigned");
            }
            BinaryReader _reader = new UBinaryReader(_strm);
        }
    }

    /// <summary>
    /// Pairs an engine read transaction with the Schema, so table accessors and cursors reach the
    /// schema's tables through _zd.
    /// </summary>
    public class ReadTransaction : IDisposable {
        internal Schema _zd;
        internal ELNEZA.TES.ReadTransaction read_xact;

        internal ReadTransaction(ELNEZA.TES.ReadTransaction read_xact, Schema _zd) {
            this.read_xact = read_xact;
            this._zd = _zd;
        }

        public virtual void Dispose() {
            read_xact.Dispose();
        }
    }

    /// <summary>
    /// The base gets null as the read handle, so a write transaction's engine handle lives only in
    /// write_xact, and Dispose is overridden to dispose that handle.
    /// </summary>
    public class WriteTransaction : ReadTransaction {
        internal ELNEZA.TES.WriteTransaction write_xact;

        internal WriteTransaction(
					ELNEZA.TES.WriteTransaction write_xact, Schema _zd) : base(null, _zd) {
            this.write_xact = write_xact;
        }

        public override void Dispose() {
            write_xact.Dispose();
        }

        /// <summary>
        /// Commit and Rollback both forward to write_xact.
        /// </summary>
        public void Commit() {
            write_xact.Commit();
        }

        public void Rollback() {
            write_xact.Rollback();
        }
    }
}
