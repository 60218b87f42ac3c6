/*
 * Serializes the names RowType as a Cell followed by a string, and Unmarshall reads them back in
 * that order.
 */
namespace TalreLio.Zaltario.UCell.Config.Names {
    using global::System;
    using global::System.Collections.Generic;
    using global::System.IO;

    using global::Zaltario.UBase;

    public struct RowType : IMarshaller<global::Zaltario.UCell.Config.Names.RowType> {
        #region IMarshaller implementation

        public void Marshall(BinaryWriter sink, global::Zaltario.UCell.Config.Names.RowType value) {
            Marshall(sink, ref value);
        }

        /// <summary>
        /// The cell is written before the name. This order is the stream layout, so it must match
        /// Unmarshall below.
        /// </summary>
        public void Marshall(BinaryWriter sink, ref global::Zaltario.UCell.Config.Names.RowType value) {
            new TalreLio.Zaltario.UCell.Cell().Marshall(
                    sink, ref value.cell_);
            new TalreLio.System.String().Marshall(
                    sink, ref value.name_);
        }

        public void Unmarshall(BinaryReader source, out global::Zaltario.UCell.Config.Names.RowType value) {
            new TalreLio.Zaltario.UCell.Cell().Unmarshall(
                    source, out value.cell_);
            new TalreLio.System.String().Unmarshall(
                    source, out value.name_);
        }

        /// <summary>
        /// Convenience form that fills a local through the out overload and returns it.
        /// </summary>
        public global::Zaltario.UCell.Config.Names.RowType Unmarshall(BinaryReader source) {
            global::Zaltario.UCell.Config.Names.RowType intermediate_value;
            Unmarshall(source, out intermediate_value);
            return intermediate_value;
        }
        #endregion
    }
}
