/*
 * Seeds a small plant through raw SQL and checks what the data context reads back from it: red,
 * amber and green counts and the latest alarm for the system, a site, a zone and a group; a
 * sensor's latest reading, units and alarm history; and the users' zone and group permissions.
 * Each test builds its own database with NewPlant and opens a context over it. NewPlant, Exec and
 * P are internal because MobileAppPushTests seeds its rows through them as well.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;
using TELLERA.MobileApp.DataAccess;
using Xunit;

namespace ProductTests
{
    /// <summary>
    /// The Mobile App Data Service's view of the database (001 TelleraAppContext) on the SQL Server
    /// stand-in: the red/amber/green counts it pushes for the system, sites, zones and groups, a
    /// sensor's latest reading and alarms, and the users' zone permissions.
    /// </summary>
    public class MobileAppStateTests
    {
        /// <summary>
        /// Midnight on 1 July 2024 with unspecified kind; every reading and alarm time below is Day
        /// plus a whole number of hours, so the assertions compare against Day.AddHours(n).
        /// </summary>
        private static readonly DateTime Day = new DateTime(2024, 7, 1, 0, 0, 0);

        /// <summary>
        /// Site 1 (Asia/Tokyo) zone 1: sensor 1 red (alarm active), sensor 2 amber (acknowledged),
        /// sensor 7 deleted; zone 2: sensor 3 green (alarm reset), 4 black (no reading), 5 grey (out
        /// of service). Site 2 (Europe/London, under site 1) zone 3: sensor 6 red.
        /// Group 1 holds sensors 1 and 2 (zone 1), 3 (zone 2) and 6 (zone 3).
        /// </summary>
        internal static string NewPlant()
        {
            // The returned string serves as the connection string for Exec and for each
            // TelleraAppContext.
            string db = TestDatabase.NewDatabase();
            // The setup and the tests refer to these rows as sites 1 and 2, in insert order.
            Exec(db, "INSERT INTO dbo.sites (siteName, timeZone) VALUES ('Main', 'Asia/Tokyo')");
            // subSite = 1 puts the Annex under Main.
            Exec(db, "INSERT INTO dbo.sites (siteName, timeZone, subSite) VALUES ('Annex', 'Europe/London', 1)");
            // Tuples of (site, zone, out of service, deleted). Position i becomes sensor serial
            // number i + 1, so sensor 5 is out of service, sensor 7 is deleted, and sensor 6 is
            // the only sensor on site 2 (zone 3).
            var sensors = new[] { (1, 1, false, false), (1, 1, false, false), (1, 2, false, false), (1, 2, false, false), (1, 2, true, false), (2, 3, false, false), (1, 1, false, true) };
            for (int i = 0; i < sensors.Length; i++)
            {
                var (site, zone, outOfService, deleted) = sensors[i];
                // The deleted flag is set on the sensor row only; its gridsensor link is always
                // written with deleted 0.
                Exec(db, "INSERT INTO dbo.sensor (sensorName, sensorOutOfService, deleted) VALUES (@name, @oos, @deleted)",
                    P("@name", "Sensor " + (i + 1)), P("@oos", outOfService), P("@deleted", deleted));
                Exec(db, "INSERT INTO dbo.gridsensor (idGrid, sensorSerialNo, idSites, deleted) VALUES (@zone, @sensor, @site, 0)",
                    P("@zone", zone), P("@sensor", i + 1), P("@site", site));
                // Sensor 4 gets no reading at all, which is why GetSensorState reports it as
                // Black.
                if (i + 1 != 4)
                {
                    // These readings get ids 1 to 6 in insert order (sensor 1's is id 1), so the
                    // later reading for sensor 1 becomes id 7. The Alarm calls depend on those
                    // ids.
                    Exec(db, "INSERT INTO dbo.sensordata (Sensor_sensorSerialNo, captureTime, channel1_Data) VALUES (@sensor, @time, @value)",
                        P("@sensor", i + 1), P("@time", Day.AddHours(1)), P("@value", 1.5f));
                }
            }
            // sensor 1: an older reading and a newer one
            Exec(db, "INSERT INTO dbo.sensordata (Sensor_sensorSerialNo, captureTime, channel1_Data, channel2_Data) VALUES (1, @time, 8.25, 40)", P("@time", Day.AddHours(11)));
            // Property ids 1 and 2. The two alarm rows below point channel 1 at Temperature (F)
            // and channel 2 at Humidity (%), which the tests read back as Units1 and Units2.
            Exec(db, "INSERT INTO dbo.sensorproperties (propertyName, defaultUnits) VALUES ('Temperature', 'F')");
            Exec(db, "INSERT INTO dbo.sensorproperties (propertyName, defaultUnits) VALUES ('Humidity', '%')");
            // The high level of 8 and the 15 minutes come back in the alarm's Level string as
            // {"level":"8","minutes":15}.
            Exec(db, "INSERT INTO dbo.alarm (Sensor_sensorSerialNo, channelNumber, idSensorProperties, highAlarm, alarmAfterMinutes) VALUES (1, 1, 1, 8, 15)");
            Exec(db, "INSERT INTO dbo.alarm (Sensor_sensorSerialNo, channelNumber, idSensorProperties) VALUES (1, 2, 2)");
            // alarm status 1 raised, 2 acknowledged, 4 reset
            Alarm(db, 1, 1, Day.AddHours(11), "{\"value\":8}", alarmId: 1, readingId: 7);
            // Sensor 1 has two log rows. One was raised at 11:00 and is still active, tied to
            // reading 7 (8.25). The other was reset at 02:00, tied to reading 1 (1.5). The active
            // row makes the sensor Red, and GetAlarmState lists the rows as 11:00 then 02:00.
            Alarm(db, 1, 4, Day.AddHours(2), "{\"value\":8}", alarmId: 1, readingId: 1);
            // Acknowledged, so sensor 2 counts as amber.
            Alarm(db, 2, 2, Day.AddHours(9), null);
            // Reset, so sensor 3 counts as green and gives zone 2 its last alarm at 08:00.
            Alarm(db, 3, 4, Day.AddHours(8), null);
            // At Day + 24 h this is the latest alarm on any live sensor, so it becomes the
            // system's LastAlarm.
            Alarm(db, 6, 1, Day.AddHours(24), null);
            // Later still, but sensor 7 is deleted, so the system's LastAlarm stays at Day + 24 h.
            Alarm(db, 7, 1, Day.AddHours(48), null);
            Exec(db, "INSERT INTO dbo.logicalgroups (logicalGroupName) VALUES ('Cold rooms')");
            // Sensors 4 and 5 stay out of the group, so zone 2 enters the group through sensor 3
            // alone.
            foreach (var (site, zone, sensor) in new[] { (1, 1, 1), (1, 1, 2), (1, 2, 3), (2, 3, 6) })
            {
                Exec(db, "INSERT INTO dbo.logicalgroupssites (idLogicalGroups, idSites, idGrid, sensorSerialNo) VALUES (1, @site, @zone, @sensor)",
                    P("@site", site), P("@zone", zone), P("@sensor", sensor));
            }
            return db;
        }

        [Fact]
        public async Task SystemSiteAndZoneCountLiveSensorsByStateInTheSiteTimeZone()
        {
            using (var context = new TelleraAppContext(NewPlant()))
            {
                // TestConnection only checks that the context can reach the new database.
                Assert.True(context.TestConnection());
                // out-of-service and deleted sensors are not active
                Assert.Equal(5, await context.GetActiveSensorCount());

                var system = await context.GetSystemState();
                // Red is sensors 1 and 6, amber is sensor 2 and green is sensor 3. That covers 4
                // of the 5 active sensors: sensor 4, with no reading, is in none of the three
                // counts.
                Assert.Equal((2, 1, 1), (system.Red, system.Amber, system.Green));
                Assert.Equal(Day.AddHours(24), system.LastAlarm);
                // The system reports site 1's time zone, not site 2's.
                Assert.Equal("Asia/Tokyo", system.TimeZone);
                Assert.False(system.IsValidated);

                var site = await context.GetSiteState(1);
                // Sensor 6 is on site 2, so site 1 has one sensor of each colour.
                Assert.Equal((1, 1, 1), (site.Red, site.Amber, site.Green));
                // Sensor 7's alarm at 48 h is later, but the sensor is deleted, so the site's last
                // alarm is 11:00.
                Assert.Equal(Day.AddHours(11), site.LastAlarm);
                Assert.Equal("Asia/Tokyo", site.TimeZone);

                // The zone is addressed by site and zone: site 1, zone 2, where sensor 3 is the
                // only green sensor.
                var zone = await context.GetZoneState(1, 2);
                Assert.Equal((0, 0, 1), (zone.Red, zone.Amber, zone.Green));
                Assert.Equal(Day.AddHours(8), zone.LastAlarm);

                // The Annex is not counted into its parent: it holds only sensor 6.
                var annex = await context.GetSiteState(2);
                Assert.Equal((1, 0, 0), (annex.Red, annex.Amber, annex.Green));
                Assert.Equal("Europe/London", annex.TimeZone);
            }
        }

        [Fact]
        public async Task GroupRagCountsItsZonesByTheirWorstSensor()
        {
            using (var context = new TelleraAppContext(NewPlant()))
            {
                var group = await context.GetGroupState(1);
                // Counted over the member sensors 1 (red), 2 (amber), 3 (green) and 6 (red).
                Assert.Equal((2, 1, 1), (group.Red, group.Amber, group.Green));
                // The three zones take their worst member: zone 1 is red (sensor 1), zone 2 is
                // green (sensor 3) and zone 3 is red (sensor 6). That gives a total of 3, with 2
                // red and 0 amber.
                Assert.Equal((3, 2, 0), (group.RagTotal, group.RagRed, group.RagAmber));
                Assert.True(group.UseRag);
                // Tokyo, although one member sensor lies at the Europe/London site.
                Assert.Equal("Asia/Tokyo", group.TimeZone);
                Assert.Equal("Cold rooms", group.Owner);

                // An unknown group id gives null rather than an empty state.
                Assert.Null(await context.GetGroupState(99));
            }
        }

        [Fact]
        public async Task SensorStateHasItsLatestReadingUnitsAndAlarmsNewestFirst()
        {
            using (var context = new TelleraAppContext(NewPlant()))
            {
                var sensor = await context.GetSensorState(1);
                Assert.Equal("Red", sensor.State);
                // The 11:00 reading is chosen over the 01:00 one because it is the newer of sensor
                // 1's two readings.
                Assert.Equal(Day.AddHours(11), sensor.CaptureTime);
                Assert.Equal(8.25f, sensor.Channel1);
                Assert.Equal(40f, sensor.Channel2);
                Assert.Equal(("F", "%"), (sensor.Units1, sensor.Units2));
                Assert.Equal("Asia/Tokyo", sensor.TimeZone);
                Assert.False(sensor.OutOfService);
                Assert.Equal("Grey", (await context.GetSensorState(5)).State);
                Assert.Equal("Black", (await context.GetSensorState(4)).State);
                // A deleted sensor gives null, not a state.
                Assert.Null(await context.GetSensorState(7));

                var alarms = (await context.GetAlarmState(1)).ToList();
                Assert.Equal(2, alarms.Count);
                Assert.Equal(Day.AddHours(11), alarms[0].AlarmRaisedAt);
                Assert.Equal(1, alarms[0].ChannelNumber);
                // Each alarm's Data comes from the reading its log row points at: reading 7 for
                // the 11:00 row here, and reading 1 (1.5) for the older row.
                Assert.Equal(8.25f, alarms[0].Data);
                Assert.Equal("F", alarms[0].Units);
                Assert.Equal("Asia/Tokyo", alarms[0].TimeZone);
                Assert.Equal("{\"level\":\"8\",\"minutes\":15}", alarms[0].Level);
                Assert.Equal(1.5f, alarms[1].Data);
            }
        }

        [Fact]
        public async Task UsersSeeTheZonesAndGroupsOfTheirUserGroups()
        {
            string db = NewPlant();
            // Users 1 and 2 in insert order; userUserGroups refers to them by these ids.
            Exec(db, "INSERT INTO dbo.users (userName) VALUES ('ann')");
            Exec(db, "INSERT INTO dbo.users (userName) VALUES ('bob')");
            Exec(db, "INSERT INTO dbo.userUserGroups (idUser, idUserGroup) VALUES (1, 10)");
            Exec(db, "INSERT INTO dbo.userUserGroups (idUser, idUserGroup) VALUES (2, 20)");
            Exec(db, "INSERT INTO dbo.userGroupGrids (idUserGroup, idSite, idGrid) VALUES (10, 1, 1)");
            Exec(db, "INSERT INTO dbo.userGroupGrids (idUserGroup, idSite, idGrid) VALUES (10, 1, 2)");
            // Zone 4 of site 2 does not exist in NewPlant, yet bob's permission for it is still
            // returned.
            Exec(db, "INSERT INTO dbo.userGroupGrids (idUserGroup, idSite, idGrid) VALUES (20, 2, 4)");
            using (var context = new TelleraAppContext(db))
            {
                var zones = (await context.GetPermissions()).Select(p => (p.Username, p.SiteId, p.ZoneId)).OrderBy(p => p).ToList();
                Assert.Equal(new[] { ("ann", 1, 1), ("ann", 1, 2), ("bob", 2, 4) }, zones);
                // Only ann gets group 1: her zones (1,1) and (1,2) hold group members. Bob's zone
                // holds none.
                var groups = (await context.GetGroupPermissions()).Select(p => (p.Username, p.GroupId)).ToList();
                Assert.Equal(new[] { ("ann", 1) }, groups);
                // Sorted because the order is not fixed. The out-of-service sensor 5 is still
                // listed among zone 2's sensors.
                Assert.Equal(new[] { 3, 4, 5 }, (await context.GetGridSensors(2)).OrderBy(s => s));
            }
        }

        /// <summary>
        /// alarmType is always 1. alarmId and readingId default to null and are stored as NULL
        /// through P.
        /// </summary>
        private static void Alarm(string db, int sensor, int status, DateTime raised, string threshold, int? alarmId = null, int? readingId = null)
        {
            Exec(db, "INSERT INTO dbo.alarmlog (sensorSerialNo, alarmType, alarmActivationDateTime, alarmStatus, Alarm_idAlarm, SensorData_idSensorData, threshold) " +
                "VALUES (@sensor, 1, @raised, @status, @alarm, @reading, @threshold)",
                P("@sensor", sensor), P("@raised", raised), P("@status", status), P("@alarm", alarmId), P("@reading", readingId), P("@threshold", threshold));
        }

        internal static SqlParameter P(string name, object value)
        {
            // A SqlParameter whose Value is null is treated as not supplied, so a null value is
            // sent as DBNull.Value to store an SQL NULL.
            return new SqlParameter(name, value ?? DBNull.Value);
        }

        /// <summary>
        /// Opens and disposes a connection for each statement, with no transaction, so each insert
        /// or update is committed on its own before the next runs.
        /// </summary>
        internal static void Exec(string db, string sql, params SqlParameter[] parameters)
        {
            using (var connection = new SqlConnection(db))
            using (var command = new SqlCommand(sql, connection))
            {
                command.Parameters.AddRange(parameters);
                connection.Open();
                command.ExecuteNonQuery();
            }
        }
    }
}
