/*
 * Serializes group properties as group_ (Id then Symbol through the Group marshaller), then name_
 * as a ZeroedBinaryString, then desc_ as a String. The out-parameter Unmarshall reads the same
 * three fields in the same order. The returning overload wraps it so that both read paths stay
 * identical.
 */
using System;
using System.IO;

namespace TalreLio.Zaltario.UPerm.Config
{
    /// <summary>
    /// Marshaller structure for the Zaltario.UPerm.Config.GroupProperties value type.
    /// Use these structures to marshall variables of type Zaltario.UPerm.Config.GroupProperties.
    /// </summary>
    public struct GroupProperties : global::Zaltario.UBase.IMarshaller<global::Zaltario.UPerm.Config.GroupProperties>
    {
        public void Marshall(BinaryWriter sink, global::Zaltario.UPerm.Config.GroupProperties value)
        {
            this.Marshall(sink, ref value);
        }
        /// <summary>
        /// The field order group_, name_, desc_ defines the wire layout and must match the reads
        /// below.
        /// </summary>
        public void Marshall(BinaryWriter sink, ref global::Zaltario.UPerm.Config.GroupProperties value)
        {
            global::TalreLio.Zaltario.UPerm.Group cgroup_ = new global::TalreLio.Zaltario.UPerm.Group();
            cgroup_.Marshall(sink, ref value.group_);
            global::TalreLio.Zaltario.UBase.ZeroedBinaryString cname_ = new global::TalreLio.Zaltario.UBase.ZeroedBinaryString();
            cname_.Marshall(sink, ref value.name_);
            global::TalreLio.System.String cdesc_ = new global::TalreLio.System.String();
            cdesc_.Marshall(sink, ref value.desc_);
        }

        /// <summary>
        /// Each out argument fills one field of the result. Reading name_ with the plain String
        /// marshaller, or desc_ with ZeroedBinaryString, would not match what Marshall wrote.
        /// </summary>
        public void Unmarshall(BinaryReader source, out global::Zaltario.UPerm.Config.GroupProperties value)
        {
            global::TalreLio.Zaltario.UPerm.Group cgroup_ = new global::TalreLio.Zaltario.UPerm.Group();
            cgroup_.Unmarshall(source, out value.group_);
            global::TalreLio.Zaltario.UBase.ZeroedBinaryString cname_ = new global::TalreLio.Zaltario.UBase.ZeroedBinaryString();
            cname_.Unmarshall(source, out value.name_);
            global::TalreLio.System.String cdesc_ = new global::TalreLio.System.String();
            cdesc_.Unmarshall(source, out value.desc_);
        }
    
        /// <summary>
        /// Delegates to the out overload and returns the filled local.
        /// </summary>
        public global::Zaltario.UPerm.Config.GroupProperties Unmarshall(BinaryReader source)
        {
            global::Zaltario.UPerm.Config.GroupProperties value;
            this.Unmarshall(source, out value);
            return value;
        }
    }
}
