/*
 * Provides static access to the MulticastAddress table of a Schema. Callers register insert,
 * update and delete handlers. They write rows directly through a WriteTransaction, or stage
 * pending writes that ApplyPending later hands the write transaction. Reads go through cursors
 * over two indexes, one on name_ and one on address_. Each index has a key struct and a comparer
 * that together decide the cursor bounds.
 */
using ELNEZA = global::ELNEZA;
using UBase = Zaltario.UBase;
namespace Zaltario.UMulticast.Assigned {
  public class MulticastAddress {
    /// <summary>
    /// Internal constructor; the class is used through its static members.
    /// </summary>
    internal MulticastAddress() {}
    public static void AddInsertHandler(Schema _schema, UBase::InsertEventHandler <RowType> handler) { _schema._table_MulticastAddress.AddInsertHandler(handler); }
    public static void AddUpdateHandler(Schema _schema, UBase::UpdateEventHandler <RowType> handler) { _schema._table_MulticastAddress.AddUpdateHandler(handler); }
    public static void AddDeleteHandler(Schema _schema, UBase::DeleteEventHandler <RowType> handler) { _schema._table_MulticastAddress.AddDeleteHandler(handler); }
    /// <summary>
    /// Each direct write passes xact.write_xact; Update and Delete find the row by the cursor's
    /// RowId.
    /// </summary>
    public static void Insert(WriteTransaction xact, RowType row) { xact._zd._table_MulticastAddress.Insert(xact.write_xact, row); }
    public static void Update(WriteTransaction xact, UBase::ICursor <RowType> cursor, RowType row) { xact._zd._table_MulticastAddress.Update(xact.write_xact, cursor.RowId, row); }
    public static void Delete(WriteTransaction xact, UBase::ICursor <RowType> cursor) { xact._zd._table_MulticastAddress.Delete(xact.write_xact, cursor.RowId); }
    /// <summary>
    /// The pending calls give the table only the row or RowId, not xact.write_xact. ApplyPending is
    /// the call that supplies the write transaction for them.
    /// </summary>
    public static void InsertPending(WriteTransaction xact, RowType row) { xact._zd._table_MulticastAddress.InsertPending(row); }
    public static void UpdatePending(WriteTransaction xact, UBase::ICursor <RowType> cursor, RowType row) { xact._zd._table_MulticastAddress.UpdatePending(cursor.RowId, row); }
    public static void DeletePending(WriteTransaction xact, UBase::ICursor <RowType> cursor) { xact._zd._table_MulticastAddress.DeletePending(cursor.RowId); }
    public static void ApplyPending(WriteTransaction xact) { xact._zd._table_MulticastAddress.ApplyPending(xact.write_xact); }
    /// <summary>
    /// Equality and ordering both come from CompareTo: name_ by ordinal comparison, then address_,
    /// then accessed_.
    /// </summary>
    public struct RowType : System.IComparable<RowType>, System.IEquatable<RowType> {
      public string name_;
      public UBase::Address address_;
      public System.DateTime accessed_;
      public static bool operator==(RowType x, RowType y) { return x.CompareTo(y) == 0; }
      public static bool operator!=(RowType x, RowType y) { return x.CompareTo(y) != 0; }
      public static bool operator<(RowType x, RowType y) { return x.CompareTo(y) < 0; }
      public static bool operator>(RowType x, RowType y) { return x.CompareTo(y) > 0; }
      public RowType(string name_, UBase::Address address_, System.DateTime accessed_) { this.name_ = name_; this.address_ = address_; this.accessed_ = accessed_; }
      public override bool Equals(object obj) {
        if (obj == null) {
          return false;
        }
        try {
          RowType value = (RowType)obj;
          return Equals(value);
        } catch (System.InvalidCastException) {
          return false;
        }
      }
      public override int GetHashCode() {
        // Combines the same three fields CompareTo uses, so rows that compare equal get equal
        // hashes.
        return 1 * name_.GetHashCode() * address_.GetHashCode() * accessed_.GetHashCode();
      }
      public int CompareTo(RowType other) {
        // The string != compares contents; the ordinal compare then decides which side is lower.
        if (name_ != other.name_) {
          if (string.Compare(name_, other.name_, System.StringComparison.Ordinal) < 0) {
            return -1;
          }
          return 1;
        }
        if (address_ != other.address_) {
          if (address_ < other.address_) {
            return -1;
          }
          return 1;
        }
        if (accessed_ != other.accessed_) {
          if (accessed_ < other.accessed_) {
            return -1;
          }
          return 1;
        }
        return 0;
      }
      public bool Equals(RowType other) { return CompareTo(other) == 0; }
    }
    /// <summary>
    /// Scans the whole name_ index: both bounds are name-less keys whose second IndexPrefix
    /// argument is 1 for the start and 3 for the end.
    /// </summary>
    public static UBase::ICursor <RowType> name_(ReadTransaction _xact) { return new ELNEZA::TES.Cursor < RowType, ___lop_key_name_ > (_xact._zd._index_table_MulticastAddress_name_, _xact._zd._table_MulticastAddress, new ___lop_key_name_((ushort)1), new ___lop_key_name_((ushort)3)); }
    /// <summary>
    /// Restricts the scan to one name: both bounds carry that name and differ only in the second
    /// IndexPrefix argument (1 versus 3).
    /// </summary>
    public static UBase::ICursor <RowType> name_(ReadTransaction _xact, string name_) { return new ELNEZA::TES.Cursor < RowType, ___lop_key_name_ > (_xact._zd._index_table_MulticastAddress_name_, _xact._zd._table_MulticastAddress, new ___lop_key_name_(name_, (ushort)1), new ___lop_key_name_(name_, (ushort)3)); }
    internal struct ___lop_key_name_ {
      internal ELNEZA::TES.IndexPrefix __prefix;
      internal string name_;
      /// <summary>
      /// This bound key carries no name value; its first IndexPrefix argument is 0, against 1 in
      /// the named constructor below.
      /// </summary>
      internal ___lop_key_name_(ushort _prefix) { name_ = new string('0', 0); __prefix = new ELNEZA::TES.IndexPrefix(0, _prefix); }
      internal ___lop_key_name_(string name_, ushort _prefix) { this.name_ = name_; __prefix = new ELNEZA::TES.IndexPrefix(1, _prefix); }
    }
    /// <summary>
    /// Orders keys by prefix Field(0) first; only keys with Field(0) equal to 2 go on to compare
    /// name_ and then Field(1).
    /// </summary>
    internal struct ___lop_cmp_name_ : System.Collections.Generic.IComparer < ___lop_key_name_ > {
      public int Compare(___lop_key_name_ one, ___lop_key_name_ other) {
        int _cmp = one.__prefix.Field(0) - other.__prefix.Field(0);
        if (_cmp != 0) {
          return _cmp;
        }
        // When both keys share a Field(0) other than 2, they count as equal whatever their names.
        if (one.__prefix.Field(0) != 2) {
          return 0;
        }
        _cmp = string.Compare(one.name_, other.name_, System.StringComparison.Ordinal);
        if (_cmp != 0) {
          return _cmp;
        }
        // For equal names, Field(1) breaks the tie, which keeps a lower bound (1) ahead of an
        // upper bound (3).
        _cmp = one.__prefix.Field(1) - other.__prefix.Field(1);
        if (_cmp != 0) {
          return _cmp;
        }
        return 0;
      }
    }
    /// <summary>
    /// Works like name_ but over the address_ index, with the same 1 and 3 bound values.
    /// </summary>
    public static UBase::ICursor <RowType> address_(ReadTransaction _xact) { return new ELNEZA::TES.Cursor < RowType, ___lop_key_address_ > (_xact._zd._index_table_MulticastAddress_address_, _xact._zd._table_MulticastAddress, new ___lop_key_address_((ushort)1), new ___lop_key_address_((ushort)3)); }
    public static UBase::ICursor <RowType> address_(ReadTransaction _xact, UBase::Address address_) { return new ELNEZA::TES.Cursor < RowType, ___lop_key_address_ > (_xact._zd._index_table_MulticastAddress_address_, _xact._zd._table_MulticastAddress, new ___lop_key_address_(address_, (ushort)1), new ___lop_key_address_(address_, (ushort)3)); }
    internal struct ___lop_key_address_ {
      internal ELNEZA::TES.IndexPrefix __prefix;
      internal UBase::Address address_;
      /// <summary>
      /// The name-less form uses a default Address and a first IndexPrefix argument of 0.
      /// </summary>
      internal ___lop_key_address_(ushort _prefix) { address_ = new UBase::Address(); __prefix = new ELNEZA::TES.IndexPrefix(0, _prefix); }
      internal ___lop_key_address_(UBase::Address address_, ushort _prefix) { this.address_ = address_; __prefix = new ELNEZA::TES.IndexPrefix(1, _prefix); }
    }
    /// <summary>
    /// Mirrors the name comparer but orders addresses with Address.CompareTo.
    /// </summary>
    internal struct ___lop_cmp_address_ : System.Collections.Generic.IComparer < ___lop_key_address_ > {
      public int Compare(___lop_key_address_ one, ___lop_key_address_ other) {
        int _cmp = one.__prefix.Field(0) - other.__prefix.Field(0);
        if (_cmp != 0) {
          return _cmp;
        }
        if (one.__prefix.Field(0) != 2) {
          return 0;
        }
        _cmp = one.address_.CompareTo(other.address_);
        if (_cmp != 0) {
          return _cmp;
        }
        _cmp = one.__prefix.Field(1) - other.__prefix.Field(1);
        if (_cmp != 0) {
          return _cmp;
        }
        return 0;
      }
    }
  }
}
