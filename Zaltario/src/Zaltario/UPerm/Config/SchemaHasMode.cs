/*
 * Wraps the SchemaHasMode table of SchemaMode rows in static calls that reach the table through a
 * Schema or through a transaction's _zd object. Insert, Update and Delete pass the write
 * transaction's write_xact straight to the table. The *Pending calls pass no transaction, and
 * ApplyPending is the one call here that hands write_xact to the table for them. The
 * module_schema_ overloads open cursors over an index keyed by module_ then schema_, fixing none,
 * the first or both of those fields. The nested key struct and comparer define how keys in that
 * index order against each other.
 */
using System;
using System.Collections.Generic;
using ELNEZA.TES;
using Zaltario.UBase;
using Zaltario.UCell;

namespace Zaltario.UPerm.Config
{
public class SchemaHasMode {
    /// <summary>
    /// The constructor is internal, so code outside the assembly cannot create instances; every
    /// other member is static.
    /// </summary>
    internal SchemaHasMode() {}
    /// <summary>
    /// Handlers are registered on the table object held by the Schema, not on a transaction, so
    /// they stay attached to that Schema's table.
    /// </summary>
    public static void AddInsertHandler(Schema _schema, InsertEventHandler<Zaltario.UPerm.Config.SchemaMode> handler) { _schema._table_SchemaHasMode.AddInsertHandler(handler); }
    public static void AddUpdateHandler(Schema _schema, UpdateEventHandler<Zaltario.UPerm.Config.SchemaMode> handler) { _schema._table_SchemaHasMode.AddUpdateHandler(handler); }
    public static void AddDeleteHandler(Schema _schema, DeleteEventHandler<Zaltario.UPerm.Config.SchemaMode> handler) { _schema._table_SchemaHasMode.AddDeleteHandler(handler); }
    public static void Insert(WriteTransaction xact, Zaltario.UPerm.Config.SchemaMode row) { xact._zd._table_SchemaHasMode.Insert(xact.write_xact, row); }
    /// <summary>
    /// Update and Delete act on the cursor's current RowId, so the cursor should come from one of
    /// the lookups below on this same table.
    /// </summary>
    public static void Update(WriteTransaction xact, ICursor<Zaltario.UPerm.Config.SchemaMode> cursor, Zaltario.UPerm.Config.SchemaMode row) { xact._zd._table_SchemaHasMode.Update(xact.write_xact, cursor.RowId, row); }
    public static void Delete(WriteTransaction xact, ICursor<Zaltario.UPerm.Config.SchemaMode> cursor) { xact._zd._table_SchemaHasMode.Delete(xact.write_xact, cursor.RowId); }
    /// <summary>
    /// Unlike Insert, this passes no write transaction to the table; only ApplyPending supplies
    /// xact.write_xact for pending changes.
    /// </summary>
    public static void InsertPending(WriteTransaction xact, Zaltario.UPerm.Config.SchemaMode row) { xact._zd._table_SchemaHasMode.InsertPending(row); }
    public static void UpdatePending(WriteTransaction xact, ICursor<Zaltario.UPerm.Config.SchemaMode> cursor, Zaltario.UPerm.Config.SchemaMode row) { xact._zd._table_SchemaHasMode.UpdatePending(cursor.RowId, row); }
    public static void DeletePending(WriteTransaction xact, ICursor<Zaltario.UPerm.Config.SchemaMode> cursor) { xact._zd._table_SchemaHasMode.DeletePending(cursor.RowId); }
    public static void ApplyPending(WriteTransaction xact) { xact._zd._table_SchemaHasMode.ApplyPending(xact.write_xact); }
    /// <summary>
    /// Neither key fixes a field (IndexPrefix count 0); the two keys differ only in the trailing 1
    /// and 3 passed into IndexPrefix.
    /// </summary>
    public static ICursor<Zaltario.UPerm.Config.SchemaMode> module_schema_(ReadTransaction _xact) {
      return new Cursor<SchemaMode, ___lop_key_module_schema_>(_xact._zd._index_table_SchemaHasMode_module_schema_, _xact._zd._table_SchemaHasMode, new ___lop_key_module_schema_(1), new ___lop_key_module_schema_(3));
    }
    public static ICursor<Zaltario.UPerm.Config.SchemaMode> module_schema_(ReadTransaction _xact, string module_) {
      return new Cursor<SchemaMode, ___lop_key_module_schema_>(_xact._zd._index_table_SchemaHasMode_module_schema_, _xact._zd._table_SchemaHasMode, new ___lop_key_module_schema_(module_, 1), new ___lop_key_module_schema_(module_, 3));
    }
    /// <summary>
    /// Both fields are fixed, so the index range is narrowed by module_ and schema_ together.
    /// </summary>
    public static ICursor<Zaltario.UPerm.Config.SchemaMode> module_schema_(ReadTransaction _xact, string module_, string schema_) {
      return new Cursor<SchemaMode, ___lop_key_module_schema_>(_xact._zd._index_table_SchemaHasMode_module_schema_, _xact._zd._table_SchemaHasMode, new ___lop_key_module_schema_(module_, schema_, 1), new ___lop_key_module_schema_(module_, schema_, 3));
    }
    /// <summary>
    /// Fields that a constructor does not fix are set to empty strings, and __prefix records how
    /// many leading fields are fixed (0, 1 or 2) together with the caller's trailing value.
    /// </summary>
    internal struct ___lop_key_module_schema_ {
      internal IndexPrefix __prefix;
      internal string module_;
      internal string schema_;
      internal ___lop_key_module_schema_(ushort _prefix) { module_ = new String('0',0) ; schema_ = new String('0',0) ; __prefix = new IndexPrefix(0,_prefix);}
      internal ___lop_key_module_schema_(string module_, ushort _prefix) { this.module_ = module_; schema_ = new String('0',0) ; __prefix = new IndexPrefix(1,_prefix);}
      internal ___lop_key_module_schema_(string module_, string schema_, ushort _prefix) { this.module_ = module_; this.schema_ = schema_; __prefix = new IndexPrefix(2,_prefix);}
    }
    internal struct ___lop_cmp_module_schema_ : IComparer<___lop_key_module_schema_> {
      public int Compare(___lop_key_module_schema_ one, ___lop_key_module_schema_ other) {
        // At each level the Field values of the two prefixes are subtracted first, and any
        // difference decides the order before the key's own data is read.
        int _a = one.__prefix.Field(0) - other.__prefix.Field(0);
        if (_a != 0)
          return _a;
        // When Field(0) is not 2 the result is 0 and module_ is never read, so the empty-string
        // filler in partial keys does not affect ordering.
        if (one.__prefix.Field(0) != 2)
          return 0;
        // Ordinal comparison works on character codes, so "Ab" sorts before "ab" because 'A' is 65
        // and 'a' is 97.
        _a = String.Compare(one.module_, other.module_, StringComparison.Ordinal);
        if (_a != 0)
          return _a;
        _a = one.__prefix.Field(1) - other.__prefix.Field(1);
        if (_a != 0)
          return _a;
        if (one.__prefix.Field(1) != 2)
          return 0;
        _a = String.Compare(one.schema_, other.schema_, StringComparison.Ordinal);
        if (_a != 0)
          return _a;
        // After the last field only the prefix's Field(2) can still separate two keys.
        _a = one.__prefix.Field(2) - other.__prefix.Field(2);
        if (_a != 0)
          return _a;
        return 0;
      }
    }
}

}
