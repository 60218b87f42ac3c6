// Stand-in for the platform's site controller (not this project's): UServiceAdmin SiteConfig records nodes, services,
// files, requests and deployments in its tables as each operation names them. Nothing is deployed and no machine is
// commanded; the desired deployments are also kept in UServiceAdmin DeploymentState's LastDesiredState table.
using System;
using System.Collections.Generic;
using System.Linq;
using Zaltario.UBase;
using Zaltario.UServiceAdmin;
using Zaltario.UServiceAdmin.SiteConfig;
using Cell = Zaltario.UCell.Cell;
using Version = Zaltario.UServiceAdmin.Version;
using Deployment = Zaltario.UServiceAdmin.DeploymentState;

namespace Zaltario.Platform
{
    internal sealed class UServiceAdminSiteConfigService : Server
    {
        readonly Deployment.Schema deployment;

        UServiceAdminSiteConfigService(Deployment.Schema deployment)
        {
            this.deployment = deployment;
        }

        /// Serves SiteConfig; its deployments are kept in the served DeploymentState schema.
        internal static Hosted Start(Deployment.Schema deployment)
        {
            var schema = new Schema(false);
            var service = new UServiceAdminSiteConfigService(deployment);
            schema.ConnectAsServer(service, true, 1, 0);
            service.Mirror(schema);
            return new Hosted(schema.Dispatch, schema);
        }

        /// Runs work in one write transaction: a message from it is the caller's mistake, reported and rolled back.
        bool Do(Schema s, out List<string> errors, Func<WriteTransaction, string> work)
        {
            errors = new List<string>();
            using (var x = s.WriteTransaction())
            {
                string error = work(x);
                if (error != null)
                {
                    errors.Add(error);
                    return false;
                }
                x.Commit();
            }
            Mirror(s);
            return true;
        }

        bool Do(Schema s, Func<WriteTransaction, string> work) => Do(s, out _, work);

        /// Makes LastDesiredState hold the service, cell and node of each desired state.
        void Mirror(Schema s)
        {
            var desired = new SortedSet<Deployment.LastDesiredState.RowType>();
            using (var r = s.ReadTransaction())
                foreach (State d in DesiredState.service_(r))
                    desired.Add(new Deployment.LastDesiredState.RowType(d.service_, d.cell_, d.node_));
            using (var x = deployment.WriteTransaction())
            {
                bool changed = false;
                var last = Deployment.LastDesiredState.service_cell_(x);
                foreach (var row in last)
                    if (!desired.Remove(row))
                    {
                        Deployment.LastDesiredState.Delete(x, last);
                        changed = true;
                    }
                foreach (var row in desired)
                {
                    Rows.Put(x, Deployment.LastDesiredState.service_cell_(x, row.service_, row.cell_), row, Deployment.LastDesiredState.Update, Deployment.LastDesiredState.Insert);
                    changed = true;
                }
                if (changed) x.Commit();
            }
        }

        static string Text(ServiceName name) => name.vendor_ + "/" + name.package_ + "/" + name.service_;

        static string Text(Version v) => v.major_ + "." + v.minor_ + "." + v.build_;

        static bool Known(ReadTransaction x, Node node) => NodeProperties.node_(x, node).Any();

        /// The service of a name, or null with the message for an unknown name.
        static Service? Find(ReadTransaction x, ServiceName name, out string error)
        {
            error = null;
            foreach (var row in ServiceProperties.name_(x, name)) return row.service_;
            error = "no service named " + Text(name);
            return null;
        }

        public bool create_node(Schema s, string name, string architecture, out List<string> errors) => Do(s, out errors, x =>
        {
            if (NodeProperties.name_(x, name).Any()) return "a node named " + name + " already exists";
            var node = new Node();
            node.Unique();
            NodeProperties.Insert(x, new NodeProperties.RowType(node, name, architecture, default(DateTime), 0));
            return null;
        });

        public bool remove_node(Schema s, string name, bool force, out List<string> errors) => Do(s, out errors, x =>
        {
            var at = NodeProperties.name_(x, name);
            if (!at.Any()) return "no node named " + name;
            Node node = at.First().node_;
            if (!force && DesiredState.node_(x, node).Any()) return "node " + name + " still has services deployed";
            Rows.DeleteAll(x, DesiredState.node_(x, node), DesiredState.Delete);
            Rows.DeleteAll(x, NodeAllocation.node_(x, node), NodeAllocation.Delete);
            Rows.DeleteAll(x, NodeProperties.name_(x, name), NodeProperties.Delete);
            return null;
        });

        public bool set_node_cells(Schema s, Node node, SortedSet<Cell> cells, out List<string> errors) => Do(s, out errors, x =>
        {
            if (!Known(x, node)) return "no node " + node;
            Rows.DeleteAll(x, NodeAllocation.node_(x, node), NodeAllocation.Delete);
            foreach (Cell cell in cells ?? new SortedSet<Cell>()) NodeAllocation.Insert(x, new NodeAllocation.RowType(cell, node));
            return null;
        });

        public bool set_cell_nodes(Schema s, Cell cell, SortedSet<Node> nodes, out List<string> errors) => Do(s, out errors, x =>
        {
            nodes = nodes ?? new SortedSet<Node>();
            foreach (Node node in nodes)
                if (!Known(x, node)) return "no node " + node;
            Rows.DeleteAll(x, NodeAllocation.cell_(x, cell), NodeAllocation.Delete);
            foreach (Node node in nodes) NodeAllocation.Insert(x, new NodeAllocation.RowType(cell, node));
            return null;
        });

        public bool create_service(Schema s, ServiceName name, Symbol level, out List<string> errors) => Do(s, out errors, x =>
        {
            if (ServiceProperties.name_(x, name).Any()) return "a service named " + Text(name) + " already exists";
            var service = new Service();
            service.Unique();
            ServiceProperties.Insert(x, new ServiceProperties.RowType(service, name, level));
            return null;
        });

        public bool register_files(Schema s, ServiceName service, Version version, SortedSet<string> architectures, SortedDictionary<string, string> programs, SortedDictionary<string, SortedSet<string>> libraries, SortedSet<string> data, out List<string> errors) => Do(s, out errors, x =>
        {
            Service? id = Find(x, service, out string error);
            if (id == null) return error;
            Rows.Put(x, ServiceFiles.service_(x, id.Value, version), new ServiceFiles.RowType(id.Value, version, architectures, programs, libraries, data), ServiceFiles.Update, ServiceFiles.Insert);
            return null;
        });

        public bool remove_service(Schema s, ServiceName name, out List<string> errors) => Do(s, out errors, x =>
        {
            Service? id = Find(x, name, out string error);
            if (id == null) return error;
            if (DesiredState.service_ref_(x, id.Value).Any()) return "service " + Text(name) + " is still deployed";
            Rows.DeleteAll(x, ServiceFiles.service_ref_(x, id.Value), ServiceFiles.Delete);
            Rows.DeleteAll(x, DisabledServices.service_(x, id.Value), DisabledServices.Delete);
            Rows.DeleteAll(x, ServiceProperties.service_(x, id.Value), ServiceProperties.Delete);
            return null;
        });

        public bool deregister_files(Schema s, ServiceName service, Version version, out List<string> errors) => Do(s, out errors, x =>
        {
            Service? id = Find(x, service, out string error);
            if (id == null) return error;
            var files = ServiceFiles.service_(x, id.Value, version);
            if (!files.Any()) return "no files registered for " + Text(service) + " " + Text(version);
            Rows.DeleteAll(x, files, ServiceFiles.Delete);
            return null;
        });

        public bool set_disabled_cells(Schema s, ServiceName service, SortedSet<Cell> cells, out List<string> errors) => Do(s, out errors, x =>
        {
            Service? id = Find(x, service, out string error);
            if (id == null) return error;
            Rows.Put(x, DisabledServices.service_(x, id.Value), new DisabledServices.RowType(id.Value, cells ?? new SortedSet<Cell>()), DisabledServices.Update, DisabledServices.Insert);
            return null;
        });

        /// Changes the desired states of a service, in one cell or (cell null) everywhere it is deployed.
        static string Request(WriteTransaction x, ServiceName service, Cell? cell, Func<State, State> change)
        {
            Service? id = Find(x, service, out string error);
            if (id == null) return error;
            var desired = cell == null ? DesiredState.service_(x, id.Value) : DesiredState.service_(x, id.Value, cell.Value);
            if (!desired.Any()) return "service " + Text(service) + " is not deployed" + (cell == null ? "" : " in cell " + cell);
            foreach (State state in desired) DesiredState.Update(x, desired, change(state));
            return null;
        }

        static State Status(State state, Symbol status)
        {
            state.status_ = status;
            return state;
        }

        static State Backup(State state)
        {
            state.backup_ = DateTime.UtcNow;
            return state;
        }

        public bool request_status(Schema s, ServiceName service, Symbol status, out List<string> errors) =>
            Do(s, out errors, x => Request(x, service, null, state => Status(state, status)));

        public bool request_status_at_cell(Schema s, ServiceName service, Cell cell, Symbol status, out List<string> errors) =>
            Do(s, out errors, x => Request(x, service, cell, state => Status(state, status)));

        public bool request_backup(Schema s, ServiceName service, out List<string> errors) =>
            Do(s, out errors, x => Request(x, service, null, Backup));

        public bool request_backup_at_cell(Schema s, ServiceName service, Cell cell, out List<string> errors) =>
            Do(s, out errors, x => Request(x, service, cell, Backup));

        /// Desires a registered version of a service on a node of a cell, at the service's level.
        static string Deploy(WriteTransaction x, Service service, ServiceName name, Version version, Cell cell, Node node)
        {
            if (!Known(x, node)) return "no node " + node;
            if (!ServiceFiles.service_(x, service, version).Any()) return "no files registered for " + Text(name) + " " + Text(version);
            foreach (var disabled in DisabledServices.service_(x, service))
                if (disabled.cells_.Contains(cell)) return "service " + Text(name) + " is disabled in cell " + cell;
            Symbol level = ServiceProperties.service_(x, service).First().level_;
            Rows.Put(x, DesiredState.service_(x, service, cell), new State(service, version, cell, node, level, default(DateTime)), DesiredState.Update, DesiredState.Insert);
            return null;
        }

        /// The newest registered version of a service, or null.
        static Version? Newest(ReadTransaction x, Service service)
        {
            var files = ServiceFiles.service_(x, service).ToList();
            return files.Count == 0 ? null : files[files.Count - 1].version_;
        }

        /// Deploys the newest version of a service to the first node of every cell with nodes where it is not disabled.
        static string DeployAll(WriteTransaction x, Service service, ServiceName name)
        {
            Version? version = Newest(x, service);
            if (version == null) return "no files registered for " + Text(name);
            var disabled = DisabledServices.service_(x, service).Select(d => d.cells_).FirstOrDefault() ?? new SortedSet<Cell>();
            foreach (var cell in NodeAllocation.cell_(x).GroupBy(a => a.cell_))
                if (!disabled.Contains(cell.Key))
                {
                    string error = Deploy(x, service, name, version.Value, cell.Key, cell.First().node_);
                    if (error != null) return error;
                }
            return null;
        }

        public bool deploy_service(Schema s, ServiceName service, Version version, Cell cell, Node node, out List<string> errors) => Do(s, out errors, x =>
        {
            Service? id = Find(x, service, out string error);
            return id == null ? error : Deploy(x, id.Value, service, version, cell, node);
        });

        public bool deploy_service_for_cell(Schema s, ServiceName service, Cell cell, Node node, out List<string> errors) => Do(s, out errors, x =>
        {
            Service? id = Find(x, service, out string error);
            if (id == null) return error;
            Version? version = Newest(x, id.Value);
            return version == null ? "no files registered for " + Text(service) : Deploy(x, id.Value, service, version.Value, cell, node);
        });

        public bool deploy_service_all_cells(Schema s, ServiceName service, out List<string> errors) => Do(s, out errors, x =>
        {
            Service? id = Find(x, service, out string error);
            return id == null ? error : DeployAll(x, id.Value, service);
        });

        /// Deploys every service that has registered files.
        static string DeployRegistered(WriteTransaction x)
        {
            foreach (var service in ServiceProperties.service_(x).ToList())
                if (ServiceFiles.service_ref_(x, service.service_).Any())
                {
                    string error = DeployAll(x, service.service_, service.name_);
                    if (error != null) return error;
                }
            return null;
        }

        public bool deploy_if_automatic(Schema s, out List<string> errors) =>
            Do(s, out errors, x => AutomaticDeployment.enabled_(x, true).Any() ? DeployRegistered(x) : null);

        public bool deploy(Schema s, out List<string> errors) => Do(s, out errors, DeployRegistered);

        /// Removes the desired state of a service in one cell or (cell null) everywhere.
        static string Undeploy(WriteTransaction x, ServiceName service, Cell? cell)
        {
            Service? id = Find(x, service, out string error);
            if (id == null) return error;
            var desired = cell == null ? DesiredState.service_(x, id.Value) : DesiredState.service_(x, id.Value, cell.Value);
            if (cell != null && !desired.Any()) return "service " + Text(service) + " is not deployed in cell " + cell;
            Rows.DeleteAll(x, desired, DesiredState.Delete);
            return null;
        }

        public bool undeploy_service(Schema s, ServiceName service, Cell cell, out List<string> errors) =>
            Do(s, out errors, x => Undeploy(x, service, cell));

        public bool undeploy_service_for_cell(Schema s, ServiceName service, Cell cell, out List<string> errors) =>
            Do(s, out errors, x => Undeploy(x, service, cell));

        public bool undeploy_service_all_cells(Schema s, ServiceName service, out List<string> errors) =>
            Do(s, out errors, x => Undeploy(x, service, null));

        public bool remove_cell(Schema s, Cell cell, out List<string> errors) => Do(s, out errors, x =>
        {
            Rows.DeleteAll(x, NodeAllocation.cell_(x, cell), NodeAllocation.Delete);
            foreach (State state in DesiredState.service_(x).Where(d => d.cell_ == cell).ToList())
                Rows.DeleteAll(x, DesiredState.service_(x, state.service_, cell), DesiredState.Delete);
            foreach (State state in ActualState.service_(x).Where(a => a.cell_ == cell).ToList())
                Rows.DeleteAll(x, ActualState.service_(x, state.service_, cell), ActualState.Delete);
            var disabled = DisabledServices.service_(x);
            foreach (var row in disabled)
                if (row.cells_.Contains(cell))
                    DisabledServices.Update(x, disabled, new DisabledServices.RowType(row.service_, new SortedSet<Cell>(row.cells_.Where(c => c != cell))));
            return null;
        });

        public bool node_heartbeat(Schema s, Node node) => Do(s, x =>
        {
            var at = NodeProperties.node_(x, node);
            if (!at.Any()) return "no node " + node;
            var row = at.First();
            row.heartbeat_ = DateTime.UtcNow;
            row.missed_heartbeats_ = 0;
            NodeProperties.Update(x, at, row);
            return null;
        });

        /// There is no column for the node's state: the heartbeat is what is recorded.
        public bool node_heartbeat_state(Schema s, Node node, uint state) => node_heartbeat(s, node);

        public bool assert_status(Schema s, State state) => Do(s, x =>
        {
            Rows.Put(x, ActualState.service_(x, state.service_, state.cell_), state, ActualState.Update, ActualState.Insert);
            return null;
        });

        public bool remove_status(Schema s, State state) => Do(s, x =>
        {
            var actual = ActualState.service_(x, state.service_, state.cell_);
            if (!actual.Any()) return "no status of " + state.service_ + " in cell " + state.cell_;
            Rows.DeleteAll(x, actual, ActualState.Delete);
            return null;
        });

        public bool commentary(Schema s, string comment) => Do(s, x =>
        {
            Commentary.Insert(x, new Commentary.RowType(DateTime.UtcNow, comment));
            return null;
        });

        public void set_automatic_deployment(Schema s, bool enabled) => Do(s, x =>
        {
            Rows.DeleteAll(x, AutomaticDeployment.enabled_(x), AutomaticDeployment.Delete);
            AutomaticDeployment.Insert(x, new AutomaticDeployment.RowType(enabled));
            return null;
        });

        /// The names of the nodes with a desired state that no actual state of the same version and status matches.
        public SortedSet<string> controllers_not_in_current_migration_state(Schema s)
        {
            var names = new SortedSet<string>(StringComparer.Ordinal);
            using (var r = s.ReadTransaction())
                foreach (State desired in DesiredState.service_(r))
                    if (!ActualState.service_(r, desired.service_, desired.cell_).Any(a => a.node_ == desired.node_ && a.version_.Equals(desired.version_) && a.status_ == desired.status_))
                        names.UnionWith(NodeProperties.node_(r, desired.node_).Select(n => n.name_));
            return names;
        }
    }
}
