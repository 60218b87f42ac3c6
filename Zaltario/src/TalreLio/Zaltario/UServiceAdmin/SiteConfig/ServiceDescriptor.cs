/*
 * Serializes a ServiceDescriptor as six fields in a fixed order: name, version, level, programs,
 * libraries and data. Strings, a Version, a Symbol and sorted collections of strings each go
 * through their own marshaller. The collection marshallers take type arguments in pairs, each
 * pairing a value type with the marshaller for that type. Unmarshall reads the six fields back in
 * the same order, and the returning form fills its result through the out form.
 */
#pragma warning disable 1591

namespace TalreLio.Zaltario.UServiceAdmin.SiteConfig {




public struct ServiceDescriptor : global::Zaltario.UBase.IMarshaller<global::Zaltario.UServiceAdmin.SiteConfig.ServiceDescriptor>
{
   public void Marshall(global::System.IO.BinaryWriter sink,global::Zaltario.UServiceAdmin.SiteConfig.ServiceDescriptor value) { Marshall(sink,ref value); }
   public void Marshall(global::System.IO.BinaryWriter sink,ref global::Zaltario.UServiceAdmin.SiteConfig.ServiceDescriptor value)
   {
      TalreLio.System.String _name = new TalreLio.System.String();
      _name.Marshall(sink,ref value.name);
      // Writes the nested Version with the Version struct in this namespace, which puts down
      // major, minor and build.
      TalreLio.Zaltario.UServiceAdmin.Version _version = new TalreLio.Zaltario.UServiceAdmin.Version();
      _version.Marshall(sink,ref value.version);
      // The level is a UBase Symbol, serialized the same way as the symbols in the other rows
      // here.
      TalreLio.Zaltario.UBase.Symbol _level = new TalreLio.Zaltario.UBase.Symbol();
      _level.Marshall(sink,ref value.level);
      // Programs is a sorted map from string to string. Its type arguments are key type, key
      // marshaller, value type and value marshaller, and both marshallers are the System String
      // marshaller.
      TalreLio.System.Collections.Generic.SortedDictionary<string,TalreLio.System.String,string,TalreLio.System.String> _programs = new TalreLio.System.Collections.Generic.SortedDictionary<string,TalreLio.System.String,string,TalreLio.System.String>();
      _programs.Marshall(sink,ref value.programs);
      // Libraries maps each string key to a sorted set of strings. The value marshaller is the
      // SortedSet marshaller, which uses the String marshaller for each member.
      TalreLio.System.Collections.Generic.SortedDictionary<string,TalreLio.System.String,global::System.Collections.Generic.SortedSet<string>,TalreLio.System.Collections.Generic.SortedSet<string,TalreLio.System.String>> _libraries = new TalreLio.System.Collections.Generic.SortedDictionary<string,TalreLio.System.String,global::System.Collections.Generic.SortedSet<string>,TalreLio.System.Collections.Generic.SortedSet<string,TalreLio.System.String>>();
      _libraries.Marshall(sink,ref value.libraries);
      // Data is a sorted set of strings, written last. It is the final field Unmarshall reads.
      TalreLio.System.Collections.Generic.SortedSet<string,TalreLio.System.String> _data = new TalreLio.System.Collections.Generic.SortedSet<string,TalreLio.System.String>();
      _data.Marshall(sink,ref value.data);
   }

   /// <summary>
   /// Reads the six fields in exactly the order Marshall wrote them. Every field of the out struct
   /// is assigned, so a new field on ServiceDescriptor must also be read here.
   /// </summary>
   public void Unmarshall(global::System.IO.BinaryReader source,out global::Zaltario.UServiceAdmin.SiteConfig.ServiceDescriptor value)
   {
      TalreLio.System.String _name = new TalreLio.System.String();
      _name.Unmarshall(source,out value.name);
      TalreLio.Zaltario.UServiceAdmin.Version _version = new TalreLio.Zaltario.UServiceAdmin.Version();
      _version.Unmarshall(source,out value.version);
      TalreLio.Zaltario.UBase.Symbol _level = new TalreLio.Zaltario.UBase.Symbol();
      _level.Unmarshall(source,out value.level);
      TalreLio.System.Collections.Generic.SortedDictionary<string,TalreLio.System.String,string,TalreLio.System.String> _programs = new TalreLio.System.Collections.Generic.SortedDictionary<string,TalreLio.System.String,string,TalreLio.System.String>();
      _programs.Unmarshall(source,out value.programs);
      TalreLio.System.Collections.Generic.SortedDictionary<string,TalreLio.System.String,global::System.Collections.Generic.SortedSet<string>,TalreLio.System.Collections.Generic.SortedSet<string,TalreLio.System.String>> _libraries = new TalreLio.System.Collections.Generic.SortedDictionary<string,TalreLio.System.String,global::System.Collections.Generic.SortedSet<string>,TalreLio.System.Collections.Generic.SortedSet<string,TalreLio.System.String>>();
      _libraries.Unmarshall(source,out value.libraries);
      TalreLio.System.Collections.Generic.SortedSet<string,TalreLio.System.String> _data = new TalreLio.System.Collections.Generic.SortedSet<string,TalreLio.System.String>();
      _data.Unmarshall(source,out value.data);
   }

   public global::Zaltario.UServiceAdmin.SiteConfig.ServiceDescriptor Unmarshall(global::System.IO.BinaryReader source)
   {
      global::Zaltario.UServiceAdmin.SiteConfig.ServiceDescriptor result; Unmarshall(source,out result); return result;
   }
}
} // namespace
