/*
 * Defines six tables (role descriptions, relations, and type, base-type, object and absolute-shape
 * ownership rows) and connects them to a service named "USpatial%Ownership", either as a client or
 * as the server that publishes it. The constructor builds every table on the shared _zd schema
 * object. Unless the schema is dataless, it also builds the projection indexes over each table.
 * ConnectAsServer adds optional persistence plus key and reference constraints over those indexes,
 * then wraps the schema in a _Server; ConnectAsClient instead creates a client and syncs it.
 * Transactions, hooks and handlers all go through _zd, while each remote-procedure method marshals
 * a call, sends it through the client and reads back a Boolean.
 */
namespace Zaltario.USpatial.Ownership
{
    using System;
    using System.IO;
    using System.Collections.Generic;
    using Zaltario.UBase;

    /**<summary>
    Client or server schema.
    </summary>*/
    public class Schema : IConvertibleSchema, IDisposable
    {
        /// <summary>
        /// Created once in the constructor with the dataless flag. Every table, transaction,
        /// conversion hook and user handler in this class is built on or registered with this
        /// object, and the IsDataless checks read the flag back from it.
        /// </summary>
        internal ELNEZA.TES.Schema _zd;
        /// <summary>
        /// Assigned only by ConnectAsClient and set back to null by Disconnect. Null means there is
        /// no client connection, which makes every remote-procedure method throw, makes
        /// AuthenticatedUser return null, and counts toward ReadTransaction's disconnected check.
        /// </summary>
        internal ELNEZA.TES.Client _zc;
        /// <summary>
        /// Created only when ConnectAsServer runs with persistent set to true. Any converters
        /// collected so far are handed to it before Init is called.
        /// </summary>
        private ELNEZA.TES.Persistent _persistent;
        /// <summary>
        /// Filled by AddConverter. CreateSchemaContents copies the list into the persistent store
        /// once, so only converters added before a persistent ConnectAsServer call reach it.
        /// </summary>
        private List<SchemaConverter> _converters;
        /// <summary>
        /// Set by either ConnectAsServer overload and cleared by Disconnect. Dispatch calls Serve
        /// on it directly, so a server connection must exist before Dispatch is used.
        /// </summary>
        private _Server _server;

        /// <summary>
        /// Role description table. In CreateSchemaContents, each of the other five tables declares
        /// references into it through its role index, and it declares matching reverse references
        /// back to them.
        /// </summary>
        internal ELNEZA.TES.Table<RoleDescription.RowType> _table_RoleDescription;
        /// <summary>
        /// Index keyed by role_. It stays null on a dataless schema, like every index field here,
        /// because the constructor only builds indexes when dataless is false.
        /// </summary>
        internal ELNEZA.TES.Index<RoleDescription.RowType, RoleDescription.___lop_key_role_> _index_table_RoleDescription_role_;
        /// <summary>
        /// Relations table, indexed three ways: by the (container_, contained_) pair, by container_
        /// alone and by contained_ alone.
        /// </summary>
        internal ELNEZA.TES.Table<Relations.RowType> _table_Relations;
        /// <summary>
        /// The pair index is the one declared as a key in CreateSchemaContents. The container and
        /// contained indexes below are the targets of the reverse-reference checks from
        /// RoleDescription.
        /// </summary>
        internal ELNEZA.TES.Index<Relations.RowType, Relations.___lop_key_pair_> _index_table_Relations_pair_;
        internal ELNEZA.TES.Index<Relations.RowType, Relations.___lop_key_container_> _index_table_Relations_container_;
        internal ELNEZA.TES.Index<Relations.RowType, Relations.___lop_key_contained_> _index_table_Relations_contained_;
        /// <summary>
        /// TypeOwnsShape table. Its role index serves the reference checks, and its owner-then-role
        /// index is the one declared as a key.
        /// </summary>
        internal ELNEZA.TES.Table<TypeOwnsShape.RowType> _table_TypeOwnsShape;
        internal ELNEZA.TES.Index<TypeOwnsShape.RowType, TypeOwnsShape.___lop_key_role_> _index_table_TypeOwnsShape_role_;
        internal ELNEZA.TES.Index<TypeOwnsShape.RowType, TypeOwnsShape.___lop_key_owner_role_> _index_table_TypeOwnsShape_owner_role_;
        /// <summary>
        /// BaseTypeOwnsShape orders its composite key as role then owner. This is the reverse of
        /// the owner-then-role order used by the TypeOwnsShape, ObjectOwnsShape and
        /// ObjectOwnsAbsoluteShape keys.
        /// </summary>
        internal ELNEZA.TES.Table<BaseTypeOwnsShape.RowType> _table_BaseTypeOwnsShape;
        internal ELNEZA.TES.Index<BaseTypeOwnsShape.RowType, BaseTypeOwnsShape.___lop_key_role_> _index_table_BaseTypeOwnsShape_role_;
        internal ELNEZA.TES.Index<BaseTypeOwnsShape.RowType, BaseTypeOwnsShape.___lop_key_role_owner_> _index_table_BaseTypeOwnsShape_role_owner_;
        /// <summary>
        /// ObjectOwnsShape follows the same pattern as TypeOwnsShape: a role index for reference
        /// checks and an owner-then-role key index.
        /// </summary>
        internal ELNEZA.TES.Table<ObjectOwnsShape.RowType> _table_ObjectOwnsShape;
        internal ELNEZA.TES.Index<ObjectOwnsShape.RowType, ObjectOwnsShape.___lop_key_role_> _index_table_ObjectOwnsShape_role_;
        internal ELNEZA.TES.Index<ObjectOwnsShape.RowType, ObjectOwnsShape.___lop_key_owner_role_> _index_table_ObjectOwnsShape_owner_role_;
        /// <summary>
        /// ObjectOwnsAbsoluteShape has the same index pair as ObjectOwnsShape. Its role index is
        /// what RoleDescription's reverse-reference check looks up.
        /// </summary>
        internal ELNEZA.TES.Table<ObjectOwnsAbsoluteShape.RowType> _table_ObjectOwnsAbsoluteShape;
        internal ELNEZA.TES.Index<ObjectOwnsAbsoluteShape.RowType, ObjectOwnsAbsoluteShape.___lop_key_role_> _index_table_ObjectOwnsAbsoluteShape_role_;
        internal ELNEZA.TES.Index<ObjectOwnsAbsoluteShape.RowType, ObjectOwnsAbsoluteShape.___lop_key_owner_role_> _index_table_ObjectOwnsAbsoluteShape_owner_role_;

        /**<summary>Internal.</summary>*/
        public Schema(bool dataless)
        {
            // The converter list is created before anything else, so AddConverter works on any
            // instance, including dataless ones that never connect.
            _converters = new List<SchemaConverter>();
            // The dataless flag is passed straight through to this object. ReadTransaction and
            // WriteTransaction later query the flag from here rather than from a field of their
            // own.
            this._zd = new ELNEZA.TES.Schema(dataless);
#pragma warning disable 0162, 0219, 1522
            // These two inheritance assertions and the Globalise call run on every construction,
            // whether or not the schema is dataless.
            Inheritance.Assert("USpatial::Cell", "UBase::Object");
            Inheritance.Assert("USpatial::Cell", "UCell::Cell");
            Inheritance.Globalise();
#pragma warning restore 0162, 0219, 1522
            // Every table is created regardless of the dataless flag, each with a row prototype
            // and a marshaller keyed by UInt64. Only the index blocks that follow are skipped when
            // dataless is true.
            this._table_RoleDescription = new ELNEZA.TES.Table<RoleDescription.RowType>(this._zd, new TalreLio.Zaltario.USpatial.Ownership.RoleDescription.RowType(), new Zaltario.UBase.DictionaryMarshaller<System.UInt64, TalreLio.System.UInt64, RoleDescription.RowType, TalreLio.Zaltario.USpatial.Ownership.RoleDescription.RowType>());
            if (!dataless)
            {
                // The local copies of this and the table are captured by the blocks below. The
                // projection turns a row into its role key, always passing the constant
                // (System.UInt16)2 as the last argument, as every key built in this file does.
                Schema schema = this;
                ELNEZA.TES.Table<RoleDescription.RowType> table = this._table_RoleDescription;
                ELNEZA.TES.Projection<RoleDescription.RowType, RoleDescription.___lop_key_role_> projection = delegate(RoleDescription.RowType _x)
                {
                    // Projection used by the index to key each row. Rows are then ordered by the
                    // ___lop_cmp_role_ comparer supplied on the next statement.
                    return new RoleDescription.___lop_key_role_(_x.role_, (System.UInt16)2);
                };
                schema._index_table_RoleDescription_role_ = new ELNEZA.TES.Index<RoleDescription.RowType, RoleDescription.___lop_key_role_>(table, projection, new RoleDescription.___lop_cmp_role_());
            }
            // The Relations table gets three separate indexes, each built in its own block and
            // each behind the same dataless check.
            this._table_Relations = new ELNEZA.TES.Table<Relations.RowType>(this._zd, new TalreLio.Zaltario.USpatial.Ownership.Relations.RowType(), new Zaltario.UBase.DictionaryMarshaller<System.UInt64, TalreLio.System.UInt64, Relations.RowType, TalreLio.Zaltario.USpatial.Ownership.Relations.RowType>());
            if (!dataless)
            {
                Schema schema = this;
                ELNEZA.TES.Table<Relations.RowType> table = this._table_Relations;
                ELNEZA.TES.Projection<Relations.RowType, Relations.___lop_key_pair_> projection = delegate(Relations.RowType _x)
                {
                    // The pair key puts container_ first and contained_ second, so rows with the
                    // same container sit next to each other under this key.
                    return new Relations.___lop_key_pair_(_x.container_, _x.contained_, (System.UInt16)2);
                };
                schema._index_table_Relations_pair_ = new ELNEZA.TES.Index<Relations.RowType, Relations.___lop_key_pair_>(table, projection, new Relations.___lop_cmp_pair_());
            }
            if (!dataless)
            {
                Schema schema = this;
                ELNEZA.TES.Table<Relations.RowType> table = this._table_Relations;
                ELNEZA.TES.Projection<Relations.RowType, Relations.___lop_key_container_> projection = delegate(Relations.RowType _x)
                {
                    // This index keys on container_ alone. IsReferenced in CreateSchemaContents
                    // looks up a role's value here to find relations that use the role as a
                    // container.
                    return new Relations.___lop_key_container_(_x.container_, (System.UInt16)2);
                };
                schema._index_table_Relations_container_ = new ELNEZA.TES.Index<Relations.RowType, Relations.___lop_key_container_>(table, projection, new Relations.___lop_cmp_container_());
            }
            if (!dataless)
            {
                Schema schema = this;
                ELNEZA.TES.Table<Relations.RowType> table = this._table_Relations;
                ELNEZA.TES.Projection<Relations.RowType, Relations.___lop_key_contained_> projection = delegate(Relations.RowType _x)
                {
                    // This index keys on contained_ alone, and it is the target of the second
                    // IsReferenced check on RoleDescription.
                    return new Relations.___lop_key_contained_(_x.contained_, (System.UInt16)2);
                };
                schema._index_table_Relations_contained_ = new ELNEZA.TES.Index<Relations.RowType, Relations.___lop_key_contained_>(table, projection, new Relations.___lop_cmp_contained_());
            }
            // TypeOwnsShape table. Its two indexes follow, built only when the schema is not
            // dataless.
            this._table_TypeOwnsShape = new ELNEZA.TES.Table<TypeOwnsShape.RowType>(this._zd, new TalreLio.Zaltario.USpatial.Ownership.TypeOwnsShape.RowType(), new Zaltario.UBase.DictionaryMarshaller<System.UInt64, TalreLio.System.UInt64, TypeOwnsShape.RowType, TalreLio.Zaltario.USpatial.Ownership.TypeOwnsShape.RowType>());
            if (!dataless)
            {
                Schema schema = this;
                ELNEZA.TES.Table<TypeOwnsShape.RowType> table = this._table_TypeOwnsShape;
                ELNEZA.TES.Projection<TypeOwnsShape.RowType, TypeOwnsShape.___lop_key_role_> projection = delegate(TypeOwnsShape.RowType _x)
                {
                    // The role-only key is the lookup target for RoleDescription's
                    // reverse-reference check on this table.
                    return new TypeOwnsShape.___lop_key_role_(_x.role_, (System.UInt16)2);
                };
                schema._index_table_TypeOwnsShape_role_ = new ELNEZA.TES.Index<TypeOwnsShape.RowType, TypeOwnsShape.___lop_key_role_>(table, projection, new TypeOwnsShape.___lop_cmp_role_());
            }
            if (!dataless)
            {
                Schema schema = this;
                ELNEZA.TES.Table<TypeOwnsShape.RowType> table = this._table_TypeOwnsShape;
                ELNEZA.TES.Projection<TypeOwnsShape.RowType, TypeOwnsShape.___lop_key_owner_role_> projection = delegate(TypeOwnsShape.RowType _x)
                {
                    // Composite key in owner-then-role order. For example, rows with owner A and
                    // roles R1 and R2 produce the keys (A, R1) and (A, R2).
                    return new TypeOwnsShape.___lop_key_owner_role_(_x.owner_, _x.role_, (System.UInt16)2);
                };
                schema._index_table_TypeOwnsShape_owner_role_ = new ELNEZA.TES.Index<TypeOwnsShape.RowType, TypeOwnsShape.___lop_key_owner_role_>(table, projection, new TypeOwnsShape.___lop_cmp_owner_role_());
            }
            // BaseTypeOwnsShape table, with a role index and a role-then-owner index.
            this._table_BaseTypeOwnsShape = new ELNEZA.TES.Table<BaseTypeOwnsShape.RowType>(this._zd, new TalreLio.Zaltario.USpatial.Ownership.BaseTypeOwnsShape.RowType(), new Zaltario.UBase.DictionaryMarshaller<System.UInt64, TalreLio.System.UInt64, BaseTypeOwnsShape.RowType, TalreLio.Zaltario.USpatial.Ownership.BaseTypeOwnsShape.RowType>());
            if (!dataless)
            {
                Schema schema = this;
                ELNEZA.TES.Table<BaseTypeOwnsShape.RowType> table = this._table_BaseTypeOwnsShape;
                ELNEZA.TES.Projection<BaseTypeOwnsShape.RowType, BaseTypeOwnsShape.___lop_key_role_> projection = delegate(BaseTypeOwnsShape.RowType _x)
                {
                    return new BaseTypeOwnsShape.___lop_key_role_(_x.role_, (System.UInt16)2);
                };
                schema._index_table_BaseTypeOwnsShape_role_ = new ELNEZA.TES.Index<BaseTypeOwnsShape.RowType, BaseTypeOwnsShape.___lop_key_role_>(table, projection, new BaseTypeOwnsShape.___lop_cmp_role_());
            }
            if (!dataless)
            {
                Schema schema = this;
                ELNEZA.TES.Table<BaseTypeOwnsShape.RowType> table = this._table_BaseTypeOwnsShape;
                ELNEZA.TES.Projection<BaseTypeOwnsShape.RowType, BaseTypeOwnsShape.___lop_key_role_owner_> projection = delegate(BaseTypeOwnsShape.RowType _x)
                {
                    // Field order here is role_ then owner_, matching the ___lop_key_role_owner_
                    // key type and its comparer. Swapping the order would change how rows are
                    // grouped in the index.
                    return new BaseTypeOwnsShape.___lop_key_role_owner_(_x.role_, _x.owner_, (System.UInt16)2);
                };
                schema._index_table_BaseTypeOwnsShape_role_owner_ = new ELNEZA.TES.Index<BaseTypeOwnsShape.RowType, BaseTypeOwnsShape.___lop_key_role_owner_>(table, projection, new BaseTypeOwnsShape.___lop_cmp_role_owner_());
            }
            // ObjectOwnsShape table, indexed the same way as TypeOwnsShape.
            this._table_ObjectOwnsShape = new ELNEZA.TES.Table<ObjectOwnsShape.RowType>(this._zd, new TalreLio.Zaltario.USpatial.Ownership.ObjectOwnsShape.RowType(), new Zaltario.UBase.DictionaryMarshaller<System.UInt64, TalreLio.System.UInt64, ObjectOwnsShape.RowType, TalreLio.Zaltario.USpatial.Ownership.ObjectOwnsShape.RowType>());
            if (!dataless)
            {
                Schema schema = this;
                ELNEZA.TES.Table<ObjectOwnsShape.RowType> table = this._table_ObjectOwnsShape;
                ELNEZA.TES.Projection<ObjectOwnsShape.RowType, ObjectOwnsShape.___lop_key_role_> projection = delegate(ObjectOwnsShape.RowType _x)
                {
                    return new ObjectOwnsShape.___lop_key_role_(_x.role_, (System.UInt16)2);
                };
                schema._index_table_ObjectOwnsShape_role_ = new ELNEZA.TES.Index<ObjectOwnsShape.RowType, ObjectOwnsShape.___lop_key_role_>(table, projection, new ObjectOwnsShape.___lop_cmp_role_());
            }
            if (!dataless)
            {
                Schema schema = this;
                ELNEZA.TES.Table<ObjectOwnsShape.RowType> table = this._table_ObjectOwnsShape;
                ELNEZA.TES.Projection<ObjectOwnsShape.RowType, ObjectOwnsShape.___lop_key_owner_role_> projection = delegate(ObjectOwnsShape.RowType _x)
                {
                    // Owner-then-role composite key. This index is declared as the table's key in
                    // CreateSchemaContents.
                    return new ObjectOwnsShape.___lop_key_owner_role_(_x.owner_, _x.role_, (System.UInt16)2);
                };
                schema._index_table_ObjectOwnsShape_owner_role_ = new ELNEZA.TES.Index<ObjectOwnsShape.RowType, ObjectOwnsShape.___lop_key_owner_role_>(table, projection, new ObjectOwnsShape.___lop_cmp_owner_role_());
            }
            // ObjectOwnsAbsoluteShape table. This is the last table, and its indexes complete the
            // constructor.
            this._table_ObjectOwnsAbsoluteShape = new ELNEZA.TES.Table<ObjectOwnsAbsoluteShape.RowType>(this._zd, new TalreLio.Zaltario.USpatial.Ownership.ObjectOwnsAbsoluteShape.RowType(), new Zaltario.UBase.DictionaryMarshaller<System.UInt64, TalreLio.System.UInt64, ObjectOwnsAbsoluteShape.RowType, TalreLio.Zaltario.USpatial.Ownership.ObjectOwnsAbsoluteShape.RowType>());
            if (!dataless)
            {
                Schema schema = this;
                ELNEZA.TES.Table<ObjectOwnsAbsoluteShape.RowType> table = this._table_ObjectOwnsAbsoluteShape;
                ELNEZA.TES.Projection<ObjectOwnsAbsoluteShape.RowType, ObjectOwnsAbsoluteShape.___lop_key_role_> projection = delegate(ObjectOwnsAbsoluteShape.RowType _x)
                {
                    return new ObjectOwnsAbsoluteShape.___lop_key_role_(_x.role_, (System.UInt16)2);
                };
                schema._index_table_ObjectOwnsAbsoluteShape_role_ = new ELNEZA.TES.Index<ObjectOwnsAbsoluteShape.RowType, ObjectOwnsAbsoluteShape.___lop_key_role_>(table, projection, new ObjectOwnsAbsoluteShape.___lop_cmp_role_());
            }
            if (!dataless)
            {
                Schema schema = this;
                ELNEZA.TES.Table<ObjectOwnsAbsoluteShape.RowType> table = this._table_ObjectOwnsAbsoluteShape;
                ELNEZA.TES.Projection<ObjectOwnsAbsoluteShape.RowType, ObjectOwnsAbsoluteShape.___lop_key_owner_role_> projection = delegate(ObjectOwnsAbsoluteShape.RowType _x)
                {
                    // Owner-then-role composite key, declared as this table's key in
                    // CreateSchemaContents.
                    return new ObjectOwnsAbsoluteShape.___lop_key_owner_role_(_x.owner_, _x.role_, (System.UInt16)2);
                };
                schema._index_table_ObjectOwnsAbsoluteShape_owner_role_ = new ELNEZA.TES.Index<ObjectOwnsAbsoluteShape.RowType, ObjectOwnsAbsoluteShape.___lop_key_owner_role_>(table, projection, new ObjectOwnsAbsoluteShape.___lop_cmp_owner_role_());
            }
        }

        /**<summary>Read transaction precondition override.</summary>
        <remarks>
        This should be <value>false</value> (the default) during normal operation.
        Set this to <value>true</value> to enable the creation of read transactions on dataless schemas,
        or on disconnected client schemas.
        </remarks>*/
        private bool _rxpo = false;
        /// <summary>
        /// Exposes _rxpo. When it is true, ReadTransaction skips both its dataless check and its
        /// connection check. WriteTransaction does not look at it.
        /// </summary>
        public bool ReadTransactionPreconditionOverride
        {
            get { return _rxpo; }
            set { _rxpo = value; }
        }

        /**<summary>Authenticated User.</summary>*/
        public Zaltario.UBase.ZeroedBinaryString AuthenticatedUser
        {
            // Returns null whenever no client connection exists, and this includes a schema
            // connected only as a server.
            get { return (_zc == null) ? null : _zc.GetAuthenticatedUser(); }
        }

        private InvocationData _invd = null;
        /**<summary>Invocation data.</summary>*/
        public InvocationData InvocationData
        {
            get { return _invd; }
            set { _invd = value; }
        }

        /**<summary>
        Destroy schema connection.
        </summary>*/
        public void Dispose() { this.DisposeManaged(); GC.SuppressFinalize(this); }

        /// <summary>
        /// Virtual so that a subclass can extend cleanup. Dispose calls it and then suppresses
        /// finalization.
        /// </summary>
        protected virtual void DisposeManaged()
        {
            // Cleanup here is just a disconnect, so disposing and disconnecting release the same
            // client and server objects.
            this.Disconnect();
        }

        /**<summary>
        Destroy schema connection.
        </summary>*/
        public void Disconnect()
        {
            // Each field is set to null right after it is disposed. A second call therefore finds
            // both fields null and disposes nothing, and afterwards ReadTransaction treats the
            // schema as disconnected.
            if (_zc != null)
                _zc.Dispose();
            _zc = null;
            if (_server != null)
                _server.Dispose();
            _server = null;
        }

        /**<summary>
        Get conversion hook.
        </summary>*/
        public Zaltario.UBase.SchemaConversionHook GetHook()
        {
            // Each call creates a new hook attached to _zd. Hooks are not cached or shared between
            // calls.
            Zaltario.UBase.SchemaConversionHook result = new Zaltario.UBase.SchemaConversionHook();
            result.Hook(this._zd);
            return result;
        }

        /**<summary>
        Add converter.
        </summary>*/
        public void AddConverter(SchemaConverter converter)
        {
            // Appends the converter without checking for duplicates, so adding the same converter
            // twice passes it to the persistent store twice.
            _converters.Add(converter);
        }

        /**<summary>
        Create read transaction.
        Precondition: Schema must <a>not</a> be dataless and must be connected.
        </summary>*/
        public ReadTransaction ReadTransaction()
        {
            // The two checks run in order, and both are bypassed when the override is true. For
            // example, a dataless schema with the override left false throws here, while the same
            // schema with the override set to true goes straight on to create the transaction.
            if (ReadTransactionPreconditionOverride == false && this._zd.IsDataless())
                throw new Zaltario.UBase.ClientException("Attempt to create ReadTransaction on dataless schema", "USpatial%Ownership");
            // The schema counts as connected if either a server or a client exists. A server-only
            // schema passes this check even though _zc is null.
            if (ReadTransactionPreconditionOverride == false && this._server == null && this._zc == null)
                throw new Zaltario.UBase.ClientException("Attempt to create ReadTransaction on disconnected schema", "USpatial%Ownership");
            // The wrapper gets both the underlying read transaction on _zd and this schema.
            return new ReadTransaction(new ELNEZA.TES.ReadTransaction(this._zd), this);
        }

        /**<summary>
        Create write transaction.
        Returns null when creating on a dataless schema.
        </summary>*/
        public WriteTransaction WriteTransaction()
        {
            // On a dataless schema this returns null instead of throwing, and no override applies,
            // so callers must check the result before using it.
            WriteTransaction result = null;
            if (!this._zd.IsDataless())
                result = new WriteTransaction(new ELNEZA.TES.WriteTransaction(this._zd), this);
            return result;
        }

        /**<summary>
        Connect to previously created service.
        Precondition: Cell must have been initialized for messaging.
        </summary>*/
        public void ConnectAsClient()
        {
            // Passing null keeps the plain service name, with no cell prefix.
            this.ConnectAsClient(null);
        }

        /**<summary>
        Connect to previously created service in another cell.
        </summary>
        <param name="cell_name">Name of target cell.</param>*/
        public void ConnectAsClient(string cell_name)
        {
            // With a cell name, the name is prefixed and joined with '%'. For example, cell_name
            // "C1" gives "C1%USpatial%Ownership", while null leaves just "USpatial%Ownership".
            string service_name = "USpatial%Ownership";
            if (cell_name != null)
                service_name = cell_name + "%" + service_name;
            // The client is built on _zd with the resolved service name and the flag true, then
            // synced before the method returns.
            this._zc = new ELNEZA.TES.Client(this._zd, service_name, true);
            this._zc.Sync();
        }

        /**<summary>
        Create service.
        </summary>
        <param name="service_impl">Implementation of server-side callbacks.</param>
        <param name="persistent">Whether to create persistent storage for the published service.</param>
        <param name="schema_major_version">
        Schema major version, see Service compatibility in the BelveZo Online Help for more information</param>
        <param name="schema_minor_version">
        Schema minor version, see Service compatibility in the BelveZo Online Help for more information</param>*/
        public void ConnectAsServer(Server service_impl, bool persistent, UInt32 schema_major_version, UInt32 schema_minor_version)
        {
            // The server publishes the name with no cell prefix, the same name that
            // ConnectAsClient() with no argument connects to.
            string service_name = "USpatial%Ownership";
            // Persistence and constraints are set up before the _Server wrapper is created, so
            // they are in place by the time the wrapper exists.
            CreateSchemaContents(service_impl, persistent, service_name, schema_major_version, schema_minor_version);
            this._server = new _Server(this, service_impl, service_name);
        }

        /**<summary>
        Create service.
        </summary>
        <param name="service_impl">Implementation of server-side callbacks.</param>
        <param name="persistent">Whether to create persistent storage for the published service.</param>
        <param name="schema_major_version">
        Schema major version, see Service compatibility in the BelveZo Online Help for more information</param>
        <param name="schema_minor_version">
        Schema minor version, see Service compatibility in the BelveZo Online Help for more information</param>
        <param name="cell">
        Cell to create schema in.</param>*/
        public void ConnectAsServer(Server service_impl, bool persistent, UInt32 schema_major_version, UInt32 schema_minor_version, Zaltario.UCell.Cell cell)
        {
            // The prefix is the text of cell.Id. A client reaches this service by passing that
            // same text as cell_name to ConnectAsClient.
            string service_name = cell.Id.ToString() + "%USpatial%Ownership";
            CreateSchemaContents(service_impl, persistent, service_name, schema_major_version, schema_minor_version);
            // The cell overload of _Server receives the cell as well as the prefixed service name.
            this._server = new _Server(this, service_impl, service_name, cell);
        }

        /**<summary>
        Create persistent storage and transaction preconditions.
        </summary>*/
        private void CreateSchemaContents(Server service_impl, bool persistent, string service_name, UInt32 schema_major_version, UInt32 schema_minor_version)
        {
            // Persistence is optional. Without it, only the key and reference constraints below
            // are set up.
            if (persistent)
            {
                // The persistent store is created on _zd with the value 300 and the two schema
                // version numbers supplied by the caller.
                this._persistent = new ELNEZA.TES.Persistent(this._zd, 300, schema_major_version, schema_minor_version);
                // Converters must already be in _converters at this point. Any added after
                // ConnectAsServer are not passed to this store.
                foreach (SchemaConverter converter in this._converters)
                {
                    this._persistent.AddConverter(converter);
                }
                // Init is called with the service name only after all converters have been added.
                this._persistent.Init(service_name);
            }
            // None of these constraint objects is stored, so their only effect comes from being
            // constructed. Each table gets exactly one key: the role index for RoleDescription,
            // the pair index for Relations, role-then-owner for BaseTypeOwnsShape, and
            // owner-then-role for the other three. On a dataless schema these index fields are
            // null.
            new ELNEZA.TES.IsKey<RoleDescription.RowType, RoleDescription.___lop_key_role_>(_index_table_RoleDescription_role_);
            new ELNEZA.TES.IsKey<Relations.RowType, Relations.___lop_key_pair_>(_index_table_Relations_pair_);
            new ELNEZA.TES.IsKey<TypeOwnsShape.RowType, TypeOwnsShape.___lop_key_owner_role_>(_index_table_TypeOwnsShape_owner_role_);
            new ELNEZA.TES.IsKey<BaseTypeOwnsShape.RowType, BaseTypeOwnsShape.___lop_key_role_owner_>(_index_table_BaseTypeOwnsShape_role_owner_);
            new ELNEZA.TES.IsKey<ObjectOwnsShape.RowType, ObjectOwnsShape.___lop_key_owner_role_>(_index_table_ObjectOwnsShape_owner_role_);
            new ELNEZA.TES.IsKey<ObjectOwnsAbsoluteShape.RowType, ObjectOwnsAbsoluteShape.___lop_key_owner_role_>(_index_table_ObjectOwnsAbsoluteShape_owner_role_);
            // References and IsReferenced come in matching pairs. Here a Relations row's
            // container_ is turned into a RoleDescription role key and looked up in the role
            // index, and the next pair maps a RoleDescription role into the Relations container
            // index for the reverse direction.
            new ELNEZA.TES.References<Relations.RowType, RoleDescription.RowType, RoleDescription.___lop_key_role_>(
                _table_Relations,
                delegate(Relations.RowType _x) { return new RoleDescription.___lop_key_role_(_x.container_, (System.UInt16)2); },
                _index_table_RoleDescription_role_);
            // This is the reverse side: a RoleDescription row's role_ becomes a Relations
            // container key, which is looked up in the container-only index built in the
            // constructor.
            new ELNEZA.TES.IsReferenced<RoleDescription.RowType, Relations.RowType, Relations.___lop_key_container_>(
                _table_RoleDescription,
                delegate(RoleDescription.RowType _x) { return new Relations.___lop_key_container_(_x.role_, (System.UInt16)2); },
                _index_table_Relations_container_);
            // The same pairing as above, now for contained_, so both ends of a relation link to a
            // RoleDescription role.
            new ELNEZA.TES.References<Relations.RowType, RoleDescription.RowType, RoleDescription.___lop_key_role_>(
                _table_Relations,
                delegate(Relations.RowType _x) { return new RoleDescription.___lop_key_role_(_x.contained_, (System.UInt16)2); },
                _index_table_RoleDescription_role_);
            // The reverse lookup for contained_ uses the contained-only Relations index.
            new ELNEZA.TES.IsReferenced<RoleDescription.RowType, Relations.RowType, Relations.___lop_key_contained_>(
                _table_RoleDescription,
                delegate(RoleDescription.RowType _x) { return new Relations.___lop_key_contained_(_x.role_, (System.UInt16)2); },
                _index_table_Relations_contained_);
            // From here on, each ownership table links its role_ column to RoleDescription in both
            // directions, using that table's role-only index for the reverse lookup.
            new ELNEZA.TES.References<TypeOwnsShape.RowType, RoleDescription.RowType, RoleDescription.___lop_key_role_>(
                _table_TypeOwnsShape,
                delegate(TypeOwnsShape.RowType _x) { return new RoleDescription.___lop_key_role_(_x.role_, (System.UInt16)2); },
                _index_table_RoleDescription_role_);
            new ELNEZA.TES.IsReferenced<RoleDescription.RowType, TypeOwnsShape.RowType, TypeOwnsShape.___lop_key_role_>(
                _table_RoleDescription,
                delegate(RoleDescription.RowType _x) { return new TypeOwnsShape.___lop_key_role_(_x.role_, (System.UInt16)2); },
                _index_table_TypeOwnsShape_role_);
            // BaseTypeOwnsShape uses role_ in both directions, just like the other ownership
            // tables, even though its key is ordered differently.
            new ELNEZA.TES.References<BaseTypeOwnsShape.RowType, RoleDescription.RowType, RoleDescription.___lop_key_role_>(
                _table_BaseTypeOwnsShape,
                delegate(BaseTypeOwnsShape.RowType _x) { return new RoleDescription.___lop_key_role_(_x.role_, (System.UInt16)2); },
                _index_table_RoleDescription_role_);
            new ELNEZA.TES.IsReferenced<RoleDescription.RowType, BaseTypeOwnsShape.RowType, BaseTypeOwnsShape.___lop_key_role_>(
                _table_RoleDescription,
                delegate(RoleDescription.RowType _x) { return new BaseTypeOwnsShape.___lop_key_role_(_x.role_, (System.UInt16)2); },
                _index_table_BaseTypeOwnsShape_role_);
            // ObjectOwnsShape role links, built the same way as the TypeOwnsShape pair.
            new ELNEZA.TES.References<ObjectOwnsShape.RowType, RoleDescription.RowType, RoleDescription.___lop_key_role_>(
                _table_ObjectOwnsShape,
                delegate(ObjectOwnsShape.RowType _x) { return new RoleDescription.___lop_key_role_(_x.role_, (System.UInt16)2); },
                _index_table_RoleDescription_role_);
            new ELNEZA.TES.IsReferenced<RoleDescription.RowType, ObjectOwnsShape.RowType, ObjectOwnsShape.___lop_key_role_>(
                _table_RoleDescription,
                delegate(RoleDescription.RowType _x) { return new ObjectOwnsShape.___lop_key_role_(_x.role_, (System.UInt16)2); },
                _index_table_ObjectOwnsShape_role_);
            // The ObjectOwnsAbsoluteShape pair is the last of the role links; it covers the sixth
            // table.
            new ELNEZA.TES.References<ObjectOwnsAbsoluteShape.RowType, RoleDescription.RowType, RoleDescription.___lop_key_role_>(
                _table_ObjectOwnsAbsoluteShape,
                delegate(ObjectOwnsAbsoluteShape.RowType _x) { return new RoleDescription.___lop_key_role_(_x.role_, (System.UInt16)2); },
                _index_table_RoleDescription_role_);
            new ELNEZA.TES.IsReferenced<RoleDescription.RowType, ObjectOwnsAbsoluteShape.RowType, ObjectOwnsAbsoluteShape.___lop_key_role_>(
                _table_RoleDescription,
                delegate(RoleDescription.RowType _x) { return new ObjectOwnsAbsoluteShape.___lop_key_role_(_x.role_, (System.UInt16)2); },
                _index_table_ObjectOwnsAbsoluteShape_role_);
        }

        /**<summary>Internal.</summary>*/
        public void Dispatch(int timeout)
        {
            // The timeout is passed unchanged to the server wrapper's Serve call. A server
            // connection must already exist.
            _server.Serve(timeout);
        }

        /**<summary>Register user commit handler.</summary>*/
        public void AddCommitHandler(CommitEventHandler handler)
        {
            // Forwarded directly to _zd, so this works the same whether the schema acts as client
            // or server.
            this._zd.AddUserCommitHandler(handler);
        }

        /**<summary>Register user establish handler.</summary>*/
        public void AddEstablishHandler(EstablishEventHandler handler)
        {
            // Forwarded directly to _zd, in the same way as the commit handler.
            this._zd.AddUserEstablishHandler(handler);
        }

        /**<summary>Register user invalid handler.</summary>*/
        public void AddInvalidHandler(InvalidEventHandler handler)
        {
            // Forwarded directly to _zd, in the same way as the other two handler registrations.
            this._zd.AddUserInvalidHandler(handler);
        }

        /**<summary>Invoke remote procedure.</summary>*/
        public Boolean assert_type_ownership(
            Symbol type,
            Symbol role,
            Shape shape)
        {
#pragma warning disable 0162, 0219, 1522
            // Remote calls need a client connection. A server-only or unconnected schema throws
            // here, before anything is marshalled.
            if (this._zc == null)
                throw new Zaltario.UBase.ClientException("Attempt to invoke remote procedure assert_type_ownership on disconnected client schema", "USpatial%Ownership");
            TalreLio.Zaltario.UBase.Symbol _x_type = new TalreLio.Zaltario.UBase.Symbol();
            TalreLio.Zaltario.UBase.Symbol _x_role = new TalreLio.Zaltario.UBase.Symbol();
            TalreLio.Zaltario.USpatial.Shape _x_shape = new TalreLio.Zaltario.USpatial.Shape();
            Boolean result;
            TalreLio.System.Boolean _x_result = new TalreLio.System.Boolean();
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new ELNEZA.Marshalling.UBinaryWriter(stream);
            BinaryReader reader;
            TalreLio.Zaltario.UBase.Symbol _x_name = new TalreLio.Zaltario.UBase.Symbol();
            // The request layout is: the fully qualified procedure name as a Symbol, then the
            // arguments in declaration order, then invocation data. The receiving side must read
            // the fields in this same order.
            _x_name.Marshall(writer, new Zaltario.UBase.Symbol("USpatial::Ownership::assert_type_ownership"));
            _x_type.Marshall(writer, ref type);
            _x_role.Marshall(writer, ref role);
            _x_shape.Marshall(writer, ref shape);
            TalreLio.Zaltario.UBase.InvocationData _x_invocationData = new TalreLio.Zaltario.UBase.InvocationData();
            // The invocation data is built from the current client, not from the InvocationData
            // property.
            _x_invocationData.Marshall(writer, ELNEZA.TES.InvocationDataFactory.CreateInvocationData(this._zc));
            // The request stream is sent with the flag false. A null response is turned into a
            // ClientException rather than a null result.
            Stream response = this._zc.Invoke(stream, false);
            if (response == null)
                throw new Zaltario.UBase.ClientException("Remote invocation of assert_type_ownership failed", "USpatial%Ownership");
            reader = new ELNEZA.Marshalling.UBinaryReader(response);
            // The response holds a single marshalled Boolean, which becomes the return value.
            _x_result.Unmarshall(reader, out result);
#pragma warning restore 0162, 0219, 1522
            return result;
        }

        /**<summary>Invoke remote procedure.</summary>*/
        public Boolean assert_object_ownership(
            UObject obj,
            Symbol role,
            Shape shape)
        {
#pragma warning disable 0162, 0219, 1522
            // This procedure follows the same layout as assert_type_ownership, except that the
            // first argument is a UObject marshalled with the UObject marshaller.
            if (this._zc == null)
                throw new Zaltario.UBase.ClientException("Attempt to invoke remote procedure assert_object_ownership on disconnected client schema", "USpatial%Ownership");
            TalreLio.Zaltario.UBase.UObject _x_obj = new TalreLio.Zaltario.UBase.UObject();
            TalreLio.Zaltario.UBase.Symbol _x_role = new TalreLio.Zaltario.UBase.Symbol();
            TalreLio.Zaltario.USpatial.Shape _x_shape = new TalreLio.Zaltario.USpatial.Shape();
            Boolean result;
            TalreLio.System.Boolean _x_result = new TalreLio.System.Boolean();
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new ELNEZA.Marshalling.UBinaryWriter(stream);
            BinaryReader reader;
            TalreLio.Zaltario.UBase.Symbol _x_name = new TalreLio.Zaltario.UBase.Symbol();
            // The name symbol comes first so the service can select the procedure before reading
            // obj, role and shape.
            _x_name.Marshall(writer, new Zaltario.UBase.Symbol("USpatial::Ownership::assert_object_ownership"));
            _x_obj.Marshall(writer, ref obj);
            _x_role.Marshall(writer, ref role);
            _x_shape.Marshall(writer, ref shape);
            TalreLio.Zaltario.UBase.InvocationData _x_invocationData = new TalreLio.Zaltario.UBase.InvocationData();
            _x_invocationData.Marshall(writer, ELNEZA.TES.InvocationDataFactory.CreateInvocationData(this._zc));
            // Sent with the flag false. A failed invocation shows up as a null stream and is
            // reported as an exception.
            Stream response = this._zc.Invoke(stream, false);
            if (response == null)
                throw new Zaltario.UBase.ClientException("Remote invocation of assert_object_ownership failed", "USpatial%Ownership");
            reader = new ELNEZA.Marshalling.UBinaryReader(response);
            // The Boolean returned by the service is passed straight back to the caller.
            _x_result.Unmarshall(reader, out result);
#pragma warning restore 0162, 0219, 1522
            return result;
        }

        /**<summary>Invoke remote procedure.</summary>*/
        public Boolean retract_type_ownership(
            Symbol type,
            Symbol role)
        {
#pragma warning disable 0162, 0219, 1522
            // Requires a client connection, like every remote procedure here.
            if (this._zc == null)
                throw new Zaltario.UBase.ClientException("Attempt to invoke remote procedure retract_type_ownership on disconnected client schema", "USpatial%Ownership");
            TalreLio.Zaltario.UBase.Symbol _x_type = new TalreLio.Zaltario.UBase.Symbol();
            TalreLio.Zaltario.UBase.Symbol _x_role = new TalreLio.Zaltario.UBase.Symbol();
            Boolean result;
            TalreLio.System.Boolean _x_result = new TalreLio.System.Boolean();
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new ELNEZA.Marshalling.UBinaryWriter(stream);
            BinaryReader reader;
            TalreLio.Zaltario.UBase.Symbol _x_name = new TalreLio.Zaltario.UBase.Symbol();
            // Only the type and role symbols follow the name. Unlike assert_type_ownership, no
            // shape is sent.
            _x_name.Marshall(writer, new Zaltario.UBase.Symbol("USpatial::Ownership::retract_type_ownership"));
            _x_type.Marshall(writer, ref type);
            _x_role.Marshall(writer, ref role);
            TalreLio.Zaltario.UBase.InvocationData _x_invocationData = new TalreLio.Zaltario.UBase.InvocationData();
            _x_invocationData.Marshall(writer, ELNEZA.TES.InvocationDataFactory.CreateInvocationData(this._zc));
            // Same invoke, null check and single-Boolean response pattern as the other procedures.
            Stream response = this._zc.Invoke(stream, false);
            if (response == null)
                throw new Zaltario.UBase.ClientException("Remote invocation of retract_type_ownership failed", "USpatial%Ownership");
            reader = new ELNEZA.Marshalling.UBinaryReader(response);
            _x_result.Unmarshall(reader, out result);
#pragma warning restore 0162, 0219, 1522
            return result;
        }

        /**<summary>Invoke remote procedure.</summary>*/
        public Boolean retract_object_ownership(
            UObject obj,
            Symbol role)
        {
#pragma warning disable 0162, 0219, 1522
            // Throws before any marshalling if there is no client.
            if (this._zc == null)
                throw new Zaltario.UBase.ClientException("Attempt to invoke remote procedure retract_object_ownership on disconnected client schema", "USpatial%Ownership");
            TalreLio.Zaltario.UBase.UObject _x_obj = new TalreLio.Zaltario.UBase.UObject();
            TalreLio.Zaltario.UBase.Symbol _x_role = new TalreLio.Zaltario.UBase.Symbol();
            Boolean result;
            TalreLio.System.Boolean _x_result = new TalreLio.System.Boolean();
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new ELNEZA.Marshalling.UBinaryWriter(stream);
            BinaryReader reader;
            TalreLio.Zaltario.UBase.Symbol _x_name = new TalreLio.Zaltario.UBase.Symbol();
            // The request carries the object and role after the name, with no shape argument,
            // mirroring retract_type_ownership.
            _x_name.Marshall(writer, new Zaltario.UBase.Symbol("USpatial::Ownership::retract_object_ownership"));
            _x_obj.Marshall(writer, ref obj);
            _x_role.Marshall(writer, ref role);
            TalreLio.Zaltario.UBase.InvocationData _x_invocationData = new TalreLio.Zaltario.UBase.InvocationData();
            _x_invocationData.Marshall(writer, ELNEZA.TES.InvocationDataFactory.CreateInvocationData(this._zc));
            // A null response becomes a ClientException that names this procedure.
            Stream response = this._zc.Invoke(stream, false);
            if (response == null)
                throw new Zaltario.UBase.ClientException("Remote invocation of retract_object_ownership failed", "USpatial%Ownership");
            reader = new ELNEZA.Marshalling.UBinaryReader(response);
            _x_result.Unmarshall(reader, out result);
#pragma warning restore 0162, 0219, 1522
            return result;
        }

        /**<summary>Invoke remote procedure.</summary>*/
        public Boolean create_role(
            Symbol role,
            String description)
        {
#pragma warning disable 0162, 0219, 1522
            // Requires a client connection before the role and description are marshalled.
            if (this._zc == null)
                throw new Zaltario.UBase.ClientException("Attempt to invoke remote procedure create_role on disconnected client schema", "USpatial%Ownership");
            TalreLio.Zaltario.UBase.Symbol _x_role = new TalreLio.Zaltario.UBase.Symbol();
            TalreLio.System.String _x_description = new TalreLio.System.String();
            Boolean result;
            TalreLio.System.Boolean _x_result = new TalreLio.System.Boolean();
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new ELNEZA.Marshalling.UBinaryWriter(stream);
            BinaryReader reader;
            TalreLio.Zaltario.UBase.Symbol _x_name = new TalreLio.Zaltario.UBase.Symbol();
            _x_name.Marshall(writer, new Zaltario.UBase.Symbol("USpatial::Ownership::create_role"));
            // The role symbol is written before the description string, with invocation data after
            // both.
            _x_role.Marshall(writer, ref role);
            _x_description.Marshall(writer, ref description);
            TalreLio.Zaltario.UBase.InvocationData _x_invocationData = new TalreLio.Zaltario.UBase.InvocationData();
            _x_invocationData.Marshall(writer, ELNEZA.TES.InvocationDataFactory.CreateInvocationData(this._zc));
            // The request is sent and a single Boolean is read back, as in every procedure here.
            Stream response = this._zc.Invoke(stream, false);
            if (response == null)
                throw new Zaltario.UBase.ClientException("Remote invocation of create_role failed", "USpatial%Ownership");
            reader = new ELNEZA.Marshalling.UBinaryReader(response);
            _x_result.Unmarshall(reader, out result);
#pragma warning restore 0162, 0219, 1522
            return result;
        }

        /**<summary>Invoke remote procedure.</summary>*/
        public Boolean remove_role(
            Symbol role,
            Boolean cascade)
        {
#pragma warning disable 0162, 0219, 1522
            // Throws on a schema with no client connection.
            if (this._zc == null)
                throw new Zaltario.UBase.ClientException("Attempt to invoke remote procedure remove_role on disconnected client schema", "USpatial%Ownership");
            TalreLio.Zaltario.UBase.Symbol _x_role = new TalreLio.Zaltario.UBase.Symbol();
            TalreLio.System.Boolean _x_cascade = new TalreLio.System.Boolean();
            Boolean result;
            TalreLio.System.Boolean _x_result = new TalreLio.System.Boolean();
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new ELNEZA.Marshalling.UBinaryWriter(stream);
            BinaryReader reader;
            TalreLio.Zaltario.UBase.Symbol _x_name = new TalreLio.Zaltario.UBase.Symbol();
            _x_name.Marshall(writer, new Zaltario.UBase.Symbol("USpatial::Ownership::remove_role"));
            _x_role.Marshall(writer, ref role);
            // The cascade flag is marshalled as a Boolean after the role and is sent as given.
            _x_cascade.Marshall(writer, ref cascade);
            TalreLio.Zaltario.UBase.InvocationData _x_invocationData = new TalreLio.Zaltario.UBase.InvocationData();
            _x_invocationData.Marshall(writer, ELNEZA.TES.InvocationDataFactory.CreateInvocationData(this._zc));
            // A null response raises a ClientException; otherwise the Boolean result is read back.
            Stream response = this._zc.Invoke(stream, false);
            if (response == null)
                throw new Zaltario.UBase.ClientException("Remote invocation of remove_role failed", "USpatial%Ownership");
            reader = new ELNEZA.Marshalling.UBinaryReader(response);
            _x_result.Unmarshall(reader, out result);
#pragma warning restore 0162, 0219, 1522
            return result;
        }

        /**<summary>Invoke remote procedure.</summary>*/
        public Boolean monitor(
            Symbol container,
            Symbol contained)
        {
#pragma warning disable 0162, 0219, 1522
            // Requires a client connection; the arguments are a container symbol and a contained
            // symbol.
            if (this._zc == null)
                throw new Zaltario.UBase.ClientException("Attempt to invoke remote procedure monitor on disconnected client schema", "USpatial%Ownership");
            TalreLio.Zaltario.UBase.Symbol _x_container = new TalreLio.Zaltario.UBase.Symbol();
            TalreLio.Zaltario.UBase.Symbol _x_contained = new TalreLio.Zaltario.UBase.Symbol();
            Boolean result;
            TalreLio.System.Boolean _x_result = new TalreLio.System.Boolean();
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new ELNEZA.Marshalling.UBinaryWriter(stream);
            BinaryReader reader;
            TalreLio.Zaltario.UBase.Symbol _x_name = new TalreLio.Zaltario.UBase.Symbol();
            _x_name.Marshall(writer, new Zaltario.UBase.Symbol("USpatial::Ownership::monitor"));
            // Container is written before contained, the same order as the Relations pair key.
            _x_container.Marshall(writer, ref container);
            _x_contained.Marshall(writer, ref contained);
            TalreLio.Zaltario.UBase.InvocationData _x_invocationData = new TalreLio.Zaltario.UBase.InvocationData();
            _x_invocationData.Marshall(writer, ELNEZA.TES.InvocationDataFactory.CreateInvocationData(this._zc));
            // A failed call raises an exception; otherwise the single Boolean is returned.
            Stream response = this._zc.Invoke(stream, false);
            if (response == null)
                throw new Zaltario.UBase.ClientException("Remote invocation of monitor failed", "USpatial%Ownership");
            reader = new ELNEZA.Marshalling.UBinaryReader(response);
            _x_result.Unmarshall(reader, out result);
#pragma warning restore 0162, 0219, 1522
            return result;
        }

        /**<summary>Invoke remote procedure.</summary>*/
        public Boolean remove_monitor(
            Symbol container,
            Symbol contained)
        {
#pragma warning disable 0162, 0219, 1522
            // Throws if there is no client, and takes the same two symbols as monitor.
            if (this._zc == null)
                throw new Zaltario.UBase.ClientException("Attempt to invoke remote procedure remove_monitor on disconnected client schema", "USpatial%Ownership");
            TalreLio.Zaltario.UBase.Symbol _x_container = new TalreLio.Zaltario.UBase.Symbol();
            TalreLio.Zaltario.UBase.Symbol _x_contained = new TalreLio.Zaltario.UBase.Symbol();
            Boolean result;
            TalreLio.System.Boolean _x_result = new TalreLio.System.Boolean();
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new ELNEZA.Marshalling.UBinaryWriter(stream);
            BinaryReader reader;
            TalreLio.Zaltario.UBase.Symbol _x_name = new TalreLio.Zaltario.UBase.Symbol();
            // The layout matches monitor's, with only the procedure name symbol differing.
            _x_name.Marshall(writer, new Zaltario.UBase.Symbol("USpatial::Ownership::remove_monitor"));
            _x_container.Marshall(writer, ref container);
            _x_contained.Marshall(writer, ref contained);
            TalreLio.Zaltario.UBase.InvocationData _x_invocationData = new TalreLio.Zaltario.UBase.InvocationData();
            _x_invocationData.Marshall(writer, ELNEZA.TES.InvocationDataFactory.CreateInvocationData(this._zc));
            // Same invoke and null-response handling as the rest of the procedures.
            Stream response = this._zc.Invoke(stream, false);
            if (response == null)
                throw new Zaltario.UBase.ClientException("Remote invocation of remove_monitor failed", "USpatial%Ownership");
            reader = new ELNEZA.Marshalling.UBinaryReader(response);
            // The Boolean read from the response is the method's result.
            _x_result.Unmarshall(reader, out result);
#pragma warning restore 0162, 0219, 1522
            return result;
        }
    }
}
