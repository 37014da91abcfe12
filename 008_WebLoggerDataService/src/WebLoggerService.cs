/*
 * Runs a TCP server that reads its listening ports from a database table and opens an IPv4 and an
 * IPv6 listener on each port. For each connection it collects bytes into a growing buffer until an
 * end marker for the detected protocol arrives. It then passes the message to a callback and sends
 * a reply. ClientConnection holds the per-socket buffer, byte count and protocol, and
 * DataCollector owns the listeners and a dictionary of live connections keyed by socket handle.
 * OnAccept registers a connection and starts the first receive; OnReceive processes each chunk and
 * starts the next receive until the peer disconnects or an error disposes the connection.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using ServiceLogging;
using WebLoggerDataService;
using WebLoggerDataService.WebLoggerTableAdapters;

/// <summary>
/// Per-socket receive state. The buffer starts at 64 KiB and only grows, in 64 KiB steps, inside
/// OnReceive. bufferedCount is the number of message bytes held from index 0. protocol is only
/// sniffed while it equals NotConnected and is set back to NotConnected after each complete
/// message.
/// </summary>
internal class ClientConnection : IDisposable
{
    /// <summary>
    /// Volatile so that IsDisconnected and IsDisposed, read on I/O callback threads, see the flag
    /// written by Dispose on another thread.
    /// </summary>
    private volatile bool _disposedValue = false;

    internal ProtocolKind protocol;
    internal int bufferedCount;
    internal Socket socket = null;
    internal byte[] buffer = new byte[65536];

    internal ClientConnection(Socket acceptedSocket)
    {
        socket = acceptedSocket;
    }

    /// <summary>
    /// True when disposed or when the socket is null. Otherwise it polls for 1 microsecond: a
    /// socket that is readable but has zero bytes available means the peer has closed. Readable
    /// with data, or not readable at all, counts as still connected.
    /// </summary>
    internal bool IsDisconnected
    {
        get
        {
            bool temp = _disposedValue;
            if (!temp)
            {
                if (socket != null)
                {
                    if (socket.Poll(1, SelectMode.SelectRead))
                    {
                        return (socket.Available == 0);
                    }
                    return false;
                }
            }
            return true;
        }
    }

    internal bool IsDisposed
    {
        get
        {
            return _disposedValue;
        }
    }

    /// <summary>
    /// Sets the flag first, so a repeated call returns at once. The remote endpoint is read before
    /// Close so the debug line can name the peer. Shutdown and Disconnect run only while the socket
    /// reports Connected, but Close always runs. ObjectDisposedException and NullReferenceException
    /// are logged with event id 7100 instead of being thrown, and the finally block writes the
    /// debug line on every path.
    /// </summary>
    public void Dispose()
    {
        if (_disposedValue)
        {
            return;
        }
        _disposedValue = true;
        GC.SuppressFinalize(this);

        string remoteEndPointString = "null";

        try
        {
            if (socket != null)
            {
                if (socket.RemoteEndPoint != null)
                {
                    remoteEndPointString = socket.RemoteEndPoint.ToString();
                }

                if (socket.Connected)
                {
                    socket.Shutdown(SocketShutdown.Both);
                    socket.Disconnect(false);
                    Thread.Sleep(0);
                }

                socket.Close();
            }

            socket = null;
        }
        catch (ObjectDisposedException odEx)
        {
            CLogIF.WriteEventLogEntry(odEx.Message, System.Diagnostics.EventLogEntryType.Error, 7100);
        }
        catch (NullReferenceException nreEx)
        {
            CLogIF.WriteEventLogEntry(nreEx.Message, System.Diagnostics.EventLogEntryType.Error, 7100);
        }
        finally
        {
            CLogIF.WriteDebugLine("Disposed buffer: " + remoteEndPointString);
        }
    }
}

/// <summary>
/// Owns the listening sockets and routes accepted connections through OnAccept and OnReceive. Data
/// goes out through two callbacks: StatusProvider gets the peer address and the message bytes, and
/// DataHandler gets the message bytes and returns the reply to send.
/// </summary>
internal class DataCollector : IDisposable
{
    /// <summary>
    /// Checked at the top of OnAccept and OnReceive, so callbacks that finish after disposal return
    /// without touching the listeners or connections.
    /// </summary>
    private volatile bool _disposedValue = false;
    /// <summary>
    /// Keyed by the socket handle as an Int64. If a new socket reuses the handle of an entry still
    /// in the dictionary, OnAccept replaces that entry.
    /// </summary>
    private ConcurrentDictionary<Int64, ClientConnection> connections = new ConcurrentDictionary<Int64, ClientConnection>();

    readonly private List<TcpListenerHost> listenSockets = new List<TcpListenerHost>();
    readonly private WebLogger _webLoggerDataSet;
    private DataHandler _onDataCallback;
    private StatusProvider _onGetLoggerDataCallback;
    /// <summary>
    /// Fills the dataset from the settings table using the given connection string, then opens
    /// listeners for each row whose port is not null. A SocketException while binding is logged and
    /// rethrown, so construction fails. An ObjectDisposedException is logged and swallowed, which
    /// leaves the collector with whatever listeners were created before it.
    /// </summary>
    public DataCollector(
        StatusProvider onGetLoggerDataCallback,
        DataHandler onDataCallback,
        String connectionString)
    {
        dbloggerserviceTableAdapter webLoggerTableAdapter = new dbloggerserviceTableAdapter();
        _onGetLoggerDataCallback = onGetLoggerDataCallback;
        _onDataCallback = onDataCallback;

        try
        {
            connections = new ConcurrentDictionary<long, ClientConnection>();
            _webLoggerDataSet = new WebLogger();
            webLoggerTableAdapter.Connection.ConnectionString = connectionString;
            webLoggerTableAdapter.Fill(_webLoggerDataSet.dbloggerservice);

            // Example: rows with ports 5000, 5000 and null give two listeners. The first row adds
            // IPv4 and IPv6 on port 5000, the second row finds both already present, and the null
            // row is skipped.
            foreach (WebLogger.dbloggerserviceRow dbSettings in _webLoggerDataSet.dbloggerservice)
            {
                if (dbSettings.IsdbLoggerPortNoNull())
                {
                    continue;
                }

                int portNo = dbSettings.dbLoggerPortNo;

                IPEndPoint[] endPoints =
                {
                    new IPEndPoint(IPAddress.Any, portNo),
                    new IPEndPoint(IPAddress.IPv6Any, portNo)
                };

                for (int i = 0; i < endPoints.Length; i++)
                {
                    IPEndPoint end = endPoints[i];

                    bool contains = false;
                    
                    foreach(TcpListenerHost list in listenSockets)
                    {
                        // A match needs both the same port and the same address family, so the
                        // IPv4 and IPv6 listeners on one port are not treated as duplicates.
                        if (((IPEndPoint)list.listener.LocalEndPoint).Port == end.Port 
                            && list.listener.LocalEndPoint.AddressFamily == end.Address.AddressFamily)
                        {
                            contains = true;
                            break;
                        }
                    }

                    if (!contains)
                    {
                        try
                        {
                            // The host is given OnAccept as its callback and passes itself as the
                            // AsyncState, which OnAccept casts back.
                            TcpListenerHost listen = new TcpListenerHost(end, OnAccept);
                            listenSockets.Add(listen);
                        }
                        catch (SocketException ex)
                        {
                            CLogIF.WriteEventLogEntry(ToString() 
                                + " IPv6 might not be enabled" 
                                + ex.Message + " "
                                + end.ToString(), System.Diagnostics.EventLogEntryType.Warning, 4000);
                            // Rethrows after logging so a port that cannot be bound stops
                            // construction instead of being skipped.
                            throw;
                        }
                    }
                }
            }
        }
        catch (ObjectDisposedException odEx)
        {
            CLogIF.WriteEventLogEntry(odEx.Message, System.Diagnostics.EventLogEntryType.Error, 4000);
        }
    }

    /// <summary>
    /// Dispose(bool) does the same work whatever its argument, so finalization also disposes the
    /// listeners.
    /// </summary>
    ~DataCollector()
    {
        Dispose(false);
    }

    /// <summary>
    /// Completes an accept started by a TcpListenerHost. It returns without calling EndAccept once
    /// the collector is disposed.
    /// </summary>
    public void OnAccept(IAsyncResult asyncResult)
    {
        if (_disposedValue)
        {
            return;
        }
        TcpListenerHost listener = (TcpListenerHost)asyncResult.AsyncState;
        Socket acceptedSocket = listener.listener.EndAccept(asyncResult);
        // The host's acceptEvent is set right after EndAccept, before the new connection is
        // logged, registered or given a receive.
        listener.acceptEvent.Set();

        try
        {
            string informationMessage = "Accepted new connection: " + acceptedSocket.RemoteEndPoint.ToString();
            CLogIF.WriteDebugLine(informationMessage);
            ClientConnection conn = new ClientConnection(acceptedSocket);
            // Either branch leaves the new connection stored under the socket's handle,
            // overwriting any stale entry with that key.
            if (connections.ContainsKey(acceptedSocket.Handle.ToInt64()))
            {
                connections[acceptedSocket.Handle.ToInt64()] = conn;
            }
            else
            {
                connections.TryAdd(acceptedSocket.Handle.ToInt64(), conn);
            }

            // The first receive fills the buffer from offset 0 and passes the connection as state
            // for OnReceive.
            acceptedSocket.BeginReceive(conn.buffer, 0, conn.buffer.Length,
                SocketFlags.None, new AsyncCallback(OnReceive), conn);
        }
        catch (ArgumentException aEx)
        {
            CLogIF.WriteEventLogEntry(aEx.Message, System.Diagnostics.EventLogEntryType.Warning, 4003);
        }
        catch (SocketException sEx)
        {
            CLogIF.WriteEventLogEntry(sEx.Message, System.Diagnostics.EventLogEntryType.Warning, 4003);
            if (acceptedSocket != null)
            {
                ClientConnection conn;
                if(connections.TryRemove(acceptedSocket.Handle.ToInt64(), out conn))
                { 
                    conn.Dispose();
                }
            }
        }
    }

    /// <summary>
    /// Callback for receiving data from client.
    /// </summary>
    /// <param name="asyncResult"></param>
    public void OnReceive(IAsyncResult asyncResult)
    {
        string compareEasiDiviceReturn;
        bool resizeStoreBuffer = false;
        // The loop never repeats. It only groups three guard checks that return silently, for a
        // disposed collector or a missing result or state, before falling out through break.
        while (true)
        {
            if(_disposedValue)
            {
                return;
            }

            if(asyncResult == null)
            {
                return;
            }

            if(asyncResult.AsyncState == null)
            {
                return;
            }
            break;
        }

        ClientConnection conn = (ClientConnection)asyncResult.AsyncState;

        try
        {
            // Covers callbacks that complete after the connection was disposed elsewhere.
            if (conn == null || conn.IsDisposed || conn.socket == null)
            {
                return;
            }

            int iRx = conn.socket.EndReceive(asyncResult);
            CLogIF.WriteDebugLine("OnReceiveData Remote EndPoint: " + conn.socket.RemoteEndPoint.ToString());

            if (iRx > 0)
            {
                // Bytes accumulate because the next BeginReceive writes at offset bufferedCount,
                // so a whole message builds up from index 0 across many callbacks.
                conn.bufferedCount += iRx;

                //Only check type if its the first time.
                if (conn.protocol == ProtocolKind.NotConnected && conn.bufferedCount > 12)
                {
                    compareEasiDiviceReturn = Encoding.ASCII.GetString(conn.buffer, 0, 16);
                    if (compareEasiDiviceReturn.Contains("BEGINBACKUPSTORE"))
                    {
                        conn.protocol = ProtocolKind.Backup;
                    }
                    else if (compareEasiDiviceReturn.Contains("EasiLog"))
                    {
                        conn.protocol = ProtocolKind.EasiLog;
                    }
                    else if (compareEasiDiviceReturn.Contains("EASIDEVICE"))
                    {
                        conn.protocol = ProtocolKind.WebLogger;
                    }
                    else if (compareEasiDiviceReturn.Contains("EasiConfig"))
                    {
                        conn.protocol = ProtocolKind.EasiConfig;
                    }
                    else if (compareEasiDiviceReturn.Contains("EasiEventLogger"))
                    {
                        conn.protocol = ProtocolKind.EasiEventLogger;
                    }
                    else
                    {
                        // With no known header, it looks for a '<'. The post-increment makes index
                        // 1 the first position checked. Example: '<' at index 8 with 100 bytes
                        // buffered shifts the data left so '<' is at 0, and bufferedCount becomes
                        // 92. A '<' at indexes 1 to 5 leaves the buffer unchanged, and the
                        // protocol stays NotConnected, so sniffing runs again on the next chunk.
                        int offsetPos = 0;
                        while (offsetPos++ < conn.bufferedCount)
                        {
                            if (conn.buffer[offsetPos] == '<')
                            {
                                if (offsetPos > 5)
                                {
                                    Array.Copy(conn.buffer, offsetPos, conn.buffer, 0, conn.buffer.Length - offsetPos);
                                    conn.bufferedCount -= offsetPos;
                                }
                                resizeStoreBuffer = true;
                                break;
                            }
                        }

                        if(resizeStoreBuffer == false)
                        {
                            // With no '<' at all, the buffered bytes are discarded by resetting
                            // the count.
                            conn.bufferedCount = 0;
                        }
                    }
                }

                // Backup messages are complete when "ENDBACKUPSTORE" appears anywhere in the
                // buffered text. The exact bytes go to the status callback with the peer's
                // address, and the reply is always "Close". The connection then resets for a new
                // message on the same socket.
                if (conn.protocol == ProtocolKind.Backup)
                {
                    compareEasiDiviceReturn = Encoding.ASCII.GetString(conn.buffer, 0, conn.bufferedCount);

                    if (compareEasiDiviceReturn.Contains("ENDBACKUPSTORE"))
                    {
                        byte[] cBuf = new byte[conn.bufferedCount];
                        Array.Copy(conn.buffer, cBuf, conn.bufferedCount);
                        IPEndPoint localEP = (IPEndPoint)conn.socket.RemoteEndPoint;
                        _onGetLoggerDataCallback.Invoke(localEP.Address, cBuf);
                        conn.socket.Send(Encoding.ASCII.GetBytes("Close"));
                        conn.bufferedCount = 0;
                        conn.protocol = ProtocolKind.NotConnected;
                        CLogIF.WriteDebugLine("Received data within " + compareEasiDiviceReturn);
                    }
                    else if (conn.bufferedCount > conn.buffer.Length / 2)
                    {
                        Array.Resize(ref conn.buffer, conn.buffer.Length + (1024 * 64));
                    }
                }
                else if (conn.protocol == ProtocolKind.EasiLog ||
                conn.protocol == ProtocolKind.EasiConfig)
                {
                    int lastBytesCheck;

                    // Only the last 13 bytes are checked for the end marker, and only once more
                    // than 20 bytes are buffered. Otherwise the length is 0, the decoded string is
                    // empty and no marker can match. Example: with 100 bytes, indexes 87 to 99 are
                    // decoded.
                    if (conn.bufferedCount > 20)
                    {
                        lastBytesCheck = 13;
                    }
                    else
                    {
                        lastBytesCheck = 0;
                    }

                    compareEasiDiviceReturn = Encoding.ASCII.GetString(conn.buffer, conn.bufferedCount - lastBytesCheck, lastBytesCheck);
                    if (conn.protocol == ProtocolKind.EasiLog &&
                        compareEasiDiviceReturn.Contains("EasiLogEnd"))
                    {
                        byte[] cBuf = new byte[conn.bufferedCount];
                        Array.Copy(conn.buffer, cBuf, conn.bufferedCount);
                        // For EasiLog, whatever the data callback returns is sent as the reply.
                        conn.socket.Send(_onDataCallback(cBuf));
                        conn.bufferedCount = 0;
                        conn.protocol = ProtocolKind.NotConnected;
                        CLogIF.WriteDebugLine("Received data within " + compareEasiDiviceReturn);
                    }
                    else if (conn.protocol == ProtocolKind.EasiConfig &&
                        compareEasiDiviceReturn.Contains("EasiConfigEnd"))
                    {
                        byte[] cBuf = new byte[conn.bufferedCount];
                        Array.Copy(conn.buffer, cBuf, conn.bufferedCount);
                        byte[] sendResult = _onDataCallback(cBuf);

                        // For EasiConfig, a null result from the data callback is answered with
                        // "Close" instead.
                        if(sendResult != null)
                        {
                            conn.socket.Send(sendResult);
                        }
                        else
                        {
                            conn.socket.Send(Encoding.ASCII.GetBytes("Close"));
                        }
                        conn.bufferedCount = 0;
                        conn.protocol = ProtocolKind.NotConnected;
                        CLogIF.WriteDebugLine("Received data within " + compareEasiDiviceReturn);
                    }
                    else if (conn.bufferedCount > conn.buffer.Length / 2)
                    {
                        Array.Resize(ref conn.buffer, conn.buffer.Length + (1024 * 64));
                    }
                }
                else if (conn.protocol == ProtocolKind.EasiEventLogger)
                {
                    compareEasiDiviceReturn = Encoding.ASCII.GetString(conn.buffer, 0, conn.bufferedCount);

                    // Event logger messages end at "ENDEVENTLOGGERLOG" and are handled like
                    // backups: status callback with the peer address, then "Close".
                    if (compareEasiDiviceReturn.Contains("ENDEVENTLOGGERLOG"))
                    {
                        byte[] cBuf = new byte[conn.bufferedCount];
                        Array.Copy(conn.buffer, cBuf, conn.bufferedCount);
                        IPEndPoint localEP = (IPEndPoint)conn.socket.RemoteEndPoint;
                        _onGetLoggerDataCallback.Invoke(localEP.Address, cBuf);
                        conn.socket.Send(Encoding.ASCII.GetBytes("Close"));
                        conn.bufferedCount = 0;
                        conn.protocol = ProtocolKind.NotConnected;
                        CLogIF.WriteDebugLine("Received data within " + compareEasiDiviceReturn);
                    }
                    else if (conn.bufferedCount > conn.buffer.Length / 2)
                    {
                        Array.Resize(ref conn.buffer, conn.buffer.Length + (1024 * 64));
                    }
                }
                else if (conn.protocol == ProtocolKind.WebLogger)
                {
                    compareEasiDiviceReturn = Encoding.ASCII.GetString(conn.buffer, 0, conn.bufferedCount);

                    // WebLogger messages end at "ENDEASIDEVICE", and the data callback's return
                    // value is sent as the reply.
                    if (compareEasiDiviceReturn.Contains("ENDEASIDEVICE"))
                    {
                        byte[] cBuf = new byte[conn.bufferedCount];
                        Array.Copy(conn.buffer, cBuf, conn.bufferedCount);
                        conn.socket.Send(_onDataCallback(cBuf));
                        conn.bufferedCount = 0;
                        conn.protocol = ProtocolKind.NotConnected;
                        CLogIF.WriteDebugLine("Received data within " + compareEasiDiviceReturn);
                    }
                    else if (conn.bufferedCount > conn.buffer.Length / 2)
                    {
                        Array.Resize(ref conn.buffer, conn.buffer.Length + (1024 * 64));
                    }
                }
            }
            else
            {
                // A zero-byte receive disposes the connection only when IsDisconnected confirms
                // the peer is gone. Otherwise control falls through and the receive is started
                // again.
                if (conn.IsDisconnected) //No data in queue, dispose buffer and socket.
                {
                    long connectionId = conn.socket.Handle.ToInt64();
                    ClientConnection connection;
                    if (connections.ContainsKey(connectionId))
                    {
                        connections.TryRemove(connectionId, out connection);
                    }
                    conn.Dispose();
                    return;
                }
            }
            // Starts the next receive at the end of the buffered data, into the remaining space.
            // After a resize this space includes the added 64 KiB.
            conn.socket.BeginReceive(conn.buffer, conn.bufferedCount,
                conn.buffer.Length - conn.bufferedCount, SocketFlags.None, new AsyncCallback(OnReceive), conn);
        }
        catch (ArgumentException aEx)
        {
            // Any argument, null reference or socket error in this callback removes the connection
            // from the dictionary and disposes it, which ends the receive chain for that socket.
            CLogIF.WriteEventLogEntry(aEx.Message, System.Diagnostics.EventLogEntryType.Error, 4004);
            if (connections.ContainsKey(conn.socket.Handle.ToInt64()))
            {
                ClientConnection connection;
                connections.TryRemove(conn.socket.Handle.ToInt64(), out connection);
            }
            conn.Dispose();
        }
        catch (NullReferenceException nreEx)
        {
            CLogIF.WriteEventLogEntry(nreEx.Message, System.Diagnostics.EventLogEntryType.Warning, 4004);
            if (conn != null)
            {
                if (conn.socket != null)
                {
                    if (connections.ContainsKey(conn.socket.Handle.ToInt64()))
                    {
                        ClientConnection connection;
                        connections.TryRemove(conn.socket.Handle.ToInt64(), out connection);
                    }
                }
                conn.Dispose();
            }
        }
        catch (SocketException sEx)
        {
            CLogIF.WriteEventLogEntry(sEx.Message, System.Diagnostics.EventLogEntryType.Warning, 4004);
            if (connections.ContainsKey(conn.socket.Handle.ToInt64()))
            {
                ClientConnection connection;
                connections.TryRemove(conn.socket.Handle.ToInt64(), out connection);
            }
            conn.Dispose();
        }
    }

    public void Dispose()
    {
        Dispose(true);
    }

    /// <summary>
    /// Sets the flag before disposing the listeners, so pending OnAccept and OnReceive callbacks
    /// return early. Clearing the list makes a later call find nothing left to dispose.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (!_disposedValue)
        {
            _disposedValue = true;
            foreach (TcpListenerHost listener in listenSockets)
            {
                listener.Dispose();
            }
            listenSockets.Clear();
        }
    }
}
