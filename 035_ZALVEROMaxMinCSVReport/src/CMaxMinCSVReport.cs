/*
 * Builds a CSV report that, for each channel of each sensor assigned to a report, gives minimum,
 * maximum and average columns per time bucket, and exports itself through MEF as an
 * IReportInterface. RunReport first reads the report's sensors and their channels. GetRowData then
 * queries each sensor and merges the readings into rows keyed by UTC capture time. RunReport
 * writes the title records, a header from CreateCsvHeaders, the time-ordered rows and the alarm
 * limit records from AddAlarmLimits, then saves and emails the result. The resource names
 * registered in SetTranslationResources are fetched again by the same strings, so both places must
 * change together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Text;
using ZALVERO.ReportInterface;
using ServiceLogging;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Diagnostics;
using ZALVERO.WebLogDatabaseTypes;
using System.Globalization;
using System.Linq;
using System.Resources;

namespace ZALVERO.MaxMinCSVReport
{
    /// <summary>
    /// MEF can find this class as an IReportInterface export, and the ReportName metadata carries
    /// the name "Min Max CSV Report" with it.
    /// </summary>
    [Export(typeof(IReportInterface))]
    [ExportMetadata("ReportName", "Min Max CSV Report")]
    public class CMaxMinCSVReport : CCSVReport, IReportInterface
    {
        protected const string WEEK_QUERY = ", dateadd(MINUTE, -(DATEPART(MINUTE, MIN(captureTime)) % 15), dateadd(SECOND, -DATEPART(SECOND, MIN(captureTime)), MIN(captureTime))) as captureTime FROM dbo.sensordata WHERE Sensor_sensorSerialNo = {0} AND captureTime >= '{1}' AND captureTime < '{2}' GROUP BY DATEPART(YEAR, captureTime), DATEPART(MONTH, captureTime), DATEPART(DAY, captureTime), DATEPART(HOUR, captureTime), (DATEPART(MINUTE, captureTime)/15) ORDER BY captureTime";

        /// <summary>
        /// The resource base names registered here are the same strings RunReport and
        /// AddAlarmLimits later pass to GetTranslationResource.
        /// </summary>
        protected override void SetTranslationResources(CTranslateHelper translationHelper)
        {
            translationHelper.SetTranslationResource(
                typeof(CMaxMinCSVReport),
                new string[] { "ZALVERO.MaxMinCSVReport.MaxMinCSVReportStrings" });
            translationHelper.SetTranslationResource(
                typeof(ZALVERO.AlarmNotificationsHandlerLib.CAlarmNotificationsHandlerLib),
                new string[] { "ZALVERO.AlarmNotificationsHandlerLib.AlarmNotificationsHandlerStrings" });
        }

        /// <summary>
        /// Returns true when the report was saved to a file or emailed, and false on any failure,
        /// which is logged rather than thrown.
        /// </summary>
        public override bool RunReport(string sDBConnection, int iReportID)
        {
            // Stops early when the base class check fails, before any resources or connections are
            // used.
            if (!base.RunReport(sDBConnection, iReportID))
                return false;

            bool bCSVSaveSuccess;
            Dictionary<DateTime, string> dictCSVRecs = new Dictionary<DateTime, string>();
            List<string> listCSVRecords = new List<string>();
            int csvHeaderCount;
            List<CSensorDesc> sensorDescs = new List<CSensorDesc>();
            int valueColumns = 0;

            try
            {
                ResourceManager LocRM = TranslationHelper.GetTranslationResource(
                    typeof(CMaxMinCSVReport),
                    "ZALVERO.MaxMinCSVReport.MaxMinCSVReportStrings");
                ResourceManager LocRMAlarm = TranslationHelper.GetTranslationResource(typeof(ZALVERO.AlarmNotificationsHandlerLib.CAlarmNotificationsHandlerLib),
                    "ZALVERO.AlarmNotificationsHandlerLib.AlarmNotificationsHandlerStrings");

                // Runs before CSVTitleRecords and the queries, which read inherited fields such as
                // sReportName, sSite, dtStart, dtEnd and tziSite.
                base.Initialise(sDBConnection, iReportID, LocRM.GetString("Title"));

                listCSVRecords = CSVTitleRecords(sReportName, sSite, group, true);

                using (SqlConnection sqConn = new SqlConnection(sDBConnection))
                {
                    // The order in which this query returns sensors fixes the order of
                    // sensorDescs, and so the column order of the header and of every data row;
                    // ReportOrderArguments appends its text after the report ID condition.
                    using (SqlCommand sqComm = new SqlCommand(
                        "SELECT RS.sensorSerialNo, SN.sensorName, SN.idSensorType " +
                        "FROM dbo.reportSettings RS JOIN dbo.Sensor SN ON RS.sensorSerialNo = SN.sensorSerialNo " +
                        "WHERE idReport = " + iReportID.ToString(CultureInfo.InvariantCulture) + DataAccess.ReportOrderArguments(
                        dbConnection,
                        iReportID), sqConn))
                    {
                        sqConn.Open();
                        using (SqlDataReader sqReader = sqComm.ExecuteReader())
                        {
                            while (sqReader.Read())
                            {
                                CSensorDesc sensorDesc = new CSensorDesc(sqReader.GetInt32(0), sqReader.GetInt32(2), sqReader.GetString(1));
                                sensorDesc.Channels = DataReportHelper.GetSensorUnitParameters(sDBConnection, sensorDesc.SensorDBSN);

                                sensorDescs.Add(sensorDesc);
                                // valueColumns is the row width without the date column: for one
                                // sensor with 2 channels and one with 1 it ends at 9, so each data
                                // row holds 10 fields.
                                valueColumns += (3 * sensorDesc.Channels.Count); // 3 columns for each channel
                            }
                        }
                    }
                }

                // Rows are sorted by UTC capture time so the dictionary gets its keys in chronological
                // order, and the CSV body follows that order when the values are enumerated.
                foreach (var item in GetRowData(iReportID, valueColumns, sensorDescs).OrderBy(r => r.Key))
                {
                    // The keys come from a dictionary, so they are unique and Add cannot meet a
                    // duplicate here.
                    dictCSVRecs.Add(item.Key, CSVRecord(item.Value));
                }

                listCSVRecords.Add(CreateCsvHeaders(sensorDescs, LocRM));

                // Counts the title and header records that come before the body, so the check
                // below can tell whether any data row was added.
                csvHeaderCount = listCSVRecords.Count;

                foreach (string val in dictCSVRecs.Values)
                {
                    listCSVRecords.Add(val);
                }
                if (listCSVRecords.Count == csvHeaderCount)
                {
                    // When no data falls in the date range, a single empty record is written so
                    // the file still has a body.
                    listCSVRecords.Add(EmptyCSVRecord);
                }

                AddAlarmLimits(sensorDescs, listCSVRecords, LocRMAlarm);

                // Either a file save or a successful email is enough; the warning below is logged
                // only when both fail.
                bCSVSaveSuccess = CSVSaveReport(listCSVRecords, sReportFileName, sUser);
                if (EmailReport(listCSVRecords, sReportFileName, sDBConnection, iReportID))
                {
                    bCSVSaveSuccess = true;
                }

                if (!bCSVSaveSuccess)
                {
                    CLogIF.WriteEventLogEntry("No File locations or Email addresses found for idReport: " + iReportID.ToString(CultureInfo.InvariantCulture) + " in reportDestinations.", EventLogEntryType.Warning, 54505);
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (System.ArgumentException aEx)
            {
                // Every failure is logged with the same event ID and returned as false.
                CLogIF.WriteEventLogEntry(aEx.Message, EventLogEntryType.Error, 54505);
                return false;
            }
            catch (SqlException sqlExcep)
            {
                CLogIF.WriteEventLogEntry(sqlExcep.Message, EventLogEntryType.Error, 54505);
                return false;
            }
            catch (Exception exGen)
            {
                CLogIF.WriteEventLogEntry(exGen.Message, EventLogEntryType.Error, 54505);
                return false;
            }
        }

        /// <summary>
        /// Runs one granular query per sensor and merges the results into one row per UTC capture
        /// time; each row is a list holding the local DateTime followed by valueColumns cells.
        /// </summary>
        private Dictionary<DateTime, List<object>> GetRowData(int reportId, int valueColumns, List<CSensorDesc> sensorDescs)
        {
            Dictionary<DateTime, List<object>> dictCSVRecs = new Dictionary<DateTime, List<object>>();

            // An Intervals granularity of 15 is passed as the default for reports without their
            // own setting.
            ReportGranularity grain = DataAccess.GetReportGranularity(
                this.dbConnection,
                reportId,
                new ReportGranularity(ReportGranularity.Type.Intervals, 15));

            int ii = 1; // Column Index offset as the first column is for the DateTime

            foreach (var desc in sensorDescs)
            {
                List<CommonDataAccess.ParameterUnits> currentSensorUnitPreferences = new List<CommonDataAccess.ParameterUnits>();

                foreach (int sensorChannel in desc.Channels.Keys)
                {
                    // Holds one unit preference per channel, in the same order as the Channels
                    // keys passed to the query, so index ci / 3 below picks the channel that a
                    // column belongs to.
                    currentSensorUnitPreferences.Add(DataAccess.GetUnitsFromChannel(this.dbConnection, desc.SensorDBSN, sensorChannel, this.iIDSite));
                }

                using (SqlConnection sqldbConnection = new SqlConnection(this.dbConnection))
                using (SqlCommand command = DataAccess.BuildGranlularQuery(
                    sqldbConnection,
                    desc.SensorDBSN,
                    desc.Channels.Keys.ToArray<int>(),
                    1,
                    this.dtStart,
                    this.dtEnd,
                    grain
                    ))
                {
                    sqldbConnection.Open();
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // The ordinal of captureTime doubles as this sensor's count of value
                        // columns: every column before it is read as a reading.
                        int captureTimeIndex = reader.GetOrdinal("captureTime");
                        while (reader.Read())
                        {
                            // Capture times are read and keyed as UTC and shown in site local time,
                            // so rows from different sensors merge when their UTC times match exactly.
                            DateTime utcTime = reader.GetDateTime(captureTimeIndex);
                            DateTime time = TimeZoneInfo.ConvertTimeFromUtc(utcTime, this.tziSite);

                            if (!dictCSVRecs.ContainsKey(utcTime))
                            {
                                // A time first seen from any sensor gets a full-width row of "-"
                                // placeholders, so sensors with no reading at that time show "-".
                                List<object> newValueRow = new List<object>();

                                newValueRow.Add(time);

                                for (int vC = 0; vC < valueColumns; vC++)
                                {
                                    newValueRow.Add("-");
                                }

                                dictCSVRecs.Add(utcTime, newValueRow);
                            }

                            for (int ci = 0; ci < captureTimeIndex; ci++)
                            {
                                // NULL values leave the placeholder in place.
                                if (!reader.IsDBNull(ci))
                                {
                                    // With ii = 1 and ci = 4, the value lands at row index 5 and
                                    // uses the second channel's preference (4 / 3 = 1); it is
                                    // unit-converted and formatted with one decimal place.
                                    dictCSVRecs[utcTime][ii + ci] = CReport.UnitConversion((float)reader.GetDouble(ci), currentSensorUnitPreferences[ci / 3], false, null).ToString("f1");
                                }
                            }
                        }
                        // The offset advances after the read loop even when the sensor returned no
                        // rows, which keeps the next sensor's columns aligned; with six value
                        // columns, ii goes from 1 to 7.
                        ii += captureTimeIndex;
                    }
                }
            }

            return dictCSVRecs;
        }

        /// <summary>
        /// Builds the CSV header record: a date/time column followed by a minimum, maximum and average column
        /// for every channel of every sensor.
        /// </summary>
        /// <param name="sensorDescs"></param>
        /// <param name="LocRM"></param>
        private string CreateCsvHeaders(List<CSensorDesc> sensorDescs, ResourceManager LocRM)
        {
            List<string> singleRow = new List<string>();
            singleRow.Add(LocRM.GetString("HDRDateTime"));
            foreach (var d in sensorDescs)
            {
                foreach (var channel in d.Channels)
                {
                    // The unit text falls back to the parameter name when sUnits is blank.
                    string sName = string.Format(LocRM.GetString("HDRField"), d.Name, channel.Key.ToString(), string.IsNullOrWhiteSpace(channel.Value.sUnits) ? channel.Value.SParametre : channel.Value.sUnits);
                    // Adds three columns per channel, the same width per channel that valueColumns
                    // assumes for data rows.
                    singleRow.Add(string.Format(LocRM.GetString("HDRMin"), sName));
                    singleRow.Add(string.Format(LocRM.GetString("HDRMax"), sName));
                    singleRow.Add(string.Format(LocRM.GetString("HDRAvg"), sName));
                }
            }

            return CSVRecord(singleRow);
        }

        /// <summary>
        /// Adds a spacer record and then each sensor's alarm limits after the data rows, before the
        /// report is saved.
        /// </summary>
        private void AddAlarmLimits(List<CSensorDesc> sensorDescs, List<string> csvRecords, ResourceManager LocRMAlarm)
        {
            List<string> listAlarmSpacerRecord = new List<string>();
            listAlarmSpacerRecord.Add(Environment.NewLine);
            // The spacer is a record whose only field is a newline, which separates the data block
            // from the alarm limits.
            csvRecords.Add(CSVRecord(listAlarmSpacerRecord));

            foreach (var desc in sensorDescs)
            {
                // Use the alarm limits string resources
                ReportResourceManager LocRM = TranslationHelper.GetTranslationResource(
                        typeof(ZALVERO.AlarmNotificationsHandlerLib.CAlarmNotificationsHandlerLib),
                        "ZALVERO.AlarmNotificationsHandlerLib.AlarmNotificationsHandlerStrings");
                // The lambda lets AddCsvAlarmLimits look up limits for each sensor and channel it
                // needs, using this report's database connection.
                this.AddCsvAlarmLimits(csvRecords, desc, LocRM, (int sensorId, int channelId) => { return AlarmsHandlerLib.DataAccess.GetAlarmLimits(dbConnection, sensorId, channelId); });

            }
        }
    }
}
