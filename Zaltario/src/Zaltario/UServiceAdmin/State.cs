using System;
using Zaltario.UBase;

namespace Zaltario.UServiceAdmin
{
	/// <summary>
	/// The state of a service on a node of a cell: the row of the desired and actual state tables.
	/// </summary>
	public struct State
	{
		public Service service_;
		public Version version_;
		public Zaltario.UCell.Cell cell_;
		public Node node_;
		public Symbol status_;
		public DateTime backup_;

		public State(Service service_, Version version_, Zaltario.UCell.Cell cell_, Node node_, Symbol status_, DateTime backup_)
		{
			this.service_ = service_;
			this.version_ = version_;
			this.cell_ = cell_;
			this.node_ = node_;
			this.status_ = status_;
			this.backup_ = backup_;
		}
	}
}
