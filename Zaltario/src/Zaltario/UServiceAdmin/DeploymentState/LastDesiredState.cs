/*
 * Typed access to the LastDesiredState table of a schema. Static methods register change handlers
 * and change rows in a write transaction, either at once or through a pending list that
 * ApplyPending carries out. Other methods open cursors over the service-and-cell index. RowType is
 * one row of a service, a cell and a node, ordered field by field. The nested key struct and its
 * comparer order partial keys, so a cursor can span every row, those of one service, or those of
 * one service and cell.
 */
namespace Zaltario.UServiceAdmin.DeploymentState {
 public class LastDesiredState {
  internal LastDesiredState() {}
  public static void AddInsertHandler(Schema _schema,
                                      Zaltario.UBase.InsertEventHandler<LastDesiredState.RowType> handler) {
   // Handlers go to this schema's table object; the update and delete forms register the same way.
   _schema._table_LastDesiredState.AddInsertHandler(handler);
  }
  public static void AddUpdateHandler(Schema _schema,
                                      Zaltario.UBase.UpdateEventHandler<LastDesiredState.RowType> handler) {
   _schema._table_LastDesiredState.AddUpdateHandler(handler);
  }
  public static void AddDeleteHandler(Schema _schema,
                                      Zaltario.UBase.DeleteEventHandler<LastDesiredState.RowType> handler) {
   _schema._table_LastDesiredState.AddDeleteHandler(handler);
  }

  public static
  void Insert(WriteTransaction xact, LastDesiredState.RowType row) {
   xact._zd._table_LastDesiredState.Insert(xact.write_xact, row);
  }

  public static
  void Update(WriteTransaction xact,
              Zaltario.UBase.ICursor<LastDesiredState.RowType> cursor,
              LastDesiredState.RowType row) {
   // The row changed is the one at the cursor's RowId, so the cursor must be on a row.
   xact._zd._table_LastDesiredState.Update(xact.write_xact, cursor.RowId, row);
  }

  public static
  void Delete(WriteTransaction xact,
              Zaltario.UBase.ICursor<LastDesiredState.RowType> cursor) {
   xact._zd._table_LastDesiredState.Delete(xact.write_xact, cursor.RowId);
  }

  public static
  void InsertPending(WriteTransaction xact,
                     LastDesiredState.RowType row) {
   // Unlike Insert, the pending forms do not pass write_xact; the table gets it only when
   // ApplyPending runs.
   xact._zd._table_LastDesiredState.InsertPending(row);
  }

  public static
  void UpdatePending(WriteTransaction xact,
                     Zaltario.UBase.ICursor<LastDesiredState.RowType> cursor,
                     LastDesiredState.RowType row) {
   xact._zd._table_LastDesiredState.UpdatePending(cursor.RowId, row);
  }

  public static
  void DeletePending(WriteTransaction xact,
                     Zaltario.UBase.ICursor<LastDesiredState.RowType> cursor) {
   xact._zd._table_LastDesiredState.DeletePending(cursor.RowId);
  }

  public static
  void ApplyPending(WriteTransaction xact) {
   xact._zd._table_LastDesiredState.ApplyPending(xact.write_xact);
  }

  public struct RowType : System.IComparable<LastDesiredState.RowType>, System.IEquatable<LastDesiredState.RowType> {
   public static bool
   operator ==(LastDesiredState.RowType x, LastDesiredState.RowType y) {return x.CompareTo(y) == 0;}
   public static bool
   operator !=(LastDesiredState.RowType x, LastDesiredState.RowType y) {return x.CompareTo(y) != 0;}
   public static bool
   operator <(LastDesiredState.RowType x, LastDesiredState.RowType y) {return x.CompareTo(y) < 0;}
   public static bool
   operator >(LastDesiredState.RowType x, LastDesiredState.RowType y) {return x.CompareTo(y) > 0;}
   public
   RowType(Service service_, Zaltario.UCell.Cell cell_, Node node_) {
    this.service_ = service_;
    this.cell_ = cell_;
    this.node_ = node_;
   }
   public Service service_;
   public Zaltario.UCell.Cell cell_;
   public Node node_;

   public override bool Equals(object obj) {
    if (obj == null) { return false; }
    try {
     // Unboxing an object that is not a RowType throws InvalidCastException, which becomes false.
     LastDesiredState.RowType other = (LastDesiredState.RowType)obj;
     return Equals(other);
    } catch (System.InvalidCastException) {
     return false;
    }
   }
   public override int GetHashCode() {
    // Product of the three field hashes, starting from 1: hashes 2, 3 and 5 give 30.
    return 1
     * service_.GetHashCode()
     * cell_.GetHashCode()
     * node_.GetHashCode();
   }
   /// <summary>
   /// Lexicographic order using the fields' own != and &lt; operators: service_ first, then cell_,
   /// then node_. The first differing field decides, giving -1 or 1.
   /// </summary>
   public int CompareTo(LastDesiredState.RowType other) {
    if (service_ != other.service_) {
     return service_ < other.service_ ? -1 : 1;
    }
    if (cell_ != other.cell_) {
     return cell_ < other.cell_ ? -1 : 1;
    }
    if (node_ != other.node_) {
     return node_ < other.node_ ? -1 : 1;
    }
    return 0;
   }
   public bool Equals(LastDesiredState.RowType other) {
    return CompareTo(other) == 0;
   }
  }

  public static Zaltario.UBase.ICursor<LastDesiredState.RowType>
  service_cell_(ReadTransaction _xact) {
   // Bounds for a scan of the whole index: neither key fixes a field, with 1 at the lower end and
   // 3 at the upper.
   return new ELNEZA.TES.Cursor<LastDesiredState.RowType, LastDesiredState.___lop_key_service_cell_>
    (_xact._zd._index_table_LastDesiredState_service_cell_, _xact._zd._table_LastDesiredState,
     new LastDesiredState.___lop_key_service_cell_(1), new LastDesiredState.___lop_key_service_cell_(3));
  }
  public static Zaltario.UBase.ICursor<LastDesiredState.RowType>
  service_cell_(ReadTransaction _xact, Service service_) {
   // Both bounds fix service_, so the cursor covers only rows of that service.
   return new ELNEZA.TES.Cursor<LastDesiredState.RowType, LastDesiredState.___lop_key_service_cell_>
    (_xact._zd._index_table_LastDesiredState_service_cell_, _xact._zd._table_LastDesiredState, new LastDesiredState.___lop_key_service_cell_(service_, 1), new LastDesiredState.___lop_key_service_cell_(service_, 3));
  }
  public static Zaltario.UBase.ICursor<LastDesiredState.RowType>
  service_cell_(ReadTransaction _xact, Service service_, Zaltario.UCell.Cell cell_) {
   return new ELNEZA.TES.Cursor<LastDesiredState.RowType, LastDesiredState.___lop_key_service_cell_>
    (_xact._zd._index_table_LastDesiredState_service_cell_, _xact._zd._table_LastDesiredState, new LastDesiredState.___lop_key_service_cell_(service_, cell_, 1), new LastDesiredState.___lop_key_service_cell_(service_, cell_, 3));
  }
  /// <summary>
  /// Search key of the service-and-cell index, with no node_. The first IndexPrefix argument
  /// matches the number of fields set (0, 1 or 2), and the second is the bound value the cursor
  /// methods pass in.
  /// </summary>
  internal struct ___lop_key_service_cell_ {
   internal ELNEZA.TES.IndexPrefix __prefix;
   internal Service service_;
   internal Zaltario.UCell.Cell cell_;
   internal ___lop_key_service_cell_(ushort _prefix) {
    service_ = default(Service);
    cell_ = default(Zaltario.UCell.Cell);
    __prefix = new ELNEZA.TES.IndexPrefix(0, _prefix);
   }
   internal ___lop_key_service_cell_(Service service_, ushort _prefix) {
    this.service_ = service_;
    cell_ = default(Zaltario.UCell.Cell);
    __prefix = new ELNEZA.TES.IndexPrefix(1, _prefix);
   }
   internal ___lop_key_service_cell_(Service service_,
                                     Zaltario.UCell.Cell cell_, ushort _prefix) {
    this.service_ = service_;
    this.cell_ = cell_;
    __prefix = new ELNEZA.TES.IndexPrefix(2, _prefix);
   }
  }
  internal struct ___lop_cmp_service_cell_ : System.Collections.Generic.IComparer<LastDesiredState.___lop_key_service_cell_> {
   public int Compare(LastDesiredState.___lop_key_service_cell_ one, LastDesiredState.___lop_key_service_cell_ other) {
    {
     // Field values are compared as numbers first, so a 1 here sorts before a 2 and a 3 after it.
     // Only when both are 2 does service_ take part; otherwise equal values end the comparison
     // with 0.
     int cmp = one.__prefix.Field(0) - other.__prefix.Field(0);
     if (cmp != 0) {
      return cmp;
     }
     if (one.__prefix.Field(0) != 2) {
      return 0;
     }
    }
    {
     int cmp = one.service_.CompareTo(other.service_);
     if (cmp != 0) {
      return cmp;
     }
    }
    {
     // The same rule one level down decides whether cell_ is compared.
     int cmp = one.__prefix.Field(1) - other.__prefix.Field(1);
     if (cmp != 0) {
      return cmp;
     }
     if (one.__prefix.Field(1) != 2) {
      return 0;
     }
    }
    {
     int cmp = one.cell_.CompareTo(other.cell_);
     if (cmp != 0) {
      return cmp;
     }
    }
    {
     // The last Field value breaks ties between keys that agree on both service_ and cell_.
     int cmp = one.__prefix.Field(2) - other.__prefix.Field(2);
     if (cmp != 0) {
      return cmp;
     }
    }
    return 0;
   }
  }

 }
}
