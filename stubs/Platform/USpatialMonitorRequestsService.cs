// Stand-in for the platform's spatial services (not this project's): USpatial MonitorRequests keeps the applications'
// requests to monitor containment and the external role prefixes.
using System;
using System.Linq;
using Zaltario.UBase;
using Zaltario.USpatial.MonitorRequests;

namespace Zaltario.Platform
{
    internal sealed class USpatialMonitorRequestsService : Server
    {
        internal static Hosted Start()
        {
            var schema = new Schema(false);
            schema.ConnectAsServer(new USpatialMonitorRequestsService(), true, 1, 0);
            return new Hosted(schema.Dispatch, schema);
        }

        /// Runs work in one write transaction, committed when it answers true.
        static bool Do(Schema s, Func<WriteTransaction, bool> work)
        {
            using (var x = s.WriteTransaction())
            {
                if (!work(x)) return false;
                x.Commit();
                return true;
            }
        }

        public bool monitor(Schema s, Symbol container, Symbol contained, Symbol application) => Do(s, x =>
        {
            if (!Relations.key_(x, container, contained, application).Any()) Relations.Insert(x, new Relations.RowType(container, contained, application));
            return true;
        });

        public bool remove_monitor(Schema s, Symbol container, Symbol contained, Symbol application) => Do(s, x =>
        {
            var request = Relations.key_(x, container, contained, application);
            if (!request.Any()) return false;
            Rows.DeleteAll(x, request, Relations.Delete);
            return true;
        });

        public bool assert_external_role_prefix(Schema s, string prefix) => Do(s, x =>
        {
            if (!ExternalRolePrefix.prefix_(x, prefix).Any()) ExternalRolePrefix.Insert(x, new ExternalRolePrefix.RowType(prefix));
            return true;
        });

        public bool retract_external_role_prefix(Schema s, string prefix) => Do(s, x =>
        {
            var row = ExternalRolePrefix.prefix_(x, prefix);
            if (!row.Any()) return false;
            Rows.DeleteAll(x, row, ExternalRolePrefix.Delete);
            return true;
        });
    }
}
