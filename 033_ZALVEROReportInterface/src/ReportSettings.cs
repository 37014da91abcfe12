namespace ZALVERO.ReportInterface
{
    /// <summary>
    /// A helper class for Sql datareader to build a ReportSettings object
    /// </summary>
    public class ReportSettings
    {
        /// <summary>
        /// the report name
        /// </summary>
        public string reportUserTitle { get; set; }
        /// <summary>
        /// Whether the report author is an admin
        /// </summary>
        public string admin { get; set; }
        /// <summary>
        /// the report type id
        /// </summary>
        public int idReportType { get; set; }
    }
}
