/*
 * Declares two bool-returning operations: asserting a sorted set of Inherits pairs, and removing a
 * type.
 */
using Zaltario.UBase;
using System.Collections.Generic;

namespace Zaltario.UTESInternal.DB
{
    public interface Server
    {
        bool assert_inheritance(Schema _schema, SortedSet<Inherits> pairs);
        bool remove_type(Schema _schema, Symbol to_remove);
    }
}
