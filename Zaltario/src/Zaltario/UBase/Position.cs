using System;

namespace Zaltario.UBase
{
	/*F:0:
	 *<p>
	 *A position in space. A position is represented as a 3D vector
	 *for the translation and a quaternion for the orientation.
	 *</p>
	 *
	 * F:!
	 */
	public struct Position : IFormattable
	{
		/*F:1:
		 * <p>
		 * The position vector (translation).
		 * </p>
		 *
		 * F:!
		 */
		private Vector3D p;
		public Vector3D P
		{
			get { return p; }
			set { p = value; }
		}

		/*F:!
		 *F:1:
		 *<p>
		 *Orientation as a quaternion.
		 *</p>
		 * F:!
		 */
		private Quaternion r;
		public Quaternion R
		{
			get { return r; }
			set { r = value; }
		}
		/*F:!
		 * 
		 *F:4:
		 *<p>
		 *Construct a ''Position'' instance from the given vector ''p''
		 *and ''Quaternion'' instance ''r''.
		 *</p>
		 *
		 * * Parameters
		 *<table labels="position,qaternion">
		 *<tr><td>p</td><td>the 3D vector</td></tr>
		 *<tr><td>r</td><td>the quaternion</td></tr>
		 *</table>
		 *
		 *F:5: "#references::Position::Position(Vector3D,Quaternion) #label::cref"
		 *<p>Construct a ''Position'' instance from the given vector ''p''
		 *and ''Quaternion'' instance ''r''.
		 *</p>
		 * * Parameters
		 *<table labels="refp,refr">
		 *<tr><td>p</td><td>the 3D vector</td></tr>
		 *<tr><td>r</td><td>the quaternion</td></tr>
		 *</table>
		 *F:!
		 */
		public Position(Vector3D p, Quaternion r) : this(ref p, ref r)
		{
		}

		/// <summary>
		/// The by-value constructor forwards here so both build the position the same way.
		/// </summary>
		public Position(ref Vector3D p, ref Quaternion r)
		{
			this.p = p;
			this.r = r;
		}
		/*F:!
		 *F:8:
		 *<p>
		 * Construct ''Position'' instance from
		 * three values ''x'', ''y'' and ''z'' defining a 3D vector,
		 * ''theta'' defining a rotation angle and
		 * ''rx'', ''ry'' and ''rz'' defining the rotation axis.
		 *</p>
		 * * Parameters
		 *<table labels="x,y,z,theta">
		 *<tr><td>x</td><td>X-component of the position vector</td></tr>
		 *<tr><td>y</td><td>Y-component of the position vector</td></tr>
		 *<tr><td>z</td><td>Z-component of the position vector</td></tr>
		 *<tr><td>theta</td><td>Angle of rotation around the rotation axis</td></tr>
		 *<tr><td>rx</td><td>X-component of the rotation axis</td></tr>
		 *<tr><td>ry</td><td>Y-component of the rotation axis</td></tr>
		 *<tr><td>rz</td><td>Z-component of the rotation axis</td></tr>
		 *</table>
		 *F:!
		 */
		public Position(double x, double y, double z, double theta,
						double rx, double ry, double rz)
		{
			p = new Vector3D(x, y, z);
			// The axis is used as given; a non-unit axis gives a non-unit quaternion.
			r = new Quaternion(new Vector3D(rx, ry, rz), theta);
		}
		/*F:!
		 *
		 *F:10:
		 *<p>
		 * Construct ''Position'' instance from
		 * three values ''x'', ''y'' and ''z'' defining a 3D vector
		 * (position and rotation in 3-space) and a 3D Unit vector denoting the rotation axis
		 * (0/0/1) and ''theta''  defining a rotation around the rotation
		 * (z)-Axis.
		 *</p>
		 *
		 * * Parameters
		 *<table labels="posx,posy,posz,ang">
		 *<tr><td>x</td><td>X-component of the position vector</td></tr>
		 *<tr><td>y</td><td>Y-component of the position vector</td></tr>
		 *<tr><td>z</td><td>Z-component of the position vector</td></tr>
		 *<tr><td>theta</td><td>Angle of rotation around the z-axis</td></tr>
		 *</table>
		 *F:!
		 */
		public Position(double x, double y, double z, double theta)
		{
			p = new Vector3D(x, y, z);
			// Rotation about the z axis only; theta = 0 gives the identity rotation.
			r = new Quaternion(new Vector3D(0.0, 0.0, 1.0), theta);
		}
		/*F:!
		 *
		 *F:14:
		 * <p>
		 *Implements the IToString.ToString interface method by returning the
		 *string defined by string.Format("{&lcub;'''p'''x '''r'''&rcub;}",'''p'''.ToString(),'''r'''.ToString()).
		 * </p>
		 *F:!
		 */
		public string ToString(string format, IFormatProvider formatProvider)
		{
			// The doubled braces print literal braces, e.g. {p x r}.
			return String.Format("{{{0} x {1}}}", p, r);
		}
		/*F:!
		 *F:17:
		 * <p>
		 * Read from stream.
		 * </p>
		 *
		 * Parameters
		 *<table labels="input">
		 *<tr><td>r</td><td>the BinaryReader to read from</td></tr>
		 *</table>
		 *
		 * F:!
		 */
		public static Position Read(System.IO.BinaryReader r)
		{
			Position v;
			if (r.ReadChar() != '[')
				throw new System.IO.IOException(PublicELNEZA.Resources.Messages.ZaltarioUnmarshalling);

			// Vector before quaternion, the same order Write uses.
			v.p = Vector3D.Read(r);
			v.r = Quaternion.Read(r);

			if (r.ReadChar() != ']')
				throw new System.IO.IOException(PublicELNEZA.Resources.Messages.ZaltarioUnmarshalling);

			return v;
		}

		/*F:18:
		 * <p>
		 * Implements write to stream.
		 * </p>
		 *
		 * Parameter
		 *<table labels="output">
		 *<tr><td>w</td><td>the BinaryWriter to write to</td></tr>
		 *</table>
		 *
		 * * Remarks
		 *<p>
		 * The write operation writes the type [] and the two internally
		 * stored values P and R.
		 * </p>
		 *
		 *
		 * F:!
		 */
		public void Write(System.IO.BinaryWriter w)
		{
			w.Write('[');
			p.Write(w);
			r.Write(w);
			w.Write(']');
		}
	}
}
