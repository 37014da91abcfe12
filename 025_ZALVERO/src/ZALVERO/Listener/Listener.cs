/*
 * Opens a TCP listening socket on a local endpoint and runs its own thread that posts asynchronous
 * accepts one at a time. Each completed accept goes to the caller's AcceptCallback, which receives
 * this Listener as state. After each BeginAccept the thread blocks on mreNextListener, so the next
 * accept is posted only once something sets that event. Dispose sets it, so the loop wakes and
 * exits, then closes the socket and aborts the thread.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ServiceLogging;

namespace ZALVERO.Listener
{
    internal class Listener : IDisposable
    {
        /// <summary>
        /// Checked by the accept loop before each new accept, and set first in Dispose so the loop
        /// stops once it is woken.
        /// </summary>
        internal bool bDisposed = false;

        internal Socket socket;
        internal Thread thread;
        /// <summary>
        /// Starts unsignalled and is reset before every BeginAccept, which keeps at most one accept
        /// outstanding per listener.
        /// </summary>
        internal ManualResetEvent mreNextListener = new ManualResetEvent(false);

        internal Listener(IPEndPoint localEndPoint, AsyncCallback AcceptCallback)
        {
            // The socket family follows the endpoint address, so an IPv4 endpoint and an IPv6
            // endpoint each need their own Listener.
            socket = new Socket(localEndPoint.Address.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
            // IPv6 only, the .NET Framework default (Mono makes it dual-mode), so [::] can share the port with 0.0.0.0.
            if (localEndPoint.AddressFamily == AddressFamily.InterNetworkV6) socket.SetSocketOption(SocketOptionLevel.IPv6, SocketOptionName.IPv6Only, true);

            socket.Bind(localEndPoint);
            // Up to 10 pending connections can queue before an accept takes them.
            socket.Listen(10);

            // The accept loop gets its own thread so the constructor returns as soon as the socket
            // is listening.
            thread = new Thread(() =>
            {
                StartListening(AcceptCallback);
            });

            thread.Start();
        }

        internal void StartListening(AsyncCallback AcceptCallback)
        {
            try
            {
                while (!bDisposed)
                {
                    mreNextListener.Reset();
                    CLogIF.WriteDebugLine("Starting listener.");
                    // Passing this as the state object gives the callback access to socket and
                    // mreNextListener.
                    socket.BeginAccept(AcceptCallback, this);
                    mreNextListener.WaitOne();
                }
            }
            catch (ArgumentException argException)
            {
                CLogIF.WriteEventLogEntry(ToString() + " Exception: " + argException.Message, EventLogEntryType.Error, 7770);
                // Rethrowing ends the loop and with it the listener thread.
                throw;
            }
            catch (SocketException sockEx)
            {
                CLogIF.WriteEventLogEntry(ToString() + " Exception: " + sockEx.Message, EventLogEntryType.Warning, 7770);
                throw;
            }
        }

        public void Dispose()
        {
            try
            {
                bDisposed = true;
                // Wakes the blocked loop so it sees bDisposed and posts no further accept.
                mreNextListener.Set();

                Thread.Sleep(0);

                if (socket != null)
                {
                    if (socket.Connected)
                    {
                        socket.Shutdown(SocketShutdown.Both);
                    }

                    Thread.Sleep(0);
                    socket.Close();
                    socket = null;
                }

                if (thread != null)
                {
                    thread.Abort();
                    Thread.Sleep(0);
                    thread = null;
                }
            }
            catch (ObjectDisposedException)
            {
                // If Shutdown or Close finds the socket already disposed, control lands here and
                // the thread cleanup below is skipped.
                CLogIF.WriteDebugLine("Socket disposed.");
            }
            catch (ThreadStateException threadEx)
            {
                CLogIF.WriteDebugLine(threadEx.Message);
            }
        }
    }
}
