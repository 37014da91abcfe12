/*
 * Reads and updates the report tables for the report handler. ReportsToRun finds the reports that
 * are due. GetRunReports loads each due report's schedule and time zone so the handler can work
 * out the next run. UpdateRunReport writes that next run back. FixCorruptedSchedules clears
 * schedules that have fallen behind by more than one interval and returns their titles for a
 * warning. In ReportsToRun and FixCorruptedSchedules, SQL errors are logged and give an empty
 * result.
 */
using ServiceLogging;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using ZALVERO.WebLogDatabaseTypes;

namespace ZALVERO.ReportHandlerLib
{
    class DataAccess : CommonDataAccess
    {
        /// <summary>
        /// Maps idReport to idReportType for each report whose nextReportRun is earlier than time.
        /// Rows with a NULL nextReportRun are unscheduled and never returned.
        /// </summary>
        internal static Dictionary<int, int> ReportsToRun(string dbConnection, DateTime time)
        {
            try
            {
                using (var connection = new SqlConnection(dbConnection))
                {
                    string sQuery = "SELECT idReport, idReportType FROM dbo.customReports " +
                        "WHERE nextReportRun IS NOT NULL AND nextReportRun < @time;";
                    using (var command = new SqlCommand(sQuery, connection))
                    {
                        // DateTime2 keeps the full precision of time, so the comparison is not
                        // rounded to the older datetime type's steps.
                        command.Parameters.Add(new SqlParameter("@time", SqlDbType.DateTime2) { Value = time });
                        connection.Open();
                        using (SqlDataReader reader = command.ExecuteReader())
                        {
                            var list = new Dictionary<int, int>();

                            while (reader.Read())
                            {
                                list.Add(reader.GetInt32(0), reader.GetInt32(1));
                            }

                            return list;
                        }
                    }
                }

            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, System.Diagnostics.EventLogEntryType.Error, 25602);
                // An empty dictionary makes the scheduler tick start nothing, instead of the
                // exception reaching the timer thread.
                return new Dictionary<int, int>();
            }
        }

        internal static void UpdateRunReport(string dbConnection, CompletedReport runReport)
        {
            string sQuery = "UPDATE  dbo.customReports SET nextReportRun = @time WHERE idReport = @idReport;";
            var parameters = new List<SqlParameter>();

            // DateTime.MinValue is stored as NULL. This unschedules the report, so ReportsToRun
            // and GetRunReports skip it from then on.
            parameters.Add(new SqlParameter
            {
                ParameterName = "@time",
                SqlDbType = SqlDbType.DateTime2,
                Value = runReport.nextReportRun == DateTime.MinValue ? DBNull.Value : (object)runReport.nextReportRun
            });
            parameters.Add(new SqlParameter("@idReport", runReport.idReport));

            ExecuteNonQuery(dbConnection, sQuery, parameters);
        }

        internal static string FixCorruptedSchedules(string dbConnection)
        {
            //check that the report scheduler hasn't stopped working
            string sUserReport = string.Empty;
            try
            {
                using (var connection = new SqlConnection(dbConnection))
                {

                    // Both statements use the same condition, so the titles returned are exactly
                    // the rows set to NULL. The condition is true when nextReportRun plus the
                    // interval, in minutes, is earlier than now. The interval is counted from SQL
                    // Server's day 0. The shared 1999-12-31 base cancels out on both sides.
                    // Example: with nextReportRun at yesterday 08:00 and a one-day interval of
                    // 1440 minutes, the schedule is cleared once the current UTC time passes today
                    // 08:00.
                    string sQuery = "SELECT idReport, reportUserTitle FROM dbo.customReports " +
                        "WHERE nextReportRun IS NOT NULL AND " +
                        "DATEDIFF(mi, '1999-12-31', nextReportRun) + DATEDIFF(mi, 0, reportInterval) < " +
                        "DATEDIFF(mi, '1999-12-31', GETUTCDATE());" +
                        " UPDATE dbo.customReports SET nextReportRun = NULL " +
                        "WHERE nextReportRun IS NOT NULL AND " +
                        "DATEDIFF(mi, '1999-12-31', nextReportRun) + DATEDIFF(mi, 0, reportInterval) < " +
                        "DATEDIFF(mi, '1999-12-31', GETUTCDATE());";

                    using (var command = new SqlCommand(sQuery, connection))
                    {
                        connection.Open();

                        using (SqlDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // Untitled reports are listed by ID. Each entry is followed by ",
                                // ", so a non-empty result ends in a comma and a space.
                                if (reader.IsDBNull(1))
                                {
                                    sUserReport = sUserReport + reader.GetInt32(0).ToString() + ", ";
                                }
                                else
                                {
                                    sUserReport = sUserReport + reader.GetString(1) + ", ";
                                }
                            }
                        }
                    }
                }
                return sUserReport;
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, System.Diagnostics.EventLogEntryType.Error, 25604);
                // An empty string means nothing was cleared, so the caller writes no activity log
                // entry.
                return string.Empty;
            }
        }

        /// <summary>
        /// Get the list of reports that are stored in the database
        /// </summary>
        /// <returns></returns>
        internal static List<ReportListItem> GetReports(string dbConnection)
        {
            string sQuery = "SELECT idReportType, reportName FROM dbo.reportTypes;";

            return GetDataObjects<ReportListItem>(dbConnection, sQuery, (IEnumerable<SqlParameter>)null);
        }

        /// <summary>
        /// Get the list of reports that are to be run
        /// </summary>
        /// <returns></returns>
        internal static List<CompletedReport> GetRunReports(string dbConnection, DateTime time)
        {
            // The subquery takes the time zone of one site linked through reportSettings. It gives
            // NULL when no site is linked, and NewReportTime then uses the local time zone. A NULL
            // nextReportRun fails the comparison, so unscheduled reports are excluded.
            string sQuery = "SELECT CR.idReport, nextReportRun, reportInterval, (SELECT TOP 1 timeZone FROM dbo.sites ST JOIN dbo.reportSettings RS ON RS.idSite = ST.idSites WHERE RS.idReport = CR.idReport) AS timeZone FROM dbo.customReports CR WHERE nextReportRun < @time;";

            return GetDataObjects<CompletedReport>(dbConnection, sQuery,
                new[] { new SqlParameter( "@time", time) });
        }

        public class ReportListItem
        {
            public int idReportType { get; set; }

            /// <summary>
            /// Property names match the selected column names.
            /// </summary>
            public string reportName { get; set; }
        }

        public class CompletedReport
        {
            public int idReport { get; set; }
            public DateTime nextReportRun { get; set; }
            /// <summary>
            /// Holds an interval as an offset from 1900-01-01 in years, months, days and hours, as
            /// read by NewReportTime. For example, 1900-01-08 00:00 means seven days.
            /// DateTime.MinValue means no further runs.
            /// </summary>
            public DateTime reportInterval { get; set; }
            public string timeZone { get; set; }
        }
    }
}
