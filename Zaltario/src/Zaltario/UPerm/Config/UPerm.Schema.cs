using Zaltario.UBase;
namespace Zaltario.UPerm.Config
{
    using System.Collections.Generic;
    public class ReadTransaction : System.IDisposable
    {
        /// <summary>
        /// Create a read transaction accessing this schema.
        /// </summary>
        internal ReadTransaction(ELNEZA.TES.ReadTransaction read_xact, Schema _zd)
        {
            // read_xact is null when this object is the base of a WriteTransaction. Code in this
            // class that uses read_xact has to allow for that.
            this.read_xact = read_xact;
            this._zd = _zd;
        }
        /// <summary>
        /// _zd is the schema whose tables and indexes every static accessor in this file reaches
        /// through the transaction.
        /// </summary>
        internal Schema _zd;
        internal ELNEZA.TES.ReadTransaction read_xact;
        /// <summary>
        /// End this transaction. 
        /// 
        /// The transaction should be ended once all operations
        /// using it have completed. Typically this method is called
        /// in the finally block of a try statement containing the
        /// operations using the transaction.
        /// </summary>
        public virtual void Dispose()
        {
            read_xact.Dispose();
        }
    }
    public class WriteTransaction : ReadTransaction
    {
        /// <summary>
        /// Create a write transaction accessing this schema.
        /// </summary>
        internal WriteTransaction(ELNEZA.TES.WriteTransaction write_xact, Schema _zd) : base(null, _zd)
        {
            this.write_xact = write_xact;
        }
        internal ELNEZA.TES.WriteTransaction write_xact;
        /// <summary>
        /// This replaces the base Dispose rather than chaining to it, because the base read_xact is
        /// null here. Calling base.Dispose() would dereference null.
        /// </summary>
        public override void Dispose()
        {
            write_xact.Dispose();
        }
        /// <summary>
        /// Commit all changes made using this transaction, and end it.
        /// </summary>
        /// <remarks>
        /// There are no updates of the database until commit is called.
        /// All operations inserting, updating or deleting rows are
        /// performed in memory until this method is called. The changes
        /// are then written to persistent and/or long-term storage and
        /// table update handlers are called.
        /// </remarks> 
        public void Commit()
        {
            write_xact.Commit();
        }
        /// <summary>
        /// Rollback all changes made using this transaction, and end it.
        /// </summary>
        public void Rollback()
        {
            write_xact.Rollback();
        }
    }
    /// <summary>
    /// These static accessors are for the UserHasProperties table of a Schema. Write operations
    /// need a WriteTransaction. Lookups accept any ReadTransaction and return cursors over one of
    /// the table's indexes.
    /// </summary>
    public class UserHasProperties
    {
        internal UserHasProperties()
        {
        }
        public static void AddInsertHandler(Schema _schema, InsertEventHandler<UserProperties> handler)
        {
            _schema._table_UserHasProperties.AddInsertHandler(handler);
        }
        public static void AddUpdateHandler(Schema _schema, UpdateEventHandler<UserProperties> handler)
        {
            _schema._table_UserHasProperties.AddUpdateHandler(handler);
        }
        public static void AddDeleteHandler(Schema _schema, DeleteEventHandler<UserProperties> handler)
        {
            _schema._table_UserHasProperties.AddDeleteHandler(handler);
        }
        /// <summary>
        /// The row is written through write_xact. By the Commit remarks, nothing is stored until
        /// Commit is called.
        /// </summary>
        public static void Insert(WriteTransaction xact, UserProperties row)
        {
            xact._zd._table_UserHasProperties.Insert(xact.write_xact, row);
        }
        /// <summary>
        /// The row is picked by cursor.RowId, so the cursor must be positioned on an existing row
        /// of this table.
        /// </summary>
        public static void Update(WriteTransaction xact, ICursor<UserProperties> cursor, UserProperties row)
        {
            xact._zd._table_UserHasProperties.Update(xact.write_xact, cursor.RowId, row);
        }
        public static void Delete(WriteTransaction xact, ICursor<UserProperties> cursor)
        {
            xact._zd._table_UserHasProperties.Delete(xact.write_xact, cursor.RowId);
        }
        /// <summary>
        /// The Pending variants queue the change on the table without passing the transaction. The
        /// queued change reaches write_xact only when ApplyPending is called with a
        /// WriteTransaction.
        /// </summary>
        public static void InsertPending(WriteTransaction xact, UserProperties row)
        {
            xact._zd._table_UserHasProperties.InsertPending(row);
        }
        public static void UpdatePending(WriteTransaction xact, ICursor<UserProperties> cursor, UserProperties row)
        {
            xact._zd._table_UserHasProperties.UpdatePending(cursor.RowId, row);
        }
        public static void DeletePending(WriteTransaction xact, ICursor<UserProperties> cursor)
        {
            xact._zd._table_UserHasProperties.DeletePending(cursor.RowId);
        }
        /// <summary>
        /// Changes queued by InsertPending, UpdatePending and DeletePending are handed to this
        /// transaction here. Without this call they are never part of a Commit.
        /// </summary>
        public static void ApplyPending(WriteTransaction xact)
        {
            xact._zd._table_UserHasProperties.ApplyPending(xact.write_xact);
        }
        /// <summary>
        /// Get an unconstrained cursor ordered by user_
        /// </summary>
        public static ICursor<UserProperties> user_(ReadTransaction _xact)
        {
            // Both bounds use the column-less key constructor and differ only in the 1 and 3
            // passed as _prefix. Every user_ value therefore falls between them, and the cursor
            // covers the whole index.
            return new ELNEZA.TES.Cursor<UserProperties, ___lop_key_user_>(_xact._zd._index_table_UserHasProperties_user_, _xact._zd._table_UserHasProperties, new ___lop_key_user_((ushort) 1), new ___lop_key_user_((ushort) 3));
        }
        /// <summary>
        /// Set the cursor position ordered by user_
        /// </summary>
        /// <return> 
        /// A cursor. If possible it is positioned to read the tuple (or
        /// tuples) that immediately follows or precedes the specified key
        /// values. If there is no matching tuple the cursor is marked not
        /// readable and its key values are set to those specified.
        /// </return>
        public static ICursor<UserProperties> user_(ReadTransaction _xact, User user_)
        {
            // Both bounds carry the same user_ and differ only in the trailing 1 and 3. That keeps
            // the cursor's range to rows whose user_ compares equal to the argument.
            return new ELNEZA.TES.Cursor<UserProperties, ___lop_key_user_>(_xact._zd._index_table_UserHasProperties_user_, _xact._zd._table_UserHasProperties, new ___lop_key_user_(user_, (ushort) 1), new ___lop_key_user_(user_, (ushort) 3));
        }
        /// <summary>
        /// Get an unconstrained cursor ordered by name_
        /// </summary>
        public static ICursor<UserProperties> name_(ReadTransaction _xact)
        {
            return new ELNEZA.TES.Cursor<UserProperties, ___lop_key_name_>(_xact._zd._index_table_UserHasProperties_name_, _xact._zd._table_UserHasProperties, new ___lop_key_name_((ushort) 1), new ___lop_key_name_((ushort) 3));
        }
        /// <summary>
        /// Set the cursor position ordered by name_
        /// </summary>
        /// <return> 
        /// A cursor. If possible it is positioned to read the tuple (or
        /// tuples) that immediately follows or precedes the specified key
        /// values. If there is no matching tuple the cursor is marked not
        /// readable and its key values are set to those specified.
        /// </return>
        public static ICursor<UserProperties> name_(ReadTransaction _xact, ZeroedBinaryString name_)
        {
            return new ELNEZA.TES.Cursor<UserProperties, ___lop_key_name_>(_xact._zd._index_table_UserHasProperties_name_, _xact._zd._table_UserHasProperties, new ___lop_key_name_(name_, (ushort) 1), new ___lop_key_name_(name_, (ushort) 3));
        }
        /// <summary>
        /// This is a key for the user_ index. The first IndexPrefix argument is 0 when no column is
        /// given and 1 when user_ is given. _prefix is passed through unchanged.
        /// </summary>
        internal struct ___lop_key_user_
        {
            internal ___lop_key_user_(ushort _prefix)
            {
                // The default User is a placeholder. The comparer does not read user_ unless
                // Field(0) is 2.
                user_ = default(User);
                __prefix = new ELNEZA.TES.IndexPrefix((uint) 0, _prefix);
            }
            internal ___lop_key_user_(User user_, ushort _prefix)
            {
                this.user_ = user_;
                __prefix = new ELNEZA.TES.IndexPrefix((uint) 1, _prefix);
            }
            internal ELNEZA.TES.IndexPrefix __prefix;
            internal User user_;
        }
        internal struct ___lop_cmp_user_ : IComparer<___lop_key_user_>
        {
            public int Compare(___lop_key_user_ one, ___lop_key_user_ other)
            {
                int _temp_;
                // Leading Field(0) values are compared first, so keys with different Field(0)
                // values are ordered by that value alone, before any column is looked at.
                _temp_ = one.__prefix.Field((uint) 0) - other.__prefix.Field((uint) 0);
                if (_temp_ != 0)
                    return _temp_;
                // Columns are compared only when Field(0) is 2. For any other equal value, keys
                // count as equal and user_ is ignored. The unconstrained keys built with a default
                // User rely on this.
                if (one.__prefix.Field((uint) 0) != 2)
                    return 0;
                _temp_ = one.user_.CompareTo(other.user_);
                if (_temp_ != 0)
                    return _temp_;
                // Ties on user_ are broken by Field(1). The two bound keys a cursor method builds
                // differ only in the 1 or 3 passed as _prefix, so this step is what keeps them
                // apart.
                _temp_ = one.__prefix.Field((uint) 1) - other.__prefix.Field((uint) 1);
                if (_temp_ != 0)
                    return _temp_;
                return 0;
            }
        }
        internal struct ___lop_key_name_
        {
            internal ___lop_key_name_(ushort _prefix)
            {
                // An empty ZeroedBinaryString fills the slot when no name is given. The comparer
                // skips name_ unless Field(0) is 2.
                name_ = new ZeroedBinaryString();
                __prefix = new ELNEZA.TES.IndexPrefix((uint) 0, _prefix);
            }
            internal ___lop_key_name_(ZeroedBinaryString name_, ushort _prefix)
            {
                this.name_ = name_;
                __prefix = new ELNEZA.TES.IndexPrefix((uint) 1, _prefix);
            }
            internal ELNEZA.TES.IndexPrefix __prefix;
            internal ZeroedBinaryString name_;
        }
        internal struct ___lop_cmp_name_ : IComparer<___lop_key_name_>
        {
            public int Compare(___lop_key_name_ one, ___lop_key_name_ other)
            {
                int _temp_;
                _temp_ = one.__prefix.Field((uint) 0) - other.__prefix.Field((uint) 0);
                if (_temp_ != 0)
                    return _temp_;
                if (one.__prefix.Field((uint) 0) != 2)
                    return 0;
                // Names are ordered by ZeroedBinaryString.CompareTo. Ties fall through to
                // Field(1), as in the user_ comparer.
                _temp_ = one.name_.CompareTo(other.name_);
                if (_temp_ != 0)
                    return _temp_;
                _temp_ = one.__prefix.Field((uint) 1) - other.__prefix.Field((uint) 1);
                if (_temp_ != 0)
                    return _temp_;
                return 0;
            }
        }
    }
    /// <summary>
    /// These static accessors are for the UserHasAuthData table. Lookups are by (scheme_, user_) or
    /// by user_ alone. Write operations follow the same rules as UserHasProperties.
    /// </summary>
    public class UserHasAuthData
    {
        internal UserHasAuthData()
        {
        }
        public static void AddInsertHandler(Schema _schema, InsertEventHandler<UserAuthData> handler)
        {
            _schema._table_UserHasAuthData.AddInsertHandler(handler);
        }
        public static void AddUpdateHandler(Schema _schema, UpdateEventHandler<UserAuthData> handler)
        {
            _schema._table_UserHasAuthData.AddUpdateHandler(handler);
        }
        public static void AddDeleteHandler(Schema _schema, DeleteEventHandler<UserAuthData> handler)
        {
            _schema._table_UserHasAuthData.AddDeleteHandler(handler);
        }
        public static void Insert(WriteTransaction xact, UserAuthData row)
        {
            xact._zd._table_UserHasAuthData.Insert(xact.write_xact, row);
        }
        public static void Update(WriteTransaction xact, ICursor<UserAuthData> cursor, UserAuthData row)
        {
            xact._zd._table_UserHasAuthData.Update(xact.write_xact, cursor.RowId, row);
        }
        public static void Delete(WriteTransaction xact, ICursor<UserAuthData> cursor)
        {
            xact._zd._table_UserHasAuthData.Delete(xact.write_xact, cursor.RowId);
        }
        public static void InsertPending(WriteTransaction xact, UserAuthData row)
        {
            xact._zd._table_UserHasAuthData.InsertPending(row);
        }
        public static void UpdatePending(WriteTransaction xact, ICursor<UserAuthData> cursor, UserAuthData row)
        {
            xact._zd._table_UserHasAuthData.UpdatePending(cursor.RowId, row);
        }
        public static void DeletePending(WriteTransaction xact, ICursor<UserAuthData> cursor)
        {
            xact._zd._table_UserHasAuthData.DeletePending(cursor.RowId);
        }
        public static void ApplyPending(WriteTransaction xact)
        {
            xact._zd._table_UserHasAuthData.ApplyPending(xact.write_xact);
        }
        /// <summary>
        /// Get an unconstrained cursor ordered by scheme_,user_
        /// </summary>
        public static ICursor<UserAuthData> scheme_user_(ReadTransaction _xact)
        {
            return new ELNEZA.TES.Cursor<UserAuthData, ___lop_key_scheme_user_>(_xact._zd._index_table_UserHasAuthData_scheme_user_, _xact._zd._table_UserHasAuthData, new ___lop_key_scheme_user_((ushort) 1), new ___lop_key_scheme_user_((ushort) 3));
        }
        /// <summary>
        /// Set the cursor position ordered by scheme_, user_
        /// </summary>
        /// <return> 
        /// A cursor. If possible it is positioned to read the tuple (or
        /// tuples) that immediately follows or precedes the specified key
        /// values. If there is no matching tuple the cursor is marked not
        /// readable and its key values are set to those specified.
        /// </return>
        public static ICursor<UserAuthData> scheme_user_(ReadTransaction _xact, Scheme scheme_)
        {
            // Only scheme_ is fixed here. user_ stays at its default and is ignored by the
            // comparer, so the range spans every user under that scheme.
            return new ELNEZA.TES.Cursor<UserAuthData, ___lop_key_scheme_user_>(_xact._zd._index_table_UserHasAuthData_scheme_user_, _xact._zd._table_UserHasAuthData, new ___lop_key_scheme_user_(scheme_, (ushort) 1), new ___lop_key_scheme_user_(scheme_, (ushort) 3));
        }
        /// <summary>
        /// Set the cursor position ordered by scheme_, user_
        /// </summary>
        /// <return> 
        /// A cursor. If possible it is positioned to read the tuple (or
        /// tuples) that immediately follows or precedes the specified key
        /// values. If there is no matching tuple the cursor is marked not
        /// readable and its key values are set to those specified.
        /// </return>
        public static ICursor<UserAuthData> scheme_user_(ReadTransaction _xact, Scheme scheme_, User user_)
        {
            // Both columns are fixed, so the bounds differ only in the trailing 1 and 3 and
            // enclose the single (scheme_, user_) position.
            return new ELNEZA.TES.Cursor<UserAuthData, ___lop_key_scheme_user_>(_xact._zd._index_table_UserHasAuthData_scheme_user_, _xact._zd._table_UserHasAuthData, new ___lop_key_scheme_user_(scheme_, user_, (ushort) 1), new ___lop_key_scheme_user_(scheme_, user_, (ushort) 3));
        }
        /// <summary>
        /// Get an unconstrained cursor ordered by user_
        /// </summary>
        public static ICursor<UserAuthData> user_(ReadTransaction _xact)
        {
            return new ELNEZA.TES.Cursor<UserAuthData, ___lop_key_user_>(_xact._zd._index_table_UserHasAuthData_user_, _xact._zd._table_UserHasAuthData, new ___lop_key_user_((ushort) 1), new ___lop_key_user_((ushort) 3));
        }
        /// <summary>
        /// Set the cursor position ordered by user_
        /// </summary>
        /// <return> 
        /// A cursor. If possible it is positioned to read the tuple (or
        /// tuples) that immediately follows or precedes the specified key
        /// values. If there is no matching tuple the cursor is marked not
        /// readable and its key values are set to those specified.
        /// </return>
        public static ICursor<UserAuthData> user_(ReadTransaction _xact, User user_)
        {
            return new ELNEZA.TES.Cursor<UserAuthData, ___lop_key_user_>(_xact._zd._index_table_UserHasAuthData_user_, _xact._zd._table_UserHasAuthData, new ___lop_key_user_(user_, (ushort) 1), new ___lop_key_user_(user_, (ushort) 3));
        }
        /// <summary>
        /// The first IndexPrefix argument counts the columns supplied: 0, 1 (scheme_) or 2 (scheme_
        /// and user_). Columns not supplied are filled with placeholders.
        /// </summary>
        internal struct ___lop_key_scheme_user_
        {
            internal ___lop_key_scheme_user_(ushort _prefix)
            {
                // SCHEME_NONE is a placeholder here. It is not compared unless Field(0) is 2.
                scheme_ = Scheme.SCHEME_NONE;
                user_ = default(User);
                __prefix = new ELNEZA.TES.IndexPrefix((uint) 0, _prefix);
            }
            internal ___lop_key_scheme_user_(Scheme scheme_, ushort _prefix)
            {
                this.scheme_ = scheme_;
                user_ = default(User);
                __prefix = new ELNEZA.TES.IndexPrefix((uint) 1, _prefix);
            }
            internal ___lop_key_scheme_user_(Scheme scheme_, User user_, ushort _prefix)
            {
                this.scheme_ = scheme_;
                this.user_ = user_;
                __prefix = new ELNEZA.TES.IndexPrefix((uint) 2, _prefix);
            }
            internal ELNEZA.TES.IndexPrefix __prefix;
            internal Scheme scheme_;
            internal User user_;
        }
        internal struct ___lop_cmp_scheme_user_ : IComparer<___lop_key_scheme_user_>
        {
            public int Compare(___lop_key_scheme_user_ one, ___lop_key_scheme_user_ other)
            {
                int _temp_;
                // Same scheme as the single-column comparers, with one level per column. Field(0)
                // guards scheme_, Field(1) guards user_, and Field(2) breaks the final tie.
                _temp_ = one.__prefix.Field((uint) 0) - other.__prefix.Field((uint) 0);
                if (_temp_ != 0)
                    return _temp_;
                if (one.__prefix.Field((uint) 0) != 2)
                    return 0;
                // Scheme is compared through the object overload of CompareTo, so other.scheme_ is
                // boxed on every call.
                _temp_ = one.scheme_.CompareTo((object) other.scheme_);
                if (_temp_ != 0)
                    return _temp_;
                _temp_ = one.__prefix.Field((uint) 1) - other.__prefix.Field((uint) 1);
                if (_temp_ != 0)
                    return _temp_;
                // user_ is compared only when Field(1) is 2. Keys built from scheme_ alone leave
                // user_ at its default, and this check stops that default from taking part in the
                // order.
                if (one.__prefix.Field((uint) 1) != 2)
                    return 0;
                _temp_ = one.user_.CompareTo(other.user_);
                if (_temp_ != 0)
                    return _temp_;
                // Field(2) is reached only when both columns are equal. It decides between the 1
                // and 3 bound keys of a full (scheme_, user_) lookup.
                _temp_ = one.__prefix.Field((uint) 2) - other.__prefix.Field((uint) 2);
                if (_temp_ != 0)
                    return _temp_;
                return 0;
            }
        }
        internal struct ___lop_key_user_
        {
            internal ___lop_key_user_(ushort _prefix)
            {
                user_ = default(User);
                __prefix = new ELNEZA.TES.IndexPrefix((uint) 0, _prefix);
            }
            internal ___lop_key_user_(User user_, ushort _prefix)
            {
                this.user_ = user_;
                __prefix = new ELNEZA.TES.IndexPrefix((uint) 1, _prefix);
            }
            internal ELNEZA.TES.IndexPrefix __prefix;
            internal User user_;
        }
        internal struct ___lop_cmp_user_ : IComparer<___lop_key_user_>
        {
            public int Compare(___lop_key_user_ one, ___lop_key_user_ other)
            {
                int _temp_;
                _temp_ = one.__prefix.Field((uint) 0) - other.__prefix.Field((uint) 0);
                if (_temp_ != 0)
                    return _temp_;
                if (one.__prefix.Field((uint) 0) != 2)
                    return 0;
                _temp_ = one.user_.CompareTo(other.user_);
                if (_temp_ != 0)
                    return _temp_;
                _temp_ = one.__prefix.Field((uint) 1) - other.__prefix.Field((uint) 1);
                if (_temp_ != 0)
                    return _temp_;
                return 0;
            }
        }
    }
    /// <summary>
    /// These static accessors are for the GroupHasProperties table, indexed by group_ and by name_.
    /// They follow the same transaction and cursor rules as UserHasProperties.
    /// </summary>
    public class GroupHasProperties
    {
        internal GroupHasProperties()
        {
        }
        public static void AddInsertHandler(Schema _schema, InsertEventHandler<GroupProperties> handler)
        {
            _schema._table_GroupHasProperties.AddInsertHandler(handler);
        }
        public static void AddUpdateHandler(Schema _schema, UpdateEventHandler<GroupProperties> handler)
        {
            _schema._table_GroupHasProperties.AddUpdateHandler(handler);
        }
        public static void AddDeleteHandler(Schema _schema, DeleteEventHandler<GroupProperties> handler)
        {
            _schema._table_GroupHasProperties.AddDeleteHandler(handler);
        }
        public static void Insert(WriteTransaction xact, GroupProperties row)
        {
            xact._zd._table_GroupHasProperties.Insert(xact.write_xact, row);
        }
        public static void Update(WriteTransaction xact, ICursor<GroupProperties> cursor, GroupProperties row)
        {
            xact._zd._table_GroupHasProperties.Update(xact.write_xact, cursor.RowId, row);
        }
        public static void Delete(WriteTransaction xact, ICursor<GroupProperties> cursor)
        {
            xact._zd._table_GroupHasProperties.Delete(xact.write_xact, cursor.RowId);
        }
        public static void InsertPending(WriteTransaction xact, GroupProperties row)
        {
            xact._zd._table_GroupHasProperties.InsertPending(row);
        }
        public static void UpdatePending(WriteTransaction xact, ICursor<GroupProperties> cursor, GroupProperties row)
        {
            xact._zd._table_GroupHasProperties.UpdatePending(cursor.RowId, row);
        }
        public static void DeletePending(WriteTransaction xact, ICursor<GroupProperties> cursor)
        {
            xact._zd._table_GroupHasProperties.DeletePending(cursor.RowId);
        }
        public static void ApplyPending(WriteTransaction xact)
        {
            xact._zd._table_GroupHasProperties.ApplyPending(xact.write_xact);
        }
        /// <summary>
        /// Get an unconstrained cursor ordered by group_
        /// </summary>
        public static ICursor<GroupProperties> group_(ReadTransaction _xact)
        {
            // As with the user_ index, bounds built without a group and with 1 and 3 cover the
            // whole group_ index.
            return new ELNEZA.TES.Cursor<GroupProperties, ___lop_key_group_>(_xact._zd._index_table_GroupHasProperties_group_, _xact._zd._table_GroupHasProperties, new ___lop_key_group_((ushort) 1), new ___lop_key_group_((ushort) 3));
        }
        /// <summary>
        /// Set the cursor position ordered by group_
        /// </summary>
        /// <return> 
        /// A cursor. If possible it is positioned to read the tuple (or
        /// tuples) that immediately follows or precedes the specified key
        /// values. If there is no matching tuple the cursor is marked not
        /// readable and its key values are set to those specified.
        /// </return>
        public static ICursor<GroupProperties> group_(ReadTransaction _xact, Group group_)
        {
            return new ELNEZA.TES.Cursor<GroupProperties, ___lop_key_group_>(_xact._zd._index_table_GroupHasProperties_group_, _xact._zd._table_GroupHasProperties, new ___lop_key_group_(group_, (ushort) 1), new ___lop_key_group_(group_, (ushort) 3));
        }
        /// <summary>
        /// Get an unconstrained cursor ordered by name_
        /// </summary>
        public static ICursor<GroupProperties> name_(ReadTransaction _xact)
        {
            return new ELNEZA.TES.Cursor<GroupProperties, ___lop_key_name_>(_xact._zd._index_table_GroupHasProperties_name_, _xact._zd._table_GroupHasProperties, new ___lop_key_name_((ushort) 1), new ___lop_key_name_((ushort) 3));
        }
        /// <summary>
        /// Set the cursor position ordered by name_
        /// </summary>
        /// <return> 
        /// A cursor. If possible it is positioned to read the tuple (or
        /// tuples) that immediately follows or precedes the specified key
        /// values. If there is no matching tuple the cursor is marked not
        /// readable and its key values are set to those specified.
        /// </return>
        public static ICursor<GroupProperties> name_(ReadTransaction _xact, ZeroedBinaryString name_)
        {
            return new ELNEZA.TES.Cursor<GroupProperties, ___lop_key_name_>(_xact._zd._index_table_GroupHasProperties_name_, _xact._zd._table_GroupHasProperties, new ___lop_key_name_(name_, (ushort) 1), new ___lop_key_name_(name_, (ushort) 3));
        }
        internal struct ___lop_key_group_
        {
            internal ___lop_key_group_(ushort _prefix)
            {
                group_ = default(Group);
                __prefix = new ELNEZA.TES.IndexPrefix((uint) 0, _prefix);
            }
            internal ___lop_key_group_(Group group_, ushort _prefix)
            {
                this.group_ = group_;
                __prefix = new ELNEZA.TES.IndexPrefix((uint) 1, _prefix);
            }
            internal ELNEZA.TES.IndexPrefix __prefix;
            internal Group group_;
        }
        internal struct ___lop_cmp_group_ : IComparer<___lop_key_group_>
        {
            public int Compare(___lop_key_group_ one, ___lop_key_group_ other)
            {
                int _temp_;
                _temp_ = one.__prefix.Field((uint) 0) - other.__prefix.Field((uint) 0);
                if (_temp_ != 0)
                    return _temp_;
                if (one.__prefix.Field((uint) 0) != 2)
                    return 0;
                // Groups are ordered by Group.CompareTo. Equal groups are split by Field(1), which
                // separates the two bound keys.
                _temp_ = one.group_.CompareTo(other.group_);
                if (_temp_ != 0)
                    return _temp_;
                _temp_ = one.__prefix.Field((uint) 1) - other.__prefix.Field((uint) 1);
                if (_temp_ != 0)
                    return _temp_;
                return 0;
            }
        }
        internal struct ___lop_key_name_
        {
            internal ___lop_key_name_(ushort _prefix)
            {
                name_ = new ZeroedBinaryString();
                __prefix = new ELNEZA.TES.IndexPrefix((uint) 0, _prefix);
            }
            internal ___lop_key_name_(ZeroedBinaryString name_, ushort _prefix)
            {
                this.name_ = name_;
                __prefix = new ELNEZA.TES.IndexPrefix((uint) 1, _prefix);
            }
            internal ELNEZA.TES.IndexPrefix __prefix;
            internal ZeroedBinaryString name_;
        }
        internal struct ___lop_cmp_name_ : IComparer<___lop_key_name_>
        {
            public int Compare(___lop_key_name_ one, ___lop_key_name_ other)
            {
                int _temp_;
                _temp_ = one.__prefix.Field((uint) 0) - other.__prefix.Field((uint) 0);
                if (_temp_ != 0)
                    return _temp_;
                if (one.__prefix.Field((uint) 0) != 2)
                    return 0;
                _temp_ = one.name_.CompareTo(other.name_);
                if (_temp_ != 0)
                    return _temp_;
                _temp_ = one.__prefix.Field((uint) 1) - other.__prefix.Field((uint) 1);
                if (_temp_ != 0)
                    return _temp_;
                return 0;
            }
        }
    }
    /// <summary>
    /// These static accessors are for the GroupImpliesGroup table of Implies rows. The table is
    /// indexed by (subject_, object_), by subject_ and by object_, so rows can be found from either
    /// end.
    /// </summary>
    public class GroupImpliesGroup
    {
        internal GroupImpliesGroup()
        {
        }
        public static void AddInsertHandler(Schema _schema, InsertEventHandler<Implies> handler)
        {
            _schema._table_GroupImpliesGroup.AddInsertHandler(handler);
        }
        public static void AddUpdateHandler(Schema _schema, UpdateEventHandler<Implies> handler)
        {
            _schema._table_GroupImpliesGroup.AddUpdateHandler(handler);
        }
        public static void AddDeleteHandler(Schema _schema, DeleteEventHandler<Implies> handler)
        {
            _schema._table_GroupImpliesGroup.AddDeleteHandler(handler);
        }
        public static void Insert(WriteTransaction xact, Implies row)
        {
            xact._zd._table_GroupImpliesGroup.Insert(xact.write_xact, row);
        }
        public static void Update(WriteTransaction xact, ICursor<Implies> cursor, Implies row)
        {
            xact._zd._table_GroupImpliesGroup.Update(xact.write_xact, cursor.RowId, row);
        }
        public static void Delete(WriteTransaction xact, ICursor<Implies> cursor)
        {
            xact._zd._table_GroupImpliesGroup.Delete(xact.write_xact, cursor.RowId);
        }
        public static void InsertPending(WriteTransaction xact, Implies row)
        {
            xact._zd._table_GroupImpliesGroup.InsertPending(row);
        }
        public static void UpdatePending(WriteTransaction xact, ICursor<Implies> cursor, Implies row)
        {
            xact._zd._table_GroupImpliesGroup.UpdatePending(cursor.RowId, row);
        }
        public static void DeletePending(WriteTransaction xact, ICursor<Implies> cursor)
        {
            xact._zd._table_GroupImpliesGroup.DeletePending(cursor.RowId);
        }
        public static void ApplyPending(WriteTransaction xact)
        {
            xact._zd._table_GroupImpliesGroup.ApplyPending(xact.write_xact);
        }
        /// <summary>
        /// Get an unconstrained cursor ordered by subject_,object_
        /// </summary>
        public static ICursor<Implies> subject_object_(ReadTransaction _xact)
        {
            return new ELNEZA.TES.Cursor<Implies, ___lop_key_subject_object_>(_xact._zd._index_table_GroupImpliesGroup_subject_object_, _xact._zd._table_GroupImpliesGroup, new ___lop_key_subject_object_((ushort) 1), new ___lop_key_subject_object_((ushort) 3));
        }
        /// <summary>
        /// Set the cursor position ordered by subject_, object_
        /// </summary>
        /// <return> 
        /// A cursor. If possible it is positioned to read the tuple (or
        /// tuples) that immediately follows or precedes the specified key
        /// values. If there is no matching tuple the cursor is marked not
        /// readable and its key values are set to those specified.
        /// </return>
        public static ICursor<Implies> subject_object_(ReadTransaction _xact, Group subject_)
        {
            // Only subject_ is given, so the cursor ranges over every object_ paired with that
            // subject under the composite index.
            return new ELNEZA.TES.Cursor<Implies, ___lop_key_subject_object_>(_xact._zd._index_table_GroupImpliesGroup_subject_object_, _xact._zd._table_GroupImpliesGroup, new ___lop_key_subject_object_(subject_, (ushort) 1), new ___lop_key_subject_object_(subject_, (ushort) 3));
        }
        /// <summary>
        /// Set the cursor position ordered by subject_, object_
        /// </summary>
        /// <return> 
        /// A cursor. If possible it is positioned to read the tuple (or
        /// tuples) that immediately follows or precedes the specified key
        /// values. If there is no matching tuple the cursor is marked not
        /// readable and its key values are set to those specified.
        /// </return>
        public static ICursor<Implies> subject_object_(ReadTransaction _xact, Group subject_, Group object_)
        {
            // With both groups given, the bounds enclose exactly the (subject_, object_) position.
            // A subject_/object_ pair can therefore be looked up without a scan.
            return new ELNEZA.TES.Cursor<Implies, ___lop_key_subject_object_>(_xact._zd._index_table_GroupImpliesGroup_subject_object_, _xact._zd._table_GroupImpliesGroup, new ___lop_key_subject_object_(subject_, object_, (ushort) 1), new ___lop_key_subject_object_(subject_, object_, (ushort) 3));
        }
        /// <summary>
        /// Get an unconstrained cursor ordered by subject_
        /// </summary>
        public static ICursor<Implies> subject_(ReadTransaction _xact)
        {
            return new ELNEZA.TES.Cursor<Implies, ___lop_key_subject_>(_xact._zd._index_table_GroupImpliesGroup_subject_, _xact._zd._table_GroupImpliesGroup, new ___lop_key_subject_((ushort) 1), new ___lop_key_subject_((ushort) 3));
        }
        /// <summary>
        /// Set the cursor position ordered by subject_
        /// </summary>
        /// <return> 
        /// A cursor. If possible it is positioned to read the tuple (or
        /// tuples) that immediately follows or precedes the specified key
        /// values. If there is no matching tuple the cursor is marked not
        /// readable and its key values are set to those specified.
        /// </return>
        public static ICursor<Implies> subject_(ReadTransaction _xact, Group subject_)
        {
            // This gives the same rows by subject as the composite index with only subject_ set,
            // but through the separate subject_ index.
            return new ELNEZA.TES.Cursor<Implies, ___lop_key_subject_>(_xact._zd._index_table_GroupImpliesGroup_subject_, _xact._zd._table_GroupImpliesGroup, new ___lop_key_subject_(subject_, (ushort) 1), new ___lop_key_subject_(subject_, (ushort) 3));
        }
        /// <summary>
        /// Get an unconstrained cursor ordered by object_
        /// </summary>
        public static ICursor<Implies> object_(ReadTransaction _xact)
        {
            return new ELNEZA.TES.Cursor<Implies, ___lop_key_object_>(_xact._zd._index_table_GroupImpliesGroup_object_, _xact._zd._table_GroupImpliesGroup, new ___lop_key_object_((ushort) 1), new ___lop_key_object_((ushort) 3));
        }
        /// <summary>
        /// Set the cursor position ordered by object_
        /// </summary>
        /// <return> 
        /// A cursor. If possible it is positioned to read the tuple (or
        /// tuples) that immediately follows or precedes the specified key
        /// values. If there is no matching tuple the cursor is marked not
        /// readable and its key values are set to those specified.
        /// </return>
        public static ICursor<Implies> object_(ReadTransaction _xact, Group object_)
        {
            // This index lets rows be found by their object_ group.
            return new ELNEZA.TES.Cursor<Implies, ___lop_key_object_>(_xact._zd._index_table_GroupImpliesGroup_object_, _xact._zd._table_GroupImpliesGroup, new ___lop_key_object_(object_, (ushort) 1), new ___lop_key_object_(object_, (ushort) 3));
        }
        internal struct ___lop_key_subject_object_
        {
            /// <summary>
            /// Default Groups stand in for both columns. They are ignored because Field(0) is not 2
            /// for these keys.
            /// </summary>
            internal ___lop_key_subject_object_(ushort _prefix)
            {
                subject_ = default(Group);
                object_ = default(Group);
                __prefix = new ELNEZA.TES.IndexPrefix((uint) 0, _prefix);
            }
            /// <summary>
            /// object_ is a default placeholder. Keys built here carry 1 as the first IndexPrefix
            /// argument rather than 2.
            /// </summary>
            internal ___lop_key_subject_object_(Group subject_, ushort _prefix)
            {
                this.subject_ = subject_;
                object_ = default(Group);
                __prefix = new ELNEZA.TES.IndexPrefix((uint) 1, _prefix);
            }
            internal ___lop_key_subject_object_(Group subject_, Group object_, ushort _prefix)
            {
                this.subject_ = subject_;
                this.object_ = object_;
                __prefix = new ELNEZA.TES.IndexPrefix((uint) 2, _prefix);
            }
            internal ELNEZA.TES.IndexPrefix __prefix;
            internal Group subject_;
            internal Group object_;
        }
        internal struct ___lop_cmp_subject_object_ : IComparer<___lop_key_subject_object_>
        {
            public int Compare(___lop_key_subject_object_ one, ___lop_key_subject_object_ other)
            {
                int _temp_;
                // The order is lexicographic on (subject_, object_). Each column is compared only
                // when the Field of the level before it is 2, and the following Field breaks ties.
                _temp_ = one.__prefix.Field((uint) 0) - other.__prefix.Field((uint) 0);
                if (_temp_ != 0)
                    return _temp_;
                if (one.__prefix.Field((uint) 0) != 2)
                    return 0;
                _temp_ = one.subject_.CompareTo(other.subject_);
                if (_temp_ != 0)
                    return _temp_;
                _temp_ = one.__prefix.Field((uint) 1) - other.__prefix.Field((uint) 1);
                if (_temp_ != 0)
                    return _temp_;
                // object_ is compared only when Field(1) is 2. Keys built from subject_ alone keep
                // a default object_ that must not affect the order.
                if (one.__prefix.Field((uint) 1) != 2)
                    return 0;
                _temp_ = one.object_.CompareTo(other.object_);
                if (_temp_ != 0)
                    return _temp_;
                _temp_ = one.__prefix.Field((uint) 2) - other.__prefix.Field((uint) 2);
                if (_temp_ != 0)
                    return _temp_;
                return 0;
            }
        }
        internal struct ___lop_key_subject_
        {
            internal ___lop_key_subject_(ushort _prefix)
            {
                subject_ = default(Group);
                __prefix = new ELNEZA.TES.IndexPrefix((uint) 0, _prefix);
            }
            internal ___lop_key_subject_(Group subject_, ushort _prefix)
            {
                this.subject_ = subject_;
                __prefix = new ELNEZA.TES.IndexPrefix((uint) 1, _prefix);
            }
            internal ELNEZA.TES.IndexPrefix __prefix;
            internal Group subject_;
        }
        internal struct ___lop_cmp_subject_ : IComparer<___lop_key_subject_>
        {
            public int Compare(___lop_key_subject_ one, ___lop_key_subject_ other)
            {
                int _temp_;
                _temp_ = one.__prefix.Field((uint) 0) - other.__prefix.Field((uint) 0);
                if (_temp_ != 0)
                    return _temp_;
                if (one.__prefix.Field((uint) 0) != 2)
                    return 0;
                _temp_ = one.subject_.CompareTo(other.subject_);
                if (_temp_ != 0)
                    return _temp_;
                _temp_ = one.__prefix.Field((uint) 1) - other.__prefix.Field((uint) 1);
                if (_temp_ != 0)
                    return _temp_;
                return 0;
            }
        }
        internal struct ___lop_key_object_
        {
            internal ___lop_key_object_(ushort _prefix)
            {
                object_ = default(Group);
                __prefix = new ELNEZA.TES.IndexPrefix((uint) 0, _prefix);
            }
            internal ___lop_key_object_(Group object_, ushort _prefix)
            {
                this.object_ = object_;
                __prefix = new ELNEZA.TES.IndexPrefix((uint) 1, _prefix);
            }
            internal ELNEZA.TES.IndexPrefix __prefix;
            internal Group object_;
        }
        internal struct ___lop_cmp_object_ : IComparer<___lop_key_object_>
        {
            public int Compare(___lop_key_object_ one, ___lop_key_object_ other)
            {
                int _temp_;
                _temp_ = one.__prefix.Field((uint) 0) - other.__prefix.Field((uint) 0);
                if (_temp_ != 0)
                    return _temp_;
                if (one.__prefix.Field((uint) 0) != 2)
                    return 0;
                _temp_ = one.object_.CompareTo(other.object_);
                if (_temp_ != 0)
                    return _temp_;
                _temp_ = one.__prefix.Field((uint) 1) - other.__prefix.Field((uint) 1);
                if (_temp_ != 0)
                    return _temp_;
                return 0;
            }
        }
    }
}
