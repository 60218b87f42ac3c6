/*
 * Converts a Zaltario.UPerm.WindowsAuthenticatedUser to and from a stream as its Id followed by
 * its DynamicType. It uses the same two-part layout as User and Group, so those bytes could decode
 * as any of them; only the marshaller the caller chooses fixes the resulting type.
 */
using System.IO;

namespace TalreLio.Zaltario.UPerm
{
    /// <summary>
    /// Marshaller structure for the Zaltario.UPerm.WindowsAuthenticatedUser value type.
    /// Use these structures to marshall variables of type Zaltario.UPerm.WindowsAuthenticatedUser.
    /// </summary>
    public struct WindowsAuthenticatedUser : global::Zaltario.UBase.IMarshaller<global::Zaltario.UPerm.WindowsAuthenticatedUser>
    {
        public void Marshall(BinaryWriter sink, global::Zaltario.UPerm.WindowsAuthenticatedUser value)
        {
            this.Marshall(sink, ref value);
        }
        /// <summary>
        /// Writes Id then DynamicType. Changing either the order or the marshallers here requires
        /// the same change in the reader below.
        /// </summary>
        public void Marshall(BinaryWriter sink, ref global::Zaltario.UPerm.WindowsAuthenticatedUser value)
        {
            global::TalreLio.Zaltario.UBase.Id cId = new global::TalreLio.Zaltario.UBase.Id();
            global::TalreLio.Zaltario.UBase.Symbol cDynamicType = new global::TalreLio.Zaltario.UBase.Symbol();
            cId.Marshall(sink, value.Id);
            cDynamicType.Marshall(sink, value.DynamicType);
        }

        public void Unmarshall(BinaryReader source, out global::Zaltario.UPerm.WindowsAuthenticatedUser value)
        {
            value = this.Unmarshall(source);
        }

        public global::Zaltario.UPerm.WindowsAuthenticatedUser Unmarshall(BinaryReader source)
        {
            global::Zaltario.UBase.Id cId;
            global::Zaltario.UBase.Symbol cDynamicType;
            global::TalreLio.Zaltario.UBase.Id cIdMarshaller = new global::TalreLio.Zaltario.UBase.Id();
            global::TalreLio.Zaltario.UBase.Symbol cDynamicTypeMarshaller = new global::TalreLio.Zaltario.UBase.Symbol();
            cIdMarshaller.Unmarshall(source, out cId);
            cDynamicTypeMarshaller.Unmarshall(source, out cDynamicType);

            // Builds the result from the decoded Id and DynamicType, passing the same fixed
            // constant third argument as the User marshaller.
            return new global::Zaltario.UPerm.WindowsAuthenticatedUser(cId, cDynamicType, 53766315);
        }
    }
}
