/*
 * Dispatches incoming Config operations to a Server implementation. Execute matches the operation
 * symbol by its full string. It then unmarshals the arguments in a fixed order, always ending with
 * InvocationData, and stores that data on the shared _schema. Next it calls the matching Server
 * method and marshals any output values before the bool result. Unknown operations return false;
 * any exception from a Server method is rethrown as UpcallException.
 */
using ELNEZA = global::ELNEZA;
using UBase = Zaltario.UBase;
namespace Zaltario.UCell.Config {
  internal class _Server : ELNEZA::TES.Server {
    /// <summary>
    /// Shared across all calls; its InvocationData is overwritten before each upcall so the Server
    /// method can read the current call's data.
    /// </summary>
    private Schema _schema;
    private Server _server;
    /// <summary>
    /// The endpoint comes from MulticastAssignment.AssignMcast(service_name), cast to IPEndPoint.
    /// The base receives the schema's inner _zd. The second constructor differs only in also
    /// passing a Cell to the base.
    /// </summary>
    internal _Server(Schema _zd, Server _zs, string service_name) : base(_zd._zd, (System.Net.IPEndPoint)ELNEZA::TES.MulticastAssignment.AssignMcast(service_name), service_name, "UCell", "Config", 0, true) { _schema = _zd; _server = _zs; }
    internal _Server(Schema _zd, Server _zs, string service_name, Cell cell) : base(_zd._zd, (System.Net.IPEndPoint)ELNEZA::TES.MulticastAssignment.AssignMcast(service_name), cell, service_name, "UCell", "Config", 0, true) { _schema = _zd; _server = _zs; }
    /// <summary>
    /// Returns true once an operation is handled and false when no branch matches. Each branch must
    /// read arguments from _source in exactly the order the caller wrote them.
    /// </summary>
    public override bool Execute(UBase::Symbol _op, ELNEZA::Marshalling.UBinaryReader _source, ELNEZA::Marshalling.UBinaryWriter _sink) {
      string _op_string = _op.ToString();
      if (_op_string == "UCell::Config::get_named_cell") {
        string name_;
        TalreLio.System.String _s_name_ = default(TalreLio.System.String);
        // The name is read first, then InvocationData; swapping these reads would misparse the
        // stream.
        _s_name_.Unmarshall(_source, out name_);
        Cell cell_;
        TalreLio.Zaltario.UCell.Cell _s_cell_ = default(TalreLio.Zaltario.UCell.Cell);
        bool _rc;
        TalreLio.Zaltario.UBase.InvocationData _s_invocation_ = default(TalreLio.Zaltario.UBase.InvocationData);
        UBase::InvocationData invocation_;
        _s_invocation_.Unmarshall(_source, out invocation_);
        // The Operation field is set to the symbol being dispatched before the data is handed to
        // the schema.
        invocation_.Operation = _op;
        _schema.InvocationData = invocation_;
        try {
          _rc = _server.get_named_cell(_schema, name_, out cell_);
        } catch (System.Exception _except) {
          throw new UBase::UpcallException("Server upcall of get_named_cell failed", _except);
        }
        // The reply layout is the out cell first, then the bool result.
        _s_cell_.Marshall(_sink, ref cell_);
        TalreLio.System.Boolean _s__rc = default(TalreLio.System.Boolean);
        _s__rc.Marshall(_sink, ref _rc);
        return true;
      }
      if (_op_string == "UCell::Config::get_cell_name") {
        Cell cell_;
        TalreLio.Zaltario.UCell.Cell _s_cell_ = default(TalreLio.Zaltario.UCell.Cell);
        // This reverses get_named_cell: it reads a Cell in and writes the name string back before
        // the bool.
        _s_cell_.Unmarshall(_source, out cell_);
        string name_;
        TalreLio.System.String _s_name_ = default(TalreLio.System.String);
        bool _rc;
        TalreLio.Zaltario.UBase.InvocationData _s_invocation_ = default(TalreLio.Zaltario.UBase.InvocationData);
        UBase::InvocationData invocation_;
        _s_invocation_.Unmarshall(_source, out invocation_);
        invocation_.Operation = _op;
        _schema.InvocationData = invocation_;
        try {
          _rc = _server.get_cell_name(_schema, cell_, out name_);
        } catch (System.Exception _except) {
          throw new UBase::UpcallException("Server upcall of get_cell_name failed", _except);
        }
        _s_name_.Marshall(_sink, ref name_);
        TalreLio.System.Boolean _s__rc = default(TalreLio.System.Boolean);
        _s__rc.Marshall(_sink, ref _rc);
        return true;
      }
      // set_cell_name reads the cell, then the name, then InvocationData; its reply carries only
      // the bool.
      if (_op_string == "UCell::Config::set_cell_name") {
        Cell cell_;
        TalreLio.Zaltario.UCell.Cell _s_cell_ = default(TalreLio.Zaltario.UCell.Cell);
        _s_cell_.Unmarshall(_source, out cell_);
        string name_;
        TalreLio.System.String _s_name_ = default(TalreLio.System.String);
        _s_name_.Unmarshall(_source, out name_);
        bool _rc;
        TalreLio.Zaltario.UBase.InvocationData _s_invocation_ = default(TalreLio.Zaltario.UBase.InvocationData);
        UBase::InvocationData invocation_;
        _s_invocation_.Unmarshall(_source, out invocation_);
        invocation_.Operation = _op;
        _schema.InvocationData = invocation_;
        try {
          _rc = _server.set_cell_name(_schema, cell_, name_);
        } catch (System.Exception _except) {
          throw new UBase::UpcallException("Server upcall of set_cell_name failed", _except);
        }
        TalreLio.System.Boolean _s__rc = default(TalreLio.System.Boolean);
        _s__rc.Marshall(_sink, ref _rc);
        return true;
      }
      // Reads the parent before the child; the Server call receives them in that order.
      if (_op_string == "UCell::Config::add_parent_child") {
        Cell parent_;
        TalreLio.Zaltario.UCell.Cell _s_parent_ = default(TalreLio.Zaltario.UCell.Cell);
        _s_parent_.Unmarshall(_source, out parent_);
        Cell child_;
        TalreLio.Zaltario.UCell.Cell _s_child_ = default(TalreLio.Zaltario.UCell.Cell);
        _s_child_.Unmarshall(_source, out child_);
        bool _rc;
        TalreLio.Zaltario.UBase.InvocationData _s_invocation_ = default(TalreLio.Zaltario.UBase.InvocationData);
        UBase::InvocationData invocation_;
        _s_invocation_.Unmarshall(_source, out invocation_);
        invocation_.Operation = _op;
        _schema.InvocationData = invocation_;
        try {
          _rc = _server.add_parent_child(_schema, parent_, child_);
        } catch (System.Exception _except) {
          throw new UBase::UpcallException("Server upcall of add_parent_child failed", _except);
        }
        TalreLio.System.Boolean _s__rc = default(TalreLio.System.Boolean);
        _s__rc.Marshall(_sink, ref _rc);
        return true;
      }
      // Uses the same wire layout as add_parent_child: parent, child, then InvocationData in, and
      // only a bool out.
      if (_op_string == "UCell::Config::remove_parent_child") {
        Cell parent_;
        TalreLio.Zaltario.UCell.Cell _s_parent_ = default(TalreLio.Zaltario.UCell.Cell);
        _s_parent_.Unmarshall(_source, out parent_);
        Cell child_;
        TalreLio.Zaltario.UCell.Cell _s_child_ = default(TalreLio.Zaltario.UCell.Cell);
        _s_child_.Unmarshall(_source, out child_);
        bool _rc;
        TalreLio.Zaltario.UBase.InvocationData _s_invocation_ = default(TalreLio.Zaltario.UBase.InvocationData);
        UBase::InvocationData invocation_;
        _s_invocation_.Unmarshall(_source, out invocation_);
        invocation_.Operation = _op;
        _schema.InvocationData = invocation_;
        try {
          _rc = _server.remove_parent_child(_schema, parent_, child_);
        } catch (System.Exception _except) {
          throw new UBase::UpcallException("Server upcall of remove_parent_child failed", _except);
        }
        TalreLio.System.Boolean _s__rc = default(TalreLio.System.Boolean);
        _s__rc.Marshall(_sink, ref _rc);
        return true;
      }
      // remove_cell has no result, so the branch writes nothing to _sink and still reports the
      // operation as handled.
      if (_op_string == "UCell::Config::remove_cell") {
        Cell cell_;
        TalreLio.Zaltario.UCell.Cell _s_cell_ = default(TalreLio.Zaltario.UCell.Cell);
        _s_cell_.Unmarshall(_source, out cell_);
        TalreLio.Zaltario.UBase.InvocationData _s_invocation_ = default(TalreLio.Zaltario.UBase.InvocationData);
        UBase::InvocationData invocation_;
        _s_invocation_.Unmarshall(_source, out invocation_);
        invocation_.Operation = _op;
        _schema.InvocationData = invocation_;
        try {
          _server.remove_cell(_schema, cell_);
        } catch (System.Exception _except) {
          throw new UBase::UpcallException("Server upcall of remove_cell failed", _except);
        }
        return true;
      }
      // Reads one Cell and replies with a SortedSet of Cells, which is ordered by Cell.CompareTo
      // (type, then Id).
      if (_op_string == "UCell::Config::get_parents") {
        Cell child_;
        TalreLio.Zaltario.UCell.Cell _s_child_ = default(TalreLio.Zaltario.UCell.Cell);
        _s_child_.Unmarshall(_source, out child_);
        System.Collections.Generic.SortedSet < Cell > parents_;
        TalreLio.System.Collections.Generic.SortedSet < Cell, TalreLio.Zaltario.UCell.Cell > _s_parents_ = default(TalreLio.System.Collections.Generic.SortedSet < Cell, TalreLio.Zaltario.UCell.Cell >);
        TalreLio.Zaltario.UBase.InvocationData _s_invocation_ = default(TalreLio.Zaltario.UBase.InvocationData);
        UBase::InvocationData invocation_;
        _s_invocation_.Unmarshall(_source, out invocation_);
        invocation_.Operation = _op;
        _schema.InvocationData = invocation_;
        try {
          parents_ = _server.get_parents(_schema, child_);
        } catch (System.Exception _except) {
          throw new UBase::UpcallException("Server upcall of get_parents failed", _except);
        }
        // The set is the whole reply; no separate bool follows.
        _s_parents_.Marshall(_sink, ref parents_);
        return true;
      }
      if (_op_string == "UCell::Config::get_children") {
        Cell parent_;
        TalreLio.Zaltario.UCell.Cell _s_parent_ = default(TalreLio.Zaltario.UCell.Cell);
        _s_parent_.Unmarshall(_source, out parent_);
        System.Collections.Generic.SortedSet < Cell > children_;
        TalreLio.System.Collections.Generic.SortedSet < Cell, TalreLio.Zaltario.UCell.Cell > _s_children_ = default(TalreLio.System.Collections.Generic.SortedSet < Cell, TalreLio.Zaltario.UCell.Cell >);
        TalreLio.Zaltario.UBase.InvocationData _s_invocation_ = default(TalreLio.Zaltario.UBase.InvocationData);
        UBase::InvocationData invocation_;
        _s_invocation_.Unmarshall(_source, out invocation_);
        invocation_.Operation = _op;
        _schema.InvocationData = invocation_;
        try {
          children_ = _server.get_children(_schema, parent_);
        } catch (System.Exception _except) {
          throw new UBase::UpcallException("Server upcall of get_children failed", _except);
        }
        // Same reply form as get_parents, with the child and parent roles swapped.
        _s_children_.Marshall(_sink, ref children_);
        return true;
      }
      // No operation name matched.
      return false;
    }
  }
}
