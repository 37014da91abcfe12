/*
 * Checks how CReportHandler moves on, keeps or clears each report's nextReportRun: every handler
 * call runs in ReportHost's host domain, and every check reads the database afterwards. Each test
 * builds its own database through NewDatabase and AddReport, then drives one entry point:
 * UpdateRunReports at a chosen time, a timer Tick, or plain construction through Start.
 */
using System;
using Xunit;

namespace ProductTests
{
    /// <summary>
    /// 012's scheduling rules, through CReportHandler made as the data service makes it.
    /// </summary>
    public class ReportScheduleTests
    {
        private const string Zone = "Europe/London";

        /// <summary>
        /// Site 1 and user 1 are the rows that every report made by AddReport points at.
        /// </summary>
        private static string NewDatabase()
        {
            string db = TestDatabase.NewDatabase();
            ReportHost.Exec(db, "INSERT INTO dbo.sites (idSites, siteName, timeZone) VALUES (1, N'North Wing', @p0)", Zone);
            ReportHost.Exec(db, "INSERT INTO dbo.users (idUser, userName, admin) VALUES (1, N'tester', 'Y')");
            return db;
        }

        /// <summary>
        /// The new id is read back by title, so titles must differ within one database. A null
        /// nextRun or interval is stored as NULL because Exec binds null as DBNull.
        /// </summary>
        private static int AddReport(string db, string title, DateTime? nextRun, DateTime? interval)
        {
            ReportHost.Exec(db, "INSERT INTO dbo.customReports (idReportType, idUser, reportUserTitle, nextReportRun, reportInterval) VALUES (1, 1, @p0, @p1, @p2)",
                title, nextRun, interval);
            int id = Convert.ToInt32(ReportHost.Scalar(db, "SELECT idReport FROM dbo.customReports WHERE reportUserTitle = @p0", title));
            ReportHost.Exec(db, "INSERT INTO dbo.reportSettings (idReport, idSite) VALUES (@p0, 1)", id);
            return id;
        }

        /// <summary>
        /// Returns the raw value, so a cleared schedule can be asserted as DBNull.Value.
        /// </summary>
        private static object NextRun(string db, int idReport)
        {
            return ReportHost.Scalar(db, "SELECT nextReportRun FROM dbo.customReports WHERE idReport = @p0", idReport);
        }

        [Fact]
        public void DueReportsMoveOnByTheirIntervalInTheSiteZoneAndOneOffsAreCleared()
        {
            // The next clock change of the site's zone, so a daily 08:00 local run crosses it.
            TimeZoneInfo zone = TimeZoneInfo.FindSystemTimeZoneById(Zone);
            DateTime day = DateTime.SpecifyKind(DateTime.UtcNow.Date.AddDays(2), DateTimeKind.Unspecified);
            // Stops on the last day before a change by comparing noon on that day with noon the
            // next. For a spring change in this zone, 08:00 local is 08:00 UTC on that day and
            // 07:00 UTC the next, so expected is 23 hours after runUtc and a plain 24 hour step
            // would fail.
            while (zone.IsDaylightSavingTime(day.AddHours(12)) == zone.IsDaylightSavingTime(day.AddDays(1).AddHours(12)))
                day = day.AddDays(1);
            DateTime runUtc = TimeZoneInfo.ConvertTimeToUtc(day.AddHours(8), zone);
            DateTime expected = TimeZoneInfo.ConvertTimeToUtc(day.AddDays(1).AddHours(8), zone);
            DateTime notDue = runUtc.AddHours(2);

            string db = NewDatabase();
            // The assertions below treat this interval value as one day.
            int daily = AddReport(db, "Daily", runUtc, new DateTime(1900, 1, 2));
            int oneOff = AddReport(db, "Once", runUtc, null);
            int later = AddReport(db, "Later", notDue, new DateTime(1900, 1, 2));

            // One minute past runUtc, Daily and Once are due; Later, two hours on, is not and must
            // keep its time.
            ReportHost.Run(r => r.UpdateRunReports(db, runUtc.AddMinutes(1)));

            Assert.Equal(expected, Convert.ToDateTime(NextRun(db, daily)));
            Assert.Equal(DBNull.Value, NextRun(db, oneOff));
            Assert.Equal(notDue, Convert.ToDateTime(NextRun(db, later)));
        }

        [Fact]
        public void DueReportWhoseTypeHasNoLoadedPlugInKeepsItsRunWhileTheOthersRunAndMoveOn()
        {
            string db = NewDatabase();
            ReportHost.Exec(db, "INSERT INTO dbo.reportTypes (idReportType, reportName) VALUES (1, N'Activity Log CSV Report'), (2, N'Energy Report')");
            // Ten minutes late is far under the one-day interval, so these reports are due rather
            // than stale as in the last test.
            DateTime due = DateTime.UtcNow.AddMinutes(-10);
            int activity = AddReport(db, "Activity", due, new DateTime(1900, 1, 2));
            int energy = AddReport(db, "Energy", due, new DateTime(1900, 1, 2));
            ReportHost.Exec(db, "UPDATE dbo.customReports SET idReportType = 2 WHERE idReport = @p0", energy);
            // With the site in UTC, the next run is exactly one day on, with no clock change to
            // allow for.
            ReportHost.Exec(db, "UPDATE dbo.sites SET timeZone = 'UTC'");

            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "reports_" + Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(folder);
            try
            {
                // Written before Run, so the reports made in the host domain pick up this folder.
                ReportHost.SetReportsFolder(folder);
                ReportHost.Run(r => r.Tick(db));
                // Exactly one CSV: the activity report's output.
                Assert.Single(System.IO.Directory.GetFiles(folder, "*.CSV"));
            }
            finally
            {
                System.IO.Directory.Delete(folder, true);
            }

            Assert.Equal(due.AddDays(1), Convert.ToDateTime(NextRun(db, activity)), TimeSpan.FromSeconds(1));
            // no plug-in is installed for its type: it stays due, to run once one is
            Assert.Equal(due, Convert.ToDateTime(NextRun(db, energy)), TimeSpan.FromSeconds(1));
        }

        [Fact]
        public void ScheduleOverdueByMoreThanOneIntervalIsClearedAndLogged()
        {
            string db = NewDatabase();
            // Three days late against a one-day interval is more than one interval overdue; two
            // hours late is not.
            int stale = AddReport(db, "Nightly export", DateTime.UtcNow.AddDays(-3), new DateTime(1900, 1, 2));
            DateTime lateButOk = DateTime.UtcNow.AddHours(-2);
            int recent = AddReport(db, "Recent", lateButOk, new DateTime(1900, 1, 2));

            // Only the handler is constructed and no report is asked to run, yet by then the stale
            // schedule has been cleared and logged.
            ReportHost.Run(r => r.Start(db));

            Assert.Equal(DBNull.Value, NextRun(db, stale));
            Assert.Equal(lateButOk, Convert.ToDateTime(NextRun(db, recent)), TimeSpan.FromSeconds(1));
            // Exactly one log row, of type 2 and attributed to "Automatically generated report",
            // names the cleared report's title.
            Assert.Equal(1, Convert.ToInt32(ReportHost.Scalar(db,
                "SELECT COUNT(*) FROM dbo.activitylog WHERE activityName LIKE @p0 AND activityBy = @p1 AND idActivityType = 2",
                "%Nightly export%", "Automatically generated report")));
        }
    }
}
