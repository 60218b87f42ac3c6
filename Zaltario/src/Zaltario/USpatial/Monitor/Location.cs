/*
 * These static helpers work on the Location table of a monitor Schema, whose RowType rows hold an
 * object, a Position and a time. Handler registration, immediate writes and pending writes follow
 * the pattern Contains uses. Update and Delete address rows by a cursor's RowId, and ApplyPending
 * hands the queued changes the write transaction. Reads go through the object index only, whose
 * key binds either no field or object_ alone.
 */
using System.Collections.Generic;
using Zaltario.UBase;
using ELNEZA.TES;

namespace Zaltario.USpatial.Monitor
{
	/// <summary>
	/// Class <c>Location</c> gives access to the Location table of the monitor schema: the last known position of each object and when it was seen.
	/// <para>Note: It is not part of the design of the schema for a client of it to instantiate this class.</para>
	/// </summary>
	public class Location
	{
		/// <summary>
		/// Internal, so code outside this assembly cannot create instances; every member is static.
		/// </summary>
		internal Location()
		{
		}

		public static void AddInsertHandler(Schema _schema, InsertEventHandler<RowType> handler)
		{
			(_schema._table_Location).AddInsertHandler(handler);
		}

		public static void AddUpdateHandler(Schema _schema, UpdateEventHandler<RowType> handler)
		{
			(_schema._table_Location).AddUpdateHandler(handler);
		}

		public static void AddDeleteHandler(Schema _schema, DeleteEventHandler<RowType> handler)
		{
			(_schema._table_Location).AddDeleteHandler(handler);
		}

		/// <summary>
		/// Sends the change with xact.write_xact; Update and Delete need a cursor already on the
		/// target row, since only its RowId is passed.
		/// </summary>
		public static void Insert(WriteTransaction xact, RowType row)
		{
			xact._zd._table_Location.Insert(xact.write_xact, row);
		}

		public static void Update(WriteTransaction xact, ICursor<RowType> cursor, RowType row)
		{
			xact._zd._table_Location.Update(xact.write_xact, cursor.RowId, row);
		}

		public static void Delete(WriteTransaction xact, ICursor<RowType> cursor)
		{
			xact._zd._table_Location.Delete(xact.write_xact, cursor.RowId);
		}

		/// <summary>
		/// Gives the table the row or RowId without write_xact; ApplyPending later supplies
		/// write_xact for the queued changes.
		/// </summary>
		public static void InsertPending(WriteTransaction xact, RowType row)
		{
			xact._zd._table_Location.InsertPending(row);
		}

		public static void UpdatePending(WriteTransaction xact, ICursor<RowType> cursor, RowType row)
		{
			xact._zd._table_Location.UpdatePending(cursor.RowId, row);
		}

		public static void DeletePending(WriteTransaction xact, ICursor<RowType> cursor)
		{
			xact._zd._table_Location.DeletePending(cursor.RowId);
		}

		public static void ApplyPending(WriteTransaction xact)
		{
			xact._zd._table_Location.ApplyPending(xact.write_xact);
		}

		/// <summary>
		/// Without an object the two keys bind nothing. With one, both bind object_ and differ only
		/// in the trailing 1 or 3, which the comparer places below and above entries marked 2.
		/// </summary>
		public static ICursor<RowType> object_(ReadTransaction _xact)
		{
			return new Cursor<RowType, ___lop_key_object_>((_xact)._zd._index_table_Location_object_, (_xact)._zd._table_Location, new ___lop_key_object_(1), new ___lop_key_object_(3));
		}

		public static ICursor<RowType> object_(ReadTransaction _xact, UObject object_)
		{
			return new Cursor<RowType, ___lop_key_object_>((_xact)._zd._index_table_Location_object_, (_xact)._zd._table_Location, new ___lop_key_object_(object_, 1), new ___lop_key_object_(object_, 3));
		}

		/// <summary>
		/// Value object for the <c>Location</c> table type.
		/// </summary>
		public struct RowType
		{
			public UObject object_;
			public Position position_;
			public System.DateTime time_;

			public RowType(UObject object_, Position position_, System.DateTime time_)
			{
				this.object_ = object_;
				this.position_ = position_;
				this.time_ = time_;
			}
		}

		/// <summary>
		/// Key of the object index; its one field is bound only by the two-argument constructor,
		/// otherwise it stays default.
		/// </summary>
		internal struct ___lop_key_object_
		{
			internal IndexPrefix __prefix;
			internal UObject object_;

			internal ___lop_key_object_(ushort _prefix)
			{
				this.object_ = default(UObject);
				this.__prefix = new IndexPrefix(0, _prefix);
			}

			internal ___lop_key_object_(UObject object_, ushort _prefix)
			{
				this.object_ = object_;
				this.__prefix = new IndexPrefix(1, _prefix);
			}
		}

		internal struct ___lop_cmp_object_ : IComparer<___lop_key_object_>
		{
			/// <summary>
			/// Compares the first marker, then object_ only where that marker is 2, then the second
			/// marker, which keeps the two bound keys for one object apart. For example, markers 1
			/// and 2 give 1-2 = -1.
			/// </summary>
			public int Compare(___lop_key_object_ one, ___lop_key_object_ other)
			{
				int ___cmpf_n;
				___cmpf_n = one.__prefix.Field(0) - other.__prefix.Field(0);
				if (___cmpf_n != 0)
				{
					return ___cmpf_n;
				}
				// The markers are equal at this point, so one side decides whether object_ is
				// bound and may be compared.
				if ((one).__prefix.Field(0) != 2)
				{
					return 0;
				}
				___cmpf_n = (one.object_).CompareTo(other.object_);
				if (___cmpf_n != 0)
				{
					return ___cmpf_n;
				}
				___cmpf_n = one.__prefix.Field(1) - other.__prefix.Field(1);
				if (___cmpf_n != 0)
				{
					return ___cmpf_n;
				}
				return 0;
			}
		}
	}
}
