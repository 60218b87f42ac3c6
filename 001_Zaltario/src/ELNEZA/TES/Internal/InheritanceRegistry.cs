using System.Collections.Generic;
using Zaltario.UBase;

namespace ELNEZA.TES.Internal
{
    /// <summary>
    /// The type-inheritance registry behind Zaltario.UBase.Inheritance: a process-wide set of
    /// child-to-parent links. Asserted links are staged until Globalise makes them visible.
    /// </summary>
    internal static class InheritanceRegistry
    {
        static readonly object sync = new object();
        static readonly List<KeyValuePair<string, string>> staged = new List<KeyValuePair<string, string>>();
        static readonly Dictionary<string, HashSet<string>> parents = new Dictionary<string, HashSet<string>>();
        static readonly List<CommitEventHandler> commitHandlers = new List<CommitEventHandler>();
        static long revision;

        internal static void Assert(string child, string parent)
        {
            lock (sync) staged.Add(new KeyValuePair<string, string>(child, parent));
        }

        internal static void Globalise()
        {
            bool changed = false;
            long rev;
            lock (sync)
            {
                foreach (KeyValuePair<string, string> link in staged)
                {
                    HashSet<string> set;
                    if (!parents.TryGetValue(link.Key, out set)) parents[link.Key] = set = new HashSet<string>();
                    changed |= set.Add(link.Value);
                }
                staged.Clear();
                rev = changed ? ++revision : revision;
            }
            if (changed) FireCommit(rev);
        }

        /// Reflexive and transitive: every type inherits from itself.
        internal static bool Inherits(Symbol child, Symbol parent)
        {
            return child.Name == parent.Name || Ancestors(child).Contains(parent);
        }

        internal static List<Symbol> Ancestors(Symbol descendant)
        {
            lock (sync) return Walk(descendant.Name, t => parents.TryGetValue(t, out HashSet<string> p) ? p : (IEnumerable<string>)new string[0]);
        }

        internal static List<Symbol> Descendants(Symbol ancestor)
        {
            lock (sync) return Walk(ancestor.Name, t => Children(t));
        }

        internal static void AddCommitHandler(CommitEventHandler handler)
        {
            lock (sync) commitHandlers.Add(handler);
        }

        /// The registry lives in the process, so it is established at once.
        internal static void AddEstablishHandler(EstablishEventHandler handler)
        {
            handler();
        }

        internal static bool RemoveType(Symbol toRemove)
        {
            string type = toRemove.Name;
            long rev;
            lock (sync)
            {
                bool removed = parents.Remove(type);
                foreach (HashSet<string> set in parents.Values) removed |= set.Remove(type);
                if (!removed) return false;
                rev = ++revision;
            }
            FireCommit(rev);
            return true;
        }

        static IEnumerable<string> Children(string type)
        {
            foreach (KeyValuePair<string, HashSet<string>> link in parents)
                if (link.Value.Contains(type)) yield return link.Key;
        }

        /// Breadth first from start, without start itself.
        static List<Symbol> Walk(string start, System.Func<string, IEnumerable<string>> next)
        {
            List<Symbol> found = new List<Symbol>();
            HashSet<string> seen = new HashSet<string> { start };
            Queue<string> queue = new Queue<string>();
            queue.Enqueue(start);
            while (queue.Count > 0)
                foreach (string type in next(queue.Dequeue()))
                    if (seen.Add(type)) { found.Add(new Symbol(type)); queue.Enqueue(type); }
            return found;
        }

        static void FireCommit(long rev)
        {
            CommitEventHandler[] handlers;
            lock (sync) handlers = commitHandlers.ToArray();
            foreach (CommitEventHandler handler in handlers) handler(rev);
        }
    }
}
