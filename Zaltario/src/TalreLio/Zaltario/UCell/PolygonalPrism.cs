/*
 * Writes and reads a PolygonalPrism as three fields in fixed order: the polygon as a list of
 * Vector2D points, then zmin, then zmax as doubles. The list goes through a generic list
 * marshaller that pairs the element type with its own marshaller, Vector2D.
 */
namespace TalreLio.Zaltario.UCell {
    using global::System;
    using global::System.Collections.Generic;
    using global::System.IO;

    using global::Zaltario.UBase;

    public struct PolygonalPrism : IMarshaller<global::Zaltario.UCell.PolygonalPrism> {
        #region IMarshaller implementation

        public void Marshall(BinaryWriter sink, global::Zaltario.UCell.PolygonalPrism value) {
            Marshall(sink, ref value);
        }

        public void Marshall(BinaryWriter sink, ref global::Zaltario.UCell.PolygonalPrism value) {
            new TalreLio.System.Collections.Generic.List<Vector2D, TalreLio.Zaltario.UBase.Vector2D>().Marshall(
                    sink, ref value.polygon_);
            // zmin precedes zmax in the stream. Both use the same Double marshaller, so reading
            // them in swapped order would not fail but would exchange the two bounds.
            new TalreLio.System.Double().Marshall(
                    sink, ref value.zmin_);
            new TalreLio.System.Double().Marshall(
                    sink, ref value.zmax_);
        }

        public void Unmarshall(BinaryReader source, out global::Zaltario.UCell.PolygonalPrism value) {
            new TalreLio.System.Collections.Generic.List<Vector2D, TalreLio.Zaltario.UBase.Vector2D>().Unmarshall(
                    source, out value.polygon_);
            new TalreLio.System.Double().Unmarshall(
                    source, out value.zmin_);
            new TalreLio.System.Double().Unmarshall(
                    source, out value.zmax_);
        }

        /// <summary>
        /// Returns the value filled by the out overload.
        /// </summary>
        public global::Zaltario.UCell.PolygonalPrism Unmarshall(BinaryReader source) {
            global::Zaltario.UCell.PolygonalPrism intermediate_value;
            Unmarshall(source, out intermediate_value);
            return intermediate_value;
        }
        #endregion
    }
}
