namespace ZALVERO.SummaryReport
{
    /// <summary>
    /// Event-log ids of the summary report's data source. Inside this namespace the name hides
    /// System.Diagnostics.EventLog, which CData also imports.
    /// </summary>
    internal static class EventLog
    {
        internal static class eROID
        {
            internal const int TELERIK_REPORT_ERROR_PROCESSING_DATA = 62006;
        }
    }
}
