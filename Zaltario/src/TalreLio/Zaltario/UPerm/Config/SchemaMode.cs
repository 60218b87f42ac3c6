/*
 * Serializes a schema mode as module_ and schema_, both strings, followed by mode_ as a single
 * Int32 through the AuthMode marshaller. The out-parameter Unmarshall reads the three fields back
 * in that order, and the returning overload wraps it. Because module_ and schema_ are both
 * strings, swapping them on only one side would not fail; it would exchange the two values.
 */
using System;
using System.IO;

namespace TalreLio.Zaltario.UPerm.Config
{
    /// <summary>
    /// Marshaller structure for the Zaltario.UPerm.Config.SchemaMode value type.
    /// Use these structures to marshall variables of type Zaltario.UPerm.Config.SchemaMode.
    /// </summary>
    public struct SchemaMode : global::Zaltario.UBase.IMarshaller<global::Zaltario.UPerm.Config.SchemaMode>
    {
        public void Marshall(BinaryWriter sink, global::Zaltario.UPerm.Config.SchemaMode value)
        {
            this.Marshall(sink, ref value);
        }
        /// <summary>
        /// Wire layout is String module_, String schema_, Int32 mode_. Any change here needs the
        /// same change in the reader below.
        /// </summary>
        public void Marshall(BinaryWriter sink, ref global::Zaltario.UPerm.Config.SchemaMode value)
        {
            global::TalreLio.System.String cmodule_ = new global::TalreLio.System.String();
            cmodule_.Marshall(sink, ref value.module_);
            global::TalreLio.System.String cschema_ = new global::TalreLio.System.String();
            cschema_.Marshall(sink, ref value.schema_);
            global::TalreLio.Zaltario.UPerm.AuthMode cmode_ = new global::TalreLio.Zaltario.UPerm.AuthMode();
            cmode_.Marshall(sink, ref value.mode_);
        }

        /// <summary>
        /// Fills the out value one field at a time, in the order Marshall wrote them.
        /// </summary>
        public void Unmarshall(BinaryReader source, out global::Zaltario.UPerm.Config.SchemaMode value)
        {
            global::TalreLio.System.String cmodule_ = new global::TalreLio.System.String();
            cmodule_.Unmarshall(source, out value.module_);
            global::TalreLio.System.String cschema_ = new global::TalreLio.System.String();
            cschema_.Unmarshall(source, out value.schema_);
            global::TalreLio.Zaltario.UPerm.AuthMode cmode_ = new global::TalreLio.Zaltario.UPerm.AuthMode();
            cmode_.Unmarshall(source, out value.mode_);
        }
    
        /// <summary>
        /// Returns the value filled by the out overload.
        /// </summary>
        public global::Zaltario.UPerm.Config.SchemaMode Unmarshall(BinaryReader source)
        {
            global::Zaltario.UPerm.Config.SchemaMode value;
            this.Unmarshall(source, out value);
            return value;
        }
    }
}
