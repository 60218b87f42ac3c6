using System.Collections.Generic;
using System.Linq;
using Xunit;
using Zaltario.Platform;
using Zaltario.UBase;
using Zaltario.UServiceAdmin;
using Zaltario.UServiceAdmin.SiteConfig;
using Cell = Zaltario.UCell.Cell;
using Version = Zaltario.UServiceAdmin.Version;
using Deployment = Zaltario.UServiceAdmin.DeploymentState;
using Files = Zaltario.UServiceAdmin.FileServer;

namespace Zaltario.Tests.Platform
{
    /// The site administration stand-in (SiteConfig, DeploymentState, FileServer), each used from a client.
    [Collection("TES")]
    public class SiteServicesTests
    {
        static readonly ServiceName Clock = new ServiceName("acme", "tools", "clock");
        static readonly Version V1 = new Version(1, 0, 0), V2 = new Version(1, 2, 0);
        static readonly Symbol Running = new Symbol("Running");
        /// <summary>
        /// Each test gets its own fresh cell.
        /// </summary>
        readonly Cell cell = new Cell(true);

        /// Serves DeploymentState and SiteConfig and runs body with a client of each.
        static void Site(System.Action<Schema, Deployment.Schema> body) => Standin.Bounded(() =>
        {
            using (var host = new Host())
            {
                // DeploymentState starts first because its schema is an argument to SiteConfig's
                // Start.
                host.Add(UServiceAdminDeploymentStateService.Start(out var deployment));
                host.Add(UServiceAdminSiteConfigService.Start(deployment));
                using (var site = new Schema(false))
                using (var last = new Deployment.Schema(false))
                {
                    site.ConnectAsClient();
                    last.ConnectAsClient();
                    body(site, last);
                }
            }
        });

        /// <summary>
        /// Fails the test when result is false, with the errors joined as the message, and returns
        /// the errors otherwise.
        /// </summary>
        static List<string> Ok(bool result, List<string> errors)
        {
            Assert.True(result, string.Join("; ", errors));
            return errors;
        }

        /// Node n1 in cell, service Clock at level Running with files for V1 and V2.
        Node Setup(Schema site)
        {
            List<string> errors;
            Ok(site.create_node("n1", "x64", out errors), errors);
            Node node;
            // The node is looked up by its name, because create_node returns only success and
            // errors.
            using (var r = site.ReadTransaction()) node = NodeProperties.name_(r, "n1").Single().node_;
            Ok(site.set_node_cells(node, new SortedSet<Cell> { cell }, out errors), errors);
            Ok(site.create_service(Clock, Running, out errors), errors);
            // Both versions register the same architecture, the same program map, libraries and
            // data file, and differ only in version.
            foreach (var v in new[] { V1, V2 })
                Ok(site.register_files(Clock, v, new SortedSet<string> { "x64" }, new SortedDictionary<string, string> { ["clock"] = "bin/clock" },
                    new SortedDictionary<string, SortedSet<string>> { ["x64"] = new SortedSet<string> { "libtime.so" } }, new SortedSet<string> { "zones.dat" }, out errors), errors);
            return node;
        }

        [Fact]
        public void NodesServicesAndFilesAreRecorded() => Site((site, last) =>
        {
            Node node = Setup(site);
            List<string> errors;
            using (var r = site.ReadTransaction())
            {
                Assert.Equal("x64", NodeProperties.node_(r, node).Single().architecture_);
                Assert.Equal(node, NodeAllocation.cell_(r, cell).Single().node_);
                var service = ServiceProperties.name_(r, Clock).Single();
                Assert.Equal(Running, service.level_);
                var files = ServiceFiles.service_(r, service.service_).ToList();
                // Files come back in version order, so files[0] is V1.
                Assert.Equal(new[] { V1, V2 }, files.Select(f => f.version_));
                Assert.Equal("bin/clock", files[0].programs_["clock"]);
                Assert.Equal(new[] { "libtime.so" }, files[0].libraries_["x64"]);
            }

            Ok(site.remove_node("n1", false, out errors), errors);
            Ok(site.remove_service(Clock, out errors), errors);
            using (var r = site.ReadTransaction())
                Assert.Equal(0, NodeAllocation.cell_(r).Count() + ServiceFiles.service_(r).Count() + ServiceProperties.service_(r).Count());
        });

        [Fact]
        public void DeploymentAndStatusRequestsAreRecordedAndKeptAsTheLastDesiredState() => Site((site, last) =>
        {
            Node node = Setup(site);
            List<string> errors;
            // Deploying across all cells picks V2, the newer version, for the single cell whose
            // allocated node is n1, at the service's Running level.
            Ok(site.deploy_service_all_cells(Clock, out errors), errors);
            State desired;
            using (var r = site.ReadTransaction()) desired = DesiredState.service_(r).Single();
            Assert.Equal((V2, cell, node, Running), (desired.version_, desired.cell_, desired.node_, desired.status_));
            // The desired state reaches the DeploymentState schema only through SiteConfig, so the
            // test reads it with the other client and polls.
            Standin.WaitFor(() => { using (var r = last.ReadTransaction()) return Deployment.LastDesiredState.service_cell_(r, desired.service_, cell).Any(l => l.node_ == node); });

            // n1 stays listed until assert_status reports that it has reached the desired state.
            Assert.Equal(new[] { "n1" }, site.controllers_not_in_current_migration_state());
            Assert.True(site.assert_status(desired));
            Assert.Empty(site.controllers_not_in_current_migration_state());
            // The new status request and backup request change the desired state again, so n1 is
            // expected back in the list.
            Ok(site.request_status(Clock, new Symbol("Stopped"), out errors), errors);
            Ok(site.request_backup_at_cell(Clock, cell, out errors), errors);
            using (var r = site.ReadTransaction()) desired = DesiredState.service_(r).Single();
            Assert.Equal("Stopped", desired.status_.Name);
            Assert.NotEqual(default, desired.backup_);
            Assert.Equal(new[] { "n1" }, site.controllers_not_in_current_migration_state());

            Ok(site.set_disabled_cells(Clock, new SortedSet<Cell> { cell }, out errors), errors);

            Ok(site.undeploy_service_all_cells(Clock, out errors), errors);
            // Undeploying clears the last desired state that DeploymentState keeps.
            Standin.WaitFor(() => { using (var r = last.ReadTransaction()) return !Deployment.LastDesiredState.service_cell_(r).Any(); });
            site.set_automatic_deployment(true);
            // With automatic deployment on and no cell disabled, deploy_if_automatic deploys
            // again, and the test waits for a new last desired state.
            Ok(site.set_disabled_cells(Clock, new SortedSet<Cell>(), out errors), errors);
            Ok(site.deploy_if_automatic(out errors), errors);
            Standin.WaitFor(() => { using (var r = last.ReadTransaction()) return Deployment.LastDesiredState.service_cell_(r).Any(); });
        });

        [Fact]
        public void FilesAreStoredAndFetched() => Standin.Bounded(() =>
        {
            using (var host = new Host())
            using (var files = new Files.Schema(true))
            {
                host.Add(UServiceAdminFileServerService.Start());
                files.ConnectAsClient();
                // A file is saved, listed, loaded with its bytes unchanged, and removed. After
                // removal both list_file and load_file are expected to fail.
                Assert.True(files.save_file(Clock, V1, "x64", "clock", new Blob(new byte[] { 1, 2, 3 })));
                Assert.True(files.list_file(Clock, V1, "x64", "clock"));
                Assert.True(files.load_file(Clock, V1, "x64", "clock", out Blob blob));
                Assert.Equal(new byte[] { 1, 2, 3 }, blob.Data.ToArray());
                Assert.True(files.remove_file(Clock, V1, "x64", "clock"));
                Assert.False(files.list_file(Clock, V1, "x64", "clock"));
                Assert.False(files.load_file(Clock, V1, "x64", "clock", out blob));
            }
        });
    }
}
