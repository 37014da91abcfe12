/*
 * Event data that carries the TcpNetworkClient a connection event refers to. The setter is
 * private, so the client cannot be changed after the constructor assigns it.
 */
namespace Selmetra.Diagnostics
{
    using System;

	public class ConnectionEventArgs : EventArgs
	{
        private TcpNetworkClient m_connection;

        public TcpNetworkClient Connection
        {
            get
            {
                return m_connection;
            }

            private set
            {
                m_connection = value;
            }
        }
		
		public ConnectionEventArgs(TcpNetworkClient connection)
		{
            this.Connection = connection;
		}
	}
}
