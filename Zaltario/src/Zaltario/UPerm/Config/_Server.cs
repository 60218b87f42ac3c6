/*
 * Decodes and serves remote calls for the UPerm Config operations. Execute gets an operation
 * symbol, a reader holding the marshalled arguments and a writer for the reply. For a known
 * operation it reads the arguments in their fixed order, then reads an InvocationData record, tags
 * it with the operation and stores it on the shared Schema. It then calls the matching method on
 * the wrapped Server and writes back the inconsistency list followed by the boolean result.
 * Unknown operation names make Execute return false without reading or writing anything.
 */
using System;
using System.Collections.Generic;
using TalreLio.System;
using TalreLio.System.Collections.Generic;
using TalreLio.Zaltario.UBase;
using TalreLio.Zaltario.UPerm;
using TalreLio.Zaltario.UPerm.Config;

using Zaltario.UBase;
using Zaltario.UCell;
using Zaltario.UPerm;
using Zaltario.UPerm.Config;

namespace Zaltario.UPerm.Config 
{
  /// <summary>
  /// Bridges the ELNEZA.TES.Server dispatch hook to a Server object. It holds a Schema and a Server
  /// that every recognized operation uses together.
  /// </summary>
  class _Server : ELNEZA.TES.Server
  {
    /// <summary>
    /// The Schema handed as first argument to every upcall. Its InvocationData property is
    /// overwritten on each dispatched call, so an upcall sees the data decoded for that call, not a
    /// previous one.
    /// </summary>
    private Schema _schema;
    /// <summary>
    /// Receives every upcall; each case in Execute maps one operation name to one method on this
    /// object.
    /// </summary>
    private Server _server;

    /// <summary>
    /// The base is given _zd._zd, the endpoint that MulticastAssignment.AssignMcast returns for
    /// service_name, the service name and the "UPerm"/"Config" strings. The cast to
    /// System.Net.IPEndPoint throws InvalidCastException if AssignMcast returns an endpoint of
    /// another kind.
    /// </summary>
    internal _Server(Schema _zd, Server _zs, string service_name) :
        base(_zd._zd, 
             (System.Net.IPEndPoint)ELNEZA.TES.MulticastAssignment.AssignMcast(service_name),
             service_name,
             "UPerm",
             "Config",
             0,
             true)
    {
      _schema = _zd;
      _server = _zs;
    }

    /// <summary>
    /// Same as the other constructor, except that cell is also passed to the base constructor
    /// between the endpoint and the service name.
    /// </summary>
    internal _Server(Schema _zd, Server _zs, string service_name, Zaltario.UCell.Cell cell) :
        base(_zd._zd, 
             (System.Net.IPEndPoint)ELNEZA.TES.MulticastAssignment.AssignMcast(service_name),
             cell,
             service_name,
             "UPerm",
             "Config",
             0,
             true)
    {
      _schema = _zd;
      _server = _zs;
    }

    /// <summary>
    /// Returns true once the operation is recognized, its upcall has returned and both reply values
    /// are written to _sink. Returns false for any other operation name. An exception thrown by the
    /// upcall surfaces as UpcallException, and in that case nothing has been written to _sink,
    /// because marshalling happens only after the upcall.
    /// </summary>
    public override bool Execute(Zaltario.UBase.Symbol _op,
                                    ELNEZA.Marshalling.UBinaryReader _source,
                                    ELNEZA.Marshalling.UBinaryWriter _sink)
    {
#pragma warning disable 219
#pragma warning disable 168
      // Matching is on the string form of the symbol, so names must be the full "UPerm::Config::"
      // form; a bare "batch_change" falls through to default.
      switch (_op.ToString())
      {
      // Request stream holds a linked list of ChangeOperation followed by InvocationData. The
      // reply is the inconsistency list then a boolean.
      case "UPerm::Config::batch_change":
        {
          LinkedList<ChangeOperation> changes;
          // The second type argument is the marshaller used for each element; the unmarshalled
          // list comes back through the out parameter.
          new TalreLio.System.Collections.Generic.LinkedList<ChangeOperation, 
            TalreLio.Zaltario.UPerm.Config.ChangeOperation>().Unmarshall(_source, out changes);
          
          List<string> inconsistencies;
          bool _t1;
          Zaltario.UBase.InvocationData _z;
          
          // InvocationData always follows the operation's own arguments in the stream, so it must
          // be read last; reading it earlier would decode argument bytes as invocation data.
          new TalreLio.Zaltario.UBase.InvocationData().Unmarshall(_source, out _z);
          // Stamps the operation symbol onto the decoded invocation data, so the stored record
          // also names the operation being executed.
          _z.Operation = _op;
          // Stores the data on the shared schema before the upcall, which receives _schema, so the
          // upcall can read it from there.
          _schema.InvocationData = _z;
          try
          {
            // The upcall fills inconsistencies through its out parameter and returns the success
            // flag written last in the reply.
            _t1 = _server.batch_change(_schema, changes, out inconsistencies);
          }
          catch (Exception e) {
            // Only exceptions from the upcall are wrapped here; failures while unmarshalling the
            // request propagate as they are.
            throw new Zaltario.UBase.UpcallException(
                "Server upcall of batch_change failed", e);
          }
          // Reply order is fixed: the string list first, then the boolean. The reader of the reply
          // has to consume them in this order.
          new TalreLio.System.Collections.Generic.List<
                string, 
                TalreLio.System.String
                >().Marshall(_sink, ref inconsistencies);
          
          
          new TalreLio.System.Boolean().Marshall(_sink, ref _t1);
          
          // Tells the base dispatcher the operation was handled and the reply is complete.
          return true;
        }
      // Request: one UserProperties value, then InvocationData.
      case "UPerm::Config::set_user_properties":
        {
          UserProperties user_props;
          new TalreLio.Zaltario.UPerm.Config.UserProperties().Unmarshall(_source, out user_props);
          
          List<string> inconsistencies;
          bool _t1;
          Zaltario.UBase.InvocationData _z;
          
          new TalreLio.Zaltario.UBase.InvocationData().Unmarshall(_source, out _z);
          _z.Operation = _op;
          _schema.InvocationData = _z;
          try
          {
            _t1 = _server.set_user_properties(_schema, user_props, out inconsistencies);
          }
          catch (Exception e) {
            throw new Zaltario.UBase.UpcallException(
                "Server upcall of set_user_properties failed", e);
          }
          new TalreLio.System.Collections.Generic.List<
                string, 
                TalreLio.System.String
                >().Marshall(_sink, ref inconsistencies);
          
          
          new TalreLio.System.Boolean().Marshall(_sink, ref _t1);
          
          return true;
        }
      // Request layout: a User, then a Boolean flag, then InvocationData. For example, a stream of
      // [User, true, InvocationData] calls remove_user with fail_if_not_present set to true.
      case "UPerm::Config::remove_user":
        {
          User user;
          bool fail_if_not_present;
          new TalreLio.Zaltario.UPerm.User().Unmarshall(_source, out user);
          
          // The flag is read immediately after the user; swapping these two reads would misalign
          // every later field.
          new TalreLio.System.Boolean().Unmarshall(_source, out fail_if_not_present);
          
          List<string> inconsistencies;
          bool _t1;
          Zaltario.UBase.InvocationData _z;
          
          new TalreLio.Zaltario.UBase.InvocationData().Unmarshall(_source, out _z);
          _z.Operation = _op;
          _schema.InvocationData = _z;
          try
          {
            _t1 = _server.remove_user(_schema, user, fail_if_not_present, out inconsistencies);
          }
          catch (Exception e) {
            throw new Zaltario.UBase.UpcallException(
                "Server upcall of remove_user failed", e);
          }
          new TalreLio.System.Collections.Generic.List<
                string, 
                TalreLio.System.String
                >().Marshall(_sink, ref inconsistencies);
          
          
          new TalreLio.System.Boolean().Marshall(_sink, ref _t1);
          
          return true;
        }
      // Request: a User, a Scheme and the authentication bytes as a ZeroedBinaryString, in that
      // order, then InvocationData.
      case "UPerm::Config::set_user_auth_data":
        {
          User user;
          Scheme scheme;
          Zaltario.UBase.ZeroedBinaryString auth_data;
          new TalreLio.Zaltario.UPerm.User().Unmarshall(_source, out user);
          
          new TalreLio.Zaltario.UPerm.Scheme().Unmarshall(_source, out scheme);
          
          // The auth_data value is handed to the upcall unchanged after unmarshalling.
          new TalreLio.Zaltario.UBase.ZeroedBinaryString().Unmarshall(_source, out auth_data);
          
          List<string> inconsistencies;
          bool _t1;
          Zaltario.UBase.InvocationData _z;
          
          new TalreLio.Zaltario.UBase.InvocationData().Unmarshall(_source, out _z);
          _z.Operation = _op;
          _schema.InvocationData = _z;
          try
          {
            _t1 = _server.set_user_auth_data(_schema, user, scheme, auth_data, out inconsistencies);
          }
          catch (Exception e) {
            throw new Zaltario.UBase.UpcallException(
                "Server upcall of set_user_auth_data failed", e);
          }
          new TalreLio.System.Collections.Generic.List<
                string, 
                TalreLio.System.String
                >().Marshall(_sink, ref inconsistencies);
          
          
          new TalreLio.System.Boolean().Marshall(_sink, ref _t1);
          
          return true;
        }
      // Same layout as set_user_auth_data minus the authentication bytes: a User then a Scheme.
      case "UPerm::Config::remove_user_auth_data":
        {
          User user;
          Scheme scheme;
          new TalreLio.Zaltario.UPerm.User().Unmarshall(_source, out user);
          
          new TalreLio.Zaltario.UPerm.Scheme().Unmarshall(_source, out scheme);
          
          List<string> inconsistencies;
          bool _t1;
          Zaltario.UBase.InvocationData _z;
          
          new TalreLio.Zaltario.UBase.InvocationData().Unmarshall(_source, out _z);
          _z.Operation = _op;
          _schema.InvocationData = _z;
          try
          {
            _t1 = _server.remove_user_auth_data(_schema, user, scheme, out inconsistencies);
          }
          catch (Exception e) {
            throw new Zaltario.UBase.UpcallException(
                "Server upcall of remove_user_auth_data failed", e);
          }
          new TalreLio.System.Collections.Generic.List<
                string, 
                TalreLio.System.String
                >().Marshall(_sink, ref inconsistencies);
          
          
          new TalreLio.System.Boolean().Marshall(_sink, ref _t1);
          
          return true;
        }
      // Request: one GroupProperties value, then InvocationData.
      case "UPerm::Config::set_group_properties":
        {
          GroupProperties group_props;
          new TalreLio.Zaltario.UPerm.Config.GroupProperties().Unmarshall(_source, out group_props);
          
          List<string> inconsistencies;
          bool _t1;
          Zaltario.UBase.InvocationData _z;
          
          new TalreLio.Zaltario.UBase.InvocationData().Unmarshall(_source, out _z);
          _z.Operation = _op;
          _schema.InvocationData = _z;
          try
          {
            _t1 = _server.set_group_properties(_schema, group_props, out inconsistencies);
          }
          catch (Exception e) {
            throw new Zaltario.UBase.UpcallException(
                "Server upcall of set_group_properties failed", e);
          }
          new TalreLio.System.Collections.Generic.List<
                string, 
                TalreLio.System.String
                >().Marshall(_sink, ref inconsistencies);
          
          
          new TalreLio.System.Boolean().Marshall(_sink, ref _t1);
          
          return true;
        }
      // Mirrors remove_user but reads a Group before the fail_if_not_present flag.
      case "UPerm::Config::remove_group":
        {
          Group group;
          bool fail_if_not_present;
          new TalreLio.Zaltario.UPerm.Group().Unmarshall(_source, out group);
          
          new TalreLio.System.Boolean().Unmarshall(_source, out fail_if_not_present);
          
          List<string> inconsistencies;
          bool _t1;
          Zaltario.UBase.InvocationData _z;
          
          new TalreLio.Zaltario.UBase.InvocationData().Unmarshall(_source, out _z);
          _z.Operation = _op;
          _schema.InvocationData = _z;
          try
          {
            _t1 = _server.remove_group(_schema, group, fail_if_not_present, out inconsistencies);
          }
          catch (Exception e) {
            throw new Zaltario.UBase.UpcallException(
                "Server upcall of remove_group failed", e);
          }
          new TalreLio.System.Collections.Generic.List<
                string, 
                TalreLio.System.String
                >().Marshall(_sink, ref inconsistencies);
          
          
          new TalreLio.System.Boolean().Marshall(_sink, ref _t1);
          
          return true;
        }
      // The first Group in the stream is bound to child and the second to parent; reversing the
      // reads would assert the implication in the opposite direction.
      case "UPerm::Config::assert_group_implies_group":
        {
          Group child;
          Group parent;
          new TalreLio.Zaltario.UPerm.Group().Unmarshall(_source, out child);
          
          new TalreLio.Zaltario.UPerm.Group().Unmarshall(_source, out parent);
          
          List<string> inconsistencies;
          bool _t1;
          Zaltario.UBase.InvocationData _z;
          
          new TalreLio.Zaltario.UBase.InvocationData().Unmarshall(_source, out _z);
          _z.Operation = _op;
          _schema.InvocationData = _z;
          try
          {
            // child and parent are passed in the same order they were read.
            _t1 = _server.assert_group_implies_group(_schema, child, parent, out inconsistencies);
          }
          catch (Exception e) {
            throw new Zaltario.UBase.UpcallException(
                "Server upcall of assert_group_implies_group failed", e);
          }
          new TalreLio.System.Collections.Generic.List<
                string, 
                TalreLio.System.String
                >().Marshall(_sink, ref inconsistencies);
          
          
          new TalreLio.System.Boolean().Marshall(_sink, ref _t1);
          
          return true;
        }
      // Reads child then parent exactly as assert_group_implies_group does, so an assert and its
      // retract use the same argument order.
      case "UPerm::Config::retract_group_implies_group":
        {
          Group child;
          Group parent;
          new TalreLio.Zaltario.UPerm.Group().Unmarshall(_source, out child);
          
          new TalreLio.Zaltario.UPerm.Group().Unmarshall(_source, out parent);
          
          List<string> inconsistencies;
          bool _t1;
          Zaltario.UBase.InvocationData _z;
          
          new TalreLio.Zaltario.UBase.InvocationData().Unmarshall(_source, out _z);
          _z.Operation = _op;
          _schema.InvocationData = _z;
          try
          {
            _t1 = _server.retract_group_implies_group(_schema, child, parent, out inconsistencies);
          }
          catch (Exception e) {
            throw new Zaltario.UBase.UpcallException(
                "Server upcall of retract_group_implies_group failed", e);
          }
          new TalreLio.System.Collections.Generic.List<
                string, 
                TalreLio.System.String
                >().Marshall(_sink, ref inconsistencies);
          
          
          new TalreLio.System.Boolean().Marshall(_sink, ref _t1);
          
          return true;
        }
      // Request: one UserGroupCell value, then InvocationData.
      case "UPerm::Config::assert_user_group_cell":
        {
          UserGroupCell user_grp;
          new TalreLio.Zaltario.UPerm.Config.UserGroupCell().Unmarshall(_source, out user_grp);
          
          List<string> inconsistencies;
          bool _t1;
          Zaltario.UBase.InvocationData _z;
          
          new TalreLio.Zaltario.UBase.InvocationData().Unmarshall(_source, out _z);
          _z.Operation = _op;
          _schema.InvocationData = _z;
          try
          {
            _t1 = _server.assert_user_group_cell(_schema, user_grp, out inconsistencies);
          }
          catch (Exception e) {
            throw new Zaltario.UBase.UpcallException(
                "Server upcall of assert_user_group_cell failed", e);
          }
          new TalreLio.System.Collections.Generic.List<
                string, 
                TalreLio.System.String
                >().Marshall(_sink, ref inconsistencies);
          
          
          new TalreLio.System.Boolean().Marshall(_sink, ref _t1);
          
          return true;
        }
      // Same request layout as assert_user_group_cell; only the upcall target differs.
      case "UPerm::Config::retract_user_group_cell":
        {
          UserGroupCell user_grp;
          new TalreLio.Zaltario.UPerm.Config.UserGroupCell().Unmarshall(_source, out user_grp);
          
          List<string> inconsistencies;
          bool _t1;
          Zaltario.UBase.InvocationData _z;
          
          new TalreLio.Zaltario.UBase.InvocationData().Unmarshall(_source, out _z);
          _z.Operation = _op;
          _schema.InvocationData = _z;
          try
          {
            _t1 = _server.retract_user_group_cell(_schema, user_grp, out inconsistencies);
          }
          catch (Exception e) {
            throw new Zaltario.UBase.UpcallException(
                "Server upcall of retract_user_group_cell failed", e);
          }
          new TalreLio.System.Collections.Generic.List<
                string, 
                TalreLio.System.String
                >().Marshall(_sink, ref inconsistencies);
          
          
          new TalreLio.System.Boolean().Marshall(_sink, ref _t1);
          
          return true;
        }
      // Request: one SchemaPermission value, then InvocationData.
      case "UPerm::Config::assert_schema_permission":
        {
          SchemaPermission schema_perm;
          new TalreLio.Zaltario.UPerm.Config.SchemaPermission().Unmarshall(_source, out schema_perm);
          
          List<string> inconsistencies;
          bool _t1;
          Zaltario.UBase.InvocationData _z;
          
          new TalreLio.Zaltario.UBase.InvocationData().Unmarshall(_source, out _z);
          _z.Operation = _op;
          _schema.InvocationData = _z;
          try
          {
            _t1 = _server.assert_schema_permission(_schema, schema_perm, out inconsistencies);
          }
          catch (Exception e) {
            throw new Zaltario.UBase.UpcallException(
                "Server upcall of assert_schema_permission failed", e);
          }
          new TalreLio.System.Collections.Generic.List<
                string, 
                TalreLio.System.String
                >().Marshall(_sink, ref inconsistencies);
          
          
          new TalreLio.System.Boolean().Marshall(_sink, ref _t1);
          
          return true;
        }
      // Same layout as assert_schema_permission, routed to the retract method.
      case "UPerm::Config::retract_schema_permission":
        {
          SchemaPermission schema_perm;
          new TalreLio.Zaltario.UPerm.Config.SchemaPermission().Unmarshall(_source, out schema_perm);
          
          List<string> inconsistencies;
          bool _t1;
          Zaltario.UBase.InvocationData _z;
          
          new TalreLio.Zaltario.UBase.InvocationData().Unmarshall(_source, out _z);
          _z.Operation = _op;
          _schema.InvocationData = _z;
          try
          {
            _t1 = _server.retract_schema_permission(_schema, schema_perm, out inconsistencies);
          }
          catch (Exception e) {
            throw new Zaltario.UBase.UpcallException(
                "Server upcall of retract_schema_permission failed", e);
          }
          new TalreLio.System.Collections.Generic.List<
                string, 
                TalreLio.System.String
                >().Marshall(_sink, ref inconsistencies);
          
          
          new TalreLio.System.Boolean().Marshall(_sink, ref _t1);
          
          return true;
        }
      // Request: one SchemaMode value, then InvocationData.
      case "UPerm::Config::set_schema_auth_mode":
        {
          SchemaMode schema_mode;
          new TalreLio.Zaltario.UPerm.Config.SchemaMode().Unmarshall(_source, out schema_mode);
          
          List<string> inconsistencies;
          bool _t1;
          Zaltario.UBase.InvocationData _z;
          
          new TalreLio.Zaltario.UBase.InvocationData().Unmarshall(_source, out _z);
          _z.Operation = _op;
          _schema.InvocationData = _z;
          try
          {
            _t1 = _server.set_schema_auth_mode(_schema, schema_mode, out inconsistencies);
          }
          catch (Exception e) {
            throw new Zaltario.UBase.UpcallException(
                "Server upcall of set_schema_auth_mode failed", e);
          }
          new TalreLio.System.Collections.Generic.List<
                string, 
                TalreLio.System.String
                >().Marshall(_sink, ref inconsistencies);
          
          
          new TalreLio.System.Boolean().Marshall(_sink, ref _t1);
          
          return true;
        }
      // Same layout as set_schema_auth_mode, routed to unset_schema_auth_mode.
      case "UPerm::Config::unset_schema_auth_mode":
        {
          SchemaMode schema_mode;
          new TalreLio.Zaltario.UPerm.Config.SchemaMode().Unmarshall(_source, out schema_mode);
          
          List<string> inconsistencies;
          bool _t1;
          Zaltario.UBase.InvocationData _z;
          
          new TalreLio.Zaltario.UBase.InvocationData().Unmarshall(_source, out _z);
          _z.Operation = _op;
          _schema.InvocationData = _z;
          try
          {
            _t1 = _server.unset_schema_auth_mode(_schema, schema_mode, out inconsistencies);
          }
          catch (Exception e) {
            throw new Zaltario.UBase.UpcallException(
                "Server upcall of unset_schema_auth_mode failed", e);
          }
          new TalreLio.System.Collections.Generic.List<
                string, 
                TalreLio.System.String
                >().Marshall(_sink, ref inconsistencies);
          
          
          new TalreLio.System.Boolean().Marshall(_sink, ref _t1);
          
          return true;
        }
      // Any other operation name, including names from other interfaces, ends up here without
      // touching _source or _sink.
      default:
        break;
      }

#pragma warning restore 219
#pragma warning restore 168

      // False reports that this dispatcher does not handle the operation. The reader is left at
      // its starting position, and _schema.InvocationData keeps its previous value.
      return false;
    }
  }
}
