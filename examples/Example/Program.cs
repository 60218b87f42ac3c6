// The library's one short example: a client of the platform's UCell Config and UPerm Config services and of one
// typed parameter, with the monitor window shown on the first monitor message. Start the platform stand-in first
// (README: "dotnet run --project stubs/Platform -- Example").
using System;
using System.Linq;
using System.Text;
using Zaltario.UBase;
using Zaltario.UCell;
using Zaltario.UParameters;
using Zaltario.UPerm;
using Cells = Zaltario.UCell.Config;
using Perms = Zaltario.UPerm.Config;

namespace Zaltario.Example
{
    static class Program
    {
        static int Main()
        {
            new MonitorForm();
            using (var cells = new Cells.Schema(false))
            using (var perms = new Perms.Schema(false))
            {
                cells.ConnectAsClient();
                perms.ConnectAsClient();

                // A cell named "site" with the child cell "hall" (found by name when an earlier run made them).
                Cell site = NamedCell(cells, "site"), hall = NamedCell(cells, "hall");
                if (!cells.add_parent_child(site, hall)) return Fail("hall is not a child of site");

                // The user "ann" in the group "staff" in the hall.
                User ann = new User(true);
                Group staff = new Group(true);
                using (var x = perms.ReadTransaction())
                {
                    foreach (var u in Perms.UserHasProperties.name_(x, Text("ann"))) ann = u.user_;
                    foreach (var g in Perms.GroupHasProperties.name_(x, Text("staff"))) staff = g.group_;
                }
                if (!perms.set_user_properties(new Perms.UserProperties(ann, Text("ann"), "example user"), out var report)
                    || !perms.set_group_properties(new Perms.GroupProperties(staff, Text("staff"), "example group"), out report)
                    || !perms.assert_user_group_cell(new Perms.UserGroupCell(ann, staff, hall), out report))
                    return Fail(string.Join("; ", report));

                using (var x = cells.ReadTransaction())
                    foreach (var link in Cells.Hierarchy.parent_(x, site))
                        Console.WriteLine("cell {0} has child cell {1}", Name(x, link.parent_), Name(x, link.child_));
                using (var x = perms.ReadTransaction())
                using (var c = cells.ReadTransaction())
                    foreach (var m in Perms.UserHasGroupInCell.group_cell_(x, staff, hall))
                        Console.WriteLine("user {0} is in group {1} in cell {2}", Perms.UserHasProperties.user_(x, m.user_).Single().name_,
                            Perms.GroupHasProperties.group_(x, m.group_).Single().name_, Name(c, m.cell_));

                // How many people a cell holds: per cell, else per cell type, else the parameter's default.
                var capacity = new ObjectParameter<Cell, int>(new Symbol("Example"), new Symbol("capacity"));
                if (!capacity.Set(hall, 40)) return Fail("capacity not set");
                Console.WriteLine("capacity of cell hall: {0}", capacity.Get(hall));
            }
            return 0;
        }

        static Cell NamedCell(Cells.Schema cells, string name)
        {
            if (cells.get_named_cell(name, out Cell cell)) return cell;
            cell = new Cell(true);
            if (!cells.set_cell_name(cell, name)) throw new InvalidOperationException("cell name " + name + " is taken");
            return cell;
        }

        static string Name(Cells.ReadTransaction x, Cell cell)
        {
            return Cells.Names.cell_(x, cell).Single().name_;
        }

        static ZeroedBinaryString Text(string s)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(s);
            var text = new ZeroedBinaryString(bytes.Length);
            bytes.CopyTo(text.Data, 0);
            return text;
        }

        static int Fail(string why)
        {
            Console.Error.WriteLine("example failed: " + why);
            return 1;
        }
    }
}
