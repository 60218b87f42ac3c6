/*
 * Test doubles for the runtime tests: a UPerm Config server that only answers set_user_properties,
 * a UParameters Store server that accepts updates, and Dispatcher, which keeps a server's Dispatch
 * loop running on a background thread so that clients get answers while the test thread makes
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Zaltario.UBase;
using Zaltario.UCell;
using Zaltario.UPerm.Config;

namespace Zaltario.Tests.Runtime
{
    /// A UPerm Config service that answers set_user_properties with a report.
    sealed class PermService : Server
    {
        public bool set_user_properties(Schema s, UserProperties props, out List<string> report)
        {
            // The report is "stored " plus the user's name, for example "stored ann" for the name
            // the client test sends; nothing is kept.
            report = new List<string> { "stored " + props.name_ };
            return true;
        }

        public bool batch_change(Schema s, LinkedList<ChangeOperation> changes, out List<string> report) { throw new NotImplementedException(); }
        public bool remove_user(Schema s, Zaltario.UPerm.User user, bool remove_references, out List<string> report) { throw new NotImplementedException(); }
        public bool set_user_auth_data(Schema s, Zaltario.UPerm.User user, Zaltario.UPerm.Scheme scheme, ZeroedBinaryString password, out List<string> report) { throw new NotImplementedException(); }
        public bool remove_user_auth_data(Schema s, Zaltario.UPerm.User user, Zaltario.UPerm.Scheme scheme, out List<string> report) { throw new NotImplementedException(); }
        public bool set_group_properties(Schema s, GroupProperties props, out List<string> report) { throw new NotImplementedException(); }
        public bool remove_group(Schema s, Zaltario.UPerm.Group group, bool remove_references, out List<string> report) { throw new NotImplementedException(); }
        public bool assert_group_implies_group(Schema s, Zaltario.UPerm.Group isubject, Zaltario.UPerm.Group iobject, out List<string> report) { throw new NotImplementedException(); }
        public bool retract_group_implies_group(Schema s, Zaltario.UPerm.Group isubject, Zaltario.UPerm.Group iobject, out List<string> report) { throw new NotImplementedException(); }
        public bool assert_user_group_cell(Schema s, UserGroupCell r, out List<string> report) { throw new NotImplementedException(); }
        public bool retract_user_group_cell(Schema s, UserGroupCell r, out List<string> report) { throw new NotImplementedException(); }
        public bool assert_schema_permission(Schema s, SchemaPermission permission, out List<string> report) { throw new NotImplementedException(); }
        public bool retract_schema_permission(Schema s, SchemaPermission permission, out List<string> report) { throw new NotImplementedException(); }
        public bool set_schema_auth_mode(Schema s, SchemaMode m, out List<string> report) { throw new NotImplementedException(); }
        public bool unset_schema_auth_mode(Schema s, SchemaMode m, out List<string> report) { throw new NotImplementedException(); }
    }

    /// A UParameters Store service that accepts every update.
    sealed class StoreService : Zaltario.UParameters.Store.Server
    {
        public Report update(Zaltario.UParameters.Store.Schema s, Symbol name, List<Zaltario.UParameters.ParameterDefaultValue> defaults, List<Zaltario.UParameters.ParameterObjectValue> instances)
        {
            // Returns a report whose Params list is empty, whatever defaults and instances arrive;
            // the values themselves are dropped.
            return new Report { Params = new List<Symbol>() };
        }
    }

    /// Runs a server's Dispatch loop on its own thread until disposed.
    sealed class Dispatcher : IDisposable
    {
        readonly Thread thread;
        /// <summary>
        /// Volatile so the loop thread sees the flag that Dispose sets.
        /// </summary>
        volatile bool stop;

        public Dispatcher(Action<int> dispatch)
        {
            // Each pass hands 20 to dispatch and then rechecks stop; the background flag keeps a
            // leftover thread from holding the process open.
            thread = new Thread(() => { while (!stop) dispatch(20); }) { IsBackground = true };
            thread.Start();
        }

        public void Dispose()
        {
            // Join waits for the dispatch call in progress to return, so once Dispose returns no
            // further Dispatch call runs and the schema can be disposed.
            stop = true;
            thread.Join();
        }
    }
}
