namespace ELNEZA.Messages
{
    /// <summary>
    /// A server's answer to an authentication request, sent as one byte. Authenticated has the
    /// value of the unsecured scheme, which clients read as full access without keys.
    /// </summary>
    public enum AuthResult : byte
    {
        Authenticated = 0
    }
}
