/*
 * Converts a Zaltario.UPerm.User to and from a stream as its Id followed by its DynamicType,
 * through the UBase Id and Symbol marshallers. The layout is the same as for Group and Cell.
 * Several configuration records embed their user_ field through this marshaller.
 */
using System.IO;

namespace TalreLio.Zaltario.UPerm
{
    /// <summary>
    /// Marshaller structure for the Zaltario.UPerm.User value type.
    /// Use these structures to marshall variables of type Zaltario.UPerm.User.
    /// </summary>
    public struct User : global::Zaltario.UBase.IMarshaller<global::Zaltario.UPerm.User>
    {
        public void Marshall(BinaryWriter sink, global::Zaltario.UPerm.User value)
        {
            this.Marshall(sink, ref value);
        }
        /// <summary>
        /// Id is written before DynamicType, the order the returning Unmarshall expects.
        /// </summary>
        public void Marshall(BinaryWriter sink, ref global::Zaltario.UPerm.User value)
        {
            global::TalreLio.Zaltario.UBase.Id cId = new global::TalreLio.Zaltario.UBase.Id();
            global::TalreLio.Zaltario.UBase.Symbol cDynamicType = new global::TalreLio.Zaltario.UBase.Symbol();
            cId.Marshall(sink, value.Id);
            cDynamicType.Marshall(sink, value.DynamicType);
        }

        public void Unmarshall(BinaryReader source, out global::Zaltario.UPerm.User value)
        {
            value = this.Unmarshall(source);
        }

        public global::Zaltario.UPerm.User Unmarshall(BinaryReader source)
        {
            global::Zaltario.UBase.Id cId;
            global::Zaltario.UBase.Symbol cDynamicType;
            global::TalreLio.Zaltario.UBase.Id cIdMarshaller = new global::TalreLio.Zaltario.UBase.Id();
            global::TalreLio.Zaltario.UBase.Symbol cDynamicTypeMarshaller = new global::TalreLio.Zaltario.UBase.Symbol();
            cIdMarshaller.Unmarshall(source, out cId);
            cDynamicTypeMarshaller.Unmarshall(source, out cDynamicType);

            // Constructs the user from the two decoded parts and the same fixed constant third
            // argument used in the Group and Cell marshallers.
            return new global::Zaltario.UPerm.User(cId, cDynamicType, 53766315);
        }
    }
}
