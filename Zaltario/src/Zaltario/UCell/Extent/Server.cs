/*
 * Declares the UCell::Extent server operations, each given the serving Schema first: setting a
 * cell's PolygonalPrism extent and removing it.
 */
using TalreLio.Zaltario.UCell;
using TalreLio.Zaltario.UCell.Extent;
//---------------------------------------------------------------------------------------------------------
namespace Zaltario.UCell.Extent
{

    /// Server interface for schema UCell::Extent
    public interface Server
    { 
        void set_cell_extent(Schema _schema, Cell cell, PolygonalPrism extent);
        void remove_cell_extent(Schema _schema, Cell cell);
    }

}
// end of Extent_gen.cs
