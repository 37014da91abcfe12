/*
 * Reads activity log entries for a time window from SQL Server and turns each into a row of
 * display strings for a report table. GetTable builds one query, adds a site filter only for a
 * positive site ID, and reads the rows oldest first. It converts each timestamp from UTC into the
 * site's time zone using the localized "RepDateTime" pattern. The Comment column holds only a
 * localized "Note" marker when any extra text exists. A SqlException is logged and yields an empty
 * list; other exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Resources;
using ServiceLogging;

namespace ZALVERO.ActivityLogData
{
    /// <summary>
    /// One table row; every field is already formatted text, so the report does no conversion of
    /// its own.
    /// </summary>
    class CTableData
    {
        public string DateTime { get; set; }

        public string Activity { get; set; }

        public string By { get; set; }

        public string Comment { get; set; }
    }

    [System.ComponentModel.DataObject]
    class CData
    {
        /// <summary>
        /// The report's data source calls this method by name and supplies arguments under these
        /// exact parameter names.
        /// </summary>
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select)]
        public IList<CTableData> GetTable(string sDBConnection, int iSiteID, DateTime dtStart, DateTime dtEnd, TimeZoneInfo tziSite, ResourceManager LocRM)
        {
            string sMessage = string.Empty; ;
            IList<CTableData> result = new List<CTableData>();

            try
            {
                // Column order matters because the reader uses indexes 0 to 5. The subquery uses
                // the first non-empty full name for activityBy and falls back to the raw value.
                // The LEFT JOIN yields one row per note, or one row with a null note when there is
                // none.
                string sSQL = "SELECT COALESCE(activityNameLoc, activityName), activityDateTime, COALESCE((SELECT TOP 1 userFullName FROM dbo.users WHERE userName = activityBy AND userFullName IS NOT NULL AND userFullName <> ''), activityBy), " +
                    "COALESCE(additionalInfoLoc, additionalInfo), COALESCE(additionalInfoOrigloc, additionalInfoOrig), ALN.actNoteDescription " +
                    "FROM dbo.activitylog AL " +
                    " LEFT JOIN dbo.activityLogNotes ALN ON AL.idActivityLog = ALN.idActivityLog " +
                    "WHERE activityDateTime >= @dtStart AND activityDateTime <= @dtEnd";

                // Zero or a negative ID means no site filter. With a positive ID, entries that
                // have no site are still included.
                if (iSiteID > 0)
                {
                    sSQL += " AND ( AL.idSites IS NULL OR AL.idSites = @iSiteID )";
                }

                sSQL += " ORDER BY AL.activityDateTime ASC;";

                using (SqlConnection conn = new SqlConnection(sDBConnection))
                {
                    using (SqlCommand cmd = new SqlCommand(sSQL, conn))
                    {
                        // Both bounds are sent as culture-independent text without a zone, for
                        // example 14:00 becomes "T14:00:00", and both ends are inclusive.
                        cmd.Parameters.AddWithValue("@dtStart", dtStart.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture));
                        cmd.Parameters.AddWithValue("@dtEnd", dtEnd.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture));
                        if (iSiteID > 0)
                        {
                            cmd.Parameters.AddWithValue("@iSiteID", iSiteID);
                        }
                        conn.Open();
                        using (SqlDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                CTableData row = new CTableData();
                                // The stored time is treated as UTC. The pattern comes from
                                // resources, so the same instant can print differently in each
                                // language.
                                row.DateTime = TimeZoneInfo.ConvertTimeFromUtc(reader.GetDateTime(1), tziSite).ToString(LocRM.GetString("RepDateTime"));
                                row.Activity = reader.GetString(0);
                                row.By = reader.GetString(2);

                                // Only the presence of localized or original info, the
                                // original-locale info, or a note text is checked; none of that
                                // text is shown.
                                if (reader.IsDBNull(3) && reader.IsDBNull(4) && reader.IsDBNull(5))
                                {
                                    row.Comment = string.Empty;
                                }
                                else
                                {
                                    row.Comment = LocRM.GetString("Note");
                                }

                                result.Add(row);
                            }
                            return result;
                        }
                    }
                }
            }
            catch (SqlException Ex)
            {
                sMessage = Ex.Message;
                // Logged with event ID 45006. The caller gets an empty table instead of an
                // exception.
                CLogIF.WriteEventLogEntry(sMessage, System.Diagnostics.EventLogEntryType.Error, 45006);
                return new List<CTableData>();
            }
        }
    }
}
