/*
 * Wraps one table whose rows link a UObject owner, a Symbol role and a Shape. It routes handler
 * registration to the Schema and row work to the transaction's _zd. Rows change either at once
 * with write_xact, or through pending calls that wait for ApplyPending to pass write_xact. Cursors
 * come from a role index and an owner-then-role index. Their keys and comparers use an IndexPrefix
 * count to decide which key fields take part in ordering.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Zaltario.UBase;
using ELNEZA.TES;
namespace Zaltario.USpatial.Ownership
{
    public class ObjectOwnsShape
    {
        /// <summary>
        /// Internal so instances are not made outside the assembly; all use is through statics.
        /// </summary>
        internal ObjectOwnsShape()
        {
        }
        
        /// <summary>
        /// Row of this table; its layout matches ObjectOwnsAbsoluteShape.RowType, but it is a
        /// separate type for a separate table.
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
        /// The handler goes to the Schema-level table and needs no transaction.
        /// </summary>
        public static void AddInsertHandler(Schema _schema, InsertEventHandler<RowType> handler)
        {
            _schema._table_ObjectOwnsShape.AddInsertHandler(handler);
        }
        public static void AddUpdateHandler(Schema _schema, UpdateEventHandler<RowType> handler)
        {
            _schema._table_ObjectOwnsShape.AddUpdateHandler(handler);
        }
        public static void AddDeleteHandler(Schema _schema, DeleteEventHandler<RowType> handler)
        {
            _schema._table_ObjectOwnsShape.AddDeleteHandler(handler);
        }
        public static void Insert(WriteTransaction xact, RowType row)
        {
            xact._zd._table_ObjectOwnsShape.Insert(xact.write_xact, row);
        }
        /// <summary>
        /// The target row is the one behind cursor.RowId; the cursor has to be on this table.
        /// </summary>
        public static void Update(WriteTransaction xact, ICursor<RowType> cursor, RowType row)
        {
            xact._zd._table_ObjectOwnsShape.Update(xact.write_xact, cursor.RowId, row);
        }
        public static void Delete(WriteTransaction xact, ICursor<RowType> cursor)
        {
            xact._zd._table_ObjectOwnsShape.Delete(xact.write_xact, cursor.RowId);
        }
        
        /// <summary>
        /// No write_xact here; ApplyPending is this class's only call that hands write_xact to
        /// these queued changes.
        /// </summary>
        public static void InsertPending(WriteTransaction xact, RowType row)
        {
            xact._zd._table_ObjectOwnsShape.InsertPending(row);
        }
        /// <summary>
        /// RowId is captured when this is called, not when ApplyPending runs.
        /// </summary>
        public static void UpdatePending(WriteTransaction xact, ICursor<RowType> cursor, RowType row)
        {
            xact._zd._table_ObjectOwnsShape.UpdatePending(cursor.RowId, row);
        }
        public static void DeletePending(WriteTransaction xact, ICursor<RowType> cursor)
        {
            xact._zd._table_ObjectOwnsShape.DeletePending(cursor.RowId);
        }
        /// <summary>
        /// Handles this table only; the other ownership tables need their own ApplyPending.
        /// </summary>
        public static void ApplyPending(WriteTransaction xact)
        {
            xact._zd._table_ObjectOwnsShape.ApplyPending(xact.write_xact);
        }
        
        /// <summary>
        /// Role-index key. The first IndexPrefix argument is the count of set key fields, 0 or 1.
        /// </summary>
        internal struct ___lop_key_role_
        {
            internal IndexPrefix __prefix;
            internal Symbol role_;
            
            /// <summary>
            /// role_ gets a default so that every field is assigned, which a struct constructor
            /// requires.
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
                // First prefix fields are compared by subtraction; a nonzero result decides the
                // order.
                r = one.__prefix.Field(0) - other.__prefix.Field(0);
                if (r != 0)
                {
                    return r;
                }
                // When that shared value is not 2, role_ is skipped, so two keys with Field(0) of
                // 0 compare equal whatever their roles.
                if (one.__prefix.Field(0) != 2)
                {
                    return 0;
                }
                r = one.role_.CompareTo(other.role_);
                if (r != 0)
                {
                    return r;
                }
                r = one.__prefix.Field(1) - other.__prefix.Field(1);
                if (r != 0)
                {
                    return r;
                }
                return 0;
            }
        } // End of comparer.
        /// <summary>
        /// The whole role index; the keys differ only in 1 versus 3.
        /// </summary>
        public static ICursor<RowType> role_(ReadTransaction _xact)
        {
            return new Cursor<RowType, ___lop_key_role_>(_xact._zd._index_table_ObjectOwnsShape_role_, _xact._zd._table_ObjectOwnsShape, new ___lop_key_role_(1), new ___lop_key_role_(3));
        }
        public static ICursor<RowType> role_(ReadTransaction _xact, Symbol role_)
        {
            return new Cursor<RowType, ___lop_key_role_>(_xact._zd._index_table_ObjectOwnsShape_role_, _xact._zd._table_ObjectOwnsShape, new ___lop_key_role_(role_, 1), new ___lop_key_role_(role_, 3));
        }
        
        /// <summary>
        /// Owner-then-role key. Its three constructors pass 0, 1 or 2 as the first IndexPrefix
        /// argument, matching how many of owner_ and role_ they set.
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
                // The owner is compared before the role, because it leads this index.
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
                // When the second prefix fields match but are not 2, role_ plays no part and the
                // result is 0.
                if (one.__prefix.Field(1) != 2)
                {
                    return 0;
                }
                r = one.role_.CompareTo(other.role_);
                if (r != 0)
                {
                    return r;
                }
                // Equal roles are ordered by the third prefix field.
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
            return new Cursor<RowType, ___lop_key_owner_role_>(_xact._zd._index_table_ObjectOwnsShape_owner_role_, _xact._zd._table_ObjectOwnsShape, new ___lop_key_owner_role_(1), new ___lop_key_owner_role_(3));
        }
        /// <summary>
        /// Every row of one owner: both keys hold that owner with role_ left at its default.
        /// </summary>
        public static ICursor<RowType> owner_role_(ReadTransaction _xact, UObject owner_)
        {
            return new Cursor<RowType, ___lop_key_owner_role_>(_xact._zd._index_table_ObjectOwnsShape_owner_role_, _xact._zd._table_ObjectOwnsShape, new ___lop_key_owner_role_(owner_, 1), new ___lop_key_owner_role_(owner_, 3));
        }
        /// <summary>
        /// Narrowed to one owner and one role; because owner_ comes first in this index, no
        /// overload takes a role alone.
        /// </summary>
        public static ICursor<RowType> owner_role_(ReadTransaction _xact, UObject owner_, Symbol role_)
        {
            return new Cursor<RowType, ___lop_key_owner_role_>(_xact._zd._index_table_ObjectOwnsShape_owner_role_, _xact._zd._table_ObjectOwnsShape, new ___lop_key_owner_role_(owner_, role_, 1), new ___lop_key_owner_role_(owner_, role_, 3));
        }
    }
}
