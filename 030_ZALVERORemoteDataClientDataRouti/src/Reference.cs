namespace ZALVERO.RemoteDataClient.DataRoutingService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="DataRoutingService.IDataRoutingInterface")]
    public interface IDataRoutingInterface {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataRoutingInterface/GetData", ReplyAction="http://tempuri.org/IDataRoutingInterface/GetDataResponse")]
        ZALVERO.RemoteDataClient.DataRoutingService.DataFile GetData(string serial, System.Guid systemId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataRoutingInterface/ClearData", ReplyAction="http://tempuri.org/IDataRoutingInterface/ClearDataResponse")]
        bool ClearData(string filename);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataRoutingInterface/ReadSettings", ReplyAction="http://tempuri.org/IDataRoutingInterface/ReadSettingsResponse")]
        ZALVERO.RemoteDataClient.DataRoutingService.SettingsFile ReadSettings(string serial, System.Guid systemId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataRoutingInterface/WriteSettings", ReplyAction="http://tempuri.org/IDataRoutingInterface/WriteSettingsResponse")]
        bool WriteSettings(string serial, System.Guid systemId, ZALVERO.RemoteDataClient.DataRoutingService.SettingsFile data);
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class DataRoutingInterfaceClient : System.ServiceModel.ClientBase<ZALVERO.RemoteDataClient.DataRoutingService.IDataRoutingInterface>,ZALVERO.RemoteDataClient.DataRoutingService.IDataRoutingInterface {
        
        public DataRoutingInterfaceClient() {
        }
        
        public DataRoutingInterfaceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public DataRoutingInterfaceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public DataRoutingInterfaceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public DataRoutingInterfaceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public ZALVERO.RemoteDataClient.DataRoutingService.DataFile GetData(string serial, System.Guid systemId) {
            return base.Channel.GetData(serial, systemId);
        }
        
        public bool ClearData(string filename) {
            return base.Channel.ClearData(filename);
        }
        
        public ZALVERO.RemoteDataClient.DataRoutingService.SettingsFile ReadSettings(string serial, System.Guid systemId) {
            return base.Channel.ReadSettings(serial, systemId);
        }
        
        public bool WriteSettings(string serial, System.Guid systemId, ZALVERO.RemoteDataClient.DataRoutingService.SettingsFile data) {
            return base.Channel.WriteSettings(serial, systemId, data);
        }
    }
}
