/*
 * Runs each CSV report plug-in through the report handler. NewReport seeds a fresh database with
 * two sites in one zone, two users, and report row 1 for a one-day January period. Each test then
 * adds the rows its report reads. Run executes the report into a temporary folder and returns the
 * saved file's lines, and Body checks the title block and returns the records. Expected rows are
 * built with Row and Local from the current culture's list separator and the site's zone. Rows
 * dated outside the period or belonging to site 2 are planted to show they are left out.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using MimeKit;
using Xunit;

namespace ProductTests
{
    /// <summary>
    /// Each CSV report plug-in run from its dbo.customReports row by 012's CReportHandler (as 052's
    /// RunReportNow does), checking the rows of the CSV file it saves in Setup.XML's reports folder
    /// and, for a report with a destination user, the mail that reaches the user through MailServer.
    /// </summary>
    public partial class CsvReportTests
    {
        /// <summary>
        /// Both sites get this zone, so each stored UTC time appears shifted into it: in January,
        /// Berlin is UTC+1, so 09:30 stored shows as 10:30.
        /// </summary>
        private const string Zone = "Europe/Berlin";
        /// <summary>
        /// The report covers 10 Jan 00:00 to 11 Jan 00:00, so readings on 11 Jan 06:00 or on 12 Jan
        /// fall outside it.
        /// </summary>
        private static readonly DateTime Start = new DateTime(2024, 1, 10, 0, 0, 0);
        private static readonly DateTime End = new DateTime(2024, 1, 11, 0, 0, 0);

        /// <summary>
        /// The reports join fields with the current culture's list separator, so the expected rows
        /// must do the same.
        /// </summary>
        private static string Sep => CultureInfo.CurrentCulture.TextInfo.ListSeparator;

        private static string Local(DateTime utc)
        {
            // Converts a stored UTC time to the site's zone and formats it as the log and alarm
            // columns show it. Under a culture with / as date separator and English month names,
            // 2024-01-10 09:30 UTC gives 10/Jan/2024 10:30:00.
            return TimeZoneInfo.ConvertTimeFromUtc(utc, TimeZoneInfo.FindSystemTimeZoneById(Zone)).ToString("dd/MMM/yyyy HH:mm:ss");
        }

        private static string Row(params object[] fields)
        {
            // Convert.ToString uses the current culture, so a DateTime field comes out in its
            // default format, which the reading rows expect.
            return string.Join(Sep, fields.Select(f => Convert.ToString(f)));
        }

        /// <summary>A database with one site, two users, the report type and the report row for site 1.</summary>
        private static string NewReport(int idReportType, string reportName, string title, bool forSite = true)
        {
            string db = TestDatabase.NewDatabase();
            // Site 2 shares the zone. Entries planted for it show that the site filter works.
            ReportHost.Exec(db, "INSERT INTO dbo.sites (idSites, siteName, timeZone) VALUES (1, N'North Wing', @p0), (2, N'South Wing', @p0)", Zone);
            // User 2 has neither full name nor phone, which the SMS test expects to see as N/A.
            ReportHost.Exec(db, "INSERT INTO dbo.users (idUser, userName, userFullName, admin, userTelephoneNo) VALUES (1, N'tester', N'Test User', 'Y', N'0700111'), (2, N'nurse', NULL, 'N', NULL)");
            ReportHost.Exec(db, "INSERT INTO dbo.reportTypes (idReportType, reportName) VALUES (@p0, @p1)", idReportType, reportName);
            // Report row 1 belongs to user 1 and runs from Start to End.
            ReportHost.Exec(db, "INSERT INTO dbo.customReports (idReportType, idUser, reportUserTitle, reportStart, reportEnd) VALUES (@p0, 1, @p1, @p2, @p3)",
                idReportType, title, Start, End);
            // Tests that pass false leave the reportSettings rows to their own setup.
            if (forSite)
                ReportHost.Exec(db, "INSERT INTO dbo.reportSettings (idReport, idSite) VALUES (1, 1)");
            return db;
        }

        /// <summary>Runs report 1 through the handler and returns the lines of the one CSV it saved.</summary>
        private static string[] Run(string db, int idReportType)
        {
            // A fresh folder for each run, so Single below sees only this report's file. The
            // folder is deleted whatever the outcome.
            string folder = Path.Combine(Path.GetTempPath(), "reports_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                ReportHost.SetReportsFolder(folder);
                // Passes the database, report 1 and the type. A false result means no plug-in
                // matched the type.
                Assert.True(ReportHost.Run(r => r.RunReportNow(db, 1, idReportType)), "no plug-in for the report type");
                string file = Assert.Single(Directory.GetFiles(folder, "*.CSV"));
                return File.ReadAllLines(file);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>The lines after the title block (blank, title, site, blank, blank).</summary>
        private static string[] Body(string[] lines, string title)
        {
            // The title is on the third line and the site on the fourth. The first six lines are
            // then dropped, along with any empty line, leaving the header row first.
            Assert.Equal(Row("Report Title", title), lines[2]);
            Assert.Equal(Row("Site", "North Wing"), lines[3]);
            return lines.Skip(6).Where(l => l.Length > 0).ToArray();
        }

        [Fact]
        public void ActivityLogReportListsTheSiteAndSystemEntriesOfThePeriodWithTheirNotes()
        {
            string db = NewReport(5, "Activity Log CSV Report", "Activity January");
            // Entries 1 and 2 are in the period, for site 1 and for no site. Entry 3 belongs to
            // site 2 and entry 4 is past End, so neither appears.
            ReportHost.Exec(db, "INSERT INTO dbo.activitylog (idActivityLog, activityName, activityDateTime, activityBy, idSites, additionalInfo, additionalInfoOrig) VALUES " +
                "(1, N'Sensor renamed', '2024-01-10T09:30:00', N'alice', 1, N'Freezer 2|', N'Freezer'), " +
                "(2, N'System start', '2024-01-10T12:00:00', N'service', NULL, NULL, NULL), " +
                "(3, N'Other site', '2024-01-10T13:00:00', N'bob', 2, NULL, NULL), " +
                "(4, N'Too late', '2024-01-12T09:00:00', N'alice', 1, NULL, NULL)");
            // Only entry 1 gets a note; its author, text and local time follow that entry's own
            // columns.
            ReportHost.Exec(db, "INSERT INTO dbo.activityLogNotes (idActivityLog, activityNotesBy, actNoteDescription, activityNotesDateTime) VALUES (1, N'bob', N'checked', '2024-01-10T10:00:00')");

            string[] body = Body(Run(db, 5), "Activity January");

            // The trailing | of the stored new value is dropped. The system entry shows N/A for
            // both records and its row ends there.
            Assert.Equal(new[]
            {
                Row("DateTime", "Activity", "By", "New Record", "Old Record", "Note By", "Note", "Note DateTime"),
                Row(Local(new DateTime(2024, 1, 10, 9, 30, 0)), "Sensor renamed", "alice", "Freezer 2", "Freezer", "bob", "checked", Local(new DateTime(2024, 1, 10, 10, 0, 0))),
                Row(Local(new DateTime(2024, 1, 10, 12, 0, 0)), "System start", "service", "N/A", "N/A"),
            }, body);
        }

        [Fact]
        public void ActivityLogReportShowsNAForAnEntryWithNoAuthor()
        {
            string db = NewReport(5, "Activity Log CSV Report", "Activity January");
            ReportHost.Exec(db, "INSERT INTO dbo.activitylog (activityName, activityDateTime, activityBy, idSites) VALUES (N'System start', '2024-01-10T12:00:00', NULL, 1)");

            string[] body = Body(Run(db, 5), "Activity January");

            // body[1] is the first entry after the header. The missing author shows as N/A, like
            // the two record columns.
            Assert.Equal(Row(Local(new DateTime(2024, 1, 10, 12, 0, 0)), "System start", "N/A", "N/A", "N/A"), body[1]);
        }

        [Fact]
        public void SensorDataReportListsReadingsInSiteTimeAndUnitsThenAlarmLimits()
        {
            string db = NewReport(8, "Sensor Data CSV Report", "Freezer data", forSite: false);
            PdfReportTests.AddTemperatureHumiditySensor(db);
            // Readings are stored in Celsius and shown in Fahrenheit: 20 gives 68 and 21.5 gives
            // 70.7. A NULL prints -, humidity stays as it is, and the 11 Jan reading is past End.
            ReportHost.Exec(db, "INSERT INTO dbo.sensordata (Sensor_sensorSerialNo, captureTime, channel1_Data, channel2_Data) VALUES " +
                "(200, '2024-01-10T06:00:00', 20, 50), (200, '2024-01-10T06:15:00', 21.5, 55), (200, '2024-01-10T06:30:00', NULL, 60), (200, '2024-01-11T06:00:00', 30, 70)");
            // The alarm limit that the report lists after the readings.
            ReportHost.Exec(db, "INSERT INTO dbo.Alarm (Sensor_sensorSerialNo, channelNumber, highAlarm, idSensorProperties) VALUES (200, 1, 25, 1)");

            string[] body = Body(Run(db, 8), "Freezer data");

            TimeZoneInfo zone = TimeZoneInfo.FindSystemTimeZoneById(Zone);
            // Take(4) holds the header and the three in-period readings.
            Assert.Equal(new[]
            {
                Row("DateTime", "Freezer Ch 1 (F)", "Freezer Ch 2 (%RH)"),
                Row(TimeZoneInfo.ConvertTimeFromUtc(new DateTime(2024, 1, 10, 6, 0, 0), zone), 68f.ToString("f2"), 50f.ToString("f2")),
                Row(TimeZoneInfo.ConvertTimeFromUtc(new DateTime(2024, 1, 10, 6, 15, 0), zone), 70.7f.ToString("f2"), 55f.ToString("f2")),
                Row(TimeZoneInfo.ConvertTimeFromUtc(new DateTime(2024, 1, 10, 6, 30, 0), zone), "-", 60f.ToString("f2")),
            }, body.Take(4));
            // The alarm limits follow: channel 1's high limit of 25 C in F.
            Assert.Contains(body.Skip(4), l => l.StartsWith(Row("\"\"", "1: Temperature", 77f.ToString("F2"))));
        }

        [Fact]
        public void AlarmLogReportListsTheSiteAlarmsWithReadingsInSiteUnitsAndNotes()
        {
            string db = NewReport(10, "Alarm Log CSV Report", "Alarms January");
            PdfReportTests.AddTemperatureHumiditySensor(db);
            // 26.5 C is 79.7 F, which the report prints with two decimals and the unit. The
            // threshold's JSON value 25 is printed as stored, without conversion.
            ReportHost.Exec(db, "INSERT INTO dbo.sensordata (idSensorData, Sensor_sensorSerialNo, captureTime, channel1_Data, channel2_Data) VALUES (7, 200, '2024-01-10T06:15:00', 26.5, 50)");
            ReportHost.Exec(db, "INSERT INTO dbo.Alarm (idAlarm, Sensor_sensorSerialNo, channelNumber, highAlarm, idSensorProperties) VALUES (3, 200, 1, 25, 1)");
            // Alarm log 2 is dated 12 Jan, past End, so only log 1 is listed. alarmType 1 appears
            // as High Threshold.
            ReportHost.Exec(db, "INSERT INTO dbo.alarmlog (idAlarmLog, Alarm_idAlarm, SensorData_idSensorData, alarmActivationDateTime, alarmType, alarmAcknowledged, sensorSerialNo, threshold, alarmAcknowledgedBy, alarmAcknowledgedDateTime) VALUES " +
                "(1, 3, 7, '2024-01-10T06:15:00', 1, 1, 200, N'{\"value\": 25}', N'tester', '2024-01-10T06:45:00'), " +
                "(2, 3, 7, '2024-01-12T06:15:00', 1, 0, 200, N'{\"value\": 25}', NULL, NULL)");
            ReportHost.Exec(db, "INSERT INTO dbo.alarmNotes (idAlarmLog, noteBy, noteDescription, noteEntryDateTime) VALUES (1, N'nurse', N'door shut', '2024-01-10T07:00:00')");

            string[] body = Body(Run(db, 10), "Alarms January");

            Assert.Equal(new[]
            {
                Row("Alarm DateTime", "Alarm Type", "Monitoring Location", "Historical Unit Serial No", "Monitoring Location Hierarchy", "Site", "Channel Type", "Channel",
                    "Channel Number", "Alarm Reading", "Alarm Limit Exceeded", "Acknowledged By", "Acknowledged DateTime", "Note By", "Note", "Note DateTime"),
                Row(Local(new DateTime(2024, 1, 10, 6, 15, 0)), "High Threshold", "Freezer", "Unknown", "Unknown", "North Wing", "Temperature", "Temperature",
                    "1", 79.7f.ToString("F2") + " F", "25", "tester", Local(new DateTime(2024, 1, 10, 6, 45, 0)), "nurse", "door shut", Local(new DateTime(2024, 1, 10, 7, 0, 0))),
            }, body);
        }

        [Fact]
        public void SmsLogReportNamesTheRecipientsOfEachMessage()
        {
            string db = NewReport(6, "SMS Log CSV Report", "SMS January");
            // Users 1|2 expand to their names and phones, with N/A where user 2 has none. The
            // second message prints its smsEntryLoc text and is kept although it has no site. The
            // third belongs to site 2 and is dropped.
            ReportHost.Exec(db, "INSERT INTO dbo.smsLog (smsDateTime, smsEntry, smsEntryLoc, idUsers, idSite) VALUES " +
                "('2024-01-10T08:00:00', N'High alarm', NULL, '1|2', 1), " +
                "('2024-01-10T09:00:00', N'Test message', N'Testnachricht', NULL, NULL), " +
                "('2024-01-10T10:00:00', N'Other site', NULL, '1', 2)");

            string[] body = Body(Run(db, 6), "SMS January");

            Assert.Equal(new[]
            {
                Row("DateTime", "SMS Entry", "User Name", "Telephone No"),
                Row(Local(new DateTime(2024, 1, 10, 8, 0, 0)), "High alarm", "tester|nurse", "0700111|N/A"),
                Row(Local(new DateTime(2024, 1, 10, 9, 0, 0)), "Testnachricht", "N/A", "N/A"),
            }, body);
        }

        [Fact]
        public void DailyKwhReportIntegratesEachPhaseOverTheLocalDay()
        {
            string db = NewReport(7, "Daily kWh CSV Report", "Energy", forSite: false);
            // A meter on site 1, whose voltage and power factor come from meterProperties.
            ReportHost.Exec(db, "INSERT INTO dbo.sensor (sensorSerialNo, sensorName, idSensorType) VALUES (100, N'Main board', 58)");
            ReportHost.Exec(db, "INSERT INTO dbo.gridsensor (sensorSerialNo, idSites) VALUES (100, 1)");
            ReportHost.Exec(db, "INSERT INTO dbo.reportSettings (idReport, sensorSerialNo, idSite) VALUES (1, 100, 1)");
            ReportHost.Exec(db, "INSERT INTO dbo.meterProperties (idSensor, voltage, powerFactor) VALUES (100, 230, 0.5)");
            // Half-hourly currents of 2, 4 and 6 A over the local day (23:00 UTC to 23:00 UTC).
            DateTime dayStartUtc = new DateTime(2024, 1, 9, 23, 0, 0);
            // Starting i at 1 puts the first reading at 23:30 UTC on 9 Jan and the 48th at 23:00
            // UTC on 10 Jan.
            for (int i = 1; i <= 48; i++)
                ReportHost.Exec(db, "INSERT INTO dbo.sensordata (Sensor_sensorSerialNo, captureTime, channel1_Data, channel2_Data, channel3_Data) VALUES (100, @p0, 2, 4, 6)",
                    dayStartUtc.AddMinutes(30 * i));

            // The other phases scale the same way: 4 A gives 11.04 kWh and 6 A gives 16.56, summed
            // to 33.12. With one day in the period, Minimum, Maximum and Average all repeat it.
            // Header texts, including the space after DateTime, are matched exactly.
            string[] body = Body(Run(db, 7), "Energy");

            // 24 h at 2 A, 230 V and power factor 0.5 is 5.52 kWh.
            Assert.Equal(new[]
            {
                Row("DateTime ", "Main board Channel 1kWh Consumption (kWh)", "Main board Channel 2kWh Consumption (kWh)", "Main board Channel 3kWh Consumption (kWh)", "Main board Total kWhkWh Consumption (kWh)"),
                Row(TimeZoneInfo.ConvertTimeFromUtc(dayStartUtc, TimeZoneInfo.FindSystemTimeZoneById(Zone)), 5.52, 11.04, 16.56, 33.12),
                Row("Minimum", "5.52", "11.04", "16.56", "33.12"),
                Row("Maximum", "5.52", "11.04", "16.56", "33.12"),
                Row("Average", "5.52", "11.04", "16.56", "33.12"),
            }, body);
        }

        [Fact]
        public void MinMaxReportGivesMinMaxAndAverageOfEachQuarterHour()
        {
            string db = NewReport(9, "Min Max CSV Report", "Freezer min max", forSite: false);
            PdfReportTests.AddTemperatureHumiditySensor(db);
            // Readings at 06:00, 06:05 and 06:10 fall in the 06:00 quarter: 20, 25 and 30 C give
            // min 68, max 86 and average 77 F, and humidity gives 50, 54 and 52. The 06:20 reading
            // alone fills 06:15: 10 C is 50 F, and its NULL humidity prints -.
            ReportHost.Exec(db, "INSERT INTO dbo.sensordata (Sensor_sensorSerialNo, captureTime, channel1_Data, channel2_Data) VALUES " +
                "(200, '2024-01-10T06:00:00', 20, 50), (200, '2024-01-10T06:05:00', 25, 52), (200, '2024-01-10T06:10:00', 30, 54), (200, '2024-01-10T06:20:00', 10, NULL)");

            string[] lines = Run(db, 9);
            // The fifth line gives the period as Start and End in the site's local time.
            Assert.Equal(Row("Report Period", Local(Start) + " to " + Local(End)), lines[4]);
            string[] body = Body(lines, "Freezer min max");

            TimeZoneInfo zone = TimeZoneInfo.FindSystemTimeZoneById(Zone);
            Assert.Equal(new[]
            {
                Row("DateTime", "Freezer Ch 1 (F) Min", "Freezer Ch 1 (F) Max", "Freezer Ch 1 (F) Avg", "Freezer Ch 2 (%RH) Min", "Freezer Ch 2 (%RH) Max", "Freezer Ch 2 (%RH) Avg"),
                Row(TimeZoneInfo.ConvertTimeFromUtc(new DateTime(2024, 1, 10, 6, 0, 0), zone), 68f.ToString("f1"), 86f.ToString("f1"), 77f.ToString("f1"), 50f.ToString("f1"), 54f.ToString("f1"), 52f.ToString("f1")),
                Row(TimeZoneInfo.ConvertTimeFromUtc(new DateTime(2024, 1, 10, 6, 15, 0), zone), 50f.ToString("f1"), 50f.ToString("f1"), 50f.ToString("f1"), "-", "-", "-"),
            }, body.Take(3));
        }

        [Fact]
        public void KwhReportLeavesBlankColumnsUnderASensorThatIsNotATripleClamp()
        {
            string db = NewReport(7, "Daily kWh CSV Report", "Energy", forSite: false);
            // Sensor 101 is not a meter. sensorOrder puts it first, so its columns come before the
            // meter's.
            ReportHost.Exec(db, "INSERT INTO dbo.sensor (sensorSerialNo, sensorName, idSensorType) VALUES (100, N'Main board', 58), (101, N'Freezer', 2)");
            ReportHost.Exec(db, "INSERT INTO dbo.gridsensor (sensorSerialNo, idSites) VALUES (100, 1), (101, 1)");
            ReportHost.Exec(db, "INSERT INTO dbo.reportSettings (idReport, sensorSerialNo, idSite, sensorOrder) VALUES (1, 101, 1, 1), (1, 100, 1, 2)");
            ReportHost.Exec(db, "INSERT INTO dbo.meterProperties (idSensor, voltage, powerFactor) VALUES (100, 230, 0.5)");
            DateTime dayStartUtc = new DateTime(2024, 1, 9, 23, 0, 0);
            for (int i = 1; i <= 48; i++)
                ReportHost.Exec(db, "INSERT INTO dbo.sensordata (Sensor_sensorSerialNo, captureTime, channel1_Data, channel2_Data, channel3_Data) VALUES (100, @p0, 2, 4, 6)",
                    dayStartUtc.AddMinutes(30 * i));

            string[] body = Body(Run(db, 7), "Energy");

            // The Freezer's two columns come first and stay blank; the meter's values follow under its own headers.
            Assert.Equal(new[]
            {
                Row(TimeZoneInfo.ConvertTimeFromUtc(dayStartUtc, TimeZoneInfo.FindSystemTimeZoneById(Zone)), "\"\"", "\"\"", 5.52, 11.04, 16.56, 33.12),
                Row("Minimum", "\"\"", "\"\"", "5.52", "11.04", "16.56", "33.12"),
            }, body.Skip(1).Take(2));
        }

        [Fact]
        public void MinMaxReportKeepsBothHoursOfTheAutumnClockChange()
        {
            string db = NewReport(9, "Min Max CSV Report", "Freezer min max", forSite: false);
            // Midnight to midnight Berlin time across the change: 26 Oct 22:00 UTC is 00:00 CEST,
            // and 27 Oct 23:00 UTC is 00:00 CET.
            ReportHost.Exec(db, "UPDATE dbo.customReports SET reportStart = '2024-10-26T22:00:00', reportEnd = '2024-10-27T23:00:00'");
            PdfReportTests.AddTemperatureHumiditySensor(db);
            // 00:05 and 01:05 UTC are both 02:05 in Berlin that night.
            ReportHost.Exec(db, "INSERT INTO dbo.sensordata (Sensor_sensorSerialNo, captureTime, channel1_Data, channel2_Data) VALUES " +
                "(200, '2024-10-27T00:05:00', 20, 50), (200, '2024-10-27T01:05:00', 30, 60)");

            // Each 02:05 keeps its own row: body[1] carries 20 C as 68 F and body[2] carries 30 C
            // as 86 F. Contains leaves out the time column, which reads the same on both rows.
            string[] body = Body(Run(db, 9), "Freezer min max");

            Assert.Contains(Row(68f.ToString("f1"), 68f.ToString("f1"), 68f.ToString("f1")), body[1]);
            Assert.Contains(Row(86f.ToString("f1"), 86f.ToString("f1"), 86f.ToString("f1")), body[2]);
        }

        [Fact]
        public void ReportIsMailedToItsDestinationUserWithTheCsvAttached()
        {
            // Fresh addresses keep this message apart from mail sent by other tests.
            MailEndpoints mail = MailServer.Endpoints;
            string recipient = MailServer.NewAddress("reports");
            string db = NewReport(5, "Activity Log CSV Report", "Activity January");
            ReportHost.Exec(db, "INSERT INTO dbo.activitylog (activityName, activityDateTime, activityBy, idSites) VALUES (N'Sensor renamed', '2024-01-10T09:30:00', N'alice', 1)");
            ReportHost.Exec(db, "UPDATE dbo.users SET userEmail = @p0 WHERE idUser = 1", recipient);
            ReportHost.Exec(db, "INSERT INTO dbo.reportDestinations (idReport, idUser) VALUES (1, 1)");
            ReportHost.Exec(db, "INSERT INTO dbo.entraSettings (enableEntra) VALUES (0)");
            ReportHost.Exec(db, "INSERT INTO dbo.notificationEmailGlobalSettings (SMTPServer, fromAddress, SMTPOverSSL) VALUES (@p0, @p1, 0)",
                "127.0.0.1:" + mail.SmtpPort, MailServer.NewAddress("service"));

            // the file still lands in the reports folder
            string[] saved = Run(db, 5);

            // Exactly one message must reach the recipient, carrying exactly one attachment.
            MimeMessage message = Assert.Single(mail.WaitForMessages(recipient, 1));
            MimePart attachment = Assert.Single(message.Attachments.OfType<MimePart>());
            Assert.EndsWith(".CSV", attachment.FileName);
            var content = new MemoryStream();
            // The decoded bytes are read as UTF-16 and split on the platform newline. The saved
            // file's first line is skipped because the mailed copy does not have it.
            attachment.Content.DecodeTo(content);
            // mailed as UTF-16, saved as UTF-8 after one blank line: the same records
            Assert.Equal(saved.Skip(1), Encoding.Unicode.GetString(content.ToArray()).Split(new[] { Environment.NewLine }, StringSplitOptions.None));
            // Makes sure the compared records actually contain the logged entry, so two empty
            // files could not pass.
            Assert.Contains(saved, l => l.Contains("Sensor renamed"));
        }
    }
}
