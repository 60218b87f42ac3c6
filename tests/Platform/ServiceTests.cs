using System.Collections.Generic;
using System.Linq;
using Xunit;
using Zaltario.Platform;
using Zaltario.UBase;
using Zaltario.UCell;
using Zaltario.UParameters;
using static Zaltario.Tests.Platform.Standin;

namespace Zaltario.Tests.Platform
{
    /// The stand-in's UConfig, UMulticast, UParameters and UTESInternal services, used from clients.
    [Collection("TES")]
    public class ServiceTests
    {
        [Fact]
        public void NamedConfigurationParameters() => Bounded(() =>
        {
            using (new Standin(UConfigParamsService.Start))
            using (var client = new Zaltario.UConfig.Params.Schema(false))
            {
                client.ConnectAsClient();
                client.set_param(new Zaltario.UConfig.Params.ParamHasValue.RowType("port", "80", "listen port"));
                // Setting the same name again replaces the port row rather than adding a second
                // one, so only the value 8080 should remain.
                client.set_param(new Zaltario.UConfig.Params.ParamHasValue.RowType("port", "8080", "listen port"));
                client.set_param(new Zaltario.UConfig.Params.ParamHasValue.RowType("host", "localhost", ""));
                client.remove_param("host");
                // A name that was never set is removed without error and leaves the table as it
                // was.
                client.remove_param("absent");
                using (var x = client.ReadTransaction())
                    Assert.Equal(new[] { "port=8080" }, Zaltario.UConfig.Params.ParamHasValue.param_(x).Select(r => r.param_ + "=" + r.value_));
            }
        });

        [Fact]
        public void MulticastAddressAssignment() => Bounded(() =>
        {
            using (new Standin(UMulticastAssignedService.Start))
            using (var client = new Zaltario.UMulticast.Assigned.Schema(false))
            {
                client.ConnectAsClient();
                // Before any assignment the name holds no address, so the lookup answers false.
                Assert.False(client.get_multicast_address("video", out _));
                Address video = client.assign_multicast_address("video");
                // No other name holds an address yet, so the first address is exactly the one
                // AssignMcast derives from the name, compared as an IPEndPoint.
                Assert.Equal(ELNEZA.TES.MulticastAssignment.AssignMcast("video"), (System.Net.IPEndPoint)video);
                // Assigning a name that already holds an address gives back that same address.
                Assert.Equal(video, client.assign_multicast_address("video"));
                Assert.True(client.get_multicast_address("video", out Address held) && held == video);
                using (var x = client.ReadTransaction())
                    Assert.Equal(video, Zaltario.UMulticast.Assigned.MulticastAddress.name_(x, "video").Single().address_);
                client.remove_multicast_address("video");
                // After removal the name holds nothing, so a lookup answers false again, as it did
                // at the start.
                Assert.False(client.get_multicast_address("video", out _));
            }
        });

        [Fact]
        public void ObjectParameterFallsBackFromObjectToTypeToDefault() => Bounded(() =>
        {
            string module = "PlatformTest";
            using (new Standin(() => UParametersStoreService.Start(new[] { module })))
            using (var client = new Zaltario.UParameters.Store.Schema(module, false))
            {
                client.ConnectAsClient();
                var name = new Symbol("size");
                var seven = new Blob();
                // The default value is the int 7 marshalled into a blob, as the update below
                // expects values to be passed.
                new TalreLio.System.Int32().Marshall(new System.IO.BinaryWriter(seven.Data), 7);
                var cellType = new Symbol("UCell::Cell");
                // Registers 7 as the default of size for the cell type, with no object values; the
                // returned collection is expected to be empty.
                Assert.True(client.update(new Symbol(module + "%Parameters"), new List<ParameterDefaultValue> { new ParameterDefaultValue(name, cellType, new Symbol("int"), seven, new List<Symbol>()) }, new List<ParameterObjectValue>()).IsEmpty);

                var size = new ObjectParameter<Cell, int>(new Symbol(module), name);
                Cell cell = new Cell(true), other = new Cell(true);
                // With neither an object value nor a type value set, the default 7 is read.
                Assert.Equal(7, size.Get(cell));
                Assert.True(size.Set(cellType, 5));
                Assert.True(size.Set(cell, 3));
                // cell has its own value 3, while other, of the same type, falls back to the
                // type's 5.
                Assert.Equal(new[] { 3, 5 }, new[] { size.Get(cell), size.Get(other) });
                Assert.True(size.Unset(cell));
                Assert.Equal(5, size.Get(cell));
                Assert.True(size.Unset(cellType));
                // With both values unset, the lookup falls all the way back to the default 7.
                Assert.Equal(7, size.Get(cell));
                SchemaStorage.Instance.lookup(new Symbol(module), out var cached);
                cached.Dispose();
            }
        });

        [Fact]
        public void SharedTypeInheritanceRegistry() => Bounded(() =>
        {
            using (new Standin(UTESInternalDBService.Start))
            using (var client = new Zaltario.UTESInternal.DB.Schema(false))
            {
                client.ConnectAsClient();
                Symbol car = new Symbol("PlatformTest::Car"), vehicle = new Symbol("PlatformTest::Vehicle"), thing = new Symbol("PlatformTest::Thing"), van = new Symbol("PlatformTest::Van");
                // One set carries both pairs: car inherits from vehicle, and vehicle from thing.
                Assert.True(client.assert_inheritance(new SortedSet<Zaltario.UTESInternal.Inherits> { new(car, vehicle), new(vehicle, thing) }));
                // car reaches thing only through vehicle, so once Inheritance reports it, both
                // pairs from the registry have arrived in this process.
                WaitFor(() => Inheritance.Inherits(car, thing));
                Assert.Contains(car, Inheritance.Descendants(thing));

                // A pair asserted locally reaches the registry only after Globalise, so the test
                // waits until the client's table shows it.
                Inheritance.Assert(van.Name, vehicle.Name);
                Inheritance.Globalise();
                WaitFor(() => { using (var x = client.ReadTransaction()) return Zaltario.UTESInternal.DB.InheritsT.pair_idx(x, van, vehicle).Any(); });

                // Removing vehicle drops every pair that names it, which separates car from thing
                // as well as van from vehicle.
                Assert.True(Inheritance.RemoveType(vehicle));
                Assert.False(Inheritance.Inherits(car, thing) || Inheritance.Inherits(van, vehicle));
                // Waits until no pair left in the registry has vehicle as its ancestor.
                WaitFor(() => { using (var x = client.ReadTransaction()) return !Zaltario.UTESInternal.DB.InheritsT.inv_idx(x, vehicle).Any(); });
            }
        });
    }
}
