using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace Selmetra.Diagnostics
{
    /// <summary>
    /// Provides a means of connecting to a server using a direct socket to send an receive 
    /// data.
    /// </summary>
    public class TcpNetworkClient : INetworkClient, IDisposable
    {
        private TcpClient Client { get; set; }

        private bool _Active = false;
        /// <summary>
        /// Indicates whether the client is connected to a remote endpoint.
        /// </summary>
        public bool Active
        {
            get { return _Active; }
            private set { _Active = value; }
        }

        /// <summary>
        /// Gets a value indicating whether the connection is connected.
        /// </summary>
        public bool Connected { get { return Client != null && Client.Connected; } }

        /// <summary>
        /// A new size takes effect at the next read posted, not the one already pending.
        /// </summary>
        private int _ReadBufferSize = 4096;
        /// <summary>
        /// Gets or sets the size of the read buffer.  The read buffer determines the maximum number 
        /// of bytes this instance can read at once.
        /// </summary>
        public int ReadBufferSize
        {
            get { return _ReadBufferSize; }
            set { _ReadBufferSize = value; }
        }

        /// <summary>
        /// Gets the remote IP endpoint.
        /// </summary>
        public IPEndPoint RemoteEndPoint
        {
            get
            {
                return (IPEndPoint)(Client?.Client.RemoteEndPoint);
            }
        }

        private NetworkStream Stream
        {
            get
            {
                // Returns null when not connected. Callers rely on catching the resulting
                // NullReferenceException to trigger Disconnect.
                if (!Connected)
                    return null;
                return Client.GetStream();
            }
        }

        /// <summary>
        /// This event is called when data has been received.
        /// </summary>
        public event EventHandler<NetworkDataReceivedEventArgs> DataReceived;

        /// <summary>
        /// This event is raised when a connection has been opened with the remote party.
        /// </summary>
        public event EventHandler<ConnectionEventArgs> ConnectionOpened;

        /// <summary>
        /// This event is raised when a connection has been closed with the remote party.
        /// </summary>
        public event EventHandler<ConnectionEventArgs> ConnectionClosed;

        /// <summary>
        /// Creates a connection with the remote socket.
        /// </summary>
        public void Connect(IPEndPoint endpoint)
        {
            var client = new TcpClient();
            client.Connect(endpoint);
            // Unlike the host-name overload, a failed connect here throws SocketException to the
            // caller.
            Connect(client);
        }

        /// <summary>
        /// Creates a connection with the remote socket.
        /// </summary>
        public void Connect(string hostName, int port)
        {
            var client = new TcpClient();
            try
            {
                client.Connect(hostName,port);
                Connect(client);
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                // A failure is only traced. No event is raised and Active is not changed.
                Trace.WriteLine("Connected failed: " + ex.Message);
            }
        }

        /// <summary>
        /// Creates a connection with the remote socket.
        /// </summary>
        public void Connect(TcpClient client)
        {
            // Client must be assigned before BeginReceive, since Stream reads it. Active must be
            // true so EndReceive keeps re-posting reads.
            Active = true;
            Client = client;
            BeginReceive();

            ConnectionOpened?.Invoke(this, new ConnectionEventArgs(this));
        }

        /// <summary>
        /// Sends the specified message to the remote end point.
        /// </summary>
        public void Send(byte[] message)
        {
            // While inactive, messages are dropped silently and never queued.
            if (!Active)
                return;

            // The write completes in EndSend, and any write failure there closes the connection.
            Stream.BeginWrite(message, 0, message.Length, EndSend, null);
        }

        private void BeginReceive()
        {
            try
            {
                // A fresh buffer is passed as the async state so EndReceive can slice out the
                // bytes actually read.
                var buffer = new byte[ReadBufferSize];
                Stream.BeginRead(buffer, 0, buffer.Length, EndReceive, buffer);
            }
            catch (System.ObjectDisposedException)
            {
                Disconnect();
            }
            catch (System.NullReferenceException)
            {
                Disconnect();
            }
            catch (System.IO.IOException ex)
            {
                Trace.WriteLine(string.Format("IOError: {0}",ex.Message));
                Disconnect();
            }
        }

        private void EndSend(IAsyncResult ar)
        {
            try
            {
                Stream.EndWrite(ar);
            }
            catch (System.ObjectDisposedException)
            {
                Disconnect();
            }
            catch (System.NullReferenceException)
            {
                Disconnect();
            }
            catch (System.IO.IOException)
            {
                Disconnect();
            }
        }

        private void EndReceive(IAsyncResult ar)
        {
            bool received = false;
            try
            {
                if (Stream != null)
                {
                    int count = Stream.EndRead(ar);

                    // A count of zero means the other side has gracefully closed the connection
                    if (count != 0)
                    {
                        // Only the received bytes are copied. For example, 100 bytes read into a
                        // 4096-byte buffer give a 100-byte array.
                        var bytes = (ar.AsyncState as byte[]).Take(count).ToArray();
                        received = true;
                        DataReceived?.Invoke(this, new NetworkDataReceivedEventArgs((IPEndPoint)Client.Client.RemoteEndPoint, bytes));
                        // The next read is posted only after the handlers return, so reads never
                        // overlap. A handler that calls Disconnect ends the loop.
                        if (Active)
                        {
                            if (Connected)
                                BeginReceive();
                        }
                    }
                }
            }
            catch (System.ObjectDisposedException)
            {
            }
            catch (System.NullReferenceException)
            {
            }
            catch (System.IO.IOException ex)
            {
                Trace.WriteLine(string.Format("IOError: {0}", ex.Message));
            }

            // A zero count, a missing stream or any caught exception all end the connection.
            if (!received)
                Disconnect();
        }


        private volatile bool disposed = false;

        public void Disconnect()
        {
            // Active is cleared first so a pending receive does not post another read.
            // ConnectionClosed is raised on every call.
            Active = false;
            if (Client != null)
            {
                Client.Close();
            }
            ConnectionClosed?.Invoke(this, new ConnectionEventArgs(this));
        }


        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The flag is only set when disposing is true.
            if (disposed)
                return;
            if (disposing)
            {
                if (Client != null)
                {
                    Client.Close();
                }
                Client = null;
                disposed = true;
            }
        }
    }
}
