using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.Net;
using ZALVERO.WebLogDatabaseTypes;
using ServiceLogging;

/// <summary>
/// Provides access to server notification services-related tables in the server database.
/// </summary>
internal class DeviceDataAccess : BaseDataAccess
{
    public class ScheduleSettings
    {
        public TimeSpan DailyStart;
        public TimeSpan DailyEnd;
        public DateTime ValidFrom;
        public DateTime ValidUntil;
        public TimeZoneInfo TimeZone;
        public byte ScheduleId;
        public List<TimeWindowRule> Rules = new List<TimeWindowRule>();
    }

    public struct DeviceEndpoint
    {
        public bool StartPending;
        public bool StopPending;
        public bool IsEnabled;
        public bool IsDirty;
        public bool IsPermanent;
        public string Name;
        public IPEndPoint EndPoint;
        public int DeviceNumber;
    }

    public struct TimeWindowRule
    {
        public int RuleId;
        public bool UseStartHour;
        public bool UseEndHour;
        public bool HasDateRange;
        public bool UseLimit;
        public bool IsActive;
        public bool IsLocked;
        public byte Month;
        public byte Day;
        public byte StartHour;
        public byte Hour;
        public byte EndHour;
        public byte EndMinuteLimit;
        public byte Limit;
        public byte SecondaryStartHour;
        public byte SecondaryEndHour;
        public byte Minute;
        public byte StartMinute;
        public byte Priority;
        public byte Second;
        public byte StartSecond;
        public TimeSpan BeginOffset;
        public TimeSpan EndOffset;
        public DateTime Since;
        public DateTime Until;
        public double Latitude;
        public double Longitude;
    }

    public struct ActionRule
    {
        public int ActionId;
        public int ParentId;
        public byte Kind;
        public byte RangeFrom;
        public byte RangeTo;
        public byte SecondaryFrom;
        public byte SecondaryTo;
        public byte Interval;
        public byte Step;
    }

    public struct RuleSchedule
    {
        public byte StartHour;
        public byte StartMinute;
        public byte EndHour;
        public byte EndMinute;
        public List<ActionRule> Entries;
    }

    private struct RuleState
    {
        public int Number;
        public bool Enabled;
        public bool Active;
    }

    /// <summary>
    /// Returns the number of consecutive retries for a specified SIM card from the specified database.
    /// </summary>
    /// <param name="databaseID">[Required] Connection string of the customer database.</param>
    /// <param name="CommNodeID">[Required] ID of the SIM card.</param>
    /// <returns>Number of consecutive retries for the specified SIM card.</returns>
    public static int GetDeviceNumber(string databaseID, int CommNodeID)
    {
        // The cast needs the query to return a non-null integer. Unboxing a null or DBNull result
        // throws here, because there is no catch in this method.
        return (int)GetObject(databaseID, ResourceStrings.ako(28110) + CommNodeID.ToString(CultureInfo.InvariantCulture) + ResourceStrings.ako(27920), null);
    }

    /// <summary>
    /// Returns the list of SIM IDs from the specified database.
    /// </summary>
    /// <param name="databaseID">[Required] Connection string of the customer database.</param>
    /// <returns>List of SIM IDs from the customer database.</returns>
    public static List<int> LoadActiveIds(string databaseID)
    {
        try
        {
            using (var conn = new SqlConnection(databaseID))
            {
                string strSql = ResourceStrings.ako(27918) + 2.ToString(CultureInfo.InvariantCulture) + ResourceStrings.ako(27920);
                var CommNodeIDs = new List<int>();
                using (var cmd = new SqlCommand(strSql, conn))
                {
                    conn.Open();

                    using (SqlDataReader rdr = cmd.ExecuteReader())
                    {
                        // A failed query logs event 25305 and returns an empty list, so callers
                        // cannot tell a database failure from a database with no IDs.
                        while (rdr.Read() && !rdr.IsDBNull(0)) // Reads to the end of the data table - stops at the first NULL ID
                        {
                            CommNodeIDs.Add(rdr.GetInt32(0));
                        }
                    }
                }
                return CommNodeIDs;
            }
        }
        catch (SqlException ex)
        { // SQL exceptions, like trouble with the connection to the database
            ServiceLogging.CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 25305);
            return new List<int>();
        }
    }

    /// <summary>
    /// Returns simCard state information from the specified database.
    /// </summary>
    /// <param name="databaseID">[Required] Connection string of the customer database.</param>
    /// <returns>Information on all simCard state information from the customer database.</returns>
    public static Dictionary<int, DeviceEndpoint> LoadEndpoints(string databaseID)
    {
        try
        {
            using (var conn = new SqlConnection(databaseID))
            {
                string strSql = ResourceStrings.ako(28028) + 2.ToString(CultureInfo.InvariantCulture) +
                    ResourceStrings.ako(25583);
                // Keyed by the row ID in column 0, not by DeviceNumber from column 5.
                var NodeInfo = new Dictionary<int, DeviceEndpoint>();
                using (var cmd = new SqlCommand(strSql, conn))
                {
                    conn.Open();

                    using (SqlDataReader rdr = cmd.ExecuteReader())
                    {
                        while (rdr.Read())
                        {
                            IPAddress ip;
                            DeviceEndpoint SimNodeData;
                            SimNodeData = new DeviceEndpoint();
                            // A row whose address does not parse is left out of the result, and
                            // none of the flag clearing or updates below run for it.
                            if (!IPAddress.TryParse(rdr.GetString(2), out ip))
                            {
                                continue; // if IP address is unparsable, skip and move to next
                            }
                            SimNodeData.Name = rdr.GetString(1);                    //  deviceName
                            // IPEndPoint rejects ports outside 0 to 65535 with an
                            // ArgumentOutOfRangeException. The ArgumentException handler below
                            // catches it and discards every row already read.
                            SimNodeData.EndPoint = new IPEndPoint(ip, rdr.GetInt32(3));  //  deviceIP:port
                            SimNodeData.IsEnabled = rdr.GetBoolean(4);                   //  enabled
                            SimNodeData.DeviceNumber = rdr.GetInt32(5);                     //  CommNodeID

                            bool nextHourIsDST = false;
                            // When column 11 is null, nextHourIsDST stays false and IsPermanent
                            // depends only on column 7 being null, regardless of IsEnabled.
                            if (rdr.IsDBNull(11))
                            {
                                // NOTE: Usually a temporary situation; device hasn't submitted data yet.
                                SimNodeData.IsPermanent = rdr.IsDBNull(7);
                            }
                            else
                            {
                                // FindSystemTimeZoneById throws TimeZoneNotFoundException for an
                                // unknown ID. Neither handler below catches that, so it reaches
                                // the caller.
                                TimeZoneInfo simTimeZoneInfo = TimeZoneInfo.FindSystemTimeZoneById(rdr.GetString(12));
                                DateTime timeOfNextReading = TimeZoneInfo.ConvertTimeFromUtc(rdr.GetDateTime(11), simTimeZoneInfo);
                                DateTime currentSimTime = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, simTimeZoneInfo);
                                // if the interval between the current time and next reading time at the SIM location spans a different DST state, then a DST switch will occur on the next hour
                                nextHourIsDST = simTimeZoneInfo.IsDaylightSavingTime(timeOfNextReading) != simTimeZoneInfo.IsDaylightSavingTime(currentSimTime);
                                SimNodeData.IsPermanent = SimNodeData.IsEnabled && rdr.IsDBNull(7);
                            }

                            //  Don't update the SimNode in NodeInfo until after below checks are made. 
                            SimNodeData.StartPending = SimNodeData.StopPending = false;
                            // If column 13 is zero or less, both pending flags stay false and no
                            // flags are cleared for this row.
                            if (rdr.GetInt32(13) > 0)
                            {
                                // The DST case takes priority. Columns 6 to 9 are not examined on
                                // this pass, so their flags stay set in the database.
                                if (nextHourIsDST)
                                {
                                    SimNodeData.StopPending = SimNodeData.StartPending = true;
                                    ClearOverrideFlag(databaseID, SimNodeData.DeviceNumber);
                                }
                                else
                                {
                                    // Column 8 is read only when column 7 is non-null and false.
                                    if (!rdr.IsDBNull(7))
                                    {
                                        if (rdr.GetBoolean(7))
                                        {
                                            SimNodeData.StopPending = SimNodeData.StartPending = true;
                                            ClearOverrideFlag(databaseID, SimNodeData.DeviceNumber);
                                        }
                                        else if (rdr.GetBoolean(8))
                                        {
                                            SimNodeData.StartPending = SimNodeData.StopPending = true;
                                        }
                                    }
                                    // These checks run after the column 7 branch and only ever set
                                    // flags to true. A row can therefore end up with both flags
                                    // set from different sources.
                                    if (rdr.GetInt32(6) > 0)
                                    {
                                        SimNodeData.StartPending = true;
                                        ClearPendingFlag(databaseID, SimNodeData.DeviceNumber);
                                    }
                                    if (rdr.GetInt32(9) > 0)
                                    {
                                        SimNodeData.StopPending = true;
                                        ClearAlarmFlag(databaseID, SimNodeData.DeviceNumber);
                                    }
                                }
                            }
                            // The flag-clearing calls above and the update below each run while
                            // this reader is still open. Their writes stay in place even if a
                            // later row throws and the method returns an empty dictionary.
                            SimNodeData.IsDirty = rdr.GetBoolean(10);
                            if (SimNodeData.IsEnabled)
                            {
                                // The update is keyed by the row ID in column 0, not by
                                // DeviceNumber.
                                BaseDataAccess.ExecuteNonQuery(databaseID, ResourceStrings.ako(25358) + rdr.GetInt32(0).
                                    ToString(CultureInfo.InvariantCulture), null);
                            }
                            // Dictionary.Add throws ArgumentException on a duplicate row ID. The
                            // handler below catches it, and the whole result becomes empty.
                            NodeInfo.Add(rdr.GetInt32(0), SimNodeData);
                        }
                    }
                }
                return NodeInfo;
            }
        }
        catch (ArgumentException ex)
        { // Bad end-point format
            ServiceLogging.CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 25306);
            return new Dictionary<int, DeviceEndpoint>();
        }
        catch (SqlException ex)
        { // SQL exceptions, like trouble with the connection to the database
            ServiceLogging.CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 25306);
            return new Dictionary<int, DeviceEndpoint>();
        }
    }
    public static void RecordHeartbeat(string databaseID, int simNodeId)
    {
        // The timestamp is UTC. It is formatted with the resource format string, not with the
        // culture.
        string strQuery = string.Format(ResourceStrings.ako(25409), DateTime.UtcNow.ToString(ResourceStrings.ako(25770)), simNodeId.ToString(CultureInfo.InvariantCulture));
        BaseDataAccess.ExecuteNonQuery(databaseID, strQuery, null);
    }

    /// <summary>
    /// Returns whether the stored time for the specified SIM card is missing or older than 24 hours.
    /// </summary>
    /// <param name="databaseID">[Required] Connection string of the customer database.</param>
    /// <param name="CommNodeID">[Required] Internal ID of the SIM card.</param>
    /// <returns>True if the stored time is missing or older than 24 hours.</returns>
    public static bool IsStale(string databaseID, int CommNodeID)
    {
        object obj = GetObject(databaseID, ResourceStrings.ako(25814) + CommNodeID.ToString(CultureInfo.InvariantCulture) +
            ResourceStrings.ako(27920), null);
        // Both a missing row and a NULL value count as stale. The stored value is compared against
        // UTC; for example, at 12:00 UTC, a value of 11:59 on the previous day is stale.
        return obj == null || obj is DBNull || ((DateTime)obj) < DateTime.UtcNow.AddHours(-24);
    }

    /// <summary>
    /// Returns a list of alarms for a specific SIM card from the specified database.
    /// </summary>
    /// <param name="databaseID">The connection string used to access the database.</param>
    /// <param name="CommNodeID">ID of the SIM card.</param>
    /// <returns>All alarms for a specified SIM card from the specified database.</returns>
    public static ScheduleSettings LoadSchedule(string databaseID, int CommNodeID)
    {
        try
        {
            using (var conn = new SqlConnection(databaseID))
            using (var cmd = new SqlCommand(string.Format(ResourceStrings.ako(25612), CommNodeID.ToString(CultureInfo.InvariantCulture)), conn))
            {
                var eConfig = new ScheduleSettings();
                conn.Open();
                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    // With no row, the defaults remain: ScheduleId 0, zero TimeSpans,
                    // DateTime.MinValue dates, a null TimeZone and no rules. Zero TimeSpans are
                    // not TimeSpan.MinValue, so PushSchedule still writes them.
                    if (!rdr.Read())
                    {
                        return eConfig;
                    }
                    eConfig.ScheduleId = rdr.GetByte(0);
                    eConfig.DailyStart = rdr.GetTimeSpan(1);
                    eConfig.DailyEnd = rdr.GetTimeSpan(2);
                    eConfig.ValidFrom = rdr.GetDateTime(3);
                    eConfig.ValidUntil = rdr.GetDateTime(4);
                    eConfig.TimeZone = TimeZoneInfo.FindSystemTimeZoneById(rdr.GetString(5));
                    // The command text changes while the first reader is open, but the command
                    // only runs after that reader is disposed. One connection holds only one open
                    // reader unless MARS is enabled.
                    cmd.CommandText = ResourceStrings.ako(26089) + CommNodeID.ToString(CultureInfo.InvariantCulture) +
                        ResourceStrings.ako(26564);
                }
                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        var eAlarmInfo = default(TimeWindowRule);
                        eAlarmInfo.RuleId = rdr.GetInt32(0);  //  alarmConfigurationID
                        eAlarmInfo.Month = rdr.GetByte(1);  //  alarmLevel
                        eAlarmInfo.Day = rdr.GetByte(2);  //  alarmType
                        // && binds tighter than =, so UseStartHour is true only when the flag is
                        // set and column 4 is non-null. Otherwise StartHour stays 0.
                        if (eAlarmInfo.UseStartHour = rdr.GetBoolean(3) && !rdr.IsDBNull(4))
                        {
                            eAlarmInfo.StartHour = rdr.GetByte(4);
                        }
                        eAlarmInfo.Priority = rdr.GetByte(5);  //  channelNum == 0 ? 255: channelNum
                        eAlarmInfo.Hour = rdr.GetByte(6);  //  relay channel
                        if (eAlarmInfo.UseEndHour = rdr.GetBoolean(7) && !rdr.IsDBNull(8))
                        {
                            eAlarmInfo.EndHour = rdr.GetByte(8);
                        }
                        eAlarmInfo.EndMinuteLimit = rdr.GetByte(9);  //  stateCounter == 0 ? 255: stateCounter
                        eAlarmInfo.Minute = rdr.GetByte(10);
                        eAlarmInfo.StartMinute = rdr.GetByte(11);
                        eAlarmInfo.Second = rdr.GetByte(12);
                        // All of columns 15 to 19 must be non-null. If any is null, all five
                        // fields keep their defaults, and WriteRules then omits Since and Until
                        // because they are MinValue.
                        if (eAlarmInfo.HasDateRange = rdr.GetBoolean(13) && !rdr.IsDBNull(15) && !rdr.IsDBNull(16) && !rdr.IsDBNull(17) && !rdr.IsDBNull(18) && !rdr.IsDBNull(19))
                        {
                            eAlarmInfo.StartSecond = rdr.GetByte(15);
                            eAlarmInfo.Since = rdr.GetDateTime(16);
                            eAlarmInfo.Until = rdr.GetDateTime(17);
                            eAlarmInfo.BeginOffset = rdr.GetTimeSpan(18);
                            eAlarmInfo.EndOffset = rdr.GetTimeSpan(19);
                        }
                        // Column 14 gates Limit in the same way. Limit stays 0 when the flag is
                        // false or column 20 is null.
                        if (eAlarmInfo.UseLimit = rdr.GetBoolean(14) && !rdr.IsDBNull(20))
                        {
                            eAlarmInfo.Limit = rdr.GetByte(20);
                        }
                        eAlarmInfo.IsActive = rdr.GetBoolean(21);
                        // A NULL becomes 0, and WriteRules skips the secondary pair when the start
                        // is 0. A NULL end becomes 1.
                        eAlarmInfo.SecondaryStartHour = !rdr.IsDBNull(22) ? rdr.GetByte(22) : (byte)0;
                        eAlarmInfo.SecondaryEndHour = !rdr.IsDBNull(23) ? rdr.GetByte(23) : (byte)1;
                        // Without a value, Latitude and Longitude stay 0.0, not NaN. WriteRules
                        // therefore writes 0,0 for an active rule with no coordinates.
                        if (!rdr.IsDBNull(24))
                        {
                            eAlarmInfo.Latitude = rdr.GetDouble(24);
                        }
                        if (!rdr.IsDBNull(25))
                        {
                            eAlarmInfo.Longitude = rdr.GetDouble(25);
                        }
                        eAlarmInfo.IsLocked = rdr.GetBoolean(26);
                        eConfig.Rules.Add(eAlarmInfo);
                    }
                }
                return eConfig;
            }
        }
        catch (SqlException ex)
        { // SQL exceptions, like trouble with the connection to the database
            ServiceLogging.CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 25315);
            // A failure returns an empty settings object, the same shape as the no-row case.
            return new ScheduleSettings();
        }
    }
    /// <summary>
    /// Returns information about a specified channel for a specific SIM card from the specified database.
    /// </summary>
    /// <param name="databaseID">The connection string used to access the database.</param>
    /// <param name="channelId">The Channel to query information about.</param>
    /// <returns>All information about a specified channel for a specified SIM card from the specified database.</returns>
    public static RuleSchedule LoadRuleSchedule(string databaseID, int channelId)
    {
        try
        {
            using (var conn = new SqlConnection(databaseID))
            using (var cmd = new SqlCommand(ResourceStrings.ako(26426) + channelId.ToString(CultureInfo.InvariantCulture) +
                                                   ResourceStrings.ako(27920), conn))
            {
                var rNotifyConfig = default(RuleSchedule);
                rNotifyConfig.Entries = new List<ActionRule>();
                conn.Open();
                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    // With no row, the hours and minutes are 0 and Entries is empty, so
                    // PushSchedule writes no time fields and no actions.
                    if (!rdr.Read())
                    {
                        return rNotifyConfig;
                    }
                    rNotifyConfig.StartHour = rdr.GetByte(0); // notificationSegmentID
                    rNotifyConfig.StartMinute = rdr.GetByte(1); // segmentConfigurationID
                    rNotifyConfig.EndHour = rdr.GetByte(2); // notificationChannelID
                    rNotifyConfig.EndMinute = rdr.GetByte(3); // numberOfAlarmsToConnect
                    // The command is rerun only after the first reader is disposed, for the same
                    // single-reader reason as in LoadSchedule.
                    cmd.CommandText = ResourceStrings.ako(30924) + channelId.ToString(CultureInfo.InvariantCulture) +
                        ResourceStrings.ako(26564);
                }
                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        var eAlarmInfo = default(ActionRule);
                        eAlarmInfo.ActionId = rdr.GetInt32(0); // notificationChannelAlarmID
                        eAlarmInfo.Kind = rdr.GetByte(1);  // alarmLevel
                        eAlarmInfo.ParentId = rdr.GetInt32(2); // connectToChannelAlarmID
                        eAlarmInfo.RangeFrom = rdr.GetByte(3);  // notificationSegmentControlSMSID (0 to 99)
                        eAlarmInfo.RangeTo = rdr.GetByte(4);  // notificationSegmentControlSMS
                        eAlarmInfo.SecondaryFrom = rdr.GetByte(5);  // notificationSegmentControlPrintID
                        eAlarmInfo.SecondaryTo = rdr.GetByte(6);  // notificationSegmentControlPrint
                        eAlarmInfo.Interval = rdr.GetByte(7);  // notificationSegmentControlVoiceID (0 to 99)
                        eAlarmInfo.Step = rdr.GetByte(8);  // notificationSegmentControlVoice
                        rNotifyConfig.Entries.Add(eAlarmInfo);
                    }
                }
                return rNotifyConfig;
            }
        }
        catch (SqlException ex)
        { // SQL exceptions, like trouble with the connection to the database
            ServiceLogging.CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 25316);
            // Entries is null here, unlike the no-row path, which returns an empty list.
            return new RuleSchedule();
        }
    }
    /// <summary>
    /// Sets a channel missing alarm for a specific SIM card to the specified database.
    /// </summary>
    /// <param name="databaseID">The connection string used to access the database.</param>
    /// <param name="CommNodeID">ID of the SIM card.</param>
    public static void ClearPendingFlag(string databaseID, int CommNodeID)
    {
        string strQuery = ResourceStrings.ako(31051) + CommNodeID.ToString(CultureInfo.InvariantCulture) +
            ResourceStrings.ako(31464);
        BaseDataAccess.ExecuteNonQuery(databaseID, strQuery, null);
    }
    /// <summary>
    /// Clears all channel missing alarms for a specific SIM card to the specified database.
    /// </summary>
    /// <param name="databaseID">The connection string used to access the database.</param>
    /// <param name="CommNodeID">ID of the SIM card.</param>
    public static void ResetFlag(string databaseID, int CommNodeID)
    {
        string strQuery = ResourceStrings.ako(31253) + CommNodeID.ToString(CultureInfo.InvariantCulture) +
            ResourceStrings.ako(31617);
        BaseDataAccess.ExecuteNonQuery(databaseID, strQuery, null);
    }
    /// <summary>
    /// Sets a channel missing records alarm for a specific SIM card to the specified database.
    /// </summary>
    /// <param name="databaseID">The connection string used to access the database.</param>
    /// <param name="CommNodeID">ID of the SIM card.</param>
    public static void ClearAlarmFlag(string databaseID, int CommNodeID)
    {
        string strQuery = ResourceStrings.ako(31658) + CommNodeID.ToString(CultureInfo.InvariantCulture) +
            ResourceStrings.ako(31606);
        BaseDataAccess.ExecuteNonQuery(databaseID, strQuery, null);
    }
    /// <summary>
    /// Sets Missing alarm for a specific SIM card to the specified database
    /// </summary>
    /// <param name="databaseID"> The connection string used to access the database </param>
    /// <param name="CommNodeID"> ID of the SIM card. </param>
    public static void ClearOverrideFlag(string databaseID, int CommNodeID)
    {
        string strQuery = ResourceStrings.ako(31584) + CommNodeID.ToString(CultureInfo.InvariantCulture) +
          ResourceStrings.ako(31954);
        BaseDataAccess.ExecuteNonQuery(databaseID, strQuery, null);
    }

    /// <summary>
    /// Updates the last report for a specific SIM card in the specified database.
    /// </summary>
    /// <param name="databaseID">The connection string used to access the database.</param>
    /// <param name="CommNodeID">ID of the SIM card.</param>
    public static void ResetBothSlots(string databaseID, int CommNodeID)
    {
        string strQuery = ResourceStrings.ako(31936) + CommNodeID.ToString(CultureInfo.InvariantCulture) +
            ResourceStrings.ako(31745) + CommNodeID.ToString(CultureInfo.InvariantCulture) + ResourceStrings.ako(31617);
        BaseDataAccess.ExecuteNonQuery(databaseID, strQuery, null);
    }
    /// <summary>
    /// Updates notifications data for a specified SIM card in the specified database.
    /// </summary>
    /// <param name="databaseID">The connection string used to access the database.</param>
    /// <param name="CommNodeID">ID of the SIM card.</param>
    /// <param name="settings">Used to set the state of the specified sim.</param>
    /// <param name="ruleSchedule">Used to set the state of the channels for the specified sim.</param>
    public static void PushSchedule(string databaseID, int CommNodeID, ScheduleSettings settings, RuleSchedule ruleSchedule)
    {
        // Maps the key in column 1 to the number in column 0 and the two state flags. Rules are
        // matched by RuleId and actions by ActionId against this one map.
        var channelInfo = new Dictionary<int, RuleState>();
        string configDBId = CommNodeID.ToString(CultureInfo.InvariantCulture);
        string strQuery = ResourceStrings.ako(32214) + configDBId + ResourceStrings.ako(32268);
        try
        {
            using (var conn = new SqlConnection(databaseID))
            using (var cmd = new SqlCommand(strQuery, conn))
            {
                conn.Open();
                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        RuleState channel;
                        channel.Number = rdr.GetInt32(0);
                        channel.Enabled = rdr.GetBoolean(2);
                        channel.Active = rdr.GetBoolean(3);
                        // A duplicate key throws ArgumentException. The SqlException handler does
                        // not catch it, so it reaches the caller.
                        channelInfo.Add(rdr.GetInt32(1), channel);
                    }
                }
            }
        }
        catch (SqlException ex)
        { // SQL exceptions, like trouble with the connection to the database
            ServiceLogging.CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 25317);
            // If the channel map cannot be read, nothing is written.
            return;
        }

        try
        { // Sanity check for alarm configuration state
            // Both loops finish before any write. A single unknown RuleId, ActionId or nonzero
            // ParentId cancels the whole push, so a partial configuration is never started.
            foreach (TimeWindowRule alarm in settings.Rules)
            {
                if (!channelInfo.ContainsKey(alarm.RuleId))
                {
                    return; // Alarms config doesn't match this alarms channel data; skip.
                }
            }
            foreach (ActionRule state in ruleSchedule.Entries)
            {
                if (!channelInfo.ContainsKey(state.ActionId) || state.ParentId > 0 && !channelInfo.ContainsKey(state.ParentId))
                {
                    return; // Alarms config doesn't match this alarms channel data; skip.
                }
            }

            strQuery = ResourceStrings.ako(32345) + configDBId + ResourceStrings.ako(27920);
            // The header row is inserted only when the count is zero. An existing header row is
            // never updated, even if the settings differ.
            if ((int)GetObject(databaseID, strQuery, null) == 0)
            {
                // The column list and the value list grow in step, so every optional column must
                // be appended in the same order as its value.
                strQuery = ResourceStrings.ako(32664);
                string strSmsFields = string.Format(ResourceStrings.ako(32729), configDBId, settings.ScheduleId.ToString(CultureInfo.InvariantCulture));
                // MinValue means the column is left out, so the database default applies.
                if (settings.DailyStart != TimeSpan.MinValue)
                {
                    strQuery += ResourceStrings.ako(32709);
                    strSmsFields += ResourceStrings.ako(32760) + settings.DailyStart.ToString(ResourceStrings.ako(32756)) + ResourceStrings.ako(32754);
                }
                if (settings.DailyEnd != TimeSpan.MinValue)
                {
                    strQuery += ResourceStrings.ako(32752);
                    strSmsFields += ResourceStrings.ako(32760) + settings.DailyEnd.ToString(ResourceStrings.ako(32756)) + ResourceStrings.ako(32754);
                }
                if (settings.ValidFrom != DateTime.MinValue)
                {
                    strQuery += ResourceStrings.ako(32740);
                    strSmsFields += ResourceStrings.ako(32760) + settings.ValidFrom.ToString(ResourceStrings.ako(32534)) + ResourceStrings.ako(32754);
                }
                if (settings.ValidUntil != DateTime.MinValue)
                {
                    strQuery += ResourceStrings.ako(32525);
                    strSmsFields += ResourceStrings.ako(32760) + settings.ValidUntil.ToString(ResourceStrings.ako(32534)) + ResourceStrings.ako(32754);
                }
                // StartMinute is written only with a nonzero StartHour, so a start at hour 0 is
                // never written.
                if (ruleSchedule.StartHour > 0)
                {
                    strQuery += ResourceStrings.ako(32513);
                    strSmsFields += ResourceStrings.ako(32607) + ruleSchedule.StartHour.ToString(CultureInfo.InvariantCulture) + ResourceStrings.ako(32607) + ruleSchedule.StartMinute.ToString(CultureInfo.InvariantCulture);
                }
                // EndMinute is written only with a nonzero EndHour, so an end at hour 0 is never
                // written.
                if (ruleSchedule.EndHour > 0)
                {
                    strQuery += ResourceStrings.ako(32602);
                    strSmsFields += ResourceStrings.ako(32607) + ruleSchedule.EndHour.ToString(CultureInfo.InvariantCulture) + ResourceStrings.ako(32607) + ruleSchedule.EndMinute.ToString(CultureInfo.InvariantCulture);
                }
                strQuery = strQuery + ResourceStrings.ako(32638) + strSmsFields + ResourceStrings.ako(32637);
                BaseDataAccess.ExecuteNonQuery(databaseID, strQuery, null);
            }

            // Rules are written before actions. If WriteRules throws, no actions are written, and
            // any rule rows already written stay.
            WriteRules(databaseID, settings, channelInfo);
            WriteActions(databaseID, ruleSchedule, channelInfo);
        }
        catch (Exception Ex)
        {
            // Every exception ends here and is logged; the caller gets no other sign that the push stopped partway.
            string tmp = Ex.Message;
            ServiceLogging.CLogIF.WriteEventLogEntry(tmp, EventLogEntryType.Error, 25317);
        }
    }

    /// <summary>
    /// Updates alarm configuration state in the specified database for a specified SIM card.
    /// </summary>
    /// <param name="databaseID">The connection string used to access the database.</param>
    /// <param name="settings">Used to identify the SIM card and to update the alarm configuration state.</param>
    /// <param name="channelInfo">Used to identify the channel and to update the alarm configuration state.</param>
    private static void WriteRules(string databaseID, ScheduleSettings settings, Dictionary<int, RuleState> channelInfo)
    {
        // Each rule becomes its own insert, run immediately. A failure partway leaves the earlier
        // rules written.
        foreach (TimeWindowRule alarm in settings.Rules)
        {
            string strQueryUpdate;
            RuleState channel;
            if (channelInfo.TryGetValue(alarm.RuleId, out channel))
            {
                // Channels that are already enabled are never rewritten, so changed settings do
                // not reach them.
                if (channel.Enabled)
                {
                    continue; // Channel already enabled; skip.
                }
                strQueryUpdate = ResourceStrings.ako(32632);
                string configItems = string.Format(ResourceStrings.ako(28893), channel.Number.ToString(CultureInfo.InvariantCulture), alarm.Month.ToString(CultureInfo.InvariantCulture),
                        alarm.Day.ToString(CultureInfo.InvariantCulture), alarm.UseStartHour ? ResourceStrings.ako(28925) : ResourceStrings.ako(28927));
                if (alarm.UseStartHour)
                {
                    strQueryUpdate += ResourceStrings.ako(28923);
                    configItems += ResourceStrings.ako(32607) + alarm.StartHour.ToString(CultureInfo.InvariantCulture);
                }
                // A Priority of 255 means the column is omitted.
                if (alarm.Priority != 255)
                {
                    strQueryUpdate += ResourceStrings.ako(28913);
                    configItems += ResourceStrings.ako(32607) + alarm.Priority.ToString(CultureInfo.InvariantCulture);
                }
                // Hour values of 100 or more are omitted, as are EndMinuteLimit values of 100 or
                // more.
                if (alarm.Hour < 100)
                {
                    strQueryUpdate += ResourceStrings.ako(28901);
                    configItems += ResourceStrings.ako(32607) + alarm.Hour.ToString(CultureInfo.InvariantCulture);
                }

                // The EndHour flag and its value are always written, even when UseEndHour is
                // false; EndHour is then 0.
                strQueryUpdate += ResourceStrings.ako(28694);
                configItems += ResourceStrings.ako(32607) + (alarm.UseEndHour ? ResourceStrings.ako(28925) : ResourceStrings.ako(28927)) + ResourceStrings.ako(32607) + alarm.EndHour.ToString(CultureInfo.InvariantCulture);
                if (alarm.EndMinuteLimit < 100)
                {
                    strQueryUpdate += ResourceStrings.ako(28674);
                    configItems += ResourceStrings.ako(32607) + alarm.EndMinuteLimit.ToString(CultureInfo.InvariantCulture);
                }
                // Minute, StartMinute, Second and StartSecond are written only below 60. Any
                // larger byte value omits the column.
                if (alarm.Minute < 60)
                {
                    strQueryUpdate += ResourceStrings.ako(28725);
                    configItems += ResourceStrings.ako(32607) + alarm.Minute.ToString(CultureInfo.InvariantCulture);
                }
                if (alarm.StartMinute < 60)
                {
                    strQueryUpdate += ResourceStrings.ako(28707);
                    configItems += ResourceStrings.ako(32607) + alarm.StartMinute.ToString(CultureInfo.InvariantCulture);
                }
                if (alarm.Second < 60)
                {
                    strQueryUpdate += ResourceStrings.ako(28746);
                    configItems += ResourceStrings.ako(32607) + alarm.Second.ToString(CultureInfo.InvariantCulture);
                }

                // The date-range and limit flags are always written, even when their values were
                // not loaded.
                strQueryUpdate += ResourceStrings.ako(28796);
                configItems += ResourceStrings.ako(32607) + (alarm.HasDateRange ? ResourceStrings.ako(28925) : ResourceStrings.ako(28927)) + ResourceStrings.ako(32607) + (alarm.UseLimit ? ResourceStrings.ako(28925) : ResourceStrings.ako(28927));
                if (alarm.StartSecond < 60)
                {
                    strQueryUpdate += ResourceStrings.ako(28776);
                    configItems += ResourceStrings.ako(32607) + alarm.StartSecond.ToString(CultureInfo.InvariantCulture);
                }
                if (alarm.Since != DateTime.MinValue)
                {
                    strQueryUpdate += ResourceStrings.ako(29082);
                    configItems += ResourceStrings.ako(32760) + alarm.Since.ToString(ResourceStrings.ako(32534)) + ResourceStrings.ako(32754);
                }
                if (alarm.Until != DateTime.MinValue)
                {
                    strQueryUpdate += ResourceStrings.ako(29069);
                    configItems += ResourceStrings.ako(32760) + alarm.Until.ToString(ResourceStrings.ako(32534)) + ResourceStrings.ako(32754);
                }
                // Only positive offsets are written. A zero offset, or one that was never loaded,
                // is omitted.
                if (alarm.BeginOffset.TotalMinutes > 0)
                {
                    strQueryUpdate += ResourceStrings.ako(29118);
                    configItems += ResourceStrings.ako(32760) + alarm.BeginOffset.ToString(ResourceStrings.ako(32756)) + ResourceStrings.ako(32754);
                }
                if (alarm.EndOffset.TotalMinutes > 0)
                {
                    strQueryUpdate += ResourceStrings.ako(29101);
                    configItems += ResourceStrings.ako(32760) + alarm.EndOffset.ToString(ResourceStrings.ako(32756)) + ResourceStrings.ako(32754);
                }

                strQueryUpdate += ResourceStrings.ako(29146);
                // Only the low seven bits of Limit are written; for example, 200 & 127 = 72.
                configItems += ResourceStrings.ako(32607) + (alarm.Limit & 127).ToString(CultureInfo.InvariantCulture) + ResourceStrings.ako(32607) + (alarm.IsActive ? ResourceStrings.ako(28925) : ResourceStrings.ako(28927));
                // A SecondaryStartHour of 0 or 255 omits the pair, which includes the 0 default
                // for NULL.
                if (alarm.SecondaryStartHour > 0 && alarm.SecondaryStartHour != 255)
                {
                    strQueryUpdate += ResourceStrings.ako(29120);
                    configItems += ResourceStrings.ako(32607) + alarm.SecondaryStartHour.ToString(CultureInfo.InvariantCulture) + ResourceStrings.ako(32607) + alarm.SecondaryEndHour.ToString(CultureInfo.InvariantCulture);
                }
                // NaN never comes from LoadSchedule, so for an active rule this condition always
                // holds with LoadSchedule data.
                if (alarm.IsActive && !double.IsNaN(alarm.Latitude) && !double.IsNaN(alarm.Longitude))
                {
                    strQueryUpdate += ResourceStrings.ako(28950);
                    configItems += ResourceStrings.ako(32607) + alarm.Latitude.ToString(CultureInfo.InvariantCulture) + ResourceStrings.ako(32607) + alarm.Longitude.ToString(CultureInfo.InvariantCulture);
                }
                strQueryUpdate = strQueryUpdate + ResourceStrings.ako(32638) + configItems + ResourceStrings.ako(32637);
            }
            else
            {
                continue; // Alarm configuration doesn't match this alarms channel data; skip.
            }
            BaseDataAccess.ExecuteNonQuery(databaseID, strQueryUpdate, null);
        }
    }

    /// <summary>
    /// Updates channel alarm state in the specified database for a specified SIM card.
    /// </summary>
    /// <param name="databaseID">The connection string used to access the database.</param>
    /// <param name="ruleSchedule">Used to identify the SIM card and to update the channel alarm state.</param>
    /// <param name="channelInfo">Used to identify the channel and to update the channel alarm state.</param>
    private static void WriteActions(string databaseID, RuleSchedule ruleSchedule, Dictionary<int, RuleState> channelInfo)
    {
        // 255 marks an unused slot in the range checks below.
        const int simUnused = 255;

        foreach (ActionRule state in ruleSchedule.Entries)
        {
            string strQueryUpdate;
            RuleState channel;
            if (channelInfo.TryGetValue(state.ActionId, out channel))
            {
                // Only inactive channels are written, so an active channel keeps its stored
                // actions.
                if (!channel.Active)
                {
                    strQueryUpdate = ResourceStrings.ako(28929);
                    String configItems = String.Format(ResourceStrings.ako(32729), channel.Number.ToString(CultureInfo.InvariantCulture), state.Kind.ToString(CultureInfo.InvariantCulture));
                    // A ParentId of 0 or less omits the parent column. PushSchedule has already
                    // checked that a positive ParentId is in the channel map.
                    if (state.ParentId > 0)
                    {
                        strQueryUpdate += ResourceStrings.ako(29026);
                        configItems += ResourceStrings.ako(32607) + state.ParentId.ToString(CultureInfo.InvariantCulture);
                    }
                    // RangeFrom must be 1 to 254 to be written, and RangeTo goes with it
                    // unchecked. SecondaryFrom uses the same 255 rule through !=.
                    if (state.RangeFrom > 0 && state.RangeFrom < simUnused)
                    {
                        strQueryUpdate += ResourceStrings.ako(29329);
                        configItems += ResourceStrings.ako(32607) + state.RangeFrom.ToString(CultureInfo.InvariantCulture) + ResourceStrings.ako(32607) + state.RangeTo.ToString(CultureInfo.InvariantCulture);
                    }
                    if (state.SecondaryFrom > 0 && state.SecondaryFrom != simUnused)
                    {
                        strQueryUpdate += ResourceStrings.ako(29367);
                        configItems += ResourceStrings.ako(32607) + state.SecondaryFrom.ToString(CultureInfo.InvariantCulture) + ResourceStrings.ako(32607) + state.SecondaryTo.ToString(CultureInfo.InvariantCulture);
                    }
                    // Interval is written only from 1 to 99.
                    if (state.Interval > 0 && state.Interval < 100)
                    {
                        strQueryUpdate += ResourceStrings.ako(29407);
                        configItems += ResourceStrings.ako(32607) + state.Interval.ToString(CultureInfo.InvariantCulture);
                    }
                    // Step is always written, even when it is 0.
                    strQueryUpdate += ResourceStrings.ako(29388);
                    configItems += ResourceStrings.ako(32607) + state.Step.ToString(CultureInfo.InvariantCulture);
                    strQueryUpdate = strQueryUpdate + ResourceStrings.ako(32638) + configItems + ResourceStrings.ako(32637);
                }
                else
                {
                    continue; // Channel already active; skip.
                }
            }
            else
            {
                continue; // Alarm configuration doesn't match this alarms channel data; skip.
            }
            BaseDataAccess.ExecuteNonQuery(databaseID, strQueryUpdate, null);
        }
    }
}
