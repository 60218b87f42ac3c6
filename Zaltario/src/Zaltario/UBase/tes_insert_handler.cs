namespace Zaltario.UBase
{
    /// TES insert event handler delegate type.
    public delegate void InsertEventHandler< Rowtype >(Rowtype row);
}
