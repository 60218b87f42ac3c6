/*
 * Implements the UCell Config server calls the tests use, keeping one Names row per cell in the
 * schema each call receives; the other operations throw NotImplementedException.
 */
using System.Collections.Generic;
using System.Linq;
using Zaltario.UCell;
using Zaltario.UCell.Config;

namespace Zaltario.Tests.Runtime
{
    /// A UCell Config service that keeps one name per cell.
    sealed class ConfigService : Server
    {
        /// <summary>
        /// Holds the invocation data of the latest set_cell_name call.
        /// </summary>
        public Zaltario.UBase.InvocationData LastInvocation;

        public bool get_named_cell(Schema s, string name, out Cell cell)
        {
            using (var x = s.ReadTransaction())
            {
                // Returns the first cell with that name, or false with a default cell when none
                // has it.
                var rows = Names.name_(x, name).ToList();
                cell = rows.Select(r => r.cell_).FirstOrDefault();
                return rows.Count > 0;
            }
        }

        public bool get_cell_name(Schema s, Cell cell, out string name)
        {
            using (var x = s.ReadTransaction())
                name = Names.cell_(x, cell).Select(r => r.name_).FirstOrDefault();
            // A null name doubles as the not-found signal.
            return name != null;
        }

        public bool set_cell_name(Schema s, Cell cell, string name)
        {
            LastInvocation = s.InvocationData;
            using (var x = s.WriteTransaction())
            {
                // Updates the cell's row if it has one, else inserts; a name already held by
                // another cell makes the write fail, which the client receives as a
                // ClientException.
                var row = Names.cell_(x, cell);
                if (row.Any()) Names.Update(x, row, new Names.RowType(cell, name));
                else Names.Insert(x, new Names.RowType(cell, name));
                x.Commit();
            }
            return true;
        }

        public bool add_parent_child(Schema s, Cell parent, Cell child) { throw new System.NotImplementedException(); }
        public bool remove_parent_child(Schema s, Cell parent, Cell child) { throw new System.NotImplementedException(); }
        public void remove_cell(Schema s, Cell cell) { throw new System.NotImplementedException(); }
        public SortedSet<Cell> get_parents(Schema s, Cell child) { throw new System.NotImplementedException(); }
        public SortedSet<Cell> get_children(Schema s, Cell parent) { throw new System.NotImplementedException(); }
    }
}
