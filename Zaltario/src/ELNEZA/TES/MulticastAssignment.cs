using System.Net;
using System.Text;

namespace ELNEZA.TES
{
    /// <summary>
    /// The multicast group of a service, derived from its name alone. The runtime pushes changes
    /// over each client's own connection, so the address only names the service's group.
    /// </summary>
    public static class MulticastAssignment
    {
        public static IPEndPoint AssignMcast(string serviceName)
        {
            uint hash = 2166136261;
            foreach (byte b in Encoding.UTF8.GetBytes(serviceName ?? ""))
                hash = (hash ^ b) * 16777619;
            IPAddress group = new IPAddress(new byte[] { 239, 255, (byte)(hash >> 8), (byte)hash });
            return new IPEndPoint(group, 20000 + (int)(hash >> 16) % 10000);
        }
    }
}
