// Stand-in for the platform's spatial services (not this project's): USpatial Ownership keeps roles, monitored role
// pairs and the shapes that types and objects own. A type's shapes are also recorded in BaseTypeOwnsShape for each
// type the inheritance registry names as its descendant, unless that type or a nearer ancestor owns a shape in the
// role; an object's absolute shapes go to ObjectOwnsAbsoluteShape.
using System;
using System.Collections.Generic;
using System.Linq;
using Zaltario.UBase;
using Zaltario.USpatial;
using Zaltario.USpatial.Ownership;

namespace Zaltario.Platform
{
    internal sealed class USpatialOwnershipService : Server
    {
        /// Serves Ownership and hands out its schema for the Monitor stand-in to read.
        internal static Hosted Start(out Schema schema)
        {
            var served = new Schema(false);
            served.ConnectAsServer(new USpatialOwnershipService(), true, 1, 0);
            schema = served;
            return new Hosted(served.Dispatch, served);
        }

        /// Runs work in one write transaction, committed when it answers true.
        static bool Do(Schema s, Func<WriteTransaction, bool> work)
        {
            using (var x = s.WriteTransaction())
            {
                if (!work(x)) return false;
                x.Commit();
                return true;
            }
        }

        static bool Known(ReadTransaction x, Symbol role) => RoleDescription.role_(x, role).Any();

        /// Makes BaseTypeOwnsShape hold, for each descendant of an owning type, the shape of its nearest owning ancestor in
        /// that role.
        static void Rebase(WriteTransaction x)
        {
            var owned = TypeOwnsShape.owner_role_(x).ToList();
            var inherited = new Dictionary<(Symbol, Symbol), Shape>();
            foreach (var row in owned)
                foreach (Symbol type in Inheritance.Descendants(row.owner_))
                    if (Inheritance.Ancestors(type).Prepend(type).First(t => owned.Any(o => o.owner_ == t && o.role_ == row.role_)) == row.owner_)
                        inherited.TryAdd((type, row.role_), row.shape_);
            var rows = BaseTypeOwnsShape.role_owner_(x);
            foreach (var row in rows)
                if (inherited.TryGetValue((row.owner_, row.role_), out Shape shape) && ReferenceEquals(shape, row.shape_))
                    inherited.Remove((row.owner_, row.role_));
                else
                    BaseTypeOwnsShape.Delete(x, rows);
            foreach (var entry in inherited)
                BaseTypeOwnsShape.Insert(x, new BaseTypeOwnsShape.RowType(entry.Key.Item1, entry.Key.Item2, entry.Value));
        }

        public bool assert_type_ownership(Schema s, Symbol type, Symbol role, Shape shape) => Do(s, x =>
        {
            if (!Known(x, role)) return false;
            Rows.Put(x, TypeOwnsShape.owner_role_(x, type, role), new TypeOwnsShape.RowType(type, role, shape), TypeOwnsShape.Update, TypeOwnsShape.Insert);
            Rebase(x);
            return true;
        });

        public bool assert_object_ownership(Schema s, UObject obj, Symbol role, Shape shape) => Do(s, x =>
        {
            if (!Known(x, role)) return false;
            if (shape.Absolute)
            {
                Rows.DeleteAll(x, ObjectOwnsShape.owner_role_(x, obj, role), ObjectOwnsShape.Delete);
                Rows.Put(x, ObjectOwnsAbsoluteShape.owner_role_(x, obj, role), new ObjectOwnsAbsoluteShape.RowType(obj, role, shape), ObjectOwnsAbsoluteShape.Update, ObjectOwnsAbsoluteShape.Insert);
            }
            else
            {
                Rows.DeleteAll(x, ObjectOwnsAbsoluteShape.owner_role_(x, obj, role), ObjectOwnsAbsoluteShape.Delete);
                Rows.Put(x, ObjectOwnsShape.owner_role_(x, obj, role), new ObjectOwnsShape.RowType(obj, role, shape), ObjectOwnsShape.Update, ObjectOwnsShape.Insert);
            }
            return true;
        });

        public bool retract_type_ownership(Schema s, Symbol type, Symbol role) => Do(s, x =>
        {
            var owned = TypeOwnsShape.owner_role_(x, type, role);
            if (!owned.Any()) return false;
            Rows.DeleteAll(x, owned, TypeOwnsShape.Delete);
            Rebase(x);
            return true;
        });

        public bool retract_object_ownership(Schema s, UObject obj, Symbol role) => Do(s, x =>
        {
            var relative = ObjectOwnsShape.owner_role_(x, obj, role);
            var absolute = ObjectOwnsAbsoluteShape.owner_role_(x, obj, role);
            if (!relative.Any() && !absolute.Any()) return false;
            Rows.DeleteAll(x, relative, ObjectOwnsShape.Delete);
            Rows.DeleteAll(x, absolute, ObjectOwnsAbsoluteShape.Delete);
            return true;
        });

        public bool create_role(Schema s, Symbol role, string description) => Do(s, x =>
        {
            if (Known(x, role)) return false;
            RoleDescription.Insert(x, new RoleDescription.RowType(role, description));
            return true;
        });

        /// A role still in use is removed only with cascade, which removes what uses it too.
        public bool remove_role(Schema s, Symbol role, bool cascade) => Do(s, x =>
        {
            if (!Known(x, role)) return false;
            bool used = Relations.container_(x, role).Any() || Relations.contained_(x, role).Any() || TypeOwnsShape.role_(x, role).Any()
                || ObjectOwnsShape.role_(x, role).Any() || ObjectOwnsAbsoluteShape.role_(x, role).Any();
            if (used && !cascade) return false;
            Rows.DeleteAll(x, Relations.container_(x, role), Relations.Delete);
            Rows.DeleteAll(x, Relations.contained_(x, role), Relations.Delete);
            Rows.DeleteAll(x, TypeOwnsShape.role_(x, role), TypeOwnsShape.Delete);
            Rows.DeleteAll(x, ObjectOwnsShape.role_(x, role), ObjectOwnsShape.Delete);
            Rows.DeleteAll(x, ObjectOwnsAbsoluteShape.role_(x, role), ObjectOwnsAbsoluteShape.Delete);
            Rebase(x);
            Rows.DeleteAll(x, RoleDescription.role_(x, role), RoleDescription.Delete);
            return true;
        });

        public bool monitor(Schema s, Symbol container, Symbol contained) => Do(s, x =>
        {
            if (!Known(x, container) || !Known(x, contained)) return false;
            if (!Relations.pair_(x, container, contained).Any()) Relations.Insert(x, new Relations.RowType(container, contained));
            return true;
        });

        public bool remove_monitor(Schema s, Symbol container, Symbol contained) => Do(s, x =>
        {
            var pair = Relations.pair_(x, container, contained);
            if (!pair.Any()) return false;
            Rows.DeleteAll(x, pair, Relations.Delete);
            return true;
        });
    }
}
