/*
 * Exercises the planar and 3D value types: line intersection, containment, squared distance and
 * ordering, quaternion rotation inside positions, and how shapes classify one another as
 * containing, overlapping or disjoint, including after a translation. A local helper builds
 * vectors to keep each case on one line.
 */
using Xunit;
using Zaltario.UBase;
using Zaltario.USpatial;

namespace Zaltario.Tests.Values
{
    public class GeometryTests
    {
        static Vector2D V(double x, double y) => new Vector2D(x, y);

        [Fact]
        public void LinesIntersectAndMeasure()
        {
            var diagonal = new Line(V(0, 0), V(2, 2));
            Assert.True(diagonal.Intersects(new Line(V(0, 2), V(2, 0))));
            Assert.Equal(V(1, 1), diagonal.Intersection(new Line(V(0, 2), V(2, 0))));
            Assert.True(diagonal.Intersects(new Line(V(2, 2), V(3, 0))));
            Assert.False(diagonal.Intersects(new Line(V(0, 1), V(1, 2))));
            // Parallel lines that never meet still return a point, (1e20, 1e20), rather than
            // throwing, so Intersection alone does not tell whether two lines meet; Intersects
            // does.
            Assert.Equal(V(1e20, 1e20), diagonal.Intersection(new Line(V(0, 1), V(1, 2))));
            // For a collinear line lying beyond the diagonal's end, the expected point is that
            // end, (2, 2).
            Assert.Equal(V(2, 2), diagonal.Intersection(new Line(V(4, 4), V(5, 5))));
            Assert.True(diagonal.Contains(V(1, 1)) && diagonal.Contains(V(2, 2)) && !diagonal.Contains(V(3, 3)) && !diagonal.Contains(V(3, 2)));
            var unit = new Line(V(0, 0), V(1, 0));
            // A segment stopping short of x = 5, or a collinear one separated by a gap from 1 to
            // 2, does not intersect the unit line.
            Assert.False(unit.Intersects(new Line(V(5, 0), V(5, 5))) || unit.Intersects(new Line(V(2, 0), V(3, 0))));
            // Collinear segments that share the stretch from 0.5 to 1 do count as intersecting.
            Assert.True(unit.Intersects(new Line(V(0.5, 0), V(3, 0))));
            var triangle = new Shape(new List<Vector2D> { V(0, 0), V(4, 0), V(0, 4) }, 1, 0, false);
            Assert.Equal(Shape.Status.Disjoint, triangle.Check(new Shape(new List<Vector2D> { V(4, 4), V(4, 2), V(2, 4) }, 1, 0, false)));
            // The foot of the perpendicular from (2, 0) is (1, 1), giving 1 + 1 = 2; (-1, -1) lies
            // before the start, so the distance is to (0, 0), also 2; (4, 4) lies past the end (2,
            // 2), giving 4 + 4 = 8.
            Assert.Equal((2.0, 2.0, 8.0), (diagonal.SquaredDistance(V(2, 0)), diagonal.SquaredDistance(V(-1, -1)), diagonal.SquaredDistance(V(4, 4))));
            Assert.True(new Line(V(0, 0), V(1, 0)) < new Line(V(0, 1), V(0, 0)));
        }

        [Fact]
        public void PositionsAndQuaternionsRotate()
        {
            // A quarter-turn angle sends the x axis onto the y axis; rounding to 12 places absorbs
            // floating error from the sine and cosine.
            var quarter = new Position(1, 2, 3, Math.PI / 2);
            var turned = quarter.R.rotate(new Vector3D(1, 0, 0));
            Assert.Equal((0.0, 1.0, 0.0), (Math.Round(turned.X, 12), Math.Round(turned.Y, 12), Math.Round(turned.Z, 12)));
            // Composing the quarter turn with itself gives a half turn, sending x to -x, and the
            // product still has unit length, as its dot with itself shows.
            var half = quarter.R * quarter.R;
            Assert.Equal(-1.0, Math.Round(half.rotate(new Vector3D(1, 0, 0)).X, 12));
            Assert.Equal(1.0, Math.Round(Quaternion.Dot(half, half), 12));
            // A zero angle prints as the quaternion [1, 0, 0, 0] after the coordinates.
            Assert.Equal("{[1, 2, 3] x [1, 0, 0, 0]}", string.Format("{0}", new Position(1, 2, 3, 0)));
        }

        [Fact]
        public void ShapesContainPointsAndShapes()
        {
            var square = new Shape(new List<Vector2D> { V(0, 0), V(4, 0), V(4, 4), V(0, 4) }, 1, 0, false);
            var inner = new Shape(new List<Vector2D> { V(1, 2), V(2, 1), V(2, 2) }, 1, 0, false);
            var crossing = new Shape(new List<Vector2D> { V(3, 3), V(6, 3), V(6, 6) }, 1, 0, false);
            var far = new Shape(V(10, 10), 1, 1, 0, false);
            // This triangle lies inside the square in plan yet is reported disjoint, so the two
            // numbers after the points take part in Check.
            var above = new Shape(new List<Vector2D> { V(1, 1), V(2, 1), V(2, 2) }, 5, 3, false);
            Assert.True(square.Contains(V(2, 2)) && !square.Contains(V(5, 2)));
            Assert.Equal(Shape.Status.Contains, square.Check(inner));
            Assert.Equal(Shape.Status.Overlaps, square.Check(crossing));
            Assert.Equal(Shape.Status.Disjoint, square.Check(far));
            Assert.Equal(Shape.Status.Disjoint, square.Check(above));
            Assert.Equal(Shape.Status.Contains, square.Check(new Shape(V(2, 2), 1, 1, 0, false)));
            Assert.Equal(Shape.Status.Overlaps, new Shape(V(2, 2), 1, 1, 0, false).Check(inner));
            // Check is not symmetric: the square contains inner and the small box, but each of
            // them checked against the square reports Overlaps.
            Assert.Equal((Shape.Status.Overlaps, Shape.Status.Overlaps), (inner.Check(square), new Shape(V(2, 2), 1, 1, 0, false).Check(square)));

            far.TransformShape(new Position(-8, -8, 0, 0));
            // The box built from (10, 10) with extent 1 spans (9, 9) to (11, 11); shifting by (-8,
            // -8) moves it to (1, 1) to (3, 3), inside the square.
            Assert.Equal(Shape.Status.Contains, square.Check(far));
            Assert.Equal((1.0, 1.0, 3.0, 3.0), (far.BoundingBox.Bottom.X, far.BoundingBox.Bottom.Y, far.BoundingBox.Top.X, far.BoundingBox.Top.Y));
            var box = new Box { Bottom = new Vector3D(0, 0, 0), Top = new Vector3D(2 * Math.Sqrt(2), 2, 1) };
            // GetCircle succeeds for a box-built shape; the centre's y sits at mid-height of the
            // box, 1, and the radius is 2 within 1e-12.
            Assert.True(new Shape(box, 1, 0, false).GetCircle(out var centre, out var radius) && Math.Abs(radius - 2) < 1e-12 && centre.Y == 1);
        }
    }
}
