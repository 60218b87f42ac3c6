using ELNEZA.Marshalling;

namespace ELNEZA.Auth
{
    /// <summary>
    /// The server side of authentication: the answers to a client's start (phase 0), finish
    /// (phase 1) and query requests. Each returns false when it cannot answer.
    /// </summary>
    internal interface IServerAuthImpl
    {
        bool StartAuth(UBinaryReader request, UBinaryWriter response);
        bool FinishAuth(UBinaryReader request, UBinaryWriter response);
        bool QueryAuth(UBinaryReader request, UBinaryWriter response);
    }
}
