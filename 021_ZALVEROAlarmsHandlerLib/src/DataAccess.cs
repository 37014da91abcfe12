/*
 * Static helpers read and update SQL Server tables for the alarm handler: control devices and
 * their hardware services, relay channel alarm flags, alarm limits, alarm log rows and site
 * settings. Some methods open their own SqlConnection and reader. Others pass a query and
 * SqlParameters to the inherited GetObject and GetDataObjects helpers or to
 * BaseDataAccess.ExecuteNonQuery. The methods that catch SqlException write an event log entry
 * with a numeric id and return an empty or default value, so on those paths a database failure
 * looks like "nothing found" to the caller. Methods without a catch let every exception propagate.
 */
namespace ZALVERO.AlarmsHandlerLib
{
	using System;
	using System.Collections.Generic;
	using System.Data.SqlClient;
	using System.Net;
	using System.Diagnostics;
	using System.Linq;
	using System.Globalization;

	using ZALVERO.WebLogDatabaseTypes;
	using ServiceLogging;
    using TELLERA.FeatureService;

    /// <summary>
    /// Every member is static and opens and disposes its own connection per call, so no state is
    /// shared between calls and they can be called in any order.
    /// </summary>
    public class DataAccess : CommonDataAccess
    {
        /// <summary>
        /// Gets alarm relay channels. <paramref name="dbConnection"/> represents the connection string for the database.
        /// </summary>
        internal static Dictionary<IPEndPoint, Dictionary<IPEndPoint, Dictionary<Int32, Boolean>>> Sr2AlarmRelayChannels(String dbConnection)
        {
            // Builds a three-level map: hardware service endpoint, then control device endpoint,
            // then channel number, then that channel's srAlarmActive flag. Only rows of control
            // device type 1 with srAlarmEnabled = 1 are read.
            try
            {
                String query = "SELECT hwServiceIpAddress, hwServicePortNo, cdIpAddress, cdListeningPortNo, srChannelID, srAlarmActive FROM dbo.logicalgroupscontroldevice LGC JOIN dbo.controldevice CD ON LGC.idControlDevice = CD.idControlDevice JOIN dbo.hardwareservices HS ON CD.idHardwareServices = HS.idHardwareServices WHERE controlDeviceType = " + 1.ToString(CultureInfo.InvariantCulture) + " AND srAlarmEnabled = 1";

                using (SqlConnection connection = new SqlConnection(dbConnection))
                using (SqlCommand command = new SqlCommand(query, connection))
                {
                    connection.Open();

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        Dictionary<IPEndPoint, Dictionary<IPEndPoint, Dictionary<Int32, Boolean>>> sr2Map = new Dictionary<IPEndPoint, Dictionary<IPEndPoint, Dictionary<Int32, Boolean>>>();

                        while (reader.Read())
                        {
                            // Only the hardware service port column is checked for null. A row
                            // with a null port is skipped entirely, while nulls in the other
                            // columns are not tested.
                            if (!reader.IsDBNull(1))
                            {
                                // IPAddress.Parse throws FormatException on malformed address
                                // text. The catch below only handles SqlException, so that error
                                // reaches the caller.
                                IPEndPoint hwServiceEndpoint = new IPEndPoint(IPAddress.Parse(reader.GetString(0)), reader.GetInt32(1));
                                IPEndPoint cdEndPoint = new IPEndPoint(IPAddress.Parse(reader.GetString(2)), reader.GetInt32(3));

                                // IPEndPoint compares by address and port, so rows with the same
                                // service address and port share one inner dictionary. The inner
                                // levels are created the first time a key is seen.
                                if (!sr2Map.ContainsKey(hwServiceEndpoint))
                                {
                                    sr2Map.Add(hwServiceEndpoint, new Dictionary<IPEndPoint, Dictionary<Int32, Boolean>>());
                                }

                                if (!sr2Map[hwServiceEndpoint].ContainsKey(cdEndPoint))
                                {
                                    sr2Map[hwServiceEndpoint].Add(cdEndPoint, new Dictionary<Int32, Boolean>());
                                }

                                Int32 channel = reader.GetInt32(4);
                                // A channel may already be present, either from an earlier row or
                                // because it was pre-filled as part of its group of four below. In
                                // that case only its flag is overwritten.
                                if (sr2Map[hwServiceEndpoint][cdEndPoint].ContainsKey(channel))
                                {
                                    sr2Map[hwServiceEndpoint][cdEndPoint][channel] = reader.GetBoolean(5);
                                }
                                else
                                {
                                    // Channel 0 is stored on its own and is not part of any group.
                                    if (channel == 0)
                                    {
                                        sr2Map[hwServiceEndpoint][cdEndPoint].Add(0, reader.GetBoolean(5));
                                    }
                                    else
                                    {
                                        // Channels are grouped in fours starting at 1, and the
                                        // whole group is added at once with only the row's channel
                                        // taking the row's flag. For channel 6: (6-1)/4 = 1, so
                                        // base = 1*4+1 = 5, and channels 5..8 are added with 6 set
                                        // from the row and 5, 7, 8 false. A later row for channel
                                        // 7 then hits the overwrite branch above.
                                        Int32 baseChannelNumber = ((channel - 1) / 4) * 4 + 1;
                                        for (Int32 baseRelayedChannelNumber = baseChannelNumber + 4, currentChannel = baseChannelNumber; currentChannel < baseRelayedChannelNumber; currentChannel++)
                                        {
                                            sr2Map[hwServiceEndpoint][cdEndPoint].Add(currentChannel, (currentChannel == channel ? reader.GetBoolean(5) : false));
                                        }
                                    }
                                }
                            }
                        }
                        // With no matching rows, the outer dictionary is returned empty.
                        return sr2Map;
                    }
                }
            }
            catch (SqlException exception)
            {
                // Event id 9504. The empty map returned here cannot be told apart from a query
                // that found no rows.
                CLogIF.WriteEventLogEntry(exception.Message, EventLogEntryType.Error, 9504);
                return new Dictionary<IPEndPoint, Dictionary<IPEndPoint, Dictionary<Int32, Boolean>>>();
            }
        }

        /// <summary>
        /// Gets the active alarm channel ids of the control device <paramref name="sr2"/>. <paramref name="dbConnection"/> represents the connection string for the database.
        /// </summary>
        internal static List<Int32> ActiveAlarmChannelIds(String dbConnection, IPEndPoint sr2)
        {
            try
            {
                // IPEndPoint already limits the port to 0..65535, so this is effectively "port is
                // non-zero". A port of 0 drops the port filter and matches every listening port
                // for the address.
                Boolean usePort = sr2.Port > 0 && sr2.Port <= UInt16.MaxValue;
                String query = "SELECT srChannelID FROM dbo.logicalgroupscontroldevice LGC JOIN dbo.controldevice CD ON LGC.idControlDevice = CD.idControlDevice WHERE srAlarmActive = 1 AND srAlarmEnabled = 1 AND CD.cdIpAddress = @address" + (usePort ? " AND cdListeningPortNo = @port;" : ";");

                using (SqlConnection connection = new SqlConnection(dbConnection))
                using (SqlCommand command = new SqlCommand(query, connection))
                {
                    // The address is compared as the text from IPAddress.ToString, so it only
                    // matches rows stored in that same textual form.
                    command.Parameters.AddWithValue("@address", sr2.Address.ToString());
                    if (usePort)
                    {
                        command.Parameters.AddWithValue("@port", sr2.Port);
                    }

                    connection.Open();

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        List<Int32> channels = new List<int>();

                        // Channel ids come back in reader order. An id appears once per matching
                        // row, so duplicates are kept.
                        while (reader.Read())
                        {
                            channels.Add(reader.GetInt32(0));
                        }
                        return channels;
                    }
                }
            }
            catch (SqlException exception)
            {
                // Event id 9505. On failure an empty list is returned, which is the same as "no
                // active channels".
                CLogIF.WriteEventLogEntry(exception.Message, EventLogEntryType.Error, 9505);
                return new List<Int32>();
            }
        }

        /// <summary>
        /// Gets the Control Device's listening port for the given <paramref name="address" />.
        /// </summary>
        internal static Int32? ControlDeviceListeningPort(String dbConnection, IPAddress address)
        {
            // Only the address is matched here, with no port. There is no try/catch, so exceptions
            // from GetObject and from the Int32? cast go to the caller.
            String query = "SELECT cdListeningPortNo FROM dbo.controldevice WHERE cdIpAddress = @address;";
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@address", address.ToString()));

            return (Int32?)GetObject(dbConnection, query, parameters);
        }

        /// <summary>
        /// Gets the Hardware Service's endpoint for the given <paramref name="sr2" />.
        /// </summary>
        internal static IPEndPoint HardwareService(String dbConnection, IPEndPoint sr2)
        {
            try
            {
                // Same port rule as ActiveAlarmChannelIds: a port of 0 removes the port condition
                // from the query.
                Boolean usePort = sr2.Port > 0 && sr2.Port <= UInt16.MaxValue;
                String query = "SELECT hwServiceIpAddress, hwServicePortNo FROM dbo.controldevice CD JOIN dbo.hardwareservices HS ON CD.idHardwareServices = HS.idHardwareServices WHERE cdIpAddress = @address" + (usePort ? " AND cdListeningPortNo = @port;" : ";");

                using (SqlConnection connection = new SqlConnection(dbConnection))
                using (SqlCommand command = new SqlCommand(query, connection))
                {
                    command.Parameters.AddWithValue("@address", sr2.Address.ToString());
                    if (usePort)
                    {
                        command.Parameters.AddWithValue("@port", sr2.Port);
                    }

                    connection.Open();

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (!reader.Read() || reader.IsDBNull(1))
                        {
                            return new IPEndPoint(0, 0);
                        }
                        return new IPEndPoint(IPAddress.Parse(reader.GetString(0)), reader.GetInt32(1));
                    }
                }
            }
            catch (SqlException exception)
            {
                CLogIF.WriteEventLogEntry(exception.Message, EventLogEntryType.Error, 9507);
                return new IPEndPoint(0, 0);
            }
        }

        /// <summary>
        /// One row of ControlDeviceConnectionAlerts. Exactly one of controlDeviceName and
        /// controlDeviceSerialNo is set, and the other is null.
        /// </summary>
        internal struct ControlDeviceConnectionAlert
        {
            internal String controlDeviceName;
            internal String controlDeviceSerialNo;
            internal Int32 idControlDevcie;
            internal Int32 idSites;
            internal DateTime lastConnectionTime;
            internal String timeZone;
        }

        /// <summary>
        /// Returns devices whose last connection is older than their site's elapsedConnectionAlert
        /// hours and that are not yet flagged disconnected, then flags them so the next call does
        /// not return them again. For example, elapsedConnectionAlert = 2 gives 7200 seconds, so a
        /// device last seen 7201 seconds ago qualifies.
        /// </summary>
        internal static List<ControlDeviceConnectionAlert> ControlDeviceConnectionAlerts(String dbConnection)
        {
            try
            {
                List<ControlDeviceConnectionAlert> controlDeviceConnectionAlerts = new List<ControlDeviceConnectionAlert>();
                using (SqlConnection connection = new SqlConnection(dbConnection))
                using (SqlCommand command = new SqlCommand("SELECT idControlDevice, controlDeviceName, CD.idSites, controlDeviceSerialNo, lastConnectionTime, timeZone FROM dbo.controldevice CD JOIN dbo.sites ST ON CD.idSites = ST.idSites WHERE DATEDIFF(second, lastConnectionTime, GETUTCDATE()) > (elapsedConnectionAlert * 3600) AND controlDeviceDisconnected = 0;", connection))
                {
                    connection.Open();

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            ControlDeviceConnectionAlert alert = new ControlDeviceConnectionAlert();
                            alert.idControlDevcie = reader.GetInt32(0);
                            alert.idSites = reader.GetInt32(2);
                            // A serial number, when present, takes precedence over the name. The
                            // name is read only when the serial column is null.
                            if (reader.IsDBNull(3))
                            {
                                alert.controlDeviceName = reader.GetString(1);
                                alert.controlDeviceSerialNo = null;
                            }
                            else
                            {
                                alert.controlDeviceName = null;
                                alert.controlDeviceSerialNo = reader.GetString(3);
                            }
                            alert.lastConnectionTime = reader.GetDateTime(4);
                            alert.timeZone = reader.GetString(5);
                            controlDeviceConnectionAlerts.Add(alert);
                        }
                    }
                }
                // The updates run after the reader and its connection are disposed, each as a
                // separate ExecuteNonQuery call. If one fails with SqlException, the devices
                // already updated stay flagged, but the method returns an empty list, so those
                // devices are never reported.
                foreach (ControlDeviceConnectionAlert alert in controlDeviceConnectionAlerts)
                {
                    BaseDataAccess.ExecuteNonQuery(dbConnection, "UPDATE dbo.controldevice SET controlDeviceDisconnected = 1 WHERE idControlDevice = " + alert.idControlDevcie.ToString(CultureInfo.InvariantCulture));
                }
                return controlDeviceConnectionAlerts;
            }
            catch (SqlException exception)
            {
                // Event id 9508, the same id that GetAlarmLimits uses.
                CLogIF.WriteEventLogEntry(exception.Message, EventLogEntryType.Error, 9508);
                return new List<ControlDeviceConnectionAlert>();
            }
        }

        /// <summary>
        /// Returns the alarm limits from the database <paramref name="dbConnection"/> for the sensor <paramref name="sensorId"/> and the channel <paramref name="channel"/>.
        /// </summary>
        public static CommonDataAccess.AlarmLimit GetAlarmLimits(string dbConnection, int sensorId, int channel)
        {
            // The AlarmLimit returned keeps its default field values when no row matches.
            CommonDataAccess.AlarmLimit al = new CommonDataAccess.AlarmLimit();
            try
            {
                // The ids are formatted as invariant integers into the SQL text rather than passed
                // as parameters.
                string query = string.Format("SELECT highAlarm, lowAlarm, highRange, lowRange, rateOfChange, rateOfChangePeriod, channelNumber, idSensorProperties FROM dbo.Alarm WHERE Sensor_sensorSerialNo = {0} AND channelNumber = {1} ", sensorId.ToString(CultureInfo.InvariantCulture), channel.ToString(CultureInfo.InvariantCulture));

                using (SqlConnection connection = new SqlConnection(dbConnection))
                {
                    using (SqlCommand command = new SqlCommand(query, connection))
                    {
                        connection.Open();

                        using (SqlDataReader reader = command.ExecuteReader())
                        {
                            // Every matching row is read in turn. A non-null column overwrites the
                            // value from earlier rows, and a null column leaves the earlier or
                            // default value, so with several rows the result can mix fields from
                            // different rows.
                            while (reader.Read())
                            {
                                if (!reader.IsDBNull(0))
                                {
                                    al.highAlarm = reader.GetFloat(0);
                                }
                                if (!reader.IsDBNull(1))
                                {
                                    al.lowAlarm = reader.GetFloat(1);
                                }
                                if (!reader.IsDBNull(2))
                                {
                                    al.highRange = reader.GetFloat(2);
                                }
                                if (!reader.IsDBNull(3))
                                {
                                    al.lowRange = reader.GetFloat(3);
                                }
                                if (!reader.IsDBNull(4))
                                {
                                    al.rateOfChange = reader.GetFloat(4);
                                }
                                if (!reader.IsDBNull(5))
                                {
                                    al.rateOfChangePeriod = reader.GetInt32(5);
                                }
                                if (!reader.IsDBNull(6))
                                {
                                    al.channel = reader.GetInt32(6);
                                }
                                if (!reader.IsDBNull(7))
                                {
                                    al.idSensorProperties = reader.GetInt32(7);
                                }
                            }
                        }

                        connection.Close();
                    }
                }
                return al;

            }
            catch (SqlException exception)
            {
                // On a SqlException, the fields read before the failure are kept and this partly
                // filled AlarmLimit is returned.
                CLogIF.WriteEventLogEntry(exception.Message, EventLogEntryType.Error, 9508);
            }
            return al;
        }

        /// <summary>
        /// Returns whether the parameters given correspond to an already recorded alarm in the Web Log database.
        /// </summary>
        internal static Boolean IsDuplicateAlarm(String dbConnection, Int32 sensorDBSN, DateTime dateTime, Int32 alarmType)
        {
            // The time is formatted to whole seconds, so fractional seconds are dropped before the
            // exact equality match: 14:05:07.250 is sent as 14:05:07. The query always returns one
            // bit value, 1 when a matching row exists.
            String query = String.Format("IF NOT EXISTS (SELECT 1 FROM dbo.alarmLog WHERE alarmActivationDateTime = '{0}' AND sensorSerialNo = {1} AND alarmType = {2}) SELECT CAST(0 AS BIT); ELSE SELECT CAST(1 AS BIT);", dateTime.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture), sensorDBSN.ToString(CultureInfo.InvariantCulture), alarmType.ToString(CultureInfo.InvariantCulture));
            return (Boolean)GetObject(dbConnection, query);
        }

        /// <summary>
        /// Returns whether elapsed-time alarms for the given sensor are active in the database based on the site setting if they should be active.
        /// </summary>
        /// <param name="dbConnection">The database connection string.</param>
        /// <param name="sensorDBSN">The serial number of the sensor to check for.</param>
        /// <returns>The elapsed-time alarm with its threshold for the given sensor, or null if none applies.</returns>
        internal static ElapsedThreshold IdIfElapsedTimeAlarm(String dbConnection, Int32 sensorDBSN)
        {
            // A row qualifies only when elapsed-time alarming is enabled and the warning in
            // minutes is positive. The warning must also be smaller than the minutes since the
            // sensor's newest sensordata capture and, if backInService is set, smaller than the
            // minutes since backInService. With warning 30, last capture 45 minutes ago and
            // backInService 20 minutes ago, 30 < 45 holds but 30 < 20 fails, so null is returned.
            // A sensor with no sensordata makes the subquery NULL, so no row qualifies.
            String query = "SELECT TOP 1 AP.idAdvanceAlarmProperty AS 'AlarmId', AP.elapsedTimeWarning AS 'ThresholdMinutes' " +
                            "FROM dbo.advancealarmproperties AP JOIN dbo.sensor SN ON AP.sensorSerialNo = SN.sensorSerialNo " +
                            " WHERE AP.sensorSerialNo = @id AND AP.elapsedTimeEnable = 1 AND AP.elapsedTimeWarning IS NOT NULL AND AP.elapsedTimeWarning > 0 AND AP.elapsedTimeWarning < DATEDIFF(minute, (SELECT TOP 1 captureTime FROM dbo.sensordata WHERE Sensor_sensorSerialNo = @id ORDER BY captureTime desc), GETUTCDATE()) AND (SN.backInService IS NULL OR AP.elapsedTimeWarning < DATEDIFF(minute, SN.backInService, GETUTCDATE())); ";
            // The column aliases AlarmId and ThresholdMinutes match the ElapsedThreshold property
            // names. FirstOrDefault returns null when the query yields no row.
            return GetDataObjects<ElapsedThreshold>(dbConnection, query, new SqlParameter("@id", sensorDBSN)).FirstOrDefault();
        }

        /// <summary>
        /// Writes in the database that an alarm has occured any of the properties listed below: TH, TL, ROCH, ROCL, RTH, RTL. Returns the id of newly inserted row.
        /// </summary>
        public static Int32 WriteAdvancedAlarmLog(string dbConnection, int sensorSNDB, int idAdvanceAlarmProperty, DBAlarmlogAlarmType alarmType, float thresholdValue)
        {
            // The activation time comes from the server's GETUTCDATE and the row starts
            // unacknowledged. SCOPE_IDENTITY returns the id generated by this INSERT in the same
            // batch.
            var query = "INSERT INTO dbo.alarmLog (AdvanceAlarmProperties_idAdvanceAlarmProperty, alarmActivationDateTime,alarmType, alarmAcknowledged, sensorSerialNo, threshold) " +
                        "VALUES(@advancedId, GETUTCDATE(), @alarmType, 0, @sensorId, @threshold); " +
                        "SELECT SCOPE_IDENTITY();";

            var par = new List<SqlParameter>() {
                new SqlParameter("@advancedId", idAdvanceAlarmProperty),
                new SqlParameter("@alarmType", (int)alarmType),
                new SqlParameter("@sensorId", sensorSNDB),
                new SqlParameter("@threshold", string.Format(CultureInfo.InvariantCulture, "{{\"value\":{0}}}", thresholdValue))
            };
            // SCOPE_IDENTITY yields a numeric value that arrives boxed as Decimal, so it must be
            // unboxed as Decimal before converting to Int32.
            return (Int32)(Decimal)GetObject(dbConnection, query, par);
        }

        /// <summary>
        /// Returns whether an alarm (of the specified <paramref name="alarmType"/>) is active on the sensor with the given <paramref name="sensorDBSN"/> in the <paramref name="dbConnection"/> db connection.
        /// </summary>
        internal static Boolean GetActiveAlarmState(String dbConnection, Int32 alarmType, Int32 sensorDBSN)
        {
            // Only the newest log row for this alarm type and sensor (highest idAlarmLog) is
            // considered. It counts as active unless it is acknowledged or its status equals 3.
            // For example, a latest row with alarmAcknowledged = 0 and status 1 gives true.
            String query = "SELECT TOP 1 CAST(CASE WHEN alarmAcknowledged = 1 THEN 0 WHEN alarmStatus = @status THEN 0 ELSE 1 END AS BIT) FROM dbo.alarmlog WHERE alarmType = @alarmType AND sensorSerialNo = @sensorDBSN ORDER BY idAlarmLog DESC;";
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@status", 3));
            parameters.Add(new SqlParameter("@alarmType", alarmType));
            parameters.Add(new SqlParameter("@sensorDBSN", sensorDBSN));
            Object result = GetObject(dbConnection, query, parameters);
            // No matching row, or a NULL result, is treated as not active.
            return result != null && !(result is DBNull) && (Boolean)result;
        }

        /// <summary>
        /// Returns whether the Site has to generate alarms for the grid sensor with the given sensorSerialNo (SN)
        /// </summary>
        /// <param name="dbConnection">The DB connection string</param>
        /// <param name="sensorDBSN">The sensorSerialNo</param>
        /// <returns>The boolean state for the setting</returns>
        internal static Boolean? AreSiteAlarmsActive(String dbConnection, Int32 sensorDBSN)
        {
            // The sensor is matched through dbo.gridsensor to its site, and TOP 1 keeps a single
            // site value.
            String query = "SELECT TOP 1 activateAlarms FROM dbo.sites ST JOIN dbo.gridsensor GS ON ST.idSites = GS.idSites WHERE sensorSerialNo = @sensorDBSN"; 
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@sensorDBSN", sensorDBSN));
            // The nullable cast yields null when GetObject returns null, so the caller can tell
            // "no setting found" from an explicit false.
            return (Boolean?)GetObject(dbConnection, query, parameters);
        }

        /// <summary>
        /// Returns 1 or 0 data number indicating whether an alarm of type <paramref name="alarmType"/> exists in the <paramref name="dbConnection" /> database for the sensorSerialNo number DSN <paramref name="sensorSerialNo"/> and channel <paramref name="channel"/> .
        /// </summary>
        public static Int32 CheckIfAlarmExists(String dbConnection, Int32 sensorSerialNo, Int32 channel, Int32 alarmId, ZALVERO.WebLogDatabaseTypes.DBAlarmlogAlarmType alarmType)
        {
            // CASE WHEN EXISTS always returns exactly one 0 or 1 row. Log rows with status 3 are
            // excluded, and the join requires the log row to reference an existing alarm row with
            // the given id.
            String query = "SELECT CASE WHEN EXISTS (SELECT 1 FROM dbo.alarmlog\r\n\t\t\t\t\t\t\t\tJOIN dbo.alarm ON alarm.idAlarm = alarmlog.Alarm_idAlarm\r\n\t\t\t\t\t\t\t\tWHERE alarmStatus != @alarmStatus AND sensorSerialNo = @sensorSerialNo AND alarmType = @alarmType AND Alarm_idAlarm = @alarmId) \r\n\t\t\t\t\t\t\t\tTHEN 1 ELSE 0 END; ";
            return (Int32)GetObject(dbConnection, query, new SqlParameter[] { new SqlParameter("@alarmStatus", 3), new SqlParameter("@sensorSerialNo", sensorSerialNo), new SqlParameter("@alarmType", (Int32)alarmType), new SqlParameter("@alarmId", alarmId) });
        }
    }

    /// <summary>
    /// Filled by GetDataObjects from the aliased columns of IdIfElapsedTimeAlarm's query.
    /// ThresholdMinutes holds elapsedTimeWarning.
    /// </summary>
    internal class ElapsedThreshold
    {
        public int AlarmId { get; set; }
        public int ThresholdMinutes { get; set; }
    }
}
