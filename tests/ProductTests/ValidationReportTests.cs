using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Threading;
using Xunit;

namespace ProductTests
{
    /// <summary>
    /// The second half of the rendered report plug-ins (038, 041-046), each run from its
    /// dbo.customReports row by 012's CReportHandler and read back from the PDF it saves.
    /// </summary>
    public class ValidationReportTests
    {
        private static readonly DateTime Start = new DateTime(2024, 1, 10, 0, 0, 0);
        private static readonly DateTime End = new DateTime(2024, 1, 11, 0, 0, 0);

        /// <summary>The texts of the PDFs a run saved, by file name; the graph reports read SensorDefs from the host's data folder.</summary>
        private static Dictionary<string, List<string>> RunWithSensorDefs(string db, int idReportType)
        {
            return PdfReportTests.RunFiles(db, idReportType, "*.pdf", folder => PdfReportTests.CopySensorDefs())
                .ToDictionary(f => f.Key, f => PdfReportTests.PdfTexts(f.Value));
        }

        [Fact]
        public void UsersReportListsEveryUserWithStatusAndEveryRoleWithItsUsers()
        {
            string db = PdfReportTests.NewReport(30, "Administrator only Users Signature Report", "Staff list", Start, End);
            ReportHost.Exec(db, "INSERT INTO dbo.reportSettings (idReport, idSite) VALUES (1, 1)");
            ReportHost.Exec(db, "UPDATE dbo.users SET userCreateDateTime = '2023-05-01T08:00:00', passwordNeverExpires = 1 WHERE idUser = 1");
            ReportHost.Exec(db, "INSERT INTO dbo.users (idUser, userName, userFullName, admin, userCreateDateTime, passwordNeverExpires, passwordChangeDateTime, lockedOut, lockedOutDateTime) " +
                "VALUES (2, N'alice', N'Alice Smith', 'N', '2023-06-01T08:00:00', 0, '2023-12-01T09:00:00', 1, '2024-01-05T10:00:00')");
            ReportHost.Exec(db, "INSERT INTO dbo.roles (roleName) VALUES (N'Engineer'), (N'Auditor')");
            ReportHost.Exec(db, "INSERT INTO dbo.user_roles (userID, roleID) VALUES (1, 1), (2, 1)");

            List<string> texts = PdfReportTests.Run(db, 30);

            int users = PdfReportTests.InOrder(texts, 0, "Staff list", "User Name", "Full Name", "Acct Created", "Status");
            users = PdfReportTests.InOrder(texts, users, "tester", "Test User", "01/05/2023");
            users = PdfReportTests.InOrder(texts, users, "Active", "No Expiry", "N/A");
            users = PdfReportTests.InOrder(texts, users, "alice", "Alice Smith", "01/06/2023");
            users = PdfReportTests.InOrder(texts, users, "Locked Out", "01/12/2023", "05/01/2024");
            int roles = PdfReportTests.InOrder(texts, users, "Role", "User Role Uses");
            Assert.Contains("tester, alice", texts.GetRange(roles, texts.Count - roles));
            Assert.Contains("Not Set", texts.GetRange(roles, texts.Count - roles));
            PdfReportTests.InOrder(texts, roles, "Performed by:", "Comment:", "Approved by:");
        }
    
        /// <summary>PdfReportTests' sensor 200 (channel 1 in the site's F, channel 2 in %RH) with its physical id 7, its type's name and its place in the report.</summary>
        private static void AddTemperatureHumiditySensor(string db)
        {
            PdfReportTests.AddTemperatureHumiditySensor(db);
            ReportHost.Exec(db, "UPDATE dbo.sensor SET physical_ID = 7 WHERE sensorSerialNo = 200");
            ReportHost.Exec(db, "UPDATE dbo.reportSettings SET sensorOrder = 1 WHERE sensorSerialNo = 200");
            ReportHost.Exec(db, "INSERT INTO dbo.sensortype (idSensorType, SensorTypeDescription) VALUES (2, N'Temperature and Humidity')");
        }

        private static void AddReadings(string db, params object[] timeTempHumidity)
        {
            for (int i = 0; i < timeTempHumidity.Length; i += 3)
                ReportHost.Exec(db, "INSERT INTO dbo.sensordata (Sensor_sensorSerialNo, captureTime, channel1_Data, channel2_Data) VALUES (200, @p0, @p1, @p2)",
                    timeTempHumidity[i], timeTempHumidity[i + 1], timeTempHumidity[i + 2]);
        }

        [Fact]
        public void SingleSensorDataReportListsTheReadingsOfThePeriodInSiteTimeAndUnits()
        {
            string db = PdfReportTests.NewReport(31, "Single Sensor Data PDF Report", "Freezer readings", Start, End);
            AddTemperatureHumiditySensor(db);
            AddReadings(db, new DateTime(2024, 1, 10, 8, 0, 0), 0f, 40f, new DateTime(2024, 1, 10, 9, 0, 0), 10f, 45.5f, new DateTime(2024, 1, 11, 9, 0, 0), 20f, 50f);

            List<string> texts = PdfReportTests.Run(db, 31);

            PdfReportTests.InOrder(texts, 0, "Freezer readings", "Date/Time", "Freezer Ch 1 (F)", "Freezer Ch 2 (%RH)",
                "10/Jan/2024 09:00:00", "32.00", "40.00", "10/Jan/2024 10:00:00", "50.00", "45.50");
            Assert.DoesNotContain("68.00", texts);
        }

        [Fact]
        public void SummaryReportGivesEachSensorsStatisticsLimitsAndTimeOutOfRange()
        {
            string db = PdfReportTests.NewReport(32, "Summary Signature Report", "Summary January", Start, End);
            AddTemperatureHumiditySensor(db);
            AddReadings(db, new DateTime(2024, 1, 10, 8, 0, 0), 0f, 40f, new DateTime(2024, 1, 10, 9, 0, 0), 10f, 45.5f,
                new DateTime(2024, 1, 10, 10, 0, 0), 20f, 50f, new DateTime(2024, 1, 10, 11, 0, 0), 30f, 50f, new DateTime(2024, 1, 11, 9, 0, 0), 99f, 99f);
            ReportHost.Exec(db, "INSERT INTO dbo.alarm (Sensor_sensorSerialNo, channelNumber, highAlarm, lowAlarm, highRange, lowRange) VALUES (200, 1, 25, 5, NULL, NULL)");
            ReportHost.Exec(db, "INSERT INTO dbo.databaseProperties (noMkt) VALUES (0)");
            // A four-channel type gets its own page, with channels 3 and 4 in a second table.
            ReportHost.Exec(db, "INSERT INTO dbo.sensortype (idSensorType, SensorTypeDescription) VALUES (4, N'Quad')");
            ReportHost.Exec(db, "INSERT INTO dbo.sensortypeproperties (sensorType_idSensorType, sensorProperties_idSensorProperties, idChannelType, channelNumber, compensationChannel) VALUES (4, 1, 1, 1, 0), (4, 2, 2, 2, 0), (4, 1, 1, 3, 0), (4, 2, 2, 4, 0)");
            ReportHost.Exec(db, "SET IDENTITY_INSERT dbo.sensor ON; INSERT INTO dbo.sensor (sensorSerialNo, sensorName, idSensorType, physical_ID) VALUES (201, N'Cold room', 4, 8); SET IDENTITY_INSERT dbo.sensor OFF");
            ReportHost.Exec(db, "INSERT INTO dbo.reportSettings (idReport, sensorSerialNo, idSite, sensorOrder) VALUES (1, 201, 1, 2)");

            List<string> texts = PdfReportTests.Run(db, 32);

            // Channel 1 (0, 10, 20, 30 C in the period) in F: min, max, mean, spread, MKT, then the
            // shares above 25 C and below 5 C; channel 2 in %RH; then the limits in F.
            int row = PdfReportTests.InOrder(texts, 0, "Summary January", "Sensor Type: Temperature and Humidity", "Thermistor", "Humidity", "Freezer", "7",
                "32.0 F", "86.0 F", "59.0 F", "54.0 F");
            row = PdfReportTests.InOrder(texts, row, "25.00", "N/A", "25.00", "N/A", "40.0 %RH", "50.0 %RH", "46.4 %RH", "10.0 %RH");
            row = PdfReportTests.InOrder(texts, row, "Alarm Limits: Temperature and Humidity", "Freezer", "7", "77.0 F", "Not Set", "41.0 F", "Not Set");
            PdfReportTests.InOrder(texts, row, "Sensor Type: Quad (continued)", "% Below Low Low", "% Below Low", "Min", "% Below Low Low", "% Below Low");
        }
    
        [Fact]
        public void SummaryOfATypeWithoutChannel2ShowsChannel3ThereInTheSiteUnits()
        {
            string db = PdfReportTests.NewReport(32, "Summary Signature Report", "Summary January", Start, End);
            AddTemperatureHumiditySensor(db);
            ReportHost.Exec(db, "UPDATE dbo.sensortypeproperties SET channelNumber = 3, sensorProperties_idSensorProperties = 1 WHERE channelNumber = 2");
            ReportHost.Exec(db, "INSERT INTO dbo.databaseProperties (noMkt) VALUES (0)");
            ReportHost.Exec(db, "INSERT INTO dbo.sensordata (Sensor_sensorSerialNo, captureTime, channel1_Data, channel3_Data) VALUES (200, '2024-01-10T08:00:00', 0, 10), (200, '2024-01-10T09:00:00', 10, 20)");

            List<string> texts = PdfReportTests.Run(db, 32);

            // Channel 1 (0 and 10 C), then channel 3 (10 and 20 C) in the channel 2 columns, both in F.
            PdfReportTests.InOrder(texts, 0, "Freezer", "7", "32.0 F", "50.0 F", "41.0 F", "18.0 F", "50.0 F", "68.0 F", "59.0 F", "18.0 F");
        }

        [Fact]
        public void SummaryShowsTheErrorWhenTheDatabaseFailsOnOneOfTheSensors()
        {
            string db = PdfReportTests.NewReport(32, "Summary Signature Report", "Summary January", Start, End);
            AddTemperatureHumiditySensor(db);
            AddReadings(db, new DateTime(2024, 1, 10, 8, 0, 0), 0f, 40f);
            ReportHost.Exec(db, "INSERT INTO dbo.databaseProperties (noMkt) VALUES (0)");
            // A sensor of the same type before the Freezer, without readings in the period.
            ReportHost.Exec(db, "SET IDENTITY_INSERT dbo.sensor ON; INSERT INTO dbo.sensor (sensorSerialNo, sensorName, idSensorType, physical_ID) VALUES (201, N'Fridge', 2, 8); SET IDENTITY_INSERT dbo.sensor OFF");
            ReportHost.Exec(db, "INSERT INTO dbo.reportSettings (idReport, sensorSerialNo, idSite, sensorOrder) VALUES (1, 201, 1, 0)");
            // The Freezer's mean kinetic temperature reads its calibration, whose table is missing.
            ReportHost.Exec(db, "DROP TABLE dbo.calibrationdata");

            List<string> texts = PdfReportTests.Run(db, 32);

            Assert.Contains(texts, t => t.StartsWith("#ERROR") && t.Contains("calibrationdata"));
        }

        [Fact]
        public void ExtendedExceptionReportGivesEachAlarmsTimesReadingsAcknowledgerAndNotes()
        {
            string db = PdfReportTests.NewReport(33, "Extended Exception Report", "Exceptions January", Start, End);
            AddTemperatureHumiditySensor(db);
            AddReadings(db, new DateTime(2024, 1, 10, 10, 0, 0), 10f, 40f, new DateTime(2024, 1, 10, 11, 0, 0), 15f, 40f,
                new DateTime(2024, 1, 10, 12, 0, 0), 20f, 40f, new DateTime(2024, 1, 10, 13, 0, 0), 25f, 40f);
            ReportHost.Exec(db, "INSERT INTO dbo.advancealarmproperties (sensorSerialNo, elapsedTimeWarning, globalDigitalEnable) VALUES (200, 0, 0)");
            ReportHost.Exec(db, "INSERT INTO dbo.alarm (Sensor_sensorSerialNo, channelNumber, idSensorProperties, highAlarm, lowAlarm, globalEnable, highAlarmEnable) VALUES (200, 1, 1, 12, 0, 1, 1)");
            ReportHost.Exec(db, "INSERT INTO dbo.alarmlog (sensorSerialNo, alarmType, alarmActivationDateTime, alarmAcknowledged, alarmAcknowledgedDateTime, alarmAcknowledgedBy, Alarm_idAlarm, alarmResetDateTime) " +
                "VALUES (200, 1, '2024-01-10T10:30:00', 1, '2024-01-10T11:00:00', N'alice', 1, '2024-01-10T12:30:00'), (200, 1, '2024-01-12T10:30:00', 0, NULL, NULL, 1, NULL)");
            ReportHost.Exec(db, "INSERT INTO dbo.alarmNotes (noteDescription, noteEntryDateTime, idAlarmLog, noteBy) VALUES (N'door left open', '2024-01-10T11:05:00', 1, N'alice')");

            List<string> texts = PdfReportTests.Run(db, 33);

            // Site times (UTC+1) and the site's F: the limit, min/max/mean of channel 1 from raise
            // to reset, the note as footnote 1.
            int row = PdfReportTests.InOrder(texts, 0, "Exceptions January", "Time Span: 10-Jan-2024 01:00:00 - 11-Jan-2024 01:00:00",
                "Sensor: Freezer", "ID: 7", "In Service: Yes", "High", "53.6 F", "Type", "Raise Time");
            row = PdfReportTests.InOrder(texts, row, "High Alarm", "10-Jan-2024 11:30:00", "10-Jan-2024 12:00:00", "10-Jan-2024 13:30:00",
                "0d 00h 30m 00s", "0d 02h 00m 00s", "59.00 F/68.00 F/63.50 F");
            PdfReportTests.InOrder(texts, row, "alice", "1", "Comment:", "1", "alice", "10-Jan-2024 12:05:00", "door left open");
            Assert.DoesNotContain("12-Jan-2024 11:30:00", texts);
        }

        [Fact]
        public void ExtendedExceptionNotesStayWithTheReportOfTheirThreadWhileAnotherRuns()
        {
            string db = PdfReportTests.NewReport(33, "Extended Exception Report", "Exceptions January", Start, End);
            AddTemperatureHumiditySensor(db);
            ReportHost.Exec(db, "SET IDENTITY_INSERT dbo.sensor ON; INSERT INTO dbo.sensor (sensorSerialNo, sensorName, idSensorType) VALUES (201, N'Fridge', 2); SET IDENTITY_INSERT dbo.sensor OFF");
            ReportHost.Exec(db, "INSERT INTO dbo.alarm (Sensor_sensorSerialNo, channelNumber, idSensorProperties, highAlarm, lowAlarm, globalEnable, highAlarmEnable) VALUES (200, 1, 1, 12, 0, 1, 1), (201, 1, 1, 12, 0, 1, 1)");
            ReportHost.Exec(db, "INSERT INTO dbo.alarmlog (sensorSerialNo, alarmType, alarmActivationDateTime, alarmAcknowledged, alarmAcknowledgedDateTime, alarmAcknowledgedBy, Alarm_idAlarm, alarmResetDateTime) " +
                "VALUES (200, 1, '2024-01-10T10:30:00', 1, '2024-01-10T11:00:00', N'alice', 1, '2024-01-10T12:30:00'), (201, 1, '2024-01-10T10:30:00', 1, '2024-01-10T11:00:00', N'bob', 2, '2024-01-10T12:30:00')");
            ReportHost.Exec(db, "INSERT INTO dbo.alarmNotes (noteDescription, noteEntryDateTime, idAlarmLog, noteBy) VALUES (N'door left open', '2024-01-10T11:05:00', 1, N'alice'), (N'fan stopped', '2024-01-10T11:05:00', 2, N'bob')");
            ReportHost.Run(r => true);   // puts this assembly beside the plug-ins in bin/

            AppDomain domain = AppDomain.CreateDomain(ReportHost.Name + ".exe", null, new AppDomainSetup { ApplicationBase = ReportHost.BinDir });
            try
            {
                domain.SetData("db", db);
                domain.DoCallBack(FreezerNotesWhileTheFridgeReportReadsItsAlarms);
                Assert.Equal(new[] { "door left open" }, (string[])domain.GetData("notes"));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        /// <summary>
        /// In the host domain: the Freezer's subreport reads its alarms on one thread, the Fridge's
        /// of a report run on another thread reads its own, then the Freezer's notes table is filled.
        /// </summary>
        private static void FreezerNotesWhileTheFridgeReportReadsItsAlarms()
        {
            Assembly plugIn = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ZALVERO.Report.ValExtendedExcepSigReport.DLL"));
            Type data = plugIn.GetType("ZALVERO.ValExtendedExcepSigReport.CData");
            object source = Activator.CreateInstance(data, true);
            var strings = new ResourceManager("ZALVERO.ValExtendedExcepSigReport.ExdendedExceptionReportStrings", plugIn);
            string db = (string)AppDomain.CurrentDomain.GetData("db");
            Func<int, object[]> args = sensor => new object[] { db, sensor, Start, End, TimeZoneInfo.Utc, 1, strings };
            IEnumerable notes = null;
            Exception error = null;
            using (var freezerRead = new ManualResetEvent(false))
            using (var fridgeRead = new ManualResetEvent(false))
            {
                var freezer = new Thread(() =>
                {
                    try
                    {
                        data.GetMethod("GetTable").Invoke(source, args(200));
                        freezerRead.Set();
                        fridgeRead.WaitOne();
                        notes = (IEnumerable)data.GetMethod("GetCommentData").Invoke(source, null);
                    }
                    catch (Exception e) { error = e; freezerRead.Set(); }
                });
                freezer.Start();
                freezerRead.WaitOne();
                var fridge = new Thread(() =>
                {
                    try { data.GetMethod("GetTable").Invoke(Activator.CreateInstance(data, true), args(201)); }
                    catch (Exception e) { error = e; }
                });
                fridge.Start();
                fridge.Join();
                fridgeRead.Set();
                freezer.Join();
            }
            if (error != null)
                throw error;
            AppDomain.CurrentDomain.SetData("notes", notes.Cast<object>().Select(n => (string)n.GetType().GetProperty("Comment").GetValue(n)).ToArray());
        }

        [Fact]
        public void ExtendedExceptionReportCountsAnExcursionStillOpenAtTheResetUpToTheReset()
        {
            string db = PdfReportTests.NewReport(33, "Extended Exception Report", "Exceptions January", Start, End);
            AddTemperatureHumiditySensor(db);
            AddReadings(db, new DateTime(2024, 1, 10, 11, 0, 0), 10f, 40f, new DateTime(2024, 1, 10, 11, 30, 0), 20f, 40f);
            ReportHost.Exec(db, "INSERT INTO dbo.advancealarmproperties (sensorSerialNo, elapsedTimeWarning, globalDigitalEnable) VALUES (200, 0, 0)");
            ReportHost.Exec(db, "INSERT INTO dbo.alarm (Sensor_sensorSerialNo, channelNumber, idSensorProperties, highAlarm, lowAlarm, globalEnable, highAlarmEnable) VALUES (200, 1, 1, 12, 0, 1, 1)");
            ReportHost.Exec(db, "INSERT INTO dbo.alarmlog (sensorSerialNo, alarmType, alarmActivationDateTime, alarmAcknowledged, Alarm_idAlarm, alarmResetDateTime) VALUES (200, 1, '2024-01-10T10:30:00', 0, 1, '2024-01-10T12:30:00')");

            List<string> texts = PdfReportTests.Run(db, 33);

            // Above 12 C from the raise to 11:00, then from 11:30 to the reset: 30 + 60 minutes.
            Assert.Contains("0d 01h 30m 00s", texts);
        }

        [Fact]
        public void SensorGraphReportPlotsEveryChannelAndGivesItsStatistics()
        {
            string db = PdfReportTests.NewReport(34, "Sensor Graph Report", "Graph January", Start, End);
            AddTemperatureHumiditySensor(db);
            AddReadings(db, new DateTime(2024, 1, 10, 8, 0, 0), 0f, 40f, new DateTime(2024, 1, 10, 9, 0, 0), 10f, 50f, new DateTime(2024, 1, 11, 9, 0, 0), 99f, 99f);

            List<string> texts = Assert.Single(RunWithSensorDefs(db, 34)).Value;

            // Readings of the period in the site's time and units, one series per channel, then each
            // channel's statistics.
            PdfReportTests.InOrder(texts, 0, "Graph January", "Freezer0:", "2024-01-10 09:00 32; 2024-01-10 10:00 50", "Freezer1:", "2024-01-10 09:00 40; 2024-01-10 10:00 50",
                "Series Key", "Freezer", "Min: 32.0 F", "Max: 50.0 F", "Mean: 41.0 F", "Freezer", "Min: 40.0 %RH", "Max: 50.0 %RH", "Mean: 45.0 %RH");
        }

        [Fact]
        public void IndividualSensorGraphsReportSavesOneDocumentPerSensor()
        {
            string db = PdfReportTests.NewReport(35, "Individual Sensor Graphs Report", "Graphs January", Start, End);
            AddTemperatureHumiditySensor(db);
            ReportHost.Exec(db, "SET IDENTITY_INSERT dbo.sensor ON; INSERT INTO dbo.sensor (sensorSerialNo, sensorName, idSensorType) VALUES (201, N'Fridge', 2); SET IDENTITY_INSERT dbo.sensor OFF");
            ReportHost.Exec(db, "INSERT INTO dbo.gridsensor (sensorSerialNo, idSites) VALUES (201, 1)");
            ReportHost.Exec(db, "INSERT INTO dbo.reportSettings (idReport, sensorSerialNo, idSite, sensorOrder) VALUES (1, 201, 1, 2)");
            AddReadings(db, new DateTime(2024, 1, 10, 8, 0, 0), 0f, 40f);
            ReportHost.Exec(db, "INSERT INTO dbo.sensordata (Sensor_sensorSerialNo, captureTime, channel1_Data, channel2_Data) VALUES (201, '2024-01-10T08:00:00', 5, 60)");

            Dictionary<string, List<string>> files = RunWithSensorDefs(db, 35);

            Assert.Equal(2, files.Count);
            List<string> freezer = Assert.Single(files, f => f.Key.StartsWith("Graphs January_Freezer")).Value;
            List<string> fridge = Assert.Single(files, f => f.Key.StartsWith("Graphs January_Fridge")).Value;
            PdfReportTests.InOrder(freezer, 0, "Sensor: Freezer", "2024-01-10 09:00 32", "Min: 32.0 F");
            PdfReportTests.InOrder(fridge, 0, "Sensor: Fridge", "2024-01-10 09:00 41", "Min: 41.0 F", "Min: 60.0 %RH");
        }

        [Fact]
        public void ConfigurationReportListsUsersTheirGroupsPrivilegesAndTheSites()
        {
            string db = PdfReportTests.NewReport(36, "Administrator only Configuration Report", "Config", Start, End);
            ReportHost.Exec(db, "INSERT INTO dbo.reportSettings (idReport, idSite) VALUES (1, 1)");
            ReportHost.Exec(db, "UPDATE dbo.users SET userEmail = N'tester@example.org' WHERE idUser = 1");
            ReportHost.Exec(db, "INSERT INTO dbo.userGroups (groupName, personalGroup) VALUES (N'Night shift', 0)");
            ReportHost.Exec(db, "INSERT INTO dbo.userUserGroups (idUser, idUserGroup) VALUES (1, 1)");
            ReportHost.Exec(db, "INSERT INTO dbo.grid (gridName, grid_idSites) VALUES (N'Ward 3', 1)");
            ReportHost.Exec(db, "INSERT INTO dbo.userGroupGrids (idUserGroup, idSite, idGrid) VALUES (1, 1, 1)");

            List<string> texts = PdfReportTests.Run(db, 36);

            int at = PdfReportTests.InOrder(texts, 0, "System Configuration: Config", "Users", "tester", "tester@example.org", "Y", "Night shift,");
            at = PdfReportTests.InOrder(texts, at, "User Group Privileges", "User Group: Night shift", "North Wing", "1: Ward 3");
            at = PdfReportTests.InOrder(texts, at, "User Privileges", "User: tester", "North Wing", "1: Ward 3");
            PdfReportTests.InOrder(texts, at, "Site: North Wing", "Europe/Berlin");
        }

        [Fact]
        public void ConfigurationReportListsAZoneWhoseSensorsHaveNoPhysicalId()
        {
            string db = PdfReportTests.NewReport(36, "Administrator only Configuration Report", "Config", Start, End);
            ReportHost.Exec(db, "INSERT INTO dbo.reportSettings (idReport, idSite) VALUES (1, 1)");
            ReportHost.Exec(db, "INSERT INTO dbo.grid (gridName, grid_idSites) VALUES (N'Ward 3', 1)");
            ReportHost.Exec(db, "SET IDENTITY_INSERT dbo.sensor ON; INSERT INTO dbo.sensor (sensorSerialNo, sensorName, idSensorType) VALUES (200, N'Freezer', 2); SET IDENTITY_INSERT dbo.sensor OFF");
            ReportHost.Exec(db, "INSERT INTO dbo.gridsensor (sensorSerialNo, idSites, idGrid) VALUES (200, 1, 1)");

            List<string> texts = Assert.Single(RunWithSensorDefs(db, 36)).Value;

            PdfReportTests.InOrder(texts, 0, "Site: North Wing", "Ward 3");
        }

        [Fact]
        public void AdministratorOnlyReportOfAnotherUserIsRefusedLoggedAndDeleted()
        {
            string db = PdfReportTests.NewReport(30, "Administrator only Users Report", "Staff list", Start, End);
            ReportHost.Exec(db, "INSERT INTO dbo.reportSettings (idReport, idSite) VALUES (1, 1)");
            ReportHost.Exec(db, "UPDATE dbo.users SET admin = 'N'");

            Assert.Empty(PdfReportTests.RunFiles(db, 30, "*"));

            Assert.Equal(0, Convert.ToInt32(ReportHost.Scalar(db, "SELECT COUNT(*) FROM dbo.customReports")));
            Assert.Equal(0, Convert.ToInt32(ReportHost.Scalar(db, "SELECT COUNT(*) FROM dbo.reportSettings")));
            Assert.Equal(1, Convert.ToInt32(ReportHost.Scalar(db, "SELECT COUNT(*) FROM dbo.activitylog WHERE idActivityType = 30 AND activityName = @p0", "Unauthorised user")));
        }
    
        [Fact]
        public void SummaryOfASensorWithoutReadingsInThePeriodShowsNoStatisticsButItsLimits()
        {
            string db = PdfReportTests.NewReport(32, "Summary Signature Report", "Summary January", Start, End);
            AddTemperatureHumiditySensor(db);
            AddReadings(db, new DateTime(2024, 1, 11, 9, 0, 0), 99f, 99f);
            ReportHost.Exec(db, "INSERT INTO dbo.alarm (Sensor_sensorSerialNo, channelNumber, highAlarm, lowAlarm, highRange, lowRange) VALUES (200, 1, NULL, NULL, 20, 10)");
            ReportHost.Exec(db, "INSERT INTO dbo.databaseProperties (noMkt) VALUES (0)");

            List<string> texts = PdfReportTests.Run(db, 32);

            int limits = PdfReportTests.InOrder(texts, 0, "Summary January", "Alarm Limits: Temperature and Humidity");
            Assert.Equal(Enumerable.Repeat("N/A", 18), texts.Skip(texts.IndexOf("7") + 1).Take(18));
            PdfReportTests.InOrder(texts, limits, "Freezer", "7", "Not Set", "68.0 F", "Not Set", "50.0 F");
        }
    }
}
