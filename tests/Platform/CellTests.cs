using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Zaltario.Platform;
using Zaltario.UBase;
using Zaltario.UCell;
using static Zaltario.Tests.Platform.Standin;

namespace Zaltario.Tests.Platform
{
    /// The UCell services of the stand-in, used from clients.
    [Collection("TES")]
    public class CellTests
    {
        /// <summary>
        /// unnamed is never given a name, so lookups on it must fail.
        /// </summary>
        readonly Cell a = new Cell(true), b = new Cell(true), c = new Cell(true), unnamed = new Cell(true);

        [Fact]
        public void CellDirectoryAndHierarchy() => Bounded(() =>
        {
            using (new Standin(UCellConfigService.Start))
            using (var client = new Zaltario.UCell.Config.Schema(false))
            {
                client.ConnectAsClient();
                Assert.True(client.set_cell_name(a, "a") && client.set_cell_name(b, "b") && client.set_cell_name(c, "c"));
                Assert.True(client.add_parent_child(a, b) && client.add_parent_child(b, c));
                Assert.True(client.get_named_cell("b", out Cell named) && named == b);
                Assert.False(client.get_named_cell("z", out _));
                Assert.False(client.get_cell_name(unnamed, out _));
                Assert.Equal(new[] { c }, client.get_children(b));
                Assert.Equal(new[] { a }, client.get_parents(b));
                // Reads the Hierarchy table directly and turns each row into a "parent/child" pair
                // of names. The pairs are sorted so the check does not depend on row order.
                using (var x = client.ReadTransaction())
                    Assert.Equal(new[] { "a/b", "b/c" }, Zaltario.UCell.Config.Hierarchy.parent_child_(x)
                        .Select(r => Name(client, r.parent_) + "/" + Name(client, r.child_)).OrderBy(s => s));

                // Renaming a replaces its name, so get_cell_name returns only "root".
                Assert.True(client.set_cell_name(a, "root"));
                Assert.True(client.get_cell_name(a, out string name) && name == "root");

                // Removing b is expected to drop both links a→b and b→c, as well as b's name.
                client.remove_cell(b);
                Assert.Empty(client.get_children(a));
                Assert.Empty(client.get_parents(c));
                Assert.False(client.get_named_cell("b", out _));
            }
        });

        /// <summary>
        /// Single throws unless the cell has exactly one name, so Name is meant only for cells that
        /// were named.
        /// </summary>
        static string Name(Zaltario.UCell.Config.Schema s, Cell cell)
        {
            using (var x = s.ReadTransaction())
                return Zaltario.UCell.Config.Names.cell_(x, cell).Single().name_;
        }

        [Fact]
        public void RoutingObjectsToCells() => Bounded(() =>
        {
            using (new Standin(UCellCellDataService.Start))
            using (var client = new Zaltario.UCell.CellData.Schema(false))
            {
                client.ConnectAsClient();
                // bike starts from car and then gets Unique(). The test later expects two Route
                // rows, so after that call the two must be different objects.
                UObject car = new UObject(new Id(true), new Symbol("UBase::Object"), 53766315), bike = car;
                bike.Unique();
                DateTime now = DateTime.UtcNow;
                client.apply_sightings(new LinkedList<Zaltario.UCell.CellData.Route.RowType>(new[]
                {
                    new Zaltario.UCell.CellData.Route.RowType(car, a, now), new Zaltario.UCell.CellData.Route.RowType(bike, a, now),
                }));
                // The test waits until the sightings show up instead of reading once, because they
                // are only expected to appear after some delay.
                WaitFor(() => { using (var x = client.ReadTransaction()) return Zaltario.UCell.CellData.Route.object_(x).Count() == 2; });
                client.apply_sightings(new LinkedList<Zaltario.UCell.CellData.Route.RowType>(new[] { new Zaltario.UCell.CellData.Route.RowType(bike, b, now) }));
                // A newer sighting of bike in b moves it there, which leaves a holding only car.
                WaitFor(() => client.get_child(bike, out Cell cell) && cell == b);
                Assert.Equal(new[] { car }, client.get_contents(a));

                // These checks follow remove_object with no wait.
                client.remove_object(car);
                Assert.False(client.get_child(car, out _));
                Assert.Empty(client.get_contents(a));
            }
        });

        [Fact]
        public void CellExtents() => Bounded(() =>
        {
            using (new Standin(UCellExtentService.Start))
            using (var client = new Zaltario.UCell.Extent.Schema(false))
            {
                client.ConnectAsClient();
                var square = new List<Vector2D> { new Vector2D(0, 0), new Vector2D(1, 0), new Vector2D(1, 1) };
                client.set_cell_extent(a, new PolygonalPrism(square, 0, 2));
                // A second extent for a replaces the first one: the single row left has zmax 3,
                // not 2.
                client.set_cell_extent(a, new PolygonalPrism(square, 1, 3));
                client.set_cell_extent(b, new PolygonalPrism(square, 0, 1));
                // Removing b's extent leaves a's row as the only row.
                client.remove_cell_extent(b);
                using (var x = client.ReadTransaction())
                {
                    var rows = Zaltario.UCell.Extent.CellHasExtent.cell_(x).ToList();
                    Assert.Equal(a, rows.Single().cell_);
                    Assert.Equal(3, rows.Single().extent_.zmax_);
                    // The stored polygon keeps the three vertices it was given.
                    Assert.Equal(3, rows.Single().extent_.polygon_.Count);
                }
            }
        });
    }
}
