// Stand-in for the platform's device-driven location engine (not this project's): USpatial Monitor writes a Location
// row for each standard-input line "OBJECT-ID X Y Z" (OBJECT-ID as an object prints itself, [Type:Id]) and keeps a
// Contains row for each located object that lies inside a shape that USpatial Ownership gives another object.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Zaltario.UBase;
using Zaltario.USpatial;
using Zaltario.USpatial.Monitor;
using Ownership = Zaltario.USpatial.Ownership;

namespace Zaltario.Platform
{
    internal sealed class USpatialMonitorService : Server
    {
        /// Serves Monitor, fed by the lines on standard input and the served Ownership schema.
        internal static Hosted Start(Ownership.Schema ownership)
        {
            var schema = new Schema(false);
            schema.ConnectAsServer(new USpatialMonitorService(), true, 1, 0);
            return new Hosted(schema.Dispatch, schema, line => Locate(schema, ownership, line));
        }

        static void Locate(Schema schema, Ownership.Schema ownership, string line)
        {
            string[] fields = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            var p = new double[3];
            int colon = fields.Length == 4 ? fields[0].LastIndexOf(':') : -1;
            if (colon < 2 || fields[0][0] != '[' || !fields[0].EndsWith("]")
                || !Enumerable.Range(0, 3).All(i => double.TryParse(fields[i + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out p[i])))
            {
                Console.Error.WriteLine("zaltario-platform: USpatial Monitor takes lines \"[Type:Id] X Y Z\", not: " + line);
                return;
            }
            var id = new Id();
            id.FromString(fields[0].Substring(colon + 1, fields[0].Length - colon - 2));
            var located = new UObject(id, new Symbol(fields[0].Substring(1, colon - 1)), 53766315);
            using (var x = schema.WriteTransaction())
            {
                Rows.Put(x, Location.object_(x, located), new Location.RowType(located, new Position(p[0], p[1], p[2], 0), DateTime.UtcNow), Location.Update, Location.Insert);
                var inside = Containment(ownership, Location.object_(x).ToList());
                var contains = Contains.subject_(x);
                foreach (Interaction row in contains)
                    if (!inside.Remove(row)) Contains.Delete(x, contains);
                foreach (Interaction row in inside) Contains.Insert(x, row);
                x.Commit();
            }
        }

        /// Each located object inside another object's shape: that object in the shape's role contains it.
        static SortedSet<Interaction> Containment(Ownership.Schema ownership, List<Location.RowType> located)
        {
            var shapes = new List<(UObject Owner, Symbol Role, Shape Shape)>();
            using (var r = ownership.ReadTransaction())
            {
                foreach (var row in Ownership.ObjectOwnsAbsoluteShape.owner_role_(r)) shapes.Add((row.owner_, row.role_, row.shape_));
                foreach (var at in located)
                {
                    Symbol type = at.object_.DynamicType;
                    foreach (var row in Ownership.ObjectOwnsShape.owner_role_(r, at.object_)) shapes.Add((at.object_, row.role_, Placed(row.shape_, at.position_)));
                    foreach (var row in Ownership.TypeOwnsShape.owner_role_(r, type)) shapes.Add((at.object_, row.role_, Placed(row.shape_, at.position_)));
                    foreach (var row in Ownership.BaseTypeOwnsShape.role_owner_(r).Where(b => b.owner_ == type)) shapes.Add((at.object_, row.role_, Placed(row.shape_, at.position_)));
                }
            }
            var inside = new SortedSet<Interaction>();
            foreach (var owned in shapes)
                foreach (var at in located)
                    if (at.object_ != owned.Owner && Inside(owned.Shape, at.position_.P))
                        inside.Add(new Interaction(owned.Owner, owned.Role, at.object_, new Symbol("")));
            return inside;
        }

        /// A copy of a shape placed at its owner's position (absolute shapes stay where they are).
        static Shape Placed(Shape shape, Position at)
        {
            var buffer = new MemoryStream();
            shape.Write(new BinaryWriter(buffer));
            buffer.Position = 0;
            Shape placed = Shape.Read(new BinaryReader(buffer));
            placed.TransformShape(at);
            return placed;
        }

        static bool Inside(Shape shape, Vector3D p) =>
            shape.Contains(new Vector2D(p.X, p.Y)) && shape.BoundingBox.Bottom.Z <= p.Z && p.Z <= shape.BoundingBox.Top.Z;
    }
}
