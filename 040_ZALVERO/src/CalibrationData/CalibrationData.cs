/*
 * Builds the rows of a sensor calibration due-date table for one report, as a Select method the
 * report engine calls by name. GetTable reads the report's start setting, then picks its sensor
 * source: an explicit sensor list in reportSettings, or else a site's grid sensors or a logical
 * group's sensors. It then appends the out-of-service, deleted and due-date filters to that query
 * and maps each row into a TableData. One SqlCommand and its parameters are reused across all the
 * queries on one open connection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using ServiceLogging;

namespace ZALVERO.CalibrationData
{
    class TableData
    {
        public string calDue { get; set; }
        public string sensorName { get; set; }
        public string serialNumber { get; set; }
    }

    [DataObject]
    class Data
    {
        [DataObjectMethod(DataObjectMethodType.Select)]
        public IList<TableData> GetTable(string dbConnection, int idReport, bool outOfService, DateTime start, DateTime end, TimeZoneInfo siteTimeZone)
        {
            IList<TableData> xTableData = new List<TableData>();
            try
            {
                using (SqlConnection con = new SqlConnection(dbConnection))
                {
                    string SqlTemplate = "SELECT reportStart FROM dbo.customReports WHERE idReport = @idReport;";
                    using (SqlCommand cmd = new SqlCommand(SqlTemplate, con))
                    {
                        cmd.Parameters.AddWithValue("@idReport", idReport);
                        con.Open();
                        object report_start = cmd.ExecuteScalar();
                        // ExecuteScalar gives null when the report row is missing and DBNull when
                        // reportStart is empty; in either case the report gets no lower date
                        // bound.
                        bool hasStart = !(report_start is DBNull || report_start == null);
                        if (!hasStart)
                        {
                            // Without a start, the window is pushed forward by its own length and
                            // only the upper bound is applied, so overdue sensors are listed too.
                            // For example, start 1 Mar and end 31 Mar give end 30 Apr, and the
                            // table lists every due date before 30 Apr.
                            end += end - start;
                        }
                        cmd.CommandText = "SELECT COUNT(0) FROM dbo.reportSettings WHERE idReport = @idReport AND sensorSerialNo IS NOT NULL;";
                        // An explicit sensor list in reportSettings overrides the site or group
                        // lookup. That query applies the same out-of-service, deleted and date
                        // filters as the site or group lookup.
                        if ((int)cmd.ExecuteScalar() > 0)
                        {
                            // @idReport is still on the command from the first query, so only
                            // @outOfService needs adding here.
                            SqlTemplate = "SELECT HardwareSerialNo, sensorName, calibrationDueDate FROM dbo.sensor SN JOIN dbo.reportSettings RS ON SN.sensorSerialNo = RS.sensorSerialNo WHERE RS.idReport = @idReport AND SN.sensorOutOfService = @outOfService AND SN.deleted = 0";
                            cmd.Parameters.AddWithValue("@outOfService", outOfService);
                        }
                        else
                        {
                            cmd.CommandText = "SELECT TOP 1 idSite, idLogicalGroup FROM dbo.reportSettings WHERE idReport = @idReport;";
                            // This reader is disposed before the final ExecuteReader, because a
                            // connection normally allows only one open reader at a time.
                            using (SqlDataReader reader = cmd.ExecuteReader())
                            {
                                if (!reader.Read())
                                {
                                    // ArgumentNullException derives from ArgumentException, so
                                    // this is caught below and logged, and the caller receives an
                                    // empty table.
                                    throw new ArgumentNullException("Report must be associated with a Site or Logical Group.");
                                }
                                const string SqlTemplateInner = "SELECT DISTINCT HardwareSerialNo, sensorName, calibrationDueDate FROM dbo.sensor SN JOIN";
                                const string Criteria = " AND SN.sensorOutOfService = @outOfService AND SN.deleted = 0";
                                SqlTemplate = SqlTemplateInner;
                                // A null idSite means the report targets a logical group, which is
                                // read from the second column. When a site id is present it wins,
                                // even if a group is also set.
                                if (reader.IsDBNull(0))
                                {
                                    SqlTemplate += " dbo.logicalgroupssites LGS ON SN.sensorSerialNo = LGS.sensorSerialNo WHERE idLogicalGroups = @idLogicalGroup";
                                    cmd.Parameters.AddWithValue("@idLogicalGroup", reader.GetInt32(1));
                                }
                                else
                                {
                                    SqlTemplate += " dbo.gridsensor GS ON SN.sensorSerialNo = GS.sensorSerialNo WHERE GS.idSites = @idSite";
                                    cmd.Parameters.AddWithValue("@idSite", reader.GetInt32(0));
                                }
                                SqlTemplate += Criteria;
                                cmd.Parameters.AddWithValue("@outOfService", outOfService);
                            }
                        }
                        if (hasStart)
                        {
                            SqlTemplate += " AND calibrationDueDate >= @start";
                            // Dates are sent as invariant sortable text with no offset, so they
                            // are compared exactly as passed in.
                            cmd.Parameters.AddWithValue("@start", start.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture));
                        }
                        // The end bound is exclusive, and sorting by due date then name puts the
                        // earliest due sensors first.
                        SqlTemplate += " AND calibrationDueDate < @end ORDER BY calibrationDueDate, sensorName;";
                        cmd.Parameters.AddWithValue("@end", end.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture));
                        cmd.CommandText = SqlTemplate;
                        using (SqlDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // Columns are read by position: 0 is the serial number, 1 the
                                // sensor name and 2 the due date. The month abbreviation in calDue
                                // follows the current thread culture.
                                TableData xData = new TableData()
                                {
                                    calDue = reader.GetDateTime(2).ToString("dd/MMM/yyyy"),
                                    sensorName = reader.GetString(1),
                                    serialNumber = reader.GetString(0)
                                };
                                xTableData.Add(xData);
                            }
                        }
                    }
                }
                return xTableData;
            }
            catch (ArgumentException ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 35201);
                // Errors yield an empty list, so the table renders with no rows instead of failing
                // the report; both handlers log under event id 35201.
                return new List<TableData>();
            }
            catch (SqlException ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 35201);
                return new List<TableData>();
            }
        }
    }
}
