/*
 * Serializes a user password record as user_ (an Id and a Symbol), scheme_ (one Int32), then
 * password_ as a ZeroedBinaryString. The out-parameter Unmarshall reads them in the same order,
 * and the returning overload wraps it. UserAuthData writes scheme_ before user_, so a mix-up
 * between these two record types would misread the leading bytes.
 */
using System.IO;

namespace TalreLio.Zaltario.UPerm.Config
{
    /// <summary>
    /// Marshaller structure for the Zaltario.UPerm.Config.UserPassword value type.
    /// Use these structures to marshall variables of type Zaltario.UPerm.Config.UserPassword.
    /// </summary>
    public struct UserPassword : global::Zaltario.UBase.IMarshaller<global::Zaltario.UPerm.Config.UserPassword>
    {
        public void Marshall(BinaryWriter sink, global::Zaltario.UPerm.Config.UserPassword value)
        {
            this.Marshall(sink, ref value);
        }
        /// <summary>
        /// The order user_, scheme_, password_ is the wire layout and must match the reader below.
        /// </summary>
        public void Marshall(BinaryWriter sink, ref global::Zaltario.UPerm.Config.UserPassword value)
        {
            global::TalreLio.Zaltario.UPerm.User cuser_ = new global::TalreLio.Zaltario.UPerm.User();
            cuser_.Marshall(sink, ref value.user_);
            global::TalreLio.Zaltario.UPerm.Scheme cscheme_ = new global::TalreLio.Zaltario.UPerm.Scheme();
            cscheme_.Marshall(sink, ref value.scheme_);
            global::TalreLio.Zaltario.UBase.ZeroedBinaryString cpassword_ = new global::TalreLio.Zaltario.UBase.ZeroedBinaryString();
            cpassword_.Marshall(sink, ref value.password_);
        }

        /// <summary>
        /// Fills each field of the out value in write order. scheme_ is cast from the decoded Int32
        /// by the Scheme marshaller.
        /// </summary>
        public void Unmarshall(BinaryReader source, out global::Zaltario.UPerm.Config.UserPassword value)
        {
            global::TalreLio.Zaltario.UPerm.User cuser_ = new global::TalreLio.Zaltario.UPerm.User();
            cuser_.Unmarshall(source, out value.user_);
            global::TalreLio.Zaltario.UPerm.Scheme cscheme_ = new global::TalreLio.Zaltario.UPerm.Scheme();
            cscheme_.Unmarshall(source, out value.scheme_);
            global::TalreLio.Zaltario.UBase.ZeroedBinaryString cpassword_ = new global::TalreLio.Zaltario.UBase.ZeroedBinaryString();
            cpassword_.Unmarshall(source, out value.password_);
        }
    
        /// <summary>
        /// Returns the value filled by the out overload.
        /// </summary>
        public global::Zaltario.UPerm.Config.UserPassword Unmarshall(BinaryReader source)
        {
            global::Zaltario.UPerm.Config.UserPassword value;
            this.Unmarshall(source, out value);
            return value;
        }
    }
}
