/*
 * Drives the spatial Ownership, MonitorRequests and Monitor services, each started in a Host in
 * this process and reached through a client schema, with every body run under Standin.Bounded so a
 * hung call fails instead of blocking. The ownership and request tests assert rows, read them
 * back, then remove them and expect every table to be empty. The monitor test must start ownership
 * first, since the monitor service is built from the handle that ownership's Start returns; it
 * then feeds position lines through Input and checks the events and rows they cause.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Zaltario.Platform;
using Zaltario.UBase;
using Zaltario.USpatial;
using Ownership = Zaltario.USpatial.Ownership;
using Monitor = Zaltario.USpatial.Monitor;
using Requests = Zaltario.USpatial.MonitorRequests;

namespace Zaltario.Tests.Platform
{
    /// The spatial stand-in (Ownership, MonitorRequests, Monitor), each used from a client.
    [Collection("TES")]
    public class SpatialServicesTests
    {
        static readonly Symbol Room = new Symbol("Test::room"), Reach = new Symbol("Test::reach");

        /// <summary>
        /// Each call makes a separate object with a new Id; the constant third argument is passed
        /// unchanged.
        /// </summary>
        static UObject Thing(string type) => new UObject(new Id(true), new Symbol(type), 53766315);

        /// <summary>
        /// A square of side size with one corner at the origin: Square(5, false) covers (3, 3) and
        /// Square(1, false) does not, which the inheritance check relies on. The absolute flag
        /// decides whether an object's shape lands in ObjectOwnsAbsoluteShape or ObjectOwnsShape.
        /// </summary>
        static Shape Square(double size, bool absolute) =>
            new Shape(new List<Vector2D> { new Vector2D(0, 0), new Vector2D(size, 0), new Vector2D(size, size), new Vector2D(0, size) }, 3, 0, absolute);

        [Fact]
        public void ShapesAreOwnedByTypesTheirDescendantsAndObjects() => Standin.Bounded(() =>
        {
            using (var host = new Host())
            using (var client = new Ownership.Schema(false))
            {
                // The ownership handle is discarded, as only the monitor service needs it.
                host.Add(USpatialOwnershipService.Start(out _));
                client.ConnectAsClient();
                // Interned in this order, so Ownership meets the farther ancestor's shape first.
                Symbol asset = new Symbol("Test::Asset"), vehicle = new Symbol("Test::Vehicle");
                Inheritance.Assert("Test::Forklift", vehicle.Name);
                // Forklift descends from Vehicle, which descends from Asset; Globalise follows
                // both asserts so the whole chain is in place before any shape is asserted.
                Inheritance.Assert(vehicle.Name, asset.Name);
                Inheritance.Globalise();
                var lamp = Thing("Test::Lamp");
                Assert.True(client.create_role(Reach, "what a machine reaches"));
                Assert.True(client.create_role(Room, "a room"));
                // Asset gets a 5-wide reach and Vehicle a 1-wide one, so the shape Forklift
                // inherits shows which ancestor won.
                Assert.True(client.assert_type_ownership(asset, Reach, Square(5, false)));
                Assert.True(client.assert_type_ownership(vehicle, Reach, Square(1, false)));
                Assert.True(client.assert_object_ownership(lamp, Reach, Square(2, false)));
                // The same lamp owns a relative Reach shape and an absolute Room shape, and the
                // two land in different tables.
                Assert.True(client.assert_object_ownership(lamp, Room, Square(10, true)));
                Assert.True(client.monitor(Room, Reach));
                using (var r = client.ReadTransaction())
                {
                    // Exactly one derived row for Reach is expected: Forklift, the only type in
                    // the chain without a reach shape of its own.
                    var inherited = Ownership.BaseTypeOwnsShape.role_(r, Reach).Single();
                    Assert.Equal("Test::Forklift", inherited.owner_.Name);
                    Assert.False(inherited.shape_.Contains(new Vector2D(3, 3)), "the vehicle's square, not the asset's");
                    Assert.Equal(lamp, Ownership.ObjectOwnsShape.owner_role_(r, lamp).Single().owner_);
                    Assert.Equal(Room, Ownership.ObjectOwnsAbsoluteShape.owner_role_(r, lamp).Single().role_);
                    Assert.Single(Ownership.Relations.pair_(r, Room, Reach));
                }

                // Removing Reach with the flag set is expected to take its type, derived and
                // object shapes and its monitor pair with it; the retract then removes the lamp's
                // room, the last row.
                Assert.True(client.remove_role(Reach, true));
                Assert.True(client.retract_object_ownership(lamp, Room));
                using (var r = client.ReadTransaction())
                    Assert.Equal(0, Ownership.TypeOwnsShape.role_(r).Count() + Ownership.BaseTypeOwnsShape.role_(r).Count() + Ownership.ObjectOwnsShape.role_(r).Count()
                        + Ownership.ObjectOwnsAbsoluteShape.role_(r).Count() + Ownership.Relations.pair_(r).Count());
            }
        });

        [Fact]
        public void MonitorRequestsAndExternalRolePrefixesAreKept() => Standin.Bounded(() =>
        {
            using (var host = new Host())
            using (var client = new Requests.Schema(false))
            {
                host.Add(USpatialMonitorRequestsService.Start());
                client.ConnectAsClient();
                var app = new Symbol("Test::app");
                // The request records which application asked to watch Room against Reach, and is
                // looked up through Reach below.
                Assert.True(client.monitor(Room, Reach, app));
                Assert.True(client.assert_external_role_prefix("Ext::"));
                using (var r = client.ReadTransaction())
                {
                    Assert.Equal(app, Requests.Relations.contained_(r, Reach).Single().application_);
                    Assert.Single(Requests.ExternalRolePrefix.prefix_(r, "Ext::"));
                }
                Assert.True(client.remove_monitor(Room, Reach, app));
                Assert.True(client.retract_external_role_prefix("Ext::"));
                using (var r = client.ReadTransaction())
                    Assert.Equal(0, Requests.Relations.key_(r).Count() + Requests.ExternalRolePrefix.prefix_(r).Count());
            }
        });

        [Fact]
        public void LocationLinesFeedLocationsAndContainmentWithTheirEvents() => Standin.Bounded(() =>
        {
            using (var host = new Host())
            using (var owners = new Ownership.Schema(false))
            using (var client = new Monitor.Schema(false))
            {
                // The monitor service is started from the ownership handle, so it works from the
                // shapes asserted through the owners client.
                host.Add(USpatialOwnershipService.Start(out var ownership));
                Hosted monitor = host.Add(USpatialMonitorService.Start(ownership));
                owners.ConnectAsClient();
                client.ConnectAsClient();
                var events = new List<string>();
                // Handlers may run off the test thread, so every access to events, including the
                // WaitFor condition, takes the same lock.
                void Note(string e) { lock (events) events.Add(e); }
                Monitor.Location.AddInsertHandler(client, row => Note("located " + row.object_.DynamicType.Name));
                Monitor.Location.AddUpdateHandler(client, (old, row) => Note("moved " + row.object_.DynamicType.Name + " " + row.position_.P.X));
                Monitor.Contains.AddInsertHandler(client, row => Note("in " + row.subject_role_.Name));
                Monitor.Contains.AddDeleteHandler(client, row => Note("out of " + row.subject_role_.Name));

                Inheritance.Assert("Test::Robot", "Test::Machine");
                Inheritance.Globalise();
                Assert.True(owners.create_role(Room, "a room") && owners.create_role(Reach, "what a machine reaches"));
                Assert.True(owners.assert_object_ownership(Thing("Test::Hall"), Room, Square(10, true)));
                Assert.True(owners.assert_type_ownership(new Symbol("Test::Machine"), Reach, new Shape(new Vector2D(0, 0), 2, 2, 0, false)));
                UObject robot = Thing("Test::Robot"), person = Thing("Test::Person");

                // Trace: the robot at x 20 lies outside the hall's 0 to 10 square, so it is only
                // located; the person at x 5 is located and enters the room; at x 21 it moves,
                // leaves the room and enters the robot's reach.
                monitor.Input(robot + " 20 5 0");
                monitor.Input(person + " 5 5 1");
                monitor.Input(person + " 21 5 1");
                var expected = new[] { "located Test::Robot", "located Test::Person", "in Test::room", "moved Test::Person 21", "out of Test::room", "in Test::reach" };
                // Waits until at least the expected count has arrived, then compares the whole
                // list in order.
                Standin.WaitFor(() => { lock (events) return events.Count >= expected.Length; });
                Assert.Equal(expected, events);
                using (var r = client.ReadTransaction())
                {
                    var contains = Monitor.Contains.object_(r, person).Single();
                    Assert.Equal((robot, Reach), (contains.subject_, contains.subject_role_));
                    Assert.Equal(21, Monitor.Location.object_(r, person).Single().position_.P.X);
                }
            }
        });
    }
}
