/*
 * ServiceName identifies a service by three strings and orders them ordinally: vendor first, then
 * package, then service. Equals is defined by that order.
 */
using System;

namespace Zaltario.UServiceAdmin
{
	/// <summary>
	/// A service named by vendor, package and service, ordered ordinally in that order.
	/// </summary>
	public struct ServiceName : IComparable<ServiceName>, IEquatable<ServiceName>
	{
		public string vendor_;
		public string package_;
		public string service_;

		public ServiceName(string vendor_, string package_, string service_)
		{
			this.vendor_ = vendor_;
			this.package_ = package_;
			this.service_ = service_;
		}

		public int CompareTo(ServiceName other)
		{
			// Ordinal order is by character code, so "Zeta" sorts before "alpha"; a null field
			// sorts before any string.
			int cmp = String.Compare(vendor_, other.vendor_, StringComparison.Ordinal);
			if (cmp == 0) cmp = String.Compare(package_, other.package_, StringComparison.Ordinal);
			if (cmp == 0) cmp = String.Compare(service_, other.service_, StringComparison.Ordinal);
			return cmp;
		}

		public bool Equals(ServiceName other) { return CompareTo(other) == 0; }
	}
}
