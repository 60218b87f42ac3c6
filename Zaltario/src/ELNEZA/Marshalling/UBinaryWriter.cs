using System;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace ELNEZA.Marshalling
{
    /// <summary>
    /// Binary writer of the platform's messages, in UTF-8. It adds the date and IPv4 address
    /// forms that UBinaryReader reads.
    /// </summary>
    public class UBinaryWriter : BinaryWriter
    {
        public UBinaryWriter(Stream s) : base(s) { }

        /// <summary>
        /// Nanoseconds since 1970 as an unsigned 64-bit count; default(DateTime) is written as 0
        /// and earlier times than 1970 are refused.
        /// </summary>
        public void Write(DateTime value)
        {
            if (value == TalreLio.Params.nOrigin)
            {
                Write((ulong)0);
                return;
            }
            if (value < TalreLio.Params.uOrigin)
                throw new IOException(PublicELNEZA.Resources.Messages.MarshallingUBinaryWriterDateTime);
            Write((ulong)(value - TalreLio.Params.uOrigin).Ticks * 100);
        }

        /// <summary>
        /// The four address bytes in network order, then the port as a little-endian ushort.
        /// Only IPv4 addresses fit.
        /// </summary>
        public void Write(IPEndPoint address)
        {
            if (address.AddressFamily != AddressFamily.InterNetwork)
                throw new IOException(PublicELNEZA.Resources.Messages.MarshallingUBinaryWriterIPV4);
            Write(address.Address.GetAddressBytes());
            Write((ushort)address.Port);
        }
    }
}
