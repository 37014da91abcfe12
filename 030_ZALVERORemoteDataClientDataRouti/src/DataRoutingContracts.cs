namespace ZALVERO.RemoteDataClient.DataRoutingService {
    /// <summary>
    /// One data file queued on the routing service for a device: the raw packets it received,
    /// the name to clear it by, whether it holds the device's current readings, and when it was read.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="DataFile", Namespace="http://schemas.datacontract.org/2004/07/ZALVERO.DataRouting")]
    public partial class DataFile {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] Data { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FileName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CurrentAll { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime DataRead { get; set; }
    }

    /// <summary>
    /// The settings block held on the routing service for a device, with the checksums of a CR2
    /// configuration.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="SettingsFile", Namespace="http://schemas.datacontract.org/2004/07/ZALVERO.DataRouting")]
    public partial class SettingsFile {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] Data { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public ushort CheckSum { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte IDsCRC { get; set; }
    }
}
