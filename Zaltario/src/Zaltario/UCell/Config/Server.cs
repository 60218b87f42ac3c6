/*
 * Declares the operations a UCell::Config service must implement, each given the serving Schema
 * first: mapping names and cells both ways, renaming, linking or unlinking parent and child cells,
 * removing a cell, and listing parents or children as sorted sets.
 */
using System.Collections.Generic;
using TalreLio.System.Collections.Generic;
using TalreLio.Zaltario.UCell;
using TalreLio.Zaltario.UCell.Config;
//---------------------------------------------------------------------------------------------------------
namespace Zaltario.UCell.Config
{

    /// Server interface for schema UCell::Config
    public interface Server
    { 
        /// <summary>
        /// Both lookups return a bool and deliver their result through the out parameter.
        /// </summary>
        bool get_named_cell(Schema _schema, string name, out Cell cell);
        bool get_cell_name(Schema _schema, Cell cell, out string name);
        bool set_cell_name(Schema _schema, Cell cell, string name);
        bool add_parent_child(Schema _schema, Cell parent, Cell child);
        bool remove_parent_child(Schema _schema, Cell parent, Cell child);
        void remove_cell(Schema _schema, Cell cell);
        SortedSet< Cell > get_parents(Schema _schema, Cell child);
        SortedSet< Cell > get_children(Schema _schema, Cell parent);
    }

}
// end of Config_gen.cs
