/*
 * Serves FileServer requests: Execute matches the incoming operation symbol against the four file
 * operation names and unmarshals that operation's arguments and the caller's invocation data from
 * the request. It then calls the matching method on the server implementation and marshals its
 * outputs into the reply. Before each upcall the invocation data is tagged with the operation and
 * stored on the shared Schema, which is passed to the implementation as its first argument.
 * Exceptions from the implementation are rethrown wrapped in UpcallException. An unrecognised
 * symbol makes Execute return false.
 */
using System;
using Zaltario.UBase;
using ELNEZA.Marshalling;
using ELNEZA.TES;
using TalreLio.Zaltario.UServiceAdmin;
using Zaltario.UServiceAdmin.FileServer;
namespace Zaltario.UServiceAdmin.FileServer {
  internal class _Server : ELNEZA.TES.Server {
    private Zaltario.UServiceAdmin.FileServer.Schema _schema;
    private Zaltario.UServiceAdmin.FileServer.Server _server;
    internal _Server(Zaltario.UServiceAdmin.FileServer.Schema _zd, Zaltario.UServiceAdmin.FileServer.Server _zs, string service_name) : base(_zd._zd, (System.Net.IPEndPoint) MulticastAssignment.AssignMcast(service_name), service_name, "UServiceAdmin", "FileServer", 0, true) {
    this._schema = _zd;
    this._server = _zs;
  }
  /// <summary>
  /// Here the service name already carries the cell Id prefix built by Schema.ConnectAsServer, and
  /// the cell is also passed to the base.
  /// </summary>
  internal _Server(Zaltario.UServiceAdmin.FileServer.Schema _zd, Zaltario.UServiceAdmin.FileServer.Server _zs, string service_name, Zaltario.UCell.Cell cell) : base(_zd._zd, (System.Net.IPEndPoint) MulticastAssignment.AssignMcast(service_name), cell, service_name, "UServiceAdmin", "FileServer", 0, true) {
    this._schema = _zd;
    this._server = _zs;
  }
  /// <summary>
  /// Each branch reads fields in the exact order the client method writes them: name, version,
  /// arch, filename, any blob, then invocation data.
  /// </summary>
  public override bool Execute(Symbol _op, UBinaryReader _source, UBinaryWriter _sink) {
    // Dispatch compares the symbol's string form, so these literals must match the ones the client
    // Schema marshals.
    string _ss284 = _op.ToString();
    if (_ss284 == "UServiceAdmin::FileServer::list_file") {
      ServiceName name;
      var name_m = default(TalreLio.Zaltario.UServiceAdmin.ServiceName);
      Version version;
      var version_m = default(TalreLio.Zaltario.UServiceAdmin.Version);
      string arch;
      var arch_m = default(TalreLio.System.String);
      string filename;
      var filename_m = default(TalreLio.System.String);
      bool result;
      var result_m = default(TalreLio.System.Boolean);
      name_m.Unmarshall(_source, out name);
      version_m.Unmarshall(_source, out version);
      arch_m.Unmarshall(_source, out arch);
      filename_m.Unmarshall(_source, out filename);
      var invd_m = default(TalreLio.Zaltario.UBase.InvocationData);
      InvocationData invd;
      invd_m.Unmarshall(_source, out invd);
      // Operation is set from the dispatched symbol, then the record is stored on the schema,
      // replacing the previous request's data.
      invd.Operation = _op;
      _schema.InvocationData = invd;
      // Any exception from the implementation, whatever its type, is wrapped with the operation
      // name, and the original is kept as the inner exception.
      try {
        result = _server.list_file(_schema, name, version, arch, filename);
      }
      catch (Exception __xe287) {
        throw new UpcallException("Server upcall of list_file failed", __xe287);
      }
      // Only the boolean result is written; the client reads exactly one value back.
      result_m.Marshall(_sink, ref result);
      return true;
    }
    // Identical flow to list_file, calling remove_file.
    if (_ss284 == "UServiceAdmin::FileServer::remove_file") {
      ServiceName name;
      var name_m = default(TalreLio.Zaltario.UServiceAdmin.ServiceName);
      Version version;
      var version_m = default(TalreLio.Zaltario.UServiceAdmin.Version);
      string arch;
      var arch_m = default(TalreLio.System.String);
      string filename;
      var filename_m = default(TalreLio.System.String);
      bool result;
      var result_m = default(TalreLio.System.Boolean);
      name_m.Unmarshall(_source, out name);
      version_m.Unmarshall(_source, out version);
      arch_m.Unmarshall(_source, out arch);
      filename_m.Unmarshall(_source, out filename);
      var invd_m = default(TalreLio.Zaltario.UBase.InvocationData);
      InvocationData invd;
      invd_m.Unmarshall(_source, out invd);
      invd.Operation = _op;
      _schema.InvocationData = invd;
      try {
        result = _server.remove_file(_schema, name, version, arch, filename);
      }
      catch (Exception __xe289) {
        throw new UpcallException("Server upcall of remove_file failed", __xe289);
      }
      result_m.Marshall(_sink, ref result);
      return true;
    }
    // load_file is the only branch with an out value: the blob comes back from the implementation
    // alongside the result.
    if (_ss284 == "UServiceAdmin::FileServer::load_file") {
      ServiceName name;
      var name_m = default(TalreLio.Zaltario.UServiceAdmin.ServiceName);
      Version version;
      var version_m = default(TalreLio.Zaltario.UServiceAdmin.Version);
      string arch;
      var arch_m = default(TalreLio.System.String);
      string filename;
      var filename_m = default(TalreLio.System.String);
      Blob blob;
      var blob_m = default(TalreLio.Zaltario.UBase.Blob);
      bool result;
      var result_m = default(TalreLio.System.Boolean);
      name_m.Unmarshall(_source, out name);
      version_m.Unmarshall(_source, out version);
      arch_m.Unmarshall(_source, out arch);
      filename_m.Unmarshall(_source, out filename);
      var invd_m = default(TalreLio.Zaltario.UBase.InvocationData);
      InvocationData invd;
      invd_m.Unmarshall(_source, out invd);
      invd.Operation = _op;
      _schema.InvocationData = invd;
      try {
        result = _server.load_file(_schema, name, version, arch, filename, out blob);
      }
      catch (Exception __xe291) {
        throw new UpcallException("Server upcall of load_file failed", __xe291);
      }
      // The blob is written before the result, the order in which load_file on the client reads
      // them.
      blob_m.Marshall(_sink, ref blob);
      result_m.Marshall(_sink, ref result);
      return true;
    }
    if (_ss284 == "UServiceAdmin::FileServer::save_file") {
      ServiceName name;
      var name_m = default(TalreLio.Zaltario.UServiceAdmin.ServiceName);
      Version version;
      var version_m = default(TalreLio.Zaltario.UServiceAdmin.Version);
      string arch;
      var arch_m = default(TalreLio.System.String);
      string filename;
      var filename_m = default(TalreLio.System.String);
      Blob blob;
      var blob_m = default(TalreLio.Zaltario.UBase.Blob);
      bool result;
      var result_m = default(TalreLio.System.Boolean);
      name_m.Unmarshall(_source, out name);
      version_m.Unmarshall(_source, out version);
      arch_m.Unmarshall(_source, out arch);
      filename_m.Unmarshall(_source, out filename);
      // For save_file the blob sits between filename and invocation data, matching the client's
      // write order.
      blob_m.Unmarshall(_source, out blob);
      var invd_m = default(TalreLio.Zaltario.UBase.InvocationData);
      InvocationData invd;
      invd_m.Unmarshall(_source, out invd);
      invd.Operation = _op;
      _schema.InvocationData = invd;
      try {
        result = _server.save_file(_schema, name, version, arch, filename, blob);
      }
      catch (Exception __xe293) {
        throw new UpcallException("Server upcall of save_file failed", __xe293);
      }
      result_m.Marshall(_sink, ref result);
      return true;
    }
    // Symbols matching none of the four names fall through to false.
    return false;
}
}
}
