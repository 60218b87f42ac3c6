/*
 * Serialises the properties row of a node: the node itself, its name and architecture strings, its
 * last heartbeat time and a count of missed heartbeats. Marshall writes those five fields in order
 * through per-type marshallers. Unmarshall reads them back in the same order into the row.
 */
namespace TalreLio.Zaltario.UServiceAdmin.SiteConfig.NodeProperties {
    public struct RowType : global::Zaltario.UBase.IMarshaller<global::Zaltario.UServiceAdmin.SiteConfig.NodeProperties.RowType> 
    {
        public void Marshall(global::System.IO.BinaryWriter sink, global::Zaltario.UServiceAdmin.SiteConfig.NodeProperties.RowType value)
        {
            Marshall(sink, ref value);
        }


        public void Marshall(global::System.IO.BinaryWriter sink, ref global::Zaltario.UServiceAdmin.SiteConfig.NodeProperties.RowType value)
        {
            Node node = new Node(); node.Marshall(sink, ref value.node_);
            TalreLio.System.String name = new TalreLio.System.String(); name.Marshall(sink, ref value.name_);
            TalreLio.System.String architecture = new TalreLio.System.String(); architecture.Marshall(sink, ref value.architecture_);
            // The heartbeat time uses the same DateTime marshaller as the route row's modified
            // field.
            TalreLio.System.DateTime heartbeat = new TalreLio.System.DateTime(); heartbeat.Marshall(sink, ref value.heartbeat_);
            // The counter is the last field. Anything appended to the row must be added after it
            // on both sides, so the positions of the earlier fields stay unchanged.
            TalreLio.System.UInt32 missed_heartbeats = new TalreLio.System.UInt32(); missed_heartbeats.Marshall(sink, ref value.missed_heartbeats_);
        }


        /// <summary>
        /// Fills all five fields through out arguments in Marshall's order; a mismatch would shift
        /// every read that follows.
        /// </summary>
        public void Unmarshall(global::System.IO.BinaryReader source, out global::Zaltario.UServiceAdmin.SiteConfig.NodeProperties.RowType value)
        {
            Node node = new Node(); node.Unmarshall(source, out value.node_);
            TalreLio.System.String name = new TalreLio.System.String(); name.Unmarshall(source, out value.name_);
            TalreLio.System.String architecture = new TalreLio.System.String(); architecture.Unmarshall(source, out value.architecture_);
            TalreLio.System.DateTime heartbeat = new TalreLio.System.DateTime(); heartbeat.Unmarshall(source, out value.heartbeat_);
            TalreLio.System.UInt32 missed_heartbeats = new TalreLio.System.UInt32(); missed_heartbeats.Unmarshall(source, out value.missed_heartbeats_);
        }


        public global::Zaltario.UServiceAdmin.SiteConfig.NodeProperties.RowType Unmarshall(global::System.IO.BinaryReader source)
        {
            global::Zaltario.UServiceAdmin.SiteConfig.NodeProperties.RowType value; Unmarshall(source, out value);
            return value;
        }
    }
}
