using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace ZALVERO.ArchiveCommandClient.TELLERAArchiveService
{
    /// <summary>
    /// Client side of the archive service's contract (IArchiveCommandInterface in
    /// TELLERAArchiveService.exe): the same contract and data-contract names and namespaces, with
    /// arrays for the service's lists.
    /// </summary>
    [DataContract(Name = "Result", Namespace = "http://schemas.datacontract.org/2004/07/ZALVERO.ArchiveCommandInterface")]
    public enum Result
    {
        [EnumMember] Success,
        [EnumMember] Started,
        [EnumMember] Busy,
        [EnumMember] Error,
        [EnumMember] AuthenticationFailure
    }

    /// <summary>
    /// Complete is the client's name for the service's Success.
    /// </summary>
    [DataContract(Name = "JOBSTATUS", Namespace = "http://schemas.datacontract.org/2004/07/ZALVERO.ArchiveDatabaseTypes")]
    public enum JOBSTATUS
    {
        [EnumMember] Success = 0,
        [EnumMember] Active = 1,
        [EnumMember] FileError = 3,
        [EnumMember] SQLError = 4,
        [EnumMember] TimeOut = 5,
        Complete = Success
    }

    [DataContract(Name = "CJobLogEntry", Namespace = "http://schemas.datacontract.org/2004/07/ZALVERO.ArchiveCommandInterface")]
    public class CJobLogEntry
    {
        [DataMember] public bool Archive { get; set; }
        [DataMember] public string ArchiveFileName { get; set; }
        [DataMember] public string ArchiveJobName { get; set; }
        [DataMember] public DateTime ArchiveOverlap { get; set; }
        [DataMember] public DateTime JobTime { get; set; }
        [DataMember] public bool ArchiveRestored { get; set; }
        [DataMember] public JOBSTATUS JobStatus { get; set; }
    }

    [DataContract(Name = "CScheduleEntry", Namespace = "http://schemas.datacontract.org/2004/07/ZALVERO.ArchiveCommandInterface")]
    public class CScheduleEntry
    {
        [DataMember] public bool Archive { get; set; }
        [DataMember] public DateTime ArchiveOverlap { get; set; }
        [DataMember] public DateTime ScheduleInterval { get; set; }
        [DataMember] public DateTime NextScheduledRun { get; set; }
        [DataMember] public string ScheduleName { get; set; }
        [DataMember] public bool OverwriteFile { get; set; }
        [DataMember] public int ID { get; set; }
    }

    [ServiceContract(Namespace = "http://the-renberio.TELLERA.ArchiveCommands", ConfigurationName = "TELLERAArchiveService.IArchiveCommandInterface")]
    public interface IArchiveCommandInterface
    {
        [OperationContract]
        Result Archive(string sName, bool bWait);

        [OperationContract]
        Result GetJobLog(out CJobLogEntry[] JobLog);

        [OperationContract]
        Result GetSchedule(out CScheduleEntry[] Schedule);

        [OperationContract]
        Result Login(string sUser, string sPassword);

        [OperationContract]
        Result RestoreArchive(string sFileName, string sDataBase, bool bWait);

        [OperationContract]
        Result RestoreBackup(string sFileName, bool bWait);

        [OperationContract]
        Result WriteSchedule(CScheduleEntry ScheduleEntry);
    }

    /// <summary>
    /// There is no application configuration file, so the binding is made here, the same as the
    /// service's: TCP without security (it carries the session the service's login needs) and
    /// about 20 MB for messages. The configuration name is kept for callers and not read.
    /// The contract flows no transactions; Mono's TCP binding adds a transaction-flow element
    /// anyway, whose channel factory leaves a transaction of its own as the ambient one on the
    /// opening thread (every later SqlConnection there tries to enlist in it), so it is left out.
    /// </summary>
    public class ArchiveCommandInterfaceClient : ClientBase<IArchiveCommandInterface>, IArchiveCommandInterface
    {
        public ArchiveCommandInterfaceClient(string endpointConfigurationName, string remoteAddress)
            : base(CreateBinding(), new EndpointAddress(remoteAddress))
        {
        }

        private static Binding CreateBinding()
        {
            var binding = new NetTcpBinding(SecurityMode.None);
            binding.MaxReceivedMessageSize = 20000000;
            binding.MaxBufferPoolSize = 20000000;
            binding.ReaderQuotas.MaxArrayLength = 20000000;
            binding.ReaderQuotas.MaxStringContentLength = 20000000;
            var elements = binding.CreateBindingElements();
            elements.Remove(elements.Find<TransactionFlowBindingElement>());
            return new CustomBinding(elements);
        }

        public Result Archive(string sName, bool bWait) { return Channel.Archive(sName, bWait); }

        public Result GetJobLog(out CJobLogEntry[] JobLog) { return Channel.GetJobLog(out JobLog); }

        public Result GetSchedule(out CScheduleEntry[] Schedule) { return Channel.GetSchedule(out Schedule); }

        public Result Login(string sUser, string sPassword) { return Channel.Login(sUser, sPassword); }

        public Result RestoreArchive(string sFileName, string sDataBase, bool bWait) { return Channel.RestoreArchive(sFileName, sDataBase, bWait); }

        public Result RestoreBackup(string sFileName, bool bWait) { return Channel.RestoreBackup(sFileName, bWait); }

        public Result WriteSchedule(CScheduleEntry ScheduleEntry) { return Channel.WriteSchedule(ScheduleEntry); }
    }
}
