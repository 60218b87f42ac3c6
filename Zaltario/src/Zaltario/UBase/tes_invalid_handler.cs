namespace Zaltario.UBase
{
    /// TES invalid event handler delegate type.
    public delegate void InvalidEventHandler();
}
