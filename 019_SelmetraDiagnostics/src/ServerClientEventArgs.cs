/*
 * Generic event data naming one server-side client of type TClient. TClient must derive from
 * TcpNetworkClient and have a parameterless constructor, and Source is fixed at construction.
 */
namespace Selmetra.Diagnostics
{
    using System;

	public class ServerClientEventArgs<TClient> : EventArgs where TClient : TcpNetworkClient, new()
	{
        private TClient m_source;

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
		
		public ServerClientEventArgs(TClient source)
		{
            this.Source = source;
		}
	}
}
