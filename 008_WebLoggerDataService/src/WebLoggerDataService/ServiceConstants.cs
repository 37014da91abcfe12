using ZALVERO.WebLogDatabaseTypes;

namespace WebLoggerDataService
{
    /// <summary>
    /// The 64-byte block lists of CR2 records.
    /// </summary>
    internal static class CR2Data
    {
        /// <summary>
        /// Block index to the number of additional blocks that follow it.
        /// </summary>
        internal class CAdditionalBlocks : System.Collections.Generic.Dictionary<int, int>
        {
        }
    }

    internal static class CApp
    {
        /// <summary>
        /// The GPRS collector's settings (collectionIntervalSeconds) in the app data folder.
        /// </summary>
        internal const string GPRS_SERVICE_SETTINGS_FILE_NAME = "GprsCollector.xml";
    }

    internal static class CUtilities
    {
        /// <summary>
        /// ISO 8601 date and time without a zone; callers append "Z" to UTC values.
        /// </summary>
        internal const string ISO_8601_DATETIME_FORMAT_STRING = "yyyy-MM-dd'T'HH:mm:ss";
    }

    /// <summary>
    /// Activity types of the service's own activity-log entries.
    /// </summary>
    internal static class LogImportance
    {
        internal const int Normal = (int)ACTIVITYTYPE.SystemStart;
    }
}

/// <summary>
/// Event log ids of the service's own failures.
/// </summary>
internal enum EventIDs
{
    Listener_Failure = 4001,
    General_DataError = 4005,
    MPS_Optimal_Limits_DB_failure = 4010,
    MPS_Optimal_Limits_setting_failure = 4011
}

namespace TELLERA.EventLogData
{
    /// <summary>
    /// Activity types of the data service's start and stop entries.
    /// </summary>
    internal enum EventLogEvents
    {
        Shutdown = ZALVERO.WebLogDatabaseTypes.ACTIVITYTYPE.SystemStop
    }
}
