/*
 * Binary marshaller for an ObjectOwnsShape row, writing the owner UObject, the role Symbol and the
 * shape in that order and reading them back in the same order. The layout matches the
 * ObjectOwnsAbsoluteShape row marshaller field for field, so the two record kinds cannot be told
 * apart from their bytes alone, and the caller has to know which one it is reading.
 */
namespace TalreLio.Zaltario.USpatial.Ownership.ObjectOwnsShape
{
    public struct RowType : global::Zaltario.UBase.IMarshaller<global::Zaltario.USpatial.Ownership.ObjectOwnsShape.RowType>
    {
        public void Marshall(
          global::System.IO.BinaryWriter sink,
          global::Zaltario.USpatial.Ownership.ObjectOwnsShape.RowType value)
        {
            this.Marshall(sink, ref value);
        }

        /// <summary>
        /// Each field goes to a fresh marshaller instance by ref, so the field itself is passed
        /// rather than a copy of it.
        /// </summary>
        public void Marshall(
          global::System.IO.BinaryWriter sink,
          ref global::Zaltario.USpatial.Ownership.ObjectOwnsShape.RowType value)
        {
            TalreLio.Zaltario.UBase.UObject marshaller1 = new TalreLio.Zaltario.UBase.UObject();
            marshaller1.Marshall(sink, ref value.owner_);
            TalreLio.Zaltario.UBase.Symbol marshaller2 = new TalreLio.Zaltario.UBase.Symbol();
            marshaller2.Marshall(sink, ref value.role_);
            Shape marshaller3 = new Shape();
            marshaller3.Marshall(sink, ref value.shape_);
        }

        public void Unmarshall(
          global::System.IO.BinaryReader source,
          out global::Zaltario.USpatial.Ownership.ObjectOwnsShape.RowType value)
        {
            TalreLio.Zaltario.UBase.UObject marshaller1 = new TalreLio.Zaltario.UBase.UObject();
            marshaller1.Unmarshall(source, out value.owner_);
            TalreLio.Zaltario.UBase.Symbol marshaller2 = new TalreLio.Zaltario.UBase.Symbol();
            marshaller2.Unmarshall(source, out value.role_);
            Shape marshaller3 = new Shape();
            marshaller3.Unmarshall(source, out value.shape_);
        }

        /// <summary>
        /// Returns the row instead of filling an out parameter; it consumes the same three fields
        /// from source as the out overload.
        /// </summary>
        public global::Zaltario.USpatial.Ownership.ObjectOwnsShape.RowType Unmarshall(
          global::System.IO.BinaryReader source)
        {
            global::Zaltario.USpatial.Ownership.ObjectOwnsShape.RowType rowType;
            this.Unmarshall(source, out rowType);
            return rowType;
        }
    }
}
