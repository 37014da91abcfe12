/*
 * Generic event data for bytes a server received from one client: Source is the sending TClient
 * and Data is the payload. Only the constructor assigns either of them.
 */
namespace Selmetra.Diagnostics
{
    using System;

	public class ServerDataReceivedEventArgs<TClient> : EventArgs where TClient : TcpNetworkClient, new()
	{
        private byte[] m_data;
        private TClient m_source;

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

        public TClient Source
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
		
		/// <summary>
		/// Arguments are client first, then data. The array is kept by reference, not copied.
		/// </summary>
		public ServerDataReceivedEventArgs(TClient source, byte[] data)
		{
            this.Data = data;
            this.Source = source;
		}
	}
}
