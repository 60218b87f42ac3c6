/*
 * Collects every IPv4 address bound to the machine's network interfaces, each paired with its
 * subnet mask, into a list of InterfaceInfo. Any exception during enumeration is swallowed, so
 * callers get whatever was gathered before the failure, possibly an empty list.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;


namespace ELNEZA.Configuration
{
    class GetInterfaces
    {
        public static List<InterfaceInfo> Interfaces()
        {
            var list = new List<InterfaceInfo>();
            try
            {
                var ns = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();
                // A null interface array yields an empty list rather than an exception.
                if (ns == null) return list;

                foreach (NetworkInterface f in ns)
                {
                    var us = f.GetIPProperties().UnicastAddresses;
                    foreach (UnicastIPAddressInformation u in us)
                    {
                        // Only IPv4 addresses are kept; IPv6 and other families are skipped.
                        if (u.Address.AddressFamily == AddressFamily.InterNetwork)
                        {
                            InterfaceInfo info = new InterfaceInfo();
                            info.Address = u.Address;
                            try
                            {
                                info.Mask = u.IPv4Mask;
                            }
                            catch (NotImplementedException) // Under Mono og ikke Win, da Mono ikke kan finde maske udfra IP-set
                            {
                                info.Mask = new IPAddress(0);
                            }

                            // An address whose mask comes back null is left out.
                            if (info.Address != null && info.Mask != null)
                            {
                                list.Add(info);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                
            }
            return list;
        }
    }
}
