/*
 * Converts a SchemaScheme row to and from a binary stream. Each field goes through its own
 * marshaller in a fixed order: module_, then schema_, then scheme_. Unmarshall reads the fields
 * back in that same order, so any change to the field order or the field types has to be made to
 * both directions together.
 */
using System;
using System.IO;
using Zaltario.UPerm.Config;
using ELNEZA=Zaltario.UCore.Network;
namespace TalreLio.Zaltario.UPerm.Config
{
	public struct SchemaScheme : global::Zaltario.UBase.IMarshaller<global::Zaltario.UPerm.Config.SchemaScheme>
	{
		public void Marshall(global::System.IO.BinaryWriter sink,global::Zaltario.UPerm.Config.SchemaScheme value)
		{
			Marshall(sink, ref value);
		}
		public void Marshall(global::System.IO.BinaryWriter sink, ref global::Zaltario.UPerm.Config.SchemaScheme value)
		{
			TalreLio.System.String __module_=new TalreLio.System.String();
			__module_.Marshall(sink, ref value.module_);
			TalreLio.System.String __schema_=new TalreLio.System.String();
			__schema_.Marshall(sink, ref value.schema_);
			Zaltario.UPerm.Config.Scheme __scheme_=new Zaltario.UPerm.Config.Scheme();
			__scheme_.Marshall(sink, ref value.scheme_);
		}

		/// <summary>
		/// Fills value one field at a time straight from the reader, so the stream must be
		/// positioned at the start of a row written by Marshall. A stream that ends early or holds
		/// other data leaves the result up to the field marshallers.
		/// </summary>
		public void Unmarshall(global::System.IO.BinaryReader source,out global::Zaltario.UPerm.Config.SchemaScheme value)
		{
			TalreLio.System.String __module_=new TalreLio.System.String();
			__module_.Unmarshall(source, out value.module_);
			TalreLio.System.String __schema_=new TalreLio.System.String();
			__schema_.Unmarshall(source, out value.schema_);
			Zaltario.UPerm.Config.Scheme __scheme_=new Zaltario.UPerm.Config.Scheme();
			__scheme_.Unmarshall(source, out value.scheme_);
		}

		public global::Zaltario.UPerm.Config.SchemaScheme Unmarshall(global::System.IO.BinaryReader source)
		{
			global::Zaltario.UPerm.Config.SchemaScheme __ret;
			Unmarshall(source, out __ret);
			return __ret;
		}
	}
}
