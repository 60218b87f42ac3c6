/*
 * These static helpers work on the Contains table of a monitor Schema, whose rows are Interaction
 * values indexed by subject and role and by object and role. Handlers are registered on the
 * schema's table. Writes either go straight through a WriteTransaction or are queued as pending
 * and handed the write transaction by ApplyPending. Reads return cursors over the subject or
 * object index for a ReadTransaction. Each index has a key struct and comparer that let a key bind
 * zero, one or two leading fields, so one index serves all three overloads of a lookup.
 */
using System.Collections.Generic;
using Zaltario.UBase;
using ELNEZA.TES;

namespace Zaltario.USpatial.Monitor
{
	/// <summary>
	/// Class <c>Contains</c> gives access to the Contains table of the monitor schema: which object holds which, each in its role. Rows are <see cref="Zaltario.USpatial.Interaction"/> values.
	/// <para>Note: It is not part of the design of the schema for a client of it to instantiate this class.</para>
	/// </summary>
	public class Contains
	{
		/// <summary>
		/// Internal, so code outside this assembly cannot create instances; every member is static.
		/// </summary>
		internal Contains()
		{
		}

		public static void AddInsertHandler(Schema _schema, InsertEventHandler<Zaltario.USpatial.Interaction> handler)
		{
			(_schema._table_Contains).AddInsertHandler(handler);
		}

		public static void AddUpdateHandler(Schema _schema, UpdateEventHandler<Zaltario.USpatial.Interaction> handler)
		{
			(_schema._table_Contains).AddUpdateHandler(handler);
		}

		public static void AddDeleteHandler(Schema _schema, DeleteEventHandler<Zaltario.USpatial.Interaction> handler)
		{
			(_schema._table_Contains).AddDeleteHandler(handler);
		}

		/// <summary>
		/// Passes xact.write_xact with the change. Update and Delete name their row by the cursor's
		/// RowId, so the cursor must stand on the row to change.
		/// </summary>
		public static void Insert(WriteTransaction xact, Zaltario.USpatial.Interaction row)
		{
			xact._zd._table_Contains.Insert(xact.write_xact, row);
		}

		public static void Update(WriteTransaction xact, ICursor<Zaltario.USpatial.Interaction> cursor, Zaltario.USpatial.Interaction row)
		{
			xact._zd._table_Contains.Update(xact.write_xact, cursor.RowId, row);
		}

		public static void Delete(WriteTransaction xact, ICursor<Zaltario.USpatial.Interaction> cursor)
		{
			xact._zd._table_Contains.Delete(xact.write_xact, cursor.RowId);
		}

		/// <summary>
		/// Pending calls give the table only the row or RowId, not write_xact; ApplyPending is the
		/// call that hands write_xact over for them.
		/// </summary>
		public static void InsertPending(WriteTransaction xact, Zaltario.USpatial.Interaction row)
		{
			xact._zd._table_Contains.InsertPending(row);
		}

		public static void UpdatePending(WriteTransaction xact, ICursor<Zaltario.USpatial.Interaction> cursor, Zaltario.USpatial.Interaction row)
		{
			xact._zd._table_Contains.UpdatePending(cursor.RowId, row);
		}

		public static void DeletePending(WriteTransaction xact, ICursor<Zaltario.USpatial.Interaction> cursor)
		{
			xact._zd._table_Contains.DeletePending(cursor.RowId);
		}

		public static void ApplyPending(WriteTransaction xact)
		{
			xact._zd._table_Contains.ApplyPending(xact.write_xact);
		}

		/// <summary>
		/// Each overload builds two keys binding the same fields that differ only in the trailing 1
		/// or 3. The comparer orders markers by subtraction, so 1 sorts below and 3 above a marker
		/// of 2 at the same position.
		/// </summary>
		public static ICursor<Zaltario.USpatial.Interaction> subject_(ReadTransaction _xact)
		{
			return new Cursor<Zaltario.USpatial.Interaction, ___lop_key_subject_>((_xact)._zd._index_table_Contains_subject_, (_xact)._zd._table_Contains, new ___lop_key_subject_(1), new ___lop_key_subject_(3));
		}

		public static ICursor<Zaltario.USpatial.Interaction> subject_(ReadTransaction _xact, UObject subject_)
		{
			return new Cursor<Zaltario.USpatial.Interaction, ___lop_key_subject_>((_xact)._zd._index_table_Contains_subject_, (_xact)._zd._table_Contains, new ___lop_key_subject_(subject_, 1), new ___lop_key_subject_(subject_, 3));
		}

		public static ICursor<Zaltario.USpatial.Interaction> subject_(ReadTransaction _xact, UObject subject_, Symbol subject_role_)
		{
			return new Cursor<Zaltario.USpatial.Interaction, ___lop_key_subject_>((_xact)._zd._index_table_Contains_subject_, (_xact)._zd._table_Contains, new ___lop_key_subject_(subject_, subject_role_, 1), new ___lop_key_subject_(subject_, subject_role_, 3));
		}

		public static ICursor<Zaltario.USpatial.Interaction> object_(ReadTransaction _xact)
		{
			return new Cursor<Zaltario.USpatial.Interaction, ___lop_key_object_>((_xact)._zd._index_table_Contains_object_, (_xact)._zd._table_Contains, new ___lop_key_object_(1), new ___lop_key_object_(3));
		}

		public static ICursor<Zaltario.USpatial.Interaction> object_(ReadTransaction _xact, UObject object_)
		{
			return new Cursor<Zaltario.USpatial.Interaction, ___lop_key_object_>((_xact)._zd._index_table_Contains_object_, (_xact)._zd._table_Contains, new ___lop_key_object_(object_, 1), new ___lop_key_object_(object_, 3));
		}

		public static ICursor<Zaltario.USpatial.Interaction> object_(ReadTransaction _xact, UObject object_, Symbol object_role_)
		{
			return new Cursor<Zaltario.USpatial.Interaction, ___lop_key_object_>((_xact)._zd._index_table_Contains_object_, (_xact)._zd._table_Contains, new ___lop_key_object_(object_, object_role_, 1), new ___lop_key_object_(object_, object_role_, 3));
		}

		/// <summary>
		/// Key of the subject index. The constructor used tells IndexPrefix how many of subject_
		/// and subject_role_ are bound, and unbound fields keep their defaults.
		/// </summary>
		internal struct ___lop_key_subject_
		{
			internal IndexPrefix __prefix;
			internal UObject subject_;
			internal Symbol subject_role_;

			internal ___lop_key_subject_(ushort _prefix)
			{
				this.subject_ = default(UObject);
				this.subject_role_ = default(Symbol);
				this.__prefix = new IndexPrefix(0, _prefix);
			}

			internal ___lop_key_subject_(UObject subject_, ushort _prefix)
			{
				this.subject_ = subject_;
				this.subject_role_ = default(Symbol);
				this.__prefix = new IndexPrefix(1, _prefix);
			}

			internal ___lop_key_subject_(UObject subject_, Symbol subject_role_, ushort _prefix)
			{
				this.subject_ = subject_;
				this.subject_role_ = subject_role_;
				this.__prefix = new IndexPrefix(2, _prefix);
			}
		}

		internal struct ___lop_cmp_subject_ : IComparer<___lop_key_subject_>
		{
			/// <summary>
			/// Walks the key one position at a time: first the markers from __prefix, then the
			/// field value only where the marker is 2. A marker of 1 against 2 returns 1-2 = -1 and
			/// 3 against 2 returns 1, so the two bound keys fall on either side of entries marked 2
			/// there.
			/// </summary>
			public int Compare(___lop_key_subject_ one, ___lop_key_subject_ other)
			{
				int ___cmpf_n;
				___cmpf_n = one.__prefix.Field(0) - other.__prefix.Field(0);
				if (___cmpf_n != 0)
				{
					return ___cmpf_n;
				}
				// The markers are already equal here, so checking one side is enough. A marker
				// other than 2 means the field is unbound and its default value must not be
				// compared.
				if ((one).__prefix.Field(0) != 2)
				{
					return 0;
				}
				___cmpf_n = (one.subject_).CompareTo(other.subject_);
				if (___cmpf_n != 0)
				{
					return ___cmpf_n;
				}
				___cmpf_n = one.__prefix.Field(1) - other.__prefix.Field(1);
				if (___cmpf_n != 0)
				{
					return ___cmpf_n;
				}
				if ((one).__prefix.Field(1) != 2)
				{
					return 0;
				}
				// Reached only when the subjects matched and both keys mark the role as bound.
				___cmpf_n = (one.subject_role_).CompareTo(other.subject_role_);
				if (___cmpf_n != 0)
				{
					return ___cmpf_n;
				}
				// With both fields bound, this marker still sets the 1 and 3 keys apart from each
				// other and from keys marked 2.
				___cmpf_n = one.__prefix.Field(2) - other.__prefix.Field(2);
				if (___cmpf_n != 0)
				{
					return ___cmpf_n;
				}
				return 0;
			}
		}

		/// <summary>
		/// Same scheme as the subject key, for object_ and object_role_.
		/// </summary>
		internal struct ___lop_key_object_
		{
			internal IndexPrefix __prefix;
			internal UObject object_;
			internal Symbol object_role_;

			internal ___lop_key_object_(ushort _prefix)
			{
				this.object_ = default(UObject);
				this.object_role_ = default(Symbol);
				this.__prefix = new IndexPrefix(0, _prefix);
			}

			internal ___lop_key_object_(UObject object_, ushort _prefix)
			{
				this.object_ = object_;
				this.object_role_ = default(Symbol);
				this.__prefix = new IndexPrefix(1, _prefix);
			}

			internal ___lop_key_object_(UObject object_, Symbol object_role_, ushort _prefix)
			{
				this.object_ = object_;
				this.object_role_ = object_role_;
				this.__prefix = new IndexPrefix(2, _prefix);
			}
		}

		internal struct ___lop_cmp_object_ : IComparer<___lop_key_object_>
		{
			/// <summary>
			/// Mirrors the subject comparer field for field, reading object_ and object_role_
			/// instead.
			/// </summary>
			public int Compare(___lop_key_object_ one, ___lop_key_object_ other)
			{
				int ___cmpf_n;
				___cmpf_n = one.__prefix.Field(0) - other.__prefix.Field(0);
				if (___cmpf_n != 0)
				{
					return ___cmpf_n;
				}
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
				if ((one).__prefix.Field(1) != 2)
				{
					return 0;
				}
				___cmpf_n = (one.object_role_).CompareTo(other.object_role_);
				if (___cmpf_n != 0)
				{
					return ___cmpf_n;
				}
				___cmpf_n = one.__prefix.Field(2) - other.__prefix.Field(2);
				if (___cmpf_n != 0)
				{
					return ___cmpf_n;
				}
				return 0;
			}
		}
	}
}
