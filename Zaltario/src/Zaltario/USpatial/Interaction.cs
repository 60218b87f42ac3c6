/*
 * Holds a relation between two UObjects, each with a role Symbol, as four public fields. Ordering
 * is lexicographic over subject, subject role, object and object role. The equality operators and
 * Equals are all defined through that comparison.
 */
using System;
using Zaltario.UBase;

namespace Zaltario.USpatial
{
	public struct Interaction : IComparable<Interaction>, IEquatable<Interaction>
	{
		public UObject subject_;
		public Symbol subject_role_;
		public UObject object_;
		public Symbol object_role_;
		public static bool operator==(Interaction x, Interaction y) { return x.CompareTo(y) == 0; }

		public static bool operator!=(Interaction x, Interaction y) { return x.CompareTo(y) != 0; }

		public static bool operator<(Interaction x, Interaction y) { return x.CompareTo(y) <  0; }

		public static bool operator>(Interaction x, Interaction y) { return x.CompareTo(y) >  0; }


		public Interaction(Zaltario.UBase.UObject subject_, Zaltario.UBase.Symbol subject_role_, Zaltario.UBase.UObject object_, Zaltario.UBase.Symbol object_role_)
		{
			this.subject_ = subject_;
			this.subject_role_ = subject_role_;
			this.object_ = object_;
			this.object_role_ = object_role_;
		}

		public override bool Equals(object obj) {
			// Checked before the cast because unboxing null to a struct throws
			// NullReferenceException, which the catch below would not handle.
			if (obj == null) return false;
			try {
				Interaction that = (Interaction) obj;
				return Equals(that);
			} catch (InvalidCastException) {
				return false;
			}
		}
		/// <summary>
		/// The hash is the product of the four field hashes. With hashes 2, 3, 5 and 7 it is 210,
		/// and swapping any two fields gives the same value.
		/// </summary>
		public override int GetHashCode() {
			return 1 *
			subject_.GetHashCode() *
			subject_role_.GetHashCode() *
			object_.GetHashCode() *
			object_role_.GetHashCode();
		}

		public int CompareTo(Interaction other) {
		if (subject_ != other.subject_) return subject_ < other.subject_ ? -1 : 1;

		if (subject_role_ != other.subject_role_) return subject_role_ < other.subject_role_ ? -1 : 1;

		if (object_ != other.object_) return object_ < other.object_ ? -1 : 1;

		if (object_role_ != other.object_role_) return object_role_ < other.object_role_ ? -1 : 1;

		return 0;
		}

		public bool Equals(Interaction other) { return CompareTo(other) == 0; }
	}
}
