/*
 * Serialises a disabled-services row: a service followed by a sorted set of cells. The set goes
 * through the generic TalreLio SortedSet marshaller, which takes the element type and the Cell
 * marshaller used for each element.
 */
namespace TalreLio.Zaltario.UServiceAdmin.SiteConfig.DisabledServices {
    public struct RowType : global::Zaltario.UBase.IMarshaller<global::Zaltario.UServiceAdmin.SiteConfig.DisabledServices.RowType> 
    {
        public void Marshall(global::System.IO.BinaryWriter sink, global::Zaltario.UServiceAdmin.SiteConfig.DisabledServices.RowType value)
        {
            Marshall(sink, ref value);
        }


        public void Marshall(global::System.IO.BinaryWriter sink, ref global::Zaltario.UServiceAdmin.SiteConfig.DisabledServices.RowType value)
        {
            Service service = new Service(); service.Marshall(sink, ref value.service_);
            // The second type argument chooses the element marshaller, here
            // TalreLio.Zaltario.UCell.Cell for global Zaltario.UCell.Cell values.
            TalreLio.System.Collections.Generic.SortedSet<global::Zaltario.UCell.Cell, TalreLio.Zaltario.UCell.Cell> cells = new TalreLio.System.Collections.Generic.SortedSet<global::Zaltario.UCell.Cell, TalreLio.Zaltario.UCell.Cell>(); cells.Marshall(sink, ref value.cells_);
        }


        public void Unmarshall(global::System.IO.BinaryReader source, out global::Zaltario.UServiceAdmin.SiteConfig.DisabledServices.RowType value)
        {
            // The service must be read before the set, mirroring Marshall, since both come from
            // the same stream in sequence.
            Service service = new Service(); service.Unmarshall(source, out value.service_);
            TalreLio.System.Collections.Generic.SortedSet<global::Zaltario.UCell.Cell, TalreLio.Zaltario.UCell.Cell> cells = new TalreLio.System.Collections.Generic.SortedSet<global::Zaltario.UCell.Cell, TalreLio.Zaltario.UCell.Cell>(); cells.Unmarshall(source, out value.cells_);
        }


        public global::Zaltario.UServiceAdmin.SiteConfig.DisabledServices.RowType Unmarshall(global::System.IO.BinaryReader source)
        {
            global::Zaltario.UServiceAdmin.SiteConfig.DisabledServices.RowType value; Unmarshall(source, out value);
            return value;
        }
    }
}
