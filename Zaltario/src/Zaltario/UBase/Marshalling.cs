/*
 * Binary reader and writer types over a Stream, derived from UBinaryReader and UBinaryWriter.
 * Every override and added method only calls the base member of the same name, so byte layout and
 * error behaviour all come from the base classes. Values must be read back with the reader's
 * methods in the same order and types as they were written with the writer's Write overloads.
 */
using System;
using System.Net;
using System.IO;
using ELNEZA;
using ELNEZA.Marshalling;

namespace Zaltario.UBase
{
    #region IO

    public class ZaltarioBinaryReader : UBinaryReader
    {
        public ZaltarioBinaryReader(Stream s) : base(s) { }
        public override int ReadInt32() { return base.ReadInt32(); }
        public override uint ReadUInt32() { return base.ReadUInt32(); }
        public override short ReadInt16() { return base.ReadInt16(); }
        public override ushort ReadUInt16() { return base.ReadUInt16(); }
        public override long ReadInt64() { return base.ReadInt64(); }
        public override ulong ReadUInt64() { return base.ReadUInt64(); }
        public override string ReadString() { return base.ReadString(); }
        /// <summary>
        /// maxLength is passed through unchanged, and any length check is made by the base method.
        /// </summary>
        public string ReadBoundedString(uint maxLength) { return base.ReadBoundedString(maxLength); }
        

        public DateTime ReadDateTime() { return base.ReadDateTime(); }
        public IPEndPoint ReadAddress() { return base.ReadAddress(); }
    }

    /// <summary>
    /// Writer counterpart to ZaltarioBinaryReader. It adds a public Write overload for IPEndPoint.
    /// </summary>
    public class ZaltarioBinaryWriter : UBinaryWriter
    {
        public ZaltarioBinaryWriter(Stream s) : base(s) { }
        public override void Write(int v) { base.Write(v); }
        public override void Write(uint v) { base.Write(v); }
        public override void Write(short v) { base.Write(v); }
        public override void Write(ushort v) { base.Write(v); }
        public override void Write(long v) { base.Write(v); }
        public override void Write(ulong v) { base.Write(v); }
        public override void Write(string s) { base.Write(s); }
        public void Write(IPEndPoint addr) { base.Write(addr); }
    }

    #endregion IO
}
