/*
 * Serves a Schema's inner database under service_name, optionally inside a cell, using a multicast
 * assignment derived from that same name; Execute returns false for every operation symbol it
 * receives.
 */
using ELNEZA.Marshalling;
using ELNEZA.TES;
using UMar = ELNEZA.Marshalling;
using UBase = Zaltario.UBase;

namespace Zaltario.USpatial.Monitor
{
	/// <exclude />
	internal class _Server : ELNEZA.TES.Server
	{
		private Schema _schema;
		private Server _server;

		/// <summary>
		/// The same service_name is used both to pick the multicast assignment and as the service
		/// name.
		/// </summary>
		internal _Server(Schema _zd, Server _zs, string service_name) : base(_zd._zd, ELNEZA.TES.MulticastAssignment.AssignMcast(service_name), service_name, "USpatial", "Monitor", 0, true)
		{
			this._schema = _zd;
			this._server = _zs;
		}

		/// <summary>
		/// Same as the constructor above, but also passes the cell to the base server.
		/// </summary>
		internal _Server(Schema _zd, Server _zs, string service_name, Zaltario.UCell.Cell cell) : base(_zd._zd, ELNEZA.TES.MulticastAssignment.AssignMcast(service_name), cell, service_name, "USpatial", "Monitor", 0, true)
		{
			this._schema = _zd;
			this._server = _zs;
		}

		public override bool Execute(UBase.Symbol _op, UMar.UBinaryReader _source, UMar.UBinaryWriter _sink)
		{
			bool ___execute = false;
			_op.ToString();
			return ___execute;
		}
	}
}
