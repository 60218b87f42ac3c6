using System.Collections.Generic;
using System.IO;

namespace ELNEZA.TES.Internal
{
    internal enum ChangeKind : byte { Insert, Update, Delete }

    /// One row change of a write transaction (or of a change set pushed to a client).
    internal abstract class Change
    {
        internal ITable Table;
        internal ChangeKind Kind;
        internal ulong Id;
    }

    internal sealed class Change<T> : Change
    {
        internal T Old;
        internal T Row;
    }

    /// What a schema and its transactions need of a table, whatever its row type.
    internal interface ITable
    {
        int Number { get; }
        void Write(BinaryWriter writer);
        void Read(BinaryReader reader);
        void Undo(Change change);
        void Fire(Change change);
        void WriteChange(BinaryWriter writer, Change change);
        Change ReadChange(BinaryReader reader, ChangeKind kind, ulong id);
        void Apply(Change change);
    }

    internal interface IIndex<T>
    {
        void Add(ulong id, T row);
        void Remove(ulong id, T row);
        void Clear();
    }

    /// A rule checked at commit over the transaction's changes; returns the violation or null.
    internal interface IConstraint
    {
        string Check(List<Change> changes);
    }
}
