/*
 * Gives typed access to three tables kept in a Schema: role descriptions, container/contained
 * relations, and owner/role/shape rows, on top of ELNEZA.TES transactions, tables and cursors. A
 * ReadTransaction or WriteTransaction carries the Schema, and each table class's static methods
 * reach the matching table or index through that Schema. Row changes go to the table with the
 * write handle. Pending changes are queued on the table with no handle until ApplyPending writes
 * them under one. Reads build a cursor over one index, bounded by two keys of the same shape that
 * differ only in the prefix value, 1 or 3. Change handlers are added per Schema table, not per
 * transaction.
 */
using System;
using System.Collections.Generic;

namespace Zaltario.USpatial
{
namespace Ownership
{
  /// <summary>
  /// Pairs an ELNEZA.TES read handle with the Schema whose tables and indexes the static table
  /// methods look up; disposing it releases the wrapped handle.
  /// </summary>
  public class ReadTransaction : IDisposable
  {
    /// <summary>
    /// Every table and cursor call below gets its table and index objects from this field, so a
    /// transaction only works with the Schema it was built with.
    /// </summary>
    internal Schema _zd;
    internal ELNEZA.TES.ReadTransaction read_xact;
    /// <summary>
    /// Internal, so outside code cannot build one directly and must get it from code that can reach
    /// this constructor.
    /// </summary>
    internal ReadTransaction(ELNEZA.TES.ReadTransaction read_xact, Schema _zd)
    {
      this.read_xact = read_xact;
      this._zd = _zd;
    }
    /// <summary>
    /// Virtual so WriteTransaction can release its own handle instead, since its read_xact is null.
    /// </summary>
    public virtual void Dispose()
    {
      this.read_xact.Dispose();
    }
  } // ReadTransaction

  /// <summary>
  /// A ReadTransaction whose work goes through a separate write handle; it can be passed to the
  /// cursor methods because they read only the Schema from the transaction.
  /// </summary>
  public class WriteTransaction : ReadTransaction
  {
    internal ELNEZA.TES.WriteTransaction write_xact;
    /// <summary>
    /// Passes null as the read handle, so only write_xact is live; the Dispose override below never
    /// calls the base Dispose, which would dereference that null read_xact.
    /// </summary>
    internal WriteTransaction(ELNEZA.TES.WriteTransaction write_xact, Schema _zd) : base(null, _zd)
    {
      this.write_xact = write_xact;
    }
    /// <summary>
    /// Disposes only the write handle; read_xact is never touched for this type.
    /// </summary>
    public override void Dispose()
    {
      this.write_xact.Dispose();
    }
    /// <summary>
    /// Forwards to the wrapped write handle; changes made through Insert, Update, Delete or
    /// ApplyPending with this transaction go through the same handle.
    /// </summary>
    public void Commit()
    {
      this.write_xact.Commit();
    }
    /// <summary>
    /// Forwards to the wrapped write handle, the same one the row-change methods used.
    /// </summary>
    public void Rollback()
    {
      this.write_xact.Rollback();
    }
  } // WriteTransaction

  /// <summary>
  /// Static gateway to the Schema's role description table; the private constructor means the class
  /// is used only through its static members and RowType.
  /// </summary>
  public class RoleDescription
  {
    internal RoleDescription() { }

    /// <summary>
    /// Handlers are stored on the Schema's table object, so they apply to changes made through any
    /// transaction on that Schema.
    /// </summary>
    public static void AddInsertHandler(Schema _schema, Zaltario.UBase.InsertEventHandler<RowType> handler)
    {
      _schema._table_RoleDescription.AddInsertHandler(handler);
    }
    public static void AddUpdateHandler(Schema _schema, Zaltario.UBase.UpdateEventHandler<RowType> handler)
    {
      _schema._table_RoleDescription.AddUpdateHandler(handler);
    }
    public static void AddDeleteHandler(Schema _schema, Zaltario.UBase.DeleteEventHandler<RowType> handler)
    {
      _schema._table_RoleDescription.AddDeleteHandler(handler);
    }

    /// <summary>
    /// Writes the row at once under the transaction's write handle.
    /// </summary>
    public static void Insert(WriteTransaction xact, RowType row)
    {
      xact._zd._table_RoleDescription.Insert(xact.write_xact, row);
    }
    /// <summary>
    /// The cursor supplies only its RowId, so the row at the cursor's current position is replaced
    /// by the given row.
    /// </summary>
    public static void Update(WriteTransaction xact, Zaltario.UBase.ICursor<RowType> cursor, RowType row)
    {
      xact._zd._table_RoleDescription.Update(xact.write_xact, cursor.RowId, row);
    }
    /// <summary>
    /// Like Update, the cursor only identifies the target row by its RowId.
    /// </summary>
    public static void Delete(WriteTransaction xact, Zaltario.UBase.ICursor<RowType> cursor)
    {
      xact._zd._table_RoleDescription.Delete(xact.write_xact, cursor.RowId);
    }
    /// <summary>
    /// Queues the change on the table without the write handle; nothing is written until
    /// ApplyPending runs with a WriteTransaction.
    /// </summary>
    public static void InsertPending(WriteTransaction xact, RowType row)
    {
      xact._zd._table_RoleDescription.InsertPending(row);
    }
    /// <summary>
    /// Captures the cursor's RowId now, so the queued update targets the row under the cursor at
    /// the time of this call.
    /// </summary>
    public static void UpdatePending(WriteTransaction xact, Zaltario.UBase.ICursor<RowType> cursor, RowType row)
    {
      xact._zd._table_RoleDescription.UpdatePending(cursor.RowId, row);
    }
    public static void DeletePending(WriteTransaction xact, Zaltario.UBase.ICursor<RowType> cursor)
    {
      xact._zd._table_RoleDescription.DeletePending(cursor.RowId);
    }
    /// <summary>
    /// Writes every change queued by the Pending methods for this table, using this transaction's
    /// write handle.
    /// </summary>
    public static void ApplyPending(WriteTransaction xact)
    {
      xact._zd._table_RoleDescription.ApplyPending(xact.write_xact);
    }

    /// <summary>
    /// One table row: a role symbol and its text description.
    /// </summary>
    public struct RowType {
      public Zaltario.UBase.Symbol role_;
      public string description_;
      public RowType(Zaltario.UBase.Symbol role_, string description_)
      {
        this.role_ = role_;
        this.description_ = description_;
      }
    } // RowType
    /// <summary>
    /// Index key for the role index: an IndexPrefix plus the role symbol, which is left at default
    /// when the key is built without one.
    /// </summary>
    internal struct ___lop_key_role_
    {
      internal ELNEZA.TES.IndexPrefix __prefix;
      internal Zaltario.UBase.Symbol role_;
      /// <summary>
      /// Builds a key with no role set; IndexPrefix receives 0 as its first argument and the
      /// caller's prefix value as its second.
      /// </summary>
      internal ___lop_key_role_(UInt16 _prefix)
      {
        this.role_ = default(Zaltario.UBase.Symbol);
        this.__prefix = new ELNEZA.TES.IndexPrefix(0, _prefix);
      }
      /// <summary>
      /// Builds a key with the role set; IndexPrefix receives 1 as its first argument.
      /// </summary>
      internal ___lop_key_role_(Zaltario.UBase.Symbol role_, UInt16 _prefix)
      {
        this.role_ = role_;
        this.__prefix = new ELNEZA.TES.IndexPrefix(1, _prefix);
      }
    } // ___lop_key_role_

    /// <summary>
    /// Orders role keys: first by prefix Field(0), then by role, then by Field(1).
    /// </summary>
    internal struct ___lop_cmp_role_ : IComparer<___lop_key_role_>
    {
      public int Compare(___lop_key_role_ one, ___lop_key_role_ other)
      {
        // Keys whose Field(0) differ are ordered by that difference alone, before any symbol is
        // read.
        int result = one.__prefix.Field(0) - other.__prefix.Field(0);
        if (result != 0)
        {
          return result;
        }
        // Only when Field(0) is 2 is role_ compared; for any other shared value the keys compare
        // as equal, so a default placeholder role is not read.
        if (one.__prefix.Field(0) != 2)
        {
          return 0;
        }
        result = one.role_.CompareTo(other.role_);
        if (result != 0)
        {
          return result;
        }
        // Ties on role fall to Field(1); for example, if both Field(0) values are 2 and the roles
        // are equal, Field(1) values of 1 and 3 give -2, so the first key sorts first.
        result = one.__prefix.Field(1) - other.__prefix.Field(1);
        if (result != 0)
        {
          return result;
        }
        return 0;
      }
    } // ___lop_cmp_role_

    /// <summary>
    /// Cursor over the whole role index: both bound keys carry no role and differ only in the
    /// prefix value, 1 and 3.
    /// </summary>
    public static Zaltario.UBase.ICursor<RoleDescription.RowType> role_(ReadTransaction _xact)
    {
      return new ELNEZA.TES.Cursor<RoleDescription.RowType, RoleDescription.___lop_key_role_>(_xact._zd._index_table_RoleDescription_role_, _xact._zd._table_RoleDescription, new RoleDescription.___lop_key_role_(1), new RoleDescription.___lop_key_role_(3));
    }
    /// <summary>
    /// Cursor limited to one role: both bound keys hold the same role and differ only in the prefix
    /// value, 1 and 3.
    /// </summary>
    public static Zaltario.UBase.ICursor<RoleDescription.RowType> role_(ReadTransaction _xact, Zaltario.UBase.Symbol role_)
    {
      return new ELNEZA.TES.Cursor<RoleDescription.RowType, RoleDescription.___lop_key_role_>(_xact._zd._index_table_RoleDescription_role_, _xact._zd._table_RoleDescription, new RoleDescription.___lop_key_role_(role_, 1), new RoleDescription.___lop_key_role_(role_, 3));
    }
  } // RoleDescription

  /// <summary>
  /// Static gateway to the Schema's relations table, whose rows link a container symbol to a
  /// contained symbol and are readable through three indexes.
  /// </summary>
  public class Relations
  {
    internal Relations() { }

    public static void AddInsertHandler(Schema _schema, Zaltario.UBase.InsertEventHandler<RowType> handler)
    {
      _schema._table_Relations.AddInsertHandler(handler);
    }
    public static void AddUpdateHandler(Schema _schema, Zaltario.UBase.UpdateEventHandler<RowType> handler)
    {
      _schema._table_Relations.AddUpdateHandler(handler);
    }
    public static void AddDeleteHandler(Schema _schema, Zaltario.UBase.DeleteEventHandler<RowType> handler)
    {
      _schema._table_Relations.AddDeleteHandler(handler);
    }

    public static void Insert(WriteTransaction xact, RowType row)
    {
      xact._zd._table_Relations.Insert(xact.write_xact, row);
    }
    public static void Update(WriteTransaction xact, Zaltario.UBase.ICursor<RowType> cursor, RowType row)
    {
      xact._zd._table_Relations.Update(xact.write_xact, cursor.RowId, row);
    }
    public static void Delete(WriteTransaction xact, Zaltario.UBase.ICursor<RowType> cursor)
    {
      xact._zd._table_Relations.Delete(xact.write_xact, cursor.RowId);
    }
    public static void InsertPending(WriteTransaction xact, RowType row)
    {
      xact._zd._table_Relations.InsertPending(row);
    }
    public static void UpdatePending(WriteTransaction xact, Zaltario.UBase.ICursor<RowType> cursor, RowType row)
    {
      xact._zd._table_Relations.UpdatePending(cursor.RowId, row);
    }
    public static void DeletePending(WriteTransaction xact, Zaltario.UBase.ICursor<RowType> cursor)
    {
      xact._zd._table_Relations.DeletePending(cursor.RowId);
    }
    public static void ApplyPending(WriteTransaction xact)
    {
      xact._zd._table_Relations.ApplyPending(xact.write_xact);
    }

    /// <summary>
    /// One relation row: the container symbol and the contained symbol.
    /// </summary>
    public struct RowType {
      public Zaltario.UBase.Symbol container_;
      public Zaltario.UBase.Symbol contained_;
      public RowType(Zaltario.UBase.Symbol container_, Zaltario.UBase.Symbol contained_)
      {
        this.container_ = container_;
        this.contained_ = contained_;
      }
    } // RowType
    /// <summary>
    /// Key for the two-field pair index; the constructors set zero, one or both symbols and pass 0,
    /// 1 or 2 to IndexPrefix, leaving unset symbols at default.
    /// </summary>
    internal struct ___lop_key_pair_
    {
      internal ELNEZA.TES.IndexPrefix __prefix;
      internal Zaltario.UBase.Symbol container_, contained_;
      internal ___lop_key_pair_(UInt16 _prefix)
      {
        this.container_ = default(Zaltario.UBase.Symbol);
        this.contained_ = default(Zaltario.UBase.Symbol);
        this.__prefix = new ELNEZA.TES.IndexPrefix(0, _prefix);
      }
      internal ___lop_key_pair_(Zaltario.UBase.Symbol container_, UInt16 _prefix)
      {
        this.container_ = container_;
        this.contained_ = default(Zaltario.UBase.Symbol);
        this.__prefix = new ELNEZA.TES.IndexPrefix(1, _prefix);
      }
      internal ___lop_key_pair_(Zaltario.UBase.Symbol container_, Zaltario.UBase.Symbol contained_, UInt16 _prefix)
      {
        this.container_ = container_;
        this.contained_ = contained_;
        this.__prefix = new ELNEZA.TES.IndexPrefix(2, _prefix);
      }
    } // ___lop_key_pair_

    /// <summary>
    /// Compares pair keys level by level, checking a prefix field before each symbol and stopping
    /// early when that field is not 2.
    /// </summary>
    internal struct ___lop_cmp_pair_ : IComparer<___lop_key_pair_>
    {
      public int Compare(___lop_key_pair_ one, ___lop_key_pair_ other)
      {
        int result = one.__prefix.Field(0) - other.__prefix.Field(0);
        if (result != 0)
        {
          return result;
        }
        // When Field(0) is not 2, neither symbol is compared and keys with the same Field(0) are
        // equal.
        if (one.__prefix.Field(0) != 2)
        {
          return 0;
        }
        result = one.container_.CompareTo(other.container_);
        if (result != 0)
        {
          return result;
        }
        // Containers match, so the next prefix field decides before contained_ is read.
        result = one.__prefix.Field(1) - other.__prefix.Field(1);
        if (result != 0)
        {
          return result;
        }
        // contained_ is compared only when Field(1) is 2, so a default contained placeholder is
        // not read otherwise.
        if (one.__prefix.Field(1) != 2)
        {
          return 0;
        }
        result = one.contained_.CompareTo(other.contained_);
        if (result != 0)
        {
          return result;
        }
        // Last tie-break on Field(2); when it also matches, the keys are equal.
        result = one.__prefix.Field(2) - other.__prefix.Field(2);
        if (result != 0)
        {
          return result;
        }
        return 0;
      }
    } // ___lop_cmp_pair_

    /// <summary>
    /// Cursor over every entry of the pair index, bounded by two empty keys with prefix values 1
    /// and 3.
    /// </summary>
    public static Zaltario.UBase.ICursor<Relations.RowType> pair_(ReadTransaction _xact)
    {
      return new ELNEZA.TES.Cursor<Relations.RowType, Relations.___lop_key_pair_>(_xact._zd._index_table_Relations_pair_, _xact._zd._table_Relations, new Relations.___lop_key_pair_(1), new Relations.___lop_key_pair_(3));
    }
    /// <summary>
    /// Cursor over entries with one container and any contained symbol; both bounds set only
    /// container_.
    /// </summary>
    public static Zaltario.UBase.ICursor<Relations.RowType> pair_(ReadTransaction _xact, Zaltario.UBase.Symbol container_)
    {
      return new ELNEZA.TES.Cursor<Relations.RowType, Relations.___lop_key_pair_>(_xact._zd._index_table_Relations_pair_, _xact._zd._table_Relations, new Relations.___lop_key_pair_(container_, 1), new Relations.___lop_key_pair_(container_, 3));
    }
    /// <summary>
    /// Cursor over one exact container/contained pair; both bounds set both symbols.
    /// </summary>
    public static Zaltario.UBase.ICursor<Relations.RowType> pair_(ReadTransaction _xact, Zaltario.UBase.Symbol container_, Zaltario.UBase.Symbol contained_)
    {
      return new ELNEZA.TES.Cursor<Relations.RowType, Relations.___lop_key_pair_>(_xact._zd._index_table_Relations_pair_, _xact._zd._table_Relations, new Relations.___lop_key_pair_(container_, contained_, 1), new Relations.___lop_key_pair_(container_, contained_, 3));
    }
    /// <summary>
    /// Key for the index on container_ alone, built the same way as the role key: IndexPrefix gets
    /// 0 without a symbol and 1 with one.
    /// </summary>
    internal struct ___lop_key_container_
    {
      internal ELNEZA.TES.IndexPrefix __prefix;
      internal Zaltario.UBase.Symbol container_;
      internal ___lop_key_container_(UInt16 _prefix)
      {
        this.container_ = default(Zaltario.UBase.Symbol);
        this.__prefix = new ELNEZA.TES.IndexPrefix(0, _prefix);
      }
      internal ___lop_key_container_(Zaltario.UBase.Symbol container_, UInt16 _prefix)
      {
        this.container_ = container_;
        this.__prefix = new ELNEZA.TES.IndexPrefix(1, _prefix);
      }
    } // ___lop_key_container_

    /// <summary>
    /// Same order as the role comparer, applied to container_: Field(0), then container_ only when
    /// Field(0) is 2, then Field(1).
    /// </summary>
    internal struct ___lop_cmp_container_ : IComparer<___lop_key_container_>
    {
      public int Compare(___lop_key_container_ one, ___lop_key_container_ other)
      {
        int result = one.__prefix.Field(0) - other.__prefix.Field(0);
        if (result != 0)
        {
          return result;
        }
        if (one.__prefix.Field(0) != 2)
        {
          return 0;
        }
        result = one.container_.CompareTo(other.container_);
        if (result != 0)
        {
          return result;
        }
        result = one.__prefix.Field(1) - other.__prefix.Field(1);
        if (result != 0)
        {
          return result;
        }
        return 0;
      }
    } // ___lop_cmp_container_

    /// <summary>
    /// Cursor over all of the container index, using the separate container index object rather
    /// than the pair index.
    /// </summary>
    public static Zaltario.UBase.ICursor<Relations.RowType> container_(ReadTransaction _xact)
    {
      return new ELNEZA.TES.Cursor<Relations.RowType, Relations.___lop_key_container_>(_xact._zd._index_table_Relations_container_, _xact._zd._table_Relations, new Relations.___lop_key_container_(1), new Relations.___lop_key_container_(3));
    }
    /// <summary>
    /// Cursor limited to one container, read through the container-only index.
    /// </summary>
    public static Zaltario.UBase.ICursor<Relations.RowType> container_(ReadTransaction _xact, Zaltario.UBase.Symbol container_)
    {
      return new ELNEZA.TES.Cursor<Relations.RowType, Relations.___lop_key_container_>(_xact._zd._index_table_Relations_container_, _xact._zd._table_Relations, new Relations.___lop_key_container_(container_, 1), new Relations.___lop_key_container_(container_, 3));
    }
    /// <summary>
    /// Key for the index on contained_ alone, so rows can be found by contained symbol without
    /// knowing the container.
    /// </summary>
    internal struct ___lop_key_contained_
    {
      internal ELNEZA.TES.IndexPrefix __prefix;
      internal Zaltario.UBase.Symbol contained_;
      internal ___lop_key_contained_(UInt16 _prefix)
      {
        this.contained_ = default(Zaltario.UBase.Symbol);
        this.__prefix = new ELNEZA.TES.IndexPrefix(0, _prefix);
      }
      internal ___lop_key_contained_(Zaltario.UBase.Symbol contained_, UInt16 _prefix)
      {
        this.contained_ = contained_;
        this.__prefix = new ELNEZA.TES.IndexPrefix(1, _prefix);
      }
    } // ___lop_key_contained_

    /// <summary>
    /// Same order as the other single-symbol comparers, applied to contained_.
    /// </summary>
    internal struct ___lop_cmp_contained_ : IComparer<___lop_key_contained_>
    {
      public int Compare(___lop_key_contained_ one, ___lop_key_contained_ other)
      {
        int result = one.__prefix.Field(0) - other.__prefix.Field(0);
        if (result != 0)
        {
          return result;
        }
        if (one.__prefix.Field(0) != 2)
        {
          return 0;
        }
        result = one.contained_.CompareTo(other.contained_);
        if (result != 0)
        {
          return result;
        }
        result = one.__prefix.Field(1) - other.__prefix.Field(1);
        if (result != 0)
        {
          return result;
        }
        return 0;
      }
    } // ___lop_cmp_contained_

    /// <summary>
    /// Cursor over the whole contained index, bounded by two empty keys with prefix values 1 and 3.
    /// </summary>
    public static Zaltario.UBase.ICursor<Relations.RowType> contained_(ReadTransaction _xact)
    {
      return new ELNEZA.TES.Cursor<Relations.RowType, Relations.___lop_key_contained_>(_xact._zd._index_table_Relations_contained_, _xact._zd._table_Relations, new Relations.___lop_key_contained_(1), new Relations.___lop_key_contained_(3));
    }
    /// <summary>
    /// Cursor limited to one contained symbol; both bounds carry it and differ only in the prefix
    /// value.
    /// </summary>
    public static Zaltario.UBase.ICursor<Relations.RowType> contained_(ReadTransaction _xact, Zaltario.UBase.Symbol contained_)
    {
      return new ELNEZA.TES.Cursor<Relations.RowType, Relations.___lop_key_contained_>(_xact._zd._index_table_Relations_contained_, _xact._zd._table_Relations, new Relations.___lop_key_contained_(contained_, 1), new Relations.___lop_key_contained_(contained_, 3));
    }
  } // Relations

  /// <summary>
  /// Static gateway to the Schema's owner/role/shape table, readable by role alone or by owner then
  /// role.
  /// </summary>
  public class TypeOwnsShape
  {
    internal TypeOwnsShape() { }

    public static void AddInsertHandler(Schema _schema, Zaltario.UBase.InsertEventHandler<RowType> handler)
    {
      _schema._table_TypeOwnsShape.AddInsertHandler(handler);
    }
    public static void AddUpdateHandler(Schema _schema, Zaltario.UBase.UpdateEventHandler<RowType> handler)
    {
      _schema._table_TypeOwnsShape.AddUpdateHandler(handler);
    }
    public static void AddDeleteHandler(Schema _schema, Zaltario.UBase.DeleteEventHandler<RowType> handler)
    {
      _schema._table_TypeOwnsShape.AddDeleteHandler(handler);
    }

    /// <summary>
    /// Writes the row at once under the write handle; the Pending methods below queue instead.
    /// </summary>
    public static void Insert(WriteTransaction xact, RowType row)
    {
      xact._zd._table_TypeOwnsShape.Insert(xact.write_xact, row);
    }
    public static void Update(WriteTransaction xact, Zaltario.UBase.ICursor<RowType> cursor, RowType row)
    {
      xact._zd._table_TypeOwnsShape.Update(xact.write_xact, cursor.RowId, row);
    }
    public static void Delete(WriteTransaction xact, Zaltario.UBase.ICursor<RowType> cursor)
    {
      xact._zd._table_TypeOwnsShape.Delete(xact.write_xact, cursor.RowId);
    }
    /// <summary>
    /// Queued only; it is written to the table when ApplyPending is called with a WriteTransaction.
    /// </summary>
    public static void InsertPending(WriteTransaction xact, RowType row)
    {
      xact._zd._table_TypeOwnsShape.InsertPending(row);
    }
    public static void UpdatePending(WriteTransaction xact, Zaltario.UBase.ICursor<RowType> cursor, RowType row)
    {
      xact._zd._table_TypeOwnsShape.UpdatePending(cursor.RowId, row);
    }
    public static void DeletePending(WriteTransaction xact, Zaltario.UBase.ICursor<RowType> cursor)
    {
      xact._zd._table_TypeOwnsShape.DeletePending(cursor.RowId);
    }
    /// <summary>
    /// Writes every queued change for this table under the given transaction's write handle.
    /// </summary>
    public static void ApplyPending(WriteTransaction xact)
    {
      xact._zd._table_TypeOwnsShape.ApplyPending(xact.write_xact);
    }

    /// <summary>
    /// One row: an owner symbol, a role symbol and the Shape bound to them.
    /// </summary>
    public struct RowType {
      public Zaltario.UBase.Symbol owner_;
      public Zaltario.UBase.Symbol role_;
      /// <summary>
      /// shape_ appears in neither index key below, so cursors cannot seek by it and its value is
      /// only read from the rows they return.
      /// </summary>
      public Shape shape_;
      public RowType(Zaltario.UBase.Symbol owner_, Zaltario.UBase.Symbol role_, Shape shape_)
      {
        this.owner_ = owner_;
        this.role_ = role_;
        this.shape_ = shape_;
      }
    } // RowType
    /// <summary>
    /// Key for the role index on this table; a type separate from RoleDescription's key of the same
    /// name.
    /// </summary>
    internal struct ___lop_key_role_
    {
      internal ELNEZA.TES.IndexPrefix __prefix;
      internal Zaltario.UBase.Symbol role_;
      internal ___lop_key_role_(UInt16 _prefix)
      {
        this.role_ = default(Zaltario.UBase.Symbol);
        this.__prefix = new ELNEZA.TES.IndexPrefix(0, _prefix);
      }
      internal ___lop_key_role_(Zaltario.UBase.Symbol role_, UInt16 _prefix)
      {
        this.role_ = role_;
        this.__prefix = new ELNEZA.TES.IndexPrefix(1, _prefix);
      }
    } // ___lop_key_role_

    /// <summary>
    /// Compares by Field(0), then role_ only when Field(0) is 2, then Field(1).
    /// </summary>
    internal struct ___lop_cmp_role_ : IComparer<___lop_key_role_>
    {
      public int Compare(___lop_key_role_ one, ___lop_key_role_ other)
      {
        int result = one.__prefix.Field(0) - other.__prefix.Field(0);
        if (result != 0)
        {
          return result;
        }
        if (one.__prefix.Field(0) != 2)
        {
          return 0;
        }
        result = one.role_.CompareTo(other.role_);
        if (result != 0)
        {
          return result;
        }
        result = one.__prefix.Field(1) - other.__prefix.Field(1);
        if (result != 0)
        {
          return result;
        }
        return 0;
      }
    } // ___lop_cmp_role_

    /// <summary>
    /// Cursor over the whole role index of this table.
    /// </summary>
    public static Zaltario.UBase.ICursor<TypeOwnsShape.RowType> role_(ReadTransaction _xact)
    {
      return new ELNEZA.TES.Cursor<TypeOwnsShape.RowType, TypeOwnsShape.___lop_key_role_>(_xact._zd._index_table_TypeOwnsShape_role_, _xact._zd._table_TypeOwnsShape, new TypeOwnsShape.___lop_key_role_(1), new TypeOwnsShape.___lop_key_role_(3));
    }
    /// <summary>
    /// Cursor over rows with one role and any owner.
    /// </summary>
    public static Zaltario.UBase.ICursor<TypeOwnsShape.RowType> role_(ReadTransaction _xact, Zaltario.UBase.Symbol role_)
    {
      return new ELNEZA.TES.Cursor<TypeOwnsShape.RowType, TypeOwnsShape.___lop_key_role_>(_xact._zd._index_table_TypeOwnsShape_role_, _xact._zd._table_TypeOwnsShape, new TypeOwnsShape.___lop_key_role_(role_, 1), new TypeOwnsShape.___lop_key_role_(role_, 3));
    }
    /// <summary>
    /// Key for the two-level owner/role index; IndexPrefix gets 0, 1 or 2 as its first argument
    /// depending on how many symbols the constructor sets.
    /// </summary>
    internal struct ___lop_key_owner_role_
    {
      internal ELNEZA.TES.IndexPrefix __prefix;
      internal Zaltario.UBase.Symbol owner_, role_;
      internal ___lop_key_owner_role_(UInt16 _prefix)
      {
        this.owner_ = default(Zaltario.UBase.Symbol);
        this.role_ = default(Zaltario.UBase.Symbol);
        this.__prefix = new ELNEZA.TES.IndexPrefix(0, _prefix);
      }
      internal ___lop_key_owner_role_(Zaltario.UBase.Symbol owner_, UInt16 _prefix)
      {
        this.owner_ = owner_;
        this.role_ = default(Zaltario.UBase.Symbol);
        this.__prefix = new ELNEZA.TES.IndexPrefix(1, _prefix);
      }
      internal ___lop_key_owner_role_(Zaltario.UBase.Symbol owner_, Zaltario.UBase.Symbol role_, UInt16 _prefix)
      {
        this.owner_ = owner_;
        this.role_ = role_;
        this.__prefix = new ELNEZA.TES.IndexPrefix(2, _prefix);
      }
    } // ___lop_key_owner_role_

    /// <summary>
    /// Orders owner/role keys: Field(0), owner_, Field(1), role_, Field(2), reading each symbol
    /// only when the prefix field before it is 2.
    /// </summary>
    internal struct ___lop_cmp_owner_role_ : IComparer<___lop_key_owner_role_>
    {
      public int Compare(___lop_key_owner_role_ one, ___lop_key_owner_role_ other)
      {
        int result = one.__prefix.Field(0) - other.__prefix.Field(0);
        if (result != 0)
        {
          return result;
        }
        if (one.__prefix.Field(0) != 2)
        {
          return 0;
        }
        result = one.owner_.CompareTo(other.owner_);
        if (result != 0)
        {
          return result;
        }
        result = one.__prefix.Field(1) - other.__prefix.Field(1);
        if (result != 0)
        {
          return result;
        }
        // role_ is read only when Field(1) is 2; otherwise keys that match so far are equal.
        if (one.__prefix.Field(1) != 2)
        {
          return 0;
        }
        result = one.role_.CompareTo(other.role_);
        if (result != 0)
        {
          return result;
        }
        // Final tie-break; keys that match on every compared field return 0.
        result = one.__prefix.Field(2) - other.__prefix.Field(2);
        if (result != 0)
        {
          return result;
        }
        return 0;
      }
    } // ___lop_cmp_owner_role_

    /// <summary>
    /// Cursor over the whole owner/role index, bounded by two empty keys with prefix values 1 and
    /// 3.
    /// </summary>
    public static Zaltario.UBase.ICursor<TypeOwnsShape.RowType> owner_role_(ReadTransaction _xact)
    {
      return new ELNEZA.TES.Cursor<TypeOwnsShape.RowType, TypeOwnsShape.___lop_key_owner_role_>(_xact._zd._index_table_TypeOwnsShape_owner_role_, _xact._zd._table_TypeOwnsShape, new TypeOwnsShape.___lop_key_owner_role_(1), new TypeOwnsShape.___lop_key_owner_role_(3));
    }
    /// <summary>
    /// Cursor over all roles of one owner; both bounds carry only owner_.
    /// </summary>
    public static Zaltario.UBase.ICursor<TypeOwnsShape.RowType> owner_role_(ReadTransaction _xact, Zaltario.UBase.Symbol owner_)
    {
      return new ELNEZA.TES.Cursor<TypeOwnsShape.RowType, TypeOwnsShape.___lop_key_owner_role_>(_xact._zd._index_table_TypeOwnsShape_owner_role_, _xact._zd._table_TypeOwnsShape, new TypeOwnsShape.___lop_key_owner_role_(owner_, 1), new TypeOwnsShape.___lop_key_owner_role_(owner_, 3));
    }
    /// <summary>
    /// Cursor over one owner and role pair; both bounds carry both symbols and differ only in the
    /// prefix value.
    /// </summary>
    public static Zaltario.UBase.ICursor<TypeOwnsShape.RowType> owner_role_(ReadTransaction _xact, Zaltario.UBase.Symbol owner_, Zaltario.UBase.Symbol role_)
    {
      return new ELNEZA.TES.Cursor<TypeOwnsShape.RowType, TypeOwnsShape.___lop_key_owner_role_>(_xact._zd._index_table_TypeOwnsShape_owner_role_, _xact._zd._table_TypeOwnsShape, new TypeOwnsShape.___lop_key_owner_role_(owner_, role_, 1), new TypeOwnsShape.___lop_key_owner_role_(owner_, role_, 3));
    }
  } // TypeOwnsShape

} // namespace Ownership
} // namespace Zaltario.USpatial
