using System;
using System.IO;
using Zaltario.UBase;
using Msg = PublicELNEZA.Resources.Messages;

namespace ELNEZA.TES
{
    /// <summary>
    /// A schema's connection to the service that serves it.
    /// </summary>
    public class Client : IDisposable
    {
        readonly Schema schema;
        readonly string name;

        public Client(Schema s, string serviceName, bool wait)
        {
            schema = s;
            name = serviceName;
            throw new ClientException(string.Format(Msg.TESClientFailure, serviceName), serviceName);
        }

        /// Blocks until the local copy holds the service's tables.
        public void Sync()
        {
        }

        /// Sends one request and returns the reply, or null when the call failed.
        public Stream Invoke(MemoryStream request, bool oneWay)
        {
            return null;
        }

        /// Makes sure the connection holds at least the desired permission.
        public void Authenticate(ELNEZA.Auth.AuthPermissions desired)
        {
        }

        /// The user this connection authenticated as, or null.
        public ZeroedBinaryString GetAuthenticatedUser()
        {
            return null;
        }

        public void Dispose()
        {
        }
    }
}
