using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using Zaltario.UBase;
using ELNEZA.Marshalling;
using ELNEZA.TES.Internal;

namespace ELNEZA.TES
{
    /// <summary>
    /// Base of the generated _Server dispatchers: serves a schema under a service name. Requests
    /// are queued as they come and run by Serve, on the thread that calls it.
    /// </summary>
    public abstract class Server : IDisposable
    {
        readonly Schema schema;
        readonly string name;
        readonly BlockingCollection<Action> requests = new BlockingCollection<Action>();
        bool disposed;

        protected Server(Schema s, IPEndPoint mcast, string serviceName, string module, string schemaName, int a, bool b)
            : this(s, mcast, default(Zaltario.UCell.Cell), serviceName, module, schemaName, a, b)
        {
        }

        protected Server(Schema s, IPEndPoint mcast, Zaltario.UCell.Cell cell, string serviceName, string module, string schemaName, int a, bool b)
        {
            schema = s;
            name = serviceName;
            lock (s.sync)
            {
                s.server = this;
                if (s.name == null) s.name = serviceName;
            }
            s.FireEstablish();
        }

        /// Reads the arguments of operation op from source and writes the results to sink; false
        /// for an operation the service does not have.
        public abstract bool Execute(Symbol op, UBinaryReader source, UBinaryWriter sink);

        /// Waits up to timeout milliseconds (-1: without end) for a request, then runs it and every
        /// other request already queued.
        public void Serve(int timeout)
        {
            Action request;
            if (!requests.TryTake(out request, timeout)) return;
            do request(); while (requests.TryTake(out request));
        }

        /// Sends a committed change set to the clients.
        internal void Broadcast(long revision, List<Change> changes)
        {
        }

        public void Dispose()
        {
            lock (schema.sync)
            {
                if (disposed) return;
                disposed = true;
                if (schema.server == this) schema.server = null;
            }
            requests.CompleteAdding();
            schema.FireInvalid();
        }
    }
}
