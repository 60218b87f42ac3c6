using System.Collections.Generic;
using ELNEZA;
using ELNEZA.TES;
using ELNEZA.Marshalling;

namespace Zaltario.UBase
{
	/// <summary>
	/// Static facade that forwards each call unchanged to ELNEZA.TES.Internal.InheritanceRegistry.
	/// </summary>
	public static class Inheritance
	{
		/// see corresponding static method in ELNEZA.TES.Internal.InheritanceRegistry
		public static void Assert(string child, string parent)
		{ ELNEZA.TES.Internal.InheritanceRegistry.Assert(child, parent); }

		/// see corresponding static method in ELNEZA.TES.Internal.InheritanceRegistry
		public static void Globalise()
		{ ELNEZA.TES.Internal.InheritanceRegistry.Globalise(); }

		/// see corresponding static method in ELNEZA.TES.Internal.InheritanceRegistry
		public static bool Inherits(Symbol child, Symbol parent)
		{ return ELNEZA.TES.Internal.InheritanceRegistry.Inherits(child, parent); }

		/// see corresponding static method in ELNEZA.TES.Internal.InheritanceRegistry
		public static List<Symbol> Ancestors(Symbol descendant)
		{ return ELNEZA.TES.Internal.InheritanceRegistry.Ancestors(descendant); }

		/// see corresponding static method in ELNEZA.TES.Internal.InheritanceRegistry
		public static List<Symbol> Descendants(Symbol ancestor)
		{ return ELNEZA.TES.Internal.InheritanceRegistry.Descendants(ancestor); }

		/// see corresponding static method in ELNEZA.TES.Internal.InheritanceRegistry
		public static void AddCommitHandler(CommitEventHandler handler)
		{ ELNEZA.TES.Internal.InheritanceRegistry.AddCommitHandler(handler); }

		/// see corresponding static method in ELNEZA.TES.Internal.InheritanceRegistry
		public static void AddEstablishHandler(EstablishEventHandler handler)
		{ ELNEZA.TES.Internal.InheritanceRegistry.AddEstablishHandler(handler); }

		/// see corresponding static method in ELNEZA.TES.Internal.InheritanceRegistry
		public static bool RemoveType(Symbol to_remove)
		{ return ELNEZA.TES.Internal.InheritanceRegistry.RemoveType(to_remove); }
	}
} // namespace Zaltario.UBase
