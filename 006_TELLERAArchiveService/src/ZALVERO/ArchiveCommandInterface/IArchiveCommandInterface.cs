/*
 * Defines the WCF contract through which clients log in, start archive runs, restore archives or
 * backups, read the job log and schedule, and write a schedule entry. Every operation reports its
 * outcome as a Result value, and the two list queries return their data through out parameters.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading.Tasks;

using ZALVERO.ArchiveDatabaseTypes;

namespace ZALVERO.ArchiveCommandInterface
{
    public enum Result { Success, Started, Busy, Error, AuthenticationFailure }

    [ServiceContract(Namespace = "http://the-renberio.TELLERA.ArchiveCommands")]
    public interface IArchiveCommandInterface
    {
        [OperationContract]
        Result Archive(string sName, bool bWait);

        [OperationContract]
        Result GetJobLog(out List<CJobLogEntry> JobLog);

        [OperationContract]
        Result GetSchedule(out List<CScheduleEntry> Schedule);

        [OperationContract]
        Result Login(string sUser, string sPassword);

        [OperationContract]
        Result RestoreArchive(string sFileName, string sDataBase, bool bWait);

        [OperationContract]
        Result RestoreBackup(string sFileName, bool bWait);

        [OperationContract]
        Result WriteSchedule(CScheduleEntry ScheduleEntry);
    }
}
