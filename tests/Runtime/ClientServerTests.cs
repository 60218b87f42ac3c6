/*
 * Runs UCell Config servers and clients in one process over loopback, through the generated
 * modules. Serve connects a schema as a non-persistent version 1.0 server backed by ConfigService
 * and seeds one name row; a Dispatcher must then pump its Dispatch loop, or client calls get no
 * answer. Connect makes a client, optionally dataless. Each test gets its own TesFolder and runs
 * under Bounded, covering call results, out parameters and reports, remote failures, a client
 * started before its server, and reconnection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xunit;
using Zaltario.UBase;
using Zaltario.UCell;
using Zaltario.UCell.Config;
using static Zaltario.Tests.Platform.Standin;

namespace Zaltario.Tests.Runtime
{
    /// Servers and clients over loopback, through the generated modules, in one process.
    [Collection("TES")]
    public class ClientServerTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so these cells are fresh in every test.
        /// </summary>
        readonly Cell a = new Cell(true), b = new Cell(true);

        static Schema Serve(Cell cell, string name)
        {
            var schema = new Schema(false);
            schema.ConnectAsServer(new ConfigService(), false, 1, 0);
            using (var x = schema.WriteTransaction())
            {
                // The seeded row is what a new client sees first, as the single name "a" or "b".
                Names.Insert(x, new Names.RowType(cell, name));
                x.Commit();
            }
            return schema;
        }

        /// <summary>
        /// A dataless client still receives change handlers but cannot open a read transaction, as
        /// the first test shows.
        /// </summary>
        static Schema Connect(bool dataless = false)
        {
            var schema = new Schema(dataless);
            schema.ConnectAsClient();
            return schema;
        }

        /// <summary>
        /// Names come back in name order, not insertion order.
        /// </summary>
        static List<string> Names_(Schema schema)
        {
            using (var x = schema.ReadTransaction())
                return Names.name_(x).Select(r => r.name_).ToList();
        }

        [Fact]
        public void ClientSyncsAndSeesTheRowOfItsCallWhenItReturns() => Bounded(() =>
        {
            using (var folder = new TesFolder())
            {
                var events = new List<string>();
                var seen = new List<string>();
                using (var server = Serve(a, "a"))
                using (new Dispatcher(server.Dispatch))
                using (var client = Connect())
                using (var dataless = Connect(dataless: true))
                {
                    // No lock here: the client's handlers are expected to have run before
                    // set_cell_name returns, which the check on events right after the call
                    // depends on.
                    Names.AddInsertHandler(client, r => events.Add("insert " + r.name_));
                    client.AddCommitHandler(revision => events.Add("commit"));
                    Names.AddInsertHandler(dataless, r => { lock (seen) seen.Add(r.name_); });
                    Assert.Equal(new[] { "a" }, Names_(client));

                    Assert.True(client.set_cell_name(b, "b"));
                    Assert.Equal(new[] { "a", "b" }, Names_(client));
                    Assert.Equal(new[] { "insert b", "commit" }, events);
                    // The dataless client gets its insert asynchronously, so it is polled rather
                    // than checked at once.
                    WaitFor(() => { lock (seen) return seen.Contains("b"); });
                    Assert.Throws<ClientException>(() => dataless.ReadTransaction());
                }
                // Disposing the schemas and the dispatcher is expected to leave no files in the
                // folder's services directory.
                Assert.Empty(Directory.GetFiles(Path.Combine(folder.Path, "services")));
            }
        });

        [Fact]
        public void OutParametersAndReportsComeBack() => Bounded(() =>
        {
            using (new TesFolder())
            using (var server = Serve(a, "a"))
            using (var perm = new Zaltario.UPerm.Config.Schema(false))
            {
                perm.ConnectAsServer(new PermService(), false, 1, 0);
                using (new Dispatcher(server.Dispatch))
                using (new Dispatcher(perm.Dispatch))
                using (var client = Connect())
                using (var permClient = new Zaltario.UPerm.Config.Schema(false))
                {
                    permClient.ConnectAsClient();
                    Assert.True(client.get_cell_name(a, out string name));
                    Assert.Equal("a", name);
                    Assert.True(client.get_named_cell("a", out Cell cell));
                    Assert.Equal(a, cell);

                    // Three zeroed bytes filled with the user name; the service echoes that name
                    // back in its report.
                    var user = new ZeroedBinaryString(3);
                    "ann"u8.ToArray().CopyTo(user.Data, 0);
                    var props = new Zaltario.UPerm.Config.UserProperties(new Zaltario.UPerm.User(true), user, "");
                    Assert.True(permClient.set_user_properties(props, out List<string> report));
                    Assert.Equal(new[] { "stored ann" }, report);
                    Assert.Equal(ELNEZA.Auth.WindowsUserDetails.User, permClient.AuthenticatedUser.ToString());
                }
            }
        });

        [Fact]
        public void FailingImplementationReachesTheCallerAsClientException() => Bounded(() =>
        {
            using (new TesFolder())
            using (var server = Serve(a, "a"))
            using (new Dispatcher(server.Dispatch))
            using (var client = Connect())
            {
                // Naming b "a" clashes with a's row on the name key, so the service's write fails;
                // the failure comes back as a ClientException with this fixed message, and the
                // next call on the same client still succeeds.
                var failure = Assert.Throws<ClientException>(() => client.set_cell_name(b, "a"));
                Assert.Equal("Remote invocation of set_cell_name failed", failure.Message);
                Assert.True(client.set_cell_name(b, "b"));
            }
        });

        [Fact]
        public void ClientStartedBeforeItsServerWaitsThenConnects() => Bounded(() =>
        {
            var messages = new List<string>();
            Zaltario.UBase.Monitor.MonitorMessageHandler note = (sender, message) => { lock (messages) messages.Add(message); };
            // MonitorMessage is static, so the handler is removed in finally to keep it out of
            // other tests.
            Zaltario.UBase.Monitor.MonitorMessage += note;
            try
            {
                using (new TesFolder())
                {
                    // Connect blocks until a server appears, so it runs on another task while the
                    // test waits for its waiting message.
                    var connecting = Task.Run(() => Connect());
                    WaitFor(() => { lock (messages) return messages.Contains("Waiting for UCell%Config to serve events."); });
                    using (var server = Serve(a, "a"))
                    using (new Dispatcher(server.Dispatch))
                    using (var client = connecting.Result)
                        Assert.Equal(new[] { "a" }, Names_(client));
                }
            }
            finally
            {
                Zaltario.UBase.Monitor.MonitorMessage -= note;
            }
        });

        [Fact]
        public void ClientFollowsItsServerWhenItServesAgain() => Bounded(() =>
        {
            using (new TesFolder())
            {
                var events = new List<string>();
                // Server and dispatcher are not in using blocks because the test disposes them
                // halfway; the dispatcher stops first so no Dispatch call runs on a disposed
                // schema.
                var server = Serve(a, "a");
                var dispatcher = new Dispatcher(server.Dispatch);
                using (var client = Connect())
                {
                    client.AddInvalidHandler(() => { lock (events) events.Add("invalid"); });
                    client.AddEstablishHandler(() => { lock (events) events.Add("establish"); });
                    dispatcher.Dispose();
                    server.Dispose();
                    // Losing the server raises exactly one invalid event before a new server
                    // exists.
                    WaitFor(() => { lock (events) return events.Count == 1; });
                    using (var again = Serve(b, "b"))
                    using (new Dispatcher(again.Dispatch))
                    {
                        WaitFor(() => { lock (events) return events.Count == 2; });
                        Assert.Equal(new[] { "invalid", "establish" }, events);
                        // The new server is not persistent, so the client now sees only its seed
                        // row, and its calls go to that server.
                        Assert.Equal(new[] { "b" }, Names_(client));
                        Assert.True(client.set_cell_name(a, "a"));
                        Assert.Equal(new[] { "a", "b" }, Names_(client));
                    }
                }
            }
        });

        [Fact]
        public void ObjectParameterTakesOnlyTypesOfItsOwner() => Bounded(() =>
        {
            using (new TesFolder())
            using (var server = new Zaltario.UParameters.Store.Schema("RuntimeTest", false))
            {
                server.ConnectAsServer(new StoreService(), false, 1, 0);
                using (new Dispatcher(server.Dispatch))
                {
                    var module = new Symbol("RuntimeTest");
                    var parameter = new Zaltario.UParameters.ObjectParameter<Cell, int>(module, new Symbol("size"));
                    // The parameter is typed to Cell, so the UCell type is accepted and the UPerm
                    // user type is rejected.
                    Assert.True(parameter.Set(new Symbol("UCell::Cell"), 3));
                    Assert.False(parameter.Set(new Symbol("UPerm::User"), 3));
                    // Disposes the schema SchemaStorage holds for the module before the server and
                    // folder are disposed.
                    Zaltario.UParameters.SchemaStorage.Instance.lookup(module, out var cached);
                    cached.Dispose();
                }
            }
        });
    }
}
