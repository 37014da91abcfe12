/*
 * FileError is pinned to 3, so SQLError is 4, TimeOut 5, and 2 is unused.
 */
namespace ZALVERO.ArchiveDatabaseTypes
{
    public enum JOBSTATUS{Success, Active, FileError=3, SQLError, TimeOut}
}
