/*
 * Serves the CellData operations get_child, get_contents, remove_object and apply_sightings for
 * incoming requests. Execute matches the operation symbol's text against these four names. For a
 * match it reads the arguments and then the invocation data from the reader, stores the invocation
 * data on the shared schema, and calls the matching method on the implementation. It then writes
 * any out-value and return value to the writer. Both constructors derive the multicast endpoint
 * from the service name before handing it to the base server.
 */
using System;
using ELNEZA.TES;
using Zaltario.UBase;
using Zaltario.UCell;
using ZeroedBinaryString = Zaltario.UBase.ZeroedBinaryString;
using System.Collections.Generic;

namespace Zaltario.UCell {
namespace CellData {
internal class _Server : ELNEZA.TES.Server {
  Schema _schema;
  Server _zservice_impl;
  /// <summary>
  /// The endpoint comes from MulticastAssignment.AssignMcast(service_name) cast to IPEndPoint, so a
  /// different service name can yield a different endpoint; the other base arguments are fixed.
  /// </summary>
  internal _Server (Schema _zd,Server _zs,string service_name) :
    base(_zd._zd,
         (System.Net.IPEndPoint)ELNEZA.TES.MulticastAssignment.AssignMcast(service_name),
         service_name,
         "UCell",
         "CellData",
         0,
         true){
    _schema = _zd;
    _zservice_impl = _zs;
  }
  /// <summary>
  /// Same as the other constructor, but the cell is also passed to the base server, between the
  /// endpoint and the service name.
  /// </summary>
  internal _Server (Schema _zd,Server _zs,string service_name,Cell cell) :
    base(_zd._zd,
         (System.Net.IPEndPoint)ELNEZA.TES.MulticastAssignment.AssignMcast(service_name),
         cell,
         service_name,
         "UCell",
         "CellData",
         0,
         true){
    _schema = _zd;
    _zservice_impl = _zs;
  }
  /// <summary>
  /// Returns true once one of the four operations has been handled and false for any other symbol.
  /// Reads must follow the wire order (arguments first, then invocation data), or the stream is
  /// misread.
  /// </summary>
  public override bool Execute (Symbol _op,ELNEZA.Marshalling.UBinaryReader _source,ELNEZA.Marshalling.UBinaryWriter _sink) {
    string _osym = _op.ToString();
    if (_osym == "UCell::CellData::get_child") {
      UBase.UObject _x0;
      TalreLio.Zaltario.UBase.UObject _marg0;
      Cell _x1;
      TalreLio.Zaltario.UCell.Cell _marg1;
      bool _rval;
      TalreLio.System.Boolean _mrval;
      _marg0.Unmarshall(_source,out _x0);
      Zaltario.UBase.InvocationData _minvd;
      TalreLio.Zaltario.UBase.InvocationData _mminvd;
      _mminvd.Unmarshall(_source,out _minvd);
      _minvd.Operation = _op;
      // The implementation can read the caller's invocation data from _schema.InvocationData
      // during the upcall; the value stays set after the call returns.
      _schema.InvocationData = _minvd;
      try {
        _rval = _zservice_impl.get_child(_schema,_x0,out _x1);
      } catch (System.Exception _ex) {
        // Any exception from the implementation is rethrown as UpcallException with the original
        // as inner exception, and nothing is written to the sink.
        throw new UpcallException("Server upcall of get_child failed",_ex);
      }
      // The out cell is written before the boolean result, so the reader on the other side must
      // take them in that order.
      _marg1.Marshall(_sink,ref _x1);
      _mrval.Marshall(_sink,ref _rval);
      return true;
    }
    if (_osym == "UCell::CellData::get_contents") {
      Cell _x0;
      TalreLio.Zaltario.UCell.Cell _marg0;
      SortedSet<UBase.UObject> _rval;
      TalreLio.System.Collections.Generic.SortedSet<Zaltario.UBase.UObject,TalreLio.Zaltario.UBase.UObject> _mrval;
      _marg0.Unmarshall(_source,out _x0);
      Zaltario.UBase.InvocationData _minvd;
      TalreLio.Zaltario.UBase.InvocationData _mminvd;
      _mminvd.Unmarshall(_source,out _minvd);
      _minvd.Operation = _op;
      _schema.InvocationData = _minvd;
      try {
        _rval = _zservice_impl.get_contents(_schema,_x0);
      } catch (System.Exception _ex) {
        throw new UpcallException("Server upcall of get_contents failed",_ex);
      }
      _mrval.Marshall(_sink,ref _rval);
      return true;
    }
    if (_osym == "UCell::CellData::remove_object") {
      UBase.UObject _x0;
      TalreLio.Zaltario.UBase.UObject _marg0;
      _marg0.Unmarshall(_source,out _x0);
      Zaltario.UBase.InvocationData _minvd;
      TalreLio.Zaltario.UBase.InvocationData _mminvd;
      _mminvd.Unmarshall(_source,out _minvd);
      _minvd.Operation = _op;
      _schema.InvocationData = _minvd;
      try {
        _zservice_impl.remove_object(_schema,_x0);
      } catch (System.Exception _ex) {
        throw new UpcallException("Server upcall of remove_object failed",_ex);
      }
      // default marshalling of void return type
      return true;
    }
    if (_osym == "UCell::CellData::apply_sightings") {
      LinkedList<Route.RowType> _x0;
      TalreLio.System.Collections.Generic.LinkedList<Route.RowType,TalreLio.Zaltario.UCell.CellData.Route.RowType> _marg0;
      _marg0.Unmarshall(_source,out _x0);
      Zaltario.UBase.InvocationData _minvd;
      TalreLio.Zaltario.UBase.InvocationData _mminvd;
      _mminvd.Unmarshall(_source,out _minvd);
      _minvd.Operation = _op;
      _schema.InvocationData = _minvd;
      try {
        _zservice_impl.apply_sightings(_schema,_x0);
      } catch (System.Exception _ex) {
        throw new UpcallException("Server upcall of apply_sightings failed",_ex);
      }
      // default marshalling of void return type
      return true;
    }
    // An unrecognised operation leaves both streams untouched.
    return false;
  }
}
}
}
