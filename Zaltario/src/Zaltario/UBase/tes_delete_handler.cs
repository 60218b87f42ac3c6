namespace Zaltario.UBase
{
    /// TES delete event handler delegate type.
    public delegate void DeleteEventHandler< Rowtype >(Rowtype row);
}
