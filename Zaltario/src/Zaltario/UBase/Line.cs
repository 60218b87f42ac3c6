using System;

namespace Zaltario.UBase
{
	/*F:-20:
	 *<p>
	 *A two dimensional line shape.
	 *</p>
	 *
	 *F:!
	 */
	public partial struct Line : IFormattable, IComparable<Line>, IEquatable<Line>
	{
		/*F:0:
		 *<p>
		 *The shape's ''begin'' point.
		 *</p>
		 *
		 * F:!
		 */
		private Vector2D begin;
		public Vector2D Begin
		{
			get {
				return begin;
			}
			set {
				begin = value;
			}
		}

		/*F:!
		 *
		 *F:1:
		 *<p>
		 *The shape's ''end'' point.
		 *</p>
		 *
		 * F:!
		 */
		private Vector2D end;
		public Vector2D End
		{
			get {
				return end;
			}
			set {
				end = value;
			}
		}
		/*F:!
		 *
		 *
		 *F:3:
		 *<p>
		 *Construct a line shape with the given ''begin'' and ''end'' points.
		 *</p>
		 *<table labels="angle,comment">
         *<tr><td>begin</td><td>the ''begin'' point of the resulting ''Line''</td></tr>
         *<tr><td>end</td><td>the ''end'' point of the resulting ''Line''</td></tr>
		 *<tr><td><return/></td><td>a new ''Line'' instance initialised using the supplied parameters.</td></tr>
         *</table>
		 *
		 * F:!
		 */
		public Line(Vector2D begin, Vector2D end)
		{
			this.begin = begin;
			this.end = end;
		}
		/*F:!
		 *
		 *F:4:
		 *
		 <p>Determines whether the given ''Line'' instance intersects with this instance.</p>
		 *
		 * * Return value:
		 * : ''true'' if the given instance intersects this instance, ''false'' otherwise
         *
		 *F:!
		 */
		public bool Intersects(Line l)
		{
			// Each ccw sign tells on which side of one segment an endpoint of the other lies.
			int vv = Math.ccw(begin, end, l.begin);
			int vw = Math.ccw(begin, end, l.end);
			int wv = Math.ccw(l.begin, l.end, begin);
			int ww = Math.ccw(l.begin, l.end, end);
			// Opposite signs on both tests mean each segment straddles the other, which is a
			// proper crossing.
			if (vv * vw < 0 && wv * ww < 0)
				return true;
			// A zero in any factor means an endpoint lies on the other segment, so the two touch.
			return (vv * vw * wv * ww == 0);
		}
		/*F:5:
		 *
		 <p>Returns the intersection point of this Line instance and the given Line instance.</p>
		 *
		 *Return value:  
		 *: The intersection point, or (1e20, 1e20) if the lines are parallel
		 *
		 *
		 *F:!
		 */

		public Vector2D Intersection(Line other)
		{
			// Both endpoints of other lie on this line, so the lines overlap and the slope formula
			// below would divide by a zero determinant.
			if (Math.col(begin, end, other.begin) && Math.col(begin, end, other.end))
			{
				if (Contains(other.begin))
					return other.begin;
				// With overlapping lines, the endpoint of this line nearer to other.begin is
				// returned.
				if (begin.SquaredDistance(other.begin) > end.SquaredDistance(other.begin))
					return end;
				return begin;
			}

			double vx = begin.X;
			double vy = begin.Y;
			double wx = end.X;
			double wy = end.Y;
			double rx = other.begin.X;
			double ry = other.begin.Y;
			double sx = other.end.X;
			double sy = other.end.Y;

			double k;
			// A vertical segment gets a slope of dy * 1e20 instead of a division by zero, so
			// parallel vertical lines still yield a near-zero denominator.
			if (wx - vx != 0) k = (wy - vy) / (wx - vx);
			else k = (wy - vy) * 1.0e20;
			double g;
			if (sx - rx != 0) g = (sy - ry) / (sx - rx);
			else g = (sy - ry) * 1.0e20;
			double c1 = k;
			double c2 = g;
			double c3 = -1.0;
			double c4 = -1.0;
			double c5 = vy - k * vx;
			double c6 = ry - g * rx;
			double denominator = c1 * c4 - c2 * c3;
			// The denominator is k - g; near-equal slopes mean parallel lines and the sentinel
			// (1e20, 1e20) is returned.
			if (denominator * denominator < Math.epsilon) return new Vector2D(1.0e20, 1.0e20);
			return new Vector2D(
				(c3 * c6 - c4 * c5) / denominator,
				(c2 * c5 - c1 * c6) / denominator);
		}
		/*F:!
		 *
		 *F:6:
		 *<p>
         *Checks whether the passed in point is contained within this shape.
		 *In the case of the ''Line'' shape this means the inclusion within this shape's outline 
		 *(or on the outline).
		 *</p>
		 *
		 *
		 * F:!
		 */
		public bool Contains(Vector2D p)
		{
			// ccw is 0 only for a point on the segment, its ends included.
			return Math.ccw(begin, end, p) == 0;
		}
		/*F:!
		 *
		 *F:8:
		 *
		 <p>Gets the squared distance between the supplied point and this ''Line'' instance</p>
		 *
		 *
		 *
		 * F:!
		 */
		public double SquaredDistance(Vector2D point)
		{
			double vx = end.X - begin.X;
			double vy = end.Y - begin.Y;
			double lensq = vx * vx + vy * vy;
			// A degenerate segment with begin equal to end reduces to point distance.
			if (lensq == 0.0) return begin.SquaredDistance(point);

			double wx = point.X - begin.X;
			double wy = point.Y - begin.Y;
			double c1 = wx * vx + wy * vy;
			// c1 is the projection of the point onto the segment; below 0 the nearest point is
			// begin, above lensq it is end.
			if (Math.lt(c1, 0.0)) return begin.SquaredDistance(point);
			if (Math.gt(c1, lensq)) return end.SquaredDistance(point);
			// b is the cross product, so b*b/lensq is the squared perpendicular distance.
			double b = wy * vx - wx * vy;
			return (b * b) / lensq;
		}
		/*F:!
		 *
		 *F:11:
		 <p>
		 Implements the IToString.ToString interface method by returning the
		 string defined by string.Format("[{0},{1}]",begin.ToString(),end.ToString()).
		 </p>
		 *F:!
		 */
		public string ToString(string format, IFormatProvider formatProvider)
		{
			return string.Format("[{0},{1}]", begin, end);
		}
		/*F:!
		 *
		 *F:14:
		 <p>
		 Implements the IEquatable.Equals interface method.
		 </p>
		 *F:!
		 */
		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;
			try
			{
				Line other = (Line)obj;
				return Equals(other);
			}
			catch (InvalidCastException)
			{
				return false;
			}
		}
		/*F:!
		 *
		 *F:15:
		 <p>
		 Implements the IEquatable.Equals interface method.
		 </p>
		 *F:!
		 */
		public bool Equals(Line other)
		{
			// Equality and ordering compare begin first, then end, so a line and its reversed copy
			// are not equal.
			return this.CompareTo(other) == 0;
		}
		/*F:!
		 *
		 *F:16:
		 <p>Implements the interface method by combining the hash codes
		 of the ''Begin'' and ''End'' points with exclusive or.</p>
		 *F:!
		 */
		public override int GetHashCode() => begin.GetHashCode() ^ end.GetHashCode();

		/*F:!
		 *
		 *F:18:
		 <p>
		 Implements the IComparable.CompareTo interface method.
		 </p>
		 *F:!
		 */
		public int CompareTo(Line other)
		{
			int x = begin.CompareTo(other.begin);
			if (x == 0)
				x = end.CompareTo(other.end);
			return x;
		}

		/*F:19:
		 <p>
		 Implements operator == by calling CompareTo and returning true
		 if the objects compare equal, or false otherwise.
		 </p>
		 *F:!
		 */
		public static bool operator ==(Line x, Line y)
		{
			return x.CompareTo(y) == 0;
		}

		/*F:!
		 *
		 *F:22:
		 <p>
		 Implements operator != by calling CompareTo and returning true
		 if the objects compare unequal, or false otherwise.
		 </p>
		 *F:!
		 */
		public static bool operator !=(Line x, Line y)
		{
			return x.CompareTo(y) != 0;
		}
		/*F:!
		 *
		 *F:25:
		 <p>
		 Implements operator &lt; by calling CompareTo and returning true
		 if the object goes first, or false otherwise.
		 </p>
		 *F:!
		 */
		public static bool operator <(Line x, Line y)
		{
			return x.CompareTo(y) < 0;
		}
		/*F:!
		 *
		 *F:28:
		 <p>
		 Implements operator &gt; by calling CompareTo and returning true
		 if the object goes second, or false otherwise.
		 </p>
		 *F:!
		 */
		public static bool operator >(Line x, Line y)
		{
			return x.CompareTo(y) > 0;
		}

		/*F:!
		 *
		 *F:31:
		 <p>
		 Implements operator &lt;= by calling CompareTo and returning true
		 if the object goes first or they are considered equal, or false otherwise.
		 </p>
		 *F:!
		 */
		public static bool operator <=(Line x, Line y)
		{
			return x.CompareTo(y) <= 0;
		}

		/*F:!
		 *
		 *F:34:
		 <p>
		 Implements operator &gt;= by calling CompareTo and returning true
		 if the object goes second or they are considered equal, or false otherwise.
		 </p>
		 *F:!
		 */
		public static bool operator >=(Line x, Line y)
		{
			return x.CompareTo(y) >= 0;
		}

		/*F:!
		 *
		 *F:37: */
		public static Line Read(System.IO.BinaryReader r)
		{
			if (r.ReadChar() != '[')
				throw new System.IO.IOException(PublicELNEZA.Resources.Messages.ZaltarioUnmarshalling);

			// Arguments are evaluated left to right, so the first vector read becomes begin,
			// matching Write.
			Line v = new Line(Vector2D.Read(r), Vector2D.Read(r));

			if (r.ReadChar() != ']')
				throw new System.IO.IOException(PublicELNEZA.Resources.Messages.ZaltarioUnmarshalling);

			return v;
		}
		/*F:!
		 *
		 *F:40: */
		public void Write(System.IO.BinaryWriter w)
		{
			w.Write('[');
			begin.Write(w);
			end.Write(w);
			w.Write(']');
		}
	}
}
