/*
 * Wraps the SchemaHasPermission table of SchemaPermission rows in static calls that reach the
 * table through a Schema or a transaction's _zd object. Direct Insert, Update and Delete pass
 * write_xact to the table. The *Pending variants pass no transaction, and ApplyPending hands
 * write_xact over for them. Reads go through two indexes: one ordered by module_, schema_ and
 * group_, and one by group_ alone. Each index has its own key struct and comparer, and the lookup
 * overloads fix more leading fields as more arguments are given.
 */
using System;
using System.Collections.Generic;
using ELNEZA.TES;
using Zaltario.UBase;
using Zaltario.UCell;

namespace Zaltario.UPerm.Config
{
public class SchemaHasPermission {
    /// <summary>
    /// The constructor is internal, so code outside the assembly cannot create instances; every
    /// other member is static.
    /// </summary>
    internal SchemaHasPermission() {}
    /// <summary>
    /// Handlers attach to the table object on the given Schema, not to a particular transaction.
    /// </summary>
    public static void AddInsertHandler(Schema _schema, InsertEventHandler<Zaltario.UPerm.Config.SchemaPermission> handler) { _schema._table_SchemaHasPermission.AddInsertHandler(handler); }
    public static void AddUpdateHandler(Schema _schema, UpdateEventHandler<Zaltario.UPerm.Config.SchemaPermission> handler) { _schema._table_SchemaHasPermission.AddUpdateHandler(handler); }
    public static void AddDeleteHandler(Schema _schema, DeleteEventHandler<Zaltario.UPerm.Config.SchemaPermission> handler) { _schema._table_SchemaHasPermission.AddDeleteHandler(handler); }
    public static void Insert(WriteTransaction xact, Zaltario.UPerm.Config.SchemaPermission row) { xact._zd._table_SchemaHasPermission.Insert(xact.write_xact, row); }
    /// <summary>
    /// The row changed is the one at the cursor's RowId, so pass a cursor opened by a lookup on
    /// this table.
    /// </summary>
    public static void Update(WriteTransaction xact, ICursor<Zaltario.UPerm.Config.SchemaPermission> cursor, Zaltario.UPerm.Config.SchemaPermission row) { xact._zd._table_SchemaHasPermission.Update(xact.write_xact, cursor.RowId, row); }
    public static void Delete(WriteTransaction xact, ICursor<Zaltario.UPerm.Config.SchemaPermission> cursor) { xact._zd._table_SchemaHasPermission.Delete(xact.write_xact, cursor.RowId); }
    /// <summary>
    /// No write transaction reaches the table here; ApplyPending is the call that passes
    /// xact.write_xact for pending changes.
    /// </summary>
    public static void InsertPending(WriteTransaction xact, Zaltario.UPerm.Config.SchemaPermission row) { xact._zd._table_SchemaHasPermission.InsertPending(row); }
    public static void UpdatePending(WriteTransaction xact, ICursor<Zaltario.UPerm.Config.SchemaPermission> cursor, Zaltario.UPerm.Config.SchemaPermission row) { xact._zd._table_SchemaHasPermission.UpdatePending(cursor.RowId, row); }
    public static void DeletePending(WriteTransaction xact, ICursor<Zaltario.UPerm.Config.SchemaPermission> cursor) { xact._zd._table_SchemaHasPermission.DeletePending(cursor.RowId); }
    public static void ApplyPending(WriteTransaction xact) { xact._zd._table_SchemaHasPermission.ApplyPending(xact.write_xact); }
    /// <summary>
    /// Both keys fix no fields (IndexPrefix count 0); they differ only in the trailing 1 and 3.
    /// </summary>
    public static ICursor<Zaltario.UPerm.Config.SchemaPermission> module_schema_group_(ReadTransaction _xact) {
      return new Cursor<SchemaPermission, ___lop_key_module_schema_group_>(_xact._zd._index_table_SchemaHasPermission_module_schema_group_, _xact._zd._table_SchemaHasPermission, new ___lop_key_module_schema_group_(1), new ___lop_key_module_schema_group_(3));
    }
    public static ICursor<Zaltario.UPerm.Config.SchemaPermission> module_schema_group_(ReadTransaction _xact, string module_) {
      return new Cursor<SchemaPermission, ___lop_key_module_schema_group_>(_xact._zd._index_table_SchemaHasPermission_module_schema_group_, _xact._zd._table_SchemaHasPermission, new ___lop_key_module_schema_group_(module_, 1), new ___lop_key_module_schema_group_(module_, 3));
    }
    public static ICursor<Zaltario.UPerm.Config.SchemaPermission> module_schema_group_(ReadTransaction _xact, string module_, string schema_) {
      return new Cursor<SchemaPermission, ___lop_key_module_schema_group_>(_xact._zd._index_table_SchemaHasPermission_module_schema_group_, _xact._zd._table_SchemaHasPermission, new ___lop_key_module_schema_group_(module_, schema_, 1), new ___lop_key_module_schema_group_(module_, schema_, 3));
    }
    /// <summary>
    /// With all three fields fixed, the keys carry module_, schema_ and group_ and use IndexPrefix
    /// count 3.
    /// </summary>
    public static ICursor<Zaltario.UPerm.Config.SchemaPermission> module_schema_group_(ReadTransaction _xact, string module_, string schema_, Zaltario.UPerm.Group group_) {
      return new Cursor<SchemaPermission, ___lop_key_module_schema_group_>(_xact._zd._index_table_SchemaHasPermission_module_schema_group_, _xact._zd._table_SchemaHasPermission, new ___lop_key_module_schema_group_(module_, schema_, group_, 1), new ___lop_key_module_schema_group_(module_, schema_, group_, 3));
    }
    /// <summary>
    /// This uses a separate index keyed only on group_, so it can find rows for a group without
    /// knowing module_ or schema_.
    /// </summary>
    public static ICursor<Zaltario.UPerm.Config.SchemaPermission> group_(ReadTransaction _xact) {
      return new Cursor<SchemaPermission, ___lop_key_group_>(_xact._zd._index_table_SchemaHasPermission_group_, _xact._zd._table_SchemaHasPermission, new ___lop_key_group_(1), new ___lop_key_group_(3));
    }
    /// <summary>
    /// Only group_ is fixed; the key type and index differ from the module_schema_group_ overload
    /// that also takes a group.
    /// </summary>
    public static ICursor<Zaltario.UPerm.Config.SchemaPermission> group_(ReadTransaction _xact, Zaltario.UPerm.Group group_) {
      return new Cursor<SchemaPermission, ___lop_key_group_>(_xact._zd._index_table_SchemaHasPermission_group_, _xact._zd._table_SchemaHasPermission, new ___lop_key_group_(group_, 1), new ___lop_key_group_(group_, 3));
    }
    /// <summary>
    /// Unfixed strings are set to empty and the unfixed group_ to its default value; __prefix
    /// stores how many leading fields (0 to 3) the constructor set.
    /// </summary>
    internal struct ___lop_key_module_schema_group_ {
      internal IndexPrefix __prefix;
      internal string module_;
      internal string schema_;
      internal Zaltario.UPerm.Group group_;
      internal ___lop_key_module_schema_group_(ushort _prefix) { module_ = new String('0',0) ; schema_ = new String('0',0) ; group_ = default (Zaltario.UPerm.Group) ; __prefix = new IndexPrefix(0,_prefix);}
      internal ___lop_key_module_schema_group_(string module_, ushort _prefix) { this.module_ = module_; schema_ = new String('0',0) ; group_ = default (Zaltario.UPerm.Group) ; __prefix = new IndexPrefix(1,_prefix);}
      internal ___lop_key_module_schema_group_(string module_, string schema_, ushort _prefix) { this.module_ = module_; this.schema_ = schema_; group_ = default (Zaltario.UPerm.Group) ; __prefix = new IndexPrefix(2,_prefix);}
      internal ___lop_key_module_schema_group_(string module_, string schema_, Zaltario.UPerm.Group group_, ushort _prefix) { this.module_ = module_; this.schema_ = schema_; this.group_ = group_; __prefix = new IndexPrefix(3,_prefix);}
    }
    internal struct ___lop_cmp_module_schema_group_ : IComparer<___lop_key_module_schema_group_> {
      public int Compare(___lop_key_module_schema_group_ one, ___lop_key_module_schema_group_ other) {
        // Each level first compares the prefixes' Field values by subtraction, and any difference
        // decides the order immediately.
        int _a = one.__prefix.Field(0) - other.__prefix.Field(0);
        if (_a != 0)
          return _a;
        // If Field(0) is not 2, comparison stops at equality without reading module_, schema_ or
        // group_, so the filler values in partial keys never take part.
        if (one.__prefix.Field(0) != 2)
          return 0;
        // Ordinal comparison orders by character code, so "Zeta" sorts before "alpha" because 'Z'
        // (90) is below 'a' (97).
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
        _a = one.__prefix.Field(2) - other.__prefix.Field(2);
        if (_a != 0)
          return _a;
        // The same gate guards group_: it is compared only when Field(2) equals 2.
        if (one.__prefix.Field(2) != 2)
          return 0;
        // Group ordering comes entirely from Group's own CompareTo.
        _a = one.group_.CompareTo(other.group_);
        if (_a != 0)
          return _a;
        // Once group_ ties, only Field(3) of the two prefixes can still separate the keys.
        _a = one.__prefix.Field(3) - other.__prefix.Field(3);
        if (_a != 0)
          return _a;
        return 0;
      }
    }
    /// <summary>
    /// This key has a single field, so its prefix count is either 0 (group_ left at default) or 1.
    /// </summary>
    internal struct ___lop_key_group_ {
      internal IndexPrefix __prefix;
      internal Zaltario.UPerm.Group group_;
      internal ___lop_key_group_(ushort _prefix) { group_ = default (Zaltario.UPerm.Group) ; __prefix = new IndexPrefix(0,_prefix);}
      internal ___lop_key_group_(Zaltario.UPerm.Group group_, ushort _prefix) { this.group_ = group_; __prefix = new IndexPrefix(1,_prefix);}
    }
    internal struct ___lop_cmp_group_ : IComparer<___lop_key_group_> {
      public int Compare(___lop_key_group_ one, ___lop_key_group_ other) {
        // This follows the same pattern as the longer comparer: compare Field(0), read group_ only
        // when Field(0) is 2, then finish on Field(1).
        int _a = one.__prefix.Field(0) - other.__prefix.Field(0);
        if (_a != 0)
          return _a;
        if (one.__prefix.Field(0) != 2)
          return 0;
        _a = one.group_.CompareTo(other.group_);
        if (_a != 0)
          return _a;
        _a = one.__prefix.Field(1) - other.__prefix.Field(1);
        if (_a != 0)
          return _a;
        return 0;
      }
    }
}

}
