/*
 * Tests the alarms handler's e-mail notifications end to end. The database is seeded through
 * AlarmsHandlerTests with an alarmed sensor, a notification group and its recipient, and mail
 * settings that point at MailServer's local SMTP, IMAP and POP3 ports. Each scenario runs inside
 * AlarmsHandlerTests.RunAsService; the test then reads the mailboxes and the alarmlog, alarmNotes
 * and emailLog tables. Work the handler would start from its own timers (the elapsed-time check
 * and the receive pass) is invoked directly through reflection on non-public members, so a
 * scenario decides exactly when each pass runs. MailJob carries the addresses and database between
 * setup and the scenario methods passed to RunAsService.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using MimeKit;
using Xunit;
using ZALVERO.AlarmsHandlerLib;
using ZALVERO.WebLogDatabaseTypes;

namespace ProductTests
{
    /// <summary>
    /// 020 e-mail notifications through the way 008 joins them (CAlarmsHandlerLib creates the
    /// notifications handler), sending and reading through real mail servers (MailServer) with
    /// the settings in dbo.notificationEmailGlobalSettings.
    /// </summary>
    public class NotificationsTests
    {
        private static void Exec(string db, string sql, params object[] args)
        {
            AlarmsHandlerTests.Exec(db, sql, args);
        }

        private static object Scalar(string db, string sql, params object[] args)
        {
            return AlarmsHandlerTests.Scalar(db, sql, args);
        }

        /// <summary>
        /// The alarmed sensor of AlarmsHandlerTests, an alarm group (type 3) told of its high-level
        /// alarms with one recipient, and the mail settings: send by SMTP, read replies by IMAP.
        /// </summary>
        private static string SiteWithAlarmGroup(MailEndpoints mail, string serviceAddress, string operatorAddress)
        {
            int sn;
            // Starts from the database with sensor 1 and its alarm that AlarmsHandlerTests sets
            // up. The rows below refer to that sensor and to site 1.
            string db = AlarmsHandlerTests.SiteWithAlarmedSensor(out sn);
            MailSettings(db, mail, serviceAddress);
            // Property 1. The update has no WHERE clause, so every alarm row takes Temperature in
            // C as its property.
            Exec(db, "INSERT INTO dbo.sensorproperties (propertyName, defaultUnits) VALUES ('Temperature', 'C')");
            Exec(db, "UPDATE dbo.alarm SET idSensorProperties = 1");
            // User 1, not an admin. The recipient row and GrantAcknowledge refer to this user by
            // id 1.
            Exec(db, "INSERT INTO dbo.users (userName, admin, userEmail) VALUES ('operator', 'N', @p0)", operatorAddress);
            // Group 1. The '[Lab]' subject prefix shows in every alarm mail. The one-hour
            // acknowledgeTimeout is what puts an "Alarm ID:" line into the mail, as
            // GroupWithoutAcknowledgeTimeoutIsMailedWithoutAlarmId shows by clearing it.
            Exec(db, "INSERT INTO dbo.notificationGroup (groupName, emailSubject, groupType, emailTypeGroup, acknowledgeTimeout, idSite) VALUES ('Cold rooms', '[Lab]', 3, 1, '01:00:00', 1)");
            Exec(db, "INSERT INTO dbo.notificationRecipient (Notification_idNotificationGroup, Users_idUser) VALUES (1, 1)");
            // Group 1 is told only of sensor 1's high-level alarms; tests that want the
            // elapsed-time alarm add or replace this row.
            Exec(db, "INSERT INTO dbo.notificationAlarm (Notification_idNotificationGroup, Sensor_sensorSerialNo, AlarmLog_alarmType) VALUES (1, 1, @p0)", (int)DBAlarmlogAlarmType.AlarmHighLevel);
            return db;
        }

        private static void MailSettings(string db, MailEndpoints mail, string serviceAddress)
        {
            Exec(db, "INSERT INTO dbo.entraSettings (enableEntra) VALUES (0)");
            // Servers are given as "host:port" with SSL off, and replies are read over IMAP. @p1
            // is used twice: the service address is both the sender and the mailbox login. The
            // password is stored in encrypted form.
            Exec(db, "INSERT INTO dbo.notificationEmailGlobalSettings (SMTPServer, fromAddress, SMTPOverSSL, receiveIMAP, receiveOverSSL, receiveServer, receiveUsername, receivePassword) " +
                "VALUES (@p0, @p1, 0, 1, 0, @p2, @p1, @p3)",
                "127.0.0.1:" + mail.SmtpPort, serviceAddress, "127.0.0.1:" + mail.ImapPort, TELLERA.Encryption.Encryption.TelleraEncrypt(MailServer.Password));
        }

        /// <summary>dbo.emailLog, where the handler notes each send, reply and failure.</summary>
        private static string EmailLog(string db)
        {
            // Each entry is prefixed with a newline, so the text can follow "e-mail log:" directly
            // in an assertion message.
            var log = new System.Text.StringBuilder();
            using (var cn = new System.Data.SqlClient.SqlConnection(db))
            using (var cmd = new System.Data.SqlClient.SqlCommand("SELECT emailEntry FROM dbo.emailLog ORDER BY idEmailLog", cn))
            {
                cn.Open();
                using (var reader = cmd.ExecuteReader())
                    while (reader.Read())
                        log.Append(Environment.NewLine + reader.GetString(0));
            }
            return log.ToString();
        }

        /// <summary>
        /// Holds only plain data: the database connection string, the mail endpoints, the two
        /// addresses and a flag. Its instance methods are handed to RunAsService as scenarios.
        /// </summary>
        [Serializable]
        private class MailJob
        {
            public string Db;
            public MailEndpoints Mail;
            public string ServiceAddress;
            public string OperatorAddress;
            /// <summary>AcknowledgeByReply raises the sensor's elapsed-time alarm instead of a level alarm.</summary>
            public bool ElapsedTimeAlarm;

            /// <summary>A site whose alarm group mails a new operator address, from a new service address.</summary>
            public static MailJob ForAlarmGroup()
            {
                // Makes sure the folder under the common application data folder exists before a
                // database or handler is created.
                KeyFolder();
                // The operator and service mailboxes are the ones every wait and count in the
                // scenarios is taken on.
                var job = new MailJob { Mail = MailServer.Endpoints, ServiceAddress = MailServer.NewAddress("alarms"), OperatorAddress = MailServer.NewAddress("operator") };
                job.Db = SiteWithAlarmGroup(job.Mail, job.ServiceAddress, job.OperatorAddress);
                return job;
            }

            /// <summary>Raises the alarm, then replies to its e-mail as the operator and runs the receive pass.</summary>
            public void AcknowledgeByReply(string db)
            {
                // The handler lives only for this scenario and is disposed when it ends.
                using (CAlarmsHandlerLib handler = AlarmsHandlerTests.NewHandler(db))
                {
                    // Taken before the alarm is raised, so the wait below is measured from the
                    // handler's creation.
                    DateTime started = DateTime.Now;
                    if (ElapsedTimeAlarm)
                        RaiseElapsedTimeAlarm(handler);
                    else
                        RaiseLevelAlarm(db, handler);
                    // The alarm mail's subject and text are reused in the reply.
                    MimeMessage alarm = Mail.WaitForMessages(OperatorAddress, 1).Single();

                    // replies older than the handler are not read: the Date header counts whole seconds
                    while (DateTime.Now < started.AddSeconds(1.5))
                        Thread.Sleep(100);
                    // Written as a mail client would reply: "RE: " plus the original subject, and
                    // every line of the alarm text quoted with "> ", so the alarm mail's content
                    // travels back with the reply.
                    var reply = new MimeMessage();
                    reply.From.Add(MailboxAddress.Parse(OperatorAddress));
                    reply.To.Add(MailboxAddress.Parse(ServiceAddress));
                    reply.Subject = "RE: " + alarm.Subject;
                    reply.Body = new TextPart("plain") { Text = "Seen, on my way." + Environment.NewLine + Environment.NewLine + "> " + alarm.TextBody.Replace("\n", "\n> ") };
                    int waiting = Mail.Read(ServiceAddress).Count + 1; // any mail already there, and the reply
                    Mail.Send(reply);
                    // Waits until the reply is in the service mailbox; a receive pass run before
                    // it arrives would find nothing to read.
                    Mail.WaitForMessages(ServiceAddress, waiting);

                    ReceivePass(handler);
                }
            }

            /// <summary>
            /// Raises the alarm and replies to its e-mail as the operator, who may not acknowledge
            /// alarms; then grants the permission and replies again. Each reply is followed by the
            /// receive pass.
            /// </summary>
            public void ReplyAgainWithPermission(string db)
            {
                using (CAlarmsHandlerLib handler = AlarmsHandlerTests.NewHandler(db))
                {
                    DateTime started = DateTime.Now;
                    RaiseLevelAlarm(db, handler);
                    MimeMessage alarm = Mail.WaitForMessages(OperatorAddress, 1).Single();

                    // Two rounds: the first reply is refused for lack of permission, and the
                    // second follows the grant.
                    for (int replies = 1; replies <= 2; replies++)
                    {
                        if (replies == 2)
                        {
                            GrantAcknowledge(db);
                        }
                        // each reply's Date header (whole seconds) must be later than the last one read
                        while (DateTime.Now < started.AddSeconds(1.5))
                            Thread.Sleep(100);
                        // Restarting the clock makes the second reply wait 1.5 s after the first,
                        // so their Date headers differ by at least a second.
                        started = DateTime.Now;
                        var reply = new MimeMessage();
                        reply.From.Add(MailboxAddress.Parse(OperatorAddress));
                        reply.To.Add(MailboxAddress.Parse(ServiceAddress));
                        reply.Subject = "RE: " + alarm.Subject;
                        reply.Body = new TextPart("plain") { Text = "Seen." + Environment.NewLine + Environment.NewLine + "> " + alarm.TextBody.Replace("\n", "\n> ") };
                        Mail.Send(reply);
                        // The service mailbox holds 1 mail after the first reply and 2 after the
                        // second.
                        Mail.WaitForMessages(ServiceAddress, replies);
                        ReceivePass(handler);
                    }
                }
            }

            /// <summary>Runs the service until the heartbeat timer has sent its e-mail.</summary>
            public void Heartbeat(string db)
            {
                using (CAlarmsHandlerLib handler = AlarmsHandlerTests.NewHandler(db))
                {
                    // Keeps the handler open until a mail reaches the operator; the scenario ends
                    // only once the heartbeat has been sent.
                    Mail.WaitForMessages(OperatorAddress, 1);
                }
            }
        }

        private static object EmailHandler(CAlarmsHandlerLib handler)
        {
            object lib = handler.AlarmNotificationsHandlerLib;
            // Reads the private field by name. If the field is renamed, GetField returns null and
            // the call on it throws NullReferenceException.
            return lib.GetType().GetField("EmailNotificationsHandler", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(lib);
        }

        /// <summary>The pass that the handler's 60 s receive timer runs: replies, then acknowledged alarms.</summary>
        private static void ReceivePass(CAlarmsHandlerLib handler)
        {
            object email = EmailHandler(handler);
            // Calls the receive timer's Elapsed handler directly, with null sender and event args.
            // An exception inside it surfaces wrapped in TargetInvocationException.
            email.GetType().GetMethod("timerRxEmail_Elapsed", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(email, new object[] { null, null });
        }

        /// <summary>Lets the operator (user 1) acknowledge alarms.</summary>
        private static void GrantAcknowledge(string db)
        {
            // Permission 1 and user 1, both by insert order. This assumes no permission row was
            // inserted before.
            Exec(db, "INSERT INTO dbo.permissions (permKey) VALUES ('acknowledge_alarms')");
            Exec(db, "INSERT INTO dbo.user_perms (userID, permID) VALUES (1, 1)");
        }

        private static void KeyFolder()
        {
            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "ObviVan"));
        }

        [Fact]
        public void AlarmIsMailedToTheGroupsRecipients()
        {
            var job = MailJob.ForAlarmGroup();
            // the group is also told of the sensor's elapsed-time alarm (silent for 30 minutes, warned at 10)
            Exec(job.Db, "INSERT INTO dbo.notificationAlarm (Notification_idNotificationGroup, Sensor_sensorSerialNo, AlarmLog_alarmType) VALUES (1, 1, @p0)", (int)DBAlarmlogAlarmType.AlarmElapsedTime);
            // No WHERE clause: elapsed-time alarms are switched on, with a 10-minute warning, for
            // every sensor's advanced properties.
            Exec(job.Db, "UPDATE dbo.advancealarmproperties SET elapsedTimeEnable = 1, elapsedTimeWarning = 10");
            // The only new reading is 30 minutes old, so the sensor has been silent well past the
            // 10-minute warning.
            Exec(job.Db, "INSERT INTO dbo.sensordata (Sensor_sensorSerialNo, captureTime, channel1_Data) VALUES (1, @p0, 20)", DateTime.UtcNow.AddMinutes(-30));

            AlarmsHandlerTests.RunAsService("AlarmJob", job.Db, ElapsedTimeAndLevelAlarms);

            // Expects two mails to the operator: the elapsed-time alarm and the high-level alarm.
            List<MimeMessage> mails = job.Mail.WaitForMessages(job.OperatorAddress, 2);
            // On failure, the message carries the handler's e-mail log and the mail servers' own
            // logs.
            Assert.True(mails.Count == 2, "e-mail log:" + EmailLog(job.Db) + Environment.NewLine + MailServer.Logs());
            // Each mail is picked by its body text rather than by arrival order.
            MimeMessage mail = mails.Single(m => m.TextBody.Contains("High level alarm"));
            Assert.Equal(job.ServiceAddress, mail.From.Mailboxes.Single().Address);
            Assert.Contains("[Lab]", mail.Subject);
            Assert.Contains("Fridge", mail.Subject);
            Assert.Contains("Cold rooms", mail.TextBody);
            Assert.Contains("Alarm ID:", mail.TextBody);
            MimeMessage elapsed = mails.Single(m => m.TextBody.Contains("Elapsed time alarm"));
            Assert.Contains("Fridge", elapsed.Subject);
        }

        /// <summary>The pass of CElaspedTimeAlarms' 60 s timer, then a high-level alarm.</summary>
        private static void ElapsedTimeAndLevelAlarms(string db)
        {
            using (CAlarmsHandlerLib handler = AlarmsHandlerTests.NewHandler(db))
            {
                RaiseElapsedTimeAlarm(handler);
                RaiseLevelAlarm(db, handler);
            }
        }

        /// <summary>The pass of CElaspedTimeAlarms' 60 s timer.</summary>
        private static void RaiseElapsedTimeAlarm(CAlarmsHandlerLib handler)
        {
            // The field name is spelled exactly as the handler declares it; reflection finds it
            // only by that exact string.
            object elapsed = typeof(CAlarmsHandlerLib).GetField("ElaspedTimeAlarms", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(handler);
            // CheckAlarms takes no arguments, hence null for the parameter array.
            elapsed.GetType().GetMethod("CheckAlarms", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(elapsed, null);
        }

        [Fact]
        public void ReplyToAlarmMailAcknowledgesTheAlarm()
        {
            var job = MailJob.ForAlarmGroup();
            // the operator may acknowledge alarms
            GrantAcknowledge(job.Db);

            AlarmsHandlerTests.RunAsService("AlarmJob", job.Db, job.AcknowledgeByReply);

            // Row 1 is the alarm raised by RaiseLevelAlarm in this database.
            Assert.True(Convert.ToBoolean(Scalar(job.Db, "SELECT alarmAcknowledged FROM dbo.alarmlog WHERE idAlarmLog = 1")), "e-mail log:" + EmailLog(job.Db));
            Assert.Equal("operator", Scalar(job.Db, "SELECT alarmAcknowledgedBy FROM dbo.alarmlog WHERE idAlarmLog = 1"));
            // Acknowledging sets the status and the acknowledged flag, user and time.
            Assert.Equal((int)ALARMSTATUS.Acknowledged, Convert.ToInt32(Scalar(job.Db, "SELECT alarmStatus FROM dbo.alarmlog WHERE idAlarmLog = 1")));
            // The acknowledgement leaves exactly one note. The reset-on-acknowledge test expects
            // two.
            Assert.Equal(1, Convert.ToInt32(Scalar(job.Db, "SELECT COUNT(*) FROM dbo.alarmNotes WHERE idAlarmLog = 1")));
        }

        [Fact]
        public void GroupWithoutAcknowledgeTimeoutIsMailedWithoutAlarmId()
        {
            var job = MailJob.ForAlarmGroup();
            // a group that takes no acknowledgement by reply
            Exec(job.Db, "UPDATE dbo.notificationGroup SET acknowledgeTimeout = NULL");

            AlarmsHandlerTests.RunAsService("AlarmJob", job.Db, LevelAlarm);

            List<MimeMessage> mails = job.Mail.WaitForMessages(job.OperatorAddress, 1);
            Assert.True(mails.Count == 1, "e-mail log:" + EmailLog(job.Db));
            Assert.Contains("Fridge", mails[0].Subject);
            Assert.DoesNotContain("Alarm ID:", mails[0].TextBody);
        }

        [Fact]
        public void GroupOfNoSiteIsMailed()
        {
            var job = MailJob.ForAlarmGroup();
            // A group tied to no site is still mailed the sensor's alarm.
            Exec(job.Db, "UPDATE dbo.notificationGroup SET idSite = NULL");

            AlarmsHandlerTests.RunAsService("AlarmJob", job.Db, LevelAlarm);

            List<MimeMessage> mails = job.Mail.WaitForMessages(job.OperatorAddress, 1);
            Assert.True(mails.Count == 1, "e-mail log:" + EmailLog(job.Db));
            Assert.Contains("Fridge", mails[0].Subject);
        }

        [Fact]
        public void ReplyReadOverPop3AcknowledgesTheAlarm()
        {
            var job = MailJob.ForAlarmGroup();
            // Switches reading to POP3 on MailServer's POP3 port, with the same login as for IMAP.
            Exec(job.Db, "UPDATE dbo.notificationEmailGlobalSettings SET receiveIMAP = 0, receiveServer = @p0", "127.0.0.1:" + job.Mail.Pop3Port);
            GrantAcknowledge(job.Db);

            AlarmsHandlerTests.RunAsService("AlarmJob", job.Db, job.AcknowledgeByReply);

            Assert.True(Convert.ToBoolean(Scalar(job.Db, "SELECT alarmAcknowledged FROM dbo.alarmlog WHERE idAlarmLog = 1")), "e-mail log:" + EmailLog(job.Db));
            Assert.Equal("operator", Scalar(job.Db, "SELECT alarmAcknowledgedBy FROM dbo.alarmlog WHERE idAlarmLog = 1"));
        }

        [Fact]
        public void ReplyFromUserWithoutPermissionIsRefused()
        {
            var job = MailJob.ForAlarmGroup();

            // No permission is granted here, so the operator's reply has to be refused.
            AlarmsHandlerTests.RunAsService("AlarmJob", job.Db, job.AcknowledgeByReply);

            Assert.False(Convert.ToBoolean(Scalar(job.Db, "SELECT alarmAcknowledged FROM dbo.alarmlog WHERE idAlarmLog = 1")));
            // A refused reply adds no note at all.
            Assert.Equal(0, Convert.ToInt32(Scalar(job.Db, "SELECT COUNT(*) FROM dbo.alarmNotes")));
            // the sender is told why
            List<MimeMessage> mails = job.Mail.WaitForMessages(job.OperatorAddress, 2);
            Assert.True(mails.Count == 2, "e-mail log:" + EmailLog(job.Db));
            // mails[1] is the refusal, sent after the alarm mail.
            Assert.Equal("Unable to acknowledge or reset the alarm", mails[1].Subject);
            Assert.Contains("permission", mails[1].TextBody);
        }

        [Fact]
        public void ReplyRefusedForPermissionLeavesTheAlarmOpenToALaterReply()
        {
            var job = MailJob.ForAlarmGroup();

            // Both the refused reply and the later permitted one run in the same handler, against
            // the same alarm.
            AlarmsHandlerTests.RunAsService("AlarmJob", job.Db, job.ReplyAgainWithPermission);

            Assert.True(Convert.ToBoolean(Scalar(job.Db, "SELECT alarmAcknowledged FROM dbo.alarmlog WHERE idAlarmLog = 1")), "e-mail log:" + EmailLog(job.Db));
            Assert.Equal("operator", Scalar(job.Db, "SELECT alarmAcknowledgedBy FROM dbo.alarmlog WHERE idAlarmLog = 1"));
        }

        [Fact]
        public void ReplyIsReadAlongsideAMailWithAShortServerId()
        {
            var job = MailJob.ForAlarmGroup();
            GrantAcknowledge(job.Db);
            // a mail that is not this server's, dated a minute ahead so that the reply's poll reads it too
            var other = new MimeMessage { Subject = "Which server?", Date = DateTimeOffset.Now.AddMinutes(1), Body = new TextPart("plain") { Text = "Server ID: unknown" } };
            other.From.Add(MailboxAddress.Parse(job.OperatorAddress));
            other.To.Add(MailboxAddress.Parse(job.ServiceAddress));
            job.Mail.Send(other);
            // Waits until the other mail has arrived, so AcknowledgeByReply counts it and waits
            // for 2 mails in the service box.
            job.Mail.WaitForMessages(job.ServiceAddress, 1);

            AlarmsHandlerTests.RunAsService("AlarmJob", job.Db, job.AcknowledgeByReply);

            Assert.True(Convert.ToBoolean(Scalar(job.Db, "SELECT alarmAcknowledged FROM dbo.alarmlog WHERE idAlarmLog = 1")), "e-mail log:" + EmailLog(job.Db));
        }

        [Fact]
        public void AcknowledgementAtSiteWithoutTimeZoneIsConfirmedToTheGroup()
        {
            var job = MailJob.ForAlarmGroup();
            // No WHERE clause: every site loses its time zone, and the confirmation must still
            // carry a date and time.
            Exec(job.Db, "UPDATE dbo.sites SET timeZone = NULL");
            Exec(job.Db, "UPDATE dbo.notificationGroup SET confirmAcknowledge = 1");
            // the sensor silent for 30 minutes, warned at 10: its elapsed-time alarm is mailed to the group
            job.ElapsedTimeAlarm = true;
            // Only the elapsed-time alarm is notified, so the first mail to the operator is that
            // alarm.
            Exec(job.Db, "DELETE FROM dbo.notificationAlarm");
            Exec(job.Db, "INSERT INTO dbo.notificationAlarm (Notification_idNotificationGroup, Sensor_sensorSerialNo, AlarmLog_alarmType) VALUES (1, 1, @p0)", (int)DBAlarmlogAlarmType.AlarmElapsedTime);
            Exec(job.Db, "UPDATE dbo.advancealarmproperties SET elapsedTimeEnable = 1, elapsedTimeWarning = 10");
            Exec(job.Db, "INSERT INTO dbo.sensordata (Sensor_sensorSerialNo, captureTime, channel1_Data) VALUES (1, @p0, 20)", DateTime.UtcNow.AddMinutes(-30));
            GrantAcknowledge(job.Db);

            AlarmsHandlerTests.RunAsService("AlarmJob", job.Db, job.AcknowledgeByReply);

            Assert.True(Convert.ToBoolean(Scalar(job.Db, "SELECT alarmAcknowledged FROM dbo.alarmlog WHERE idAlarmLog = 1")), "e-mail log:" + EmailLog(job.Db));
            // the alarm mail, then the confirmation that the operator acknowledged it
            List<MimeMessage> mails = job.Mail.WaitForMessages(job.OperatorAddress, 2);
            Assert.True(mails.Count == 2, "e-mail log:" + EmailLog(job.Db));
            Assert.StartsWith("Acknowledged: ", mails[1].Subject);
            // The confirmation names the user who acknowledged.
            Assert.Contains("acknowledged by operator", mails[1].TextBody);
            Assert.Contains("Date/time: ", mails[1].TextBody);
        }

        [Fact]
        public void ReplyToResetOnAckGroupResetsAndReenablesTheAlarm()
        {
            var job = MailJob.ForAlarmGroup();
            // The group resets the alarm when the reply acknowledges it.
            Exec(job.Db, "UPDATE dbo.notificationGroup SET resetOnAck = 1");
            // the operator may reset alarms, through a role
            Exec(job.Db, "INSERT INTO dbo.permissions (permKey) VALUES ('reset_alarms')");
            Exec(job.Db, "INSERT INTO dbo.roles (roleName) VALUES ('Supervisor')");
            Exec(job.Db, "INSERT INTO dbo.role_perms (roleID, permID) VALUES (1, 1)");
            Exec(job.Db, "INSERT INTO dbo.user_roles (userID, roleID) VALUES (1, 1)");

            AlarmsHandlerTests.RunAsService("AlarmJob", job.Db, job.AcknowledgeByReply);

            // The reply leaves the alarm Reset rather than Acknowledged.
            Assert.Equal((int)ALARMSTATUS.Reset, Convert.ToInt32(Scalar(job.Db, "SELECT alarmStatus FROM dbo.alarmlog WHERE idAlarmLog = 1")));
            // the alarm, disabled when it was raised, is armed again
            Assert.True(Convert.ToBoolean(Scalar(job.Db, "SELECT highAlarmEnable FROM dbo.alarm WHERE idAlarm = 1")), "e-mail log:" + EmailLog(job.Db));
            // Two notes are added here, against one for an acknowledgement alone.
            Assert.Equal(2, Convert.ToInt32(Scalar(job.Db, "SELECT COUNT(*) FROM dbo.alarmNotes WHERE idAlarmLog = 1")));
        }

        [Fact]
        public void AlarmIsMailedToEveryGroupWhenTheAcknowledgementBufferIsFull()
        {
            var job = MailJob.ForAlarmGroup();
            // a second group with its own recipient, and room for one alarm awaiting acknowledgement
            string second = MailServer.NewAddress("operator");
            Exec(job.Db, "INSERT INTO dbo.users (userName, admin, userEmail) VALUES ('second', 'N', @p0)", second);
            Exec(job.Db, "INSERT INTO dbo.notificationGroup (groupName, emailSubject, groupType, emailTypeGroup, acknowledgeTimeout, idSite) VALUES ('Freezers', '[Lab]', 3, 1, '01:00:00', 1)");
            Exec(job.Db, "INSERT INTO dbo.notificationRecipient (Notification_idNotificationGroup, Users_idUser) VALUES (2, 2)");
            Exec(job.Db, "INSERT INTO dbo.notificationAlarm (Notification_idNotificationGroup, Sensor_sensorSerialNo, AlarmLog_alarmType) VALUES (2, 1, @p0)", (int)DBAlarmlogAlarmType.AlarmHighLevel);
            // Setup.XML is written into the app data folder of "EmailBufferJob", the same name
            // RunAsService is given below. It allows one alarm in the buffer of those awaiting
            // acknowledgement, and two groups are notified.
            System.IO.File.WriteAllText(System.IO.Path.Combine(IsolatedApp.AppData("EmailBufferJob"), "Setup.XML"),
                "<?xml version=\"1.0\"?><Setup><MaxEmailNotificationBuffer>1</MaxEmailNotificationBuffer></Setup>");

            AlarmsHandlerTests.RunAsService("EmailBufferJob", job.Db, LevelAlarm);

            Assert.True(job.Mail.WaitForMessages(job.OperatorAddress, 1).Count == 1, "e-mail log:" + EmailLog(job.Db));
            // The second group must still get its mail although the buffer has room for only one
            // alarm.
            Assert.True(job.Mail.WaitForMessages(second, 1).Count == 1, "e-mail log:" + EmailLog(job.Db));
        }

        [Fact]
        public void HeartbeatMailIsSentAtItsTime()
        {
            KeyFolder();
            var job = new MailJob { Mail = MailServer.Endpoints, ServiceAddress = MailServer.NewAddress("alarms"), OperatorAddress = MailServer.NewAddress("operator") };
            // A bare database: no sensor or alarm, only the mail settings and one group.
            job.Db = TestDatabase.NewDatabase();
            MailSettings(job.Db, job.Mail, job.ServiceAddress);
            Exec(job.Db, "INSERT INTO dbo.users (userName, admin, userEmail) VALUES ('operator', 'N', @p0)", job.OperatorAddress);
            // Group type 2, with no acknowledgeTimeout or site.
            Exec(job.Db, "INSERT INTO dbo.notificationGroup (groupName, emailSubject, groupType, emailTypeGroup) VALUES ('Service watch', '[Lab]', 2, 1)");
            Exec(job.Db, "INSERT INTO dbo.notificationRecipient (Notification_idNotificationGroup, Users_idUser) VALUES (1, 1)");
            // the daily heartbeat, due a few seconds from now (local time, as the service reads it)
            while (DateTime.Now.TimeOfDay > new TimeSpan(23, 59, 50))
                Thread.Sleep(1000);
            // The loop above keeps this before midnight. At 23:59:57, due would be 1.00:00:02, and
            // rebuilding it from Hours, Minutes and Seconds below would give 00:00:02, a time
            // already passed today.
            TimeSpan due = DateTime.Now.TimeOfDay.Add(TimeSpan.FromSeconds(5));
            // Drops the fraction of a second: 14:03:27.640 plus 5 s is stored as 14:03:32.
            Exec(job.Db, "UPDATE dbo.notificationEmailGlobalSettings SET heartbeatEnable = 1, heartbeatTime = @p0", new TimeSpan(due.Hours, due.Minutes, due.Seconds));

            AlarmsHandlerTests.RunAsService("AlarmJob", job.Db, job.Heartbeat);

            // Exactly one mail: the heartbeat goes out once.
            MimeMessage mail = Assert.Single(job.Mail.Read(job.OperatorAddress));
            Assert.Equal("[Lab] Heartbeat", mail.Subject);
            Assert.Contains("running", mail.TextBody);
        }

        [Fact]
        public void AcknowledgementWithinASecondIsConfirmedToTheGroupOnce()
        {
            var job = MailJob.ForAlarmGroup();
            Exec(job.Db, "UPDATE dbo.notificationGroup SET confirmAcknowledge = 1");

            AlarmsHandlerTests.RunAsService("AlarmJob", job.Db, AcknowledgedBySmsThenTwoReceivePasses);

            // the alarm mail, then one confirmation however many passes run
            Assert.True(Convert.ToInt32(Scalar(job.Db, "SELECT COUNT(*) FROM dbo.emailLog WHERE emailEntry LIKE 'Sent%'")) == 2, "e-mail log:" + EmailLog(job.Db));
        }

        /// <summary>Raises the alarm, acknowledges it as the SMS handler does (its time to the millisecond), then runs the receive pass twice.</summary>
        private static void AcknowledgedBySmsThenTwoReceivePasses(string db)
        {
            using (CAlarmsHandlerLib handler = AlarmsHandlerTests.NewHandler(db))
            {
                RaiseLevelAlarm(db, handler);
                // One second ahead of now, so the acknowledgement is later than the alarm.
                DateTime later = DateTime.UtcNow.AddSeconds(1);
                // Moves the time to the middle of its second: for example, 10:00:05.200 gains 0.3
                // s and becomes 10:00:05.500, a time with a fraction of a second. There is no
                // WHERE clause, so every alarmlog row is marked acknowledged.
                Exec(db, "UPDATE dbo.alarmlog SET alarmAcknowledged = 1, alarmAcknowledgedBy = 'operator', alarmAcknowledgedDateTime = @p0",
                    later.AddTicks(TimeSpan.TicksPerSecond / 2 - later.Ticks % TimeSpan.TicksPerSecond));
                ReceivePass(handler);
                // The second pass finds the same acknowledgement; the test expects it not to be
                // confirmed again.
                ReceivePass(handler);
            }
        }

        private static void LevelAlarm(string db)
        {
            using (CAlarmsHandlerLib handler = AlarmsHandlerTests.NewHandler(db))
            {
                // The handler is disposed as soon as both readings have been handed to it.
                RaiseLevelAlarm(db, handler);
            }
        }

        /// <summary>Two readings above the high level, as 047 hands them to the alarms handler.</summary>
        private static void RaiseLevelAlarm(string db, CAlarmsHandlerLib handler)
        {
            DateTime now = DateTime.UtcNow;
            // Sensor 1's readings two minutes and one minute ago, passed through
            // AlarmsHandlerTests.WriteReading, 35.0 then 36.0.
            AlarmsHandlerTests.WriteReading(db, handler, 1, now.AddMinutes(-2), 35.0);
            AlarmsHandlerTests.WriteReading(db, handler, 1, now.AddMinutes(-1), 36.0);
        }
    }
}
