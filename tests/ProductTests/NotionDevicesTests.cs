/*
 * Exercises the device listener end to end against a fresh database per test. SiteWithNotionBase
 * seeds a site, a base in group 1 and one transmitter. PlayBase copies the sensor definition files
 * and runs BaseJob in an isolated app domain. There the alarms handler and NotionDevicesLib are
 * started, each JSON message is sent on its own TCP connection through Exchange, and an optional
 * scripted conversation follows. Replies come back through the domain's "replies" data slot, and
 * the tests then check them along with the rows the listener wrote. IntervalJson signs interval
 * messages with the base's CRC so the listener accepts them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using Newtonsoft.Json.Linq;
using Xunit;
using ZALVERO.AlarmsHandlerLib;
using ZALVERO.NotionDevicesLib;
using ZALVERO.WebLogDatabaseTypes;

namespace ProductTests
{
    /// <summary>
    /// 025 Notion devices as 008 ObviVan starts them (NotionDevicesLib(connectionString, alarmsHandler)):
    /// the test plays a Notion base on 127.0.0.1 against the listener on dbloggerservice.notionDataListenPortNo.
    /// </summary>
    public class NotionDevicesTests
    {
        /// <summary>
        /// Must equal the controlDeviceSerialNo of the seeded base row, since every message names
        /// its base through the "bs" field.
        /// </summary>
        internal const string BaseSerial = "NB0001";
        /// <summary>
        /// Read as hexadecimal: IntervalJson parses it to a uint for the CRC, and the limits tests
        /// expect the bytes of 0x00A1B2C3.
        /// </summary>
        internal const string TransmitterSerial = "00A1B2C3";

        /// <summary>A UTC site with a Notion base (group 1) and one Notion T/RH transmitter on it.</summary>
        internal static string SiteWithNotionBase()
        {
            // Serial number 1 is the one every test uses in its queries to refer to the
            // transmitter.
            int sn;
            // The literal ids 1 in the inserts below and in the tests' queries refer to these
            // first rows, which is why each call starts from its own new database.
            string db = TestDatabase.NewDatabase();
            AlarmsHandlerTests.Exec(db, "INSERT INTO dbo.sites (siteName, timeZone, activateAlarms) VALUES ('Lab', 'UTC', 1)");
            AlarmsHandlerTests.Exec(db, "INSERT INTO dbo.controlDeviceGroups (groupName, interval) VALUES ('Ward', 30)");
            // The base is tied to group 1, the same group the transmitter row points at.
            AlarmsHandlerTests.Exec(db, "INSERT INTO dbo.controldevice (controlDeviceName, controlDeviceSerialNo, idSites, cdIpAddress, controlDeviceType, idGroup) VALUES ('Base 1', @p0, 1, '127.0.0.1', @p1, 1)",
                BaseSerial, (int)CONTROLDEVICETYPE.NotionBase);
            // The transmitter uses sensor type 100001, whose channel properties are seeded below.
            AlarmsHandlerTests.Exec(db, "INSERT INTO dbo.sensor (sensorName, HardwareSerialNo, idSensorType, inputType, controlDeviceGroupId) VALUES ('Fridge', @p0, 100001, @p1, 1)",
                TransmitterSerial, (int)INPUTTYPE.RERADIO_GENERAL_MOBILE_I_O);
            sn = 1;
            AlarmsHandlerTests.Exec(db, "INSERT INTO dbo.gridsensor (sensorSerialNo, idSites) VALUES (@p0, 1)", sn);
            AlarmsHandlerTests.Exec(db, "INSERT INTO dbo.calibrationdescription (description) VALUES ('DECIMALPLACES')");
            // Property ids 1 and 2 are what the spike filter test keys its spikeFilterLimits rows
            // on.
            AlarmsHandlerTests.Exec(db, "INSERT INTO dbo.sensorproperties (propertyName, defaultUnits) VALUES ('Temperature', 'C'), ('Humidity', '%RH')");
            // Maps property 1 to channel 1 and property 2 to channel 2 of type 100001, which
            // matches channel1_Data and channel2_Data in the assertions.
            AlarmsHandlerTests.Exec(db, "INSERT INTO dbo.sensortypeproperties (sensorType_idSensorType, sensorProperties_idSensorProperties, idChannelType, channelNumber) VALUES (100001, 1, 1, 1), (100001, 2, 1, 2)");
            // Takes a free port, so the listener binds there and ListenPort can read it back.
            AlarmsHandlerTests.Exec(db, "INSERT INTO dbo.dbloggerservice (notionDataListenPortNo) VALUES (@p0)", ObviVanService.FreePort());
            return db;
        }

        /// <summary>One exchange as a base makes it: connect, send a JSON command, read the JSON reply.</summary>
        internal static string Exchange(int port, string json)
        {
            // Each call opens and closes its own connection, just as one exchange with a base
            // does.
            using (var client = new TcpClient("127.0.0.1", port))
            {
                // With a 15 s receive timeout, a listener that never answers makes Read throw
                // instead of hanging the test.
                client.ReceiveTimeout = 15000;
                NetworkStream stream = client.GetStream();
                byte[] data = Encoding.ASCII.GetBytes(json);
                stream.Write(data, 0, data.Length);
                var reply = new StringBuilder();
                var buffer = new byte[4096];
                // The reply is framed by counting braces, because the connection can stay open.
                // For example, {"a":{"b":1}} takes depth through 1, 2, 1, 0 and returns on the
                // last brace. The started flag keeps characters before the first '{' from counting
                // as the end.
                int depth = 0;
                bool started = false;
                while (true)
                {
                    int n = stream.Read(buffer, 0, buffer.Length);
                    // If the listener closes early, whatever text has arrived so far is returned,
                    // possibly an empty string.
                    if (n <= 0)
                        return reply.ToString();
                    foreach (char c in Encoding.ASCII.GetString(buffer, 0, n))
                    {
                        reply.Append(c);
                        if (c == '{') { depth++; started = true; }
                        else if (c == '}') depth--;
                        if (started && depth == 0)
                            return reply.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Reads back the port stored by SiteWithNotionBase, which is the one the listener was
        /// started on.
        /// </summary>
        internal static int ListenPort(string db)
        {
            return Convert.ToInt32(AlarmsHandlerTests.Scalar(db, "SELECT TOP 1 notionDataListenPortNo FROM dbo.dbloggerservice"));
        }

        /// <summary>
        /// Plays a base against the listener as ObviVan has it up (alarms handler, then NotionDevicesLib),
        /// in an app domain named like the program: each message is sent on its own connection, then
        /// talk(port) goes on; returns the replies.
        /// </summary>
        internal static string[] PlayBase(string appName, string db, Func<int, string[]> talk, params string[] messages)
        {
            // The definition files are copied with overwrite on, so runs that reuse the same app
            // name do not fail on existing files.
            string appData = IsolatedApp.AppData(appName);
            foreach (string file in new[] { "SensorDefs.XML", "SensorDefs.xsd" })
                System.IO.File.Copy(System.IO.Path.Combine(IsolatedApp.RepoRoot, "050_ZALVERO", "data", file), System.IO.Path.Combine(appData, file), true);
            // All the state the job needs travels inside the job object itself.
            var job = new BaseJob { Db = db, Talk = talk, Messages = messages };
            // The cast assumes the job stored a string[] under "replies", as BaseJob.Run does.
            return (string[])IsolatedApp.Run(appName, job.Run, "replies");
        }

        /// <summary>
        /// Serializable lets the job be copied into another app domain.
        /// </summary>
        [Serializable]
        internal class BaseJob
        {
            public string Db;
            public string[] Messages;
            public Func<int, string[]> Talk;

            /// <summary>
            /// The handler is created first because NotionDevicesLib takes it. Both stay alive
            /// until every exchange is done, then are disposed in reverse order.
            /// </summary>
            public void Run()
            {
                using (CAlarmsHandlerLib handler = AlarmsHandlerTests.NewHandler(Db))
                using (var notion = new NotionDevicesLib(Db, handler))
                {
                    // The port is read only after the listener is constructed.
                    int port = ListenPort(Db);
                    var replies = new List<string>();
                    // Message replies come first and Talk's follow, which is how the tests index
                    // them: with three messages, replies[3] is the first reply from Talk.
                    foreach (string message in Messages)
                        replies.Add(Exchange(port, message));
                    if (Talk != null)
                        replies.AddRange(Talk(port));
                    // This is the slot PlayBase reads back under the same key.
                    AppDomain.CurrentDomain.SetData("replies", replies.ToArray());
                }
            }
        }

        /// <summary>An interval-data message for one transmitter reading, with the base's CRC over it.</summary>
        internal static string IntervalJson(DateTime time, string tempHex, string rhHex)
        {
            // 0xC400 is 50176. It goes into the JSON as that int but is folded into the CRC as the
            // short -15360.
            const int battery = 200, signal = 0xC400;
            // Each pair is the channel number "c" followed by the channel type "t".
            var channels = new[] { new[] { 1, 10 }, new[] { 2, 9 }, new[] { 3, 0 } };
            string[] data = { tempHex, rhHex, "8001" };
            var crc = new NotionBaseCrc();
            // Fields are added in the order the base signs them: serial, timestamp text, battery,
            // signal, then type and data for each channel. Any change in order or text gives a
            // different "r".
            crc.StartMessage();
            crc.AddUInt(uint.Parse(TransmitterSerial, NumberStyles.HexNumber, CultureInfo.InvariantCulture));
            // The timestamp string must match the "dt" field character for character, because the
            // CRC covers its text.
            crc.AddString(time.ToString("yyyy-MM-ddTHH:mm:ssK", CultureInfo.InvariantCulture));
            crc.AddShort((short)battery);
            crc.AddShort(unchecked((short)signal));
            var cs = new List<string>();
            for (int i = 0; i < 3; i++)
            {
                crc.AddShort((short)channels[i][1]);
                // The hex data is parsed to a short, so "0866" goes in as 2150.
                crc.AddShort(short.Parse(data[i], NumberStyles.HexNumber, CultureInfo.InvariantCulture));
                cs.Add("{\"c\":" + channels[i][0] + ",\"t\":" + channels[i][1] + ",\"d\":\"" + data[i] + "\"}");
            }
            crc.EndMessage();
            // The finished CRC goes in as "r", written as crc's string form. "rq" is false and
            // there is one reading in "m".
            return "{\"cd\":\"id\",\"bs\":\"" + BaseSerial + "\",\"rq\":false,\"id\":{\"m\":[{\"sn\":\"" + TransmitterSerial + "\",\"dt\":\"" +
                time.ToString("yyyy-MM-ddTHH:mm:ssK", CultureInfo.InvariantCulture) + "\",\"bt\":" + battery + ",\"sg\":" + signal + ",\"cs\":[" +
                string.Join(",", cs) + "]}],\"r\":\"" + crc + "\",\"VP\":\"0064\",\"VT\":\"00C8\"}}";
        }

        [Fact]
        public void BasePowerUpAndIntervalDataAreStoredInSensorData()
        {
            string db = SiteWithNotionBase();
            DateTime now = DateTime.UtcNow;
            // The time is truncated to the whole minute so the captureTime equality queries match,
            // and set in the past.
            DateTime time = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, 0, DateTimeKind.Utc).AddMinutes(-2);

            // There is one power-up with "rq" true, followed by one interval message, so the
            // replies are [0] and [1].
            string[] replies = PlayBase("NotionJob", db, null,
                "{\"cd\":\"pu\",\"bs\":\"" + BaseSerial + "\",\"rq\":true,\"utc\":\"" + DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture) + "\"}",
                IntervalJson(time, "0866", "11A8"));

            // the power-up asked for the limits: the serial numbers of the Notion transmitters
            JObject powerUp = JObject.Parse(replies[0]);
            Assert.Equal("ack", (string)powerUp["r"]);
            // "ts" is base64 of the transmitter serial's bytes, in the byte order BitConverter
            // produces.
            Assert.Equal(BitConverter.GetBytes(0x00A1B2C3u), Convert.FromBase64String((string)powerUp["ts"]));
            Assert.Equal("ack", (string)JObject.Parse(replies[1])["r"]);

            // 0x0866 = 21.50 °C, 0x11A8 = 45.20 %RH
            Assert.Equal(1, Convert.ToInt32(AlarmsHandlerTests.Scalar(db, "SELECT COUNT(*) FROM dbo.sensordata WHERE Sensor_sensorSerialNo = 1")));
            Assert.Equal(21.5, Convert.ToDouble(AlarmsHandlerTests.Scalar(db, "SELECT channel1_Data FROM dbo.sensordata WHERE captureTime = @p0", time)), 3);
            Assert.Equal(45.2, Convert.ToDouble(AlarmsHandlerTests.Scalar(db, "SELECT channel2_Data FROM dbo.sensordata WHERE captureTime = @p0", time)), 3);
            // the base's battery (200 of 255 = 2.2 V) and the firmware versions it sent
            Assert.Equal(5, Convert.ToInt32(AlarmsHandlerTests.Scalar(db, "SELECT batteryIndicator FROM dbo.sensor WHERE sensorSerialNo = 1")));
            // This only checks that some version text containing "1" was stored on the base.
            Assert.Contains("1", Convert.ToString(AlarmsHandlerTests.Scalar(db, "SELECT versions FROM dbo.controldevice WHERE idControlDevice = 1")));
        }

        [Fact]
        public void LimitsCarryABluetoothSensorsMacAsHex()
        {
            string db = SiteWithNotionBase();
            // A second sensor in the same group, with a 12-hex-digit MAC as its serial.
            AlarmsHandlerTests.Exec(db, "INSERT INTO dbo.sensor (sensorName, HardwareSerialNo, idSensorType, inputType, controlDeviceGroupId) VALUES ('Probe', 'C4A1B2D3E4F5', 100001, @p0, 1)",
                (int)INPUTTYPE.MOBILE_BLUETOOTH);

            string[] replies = PlayBase("NotionJob", db, null,
                "{\"cd\":\"pu\",\"bs\":\"" + BaseSerial + "\",\"rq\":true,\"utc\":\"" + DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture) + "\"}");

            // 0xFF, then the MAC's first three bytes
            Assert.Equal(BitConverter.GetBytes(0x00A1B2C3u).Concat(BitConverter.GetBytes(0xFFC4A1B2u)), Convert.FromBase64String((string)JObject.Parse(replies[0])["ts"]));
        }

        [Fact]
        public void NoiseSpikeInIntervalDataIsFilteredOut()
        {
            string db = SiteWithNotionBase();
            DateTime now = DateTime.UtcNow;
            // Set five minutes back so all four readings, one minute apart, are still in the past.
            DateTime time = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, 0, DateTimeKind.Utc).AddMinutes(-5);

            // 20.00, 35.00, 20.50, 21.00 °C: 35 jumps more than the temperature Delta (10) and the next
            // reading is back within Recovery (3), so it is a spike; humidity stays as sent
            PlayBase("NotionJob", db, null, IntervalJson(time, "07D0", "11A8"), IntervalJson(time.AddMinutes(1), "0DAC", "11A8"),
                IntervalJson(time.AddMinutes(2), "0802", "11A8"), IntervalJson(time.AddMinutes(3), "0834", "11A8"));

            // The spike's row is still stored, but with the preceding 20.00 in its place.
            Assert.Equal(20.0, Convert.ToDouble(AlarmsHandlerTests.Scalar(db, "SELECT channel1_Data FROM dbo.sensordata WHERE captureTime = @p0", time.AddMinutes(1))), 3);
            Assert.Equal(20.5, Convert.ToDouble(AlarmsHandlerTests.Scalar(db, "SELECT channel1_Data FROM dbo.sensordata WHERE captureTime = @p0", time.AddMinutes(2))), 3);
            Assert.Equal(45.2, Convert.ToDouble(AlarmsHandlerTests.Scalar(db, "SELECT channel2_Data FROM dbo.sensordata WHERE captureTime = @p0", time.AddMinutes(1))), 3);
        }

        [Fact]
        public void SpikeFilterLimitsTableOverridesTheDefaults()
        {
            string db = SiteWithNotionBase();
            // temperature filtering off; humidity Delta 5, Recovery 1 (the default is 10 and 3)
            AlarmsHandlerTests.Exec(db, "INSERT INTO dbo.spikeFilterLimits (idSensorProperties, filterOn, delta, recovery) VALUES (1, 0, 10, 3), (2, 1, 5, 1)");
            DateTime now = DateTime.UtcNow;
            DateTime time = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, 0, DateTimeKind.Utc).AddMinutes(-5);

            // 20.00/45.20, 35.00/52.20, 20.50/45.50, 21.00/45.60
            PlayBase("NotionJob", db, null, IntervalJson(time, "07D0", "11A8"), IntervalJson(time.AddMinutes(1), "0DAC", "1464"),
                IntervalJson(time.AddMinutes(2), "0802", "11C6"), IntervalJson(time.AddMinutes(3), "0834", "11D0"));

            // With filtering off, the temperature spike stays. Humidity goes 45.20, 52.20, 45.50:
            // the jump of 7.0 is over Delta 5 and the next reading is within Recovery 1 of 45.20,
            // so 52.20 becomes 45.20.
            Assert.Equal(35.0, Convert.ToDouble(AlarmsHandlerTests.Scalar(db, "SELECT channel1_Data FROM dbo.sensordata WHERE captureTime = @p0", time.AddMinutes(1))), 3);
            Assert.Equal(45.2, Convert.ToDouble(AlarmsHandlerTests.Scalar(db, "SELECT channel2_Data FROM dbo.sensordata WHERE captureTime = @p0", time.AddMinutes(1))), 3);
        }

        [Fact]
        public void AlarmSmsIsHandedToTheSmsBaseAndItsSentReportDrainsTheQueue()
        {
            string db = SiteWithNotionBase();
            // A high alarm at 30 on channel 1 of sensor 1.
            AlarmsHandlerTests.Exec(db, "INSERT INTO dbo.alarm (Sensor_sensorSerialNo, channelNumber, globalEnable, highAlarmEnable, highAlarm) VALUES (1, 1, 1, 1, 30)");
            AlarmsHandlerTests.Exec(db, "INSERT INTO dbo.advancealarmproperties (sensorSerialNo) VALUES (1)");
            AlarmsHandlerTests.Exec(db, "INSERT INTO dbo.users (userName, userTelephoneNo) VALUES ('nurse', '447700900123')");
            // groupType 3 is the notification group this test routes by SMS to the user below.
            AlarmsHandlerTests.Exec(db, "INSERT INTO dbo.notificationGroup (groupName, groupType, emailTypeGroup) VALUES ('On call', 3, 0)");
            AlarmsHandlerTests.Exec(db, "INSERT INTO dbo.notificationRecipient (Notification_idNotificationGroup, Users_idUser) VALUES (1, 1)");
            AlarmsHandlerTests.Exec(db, "INSERT INTO dbo.notificationAlarm (Notification_idNotificationGroup, Sensor_sensorSerialNo, AlarmLog_alarmType) VALUES (1, 1, @p0)", (int)DBAlarmlogAlarmType.AlarmHighLevel);
            DateTime now = DateTime.UtcNow;
            // Set four minutes back to fit three readings a minute apart.
            DateTime time = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, 0, DateTimeKind.Utc).AddMinutes(-4);

            // 20.00, then 35.00 and 36.00 °C: two samples above 30 raise the alarm, whose SMS is queued for the base
            string[] replies = PlayBase("NotionJob", db, SmsBaseTalk,
                IntervalJson(time, "07D0", "11A8"), IntervalJson(time.AddMinutes(1), "0DAC", "11A8"), IntervalJson(time.AddMinutes(2), "0E10", "11A8"));

            Assert.Equal((int)DBAlarmlogAlarmType.AlarmHighLevel, Convert.ToInt32(AlarmsHandlerTests.Scalar(db, "SELECT alarmType FROM dbo.alarmlog WHERE sensorSerialNo = 1")));
            // replies[0] to [2] acknowledge the interval messages, and replies[3] onward come from
            // SmsBaseTalk.
            Assert.Equal(1, (int)JObject.Parse(replies[3])["nm"]);
            JToken sms = JObject.Parse(replies[4])["mr"].Single();
            Assert.Equal("447700900123", (string)sms["pn"]);
            Assert.Contains("Fridge", (string)sms["mg"]);
            Assert.Equal("ack", (string)JObject.Parse(replies[5])["r"]);
            // the sent report took it off the queue and into the SMS log
            Assert.Equal(0, (int)JObject.Parse(replies[6])["nm"]);
            Assert.Equal(1, Convert.ToInt32(AlarmsHandlerTests.Scalar(db, "SELECT COUNT(*) FROM dbo.smsLog WHERE smsEntry LIKE 'SMS sent: 447700900123%'")));
        }

        /// <summary>An SMS base: how many texts wait, fetch them, report each sent, ask again.</summary>
        private static string[] SmsBaseTalk(int port)
        {
            // Each step is its own connection. The step order matters because the "mz" report uses
            // the ids returned by "mr".
            string bs = "\"bs\":\"" + BaseSerial + "\"";
            var replies = new List<string> { Exchange(port, "{\"cd\":\"nm\"," + bs + "}") };
            int count = (int)JObject.Parse(replies[0])["nm"];
            replies.Add(Exchange(port, "{\"cd\":\"mr\"," + bs + ",\"nm\":" + count + "}"));
            // Every fetched message is reported with error code 0 and empty error text.
            var sent = JObject.Parse(replies[1])["mr"].Select(m => "{\"id\":" + (uint)m["id"] + ",\"ec\":0,\"et\":\"\"}");
            replies.Add(Exchange(port, "{\"cd\":\"mz\"," + bs + ",\"mr\":[" + string.Join(",", sent) + "]}"));
            // Asking again shows whether the sent report drained the queue.
            replies.Add(Exchange(port, "{\"cd\":\"nm\"," + bs + "}"));
            return replies.ToArray();
        }

        [Fact]
        public void AlarmUnitScreenOfARaisedAlarmCarriesItsTexts()
        {
            string db = SiteWithNotionBase();
            AlarmsHandlerTests.Exec(db, "INSERT INTO dbo.alarm (Sensor_sensorSerialNo, channelNumber, globalEnable, highAlarmEnable, highAlarm) VALUES (1, 1, 1, 1, 30)");
            // An alarmlog row with the high-level type stands for a raised alarm, so a screen is
            // drawn for it.
            AlarmsHandlerTests.Exec(db, "INSERT INTO dbo.alarmlog (sensorSerialNo, alarmType, Alarm_idAlarm) VALUES (1, @p0, 1)", (int)DBAlarmlogAlarmType.AlarmHighLevel);

            // channel 1's screen: 256x64, one bit a pixel, 32 bytes a row, the divider on row 32
            string[] replies = PlayBase("NotionJob", db, null, "{\"cd\":\"as\",\"bs\":\"" + BaseSerial + "\",\"id\":1,\"ns\":1}");
            byte[] bitmap = Convert.FromBase64String((string)JObject.Parse(replies[0])["bm"]);
            // Counts set bits in rows fromRow up to, but not including, toRow. A fully set row is
            // 32 bytes × 8 = 256 bits.
            Func<int, int, int> setPixels = (fromRow, toRow) => bitmap.Skip(fromRow * 32).Take((toRow - fromRow) * 32).Sum(b => Convert.ToString(b, 2).Count(c => c == '1'));

            // Row 32 alone has all 256 pixels set.
            Assert.Equal(256, setPixels(32, 33));
            // "Fridge" above the divider; the channel type and its number below (the marks are blank placeholders)
            Assert.True(setPixels(0, 32) > 100, "name: " + setPixels(0, 32));
            Assert.True(setPixels(33, 64) > 100, "alarm texts: " + setPixels(33, 64));
        }
    }
}
