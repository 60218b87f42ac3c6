using System.Collections.Generic;
using ELNEZA;
using ELNEZA.TES;
using ELNEZA.Marshalling;

namespace Zaltario.UBase
{
	/// <summary>
	/// Static facade that forwards each call unchanged to ELNEZA.TES.Inheritance.
	/// </summary>
	public static class Inheritance
	{
		/// see corresponding static method in ELNEZA.TES.Inheritance
		public static void Assert(string child, string parent)
		{ ELNEZA.TES.Inheritance.Assert(child, parent); }

		/// see corresponding static method in ELNEZA.TES.Inheritance
		public static void Globalise()
		{ ELNEZA.TES.Inheritance.Globalise(); }

		/// see corresponding static method in ELNEZA.TES.Inheritance
		public static bool Inherits(Symbol child, Symbol parent)
		{ return ELNEZA.TES.Inheritance.Inherits(child, parent); }

		/// see corresponding static method in ELNEZA.TES.Inheritance
		public static List<Symbol> Ancestors(Symbol descendant)
		{ return ELNEZA.TES.Inheritance.Ancestors(descendant); }

		/// see corresponding static method in ELNEZA.TES.Inheritance
		public static List<Symbol> Descendants(Symbol ancestor)
		{ return ELNEZA.TES.Inheritance.Descendants(ancestor); }

		/// see corresponding static method in ELNEZA.TES.Inheritance
		public static void AddCommitHandler(CommitEventHandler handler)
		{ ELNEZA.TES.Inheritance.AddCommitHandler(handler); }

		/// see corresponding static method in ELNEZA.TES.Inheritance
		public static void AddEstablishHandler(EstablishEventHandler handler)
		{ ELNEZA.TES.Inheritance.AddEstablishHandler(handler); }

		/// see corresponding static method in ELNEZA.TES.Inheritance
		public static bool RemoveType(Symbol to_remove)
		{ return ELNEZA.TES.Inheritance.RemoveType(to_remove); }
	}
} // namespace Zaltario.UBase
