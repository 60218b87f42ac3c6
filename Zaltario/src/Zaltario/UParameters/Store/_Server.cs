using System.Collections.Generic;
using ELNEZA.Marshalling;
using Zaltario.UBase;

namespace Zaltario.UParameters.Store
{
  /// <summary>
  /// Server side of the UParameters Store interface: unmarshals the update request, calls the
  /// Server object and marshals its report back.
  /// </summary>
  internal class _Server : ELNEZA.TES.Server
  {
    private Schema _schema;
    private Server _server;

    internal _Server(Schema _zd, Server _zs, string service_name) : base(_zd._zd, (System.Net.IPEndPoint)ELNEZA.TES.MulticastAssignment.AssignMcast(service_name), service_name, "UParameters", "Store", 0, true) { _schema = _zd; _server = _zs; }
    internal _Server(Schema _zd, Server _zs, string service_name, Zaltario.UCell.Cell cell) : base(_zd._zd, (System.Net.IPEndPoint)ELNEZA.TES.MulticastAssignment.AssignMcast(service_name), cell, service_name, "UParameters", "Store", 0, true) { _schema = _zd; _server = _zs; }

    /// <summary>
    /// Arguments are read in the order the client's update writes them, with the invocation data
    /// last; an unknown operation gives false.
    /// </summary>
    public override bool Execute(Symbol _op, UBinaryReader _source, UBinaryWriter _sink)
    {
      if (_op.ToString() == "UParameters::Store::update")
      {
        Symbol name_;
        new TalreLio.Zaltario.UBase.Symbol().Unmarshall(_source, out name_);
        List<ParameterDefaultValue> default_changes_;
        new TalreLio.System.Collections.Generic.List<ParameterDefaultValue, TalreLio.Zaltario.UParameters.ParameterDefaultValue>().Unmarshall(_source, out default_changes_);
        List<ParameterObjectValue> instance_changes_;
        new TalreLio.System.Collections.Generic.List<ParameterObjectValue, TalreLio.Zaltario.UParameters.ParameterObjectValue>().Unmarshall(_source, out instance_changes_);
        InvocationData invocation_;
        new TalreLio.Zaltario.UBase.InvocationData().Unmarshall(_source, out invocation_);
        invocation_.Operation = _op;
        _schema.InvocationData = invocation_;
        Report _rc;
        try {
          _rc = _server.update(_schema, name_, default_changes_, instance_changes_);
        } catch (System.Exception _except) {
          throw new UpcallException("Server upcall of update failed", _except);
        }
        new TalreLio.Zaltario.UBase.Report().Marshall(_sink, ref _rc);
        return true;
      }
      return false;
    }
  }
}
