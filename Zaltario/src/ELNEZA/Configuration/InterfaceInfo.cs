using System.Net;

namespace ELNEZA.Configuration
{
    /// <summary>
    /// One IPv4 address of this machine with its subnet mask.
    /// </summary>
    class InterfaceInfo
    {
        public IPAddress Address { get; set; }
        public IPAddress Mask { get; set; }
    }
}
