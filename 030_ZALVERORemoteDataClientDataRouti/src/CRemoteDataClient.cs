using System;
using System.ServiceModel;
using ZALVERO.RemoteDataClient.DataRoutingService;

namespace ZALVERO.RemoteDataClient
{
    /// <summary>
    /// Client of the remote data routing service for one system (remote server GUID). The service
    /// address is the client endpoint of contract DataRoutingService.IDataRoutingInterface in the
    /// program's configuration file.
    /// </summary>
    public class CRemoteDataClient : IDisposable
    {
        /// <summary>
        /// A data file fetched from the routing service.
        /// </summary>
        public class CDataFile
        {
            public byte[] bytData;
            public string sFileName;
            public bool bCurrentAll;
            public DateTime dtDataRead;
        }

        /// <summary>
        /// A CR2 configuration to store on the routing service.
        /// </summary>
        public class CCR2Config
        {
            public byte[] bytSetup;
            public ushort iCheckSum;
            public byte byteIDsCRC;
        }

        private readonly Guid systemId;
        private DataRoutingInterfaceClient client;

        public CRemoteDataClient(Guid systemId)
        {
            this.systemId = systemId;
            this.client = new DataRoutingInterfaceClient();
        }

        /// <summary>
        /// The next data file queued for the serial, or null when none is left.
        /// </summary>
        public CDataFile GetData(string serial)
        {
            DataFile file = this.client.GetData(serial, this.systemId);
            if (file == null)
                return null;

            return new CDataFile { bytData = file.Data, sFileName = file.FileName, bCurrentAll = file.CurrentAll, dtDataRead = file.DataRead };
        }

        public void ClearData(string fileName)
        {
            this.client.ClearData(fileName);
        }

        /// <summary>
        /// The iSense settings block held for the serial; empty when the service holds none.
        /// </summary>
        public byte[] ReadISenseSettings(string serial)
        {
            SettingsFile settings = this.client.ReadSettings(serial, this.systemId);
            return settings == null || settings.Data == null ? new byte[0] : settings.Data;
        }

        public void WriteSettings(string serial, byte[] settings)
        {
            this.client.WriteSettings(serial, this.systemId, new SettingsFile { Data = settings });
        }

        public void WriteSettings(string serial, CCR2Config config)
        {
            this.client.WriteSettings(serial, this.systemId, new SettingsFile { Data = config.bytSetup, CheckSum = config.iCheckSum, IDsCRC = config.byteIDsCRC });
        }

        public void Dispose()
        {
            if (this.client == null)
                return;

            try
            {
                if (this.client.State == CommunicationState.Faulted)
                    this.client.Abort();
                else
                    this.client.Close();
            }
            catch (CommunicationException)
            {
                this.client.Abort();
            }
            catch (TimeoutException)
            {
                this.client.Abort();
            }
            this.client = null;
        }
    }
}
