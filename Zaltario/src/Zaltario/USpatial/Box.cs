using System.IO;
using Zaltario.UBase;

namespace Zaltario.USpatial
{
    /// <summary>
    /// An axis-aligned box: Bottom is its lowest corner and Top its highest.
    /// </summary>
    public struct Box
    {
        public Vector3D Bottom { get; set; }
        public Vector3D Top { get; set; }

        /// <summary>
        /// True when the boxes share no point.
        /// </summary>
        public bool Disjoint(Box other)
        {
            return Top.X < other.Bottom.X || other.Top.X < Bottom.X
                || Top.Y < other.Bottom.Y || other.Top.Y < Bottom.Y
                || Top.Z < other.Bottom.Z || other.Top.Z < Bottom.Z;
        }

        /// <summary>
        /// '[', Bottom, Top, ']'.
        /// </summary>
        public static Box Read(BinaryReader r)
        {
            if (r.ReadChar() != '[')
                throw new IOException(PublicELNEZA.Resources.Messages.ZaltarioUnmarshalling);
            Box b = new Box();
            b.Bottom = Vector3D.Read(r);
            b.Top = Vector3D.Read(r);
            if (r.ReadChar() != ']')
                throw new IOException(PublicELNEZA.Resources.Messages.ZaltarioUnmarshalling);
            return b;
        }

        public void Write(BinaryWriter w)
        {
            w.Write('[');
            Bottom.Write(w);
            Top.Write(w);
            w.Write(']');
        }
    }
}
