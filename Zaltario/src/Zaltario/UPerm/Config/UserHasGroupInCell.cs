/*
 * Wraps the UserHasGroupInCell table of UserGroupCell rows in static calls that reach the table
 * through a Schema or a transaction's _zd object. Direct Insert, Update and Delete pass the write
 * transaction's write_xact to the table. The *Pending calls record changes without it, and
 * ApplyPending passes write_xact to the table for them. Reads use four separate indexes: user_
 * then group_ then cell_; group_ then cell_; user_ alone; and group_ alone. Each lookup overload
 * fixes a leading run of that index's fields. Every index has a nested key struct and a comparer
 * that orders keys one field at a time.
 */
using System;
using System.Collections.Generic;
using ELNEZA.TES;
using Zaltario.UBase;
using Zaltario.UCell;

namespace Zaltario.UPerm.Config
{
public class UserHasGroupInCell {
    /// <summary>
    /// The constructor is internal, so code outside the assembly cannot create instances; every
    /// other member is static.
    /// </summary>
    internal UserHasGroupInCell() {}
    /// <summary>
    /// Registration goes to the table object on the Schema passed in, not to a transaction.
    /// </summary>
    public static void AddInsertHandler(Schema _schema, InsertEventHandler<Zaltario.UPerm.Config.UserGroupCell> handler) { _schema._table_UserHasGroupInCell.AddInsertHandler(handler); }
    public static void AddUpdateHandler(Schema _schema, UpdateEventHandler<Zaltario.UPerm.Config.UserGroupCell> handler) { _schema._table_UserHasGroupInCell.AddUpdateHandler(handler); }
    public static void AddDeleteHandler(Schema _schema, DeleteEventHandler<Zaltario.UPerm.Config.UserGroupCell> handler) { _schema._table_UserHasGroupInCell.AddDeleteHandler(handler); }
    public static void Insert(WriteTransaction xact, Zaltario.UPerm.Config.UserGroupCell row) { xact._zd._table_UserHasGroupInCell.Insert(xact.write_xact, row); }
    /// <summary>
    /// Update and Delete use the cursor's current RowId, so the cursor must have been opened on
    /// this same table by one of the lookups below.
    /// </summary>
    public static void Update(WriteTransaction xact, ICursor<Zaltario.UPerm.Config.UserGroupCell> cursor, Zaltario.UPerm.Config.UserGroupCell row) { xact._zd._table_UserHasGroupInCell.Update(xact.write_xact, cursor.RowId, row); }
    /// <summary>
    /// Delete passes the cursor's current RowId with write_xact.
    /// </summary>
    public static void Delete(WriteTransaction xact, ICursor<Zaltario.UPerm.Config.UserGroupCell> cursor) { xact._zd._table_UserHasGroupInCell.Delete(xact.write_xact, cursor.RowId); }
    /// <summary>
    /// No write transaction is passed here; ApplyPending is the call that supplies xact.write_xact
    /// for pending changes.
    /// </summary>
    public static void InsertPending(WriteTransaction xact, Zaltario.UPerm.Config.UserGroupCell row) { xact._zd._table_UserHasGroupInCell.InsertPending(row); }
    /// <summary>
    /// UpdatePending passes the cursor's RowId and the new row to the table without a transaction.
    /// </summary>
    public static void UpdatePending(WriteTransaction xact, ICursor<Zaltario.UPerm.Config.UserGroupCell> cursor, Zaltario.UPerm.Config.UserGroupCell row) { xact._zd._table_UserHasGroupInCell.UpdatePending(cursor.RowId, row); }
    public static void DeletePending(WriteTransaction xact, ICursor<Zaltario.UPerm.Config.UserGroupCell> cursor) { xact._zd._table_UserHasGroupInCell.DeletePending(cursor.RowId); }
    /// <summary>
    /// This hands the transaction's write_xact to the table for changes recorded by the *Pending
    /// calls.
    /// </summary>
    public static void ApplyPending(WriteTransaction xact) { xact._zd._table_UserHasGroupInCell.ApplyPending(xact.write_xact); }
    /// <summary>
    /// Both keys fix no field (IndexPrefix count 0) and differ only in the trailing 1 and 3 passed
    /// into the key.
    /// </summary>
    public static ICursor<Zaltario.UPerm.Config.UserGroupCell> user_group_cell_(ReadTransaction _xact) {
      return new Cursor<UserGroupCell, ___lop_key_user_group_cell_>(_xact._zd._index_table_UserHasGroupInCell_user_group_cell_, _xact._zd._table_UserHasGroupInCell, new ___lop_key_user_group_cell_(1), new ___lop_key_user_group_cell_(3));
    }
    /// <summary>
    /// Only user_ is fixed, so every group and cell for that user falls within the key pair.
    /// </summary>
    public static ICursor<Zaltario.UPerm.Config.UserGroupCell> user_group_cell_(ReadTransaction _xact, Zaltario.UPerm.User user_) {
      return new Cursor<UserGroupCell, ___lop_key_user_group_cell_>(_xact._zd._index_table_UserHasGroupInCell_user_group_cell_, _xact._zd._table_UserHasGroupInCell, new ___lop_key_user_group_cell_(user_, 1), new ___lop_key_user_group_cell_(user_, 3));
    }
    public static ICursor<Zaltario.UPerm.Config.UserGroupCell> user_group_cell_(ReadTransaction _xact, Zaltario.UPerm.User user_, Zaltario.UPerm.Group group_) {
      return new Cursor<UserGroupCell, ___lop_key_user_group_cell_>(_xact._zd._index_table_UserHasGroupInCell_user_group_cell_, _xact._zd._table_UserHasGroupInCell, new ___lop_key_user_group_cell_(user_, group_, 1), new ___lop_key_user_group_cell_(user_, group_, 3));
    }
    /// <summary>
    /// All three fields are fixed, giving IndexPrefix count 3 on both keys.
    /// </summary>
    public static ICursor<Zaltario.UPerm.Config.UserGroupCell> user_group_cell_(ReadTransaction _xact, Zaltario.UPerm.User user_, Zaltario.UPerm.Group group_, Zaltario.UCell.Cell cell_) {
      return new Cursor<UserGroupCell, ___lop_key_user_group_cell_>(_xact._zd._index_table_UserHasGroupInCell_user_group_cell_, _xact._zd._table_UserHasGroupInCell, new ___lop_key_user_group_cell_(user_, group_, cell_, 1), new ___lop_key_user_group_cell_(user_, group_, cell_, 3));
    }
    /// <summary>
    /// This uses the group_ then cell_ index, which allows lookups by group or by group and cell
    /// without a user.
    /// </summary>
    public static ICursor<Zaltario.UPerm.Config.UserGroupCell> group_cell_(ReadTransaction _xact) {
      return new Cursor<UserGroupCell, ___lop_key_group_cell_>(_xact._zd._index_table_UserHasGroupInCell_group_cell_, _xact._zd._table_UserHasGroupInCell, new ___lop_key_group_cell_(1), new ___lop_key_group_cell_(3));
    }
    public static ICursor<Zaltario.UPerm.Config.UserGroupCell> group_cell_(ReadTransaction _xact, Zaltario.UPerm.Group group_) {
      return new Cursor<UserGroupCell, ___lop_key_group_cell_>(_xact._zd._index_table_UserHasGroupInCell_group_cell_, _xact._zd._table_UserHasGroupInCell, new ___lop_key_group_cell_(group_, 1), new ___lop_key_group_cell_(group_, 3));
    }
    /// <summary>
    /// Both of this index's fields are fixed, giving IndexPrefix count 2.
    /// </summary>
    public static ICursor<Zaltario.UPerm.Config.UserGroupCell> group_cell_(ReadTransaction _xact, Zaltario.UPerm.Group group_, Zaltario.UCell.Cell cell_) {
      return new Cursor<UserGroupCell, ___lop_key_group_cell_>(_xact._zd._index_table_UserHasGroupInCell_group_cell_, _xact._zd._table_UserHasGroupInCell, new ___lop_key_group_cell_(group_, cell_, 1), new ___lop_key_group_cell_(group_, cell_, 3));
    }
    /// <summary>
    /// This index holds only user_. It covers the same rows as user_group_cell_(xact, user_) but
    /// uses a different key type and comparer.
    /// </summary>
    public static ICursor<Zaltario.UPerm.Config.UserGroupCell> user_(ReadTransaction _xact) {
      return new Cursor<UserGroupCell, ___lop_key_user_>(_xact._zd._index_table_UserHasGroupInCell_user_, _xact._zd._table_UserHasGroupInCell, new ___lop_key_user_(1), new ___lop_key_user_(3));
    }
    public static ICursor<Zaltario.UPerm.Config.UserGroupCell> user_(ReadTransaction _xact, Zaltario.UPerm.User user_) {
      return new Cursor<UserGroupCell, ___lop_key_user_>(_xact._zd._index_table_UserHasGroupInCell_user_, _xact._zd._table_UserHasGroupInCell, new ___lop_key_user_(user_, 1), new ___lop_key_user_(user_, 3));
    }
    /// <summary>
    /// This uses the single-field group_ index, separate from group_cell_, even though both can
    /// filter by group alone.
    /// </summary>
    public static ICursor<Zaltario.UPerm.Config.UserGroupCell> group_(ReadTransaction _xact) {
      return new Cursor<UserGroupCell, ___lop_key_group_>(_xact._zd._index_table_UserHasGroupInCell_group_, _xact._zd._table_UserHasGroupInCell, new ___lop_key_group_(1), new ___lop_key_group_(3));
    }
    /// <summary>
    /// Only group_ is fixed, and it is read from the group_-only index.
    /// </summary>
    public static ICursor<Zaltario.UPerm.Config.UserGroupCell> group_(ReadTransaction _xact, Zaltario.UPerm.Group group_) {
      return new Cursor<UserGroupCell, ___lop_key_group_>(_xact._zd._index_table_UserHasGroupInCell_group_, _xact._zd._table_UserHasGroupInCell, new ___lop_key_group_(group_, 1), new ___lop_key_group_(group_, 3));
    }
    /// <summary>
    /// Unfixed fields are set to their type's default value, and __prefix records how many leading
    /// fields (0 to 3) the constructor set, together with the caller's trailing value.
    /// </summary>
    internal struct ___lop_key_user_group_cell_ {
      internal IndexPrefix __prefix;
      internal Zaltario.UPerm.User user_;
      internal Zaltario.UPerm.Group group_;
      internal Zaltario.UCell.Cell cell_;
      internal ___lop_key_user_group_cell_(ushort _prefix) { user_ = default (Zaltario.UPerm.User) ; group_ = default (Zaltario.UPerm.Group) ; cell_ = default (Zaltario.UCell.Cell) ; __prefix = new IndexPrefix(0,_prefix);}
      internal ___lop_key_user_group_cell_(Zaltario.UPerm.User user_, ushort _prefix) { this.user_ = user_; group_ = default (Zaltario.UPerm.Group) ; cell_ = default (Zaltario.UCell.Cell) ; __prefix = new IndexPrefix(1,_prefix);}
      internal ___lop_key_user_group_cell_(Zaltario.UPerm.User user_, Zaltario.UPerm.Group group_, ushort _prefix) { this.user_ = user_; this.group_ = group_; cell_ = default (Zaltario.UCell.Cell) ; __prefix = new IndexPrefix(2,_prefix);}
      internal ___lop_key_user_group_cell_(Zaltario.UPerm.User user_, Zaltario.UPerm.Group group_, Zaltario.UCell.Cell cell_, ushort _prefix) { this.user_ = user_; this.group_ = group_; this.cell_ = cell_; __prefix = new IndexPrefix(3,_prefix);}
    }
    internal struct ___lop_cmp_user_group_cell_ : IComparer<___lop_key_user_group_cell_> {
      public int Compare(___lop_key_user_group_cell_ one, ___lop_key_user_group_cell_ other) {
        // Each level subtracts the prefixes' Field values first, and any difference decides the
        // order before the key's data is touched.
        int _a = one.__prefix.Field(0) - other.__prefix.Field(0);
        if (_a != 0)
          return _a;
        // When Field(0) is not 2 the result is 0 and user_ is never compared, so default values in
        // partial keys have no effect on order.
        if (one.__prefix.Field(0) != 2)
          return 0;
        // User ordering is defined entirely by User's CompareTo.
        _a = one.user_.CompareTo(other.user_);
        if (_a != 0)
          return _a;
        _a = one.__prefix.Field(1) - other.__prefix.Field(1);
        if (_a != 0)
          return _a;
        // group_ is compared only when Field(1) equals 2; otherwise the keys count as equal at
        // this point.
        if (one.__prefix.Field(1) != 2)
          return 0;
        _a = one.group_.CompareTo(other.group_);
        if (_a != 0)
          return _a;
        _a = one.__prefix.Field(2) - other.__prefix.Field(2);
        if (_a != 0)
          return _a;
        // cell_ follows the same gate on Field(2), and its order comes from Cell's CompareTo.
        if (one.__prefix.Field(2) != 2)
          return 0;
        _a = one.cell_.CompareTo(other.cell_);
        if (_a != 0)
          return _a;
        // After cell_ ties, only Field(3) can still separate the keys; there is no field beyond
        // it.
        _a = one.__prefix.Field(3) - other.__prefix.Field(3);
        if (_a != 0)
          return _a;
        return 0;
      }
    }
    /// <summary>
    /// Two fields give IndexPrefix counts 0, 1 or 2, and unfixed fields are set to their type's
    /// default value.
    /// </summary>
    internal struct ___lop_key_group_cell_ {
      internal IndexPrefix __prefix;
      internal Zaltario.UPerm.Group group_;
      internal Zaltario.UCell.Cell cell_;
      internal ___lop_key_group_cell_(ushort _prefix) { group_ = default (Zaltario.UPerm.Group) ; cell_ = default (Zaltario.UCell.Cell) ; __prefix = new IndexPrefix(0,_prefix);}
      internal ___lop_key_group_cell_(Zaltario.UPerm.Group group_, ushort _prefix) { this.group_ = group_; cell_ = default (Zaltario.UCell.Cell) ; __prefix = new IndexPrefix(1,_prefix);}
      internal ___lop_key_group_cell_(Zaltario.UPerm.Group group_, Zaltario.UCell.Cell cell_, ushort _prefix) { this.group_ = group_; this.cell_ = cell_; __prefix = new IndexPrefix(2,_prefix);}
    }
    internal struct ___lop_cmp_group_cell_ : IComparer<___lop_key_group_cell_> {
      public int Compare(___lop_key_group_cell_ one, ___lop_key_group_cell_ other) {
        // This uses the same layered check as the three-field comparer: group_ is gated by
        // Field(0), cell_ by Field(1), and Field(2) is the final tiebreak.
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
        if (one.__prefix.Field(1) != 2)
          return 0;
        // Cell order comes from Cell's own CompareTo.
        _a = one.cell_.CompareTo(other.cell_);
        if (_a != 0)
          return _a;
        _a = one.__prefix.Field(2) - other.__prefix.Field(2);
        if (_a != 0)
          return _a;
        return 0;
      }
    }
    /// <summary>
    /// The single-field user key has an IndexPrefix count of 0 when user_ is left at default, or 1
    /// when it is set.
    /// </summary>
    internal struct ___lop_key_user_ {
      internal IndexPrefix __prefix;
      internal Zaltario.UPerm.User user_;
      internal ___lop_key_user_(ushort _prefix) { user_ = default (Zaltario.UPerm.User) ; __prefix = new IndexPrefix(0,_prefix);}
      internal ___lop_key_user_(Zaltario.UPerm.User user_, ushort _prefix) { this.user_ = user_; __prefix = new IndexPrefix(1,_prefix);}
    }
    internal struct ___lop_cmp_user_ : IComparer<___lop_key_user_> {
      public int Compare(___lop_key_user_ one, ___lop_key_user_ other) {
        // Field(0) decides first. user_ is compared only when Field(0) is 2, and Field(1) breaks
        // any remaining tie.
        int _a = one.__prefix.Field(0) - other.__prefix.Field(0);
        if (_a != 0)
          return _a;
        if (one.__prefix.Field(0) != 2)
          return 0;
        _a = one.user_.CompareTo(other.user_);
        if (_a != 0)
          return _a;
        _a = one.__prefix.Field(1) - other.__prefix.Field(1);
        if (_a != 0)
          return _a;
        return 0;
      }
    }
    /// <summary>
    /// This group key is separate from the one nested in SchemaHasPermission, even though their
    /// layouts match.
    /// </summary>
    internal struct ___lop_key_group_ {
      internal IndexPrefix __prefix;
      internal Zaltario.UPerm.Group group_;
      internal ___lop_key_group_(ushort _prefix) { group_ = default (Zaltario.UPerm.Group) ; __prefix = new IndexPrefix(0,_prefix);}
      internal ___lop_key_group_(Zaltario.UPerm.Group group_, ushort _prefix) { this.group_ = group_; __prefix = new IndexPrefix(1,_prefix);}
    }
    internal struct ___lop_cmp_group_ : IComparer<___lop_key_group_> {
      public int Compare(___lop_key_group_ one, ___lop_key_group_ other) {
        // Field(0) decides first. group_ is compared only when Field(0) is 2, and Field(1) breaks
        // any remaining tie.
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
