/*
 * Gives typed access to one table of rows that pair a Symbol owner and a role with a Shape. Each
 * static method forwards to a table reached through a Schema (handlers) or through a transaction's
 * _zd (writes and reads). Writes either go through write_xact at once, or are queued by the
 * Pending methods and run with write_xact by ApplyPending. Reads return cursors over two indexes,
 * by role and by role then owner. Each index has a key struct and a comparer, which set the order
 * and how many key fields count.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Zaltario.UBase;
using ELNEZA.TES;
namespace Zaltario.USpatial.Ownership
{
    public class BaseTypeOwnsShape
    {
        /// <summary>
        /// Internal, so code outside the assembly cannot create an instance; every member is static
        /// and needs none.
        /// </summary>
        internal BaseTypeOwnsShape()
        {
        }
        
        /// <summary>
        /// One table row; Insert, Update and the pending calls store it, and cursors return it.
        /// </summary>
        public struct RowType
        {
            public Symbol owner_;
            public Symbol role_;
            public Shape shape_;
            public RowType(Symbol owner_, Symbol role_, Shape shape_)
            {
                this.owner_ = owner_;
                this.role_ = role_;
                this.shape_ = shape_;
            } // End of ctor.
        } // End of row type.
        /// <summary>
        /// Handlers attach to the Schema's table, not to a transaction, so no transaction has to be
        /// open to register one.
        /// </summary>
        public static void AddInsertHandler(Schema _schema, InsertEventHandler<RowType> handler)
        {
            _schema._table_BaseTypeOwnsShape.AddInsertHandler(handler);
        }
        public static void AddUpdateHandler(Schema _schema, UpdateEventHandler<RowType> handler)
        {
            _schema._table_BaseTypeOwnsShape.AddUpdateHandler(handler);
        }
        public static void AddDeleteHandler(Schema _schema, DeleteEventHandler<RowType> handler)
        {
            _schema._table_BaseTypeOwnsShape.AddDeleteHandler(handler);
        }
        public static void Insert(WriteTransaction xact, RowType row)
        {
            xact._zd._table_BaseTypeOwnsShape.Insert(xact.write_xact, row);
        }
        /// <summary>
        /// Which row is replaced comes only from cursor.RowId, so the cursor must sit on a row of
        /// this same table.
        /// </summary>
        public static void Update(WriteTransaction xact, ICursor<RowType> cursor, RowType row)
        {
            xact._zd._table_BaseTypeOwnsShape.Update(xact.write_xact, cursor.RowId, row);
        }
        public static void Delete(WriteTransaction xact, ICursor<RowType> cursor)
        {
            xact._zd._table_BaseTypeOwnsShape.Delete(xact.write_xact, cursor.RowId);
        }
        
        /// <summary>
        /// No write_xact is passed here; the only call in this class that hands write_xact to these
        /// queued changes is ApplyPending.
        /// </summary>
        public static void InsertPending(WriteTransaction xact, RowType row)
        {
            xact._zd._table_BaseTypeOwnsShape.InsertPending(row);
        }
        /// <summary>
        /// cursor.RowId is read now, when the change is queued, not when ApplyPending runs.
        /// </summary>
        public static void UpdatePending(WriteTransaction xact, ICursor<RowType> cursor, RowType row)
        {
            xact._zd._table_BaseTypeOwnsShape.UpdatePending(cursor.RowId, row);
        }
        public static void DeletePending(WriteTransaction xact, ICursor<RowType> cursor)
        {
            xact._zd._table_BaseTypeOwnsShape.DeletePending(cursor.RowId);
        }
        /// <summary>
        /// Touches only this table, so queued changes on the other ownership tables need their own
        /// ApplyPending calls.
        /// </summary>
        public static void ApplyPending(WriteTransaction xact)
        {
            xact._zd._table_BaseTypeOwnsShape.ApplyPending(xact.write_xact);
        }
        
        /// <summary>
        /// Key for the role index. The first IndexPrefix argument is 0 or 1, matching whether the
        /// constructor sets role_.
        /// </summary>
        internal struct ___lop_key_role_
        {
            internal IndexPrefix __prefix;
            internal Symbol role_;
            
            /// <summary>
            /// role_ is given its default only because a struct constructor must assign every
            /// field.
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
                // Keys order first by the difference of their first prefix fields; the comparison
                // goes on only when those are equal.
                r = one.__prefix.Field(0) - other.__prefix.Field(0);
                if (r != 0)
                {
                    return r;
                }
                // When that shared value is not 2, role_ is ignored. For example, two keys whose
                // Field(0) is 1 compare as 0 even with different roles.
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
        /// Both keys leave role_ unset and differ only in the trailing argument, 1 versus 3.
        /// </summary>
        public static ICursor<RowType> role_(ReadTransaction _xact)
        {
            return new Cursor<RowType, ___lop_key_role_>(_xact._zd._index_table_BaseTypeOwnsShape_role_, _xact._zd._table_BaseTypeOwnsShape, new ___lop_key_role_(1), new ___lop_key_role_(3));
        }
        /// <summary>
        /// Both keys carry the given role and again differ only in 1 versus 3.
        /// </summary>
        public static ICursor<RowType> role_(ReadTransaction _xact, Symbol role_)
        {
            return new Cursor<RowType, ___lop_key_role_>(_xact._zd._index_table_BaseTypeOwnsShape_role_, _xact._zd._table_BaseTypeOwnsShape, new ___lop_key_role_(role_, 1), new ___lop_key_role_(role_, 3));
        }
        
        /// <summary>
        /// Key for the role-then-owner index. The first IndexPrefix argument is 0, 1 or 2, matching
        /// how many of role_ and owner_ the chosen constructor sets; the others get defaults.
        /// </summary>
        internal struct ___lop_key_role_owner_
        {
            internal IndexPrefix __prefix;
            internal Symbol role_;
            internal Symbol owner_;
            
            internal ___lop_key_role_owner_(ushort _prefix)
            {
                role_ = default(Symbol);
                owner_ = default(Symbol);
                __prefix = new IndexPrefix(0, _prefix);
            }
            
            internal ___lop_key_role_owner_(Symbol role_, ushort _prefix)
            {
                this.role_ = role_;
                owner_ = default(Symbol);
                __prefix = new IndexPrefix(1, _prefix);
            }
            
            internal ___lop_key_role_owner_(Symbol role_, Symbol owner_, ushort _prefix)
            {
                this.role_ = role_;
                this.owner_ = owner_;
                __prefix = new IndexPrefix(2, _prefix);
            }
        }
        internal struct ___lop_cmp_role_owner_
            : IComparer< ___lop_key_role_owner_ >
        {
            public int Compare(___lop_key_role_owner_ one, ___lop_key_role_owner_ other)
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
                // The same rule one level down: owner_ counts only when both second prefix fields
                // are 2, otherwise equal roles give 0.
                if (one.__prefix.Field(1) != 2)
                {
                    return 0;
                }
                r = one.owner_.CompareTo(other.owner_);
                if (r != 0)
                {
                    return r;
                }
                r = one.__prefix.Field(2) - other.__prefix.Field(2);
                if (r != 0)
                {
                    return r;
                }
                return 0;
            }
        } // End of comparer.
        public static ICursor<RowType> role_owner_(ReadTransaction _xact)
        {
            return new Cursor<RowType, ___lop_key_role_owner_>(_xact._zd._index_table_BaseTypeOwnsShape_role_owner_, _xact._zd._table_BaseTypeOwnsShape, new ___lop_key_role_owner_(1), new ___lop_key_role_owner_(3));
        }
        public static ICursor<RowType> role_owner_(ReadTransaction _xact, Symbol role_)
        {
            return new Cursor<RowType, ___lop_key_role_owner_>(_xact._zd._index_table_BaseTypeOwnsShape_role_owner_, _xact._zd._table_BaseTypeOwnsShape, new ___lop_key_role_owner_(role_, 1), new ___lop_key_role_owner_(role_, 3));
        }
        /// <summary>
        /// Because this index leads with role_, no overload takes an owner without a role.
        /// </summary>
        public static ICursor<RowType> role_owner_(ReadTransaction _xact, Symbol role_, Symbol owner_)
        {
            return new Cursor<RowType, ___lop_key_role_owner_>(_xact._zd._index_table_BaseTypeOwnsShape_role_owner_, _xact._zd._table_BaseTypeOwnsShape, new ___lop_key_role_owner_(role_, owner_, 1), new ___lop_key_role_owner_(role_, owner_, 3));
        }
    }
}
