/*
 * Checks three rules applied to each new reading (the daily disable window, auto-reset and rate of
 * change) against a fresh site database with one alarmed sensor. Each fact builds the site, runs a
 * private job in an isolated app domain through AlarmsHandlerTests.RunAsService, then asserts on
 * the alarm tables the job left behind. A job writes readings in time order through one handler
 * and uses Expect to stop at any intermediate state that breaks the rule, while the final state is
 * checked with Assert once the job has returned. All times are offsets from the UTC Day constant,
 * and the site is UTC, so its hours are the site's local times.
 */
using System;
using Xunit;
using ZALVERO.AlarmsHandlerLib;
using ZALVERO.WebLogDatabaseTypes;

namespace ProductTests
{
    /// <summary>
    /// The rules 021 DataAlarms applies to each new reading (as 047 Sensor.WriteSensorData hands it
    /// on): the alarm's time-of-day disable window, auto-reset, rate of change.
    /// </summary>
    public class AlarmRulesTests
    {
        // a fixed day in the past (a Tuesday), UTC site
        private static readonly DateTime Day = new DateTime(2026, 1, 6, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Counts every alarm log row, whatever its type or status; the site has one sensor and one
        /// alarm, so any alarm raised shows up here.
        /// </summary>
        private static int AlarmLogCount(string db)
        {
            return Convert.ToInt32(AlarmsHandlerTests.Scalar(db, "SELECT COUNT(*) FROM dbo.alarmlog"));
        }

        /// <summary>
        /// Reads a flag column of alarm 1, the only alarm the site has; the column name is pasted
        /// into the SQL text, so it must name a real column of dbo.alarm.
        /// </summary>
        private static bool Enabled(string db, string column)
        {
            return Convert.ToBoolean(AlarmsHandlerTests.Scalar(db, "SELECT " + column + " FROM dbo.alarm WHERE idAlarm = 1"));
        }

        /// <summary>
        /// Throws a plain exception carrying the given text, so a job stops at the first
        /// intermediate state that breaks a rule.
        /// </summary>
        private static void Expect(bool condition, string what)
        {
            if (!condition)
                throw new InvalidOperationException(what);
        }

        /// <summary>Three readings a minute apart: 20, then 35 and 36 above the high alarm (30).</summary>
        private static void HighReadings(string db, CAlarmsHandlerLib handler, DateTime start)
        {
            // 20 lies between the low limit (2) and the high limit (30), so each run starts from a
            // normal reading before the two high ones.
            AlarmsHandlerTests.WriteReading(db, handler, 1, start, 20.0);
            AlarmsHandlerTests.WriteReading(db, handler, 1, start.AddMinutes(1), 35.0);
            AlarmsHandlerTests.WriteReading(db, handler, 1, start.AddMinutes(2), 36.0);
        }

        /// <summary>
        /// Only the 14:00 run falls outside both windows, so exactly one alarm is expected, stamped
        /// 14:01, the minute of that run's 35 reading.
        /// </summary>
        [Fact]
        public void LevelAlarmIsSilentInsideItsDailyDisableWindow()
        {
            int sn;
            string db = AlarmsHandlerTests.SiteWithAlarmedSensor(out sn);
            AlarmsHandlerTests.RunAsService("AlarmRulesJob", db, DisableWindowJob);
            Assert.Equal(1, AlarmLogCount(db));
            Assert.Equal(Day.AddHours(14).AddMinutes(1), Convert.ToDateTime(AlarmsHandlerTests.Scalar(db, "SELECT alarmActivationDateTime FROM dbo.alarmlog")));
        }

        private static void DisableWindowJob(string db)
        {
            using (CAlarmsHandlerLib handler = AlarmsHandlerTests.NewHandler(db))
            {
                // 22:00 to 06:00 wraps past midnight: 23:00 is inside it
                AlarmsHandlerTests.Exec(db, "UPDATE dbo.alarm SET alarmDisableStartTime = '22:00', alarmDisableEndTime = '06:00'");
                // Day minus one hour is 23:00 of the evening before, so readings at 23:00, 23:01
                // and 23:02 fall in the window that wraps past midnight.
                HighReadings(db, handler, Day.AddHours(-1));
                Expect(AlarmLogCount(db) == 0, "alarm raised inside 22:00-06:00 at 23:00");
                // 11:00 to 13:00: 12:00 is inside it
                AlarmsHandlerTests.Exec(db, "UPDATE dbo.alarm SET alarmDisableStartTime = '11:00', alarmDisableEndTime = '13:00'");
                // 12:00 to 12:02 lies inside 11:00 to 13:00; this window stays set for the last
                // run, which starts at 14:00, after the window ends.
                HighReadings(db, handler, Day.AddHours(12));
                Expect(AlarmLogCount(db) == 0, "alarm raised inside 11:00-13:00 at 12:00");
                // 14:00 is outside it
                HighReadings(db, handler, Day.AddHours(14));
            }
        }

        /// <summary>
        /// Expects both the high and the low alarm to end re-enabled, every log row in Reset
        /// status, and two notes, one for each automatic reset.
        /// </summary>
        [Fact]
        public void AutoResetReEnablesAnAlarmOnceTheReadingIsBack()
        {
            int sn;
            string db = AlarmsHandlerTests.SiteWithAlarmedSensor(out sn);
            AlarmsHandlerTests.RunAsService("AlarmRulesJob", db, AutoResetJob);

            // high alarm, then low alarm (2): both reset by the readings that came back
            Assert.True(Enabled(db, "highAlarmEnable"));
            Assert.True(Enabled(db, "lowAlarmEnable"));
            Assert.Equal(0, Convert.ToInt32(AlarmsHandlerTests.Scalar(db, "SELECT COUNT(*) FROM dbo.alarmlog WHERE alarmStatus <> @p0", (int)ALARMSTATUS.Reset)));
            // one note per reset
            Assert.Equal(2, Convert.ToInt32(AlarmsHandlerTests.Scalar(db, "SELECT COUNT(*) FROM dbo.alarmNotes")));
        }

        private static void AutoResetJob(string db)
        {
            using (CAlarmsHandlerLib handler = AlarmsHandlerTests.NewHandler(db))
            {
                // 20, 35 and 36 at 10:00, 10:01 and 10:02 raise the high alarm, which clears
                // highAlarmEnable.
                HighReadings(db, handler, Day.AddHours(10));
                Expect(!Enabled(db, "highAlarmEnable"), "high alarm not raised");
                // without auto-reset the alarm waits to be reset by hand
                AlarmsHandlerTests.WriteReading(db, handler, 1, Day.AddHours(10).AddMinutes(3), 20.0);
                Expect(!Enabled(db, "highAlarmEnable"), "high alarm reset without autoReset");
                // with it, the next reading back below the limit resets it, and the auto-reset is spent
                AlarmsHandlerTests.Exec(db, "UPDATE dbo.alarm SET autoReset = 1");
                AlarmsHandlerTests.WriteReading(db, handler, 1, Day.AddHours(10).AddMinutes(4), 20.0);
                Expect(Enabled(db, "highAlarmEnable"), "high alarm not auto-reset");
                Expect(!Enabled(db, "autoReset"), "autoReset left set after the reset");

                // Auto-reset is set again for the low alarm: 1.0 at 10:05 and 0.5 at 10:06 are
                // both under the low limit of 2, and 20 at 10:07 is back inside both limits.
                AlarmsHandlerTests.Exec(db, "UPDATE dbo.alarm SET autoReset = 1");
                AlarmsHandlerTests.WriteReading(db, handler, 1, Day.AddHours(10).AddMinutes(5), 1.0);
                AlarmsHandlerTests.WriteReading(db, handler, 1, Day.AddHours(10).AddMinutes(6), 0.5);
                Expect(!Enabled(db, "lowAlarmEnable"), "low alarm not raised");
                AlarmsHandlerTests.WriteReading(db, handler, 1, Day.AddHours(10).AddMinutes(7), 20.0);
            }
        }

        /// <summary>
        /// rateOfChange 2 over rateOfChangePeriod 2 allows 1 a minute. Going from 20 at 09:05 to 25
        /// at 09:07 is 5 in two minutes, so one rate-of-change alarm is expected at 09:07, after
        /// which the rule is switched off.
        /// </summary>
        [Fact]
        public void ChangeFasterThanTheRateOfChangeLimitRaisesAlarm()
        {
            int sn;
            string db = AlarmsHandlerTests.SiteWithAlarmedSensor(out sn);
            // 2 units per 2 minutes, level alarms off
            AlarmsHandlerTests.Exec(db, "UPDATE dbo.alarm SET highAlarmEnable = 0, lowAlarmEnable = 0, rateOfChangeEnable = 1, rateOfChange = 2, rateOfChangePeriod = 2");
            AlarmsHandlerTests.RunAsService("AlarmRulesJob", db, RateOfChangeJob);

            Assert.Equal((int)DBAlarmlogAlarmType.AlarmRateOfChange, Convert.ToInt32(AlarmsHandlerTests.Scalar(db, "SELECT alarmType FROM dbo.alarmlog")));
            Assert.Equal(Day.AddHours(9).AddMinutes(7), Convert.ToDateTime(AlarmsHandlerTests.Scalar(db, "SELECT alarmActivationDateTime FROM dbo.alarmlog")));
            Assert.False(Enabled(db, "rateOfChangeEnable"));
        }

        private static void RateOfChangeJob(string db)
        {
            using (CAlarmsHandlerLib handler = AlarmsHandlerTests.NewHandler(db))
            {
                DateTime start = Day.AddHours(9);
                // The two equal readings five minutes apart change by nothing, so only the later
                // steps can break the limit.
                AlarmsHandlerTests.WriteReading(db, handler, 1, start, 20.0);
                AlarmsHandlerTests.WriteReading(db, handler, 1, start.AddMinutes(5), 20.0);
                // 0.5 in a minute is within 1 a minute
                AlarmsHandlerTests.WriteReading(db, handler, 1, start.AddMinutes(6), 20.5);
                Expect(AlarmLogCount(db) == 0, "rate of change alarm on 0.5 a minute");
                // 5 in two minutes is not
                AlarmsHandlerTests.WriteReading(db, handler, 1, start.AddMinutes(7), 25.0);
            }
        }
    }
}
