/*
 * Dispatches incoming requests for the USpatial Ownership interface to a Server object. Execute
 * matches the operation symbol against eight fully qualified names and reads that operation's
 * arguments from the binary reader in a fixed order. Each branch then reads an InvocationData,
 * stamps it with the operation and stores it on the shared Schema before the upcall. Any exception
 * from the upcall is rewrapped as UpcallException, and the boolean result is written to the
 * writer. An unmatched name returns false without touching the source or the sink.
 */
using System;
using System.Net;
using Zaltario.UBase;
using Zaltario.USpatial.Ownership;
using ELNEZA.TES;
using Zaltario.UCell;
using ELNEZA.Marshalling;
using TalreLio;

namespace Zaltario.USpatial.Ownership
{
  /// <summary>
  /// Registers with the ELNEZA.TES.Server base and turns each matched request into one call on the
  /// Server object held in _server.
  /// </summary>
  internal class _Server : ELNEZA.TES.Server
  {
    /// <summary>
    /// The Schema passed to every upcall; its InvocationData property is overwritten on each
    /// matched request, so it holds the most recent request's data.
    /// </summary>
    private Schema _schema;
    /// <summary>
    /// Receives the upcalls; each of its eight methods takes the schema first and returns a bool
    /// that is sent back as the reply.
    /// </summary>
    private Server _server;

    /// <summary>
    /// The endpoint comes from MulticastAssignment.AssignMcast(service_name), and the cast throws
    /// InvalidCastException if that returns something other than an IPEndPoint.
    /// </summary>
    internal _Server(Schema schema, Server server, string service_name) : base(schema._zd, (IPEndPoint)MulticastAssignment.AssignMcast(service_name), service_name, "USpatial", "Ownership", 0, true)
    {
      _schema = schema;
      _server = server;
    }

    /// <summary>
    /// Same as the constructor above, but also passes the Cell to the base constructor.
    /// </summary>
    internal _Server(Schema schema, Server server, string service_name, Zaltario.UCell.Cell cell) : base(schema._zd, (IPEndPoint)MulticastAssignment.AssignMcast(service_name), cell, service_name, "USpatial", "Ownership", 0, true)
    {
      _schema = schema;
      _server = server;
    }

    //------------------------------------------------------------
    public override bool Execute(Symbol _op, UBinaryReader _source, UBinaryWriter _sink)
    {
      // The symbol is converted to a string once; the comparisons below are ordinal and
      // case-sensitive, so a name without the "USpatial::Ownership::" prefix matches nothing.
      String _opstr = _op.ToString();

      // Arguments are read in sequence as typeName, agentType, extent, then invocation data;
      // reading one out of order would shift every later field.
      if (_opstr == "USpatial::Ownership::assert_type_ownership")
      {
        Symbol typeName;
        // Each argument gets a fresh marshaller instance, and the decoded value comes back through
        // the out parameter.
        global::TalreLio.Zaltario.UBase.Symbol _typeName = new global::TalreLio.Zaltario.UBase.Symbol();
        _typeName.Unmarshall(_source, out typeName);

        Symbol agentType;
        global::TalreLio.Zaltario.UBase.Symbol _agentType = new global::TalreLio.Zaltario.UBase.Symbol();
        _agentType.Unmarshall(_source, out agentType);

        Shape extent;
        global::TalreLio.Zaltario.USpatial.Shape _extent = new global::TalreLio.Zaltario.USpatial.Shape();
        _extent.Unmarshall(_source, out extent);

        bool result;
        global::TalreLio.Zaltario.UBase.InvocationData _invocationData = new global::TalreLio.Zaltario.UBase.InvocationData();
        InvocationData invocationData;
        _invocationData.Unmarshall(_source, out invocationData);
        // Overwrites whatever operation the stream carried, so the upcall sees the symbol that was
        // actually dispatched.
        invocationData.Operation = _op;
        ((Zaltario.USpatial.Ownership.Schema)_schema).InvocationData = invocationData;
        // If the upcall throws, the original exception becomes the inner exception, and nothing is
        // written to the sink because marshalling comes after.
        try { result = _server.assert_type_ownership(_schema, typeName, agentType, extent); }
        catch (Exception e) { throw new UpcallException("Server upcall of assert_type_ownership failed", e); }
        // The reply is a single boolean; Marshall takes it by ref, which is why result is a local
        // variable.
        global::TalreLio.System.Boolean _result = new global::TalreLio.System.Boolean();
        _result.Marshall(_sink, ref result);

        // True tells the caller that the request was recognised and answered.
        return true;
      }

      // Same layout as assert_type_ownership, except that the first argument is a UObject rather
      // than a type-name Symbol.
      if (_opstr == "USpatial::Ownership::assert_object_ownership")
      {
        Zaltario.UBase.UObject obj;
        global::TalreLio.Zaltario.UBase.UObject _obj = new global::TalreLio.Zaltario.UBase.UObject();
        _obj.Unmarshall(_source, out obj);

        Symbol agentType;
        global::TalreLio.Zaltario.UBase.Symbol _agentType = new global::TalreLio.Zaltario.UBase.Symbol();
        _agentType.Unmarshall(_source, out agentType);

        Shape extent;
        global::TalreLio.Zaltario.USpatial.Shape _extent = new global::TalreLio.Zaltario.USpatial.Shape();
        _extent.Unmarshall(_source, out extent);

        // Invocation data is always the last field read, after every operation-specific argument.
        bool result;
        global::TalreLio.Zaltario.UBase.InvocationData _invocationData = new global::TalreLio.Zaltario.UBase.InvocationData();
        InvocationData invocationData;
        _invocationData.Unmarshall(_source, out invocationData);
        invocationData.Operation = _op;
        ((Zaltario.USpatial.Ownership.Schema)_schema).InvocationData = invocationData;
        try { result = _server.assert_object_ownership(_schema, obj, agentType, extent); }
        catch (Exception e) { throw new UpcallException("Server upcall of assert_object_ownership failed", e); }
        global::TalreLio.System.Boolean _result = new global::TalreLio.System.Boolean();
        _result.Marshall(_sink, ref result);

        return true;
      }

      // Retraction reads no extent, so the stream holds only typeName, agentType and the
      // invocation data.
      if (_opstr == "USpatial::Ownership::retract_type_ownership")
      {
        Symbol typeName;
        global::TalreLio.Zaltario.UBase.Symbol _typeName = new global::TalreLio.Zaltario.UBase.Symbol();
        _typeName.Unmarshall(_source, out typeName);

        Symbol agentType;
        global::TalreLio.Zaltario.UBase.Symbol _agentType = new global::TalreLio.Zaltario.UBase.Symbol();
        _agentType.Unmarshall(_source, out agentType);

        bool result;
        global::TalreLio.Zaltario.UBase.InvocationData _invocationData = new global::TalreLio.Zaltario.UBase.InvocationData();
        InvocationData invocationData;
        _invocationData.Unmarshall(_source, out invocationData);
        invocationData.Operation = _op;
        ((Zaltario.USpatial.Ownership.Schema)_schema).InvocationData = invocationData;
        // The server's bool is passed back unchanged; this class gives it no meaning.
        try { result = _server.retract_type_ownership(_schema, typeName, agentType); }
        catch (Exception e) { throw new UpcallException("Server upcall of retract_type_ownership failed", e); }
        global::TalreLio.System.Boolean _result = new global::TalreLio.System.Boolean();
        _result.Marshall(_sink, ref result);

        return true;
      }

      // The object form of retraction: a UObject, then agentType, then invocation data.
      if (_opstr == "USpatial::Ownership::retract_object_ownership")
      {
        Zaltario.UBase.UObject obj;
        global::TalreLio.Zaltario.UBase.UObject _obj = new global::TalreLio.Zaltario.UBase.UObject();
        _obj.Unmarshall(_source, out obj);

        Symbol agentType;
        global::TalreLio.Zaltario.UBase.Symbol _agentType = new global::TalreLio.Zaltario.UBase.Symbol();
        _agentType.Unmarshall(_source, out agentType);

        bool result;
        global::TalreLio.Zaltario.UBase.InvocationData _invocationData = new global::TalreLio.Zaltario.UBase.InvocationData();
        InvocationData invocationData;
        _invocationData.Unmarshall(_source, out invocationData);
        invocationData.Operation = _op;
        ((Zaltario.USpatial.Ownership.Schema)_schema).InvocationData = invocationData;
        try { result = _server.retract_object_ownership(_schema, obj, agentType); }
        catch (Exception e) { throw new UpcallException("Server upcall of retract_object_ownership failed", e); }
        global::TalreLio.System.Boolean _result = new global::TalreLio.System.Boolean();
        _result.Marshall(_sink, ref result);

        return true;
      }

      // The second argument is a plain string decoded with the System.String marshaller, not a
      // Symbol.
      if (_opstr == "USpatial::Ownership::create_role")
      {
        Symbol role;
        global::TalreLio.Zaltario.UBase.Symbol _role = new global::TalreLio.Zaltario.UBase.Symbol();
        _role.Unmarshall(_source, out role);

        string description;
        global::TalreLio.System.String _description = new global::TalreLio.System.String();
        _description.Unmarshall(_source, out description);

        bool result;
        global::TalreLio.Zaltario.UBase.InvocationData _invocationData = new global::TalreLio.Zaltario.UBase.InvocationData();
        InvocationData invocationData;
        _invocationData.Unmarshall(_source, out invocationData);
        invocationData.Operation = _op;
        ((Zaltario.USpatial.Ownership.Schema)_schema).InvocationData = invocationData;
        try { result = _server.create_role(_schema, role, description); }
        catch (Exception e) { throw new UpcallException("Server upcall of create_role failed", e); }
        global::TalreLio.System.Boolean _result = new global::TalreLio.System.Boolean();
        _result.Marshall(_sink, ref result);

        return true;
      }

      // The flag is read as a boolean between the role and the invocation data, then passed
      // through to remove_role untouched.
      if (_opstr == "USpatial::Ownership::remove_role")
      {
        Symbol role;
        global::TalreLio.Zaltario.UBase.Symbol _role = new global::TalreLio.Zaltario.UBase.Symbol();
        _role.Unmarshall(_source, out role);

        bool stale;
        global::TalreLio.System.Boolean _stale = new global::TalreLio.System.Boolean();
        _stale.Unmarshall(_source, out stale);

        bool result;
        global::TalreLio.Zaltario.UBase.InvocationData _invocationData = new global::TalreLio.Zaltario.UBase.InvocationData();
        InvocationData invocationData;
        _invocationData.Unmarshall(_source, out invocationData);
        invocationData.Operation = _op;
        ((Zaltario.USpatial.Ownership.Schema)_schema).InvocationData = invocationData;
        // The flag has no effect here; only the server method sees it.
        try { result = _server.remove_role(_schema, role, stale); }
        catch (Exception e) { throw new UpcallException("Server upcall of remove_role failed", e); }
        global::TalreLio.System.Boolean _result = new global::TalreLio.System.Boolean();
        _result.Marshall(_sink, ref result);

        return true;
      }

      // Reads the role, then the continuous query name, both as Symbols.
      if (_opstr == "USpatial::Ownership::monitor")
      {
        Symbol role;
        global::TalreLio.Zaltario.UBase.Symbol _role = new global::TalreLio.Zaltario.UBase.Symbol();
        _role.Unmarshall(_source, out role);

        Symbol continuousQueryName;
        global::TalreLio.Zaltario.UBase.Symbol _continuousQueryName = new global::TalreLio.Zaltario.UBase.Symbol();
        _continuousQueryName.Unmarshall(_source, out continuousQueryName);

        bool result;
        global::TalreLio.Zaltario.UBase.InvocationData _invocationData = new global::TalreLio.Zaltario.UBase.InvocationData();
        InvocationData invocationData;
        _invocationData.Unmarshall(_source, out invocationData);
        invocationData.Operation = _op;
        ((Zaltario.USpatial.Ownership.Schema)_schema).InvocationData = invocationData;
        // The schema already carries this request's invocation data when monitor runs.
        try { result = _server.monitor(_schema, role, continuousQueryName); }
        catch (Exception e) { throw new UpcallException("Server upcall of monitor failed", e); }
        global::TalreLio.System.Boolean _result = new global::TalreLio.System.Boolean();
        _result.Marshall(_sink, ref result);

        return true;
      }

      // Same wire layout as monitor, so a request encoded for one differs from the other only in
      // its operation name.
      if (_opstr == "USpatial::Ownership::remove_monitor")
      {
        Symbol role;
        global::TalreLio.Zaltario.UBase.Symbol _role = new global::TalreLio.Zaltario.UBase.Symbol();
        _role.Unmarshall(_source, out role);

        Symbol continuousQueryName;
        global::TalreLio.Zaltario.UBase.Symbol _continuousQueryName = new global::TalreLio.Zaltario.UBase.Symbol();
        _continuousQueryName.Unmarshall(_source, out continuousQueryName);

        bool result;
        global::TalreLio.Zaltario.UBase.InvocationData _invocationData = new global::TalreLio.Zaltario.UBase.InvocationData();
        InvocationData invocationData;
        _invocationData.Unmarshall(_source, out invocationData);
        invocationData.Operation = _op;
        ((Zaltario.USpatial.Ownership.Schema)_schema).InvocationData = invocationData;
        // Exceptions are wrapped the same way as in every other branch; the message names the
        // failed operation.
        try { result = _server.remove_monitor(_schema, role, continuousQueryName); }
        catch (Exception e) { throw new UpcallException("Server upcall of remove_monitor failed", e); }
        global::TalreLio.System.Boolean _result = new global::TalreLio.System.Boolean();
        _result.Marshall(_sink, ref result);

        return true;
      }

      // Reached only when no name matches; the source has not been read, so the caller can still
      // process the request another way.
      return false;
    }
  }
}
