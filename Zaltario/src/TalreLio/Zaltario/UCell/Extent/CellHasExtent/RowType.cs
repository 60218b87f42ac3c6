/*
 * Serialises a row that pairs a cell with its polygonal prism extent, cell first and extent
 * second, and Unmarshall reads them back in that order.
 */
namespace TalreLio.Zaltario.UCell.Extent.CellHasExtent {
    public struct RowType : global::Zaltario.UBase.IMarshaller<global::Zaltario.UCell.Extent.CellHasExtent.RowType> 
    {
        public void Marshall(global::System.IO.BinaryWriter sink, global::Zaltario.UCell.Extent.CellHasExtent.RowType value)
        {
            Marshall(sink, ref value);
        }


        public void Marshall(global::System.IO.BinaryWriter sink, ref global::Zaltario.UCell.Extent.CellHasExtent.RowType value)
        {
            Cell cell = new Cell(); cell.Marshall(sink, ref value.cell_);
            PolygonalPrism extent = new PolygonalPrism(); extent.Marshall(sink, ref value.extent_);
        }


        /// <summary>
        /// Each out argument assigns one field of the row directly, so no temporary row is built
        /// before returning.
        /// </summary>
        public void Unmarshall(global::System.IO.BinaryReader source, out global::Zaltario.UCell.Extent.CellHasExtent.RowType value)
        {
            Cell cell = new Cell(); cell.Unmarshall(source, out value.cell_);
            PolygonalPrism extent = new PolygonalPrism(); extent.Unmarshall(source, out value.extent_);
        }


        /// <summary>
        /// Builds the row through the out overload, so the field order is kept only in that method.
        /// </summary>
        public global::Zaltario.UCell.Extent.CellHasExtent.RowType Unmarshall(global::System.IO.BinaryReader source)
        {
            global::Zaltario.UCell.Extent.CellHasExtent.RowType value; Unmarshall(source, out value);
            return value;
        }
    }
}
