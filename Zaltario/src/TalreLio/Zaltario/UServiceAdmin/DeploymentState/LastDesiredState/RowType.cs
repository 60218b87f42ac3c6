/*
 * Serialises a deployment-state row holding a service, a cell and a node, in that order, with
 * matching write and read paths. The cell marshaller is named by its full TalreLio.Zaltario.UCell
 * path. Service and Node are resolved through this namespace and its enclosing namespaces.
 */
namespace TalreLio.Zaltario.UServiceAdmin.DeploymentState.LastDesiredState {
    public struct RowType : global::Zaltario.UBase.IMarshaller<global::Zaltario.UServiceAdmin.DeploymentState.LastDesiredState.RowType> 
    {
        public void Marshall(global::System.IO.BinaryWriter sink, global::Zaltario.UServiceAdmin.DeploymentState.LastDesiredState.RowType value)
        {
            Marshall(sink, ref value);
        }


        public void Marshall(global::System.IO.BinaryWriter sink, ref global::Zaltario.UServiceAdmin.DeploymentState.LastDesiredState.RowType value)
        {
            Service service = new Service(); service.Marshall(sink, ref value.service_);
            TalreLio.Zaltario.UCell.Cell cell = new TalreLio.Zaltario.UCell.Cell(); cell.Marshall(sink, ref value.cell_);
            Node node = new Node(); node.Marshall(sink, ref value.node_);
        }


        /// <summary>
        /// Each field is read straight into the out row, and all three must be assigned for the
        /// method to compile. The read order must match Marshall.
        /// </summary>
        public void Unmarshall(global::System.IO.BinaryReader source, out global::Zaltario.UServiceAdmin.DeploymentState.LastDesiredState.RowType value)
        {
            Service service = new Service(); service.Unmarshall(source, out value.service_);
            TalreLio.Zaltario.UCell.Cell cell = new TalreLio.Zaltario.UCell.Cell(); cell.Unmarshall(source, out value.cell_);
            Node node = new Node(); node.Unmarshall(source, out value.node_);
        }


        public global::Zaltario.UServiceAdmin.DeploymentState.LastDesiredState.RowType Unmarshall(global::System.IO.BinaryReader source)
        {
            global::Zaltario.UServiceAdmin.DeploymentState.LastDesiredState.RowType value; Unmarshall(source, out value);
            return value;
        }
    }
}
