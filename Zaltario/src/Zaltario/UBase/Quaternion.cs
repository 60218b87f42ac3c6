using System;

namespace Zaltario.UBase
{
	/*F:22:
	 * 
	 *
	 * <p>
	 *Implementation of a quaternion for rotation operations in 3-space:<br/>
	 * q=a+ib+jc+kd, with ''i'', ''j'' and ''k'' have the qualities ''i''<super>2</super>=''j''<super>2</super>=''k''<super>2</super>=ijk=-1
	 * </p>
	 *
	 * F:!
	 */
	public struct Quaternion : IFormattable
	{

		/*F:1:
		 * <p>
		 * The ''a'' part of the hypercomplex quaternion number.
		 * </p>
		 *
		 F:!*/
		private double a;
		public static Quaternion Identity = new Quaternion(1.0, 0.0, 0.0, 0.0);
		public double A
		{
			get
			{
				return a;
			}
			set
			{
				a = value;
			}
		}
		/*F:! */

		/*F:4:
		 * <p>
		 * The ''b'' part of the hypercomplex quaternion number.
		 * </p>
		 *
		 F:!*/
		private double b;
		public double B
		{
			get
			{
				return b;
			}
			set
			{
				b = value;
			}
		}
		/*F:! */
		/*F:7:
		 * <p>
		 * The ''c'' part of the hypercomplex quaternion number.
		 * </p>
		 *
		 F:!*/
		private double c;

		public double C
		{
			get
			{
				return c;
			}
			set
			{
				c = value;
			}
		}
		/*F:! */
		/*F:10:
		 * <p>
		 * The ''d'' part of the hypercomplex quaternion number.
		 * </p>
		 *
		 F:!*/
		private double d;

		public double D
		{
			get { return d; }
			set { d = value; }
		}
		/*F:! 
		 * 
		 *F:14:
		 * <p>
		 * Constructs a quaternion from four scalar components.
		 * </p>
		 *
		 * Parameters
		 *<table labels="qa,qb,qc,qd">
		 *<tr><td>a</td><td>real part of the hypercomplex quaternion number</td></tr>
		 *<tr><td>b</td><td>first part of the hypercomplex quaternion number</td></tr>
		 *<tr><td>c</td><td>second part of the hypercomplex quaternion number</td></tr>
		 *<tr><td>d</td><td>third part of the hypercomplex quaternion number</td></tr>
		 *
		 *</table>
		 *
		F:! */
		public Quaternion(double a, double b, double c, double d)
		{
			this.a = a;
			this.b = b;
			this.c = c;
			this.d = d;
		}
		/*F:16:
		 * <p>
		 * Constructs a quaternion from a 3D-vector.
		 * </p>
		 *
		 * Parameters
		 *<table labels="qv3d,qv3dref" >
		 *<tr><td>v</td><td>the 3D-vector</td></tr>
		 *<tr><td>v</td><td>the 3D-vector REFERENCE</td></tr>
		 *</table>
		 F:!*/
		public Quaternion(Vector3D v)
		{
			this.a = 0.0;
			this.b = v.X;
			this.c = v.Y;
			this.d = v.Z;
		}
		/*F:!*/
		public Quaternion(ref Vector3D v)
		{
			this.a = 0.0;
			this.b = v.X;
			this.c = v.Y;
			this.d = v.Z;
		}
		/*F:17:
		 * <p>
		 * Constructs a (rotation-) quaternion from an axis and an angle.
		 * </p>
		 *
		 * Parameters
		 *<table labels="qazis,qdazis, qangle">
		 *<tr><td>axis</td><td>3D unit vector specifying the rotation axis</td></tr>
		 *<tr><td>ref axis</td><td>3D unit vector specifying the rotation axis - reference</td></tr>
		 *<tr><td>angle</td><td>rotation angle (yaw) around the rotation axis</td></tr>
		 *</table>
		 *
		 *
		 F:!*/
		public Quaternion(Vector3D axis, double angle)
		{
			// Half-angle form: angle pi about the z axis gives (0, 0, 0, 1), a unit quaternion
			// only when the axis is a unit vector.
			a = System.Math.Cos(angle / 2.0);
			double sha = System.Math.Sin(angle / 2.0);
			b = axis.X * sha;
			c = axis.Y * sha;
			d = axis.Z * sha;
		}

		public Quaternion(ref Vector3D axis, double angle)
		{
			a = System.Math.Cos(angle / 2.0);
			double sha = System.Math.Sin(angle / 2.0);
			b = axis.X * sha;
			c = axis.Y * sha;
			d = axis.Z * sha;
		}
		/*F:20:
		 * <p>
		 * Normalize the current quaternion.
		 * </p>
		 *
		 F:!*/
		public void Normalize()
		{
			// The squared norm; a zero quaternion is left unchanged instead of dividing by zero.
			double length = a * a + b * b + c * c + d * d;
			if (length > 0.0)
			{
				length = System.Math.Sqrt(length);
				a /= length;
				b /= length;
				c /= length;
				d /= length;
			}
		}
		/*F:!*/

		/*F:22:
		 * 
		 *
		 * <p>
		 * Convert quaternion to Euler angles.
		 * </p>
		 *
		 *
		 *
		 *<table labels="euleryaw,eulerpitch,eulerroll"> 
		 *<tr><td>out yaw</td><td>yaw</td></tr>
		 *<tr><td>out pitch</td><td>pitch</td></tr>
		 *<tr><td>out roll</td><td>roll</td></tr>
		 * </table>
		 *
		 *
		 F:!*/
		public void ToEuler(out double yaw, out double pitch, out double roll)
		{
			double tu = b * d - a * c;
			// tu near plus or minus 0.5 means pitch is near plus or minus 90 degrees, where roll
			// and yaw cannot be separated, so roll is fixed at 0 and all turning goes into yaw.
			if (tu > 0.4999999)
			{ // 90 degree rotation have to be handled differently
				yaw = 2 * System.Math.Atan2(d, a);
				pitch = System.Math.PI / 2.0;
				roll = 0.0;
			}
			else if (tu < -0.4999999)
			{ // 90 degree rotation have to be handled differently
				yaw = 2 * System.Math.Atan2(d, a);
				pitch = -System.Math.PI / 2.0;
				roll = 0.0;
			}
			else
			{
				roll = System.Math.Atan2(2 * (c * d + a * b), a * a - b * b - c * c + d * d);
				// The general case sets pitch to asin(2*tu), which agrees with the plus or minus
				// pi/2 branches above.
				pitch = -System.Math.Asin(-2 * (b * d - a * c));
				yaw = System.Math.Atan2(2 * (b * c + a * d), a * a + b * b - c * c - d * d);
			}
		}
		/*F:!*/

		public void FromEuler(double yaw, double pitch, double roll)
		{
			double cosyaw = System.Math.Cos(yaw / 2);
			double sinyaw = System.Math.Sin(yaw / 2);
			double cospitch = System.Math.Cos(pitch / 2);
			double sinpitch = System.Math.Sin(pitch / 2);
			double cosroll = System.Math.Cos(roll / 2);
			double sinroll = System.Math.Sin(roll / 2);
			a = cosroll * cospitch * cosyaw - sinroll * sinpitch * sinyaw;
			b = sinroll * cospitch * cosyaw + cosroll * sinpitch * sinyaw;
			c = -cosroll * sinpitch * cosyaw + sinroll * cospitch * sinyaw;
			d = cosroll * cospitch * sinyaw + sinroll * sinpitch * cosyaw;

		}
		/*F:!
		 *
		 *
		 *F:29:
		 * <p>
		 * Implements operator plus.
		 * </p>
		 *
		 * Parameters
		 *<table labels="qplusq0,qplusq1"> 
		 * <tr><td>q0</td><td>first term of the addition</td></tr>
		 * <tr><td>q1</td><td>second term of the addition</td></tr>
		 *</table>
		 *
		 * Return value:
		 * : sum of the given quaternions.
		 *
		 F:!*/
		public static Quaternion operator +(Quaternion q0, Quaternion q1)
		{
			return new Quaternion(q0.a + q1.a, q0.b + q1.b, q0.c + q1.c, q0.d + q1.d);
		}
		/*F:!*/
		/*F:31:
		 * <p>
		 * Implements quaternion times quaternion
		 * </p>
		 *
		 * Parameters
		 *<table labels="qXq1,qXq2"> 
		 * <tr><td>x</td><td>first quaternion  of the multiplication</td></tr>
		 * <tr><td>y</td><td>second quaternion  of the multiplication</td></tr>
		 *</table>
		 *
		 * Return value:
		 * : Quaternion product x * y.
		 F:!*/
		public static Quaternion operator *(Quaternion x, Quaternion y)
		{
			// Hamilton product, not commutative: x * y applies y first when used for rotation.
			return new Quaternion(x.a * y.a - x.b * y.b - x.c * y.c - x.d * y.d,
								  x.a * y.b + x.b * y.a + x.c * y.d - x.d * y.c,
								  x.a * y.c - x.b * y.d + x.c * y.a + x.d * y.b,
								  x.a * y.d + x.b * y.c - x.c * y.b + x.d * y.a);
		}
		/*F:!*/
		/*F:33:
		 * <p>
		 * Implements multiply with factor: skalar * quaternion
		 * </p>
		 *
		 * Parameters
		 *<table labels="qstvq,dstvq"> 
		 * <tr><td>d</td><td>the factor</td></tr>
		 * <tr><td>q</td><td>the quaternion</td></tr>
		 *</table>
		 *
		 * Return value:
		 * : product of the factor with the quaternion.
		 *
		 F:!*/
		public static Quaternion operator *(double d, Quaternion q)
		{
			return new Quaternion(d * q.a, d * q.b, d * q.c, d * q.d);
		}
		/*F:!*/
		/*F:35:
		 * <p>
		 * Implements quaternion divided by skalar
		 * </p>
		 *
		 * Parameters
		 *<table labels="qdsq,qdsS"> 
		 * <tr><td>q</td><td>the quaternion</td></tr>
		 * <tr><td>s</td><td>the divisor</td></tr>
		 *</table>
		 *
		 * Return value:
		 * : returns the quotient of the quaternion by the skalar.
		 *
		 F:!*/
		public static Quaternion operator /(Quaternion q, double s)
		{
			return new Quaternion(q.a / s, q.b / s, q.c / s, q.d / s);
		}
		/*F: !*/
		/*F:37:
		 * <p>
		 * Spherical interpolation operation.
		 * </p>
		 *
		 * Parameters
		 *<table labels="qslerpq0,qslerpq1,qslerpt"> 
		 * <tr><td>q0</td><td>first quaternion</td></tr>
		 * <tr><td>q1</td><td>second quaternion</td></tr>
		 * <tr><td>t</td><td>interpolation parameter</td></tr>
		 *</table>
		 *
		 * Return value:
		 * : spherical interpolation between two quaternions.
		 *
		 * The spherical interpolation is the only interpolation proper to keep rotational invariance.
		 *
		F:!*/
		public static Quaternion slerp(ref Quaternion q0, ref Quaternion q1, double t)
		{
			double phi;
			double cosPhi = Dot(q0, q1);
			Quaternion q=q0, qf=q1;
			// q and -q are the same rotation; flipping one side keeps the interpolation on the
			// shorter arc.
			if (cosPhi < 0.0)
			{
				qf.a = -qf.a;
				qf.b = -qf.b;
				qf.c = -qf.c;
				qf.d = -qf.d;
				cosPhi = -cosPhi;
			}
			// Nearly equal quaternions make sin(phi) close to 0, so plain linear blending is used
			// instead to avoid dividing by it.
			if (1.0 - cosPhi > 0.0001)
			{
				phi = System.Math.Acos(cosPhi);
				return (System.Math.Sin(phi * (1 - t)) * q + System.Math.Sin(phi * t) * qf) / System.Math.Sin(phi);
			}
			// Linear blending does not keep unit length, so the result may need Normalize.
			return (1 - t) * q + t * qf;
		}

		public static Quaternion slerp(Quaternion q0, Quaternion q1, double t)
		{
			return slerp(ref q0, ref q1, t);
		}
		/*F:!*/
		/*F:"#references#ref::slerp(Quaternion,Quaternion,double)#label:slerpirefs"*/
		/*F:!*/

		/*F:39:
		 * <p>
		 * Rotation of a vector by conjugated multiply.
		 * </p>
		 *
		 * Parameters
		 *<table labels="qrotationv,qrotationvref"> 
		 * <tr><td>v</td><td>the vector</td></tr>
		 * <tr><td>v</td><td>the vecor REFERENCE</td></tr>
		 *</table>
		 *
		 * Return value:
		 * : The rotated given 3D-vector.
		 *
		 F:!*/
		public Vector3D rotate(ref Vector3D v)
		{
			Quaternion qu = new Quaternion(ref v);
			// q v q* rotates v only when this quaternion has unit length; otherwise the result is
			// also scaled by the squared norm.
			Quaternion result = this * qu * conjugate();
			return new Vector3D(result.b, result.c, result.d);
		}
		/*F:!*/
		/*F:40:
 * <p>
 * Rotation of a vector by conjugated multiply.
 * </p>
 *
 * Parameters
 *<table labels="qrotationv">
 * <tr><td>v</td><td>the vector</td></tr>
 *</table>
 *
 * Return value:
 * : The rotated given 3D-vector.
 *
 *F:!*/
		public Vector3D rotate(Vector3D v)
		{
			return rotate(ref v);
		}
		/*F:!*/
		/*F:42:
		 * <p>
		 * Conjugation of the quaternion.
		 * </p>
		 *
		 *
		 * Return value:
		 * : The conjugate of the given quaternion.
		 *
		 * F:!*/
		public Quaternion conjugate()
		{
			return new Quaternion(a, -b, -c, -d);
		}
		/*F:!*/
		/*F:44:
		 * <p>
		 * Dot product of two quaternions.
		 * </p>
		 *
		 * Parameters
		 *<table labels="qdotq0,qdotq1,qdotq0ref,qdotq1ref"> 
		 * <tr><td>q0</td><td>the first quaternion</td></tr>
		 * <tr><td>q1</td><td>the second quaternion</td></tr>
		 * <tr><td>q0</td><td>the first quaternion</td></tr>
		 * <tr><td>q1</td><td>the second quaternion</td></tr>
		 *</table>
		 *
		 * Return value:
		 * : dot product of two quaternions.
		 *
		 F:!*/
		public static double Dot(ref Quaternion q0, ref Quaternion q1)
		{
			return q0.a * q1.a + q0.b * q1.b + q0.c * q1.c + q0.d * q1.d;
		}
		/*F:!
		 *
		 *
		 *F:47: */
		public static double Dot(Quaternion q0, Quaternion q1)
		{
			return q0.a * q1.a + q0.b * q1.b + q0.c * q1.c + q0.d * q1.d;
		}
		/*F:!
		 *
		 *
		 *
		 *
		 *F:49: */
		public static Quaternion Read(System.IO.BinaryReader r)
		{
			Quaternion v;
			// Four doubles framed by brackets; the order a, b, c, d must match Write.
			if (r.ReadChar() != '[')
				throw new System.IO.IOException(PublicELNEZA.Resources.Messages.ZaltarioUnmarshalling);

			v.a = r.ReadDouble();
			v.b = r.ReadDouble();
			v.c = r.ReadDouble();
			v.d = r.ReadDouble();

			if (r.ReadChar() != ']')
				throw new System.IO.IOException(PublicELNEZA.Resources.Messages.ZaltarioUnmarshalling);

			return v;
		}

		/*F:51: */
		public void Write(System.IO.BinaryWriter w)
		{
			w.Write('[');
			w.Write(a);
			w.Write(b);
			w.Write(c);
			w.Write(d);
			w.Write(']');
		}

		public string ToString(string format, IFormatProvider formatProvider)
		{
			return string.Format("[{0}, {1}, {2}, {3}]", a, b, c, d);
		}
		/*F:!*/
	}
	/*F:!*/
}
