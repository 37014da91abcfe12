/*
 * Moves a logger's recorded readings and alarm settings from its XML files into SQL Server tables,
 * and records individual alarm events against those rows. ImportData reads the sensor's data file
 * one point at a time, converts each timestamp to UTC using the time zone of the logger's network,
 * and inserts a sensordata row only where none exists for that sensor and second. ImportAlarms
 * reads the sensor's block in the layout file and inserts one advancealarmproperties row, then one
 * alarm row per channel. AlarmLog looks up those alarm rows and the nearest sensordata row, so it
 * returns false unless both imports have already stored them. All three share dbConnection,
 * SensorList and SensorDefs.
 */
using ZALVERO.ArchiveCommandClient;
using ZALVERO.IniFile;
using ZALVERO.PPV;
using ZALVERO.WebLogDatabaseTypes;
using LogFile;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Management;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
namespace TELLERAConfig
{
    public partial class CDialogWebLoggerConfig : Form
    {
        /// <summary>
        /// Writes one alarm event from a split record where tokens[2] names the channel or a
        /// hardware category, tokens[3] the alarm kind, and tokens[4] and tokens[5] an optional
        /// acknowledge time and user. It returns false, writing nothing, when a lookup fails.
        /// Otherwise it writes the log row and then each note against the returned log id.
        /// tokens[2] may lose its last character here, and the caller's array sees that change.
        /// </summary>
        private bool AlarmLog(CSensorDesc sensorDesc, DateTime dateUtc, string[] tokens, List<AuditNote> notes)
        {
            int alarmLogID;

            // Without an acknowledgement, ackUser stays null and ackUtc stays MinValue. A parsed
            // time is converted to UTC only when a non-blank user is also present.
            DateTime ackUtc = DateTime.MinValue;
            string ackUser = null;
            if (tokens.Length >= 6 && DateTime.TryParse(tokens[4], out ackUtc) && !string.IsNullOrWhiteSpace(tokens[5]))
            {
                ackUser = tokens[5];
                // A parsed time with no offset has Unspecified kind, which this overload treats as
                // local machine time.
                ackUtc = TimeZoneInfo.ConvertTimeToUtc(ackUtc);
            }

            // These three categories belong to the sensor's advanced alarm properties rather than
            // to a channel alarm, so they go to the advanced alarm log.
            if (tokens[2].Trim() == "Hardware" || tokens[2].Trim() == "Elapsed" || tokens[2].Trim() == "Battery")
            {
                var idAdvanceAlarmProperty = DataAccess.GetIdAdvanceAlarmProperty(dbConnection, sensorDesc.dbSensorID);
                if (!idAdvanceAlarmProperty.HasValue)
                {
                    CLogFile.WriteError("Cannot find advancealarmproperties table entry for sensorSerialNo: " + sensorDesc.dbSensorID.ToString(CultureInfo.InvariantCulture));
                    return false;
                }

                // tokens[3] is tested before tokens[2]. For example, "Hardware" with "Battery"
                // gives BatteryLow, "Elapsed" with anything else gives ElapsedTime, and "Hardware"
                // with "External" or any unknown kind gives Digital.
                DBAlarmlogAlarmType alarmType;
                if (tokens[3] == "Battery") alarmType = DBAlarmlogAlarmType.BatteryLow;
                else if (tokens[3] == "Elapsed") alarmType = DBAlarmlogAlarmType.ElapsedTime;
                else if (tokens[2] == "Elapsed") alarmType = DBAlarmlogAlarmType.ElapsedTime;
                else if (tokens[2] == "Battery") alarmType = DBAlarmlogAlarmType.BatteryLow;
                else if (tokens[3] == "External") alarmType = DBAlarmlogAlarmType.Digital;
                else alarmType = DBAlarmlogAlarmType.Digital;

                alarmLogID = DataAccess.WriteAdvancedAlarmLog(dbConnection, sensorDesc.dbSensorID, idAdvanceAlarmProperty.Value, (int)alarmType, dateUtc, ackUser, ackUtc);
            }
            else
            {
                // pcbSide is 0 with no suffix, 1 for a trailing "A", and 2 for a trailing "B" or
                // "2". For example, "HumidityB" with no title match becomes "Humidity" on side 2.
                // Only side 2 sets the flag passed to the audit lookup, so side A is looked up
                // like an unsuffixed name.
                var pcbSide = 0;
                int? channelNumber = null;
                // An exact channel title match wins, skipping both the suffix stripping and the
                // database lookup.
                if (sensorDesc.channelTitles.ContainsKey(tokens[2]))
                {
                    channelNumber = sensorDesc.channelTitles[tokens[2]];
                }
                else
                {
                    if (tokens[2].EndsWith("A"))
                    {
                        pcbSide = 1;
                        tokens[2] = tokens[2].Remove(tokens[2].Length - 1);
                    }
                    else if (tokens[2].EndsWith("B") || tokens[2].EndsWith("2"))
                    {
                        pcbSide = 2;
                        tokens[2] = tokens[2].Remove(tokens[2].Length - 1);
                    }
                }

                // "Lux" is looked up under the name "Light"; other names pass through unchanged.
                var tokensChannel = tokens[2] == "Lux" ? "Light" : tokens[2];
                if (!channelNumber.HasValue) channelNumber = DataAccess.GetAuditChannelNumber(dbConnection, sensorDesc.RLogType, tokensChannel, pcbSide == 2);

                DBAlarmlogAlarmType alarmType;
                // "Alarm" is tested before "Range", and any text lacking both words counts as rate
                // of change. For example, "Low Alarm" gives LowAlarm, "High Range" gives HighRange
                // and "Rate" gives RateOfChange.
                if (tokens[3].Contains("Alarm")) alarmType = tokens[3].Contains("Low") ? DBAlarmlogAlarmType.LowAlarm : DBAlarmlogAlarmType.HighAlarm;
                else if (tokens[3].Contains("Range")) alarmType = tokens[3].Contains("Low") ? DBAlarmlogAlarmType.LowRange : DBAlarmlogAlarmType.HighRange;
                else alarmType = DBAlarmlogAlarmType.RateOfChange;

                var idAlarm = DataAccess.GetIdAlarm(dbConnection, sensorDesc.dbSensorID, channelNumber.Value);
                if (!idAlarm.HasValue)
                {
                    CLogFile.WriteError("Cannot find alarm table entry for sensorSerialNo: " + sensorDesc.dbSensorID.ToString(CultureInfo.InvariantCulture) + " channel: " + channelNumber.Value.ToString(CultureInfo.InvariantCulture));
                    return false;
                }

                // Finds the stored reading closest to the alarm time within an hour on either
                // side, with -1 meaning none was found. For example, an alarm at 10:00 with rows
                // at 09:58 and 10:03 picks 09:58, which is 2 minutes away. The strict comparison
                // keeps the first of equally close rows.
                var idSensorDataChannelAlarm = -1;
                var timeDifferenceChannelAlarm = TimeSpan.MaxValue;
                var sensorDataIdTimes = DataAccess.GetSensorDataIdTimes(dbConnection, sensorDesc.dbSensorID, dateUtc.AddMinutes(-60), dateUtc.AddMinutes(60));
                foreach (var sensorDataIdTime in sensorDataIdTimes)
                {
                    var difference = (dateUtc - sensorDataIdTime.captureTime).Duration();
                    if (difference < timeDifferenceChannelAlarm)
                    {
                        idSensorDataChannelAlarm = sensorDataIdTime.idSensorData;
                        timeDifferenceChannelAlarm = difference;
                    }
                }

                if (idSensorDataChannelAlarm == -1)
                {
                    CLogFile.WriteError("Cannot date for channel alarm for sensorSerialNo: " + sensorDesc.dbSensorID.ToString(CultureInfo.InvariantCulture) + " at: " + dateUtc.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture));
                    return false;
                }

                alarmLogID = DataAccess.WriteChannelAlarmLog(dbConnection, sensorDesc.dbSensorID, idAlarm.Value, (int)alarmType, dateUtc, ackUser, ackUtc, idSensorDataChannelAlarm);
            }

            // Notes go to whichever log id either branch produced.
            foreach (var note in notes)
                DataAccess.WriteAlarmNote(dbConnection, note.note, note.date, alarmLogID, note.user);

            return true;
        }
        /// <summary>
        /// Thread entry wrapper for one import. The finally block lowers the shared running-import
        /// count even when the import throws, and it discards the bool result.
        /// </summary>
        private void ImportData(int iRLogID, DateTime startDate, DateTime endDate, ConcurrentBag<Thread> importThreads)
        {
            try
            {
                ImportData(iRLogID, startDate, endDate);
            }
            finally
            {
                importThreads.TakeWhile(t => t == Thread.CurrentThread);
                // Interlocked is used because several import threads decrement the same counter at
                // once.
                Interlocked.Decrement(ref dataImportsCount);
            }
        }
        /// <summary>
        /// Returns false when no point in [startDate, endDate) was counted. SQL and XML errors are
        /// logged with the logger id and then rethrown.
        /// </summary>
        private bool ImportData(int iRLogID, DateTime startDate, DateTime endDate)
        {
            bool bSuccess = true;
            DateTime localTimeStamp;
            DateTime universalTimeStamp;            
            CSensorDesc sensor = SensorList[iRLogID];
            int iDataPointCount = 0;

            try
            {
                string pid = CSensorList.PID(iRLogID).ToString(CultureInfo.InvariantCulture);
                string sensorSerialNo = sensor.dbSensorID.ToString(CultureInfo.InvariantCulture);
                // If any channel definition for this logger type is a control channel, data
                // channel D2 is stored as an on/off control flag instead of a reading.
                bool bControlChannel = SensorDefs[sensor.RLogType].Where(c => c.bControlChannel).Count() > 0;

                using (SqlConnection connection = new SqlConnection(dbConnection))
                using (SqlCommand command = new SqlCommand("", connection))
                {
                    connection.Open();
                    // The file is expected to hold a DataPoints element whose P children each
                    // contain T, F and D0..Dn elements in that order. The two reads leave the
                    // reader on the first P.
                    using (XmlReader reader = XmlReader.Create(sensor.dataFilename))
                    {
                        reader.ReadToFollowing("DataPoints");
                        reader.ReadToFollowing("P");

                        // During a long import, the connection is closed and reopened every 10
                        // seconds, and the thread gives up the rest of its time slice between the
                        // close and the reopen.
                        DateTime nextReset = DateTime.Now.AddSeconds(10);

                        while (!reader.EOF)
                        {
                            // When the last ReadToFollowing("P") finds nothing, the reader is no
                            // longer on a P and the loop ends. Closing the form also stops the
                            // import.
                            if (reader.Name != "P") break;

                            if (IsDisposed)
                            {
                                break;
                            }
                            else if (DateTime.Now >= nextReset)
                            {
                                connection.Close();
                                Thread.Sleep(0);
                                nextReset = DateTime.Now.AddSeconds(10);
                                connection.Open();
                            }

                            // Each ReadElementContentAs call moves past its element and may land
                            // right on the next one. Seeking only when the name differs keeps
                            // ReadToFollowing from skipping an element the reader already sits on.
                            if (reader.Name != "T") reader.ReadToFollowing("T");
                            localTimeStamp = reader.ReadElementContentAsDateTime();                            
                            // Logger times are local to the time zone of the control device for
                            // this sensor's network. A local time that does not exist in that
                            // zone, such as one inside a spring-forward gap, makes the conversion
                            // throw.
                            try { universalTimeStamp = TimeZoneInfo.ConvertTimeToUtc(localTimeStamp, RLogNetToControlDevice[CSensorList.RLogNetID(iRLogID)].timeZoneInfo); }
                            catch (ArgumentException ae) //Handles "The conversion could not be completed because the supplied DateTime represented an invalid time." exception
                            {
                                // firstTimeConErr is shared across imports, so the warning box
                                // appears only once. It is shown on its own thread so the modal
                                // box does not stop this import loop.
                                if (firstTimeConErr)
                                {
                                    firstTimeConErr = false;
                                    new Thread(new ThreadStart(() =>
                                    {
                                        MessageBox.Show(LocRM.GetString("TimeConversionWarning"), LocRM.GetString("TimeZone"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    })).Start();
                                }

                                LogFile.CLogFile.WriteWarning(ae.Message + " At data point time: " + localTimeStamp.ToString("F"));
                                // The fallback uses only the zone's base offset and ignores
                                // daylight saving. For example, with a base offset of +1 hour,
                                // 02:30 local becomes 01:30 UTC.
                                universalTimeStamp = localTimeStamp - RLogNetToControlDevice[CSensorList.RLogNetID(iRLogID)].timeZoneInfo.BaseUtcOffset;
                            }

                            // The range is start-inclusive and end-exclusive. Points outside it
                            // are not inserted or counted, and the reader simply moves on to the
                            // next P.
                            if (universalTimeStamp >= startDate && universalTimeStamp < endDate)
                            {
                                if (reader.Name != "F") reader.ReadToFollowing("F");
                                // A point whose F content is "$80" is skipped and not counted.
                                if (reader.ReadElementContentAsString() != "$80")
                                {
                                    bool validChannel = false;
                                    // IF NOT EXISTS lets overlapping re-imports add no duplicate
                                    // row for the same sensor and capture second.
                                    string query = "IF NOT EXISTS ( SELECT Sensor_sensorSerialNo FROM dbo.sensordata WHERE Sensor_sensorSerialNo = " + sensorSerialNo + " AND captureTime = '" + universalTimeStamp.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "') begin INSERT INTO dbo.sensordata (";
                                    string values = " VALUES (";

                                    // Channel index i maps to column channel(i+1)_Data, so D0 goes
                                    // to channel1_Data. NaN readings are left out of both the
                                    // column list and the value list.
                                    for (int channelCount = 0; channelCount < sensor.channels; channelCount++)
                                    {
                                        string channelName = "D" + channelCount.ToString(CultureInfo.InvariantCulture);
                                        if (reader.Name != channelName) reader.ReadToFollowing(channelName);

                                        double temp = reader.ReadElementContentAsDouble();
                                        if (!double.IsNaN(temp))
                                        {
                                            // A control value above zero is stored as 1 and
                                            // anything else as 0. For example, 0.5 gives 1 and 0.0
                                            // gives 0.
                                            if (bControlChannel && channelCount == 2)
                                            {
                                                query += "channel1_Control, ";
                                                values += (temp > 0.0 ? "1, " : "0, ");
                                            }
                                            else
                                            {
                                                query += "channel" + (channelCount + 1).ToString(CultureInfo.InvariantCulture) + "_Data, ";
                                                values += temp.ToString(CultureInfo.InvariantCulture) + ", ";
                                            }
                                            validChannel = true;
                                        }
                                    }

                                    // When every channel is NaN, nothing is inserted, but the
                                    // point is still counted below.
                                    if (validChannel)
                                    {
                                        query += "physical_id, captureTime, Sensor_sensorSerialNo)";
                                        values += pid + ", '" + universalTimeStamp.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture)  + "', " + sensorSerialNo + "); end";
                                        command.CommandText = query + values;
                                        command.ExecuteNonQuery();
                                    }

                                    iDataPointCount++;
                                }
                            }
                            reader.ReadToFollowing("P");
                        }
                    }
                }
                if (iDataPointCount == 0)
                {
                    LogFile.CLogFile.WriteWarning("No Data Points in data file: " + sensor.dataFilename);
                    bSuccess = false;
                }
            }
            catch (SqlException se)
            {
                LogFile.CLogFile.WriteError("ImportData RLogID: " + iRLogID.ToString(CultureInfo.InvariantCulture) + se.Message);
                throw se;
            }
            catch (XmlException xe)
            {
                LogFile.CLogFile.WriteError("ImportData RLogID: " + iRLogID.ToString(CultureInfo.InvariantCulture) + xe.Message);
                throw xe;
            }

            return bSuccess;
        }
        /// <summary>
        /// Finds this logger's entry in the layout file and reads its settings strictly in document
        /// order, because ReadToFollowing only moves forward. It first inserts one
        /// advancealarmproperties row, then one alarm row for each channel that is neither
        /// compensation nor control. It throws ArgumentException when sensortypeproperties has no
        /// row for a channel.
        /// </summary>
        private bool ImportAlarms(int iRLogID)
        {
            bool bAlarmEnable;
            bool bOutOfService;
            CHANNEL channel = new CHANNEL();            
            DateTime disableStartTime;
            DateTime disableEndTime;
            double dStartTime;
            double dEndTime; ;
            int desiredIndex;
            int channelCount;
            int channels;
            int type = SensorList[iRLogID].RLogType;
            
            try
            {
                using (SqlConnection connection = new SqlConnection(dbConnection))
                using (XmlReader reader = XmlReader.Create(layoutFile))
                {
                    reader.MoveToContent();
                    // Stops at the first IdNumber equal to iRLogID. Every read after this belongs
                    // to that entry and must follow it in the file.
                    while (reader.ReadToFollowing("IdNumber"))
                    {
                        if (reader.ReadElementContentAsInt() == iRLogID)
                        {
                            break;
                        }
                    }

                    reader.ReadToFollowing("ElapsedMax");
                    int elapsedTimeMax = reader.ReadElementContentAsInt();
                    reader.ReadToFollowing("AlarmReactivationTime");
                    int alarmReActivationDelay = reader.ReadElementContentAsInt();
                    reader.ReadToFollowing("AutoReset");
                    bool autoReset = reader.ReadElementContentAsBoolean();

                    // The placeholders are out of order: {0} is ElapsedMax, {3} is
                    // AlarmReactivationTime, {1} is AutoReset as 'TRUE' or 'FALSE', and {2} is the
                    // sensor id.
                    string query = string.Format("INSERT INTO dbo.advancealarmproperties (elapsedTimeEnable, elapsedTimeWarning, alarmReactivationTime, autoReset, sensorSerialNo, autoResetFromLimbo, globalDigitalEnable, digitalEnable, batteryWarnEnable) VALUES ('TRUE', {0}, {3}, '{1}', {2}, 'FALSE', 'TRUE', 'TRUE', 'TRUE')"
                        , elapsedTimeMax.ToString(CultureInfo.InvariantCulture), autoReset.ToString().ToUpper(CultureInfo.InvariantCulture), SensorList[iRLogID].dbSensorID.ToString(CultureInfo.InvariantCulture), alarmReActivationDelay.ToString(CultureInfo.InvariantCulture));

                    using (SqlCommand command = new SqlCommand(query, connection))
                    {
                        connection.Open();
                        command.ExecuteNonQuery();

                        // Output index n is matched to the definition whose OutChannelIndex equals
                        // n, and its settings are read from the layout element "Channel" + n.
                        channels = SensorDefs[type].Count;

                        for (channelCount = 0; channelCount < channels; channelCount++)
                        {
                            foreach (CHANNEL chan in SensorDefs[type])
                            {
                                if (chan.OutChannelIndex == channelCount)
                                {
                                    channel = chan;
                                    break;
                                }
                            }

                            // Skipped channels get no alarm row, and their Channel element is
                            // never read. The next channel's element is found by name, so the
                            // reads stay aligned.
                            if (channel.bCompensation || channel.bControlChannel) continue;

                            // One command object serves every channel and the scalar lookup, so
                            // parameters from the previous channel must be removed first.
                            command.Parameters.Clear();

                            reader.ReadToFollowing("Channel" + channelCount.ToString(CultureInfo.InvariantCulture));

                            reader.ReadToFollowing("OutOfService");
                            bOutOfService = reader.ReadElementContentAsBoolean();

                            reader.ReadToFollowing("AlarmEnable");
                            bAlarmEnable = reader.ReadElementContentAsBoolean();
                            string enableString = bAlarmEnable.ToString().ToUpper(CultureInfo.InvariantCulture);

                            // Columns and values are built in step. Each enable column gets 'TRUE'
                            // plus a parameter when a limit is given, and otherwise a fallback
                            // flag. For example, with AlarmEnable true, High "30" and Low empty,
                            // the high alarm gets 'TRUE' and @highAlarm = "30", while
                            // lowAlarmEnable gets the AlarmEnable string 'TRUE'.
                            query = "INSERT INTO dbo.alarm (channelOutOfService, globalEnable, highAlarmEnable";
                            string values = " VALUES ( '" + bOutOfService.ToString().ToUpper(CultureInfo.InvariantCulture) + "', '" + enableString + "'";

                            reader.ReadToFollowing("Alarm");

                            reader.ReadToFollowing("High");
                            string value = reader.ReadElementContentAsString();
                            if (value != string.Empty)
                            {
                                query += ", highAlarm";
                                values += ", 'TRUE', @highAlarm";
                                command.Parameters.AddWithValue("@highAlarm", value);
                            }
                            else
                            {
                                values += ", '" + enableString + "'";
                            }

                            query += ", lowAlarmEnable";

                            reader.ReadToFollowing("Low");
                            value = reader.ReadElementContentAsString();
                            if (value != string.Empty)
                            {
                                query += ", lowAlarm";
                                values += ", 'TRUE', @lowAlarm";
                                command.Parameters.AddWithValue("@lowAlarm", value);
                            }
                            else
                            {
                                values += ", '" + enableString + "'";
                            }

                            query += ", highRangeEnable";

                            // The alarm High and Low elements were already consumed, so these
                            // reads get the Range block's own High and Low.
                            reader.ReadToFollowing("Range");
                            reader.ReadToFollowing("High");
                            string highRange = reader.ReadElementContentAsString();
                            reader.ReadToFollowing("Low");
                            string lowRange = reader.ReadElementContentAsString();

                            reader.ReadToFollowing("AlarmOnDesired");
                            string strDesiredAlarmState = reader.ReadElementContentAsBoolean().ToString().ToUpper(CultureInfo.InvariantCulture);

                            // An empty range limit sets its enable column from AlarmOnDesired, not
                            // from AlarmEnable.
                            if (highRange != string.Empty)
                            {
                                query += ", highRange";
                                values += ", 'TRUE', @highRange";
                                command.Parameters.AddWithValue("@highRange", highRange);
                            }
                            else
                            {
                                values += ", '" + strDesiredAlarmState + "'";
                            }

                            query += ", lowRangeEnable";
                            if (lowRange != string.Empty)
                            {
                                query += ", lowRange";
                                values += ", 'TRUE', @lowRange";
                                command.Parameters.AddWithValue("@lowRange", lowRange);
                            }
                            else
                            {
                                values += ", '" + strDesiredAlarmState + "'";
                            }

                            query += ", globalRangeEnable";

                            // globalRangeEnable always takes the AlarmOnDesired value.
                            values += ", '" + strDesiredAlarmState + "'";

                            reader.ReadToFollowing("OutOfRangeMinutes");
                            value = reader.ReadElementContentAsString();
                            // An empty OutOfRangeMinutes leaves the rangeAlarmAfterMinutes column
                            // out of the insert entirely.
                            if (value != string.Empty)
                            {
                                query += ", rangeAlarmAfterMinutes";
                                values += ", @rangeAlarmAfterMinutes";
                                command.Parameters.AddWithValue("@rangeAlarmAfterMinutes", value);
                            }

                            query += ", rateOfChangeEnable";

                            reader.ReadToFollowing("Delta");
                            value = reader.ReadElementContentAsString();
                            // Rate of change is enabled only when both Delta and Interval are
                            // non-empty, and Interval is read only when Delta is present.
                            if (value != string.Empty)
                            {
                                reader.ReadToFollowing("Interval");
                                string strInterval = reader.ReadElementContentAsString();

                                if (strInterval != string.Empty)
                                {
                                    query += ", rateOfChange, rateOfChangePeriod";
                                    values += ", 'TRUE', @rateOfChange, @rateOfChangePeriod";
                                    command.Parameters.AddWithValue("@rateOfChange", value);
                                    command.Parameters.AddWithValue("@rateOfChangePeriod", strInterval);
                                }
                                else
                                {
                                    values += ", 'FALSE'";
                                }
                            }
                            else
                            {
                                values += ", 'FALSE'";
                            }

                            reader.ReadToFollowing("DailyDisable");
                            reader.ReadToFollowing("Start");
                            // Start and End are fractions of a day, and a negative value in either
                            // means no daily disable window. For example, 0.25 gives 06:00:00 and
                            // 0.75 gives 18:00:00.
                            dStartTime = reader.ReadElementContentAsDouble();
                            reader.ReadToFollowing("End");
                            dEndTime = reader.ReadElementContentAsDouble();

                            if (dStartTime >= 0 && dEndTime >= 0)
                            {
                                disableStartTime = default(System.DateTime).AddDays(dStartTime);
                                disableEndTime = default(System.DateTime).AddDays(dEndTime);

                                query += ", alarmDisableStartTime, alarmDisableEndTime";
                                values += ", '" + disableStartTime.ToString("HH:mm:ss") + "', '" + disableEndTime.ToString("HH:mm:ss") + "'";
                            }

                            reader.ReadToFollowing("DaysActive");
                            value = reader.ReadElementContentAsString();
                            // DaysActive needs at least seven comma-separated entries. Index 0
                            // maps to Sunday through DayOfWeek, so the columns run from
                            // enableOnSunday to enableOnSaturday, each upper-cased, for example
                            // "true" to "TRUE".
                            string[] days = value.Split(',');
                            for (desiredIndex = 0; desiredIndex < 7; desiredIndex++)
                            {
                                query += ", enableOn" + ((DayOfWeek)desiredIndex).ToString();
                                values += ", @enableOn" + ((DayOfWeek)desiredIndex).ToString();
                                command.Parameters.AddWithValue("@enableOn" + ((DayOfWeek)desiredIndex).ToString(), days[desiredIndex].ToUpper(CultureInfo.InvariantCulture));
                            }

                            query += ", autoReset";
                            // The per-channel autoReset is always FALSE; the sensor-wide AutoReset
                            // setting went into advancealarmproperties.
                            values += ", 'FALSE'";

                            // The command temporarily runs a scalar lookup of the sensor
                            // properties id for this type and output channel number, and
                            // desiredIndex is reused to hold the result. The cast needs the column
                            // to come back as int.
                            value = "SELECT TOP 1 sensorProperties_idSensorProperties FROM dbo.sensortypeproperties WHERE sensorType_idSensorType = " + type.ToString(CultureInfo.InvariantCulture) + " AND channelNumber = " + channel.iOutChannelNo.ToString(CultureInfo.InvariantCulture) + ";";

                            command.CommandText = value;
                            object obj = command.ExecuteScalar();

                            if (obj == null || obj is DBNull)
                            {
                                command.Dispose();
                                throw new ArgumentException(string.Format("Sensor type: {0} Channel No.: {1} not found in sensortypeproperties table.", type.ToString(CultureInfo.InvariantCulture), channel.iOutChannelNo.ToString(CultureInfo.InvariantCulture)));
                            }
                            else
                            {
                                desiredIndex = (int)obj;
                            }

                            // The row ends with the channel number, the sensor id and the
                            // looked-up properties id, after which the insert text replaces the
                            // lookup text.
                            query += ", channelNumber, Sensor_sensorSerialNo, idSensorProperties)";
                            values += ", " + channel.iOutChannelNo.ToString(CultureInfo.InvariantCulture) + ", " + SensorList[iRLogID].dbSensorID.ToString(CultureInfo.InvariantCulture) + ", " + desiredIndex.ToString(CultureInfo.InvariantCulture) + ");";

                            query += values;

                            command.CommandText = query;
                            command.ExecuteNonQuery();
                        }
                    }
                }
                return true;
            }
            catch (ArgumentException ae)
            {
                // Errors are logged with the logger id and rethrown so that the caller still sees
                // the failure.
                LogFile.CLogFile.WriteError("ImportAlarms RLogID: " + iRLogID.ToString(CultureInfo.InvariantCulture) + ae.Message);
                throw ae;
            }
            catch (SqlException se)
            {
                LogFile.CLogFile.WriteError("ImportAlarms RLogID: " + iRLogID.ToString(CultureInfo.InvariantCulture) + se.Message);
                throw se;
            }
            catch (XmlException xe)
            {
                LogFile.CLogFile.WriteError("ImportAlarms RLogID: " + iRLogID.ToString(CultureInfo.InvariantCulture) + xe.Message);
                throw xe;
            }
        }
    }
}
