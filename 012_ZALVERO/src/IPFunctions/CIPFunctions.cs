using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;

namespace IPFunctions
{
    static class CIPFunctions
    {
        //
        //IP funtions
        //
        /// <summary>
        /// Convert ip string to ip address
        /// </summary>
        /// <param name="ip">and ip string, hostname or a '.' for local host</param>
        /// <returns></returns>
        public static IPAddress GetAddress(string ip, bool IPv6 = true)
        {
            // A literal address is returned without a DNS lookup. "localhost" in any case, or ".",
            // becomes an empty name, which Dns.GetHostEntry resolves to this machine.
            IPAddress ipAddress;
            // check if it's an ip address
            if (IPAddress.TryParse(ip, out ipAddress))
                return ipAddress;
            //
            // otherwise try to get the ip from the hostname
            if (ip.ToLower() == "localhost" || ip == ".")
                ip = "";
            IPHostEntry iphost;
            try
            {
                iphost = Dns.GetHostEntry(ip);
            }
            catch (SocketException ex)
            {
                throw new ArgumentException("Hostname not found, or DNS server not responding for hostname: "+ip + Environment.NewLine + ex.Message);
            }
            //you might get more than 1 ip for a hostname
            foreach (IPAddress addr in iphost.AddressList)
            { 
                // The first usable address in list order wins, so with IPv6 allowed an IPv6
                // address may be picked over IPv4. With IPv6 off, only IPv4 is returned. Lookup
                // failure and no match both end in ArgumentException.
                if ((addr.AddressFamily == AddressFamily.InterNetwork) ||
                    (IPv6 && (addr.AddressFamily == AddressFamily.InterNetworkV6)))
                return addr;
            }
            throw new ArgumentException("Failed to resolve IP address for: " + ip);
        }

        /// <summary>
        /// This function will receive a socket object, and check if the socket is connected
        /// It will return true if socket object is disconnected
        /// It will return false if socket object is connected
        /// </summary>
        /// <param name="socket">pass the connected socket object to this function</param>
        /// <returns>false when socket object is connected</returns>
        public static bool Disconnected(Socket socket)
        {
            // A socket that is readable with no bytes available means the peer has closed. Poll
            // waits only 1 microsecond.
            return (socket == null || !socket.Connected || (socket.Poll(1, SelectMode.SelectRead) && socket.Available == 0));
        }

        /// <summary>
        /// Check if the string is an IPv4 address
        /// </summary>
        /// <param name="ip">string to check</param>
        /// <returns>true if it's an ipv4</returns>
        public static bool IsIPv4Address(string ip)
        {
            IPAddress ipAddress;
            return (IPAddress.TryParse(ip, out ipAddress) && (ipAddress.AddressFamily == AddressFamily.InterNetwork));
        }

        /// <summary>
        /// Check if the string is an IPv6 address
        /// </summary>
        /// <param name="ip">string to check</param>
        /// <returns>true if it's an ipv6</returns>
        public static bool IsIPv6Address(string ip)
        {
            IPAddress ipAddress;
            return (IPAddress.TryParse(ip, out ipAddress) && (ipAddress.AddressFamily == AddressFamily.InterNetworkV6));
        }

        /// <summary>
        /// Check if the string is either an IPv4 or IPv6 address
        /// </summary>
        /// <param name="ip">string to check</param>
        /// <returns>true if it's an ipv4 or ipv6</returns>
        public static bool IsIPAddress(string ip)
        {
            IPAddress ipAddress;
            // Null or empty input gives false.
            return (IPAddress.TryParse(ip, out ipAddress));
        }

    }

}
