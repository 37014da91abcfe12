/*
 * Reads a debug flag and port from Setup.xml in the service's data folder and, when the flag is
 * on, serves a TCP debug feed to any number of viewer clients. Two wildcard listeners, one IPv4
 * and one IPv6, each run an accept loop on a dedicated thread, paced by a ManualResetEvent so that
 * only one accept is pending per listener. Accepted sockets get a greeting, a receive loop that
 * watches for a CLOSE request or a dropped peer, and a place in the shared viewer list. WriteDebug
 * stamps each message and sends it asynchronously to every listed viewer. Dispose sets a volatile
 * flag that every loop and callback checks, then wakes the accept threads and closes all sockets.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml;

namespace ServiceLogging
{
    internal class CDebug: IDisposable
    {
        internal bool DebugMode { get; private set; }
        internal bool IsInitialised { get; private set; }
        /// <summary>
        /// Volatile because the accept threads and the async socket callbacks read it while Dispose
        /// writes it on another thread.
        /// </summary>
        private volatile bool bDisposed = false;
        private int iPort;

        /// <summary>
        /// Serves both as the viewer list and as its lock object; readCallback takes a socket's own
        /// lock first and this one second.
        /// </summary>
        private List<Socket> ConnectedViewers = new List<Socket>();
        private readonly List<CListener> Listeners = new List<CListener>();

        internal CDebug()
        {
            XmlReader dbgReader = null;

            if (IsInitialised) return;
            IsInitialised = DebugMode = false;

            try
            {
                if (File.Exists(ServicePaths.DataPaths.AppData + "Setup.XML"))
                {
                    using (FileStream stk1 = File.Open(ServicePaths.DataPaths.AppData + "Setup.xml", FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        using (dbgReader = XmlReader.Create(stk1))
                        {
                            // ReadToDescendant finds the first Debug element anywhere in the file,
                            // and the flag comes from its first attribute, whatever that attribute
                            // is called.
                            if (dbgReader.ReadToDescendant("Debug") && dbgReader.MoveToFirstAttribute())
                            {
                                DebugMode = dbgReader.ReadContentAsBoolean() ? true : false;

                                // Returning to the Debug element limits the Port search to Debug's
                                // own descendants.
                                dbgReader.MoveToElement();
                                if (dbgReader.ReadToDescendant("Port"))
                                {
                                    iPort = dbgReader.ReadElementContentAsInt();
                                }
                                else
                                {
                                    // Fallback used when the Debug element has no Port child.
                                    iPort = 10993;
                                }
                            }
                        }
                    }
                }
                // StartListening catches its own socket errors, so a failed bind does not reach
                // the catch blocks below.
                if (DebugMode)
                {
                    StartListening(iPort);    //port openings are logged
                    CLogIF.WriteEventLogEntry("Debug socket listening on Port: " + iPort.ToString(CultureInfo.InvariantCulture), EventLogEntryType.Information, 3010);
                    IsInitialised = true;
                }
            }
            catch (ArgumentException ex)
            {
                DebugMode = false;
                CLogIF.WriteEventLogEntry(ToString() + " Exception: " + ex.Message, EventLogEntryType.Warning, 3001);
            }
            catch (FileNotFoundException ex)
            {
                DebugMode = false;
                CLogIF.WriteEventLogEntry(ToString() + " Exception: " + ex.Message, EventLogEntryType.Warning, 3001);
            }
            catch (SecurityException ex)
            {
                DebugMode = false;
                CLogIF.WriteEventLogEntry(ToString() + " Exception: " + ex.Message, EventLogEntryType.Warning, 3001);
            }
            catch (ThreadStateException ex)
            {
                DebugMode = false;
                CLogIF.WriteEventLogEntry(ToString() + " Exception: " + ex.Message, EventLogEntryType.Warning, 3001);
            }
            catch (XmlException ex)
            {
                DebugMode = false;
                CLogIF.WriteEventLogEntry(ToString() + " Exception: " + ex.Message, EventLogEntryType.Warning, 3001);
            }
        }

        /// <summary>
        /// Runs Dispose when the owner never called it; an explicit Dispose suppresses this
        /// finalizer.
        /// </summary>
        ~CDebug()
        {
            Dispose();
        }

        internal void WriteDebug(string sMessage)
        {
            lock (ConnectedViewers)
            {
                // The "G" format follows the current culture, so the timestamp layout depends on
                // the machine's settings.
                var debugMessage = AppDomain.CurrentDomain.FriendlyName + " - " + DateTime.Now.ToString("G") + " : " + sMessage;
                var deadviewers = new List<Socket>();

                // Caps the text at 32760 characters; because ASCII encodes one byte per character,
                // a 40000-character message is sent as its first 32760 bytes.
                if (debugMessage.Length > (32768 - 8))
                {
                    debugMessage = debugMessage.Remove((32768 - 8));
                }

                // Characters outside ASCII are replaced with '?' by this encoding.
                var messageBytes = Encoding.ASCII.GetBytes(debugMessage);

                foreach (Socket viewer in ConnectedViewers)
                {
                    // Null or disconnected viewers are skipped but stay listed; readCallback or a
                    // later failed send removes them.
                    if (viewer == null || !viewer.Connected) continue;

                    try {
                        // The same byte array goes to every viewer, and sendCallBack gets the
                        // viewer socket as its state.
                        viewer.BeginSend(messageBytes, 0, messageBytes.Length, SocketFlags.None, sendCallBack, viewer);
                    }
                    catch (SocketException theSocketException)
                    {
                        deadviewers.Add(viewer);
                        // Either way the viewer is marked dead; only the event text and id differ
                        // (3020 for this message, 3004 for any other).
                        if(theSocketException.Message.Contains("An established connection was aborted by the software in your host machine"))
                        {
                            CLogIF.WriteEventLogEntry("Debug connection dropped by Debug Viewer", EventLogEntryType.Information, 3020);
                        }
                        else 
                        {
                            CLogIF.WriteEventLogEntry(theSocketException.Message, EventLogEntryType.Information, 3004);
                        }
                    }
                }

                // Remove all the dead viewer connections.
                foreach (var deadviewer in deadviewers)
                {
                    // Removal happens in a second loop because a List cannot be changed while the
                    // foreach above enumerates it.
                    ConnectedViewers.Remove(deadviewer);
                    deadviewer.Close();
                }
                return;
            }
        }

        /// <summary>
        /// Per-connection receive state: a 1024-byte buffer refilled on each read, plus a builder
        /// that accumulates every byte received on that socket as ASCII text.
        /// </summary>
        public class StateObject
        {
            public Socket socketDebug = null;
            public const int BufferSize = 1024;
            public byte[] buffer = new byte[BufferSize];
            public StringBuilder sb = new StringBuilder();
        }

        public void StartListening(int iPort)
        {
            try
            {
                // Both wildcard endpoints share one port, so viewers can connect over either
                // address family.
                var endpoints = new IPEndPoint[] { new IPEndPoint(IPAddress.Any, iPort), new IPEndPoint(IPAddress.IPv6Any, iPort) };
                foreach (var endpoint in endpoints)
                {
                    var Socket = new Socket(endpoint.Address.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                    // An IPv6 listener takes IPv6 only, as .NET Framework sockets do by default on
                    // Windows (Mono makes them dual-mode), so [::] and 0.0.0.0 can share the port.
                    if (endpoint.AddressFamily == AddressFamily.InterNetworkV6)
                        Socket.DualMode = false;
                    Socket.Bind(endpoint);
                    // Allows up to 10 connections to wait in the queue before they are accepted.
                    Socket.Listen(10);
                    var Listener = new CListener(Socket);
                    Listeners.Add(Listener);
                    // Threads created this way are foreground, so each keeps the process alive
                    // until Dispose ends its loop.
                    new Thread(() => { StartListener(Listener); }).Start();
                }
            }
            catch (ArgumentException ex)
            {
                DebugMode = false;
                CLogIF.WriteEventLogEntry(ToString() + " Exception: " + ex.Message, EventLogEntryType.Warning, 3002);
            }
            catch (SecurityException ex)
            {
                DebugMode = false;
                CLogIF.WriteEventLogEntry(ToString() + " Exception: " + ex.Message, EventLogEntryType.Warning, 3002);
            }
            catch (SocketException ex)
            {
                DebugMode = false;
                CLogIF.WriteEventLogEntry(ToString() + " Exception: " + ex.Message, EventLogEntryType.Warning, 3002);
            }
        }

        void StartListener(CListener Listener)
        {
            while (!bDisposed)
            {
                // Reset comes before BeginAccept because the accept may complete at once; the
                // event then stays signalled and WaitOne returns immediately instead of missing
                // the wake-up.
                Listener.allDone.Reset();

                Listener.socketListener.BeginAccept(acceptCallback, Listener);

                // We need to protect against the application disposing before the thread terminates!
                if (bDisposed || Listener.allDone == null) return;
                Listener.allDone.WaitOne();
            }
        }

        public void acceptCallback(IAsyncResult ar)
        {
            // Closing the listening socket during Dispose completes the pending accept, and this
            // early return skips EndAccept on the closed socket.
            if (bDisposed) return;

            var Listener = (CListener)ar.AsyncState;
            // Locking the listening socket keeps Dispose, which takes the same lock, from closing
            // it in the middle of EndAccept.
            lock (Listener.socketListener)
            {
                try
                {
                    var debugSocket = Listener.socketListener.EndAccept(ar);

                    // Signalled right after the accept completes, so the listener thread starts
                    // the next BeginAccept while this connection is still being set up.
                    Listener.allDone.Set();

                    //make connection with a response.
                    byte[] hello = Encoding.ASCII.GetBytes("Debug connected to " + ServicePaths.DataPaths.sAppName + System.Environment.NewLine);
                    debugSocket.BeginSend(hello, 0, hello.Length, SocketFlags.None, sendCallBack, debugSocket);

                    // details are setup for state object relating to the socket being connected for each of the three below
                    // can be callbacks as and when data is available to read or write
                    StateObject Connection1 = new StateObject
                    {
                        socketDebug = debugSocket
                    };

                    // Starts the receive loop; readCallback re-arms it after each read until the
                    // viewer closes or asks to close.
                    debugSocket.BeginReceive(Connection1.buffer, 0, StateObject.BufferSize, SocketFlags.None, readCallback, Connection1);

                    lock (ConnectedViewers)
                    {
                        ConnectedViewers.Add(debugSocket);
                    }

                    // The cast holds because the socket is TCP over IPv4 or IPv6; only the remote
                    // address goes into the event log.
                    CLogIF.WriteEventLogEntry("Debug accepted connection from: " + ((IPEndPoint)debugSocket.RemoteEndPoint).Address, EventLogEntryType.Information, 3032);
                }
                catch (SocketException ex)
                {
                    CLogIF.WriteEventLogEntry(ex.Message + "   " + ex.StackTrace, EventLogEntryType.Warning, 3005);
                }
                catch (NullReferenceException ex)
                {
                    CLogIF.WriteEventLogEntry(ex.Message + "   " + ex.StackTrace, EventLogEntryType.Warning, 3005);
                }
            }
        }

        public void readCallback(IAsyncResult ar)
        {
            if (bDisposed) return;
            // state is different for each socket
            StateObject stateObject = (StateObject)ar.AsyncState;

            // get socket for this connection
            Socket handler = stateObject.socketDebug;
            lock (handler)
            {
                try
                {
                    // Connected reflects the socket state as of its last operation, so a peer that
                    // has just dropped can still show as connected here.
                    if (handler.Connected)
                    {
                        // Read data from the client socket.
                        var bytesRead = handler.EndReceive(ar);

                        if (bytesRead > 0)
                        {
                            // There might be more data, so store the data received so far.
                            stateObject.sb.Append(Encoding.ASCII.GetString(stateObject.buffer, 0,
                                bytesRead));
                        }

                        // A completed receive of zero bytes means the peer has shut down its side.
                        if (bytesRead == 0)
                        {
                            // client has closed its side of the connection
                            lock (ConnectedViewers)
                            {
                                ConnectedViewers.Remove(handler);
                                handler.Close();
                                CLogIF.WriteEventLogEntry("Debug connection dropped by Debug Viewer", EventLogEntryType.Information, 3030);
                            }
                        }
                        else if (stateObject.sb.Length > 0)
                        {
                                // Matches the case-sensitive text anywhere in everything received
                                // so far, so "CL" in one read followed by "OSE" in the next still
                                // closes the connection.
                                if (stateObject.sb.ToString().Contains("CLOSE"))
                                {
                                    lock (ConnectedViewers)
                                    {
                                        // Disconnect was requested so shutdown and display message.
                                        handler.Disconnect(false);
                                        ConnectedViewers.Remove(handler);
                                        handler.Close();
                                        CLogIF.WriteEventLogEntry("Debug connection closed by Debug Viewer", EventLogEntryType.Information, 3031);
                                    }
                                }
                                else
                                {
                                    // Any other text is kept in the builder, and the next read is
                                    // posted with the same state object.
                                    handler.BeginReceive(stateObject.buffer, 0, StateObject.BufferSize, 0, readCallback, stateObject);
                                }
                        }
                    }
                    else
                    {
                        // client has dropped
                        lock (ConnectedViewers)
                        {
                            // Also covers the case where WriteDebug has already removed the socket
                            // after a failed send.
                            if (ConnectedViewers.Contains(handler)) 
                            {
                                ConnectedViewers.Remove(handler);
                            }
                            handler.Close();
                            CLogIF.WriteEventLogEntry("Debug connection dropped by Debug Viewer", EventLogEntryType.Information, 3030);
                        }
                    }
                }
                catch (SocketException ex)
                {
                    // The receive is not re-posted after a socket error, so nothing more is read
                    // from this viewer.
                    CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Warning, 3003);
                }
            }
        }

        /// <summary>
        /// Completes the sends posted by WriteDebug and acceptCallback, with the target socket
        /// passed in as the async state.
        /// </summary>
        public void sendCallBack(IAsyncResult ar)
        {
            if (bDisposed) return;
            try
            {
                var handler = (Socket)ar.AsyncState;
                lock (handler)
                {
                    // Complete sending the data to the remote device.
                    var bytesSent = ((handler.Connected == true) && (handler.Poll(1, SelectMode.SelectRead)) && (handler.Available == 0)) == false ? 0 : handler.EndSend(ar);     // null operation to test connection
                }
            }
            catch (SocketException ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Warning, 3004);
            }
        }

        public void Dispose()
        {
            if (bDisposed) return;

            // Set before the events are signalled, so each woken accept thread sees it in its
            // while test and exits.
            bDisposed = true;
            IsInitialised = false;

            foreach (var Listener in Listeners)
            {
                lock (Listener.socketListener)
                {
                    // Wakes the thread blocked in WaitOne inside StartListener.
                    Listener.allDone.Set();

                    // Gives up the rest of this time slice so the woken thread gets a chance to
                    // run before its event is closed.
                    Thread.Sleep(0);

                    // The finally block closes the event and the socket even if Shutdown throws.
                    try { if (Listener.socketListener.Connected) Listener.socketListener.Shutdown(SocketShutdown.Both); }
                    finally
                    {
                        Listener.Dispose();
                    }
                }
            }

            lock (ConnectedViewers)
            {
                {
                    foreach (var socketClient in ConnectedViewers) 
                    {
                        // Each viewer is closed even if its Shutdown throws.
                        try { if (socketClient.Connected) socketClient.Shutdown(SocketShutdown.Both); }
                        finally { socketClient.Close(); }
                    }
                }
                // Cleared after the loop because the list cannot change while it is being
                // enumerated.
                ConnectedViewers.Clear();
            }
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Pairs a listening socket with the event that paces its accept loop; StartListener waits
        /// on that event and acceptCallback signals it.
        /// </summary>
        internal class CListener: IDisposable
        {
            private bool bDisposed = false;
            internal Socket socketListener = null;
            internal ManualResetEvent allDone = new ManualResetEvent(false);

            internal CListener(Socket socket)
            {
                socketListener = socket;
            }

            public void Dispose()
            {
                // Repeat calls do nothing, so Dispose can run more than once without closing the
                // same handles twice.
                if (bDisposed) return;
                bDisposed = true;

                allDone.Close();
                // Nulling the event lets StartListener detect disposal through its null check.
                allDone = null;
                socketListener.Close();
                socketListener = null;
            }
        }
    }
}
