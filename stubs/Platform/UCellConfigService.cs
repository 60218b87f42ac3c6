// Stand-in for the platform's UCell Config service (not this project's): the cell directory and hierarchy.
using System.Collections.Generic;
using System.Linq;
using Zaltario.UCell;
using Zaltario.UCell.Config;

namespace Zaltario.Platform
{
    /// Names cells and links them into a forest; unknown cells, taken names, second parents and cycles answer false.
    sealed class UCellConfigService : Server
    {
        public static Hosted Start()
        {
            var schema = new Schema(false);
            schema.ConnectAsServer(new UCellConfigService(), true, 1, 0);
            return new Hosted(schema.Dispatch, schema);
        }

        public bool get_named_cell(Schema s, string name, out Cell cell)
        {
            using (var x = s.ReadTransaction())
            {
                cell = default(Cell);
                foreach (var row in Names.name_(x, name)) { cell = row.cell_; return true; }
                return false;
            }
        }

        public bool get_cell_name(Schema s, Cell cell, out string name)
        {
            using (var x = s.ReadTransaction())
                name = Names.cell_(x, cell).Select(r => r.name_).FirstOrDefault();
            if (name != null) return true;
            name = "";
            return false;
        }

        public bool set_cell_name(Schema s, Cell cell, string name)
        {
            using (var x = s.WriteTransaction())
            {
                if (Names.name_(x, name).Any(r => r.cell_ != cell)) return false;
                var row = Names.cell_(x, cell);
                if (row.Any()) Names.Update(x, row, new Names.RowType(cell, name));
                else Names.Insert(x, new Names.RowType(cell, name));
                x.Commit();
                return true;
            }
        }

        public bool add_parent_child(Schema s, Cell parent, Cell child)
        {
            using (var x = s.WriteTransaction())
            {
                if (!Names.cell_(x, parent).Any() || !Names.cell_(x, child).Any()) return false;
                if (Hierarchy.child_(x, child).Any()) return Hierarchy.parent_child_(x, parent, child).Any();
                for (Cell up = parent; ; up = Hierarchy.child_(x, up).First().parent_)
                {
                    if (up == child) return false;
                    if (!Hierarchy.child_(x, up).Any()) break;
                }
                Hierarchy.Insert(x, new Hierarchy.RowType(parent, child));
                x.Commit();
                return true;
            }
        }

        public bool remove_parent_child(Schema s, Cell parent, Cell child)
        {
            using (var x = s.WriteTransaction())
            {
                var row = Hierarchy.parent_child_(x, parent, child);
                if (!row.Any()) return false;
                Hierarchy.Delete(x, row);
                x.Commit();
                return true;
            }
        }

        /// Removes the cell's name and its links; its children become roots.
        public void remove_cell(Schema s, Cell cell)
        {
            using (var x = s.WriteTransaction())
            {
                Delete(x, Hierarchy.child_(x, cell));
                Delete(x, Hierarchy.parent_(x, cell));
                var name = Names.cell_(x, cell);
                if (name.Any()) Names.Delete(x, name);
                x.Commit();
            }
        }

        public SortedSet<Cell> get_parents(Schema s, Cell child)
        {
            using (var x = s.ReadTransaction())
                return new SortedSet<Cell>(Hierarchy.child_(x, child).Select(r => r.parent_));
        }

        public SortedSet<Cell> get_children(Schema s, Cell parent)
        {
            using (var x = s.ReadTransaction())
                return new SortedSet<Cell>(Hierarchy.parent_(x, parent).Select(r => r.child_));
        }

        static void Delete(WriteTransaction x, Zaltario.UBase.ICursor<Hierarchy.RowType> rows)
        {
            foreach (var _ in rows) Hierarchy.Delete(x, rows);
        }
    }
}
