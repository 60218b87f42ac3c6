/*
 * Converts a Zaltario.UPerm.Group to and from a stream as its Id followed by its DynamicType,
 * using the UBase Id and Symbol marshallers. The layout matches User, Cell and
 * WindowsAuthenticatedUser, so the bytes alone do not show which of these was written. Many
 * configuration records embed a Group through this marshaller.
 */
using System.IO;

namespace TalreLio.Zaltario.UPerm
{
    /// <summary>
    /// Marshaller structure for the Zaltario.UPerm.Group value type.
    /// Use these structures to marshall variables of type Zaltario.UPerm.Group.
    /// </summary>
    public struct Group : global::Zaltario.UBase.IMarshaller<global::Zaltario.UPerm.Group>
    {
        public void Marshall(BinaryWriter sink, global::Zaltario.UPerm.Group value)
        {
            this.Marshall(sink, ref value);
        }
        /// <summary>
        /// Writes Id first, then DynamicType. The returning Unmarshall reads them in that order.
        /// </summary>
        public void Marshall(BinaryWriter sink, ref global::Zaltario.UPerm.Group value)
        {
            global::TalreLio.Zaltario.UBase.Id cId = new global::TalreLio.Zaltario.UBase.Id();
            global::TalreLio.Zaltario.UBase.Symbol cDynamicType = new global::TalreLio.Zaltario.UBase.Symbol();
            cId.Marshall(sink, value.Id);
            cDynamicType.Marshall(sink, value.DynamicType);
        }

        public void Unmarshall(BinaryReader source, out global::Zaltario.UPerm.Group value)
        {
            value = this.Unmarshall(source);
        }

        public global::Zaltario.UPerm.Group Unmarshall(BinaryReader source)
        {
            global::Zaltario.UBase.Id cId;
            global::Zaltario.UBase.Symbol cDynamicType;
            global::TalreLio.Zaltario.UBase.Id cIdMarshaller = new global::TalreLio.Zaltario.UBase.Id();
            global::TalreLio.Zaltario.UBase.Symbol cDynamicTypeMarshaller = new global::TalreLio.Zaltario.UBase.Symbol();
            cIdMarshaller.Unmarshall(source, out cId);
            cDynamicTypeMarshaller.Unmarshall(source, out cDynamicType);

            // Rebuilds the group from the decoded Id and DynamicType plus the same fixed constant
            // third argument used by the Cell and User marshallers.
            return new global::Zaltario.UPerm.Group(cId, cDynamicType, 53766315);
        }
    }
}
