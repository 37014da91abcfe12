using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;

internal class TcpListenerHost : IDisposable
{
    // flags if this listener wants to stop its accept loop
    internal bool isStopping;
    // Listener socket accepting network connections
    internal Socket listener;

    // set to release the accept loop so it waits for the next connection
    internal ManualResetEvent acceptEvent = new ManualResetEvent(false);
    // thread running the accept loop, started from the constructor
    internal Thread listenerThread;

    internal TcpListenerHost(IPEndPoint localEP,
                     AsyncCallback callback)
    {
        // The callback receives this host as AsyncState, which is how it reaches listener and
        // acceptEvent.
        ThreadStart lstnThdStartDelegate = () => AcceptLoop(callback);

        listener = new Socket(localEP.Address.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
        // An IPv6 listener takes IPv6 only, as .NET Framework sockets do by default on Windows
        // (Mono makes them dual-mode), so [::] and 0.0.0.0 can share the port.
        if (localEP.AddressFamily == AddressFamily.InterNetworkV6)
            listener.DualMode = false;
        listener.Bind(localEP);
        // Up to 10 pending connections can queue before the operating system refuses new ones.
        listener.Listen(10);

        listenerThread = new Thread(lstnThdStartDelegate);
        listenerThread.Start();
    }

    /// <summary>
    /// Each pass starts one asynchronous accept and then blocks. The callback must Set acceptEvent,
    /// or the loop never starts the next accept.
    /// </summary>
    internal void AcceptLoop(AsyncCallback callback)
    {
        try
        {
            while (!isStopping)
            {
                // The reset comes before BeginAccept, so a Set from a callback that finishes
                // quickly is not lost.
                acceptEvent.Reset();
                ServiceLogging.CLogIF.WriteDebugLine("Waiting for a connection...");
                listener.BeginAccept(callback, this);
                acceptEvent.WaitOne();
            }
        }
        catch (ArgumentException ex)
        {
            ServiceLogging.CLogIF.WriteEventLogEntry(ToString() + ": " + ex.Message, EventLogEntryType.Error, (int)EventIDs.Listener_Failure);
            throw;
        }
        catch (SocketException ex)
        {
            ServiceLogging.CLogIF.WriteEventLogEntry(ToString() + ": " + ex.Message, EventLogEntryType.Warning, (int)EventIDs.Listener_Failure);
            throw;
        }
    }

    // Implement IDisposable.
    // Do not make this method virtual.
    // A derived class should not be able to override this method.
    public void Dispose()
    {
        try
        {
            // be sure to close its main loop thread and its self
            this.isStopping = true;
            // Wakes the loop so it sees isStopping and leaves without starting another accept.
            this.acceptEvent.Set();

            Thread.Sleep(0);
            if (listener != null)
            {
                if (listener.Connected)
                {
                    listener.Shutdown(SocketShutdown.Both);
                }
                Thread.Sleep(0);
                // Closing the socket completes any pending BeginAccept, which the callback must be
                // ready for.
                listener.Close();
                listener = null;
            }

            if (this.listenerThread != null)
            {
                this.listenerThread.Abort();
                Thread.Sleep(0);
                this.listenerThread = null;
            }
        }
        catch (ObjectDisposedException)
        {
            // Normal if closing program and disconnecting at the same time
            ServiceLogging.CLogIF.WriteDebugLine("\tSocket/Thread already disconnected");
        }
        catch (System.Threading.ThreadStateException ex)
        {
            // Normal if closing program and disconnecting at the same time
            ServiceLogging.CLogIF.WriteDebugLine(ex.Message);
        }
    }
}

internal static class NetworkUtils
{
    public static IPAddress ResolveAddress(string hostname, bool ipv6Allowed = true)
    {
        IPAddress ip;
        if (IPAddress.TryParse(hostname, out ip))
        {
            return ip;
        }
        else
        {
            // The case-insensitive match applies only to "ip6-localhost"; "ip6-loopback" must
            // match exactly. Either name is swapped for an empty string, which makes
            // Dns.GetHostEntry look up the local host.
            if (hostname.ToLower() == "ip6-localhost" || hostname == "ip6-loopback")
            {
                hostname = "";
            }

            try
            {
                IPHostEntry ipHostEntry = Dns.GetHostEntry(hostname);

                // Returns the first address in list order that is allowed. IPv4 is always
                // accepted, and IPv6 only when ipv6Allowed is true.
                foreach (IPAddress addr in ipHostEntry.AddressList)
                {
                    if (addr.AddressFamily == AddressFamily.InterNetwork)
                    {
                        return addr;
                    }
                    else if (ipv6Allowed)
                    {
                        if (addr.AddressFamily == AddressFamily.InterNetworkV6)
                        {
                            return addr;
                        }
                    }
                }
            }
            catch (SocketException e)
            {
                throw new ArgumentException("Could not resolve address for: " + hostname + Environment.NewLine + e.Message);
            }
        }

        // Reached when the lookup succeeds but returns no usable address.
        throw new ArgumentException("Could not resolve address for: " + hostname);
    }

    public static bool IsDisconnected(Socket socket)
    {
        if (socket == null)
        {
            return true;
        }

        if (socket.Connected)
        {
            // A readable socket with no data available means the peer has closed the connection.
            // The 1-microsecond poll keeps this check from blocking.
            if ((socket.Poll(1, SelectMode.SelectRead)) && (socket.Available == 0))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        return true;
    }

    public static bool IsIPv4Address(string hostname)
    {
        IPAddress ip;
        if (IPAddress.TryParse(hostname, out ip))
        {
            if (ip.AddressFamily == AddressFamily.InterNetwork)
            {
                return true;
            }
        }
        return false;
    }

    public static bool IsIPv6Address(string hostname)
    {
        IPAddress ip;
        if (IPAddress.TryParse(hostname, out ip))
        {
            if (ip.AddressFamily == AddressFamily.InterNetworkV6)
            {
                return true;
            }
        }
        return false;
    }

    public static bool IsValidIPAddress(string hostname)
    {
        IPAddress ip;
        return IPAddress.TryParse(hostname, out ip);
    }
}
