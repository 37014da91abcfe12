/*
 * Drives report generation end to end against a fresh test database and checks the files it
 * writes. NewReport seeds one site, one user, a report type and a report row, and each test then
 * adds sensors, readings, alarms or log entries. RunFiles points the host at a temporary reports
 * folder, runs report 1 and reads back the saved files. PdfTexts pulls the drawn strings out of a
 * PDF, and InOrder asserts that expected values appear in sequence. The expected clock times are
 * one hour later than the stored ones, which matches Berlin's winter offset from UTC.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace ProductTests
{
    /// <summary>
    /// Each rendered report plug-in (011, 014/015 over 024, 016, 036, 039, 040) run from its
    /// dbo.customReports row by 012's CReportHandler, as 052's RunReportNow does, reading back the
    /// texts of the document it saves in Setup.XML's reports folder.
    /// </summary>
    public class PdfReportTests
    {
        /// <summary>
        /// The time zone given to every site the tests create, so displayed times depend on it.
        /// </summary>
        private const string Zone = "Europe/Berlin";
        /// <summary>
        /// Start and End span one whole day and are the default report period.
        /// </summary>
        private static readonly DateTime Start = new DateTime(2024, 1, 10, 0, 0, 0);
        private static readonly DateTime End = new DateTime(2024, 1, 11, 0, 0, 0);

        /// <summary>A database with one site, a user, the report type and report 1 for site 1.</summary>
        internal static string NewReport(int idReportType, string reportName, string title, DateTime start, DateTime end)
        {
            // Each call gets its own database, so no test sees another test's rows.
            string db = TestDatabase.NewDatabase();
            ReportHost.Exec(db, "INSERT INTO dbo.sites (idSites, siteName, timeZone) VALUES (1, N'North Wing', @p0)", Zone);
            ReportHost.Exec(db, "INSERT INTO dbo.users (idUser, userName, userFullName, admin) VALUES (1, N'tester', N'Test User', 'Y')");
            ReportHost.Exec(db, "INSERT INTO dbo.reportTypes (idReportType, reportName) VALUES (@p0, @p1)", idReportType, reportName);
            // This is the first row in a fresh table, so the helpers and tests below refer to it
            // as report 1 (idReport = 1). Parameters bind positionally to @p0..@p3.
            ReportHost.Exec(db, "INSERT INTO dbo.customReports (idReportType, idUser, reportUserTitle, reportStart, reportEnd) VALUES (@p0, 1, @p1, @p2, @p3)",
                idReportType, title, start, end);
            return db;
        }

        /// <summary>Runs report 1 through the handler; the bytes of each file it saved, by name.</summary>
        internal static Dictionary<string, byte[]> RunFiles(string db, int idReportType, string pattern, Action<string> beforeRun = null)
        {
            // A new GUID-named folder per run keeps files from other runs out of the pattern match
            // below.
            string folder = Path.Combine(Path.GetTempPath(), "reports_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                // The reports folder must be set before the run, because the handler saves into
                // it.
                ReportHost.SetReportsFolder(folder);
                // The hook receives the folder after it is created and before the report runs, so
                // a caller can place files there first.
                beforeRun?.Invoke(folder);
                // A false result from the host fails the test here, before any folder is read.
                Assert.True(ReportHost.Run(r => r.RunReportNow(db, 1, idReportType)), "the report run failed");
                // ToDictionary reads every file eagerly, which must happen before the finally
                // block deletes the folder. Files are keyed by bare name, so the temp path never
                // reaches the caller.
                return Directory.GetFiles(folder, pattern).ToDictionary(f => Path.GetFileName(f), File.ReadAllBytes);
            }
            finally
            {
                // The recursive delete removes the folder and everything the run wrote, even when
                // an assertion above has failed.
                Directory.Delete(folder, true);
            }
        }

        /// <summary>The texts of the one PDF the run saved, in drawing order.</summary>
        internal static List<string> Run(string db, int idReportType)
        {
            // Assert.Single fails unless exactly one PDF was written; its bytes are then decoded
            // into texts.
            return PdfTexts(Assert.Single(RunFiles(db, idReportType, "*.pdf")).Value);
        }

        /// <summary>The stand-in renderer writes each text as a PDF string "(text) Tj" in Windows-1252.</summary>
        internal static List<string> PdfTexts(byte[] pdf)
        {
            // Windows-1252 maps each byte to one character, so the regex below can read the raw
            // PDF bytes as text.
            string raw = Encoding.GetEncoding(1252).GetString(pdf);
            // The pattern captures a parenthesised string whose body is either an escaped
            // character or anything other than a backslash or ')'. The closing ')' must be
            // followed by optional whitespace and "Tj". An escaped ')' inside the body does not
            // end the match.
            return Regex.Matches(raw, @"\(((?:\\.|[^\\)])*)\)\s*Tj")
                .Cast<Match>()
                .Select(m => Regex.Replace(m.Groups[1].Value, @"\\([0-7]{1,3}|.)", e =>
                {
                    string c = e.Groups[1].Value;
                    // An escape of one to three octal digits becomes the character with that code;
                    // for example \101 gives 65, which is 'A'.
                    if (char.IsDigit(c[0]))
                        return ((char)Convert.ToInt32(c, 8)).ToString();
                    // \n, \r and \t become control characters, and any other escaped character
                    // stands for itself, so \( yields '(' and \\ yields '\'.
                    switch (c) { case "n": return "\n"; case "r": return "\r"; case "t": return "\t"; default: return c; }
                }))
                .ToList();
        }

        /// <summary>Asserts that the texts hold the values in this order and returns the index of the last.</summary>
        internal static int InOrder(List<string> texts, int from, params string[] values)
        {
            // Starting at from - 1 lets the first value match at index from itself; each later
            // value is then searched for strictly after the previous match.
            int at = from - 1;
            foreach (string value in values)
            {
                // FindIndex takes the first exact (whole string) match at or after at + 1, or
                // returns -1.
                int next = texts.FindIndex(at + 1, t => t == value);
                // A miss returns -1, which is never greater than at (at is at least -1), so the
                // assertion fails and prints the whole text list.
                Assert.True(next > at, "'" + value + "' not found after " + (at < 0 ? "the start" : "'" + texts[at] + "'") + " in: " + string.Join(" | ", texts));
                at = next;
            }
            return at;
        }

        /// <summary>
        /// The report settings name only the site, so the sensors come from dbo.gridsensor. Fridge
        /// C is due after the 30-day period and Old D is marked deleted, so neither should appear.
        /// </summary>
        [Fact]
        public void CalibrationReportListsTheSensorsOfTheSiteDueInThePeriodInAndOutOfService()
        {
            string db = NewReport(20, "Calibration Signature Report", "Due calibrations", Start, Start.AddDays(30));
            ReportHost.Exec(db, "INSERT INTO dbo.reportSettings (idReport, idSite) VALUES (1, 1)");
            ReportHost.Exec(db, "SET IDENTITY_INSERT dbo.sensor ON; INSERT INTO dbo.sensor (sensorSerialNo, sensorName, HardwareSerialNo, sensorOutOfService, deleted, calibrationDueDate) VALUES " +
                "(1, N'Fridge A', N'HW-001', 0, 0, '2024-01-20T00:00:00'), " +
                "(2, N'Freezer B', N'HW-002', 1, 0, '2024-01-25T00:00:00'), " +
                "(3, N'Fridge C', N'HW-003', 0, 0, '2024-03-01T00:00:00'), " +
                "(4, N'Old D', N'HW-004', 0, 1, '2024-01-21T00:00:00'); SET IDENTITY_INSERT dbo.sensor OFF");
            // All four sensors are placed on site 1, so only the due date and the deleted flag
            // decide which sensors are listed.
            ReportHost.Exec(db, "INSERT INTO dbo.gridsensor (sensorSerialNo, idSites) VALUES (1, 1), (2, 1), (3, 1), (4, 1)");

            // The customer logo chosen in TELLERAConfig, read from the host's app data folder, is drawn as an image.
            string logo = Path.Combine(ReportHost.AppData, "ReportLogo.png");
            // The app data folder may not exist yet on a fresh machine, so it is created before
            // the logo file is written.
            Directory.CreateDirectory(ReportHost.AppData);
            // The odd 123 x 45 size makes the image easy to find in the PDF by its Width and
            // Height entries.
            using (var bitmap = new System.Drawing.Bitmap(123, 45))
                bitmap.Save(logo, System.Drawing.Imaging.ImageFormat.Png);
            byte[] pdf;
            try
            {
                pdf = Assert.Single(RunFiles(db, 20, "*.pdf")).Value;
            }
            finally
            {
                // The logo is removed even if the run fails, so later tests in the same app data
                // folder render without it.
                File.Delete(logo);
            }
            // ASCII decoding is enough for matching the PDF's dictionary keys. The pattern
            // requires an Image XObject with the logo's exact size.
            Assert.Matches(@"/Subtype\s*/Image[^>]*/Width 123\s*/Height 45", Encoding.ASCII.GetString(pdf));
            List<string> texts = PdfTexts(pdf);

            // The in-service heading, the due date, the name and the hardware serial must come in
            // this order. The out-of-service section is then searched for only after the point
            // where the in-service entry ends.
            int inService = InOrder(texts, 0, "Due calibrations", "In Service Sensors", "20/Jan/2024", "Fridge A", "HW-001");
            InOrder(texts, inService, "Out of Service Sensors", "25/Jan/2024", "Freezer B", "HW-002");
            Assert.DoesNotContain("Fridge C", texts);
            Assert.DoesNotContain("Old D", texts);
        }

        [Fact]
        public void CalibrationReportOfASensorListKeepsOutOfServiceSensorsApart()
        {
            string db = NewReport(20, "Calibration Signature Report", "Due calibrations", Start, Start.AddDays(30));
            ReportHost.Exec(db, "SET IDENTITY_INSERT dbo.sensor ON; INSERT INTO dbo.sensor (sensorSerialNo, sensorName, HardwareSerialNo, sensorOutOfService, deleted, calibrationDueDate) VALUES " +
                "(1, N'Fridge A', N'HW-001', 0, 0, '2024-01-20T00:00:00'), (2, N'Freezer B', N'HW-002', 1, 0, '2024-01-25T00:00:00'); SET IDENTITY_INSERT dbo.sensor OFF");
            // This time the settings list the two sensors by serial number, with no gridsensor
            // rows.
            ReportHost.Exec(db, "INSERT INTO dbo.reportSettings (idReport, sensorSerialNo, idSite) VALUES (1, 1, 1), (1, 2, 1)");

            List<string> texts = Run(db, 20);

            // Filtering down to the two headings and two names checks that each sensor sits under
            // its own heading, and that the in-service group comes first.
            Assert.Equal(new[] { "In Service Sensors", "Fridge A", "Out of Service Sensors", "Freezer B" },
                texts.Where(t => t.EndsWith("Service Sensors") || t == "Fridge A" || t == "Freezer B"));
        }
    
        [Fact]
        public void ActivityLogSignatureReportListsTheSiteAndSystemEntriesOfThePeriod()
        {
            string db = NewReport(21, "Activity Log Signature Report", "Activity January", Start, End);
            ReportHost.Exec(db, "INSERT INTO dbo.reportSettings (idReport, idSite) VALUES (1, 1)");
            // A second site holds an entry that must be excluded, because the report settings
            // select site 1 only.
            ReportHost.Exec(db, "INSERT INTO dbo.sites (idSites, siteName, timeZone) VALUES (2, N'South Wing', @p0)", Zone);
            ReportHost.Exec(db, "INSERT INTO dbo.users (idUser, userName, userFullName, admin) VALUES (2, N'alice', N'Alice Smith', 'N')");
            // The expected rows are: an in-period entry for site 1, a system entry with a NULL
            // site that is still listed, an entry for site 2, and an entry after End.
            ReportHost.Exec(db, "INSERT INTO dbo.activitylog (activityName, activityDateTime, activityBy, idSites) VALUES " +
                "(N'Sensor renamed', '2024-01-10T09:30:00', N'alice', 1), " +
                "(N'System start', '2024-01-10T12:00:00', N'service', NULL), " +
                "(N'Other site', '2024-01-10T13:00:00', N'bob', 2), " +
                "(N'Too late', '2024-01-12T09:00:00', N'alice', 1)");
            ReportHost.Exec(db, "INSERT INTO dbo.activityLogNotes (idActivityLog, activityNotesBy, actNoteDescription, activityNotesDateTime) VALUES (1, N'bob', N'checked', '2024-01-10T10:00:00')");

            List<string> texts = Run(db, 21);

            // The user name in the log is shown as that user's full name from dbo.users. The note
            // attached to entry 1 follows its row.
            int row = InOrder(texts, 0, "Title", "Activity January", "Sensor renamed", "Alice Smith", "Note");
            // The "service" name has no user row, so it is expected as is.
            InOrder(texts, row, "System start", "service", "Performed by:");
            Assert.DoesNotContain("Other site", texts);
            Assert.DoesNotContain("Too late", texts);
        }
    
        [Fact]
        public void ExceptionReportListsTheAlarmsOfItsSensorsWithTheirChannelsMinMaxMean()
        {
            string db = NewReport(22, "Exception Report", "Freezer exceptions", Start, End);
            ReportHost.Exec(db, "SET IDENTITY_INSERT dbo.sensor ON; INSERT INTO dbo.sensor (sensorSerialNo, sensorName, idSensorType) VALUES (200, N'Freezer', 2), (201, N'Other', 2); SET IDENTITY_INSERT dbo.sensor OFF");
            ReportHost.Exec(db, "INSERT INTO dbo.gridsensor (sensorSerialNo, idSites) VALUES (200, 1), (201, 1)");
            ReportHost.Exec(db, "INSERT INTO dbo.reportSettings (idReport, sensorSerialNo, idSite) VALUES (1, 200, 1)");
            ReportHost.Exec(db, "INSERT INTO dbo.sensorproperties (idSensorProperties, propertyName, defaultUnits) VALUES (1, N'Temperature', N'C')");
            // Each sensor gets one alarm on channel 1. Alarm 2 belongs to sensor 201, which is not
            // in the report settings.
            ReportHost.Exec(db, "INSERT INTO dbo.alarm (Sensor_sensorSerialNo, channelNumber, idSensorProperties) VALUES (200, 1, 1), (201, 1, 1)");
            // The first alarm is reset after 30 minutes. The second is still open. The third
            // belongs to the other sensor, and the fourth starts after End.
            ReportHost.Exec(db, "INSERT INTO dbo.alarmlog (sensorSerialNo, alarmType, alarmActivationDateTime, alarmResetDateTime, alarmAcknowledged, Alarm_idAlarm) VALUES " +
                "(200, 1, '2024-01-10T08:00:00', '2024-01-10T08:30:00', 1, 1), " +
                "(200, 2, '2024-01-10T12:00:00', NULL, 0, 1), " +
                "(201, 1, '2024-01-10T09:00:00', NULL, 0, 2), " +
                "(200, 1, '2024-01-12T08:00:00', NULL, 0, 1)");
            ReportHost.Exec(db, "INSERT INTO dbo.alarmNotes (noteDescription, noteEntryDateTime, idAlarmLog, noteBy) VALUES (N'door left open', '2024-01-10T08:40:00', 1, N'bob')");
            ReportHost.Exec(db, "INSERT INTO dbo.sensordata (Sensor_sensorSerialNo, captureTime, channel1_Data) VALUES " +
                "(200, '2024-01-10T08:00:00', -20), (200, '2024-01-10T08:10:00', -15), (200, '2024-01-10T08:20:00', -10), (200, '2024-01-10T08:40:00', -30), " +
                "(200, '2024-01-10T13:00:00', -25), (201, '2024-01-10T09:10:00', 5)");

            List<string> texts = Run(db, 22);

            // Row 1 shows the readings inside its 30-minute window: -20, -15 and -10. That gives
            // min -20, max -10 and mean -15. The -30 reading at 08:40 comes after the reset and is
            // left out.
            int row = InOrder(texts, 0, "Freezer exceptions", "1", "Freezer", "10/01/2024 09:00:00", "10/01/2024 09:30:00", "00 days, 00:30:00", "-20.0 C/-10.0 C/-15.0 C", "Yes", "Note");
            // The open alarm starts at 12:00, and the only reading after that is -25 at 13:00, so
            // min, max and mean are all -25.
            InOrder(texts, row, "2", "Freezer", "10/01/2024 13:00:00", "-25.0 C/-25.0 C/-25.0 C", "No");
            Assert.Contains("Level High", texts);
            Assert.Contains("Level Low", texts);
            // The other sensor's name appears nowhere, so neither its alarm nor its data was
            // rendered.
            Assert.DoesNotContain("Other", texts);
        }
    
        /// <summary>Sensor 200 (type 2) listed in the report: channel 1 temperature in C shown in the site's F, channel 2 humidity.</summary>
        internal static void AddTemperatureHumiditySensor(string db)
        {
            ReportHost.Exec(db, "SET IDENTITY_INSERT dbo.sensor ON; INSERT INTO dbo.sensor (sensorSerialNo, sensorName, idSensorType) VALUES (200, N'Freezer', 2); SET IDENTITY_INSERT dbo.sensor OFF");
            ReportHost.Exec(db, "INSERT INTO dbo.gridsensor (sensorSerialNo, idSites) VALUES (200, 1)");
            ReportHost.Exec(db, "INSERT INTO dbo.reportSettings (idReport, sensorSerialNo, idSite) VALUES (1, 200, 1)");
            ReportHost.Exec(db, "INSERT INTO dbo.channelType (idChannelType, channelTypeName) VALUES (1, N'Thermistor'), (2, N'Humidity')");
            ReportHost.Exec(db, "INSERT INTO dbo.sensorproperties (idSensorProperties, propertyName, defaultUnits) VALUES (1, N'Temperature', N'C'), (2, N'Humidity', N'%RH')");
            // Sensor type 2 maps channel 1 to the temperature property and channel 2 to the
            // humidity property.
            ReportHost.Exec(db, "INSERT INTO dbo.sensortypeproperties (sensorType_idSensorType, sensorProperties_idSensorProperties, idChannelType, channelNumber, compensationChannel) VALUES (2, 1, 1, 1, 0), (2, 2, 2, 2, 0)");
            ReportHost.Exec(db, "INSERT INTO dbo.senPropAvailableGlobalUnits (idAvailableGlobalUnits, idSensorProperties, availableGlobalUnits) VALUES (1, 1, N'C'), (2, 1, N'F')");
            // Site 1 selects available unit 2 (F) for temperature. Humidity has no selection, so
            // it keeps its default %RH.
            ReportHost.Exec(db, "INSERT INTO dbo.senPropSelectedGlobalUnits (idSensorProperties, idSites, idAvailableGlobalUnits) VALUES (1, 1, 2)");
        }

        [Fact]
        public void MinMaxReportGivesMinMaxAndAverageOfEachChannelPerQuarterHour()
        {
            string db = NewReport(23, "Min Max PDF Signature Report", "Freezer min max", Start, End);
            AddTemperatureHumiditySensor(db);
            // The first three readings fall in one quarter hour and the fourth in the next. Its
            // humidity is NULL.
            ReportHost.Exec(db, "INSERT INTO dbo.sensordata (Sensor_sensorSerialNo, captureTime, channel1_Data, channel2_Data) VALUES " +
                "(200, '2024-01-10T06:00:00', 20, 50), (200, '2024-01-10T06:05:00', 25, 52), (200, '2024-01-10T06:10:00', 30, 54), (200, '2024-01-10T06:20:00', 10, NULL)");

            List<string> texts = Run(db, 23);

            int header = InOrder(texts, 0, "Freezer min max", "Date/Time", "Freezer Field: 1 F Minimum", "Freezer Field: 1 F Maximum", "Freezer Field: 1 F Average",
                "Freezer Field: 2 %RH Minimum", "Freezer Field: 2 %RH Maximum", "Freezer Field: 2 %RH Average");
            // First slice: 20, 25 and 30 C become 68, 77 and 86 F, giving min 68, max 86 and
            // average 77. Humidity 50, 52 and 54 gives 50, 54 and 52.
            int row = InOrder(texts, header, "10/Jan/2024 07:00:00", "68.0", "86.0", "77.0", "50.0", "54.0", "52.0");
            // The second slice has one reading, 10 C = 50 F. Its NULL humidity is shown as "-",
            // and the signature line follows.
            InOrder(texts, row, "10/Jan/2024 07:15:00", "50.0", "50.0", "50.0", "-", "-", "-", "Performed by: ");
        }
    
        [Fact]
        public void NtEnvironmentReportGivesTheYearsStatisticsChartsAndShareInSpecPerSensor()
        {
            string db = NewReport(24, "NT Environment Monitoring Report", "Gallery", Start, End);
            ReportHost.Exec(db, "SET IDENTITY_INSERT dbo.sensor ON; INSERT INTO dbo.sensor (sensorSerialNo, sensorName, idSensorType) VALUES (300, N'Gallery 1', 2); SET IDENTITY_INSERT dbo.sensor OFF");
            ReportHost.Exec(db, "INSERT INTO dbo.gridsensor (sensorSerialNo, idSites) VALUES (300, 1)");
            ReportHost.Exec(db, "INSERT INTO dbo.reportSettings (idReport, sensorSerialNo, idSite, sensorOrder) VALUES (1, 300, 1, 1)");
            // The reading from a year and a half earlier lies outside the year the report covers.
            ReportHost.Exec(db, "INSERT INTO dbo.sensordata (Sensor_sensorSerialNo, captureTime, channel1_Data, channel2_Data) VALUES " +
                "(300, '2024-01-05T06:00:00', 10, 50), (300, '2024-01-05T07:00:00', 20, 60), (300, '2024-01-05T08:00:00', 25, 70), (300, '2022-06-01T08:00:00', 90, 99)");

            List<string> texts = Run(db, 24);

            // The period is given as the year ending at the report end. The chart series list the
            // highest and then the lowest value with their days, for example 25; 10 for
            // temperature.
            int chart = InOrder(texts, 0, "Gallery 1", "North Wing", "January 2023 - January 2024", "05-Jan; 05-Jan", "T (C):", "25; 10", "RH (%):", "70; 50");
            // Temperatures 10, 20 and 25 give min 10, max 25, mean 18.3 (55 / 3) and range 15.
            // Humidity 50, 60 and 70 gives 50, 70, 60 and 20.
            int stats = InOrder(texts, chart, "T (C)", "10", "25", "18.3", "15", "RH (%)", "50", "70", "60", "20");
            // Two of the three readings are inside 5 to 22 C, and two are inside 40 to 65 %RH. The
            // same two readings pass both tests, so each share is shown as 66.
            InOrder(texts, stats, "RH x T:", "70 25; 50 10", "T (C) between", "5", "22", "66", "RH (%) between", "40", "65", "66", "Both T & RH in spec'", "66");
        }
    
        /// <summary>Puts the sensor definitions where the host's reports read them (its app data folder).</summary>
        internal static void CopySensorDefs()
        {
            Directory.CreateDirectory(ReportHost.AppData);
            // Overwriting keeps the copy current if the files are already there from an earlier
            // run.
            foreach (string name in new[] { "SensorDefs.XML", "SensorDefs.xsd" })
                File.Copy(Path.Combine(ReportHost.BinDir, name), Path.Combine(ReportHost.AppData, name), true);
        }

        [Fact]
        public void GovIndemnityPdfReportChartsEachReadingOfADayWithItsExtremes()
        {
            string db = NewReport(25, "Government Indemnity Scheme PDF Report", "Gallery GIS", Start, End);
            AddTemperatureHumiditySensor(db);
            // The reading on the next day falls at 07:00 site time, after End, so it must be left
            // out.
            ReportHost.Exec(db, "INSERT INTO dbo.sensordata (Sensor_sensorSerialNo, captureTime, channel1_Data, channel2_Data) VALUES " +
                "(200, '2024-01-10T06:00:00', 20, 50), (200, '2024-01-10T06:30:00', 25, 55), (200, '2024-01-10T07:00:00', 15, 45), (200, '2024-01-11T06:00:00', 40, 90)");
            CopySensorDefs();

            List<string> texts = Run(db, 25);

            // Under 48 hours every reading is a point, at its site time; the day after is left out.
            Func<int, int, string> at = (h, m) => new DateTime(2024, 1, 10, h, m, 0).ToString("t", CultureInfo.CurrentCulture);
            // Each chart point is the short local time of the reading in site time, formatted with
            // the current culture. The expected strings therefore follow the machine's culture.
            int chart = InOrder(texts, 0, "Gallery GIS", "Site: North Wing", "Report Period: 10 January 2024 - 11 January 2024",
                "Freezer0:", at(7, 0) + " 20; " + at(7, 30) + " 25; " + at(8, 0) + " 15",
                "Freezer1:", at(7, 0) + " 50; " + at(7, 30) + " 55; " + at(8, 0) + " 45");
            // The three temperatures give min 15, max 25 and mean 20 (60 / 3).
            chart = InOrder(texts, chart, "Sensor: Freezer", "Temperature (C)", "Min: 15.0", "Max: 25.0", "Mean: 20.0");
            // The table gives the time at which each extreme occurred: the maximum at 07:30 and
            // the minimum at 08:00, both site time.
            InOrder(texts, chart, "Date-Time", "Freezer", "Temperature (C)", "2024-01-10 07:30", "Max: 25.0", "Freezer", "Temperature (C)", "2024-01-10 08:00", "Min: 15.0");
            // No text contains " 40", so the out-of-period value 40 never reached a chart.
            Assert.DoesNotContain(texts, x => x.Contains(" 40"));
        }
    
        [Fact]
        public void GovIndemnityPdfReportListsAnExtremeThatLiesOnAHalfStep()
        {
            string db = NewReport(25, "Government Indemnity Scheme PDF Report", "Gallery GIS", Start, End);
            AddTemperatureHumiditySensor(db);
            ReportHost.Exec(db, "INSERT INTO dbo.sensordata (Sensor_sensorSerialNo, captureTime, channel1_Data, channel2_Data) VALUES " +
                "(200, '2024-01-10T06:00:00', 20, 50), (200, '2024-01-10T06:30:00', 20.25, 55)");
            CopySensorDefs();

            List<string> texts = Run(db, 25);

            // SQL rounds 20.25 to 20.3, and the reading is matched to that maximum.
            InOrder(texts, 0, "Date-Time", "Freezer", "Temperature (C)", "2024-01-10 07:30", "Max: 20.3");
        }

        [Fact]
        public void GovIndemnityRtfReportChartsTenMinuteMaxAndMinOverSeveralDays()
        {
            string db = NewReport(26, "Government Indemnity Scheme RTF Report", "Gallery GIS", Start, Start.AddDays(3));
            AddTemperatureHumiditySensor(db);
            // Three readings share one 10-minute bucket on the first day. The next day has one
            // reading.
            ReportHost.Exec(db, "INSERT INTO dbo.sensordata (Sensor_sensorSerialNo, captureTime, channel1_Data) VALUES " +
                "(200, '2024-01-10T06:00:00', 20), (200, '2024-01-10T06:03:00', 26), (200, '2024-01-10T06:05:00', 18), (200, '2024-01-11T08:00:00', 22)");
            CopySensorDefs();

            // The RTF is decoded as ASCII and searched as plain text.
            string rtf = Encoding.ASCII.GetString(Assert.Single(RunFiles(db, 26, "*.rtf")).Value);

            // Over 48 hours each 10-minute bucket gives its maximum and then its minimum.
            string day1 = new DateTime(2024, 1, 10).ToString("d", CultureInfo.CurrentCulture);
            string day2 = new DateTime(2024, 1, 11).ToString("d", CultureInfo.CurrentCulture);
            Assert.Contains("Freezer0:}", rtf);
            // The first bucket's 20, 26 and 18 give max 26 then min 18, both labelled with the day
            // only. The single reading on the next day is both max and min, 22; 22.
            Assert.Contains(" " + day1 + " 26; " + day1 + " 18; " + day2 + " 22; " + day2 + " 22}", rtf);
            // The minimum's time comes from the reading itself, in site time.
            Assert.Contains("Freezer}\\tab {\\f0\\fs20 Temperature (C)}\\tab {\\f0\\fs20 2024-01-10 07:05}\\tab {\\f0\\fs20 Min: 18.0}", rtf);
        }
    
        // The rules the rendered reports rest on: the slices of the min/max report follow the
        // report's granularity, and a period over a year keeps its last year.

        [Fact]
        public void MinMaxReportSlicesByTheGranularitySetOnTheReport()
        {
            string db = NewReport(23, "Min Max PDF Report", "Hourly", Start, End);
            // Granularity is stored as JSON on the report row. With these values the expected rows
            // below are one hour apart.
            ReportHost.Exec(db, "UPDATE dbo.customReports SET granularity = @p0 WHERE idReport = 1", "{\"granularityType\":1,\"granularityBy\":1}");
            AddTemperatureHumiditySensor(db);
            ReportHost.Exec(db, "INSERT INTO dbo.sensordata (Sensor_sensorSerialNo, captureTime, channel1_Data, channel2_Data) VALUES " +
                "(200, '2024-01-10T06:00:00', 20, 50), (200, '2024-01-10T06:40:00', 30, 60), (200, '2024-01-10T07:10:00', 10, 40)");

            List<string> texts = Run(db, 23);

            // Readings at 06:00 and 06:40 stored, 20 and 30 C, fall in the 07:00 site hour. They
            // give 68, 86 and 77 F, and humidity 50, 60 and 55.
            int row = InOrder(texts, 0, "10/Jan/2024 07:00:00", "68.0", "86.0", "77.0", "50.0", "60.0", "55.0");
            // The 07:10 reading, 10 C = 50 F and 40 %RH, starts the next hourly slice.
            InOrder(texts, row, "10/Jan/2024 08:00:00", "50.0", "50.0", "50.0", "40.0", "40.0", "40.0");
            Assert.DoesNotContain("10/Jan/2024 07:15:00", texts);
        }

        [Fact]
        public void MinMaxReportCapsAPeriodOverAYearAtItsLastYear()
        {
            string db = NewReport(23, "Min Max PDF Report", "Long", Start, Start.AddDays(400));
            // With this granularity the readings on different days land in separate slices, each
            // labelled 01:00 site time.
            ReportHost.Exec(db, "UPDATE dbo.customReports SET granularity = @p0 WHERE idReport = 1", "{\"granularityType\":2,\"granularityBy\":1}");
            AddTemperatureHumiditySensor(db);
            ReportHost.Exec(db, "INSERT INTO dbo.sensordata (Sensor_sensorSerialNo, captureTime, channel1_Data, channel2_Data) VALUES " +
                "(200, '2024-01-10T06:00:00', 20, 50), (200, '2025-01-09T06:00:00', 25, 55), (200, '2025-01-20T06:00:00', 30, 60)");

            List<string> texts = Run(db, 23);

            // The last year of the period is kept.
            Assert.Contains("Period: 13/Feb/2024 01:00:00 - 13/Feb/2025 01:00:00", texts);
            // The two readings inside the kept year appear as their own slices: 25 C = 77 F and 30
            // C = 86 F.
            InOrder(texts, 0, "09/Jan/2025 01:00:00", "77.0", "20/Jan/2025 01:00:00", "86.0");
            // The first reading, 20 C = 68 F, lies before the kept year and must not appear.
            Assert.DoesNotContain("68.0", texts);
        }
    }
}
