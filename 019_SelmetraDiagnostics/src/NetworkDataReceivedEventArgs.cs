/*
 * Event data for bytes received from a network endpoint: the source IPEndPoint and the payload.
 * Only the constructor sets them, so they are read-only to handlers.
 */
namespace Selmetra.Diagnostics
{
    using System.Net;

	public class NetworkDataReceivedEventArgs : System.EventArgs
	{
		private byte[] m_data;
		private IPEndPoint m_source;

		public byte[] Data
		{
			get
			{
				return m_data;
			}

			private set
			{
				m_data = value;
			}
		}

		public IPEndPoint Source
		{
			get
			{
				return m_source;
			}

			private set
			{
				m_source = value;
			}
		}
		
		public NetworkDataReceivedEventArgs(IPEndPoint source, byte[] data)
		{
			this.Data = data;
			this.Source = source;
		}
	}
}
