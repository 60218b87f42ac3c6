namespace Zaltario.UBase
{
    /// TES establish event handler delegate type: called once a schema is connected and synchronised.
    public delegate void EstablishEventHandler();
}
