/*
 * Three rules are checked at commit over a transaction's list of changes: a key must stay unique,
 * a foreign key must find its target, and a target key may not vanish while something refers to
 * it. Each constructor registers its constraint in the table's schema under the schema lock. Each
 * Check walks the changes and returns a message for the first violation it finds, or null. Current
 * rows are looked up in the tables as they stand after the changes.
 */
using System.Collections.Generic;
using Zaltario.UBase;
using ELNEZA.TES.Internal;
using Msg = PublicELNEZA.Resources.Messages;

namespace ELNEZA.TES
{
    /// <summary>
    /// The index key is unique in its table. Checked at commit over the rows the transaction
    /// inserted or updated.
    /// </summary>
    public class IsKey<T, K> : IConstraint
    {
        readonly Index<T, K> index;

        public IsKey(Index<T, K> index)
        {
            if (index == null) throw new ClientException(Msg.TESIsKeyViolated, null);
            this.index = index;
            Constraint.Register(index.table.schema, this);
        }

        string IConstraint.Check(List<Change> changes)
        {
            T row;
            foreach (Change c in changes)
                if (c.Table == index.table && c.Kind != ChangeKind.Delete && index.table.rows.TryGetValue(c.Id, out row)
                    && index.Count(index.projection(row)) > 1)
                    return "Commit violates the key of " + Constraint.Name(typeof(T)) + ".";
            return null;
        }
    }

    /// <summary>
    /// Every referrer row's foreign key is present in the target index. Checked at commit over
    /// the referrer rows the transaction inserted or updated.
    /// </summary>
    public class References<T, U, K> : IConstraint
    {
        readonly Table<T> referrer;
        readonly Projection<T, K> foreignKey;
        readonly Index<U, K> target;

        public References(Table<T> referrer, Projection<T, K> foreignKey, Index<U, K> target)
        {
            if (target == null) throw new ClientException(Msg.TESReferencesViolated, null);
            this.referrer = referrer;
            this.foreignKey = foreignKey;
            this.target = target;
            Constraint.Register(referrer.schema, this);
        }

        string IConstraint.Check(List<Change> changes)
        {
            T row;
            foreach (Change c in changes)
                if (c.Table == referrer && c.Kind != ChangeKind.Delete && referrer.rows.TryGetValue(c.Id, out row)
                    && target.Count(foreignKey(row)) == 0)
                    return "Commit leaves a reference from " + Constraint.Name(typeof(T)) + " to a missing " + Constraint.Name(typeof(U)) + ".";
            return null;
        }
    }

    /// <summary>
    /// A target row's key may not go (by delete or update) while referrer rows still hold it.
    /// </summary>
    public class IsReferenced<T, U, K> : IConstraint
    {
        readonly Table<T> target;
        readonly Projection<T, K> key;
        readonly Index<U, K> referrers;

        public IsReferenced(Table<T> target, Projection<T, K> key, Index<U, K> referrers)
        {
            if (referrers == null) throw new ClientException(Msg.TESIsReferencedViolated, null);
            this.target = target;
            this.key = key;
            this.referrers = referrers;
            Constraint.Register(target.schema, this);
        }

        string IConstraint.Check(List<Change> changes)
        {
            foreach (Change c in changes)
            {
                // Inserts cannot take a key away, so only updates and deletes of target rows are
                // examined, through the key of their old row.
                if (c.Table != target || c.Kind == ChangeKind.Insert) continue;
                K gone = key(((Change<T>)c).Old);
                // Present rescans the target table, so an update that keeps the key, or another
                // row holding the same key, is not counted as a removal.
                if (referrers.Count(gone) > 0 && !Present(gone))
                    return "Commit removes a " + Constraint.Name(typeof(T)) + " that " + Constraint.Name(typeof(U)) + " still refers to.";
            }
            return null;
        }

        bool Present(K k)
        {
            // This is a linear pass over every target row, matched with the referrer index's
            // Compare rather than by equality.
            foreach (T row in target.rows.Values)
                if (referrers.Compare(key(row), k) == 0) return true;
            return false;
        }
    }

    static class Constraint
    {
        internal static void Register(Schema schema, IConstraint constraint)
        {
            lock (schema.sync) schema.constraints.Add(constraint);
        }

        internal static string Name(System.Type type)
        {
            // FullName writes nested types with '+', so Outer+Inner appears as Outer.Inner in
            // messages.
            return type.FullName.Replace('+', '.');
        }
    }
}
