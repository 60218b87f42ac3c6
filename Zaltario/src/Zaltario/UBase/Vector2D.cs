/*
 * Immutable plane coordinate with addition, subtraction and squared distance. A total order by X
 * then Y also defines equality. Read and Write keep a bracketed binary form in step with each
 * other.
 */
using System;
using System.IO;

namespace Zaltario.UBase
{
    /// <summary>
    /// A point or vector in the plane, ordered by X then Y.
    /// </summary>
    public struct Vector2D : IFormattable, IComparable<Vector2D>, IEquatable<Vector2D>
    {
        public Vector2D(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; }
        public double Y { get; }

        public double SquaredDistance(Vector2D other)
        {
            // Squared length of the difference, with no square root: from (0, 0) to (3, 4) gives
            // 25.
            double dx = X - other.X, dy = Y - other.Y;
            return dx * dx + dy * dy;
        }

        public static Vector2D operator +(Vector2D a, Vector2D b) { return new Vector2D(a.X + b.X, a.Y + b.Y); }
        public static Vector2D operator -(Vector2D a, Vector2D b) { return new Vector2D(a.X - b.X, a.Y - b.Y); }

        public int CompareTo(Vector2D other)
        {
            int x = X.CompareTo(other.X);
            return x != 0 ? x : Y.CompareTo(other.Y);
        }

        /// <summary>
        /// Equality goes through CompareTo and so follows double.CompareTo: two NaN coordinates
        /// count as equal, which == on doubles would not do.
        /// </summary>
        public bool Equals(Vector2D other) { return CompareTo(other) == 0; }
        public override bool Equals(object obj) { return obj is Vector2D && Equals((Vector2D)obj); }
        public override int GetHashCode() { return X.GetHashCode() ^ (Y.GetHashCode() * 31); }

        public string ToString(string format, IFormatProvider formatProvider)
        {
            // The format arguments play no part; the numbers get the current culture's default
            // formatting.
            return string.Format("[{0}, {1}]", X, Y);
        }

        /// <summary>
        /// '[', X, Y, ']'.
        /// </summary>
        public static Vector2D Read(BinaryReader r)
        {
            if (r.ReadChar() != '[')
                throw new IOException(PublicELNEZA.Resources.Messages.ZaltarioUnmarshalling);
            // C# evaluates arguments left to right, so the first double read becomes X, in the
            // order Write puts them out.
            Vector2D v = new Vector2D(r.ReadDouble(), r.ReadDouble());
            if (r.ReadChar() != ']')
                throw new IOException(PublicELNEZA.Resources.Messages.ZaltarioUnmarshalling);
            return v;
        }

        public void Write(BinaryWriter w)
        {
            w.Write('[');
            w.Write(X);
            w.Write(Y);
            w.Write(']');
        }
    }
}
