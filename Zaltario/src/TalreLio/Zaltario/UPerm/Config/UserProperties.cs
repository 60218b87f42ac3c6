/*
 * Serializes user properties as user_ (an Id and a Symbol through the User marshaller), name_ as a
 * ZeroedBinaryString and desc_ as a String. This mirrors GroupProperties, with a User in place of
 * the Group. The out-parameter Unmarshall reads the fields back in the same order, and the
 * returning overload delegates to it.
 */
using System;
using System.IO;

namespace TalreLio.Zaltario.UPerm.Config
{
    /// <summary>
    /// Marshaller structure for the Zaltario.UPerm.Config.UserProperties value type.
    /// Use these structures to marshall variables of type Zaltario.UPerm.Config.UserProperties.
    /// </summary>
    public struct UserProperties : global::Zaltario.UBase.IMarshaller<global::Zaltario.UPerm.Config.UserProperties>
    {
        public void Marshall(BinaryWriter sink, global::Zaltario.UPerm.Config.UserProperties value)
        {
            this.Marshall(sink, ref value);
        }
        /// <summary>
        /// Writes user_, name_, desc_. The reader below must use the same order and the same
        /// marshaller for each field.
        /// </summary>
        public void Marshall(BinaryWriter sink, ref global::Zaltario.UPerm.Config.UserProperties value)
        {
            global::TalreLio.Zaltario.UPerm.User cuser_ = new global::TalreLio.Zaltario.UPerm.User();
            cuser_.Marshall(sink, ref value.user_);
            global::TalreLio.Zaltario.UBase.ZeroedBinaryString cname_ = new global::TalreLio.Zaltario.UBase.ZeroedBinaryString();
            cname_.Marshall(sink, ref value.name_);
            global::TalreLio.System.String cdesc_ = new global::TalreLio.System.String();
            cdesc_.Marshall(sink, ref value.desc_);
        }

        /// <summary>
        /// name_ and desc_ use different string marshallers, so the encodings differ, and they must
        /// be read with the same marshallers Marshall used.
        /// </summary>
        public void Unmarshall(BinaryReader source, out global::Zaltario.UPerm.Config.UserProperties value)
        {
            global::TalreLio.Zaltario.UPerm.User cuser_ = new global::TalreLio.Zaltario.UPerm.User();
            cuser_.Unmarshall(source, out value.user_);
            global::TalreLio.Zaltario.UBase.ZeroedBinaryString cname_ = new global::TalreLio.Zaltario.UBase.ZeroedBinaryString();
            cname_.Unmarshall(source, out value.name_);
            global::TalreLio.System.String cdesc_ = new global::TalreLio.System.String();
            cdesc_.Unmarshall(source, out value.desc_);
        }
    
        /// <summary>
        /// Declares a local, fills it via the out overload and returns it.
        /// </summary>
        public global::Zaltario.UPerm.Config.UserProperties Unmarshall(BinaryReader source)
        {
            global::Zaltario.UPerm.Config.UserProperties value;
            this.Unmarshall(source, out value);
            return value;
        }
    }
}
