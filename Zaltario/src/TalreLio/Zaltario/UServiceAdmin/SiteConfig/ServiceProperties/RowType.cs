/*
 * Serialises a service properties row as the service, its ServiceName and a level Symbol, written
 * and read in that order.
 */
namespace TalreLio.Zaltario.UServiceAdmin.SiteConfig.ServiceProperties {
    public struct RowType : global::Zaltario.UBase.IMarshaller<global::Zaltario.UServiceAdmin.SiteConfig.ServiceProperties.RowType> 
    {
        public void Marshall(global::System.IO.BinaryWriter sink, global::Zaltario.UServiceAdmin.SiteConfig.ServiceProperties.RowType value)
        {
            Marshall(sink, ref value);
        }


        public void Marshall(global::System.IO.BinaryWriter sink, ref global::Zaltario.UServiceAdmin.SiteConfig.ServiceProperties.RowType value)
        {
            Service service = new Service(); service.Marshall(sink, ref value.service_);
            // The name goes through a ServiceName marshaller rather than the String marshaller
            // used for plain text fields elsewhere, so its encoding follows that type.
            ServiceName name = new ServiceName(); name.Marshall(sink, ref value.name_);
            // The level is a UBase Symbol, encoded by the same Symbol marshaller that UBase.Object
            // uses for a dynamic type.
            TalreLio.Zaltario.UBase.Symbol level = new TalreLio.Zaltario.UBase.Symbol(); level.Marshall(sink, ref value.level_);
        }


        /// <summary>
        /// Reads the three fields back into the out row in Marshall's order.
        /// </summary>
        public void Unmarshall(global::System.IO.BinaryReader source, out global::Zaltario.UServiceAdmin.SiteConfig.ServiceProperties.RowType value)
        {
            Service service = new Service(); service.Unmarshall(source, out value.service_);
            ServiceName name = new ServiceName(); name.Unmarshall(source, out value.name_);
            TalreLio.Zaltario.UBase.Symbol level = new TalreLio.Zaltario.UBase.Symbol(); level.Unmarshall(source, out value.level_);
        }


        public global::Zaltario.UServiceAdmin.SiteConfig.ServiceProperties.RowType Unmarshall(global::System.IO.BinaryReader source)
        {
            global::Zaltario.UServiceAdmin.SiteConfig.ServiceProperties.RowType value; Unmarshall(source, out value);
            return value;
        }
    }
}
