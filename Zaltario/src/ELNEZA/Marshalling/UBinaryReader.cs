using System;
using System.IO;
using System.Net;
using System.Text;

namespace ELNEZA.Marshalling
{
    /// <summary>
    /// Binary reader of the platform's messages, in UTF-8 (one byte per bracket char). It adds the
    /// bounded string, the date and the IPv4 address forms that UBinaryWriter writes.
    /// </summary>
    public class UBinaryReader : BinaryReader
    {
        public UBinaryReader(Stream s) : base(s) { }

        /// <summary>
        /// A string as BinaryWriter writes it, refused when its UTF-8 form is longer than
        /// maxLength bytes.
        /// </summary>
        public string ReadBoundedString(uint maxLength)
        {
            int length = Read7BitEncodedInt();
            if (length < 0 || (uint)length > maxLength)
                throw new IOException(PublicELNEZA.Resources.Messages.ZaltarioUnmarshalling);
            byte[] utf = ReadBytes(length);
            if (utf.Length != length)
                throw new EndOfStreamException();
            return Encoding.UTF8.GetString(utf);
        }

        /// <summary>
        /// An unsigned 64-bit count of nanoseconds since 1970; 0 is default(DateTime).
        /// </summary>
        public DateTime ReadDateTime()
        {
            ulong nanos = ReadUInt64();
            if (nanos == 0)
                return new DateTime();
            return TalreLio.Params.uOrigin + new TimeSpan((long)(nanos / 100));
        }

        /// <summary>
        /// The four IPv4 address bytes in network order, then the port as a little-endian ushort.
        /// </summary>
        public IPEndPoint ReadAddress()
        {
            byte[] address = ReadBytes(4);
            if (address.Length != 4)
                throw new EndOfStreamException();
            return new IPEndPoint(new IPAddress(address), ReadUInt16());
        }
    }
}
