// Stand-in for the platform's UTESInternal DB service (not this project's): the shared type-inheritance registry.
using System.Collections.Generic;
using System.Linq;
using Zaltario.UBase;
using Zaltario.UTESInternal;
using Zaltario.UTESInternal.DB;

namespace Zaltario.Platform
{
    /// Keeps descendant-ancestor pairs, which the runtime's Zaltario.UBase.Inheritance follows in every process; a set
    /// of pairs that would make a type its own ancestor is refused whole.
    sealed class UTESInternalDBService : Server
    {
        public static Hosted Start()
        {
            var schema = new Schema(false);
            schema.ConnectAsServer(new UTESInternalDBService(), true, 1, 0);
            return new Hosted(schema.Dispatch, schema);
        }

        public bool assert_inheritance(Schema s, SortedSet<Inherits> pairs)
        {
            using (var x = s.WriteTransaction())
            {
                foreach (var pair in pairs)
                {
                    if (Reaches(x, pair.ancestor_, pair.descendant_)) return false;
                    if (!InheritsT.pair_idx(x, pair.descendant_, pair.ancestor_).Any()) InheritsT.Insert(x, pair);
                }
                x.Commit();
            }
            return true;
        }

        /// Removes every pair that names the type; false when none did.
        public bool remove_type(Schema s, Symbol to_remove)
        {
            using (var x = s.WriteTransaction())
            {
                bool found = false;
                foreach (var rows in new[] { InheritsT.pair_idx(x, to_remove), InheritsT.inv_idx(x, to_remove) })
                    foreach (var _ in rows) { InheritsT.Delete(x, rows); found = true; }
                if (!found) return false;
                x.Commit();
            }
            return true;
        }

        /// Whether child is, or inherits from, parent through the stored pairs.
        static bool Reaches(ReadTransaction x, Symbol child, Symbol parent)
        {
            var seen = new HashSet<Symbol>();
            var open = new Stack<Symbol>(new[] { child });
            while (open.Count > 0)
            {
                Symbol t = open.Pop();
                if (t == parent) return true;
                if (seen.Add(t)) foreach (var pair in InheritsT.pair_idx(x, t)) open.Push(pair.ancestor_);
            }
            return false;
        }
    }
}
