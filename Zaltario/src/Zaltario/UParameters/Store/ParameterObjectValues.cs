/*
 * Static methods reach the ParameterObjectValues table and its name/object index through a Schema
 * or a transaction's _zd. They register insert, update and delete handlers, change rows directly
 * through a write transaction, or call pending variants that ApplyPending later hands the inner
 * write transaction. Update and delete find their row through a cursor's RowId, so a cursor must
 * be open first. Index keys hold a Symbol name, a UObject and an IndexPrefix, and a custom
 * comparer orders them.
 */
using System;

namespace Zaltario.UParameters.Store
{
    public class ParameterObjectValues
    {
        // Internal constructor prevents external instantiation:
        internal ParameterObjectValues() { }

        /// <summary>
        /// Handlers are registered on the schema's table itself, so they are not tied to any one
        /// transaction.
        /// </summary>
        public static void AddInsertHandler(Schema _schema, Zaltario.UBase.InsertEventHandler<ParameterObjectValue> handler) {
            _schema._table_ParameterObjectValues.AddInsertHandler(handler);
        }
        public static void AddUpdateHandler(Schema _schema, Zaltario.UBase.UpdateEventHandler<ParameterObjectValue> handler) {
            _schema._table_ParameterObjectValues.AddUpdateHandler(handler);
        }
        public static void AddDeleteHandler(Schema _schema, Zaltario.UBase.DeleteEventHandler<ParameterObjectValue> handler) {
            _schema._table_ParameterObjectValues.AddDeleteHandler(handler);
        }

        public static void Insert(WriteTransaction xact, ParameterObjectValue row)
        {
            xact._zd._table_ParameterObjectValues.Insert(xact.write_xact, row);
        }

        /// <summary>
        /// The row to replace is the one at the cursor's current RowId, not one looked up from the
        /// fields of the new row.
        /// </summary>
        public static void Update
            (WriteTransaction xact, Zaltario.UBase.ICursor<ParameterObjectValue> cursor, ParameterObjectValue row)
        {
            xact._zd._table_ParameterObjectValues.Update(xact.write_xact, cursor.RowId, row);
        }

        public static void Delete
            (WriteTransaction xact, Zaltario.UBase.ICursor<ParameterObjectValue> cursor)
        {
            xact._zd._table_ParameterObjectValues.Delete(xact.write_xact, cursor.RowId);
        }

        /// <summary>
        /// Unlike Insert, this passes only the row and not xact.write_xact; the transaction object
        /// reaches the table only when ApplyPending is called.
        /// </summary>
        public static void InsertPending(WriteTransaction xact, ParameterObjectValue row)
        {
            xact._zd._table_ParameterObjectValues.InsertPending(row);
        }

        public static void UpdatePending
            (WriteTransaction xact, Zaltario.UBase.ICursor<ParameterObjectValue> cursor, ParameterObjectValue row)
        {
            xact._zd._table_ParameterObjectValues.UpdatePending(cursor.RowId, row);
        }

        public static void DeletePending
            (WriteTransaction xact, Zaltario.UBase.ICursor<ParameterObjectValue> cursor)
        {
            xact._zd._table_ParameterObjectValues.DeletePending(cursor.RowId);
        }

        /// <summary>
        /// Hands the inner write transaction to the table, after any InsertPending, UpdatePending
        /// or DeletePending calls made through the same _zd.
        /// </summary>
        public static void ApplyPending(WriteTransaction xact)
        {
            xact._zd._table_ParameterObjectValues.ApplyPending(xact.write_xact);
        }

        /// <summary>
        /// Key for the name/object index; the three constructors fill zero, one or both fields.
        /// </summary>
        internal struct ___lop_key_name_object_
        {
            internal ELNEZA.TES.IndexPrefix __prefix;

            internal Zaltario.UBase.Symbol name_;
            internal Zaltario.UBase.UObject object_;

            /// <summary>
            /// Name and object keep new default values, and the IndexPrefix first argument is 0,
            /// matching the number of fields supplied.
            /// </summary>
            internal ___lop_key_name_object_(ushort _prefix)
            {
                name_ = new Zaltario.UBase.Symbol();
                object_ = new Zaltario.UBase.UObject();

                __prefix = new ELNEZA.TES.IndexPrefix(0, _prefix);
            }

            /// <summary>
            /// Only the name is supplied, so the IndexPrefix first argument is 1.
            /// </summary>
            internal ___lop_key_name_object_(Zaltario.UBase.Symbol name_, ushort _prefix)
            {
                this.name_ = name_;
                object_ = new Zaltario.UBase.UObject();

                __prefix = new ELNEZA.TES.IndexPrefix(1, _prefix);
            }

            /// <summary>
            /// Both fields are supplied, so the IndexPrefix first argument is 2.
            /// </summary>
            internal ___lop_key_name_object_(Zaltario.UBase.Symbol name_, Zaltario.UBase.UObject object_, ushort _prefix)
            {
                this.name_ = name_;
                this.object_ = object_;

                __prefix = new ELNEZA.TES.IndexPrefix(2, _prefix);
            }

        }

        /// <summary>
        /// Compares prefix fields in turn and looks at a key field only when the prefix field
        /// before it equals 2 on both sides.
        /// </summary>
        internal struct ___lop_cmp_name_object_ : System.Collections.Generic.IComparer<___lop_key_name_object_>
        {
            public int Compare(___lop_key_name_object_ one, ___lop_key_name_object_ other)
            {
                var d = one.__prefix.Field(0) - other.__prefix.Field(0);

                if (d != 0)
                {
                    return d;
                }

                // Both prefix fields 0 are equal here; unless they are 2, names are never
                // compared. For example, two keys whose field 0 is 1 compare equal whatever their
                // names.
                if (one.__prefix.Field(0) != 2)
                {
                    return 0;
                }

                d = one.name_.CompareTo(other.name_);

                if (d != 0)
                {
                    return d;
                }

                d = one.__prefix.Field(1) - other.__prefix.Field(1);

                if (d != 0)
                {
                    return d;
                }

                // Same guard as for the name: objects are compared only when prefix field 1 is 2
                // on both keys.
                if (one.__prefix.Field(1) != 2)
                {
                    return 0;
                }

                d = one.object_.CompareTo(other.object_);

                if (d != 0)
                {
                    return d;
                }

                // Once name and object match, prefix field 2 alone decides the order.
                d = one.__prefix.Field(2) - other.__prefix.Field(2);

                if (d != 0)
                {
                    return d;
                }

                return 0;
            }
        }
        /// <summary>
        /// Cursor over the index joined to the table, built from two keys made the same way that
        /// differ only in the ushort argument, 1 and 3.
        /// </summary>
        public static Zaltario.UBase.ICursor<ParameterObjectValue> name_object_(ReadTransaction _xact)
            {
                return new ELNEZA.TES.Cursor<ParameterObjectValue,___lop_key_name_object_>(_xact._zd._index_table_ParameterObjectValues_name_object_, _xact._zd._table_ParameterObjectValues, new ___lop_key_name_object_((ushort)1), new ___lop_key_name_object_((ushort)3));
            }

        /// <summary>
        /// Same pair of keys as the overload above, but with the name set.
        /// </summary>
        public static Zaltario.UBase.ICursor<ParameterObjectValue> name_object_(ReadTransaction _xact, Zaltario.UBase.Symbol name_)
            {
                return new ELNEZA.TES.Cursor<ParameterObjectValue,___lop_key_name_object_>(_xact._zd._index_table_ParameterObjectValues_name_object_, _xact._zd._table_ParameterObjectValues, new ___lop_key_name_object_(name_, (ushort)1), new ___lop_key_name_object_(name_, (ushort)3));
            }

        public static Zaltario.UBase.ICursor<ParameterObjectValue> name_object_(ReadTransaction _xact, Zaltario.UBase.Symbol name_, Zaltario.UBase.UObject object_)
            {
                return new ELNEZA.TES.Cursor<ParameterObjectValue,___lop_key_name_object_>(_xact._zd._index_table_ParameterObjectValues_name_object_, _xact._zd._table_ParameterObjectValues, new ___lop_key_name_object_(name_, object_, (ushort)1), new ___lop_key_name_object_(name_, object_, (ushort)3));
            }
    }
}
