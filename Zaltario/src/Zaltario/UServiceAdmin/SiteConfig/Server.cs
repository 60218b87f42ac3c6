/*
 * Declares site configuration operations over nodes, cells and services: file registration per
 * version, status and backup requests, deployment, undeployment, heartbeats and status reports.
 * Every member takes a Schema first. Most return a bool and give back an errors list through an
 * out parameter, which an implementation must assign before returning.
 */
using Zaltario.UBase;
using Zaltario.UCell;
using System;
using System.Collections.Generic;

namespace Zaltario.UServiceAdmin.SiteConfig
{
    public interface Server
    {
        /// <summary>
        /// name is declared as string and architecture as String, which are the same System.String
        /// type.
        /// </summary>
        bool create_node(Schema _schema, string name, String architecture, out List<string> errors);
        bool remove_node(Schema _schema, string name, bool force, out List<string> errors);
        bool set_node_cells(Schema _schema, Node node, SortedSet<Cell> cells, out List<string> errors);
        bool set_cell_nodes(Schema _schema, Cell cell, SortedSet<Node> nodes, out List<string> errors);
        bool create_service(Schema _schema, ServiceName name, Symbol level, out List<string> errors);
        /// <summary>
        /// Files are given as a set of architecture names, a string-to-string map, a
        /// string-to-set-of-strings map and a set of strings; the sorted collections enumerate in
        /// comparer order.
        /// </summary>
        bool register_files(Schema _schema, ServiceName service, Version version, SortedSet<string> architectures, SortedDictionary<string, string> programs, SortedDictionary<string, SortedSet<string>> libraries, SortedSet<string> data, out List<string> errors);
        bool remove_service(Schema _schema, ServiceName name, out List<string> errors);
        bool deregister_files(Schema _schema, ServiceName service, Version version, out List<string> errors);
        bool set_disabled_cells(Schema _schema, ServiceName service, SortedSet<Cell> cells, out List<string> errors);
        bool request_status(Schema _schema, ServiceName service, Symbol status, out List<string> errors);
        bool request_status_at_cell(Schema _schema, ServiceName service, Cell cell, Symbol status, out List<string> errors);
        bool request_backup(Schema _schema, ServiceName service, out List<string> errors);
        bool request_backup_at_cell(Schema _schema, ServiceName service, Cell cell, out List<string> errors);
        /// <summary>
        /// The deployment variants narrow by argument: this one names version, cell and node, the
        /// next drops the version, and the all-cells form takes only the service.
        /// </summary>
        bool deploy_service(Schema _schema, ServiceName service, Version version, Cell cell, Node node, out List<string> errors);
        bool deploy_service_for_cell(Schema _schema, ServiceName service, Cell cell, Node node, out List<string> errors);
        bool deploy_service_all_cells(Schema _schema, ServiceName service, out List<string> errors);
        bool deploy_if_automatic(Schema _schema, out List<string> errors);
        bool deploy(Schema _schema, out List<string> errors);
        bool undeploy_service(Schema _schema, ServiceName service, Cell cell, out List<string> errors);
        bool undeploy_service_for_cell(Schema _schema, ServiceName service, Cell cell, out List<string> errors);
        bool undeploy_service_all_cells(Schema _schema, ServiceName service, out List<string> errors);
        bool remove_cell(Schema _schema, Cell cell, out List<string> errors);
        /// <summary>
        /// Unlike most members, the heartbeat, status and commentary calls give back no errors
        /// list, so the bool is their only outcome.
        /// </summary>
        bool node_heartbeat(Schema _schema, Node node);
        bool node_heartbeat_state(Schema _schema, Node node, uint state);
        bool assert_status(Schema _schema, State state);
        bool remove_status(Schema _schema, State state);
        bool commentary(Schema _schema, string comment);

        /// <summary>
        /// Returns void, so the caller gets no success flag and no errors.
        /// </summary>
        void set_automatic_deployment(Schema _schema, bool enabled);

        /// <summary>
        /// The only member that returns data rather than a success flag: a sorted set of strings.
        /// </summary>
        SortedSet<string> controllers_not_in_current_migration_state(Schema _schema);
    }
}
