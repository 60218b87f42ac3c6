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
            /// 1 if a, b, c turn counter-clockwise, -1 if clockwise, 0 if they are collinear.
            /// </summary>
            internal static int ccw(Vector2D a, Vector2D b, Vector2D c)
            {
                double cross = (b.X - a.X) * (c.Y - a.Y) - (b.Y - a.Y) * (c.X - a.X);
                return gt(cross, 0.0) ? 1 : lt(cross, 0.0) ? -1 : 0;
            }

            internal static bool col(Vector2D a, Vector2D b, Vector2D c) { return ccw(a, b, c) == 0; }
            internal static bool lt(double x, double y) { return x < y - epsilon; }
            internal static bool gt(double x, double y) { return x > y + epsilon; }
        }
    }
}
