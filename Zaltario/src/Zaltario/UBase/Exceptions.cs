using System;

namespace Zaltario.UBase
{
    /// Thrown to a client when a service call or a schema operation fails.
    public class ClientException : Exception
    {
        /// service: the name ("Module%Schema") of the service the failure concerns.
        public ClientException(string message, string service) : base(message) { }
    }

    /// Thrown by a service dispatcher when the service's implementation throws.
    public class UpcallException : Exception
    {
        public UpcallException(string message, Exception inner) : base(message, inner) { }
    }
}
