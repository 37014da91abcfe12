using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.Diagnostics;
using Xunit;
using ZALVERO.WCFService;

namespace ProductTests
{
    /// <summary>
    /// ObviVan (008) under mono-service against the SQL Server stand-in, each test playing the
    /// logger, web client, routing service or device the job talks to.
    /// </summary>
    public class ObviVanTests
    {
        private static string NewReportsFolder()
        {
            return Path.Combine(Path.GetTempPath(), "obvivan_reports_" + Guid.NewGuid().ToString("N"));
        }

        /// <summary>The report's text so far; empty while it is being replaced.</summary>
        private static string ReadReport(string path)
        {
            try
            {
                return File.ReadAllText(path);
            }
            catch (IOException)
            {
                return "";
            }
        }

        /// <summary>A database whose data collector listens on a free port.</summary>
        /// <summary>A logger sample whose serial (IMEI) is in no database.</summary>
        private const string UnknownLoggerSample = "<LOGMSG><IMEI>NOSUCHLOGGER</IMEI><MSGBODY><LASTSENSED>2024-01-01T10:00:00Z</LASTSENSED><Configind>1</Configind><Sens1>1</Sens1><Sens2>2</Sens2><Sens3>3</Sens3></MSGBODY></LOGMSG>";

        private static string NewDatabase(out int port)
        {
            string db = TestDatabase.NewDatabase();
            port = ObviVanService.FreePort();
            ObviVanService.Exec(db, "INSERT INTO dbo.dbloggerservice (dbLoggerPortNo) VALUES (@p0)", port);
            return db;
        }

        [Fact]
        public void ServiceOpensItsListenersAndAnswersALogger()
        {
            string db = NewDatabase(out int port);
            using (new ObviVanService(db, NewReportsFolder()))
            {
                string msg = UnknownLoggerSample;
                Assert.Equal("HTTP/1.1 200 OK\r\n", ObviVanService.SendFramed(IPAddress.Loopback, port, msg));
                Assert.Equal("HTTP/1.1 200 OK\r\n", ObviVanService.SendFramed(IPAddress.IPv6Loopback, port, msg));
            }
        }

        /// <summary>
        /// Each client kind is known by its start marker and answered once its end marker comes:
        /// a backup upload and an event logger's log go to the notification handler (whose
        /// message names are hidden) and are answered "Close"; a device's and a config client's
        /// messages go to the data handler and get its reply. A backup larger than the 64 KiB
        /// receive buffer is answered too.
        /// </summary>
        [Theory]
        [InlineData("BEGINBACKUPSTORE", "<BACKUP><STORE>1</STORE></BACKUP>", "ENDBACKUPSTORE", "Close")]
        [InlineData("BEGINBACKUPSTORE", "<BACKUP><STORE>1</STORE></BACKUP>", "ENDBACKUPSTORE", "Close", 70 * 1024)]
        [InlineData("EasiEventLogger", "<EVENTLOG><EVENT>1</EVENT></EVENTLOG>", "ENDEVENTLOGGERLOG", "Close")]
        [InlineData("EASIDEVICE", UnknownLoggerSample, "ENDEASIDEVICE", "HTTP/1.1 200 OK\r\n")]
        [InlineData("EasiConfig", UnknownLoggerSample, "EasiConfigEnd", "HTTP/1.1 200 OK\r\n")]
        public void EachClientKindIsAnsweredAtItsEndMarker(string start, string xml, string end, string reply, int padding = 0)
        {
            string db = NewDatabase(out int port);
            using (new ObviVanService(db, NewReportsFolder()))
            {
                Assert.Equal(reply, ObviVanService.SendFramed(IPAddress.Loopback, port, xml + new string(' ', padding), start, end));
            }
        }

        /// <summary>
        /// A logger's sample (LOGMSG) is answered at once and decoded for the sensor its serial and
        /// physical id name; storing it needs the statement text ResourceStrings hides (entry
        /// 25770, the date format of the raw-value statement), so it stops there: the message is
        /// kept as .argerr in the spool and no reading is stored.
        /// </summary>
        [Fact]
        public void LoggerSampleIsAnsweredAndStopsAtTheHiddenStatementText()
        {
            string db = NewDatabase(out int port);
            ObviVanService.Exec(db, "INSERT INTO dbo.sites (idSites, siteName, timeZone) VALUES (1, N'North Wing', N'Europe/Berlin')");
            ObviVanService.Exec(db, "INSERT INTO dbo.metersERT (ixMeter, vchSerialNumber) VALUES (7, N'LOGGER7')");
            ObviVanService.Exec(db, "INSERT INTO dbo.controldevice (controlDeviceName, idGroup, controlDeviceType) VALUES (N'Hub', 7, 0)");
            ObviVanService.Exec(db, "INSERT INTO dbo.sensor (sensorSerialNo, sensorName, idSensorType, controlDeviceGroupId, physical_ID) VALUES (301, N'Freezer', 1, 7, 3)");
            ObviVanService.Exec(db, "INSERT INTO dbo.gridsensor (sensorSerialNo, idSites) VALUES (301, 1)");

            using (var service = new ObviVanService(db, NewReportsFolder()))
            {
                string msg = "<LOGMSG><IMEI>LOGGER7</IMEI><MSGBODY><LASTSENSED>2024-01-10T06:30:00Z</LASTSENSED><Configind>3</Configind><Sens1>1</Sens1><Sens2>2</Sens2><Sens3>63</Sens3></MSGBODY></LOGMSG>";
                Assert.Equal("HTTP/1.1 200 OK\r\n", ObviVanService.SendFramed(IPAddress.Loopback, port, msg));

                Assert.True(ObviVanService.WaitFor(() => service.Log.Contains("ObviVan.ResourceStrings for 25770"), 30), service.Log);
                string kept = Assert.Single(Directory.GetFiles(Path.Combine(service.AppData, "ConvertXML"), "*.argerr"));
                Assert.Equal(msg, File.ReadAllText(kept));
                Assert.Empty(ObviVanService.Rows(db, "SELECT idSensorData FROM dbo.sensordata"));
            }
        }

        /// <summary>
        /// A device's log message (POLProg) that a device was added is stored in the activity log
        /// (type 5) at the message's time.
        /// </summary>
        [Fact]
        public void DeviceLogMessageIsStoredInTheActivityLog()
        {
            string db = NewDatabase(out int port);
            using (var service = new ObviVanService(db, NewReportsFolder()))
            {
                string msg = "<POLProg><MSGHDR IMSGSTR=\"Hub\"/><IMEI>LOGGER7</IMEI><MSGSTR>SN42</MSGSTR><MSGSTR1>sdcMDLO</MSGSTR1><LASTSENSED>2024-01-10T06:30:00</LASTSENSED><MSGBODY/></POLProg>";
                Assert.Equal("HTTP/1.1 200 OK\r\n", ObviVanService.SendFramed(IPAddress.Loopback, port, msg));

                System.Collections.Generic.List<object[]> rows = null;
                Assert.True(ObviVanService.WaitFor(() => (rows = ObviVanService.Rows(db, "SELECT activityName, activityDateTime, idActivityType FROM dbo.activitylog")).Count > 0, 30), service.Log);
                Assert.Equal(new object[] { "Device SN42 (Hub) added to Unknown", new DateTime(2024, 1, 10, 6, 30, 0), 5 }, Assert.Single(rows));
            }
        }

        /// <summary>
        /// One raw health record as a device sends it: the packing code twice, then one
        /// character ('0' + value) per field, then the samples and the trailer (CR LF last).
        /// </summary>
        internal static byte[] HealthRecord(byte packingCode, int[] fields, byte[] samples)
        {
            var record = new byte[2 + fields.Length + samples.Length + 3];
            record[0] = record[1] = packingCode;
            for (int i = 0; i < fields.Length; i++)
                record[2 + i] = (byte)('0' + fields[i]);
            Array.Copy(samples, 0, record, 2 + fields.Length, samples.Length);
            record[record.Length - 3] = (byte)'0';
            record[record.Length - 2] = (byte)'\r';
            record[record.Length - 1] = (byte)'\n';
            return record;
        }

        /// <summary>
        /// A HEALTH message from device 16-00005 with one utility count (packing code UTIL_CNT) is
        /// decoded, converted by the sensor's linear calibration and stored under the device's
        /// sensor at the record's time.
        /// </summary>
        [Fact]
        public void HealthCountIsDecodedCalibratedAndStored()
        {
            string db = NewDatabase(out int port);
            ObviVanService.Exec(db, "INSERT INTO dbo.sites (idSites, siteName, timeZone) VALUES (1, N'North Wing', N'Europe/Berlin')");
            ObviVanService.Exec(db, "INSERT INTO dbo.sensor (sensorSerialNo, sensorName, idSensorType) VALUES (300, N'Meter', 5)");
            ObviVanService.Exec(db, "INSERT INTO dbo.Device (iDDevice, MId, siteName, iDSite, sensorType) VALUES (300, N'16-00005', N'North Wing', 1, 5)");
            ObviVanService.Exec(db, "INSERT INTO dbo.calibrationdescription (idCalibrationDescription, description) VALUES (1, N'Offset'), (2, N'Gain'), (3, N'DecimalPlaces')");
            ObviVanService.Exec(db, "INSERT INTO dbo.calibrationdata (Sensor_sensorSerialNo, idCalibrationDescription, channelNo, value) VALUES (300, 1, 1, 40), (300, 2, 1, 0.5)");

            // serial digits 0,0,16,1 (16-00005); 15 minutes between packets; kind 0; one
            // channel; 2024-01-10 06:30:00; then the count's five digits, the first being the
            // seconds digit: 10 << 6 = 640.
            byte[] record = HealthRecord((byte)WebLoggerDataService.PACKINGCODE.UTIL_CNT,
                new[] { 0, 0, 16, 1, 15, 0, 0, 0, 24, 1, 10, 6, 30, 0 }, Encoding.ASCII.GetBytes(":000"));
            string msg = "<HEALTH><MSGBODY>" + Convert.ToBase64String(record) + "</MSGBODY><DigData>false</DigData></HEALTH>";

            using (var service = new ObviVanService(db, NewReportsFolder()))
            {
                Assert.Equal("HTTP/1.1 200 OK\r\n", ObviVanService.SendFramed(IPAddress.Loopback, port, msg));

                var row = Assert.Single(ObviVanService.Rows(db, "SELECT Sensor_sensorSerialNo, captureTime, channel1_Data, physical_id FROM dbo.sensordata"));
                Assert.Equal(300, row[0]);
                Assert.Equal(new DateTime(2024, 1, 10, 6, 30, 0), row[1]);
                Assert.Equal((640 - 40) * 0.5f, row[2]);
                Assert.Equal(-1, row[3]);
            }
        }

        /// <summary>
        /// The web UI's calls over HTTP: RunReportNow runs report 1 (Activity Log CSV) through the
        /// report handler, which saves it in the reports folder; GetReportFiles lists it. SendEmail
        /// and SendTestSMS report and log what happened.
        /// </summary>
        [Fact]
        public void WebServiceRunsAReportNowAndListsTheReportFiles()
        {
            string db = NewDatabase(out int port);
            ObviVanService.Exec(db, "INSERT INTO dbo.sites (idSites, siteName, timeZone) VALUES (1, N'North Wing', N'Europe/Berlin')");
            ObviVanService.Exec(db, "INSERT INTO dbo.users (idUser, userName, userFullName, admin) VALUES (1, N'tester', N'Test User', 'Y')");
            ObviVanService.Exec(db, "INSERT INTO dbo.reportTypes (idReportType, reportName) VALUES (5, N'Activity Log CSV Report')");
            ObviVanService.Exec(db, "INSERT INTO dbo.customReports (idReportType, idUser, reportUserTitle, reportStart, reportEnd) VALUES (5, 1, N'Activity January', '2024-01-10T00:00:00', '2024-01-11T00:00:00')");
            ObviVanService.Exec(db, "INSERT INTO dbo.reportSettings (idReport, idSite) VALUES (1, 1)");
            ObviVanService.Exec(db, "INSERT INTO dbo.activitylog (activityName, activityDateTime, activityBy, idSites) VALUES (N'Sensor renamed', '2024-01-10T09:30:00', N'alice', 1)");
            string reports = NewReportsFolder();
            MailEndpoints mail = MailServer.Endpoints;
            string operatorAddress = MailServer.NewAddress("operator");
            ObviVanService.Exec(db, "INSERT INTO dbo.entraSettings (enableEntra) VALUES (0)");
            ObviVanService.Exec(db, "INSERT INTO dbo.notificationEmailGlobalSettings (SMTPServer, fromAddress, SMTPOverSSL) VALUES (@p0, @p1, 0)", "127.0.0.1:" + mail.SmtpPort, MailServer.NewAddress("obvivan"));

            using (var service = new ObviVanService(db, reports))
            {
                CallWebService(service, client =>
                {
                    WcfCallStatus status = client.RunReportNow(1, 5);
                    Assert.False(status.Failed, status.Message);

                    // The report file is created before its text is written, so wait for the text.
                    string saved = null;
                    Assert.True(ObviVanService.WaitFor(() => (saved = Directory.GetFiles(reports, "*.CSV").SingleOrDefault()) != null && ReadReport(saved).Contains("Sensor renamed"), 60), service.Log);

                    string today = DateTime.Now.ToString("yyyy-MM-dd");
                    ReportFile listed = Assert.Single(client.GetReportFiles(today, today));
                    Assert.Equal(Path.GetFileNameWithoutExtension(saved), listed.FileName);
                    Assert.Equal(".CSV", listed.FileType, ignoreCase: true);
                    Assert.Equal(new FileInfo(saved).Length, listed.FileSize);
                    Assert.Empty(client.GetReportFiles("2000-01-01", "2000-01-02"));

                    status = client.SendEmail(new System.Collections.Generic.List<string> { operatorAddress }, "Weekly summary", "All sensors in range.");
                    Assert.False(status.Failed, status.Message);
                    Assert.Equal("Weekly summary", Assert.Single(mail.WaitForMessages(operatorAddress, 1)).Subject);
                    string emailLog = (string)ObviVanService.Rows(db, "SELECT emailEntry FROM dbo.emailLog ORDER BY idEmailLog DESC").First()[0];
                    Assert.Contains("sent to " + operatorAddress, emailLog);
                    Assert.DoesNotContain("failed", emailLog);

                    status = client.SendTestSMS("+441234567890");
                    Assert.False(status.Failed, status.Message);
                    Assert.Contains("+441234567890", (string)ObviVanService.Rows(db, "SELECT smsEntry FROM dbo.smsLog").Single()[0]);
                });
            }
        }

        /// <summary>
        /// The web UI's CreateArchiveUser: the users table is reseeded (DBCC CHECKIDENT) so the
        /// archive user takes the id asked for; it gets every permission but privileged access and
        /// counter signature, and its name hashed with the salt the database gave it as password.
        /// </summary>
        [Fact]
        public void WebServiceCreatesTheArchiveUserUnderTheIdAskedFor()
        {
            string db = NewDatabase(out int port);
            ObviVanService.Exec(db, "INSERT INTO dbo.users (userName, admin) VALUES (N'tester', 'Y')");
            ObviVanService.Exec(db, "INSERT INTO dbo.permissions (permKey) VALUES (N'edit_sites'), (N'counter_signature')");

            using (var service = new ObviVanService(db, NewReportsFolder()))
            {
                CallWebService(service, client =>
                {
                    WcfCallStatus status = client.CreateArchiveUser(new System.Data.SqlClient.SqlConnectionStringBuilder(db).InitialCatalog, 5);
                    Assert.False(status.Failed, status.Message);
                });
            }
            object[] user = Assert.Single(ObviVanService.Rows(db, "SELECT idUser, userName, salt, userPassword FROM dbo.users WHERE admin = N'A'"));
            Assert.Equal(5, user[0]);
            Assert.Equal(TELLERA.Encryption.Encryption.GetPasswordHash((string)user[1], (string)user[2]), user[3]);
            Assert.Equal(new object[] { "edit_sites" }, ObviVanService.Rows(db, "SELECT p.permKey FROM dbo.user_perms u JOIN dbo.permissions p ON p.ID = u.permID WHERE u.userID = 5").Select(r => r[0]));
        }

        /// <summary>
        /// The new archive user is in no group while another user's group holds a grid with its
        /// dashboard setting: the user is still made.
        /// </summary>
        [Fact]
        public void WebServiceCreatesTheArchiveUserWhileOtherGroupsHoldGrids()
        {
            string db = NewDatabase(out int port);
            ObviVanService.Exec(db, "INSERT INTO dbo.users (userName, admin) VALUES (N'tester', 'Y')");
            ObviVanService.Exec(db, "INSERT INTO dbo.userUserGroups (idUser, idUserGroup) VALUES (1, 3)");
            ObviVanService.Exec(db, "INSERT INTO dbo.userGroupGrids (idUserGroup, idSite, idGrid) VALUES (3, 1, 2)");
            ObviVanService.Exec(db, "INSERT INTO dbo.siteDashboardConfig (idUserGroup, idSite, dashboardDisplay) VALUES (3, 1, 1)");

            using (var service = new ObviVanService(db, NewReportsFolder()))
            {
                CallWebService(service, client =>
                {
                    WcfCallStatus status = client.CreateArchiveUser(new System.Data.SqlClient.SqlConnectionStringBuilder(db).InitialCatalog, 5);
                    Assert.False(status.Failed, status.Message);
                });
            }
        }

        /// <summary>Calls ObviVan's web service (052) over HTTP, as the web UI does.</summary>
        private static void CallWebService(ObviVanService service, Action<IEMSWCFService> calls)
        {
            var address = new EndpointAddress("http://127.0.0.1:" + service.WcfPort + "/Design_Time_Addresses/ZALVERO.WCFService/EMSWCFService/");
            var factory = new ChannelFactory<IEMSWCFService>(new BasicHttpBinding(), address);
            try
            {
                calls(factory.CreateChannel());
            }
            finally
            {
                factory.Abort();
            }
        }

        /// <summary>The data routing stand-in (stubs/DataRoutingService) run as its own program.</summary>
        private sealed class RoutingService : IDisposable
        {
            private readonly Process process;
            private readonly StringBuilder lines = new StringBuilder();
            public readonly string Address;
            public readonly string Folder;

            public RoutingService()
            {
                Folder = Path.Combine(Path.GetTempPath(), "routing_" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(Folder);
                Address = "http://127.0.0.1:" + ObviVanService.FreePort() + "/DataRoutingService/";
                string exe = Path.Combine(IsolatedApp.RepoRoot, "stubs", "DataRoutingService", "bin", "DataRoutingService.exe");
                process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + Address + " \"" + Folder + "\"")
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                });
                process.OutputDataReceived += (s, e) => { lock (lines) lines.AppendLine(e.Data); };
                process.BeginOutputReadLine();
                process.BeginErrorReadLine();
                Assert.True(ObviVanService.WaitFor(() => Lines.Contains("Listening on"), 30), "data routing stand-in did not start");
            }

            public string Lines
            {
                get { lock (lines) return lines.ToString(); }
            }

            public void Dispose()
            {
                if (!process.HasExited)
                    process.Kill();
                Directory.Delete(Folder, true);
            }
        }

        /// <summary>
        /// The GPRS collector's first collection (about 3.5 s after start) asks the routing service
        /// for the system's data files, oldest first. A file without a line terminator is
        /// discarded and cleared; a file of valid records is fetched and handed on as XML whose
        /// element names are hidden (PacketBuilder.BuildXmlStream, ResourceStrings), so it stops
        /// there: that file is not cleared and nothing is stored.
        /// </summary>
        [Fact]
        public void GprsCollectorFetchesDataFilesAndStopsAtTheHiddenXmlNames()
        {
            string db = NewDatabase(out int port);
            string system = Guid.NewGuid().ToString();
            ObviVanService.Exec(db, "INSERT INTO dbo.RemoteServers (RemoteServerGUID, RemoteServerType) VALUES (@p0, 103)", system);

            using (var routing = new RoutingService())
            {
                string queue = Path.Combine(routing.Folder, system);
                Directory.CreateDirectory(queue);
                File.WriteAllBytes(Path.Combine(queue, "a.dat"), new byte[] { 7, 7, 48, 48, 48, 48 });
                File.SetLastWriteTimeUtc(Path.Combine(queue, "a.dat"), DateTime.UtcNow.AddMinutes(-2));
                byte[] record = HealthRecord((byte)WebLoggerDataService.PACKINGCODE.UTIL_CNT,
                    new[] { 0, 0, 16, 1, 15, 0, 0, 0, 24, 1, 10, 6, 30, 0 }, Encoding.ASCII.GetBytes(":000"));
                record[record.Length - 3] = 4;
                File.WriteAllBytes(Path.Combine(queue, "b.dat"), record);
                File.SetLastWriteTimeUtc(Path.Combine(queue, "b.dat"), DateTime.UtcNow.AddMinutes(-1));

                using (var service = new ObviVanService(db, NewReportsFolder(), routing.Address))
                {
                    Assert.True(ObviVanService.WaitFor(() => routing.Lines.Contains("GetData " + system + " " + Path.Combine(system, "b.dat")), 30), routing.Lines + service.Log);
                    Thread.Sleep(2000);
                    string log = routing.Lines;
                    Assert.Contains("ClearData " + Path.Combine(system, "a.dat"), log);
                    Assert.False(File.Exists(Path.Combine(queue, "a.dat")));
                    Assert.DoesNotContain("ClearData " + Path.Combine(system, "b.dat"), log);
                    Assert.True(File.Exists(Path.Combine(queue, "b.dat")));
                    Assert.Empty(ObviVanService.Rows(db, "SELECT idSensorData FROM dbo.sensordata"));
                }
            }
        }

        /// <summary>
        /// A GPRS device that has never communicated gets its configuration written; the
        /// collection then goes on to the system's own data files.
        /// </summary>
        [Fact]
        public void GprsCollectorGoesOnAfterADeviceThatNeverCommunicated()
        {
            string db = NewDatabase(out int port);
            string system = Guid.NewGuid().ToString();
            string device = Guid.NewGuid().ToString();
            ObviVanService.Exec(db, "INSERT INTO dbo.RemoteServers (RemoteServerGUID, RemoteServerType) VALUES (@p0, 103)", system);
            ObviVanService.Exec(db, "INSERT INTO dbo.sites (siteName, SiteID) VALUES (N'North Wing', 1)");
            ObviVanService.Exec(db, "INSERT INTO dbo.ControlDevices (ControlDeviceName, SiteID, ControlDeviceGUID, RemoteServerID) VALUES (N'Hub', 1, @p0, 1)", device);

            using (var routing = new RoutingService())
            {
                string queue = Path.Combine(routing.Folder, system);
                Directory.CreateDirectory(queue);
                File.WriteAllBytes(Path.Combine(queue, "a.dat"), new byte[] { 7, 7, 48, 48, 48, 48 });

                using (var service = new ObviVanService(db, NewReportsFolder(), routing.Address))
                {
                    Assert.True(ObviVanService.WaitFor(() => routing.Lines.Contains("ClearData " + Path.Combine(system, "a.dat")), 30), routing.Lines + service.Log);
                    Assert.True(File.Exists(Path.Combine(routing.Folder, device, "settings.bin")));
                }
            }
        }

        /// <summary>
        /// The CR2 Ethernet poller: its construction reads its settings names from the hidden
        /// ResourceStrings, so the service never has one; and each exchange with a device (here
        /// the acknowledgement, played by the test) connects, then stops at the hidden log text
        /// before any byte is sent.
        /// </summary>
        [Fact]
        public void Cr2PollerStopsAtTheHiddenStrings()
        {
            var ctor = Assert.Throws<ArgumentException>(() => new WebLoggerDataService.Cr2Ethernet(null, TestDatabase.NewDatabase()));
            Assert.Contains("ObviVan.ResourceStrings", ctor.Message);

            var device = new TcpListener(IPAddress.Loopback, 0);
            device.Start();
            try
            {
                var connection = new DeviceConnection((IPEndPoint)device.LocalEndpoint);
                var exchange = Assert.Throws<ArgumentException>(() => connection.VerifyAck());
                Assert.Contains("ObviVan.ResourceStrings", exchange.Message);

                using (Socket accepted = device.AcceptSocket())
                {
                    accepted.ReceiveTimeout = 5000;
                    Assert.Equal(0, accepted.Receive(new byte[16]));
                }
            }
            finally
            {
                device.Stop();
            }
        }
    }
}
