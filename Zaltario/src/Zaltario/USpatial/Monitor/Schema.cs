using System;
using System.Collections.Generic;
using Zaltario.UBase;
using ELNEZA.Marshalling;
using ELNEZA.TES;

namespace Zaltario.USpatial.Monitor
{
    /// <summary>
    /// Class <c>Schema</c> holds the database tables and provides the transaction and connection methods.
    /// </summary>
    /// <preliminary/>
    public class Schema : IConvertibleSchema, System.IDisposable
    {
        /// <summary>
        /// Underlying store; every table and index below is registered on it.
        /// </summary>
        internal ELNEZA.TES.Schema _zd;
        internal Client _zc;
        private Persistent _zp;
        /// <summary>
        /// Converters collected before ConnectAsServer; only CreateSchemaContents passes them on,
        /// and only when persistent.
        /// </summary>
        private List<SchemaConverter> _zl;
        private _Server _zs;
        private bool _rxpo;
        private InvocationData _invd;
        /// <summary>
        /// Rows of Contains are stored as Interaction values.
        /// </summary>
        internal Table<Zaltario.USpatial.Interaction> _table_Contains;
        internal Index<Zaltario.USpatial.Interaction, Contains.___lop_key_subject_> _index_table_Contains_subject_;
        internal Index<Zaltario.USpatial.Interaction, Contains.___lop_key_object_> _index_table_Contains_object_;
        internal Table<Location.RowType> _table_Location;
        internal Index<Location.RowType, Location.___lop_key_object_> _index_table_Location_object_;

        /// <summary>
        /// A dataless schema still registers its tables, but builds no indexes and allows no write
        /// transactions.
        /// </summary>
        public Schema(bool dataless)
        {
            _zl = new List<SchemaConverter>();
            _zd = new ELNEZA.TES.Schema(dataless);
            // Inheritance is asserted before Globalise, so the relations are in place once they
            // are made global.
            Zaltario.UBase.Inheritance.Assert("USpatial::Cell", "UBase::Object");
            Zaltario.UBase.Inheritance.Assert("USpatial::Cell", "UCell::Cell");
            Zaltario.UBase.Inheritance.Globalise();
            this._table_Contains = new Table<Zaltario.USpatial.Interaction>(this._zd, default(TalreLio.Zaltario.USpatial.Interaction), default(DictionaryMarshaller<ulong, TalreLio.System.UInt64, Zaltario.USpatial.Interaction, TalreLio.Zaltario.USpatial.Interaction>));
            // Indexes are built only for a schema that holds data; on a dataless one the index
            // fields stay null.
            if (!dataless)
            {
                var ___table_Contains = this._table_Contains;
                // Rows are projected with marker 2, between the 1 and 3 that query bounds use. The
                // key is subject_ together with subject_role_.
                this._index_table_Contains_subject_ = new Index<Zaltario.USpatial.Interaction, Contains.___lop_key_subject_>(___table_Contains, new Projection<Zaltario.USpatial.Interaction, Contains.___lop_key_subject_>((Zaltario.USpatial.Interaction _x) => { return new Contains.___lop_key_subject_(_x.subject_, _x.subject_role_, 2); }), default(Contains.___lop_cmp_subject_));
            }
            if (!dataless)
            {
                var ___table_Contains = this._table_Contains;
                // Second index on the same table, keyed by object_ and object_role_.
                this._index_table_Contains_object_ = new Index<Zaltario.USpatial.Interaction, Contains.___lop_key_object_>(___table_Contains, new Projection<Zaltario.USpatial.Interaction, Contains.___lop_key_object_>((Zaltario.USpatial.Interaction _x) => { return new Contains.___lop_key_object_(_x.object_, _x.object_role_, 2); }), default(Contains.___lop_cmp_object_));
            }
            this._table_Location = new Table<Location.RowType>(this._zd, default(TalreLio.Zaltario.USpatial.Monitor.Location.RowType), default(DictionaryMarshaller<ulong, TalreLio.System.UInt64, Zaltario.USpatial.Monitor.Location.RowType, TalreLio.Zaltario.USpatial.Monitor.Location.RowType>));
            if (!dataless)
            {
                var ___table_Location = this._table_Location;
                // The Location index is keyed on object_ alone; CreateSchemaContents builds an
                // IsKey check over it.
                this._index_table_Location_object_ = new Index<Location.RowType, Location.___lop_key_object_>(___table_Location, new Projection<Location.RowType, Location.___lop_key_object_>((Location.RowType _x) => { return new Location.___lop_key_object_(_x.object_, 2); }), default(Location.___lop_cmp_object_));
            }
        }

        /// <summary>
        /// Gets the read transaction precondition override.
        /// </summary>
        /// <value>
        /// The read transaction precondition override.
        /// </value>
        /// <remarks>
        /// Normally, ReadTransaction preconditions check for the existence of a source to operate on.  Setting this property to true overrides this behaviour, so that the transaction will be allowed to be executed even in the absence of a source/server to provide the data.  <i>Use with caution.</i>
        /// </remarks>
        public bool ReadTransactionPreconditionOverride
        {
            // When true, ReadTransaction skips both the dataless check and the connection check.
            get { return _rxpo; }
            set { _rxpo = value; }
        }

        /// <summary>
        /// Gets the name of the authenticated user.
        /// </summary>
        /// <value>
        /// The name of the authenticated user.
        /// </value>
        public UBase.ZeroedBinaryString AuthenticatedUser
        {
            // Null when not connected as a client, including when running only as a server.
            get { return _zc != null ? _zc.GetAuthenticatedUser() : null; }
        }

        /// <summary>
        /// Gets/Sets the invocation data.
        /// </summary>
        /// <value>
        /// The invocation data.
        /// </value>
        public UBase.InvocationData InvocationData
        {
            get { return _invd; }
            set { _invd = value; }
        }

        /// <exclude />
        public void Dispose()
        {
            // Finalization is suppressed after disconnecting.
            DisposeManaged();
            GC.SuppressFinalize(this);
        }

        /// <exclude />
        protected virtual void DisposeManaged()
        {
            Disconnect();
        }

        /// <summary>
        /// Disconnects this client from any server or server from any client.
        /// </summary>
        /// <remarks>
        /// This may be useful to reconnect to a different server or with different parameters, but can also be useful to cause ELNEZA.TES.Schema tasks to exit.
        /// </remarks>
        public void Disconnect()
        {
            // Safe to call more than once: each side is disposed only if present and then cleared.
            if (_zc != null)
                _zc.Dispose();
            _zc = null;
            if (_zs != null)
                _zs.Dispose();
            _zs = null;
        }

        /// <summary>
        /// Gets the hook object to set hooks between this Schema and its converter.
        /// </summary>
        /// <returns>
        /// The <see cref="UBase.SchemaConversionHook"/>.
        /// </returns>
        public UBase.SchemaConversionHook GetHook()
        {
            // A new hook is returned on each call, each bound to the same underlying store.
            var ___inner = new UBase.SchemaConversionHook();
            ___inner.Hook(_zd);
            return ___inner;
        }

        /// <summary>
        /// Add a SchemaConverter to the schema.
        /// </summary>
        /// <param name="converter">The converter</param>
        /// <remarks>
        /// Schema converters should be symmetric: i.e. adding a←b and b←a.
        /// </remarks>
        public void AddConverter(UBase.SchemaConverter converter)
        {
            // Converters take effect only if added before ConnectAsServer with persistent set to
            // true.
            _zl.Add(converter);
        }

        /// <summary>
        /// <para>Begin a transaction to query the database</para>
        /// </summary>
        /// <remarks>
        /// This transaction may block for a long time while waiting for the database to become current.
        /// </remarks>
        /// <returns>
        /// The <see cref="T:ReadTransaction"/>.
        /// </returns>
        /// <exception cref="UBase.ClientException">
        /// Connection is dataless.
        /// or
        /// Schema is disconnected.
        /// </exception>
        public ReadTransaction ReadTransaction()
        {
            // Dataless is checked first, so a dataless schema reports that error even when it is
            // also disconnected.
            if (!ReadTransactionPreconditionOverride && _zd.IsDataless())
            {
                throw new Zaltario.UBase.ClientException("Attempt to create ReadTransaction on dataless schema", "USpatial%Monitor");
            }
            // A connection either as client or as server is enough.
            if (!ReadTransactionPreconditionOverride && _zs == null && _zc == null)
            {
                throw new Zaltario.UBase.ClientException("Attempt to create ReadTransaction on disconnected schema", "USpatial%Monitor");
            }
            return new ReadTransaction(new ELNEZA.TES.ReadTransaction(_zd), this);
        }

        /// <summary>
        /// Begin a transaction to update the database
        /// </summary>
        /// <remarks>
        /// Make changes to the database within this transaction's scope.
        /// <para>
        /// Invoke <see cref="M:WriteTransaction.Commit"/> to really commit the changes
        /// </para>
        /// <para>
        /// NOTE: This transaction may block for a long time while waiting for the database to become current
        /// </para>
        /// </remarks>
        /// <returns>A <see cref="T:WriteTransaction"/>, or null if the schema is dataless</returns>
        public WriteTransaction WriteTransaction()
        {
            // Returns null rather than throwing when dataless, so callers must check before using
            // the result.
            WriteTransaction ___result = null;
            if (!_zd.IsDataless())
            {
                ___result = new WriteTransaction(new ELNEZA.TES.WriteTransaction(_zd), this);
            }
            return ___result;
        }

        /// <summary>
        /// <para>Initialize this schema object as a client to the database service (e.g. Zaltario Database)</para>
        /// </summary>
        /// <remarks>
        /// Example
        /// Schema mySchema = new Schema(false);
        /// mySchema.ConnectAsClient();
        /// </remarks>
        public void ConnectAsClient()
        {
            // Null means no cell prefix on the service name.
            ConnectAsClient(null);
        }

        /// <summary>
        /// <para>Initialize this schema object as a client to the database service (e.g. Zaltario Database), specifying a cell in which to run</para>
        /// </summary>
        /// <param name="cell_name">Name of the cell</param>
        /// <remarks>
        /// Example
        /// Schema mySchema = new Schema(false);
        /// mySchema.ConnectAsClient("cellName");
        /// </remarks>
        public void ConnectAsClient(string cell_name)
        {
            string ___name = "USpatial%Monitor";
            if (cell_name != null)
            {
                // For example, cell "A" gives the service name "A%USpatial%Monitor".
                ___name=(cell_name + "%" + ___name);
            }
            // The client is created and then synced at once, so this call may block until the data
            // is current.
            _zc = new Client(_zd, ___name, true);
            // Sync runs before the method returns.
            _zc.Sync();
        }

        /// <summary>
        /// <para>Initialize this schema as a server to the database owned by service_impl</para>
        /// </summary>
        /// <param name="service_impl">The implementing service</param>
        /// <param name="persistent">Whether the database is persisted</param>
        /// <param name="schema_major_version">Major component of our schema version</param>
        /// <param name="schema_minor_version">Minor component of our schema version</param>
        public void ConnectAsServer(Server service_impl, bool persistent, uint schema_major_version, uint schema_minor_version)
        {
            // Without a cell the server uses the same name a client uses when no cell is given.
            string ___name = "USpatial%Monitor";
            CreateSchemaContents(service_impl, persistent, ___name, schema_major_version, schema_minor_version);
            _zs = new _Server(this, service_impl, ___name);
        }

        /// <summary>
        /// <para>Initialize this schema as a server to the database owned by service_impl, specifying a cell in which to run the service</para>
        /// </summary>
        /// <param name="service_impl">The implementing service</param>
        /// <param name="persistent">Whether the database is persisted</param>
        /// <param name="schema_major_version">Major component of our schema version</param>
        /// <param name="schema_minor_version">Minor component of our schema version</param>
        /// <param name="cell">The <see cref="T:Zaltario.UCell.Cell"/>, in which to run the service.</param>
        public void ConnectAsServer(Server service_impl, bool persistent, uint schema_major_version, uint schema_minor_version, UCell.Cell cell)
        {
            // Uses cell.Id, which must match the cell name a client passes to ConnectAsClient for
            // the two to meet.
            string ___name = cell.Id.ToString() + "%USpatial%Monitor";
            CreateSchemaContents(service_impl, persistent, ___name, schema_major_version, schema_minor_version);
            _zs = new _Server(this, service_impl, ___name, cell);
        }
        /// <summary>
        /// Persistence is set up before the _Server is created in both ConnectAsServer overloads.
        /// </summary>
        private void CreateSchemaContents(Server service_impl, bool persistent, string service_name, uint schema_major_version, uint schema_minor_version)
        {
            if (persistent)
            {
                // The schema version passed here is handed to the persistent store along with the
                // converters.
                _zp = new ELNEZA.TES.Persistent(_zd, 300, schema_major_version, schema_minor_version);
                // Converters are added before Init so they are available while the stored data is
                // loaded.
                foreach (var converter in _zl)
                {
                    _zp.AddConverter(converter);
                }
                _zp.Init(service_name);
            }
            // Builds an IsKey check over the Location object_ index. The index is null on a
            // dataless schema.
            ELNEZA.TES.IsKey<Location.RowType, Location.___lop_key_object_> ___done_check = new ELNEZA.TES.IsKey<Location.RowType, Location.___lop_key_object_>(_index_table_Location_object_);
        }

        /// <summary>
        /// <para>Dispatch transaction requests from clients</para>
        /// </summary>
        /// <param name="timeout">Time in microseconds to wait for a client request before returning. 0 = block until transaction is received; -1 = return immediately if none available</param>
        /// <remarks>
        /// This is the main loop of a server process - it waits for client requests and tries to perform them
        /// </remarks>
        public void Dispatch(int timeout)
        {
            // _zs is set only by ConnectAsServer, so calling this first throws a null reference.
            _zs.Serve(timeout);
        }

        /// <summary>
        ///  Adds a handler called after a WriteTransaction is committed.
        /// </summary>
        /// <remarks>
        /// This method can be used to add user specific code into the ELNEZA.TES.Schema, to be executed in response to database updates. The ELNEZA.TES.Schema will call the given event handler method after a WriteTransaction is committed.
        /// </remarks>
        /// <param name="handler">Function to call after a write transaction commit. This should have the signature void Function(long revision).</param>
        public void AddCommitHandler(UBase.CommitEventHandler handler)
        {
            _zd.AddUserCommitHandler(handler);
        }

        /// <summary>
        ///  Adds a handler called after a client, or server in the case of ConnectAsServer, connects to ELNEZA.TES.Schema or after the TimeTableProvider is connected.
        /// </summary>
        /// <remarks>
        /// This method can be used to add user specific code into the Schema, to be executed when the client or server connect to ELNEZA.TES.Schema.
        /// For Client connections, this event handler is called once both the client and the TimeTableProvider are connected.
        /// </remarks>
        /// <param name="handler">Method to be called after success establishment of connection to server or to Periodic TimeProvider.</param>
        public void AddEstablishHandler(UBase.EstablishEventHandler handler)
        {
            _zd.AddUserEstablishHandler(handler);
        }

        /// <summary>
        /// Adds a handler called after a client, or server in the case of ConnectAsServer, disconnects from ELNEZA.TES.Schema or when the TimeTableProvider is disconnected.
        /// </summary>
        /// <remarks>
        /// This method can be used to add user specific code into the ELNEZA.TES.Schema, to be executed when the client or server disconnects from ELNEZA.TES.Schema.
        /// </remarks>
        /// <param name="handler">Method to be called after disconnection from server or from Periodic TimeProvider.</param>
        public void AddInvalidHandler(UBase.InvalidEventHandler handler)
        {
            _zd.AddUserInvalidHandler(handler);
        }

    }

    /// <summary>
    /// ReadTransaction is the base class of WriteTransaction.  This means that you can design a function to accept a 
    /// ReadTransaction and it can be called with either a ReadTransaction or a WriteTransaction object.
    /// </summary>
    /// <remarks>
    /// A ReadTransaction object is passed to database query methods to select the correct database.
    /// It is created using the Schema.ReadTransaction() method.
    /// </remarks>
    public class ReadTransaction: IDisposable
    {
        internal Schema _zd;
        internal ELNEZA.TES.ReadTransaction read_xact;

        internal ReadTransaction(ELNEZA.TES.ReadTransaction read_xact,Schema _zd)
        {
            this.read_xact = read_xact;
            this._zd = _zd;
        }

        /// <summary>
        /// End a database query transaction
        /// </summary>
        /// <remarks>
        /// Note this must be called once the transaction is finished with or memory and resources will be lost.
        /// Typically this method is called in a try..finally block 
        /// </remarks>
        public virtual void Dispose()
        {
            // Disposes the underlying read transaction. For WriteTransaction this is overridden,
            // because its read_xact is null.
            read_xact.Dispose();
        }
    }

    /// <summary>
    /// The WriteTransaction class is passed to database update methods.
    /// </summary>
    /// <remarks>
    /// A WriteTransaction object is passed to database update methods to select the correct database.
    /// It is created using the Schema.WriteTransaction() method.
    /// <para>
    /// Updates are made by calling update methods using the WriteTransaction as the first parameter.
    /// Finally, these changes are committed using the Commit() method, 
    /// which will make the changes in the database and to all Schemas connected to
    /// that database.
    /// </para>
    /// </remarks>
    public class WriteTransaction: ReadTransaction
    {
        internal ELNEZA.TES.WriteTransaction write_xact;

        /// <summary>
        /// Passes null as the read transaction; all reads go through _zd, and Dispose is overridden
        /// so the null is never disposed.
        /// </summary>
        internal WriteTransaction(ELNEZA.TES.WriteTransaction write_xact,Schema _zd):
			base(null,_zd)
        {
            this.write_xact = write_xact;
        }

          /// <summary>
          /// Ends a database update transaction.
          /// </summary>
          /// <remarks> Changes to the database are not updated until Commit() is called. 
          /// Note that this method must be called once the transaction is finished with or there will be memory and resource leakage.
          /// Typically this method is called in a try..finally block. Commit() must be called before Dispose() to ensure that changes are committed to the database. If Dispose is called before Commit the transaction
          /// is rolled back. Using dispose is a suitable mechanism for rolling back a transaction that is causing an exception.
          /// </remarks>
          public override void Dispose() 
          {
              // Disposes only the write transaction; without a prior Commit the changes are rolled
              // back.
              write_xact.Dispose();
          }
                    
          /// <summary>
          /// <para>Commit a database update transaction.</para>
          /// </summary>
          /// <remarks>
          /// The correct syntax to invoke a commit is:
          /// WriteTransaction xact = _schema.WriteTransaction();
          /// try
          /// {
          /// ..do some stuff..
          /// xact.Commit();
          /// }
          /// finally
          /// {
          /// xact.Dispose();
          /// }
          /// </remarks>
          public void Commit()
          {
              // Commits the changes; Dispose must still be called afterwards.
              write_xact.Commit();
          }
          
          /// <summary>
          /// Roll back a database update transaction.
          /// </summary>
          /// <remarks>
          /// Causes all changes in the transaction to be reversed.
          /// </remarks>
          public void Rollback()
          {
              write_xact.Rollback();
          }
    }
}
