/*
 * Wraps one accepted socket with a fixed 10240-byte receive buffer and an expiry two minutes after
 * construction, and offers ASCII sending, closed-peer detection and reading the JSON command from
 * the buffer.
 */
using System;
using System.Net.Sockets;
using System.Text;
using ServiceLogging;
using ZALVERO.NotionProJsonLib;

namespace ZALVERO.NotionConnectionLib
{
  public class NotionConnection : IDisposable {

    private bool disposed = false;

    public Socket socket;
    public int dataLen;
    public byte [] rxData = new byte[10240];
    public JSONEncoding jsonEncoding = new JSONEncoding();

    public NotionConnection(Socket socket) {
      this.socket = socket;
      dataLen = 0;
      ExpireTime = DateTime.Now.AddMinutes(2);
    }

    ~NotionConnection() {
      Dispose();
    }

    public JsonCommand command {
      get {
        // The whole buffer is decoded on every get, and Post is returned when no JSON can be
        // extracted.
        if (jsonEncoding.ExtractJSON(Encoding.ASCII.GetString(rxData)))
          return jsonEncoding.GetCommand();
        return JsonCommand.Post;
      }
    }

    public DateTime ExpireTime { get; private set; }

    public bool Disconnected {
      get {
        // Readable with zero bytes available means the peer has closed the connection.
        return disposed || socket == null || (socket.Poll(1, SelectMode.SelectRead) && socket.Available == 0);
      }
    }

    public bool Disposed { get { return disposed; } }

			public void Send(string msg) {
				socket.Send(Encoding.ASCII.GetBytes(msg));
				CLogIF.WriteDebugLine("Send: " + msg);
			}

		public void Dispose() {
			if (!disposed) {
				// Setting the flag first lets repeated calls, including the finalizer's, dispose
				// the socket only once.
				disposed = true;

				if (socket != null) {
					socket.Dispose();
				}
			}
		}
	}

}
