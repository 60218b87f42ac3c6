/*
 * Connects a client socket to the loopback port named in a service's file under the runtime
 * folder, and carries length-prefixed frames in both directions over it. Frame builds a payload,
 * and Send puts the length and kind byte in front of it. Receive reads the same layout back. I/O
 * failures come back as false or null rather than as exceptions, and a failed send also closes the
 * socket.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using ELNEZA.Marshalling;

namespace ELNEZA.TES.Internal
{
    /// <summary>
    /// One loopback TCP connection between a client and a server, carrying frames: an int32
    /// length, a kind byte, the payload.
    /// </summary>
    internal sealed class Connection : IDisposable
    {
        // Client to server.
        internal const byte Sync = 1, Invoke = 2, Auth = 3;
        // Server to client.
        internal const byte Image = 11, Changes = 12, Reply = 13;

        readonly TcpClient tcp;
        readonly NetworkStream stream;
        readonly object sendLock = new object();

        internal Connection(TcpClient tcp)
        {
            this.tcp = tcp;
            tcp.NoDelay = true;
            stream = tcp.GetStream();
        }

        /// The connection to the service whose port the service folder names, or null.
        internal static Connection Open(string root, string service)
        {
            string file = Path.Combine(root, "services", Settings.FileName(service));
            TcpClient tcp = new TcpClient(AddressFamily.InterNetwork);
            try
            {
                // The service file holds the port as text. A missing file, an unparsable number or
                // a refused connection lands in the catch below, which closes the socket and
                // returns null.
                tcp.Connect(IPAddress.Loopback, int.Parse(File.ReadAllText(file)));
                return new Connection(tcp);
            }
            catch (Exception e) when (e is IOException || e is SocketException || e is FormatException || e is UnauthorizedAccessException)
            {
                tcp.Close();
                return null;
            }
        }

        internal static byte[] Frame(Action<UBinaryWriter> write)
        {
            MemoryStream payload = new MemoryStream();
            using (UBinaryWriter writer = new UBinaryWriter(payload))
                write(writer);
            return payload.ToArray();
        }

        /// False when the connection is gone.
        internal bool Send(byte kind, byte[] payload)
        {
            byte[] frame = new byte[5 + payload.Length];
            // The length counts the kind byte as well as the payload: a 3-byte payload gives a
            // length of 4 and an 8-byte frame.
            BitConverter.GetBytes(payload.Length + 1).CopyTo(frame, 0);
            frame[4] = kind;
            payload.CopyTo(frame, 5);
            try
            {
                // The lock stops frames sent from different threads from interleaving on the
                // stream.
                lock (sendLock) stream.Write(frame, 0, frame.Length);
                return true;
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException)
            {
                Dispose();
                return false;
            }
        }

        /// The payload of the next frame, or null when the connection is gone.
        internal byte[] Receive(out byte kind)
        {
            kind = 0;
            byte[] length = Read(4);
            byte[] frame = length == null ? null : Read(BitConverter.ToInt32(length, 0));
            // A zero length leaves no room for the kind byte, so it is reported the same way as a
            // lost connection.
            if (frame == null || frame.Length == 0) return null;
            kind = frame[0];
            byte[] payload = new byte[frame.Length - 1];
            Array.Copy(frame, 1, payload, 0, payload.Length);
            return payload;
        }

        byte[] Read(int count)
        {
            byte[] buffer = new byte[count];
            try
            {
                // Stream.Read may return fewer bytes than asked for, so this loops until count
                // bytes arrive. A return of 0 means the peer closed, and the whole read yields
                // null.
                for (int done = 0, n; done < count; done += n)
                    if ((n = stream.Read(buffer, done, count - done)) == 0) return null;
                return buffer;
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException)
            {
                return null;
            }
        }

        public void Dispose()
        {
            // Closing the client also closes its stream, so a Receive blocked on another thread
            // ends with null.
            tcp.Close();
        }
    }
}
