// Stand-in for the platform's UMulticast Assigned service (not this project's): multicast addresses held by name.
using System;
using System.Linq;
using Zaltario.UBase;
using Zaltario.UMulticast.Assigned;

namespace Zaltario.Platform
{
    /// Gives each name one address, derived from the name and moved to the next port while another name holds it.
    sealed class UMulticastAssignedService : Server
    {
        public static Hosted Start()
        {
            var schema = new Schema(false);
            schema.ConnectAsServer(new UMulticastAssignedService(), true, 1, 0);
            return new Hosted(schema.Dispatch, schema);
        }

        public bool get_multicast_address(Schema s, string name, out Address address)
        {
            using (var x = s.ReadTransaction())
                address = MulticastAddress.name_(x, name).Select(r => r.address_).FirstOrDefault();
            if (address != null) return true;
            address = new Address();
            return false;
        }

        /// Returns the name's address, assigning one first if it has none; either way marks it accessed now.
        public Address assign_multicast_address(Schema s, string name)
        {
            using (var x = s.WriteTransaction())
            {
                var row = MulticastAddress.name_(x, name);
                Address address = row.Select(r => r.address_).FirstOrDefault();
                if (address != null)
                    MulticastAddress.Update(x, row, new MulticastAddress.RowType(name, address, DateTime.UtcNow));
                else
                {
                    var group = ELNEZA.TES.MulticastAssignment.AssignMcast(name);
                    address = new Address(group.Address, group.Port);
                    while (MulticastAddress.address_(x, address).Any())
                        address = new Address(group.Address, 20000 + (address.Port - 20000 + 1) % 10000);
                    MulticastAddress.Insert(x, new MulticastAddress.RowType(name, address, DateTime.UtcNow));
                }
                x.Commit();
                return address;
            }
        }

        public void remove_multicast_address(Schema s, string name)
        {
            using (var x = s.WriteTransaction())
            {
                var row = MulticastAddress.name_(x, name);
                if (!row.Any()) return;
                MulticastAddress.Delete(x, row);
                x.Commit();
            }
        }
    }
}
