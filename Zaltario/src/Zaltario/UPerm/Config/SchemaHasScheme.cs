/*
 * Static entry points to the SchemaHasScheme table of a Schema, whose rows are SchemaScheme
 * values. Handlers for insert, update and delete are registered on the schema itself. Writes go
 * through a WriteTransaction in one of two ways: directly against its write_xact, or queued as
 * pending changes that only reach the table when ApplyPending runs. Reads return cursors over the
 * module_schema_ index. Each cursor is bounded by two keys that carry the same supplied fields and
 * differ only in the 1 or 3 passed as the prefix marker.
 */
using System;

using Zaltario.UBase;
using ELNEZA=Zaltario.UCore.Network;

namespace Zaltario.UPerm.Config
{
	public class SchemaHasScheme
	{
		/// <summary>
		/// The constructor is internal and every member is static, so code outside the assembly
		/// never creates an instance.
		/// </summary>
		internal SchemaHasScheme()
		{
		}
		/// <summary>
		/// Registration changes the schema's table object, so it affects every transaction on that
		/// schema, not just one.
		/// </summary>
		public static void AddInsertHandler(Zaltario.UPerm.Config.Schema _schema, Zaltario.UBase.InsertEventHandler<Zaltario.UPerm.Config.SchemaScheme> handler)
		{
			_schema._table_SchemaHasScheme.AddInsertHandler(handler);
		}
		public static void AddUpdateHandler(Zaltario.UPerm.Config.Schema _schema, Zaltario.UBase.UpdateEventHandler<Zaltario.UPerm.Config.SchemaScheme> handler)
		{
			_schema._table_SchemaHasScheme.AddUpdateHandler(handler);
		}
		public static void AddDeleteHandler(Zaltario.UPerm.Config.Schema _schema, Zaltario.UBase.DeleteEventHandler<Zaltario.UPerm.Config.SchemaScheme> handler)
		{
			_schema._table_SchemaHasScheme.AddDeleteHandler(handler);
		}
		public static void Insert(Zaltario.UPerm.Config.WriteTransaction xact, Zaltario.UPerm.Config.SchemaScheme row)
		{
			xact._zd._table_SchemaHasScheme.Insert(xact.write_xact, row);
		}
		/// <summary>
		/// The target row is the cursor's current RowId, so the cursor must be on the row to
		/// replace before this is called.
		/// </summary>
		public static void Update(Zaltario.UPerm.Config.WriteTransaction xact, Zaltario.UBase.ICursor<Zaltario.UPerm.Config.SchemaScheme> cursor, Zaltario.UPerm.Config.SchemaScheme row)
		{
			xact._zd._table_SchemaHasScheme.Update(xact.write_xact, cursor.RowId, row);
		}
		public static void Delete(Zaltario.UPerm.Config.WriteTransaction xact, Zaltario.UBase.ICursor<Zaltario.UPerm.Config.SchemaScheme> cursor)
		{
			xact._zd._table_SchemaHasScheme.Delete(xact.write_xact, cursor.RowId);
		}
		/// <summary>
		/// Unlike Insert, the pending variants do not use write_xact. The change is only held until
		/// ApplyPending pushes every queued change through the transaction.
		/// </summary>
		public static void InsertPending(Zaltario.UPerm.Config.WriteTransaction xact, Zaltario.UPerm.Config.SchemaScheme row)
		{
			xact._zd._table_SchemaHasScheme.InsertPending(row);
		}
		public static void UpdatePending(Zaltario.UPerm.Config.WriteTransaction xact, Zaltario.UBase.ICursor<Zaltario.UPerm.Config.SchemaScheme> cursor, Zaltario.UPerm.Config.SchemaScheme row)
		{
			xact._zd._table_SchemaHasScheme.UpdatePending(cursor.RowId, row);
		}
		public static void DeletePending(Zaltario.UPerm.Config.WriteTransaction xact, Zaltario.UBase.ICursor<Zaltario.UPerm.Config.SchemaScheme> cursor)
		{
			xact._zd._table_SchemaHasScheme.DeletePending(cursor.RowId);
		}
		public static void ApplyPending(Zaltario.UPerm.Config.WriteTransaction xact)
		{
			xact._zd._table_SchemaHasScheme.ApplyPending(xact.write_xact);
		}
		/// <summary>
		/// With no key fields supplied, both bounds have a field count of 0, so the comparer stops
		/// at the counts and every index entry lies in range.
		/// </summary>
		public static Zaltario.UBase.ICursor<Zaltario.UPerm.Config.SchemaScheme> module_schema_(Zaltario.UPerm.Config.ReadTransaction _xact)
		{
			return new ELNEZA.TES.Cursor<Zaltario.UPerm.Config.SchemaScheme, Zaltario.UPerm.Config.SchemaHasScheme.___lop_key_module_schema_>(
				_xact._zd._index_table_SchemaHasScheme_module_schema_, _xact._zd._table_SchemaHasScheme,
				new ___lop_key_module_schema_(1),
				new ___lop_key_module_schema_(3));
		}
		public static Zaltario.UBase.ICursor<Zaltario.UPerm.Config.SchemaScheme> module_schema_(Zaltario.UPerm.Config.ReadTransaction _xact, string module_)
		{
			return new ELNEZA.TES.Cursor<Zaltario.UPerm.Config.SchemaScheme, Zaltario.UPerm.Config.SchemaHasScheme.___lop_key_module_schema_>(
				_xact._zd._index_table_SchemaHasScheme_module_schema_, _xact._zd._table_SchemaHasScheme,
				new ___lop_key_module_schema_(module_, 1),
				new ___lop_key_module_schema_(module_, 3));
		}
		public static Zaltario.UBase.ICursor<Zaltario.UPerm.Config.SchemaScheme> module_schema_(Zaltario.UPerm.Config.ReadTransaction _xact, string module_, string schema_)
		{
			return new ELNEZA.TES.Cursor<Zaltario.UPerm.Config.SchemaScheme, Zaltario.UPerm.Config.SchemaHasScheme.___lop_key_module_schema_>(
				_xact._zd._index_table_SchemaHasScheme_module_schema_, _xact._zd._table_SchemaHasScheme,
				new ___lop_key_module_schema_(module_, schema_, 1),
				new ___lop_key_module_schema_(module_, schema_, 3));
		}
		
		/// <summary>
		/// Search key for the module_schema_ index. The first IndexPrefix argument records how many
		/// key fields were supplied: 0, 1 or 2. Any field that was not supplied is left as a
		/// zero-length string.
		/// </summary>
		internal struct ___lop_key_module_schema_
		{
			internal ELNEZA.TES.IndexPrefix __prefix;
			internal string module_;
			internal string schema_;
			internal ___lop_key_module_schema_(UInt16 _prefix)
			{
				this.module_ = new string('0', 0);
				this.schema_ = new string('0', 0);
				this.__prefix = new ELNEZA.TES.IndexPrefix(0, _prefix);
			}
			internal ___lop_key_module_schema_(string module_, UInt16 _prefix)
			{
				this.module_ = module_;
				this.schema_ = new string('0', 0);
				this.__prefix = new ELNEZA.TES.IndexPrefix(1, _prefix);
			}
			internal ___lop_key_module_schema_(string module_, string schema_, UInt16 _prefix)
			{
				this.module_ = module_;
				this.schema_ = schema_;
				this.__prefix = new ELNEZA.TES.IndexPrefix(2, _prefix);
			}
		}
		
		/// <summary>
		/// Orders keys by ordinal string comparison, so case and culture play no part.
		/// </summary>
		internal struct ___lop_cmp_module_schema_ : System.Collections.Generic.IComparer<Zaltario.UPerm.Config.SchemaHasScheme.___lop_key_module_schema_>
		{
			public int Compare(Zaltario.UPerm.Config.SchemaHasScheme.___lop_key_module_schema_ one, Zaltario.UPerm.Config.SchemaHasScheme.___lop_key_module_schema_ other)
			{
				// Keys are compared step by step. A difference in Field(0) decides first. module_
				// is only compared when Field(0) is 2, and schema_ is only compared when Field(1)
				// is 2. For example, two keys whose Field(0) is 2 with modules "a" and "b" compare
				// as negative, whatever their later fields hold.
				Int32 _diff = one.__prefix.Field(0) - other.__prefix.Field(0);
				if(_diff != 0) return _diff;
				if(one.__prefix.Field(0) != 2) return 0;
				_diff= String.Compare(one.module_, other.module_, StringComparison.Ordinal);
				if(_diff != 0) return _diff;
				_diff = one.__prefix.Field(1) - other.__prefix.Field(1);
				if(_diff != 0) return _diff;
				if(one.__prefix.Field(1) != 2) return 0;
				_diff= String.Compare(one.schema_, other.schema_, StringComparison.Ordinal);
				if(_diff != 0) return _diff;
				_diff = one.__prefix.Field(2) - other.__prefix.Field(2);
				if(_diff != 0) return _diff;
				return 0;
			}
		}
	}
}
