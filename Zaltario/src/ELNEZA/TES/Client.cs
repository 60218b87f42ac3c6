using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Zaltario.UBase;
using ELNEZA.Auth;
using ELNEZA.Marshalling;
using ELNEZA.TES.Internal;
using Msg = PublicELNEZA.Resources.Messages;

namespace ELNEZA.TES
{
    /// <summary>
    /// A schema's connection to the service that serves it. A background thread applies the
    /// service's image and every later commit to the schema and fires its handlers; when the
    /// service goes, it fires the invalid handlers, waits for the service to serve again, syncs
    /// and fires the establish handlers.
    /// </summary>
    public class Client : IDisposable, IAuthTransport
    {
        readonly Schema schema;
        readonly string name;
        readonly string root;
        readonly object sync = new object();
        readonly Dictionary<uint, Call> calls = new Dictionary<uint, Call>();
        readonly ManualResetEvent synced = new ManualResetEvent(false);
        Connection connection;
        uint lastCall;
        bool disposed, valid;
        AuthPermissions granted;
        readonly ClientAuth login;
        ZeroedBinaryString user;

        sealed class Call
        {
            internal readonly ManualResetEvent Done = new ManualResetEvent(false);
            internal Stream Reply;
        }

        /// Finds the service by its full name; with wait, waits while it is absent.
        public Client(Schema s, string serviceName, bool wait)
        {
            schema = s;
            name = serviceName;
            root = Settings.Root;
            login = new ClientAuth(this, serviceName);
            connection = Connect(wait);
            lock (s.sync)
                if (s.name == null) s.name = serviceName;
            new Thread(Receive) { IsBackground = true, Name = "TES client " + serviceName }.Start();
        }

        Connection Connect(bool wait)
        {
            bool told = false;
            while (true)
            {
                Connection c = Connection.Open(root, name);
                if (c != null) return c;
                if (!wait) throw new ClientException(string.Format(Msg.TESClientFailure, name), name);
                if (!told) Settings.Log.WriteLine(Msg.TESClientContactingService, name);
                told = true;
                Thread.Sleep(100);
                lock (sync)
                    if (disposed) return null;
            }
        }

        /// Blocks until the local copy holds the service's tables.
        public void Sync()
        {
            RequestSync();
            synced.WaitOne();
        }

        internal void RequestSync()
        {
            Connection c;
            lock (sync) c = connection;
            if (c != null) c.Send(Connection.Sync, Connection.Frame(w => w.Write(schema.IsDataless())));
        }

        /// Sends one request (operation symbol, arguments, invocation data) and returns the reply,
        /// or null when the call failed. A one-way call waits for no reply.
        public Stream Invoke(MemoryStream request, bool oneWay)
        {
            return Request(Connection.Invoke, request.ToArray(), oneWay);
        }

        /// Sends one authentication request (its first byte: 0 start, 1 finish, 2 query) over the
        /// same connection; the reply, or null.
        internal Stream InvokeAuth(MemoryStream request)
        {
            return Request(Connection.Auth, request.ToArray(), false);
        }

        /// The login exchange's requests; with no session keys, a reply is never encrypted.
        Stream IAuthTransport.Invoke(object finder, MemoryStream request, bool decrypt)
        {
            return InvokeAuth(request);
        }

        Stream Request(byte kind, byte[] body, bool oneWay)
        {
            Connection c;
            uint id;
            Call call = new Call();
            lock (sync)
            {
                c = connection;
                if (c == null) return null;
                id = ++lastCall;
                if (!oneWay) calls[id] = call;
            }
            byte[] payload = Connection.Frame(w =>
            {
                w.Write(id);
                if (kind == Connection.Invoke) w.Write(oneWay);
                w.Write(body);
            });
            if (!c.Send(kind, payload)) return null;
            if (oneWay) return new MemoryStream();
            call.Done.WaitOne();
            return call.Reply;
        }

        /// Makes sure the connection holds at least the desired permission, running the login
        /// exchange for the current user when it does not.
        public void Authenticate(AuthPermissions desired)
        {
            lock (sync)
                if (granted >= desired) return;
            ZeroedBinaryString me = login.Authenticate(desired);
            if (me == null) throw new ClientException("Could not authenticate to " + name + ".", name);
            lock (sync)
            {
                granted = login.Keys.Permissions;
                user = me;
            }
        }

        /// The user this connection authenticated as, when the service confirms it; otherwise null.
        public ZeroedBinaryString GetAuthenticatedUser()
        {
            ZeroedBinaryString me;
            lock (sync) me = user;
            return me != null && Ask(2) ? me : null;
        }

        /// One authentication step; true when the service answers Authenticated.
        bool Ask(byte step)
        {
            MemoryStream request = new MemoryStream();
            UBinaryWriter writer = new UBinaryWriter(request);
            writer.Write(step);
            writer.Flush();
            Stream reply = InvokeAuth(request);
            return reply != null && reply.ReadByte() == (int)ELNEZA.Messages.AuthResult.Authenticated;
        }

        void Receive()
        {
            while (true)
            {
                Connection c;
                lock (sync) c = connection;
                if (c == null) return;
                byte kind;
                byte[] payload = c.Receive(out kind);
                if (payload == null)
                {
                    if (!Reconnect(c)) return;
                    continue;
                }
                try { Handle(kind, new UBinaryReader(new MemoryStream(payload))); }
                catch (Exception e) { Settings.Log.WriteLine("{0}: {1}", name, e.Message); }
            }
        }

        void Handle(byte kind, UBinaryReader reader)
        {
            if (kind == Connection.Reply)
            {
                uint id = reader.ReadUInt32();
                Stream reply = reader.ReadBoolean() ? new MemoryStream(reader.ReadBytes((int)(reader.BaseStream.Length - reader.BaseStream.Position))) : null;
                Call call;
                lock (sync)
                    if (calls.TryGetValue(id, out call)) calls.Remove(id);
                if (call == null) return;
                call.Reply = reply;
                call.Done.Set();
            }
            else if (kind == Connection.Image)
            {
                if (!schema.IsDataless()) schema.Read(reader);
                lock (sync) valid = true;
                try { schema.FireEstablish(); }
                finally { synced.Set(); }
            }
            else if (kind == Connection.Changes)
                lock (schema.sync)
                {
                    long revision = reader.ReadInt64();
                    List<Change> changes = new List<Change>();
                    for (int n = reader.ReadInt32(); n > 0; n--)
                    {
                        ITable table = schema.Table(reader.ReadInt32());
                        ChangeKind change = (ChangeKind)reader.ReadByte();
                        changes.Add(table.ReadChange(reader, change, reader.ReadUInt64()));
                    }
                    foreach (Change c in changes) c.Table.Apply(c);
                    schema.revision = revision;
                    foreach (Change c in changes) c.Table.Fire(c);
                    schema.FireCommit(revision);
                }
        }

        /// After losing the service: fails the calls under way, fires the invalid handlers, waits
        /// for the service and asks for a new sync. False once disposed or when the process is
        /// shutting down (Mono closes the connections of undisposed clients then).
        bool Reconnect(Connection lost)
        {
            lock (sync)
            {
                if (disposed || Environment.HasShutdownStarted) return false;
                connection = null;
                granted = AuthPermissions.None;
                user = null;
            }
            FailCalls();
            synced.Reset();
            lost.Dispose();
            if (Invalidate()) Settings.Log.WriteLine("Lost the connection to {0}.", name);
            Connection c = Connect(true);
            lock (sync)
            {
                if (disposed || c == null)
                {
                    if (c != null) c.Dispose();
                    return false;
                }
                connection = c;
            }
            Settings.Log.WriteLine("Reconnected to {0}.", name);
            RequestSync();
            return true;
        }

        void FailCalls()
        {
            Call[] pending;
            lock (sync)
            {
                pending = new Call[calls.Count];
                calls.Values.CopyTo(pending, 0);
                calls.Clear();
            }
            foreach (Call call in pending) call.Done.Set();
        }

        /// Fires the invalid handlers once per valid period.
        bool Invalidate()
        {
            lock (sync)
            {
                if (!valid) return false;
                valid = false;
            }
            schema.FireInvalid();
            return true;
        }

        public void Dispose()
        {
            Connection c;
            lock (sync)
            {
                if (disposed) return;
                disposed = true;
                c = connection;
                connection = null;
            }
            if (c != null) c.Dispose();
            FailCalls();
            synced.Set();
            Invalidate();
        }
    }
}
