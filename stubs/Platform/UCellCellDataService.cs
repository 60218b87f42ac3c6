// Stand-in for the platform's UCell CellData service (not this project's): which cell holds each object.
using System.Collections.Generic;
using System.Linq;
using Zaltario.UBase;
using Zaltario.UCell;
using Zaltario.UCell.CellData;

namespace Zaltario.Platform
{
    /// Routes objects to cells: sightings set an object's cell, remove_object forgets it.
    sealed class UCellCellDataService : Server
    {
        public static Hosted Start()
        {
            var schema = new Schema(false);
            schema.ConnectAsServer(new UCellCellDataService(), true, 1, 0);
            return new Hosted(schema.Dispatch, schema);
        }

        public bool get_child(Schema s, UObject obj, out Cell cell)
        {
            using (var x = s.ReadTransaction())
            {
                cell = default(Cell);
                foreach (var row in Route.object_(x, obj)) { cell = row.cell_; return true; }
                return false;
            }
        }

        public SortedSet<UObject> get_contents(Schema s, Cell cell)
        {
            using (var x = s.ReadTransaction())
                return new SortedSet<UObject>(Route.object_(x).Where(r => r.cell_ == cell).Select(r => r.object_));
        }

        public void remove_object(Schema s, UObject obj)
        {
            using (var x = s.WriteTransaction())
            {
                var row = Route.object_(x, obj);
                if (!row.Any()) return;
                Route.Delete(x, row);
                x.Commit();
            }
        }

        public void apply_sightings(Schema s, LinkedList<Route.RowType> sightings)
        {
            using (var x = s.WriteTransaction())
            {
                foreach (var sighting in sightings)
                {
                    var row = Route.object_(x, sighting.object_);
                    if (row.Any()) Route.Update(x, row, sighting);
                    else Route.Insert(x, sighting);
                }
                x.Commit();
            }
        }
    }
}
