/*
 * Models a 2D footprint with a vertical extent, either a circle or a polygon. Both are stored in
 * one point list whose length decides the variety, alongside an untransformed copy that placements
 * rotate and translate from. A cached axis-aligned bounding box is rebuilt lazily by the
 * BoundingBox getter or eagerly by TransformShape. Check uses that box as a cheap rejection test
 * before running the exact circle and polygon geometry. Containment uses even-odd ray casting and
 * edge distances from Line. Read and Write stream every field in one fixed order between '[' and
 * ']'.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

using Zaltario.UBase;

namespace Zaltario.USpatial
{
    public class Shape : IFormattable
    {
        /// <summary>
        /// Chosen from the point count by GetVariety: two points make a circle, three or more a
        /// polygon, and fewer an Illegal shape.
        /// </summary>
        public enum Variety { Illegal, Circle, Polygon }
        /// <summary>
        /// Check results are read from this shape's side: Contains means this shape encloses the
        /// other.
        /// </summary>
        public enum Status { Contains, Overlaps, Disjoint }

        /// <summary>
        /// For a circle, [0] is the centre and [1] packs the radius in X and its square in Y. For a
        /// polygon, these are the vertices in order, each joined to its predecessor and the first
        /// joined to the last.
        /// </summary>
        private List<Vector2D> points;
        /// <summary>
        /// TransformShape always recomputes points from these untransformed points, so repeated
        /// placements do not accumulate.
        /// </summary>
        private List<Vector2D> originalPoints;

        /// <summary>
        /// Vertical limits, copied into the bounding box Z; TransformShape adds the transform's Z
        /// to them.
        /// </summary>
        private double top;
        private double bottom;
        /// <summary>
        /// When true, TransformShape leaves the shape where it is.
        /// </summary>
        private bool absolute;
        private Box boundingBox;
        /// <summary>
        /// False makes the BoundingBox getter recompute the box. Setting Points or BoundingBox does
        /// not change this flag.
        /// </summary>
        private bool boundingBoxValid;

        /// <summary>
        /// Left as the default struct value, which works because the List marshaller has no fields.
        /// </summary>
        private static TalreLio.System.Collections.Generic.List<Vector2D, TalreLio.Zaltario.UBase.Vector2D> pointsMarshaller;

        public List<Vector2D> Points { get { return points; } set { points = value; } }
        public List<Vector2D> OriginalPoints { get { return originalPoints; } set { originalPoints = value; } }

        public double Top { get { return top; } set { top = value; } }
        public double Bottom { get { return bottom; } set { bottom = value; } }

        public Position Transform { get { return transform; } set { transform = value; } }
        Position transform = new Position(new Vector3D(), new Quaternion(new Vector3D(1, 1, 1), 0)); // default to the identity transform
        public bool Absolute { get { return absolute; } set { absolute = value; } }
        public Box BoundingBox { get { if (!boundingBoxValid) ComputeBoundingBox(); return boundingBox; } set { boundingBox = value; } }
        public bool BoundingBoxValid { get { return boundingBoxValid; } set { boundingBoxValid = value; } }

        public Variety GetVariety()
        {
            if (points.Count > 2)
                return Variety.Polygon;
            if (points.Count == 2)
                return Variety.Circle;
            return Variety.Illegal;
        }

        /// <summary>
        /// Takes every field as given, with no copying or recomputation, so Read can restore a
        /// serialised shape exactly.
        /// </summary>
        internal Shape(List<Vector2D> points, List<Vector2D> original, double top, double bottom, Position transform, bool absolute, Box boundingBox, bool boundingBoxValid)
        {
            this.points = points;
            this.originalPoints = original;
            this.top = top;
            this.bottom = bottom;
            this.transform = transform;
            this.absolute = absolute;
            this.boundingBox = boundingBox;
            this.boundingBoxValid = boundingBoxValid;
        }
        #region Shape interactions

        /// <summary>
        /// Test shapes for overlaps.
        /// </summary>
        /// <returns>Disjoint, Overlaps or Contains</returns>
        public Status Check(Shape other)
        {
            // A fast test determines whether any would-be-overlaping shapes have
            // disjoint bounding boxes, in which case we quit before executing any
            // complex operation.
            Box bound = BoundingBox;
            if (bound.Disjoint(other.BoundingBox))
                return Status.Disjoint;
            switch (GetVariety())
            {
                case Variety.Circle:

                    switch (other.GetVariety())
                    {
                        case Variety.Circle:
                            // Squared distance between the centres, compared below against squared
                            // radius differences and sums to avoid square roots.
                            double squaredCentres= points[0].SquaredDistance(other.points[0]);
                            double difference= points[1].X - other.points[1].X;
                            // If the squared radius difference exceeds the squared centre
                            // distance, one circle lies inside the other. Only when this circle is
                            // the larger one is the result Contains; otherwise this circle sits
                            // inside the other and the case falls through to Overlaps. For
                            // example, radii 5 and 1 with centres 2 apart give 16 > 4 and a
                            // difference of 4 > 0, so Contains.
                            if (difference * difference > squaredCentres)
                            {
                                if (difference > 0)
                                    return Status.Contains;
                            }
                            else
                            {
                                double sum= points[1].X + other.points[1].X;
                                // A squared radius sum below the squared centre distance means the
                                // circles are apart.
                                if (sum * sum < squaredCentres)
                                    return Status.Disjoint;
                            }
                            return Status.Overlaps;
                        case Variety.Polygon:
                            // Check whether -this- contains -other-
                            int count= other.points.Count;
                            bool all= true;
                            bool any= false;
                            Vector2D c= points[0];
                            double squaredRadius= points[1].Y;
                            // Checks which of the other shape's vertices lie strictly inside this
                            // circle: all inside gives Contains, some gives Overlaps.
                            for(int i= 0; i<count; i++)
                            {
                                Vector2D v= other.points[i];
                                bool iis= v.SquaredDistance(c)< squaredRadius;
                                all&= iis;
                                any|= iis;
                            }
                            if (all)
                                return Status.Contains;
                            if (any)
                                return Status.Overlaps;
                            // With no vertex inside, an edge can still cut the circle, or the
                            // circle can lie within the polygon; both cases report Overlaps.
                            if (other.SquaredDistance(c) < squaredRadius || other.Contains(c))
                                return Status.Overlaps;
                            return Status.Disjoint;
                    }
                    return Status.Disjoint;

                case Variety.Polygon:

                    switch (other.GetVariety())
                    {
                        case Variety.Circle:
                            // An edge closer to the circle's centre than its squared radius means
                            // the circle crosses the outline. Otherwise, a centre inside the
                            // polygon means the whole circle is enclosed.
                            if (SquaredDistance(other.points[0]) < other.points[1].Y)
                                return Status.Overlaps;
                            if (Contains(other.points[0]))
                                return Status.Contains;
                            return Status.Disjoint;
                        case Variety.Polygon:
                            int count= points.Count;
                            int countother= other.points.Count;
                            // Every edge of this polygon is tested against every edge of the
                            // other, so the cost is the product of the two vertex counts.
                            for(int i= 0; i<count; i++)
                            {
                                Line me= new Line(points[i], i == 0 ? points[count - 1] : points[i - 1]);
                                for(int j= 0; j<countother; j++)
                                {
                                    Line you= new Line(other.points[j], j == 0 ? other.points[countother - 1] : other.points[j - 1]);
                                    if (me.Intersects(you))
                                        return Status.Overlaps;
                                }
                            }
                            // Hard case. A polygon that lies completely within another matches all our other criteria. The easiest thing
                            // to do is to compare a point of one with the other.
                            if (Contains(other.points[0]))
                                return Status.Contains;
                            // When this polygon lies inside the other, the result is Overlaps, not
                            // Contains.
                            if (other.Contains(points[0]))
                                return Status.Overlaps;
                            return Status.Disjoint;
                    }
                    return Status.Disjoint;
            }
            return Status.Disjoint;
        }

        #region Containment testing

        /// <summary>
        /// Returns true if P is inside this shape.
        /// </summary>
        public bool Contains(Vector2D p)
        {
            switch (GetVariety())
            {
                case Variety.Circle:
                    // The comparison is strict, so points on the rim count as outside.
                    return points[0].SquaredDistance(p) < points[1].Y;
                case Variety.Polygon:
                    int i;
                    int count = points.Count;
                    bool odd = false;
                    for (i = 0; i < count; ++i)
                    {
                        Vector2D u = points[i];
                        Vector2D v = points[i != 0 ? i - 1 : count - 1];
                        // The half-open Y test counts each vertex for only one of its two edges
                        // and skips horizontal edges, so the division below never has v.Y equal to
                        // u.Y.
                        if ((u.Y <= p.Y && p.Y < v.Y) || (v.Y <= p.Y && p.Y < u.Y))
                        {
                            // This tests whether p lies left of where the edge crosses p's height.
                            // For the square (0,0),(2,0),(2,2),(0,2) and p = (1,1), only the edges
                            // at x = 2 and x = 0 span y = 1. Only 1 < 2 toggles, so odd ends true
                            // and p is inside.
                            if (p.X < (v.X - u.X) * (p.Y - u.Y) / (v.Y - u.Y) + u.X)
                            {
                                odd = !odd;
                            }
                        }
                    }
                    return odd;
            }
            return false;
        }

        private double SquaredDistance(Vector2D p)
        {
            switch (GetVariety())
            {
                case Variety.Circle:
                    double r = points[0].SquaredDistance(p);
                    // For a circle, the result is the absolute difference between the squared
                    // centre distance and the squared radius, which is zero exactly on the rim.
                    return (r < points[1].Y) ? points[1].Y - r : r - points[1].Y;
                case Variety.Polygon:
                    double result = 0;
                    int count = points.Count;
                    for (int i = 0; i < count; ++i)
                    {
                        Line l = new Line(points[i], points[i != 0 ? i - 1 : count - 1]);
                        double sqd = l.SquaredDistance(p);
                        // i == 0 seeds the minimum with the first edge's distance.
                        if ((i == 0) || (sqd < result))
                            result = sqd;
                    }
                    return result;
            }
            // Illegal shapes report 0.
            return 0.0;
        }
        #endregion

        #endregion
        #region Shape transformations

        /// <summary>
        /// Places the original points by the given transform, rotated by its yaw, and updates the bounding box.
        /// Absolute shapes are left unchanged.
        /// </summary>
        /// <param name="newTransform"></param>
        public void TransformShape(Position newTransform)
        {
            double yaw= QuaternionToCounterClockwiseYaw(newTransform.R);
            double cy= Math.Cos(yaw);
            double sy= Math.Sin(yaw);
            if (absolute)
            {
                return;
            }
            else
            {
                switch (GetVariety())
                {
                    case Variety.Circle:
                        Vector2D p1 = originalPoints[0];
                        // Rotates the original centre counter-clockwise by the yaw, then adds the
                        // transform's X and Y. For example, yaw π/2 (cy 0, sy 1) maps (1,0) to
                        // (0,1) before the offset. The radius is unchanged.
                        points[0] = new Vector2D(p1.X * cy - p1.Y * sy + newTransform.P.X, p1.X * sy + p1.Y * cy + newTransform.P.Y);
                        double radius = points[1].X;
                        // Index 0 resets the box to the first corner and index 1 extends it,
                        // giving the square around the circle.
                        CheckBoundingBox(points[0] + new Vector2D(radius, radius), 0);
                        CheckBoundingBox(points[0] - new Vector2D(radius, radius), 1);
                        break;
                    case Variety.Polygon:
                        // Points are written by index, so points must already hold at least as
                        // many entries as originalPoints.
                        int count = originalPoints.Count;
                        for (int i = 0; i < count; ++i)
                        {
                            Vector2D p = originalPoints[i];
                            points[i] = new Vector2D(p.X * cy - p.Y * sy + newTransform.P.X, p.X * sy + p.Y * cy + newTransform.P.Y);
                            // Index 0 restarts the box, so the old box never leaks into the new
                            // one.
                            CheckBoundingBox(points[i], (uint)i);
                        }
                        break;
                }
            }
            // Z extents follow top and bottom raised by the transform's Z. An Illegal shape skips
            // the switch but still gets these Z values, and is marked valid with its old X and Y.
            boundingBox.Top = new Vector3D(boundingBox.Top.X, boundingBox.Top.Y, top + newTransform.P.Z);
            boundingBox.Bottom = new Vector3D(boundingBox.Bottom.X, boundingBox.Bottom.Y, bottom + newTransform.P.Z);
            // Absolute shapes have already returned, so they never store the new transform.
            transform = newTransform;
            boundingBoxValid = true;
        }

        private double QuaternionToCounterClockwiseYaw(Quaternion q)
        {
            // Standard heading formula for a unit quaternion with A as the scalar part and D as
            // the Z component; the result lies in -π..π. For example, A = 1 and B = C = D = 0 give
            // atan2(0, 1) = 0.
            return Math.Atan2(2 * (q.B * q.C + q.A * q.D), q.A * q.A + q.B * q.B - q.C * q.C - q.D * q.D);    // yaw is also called 'heading' in navigation
        }
        #endregion
        #region datatype-specific shape accessors

        /// <summary>
        /// pts list is cleared, to allow for repeated calling with the same data structure
        /// </summary>
        public bool GetPolygon(List<Vector2D> pts)
        {
            // Non-polygons return false and leave pts untouched. The copy holds the current,
            // transformed vertices, not the original ones.
            if (GetVariety() != Variety.Polygon)
                return false;
            pts.Clear();
            pts.AddRange(points);
            return true;
        }

        public bool GetCircle(out Vector2D centre, out double radius)
        {
            if (GetVariety() != Variety.Circle)
            {
                centre = new Vector2D();
                radius = 0;
                return false;
            }
            // The radius comes from X, which the constructors set to a non-negative value.
            centre = points[0]; radius = points[1].X;
            return true;
        }
        #endregion
        #region constructors
        public Shape(Vector2D centre, double radius, double top, double bottom, bool absolute)
        {
            points= new List<Vector2D>(2);
            points.Add(centre);
            // The radius's sign is dropped in X, and its square in Y is positive either way; for
            // example, -3 gives (3, 9).
            points.Add(new Vector2D(radius < 0 ? -radius : radius, radius * radius));
            originalPoints= new List<Vector2D>(points);
            this.top = top; this.bottom = bottom;
            this.absolute= absolute;
            // The box is left for the BoundingBox getter to compute on first use.
            boundingBoxValid= false;
        }

        public Shape(List<Vector2D> points, double top, double bottom, bool absolute)
        {
            // Keeps the caller's list itself, so edits by the caller and by TransformShape are
            // shared. originalPoints is a separate copy.
            this.points = points;
            originalPoints = new List<Vector2D>(points);
            this.top = top; this.bottom = bottom;
            this.absolute = absolute;
            boundingBoxValid = false;
            ComputeBoundingBox();
        }

        public Shape(Box box, double top, double bottom, bool absolute)
        {
            transform = new Position(new Vector3D(), new Quaternion(new Vector3D(1, 1, 1), 0));
            this.top = top; this.bottom = bottom;
            this.absolute = absolute;
            boundingBoxValid = false;
            // The radius is taken in an outward direction. We devide by root 2 because the bounding
            // box vertex is sqrt(2)*r above the centre of a centrally symmetrical shape.
            double root2= Math.Sqrt(2.0);
            Vector3D middle= 0.5 * (box.Top + box.Bottom);
            // Only the box's X extent sets the radius: an X span of 2 gives a radius of about
            // 1.414 and a squared radius of 2.
            double radius= (box.Top - box.Bottom).X/root2;
            points= new List<Vector2D>(2);
            points.Add(new Vector2D(middle.X, middle.Y));
            points.Add(new Vector2D(radius, radius*radius));
            originalPoints= new List<Vector2D>(points);
            ComputeBoundingBox();
        }

        public Shape()
        {
            this.top = 0.0; this.bottom = 0.0;
            this.absolute = false;
            boundingBoxValid = false;
            // Empty lists make an Illegal shape, for which ComputeBoundingBox places a zero-size
            // box at the origin.
            points= new List<Vector2D>();
            originalPoints= new List<Vector2D>();
            ComputeBoundingBox();
        }
        #endregion
        #region object_lifetime_helpers

        public string ToString(string format, IFormatProvider formatProvider)
        {
            // Format and provider are ignored.
            switch (GetVariety())
            {
                case Variety.Illegal:
                    return "Illegal shape";
                case Variety.Circle:
                    return String.Format("Circle [{0},{1}] @ {2}", points[0], points[1], transform);
                case Variety.Polygon:
                    StringBuilder sb = new StringBuilder();
                    sb.Append("Polygon [");
                    bool comma = false;
                    foreach (Vector2D p in points)
                    {
                        if (comma) sb.Append(",");
                        comma = true;
                        sb.AppendFormat("{0}", p);
                    }
                    sb.AppendFormat("] @ {0}", transform);
                    return sb.ToString();
            }
            return "Illegal shape";
        }

        #region sending from local program to shared memory
        public static Shape Read(BinaryReader r)
        {
            if (r.ReadChar() != '[')
                throw new IOException(PublicELNEZA.Resources.Messages.ZaltarioUnmarshalling);
            // C# evaluates these arguments left to right, so the fields are read in exactly the
            // order Write emits them.
            Shape result= new Shape(pointsMarshaller.Unmarshall(r), pointsMarshaller.Unmarshall(r), r.ReadDouble(), r.ReadDouble(),
                Zaltario.UBase.Position.Read(r), r.ReadBoolean(), Box.Read(r), r.ReadBoolean());
            if (r.ReadChar() != ']')
                throw new IOException(PublicELNEZA.Resources.Messages.ZaltarioUnmarshalling);
            return result;
        }

        public void Write(BinaryWriter w)
        {
            w.Write('[');
            // The field order here must match the constructor arguments in Read.
            pointsMarshaller.Marshall(w, points);
            pointsMarshaller.Marshall(w, originalPoints);
            w.Write(top);
            w.Write(bottom);
            transform.Write(w);
            w.Write(absolute);
            // This goes through the BoundingBox getter, which computes the box when it is invalid,
            // so the flag written next is always true.
            BoundingBox.Write(w);
            w.Write(boundingBoxValid);
            w.Write(']');
        }

        #endregion

        #endregion
        #region private functions

        private void ComputeBoundingBox()
        {
            // A valid box is kept as is; clearing BoundingBoxValid forces a rebuild.
            if (boundingBoxValid) return;
            switch (GetVariety())
            {
                case Variety.Circle:
                    Vector2D centre = points[0];
                    double radius = points[1].X;
                    CheckBoundingBox(centre + new Vector2D(radius, radius), 0);
                    CheckBoundingBox(centre - new Vector2D(radius, radius), 1);
                    break;
                case Variety.Polygon:
                    int count= points.Count;
                    for(int i = 0; i < count; ++i)
                    {
                        Vector2D p = points[i];
                        CheckBoundingBox(p, (uint)i);
                    }
                    break;
                default:
                    // An Illegal shape gets a zero-size box at the origin.
                    CheckBoundingBox(new Vector2D(), 0);
                    break;
            }
            // Z comes straight from top and bottom, without any transform offset.
            boundingBox.Top= new Vector3D(boundingBox.Top.X, boundingBox.Top.Y, top);
            boundingBox.Bottom= new Vector3D(boundingBox.Bottom.X, boundingBox.Bottom.Y, bottom);
            boundingBoxValid= true;
        }

        private void CheckBoundingBox(Vector2D p, uint count)
        {
            // Index 0 starts a new box at p with Z set to 0; later indices widen X and Y and keep
            // Z. For example, (1,3) then (4,0) give Bottom (1,0) and Top (4,3).
            if (count == 0)
                boundingBox.Bottom = boundingBox.Top = new Vector3D(p.X, p.Y, 0);
            else
            {
                Vector3D b = boundingBox.Bottom;
                boundingBox.Bottom = new Vector3D(Math.Min(b.X, p.X), Math.Min(b.Y, p.Y), b.Z);
                b = boundingBox.Top;
                boundingBox.Top = new Vector3D(Math.Max(b.X, p.X), Math.Max(b.Y, p.Y), b.Z);
            }
        }

        #endregion
    }
}
