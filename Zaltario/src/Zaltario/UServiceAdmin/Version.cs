using System;

namespace Zaltario.UServiceAdmin
{
	/// <summary>
	/// A version of a service, ordered by major, then minor, then build.
	/// </summary>
	public struct Version : IComparable<Version>, IEquatable<Version>
	{
		public uint major_;
		public uint minor_;
		public uint build_;

		public Version(uint major_, uint minor_, uint build_)
		{
			this.major_ = major_;
			this.minor_ = minor_;
			this.build_ = build_;
		}

		public int CompareTo(Version other)
		{
			if (major_ != other.major_) return major_.CompareTo(other.major_);
			if (minor_ != other.minor_) return minor_.CompareTo(other.minor_);
			return build_.CompareTo(other.build_);
		}

		public bool Equals(Version other) { return CompareTo(other) == 0; }
	}
}
