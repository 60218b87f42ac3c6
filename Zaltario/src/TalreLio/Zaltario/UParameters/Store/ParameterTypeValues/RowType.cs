/*
 * Converts a ParameterTypeValues row to and from binary as a name Symbol, a type Symbol, then a
 * Blob value. The out-parameter Unmarshall assigns every field, which the out rules require before
 * the value is usable.
 */
namespace TalreLio.Zaltario.UParameters.Store.ParameterTypeValues {
    using global::System;
    using global::System.Collections.Generic;
    using global::System.IO;

    using global::Zaltario.UBase;

    public struct RowType : IMarshaller<global::Zaltario.UParameters.Store.ParameterTypeValues.RowType> {
        #region IMarshaller implementation

        /// <summary>
        /// Forwards to the ref overload with a local copy.
        /// </summary>
        public void Marshall(BinaryWriter sink, global::Zaltario.UParameters.Store.ParameterTypeValues.RowType value) {
            Marshall(sink, ref value);
        }

        /// <summary>
        /// name_ and type_ use the same Symbol marshaller, so only their position in the stream
        /// tells them apart.
        /// </summary>
        public void Marshall(BinaryWriter sink, ref global::Zaltario.UParameters.Store.ParameterTypeValues.RowType value) {
            new TalreLio.Zaltario.UBase.Symbol().Marshall(
                    sink, ref value.name_);
            new TalreLio.Zaltario.UBase.Symbol().Marshall(
                    sink, ref value.type_);
            new TalreLio.Zaltario.UBase.Blob().Marshall(
                    sink, ref value.value_);
        }

        public void Unmarshall(BinaryReader source, out global::Zaltario.UParameters.Store.ParameterTypeValues.RowType value) {
            new TalreLio.Zaltario.UBase.Symbol().Unmarshall(
                    source, out value.name_);
            new TalreLio.Zaltario.UBase.Symbol().Unmarshall(
                    source, out value.type_);
            new TalreLio.Zaltario.UBase.Blob().Unmarshall(
                    source, out value.value_);
        }

        /// <summary>
        /// Returns the value filled by the out overload.
        /// </summary>
        public global::Zaltario.UParameters.Store.ParameterTypeValues.RowType Unmarshall(BinaryReader source) {
            global::Zaltario.UParameters.Store.ParameterTypeValues.RowType intermediate_value;
            Unmarshall(source, out intermediate_value);
            return intermediate_value;
        }
        #endregion
    }
}
