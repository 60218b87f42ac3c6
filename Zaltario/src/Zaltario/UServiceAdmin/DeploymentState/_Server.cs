/*
 * Binds the DeploymentState schema to a served endpoint: each constructor takes the multicast
 * endpoint assigned for the service name, optionally with a cell, and keeps the schema and the
 * server implementation. Execute recognises no operations, so every request symbol falls to the
 * default case and returns false.
 */
using Zaltario.UBase;
using ELNEZA.Marshalling;
using ELNEZA.TES;
using TalreLio.Zaltario.UServiceAdmin;
using Zaltario.UServiceAdmin.FileServer;
namespace Zaltario.UServiceAdmin.DeploymentState {
  internal class _Server : ELNEZA.TES.Server {
    private Zaltario.UServiceAdmin.DeploymentState.Schema _schema;
    private Zaltario.UServiceAdmin.DeploymentState.Server _server;
    internal _Server(Zaltario.UServiceAdmin.DeploymentState.Schema _zd, Zaltario.UServiceAdmin.DeploymentState.Server _zs, string service_name) : base(_zd._zd, (System.Net.IPEndPoint) MulticastAssignment.AssignMcast(service_name), service_name, "UServiceAdmin", "DeploymentState", 0, true) {
    this._schema = _zd;
    this._server = _zs;
  }
  internal _Server(Zaltario.UServiceAdmin.DeploymentState.Schema _zd, Zaltario.UServiceAdmin.DeploymentState.Server _zs, string service_name, Zaltario.UCell.Cell cell) : base(_zd._zd, (System.Net.IPEndPoint) MulticastAssignment.AssignMcast(service_name), cell, service_name, "UServiceAdmin", "DeploymentState", 0, true) {
    this._schema = _zd;
    this._server = _zs;
  }
  /// <summary>
  /// Returning false reports the operation as not handled here.
  /// </summary>
  public override bool Execute(Symbol _op, UBinaryReader _source, UBinaryWriter _sink) {
    string _ss283 = _op.ToString();
    switch (_ss283) {
      default: return false;
    }
  }
}
}
