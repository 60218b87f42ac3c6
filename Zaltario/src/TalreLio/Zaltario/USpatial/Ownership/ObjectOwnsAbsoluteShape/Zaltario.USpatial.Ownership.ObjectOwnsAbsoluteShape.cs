/*
 * Writes and reads an ObjectOwnsAbsoluteShape row as a flat binary record: the owner UObject, then
 * the role Symbol, then the shape, each handed to its own field marshaller. Both directions walk
 * the fields in that same order, since nothing here records which field comes next, and a swapped
 * step would misread every later field.
 */
namespace TalreLio.Zaltario.USpatial.Ownership.ObjectOwnsAbsoluteShape
{
    public struct RowType : global::Zaltario.UBase.IMarshaller<global::Zaltario.USpatial.Ownership.ObjectOwnsAbsoluteShape.RowType>
    {
        /// <summary>
        /// Takes the row by value and forwards to the ref overload, so both overloads write the
        /// same bytes.
        /// </summary>
        public void Marshall(
          global::System.IO.BinaryWriter sink,
          global::Zaltario.USpatial.Ownership.ObjectOwnsAbsoluteShape.RowType value)
        {
            this.Marshall(sink, ref value);
        }

        public void Marshall(
          global::System.IO.BinaryWriter sink,
          ref global::Zaltario.USpatial.Ownership.ObjectOwnsAbsoluteShape.RowType value)
        {
            TalreLio.Zaltario.UBase.UObject marshaller1 = new TalreLio.Zaltario.UBase.UObject();
            marshaller1.Marshall(sink, ref value.owner_);
            TalreLio.Zaltario.UBase.Symbol marshaller2 = new TalreLio.Zaltario.UBase.Symbol();
            marshaller2.Marshall(sink, ref value.role_);
            Shape marshaller3 = new Shape();
            marshaller3.Marshall(sink, ref value.shape_);
        }

        /// <summary>
        /// Fills value field by field through out arguments, in the order they were written; once
        /// all three are assigned the struct is definitely assigned, so it needs no separate
        /// initialisation.
        /// </summary>
        public void Unmarshall(
          global::System.IO.BinaryReader source,
          out global::Zaltario.USpatial.Ownership.ObjectOwnsAbsoluteShape.RowType value)
        {
            TalreLio.Zaltario.UBase.UObject marshaller1 = new TalreLio.Zaltario.UBase.UObject();
            marshaller1.Unmarshall(source, out value.owner_);
            TalreLio.Zaltario.UBase.Symbol marshaller2 = new TalreLio.Zaltario.UBase.Symbol();
            marshaller2.Unmarshall(source, out value.role_);
            Shape marshaller3 = new Shape();
            marshaller3.Unmarshall(source, out value.shape_);
        }

        public global::Zaltario.USpatial.Ownership.ObjectOwnsAbsoluteShape.RowType Unmarshall(
          global::System.IO.BinaryReader source)
        {
            global::Zaltario.USpatial.Ownership.ObjectOwnsAbsoluteShape.RowType rowType;
            this.Unmarshall(source, out rowType);
            return rowType;
        }
    }
}
