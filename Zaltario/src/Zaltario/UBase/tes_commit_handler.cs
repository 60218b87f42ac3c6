namespace Zaltario.UBase
{
    /// TES commit event handler delegate type: called after a write transaction commits.
    public delegate void CommitEventHandler(long revision);
}
