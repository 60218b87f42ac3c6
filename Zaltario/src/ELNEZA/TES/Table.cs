using System;
using System.Collections.Generic;
using System.IO;
using Zaltario.UBase;
using ELNEZA.TES.Internal;
using Msg = PublicELNEZA.Resources.Messages;

namespace ELNEZA.TES
{
    /// <summary>
    /// The rows of one table keyed by row id. Insert, Update and Delete change the rows and indexes
    /// at once and are recorded in the write transaction, which undoes them on rollback; the
    /// handlers fire after commit.
    /// </summary>
    public class Table<T> : ITable
    {
        internal readonly Schema schema;
        readonly int number;
        readonly IMarshaller<T> rowMarshaller;
        readonly IMarshaller<Dictionary<ulong, T>> contentMarshaller;
        readonly List<IIndex<T>> indexes = new List<IIndex<T>>();
        readonly List<InsertEventHandler<T>> insertHandlers = new List<InsertEventHandler<T>>();
        readonly List<UpdateEventHandler<T>> updateHandlers = new List<UpdateEventHandler<T>>();
        readonly List<DeleteEventHandler<T>> deleteHandlers = new List<DeleteEventHandler<T>>();
        readonly List<Action<WriteTransaction>> pending = new List<Action<WriteTransaction>>();
        internal Dictionary<ulong, T> rows = new Dictionary<ulong, T>();
        ulong nextId = 1;

        public Table(Schema s, IMarshaller<T> rowMarshaller, IMarshaller<Dictionary<ulong, T>> contentMarshaller)
        {
            schema = s;
            this.rowMarshaller = rowMarshaller;
            this.contentMarshaller = contentMarshaller;
            lock (s.sync)
            {
                number = s.tables.Count;
                s.tables.Add(this);
            }
        }

        int ITable.Number { get { return number; } }

        public void AddInsertHandler(InsertEventHandler<T> handler) { lock (insertHandlers) insertHandlers.Add(handler); }
        public void AddUpdateHandler(UpdateEventHandler<T> handler) { lock (updateHandlers) updateHandlers.Add(handler); }
        public void AddDeleteHandler(DeleteEventHandler<T> handler) { lock (deleteHandlers) deleteHandlers.Add(handler); }

        public void Insert(WriteTransaction x, T row)
        {
            Open(x);
            ulong id = nextId++;
            Put(id, row);
            x.changes.Add(new Change<T> { Table = this, Kind = ChangeKind.Insert, Id = id, Row = row });
        }

        public void Update(WriteTransaction x, ulong rowId, T row)
        {
            Open(x);
            T old;
            if (!rows.TryGetValue(rowId, out old)) throw new ClientException(Msg.TESTableUpdateMissingRowId, schema.name);
            Take(rowId);
            Put(rowId, row);
            x.changes.Add(new Change<T> { Table = this, Kind = ChangeKind.Update, Id = rowId, Old = old, Row = row });
        }

        public void Delete(WriteTransaction x, ulong rowId)
        {
            Open(x);
            T old;
            if (!rows.TryGetValue(rowId, out old)) throw new ClientException(Msg.TESTableRemoveMissingRowId, schema.name);
            Take(rowId);
            x.changes.Add(new Change<T> { Table = this, Kind = ChangeKind.Delete, Id = rowId, Old = old });
        }

        /// The Pending calls queue a change outside any transaction (for handlers, which run while
        /// the committing transaction is still open); ApplyPending replays the queue in order.
        public void InsertPending(T row) { Queue(x => Insert(x, row)); }
        public void UpdatePending(ulong rowId, T row) { Queue(x => Update(x, rowId, row)); }
        public void DeletePending(ulong rowId) { Queue(x => Delete(x, rowId)); }

        public void ApplyPending(WriteTransaction x)
        {
            Action<WriteTransaction>[] queued;
            lock (pending)
            {
                queued = pending.ToArray();
                pending.Clear();
            }
            foreach (Action<WriteTransaction> change in queued) change(x);
        }

        void Queue(Action<WriteTransaction> change)
        {
            lock (pending) pending.Add(change);
        }

        void Open(WriteTransaction x)
        {
            if (x == null || x.schema != schema || schema.transaction != x)
                throw new ClientException(Msg.TESWriteTransactionCannotSetTransaction, schema.name);
        }

        internal void AddIndex(IIndex<T> index)
        {
            lock (schema.sync)
            {
                indexes.Add(index);
                foreach (KeyValuePair<ulong, T> row in rows) index.Add(row.Key, row.Value);
            }
        }

        void Put(ulong id, T row)
        {
            rows[id] = row;
            foreach (IIndex<T> index in indexes) index.Add(id, row);
        }

        void Take(ulong id)
        {
            T row = rows[id];
            rows.Remove(id);
            foreach (IIndex<T> index in indexes) index.Remove(id, row);
        }

        void ITable.Write(BinaryWriter writer)
        {
            writer.Write(nextId);
            contentMarshaller.Marshall(writer, rows);
        }

        void ITable.Read(BinaryReader reader)
        {
            nextId = reader.ReadUInt64();
            rows = new Dictionary<ulong, T>(contentMarshaller.Unmarshall(reader));
            foreach (IIndex<T> index in indexes)
            {
                index.Clear();
                foreach (KeyValuePair<ulong, T> row in rows) index.Add(row.Key, row.Value);
            }
        }

        void ITable.Undo(Change change)
        {
            Change<T> c = (Change<T>)change;
            if (c.Kind != ChangeKind.Delete) Take(c.Id);
            if (c.Kind != ChangeKind.Insert) Put(c.Id, c.Old);
        }

        void ITable.Fire(Change change)
        {
            Change<T> c = (Change<T>)change;
            if (c.Kind == ChangeKind.Insert) foreach (InsertEventHandler<T> h in All(insertHandlers)) h(c.Row);
            if (c.Kind == ChangeKind.Update) foreach (UpdateEventHandler<T> h in All(updateHandlers)) h(c.Old, c.Row);
            if (c.Kind == ChangeKind.Delete) foreach (DeleteEventHandler<T> h in All(deleteHandlers)) h(c.Old);
        }

        static H[] All<H>(List<H> handlers)
        {
            lock (handlers) return handlers.ToArray();
        }

        /// The new row (unless deleted), then the old row (unless inserted), so that a dataless
        /// client can fire its handlers without keeping rows.
        void ITable.WriteChange(BinaryWriter writer, Change change)
        {
            Change<T> c = (Change<T>)change;
            if (c.Kind != ChangeKind.Delete) rowMarshaller.Marshall(writer, c.Row);
            if (c.Kind != ChangeKind.Insert) rowMarshaller.Marshall(writer, c.Old);
        }

        Change ITable.ReadChange(BinaryReader reader, ChangeKind kind, ulong id)
        {
            Change<T> c = new Change<T> { Table = this, Kind = kind, Id = id };
            if (kind != ChangeKind.Delete) c.Row = rowMarshaller.Unmarshall(reader);
            if (kind != ChangeKind.Insert) c.Old = rowMarshaller.Unmarshall(reader);
            return c;
        }

        /// Applies a change made by the server, with the server's row id.
        void ITable.Apply(Change change)
        {
            if (schema.IsDataless()) return;
            Change<T> c = (Change<T>)change;
            bool present = rows.ContainsKey(c.Id);
            if (c.Kind == ChangeKind.Insert && present) throw new IOException(Msg.TESTableInsertExistingRowId);
            if (c.Kind == ChangeKind.Update && !present) throw new IOException(Msg.TESTableUpdateMissingRowId);
            if (c.Kind == ChangeKind.Delete && !present) throw new IOException(Msg.TESTableRemoveMissingRowId);
            if (c.Kind != ChangeKind.Insert) Take(c.Id);
            if (c.Kind != ChangeKind.Delete) Put(c.Id, c.Row);
            if (c.Id >= nextId) nextId = c.Id + 1;
        }
    }

    /// <summary>
    /// A secondary index: the table's row ids ordered by the projected key under the generated
    /// comparer (then by row id).
    /// </summary>
    public class Index<T, K> : IIndex<T>
    {
        internal readonly Table<T> table;
        internal readonly Projection<T, K> projection;
        readonly IComparer<K> comparer;
        readonly SortedSet<KeyValuePair<K, ulong>> entries;

        public Index(Table<T> table, Projection<T, K> projection, IComparer<K> comparer)
        {
            if (table.schema.IsDataless()) throw new ClientException(Msg.TESIndexDatalessTable, table.schema.name);
            this.table = table;
            this.projection = projection;
            this.comparer = comparer;
            entries = new SortedSet<KeyValuePair<K, ulong>>(new EntryComparer(comparer));
            table.AddIndex(this);
        }

        void IIndex<T>.Add(ulong id, T row) { entries.Add(new KeyValuePair<K, ulong>(projection(row), id)); }
        void IIndex<T>.Remove(ulong id, T row) { entries.Remove(new KeyValuePair<K, ulong>(projection(row), id)); }
        void IIndex<T>.Clear() { entries.Clear(); }

        /// The row ids whose keys lie between the bounds; a key compares equal to itself only.
        internal IEnumerable<KeyValuePair<K, ulong>> Between(K lower, K upper)
        {
            return entries.GetViewBetween(new KeyValuePair<K, ulong>(lower, 0), new KeyValuePair<K, ulong>(upper, ulong.MaxValue));
        }

        internal int Count(K key)
        {
            int n = 0;
            foreach (KeyValuePair<K, ulong> entry in Between(key, key)) n++;
            return n;
        }

        internal int Compare(K one, K other) { return comparer.Compare(one, other); }

        sealed class EntryComparer : IComparer<KeyValuePair<K, ulong>>
        {
            readonly IComparer<K> keys;
            internal EntryComparer(IComparer<K> keys) { this.keys = keys; }
            public int Compare(KeyValuePair<K, ulong> one, KeyValuePair<K, ulong> other)
            {
                int cmp = keys.Compare(one.Key, other.Key);
                return cmp != 0 ? cmp : one.Value.CompareTo(other.Value);
            }
        }
    }

    /// Projects a row onto an index key.
    public delegate K Projection<T, K>(T row);

    /// <summary>
    /// The marker fields of an index key: Field(i) is 2 for each of the first boundColumns
    /// columns and the marker after them. Rows are keyed with marker 2 and cursor bounds with 1 and
    /// 3, so a bound sorts just below or just above every row that matches its bound columns.
    /// </summary>
    public struct IndexPrefix
    {
        readonly uint bound;
        readonly ushort marker;

        public IndexPrefix(uint boundColumns, ushort marker)
        {
            bound = boundColumns;
            this.marker = marker;
        }

        public int Field(uint i)
        {
            return i < bound ? 2 : marker;
        }
    }

    /// <summary>
    /// The rows of an index between two bounds, taken when the cursor is made. It is positioned on
    /// the first of them, and enumeration moves it, so RowId names the current row (0 when none).
    /// </summary>
    public class Cursor<T, K> : ICursor<T>
    {
        readonly List<KeyValuePair<ulong, T>> found = new List<KeyValuePair<ulong, T>>();
        int position;

        public Cursor(Index<T, K> index, Table<T> table, K lower, K upper)
        {
            lock (table.schema.sync)
                foreach (KeyValuePair<K, ulong> entry in index.Between(lower, upper))
                    found.Add(new KeyValuePair<ulong, T>(entry.Value, table.rows[entry.Value]));
        }

        public ulong RowId
        {
            get { return position < found.Count ? found[position].Key : 0; }
        }

        public IEnumerator<T> GetEnumerator()
        {
            for (position = 0; position < found.Count; position++) yield return found[position].Value;
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
