/*
 * Event data that pairs an INetworkClient with a byte payload. Both properties have public
 * setters, so handlers can replace either value after construction.
 */
namespace Selmetra.Diagnostics
{
    using System;

	public class NetworkClientDataEventArgs : EventArgs
	{
        private INetworkClient m_client;
        private byte[] m_data;

        public INetworkClient CommunicationsClient
        {
            get
            {
                return m_client;
            }

            set
            {
                m_client = value;
            }
        }

        public byte[] Data
        {
            get
            {
                return m_data;
            }

            set
            {
                m_data = value;
            }
        }
		
		public NetworkClientDataEventArgs(INetworkClient client, byte[] data)
		{
            this.CommunicationsClient = client;
            // The array reference is stored as given. Changes the caller makes to that array
            // afterwards show through Data.
            this.Data = data;
		}
	}
}
