namespace ELNEZA.Auth
{
    /// <summary>
    /// What a session may do, in increasing order (the numbering of Zaltario.UPerm.Permission).
    /// </summary>
    public enum AuthPermissions
    {
        None = 0,
        Read = 1,
        Update = 2
    }
}
