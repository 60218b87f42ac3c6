/*
 * Serializes a capabilities row as two strings, name_ then value_, using the same String
 * marshaller for both. Because both fields share a type, reversing the order on only one side
 * would not break decoding; it would silently swap name and value. The returning Unmarshall
 * delegates to the out overload, so there is one read path.
 */
using System;
using System.IO;

namespace TalreLio.Zaltario.UPerm.Config.Capabilities
{
    /// <summary>
    /// Marshaller structure for the Zaltario.UPerm.Config.Capabilities.RowType value type.
    /// Use these structures to marshall variables of type Zaltario.UPerm.Config.Capabilities.RowType.
    /// </summary>
    public struct RowType : global::Zaltario.UBase.IMarshaller<global::Zaltario.UPerm.Config.Capabilities.RowType>
    {
        public void Marshall(BinaryWriter sink, global::Zaltario.UPerm.Config.Capabilities.RowType value)
        {
            this.Marshall(sink, ref value);
        }
        /// <summary>
        /// Write order name_, value_ must match the read order in the out-parameter Unmarshall
        /// below.
        /// </summary>
        public void Marshall(BinaryWriter sink, ref global::Zaltario.UPerm.Config.Capabilities.RowType value)
        {
            global::TalreLio.System.String cname_ = new global::TalreLio.System.String();
            cname_.Marshall(sink, ref value.name_);
            global::TalreLio.System.String cvalue_ = new global::TalreLio.System.String();
            cvalue_.Marshall(sink, ref value.value_);
        }

        /// <summary>
        /// Reads name_ first, then value_. Each out argument fills one field of the result
        /// directly.
        /// </summary>
        public void Unmarshall(BinaryReader source, out global::Zaltario.UPerm.Config.Capabilities.RowType value)
        {
            global::TalreLio.System.String cname_ = new global::TalreLio.System.String();
            cname_.Unmarshall(source, out value.name_);
            global::TalreLio.System.String cvalue_ = new global::TalreLio.System.String();
            cvalue_.Unmarshall(source, out value.value_);
        }
    
        public global::Zaltario.UPerm.Config.Capabilities.RowType Unmarshall(BinaryReader source)
        {
            global::Zaltario.UPerm.Config.Capabilities.RowType value;
            this.Unmarshall(source, out value);
            return value;
        }
    }
}
