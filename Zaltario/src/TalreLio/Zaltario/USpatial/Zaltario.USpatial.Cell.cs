namespace TalreLio.Zaltario.USpatial
{
    /// <summary>
    /// Binary marshaller for Zaltario.USpatial.Cell. A cell goes on the wire as its Id followed by
    /// its DynamicType Symbol. Reader and writer must keep that same order, or every field read
    /// after it shifts.
    /// </summary>
    public struct Cell : global::Zaltario.UBase.IMarshaller<global::Zaltario.USpatial.Cell>
    {
        /// <summary>
        /// The by-value overload forwards to the ref overload, so there is a single encoding path
        /// to keep in step with Unmarshall.
        /// </summary>
        public void Marshall(
          global::System.IO.BinaryWriter sink,
          global::Zaltario.USpatial.Cell value)
        {
            this.Marshall(sink, ref value);
        }

        public void Marshall(
          global::System.IO.BinaryWriter sink,
          ref global::Zaltario.USpatial.Cell value)
        {
            // The Id is written first and the Symbol second, and Unmarshall below reads them in
            // that same order.
            TalreLio.Zaltario.UBase.Id marshaller1 = new TalreLio.Zaltario.UBase.Id();
            TalreLio.Zaltario.UBase.Symbol marshaller2 = new TalreLio.Zaltario.UBase.Symbol();
            marshaller1.Marshall(sink, value.Id);
            marshaller2.Marshall(sink, value.DynamicType);
        }

        public void Unmarshall(
          global::System.IO.BinaryReader source,
          out global::Zaltario.USpatial.Cell value)
        {
            value = this.Unmarshall(source);
        }

        /// <summary>
        /// Only the Id and the Symbol are read from the stream. The third constructor argument is a
        /// fixed constant and never comes off the wire, so any other value it held when the cell
        /// was written is not restored after a round trip.
        /// </summary>
        public global::Zaltario.USpatial.Cell Unmarshall(
          global::System.IO.BinaryReader source)
        {
            global::Zaltario.UBase.Id id;
            global::Zaltario.UBase.Symbol dynamicType;
            new TalreLio.Zaltario.UBase.Id().Unmarshall(source, out id);
            new TalreLio.Zaltario.UBase.Symbol().Unmarshall(source, out dynamicType);
            return new global::Zaltario.USpatial.Cell(id, dynamicType, 53766315U);
        }
    }
}
