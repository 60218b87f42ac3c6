/*
 * Static accessors for a table of rows pairing a name_ string with a value_ string, reached
 * through the schema a transaction belongs to. Writes either go straight through the write
 * transaction or use the table's pending calls, which take no transaction until ApplyPending
 * passes one. Reads open cursors on the name/value index from two keys that carry the same fields
 * and differ only in the prefix numbers 1 and 3. RowType orders rows ordinally by name_ then
 * value_, and the key struct and its comparer define how index keys with zero, one or two fields
 * set compare.
 */
namespace Zaltario.UPerm.Config {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using Zaltario.UBase;
    using ELNEZA.TES;
    using ELNEZA.Marshalling;

    //table Capabilities%name_%value_
    public class Capabilities {
        internal Capabilities() {}

        /// <summary>
        /// Handlers register on the schema's table itself, not on any transaction.
        /// </summary>
        public static void AddInsertHandler(Schema _schema, 
                Zaltario.UBase.InsertEventHandler<RowType> handler) {
            _schema._table_Capabilities.AddInsertHandler(handler);
        }

        public static void AddUpdateHandler(Schema _schema, 
                Zaltario.UBase.UpdateEventHandler<RowType> handler) {
            _schema._table_Capabilities.AddUpdateHandler(handler);
        }

        public static void AddDeleteHandler(Schema _schema, 
                Zaltario.UBase.DeleteEventHandler<RowType> handler) {
            _schema._table_Capabilities.AddDeleteHandler(handler);
        }

        /// <summary>
        /// Applied at once within xact.write_xact.
        /// </summary>
        public static void Insert(WriteTransaction xact, RowType row) {
            xact._zd._table_Capabilities.Insert(xact.write_xact, row);
        }

        /// <summary>
        /// Update and Delete act on the row at cursor.RowId, so the cursor must be positioned on
        /// the row to change.
        /// </summary>
        public static void Update(
                WriteTransaction xact, Zaltario.UBase.ICursor<RowType> cursor,
                RowType row) {
            xact._zd._table_Capabilities.Update(xact.write_xact, cursor.RowId, row);
        }

        public static void Delete(WriteTransaction xact,
                Zaltario.UBase.ICursor<RowType> cursor) {
            xact._zd._table_Capabilities.Delete(xact.write_xact, cursor.RowId);
        }

        /// <summary>
        /// Pending calls pass no transaction; only ApplyPending hands xact.write_xact to the table.
        /// </summary>
        public static void InsertPending(WriteTransaction xact, RowType row) {
            xact._zd._table_Capabilities.InsertPending(row);
        }

        public static void UpdatePending(
                WriteTransaction xact, Zaltario.UBase.ICursor<RowType> cursor,
                RowType row) {
            xact._zd._table_Capabilities.UpdatePending(cursor.RowId, row);
        }

        public static void DeletePending(WriteTransaction xact,
                Zaltario.UBase.ICursor<RowType> cursor) {
            xact._zd._table_Capabilities.DeletePending(cursor.RowId);
        }

        public static void ApplyPending(WriteTransaction xact) {
            xact._zd._table_Capabilities.ApplyPending(xact.write_xact);
        }

        /// <summary>
        /// The overloads differ in how many key fields the pair of keys carries: none, name_, or
        /// name_ and value_.
        /// </summary>
        public static Zaltario.UBase.ICursor<RowType> name_value_(ReadTransaction _xact) {
            return new Cursor<RowType,___lop_key_name_value_>(_xact._zd._index_table_Capabilities_name_value_,
                    _xact._zd._table_Capabilities, 
                    new ___lop_key_name_value_(1), 
                    new ___lop_key_name_value_(3));
        }

        public static Zaltario.UBase.ICursor<RowType> name_value_(ReadTransaction _xact, string name_) {
            return new Cursor<RowType,___lop_key_name_value_>(
                    _xact._zd._index_table_Capabilities_name_value_, 
                    _xact._zd._table_Capabilities, 
                    new ___lop_key_name_value_(name_, 1), 
                    new ___lop_key_name_value_(name_, 3));
        }

        public static Zaltario.UBase.ICursor<RowType> name_value_(ReadTransaction _xact, string name_, string value_) {
            return new Cursor<RowType,___lop_key_name_value_>(
                    _xact._zd._index_table_Capabilities_name_value_, _xact._zd._table_Capabilities,
                    new ___lop_key_name_value_(name_, value_, 1), 
                    new ___lop_key_name_value_(name_, value_, 3));
        }

        /// <summary>
        /// Equality and ordering all come from CompareTo, so ==, Equals and the sort order agree.
        /// </summary>
        public struct RowType : IComparable<RowType>, IEquatable<RowType> {
            public string name_;
            public string value_;
            
            public static bool operator==(RowType x, RowType y) {
                return x.CompareTo(y) == 0;
            }
            
            public static bool operator!=(RowType x, RowType y) {
                return x.CompareTo(y) != 0;
            }
            
            public static bool operator<(RowType x, RowType y) {
                return x.CompareTo(y) < 0;
            }
            
            public static bool operator>(RowType x, RowType y) {
                return x.CompareTo(y) > 0;
            }
            
            public RowType(string name_, string value_) {
                this.name_ = name_;
                this.value_ = value_;
            }
            
            /// <summary>
            /// Unboxing an object that is not a RowType throws InvalidCastException, which is
            /// caught and turned into false.
            /// </summary>
            public override bool Equals(object obj) {
                if (obj == null) {
                    return false;
                }
                try {
                    RowType val = (RowType) obj;
                    return this.Equals(val);
                } catch (InvalidCastException _) {
                    return false;
                }
            }
            
            /// <summary>
            /// Multiplying the two string hashes keeps equal rows on equal hashes, since equality
            /// is ordinal on both fields; rows with name_ and value_ swapped also hash alike.
            /// </summary>
            public override int GetHashCode() {
                return 1 * name_.GetHashCode() * value_.GetHashCode();
            }
            
            /// <summary>
            /// Orders by name_ first, ordinally, then value_. Example: ("a","z") against ("b","a")
            /// gives -1 because the names differ and "a" sorts first; ("a","b") against ("a","a")
            /// gives 1 from value_.
            /// </summary>
            public int CompareTo(RowType other) {
                if (this.name_ != other.name_) {
                    if (string.Compare(this.name_, other.name_, StringComparison.Ordinal) < 0) {
                        return -1;
                    }
                    return 1;
                }
                if (this.value_ != other.value_) {
                    if (string.Compare(this.value_, other.value_, StringComparison.Ordinal) < 0) {
                        return -1;
                    }
                    return 1;
                }
                return 0;
            }
            
            public bool Equals(RowType other) {
                return this.CompareTo(other) == 0;
            }
        }
        
        internal struct ___lop_key_name_value_ {
            internal IndexPrefix __prefix;
            internal string name_;
            internal string value_;
            
            /// <summary>
            /// Fields not supplied are empty strings; the first IndexPrefix argument counts the
            /// supplied fields (0, 1 or 2) and the second is the caller's prefix number.
            /// </summary>
            internal ___lop_key_name_value_(ushort _prefix) {
                name_ = new string('0', 0);
                value_ = new string('0', 0);
                __prefix = new IndexPrefix(0, _prefix);
            }
            
            internal ___lop_key_name_value_(string name_, ushort _prefix) {
                this.name_ = name_;
                value_ = new string('0', 0);
                __prefix = new IndexPrefix(1, _prefix);
            }
            
            internal ___lop_key_name_value_(string name_, string value_, 
                    ushort _prefix) {
                this.name_ = name_;
                this.value_ = value_;
                __prefix = new IndexPrefix(2, _prefix);
            }
        }
        
        internal struct ___lop_cmp_name_value_ : IComparer<___lop_key_name_value_> {
            
            /// <summary>
            /// Alternates prefix fields and strings: Field(0) first, and if equal but not 2 the
            /// keys are equal without looking at name_; otherwise name_ ordinally, then Field(1),
            /// stopping unless it is 2, then value_, then Field(2). Ordinal comparison sorts "B"
            /// before "a".
            /// </summary>
            public int Compare(___lop_key_name_value_ one, ___lop_key_name_value_ other) {
                int cmp = one.__prefix.Field(0) - other.__prefix.Field(0); 
                if (cmp != 0) return cmp;
                if (one.__prefix.Field(0) != 2) return 0;
                cmp = string.Compare(one.name_, other.name_, StringComparison.Ordinal); 
                if (cmp != 0) return cmp;
                cmp = one.__prefix.Field(1) - other.__prefix.Field(1); 
                if (cmp != 0) return cmp;
                if (one.__prefix.Field(1) != 2) return 0;
                cmp = string.Compare(one.value_, other.value_, StringComparison.Ordinal); 
                if (cmp != 0) return cmp;
                cmp = one.__prefix.Field(2) - other.__prefix.Field(2); 
                if (cmp != 0) return cmp;
                return 0;
            }
        }
    }
}
