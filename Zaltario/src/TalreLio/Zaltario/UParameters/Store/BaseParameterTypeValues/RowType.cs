/*
 * Writes a BaseParameterTypeValues row as a name Symbol, a type Symbol and a Blob value, and reads
 * the three back in that order. The layout is the same as the ParameterTypeValues row, but each
 * row type has its own marshaller struct and must be changed separately.
 */
namespace TalreLio.Zaltario.UParameters.Store.BaseParameterTypeValues {
    using global::System;
    using global::System.Collections.Generic;
    using global::System.IO;

    using global::Zaltario.UBase;

    public struct RowType : IMarshaller<global::Zaltario.UParameters.Store.BaseParameterTypeValues.RowType> {
        #region IMarshaller implementation

        /// <summary>
        /// Forwards to the ref overload on a copy of the value.
        /// </summary>
        public void Marshall(BinaryWriter sink, global::Zaltario.UParameters.Store.BaseParameterTypeValues.RowType value) {
            Marshall(sink, ref value);
        }

        public void Marshall(BinaryWriter sink, ref global::Zaltario.UParameters.Store.BaseParameterTypeValues.RowType value) {
            new TalreLio.Zaltario.UBase.Symbol().Marshall(
                    sink, ref value.name_);
            new TalreLio.Zaltario.UBase.Symbol().Marshall(
                    sink, ref value.type_);
            new TalreLio.Zaltario.UBase.Blob().Marshall(
                    sink, ref value.value_);
        }

        /// <summary>
        /// Fields must be read in the order they were written. Reordering them would shift each
        /// Symbol and the Blob into the wrong field.
        /// </summary>
        public void Unmarshall(BinaryReader source, out global::Zaltario.UParameters.Store.BaseParameterTypeValues.RowType value) {
            new TalreLio.Zaltario.UBase.Symbol().Unmarshall(
                    source, out value.name_);
            new TalreLio.Zaltario.UBase.Symbol().Unmarshall(
                    source, out value.type_);
            new TalreLio.Zaltario.UBase.Blob().Unmarshall(
                    source, out value.value_);
        }

        public global::Zaltario.UParameters.Store.BaseParameterTypeValues.RowType Unmarshall(BinaryReader source) {
            global::Zaltario.UParameters.Store.BaseParameterTypeValues.RowType intermediate_value;
            Unmarshall(source, out intermediate_value);
            return intermediate_value;
        }
        #endregion
    }
}
