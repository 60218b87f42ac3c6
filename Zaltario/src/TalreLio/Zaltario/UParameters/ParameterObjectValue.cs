/*
 * Serializes a ParameterObjectValue as a Symbol name, a UObject and a Blob value, in that order,
 * and reads them back in the same order.
 */
namespace TalreLio.Zaltario.UParameters {
    using global::System;
    using global::System.Collections.Generic;
    using global::System.IO;

    using global::Zaltario.UBase;

    public struct ParameterObjectValue : IMarshaller<global::Zaltario.UParameters.ParameterObjectValue> {
        #region IMarshaller implementation

        /// <summary>
        /// Passes a copy of the value to the ref overload, so this form cannot alter the caller's
        /// struct.
        /// </summary>
        public void Marshall(BinaryWriter sink, global::Zaltario.UParameters.ParameterObjectValue value) {
            Marshall(sink, ref value);
        }

        public void Marshall(BinaryWriter sink, ref global::Zaltario.UParameters.ParameterObjectValue value) {
            new TalreLio.Zaltario.UBase.Symbol().Marshall(
                    sink, ref value.name_);
            new TalreLio.Zaltario.UBase.UObject().Marshall(
                    sink, ref value.object_);
            new TalreLio.Zaltario.UBase.Blob().Marshall(
                    sink, ref value.value_);
        }

        /// <summary>
        /// Each field is read by a fresh default marshaller instance. The order must stay name,
        /// object, value to match Marshall.
        /// </summary>
        public void Unmarshall(BinaryReader source, out global::Zaltario.UParameters.ParameterObjectValue value) {
            new TalreLio.Zaltario.UBase.Symbol().Unmarshall(
                    source, out value.name_);
            new TalreLio.Zaltario.UBase.UObject().Unmarshall(
                    source, out value.object_);
            new TalreLio.Zaltario.UBase.Blob().Unmarshall(
                    source, out value.value_);
        }

        /// <summary>
        /// Wraps the out overload for callers that want a return value.
        /// </summary>
        public global::Zaltario.UParameters.ParameterObjectValue Unmarshall(BinaryReader source) {
            global::Zaltario.UParameters.ParameterObjectValue intermediate_value;
            Unmarshall(source, out intermediate_value);
            return intermediate_value;
        }
        #endregion
    }
}
