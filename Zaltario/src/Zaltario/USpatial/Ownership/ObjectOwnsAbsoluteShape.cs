/*
 * Gives typed access to a table of rows that tie a UObject owner and a Symbol role to a Shape. Its
 * static methods pass each call to the matching table, either on a Schema (event handlers) or on a
 * transaction's _zd (writes and cursors). Insert, Update and Delete use write_xact at once.
 * InsertPending, UpdatePending and DeletePending leave write_xact out, and ApplyPending later
 * supplies it. Reads use two indexes, one by role and one by owner then role. Each has a key
 * struct whose IndexPrefix holds the number of set fields, and a comparer that reads it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Zaltario.UBase;
using ELNEZA.TES;
namespace Zaltario.USpatial.Ownership
{
    public class ObjectOwnsAbsoluteShape
    {
        /// <summary>
        /// Internal and empty; the class is used only through its static members.
        /// </summary>
        internal ObjectOwnsAbsoluteShape()
        {
        }
        
        /// <summary>
        /// The stored row; the owner is a UObject, unlike the Symbol owner in BaseTypeOwnsShape.
        /// </summary>
        public struct RowType
        {
            public UObject owner_;
            public Symbol role_;
            public Shape shape_;
            public RowType(UObject owner_, Symbol role_, Shape shape_)
            {
                this.owner_ = owner_;
                this.role_ = role_;
                this.shape_ = shape_;
            } // End of ctor.
        } // End of row type.
        /// <summary>
        /// Registered on the Schema's table rather than a transaction's, so no open transaction is
        /// involved.
        /// </summary>
        public static void AddInsertHandler(Schema _schema, InsertEventHandler<RowType> handler)
        {
            _schema._table_ObjectOwnsAbsoluteShape.AddInsertHandler(handler);
        }
        public static void AddUpdateHandler(Schema _schema, UpdateEventHandler<RowType> handler)
        {
            _schema._table_ObjectOwnsAbsoluteShape.AddUpdateHandler(handler);
        }
        public static void AddDeleteHandler(Schema _schema, DeleteEventHandler<RowType> handler)
        {
            _schema._table_ObjectOwnsAbsoluteShape.AddDeleteHandler(handler);
        }
        public static void Insert(WriteTransaction xact, RowType row)
        {
            xact._zd._table_ObjectOwnsAbsoluteShape.Insert(xact.write_xact, row);
        }
        /// <summary>
        /// Only cursor.RowId is taken from the cursor, so it must point at a row of this table; row
        /// supplies the new values.
        /// </summary>
        public static void Update(WriteTransaction xact, ICursor<RowType> cursor, RowType row)
        {
            xact._zd._table_ObjectOwnsAbsoluteShape.Update(xact.write_xact, cursor.RowId, row);
        }
        public static void Delete(WriteTransaction xact, ICursor<RowType> cursor)
        {
            xact._zd._table_ObjectOwnsAbsoluteShape.Delete(xact.write_xact, cursor.RowId);
        }
        
        /// <summary>
        /// Queued form of Insert; unlike Insert it is not given write_xact, which reaches these
        /// queued changes only through ApplyPending.
        /// </summary>
        public static void InsertPending(WriteTransaction xact, RowType row)
        {
            xact._zd._table_ObjectOwnsAbsoluteShape.InsertPending(row);
        }
        public static void UpdatePending(WriteTransaction xact, ICursor<RowType> cursor, RowType row)
        {
            xact._zd._table_ObjectOwnsAbsoluteShape.UpdatePending(cursor.RowId, row);
        }
        /// <summary>
        /// The row id is read from the cursor at queue time, so moving the cursor later does not
        /// change the target.
        /// </summary>
        public static void DeletePending(WriteTransaction xact, ICursor<RowType> cursor)
        {
            xact._zd._table_ObjectOwnsAbsoluteShape.DeletePending(cursor.RowId);
        }
        /// <summary>
        /// Applies only to this table's queued changes, passing write_xact.
        /// </summary>
        public static void ApplyPending(WriteTransaction xact)
        {
            xact._zd._table_ObjectOwnsAbsoluteShape.ApplyPending(xact.write_xact);
        }
        
        /// <summary>
        /// Role-index key. IndexPrefix's first argument is 1 when a role is set and 0 when none is,
        /// with the caller's number as second argument.
        /// </summary>
        internal struct ___lop_key_role_
        {
            internal IndexPrefix __prefix;
            internal Symbol role_;
            
            /// <summary>
            /// Sets role_ to its default just to satisfy the struct rule that every field be
            /// assigned.
            /// </summary>
            internal ___lop_key_role_(ushort _prefix)
            {
                role_ = default(Symbol);
                __prefix = new IndexPrefix(0, _prefix);
            }
            
            internal ___lop_key_role_(Symbol role_, ushort _prefix)
            {
                this.role_ = role_;
                __prefix = new IndexPrefix(1, _prefix);
            }
        }
        internal struct ___lop_cmp_role_
            : IComparer< ___lop_key_role_ >
        {
            public int Compare(___lop_key_role_ one, ___lop_key_role_ other)
            {
                int r;
                // Difference of the first prefix fields decides first; only a tie goes further.
                r = one.__prefix.Field(0) - other.__prefix.Field(0);
                if (r != 0)
                {
                    return r;
                }
                // A tie on any value but 2 ends the comparison at 0, so role_ is read only when
                // both keys have Field(0) equal to 2.
                if (one.__prefix.Field(0) != 2)
                {
                    return 0;
                }
                r = one.role_.CompareTo(other.role_);
                if (r != 0)
                {
                    return r;
                }
                // Equal roles are separated by the second prefix field.
                r = one.__prefix.Field(1) - other.__prefix.Field(1);
                if (r != 0)
                {
                    return r;
                }
                return 0;
            }
        } // End of comparer.
        /// <summary>
        /// Unfiltered cursor; the two keys differ only in their trailing argument, 1 and 3.
        /// </summary>
        public static ICursor<RowType> role_(ReadTransaction _xact)
        {
            return new Cursor<RowType, ___lop_key_role_>(_xact._zd._index_table_ObjectOwnsAbsoluteShape_role_, _xact._zd._table_ObjectOwnsAbsoluteShape, new ___lop_key_role_(1), new ___lop_key_role_(3));
        }
        public static ICursor<RowType> role_(ReadTransaction _xact, Symbol role_)
        {
            return new Cursor<RowType, ___lop_key_role_>(_xact._zd._index_table_ObjectOwnsAbsoluteShape_role_, _xact._zd._table_ObjectOwnsAbsoluteShape, new ___lop_key_role_(role_, 1), new ___lop_key_role_(role_, 3));
        }
        
        /// <summary>
        /// Owner-then-role key. The first IndexPrefix argument, 0, 1 or 2, matches how many leading
        /// fields are set: none, owner_, or owner_ and role_.
        /// </summary>
        internal struct ___lop_key_owner_role_
        {
            internal IndexPrefix __prefix;
            internal UObject owner_;
            internal Symbol role_;
            
            internal ___lop_key_owner_role_(ushort _prefix)
            {
                owner_ = default(UObject);
                role_ = default(Symbol);
                __prefix = new IndexPrefix(0, _prefix);
            }
            
            internal ___lop_key_owner_role_(UObject owner_, ushort _prefix)
            {
                this.owner_ = owner_;
                role_ = default(Symbol);
                __prefix = new IndexPrefix(1, _prefix);
            }
            
            internal ___lop_key_owner_role_(UObject owner_, Symbol role_, ushort _prefix)
            {
                this.owner_ = owner_;
                this.role_ = role_;
                __prefix = new IndexPrefix(2, _prefix);
            }
        }
        internal struct ___lop_cmp_owner_role_
            : IComparer< ___lop_key_owner_role_ >
        {
            public int Compare(___lop_key_owner_role_ one, ___lop_key_owner_role_ other)
            {
                int r;
                r = one.__prefix.Field(0) - other.__prefix.Field(0);
                if (r != 0)
                {
                    return r;
                }
                if (one.__prefix.Field(0) != 2)
                {
                    return 0;
                }
                // owner_ is the leading field here, so it is compared before role_.
                r = one.owner_.CompareTo(other.owner_);
                if (r != 0)
                {
                    return r;
                }
                r = one.__prefix.Field(1) - other.__prefix.Field(1);
                if (r != 0)
                {
                    return r;
                }
                // role_ is compared only when both second prefix fields are 2; otherwise keys with
                // equal owners compare as 0.
                if (one.__prefix.Field(1) != 2)
                {
                    return 0;
                }
                r = one.role_.CompareTo(other.role_);
                if (r != 0)
                {
                    return r;
                }
                // The third prefix field breaks a tie on role_.
                r = one.__prefix.Field(2) - other.__prefix.Field(2);
                if (r != 0)
                {
                    return r;
                }
                return 0;
            }
        } // End of comparer.
        public static ICursor<RowType> owner_role_(ReadTransaction _xact)
        {
            return new Cursor<RowType, ___lop_key_owner_role_>(_xact._zd._index_table_ObjectOwnsAbsoluteShape_owner_role_, _xact._zd._table_ObjectOwnsAbsoluteShape, new ___lop_key_owner_role_(1), new ___lop_key_owner_role_(3));
        }
        /// <summary>
        /// Every role of one owner; both keys hold that owner and role_ at its default.
        /// </summary>
        public static ICursor<RowType> owner_role_(ReadTransaction _xact, UObject owner_)
        {
            return new Cursor<RowType, ___lop_key_owner_role_>(_xact._zd._index_table_ObjectOwnsAbsoluteShape_owner_role_, _xact._zd._table_ObjectOwnsAbsoluteShape, new ___lop_key_owner_role_(owner_, 1), new ___lop_key_owner_role_(owner_, 3));
        }
        /// <summary>
        /// One owner and one role; the index leads with owner_, so no overload takes a role alone.
        /// </summary>
        public static ICursor<RowType> owner_role_(ReadTransaction _xact, UObject owner_, Symbol role_)
        {
            return new Cursor<RowType, ___lop_key_owner_role_>(_xact._zd._index_table_ObjectOwnsAbsoluteShape_owner_role_, _xact._zd._table_ObjectOwnsAbsoluteShape, new ___lop_key_owner_role_(owner_, role_, 1), new ___lop_key_owner_role_(owner_, role_, 3));
        }
    }
}
