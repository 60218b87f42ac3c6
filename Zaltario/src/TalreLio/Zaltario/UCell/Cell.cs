/*
 * Converts a Zaltario.UCell.Cell to and from a binary stream as two parts, its Id followed by its
 * DynamicType, each handled by the matching UBase marshaller. The stream carries no field tags, so
 * the write and the read must keep the same order. Other marshallers, such as ChangeOperation and
 * UserGroupCell, reuse this one for their cell_ field.
 */
using System.IO;

namespace TalreLio.Zaltario.UCell
{
    /// <summary>
    /// Marshaller structure for the Zaltario.UCell.Cell value type.
    /// Use these structures to marshall variables of type Zaltario.UCell.Cell.
    /// </summary>
    public struct Cell : global::Zaltario.UBase.IMarshaller<global::Zaltario.UCell.Cell>
    {
        /// <summary>
        /// Forwards to the ref overload, so both Marshall overloads produce identical bytes.
        /// </summary>
        public void Marshall(BinaryWriter sink, global::Zaltario.UCell.Cell value)
        {
            this.Marshall(sink, ref value);
        }
        public void Marshall(BinaryWriter sink, ref global::Zaltario.UCell.Cell value)
        {
            global::TalreLio.Zaltario.UBase.Id cId = new global::TalreLio.Zaltario.UBase.Id();
            global::TalreLio.Zaltario.UBase.Symbol cDynamicType = new global::TalreLio.Zaltario.UBase.Symbol();
            cId.Marshall(sink, value.Id);
            cDynamicType.Marshall(sink, value.DynamicType);
        }

        public void Unmarshall(BinaryReader source, out global::Zaltario.UCell.Cell value)
        {
            value = this.Unmarshall(source);
        }

        public global::Zaltario.UCell.Cell Unmarshall(BinaryReader source)
        {
            global::Zaltario.UBase.Id cId;
            global::Zaltario.UBase.Symbol cDynamicType;
            global::TalreLio.Zaltario.UBase.Id cIdMarshaller = new global::TalreLio.Zaltario.UBase.Id();
            global::TalreLio.Zaltario.UBase.Symbol cDynamicTypeMarshaller = new global::TalreLio.Zaltario.UBase.Symbol();
            cIdMarshaller.Unmarshall(source, out cId);
            cDynamicTypeMarshaller.Unmarshall(source, out cDynamicType);

            // Builds the cell from the two decoded parts plus a fixed constant third argument, the
            // same one passed by the Group, User and WindowsAuthenticatedUser marshallers.
            return new global::Zaltario.UCell.Cell(cId, cDynamicType, 53766315);
        }
    }
}
