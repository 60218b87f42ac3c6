/*
 * Serialises a route row as three fields in fixed order: its UObject, its cell and its modified
 * time, each through a fresh marshaller for that field's type. Unmarshall reads them back in the
 * same order. The two methods must change together, or every later field would be read from the
 * wrong bytes.
 */
namespace TalreLio.Zaltario.UCell.CellData.Route {
    public struct RowType : global::Zaltario.UBase.IMarshaller<global::Zaltario.UCell.CellData.Route.RowType> 
    {
        public void Marshall(global::System.IO.BinaryWriter sink, global::Zaltario.UCell.CellData.Route.RowType value)
        {
            Marshall(sink, ref value);
        }


        public void Marshall(global::System.IO.BinaryWriter sink, ref global::Zaltario.UCell.CellData.Route.RowType value)
        {
            TalreLio.Zaltario.UBase.UObject obj = new TalreLio.Zaltario.UBase.UObject(); obj.Marshall(sink, ref value.object_);
            Cell cell = new Cell(); cell.Marshall(sink, ref value.cell_);
            TalreLio.System.DateTime modified = new TalreLio.System.DateTime(); modified.Marshall(sink, ref value.modified_);
        }


        /// <summary>
        /// C# requires every field of the out struct to be assigned before returning, so a field
        /// added to the row type must also be read here.
        /// </summary>
        public void Unmarshall(global::System.IO.BinaryReader source, out global::Zaltario.UCell.CellData.Route.RowType value)
        {
            TalreLio.Zaltario.UBase.UObject obj = new TalreLio.Zaltario.UBase.UObject(); obj.Unmarshall(source, out value.object_);
            Cell cell = new Cell(); cell.Unmarshall(source, out value.cell_);
            TalreLio.System.DateTime modified = new TalreLio.System.DateTime(); modified.Unmarshall(source, out value.modified_);
        }


        public global::Zaltario.UCell.CellData.Route.RowType Unmarshall(global::System.IO.BinaryReader source)
        {
            global::Zaltario.UCell.CellData.Route.RowType value; Unmarshall(source, out value);
            return value;
        }
    }
}
