namespace Zaltario.UBase
{
    /// TES update event handler delegate type.
    public delegate void UpdateEventHandler< Rowtype >(Rowtype old, Rowtype row);
}
