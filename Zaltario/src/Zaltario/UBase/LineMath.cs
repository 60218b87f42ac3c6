namespace Zaltario.UBase
{
    public partial struct Line
    {
        /// <summary>
        /// Orientation tests with a tolerance. Nested here so that Math elsewhere stays System.Math.
        /// </summary>
        private static class Math
        {
            internal const double epsilon = 1.0e-10;

            /// <summary>
            /// 1 if a, b, c turn counter-clockwise, -1 if clockwise. For collinear points: -1 if c lies
            /// before a, 1 if beyond b, 0 if on the segment from a to b (ends included).
            /// </summary>
            internal static int ccw(Vector2D a, Vector2D b, Vector2D c)
            {
                double cross = Cross(a, b, c);
                if (gt(cross, 0.0)) return 1;
                if (lt(cross, 0.0)) return -1;
                double dx1 = b.X - a.X, dy1 = b.Y - a.Y, dx2 = c.X - a.X, dy2 = c.Y - a.Y;
                if (lt(dx1 * dx2, 0.0) || lt(dy1 * dy2, 0.0)) return -1;
                return gt(dx2 * dx2 + dy2 * dy2, dx1 * dx1 + dy1 * dy1) ? 1 : 0;
            }

            /// <summary>
            /// Whether c lies on the infinite line through a and b.
            /// </summary>
            internal static bool col(Vector2D a, Vector2D b, Vector2D c)
            {
                double cross = Cross(a, b, c);
                return !gt(cross, 0.0) && !lt(cross, 0.0);
            }

            static double Cross(Vector2D a, Vector2D b, Vector2D c) { return (b.X - a.X) * (c.Y - a.Y) - (b.Y - a.Y) * (c.X - a.X); }
            internal static bool lt(double x, double y) { return x < y - epsilon; }
            internal static bool gt(double x, double y) { return x > y + epsilon; }
        }
    }
}
