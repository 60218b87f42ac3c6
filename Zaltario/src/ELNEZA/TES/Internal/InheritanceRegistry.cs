using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Zaltario.UBase;
using DB = Zaltario.UTESInternal.DB;
using Pair = Zaltario.UTESInternal.Inherits;

namespace ELNEZA.TES.Internal
{
    /// <summary>
    /// The type-inheritance registry behind Zaltario.UBase.Inheritance: child-to-parent links, shared between
    /// processes through the UTESInternal%DB service. Asserted links are staged until Globalise makes them visible
    /// here and hands them to the service; while a service serves in the present folder, the registry follows its
    /// Inherits table too. Without one, the links of this process stand alone.
    /// </summary>
    internal static class InheritanceRegistry
    {
        const string Service = "UTESInternal%DB";
        static readonly object sync = new object();
        static readonly List<Pair> staged = new List<Pair>();
        /// The links globalised here (less those the service removed), and the service's links while joined.
        static readonly HashSet<Pair> own = new HashSet<Pair>(), served = new HashSet<Pair>();
        static HashSet<Pair> visible = new HashSet<Pair>();
        static readonly List<CommitEventHandler> commitHandlers = new List<CommitEventHandler>();
        static readonly List<EstablishEventHandler> establishHandlers = new List<EstablishEventHandler>();
        static long revision;
        static DB.Schema joined;

        static InheritanceRegistry()
        {
            new Thread(Join) { IsBackground = true, Name = "TES inheritance registry" }.Start();
        }

        internal static void Assert(string child, string parent)
        {
            lock (sync) staged.Add(new Pair(new Symbol(child), new Symbol(parent)));
        }

        internal static void Globalise()
        {
            List<Pair> added;
            DB.Schema db;
            lock (sync)
            {
                added = staged.FindAll(own.Add);
                staged.Clear();
                db = joined;
            }
            Update();
            if (db != null && added.Count > 0) ThreadPool.QueueUserWorkItem(_ => Hand(db, added));
        }

        /// Reflexive and transitive: every type inherits from itself.
        internal static bool Inherits(Symbol child, Symbol parent)
        {
            return child.Name == parent.Name || Ancestors(child).Contains(parent);
        }

        internal static List<Symbol> Ancestors(Symbol descendant)
        {
            lock (sync) return Walk(descendant, t => visible.Where(l => l.descendant_ == t).Select(l => l.ancestor_));
        }

        internal static List<Symbol> Descendants(Symbol ancestor)
        {
            lock (sync) return Walk(ancestor, t => visible.Where(l => l.ancestor_ == t).Select(l => l.descendant_));
        }

        internal static void AddCommitHandler(CommitEventHandler handler)
        {
            lock (sync) commitHandlers.Add(handler);
        }

        /// Fired each time the registry has synced with the service.
        internal static void AddEstablishHandler(EstablishEventHandler handler)
        {
            lock (sync) establishHandlers.Add(handler);
        }

        /// Asks the service while joined; without one, removes the type's links here.
        internal static bool RemoveType(Symbol toRemove)
        {
            DB.Schema db;
            lock (sync) db = joined;
            if (db != null)
                try { return db.remove_type(toRemove); }
                catch (ClientException) { }
            bool removed;
            lock (sync) removed = own.RemoveWhere(l => l.descendant_ == toRemove || l.ancestor_ == toRemove) > 0;
            Update();
            return removed;
        }

        /// Joins the service of the present folder whenever one serves, and follows it until its service file goes
        /// or names another port.
        static void Join()
        {
            while (true)
            {
                Thread.Sleep(100);
                string port = Port();
                if (port == null) continue;
                DB.Schema db = new DB.Schema(false);
                try { db._zc = new Client(db._zd, Service, false); }
                catch (ClientException) { continue; }
                DB.InheritsT.AddDeleteHandler(db, row => { lock (sync) own.Remove(row); });
                db.AddCommitHandler(rev => Follow(db));
                db.AddEstablishHandler(() => ThreadPool.QueueUserWorkItem(_ => Established(db)));
                lock (sync) joined = db;
                db._zc.RequestSync();
                while (Port() == port) Thread.Sleep(100);
                lock (sync)
                {
                    joined = null;
                    served.Clear();
                }
                db._zc.Dispose();
                Update();
            }
        }

        static string Port()
        {
            try { return File.ReadAllText(Path.Combine(Settings.Root, "services", Settings.FileName(Service))); }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException) { return null; }
        }

        /// Hands this process's links to the service, takes its table and fires the establish handlers.
        static void Established(DB.Schema db)
        {
            List<Pair> mine;
            EstablishEventHandler[] handlers;
            lock (sync)
            {
                if (joined != db) return;
                mine = own.ToList();
                handlers = establishHandlers.ToArray();
            }
            Hand(db, mine);
            Follow(db);
            foreach (EstablishEventHandler handler in handlers) handler();
        }

        static void Hand(DB.Schema db, List<Pair> links)
        {
            try { db.assert_inheritance(new SortedSet<Pair>(links)); }
            catch (ClientException) { }
        }

        /// Takes the service's table as it stands after a sync or a commit.
        static void Follow(DB.Schema db)
        {
            List<Pair> links;
            using (DB.ReadTransaction x = db.ReadTransaction())
                links = DB.InheritsT.pair_idx(x).ToList();
            lock (sync)
            {
                if (joined != db) return;
                served.Clear();
                served.UnionWith(links);
            }
            Update();
        }

        /// Makes the visible links the union of both sets and fires the commit handlers when that changed them.
        static void Update()
        {
            long rev;
            CommitEventHandler[] handlers;
            lock (sync)
            {
                HashSet<Pair> next = new HashSet<Pair>(own);
                next.UnionWith(served);
                if (next.SetEquals(visible)) return;
                visible = next;
                rev = ++revision;
                handlers = commitHandlers.ToArray();
            }
            foreach (CommitEventHandler handler in handlers) handler(rev);
        }

        /// Breadth first from start, without start itself.
        static List<Symbol> Walk(Symbol start, Func<Symbol, IEnumerable<Symbol>> next)
        {
            List<Symbol> found = new List<Symbol>();
            HashSet<Symbol> seen = new HashSet<Symbol> { start };
            Queue<Symbol> queue = new Queue<Symbol>();
            queue.Enqueue(start);
            while (queue.Count > 0)
                foreach (Symbol type in next(queue.Dequeue()))
                    if (seen.Add(type)) { found.Add(type); queue.Enqueue(type); }
            return found;
        }
    }
}
