/*
 * Declares the UMulticast::Assigned server operations on multicast addresses keyed by string name:
 * a lookup answering through a bool and an out Address, an assignment returning the Address, and
 * removal, each given the serving Schema first.
 */
using Zaltario.UBase;
using TalreLio.Zaltario.UBase;
using TalreLio.Zaltario.UMulticast.Assigned;
//---------------------------------------------------------------------------------------------------------
namespace Zaltario.UMulticast.Assigned
{

    /// Server interface for schema UMulticast::Assigned
    public interface Server
    { 
        bool get_multicast_address(Schema _schema, string name, out UBase.Address address);
        UBase.Address assign_multicast_address(Schema _schema, string name);
        void remove_multicast_address(Schema _schema, string name);
    }

}
// end of Assigned_gen.cs
