using System.Collections.Generic;
using System.IO;
using Zaltario.UBase;
using ELNEZA.TES.Internal;
using Msg = PublicELNEZA.Resources.Messages;

namespace ELNEZA.TES
{
    /// <summary>
    /// The raw store behind a generated schema: its tables in creation order, the write transaction
    /// open on it, its revision and the user handlers. Reads and writes hold its lock.
    /// </summary>
    public class Schema
    {
        readonly bool dataless;
        readonly List<CommitEventHandler> commitHandlers = new List<CommitEventHandler>();
        readonly List<EstablishEventHandler> establishHandlers = new List<EstablishEventHandler>();
        readonly List<InvalidEventHandler> invalidHandlers = new List<InvalidEventHandler>();
        internal readonly List<ITable> tables = new List<ITable>();
        internal readonly List<IConstraint> constraints = new List<IConstraint>();
        internal readonly object sync = new object();
        internal WriteTransaction transaction;
        internal long revision;
        internal string name;
        internal Persistent persistent;
        internal Server server;

        public Schema(bool dataless)
        {
            this.dataless = dataless;
        }

        public bool IsDataless()
        {
            return dataless;
        }

        /// A null handler removes the handlers added before.
        public void AddUserCommitHandler(CommitEventHandler handler) { Add(commitHandlers, handler); }
        public void AddUserEstablishHandler(EstablishEventHandler handler) { Add(establishHandlers, handler); }
        public void AddUserInvalidHandler(InvalidEventHandler handler) { Add(invalidHandlers, handler); }

        static void Add<H>(List<H> handlers, H handler) where H : class
        {
            lock (handlers)
            {
                if (handler == null) handlers.Clear();
                else handlers.Add(handler);
            }
        }

        static H[] All<H>(List<H> handlers)
        {
            lock (handlers) return handlers.ToArray();
        }

        internal void FireCommit(long rev) { foreach (CommitEventHandler h in All(commitHandlers)) h(rev); }
        internal void FireEstablish() { foreach (EstablishEventHandler h in All(establishHandlers)) h(); }
        internal void FireInvalid() { foreach (InvalidEventHandler h in All(invalidHandlers)) h(); }

        /// The whole image: revision, table count, then each table's contents.
        internal void Write(BinaryWriter writer)
        {
            lock (sync)
            {
                writer.Write(revision);
                writer.Write(tables.Count);
                foreach (ITable table in tables) table.Write(writer);
            }
        }

        /// Replaces the contents of every table with an image written by Write.
        internal void Read(BinaryReader reader)
        {
            lock (sync)
            {
                long rev = reader.ReadInt64();
                if (reader.ReadInt32() != tables.Count) throw new IOException(Msg.TESTableWrongTableIndex);
                foreach (ITable table in tables) table.Read(reader);
                revision = rev;
            }
        }

        internal ITable Table(int number)
        {
            if (number < 0 || number >= tables.Count) throw new IOException(Msg.TESTableWrongTableIndex);
            return tables[number];
        }
    }
}
