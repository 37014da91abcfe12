namespace Selmetra.Diagnostics
{
   using System;
   using System.Collections.ObjectModel;
   using System.Diagnostics;
   using System.Net.Sockets;

   /// <summary>
   /// Represents a TCP connection listener.
   /// </summary>
   /// <typeparam name="TClient">
   /// Specifies the <see cref="TcpNetworkClient"/> or one of its inheriting types. This is required for interface consistency.
   /// </typeparam>
   public class TcpServer<TClient> : IDisposable where TClient : TcpNetworkClient, new()
   {
      #region Fields

      /// <summary>
      /// Indicates whether this instance has been disposed.
      /// </summary>
      private volatile bool isDisposed;
      #endregion

      #region Events

      /// <summary>
      /// Occurs when data is received on the network stream.
      /// </summary>
      public event EventHandler<ServerDataReceivedEventArgs<TClient>> DataReceived;

      /// <summary>
      /// Occurs when a client connection is established.
      /// </summary>
      public event EventHandler<ServerClientEventArgs<TClient>> ClientAdded;

      /// <summary>
      /// Occurs when a client connection is removed.
      /// </summary>
      public event EventHandler<ServerClientEventArgs<TClient>> ClientRemoved;
      #endregion
      #region Properties

      /// <summary>
      /// Gets the TCP listener.
      /// </summary>
      private TcpListener Listener { get; set; }

      /// <summary>
      /// Gets the clients.
      /// </summary>
      public Collection<TClient> Connections { get; private set; }

      /// <summary>
      /// Gets the server port.
      /// </summary>
      private int Port { get; set; }

      /// <summary>
      /// Gets whether the server is active.
      /// </summary>
      public bool Active { get; private set; }
      #endregion

      #region Constructors

      /// <summary>
      /// Initializes a new instance of the <see cref="TcpServer{TClient}"/> class.
      /// </summary>
      public TcpServer()
      {
         Connections = new Collection<TClient>();
      }
      #endregion

      #region Methods
      /// <summary>
      /// Start the TCP listener.
      /// </summary>
      /// <param name="port">portNumber</param>
      public void StartServer(int port)
      {
         Active = true;
         Port = port;
         Listener = TcpListener.Create(Port);
         Action action = new Action(Listen);
         action.BeginInvoke(ListenCallback, action);
      }

      /// <summary>
      /// Close the TCP listener.
      /// </summary>
      public void StopServer()
      {
         Active = false;

         if (Listener != null)
         {
            Listener.Stop();
         }

         lock (Connections)
         {
            foreach (TClient connection in Connections)
            {
               connection.DataReceived -= Connection_DataReceived;
               connection.ConnectionClosed -= Connection_ConnectionClosed;
               connection.Dispose();
            }

            Connections.Clear();
         }
      }

      /// <summary>
      /// Listens for clients.
      /// </summary>
      private void Listen()
      {
         Listener.Start();

         while (Active)
         {
            try
            {
               TcpClient client = Listener.AcceptTcpClient();

               Action<TcpClient> action = new Action<TcpClient>(NewConnection);
               action.BeginInvoke(client, AcceptCallback, action);
            }
            catch (SocketException e)
            {
               Trace.WriteLine(string.Format("TcpServer: {0}", e.Message));
            }
         }
      }

      /// <summary>
      /// Handles a new connection.
      /// </summary>
      /// <param name="client">
      /// Specifies the <see cref="TcpClient"/>.
      /// </param>
      private void NewConnection(TcpClient client)
      {
         TClient connection = new TClient();

         StartConnection(connection);
         connection.Connect(client);
         ClientAdded?.Invoke(this, new ServerClientEventArgs<TClient>(connection));
      }

      /// <summary>
      /// Adds a connection and listens for data
      /// </summary>
      /// <param name="connection">
      /// Specifies a <see cref="TcpNetworkClient"/>.
      /// </param>
      private void StartConnection(TClient connection)
      {
         lock (Connections)
         {
            Connections.Add(connection);
         }

         connection.DataReceived += Connection_DataReceived;
         connection.ConnectionClosed += Connection_ConnectionClosed;
      }

      /// <summary>
      /// Stops listening for data and removes the connection.
      /// </summary>
      /// <param name="connection">
      /// Specifies a <see cref="TcpNetworkClient"/>.
      /// </param>
      private void EndConnection(TClient connection)
      {
         connection.DataReceived -= Connection_DataReceived;
         connection.ConnectionClosed -= Connection_ConnectionClosed;

         lock (Connections)
         {
            Connections.Remove(connection);
         }
         ClientRemoved?.Invoke(this, new ServerClientEventArgs<TClient>(connection));
      }

      /// <summary>
      /// Handles the <see cref="TcpNetworkClient.ConnectionClosed"/> event of a TCP client.
      /// </summary>
      /// <param name="sender">
      /// The event source object.
      /// </param>
      /// <param name="e">
      /// The event data.
      /// </param>
      private void Connection_ConnectionClosed(object sender, ConnectionEventArgs e)
      {
         EndConnection(e.Connection as TClient);
      }

      /// <summary>
      /// Handles the <see cref="TcpNetworkClient.DataReceived"/> event of a client connection.
      /// </summary>
      /// <param name="sender">
      /// The event source object.
      /// </param>
      /// <param name="e">
      /// The event data.
      /// </param>
      protected virtual void Connection_DataReceived(object sender, NetworkDataReceivedEventArgs e)
      {
         DataAvailable(sender as TClient, e.Data);
      }

      /// <summary>
      /// Provides data available events to classes that subclass the <see cref="TcpServer{TClient}"/> class.
      /// </summary>
      /// <param name="connection">
      /// Specifies a <see cref="TClient"/>.
      /// </param>
      /// <param name="data">
      /// Specifies an array of bytes of length n.
      /// </param>
      protected virtual void DataAvailable(TClient connection, byte[] data)
      {
         DataReceived?.Invoke(this, new ServerDataReceivedEventArgs<TClient>(connection, data));
      }

      /// <summary>
      /// Method provides exception handling for the <see cref="NewConnection"/> method.
      /// </summary>
      /// <param name="result">
      /// Specifies the execution status.
      /// </param>
      private void AcceptCallback(IAsyncResult result)
      {
         try
         {
            (result.AsyncState as Action<TcpClient>).EndInvoke(result);
         }
         catch (ObjectDisposedException)
         {
         }
      }

      /// <summary>
      /// Method provides exception handling for the <see cref="Listen"/> or any method passed in to a <see cref="Action"/> constructor.
      /// </summary>
      /// <param name="result">
      /// Specifies the execution status.
      /// </param>
      private void ListenCallback(IAsyncResult result)
      {
         try
         {
            (result.AsyncState as Action).EndInvoke(result);
         }
         catch (ObjectDisposedException)
         {
         }
      }

      /// <summary>
      /// Frees resources used by this instance.
      /// </summary>
      public void Dispose()
      {
         Dispose(true);
      }

      /// <summary>
      /// Frees resources used by this instance.
      /// </summary>
      /// <param name="disposing">
      /// If true, indicates this method is being called by user code, if false the method is being called by a finalizer.
      /// </param>
      protected virtual void Dispose(bool disposing)
      {
         if (isDisposed)
         {
            return;
         }

         if (disposing)
         {
            if (Listener != null)
            {
               Listener.Server.Dispose();
            }
            if (Connections.Count > 0)
            {
               foreach (TClient connection in Connections)
               {
                  connection.DataReceived -= Connection_DataReceived;
                  connection.ConnectionClosed -= Connection_ConnectionClosed;
                  connection.Dispose();
               }
            }

            Connections.Clear();
            isDisposed = true;
         }
      }
      #endregion
   }

   /// <summary>
   /// Represents extended arguments used by the <see cref="SelmetraDiagnostics.MessageAvailable"/> event.
   /// </summary>
   public class DiagnosticEventArgs : EventArgs
   {
      #region Properties

      /// <summary>
      /// Gets the event level.
      /// </summary>
      public EventLogEntryType Level { get; private set; }

      /// <summary>
      /// Gets the messages.
      /// </summary>
      public string Message { get; private set; }
      #endregion

      #region Constructors

      /// <summary>
      /// Initializes a new instance of the <see cref="DiagnosticEventArgs"/> class.
      /// </summary>
      /// <param name="message">
      /// Specifies the message.
      /// </param>
      /// <param name="level">
      /// Specifies the event level.
      /// </param>
      public DiagnosticEventArgs(string message, EventLogEntryType level)
      {
         Level = level;
         Message = message;
      }
      #endregion
   }
}
