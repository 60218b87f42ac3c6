/*
 * Serializes a ParameterDefaultValue as five fields in fixed order: three Symbols for the name,
 * the owner type and the value type, then a Blob holding the value, then a list of Symbols for the
 * choices. Unmarshall reads the same sequence, so the written order is the stream format, and any
 * change to one method must be mirrored in the other.
 */
namespace TalreLio.Zaltario.UParameters {
    using global::System;
    using global::System.Collections.Generic;
    using global::System.IO;

    using global::Zaltario.UBase;

    public struct ParameterDefaultValue : IMarshaller<global::Zaltario.UParameters.ParameterDefaultValue> {
        #region IMarshaller implementation

        /// <summary>
        /// Forwards to the ref overload on a local copy of the argument.
        /// </summary>
        public void Marshall(BinaryWriter sink, global::Zaltario.UParameters.ParameterDefaultValue value) {
            Marshall(sink, ref value);
        }

        public void Marshall(BinaryWriter sink, ref global::Zaltario.UParameters.ParameterDefaultValue value) {
            new TalreLio.Zaltario.UBase.Symbol().Marshall(
                    sink, ref value.name_);
            new TalreLio.Zaltario.UBase.Symbol().Marshall(
                    sink, ref value.owner_type_);
            new TalreLio.Zaltario.UBase.Symbol().Marshall(
                    sink, ref value.value_type_);
            // The value is written as an opaque Blob. This marshaller does not relate it to
            // value_type_; it only writes both.
            new TalreLio.Zaltario.UBase.Blob().Marshall(
                    sink, ref value.value_);
            new TalreLio.System.Collections.Generic.List<Symbol, TalreLio.Zaltario.UBase.Symbol>().Marshall(
                    sink, ref value.choices_);
        }

        public void Unmarshall(BinaryReader source, out global::Zaltario.UParameters.ParameterDefaultValue value) {
            new TalreLio.Zaltario.UBase.Symbol().Unmarshall(
                    source, out value.name_);
            new TalreLio.Zaltario.UBase.Symbol().Unmarshall(
                    source, out value.owner_type_);
            new TalreLio.Zaltario.UBase.Symbol().Unmarshall(
                    source, out value.value_type_);
            new TalreLio.Zaltario.UBase.Blob().Unmarshall(
                    source, out value.value_);
            new TalreLio.System.Collections.Generic.List<Symbol, TalreLio.Zaltario.UBase.Symbol>().Unmarshall(
                    source, out value.choices_);
        }

        /// <summary>
        /// Fills a local through the out overload and returns it.
        /// </summary>
        public global::Zaltario.UParameters.ParameterDefaultValue Unmarshall(BinaryReader source) {
            global::Zaltario.UParameters.ParameterDefaultValue intermediate_value;
            Unmarshall(source, out intermediate_value);
            return intermediate_value;
        }
        #endregion
    }
}
