using System;
using System.Net;
using System.Net.Sockets;

namespace IPFunctions
{
    static class CIPFunctions
    {
        public static IPAddress GetAddress(String ip, bool IPv6 = true)
        {
            // Try parsing as IP address first
            // This will work for IP literals as well c.f https://docs.microsoft.com/en-us/dotnet/api/system.net.ipaddress.parse
            if (IPAddress.TryParse(ip, out IPAddress retIpAddr))
            {
                return retIpAddr;
            }

            // "localhost" and "." are resolved as an empty name, which gives this machine's
            // addresses.
            if (ip.ToLower() == "localhost" || ip == ".")
            {
                ip = "";
            }

            IPHostEntry host;
            try
            {
                host = Dns.GetHostEntry(ip);
            }
            catch (SocketException socEx)
            {
                throw new ArgumentException("Hostname not found, or DNS server not responding for hostname: " + 
                    ip + Environment.NewLine + socEx.Message);
            }

            // Returns the first address DNS lists; IPv4 is always allowed, IPv6 only when enabled,
            // so the result depends on DNS order.
            foreach (IPAddress outaddress in host.AddressList)
            {
                if (outaddress.AddressFamily == AddressFamily.InterNetwork ||
                    (IPv6 && outaddress.AddressFamily == AddressFamily.InterNetworkV6))
                {
                    return outaddress;
                }
            }

            throw new ArgumentException("Failed to resolve IP address for: " + ip);
        }

        /// <summary>
        /// Does a polling check for an active connection
        /// </summary>
        /// <param name="socket">TCP Socket to check for a dead connection</param>
        /// <returns>Dead (true) or not dead(false)</returns>
        public static bool Disconnected(Socket socket)
        {
            // Readable with zero bytes available means the peer closed the connection; a 1 µs poll
            // keeps the check almost non-blocking.
            return socket == null || 
                !socket.Connected || 
                (socket.Poll(1, SelectMode.SelectRead) && 
                socket.Available == 0);
        }

        /// <summary>
        /// Addresses like "1.2.3.4"
        /// </summary>
        /// <param name="ip">The IP address string to test</param>
        /// <returns>True if valid IPv4 address, false if not</returns>
        public static bool IsIPv4Address(String ip)
        {
            return IPAddress.TryParse(ip, out IPAddress outAddr) && 
                outAddr.AddressFamily == AddressFamily.InterNetwork;
        }

        /// <summary>
        /// Addresses like "1:2:3:4::6"
        /// </summary>
        /// <param name="ip">The IP address string to test</param>
        /// <returns>True if valid IPv6 address, false if not</returns>
        public static bool IsIPv6Address(String ip)
        {
            return IPAddress.TryParse(ip, out IPAddress outAddr) && 
                outAddr.AddressFamily == AddressFamily.InterNetworkV6;
        }

        /// <summary>
        /// Returns true if valid, or false if not valid
        /// </summary>
        /// <param name="ip">IP address</param>
        /// <returns>True if valid, or false if not valid</returns>
        public static bool IsIPAddress(String ip)
        {
            return IPAddress.TryParse(ip, out IPAddress outAddr);
        }
    }
}
