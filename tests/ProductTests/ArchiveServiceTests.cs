/*
 * Drives the archive service end to end. Each test seeds a fresh pair of databases through
 * ArchiveDatabases and starts the service against them with ArchiveServiceProcess. It then talks
 * to the service through the command client: by calling it, by opening its dialogs, or by reaching
 * its non-public methods through Call. MessageBoxes closes and records any message box a client
 * call raises, so a blocking box cannot stall a test. Scheduler tests wait on the job log rows the
 * service writes, then inspect the databases and the overlay's upper folder. The client's host and
 * port are set for the whole process, so these tests share one collection and run one at a time.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using TELLERA.Encryption;
using Xunit;
using ZALVERO.ArchiveCommandClient;
using ZALVERO.ArchiveCommandClient.TELLERAArchiveService;

namespace ProductTests
{
    /// <summary>
    /// Jobs of the archive service (006) as 007 reaches it through 018's client: the service runs as
    /// README starts it (mono-service from bin/), with its Setup.xml in a private /usr/share (an
    /// overlay in its own mount namespace), against the SQL Server stand-in.
    /// </summary>
    [Collection(ArchiveServiceProcess.Collection)]
    public class ArchiveServiceTests
    {
        /// <summary>
        /// Seeded with AddUser (flag Y) in the tests that log in. The unresolvable-host test sends
        /// the same pair, but no service ever receives it.
        /// </summary>
        internal const string Admin = "admin";
        internal const string AdminPassword = "Adm1n-pass";

        [Fact]
        public void AdminLogsInAndReadsTheSchedule()
        {
            var db = new ArchiveDatabases();
            db.AddUser(Admin, AdminPassword, "Y");
            // The interval is a date counted from 1900-01-01, so 1900-01-02 is one day, which the
            // grid shows as "Every 1 Days". The next run is a day ahead, so the entry is not due
            // while the test reads it.
            db.AddSchedule("Nightly", false, DateTime.Now.AddDays(1), new DateTime(1900, 1, 2));
            using (var service = new ArchiveServiceProcess(db))
            using (var client = service.Client())
            {
                // Login comes before the dialog is built. The grid is already filled when the
                // dialog's constructor returns, and the refused-login test shows that an
                // unauthenticated session gets an empty schedule back.
                Assert.True(client.AdminLogin(Admin, AdminPassword));

                using (var dialog = new CDialogArchSchedule(client))
                {
                    // Find with searchAllChildren true walks nested containers. Single fails the
                    // test if the name is missing or appears twice.
                    var grid = (DataGridView)dialog.Controls.Find("dataGridViewSchedule", true).Single();
                    // Column 0 holds the schedule name and column 3 the interval text.
                    Assert.Equal(new[] { "Nightly" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value));
                    Assert.Equal("Every 1 Days", grid.Rows[0].Cells[3].Value);
                }
                // the shipped settings log to VerboseLog.txt
                Assert.Contains("Archive Scheduler created.", File.ReadAllText(Path.Combine(service.Upper, "TELLERAArchiveService", "VerboseLog.txt")));
            }
        }

        [Fact]
        public void ScheduleEntryWrittenThroughTheClientIsStoredAndReadBack()
        {
            var db = new ArchiveDatabases();
            db.AddUser(Admin, AdminPassword, "Y");
            // A fixed time in the future, compared exactly after the round trip through the
            // service and database.
            var nextRun = new DateTime(2031, 5, 6, 7, 8, 0);
            using (var service = new ArchiveServiceProcess(db))
            using (var client = service.Client())
            {
                Assert.True(client.AdminLogin(Admin, AdminPassword));
                // the entry as the schedule's New dialog gives it, its boxes filled as typing fills them
                using (var dialog = (CDialogArchiveEntry)Activator.CreateInstance(typeof(CDialogArchiveEntry), BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { client }, null))
                {
                    // Looks a control up by name anywhere in the dialog's tree. The names are the
                    // dialog's control names exactly as spelt there.
                    Func<string, Control> box = name => dialog.Controls.Find(name, true).Single();
                    box("textBoxName").Text = "Weekly";
                    ((DateTimePicker)box("dateTimePickerNestRun")).Value = nextRun;
                    ((CheckBox)box("checkBoxArchive")).Checked = ((CheckBox)box("checkBoxOverlap")).Checked = ((CheckBox)box("checkBoxInteval")).Checked = true;
                    // Three overlap months and one interval week. The read-back below expects them
                    // as 1900-04-01 (1900-01-01 plus three months) and 1900-01-08 (plus seven
                    // days).
                    box("maskedTextBoxOverlapMonths").Text = "3";
                    box("maskedTextBoxIntWeeks").Text = "1";
                    // ScheduleEntry builds the entry from the boxes. The overwrite box stays
                    // unchecked, so OverwriteFile is expected false.
                    client.WriteScheduleEntry(dialog.ScheduleEntry);
                }

                // GetSchedule is non-public, so it goes through Call. Assert.Single also proves
                // that the write added exactly one row.
                var entry = Assert.Single(ArchiveServiceProcess.Call<List<CScheduleEntry>>(client, "GetSchedule"));
                // An ID above zero shows that the stored row got a key from the database.
                Assert.True(entry.ID > 0);
                Assert.Equal("Weekly", entry.ScheduleName);
                Assert.True(entry.Archive);
                Assert.False(entry.OverwriteFile);
                Assert.Equal(nextRun, entry.NextScheduledRun);
                Assert.Equal(new DateTime(1900, 1, 8), entry.ScheduleInterval);
                Assert.Equal(new DateTime(1900, 4, 1), entry.ArchiveOverlap);
            }
        }

        [Fact]
        public void NonAdminLoginIsRefused()
        {
            var db = new ArchiveDatabases();
            // Flag N stores a non-admin user whose password is correct, so the refusal rests on
            // the flag.
            db.AddUser("operator", "0perator-pass", "N");
            db.AddSchedule("Nightly", false, DateTime.Now.AddDays(1), new DateTime(1900, 1, 2));
            using (var service = new ArchiveServiceProcess(db))
            using (var client = service.Client())
            {
                // The refusal surfaces as a message box. WhileClosing closes it so that AdminLogin
                // can return false, and keeps the box's text.
                var shown = MessageBoxes.WhileClosing(() => Assert.False(client.AdminLogin("operator", "0perator-pass")));

                Assert.Equal(new[] { "Incorrect Username or Password. Service denies requested task" }, shown);
                // The service answers the session's later calls with an authentication failure.
                Assert.Empty(ArchiveServiceProcess.Call<List<CScheduleEntry>>(client, "GetSchedule"));
            }
        }

        [Fact]
        public void LoginToAHostThatDoesNotResolveShowsTheConnectionError()
        {
            // Properties.Settings is internal to the client assembly, so its Default instance is
            // reached by reflection. It is shared by the whole process, and Client() overwrites
            // the host again for later tests.
            var settings = (ApplicationSettingsBase)typeof(CArchiveCommandClient).Assembly.GetType("ZALVERO.ArchiveCommandClient.Properties.Settings").GetProperty("Default").GetValue(null);
            // Names under the reserved .invalid top-level domain never resolve, so the connection
            // fails before the port matters. The port keeps whatever an earlier test set.
            settings["ArchiveServiceHost"] = "no-such-host.invalid";
            using (var client = new CArchiveCommandClient(true))
            {
                // Exactly one box is expected, and its text must name host or port as the likely
                // cause.
                var shown = MessageBoxes.WhileClosing(() => Assert.False(client.AdminLogin(Admin, AdminPassword)));

                Assert.Contains("Likely cause: Incorrect Host or port.", Assert.Single(shown));
            }
        }

        [Fact]
        public void ServiceWithoutItsSetupFileDoesNotStart()
        {
            // The same u and w layout that ArchiveServiceProcess builds, but no Setup.xml is
            // written into the upper layer.
            string folder = Path.Combine(Path.GetTempPath(), "archsvc_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "u", "TELLERAArchiveService"));
            Directory.CreateDirectory(Path.Combine(folder, "w"));
            // --no-daemon keeps mono-service in the foreground, so the returned process is the
            // service itself and its exit code is the service's. -l: names the lock file.
            var process = OverlayProcess.Start(folder, "mono-service --no-daemon -l:" + Path.Combine(folder, "lock") + " TELLERAArchiveService.exe", Path.Combine(TestDatabase.RepoRoot, "bin"));
            try
            {
                // The service gets 20 seconds to exit on its own. If it kept running, WaitForExit
                // would return false and fail the test.
                Assert.True(process.WaitForExit(20000));
                Assert.NotEqual(0, process.ExitCode);
            }
            finally
            {
                // Stop runs even when an assert fails, so a service that did start does not
                // outlive the test. The folder is removed after it.
                OverlayProcess.Stop(process);
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void SchedulerRunsADueEntryAndWritesItsJobLog()
        {
            var db = new ArchiveDatabases();
            // Three entries are an hour overdue. Later is three days out and must not run. With
            // overwrite true, the backup's file name is fixed.
            int due = db.AddSchedule("DueBackup", false, DateTime.Now.AddHours(-1), new DateTime(1900, 1, 2), overwrite: true);
            int once = db.AddSchedule("DueOnce", false, DateTime.Now.AddHours(-1), null, overwrite: true);
            int later = db.AddSchedule("Later", false, DateTime.Now.AddDays(3), new DateTime(1900, 1, 2));
            // An archive keeps the last ten days (its overlap) and deletes what is older.
            int archive = db.AddSchedule("DueArchive", true, DateTime.Now.AddHours(-1), new DateTime(1900, 1, 8));
            // '1900-01-11' is ten days past 1900-01-01, which is the overlap. AddSchedule has no
            // parameter for it, so it is set here directly.
            db.Execute(db.Archive, "UPDATE dbo.archiveSchedule SET archiveOverlap = '1900-01-11' WHERE idArchiveSchedule = @id", new SqlParameter("@id", archive));
            // Two readings, 30 days and 1 day old, each carrying its age in channel1_Data so the
            // surviving row can be told apart.
            foreach (int daysAgo in new[] { 30, 1 })
                db.Execute(db.Tellera, "INSERT INTO dbo.sensordata (Sensor_sensorSerialNo, captureTime, channel1_Data) VALUES (7, @t, @d)", new SqlParameter("@t", DateTime.UtcNow.AddDays(-daysAgo)), new SqlParameter("@d", (float)daysAgo));
            using (var service = new ArchiveServiceProcess(db))
            {
                // The service starts due entries on its own. Three finished rows are awaited
                // because Later must add none. On timeout, the rows found so far come back and the
                // asserts below fail.
                var log = db.WaitForJobLog(3, TimeSpan.FromSeconds(60));

                // A backup-only entry that overwrites its file: the database is backed up to the server's
                // backup folder, the images are zipped into the service's ImageBackup folder.
                var dueRow = log.Single(r => r.Schedule == due);
                // With overwrite set, the file name is the schedule name plus .bak, unlike the
                // archive entry's name below.
                Assert.Equal("DueBackup.bak", dueRow.FileName);
                Assert.Equal(0, dueRow.Status);   // Success
                Assert.Equal("", dueRow.Result);
                // The one-shot entry with a null interval still ran once.
                Assert.Single(log, r => r.Schedule == once);
                // Later is not due yet, so it has no log row.
                Assert.DoesNotContain(log, r => r.Schedule == later);
                var archiveRow = log.Single(r => r.Schedule == archive);
                Assert.Equal(0, archiveRow.Status);
                Assert.Matches(@"^DueArchive\d{14}\.bak$", archiveRow.FileName);   // a new file each time
                // The 30-day-old reading is gone and the one with value 1 remains.
                Assert.Equal(1.0, db.Scalar<double>(db.Tellera, "SELECT channel1_Data FROM dbo.sensordata"));
                // SQL Server's default backup folder for the instance, where the DueBackup.bak
                // file is expected.
                string backupFolder = db.Scalar<string>(db.Tellera, "SELECT CAST(SERVERPROPERTY('InstanceDefaultBackupPath') AS nvarchar(260))");
                Assert.True(File.Exists(Path.Combine(backupFolder, "DueBackup.bak")));
                // The service writes under its /usr/share, which the overlay diverts into Upper,
                // so the zip is looked for there.
                Assert.True(File.Exists(Path.Combine(service.Upper, "TELLERAArchiveService", "ImageBackup", "DueBackup.zip")));

                // The next run follows the interval from now; an entry without one is not run again.
                var next = db.NextRuns();
                // A one-day interval added at run time puts the next run about a day ahead. Five
                // minutes either side allows for when the run happened.
                Assert.InRange(next[due].Value, DateTime.Now.AddDays(1).AddMinutes(-5), DateTime.Now.AddDays(1).AddMinutes(5));
                Assert.Null(next[once]);
                // No databaseProperties row is left with archiving set to 1 once the runs have
                // finished.
                Assert.Equal(0, db.Scalar<int>(db.Tellera, "SELECT COUNT(*) FROM dbo.databaseProperties WHERE archiving = 1"));
                // The first run adds the archive user, its password hashed with the salt the database gave it.
                Assert.Equal(1, db.Scalar<int>(db.Tellera, "SELECT COUNT(*) FROM dbo.users WHERE admin = N'A' AND salt IS NOT NULL AND userPassword IS NOT NULL"));
            }
        }

        /// <summary>
        /// Restore Archive, as 018's archive jobs dialog asks for it: the archive the scheduler
        /// wrote, holding the data its run then deleted, comes back as a database named after the file,
        /// and the site image that the run zipped comes back into %AllUsersProfile%\TELLERA.
        /// </summary>
        [Fact]
        public void RestoreArchiveBringsBackTheArchivedDataAsADatabase()
        {
            var db = new ArchiveDatabases();
            db.AddUser(Admin, AdminPassword, "Y");
            // a site image in the sites' image folder, %AllUsersProfile%\TELLERA (in the test's own /usr/share, below the service's overlay)
            Directory.CreateDirectory("/usr/share/TELLERA/SiteImages");
            // Any four bytes serve here. The restore must give back exactly these bytes.
            File.WriteAllBytes("/usr/share/TELLERA/SiteImages/North.png", new byte[] { 137, 80, 78, 71 });
            // The stored path starts with /usr/share, the AllUsersProfile value the service is
            // started with, followed by backslash-separated parts.
            db.Execute(db.Tellera, "INSERT INTO dbo.sites (siteName, siteImagePath) VALUES (N'North', N'/usr/share\\TELLERA\\SiteImages\\North.png')");
            // A null interval makes this a one-shot entry, so a single job log row is expected.
            int archive = db.AddSchedule("Yearly", true, DateTime.Now.AddHours(-1), null);
            db.Execute(db.Archive, "UPDATE dbo.archiveSchedule SET archiveOverlap = '1900-01-11' WHERE idArchiveSchedule = @id", new SqlParameter("@id", archive));
            // A 30-day-old reading, older than the ten-day overlap, so the run takes it out of the
            // live table.
            db.Execute(db.Tellera, "INSERT INTO dbo.sensordata (Sensor_sensorSerialNo, captureTime, channel1_Data) VALUES (7, @t, 30)", new SqlParameter("@t", DateTime.UtcNow.AddDays(-30)));
            using (var service = new ArchiveServiceProcess(db))
            using (var client = service.Client())
            {
                // The archive's file name comes from the job log. The count of zero that follows
                // confirms the run deleted the reading.
                string file = Assert.Single(db.WaitForJobLog(1, TimeSpan.FromSeconds(60))).FileName;
                Assert.Equal(0, db.Scalar<int>(db.Tellera, "SELECT COUNT(*) FROM dbo.sensordata"));
                Assert.True(client.AdminLogin(Admin, AdminPassword));
                // the image is lost since (deleted in the service's mount namespace, where the restore writes it)
                string image = "/proc/" + File.ReadAllText(Path.Combine(service.Folder, "lock")).Trim() + "/root/usr/share/TELLERA/SiteImages/North.png";
                // The lock file holds the service's process id. /proc/<pid>/root shows that
                // process's own mount namespace, so this delete removes the image from the
                // service's view of /usr/share, not from the test's.
                File.Delete(image);

                // The restored database is named after the archive file without .bak.
                string name = Path.GetFileNameWithoutExtension(file);
                // An empty list from WhileClosing means the restore raised no message box, and the
                // call itself must return true.
                Assert.Empty(MessageBoxes.WhileClosing(() => Assert.True(ArchiveServiceProcess.Call<bool>(client, "RestoreArchive", file, name, true))));
                // ConnectionString(name) points at the restored database, which must hold the
                // deleted reading of 30.
                Assert.Equal(30.0, db.Scalar<double>(TestDatabase.ConnectionString(name), "SELECT channel1_Data FROM dbo.sensordata"));
                // The file is read through the service's view again, which proves the restore
                // wrote the image back where the service sees it.
                Assert.Equal(new byte[] { 137, 80, 78, 71 }, File.ReadAllBytes(image));
            }
        }

        /// <summary>
        /// Restore Backup, as 018's dialog asks for it (in the background): the TELLERA database is
        /// taken offline and replaced by the scheduler's backup, so a user added since is gone.
        /// </summary>
        [Fact]
        public void RestoreBackupPutsTheBackedUpDatabaseBackInPlace()
        {
            var db = new ArchiveDatabases();
            db.AddUser(Admin, AdminPassword, "Y");
            // A one-shot backup with overwrite, so its file is Nightly.bak.
            db.AddSchedule("Nightly", false, DateTime.Now.AddHours(-1), null, overwrite: true);
            using (var service = new ArchiveServiceProcess(db))
            using (var client = service.Client())
            {
                Assert.Equal("Nightly.bak", Assert.Single(db.WaitForJobLog(1, TimeSpan.FromSeconds(60))).FileName);
                // Added after the backup ran, so it makes three users before the restore.
                db.AddUser("operator", "0perator-pass", "N");
                Assert.True(client.AdminLogin(Admin, AdminPassword));

                // The call returns before the restore finishes, so the user count is polled below.
                Assert.True(ArchiveServiceProcess.Call<bool>(client, "RestoreBackup", "Nightly.bak"));
                // Waits up to 30 seconds, checking every quarter second until the count is back to
                // 2.
                var until = DateTime.Now.AddSeconds(30);
                while (Users(db) != 2 && DateTime.Now < until)
                    Thread.Sleep(250);
                Assert.Equal(2, Users(db));   // the admin and the archive user that the backup run added
            }
        }

        /// <summary>
        /// A SqlException, as when the database is offline during the restore, becomes -1, so the
        /// polling loop keeps waiting instead of failing.
        /// </summary>
        private static int Users(ArchiveDatabases db)
        {
            try
            {
                return db.Scalar<int>(db.Tellera, "SELECT COUNT(*) FROM dbo.users");
            }
            catch (SqlException)
            {
                return -1;   // offline while it is restored
            }
        }
    }

    /// <summary>A TELLERA database and an archive database on the stand-in.</summary>
    internal sealed class ArchiveDatabases
    {
        /// <summary>
        /// Each instance gets two new databases. The fields hold their connection strings, which
        /// every helper below takes.
        /// </summary>
        public readonly string Tellera = TestDatabase.NewDatabase();
        public readonly string Archive = TestDatabase.NewDatabase();

        public ArchiveDatabases()
        {
            // One databaseProperties row with archiving 0. The scheduler test checks afterwards
            // that it is not left at 1.
            Execute(Tellera, "INSERT INTO dbo.databaseProperties (archiving) VALUES (0)");
        }

        /// <summary>
        /// admin is stored as given: the tests pass Y for an administrator and N for a non-admin.
        /// </summary>
        public void AddUser(string name, string password, string admin)
        {
            // A fresh random salt for each user. The row stores the salt and Encryption's hash of
            // password and salt.
            string salt = Guid.NewGuid().ToString("N");
            Execute(Tellera, "INSERT INTO dbo.users (userName, userEmail, admin, passwordNeverExpires, firstTimeLogin, salt, userPassword) VALUES (@n, N'user@example.com', @a, 1, 0, @s, @p)",
                new SqlParameter("@n", name), new SqlParameter("@a", admin), new SqlParameter("@s", salt), new SqlParameter("@p", Encryption.GetPasswordHash(password, salt)));
        }

        /// <summary>
        /// A null interval stores NULL, which the tests use for an entry that runs once. The id is
        /// looked up by name afterwards, so schedule names must be distinct within one database.
        /// </summary>
        public int AddSchedule(string name, bool archive, DateTime nextRun, DateTime? interval, bool overwrite = false)
        {
            // The interval parameter is typed DateTime explicitly because a DBNull value alone
            // gives SqlParameter no type.
            Execute(Archive, "INSERT INTO dbo.archiveSchedule (scheduleName, archive, nextScheduledRun, scheduleInterval, overwriteFile) VALUES (@n, @a, @r, @i, @o)",
                new SqlParameter("@n", name), new SqlParameter("@a", archive), new SqlParameter("@r", nextRun),
                new SqlParameter("@i", System.Data.SqlDbType.DateTime) { Value = (object)interval ?? DBNull.Value }, new SqlParameter("@o", overwrite));
            return Scalar<int>(Archive, "SELECT idArchiveSchedule FROM dbo.archiveSchedule WHERE scheduleName = @n", new SqlParameter("@n", name));
        }

        /// <summary>
        /// Status 1 marks a job still running, which WaitForJobLog waits out, and the tests treat 0
        /// as success. FileName and Result are null where the column is NULL.
        /// </summary>
        public sealed class JobLogRow
        {
            public int Schedule;
            public int Status;
            public string FileName;
            public string Result;
        }

        /// <summary>Waits until the job log holds <paramref name="count"/> finished rows (none Active).</summary>
        public List<JobLogRow> WaitForJobLog(int count, TimeSpan timeout)
        {
            // Reads the whole table every half second, returning once at least count rows exist
            // and none has status 1. When the deadline passes instead, the partial rows come back
            // and the caller's asserts report the gap.
            var until = DateTime.Now + timeout;
            while (true)
            {
                var rows = new List<JobLogRow>();
                using (var connection = new SqlConnection(Archive))
                using (var command = new SqlCommand("SELECT idArchiveSchedule, jobStatus, archiveFileName, jobResult FROM dbo.archiveJobLog", connection))
                {
                    connection.Open();
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                            rows.Add(new JobLogRow { Schedule = reader.GetInt32(0), Status = reader.GetInt32(1), FileName = reader.IsDBNull(2) ? null : reader.GetString(2), Result = reader.IsDBNull(3) ? null : reader.GetString(3) });
                    }
                }
                // The check comes after the read, so even a zero timeout reads the table once.
                if ((rows.Count >= count && rows.All(r => r.Status != 1)) || DateTime.Now > until)
                    return rows;
                Thread.Sleep(500);
            }
        }

        /// <summary>
        /// Maps each schedule id to its next run, or null where the column is NULL, as it is for a
        /// one-shot entry after its run.
        /// </summary>
        public Dictionary<int, DateTime?> NextRuns()
        {
            var runs = new Dictionary<int, DateTime?>();
            using (var connection = new SqlConnection(Archive))
            using (var command = new SqlCommand("SELECT idArchiveSchedule, nextScheduledRun FROM dbo.archiveSchedule", connection))
            {
                connection.Open();
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                        runs[reader.GetInt32(0)] = reader.IsDBNull(1) ? (DateTime?)null : reader.GetDateTime(1);
                }
            }
            return runs;
        }

        /// <summary>
        /// Opens a connection for each call, so nothing carries over between statements.
        /// </summary>
        public void Execute(string connectionString, string sql, params SqlParameter[] args)
        {
            using (var connection = new SqlConnection(connectionString))
            using (var command = new SqlCommand(sql, connection))
            {
                command.Parameters.AddRange(args);
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// ExecuteScalar gives the first column of the first row, and ChangeType turns it into T,
        /// for example a SQL float into double. No row, or a NULL value, fails the conversion when
        /// T is a value type.
        /// </summary>
        public T Scalar<T>(string connectionString, string sql, params SqlParameter[] args)
        {
            using (var connection = new SqlConnection(connectionString))
            using (var command = new SqlCommand(sql, connection))
            {
                command.Parameters.AddRange(args);
                connection.Open();
                return (T)Convert.ChangeType(command.ExecuteScalar(), typeof(T));
            }
        }
    }

    /// <summary>
    /// Runs bin/TELLERAArchiveService.exe under mono-service, as the README starts it, with its
    /// /usr/share (CommonApplicationData) an overlay whose writes land in a temporary folder.
    /// </summary>
    internal sealed class ArchiveServiceProcess : IDisposable
    {
        /// <summary>The client's host and port are process-wide settings: tests that use them run one at a time.</summary>
        public const string Collection = "archive service";

        /// <summary>
        /// A free port picked for this run. It is written into Setup.xml, and Client() points the
        /// client at it.
        /// </summary>
        public readonly int Port;
        /// <summary>
        /// Holds u (the overlay's upper layer, where the service's writes land), w (its work
        /// folder) and the lock file.
        /// </summary>
        public readonly string Folder;
        public string Upper { get { return Path.Combine(Folder, "u"); } }
        private readonly Process process;

        /// <summary>
        /// Writes Setup.xml into the upper layer, starts the service and blocks until its port
        /// accepts connections. After 60 seconds without that, it stops the service and throws.
        /// </summary>
        public ArchiveServiceProcess(ArchiveDatabases db)
        {
            Folder = Path.Combine(Path.GetTempPath(), "archsvc_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(Upper, "TELLERAArchiveService"));
            Directory.CreateDirectory(Path.Combine(Folder, "w"));
            Port = ObviVanService.FreePort();

            // The shipped Setup.xml, with this run's databases and port.
            var setup = XDocument.Load(Path.Combine(TestDatabase.RepoRoot, "006_TELLERAArchiveService", "Setup.xml"));
            // Only the two connection strings and the port change; every other setting keeps the
            // shipped value.
            setup.Root.Element("ArchiveDBConnection").Value = db.Archive;
            setup.Root.Element("EMSDBConnection").Value = db.Tellera;
            setup.Root.Element("ArchiveServicePort").Value = Port.ToString();
            setup.Save(Path.Combine(Upper, "TELLERAArchiveService", "Setup.xml"));
            // under the name the log reads too, as start-archiveservice.sh puts it
            setup.Save(Path.Combine(Upper, "TELLERAArchiveService", "Setup.XML"));

            // with AllUsersProfile as start-archiveservice.sh sets it
            process = OverlayProcess.Start(Folder, "env AllUsersProfile=/usr/share mono-service -l:" + Path.Combine(Folder, "lock") + " TELLERAArchiveService.exe", Path.Combine(TestDatabase.RepoRoot, "bin"));
            // On timeout, Dispose stops the process and the exception carries the process's
            // standard error.
            var until = DateTime.Now.AddSeconds(60);
            while (!ObviVanService.Accepts(Port))
            {
                if (DateTime.Now > until)
                {
                    Dispose();
                    throw new InvalidOperationException("archive service did not start: " + process.StandardError.ReadToEnd());
                }
                Thread.Sleep(250);
            }
        }

        /// <summary>
        /// Sets the process-wide host and port before constructing the client. Each call overwrites
        /// what the previous test set, which is why these tests may not run in parallel.
        /// </summary>
        public CArchiveCommandClient Client()
        {
            var settings = (ApplicationSettingsBase)typeof(CArchiveCommandClient).Assembly.GetType("ZALVERO.ArchiveCommandClient.Properties.Settings").GetProperty("Default").GetValue(null);
            settings["ArchiveServiceHost"] = "127.0.0.1";
            settings["ArchiveServicePort"] = Port;
            return new CArchiveCommandClient(true);
        }

        /// <summary>Calls one of the client's internal operations, as its dialogs do.</summary>
        public static T Call<T>(CArchiveCommandClient client, string method, params object[] args)
        {
            // Looks up a non-public instance method by name. An exception thrown inside it arrives
            // wrapped in TargetInvocationException, and an overloaded name would throw
            // AmbiguousMatchException.
            return (T)typeof(CArchiveCommandClient).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(client, args);
        }

        public void Dispose()
        {
            // Stop also gets the lock file. If deleting the folder throws IOException, the
            // exception is swallowed so Dispose completes, leaving the folder behind.
            OverlayProcess.Stop(process, Path.Combine(Folder, "lock"));
            try
            {
                Directory.Delete(Folder, true);
            }
            catch (IOException)
            {
            }
        }
    }

    /// <summary>Closes the message boxes an action shows, and returns their texts.</summary>
    internal static class MessageBoxes
    {
        /// <summary>
        /// A WinForms timer ticks on the thread that runs the message loop, and a message box runs
        /// its own modal loop. So the tick fires while the action is blocked inside the box. Every
        /// 200 ms, the open forms whose type name contains MessageBox are read and closed. The list
        /// is copied first because closing a form changes OpenForms.
        /// </summary>
        public static List<string> WhileClosing(Action action)
        {
            var texts = new List<string>();
            using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (form.GetType().Name.Contains("MessageBox"))
                        {
                            texts.Add(MessageText(form));
                            form.Close();
                        }
                    }
                };
                // The timer is disposed when the action returns or throws. An action that shows no
                // box yields an empty list.
                timer.Start();
                action();
            }
            return texts;
        }

        /// <summary>The text of a message box (Mono's MessageBoxForm keeps it in a private field).</summary>
        public static string MessageText(Form form)
        {
            // Falls back to the form's Text when the field is absent.
            var field = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            return field != null ? (string)field.GetValue(form) : form.Text;
        }
    }
}
