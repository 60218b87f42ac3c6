using System.IO;

namespace Zaltario.UBase
{
    /// <summary>
    /// A block of bytes held in a memory stream whose buffer callers may take with GetBuffer.
    /// </summary>
    public class Blob
    {
        /// <summary>
        /// An empty blob that grows as it is written to.
        /// </summary>
        public Blob()
        {
            Data = new MemoryStream();
        }

        public Blob(byte[] data)
        {
            Data = new MemoryStream(data, 0, data.Length, true, true);
        }

        public MemoryStream Data { get; private set; }

        /// <summary>
        /// '[', the byte count as a uint, the bytes, ']'.
        /// </summary>
        public static Blob Read(BinaryReader reader)
        {
            if (reader.ReadChar() != '[')
                throw new IOException(PublicELNEZA.Resources.Messages.ZaltarioUnmarshalling);
            Blob result = new Blob(reader.ReadBytes((int)reader.ReadUInt32()));
            if (reader.ReadChar() != ']')
                throw new IOException(PublicELNEZA.Resources.Messages.ZaltarioUnmarshalling);
            return result;
        }

        /// <summary>
        /// Writes every byte of Data, whatever its position.
        /// </summary>
        public void Write(BinaryWriter writer)
        {
            writer.Write('[');
            writer.Write((uint)Data.Length);
            writer.Write(Data.ToArray());
            writer.Write(']');
        }
    }
}
