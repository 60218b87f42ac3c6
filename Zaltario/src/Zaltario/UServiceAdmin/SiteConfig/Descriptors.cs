using System.Collections.Generic;

namespace Zaltario.UServiceAdmin.SiteConfig
{
	/// <summary>
	/// A service of a package: its programs, libraries and data files.
	/// </summary>
	public struct ServiceDescriptor
	{
		public string name;
		public Zaltario.UServiceAdmin.Version version;
		public Zaltario.UBase.Symbol level;
		public SortedDictionary<string, string> programs;
		public SortedDictionary<string, SortedSet<string>> libraries;
		public SortedSet<string> data;
	}

	/// <summary>
	/// A package of a vendor and the services it holds.
	/// </summary>
	public struct PackageDescriptor
	{
		public string vendor;
		public string package;
		public List<ServiceDescriptor> services;
	}
}
