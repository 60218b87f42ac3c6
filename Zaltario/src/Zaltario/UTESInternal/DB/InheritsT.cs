/*
 * Static accessors for the InheritsT table of a schema. They register insert, update and delete
 * handlers and write rows, either at once under the write transaction or as pending changes. They
 * also open cursors over two indexes: pair_idx keys rows by descendant then ancestor, and inv_idx
 * keys them by ancestor. Each cursor factory passes two keys that share the given fields and
 * differ only in the trailing value, 1 for the first and 3 for the second. The nested comparers
 * order those keys by IndexPrefix fields before comparing the Symbol fields.
 */
using System;
using System.Collections.Generic;

using Zaltario.UBase;
using ELNEZA.TES;

namespace Zaltario.UTESInternal.DB {
  /// <summary>
  /// The internal constructor keeps code outside the assembly from creating instances; all other
  /// members are static.
  /// </summary>
  public class InheritsT {
    internal InheritsT() {}

    public static void AddInsertHandler(Schema _schema, InsertEventHandler<Inherits> handler) {
      _schema._table_InheritsT.AddInsertHandler(handler);
    }
    public static void AddUpdateHandler(Schema _schema, UpdateEventHandler<Inherits> handler) {
      _schema._table_InheritsT.AddUpdateHandler(handler);
    }
    public static void AddDeleteHandler(Schema _schema, DeleteEventHandler<Inherits> handler) {
      _schema._table_InheritsT.AddDeleteHandler(handler);
    }

    /// <summary>
    /// Writes to the table at once, under xact.write_xact.
    /// </summary>
    public static void Insert(WriteTransaction xact, Inherits row) {
      xact._zd._table_InheritsT.Insert(xact.write_xact, row);
    }
    /// <summary>
    /// The row replaced is whichever one cursor.RowId names at the time of the call.
    /// </summary>
    public static void Update(WriteTransaction xact, ICursor<Inherits> cursor, Inherits row) {
      xact._zd._table_InheritsT.Update(xact.write_xact, cursor.RowId, row);
    }
    /// <summary>
    /// Removes the row that cursor.RowId names.
    /// </summary>
    public static void Delete(WriteTransaction xact, ICursor<Inherits> cursor) {
      xact._zd._table_InheritsT.Delete(xact.write_xact, cursor.RowId);
    }

    /// <summary>
    /// The pending variants pass the table no write transaction; ApplyPending is the only pending
    /// call that passes xact.write_xact.
    /// </summary>
    public static void InsertPending(WriteTransaction xact, Inherits row) {
      xact._zd._table_InheritsT.InsertPending( row);
    }
    public static void UpdatePending(WriteTransaction xact, ICursor<Inherits> cursor, Inherits row) {
      xact._zd._table_InheritsT.UpdatePending(cursor.RowId, row);
    }
    public static void DeletePending(WriteTransaction xact, ICursor<Inherits> cursor) {
      xact._zd._table_InheritsT.DeletePending(cursor.RowId);
    }
    public static void ApplyPending(WriteTransaction xact) {
      xact._zd._table_InheritsT.ApplyPending(xact.write_xact);
    }
    /// <summary>
    /// Unfiltered scan: both keys leave descendant_ and ancestor_ nil and give IndexPrefix a first
    /// argument of 0.
    /// </summary>
    public static ICursor<Inherits> pair_idx(ReadTransaction _xact) {
      return new Cursor<Inherits, ___lop_key_pair_idx>(_xact._zd._index_table_InheritsT_pair_idx, _xact._zd._table_InheritsT, new ___lop_key_pair_idx(1), new ___lop_key_pair_idx(3));
    }
    /// <summary>
    /// Filters on descendant_ only: both keys carry it and use IndexPrefix(1, ...).
    /// </summary>
    public static ICursor<Inherits> pair_idx(ReadTransaction _xact, Symbol descendant_) {
      return new Cursor<Inherits, ___lop_key_pair_idx>(_xact._zd._index_table_InheritsT_pair_idx, _xact._zd._table_InheritsT, new ___lop_key_pair_idx(descendant_, 1), new ___lop_key_pair_idx(descendant_, 3));
    }
    /// <summary>
    /// Filters on the exact pair: both keys carry descendant_ and ancestor_ and use IndexPrefix(2,
    /// ...).
    /// </summary>
    public static ICursor<Inherits> pair_idx(ReadTransaction _xact, Symbol descendant_, Symbol ancestor_) {
      return new Cursor<Inherits, ___lop_key_pair_idx>(_xact._zd._index_table_InheritsT_pair_idx, _xact._zd._table_InheritsT, new ___lop_key_pair_idx(descendant_, ancestor_, 1), new ___lop_key_pair_idx(descendant_, ancestor_, 3));
    }
    public static ICursor<Inherits> inv_idx(ReadTransaction _xact) {
      return new Cursor<Inherits, ___lop_key_inv_idx>(_xact._zd._index_table_InheritsT_inv_idx, _xact._zd._table_InheritsT, new ___lop_key_inv_idx(1), new ___lop_key_inv_idx(3));
    }
    /// <summary>
    /// Looks up rows by ancestor_ through the inverse index.
    /// </summary>
    public static ICursor<Inherits> inv_idx(ReadTransaction _xact, Symbol ancestor_) {
      return new Cursor<Inherits, ___lop_key_inv_idx>(_xact._zd._index_table_InheritsT_inv_idx, _xact._zd._table_InheritsT, new ___lop_key_inv_idx(ancestor_, 1), new ___lop_key_inv_idx(ancestor_, 3));
    }

    /// <summary>
    /// Key for pair_idx: the first IndexPrefix argument equals the number of Symbol fields the
    /// constructor sets (0, 1 or 2), and the ushort goes in as its second argument.
    /// </summary>
    internal struct ___lop_key_pair_idx {
      internal IndexPrefix __prefix;
      internal Symbol descendant_;
      internal Symbol ancestor_;

      internal ___lop_key_pair_idx(ushort _prefix) {
        descendant_ = new Symbol();
        ancestor_ = new Symbol();

        __prefix = new IndexPrefix(0, _prefix);
      }
      internal ___lop_key_pair_idx(Symbol descendant_, ushort _prefix) {
        this.descendant_ = descendant_;
        ancestor_ = new Symbol();

        __prefix = new IndexPrefix(1, _prefix);
      }
      internal ___lop_key_pair_idx(Symbol descendant_, Symbol ancestor_, ushort _prefix) {
        this.descendant_ = descendant_;
        this.ancestor_ = ancestor_;

        __prefix = new IndexPrefix(2, _prefix);
      }
    }
    internal struct ___lop_cmp_pair_idx : IComparer<___lop_key_pair_idx> {
      /// <summary>
      /// Any difference returns the raw subtraction or CompareTo result, so callers should rely on
      /// its sign only.
      /// </summary>
      public int Compare(___lop_key_pair_idx one, ___lop_key_pair_idx other) {
        int cmp;

        cmp = one.__prefix.Field(0) - other.__prefix.Field(0);
        if (cmp != 0) {
          return cmp;
        }

        // Equal Field(0) values other than 2 end the comparison as equal, so descendant_ and
        // everything after it are not compared.
        if (one.__prefix.Field(0) != 2) {
          return 0;
        }
        cmp = one.descendant_.CompareTo(other.descendant_);
        if (cmp != 0) {
          return cmp;
        }
        // Reached only when Field(0) is 2 on both keys and descendant_ matches.
        cmp = one.__prefix.Field(1) - other.__prefix.Field(1);
        if (cmp != 0) {
          return cmp;
        }

        // As before, only a shared Field(1) of 2 lets ancestor_ take part.
        if (one.__prefix.Field(1) != 2) {
          return 0;
        }
        cmp = one.ancestor_.CompareTo(other.ancestor_);
        if (cmp != 0) {
          return cmp;
        }
        // The last field breaks ties once both Symbols match.
        cmp = one.__prefix.Field(2) - other.__prefix.Field(2);
        if (cmp != 0) {
          return cmp;
        }

        return 0;
      }
    }
    /// <summary>
    /// Key for inv_idx, built the same way as the pair_idx key but with ancestor_ as its only
    /// Symbol field.
    /// </summary>
    internal struct ___lop_key_inv_idx {
      internal IndexPrefix __prefix;
      internal Symbol ancestor_;

      internal ___lop_key_inv_idx(ushort _prefix) {
        ancestor_ = new Symbol();

        __prefix = new IndexPrefix(0, _prefix);
      }
      internal ___lop_key_inv_idx(Symbol ancestor_, ushort _prefix) {
        this.ancestor_ = ancestor_;

        __prefix = new IndexPrefix(1, _prefix);
      }
    }
    /// <summary>
    /// Same scheme as the pair_idx comparer with one Symbol field: Field(0), then ancestor_ only
    /// when Field(0) is 2 on both keys, then Field(1).
    /// </summary>
    internal struct ___lop_cmp_inv_idx : IComparer<___lop_key_inv_idx> {
      public int Compare(___lop_key_inv_idx one, ___lop_key_inv_idx other) {
        int cmp;

        cmp = one.__prefix.Field(0) - other.__prefix.Field(0);
        if (cmp != 0) {
          return cmp;
        }

        if (one.__prefix.Field(0) != 2) {
          return 0;
        }
        cmp = one.ancestor_.CompareTo(other.ancestor_);
        if (cmp != 0) {
          return cmp;
        }
        cmp = one.__prefix.Field(1) - other.__prefix.Field(1);
        if (cmp != 0) {
          return cmp;
        }

        return 0;
      }
    }
  }
}
