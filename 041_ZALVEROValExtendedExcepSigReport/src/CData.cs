/*
 * Builds the rows of an extended exception (alarm) report for one sensor and time window, plus the
 * footnote comments that go with them. GetTable runs a stored procedure and turns each alarm row
 * into a CTableData of localized, site-time strings. For level and range alarms it calls
 * OutOfSpecTime, which walks the sensor's samples to add up the time spent beyond the setpoint.
 * For acknowledged alarms it reads the alarm notes into a thread-static list, which GetCommentData
 * later hands to the report. A database error is logged and turned into one row that reads
 * "Error".
 */
using ZALVERO.ReportInterface;
using ZALVERO.WebLogDatabaseTypes;
using ServiceLogging;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace ZALVERO.ValExtendedExcepSigReport
{
    /// <summary>
    /// One report row, with every value already formatted as display text.
    /// </summary>
    internal class CTableData
    {
        public string Type { get; set; }
        public string RaiseTime { get; set; }
        public string AckTime { get; set; }
        public string ResetTime { get; set; }
        public string AckDur { get; set; }
        public string ResetDur { get; set; }
        public string MinMaxMean { get; set; }
        public string OutOfSpecTime { get; set; }
        public string AckBy { get; set; }
        /// <summary>
        /// Footnote references for the row, such as "3 3a 3b", which match CommentData.Note values.
        /// </summary>
        public string Notes { get; set; }
        public string Threshold { get; set; }
    }

    /// <summary>
    /// One alarm note shown as a footnote under the table.
    /// </summary>
    internal class CommentData
    {
        /// <summary>
        /// Reference that ties the note to a table row: the plain index for an alarm's first note,
        /// then the index plus a letter.
        /// </summary>
        public string Note { get; set; }
        public string By { get; set; }
        public string Time { get; set; }
        public string Comment { get; set; }
    }

    /// <summary>
    /// Data source for the report's table and its footnote list; both come from the same GetTable
    /// pass.
    /// </summary>
    [DataObject]
    internal class CData
    {
        /// <summary>
        /// Static per thread, so comments are shared across instances but not with a report run on
        /// another thread. Each GetTable call replaces them, and GetCommentData returns the list
        /// from the latest call on its thread, which must come after GetTable.
        /// </summary>
        [ThreadStatic]
        private static IList<CommentData> commentDatas;

        // Get aggregated alarms and combined into one table for reports
        [DataObjectMethod(DataObjectMethodType.Select)]
        public IList<CTableData> GetTable(String sDBConnection, Int32 iSensorDBSN, DateTime dtStart, DateTime dtEnd, TimeZoneInfo tziSite, Int32 idSite, ResourceManager LocRM)
        {
            // Set per row and read later by the AckBy and notes steps, so it must be assigned in
            // both branches below.
            bool bAcked;
            // Counts acknowledged alarms across the whole result, so footnote numbers run on from
            // row to row.
            Int32 iNoteRefIndex = 0;
            List<CTableData> lstTableData = new List<CTableData>();

            try
            {
                // get the table data when calling this db function
                commentDatas = new List<CommentData>();
                using (SqlConnection cnAlarmData = new SqlConnection(sDBConnection))
                using (SqlCommand cmdAlarmData = new SqlCommand("EXECUTE GetExtendedExceptionData @sensorSerialNo = @sensorSerialNo, @startTime = @startTime, @endTime = @endTime;", cnAlarmData))
                {
                    cmdAlarmData.Parameters.AddWithValue("@sensorSerialNo", iSensorDBSN);
                    // Dates go in as invariant ISO-style text without a zone, so the text never
                    // depends on the server's culture.
                    cmdAlarmData.Parameters.AddWithValue("@startTime", dtStart.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture));
                    cmdAlarmData.Parameters.AddWithValue("@endTime", dtEnd.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture));
                    // The cast truncates: a 7.9-day window gives 7 + 120 = 127 seconds.
                    cmdAlarmData.CommandTimeout = (Int32)(dtEnd - dtStart).TotalDays + 120; // 120 seconds plus one second for every day in the timespan
                    cnAlarmData.Open();
                    using (SqlDataReader rdrAlarmData = cmdAlarmData.ExecuteReader())
                    {
                        while (rdrAlarmData.Read())
                        {
                            // Column 0 holds the alarm type as an integer, cast straight to the
                            // enum.
                            DBAlarmlogAlarmType eAlarmType = (DBAlarmlogAlarmType)rdrAlarmData.GetInt32(0);

                            // generate table rows
                            CTableData tableData = new CTableData();

                            // Level alarms on a property named "Digital" in column 9 use separate
                            // resource keys, such as DBATDigitalLevelHigh instead of
                            // DBATLevelHigh.
                            if ((eAlarmType == DBAlarmlogAlarmType.LevelHigh || eAlarmType == DBAlarmlogAlarmType.LevelLow) && rdrAlarmData.FieldCount >= 10 && !rdrAlarmData.IsDBNull(9) && rdrAlarmData.GetString(9) == "Digital")
                                tableData.Type = LocRM.GetString("DBATDigital" + eAlarmType.ToString());
                            else
                                tableData.Type = LocRM.GetString("DBAT" + eAlarmType.ToString());

                            // Stays null when column 9 is null; GetDisplayValue and
                            // DisplayFormat.Threshold are then called with null units.
                            CommonDataAccess.ParameterUnits punits = null;

                            if (!rdrAlarmData.IsDBNull(9))
                                punits = DataAccess.GetUnitsFromProperyName(sDBConnection, rdrAlarmData.GetString(9), idSite);

                            DateTime dtRaise = rdrAlarmData.GetDateTime(1);
                            // Reader times are treated as UTC and shown in the site's zone; the
                            // UTC raise time is still kept for the sensor data query.
                            DateTime dtRaiseSite = TimeZoneInfo.ConvertTimeFromUtc(dtRaise, tziSite);
                            tableData.RaiseTime = dtRaiseSite.ToString(LocRM.GetString("RepDateTime"));

                            if (rdrAlarmData.IsDBNull(2)) // not acknowledged
                            {
                                // Both the time and the duration cells show the same "not
                                // acknowledged" text.
                                tableData.AckTime = tableData.AckDur = LocRM.GetString("RepNotAcknowledged");
                                bAcked = false;
                            }
                            else
                            {
                                DateTime dtAck = TimeZoneInfo.ConvertTimeFromUtc(rdrAlarmData.GetDateTime(2), tziSite);
                                tableData.AckTime = dtAck.ToString(LocRM.GetString("RepDateTime"));
                                // Duration from raise to acknowledgement, measured between the two
                                // site-local times.
                                tableData.AckDur = (dtAck - dtRaiseSite).ToString(LocRM.GetString("RepDuration"));
                                bAcked = true;
                            }

                            DateTime dtReset, dtResetSite;
                            if (rdrAlarmData.IsDBNull(3)) // not reset
                            {
                                tableData.ResetTime = tableData.ResetDur = LocRM.GetString("RepNotReset");
                                // An alarm that has not been reset is measured up to the current
                                // time, so its out-of-spec time grows on each run.
                                dtReset = DateTime.UtcNow;
                                dtResetSite = TimeZoneInfo.ConvertTimeFromUtc(dtReset, tziSite);
                            }
                            else
                            {
                                dtReset = rdrAlarmData.GetDateTime(3);
                                dtResetSite = TimeZoneInfo.ConvertTimeFromUtc(dtReset, tziSite);
                                tableData.ResetTime = dtResetSite.ToString(LocRM.GetString("RepDateTime"));
                                // The reset duration is measured from the raise time, not from the
                                // acknowledgement.
                                tableData.ResetDur = (dtResetSite - dtRaiseSite).ToString(LocRM.GetString("RepDuration"));
                            }

                            // Columns 4 to 6 are read only when column 4 is not null; each is
                            // formatted with the units to two places.
                            if (rdrAlarmData.IsDBNull(4)) // alarm thershold value
                                tableData.MinMaxMean = LocRM.GetString("EmptyField");
                            else
                                tableData.MinMaxMean = String.Format(LocRM.GetString("RepMinMaxMean"),
                                    CReport.GetDisplayValue(rdrAlarmData.GetFloat(4), punits, 2),
                                    CReport.GetDisplayValue(rdrAlarmData.GetFloat(5), punits, 2),
                                    CReport.GetDisplayValue(rdrAlarmData.GetFloat(6), punits, 2));

                            // Column 7 is used only for acknowledged alarms, so a stray name on an
                            // unacknowledged row is not shown.
                            if (!bAcked || rdrAlarmData.IsDBNull(7))
                                tableData.AckBy = LocRM.GetString("RepNotAcknowledged");
                            else
                                tableData.AckBy = rdrAlarmData.GetString(7);

                            // The test relies on the enum's numeric order. OutOfSpecTime accepts
                            // only LevelHigh, RangeHigh, LevelLow and RangeLow and throws for any
                            // other type.
                            if (eAlarmType >= DBAlarmlogAlarmType.LevelHigh &&
                                eAlarmType <= DBAlarmlogAlarmType.RangeLow)
                            {
                                TimeSpan tsOut = OutOfSpecTime(sDBConnection, iSensorDBSN, rdrAlarmData.GetInt32(8),
                                    eAlarmType, dtRaise, dtReset);
                                // A total of exactly zero, which is also what OutOfSpecTime
                                // returns when no setpoint is found, is shown as "Unknown" rather
                                // than a zero duration.
                                tableData.OutOfSpecTime = tsOut.TotalMinutes == 0 ? LocRM.GetString("Unknown") :
                                    tsOut.ToString(LocRM.GetString("RepOutSpecDuration"));
                            }
                            else
                                tableData.OutOfSpecTime = LocRM.GetString("EmptyField");

                            // Column 11 holds the threshold text, passed on as null when it is
                            // missing.
                            tableData.Threshold = DisplayFormat.Threshold(eAlarmType,
                                rdrAlarmData.IsDBNull(11) ? null : rdrAlarmData.GetString(11), punits);

                            if (bAcked)
                            {
                                // Get alarm notes for footnotes
                                Int32 iAlarmId = rdrAlarmData.GetInt32(10);
                                // The index moves on for every acknowledged alarm, even one with
                                // no notes, so numbers can skip between rows that show footnotes.
                                String strIndex = (++iNoteRefIndex).ToString(CultureInfo.InvariantCulture.NumberFormat);
                                Char cLetter = 'a';
                                // A second connection is opened because the outer reader is still
                                // open on the first one.
                                using (SqlConnection cnAlarmNotes = new SqlConnection(sDBConnection))
                                {
                                    cnAlarmNotes.Open();
                                    // The author is the user's full name when it is non-blank;
                                    // otherwise it falls back to the stored login, and it stays
                                    // null when no author was recorded.
                                    using (SqlCommand cmdAlarmNotes = new SqlCommand("SELECT noteDescription, noteEntryDateTime, CASE WHEN noteBy IS NULL THEN NULL ELSE COALESCE((SELECT userFullName FROM dbo.users WHERE userName = noteBy AND userFullName IS NOT NULL AND userFullName <> ''), noteBy) END FROM dbo.alarmnotes WHERE idAlarmLog = @idAlarmLog;", cnAlarmNotes))
                                    {
                                        cmdAlarmNotes.Parameters.AddWithValue("@idAlarmLog", iAlarmId);
                                        using (SqlDataReader rdrAlarmNotes = cmdAlarmNotes.ExecuteReader())
                                        {
                                            while (rdrAlarmNotes.Read())
                                            {
                                                CommentData cdData = new CommentData();
                                                cdData.Comment = rdrAlarmNotes.GetString(0);
                                                cdData.Time = TimeZoneInfo.ConvertTimeFromUtc(rdrAlarmNotes.GetDateTime(1), tziSite).ToString(LocRM.GetString("RepDateTime"));

                                                if (rdrAlarmNotes.IsDBNull(2))
                                                    cdData.By = LocRM.GetString("Unknown");
                                                else
                                                    cdData.By = rdrAlarmNotes.GetString(2);

                                                // Example for index 3 with three notes: the first
                                                // gets Note "3", the next "3a" and "3b", and the
                                                // row's Notes becomes "3 3a 3b".
                                                if (String.IsNullOrWhiteSpace(tableData.Notes))
                                                    tableData.Notes = cdData.Note = strIndex;
                                                else
                                                    tableData.Notes = tableData.Notes + " " + (cdData.Note = strIndex + (cLetter++).ToString());

                                                // Notes are added in reader order, and each one
                                                // follows the notes of earlier rows.
                                                commentDatas.Add(cdData);
                                            }
                                        }
                                    }
                                }
                            }
                            else
                                tableData.Notes = LocRM.GetString("No");

                            lstTableData.Add(tableData);
                        }
                    }
                }
            }
            catch (SqlException exSQL)
            {
                // Rows read before the failure are kept and the error row is added after them.
                // commentDatas also keeps the notes gathered so far.
                CLogIF.WriteEventLogEntry(exSQL.Message, EventLogEntryType.Error, 41006);

                CTableData dtDBError = new CTableData();
                // Notes and Threshold are left null on the error row.
                dtDBError.OutOfSpecTime = dtDBError.AckBy = dtDBError.MinMaxMean = dtDBError.ResetDur = dtDBError.AckDur = dtDBError.ResetTime = dtDBError.AckTime = dtDBError.Type = dtDBError.RaiseTime = "Error";
                lstTableData.Add(dtDBError);
            }

            return lstTableData;
        }

        /// <summary>
        /// Adds up the time the sensor channel spent beyond the alarm setpoint between raise and
        /// reset, both in UTC. Returns zero when the alarm row or its setpoint is missing, and
        /// throws for alarm types other than level and range.
        /// </summary>
        private TimeSpan OutOfSpecTime(String sDBConnection, Int32 iSensorDBSN, Int32 iIdAlarm, DBAlarmlogAlarmType eAlarmlogAlarmType, DateTime dtRaise, DateTime dtReset)
        {
            try
            {
                Boolean bBelowSetpoint;
                switch (eAlarmlogAlarmType)
                {
                    // For high alarms the value is back in spec when it is at or below the
                    // setpoint, hence "below setpoint" is true.
                    case DBAlarmlogAlarmType.LevelHigh:
                    case DBAlarmlogAlarmType.RangeHigh:
                        bBelowSetpoint = true;
                        break;
                    case DBAlarmlogAlarmType.LevelLow:
                    case DBAlarmlogAlarmType.RangeLow:
                        bBelowSetpoint = false;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("OutOfSpecTime can only operate on Level and Range alarms, alarm type: " + eAlarmlogAlarmType.ToString());
                }

                using (SqlConnection cnAlarmSetpointInfo = new SqlConnection(sDBConnection))
                using (SqlCommand cmdAlarmSetpointInfo = new SqlCommand("SELECT " + DatabaseTypes.AlarmLevelColumns(eAlarmlogAlarmType) + ", channelNumber FROM dbo.alarm WHERE idAlarm = @idAlarm", cnAlarmSetpointInfo))
                {
                    cmdAlarmSetpointInfo.Parameters.AddWithValue("@idAlarm", iIdAlarm);
                    cnAlarmSetpointInfo.Open();

                    Single fSetpoint;
                    using (SqlDataReader rdrAlarmSetpointInfo = cmdAlarmSetpointInfo.ExecuteReader())
                    {
                        // If no alarm row matches, zero is returned as for a null setpoint.
                        if (!rdrAlarmSetpointInfo.Read() || rdrAlarmSetpointInfo.IsDBNull(0))
                            return new TimeSpan(0);

                        fSetpoint = rdrAlarmSetpointInfo.GetFloat(0);
                        // The same command is reused: the channel number from the alarm row builds
                        // the column name, so channel 3 reads channel3_Data.
                        cmdAlarmSetpointInfo.CommandText = "SELECT " + "channel" + rdrAlarmSetpointInfo.GetInt32(1).ToString(CultureInfo.InvariantCulture.NumberFormat) + "_Data, captureTime FROM dbo.sensordata WHERE " + "Sensor_sensorSerialNo = @sensorSerialNo AND captureTime > @raiseTime AND captureTime <= @resetTime ORDER BY captureTime;";
                    }

                    // The old @idAlarm parameter must be removed before the new query runs.
                    cmdAlarmSetpointInfo.Parameters.Clear();
                    cmdAlarmSetpointInfo.Parameters.AddWithValue("@sensorSerialNo", iSensorDBSN);
                    cmdAlarmSetpointInfo.Parameters.AddWithValue("@raiseTime", dtRaise.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture));
                    cmdAlarmSetpointInfo.Parameters.AddWithValue("@resetTime", dtReset.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture));

                    TimeSpan tsAlarmTimeSpan = new TimeSpan(0);
                    // The first excursion is taken to start at the raise time, since the window
                    // only holds samples taken after it.
                    DateTime dtOutTime = dtRaise;
                    using (SqlDataReader rdrAlarmSensorData = cmdAlarmSetpointInfo.ExecuteReader())
                    {
                        // Starts true because the alarm is treated as out of spec when raised.
                        bool bInsideCurrentAlarm = true;
                        while (rdrAlarmSensorData.Read())
                        {
                            // Null samples are skipped and do not change the in-spec or
                            // out-of-spec state.
                            if (rdrAlarmSensorData.IsDBNull(0))
                                continue;

                            // The alarm is assumed to be out of spec at raise time, so time counts
                            // from dtRaise until the first in-spec sample. Later excursions add to
                            // the total each time the value comes back; an excursion still open at
                            // the last sample is counted up to the reset time.
                            if (bInsideCurrentAlarm)
                            {
                                // keep track of when we're back within the alarm levels
                                if (((bBelowSetpoint && rdrAlarmSensorData.GetFloat(0) <= fSetpoint) || (!bBelowSetpoint && rdrAlarmSensorData.GetFloat(0) >= fSetpoint)))
                                {
                                    // Example for a high alarm with setpoint 50, raised at 10:00:
                                    // samples 55 at 10:05 and 48 at 10:10 add 10 minutes here.
                                    tsAlarmTimeSpan += rdrAlarmSensorData.GetDateTime(1) - dtOutTime;
                                    bInsideCurrentAlarm = false;
                                }
                            }
                            else if ((bBelowSetpoint && rdrAlarmSensorData.GetFloat(0) > fSetpoint) || (!bBelowSetpoint && rdrAlarmSensorData.GetFloat(0) < fSetpoint))
                            {
                                // Continuing that example, a 52 at 10:20 starts a new excursion at
                                // that sample's time.
                                dtOutTime = rdrAlarmSensorData.GetDateTime(1);
                                bInsideCurrentAlarm = true;
                            }
                        }
                        // Continuing, with reset at 10:30 and no later in-spec sample, 10 more
                        // minutes are added here, for a total of 20. With no samples at all, the
                        // full raise-to-reset span is counted.
                        if (bInsideCurrentAlarm)
                            tsAlarmTimeSpan += dtReset - dtOutTime;
                    }

                    return tsAlarmTimeSpan;
                }
            }
            catch (SqlException exSQL)
            {
                CLogIF.WriteEventLogEntry(exSQL.Message, EventLogEntryType.Error, 41006);
                // The error is logged here and then passed on, so GetTable logs it again and ends
                // with its error row.
                throw exSQL;
            }
        }

        /// <summary>
        /// Returns the notes from the latest GetTable call on this thread, or null if GetTable has
        /// not yet run on it.
        /// </summary>
        public IList<CommentData> GetCommentData()
        {
            return commentDatas;
        }
    }
}
