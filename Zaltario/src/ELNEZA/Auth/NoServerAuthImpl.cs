/*
 * Authentication handler that never reads the request and always reports success: StartAuth and
 * QueryAuth also write an Authenticated result byte. CreateAuthData yields a freshly constructed
 * ZeroedBinaryString and a zero salt.
 */
using Zaltario.UBase;
using ELNEZA.Marshalling;
using ELNEZA.Messages;

namespace ELNEZA.Auth
{
    internal class NoServerAuthImpl : IServerAuthImpl
    {
        public bool StartAuth(UBinaryReader request, UBinaryWriter response)
        {
            response.Write((byte)ELNEZA.Messages.AuthResult.Authenticated);
            return true;
        }

        public bool FinishAuth(UBinaryReader request, UBinaryWriter response)
        {
            // Unlike StartAuth and QueryAuth, this writes nothing to the response.
            return true;
        }

        public bool QueryAuth(UBinaryReader request, UBinaryWriter response)
        {
            response.Write((byte)ELNEZA.Messages.AuthResult.Authenticated);
            return true;
        }

        public static void CreateAuthData(out uint salt, out ZeroedBinaryString data )
        {
            data = new ZeroedBinaryString();
            salt = 0;
        }
    }
}
