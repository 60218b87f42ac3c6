/*
 * Converts the hierarchy RowType to and from a binary stream by writing its two Cell fields,
 * parent first and then child, each through its own Cell marshaller.
 */
namespace TalreLio.Zaltario.UCell.Config.Hierarchy {
    using global::System;
    using global::System.Collections.Generic;
    using global::System.IO;

    using global::Zaltario.UBase;

    public struct RowType : IMarshaller<global::Zaltario.UCell.Config.Hierarchy.RowType> {
        #region IMarshaller implementation

        /// <summary>
        /// Forwards to the ref overload. The struct arrives by value, so the caller's copy is never
        /// touched.
        /// </summary>
        public void Marshall(BinaryWriter sink, global::Zaltario.UCell.Config.Hierarchy.RowType value) {
            Marshall(sink, ref value);
        }

        public void Marshall(BinaryWriter sink, ref global::Zaltario.UCell.Config.Hierarchy.RowType value) {
            new TalreLio.Zaltario.UCell.Cell().Marshall(
                    sink, ref value.parent_);
            new TalreLio.Zaltario.UCell.Cell().Marshall(
                    sink, ref value.child_);
        }

        /// <summary>
        /// Reads in the same parent-then-child order that Marshall writes. Swapping either pair
        /// would mix the two cells up.
        /// </summary>
        public void Unmarshall(BinaryReader source, out global::Zaltario.UCell.Config.Hierarchy.RowType value) {
            new TalreLio.Zaltario.UCell.Cell().Unmarshall(
                    source, out value.parent_);
            new TalreLio.Zaltario.UCell.Cell().Unmarshall(
                    source, out value.child_);
        }

        public global::Zaltario.UCell.Config.Hierarchy.RowType Unmarshall(BinaryReader source) {
            global::Zaltario.UCell.Config.Hierarchy.RowType intermediate_value;
            Unmarshall(source, out intermediate_value);
            return intermediate_value;
        }
        #endregion
    }
}
