/*
 * Publishes a schema to local clients through a loopback TCP listener, and writes the listener's
 * port to a file in the services folder so clients can find it. An accept thread starts one reader
 * thread for each connection. A reader answers sync requests with the schema image and adds that
 * client to the subscribers, and answers authentication steps itself. Calls are queued as actions,
 * which Serve runs on its caller's thread. Commits reach subscribers through Broadcast, and the
 * schema's sync lock guards connections, subscribers and disposed.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Zaltario.UBase;
using ELNEZA.Auth;
using ELNEZA.Marshalling;
using ELNEZA.TES.Internal;

namespace ELNEZA.TES
{
    /// <summary>
    /// Base of the generated _Server dispatchers: serves a schema under a service name on a
    /// loopback port, named in the service folder. Clients sync the whole image and then get every
    /// commit. Their calls are queued as they come and run by Serve, on the thread that calls it.
    /// </summary>
    public abstract class Server : IDisposable
    {
        readonly Schema schema;
        readonly string name;
        /// <summary>
        /// Serve drains this queue. After Dispose calls CompleteAdding, Add throws
        /// InvalidOperationException, which Read catches.
        /// </summary>
        readonly BlockingCollection<Action> requests = new BlockingCollection<Action>();
        readonly IServerAuthImpl auth = new NoServerAuthImpl();
        /// <summary>
        /// Port 0 lets the system pick a free port, which is read back after Start.
        /// </summary>
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        readonly List<Connection> connections = new List<Connection>();
        readonly List<Connection> subscribers = new List<Connection>();
        readonly string serviceFile;
        readonly string port;
        bool disposed;

        protected Server(Schema s, IPEndPoint mcast, string serviceName, string module, string schemaName, int a, bool b)
            : this(s, mcast, default(Zaltario.UCell.Cell), serviceName, module, schemaName, a, b)
        {
        }

        protected Server(Schema s, IPEndPoint mcast, Zaltario.UCell.Cell cell, string serviceName, string module, string schemaName, int a, bool b)
        {
            schema = s;
            name = serviceName;
            // The server is registered under the schema's lock, so a commit holding that lock sees
            // either no server or a fully set one.
            lock (s.sync)
            {
                s.server = this;
                if (s.name == null) s.name = serviceName;
            }
            listener.Start();
            // The port is kept as text so Dispose can compare it with the service file's contents.
            port = ((IPEndPoint)listener.LocalEndpoint).Port.ToString();
            serviceFile = Path.Combine(Settings.Folder(Settings.Root, "services"), Settings.FileName(serviceName));
            // The port goes to a side file first and then replaces or becomes the service file, so
            // a reader never sees it half written.
            File.WriteAllText(serviceFile + ".new", port);
            if (File.Exists(serviceFile)) File.Replace(serviceFile + ".new", serviceFile, null);
            else File.Move(serviceFile + ".new", serviceFile);
            new Thread(Accept) { IsBackground = true, Name = "TES server " + serviceName }.Start();
            s.FireEstablish();
        }

        /// Reads the arguments of operation op from source and writes the results to sink; false
        /// for an operation the service does not have.
        public abstract bool Execute(Symbol op, UBinaryReader source, UBinaryWriter sink);

        /// Waits up to timeout milliseconds (-1: without end) for a request, then runs it and every
        /// other request already queued.
        public void Serve(int timeout)
        {
            // With a timeout of 0, this returns at once when nothing is queued. Otherwise one wait
            // covers the whole batch: with three calls queued, the first take succeeds and the
            // loop runs the other two without waiting.
            Action request;
            if (!requests.TryTake(out request, timeout)) return;
            do request(); while (requests.TryTake(out request));
        }

        void Accept()
        {
            while (true)
            {
                Connection connection;
                // Once Dispose stops the listener, AcceptTcpClient throws and this thread ends.
                try { connection = new Connection(listener.AcceptTcpClient()); }
                catch (Exception e) when (e is SocketException || e is ObjectDisposedException || e is InvalidOperationException) { return; }
                lock (schema.sync)
                {
                    // Dispose sets the flag under the same lock it uses to snapshot connections,
                    // so a connection accepted during Dispose is closed here instead of being
                    // missed.
                    if (disposed) { connection.Dispose(); return; }
                    connections.Add(connection);
                }
                new Thread(() => Read(connection)) { IsBackground = true, Name = "TES server " + name }.Start();
            }
        }

        /// Answers one client: syncs and authentication at once, calls through the queue.
        void Read(Connection connection)
        {
            byte kind;
            byte[] payload;
            while ((payload = connection.Receive(out kind)) != null)
            {
                UBinaryReader request = new UBinaryReader(new MemoryStream(payload));
                if (kind == Connection.Sync)
                {
                    bool dataless = request.ReadBoolean();
                    lock (schema.sync)
                    {
                        // The image is taken and sent under the schema lock, which Commit also
                        // holds while broadcasting. A client therefore gets the image and then
                        // exactly the changes committed after it.
                        connection.Send(Connection.Image, dataless ? new byte[0] : Connection.Frame(schema.Write));
                        // This prevents re-subscribing after Dispose has cleared the list.
                        if (!disposed) subscribers.Add(connection);
                    }
                }
                else if (kind == Connection.Invoke)
                {
                    uint id = request.ReadUInt32();
                    bool oneWay = request.ReadBoolean();
                    // The id and the one-way flag are already consumed, so Run reads on from the
                    // operation symbol. If adding fails after Dispose, the call is dropped without
                    // a reply.
                    try { requests.Add(() => Run(connection, id, oneWay, request)); }
                    catch (InvalidOperationException) { }
                }
                else if (kind == Connection.Auth)
                {
                    uint id = request.ReadUInt32();
                    byte step = request.ReadByte();
                    MemoryStream response = new MemoryStream();
                    UBinaryWriter writer = new UBinaryWriter(response);
                    // Step 0 starts, 1 finishes, and any other value queries. Authentication is
                    // answered on the reader thread, not through the queue.
                    bool ok = step == 0 ? auth.StartAuth(request, writer) : step == 1 ? auth.FinishAuth(request, writer) : auth.QueryAuth(request, writer);
                    writer.Flush();
                    Reply(connection, id, ok, response);
                }
            }
            lock (schema.sync)
            {
                connections.Remove(connection);
                subscribers.Remove(connection);
            }
            connection.Dispose();
        }

        /// Runs one call: the operation symbol, then what Execute reads. A failure answers null.
        void Run(Connection connection, uint id, bool oneWay, UBinaryReader source)
        {
            MemoryStream reply = new MemoryStream();
            UBinaryWriter sink = new UBinaryWriter(reply);
            bool ok;
            try
            {
                // An unknown operation (Execute returns false) and an exception inside Execute
                // both give ok = false.
                ok = Execute(new TalreLio.Zaltario.UBase.Symbol().Unmarshall(source), source, sink);
                sink.Flush();
            }
            catch (Exception)
            {
                ok = false;
            }
            // A one-way call gets no reply, even when it fails.
            if (!oneWay) Reply(connection, id, ok, reply);
        }

        static void Reply(Connection connection, uint id, bool ok, MemoryStream reply)
        {
            // The reply holds the id, the success flag and, only on success, the result bytes.
            connection.Send(Connection.Reply, Connection.Frame(w =>
            {
                w.Write(id);
                w.Write(ok);
                if (ok) w.Write(reply.ToArray());
            }));
        }

        /// Sends a committed change set to the synced clients (the schema's lock is held).
        internal void Broadcast(long revision, List<Change> changes)
        {
            // Skips building the frame when no client is synced.
            if (subscribers.Count == 0) return;
            // The frame is built once and the same bytes go to each subscriber.
            byte[] payload = Connection.Frame(w =>
            {
                w.Write(revision);
                w.Write(changes.Count);
                foreach (Change c in changes)
                {
                    w.Write(c.Table.Number);
                    w.Write((byte)c.Kind);
                    w.Write(c.Id);
                    c.Table.WriteChange(w, c);
                }
            });
            // The loop runs over a copy, because subscribers whose send fails are removed during
            // it.
            foreach (Connection subscriber in subscribers.ToArray())
                if (!subscriber.Send(Connection.Changes, payload)) subscribers.Remove(subscriber);
        }

        public void Dispose()
        {
            Connection[] open;
            lock (schema.sync)
            {
                if (disposed) return;
                disposed = true;
                // The schema is cleared only if it still points at this server.
                if (schema.server == this) schema.server = null;
                open = connections.ToArray();
                subscribers.Clear();
            }
            listener.Stop();
            // The file is deleted only if it still holds this server's port, so another server
            // that has since claimed the name keeps its file. A missing or locked file is ignored.
            try { if (File.ReadAllText(serviceFile) == port) File.Delete(serviceFile); }
            catch (IOException) { }
            foreach (Connection connection in open) connection.Dispose();
            // Completing the queue makes later Add calls throw, and lets Serve return once the
            // queue is empty.
            requests.CompleteAdding();
            schema.FireInvalid();
        }
    }
}
