/*
 * Immutable point or vector in space with addition, subtraction and scaling by a number on the
 * left, plus a text form. In its binary form, Write emits '[', X, Y, Z and ']', and Read checks
 * both brackets around the three doubles.
 */
using System;
using System.IO;

namespace Zaltario.UBase
{
    /// <summary>
    /// A point or vector in space.
    /// </summary>
    public struct Vector3D : IFormattable
    {
        public Vector3D(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; }
        public double Y { get; }
        public double Z { get; }

        public static Vector3D operator +(Vector3D a, Vector3D b) { return new Vector3D(a.X + b.X, a.Y + b.Y, a.Z + b.Z); }
        public static Vector3D operator -(Vector3D a, Vector3D b) { return new Vector3D(a.X - b.X, a.Y - b.Y, a.Z - b.Z); }
        /// <summary>
        /// Only number times vector is defined: 2 * (1, 2, 3) gives (2, 4, 6).
        /// </summary>
        public static Vector3D operator *(double s, Vector3D v) { return new Vector3D(s * v.X, s * v.Y, s * v.Z); }

        public string ToString(string format, IFormatProvider formatProvider)
        {
            return string.Format("[{0}, {1}, {2}]", X, Y, Z);
        }

        /// <summary>
        /// '[', X, Y, Z, ']'.
        /// </summary>
        public static Vector3D Read(BinaryReader r)
        {
            if (r.ReadChar() != '[')
                throw new IOException(PublicELNEZA.Resources.Messages.ZaltarioUnmarshalling);
            // Arguments are evaluated left to right, so the doubles land in X, Y and Z in the
            // order Write stores them.
            Vector3D v = new Vector3D(r.ReadDouble(), r.ReadDouble(), r.ReadDouble());
            if (r.ReadChar() != ']')
                throw new IOException(PublicELNEZA.Resources.Messages.ZaltarioUnmarshalling);
            return v;
        }

        public void Write(BinaryWriter w)
        {
            w.Write('[');
            w.Write(X);
            w.Write(Y);
            w.Write(Z);
            w.Write(']');
        }
    }
}
