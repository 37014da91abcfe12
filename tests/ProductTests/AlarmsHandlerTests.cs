/*
 * Drives the alarm handler end to end against a fresh site database: readings go through a Sensor
 * built on a CAlarmsHandlerLib, and the tests then read the sensor data, dbo.alarm and
 * dbo.alarmlog back with plain SQL. The static helpers here are also used by AlarmRulesTests. Each
 * test first builds the site and then runs a static job inside an isolated app domain. It asserts
 * on the database only after the job has returned. A job that meets a wrong intermediate state
 * throws to stop itself.
 */
using System;
using System.Data.SqlClient;
using Xunit;
using ZALVERO.AlarmsHandlerLib;
using ZALVERO.SensorDefinitions;
using ZALVERO.Sensors;
using ZALVERO.WebLogDatabaseTypes;

namespace ProductTests
{
    /// <summary>
    /// 021 alarms through the way 008 joins them: 047 Sensor.WriteSensorData stores a reading and
    /// hands it to CAlarmsHandlerLib.dataAlarms, which writes dbo.alarmlog.
    /// </summary>
    public class AlarmsHandlerTests
    {
        internal static void Exec(string db, string sql, params object[] args)
        {
            using (var cn = new SqlConnection(db))
            using (var cmd = new SqlCommand(sql, cn))
            {
                for (int i = 0; i < args.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, args[i]);
                cn.Open();
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Binds args the same way as Exec; ExecuteScalar returns the first column of the first
        /// row, null when there are no rows and DBNull for a SQL NULL, so callers convert the
        /// result themselves.
        /// </summary>
        internal static object Scalar(string db, string sql, params object[] args)
        {
            using (var cn = new SqlConnection(db))
            using (var cmd = new SqlCommand(sql, cn))
            {
                for (int i = 0; i < args.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, args[i]);
                cn.Open();
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>A site (UTC) with one sensor whose channel 1 has a high-level alarm at 30.</summary>
        internal static string SiteWithAlarmedSensor(out int sensorDBSN)
        {
            // Every row below refers to sensor 1, site 1 and alarm 1, the ids the tests query by;
            // the channel 1 alarm has high 30 and low 2, both enabled, and the site has alarms
            // switched on.
            string db = TestDatabase.NewDatabase();
            Exec(db, "INSERT INTO dbo.sites (siteName, timeZone, activateAlarms) VALUES ('Lab', 'UTC', 1)");
            Exec(db, "INSERT INTO dbo.sensor (sensorName, HardwareSerialNo, idSensorType) VALUES ('Fridge', '0123-45678', 1)");
            sensorDBSN = 1;
            Exec(db, "INSERT INTO dbo.gridsensor (sensorSerialNo, idSites) VALUES (1, 1)");
            Exec(db, "INSERT INTO dbo.alarm (Sensor_sensorSerialNo, channelNumber, globalEnable, highAlarmEnable, highAlarm, lowAlarmEnable, lowAlarm) VALUES (1, 1, 1, 1, 30, 1, 2)");
            // The advanced alarm properties row starts with its column defaults; the elapsed-time
            // test turns its rule on.
            Exec(db, "INSERT INTO dbo.advancealarmproperties (sensorSerialNo) VALUES (1)");
            return db;
        }

        /// <summary>
        /// Each job makes one handler, passes it to every reading it writes and disposes it at the
        /// end of its using block.
        /// </summary>
        internal static CAlarmsHandlerLib NewHandler(string db)
        {
            // as 008 ObviVan creates it (ObviVan.cs:260), without a service handle
            return new CAlarmsHandlerLib(db, "ObviVan", IntPtr.Zero, null, null);
        }

        /// <summary>
        /// A new Sensor is built for every reading; the data has one channel, and the value goes in
        /// its first and only slot.
        /// </summary>
        internal static void WriteReading(string db, CAlarmsHandlerLib handler, int sensorDBSN, DateTime time, double value)
        {
            var sensor = new Sensor(db, handler, 4096);
            var data = new SensorData { NumberOfChannels = 1 };
            data.dataValues[0] = value;
            sensor.WriteSensorData(data, time, 1, sensorDBSN, INPUTTYPE.NOINPUTSOROUTPUTS);
        }

        /// <summary>
        /// Runs a job in an app domain named like 008's exe ("AlarmJob.exe"), with 050's sensor
        /// definitions in its app data folder, as the program finds them.
        /// </summary>
        internal static void RunAsService(string appName, string db, Action<string> job)
        {
            // The true argument overwrites copies left by an earlier run, so each run sees the
            // definition files from the repository's data folder.
            string appData = IsolatedApp.AppData(appName);
            foreach (string file in new[] { "SensorDefs.XML", "SensorDefs.xsd" })
                System.IO.File.Copy(System.IO.Path.Combine(IsolatedApp.RepoRoot, "050_ZALVERO", "data", file), System.IO.Path.Combine(appData, file), true);
            // The database and the job are carried into the other app domain inside a serializable
            // CrossDomainJob; every job passed in these files is a static method.
            var call = new CrossDomainJob { Db = db, Job = job };
            IsolatedApp.Run(appName, call.Run, "none");
        }

        /// <summary>
        /// Marked serializable so the call can be copied into the isolated app domain; Run only
        /// calls the job with the database.
        /// </summary>
        [Serializable]
        internal class CrossDomainJob
        {
            public string Db;
            public Action<string> Job;
            public void Run() { Job(Db); }
        }

        /// <summary>
        /// Runs once with a UTC site and once with a site whose time zone is NULL; both are
        /// expected to store three readings and raise the high alarm.
        /// </summary>
        [Theory]
        [InlineData("UTC")]
        [InlineData(null)] // a site with no time zone
        public void NewReadingAboveHighLevelRaisesAlarmInAlarmLog(string timeZone)
        {
            int sn;
            string db = SiteWithAlarmedSensor(out sn);
            // A null parameter value is sent as DBNull so that the column is set to SQL NULL.
            Exec(db, "UPDATE dbo.sites SET timeZone = @p0", (object)timeZone ?? DBNull.Value);
            RunAsService("AlarmJob", db, LevelAlarmJob);

            Assert.Equal(3, Convert.ToInt32(Scalar(db, "SELECT COUNT(*) FROM dbo.sensordata WHERE Sensor_sensorSerialNo = 1")));
            Assert.Equal((int)DBAlarmlogAlarmType.AlarmHighLevel,
                Convert.ToInt32(Scalar(db, "SELECT alarmType FROM dbo.alarmlog WHERE sensorSerialNo = 1 AND Alarm_idAlarm = 1")));
            // the alarm is disabled until it is reset
            Assert.False(Convert.ToBoolean(Scalar(db, "SELECT highAlarmEnable FROM dbo.alarm WHERE idAlarm = 1")));
        }

        /// <summary>
        /// Readings sit three, two and one minute before now: 20, then 35 and 36 above the limit of
        /// 30; no alarm may exist after the single 35.
        /// </summary>
        private static void LevelAlarmJob(string db)
        {
            using (CAlarmsHandlerLib handler = NewHandler(db))
            {
                DateTime now = DateTime.UtcNow;
                WriteReading(db, handler, 1, now.AddMinutes(-3), 20.0);
                // an analog level alarm needs the last two samples beyond the limit
                WriteReading(db, handler, 1, now.AddMinutes(-2), 35.0);
                if (Convert.ToInt32(Scalar(db, "SELECT COUNT(*) FROM dbo.alarmlog")) != 0)
                    throw new InvalidOperationException("alarm raised on one sample beyond the limit");
                WriteReading(db, handler, 1, now.AddMinutes(-1), 36.0);
            }
        }

        /// <summary>
        /// Feeds the reading the other way, by inserting the row and then calling NewMobileData,
        /// and expects the same high-level alarm.
        /// </summary>
        [Fact]
        public void CellularReadingAboveHighLevelRaisesAlarm()
        {
            int sn;
            string db = SiteWithAlarmedSensor(out sn);
            RunAsService("AlarmJob", db, MobileAlarmJob);
            Assert.Equal((int)DBAlarmlogAlarmType.AlarmHighLevel,
                Convert.ToInt32(Scalar(db, "SELECT alarmType FROM dbo.alarmlog WHERE sensorSerialNo = 1 AND Alarm_idAlarm = 1")));
        }

        private static void MobileAlarmJob(string db)
        {
            using (CAlarmsHandlerLib handler = NewHandler(db))
            {
                // as 025 stores an MM7000 reading and hands it on
                DateTime time = DateTime.UtcNow.AddMinutes(-1);
                // The row is written first, with the same time and value (35, above 30) that are
                // then passed to NewMobileData.
                Exec(db, "INSERT INTO dbo.sensordata (Sensor_sensorSerialNo, captureTime, channel1_Data, physical_id) VALUES (1, @p0, 35, -1)", time);
                handler.dataAlarms.NewMobileData(1, time, ChannelType.GENERAL_TEMPERATURE_CTN, 35.0);
            }
        }

        /// <summary>
        /// The only stored reading is 30 minutes old against an elapsed-time warning of 10, and two
        /// checking passes must leave exactly one alarm.
        /// </summary>
        [Fact]
        public void SensorSilentLongerThanItsWarningRaisesElapsedTimeAlarm()
        {
            int sn;
            string db = SiteWithAlarmedSensor(out sn);
            Exec(db, "UPDATE dbo.advancealarmproperties SET elapsedTimeEnable = 1, elapsedTimeWarning = 10 WHERE sensorSerialNo = 1");
            Exec(db, "INSERT INTO dbo.sensordata (Sensor_sensorSerialNo, captureTime, channel1_Data) VALUES (1, @p0, 20)", DateTime.UtcNow.AddMinutes(-30));

            RunAsService("AlarmJob", db, ElapsedTimeJob);

            Assert.Equal((int)DBAlarmlogAlarmType.AlarmElapsedTime,
                Convert.ToInt32(Scalar(db, "SELECT alarmType FROM dbo.alarmlog WHERE sensorSerialNo = 1 AND AdvanceAlarmProperties_idAdvanceAlarmProperty = 1")));
            // disabled until reset, so the next pass raises no second alarm
            Assert.False(Convert.ToBoolean(Scalar(db, "SELECT elapsedTimeEnable FROM dbo.advancealarmproperties WHERE idAdvanceAlarmProperty = 1")));
            Assert.Equal(1, Convert.ToInt32(Scalar(db, "SELECT COUNT(*) FROM dbo.alarmlog")));
        }

        private static void ElapsedTimeJob(string db)
        {
            using (CAlarmsHandlerLib handler = NewHandler(db))
            {
                // the pass that CElaspedTimeAlarms' 60 s timer runs
                object elapsed = typeof(CAlarmsHandlerLib).GetField("ElaspedTimeAlarms", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(handler);
                var check = elapsed.GetType().GetMethod("CheckAlarms", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                check.Invoke(elapsed, null);
                // The second pass must raise nothing, because the first cleared elapsedTimeEnable.
                check.Invoke(elapsed, null);
            }
        }

        /// <summary>
        /// Today's enable column is named from the DayOfWeek name, such as enableOnMonday, taken in
        /// UTC to match the site; with it off, the level job's readings must log nothing.
        /// </summary>
        [Fact]
        public void AlarmDisabledOnTodayRaisesNothing()
        {
            int sn;
            string db = SiteWithAlarmedSensor(out sn);
            Exec(db, "UPDATE dbo.alarm SET enableOn" + DateTime.UtcNow.DayOfWeek + " = 0");
            RunAsService("AlarmJob", db, LevelAlarmJob);
            Assert.Equal(0, Convert.ToInt32(Scalar(db, "SELECT COUNT(*) FROM dbo.alarmlog")));
        }
    }
}
