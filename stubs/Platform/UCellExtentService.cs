// Stand-in for the platform's UCell Extent service (not this project's): the prism each cell covers.
using System.Linq;
using Zaltario.UCell;
using Zaltario.UCell.Extent;

namespace Zaltario.Platform
{
    /// Keeps one extent per cell.
    sealed class UCellExtentService : Server
    {
        public static Hosted Start()
        {
            var schema = new Schema(false);
            schema.ConnectAsServer(new UCellExtentService(), true, 1, 0);
            return new Hosted(schema.Dispatch, schema);
        }

        public void set_cell_extent(Schema s, Cell cell, PolygonalPrism extent)
        {
            using (var x = s.WriteTransaction())
            {
                var row = CellHasExtent.cell_(x, cell);
                if (row.Any()) CellHasExtent.Update(x, row, new CellHasExtent.RowType(cell, extent));
                else CellHasExtent.Insert(x, new CellHasExtent.RowType(cell, extent));
                x.Commit();
            }
        }

        public void remove_cell_extent(Schema s, Cell cell)
        {
            using (var x = s.WriteTransaction())
            {
                var row = CellHasExtent.cell_(x, cell);
                if (!row.Any()) return;
                CellHasExtent.Delete(x, row);
                x.Commit();
            }
        }
    }
}
