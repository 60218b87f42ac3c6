using System;
using System.IO;
using System.Text;

namespace Zaltario.UBase
{
    /// <summary>
    /// A byte string for names, passwords and authentication data, wiped by Clear. Its text form
    /// is the UTF-8 reading of the bytes.
    /// </summary>
    public class ZeroedBinaryString : IComparable<ZeroedBinaryString>
    {
        public ZeroedBinaryString() : this(0) { }

        /// <summary>
        /// A string of size zero bytes, to be filled through Data.
        /// </summary>
        public ZeroedBinaryString(int size)
        {
            Data = new byte[size];
        }

        public byte[] Data { get; private set; }

        public void Clear()
        {
            Array.Clear(Data, 0, Data.Length);
        }

        /// <summary>
        /// Byte by byte, then by length; null sorts first.
        /// </summary>
        public int CompareTo(ZeroedBinaryString other)
        {
            if ((object)other == null)
                return 1;
            int n = Math.Min(Data.Length, other.Data.Length);
            for (int i = 0; i < n; ++i)
                if (Data[i] != other.Data[i])
                    return Data[i] < other.Data[i] ? -1 : 1;
            return Data.Length.CompareTo(other.Data.Length);
        }

        public override string ToString()
        {
            return Encoding.UTF8.GetString(Data);
        }

        /// <summary>
        /// '[', the byte count as a uint, the bytes, a zero byte, ']'.
        /// </summary>
        public static ZeroedBinaryString Read(BinaryReader reader)
        {
            if (reader.ReadChar() != '[')
                throw new IOException(PublicELNEZA.Resources.Messages.ZaltarioUnmarshalling);
            uint count = reader.ReadUInt32();
            ZeroedBinaryString result = new ZeroedBinaryString();
            result.Data = reader.ReadBytes((int)count);
            if (result.Data.Length != count || reader.ReadByte() != 0)
                throw new IOException(PublicELNEZA.Resources.Messages.AuthZeroedBinaryStringReadError);
            if (reader.ReadChar() != ']')
                throw new IOException(PublicELNEZA.Resources.Messages.ZaltarioUnmarshalling);
            return result;
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write('[');
            writer.Write((uint)Data.Length);
            writer.Write(Data);
            writer.Write((byte)0);
            writer.Write(']');
        }
    }
}
