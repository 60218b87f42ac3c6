/*
 * Serialises a configuration parameter row as three strings: the parameter, its value and its
 * description. They are written and read in that order, each through a fresh string marshaller.
 * Nothing here records which field a string belongs to, so position alone tells the reader which
 * is which. Swapping two lines on one side would silently exchange the values rather than fail.
 */
namespace TalreLio.Zaltario.UConfig.Params.ParamHasValue {
    public struct RowType : global::Zaltario.UBase.IMarshaller<global::Zaltario.UConfig.Params.ParamHasValue.RowType> 
    {
        public void Marshall(global::System.IO.BinaryWriter sink, global::Zaltario.UConfig.Params.ParamHasValue.RowType value)
        {
            Marshall(sink, ref value);
        }


        public void Marshall(global::System.IO.BinaryWriter sink, ref global::Zaltario.UConfig.Params.ParamHasValue.RowType value)
        {
            TalreLio.System.String param = new TalreLio.System.String(); param.Marshall(sink, ref value.param_);
            TalreLio.System.String val = new TalreLio.System.String(); val.Marshall(sink, ref value.value_);
            TalreLio.System.String desc = new TalreLio.System.String(); desc.Marshall(sink, ref value.desc_);
        }


        /// <summary>
        /// Reads param, value and desc in exactly the order Marshall wrote them.
        /// </summary>
        public void Unmarshall(global::System.IO.BinaryReader source, out global::Zaltario.UConfig.Params.ParamHasValue.RowType value)
        {
            TalreLio.System.String param = new TalreLio.System.String(); param.Unmarshall(source, out value.param_);
            TalreLio.System.String val = new TalreLio.System.String(); val.Unmarshall(source, out value.value_);
            TalreLio.System.String desc = new TalreLio.System.String(); desc.Unmarshall(source, out value.desc_);
        }


        public global::Zaltario.UConfig.Params.ParamHasValue.RowType Unmarshall(global::System.IO.BinaryReader source)
        {
            global::Zaltario.UConfig.Params.ParamHasValue.RowType value; Unmarshall(source, out value);
            return value;
        }
    }
}
