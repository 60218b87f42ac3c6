/*
 * Serialises a node allocation row as a cell followed by a node, and reads it back in that same
 * order. Both directions create fresh Cell and Node marshallers on each call.
 */
namespace TalreLio.Zaltario.UServiceAdmin.SiteConfig.NodeAllocation {
    public struct RowType : global::Zaltario.UBase.IMarshaller<global::Zaltario.UServiceAdmin.SiteConfig.NodeAllocation.RowType> 
    {
        public void Marshall(global::System.IO.BinaryWriter sink, global::Zaltario.UServiceAdmin.SiteConfig.NodeAllocation.RowType value)
        {
            Marshall(sink, ref value);
        }


        /// <summary>
        /// The cell is written before the node, and Unmarshall depends on this order.
        /// </summary>
        public void Marshall(global::System.IO.BinaryWriter sink, ref global::Zaltario.UServiceAdmin.SiteConfig.NodeAllocation.RowType value)
        {
            TalreLio.Zaltario.UCell.Cell cell = new TalreLio.Zaltario.UCell.Cell(); cell.Marshall(sink, ref value.cell_);
            Node node = new Node(); node.Marshall(sink, ref value.node_);
        }


        public void Unmarshall(global::System.IO.BinaryReader source, out global::Zaltario.UServiceAdmin.SiteConfig.NodeAllocation.RowType value)
        {
            TalreLio.Zaltario.UCell.Cell cell = new TalreLio.Zaltario.UCell.Cell(); cell.Unmarshall(source, out value.cell_);
            Node node = new Node(); node.Unmarshall(source, out value.node_);
        }


        /// <summary>
        /// Returns a row built by the out overload, so callers that want a return value get the
        /// same field order.
        /// </summary>
        public global::Zaltario.UServiceAdmin.SiteConfig.NodeAllocation.RowType Unmarshall(global::System.IO.BinaryReader source)
        {
            global::Zaltario.UServiceAdmin.SiteConfig.NodeAllocation.RowType value; Unmarshall(source, out value);
            return value;
        }
    }
}
