/*
 * Serializes user authentication data as scheme_ (one Int32), user_ (an Id and a Symbol), salt_ as
 * a UInt32, and auth_data_ as a ZeroedBinaryString, in that order. The out-parameter Unmarshall
 * reads the fields back in the same order, and the returning overload wraps it. The order differs
 * from UserPassword, which writes user_ before scheme_, so the two layouts are not
 * interchangeable.
 */
using System;
using System.IO;

namespace TalreLio.Zaltario.UPerm.Config
{
    /// <summary>
    /// Marshaller structure for the Zaltario.UPerm.Config.UserAuthData value type.
    /// Use these structures to marshall variables of type Zaltario.UPerm.Config.UserAuthData.
    /// </summary>
    public struct UserAuthData : global::Zaltario.UBase.IMarshaller<global::Zaltario.UPerm.Config.UserAuthData>
    {
        public void Marshall(BinaryWriter sink, global::Zaltario.UPerm.Config.UserAuthData value)
        {
            this.Marshall(sink, ref value);
        }
        /// <summary>
        /// scheme_ comes first here, ahead of user_, unlike UserPassword. Keep this order in step
        /// with the reader below.
        /// </summary>
        public void Marshall(BinaryWriter sink, ref global::Zaltario.UPerm.Config.UserAuthData value)
        {
            global::TalreLio.Zaltario.UPerm.Scheme cscheme_ = new global::TalreLio.Zaltario.UPerm.Scheme();
            cscheme_.Marshall(sink, ref value.scheme_);
            global::TalreLio.Zaltario.UPerm.User cuser_ = new global::TalreLio.Zaltario.UPerm.User();
            cuser_.Marshall(sink, ref value.user_);
            // salt_ uses the UInt32 marshaller, an unsigned 32-bit field.
            global::TalreLio.System.UInt32 csalt_ = new global::TalreLio.System.UInt32();
            csalt_.Marshall(sink, ref value.salt_);
            global::TalreLio.Zaltario.UBase.ZeroedBinaryString cauth_data_ = new global::TalreLio.Zaltario.UBase.ZeroedBinaryString();
            cauth_data_.Marshall(sink, ref value.auth_data_);
        }

        /// <summary>
        /// Reads scheme_, user_, salt_ and auth_data_ in write order, each directly into a field of
        /// the out value.
        /// </summary>
        public void Unmarshall(BinaryReader source, out global::Zaltario.UPerm.Config.UserAuthData value)
        {
            global::TalreLio.Zaltario.UPerm.Scheme cscheme_ = new global::TalreLio.Zaltario.UPerm.Scheme();
            cscheme_.Unmarshall(source, out value.scheme_);
            global::TalreLio.Zaltario.UPerm.User cuser_ = new global::TalreLio.Zaltario.UPerm.User();
            cuser_.Unmarshall(source, out value.user_);
            global::TalreLio.System.UInt32 csalt_ = new global::TalreLio.System.UInt32();
            csalt_.Unmarshall(source, out value.salt_);
            global::TalreLio.Zaltario.UBase.ZeroedBinaryString cauth_data_ = new global::TalreLio.Zaltario.UBase.ZeroedBinaryString();
            cauth_data_.Unmarshall(source, out value.auth_data_);
        }
    
        /// <summary>
        /// Returns the value populated by the out overload.
        /// </summary>
        public global::Zaltario.UPerm.Config.UserAuthData Unmarshall(BinaryReader source)
        {
            global::Zaltario.UPerm.Config.UserAuthData value;
            this.Unmarshall(source, out value);
            return value;
        }
    }
}
