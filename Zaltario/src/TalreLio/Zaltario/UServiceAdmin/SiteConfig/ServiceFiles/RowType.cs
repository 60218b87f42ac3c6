/*
 * Serialises the files row of a service at a given version: the service, its version, a set of
 * target architectures, a map of programs, a map of libraries and a set of data entries. Each
 * collection goes through a generic TalreLio collection marshaller. Its type arguments pair every
 * element, key or value type with the marshaller that encodes it. Marshall and Unmarshall walk the
 * six fields in the same order. The collection marshallers nest, so a map of sets reuses the set
 * marshaller for each value.
 */
namespace TalreLio.Zaltario.UServiceAdmin.SiteConfig.ServiceFiles {
    public struct RowType : global::Zaltario.UBase.IMarshaller<global::Zaltario.UServiceAdmin.SiteConfig.ServiceFiles.RowType> 
    {
        public void Marshall(global::System.IO.BinaryWriter sink, global::Zaltario.UServiceAdmin.SiteConfig.ServiceFiles.RowType value)
        {
            Marshall(sink, ref value);
        }


        public void Marshall(global::System.IO.BinaryWriter sink, ref global::Zaltario.UServiceAdmin.SiteConfig.ServiceFiles.RowType value)
        {
            Service service = new Service(); service.Marshall(sink, ref value.service_);
            Version version = new Version(); version.Marshall(sink, ref value.version_);
            // SortedSet takes the element type and its marshaller, here plain strings with the
            // TalreLio String marshaller.
            TalreLio.System.Collections.Generic.SortedSet<global::System.String, TalreLio.System.String> architectures = new TalreLio.System.Collections.Generic.SortedSet<global::System.String, TalreLio.System.String>(); architectures.Marshall(sink, ref value.architectures_);
            // SortedDictionary takes four type arguments: key type, key marshaller, value type and
            // value marshaller. Here programs maps string keys to string values.
            TalreLio.System.Collections.Generic.SortedDictionary<global::System.String, TalreLio.System.String, global::System.String, TalreLio.System.String> programs = new TalreLio.System.Collections.Generic.SortedDictionary<global::System.String, TalreLio.System.String, global::System.String, TalreLio.System.String>(); programs.Marshall(sink, ref value.programs_);
            // Here the value type is itself a sorted set of strings. Each dictionary value is
            // encoded by the SortedSet marshaller, which in turn uses the String marshaller for
            // its elements.
            TalreLio.System.Collections.Generic.SortedDictionary<global::System.String, TalreLio.System.String, global::System.Collections.Generic.SortedSet<global::System.String>, TalreLio.System.Collections.Generic.SortedSet<global::System.String, TalreLio.System.String>> libraries = new TalreLio.System.Collections.Generic.SortedDictionary<global::System.String, TalreLio.System.String, global::System.Collections.Generic.SortedSet<global::System.String>, TalreLio.System.Collections.Generic.SortedSet<global::System.String, TalreLio.System.String>>(); libraries.Marshall(sink, ref value.libraries_);
            // data is written last and has the same string-set shape as architectures, so only
            // position tells the two apart when reading.
            TalreLio.System.Collections.Generic.SortedSet<global::System.String, TalreLio.System.String> data = new TalreLio.System.Collections.Generic.SortedSet<global::System.String, TalreLio.System.String>(); data.Marshall(sink, ref value.data_);
        }


        /// <summary>
        /// Reads the six fields in Marshall's order. Every field of the out row has to be assigned
        /// here for the method to compile.
        /// </summary>
        public void Unmarshall(global::System.IO.BinaryReader source, out global::Zaltario.UServiceAdmin.SiteConfig.ServiceFiles.RowType value)
        {
            Service service = new Service(); service.Unmarshall(source, out value.service_);
            Version version = new Version(); version.Unmarshall(source, out value.version_);
            TalreLio.System.Collections.Generic.SortedSet<global::System.String, TalreLio.System.String> architectures = new TalreLio.System.Collections.Generic.SortedSet<global::System.String, TalreLio.System.String>(); architectures.Unmarshall(source, out value.architectures_);
            TalreLio.System.Collections.Generic.SortedDictionary<global::System.String, TalreLio.System.String, global::System.String, TalreLio.System.String> programs = new TalreLio.System.Collections.Generic.SortedDictionary<global::System.String, TalreLio.System.String, global::System.String, TalreLio.System.String>(); programs.Unmarshall(source, out value.programs_);
            TalreLio.System.Collections.Generic.SortedDictionary<global::System.String, TalreLio.System.String, global::System.Collections.Generic.SortedSet<global::System.String>, TalreLio.System.Collections.Generic.SortedSet<global::System.String, TalreLio.System.String>> libraries = new TalreLio.System.Collections.Generic.SortedDictionary<global::System.String, TalreLio.System.String, global::System.Collections.Generic.SortedSet<global::System.String>, TalreLio.System.Collections.Generic.SortedSet<global::System.String, TalreLio.System.String>>(); libraries.Unmarshall(source, out value.libraries_);
            TalreLio.System.Collections.Generic.SortedSet<global::System.String, TalreLio.System.String> data = new TalreLio.System.Collections.Generic.SortedSet<global::System.String, TalreLio.System.String>(); data.Unmarshall(source, out value.data_);
        }


        public global::Zaltario.UServiceAdmin.SiteConfig.ServiceFiles.RowType Unmarshall(global::System.IO.BinaryReader source)
        {
            global::Zaltario.UServiceAdmin.SiteConfig.ServiceFiles.RowType value; Unmarshall(source, out value);
            return value;
        }
    }
}
