/*
 * Answers the JSON requests of an alarm unit attached to a base. Each request is deserialized from
 * the connection and answered on the same connection. The alarms are rebuilt from the database on
 * every request: the base's active alarm log ids are grouped per sensor, and each sensor gets one
 * main screen plus up to two channel sub-screens. reportedStacks remembers, per base, a signature
 * of each sensor's alarm ids from the last count request, so the unit can tell which stacks
 * changed. PowerUp forgets that memory. The screens come from AlarmBitMap as uint words and are
 * sent as bytes.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using ServiceLogging;
using ZALVERO.NotionConnectionLib;
using ZALVERO.NotionProJsonLib;
using ZALVERO.WebLogDatabaseTypes;

namespace ZALVERO.AlarmUnitLib
{
    /// <summary>
    /// Serves a Zalvero alarm unit's display: the number of alarm screens (one stack per sensor in
    /// alarm on the unit's control device group), the screens themselves as 256x64 one-bit
    /// bitmaps, and acknowledgements pressed on the unit.
    /// </summary>
    public class ZALVEROAlarmUnit
    {
        /// <summary>
        /// This caps the channel sub-screens per sensor, so a stack has at most three screens.
        /// </summary>
        private const int MAX_CHANNEL_SCREENS = 2;

        private readonly string dbConnection;
        private readonly SensorDefinitions.SensorDefs sensorDefs;

        /// <summary>
        /// Per base serial number, the alarm log ids last reported for each stack, to flag the
        /// stacks that changed since.
        /// </summary>
        private readonly ConcurrentDictionary<string, Dictionary<int, string>> reportedStacks = new ConcurrentDictionary<string, Dictionary<int, string>>();

        private class ChannelAlarm
        {
            internal int idAlarmLog;
            internal DBAlarmlogAlarmType alarmType;
            internal int channel;
            internal int idSensorData;
        }

        private class SensorAlarms
        {
            internal int sensorSerialNo;
            internal string sensorName;
            internal int idSensorType;
            internal List<ChannelAlarm> alarms = new List<ChannelAlarm>();

            internal List<int> AlarmChannels
            {
                // Channel 0, meaning the alarm has no channel, is left out. Duplicates collapse
                // and the lowest two channels are kept; for example, alarms on channels 3, 1, 3
                // and 5 give [1, 3].
                get { return alarms.Where(a => a.channel > 0).Select(a => a.channel).Distinct().OrderBy(c => c).Take(MAX_CHANNEL_SCREENS).ToList(); }
            }
        }

        public ZALVEROAlarmUnit(string dbConnection)
        {
            this.dbConnection = dbConnection;
            sensorDefs = new SensorDefinitions.SensorDefs();
        }

        /// <summary>
        /// After a power-up the unit shows nothing, so every stack counts as changed again.
        /// </summary>
        public void PowerUp(NotionConnection conn)
        {
            NotionProJsonLib.PowerUp powerUp;
            // An unreadable power-up message is dropped with no reply.
            try { powerUp = JsonConvert.DeserializeObject<NotionProJsonLib.PowerUp>(conn.jsonEncoding.JSON); }
            catch (Exception) { return; }

            Dictionary<int, string> removed;
            // With the signatures gone, every stack is reported as changed on the next count
            // request.
            if (powerUp != null && powerUp.BaseSerialNumer != null)
                reportedStacks.TryRemove(powerUp.BaseSerialNumer, out removed);
        }

        public void NumberAlarmsScreensReq(NotionConnection conn)
        {
            NumberAlarmsRequest request;
            try { request = JsonConvert.DeserializeObject<NumberAlarmsRequest>(conn.jsonEncoding.JSON); }
            catch (Exception) { conn.Send(JSONEncoding.NackResponse); return; }

            List<SensorAlarms> sensors = ActiveSensorAlarms(request.BaseSerialNumer);
            // A null base serial is stored under the empty key, because ConcurrentDictionary keys
            // cannot be null.
            Dictionary<int, string> previous = reportedStacks.GetOrAdd(request.BaseSerialNumer ?? string.Empty, key => new Dictionary<int, string>());
            Dictionary<int, string> current = new Dictionary<int, string>();

            NumberAlarmScreens response = new NumberAlarmScreens { result = nameof(JsonCommand.nr), sensorsInAlarm = sensors.Count, screens = new List<AlarmScreenNumb>() };
            foreach (SensorAlarms sensor in sensors)
            {
                // The sorted ids make the signature independent of query order; for example,
                // alarms 42 and 17 give "17,42" either way. A new alarm or an acknowledged one
                // changes it.
                string signature = string.Join(",", sensor.alarms.Select(a => a.idAlarmLog).OrderBy(id => id));
                string last;
                response.screens.Add(new AlarmScreenNumb
                {
                    id = sensor.sensorSerialNo,
                    subScreens = 1 + sensor.AlarmChannels.Count,
                    changed = !previous.TryGetValue(sensor.sensorSerialNo, out last) || last != signature
                });
                current[sensor.sensorSerialNo] = signature;
            }
            // The whole map is replaced, so sensors no longer in alarm are dropped and are flagged
            // as changed if they come back.
            reportedStacks[request.BaseSerialNumer ?? string.Empty] = current;

            conn.Send(JsonConvert.SerializeObject(response));
        }

        /// <summary>
        /// Sub-screen 0 is the sensor's main screen; 1 and 2 show its channels in alarm.
        /// </summary>
        public void AlarmScreensRequest(NotionConnection conn)
        {
            NotionProJsonLib.AlarmScreensRequest request;
            try { request = JsonConvert.DeserializeObject<NotionProJsonLib.AlarmScreensRequest>(conn.jsonEncoding.JSON); }
            catch (Exception) { conn.Send(JSONEncoding.NackResponse); return; }

            // The alarms are queried again, so a sensor that cleared since the count request gets
            // the unknown response.
            SensorAlarms sensor = ActiveSensorAlarms(request.BaseSerialNumer).FirstOrDefault(s => s.sensorSerialNo == request.id);
            List<int> channels = sensor == null ? null : sensor.AlarmChannels;
            // Valid sub-screens run from 0 to the channel count; for a sensor with one alarm
            // channel, that is 0 or 1.
            if (sensor == null || request.subScreen < 0 || request.subScreen > channels.Count)
            {
                conn.Send(JSONEncoding.UnknownRespose);
                return;
            }

            uint[] screen;
            if (request.subScreen == 0)
            {
                // The main screen always takes two channel types, and an unused slot stays NONE.
                SensorDefinitions.ChannelType[] channelTypes = { SensorDefinitions.ChannelType.NONE, SensorDefinitions.ChannelType.NONE };
                for (int i = 0; i < channels.Count; i++)
                    channelTypes[i] = ChannelTypeOf(sensor.idSensorType, channels[i]);
                // The three flags are: any alarm on a door-type channel, any battery warning, and
                // any elapsed-time alarm on the sensor.
                screen = AlarmBitMap.MainAlarmScreen(sensor.sensorName, channelTypes,
                    sensor.alarms.Any(a => a.channel > 0 && ChannelTypeOf(sensor.idSensorType, a.channel) == SensorDefinitions.ChannelType.Door),
                    sensor.alarms.Any(a => a.alarmType == DBAlarmlogAlarmType.BatteryWarn),
                    sensor.alarms.Any(a => a.alarmType == DBAlarmlogAlarmType.Elapsed));
            }
            else
            {
                // Sub-screen 1 maps to the first alarm channel and sub-screen 2 to the second.
                int channel = channels[request.subScreen - 1];
                List<ChannelAlarm> alarms = sensor.alarms.Where(a => a.channel == channel).ToList();
                // This list cannot be empty, because the channel came from these same alarms. Only
                // the first two alarms on a channel are shown.
                string reading1 = Reading(alarms[0]);
                string reading2 = alarms.Count > 1 ? Reading(alarms[1]) : string.Empty;
                screen = AlarmBitMap.AalarmSubScreen(sensor.sensorName, channel.ToString(CultureInfo.InvariantCulture),
                    ChannelTypeOf(sensor.idSensorType, channel).ToString(), reading1, reading2,
                    alarms[0].alarmType, alarms.Count > 1 ? alarms[1].alarmType : alarms[0].alarmType);
            }

            if (screen == null)
            {
                conn.Send(JSONEncoding.NackResponse);
                return;
            }

            // Buffer.BlockCopy copies each word's four bytes in the machine's byte order.
            byte[] bytes = new byte[screen.Length * 4];
            Buffer.BlockCopy(screen, 0, bytes, 0, bytes.Length);
            conn.Send(JsonConvert.SerializeObject(new AlarmScreen { result = nameof(JsonCommand.@as), displayStruct = bytes }));
        }

        /// <summary>
        /// Acknowledges every active alarm of the stacks (sensors) acknowledged on the unit.
        /// </summary>
        public void AlarmsAcknowledge(NotionConnection conn)
        {
            AlarmAcknowledge request;
            try { request = JsonConvert.DeserializeObject<AlarmAcknowledge>(conn.jsonEncoding.JSON); }
            catch (Exception) { conn.Send(JSONEncoding.NackResponse); return; }

            // A missing id list acknowledges nothing, but the unit still gets an Ack.
            List<int> stacks = (request.id ?? Enumerable.Empty<int>()).ToList();
            // Only alarms still active on this base for the listed sensors are acknowledged, so
            // ids from another base are ignored.
            List<int> ids = ActiveSensorAlarms(request.BaseSerialNumer).Where(s => stacks.Contains(s.sensorSerialNo))
                .SelectMany(s => s.alarms.Select(a => a.idAlarmLog)).ToList();

            DataAccess.AckAlarms(dbConnection, string.Empty, request.BaseSerialNumer, DateTime.UtcNow, ALARMSTATUS.ALARM_ACKNOWLEDGED, ids);
            conn.Send(JSONEncoding.AckResponse);
        }

        private SensorDefinitions.ChannelType ChannelTypeOf(int idSensorType, int channel)
        {
            SensorDefinitions.Channels channels;
            // An unknown sensor type gives Unknown rather than failing.
            if (!sensorDefs.TryGetValue(idSensorType, out channels))
                return SensorDefinitions.ChannelType.Unknown;
            // The match is on outChannelNo, the channel number the alarm carries, not on the
            // dictionary key.
            SensorDefinitions.Channel def = channels.Values.FirstOrDefault(c => c.outChannelNo == channel);
            return def == null ? SensorDefinitions.ChannelType.Unknown : def.type;
        }

        private string Reading(ChannelAlarm alarm)
        {
            // The column name is built from the channel number (channel 2 reads channel2_Data), so
            // only channels 1 to 4 with a sensor data row get a reading.
            if (alarm.idSensorData < 1 || alarm.channel < 1 || alarm.channel > 4)
                return string.Empty;
            try
            {
                using (SqlConnection con = new SqlConnection(dbConnection))
                using (SqlCommand command = new SqlCommand("SELECT channel" + alarm.channel.ToString(CultureInfo.InvariantCulture) + "_Data FROM dbo.sensordata WHERE idSensorData = @id", con))
                {
                    command.Parameters.AddWithValue("@id", alarm.idSensorData);
                    con.Open();
                    object value = command.ExecuteScalar();
                    // The reading is shown with one decimal in the current culture; for example,
                    // 21.456 becomes "21.5", or "21,5" where the comma is the separator.
                    return value == null || value is DBNull ? string.Empty : Convert.ToDouble(value, CultureInfo.InvariantCulture).ToString("F1", CultureInfo.CurrentCulture);
                }
            }
            catch (SqlException e)
            {
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 18312);
                return string.Empty;
            }
        }

        /// <summary>
        /// The active alarms on the base, grouped by sensor in sensor order.
        /// </summary>
        private List<SensorAlarms> ActiveSensorAlarms(string baseSerialNo)
        {
            Dictionary<int, SensorAlarms> sensors = new Dictionary<int, SensorAlarms>();
            try
            {
                // One parameterized command on one open connection is reused for every active
                // alarm id.
                using (SqlConnection con = new SqlConnection(dbConnection))
                using (SqlCommand command = new SqlCommand("SELECT AL.alarmType, AL.sensorSerialNo, SN.sensorName, SN.idSensorType, A.channelNumber, AL.SensorData_idSensorData " +
                    "FROM dbo.alarmlog AL JOIN dbo.sensor SN ON AL.sensorSerialNo = SN.sensorSerialNo LEFT JOIN dbo.alarm A ON AL.Alarm_idAlarm = A.idAlarm WHERE AL.idAlarmLog = @id", con))
                {
                    command.Parameters.Add("@id", System.Data.SqlDbType.Int);
                    con.Open();
                    foreach (int idAlarmLog in DataAccess.ActiveAlarmsOnBase(dbConnection, baseSerialNo))
                    {
                        command.Parameters["@id"].Value = idAlarmLog;
                        using (SqlDataReader reader = command.ExecuteReader())
                        {
                            // An id with no joined sensor row is skipped.
                            if (!reader.Read())
                                continue;
                            int sensorSerialNo = reader.GetInt32(1);
                            SensorAlarms sensor;
                            if (!sensors.TryGetValue(sensorSerialNo, out sensor))
                            {
                                sensor = new SensorAlarms
                                {
                                    sensorSerialNo = sensorSerialNo,
                                    sensorName = reader.IsDBNull(2) ? string.Empty : reader.GetString(2),
                                    idSensorType = reader.IsDBNull(3) ? 0 : reader.GetInt32(3)
                                };
                                sensors.Add(sensorSerialNo, sensor);
                            }
                            sensor.alarms.Add(new ChannelAlarm
                            {
                                idAlarmLog = idAlarmLog,
                                alarmType = (DBAlarmlogAlarmType)reader.GetInt32(0),
                                channel = reader.IsDBNull(4) ? 0 : reader.GetInt32(4),
                                idSensorData = reader.IsDBNull(5) ? 0 : reader.GetInt32(5)
                            });
                        }
                    }
                }
            }
            catch (SqlException e)
            {
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 18313);
            }
            // Ordering by serial keeps the stack order the same between the count and screen
            // requests.
            return sensors.Values.OrderBy(s => s.sensorSerialNo).ToList();
        }
    }
}
