using System;
using System.Collections.Generic;
using Zaltario.UBase;
using ELNEZA.TES.Internal;
using Msg = PublicELNEZA.Resources.Messages;

namespace ELNEZA.TES
{
    /// <summary>
    /// Holds the schema's lock until disposed, on the thread that made it.
    /// </summary>
    public class ReadTransaction : IDisposable
    {
        readonly Schema schema;
        bool disposed;

        public ReadTransaction(Schema s)
        {
            schema = s;
            System.Threading.Monitor.Enter(s.sync);
        }

        public void Dispose()
        {
            if (disposed) return;
            disposed = true;
            System.Threading.Monitor.Exit(schema.sync);
        }
    }

    /// <summary>
    /// The one write transaction of a schema: it holds the schema's lock until it is committed,
    /// rolled back or disposed (disposing an open transaction rolls it back).
    /// </summary>
    public class WriteTransaction : IDisposable
    {
        internal readonly Schema schema;
        internal readonly List<Change> changes = new List<Change>();
        bool done;

        public WriteTransaction(Schema s)
        {
            schema = s;
            System.Threading.Monitor.Enter(s.sync);
            if (s.transaction != null)
            {
                System.Threading.Monitor.Exit(s.sync);
                throw new ClientException(Msg.TESWriteTransactionCannotNest, s.name);
            }
            s.transaction = this;
        }

        /// Checks the constraints (a violation rolls back and throws), saves, sends the changes to
        /// the clients, then fires the row handlers and the commit handlers.
        public void Commit()
        {
            if (done) return;
            try
            {
                foreach (IConstraint constraint in schema.constraints.ToArray())
                {
                    string violation = constraint.Check(changes);
                    if (violation != null)
                    {
                        Undo();
                        throw new ClientException(violation, schema.name);
                    }
                }
                long revision = ++schema.revision;
                if (schema.persistent != null)
                {
                    try { schema.persistent.Save(); }
                    catch (Exception e)
                    {
                        Undo();
                        schema.revision--;
                        throw new ClientException(Msg.TESCannotSavePersistent + " " + e.Message, schema.name);
                    }
                }
                if (schema.server != null) schema.server.Broadcast(revision, changes);
                foreach (Change change in changes) change.Table.Fire(change);
                schema.FireCommit(revision);
            }
            finally
            {
                Finish();
            }
        }

        public void Rollback()
        {
            if (done) return;
            Undo();
            Finish();
        }

        public void Dispose()
        {
            Rollback();
        }

        void Undo()
        {
            for (int i = changes.Count - 1; i >= 0; i--) changes[i].Table.Undo(changes[i]);
            changes.Clear();
        }

        void Finish()
        {
            done = true;
            schema.transaction = null;
            System.Threading.Monitor.Exit(schema.sync);
        }
    }
}
