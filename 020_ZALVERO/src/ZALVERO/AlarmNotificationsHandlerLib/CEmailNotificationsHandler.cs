/*
 * Sends alarm, system-event, heartbeat and data-integrity notifications by email, either through a
 * Graph mail service when the EnableEntra setting is on or through SMTP otherwise, and turns
 * emailed replies into alarm acknowledgements. NewAlarm builds a plain-text body per notification
 * group from database rows, sends it, and, when replies can be received, stores the CNotification
 * in Notifications under a GUID that is printed in the body next to this server's own GUID. A
 * one-minute timer started by StartMonitoring reads the mailbox, matches replies by those two
 * GUIDs and writes the acknowledgement to alarmlog, then mails confirmations for acknowledged
 * alarms. Read positions are kept across runs in application settings, a database column and a
 * small file. An AutoResetEvent keeps mailbox reads from overlapping, and separate lock objects do
 * the same for replies, confirmations and system messages.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Xml;
using ChannelCalculations = ZALVERO.ChannelCalculations;
using MailKit;
using MimeKit;
using MimeKit.Cryptography;
using ServiceLogging;
using DatabaseTypes = ZALVERO.WebLogDatabaseTypes.DatabaseTypes;
using DBAlarmlogAlarmType = ZALVERO.WebLogDatabaseTypes.DBAlarmlogAlarmType;
using ACTIVITYTYPE = ZALVERO.WebLogDatabaseTypes.ACTIVITYTYPE;
using AlarmStatus = ZALVERO.WebLogDatabaseTypes.ALARMSTATUS;
using SensorDefinitions = ZALVERO.SensorDefinitions;
using ZALVERO.EmailClient;
using ZALVERO.MSGraphEmailLibrary;
using ZALVERO.WebLogDatabaseTypes;


namespace ZALVERO.AlarmNotificationsHandlerLib
{
    /// <summary>
    /// Sends alarm and system notifications by email and handles acknowledgement replies.
    /// </summary>
    internal class CEmailNotificationsHandler : CNotificationsHandler
    {
        #region Constants
        /// <summary>
        /// Used for every date shown in a body: two-digit day, abbreviated month name, four-digit
        /// year and 24-hour time. MMM follows the thread culture, which is why the timer callbacks
        /// set the culture before building text.
        /// </summary>
        private const string DATE_FORMAT = "dd/MMM/yyyy HH:mm:ss";
        #endregion

        #region Fields
        /// <summary>
        /// Taken with Monitor.TryEnter in ProcessAcknowledgedAlarms, so a timer tick that arrives
        /// while a previous pass is still running skips the pass instead of waiting.
        /// </summary>
        private readonly object ackLockObject = new object();
        /// <summary>
        /// Taken with Monitor.TryEnter in ProcessEmailReplies; an overlapping tick skips reply
        /// processing instead of queuing behind it.
        /// </summary>
        private readonly object repliesLockObject = new object();
        /// <summary>
        /// Taken with a blocking lock in ProcessSystemMessages, so concurrent calls run one after
        /// another rather than being skipped.
        /// </summary>
        private readonly object systemMessagesLockObject = new object();
        /// <summary>
        /// Starts signalled. ReadMail and ReadEntraMail wait up to five seconds for it and signal
        /// it again in their finally blocks, so only one mailbox read runs at a time. If a wait
        /// keeps failing, readingEmailTimeout forces it open.
        /// </summary>
        private readonly AutoResetEvent readingEmailEvent = new AutoResetEvent(true);
        /// <summary>
        /// Set by Dispose. ProcessEmailReplies checks it before starting and between messages, so a
        /// reply batch stops once the handler is disposed.
        /// </summary>
        private bool bDisposed = false;
        /// <summary>
        /// Snapshot of the compliance flag taken in the constructor. ProcessDataIntegrityMessages
        /// does nothing while it is false, and a later change is only seen by a new instance.
        /// </summary>
        private bool bValidated = false;
        /// <summary>
        /// Local-time lower bound for mailbox reads. Only messages dated after it are accepted, it
        /// moves to the newest accepted message after each batch, and Dispose saves it to settings.
        /// </summary>
        private DateTime dtLastReceive;
        /// <summary>
        /// Compared with alarmlog.alarmAcknowledgedDateTime, which ProcessEmailReplies writes in
        /// UTC. Each pass moves it to the newest acknowledgement time it sees, and it is saved to
        /// settings when it changes and on Dispose.
        /// </summary>
        private DateTime lastAcknowledgedAlarmDate;
        private int iIMAPSequenceNo;
        /// <summary>
        /// Upper limit on how many notifications NewAlarm keeps in Notifications for reply
        /// matching. LoadEmailQueueSize sets it, with 50 as the default.
        /// </summary>
        private int emailNotificationBufferSize;
        /// <summary>
        /// Null until a wait on readingEmailEvent first fails. It then holds a deadline 15 minutes
        /// later, after which the next failed wait forces the event open and clears it again.
        /// </summary>
        private DateTime? readingEmailTimeout = null;
        /// <summary>
        /// Created in StartMonitoring and disposed in Dispose; it stays null if monitoring was
        /// never started.
        /// </summary>
        private System.Timers.Timer timerRxEmail;
        #endregion

        #region Constructors

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sDBConnection"></param>
        public CEmailNotificationsHandler(string sDBConnection)
            :
            base(sDBConnection, "dbo.notificationEmailGlobalSettings")
        {
            // Initialise the serverID if necessary.
            if (Properties.Settings.Default.EmailServerID == Guid.Empty)
            {
                // The server GUID is created once and saved, so it survives restarts. It is
                // written into every email that expects a reply, and ReadMail and ReadEntraMail
                // drop replies that carry any other value. Replacing it would leave replies to
                // earlier emails unmatched.
                Properties.Settings.Default.EmailServerID = Guid.NewGuid();
                Properties.Settings.Default.Save();
            }

            iIMAPSequenceNo = Properties.Settings.Default.IMAPSequenceNo;
            // The saved receive position is local time, read with DateTime.Now below, while the
            // acknowledgement position is compared with DateTime.UtcNow.
            dtLastReceive = Properties.Settings.Default.EmailLastReceiveDate;
            // A saved position more than a day old is replaced by now. For example, after a
            // three-day stop, replies that arrived during those days are not read back and acted
            // on.
            if (dtLastReceive < DateTime.Now.AddDays(-1))
            {
                dtLastReceive = DateTime.Now;
            }

            // Must run before any NewAlarm call, because NewAlarm compares the queue size against
            // emailNotificationBufferSize.
            LoadEmailQueueSize();

            lastAcknowledgedAlarmDate = Properties.Settings.Default.EmailLastAcknowledgedAlarmDate;
            // Same one-day limit for confirmations: after a long stop, acknowledgements older than
            // a day are not confirmed by email.
            if (lastAcknowledgedAlarmDate < DateTime.UtcNow.AddDays(-1))
            {
                lastAcknowledgedAlarmDate = DateTime.UtcNow;
            }

            bValidated = TELLERA.FeatureService.FeatureAuthorisation.IsCompliant;
        }        	

        #endregion

        #region Methods
        /// <summary>
        ///  Kicks off Email timers responsible for notification and acknowledgement tasks
        /// </summary>
        public void StartMonitoring()
        {
            // The heartbeat timer is handed SendHeartbeatMail as its callback.
            // ProcessSystemMessages calls the same method again, either when no system group
            // exists or when the application-start event is seen.
            SetHeartbeatTimer(SendHeartbeatMail);
            // Polls every 60000 ms, that is once a minute. System.Timers.Timer raises Elapsed on
            // pool threads, and a slow pass can overlap the next tick, which is what the TryEnter
            // locks guard against.
            timerRxEmail = new System.Timers.Timer(60000);
            timerRxEmail.Elapsed += timerRxEmail_Elapsed;
            timerRxEmail.Enabled = true;
        }

        /// <summary>
        /// Writes a log entry in English and Localised languages.
        /// </summary>
        /// <param name="entryLoc">localised string for the event log entry</param>
        /// <param name="entryEng">English string for the event log entry</param>
        private void WriteEmailLogEntry(string entryLoc, string entryEng)
        {
            // Writes to the email log without user or site details. It is used for error and
            // status lines that are not tied to particular recipients.
            DataAccess.WriteEmailLogEntry(dbConnection, entryLoc, entryEng);
        }

        /// <summary>
        /// Writes a log entry in English and Localised languages.
        /// </summary>
        /// <param name="entryLoc">localised string for the event log entry</param>
        /// <param name="entryEng">English string for the event log entry</param>
        private void WriteEmailLogEntry(string entryLoc, string entryEng, List<int> userIDs, int siteID)
        {
            // Same as the overload above, but the entry is also linked to the given user IDs and
            // site. SendEmail and the acknowledgement path use it so the log shows who was emailed
            // or who replied.
            DataAccess.WriteEmailLogEntry(dbConnection, entryLoc, entryEng, userIDs, siteID);
        }

        private void timerRxEmail_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Pool threads do not carry the configured culture, so it is set here before any LocRM
            // lookup or DATE_FORMAT formatting in this tick.
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = cultureInfo;

            try
            {
                // Replies run first, so an acknowledgement written from a reply in this tick is
                // picked up by ProcessAcknowledgedAlarms in the same tick, because its UTC time is
                // newer than lastAcknowledgedAlarmDate.
                ProcessEmailReplies();
            }
            finally
            {
                // In the finally block, so confirmations are still processed when reply handling
                // throws. The exception is then passed on out of the handler after this call.
                ProcessAcknowledgedAlarms();
            }
        }

        /// <summary>
        /// This method is the entry point for a new alarm trigger from another application and will send a notification 
        /// to all contacts associated with the alarm.
        /// </summary>
        /// <param name="sensorDBSN"></param>
        /// <param name="iIdAlarmLog"></param>
        /// <param name="eDBAlarmlogAlarmType"></param>
        /// <param name="alarmTime">The UTC time</param>
        /// <param name="emailNotificationGroups"></param>
        internal void NewAlarm(int sensorDBSN, int iIdAlarm, int iIdAlarmLog, int iIDSensorData, DBAlarmlogAlarmType eDBAlarmlogAlarmType,
            DateTime alarmTime, List<int> emailNotificationGroups)
        {
            bool emailEnabled;
            // -1 stands for no site. It is passed to SendEmail and into the notification when the
            // group row has a null idSite.
            int siteID = -1;
            // Starts as the UTC alarm time and is converted to the site's local time only when the
            // group row carries both a site name and a time zone id.
            DateTime displayTime = alarmTime;
            CNotification notification;

            // The threshold value and its period text stay NaN and empty unless a channel alarm's
            // level columns fill them. The threshold line is only written when value is not NaN.
            float value = float.NaN;
            string periodStr = string.Empty;

            // One connection and command serve every group. The connection is opened at the start
            // of each group's queries and closed before that group's email is sent, so no
            // connection is held during SMTP or Graph calls.
            using (SqlConnection connection = new SqlConnection(dbConnection))
            using (SqlCommand command = new SqlCommand(string.Empty, connection))
            using (SqlDataAdapter adapter = new SqlDataAdapter(string.Empty, connection))
            {
                try
                {
                    // Replies can only be processed when a way of receiving email is configured.
                    EntraSettings entraSettings = CommonDataAccess.GetEntraSettings(dbConnection);

                    // emailEnabled decides whether alarms can be acknowledged by reply. With the
                    // Graph service, receiving is assumed to be available. Otherwise a non-blank
                    // receiveServer setting is required, so a null, DBNull or whitespace value
                    // turns replies off for every group.
                    if (entraSettings.EnableEntra)
                    {
                        entraSettings.ClientSecret = DecryptPassword(entraSettings.ClientSecret);
                        emailEnabled = true;
                    }
                    else
                    {
                        command.CommandText = "SELECT TOP 1 receiveServer FROM dbo.notificationEmailGlobalSettings;";
                        connection.Open();
                        object receiveServer = command.ExecuteScalar();
                        emailEnabled = receiveServer != null && !(receiveServer is DBNull) && !string.IsNullOrWhiteSpace((string)receiveServer);
                        connection.Close();
                    }

                    // Each group gets its own CNotification, GUID and email. For example, an alarm
                    // linked to three groups produces three emails, and up to three queued
                    // notifications with different IDs.
                    foreach (int groupID in emailNotificationGroups)
                    {
                        bool ccContacts;

                        // Column ordinals used below: 0 groupName, 1 emailSubject, 2
                        // acknowledgeTimeout, 3 resetOnAck, 4 confirmAcknowledge, 5
                        // roundRobinEnable, 6 roundRobinTimeout, 7 idSite, 8 siteName, 9 timeZone.
                        // Reordering the select list breaks the reads that follow.
                        command.CommandText =
                            "SELECT NG.groupName, NG.emailSubject, NG.acknowledgeTimeout, NG.resetOnAck, NG.confirmAcknowledge, NG.roundRobinEnable, NG.roundRobinTimeout, NG.idSite, ST.siteName, ST.timeZone " +
                            " FROM dbo.notificationGroup NG, dbo.sites ST" +
                            " WHERE idNotificationGroup = " + groupID.ToString(CultureInfo.InvariantCulture) +
                            " AND (NG.idSite IS NULL OR NG.idSite = ST.idSites)";

                        connection.Open();

                        using (SqlDataReader reader = command.ExecuteReader())
                        {
                            reader.Read();
                            // A null idSite becomes -1. The value is kept on the notification and
                            // later used for log entries and reply emails about this alarm.
                            siteID = reader.IsDBNull(7) ? -1 : reader.GetInt32(7);

                            // The type of notification is chosen from the row: round robin when
                            // enabled, a timed notification when only acknowledgeTimeout is set,
                            // and otherwise a plain one with no callback.
                            if (reader.GetBoolean(5)) // if roundRobinEnable
                            {
                                // A round-robin group needs both the acknowledge timeout and the
                                // round-robin timeout. A null in either throws
                                // ArgumentNullException, which the ArgumentException handler at
                                // the end catches, so the remaining groups are not processed.
                                if (reader.IsDBNull(2) || reader.IsDBNull(6))
                                {
                                    throw new ArgumentNullException("dbo.notificationGroup row: " + groupID.ToString(CultureInfo.InvariantCulture) +
                                        " contains invalid null field(s) for a Round Robin alarm group.");
                                }

                                // Both timeout callbacks are passed in here. Later contacts are
                                // then reached through SendNextRoundRobin rather than from this
                                // method.
                                notification = new CRoundRobinNotification(iIdAlarmLog, reader.GetTimeSpan(2), AckTimeoutCallback,
                                    reader.GetBoolean(4), reader.GetBoolean(3), reader.GetTimeSpan(6), RoundRobinTimeoutCallback, siteID);
                                // Round-robin notifications are queued whenever replies can be
                                // received, whatever the timeout length.
                                ccContacts = emailEnabled;
                            }
                            else if (!reader.IsDBNull(2)) // if acknowledgeTimeout
                            {
                                notification = new CNotification(iIdAlarmLog, reader.GetTimeSpan(2), AckTimeoutCallback,
                                    reader.GetBoolean(4), reader.GetBoolean(3), siteID);
                                // For example, an acknowledgeTimeout of five minutes with
                                // receiving configured queues the notification and adds reply
                                // instructions. A timeout of zero sends the same text as
                                // information only and queues nothing.
                                ccContacts = emailEnabled && reader.GetTimeSpan(2) > TimeSpan.FromSeconds(0); // if acknowledgeTimeout == 0 then send all positive alarm emails
                            }
                            else
                            {
                                // Without an acknowledge timeout there is no callback and no
                                // queuing; the email is informational only.
                                notification = new CNotification(iIdAlarmLog, new TimeSpan(), null, false, false, siteID);
                                ccContacts = false;
                            }

                            // A group subject gets a trailing space so the sensor name text can be
                            // added to it later. A null subject starts as empty.
                            notification.sSubject = (reader.IsDBNull(1) ?
                                notification.sSubject = string.Empty : reader.GetString(1) + " ");

                            // The body starts with the group line. Site, sensor, channel, reading,
                            // type, level and date lines are added below in a fixed order.
                            notification.sBody = String.Format(LocRM.GetString("AlertGroup"), reader.GetString(0)) + System.Environment.NewLine;

                            if (!reader.IsDBNull(8))
                            {
                                notification.sBody += String.Format(LocRM.GetString("SiteName"), reader.GetString(8)) + System.Environment.NewLine;

                                if (!reader.IsDBNull(9))
                                {
                                    // The time zone column holds an id for
                                    // TimeZoneInfo.FindSystemTimeZoneById, and the UTC alarm time
                                    // is converted into that zone for display.
                                    displayTime = TimeZoneInfo.ConvertTimeFromUtc(alarmTime, TimeZoneInfo.FindSystemTimeZoneById(reader.GetString(9)));
                                }
                            }
                        }

                        if (ccContacts)
                        {
                            // When the queue is full the alarm is still emailed, but without reply
                            // instructions, and the event is logged. For example, with a size of
                            // 50 and 50 notifications already queued, the next one is sent as
                            // information only.
                            if (Notifications.Count >= emailNotificationBufferSize)
                            {
                                WriteEmailLogEntry(String.Format(LocRM.GetString("EmailListFullWarn"), emailNotificationBufferSize, iIdAlarmLog),
                                    String.Format(LocRM.GetString("EmailListFullWarn", CultureInfo.InvariantCulture), emailNotificationBufferSize, iIdAlarmLog));
                                ccContacts = false;
                            }
                            else if (!Notifications.TryAdd(notification.Identifier, notification))
                            {
                                CLogIF.WriteEventLogEntry("failed to add Email Notification to queue.", EventLogEntryType.Error, 21001);
                            }
                        }

                        // A sensor that is not in the table throws ArgumentException, which ends
                        // processing for this and the remaining groups.
                        command.CommandText =
                            "SELECT HardwareSerialNo, sensorName FROM dbo.sensor WHERE sensorSerialNo = " + sensorDBSN.ToString(CultureInfo.InvariantCulture);

                        using (SqlDataReader reader = command.ExecuteReader())
                        {
                            if (!reader.Read())
                                throw new ArgumentException("SensorDBSN: " + sensorDBSN.ToString(CultureInfo.InvariantCulture) + " not found in Sensor table.");

                            // The sensor name goes into both the body and the subject. The
                            // hardware serial number goes into the body only.
                            if (!reader.IsDBNull(1))
                            {
                                string sensorName = reader.GetString(1);
                                notification.sBody += string.Format(LocRM.GetString("SensorName"), sensorName) + System.Environment.NewLine;
                                notification.sSubject += string.Format(LocRM.GetString("SensorName"), sensorName);
                            }

                            if (!reader.IsDBNull(0))
                            {
                                notification.sBody += string.Format(LocRM.GetString("SensorSN"), reader.GetString(0)) + System.Environment.NewLine;
                            }
                        }

                        string unit = string.Empty;
                        int channel = 0;
                        bool needsUnitsCenversion = false;
                        SensorDefinitions.ChannelType channelType = 0;
                        CommonDataAccess.ParameterUnits parameterUnits;

                        // Digital and hardware alarms get a single label line. Channel alarms get
                        // channel, parameter, reading and level details. Other alarm types add
                        // nothing here.
                        if (eDBAlarmlogAlarmType == DBAlarmlogAlarmType.DBDigital)
                        {
                            notification.sBody += LocRM.GetString("Digital") + System.Environment.NewLine;
                        }
                        else if (eDBAlarmlogAlarmType == DBAlarmlogAlarmType.DBHardwareMulti
                            || eDBAlarmlogAlarmType == DBAlarmlogAlarmType.DBHardwareSingle)
                        {
                            notification.sBody += LocRM.GetString("Hardware") + System.Environment.NewLine;
                        }
                        else if (DatabaseTypes.IsChannelAlarm(eDBAlarmlogAlarmType))
                        {
                            // The level columns come from AlarmLevelColumns for this alarm type,
                            // so the reader may have three, four or five fields. The FieldCount
                            // checks below cope with each of these.
                            command.CommandText = "SELECT idSensorProperties, channelNumber, idSensorType, " +
                                                   $"{DatabaseTypes.AlarmLevelColumns(eDBAlarmlogAlarmType)} " +
                                                   " FROM dbo.alarm AM JOIN dbo.sensor SN ON AM.Sensor_sensorSerialNo = SN.sensorSerialNo" +
                                                   " WHERE idAlarm = " + iIdAlarm.ToString(CultureInfo.InvariantCulture);

                            using (SqlDataReader reader = command.ExecuteReader())
                            {
                                reader.Read();
                                int sensorpropertiesid = reader.GetInt32(0);
                                channel = reader.GetInt32(1);
                                // The parameter units for this sensor channel drive the title, the
                                // unit text and the decision to convert units.
                                parameterUnits = DataAccess.GetParameterUnits(dbConnection, sensorpropertiesid, sensorDBSN, channel);

                                notification.sBody += string.Format(LocRM.GetString("EmailChanNo"), channel) + Environment.NewLine;
                                string title = ChannelCalculations.UnitsConversions.GetTitle(parameterUnits);
                                notification.sBody += string.IsNullOrWhiteSpace(title)
                                    ? string.Format(LocRM.GetString("Parameter"), LocRM.GetString("ENHNotSet"))
                                    : string.Format(LocRM.GetString("Parameter"), title);

                                // Ordinal 3 is the threshold and ordinal 4, when present, is a
                                // period that is added after the level line.
                                if (reader.FieldCount > 3 && !reader.IsDBNull(3))
                                {
                                    value = reader.GetFloat(3);

                                    if (reader.FieldCount > 4 && !reader.IsDBNull(4))
                                    {
                                        periodStr = String.Format(LocRM.GetString("Period"), reader.GetInt32(4).ToString());
                                    }
                                }

                                // sensorDefs is indexed by sensor type and then by a zero-based
                                // channel, while channel numbers start at 1; channel 1 reads entry
                                // 0. The channel type only chooses the resource prefix for the
                                // alarm type text.
                                channelType = sensorDefs[reader.GetInt32(2)][channel - 1].type;
                            }

                            float sensorReading;

                            // An iIDSensorData of -1 means no sample is linked. The reading then
                            // stays NaN and no reading line or unit conversion happens.
                            if (iIDSensorData > -1)
                            {
                                // The data column name is built from the channel number; for
                                // example, channel 3 reads channel3_Data.
                                command.CommandText = "SELECT channel" + channel.ToString(CultureInfo.InvariantCulture) +
                                    "_Data FROM dbo.sensordata WHERE idSensorData = " + iIDSensorData.ToString(CultureInfo.InvariantCulture);

                                object scalar = command.ExecuteScalar();

                                if (scalar != null && !(scalar is DBNull))
                                {
                                    // The unboxing cast needs the column to arrive as a
                                    // single-precision float. A boxed double would throw
                                    // InvalidCastException here.
                                    sensorReading = (float)scalar;
                                }
                                else
                                {
                                    sensorReading = float.NaN;
                                }
                            }
                            else
                            {
                                sensorReading = float.NaN;
                            }


                            notification.sBody += Environment.NewLine;

                            // Unit text comes from the parameter units. Calibration units may then
                            // replace it, but only when a reading exists.
                            unit = ChannelCalculations.UnitsConversions.GetUnits(parameterUnits);

                            if (float.IsNaN(sensorReading) == false)
                            {
                                // Because this block runs only for a real reading,
                                // needsUnitsCenversion stays false otherwise, and the threshold
                                // below is then shown in the unconverted unit.
                                CommonDataAccess.ReplaceWithCalUnits(dbConnection, sensorDBSN, channel, ref unit);
                                needsUnitsCenversion = ChannelCalculations.UnitsConversions.NeedUnitsCenversion(parameterUnits, unit);
                                if (needsUnitsCenversion)
                                {
                                    // The reading is converted with false as the last argument.
                                    // The threshold conversion below passes true only for
                                    // DBLevelLow.
                                    sensorReading = ChannelCalculations.UnitsConversions.UnitsConversion(sensorReading, unit, false);
                                }
                                notification.sBody += string.Format(LocRM.GetString("SensorReading"), sensorReading.ToString("F2"), unit) +
                                    System.Environment.NewLine;
                            }
                        }

                        // Resource keys are this prefix plus the enum name. For example,
                        // DBLevelLow on a non-digital channel looks up DBNATDBLevelLow, while
                        // digital input or output channels use the DBDAT prefix.
                        string logKey = "DBNAT";
                        if ((channelType == SensorDefinitions.ChannelType.DIGITAL_OUTPUT) || (channelType == SensorDefinitions.ChannelType.DIGITAL_INPUT))
                        {
                            logKey = "DBDAT";
                        }

                        notification.sBody += string.Format(LocRM.GetString("AlarmType"), LocRM.GetString(logKey + eDBAlarmlogAlarmType.ToString())) + Environment.NewLine;


                        if (float.IsNaN(value) == false)
                        {
                            if (needsUnitsCenversion)
                            {
                                value = ChannelCalculations.UnitsConversions.UnitsConversion(value, unit, (eDBAlarmlogAlarmType == DBAlarmlogAlarmType.DBLevelLow));
                            }
                            // Levels and readings are shown with two decimals through F2, followed
                            // by the unit and any period text.
                            notification.sBody += string.Format(LocRM.GetString("AlarmLevel"), value.ToString("F2"), unit) + periodStr + Environment.NewLine;
                        }


                        // displayTime is still UTC here unless a site time zone was applied above.
                        notification.sBody += string.Format(LocRM.GetString("DateTime"), displayTime.ToString(DATE_FORMAT)) + Environment.NewLine;

                        // The reply block holds the two labels and GUIDs that ReadMail,
                        // ReadEntraMail and ProcessEmailReplies search for. Each takes the 36
                        // characters after a label, so label texts and the GUID formats must stay
                        // as written here.
                        if (ccContacts)
                        {
                            notification.sBody += Environment.NewLine +
                                    LocRM.GetString("EmailServerID") + " " + Properties.Settings.Default.EmailServerID.ToString() +
                                    Environment.NewLine +
                                    LocRM.GetString("EmailAlarmID") + " " + notification.Identifier.ToString() + Environment.NewLine +
                                    Environment.NewLine +
                                    (notification.ResetOnAck ? LocRM.GetString("EmailReplyToAckAndReset") : LocRM.GetString("EmailReplyToAck")) +
                                    Environment.NewLine;
                        }

                        // Recipients are read in roundRobinPriority order, and rows with a null
                        // email address are skipped.
                        command.CommandText =
                            "SELECT NR.Users_idUser, U.userEmail FROM dbo.notificationRecipient NR JOIN dbo.users U " +
                            "ON NR.Users_idUser = U.idUser WHERE NR.Notification_idNotificationGroup = " + groupID.ToString(CultureInfo.InvariantCulture) +
                            " ORDER BY NR.roundRobinPriority;";

                        using (SqlDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                if (!reader.IsDBNull(1)) // email address
                                {
                                    notification.AddEmailContact(reader.GetString(1), reader.GetInt32(0));
                                }
                            }
                        }

                        // Closed before sending. SendEmail opens its own connections when it needs
                        // settings.
                        connection.Close();

                        // A round-robin alarm goes first to the single contact returned by
                        // NextContact. Later contacts are emailed through SendNextRoundRobin.
                        if (notification is CRoundRobinNotification)
                        {
                            List<CContact> contacts = new List<CContact>();
                            contacts.Add(((CRoundRobinNotification)notification).NextContact);
                            SendEmail(notification.sSubject, notification.sBody, siteID, contacts);
                        }
                        else
                        {
                            // For other notifications, every contact of the group is a recipient
                            // of the same message.
                            SendEmail(notification.sSubject, notification.sBody, siteID, notification.Contacts);
                        }
                    }
                }
                catch (ArgumentException ex)
                {
                    // Argument and SQL errors are written to the event log and end the loop, so
                    // groups after the failing one get no email for this alarm.
                    CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 21001);
                }
                catch (SqlException ex)
                {
                    CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 21001);
                }
            }
        }

        /// <summary>
        /// Sends an email to all associated contacts.
        /// </summary>
        /// <param name="sSubject"></param>
        /// <param name="sBody"></param>
        /// <param name="iIdSite"></param>
        /// <param name="Contacts"></param>
        private void SendEmail(string sSubject, string sBody, int iIdSite, List<CContact> Contacts)
        {
            // Collects the recipients' user IDs so the before-send and sent log entries are linked
            // to them.
            List<int> auditLogUserIDs = new List<int>();
            List<string> Addresses = new List<string>();

            try
            {
                // Check for the entra settings first
                EntraSettings entraSettings = ZALVERO.WebLogDatabaseTypes.CommonDataAccess.GetEntraSettings(dbConnection);

                if (entraSettings.EnableEntra)
                {
                    // Decrypt the client secret to use
                    entraSettings.ClientSecret = DecryptPassword(entraSettings.ClientSecret);

                    // Load the graph email send service
                    GraphEmailService graphService = new GraphEmailService(entraSettings);

                    // Setup email addresses and get audit log users
                    foreach (CContact contact in Contacts)
                    {
                        Addresses.Add(contact.sPhoneNumberOrAddress);
                        auditLogUserIDs.Add(contact.iUserID);
                    }

                    // Log the message about to be sent
                    string contentline = sSubject + CultureInfo.CurrentCulture.TextInfo.ListSeparator + sBody.Replace("\r\n", "|");

                    if (contentline.Last() == '|') { contentline = contentline.Remove(contentline.Length - 1); }

                    WriteEmailLogEntry(LocRM.GetString("BeforeSend") + CultureInfo.CurrentCulture.TextInfo.ListSeparator + contentline,
                        LocRM.GetString("BeforeSend", CultureInfo.InvariantCulture) + CultureInfo.InvariantCulture.TextInfo.ListSeparator + contentline, auditLogUserIDs, iIdSite);

                    // Send the email
                    bool emailSent = Task.Run(() => graphService.SendEmailAsync(entraSettings, sSubject, sBody, Addresses, new List<(MemoryStream, string)>())).GetAwaiter().GetResult();

                    // Sent is logged only when the service reports success. A false result leaves
                    // only the BeforeSend entry.
                    if (emailSent)
                    {
                        WriteEmailLogEntry(LocRM.GetString("Sent") + CultureInfo.CurrentCulture.TextInfo.ListSeparator + contentline,
                        LocRM.GetString("Sent", CultureInfo.InvariantCulture) + CultureInfo.InvariantCulture.TextInfo.ListSeparator + contentline, auditLogUserIDs, iIdSite);
                    }
                }
                else
                {
                    string serverString;
                    int port;
                    string from;
                    string bcc;
                    string smtpUsername;
                    string smtpPassword;
                    ZALVERO.EmailClient.TlsOption overSSL;

                    // The first row of notificationEmailGlobalSettings holds SMTP server, sender,
                    // BCC, credentials and TLS option. A missing row throws ArgumentException,
                    // which the handlers below log.
                    using (SqlConnection connection = new SqlConnection(dbConnection))
                    using (SqlCommand command = new SqlCommand("SELECT TOP 1 SMTPServer, fromAddress, BCCAddress, SMTPUsername, SMTPPassword, SMTPOverSSL " +
                                                            "FROM notificationEmailGlobalSettings", connection))
                    {
                        connection.Open();
                        using (SqlDataReader reader = command.ExecuteReader())
                        {
                            if (!reader.Read())
                            {
                                throw new ArgumentException("notificationEmailGlobalSettings row not found in database.");
                            }

                            serverString = reader.GetString(0);
                            from = reader.GetString(1);
                            // BCC is left out when it is null or equal to the sender address, so
                            // the sender is not also copied in.
                            bcc = (reader.IsDBNull(2) || reader.GetString(2) == from) ? string.Empty : reader.GetString(2);
                            smtpUsername = reader.IsDBNull(3) ? string.Empty : reader.GetString(3);
                            // A null or empty stored password means no password. Otherwise it is
                            // decrypted, and DecryptPassword gives null if that fails.
                            smtpPassword = (reader.IsDBNull(4) || reader.GetString(4) == string.Empty) ? string.Empty : DecryptPassword(reader.GetString(4));
                            // The stored integer is cast to TlsOption. It sets the transport
                            // security and, when no port is given, the default port.
                            overSSL = (ZALVERO.EmailClient.TlsOption)reader.GetInt32(5);
                        }

                        connection.Close();
                    }

                    // A server value like name:587 is split into host name and port 587. A
                    // non-numeric part after the colon falls back to the TlsOption default SMTP
                    // port, and so does a value without a colon.
                    if (serverString.Contains(':'))
                    {
                        if (!int.TryParse(serverString.Substring(serverString.IndexOf(':') + 1), out port))
                        {
                            port = overSSL.GetDefaultPort(ZALVERO.EmailClient.MailProtocol.Smtp);
                        }

                        serverString = serverString.Remove(serverString.IndexOf(':'));
                    }
                    else
                    {
                        port = overSSL.GetDefaultPort(ZALVERO.EmailClient.MailProtocol.Smtp);
                    }

                    // A plain-text MIME message. The from address is placed in the Sender header
                    // and every contact is added to To, so all recipients see each other.
                    MimeMessage message = new MimeMessage();

                    message.Subject = sSubject;

                    message.Body = new TextPart(MimeKit.Text.TextFormat.Plain)
                    {
                        Text = sBody
                    };

                    message.Sender = MailboxAddress.Parse(from);

                    if (!string.IsNullOrWhiteSpace(bcc))
                    {
                        message.Bcc.Add(MailboxAddress.Parse(bcc));
                    }

                    foreach (CContact contact in Contacts)
                    {
                        message.To.Add(MailboxAddress.Parse(contact.sPhoneNumberOrAddress));
                        auditLogUserIDs.Add(contact.iUserID);
                    }

                    string contentline = message.Subject + CultureInfo.CurrentCulture.TextInfo.ListSeparator + sBody.Replace("\r\n", "|");

                    if (contentline.Last() == '|') { contentline = contentline.Remove(contentline.Length - 1); }

                    WriteEmailLogEntry(LocRM.GetString("BeforeSend") + CultureInfo.CurrentCulture.TextInfo.ListSeparator + contentline,
                        LocRM.GetString("BeforeSend", CultureInfo.InvariantCulture) + CultureInfo.InvariantCulture.TextInfo.ListSeparator + contentline, auditLogUserIDs, iIdSite);

                    // Sends synchronously. Sent is logged only if this returns without an
                    // exception.
                    ZALVERO.EmailClient.SmtpEmailClient.SendEmail(serverString, port, overSSL, smtpUsername, smtpPassword, message);

                    WriteEmailLogEntry(LocRM.GetString("Sent") + CultureInfo.CurrentCulture.TextInfo.ListSeparator + contentline, 
                        LocRM.GetString("Sent", CultureInfo.InvariantCulture) + CultureInfo.InvariantCulture.TextInfo.ListSeparator + contentline, auditLogUserIDs, iIdSite);
                }
            }
            catch (ArgumentException ex)
            {
                // Failures in each listed type are written to both the email log and the event log
                // and are not rethrown, so a caller sending to several groups or events carries
                // on.
                WriteEmailLogEntry(LocRM.GetString("Error") + CultureInfo.CurrentCulture.TextInfo.ListSeparator + ex.Message,
                    LocRM.GetString("Error", CultureInfo.InvariantCulture) + CultureInfo.InvariantCulture.TextInfo.ListSeparator + ex.Message);
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 21002);
            }
            catch (AuthenticationException ex)
            {
                WriteEmailLogEntry(LocRM.GetString("Error") + CultureInfo.CurrentCulture.TextInfo.ListSeparator + ex.Message,
                    LocRM.GetString("Error", CultureInfo.InvariantCulture) + CultureInfo.InvariantCulture.TextInfo.ListSeparator + ex.Message);
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 21002);
            }
            catch (System.Net.Mail.SmtpException ex)
            {
                WriteEmailLogEntry(LocRM.GetString("Error") + CultureInfo.CurrentCulture.TextInfo.ListSeparator + ex.Message,
                    LocRM.GetString("Error", CultureInfo.InvariantCulture) + CultureInfo.CurrentCulture.TextInfo.ListSeparator + ex.Message);
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 21002);
            }
            catch (SqlException ex)
            {
                WriteEmailLogEntry(LocRM.GetString("Error") + CultureInfo.CurrentCulture.TextInfo.ListSeparator + ex.Message,
                    LocRM.GetString("Error", CultureInfo.InvariantCulture) + CultureInfo.CurrentCulture.TextInfo.ListSeparator + ex.Message);
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 21002);
            }
            catch (MailKit.Security.SslHandshakeException ex)
            {
                WriteEmailLogEntry(LocRM.GetString("Error") + CultureInfo.CurrentCulture.TextInfo.ListSeparator + ex.Message,
                    LocRM.GetString("Error", CultureInfo.InvariantCulture) + CultureInfo.CurrentCulture.TextInfo.ListSeparator + ex.Message);
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 21002);
            }
            catch (MailKit.Net.Smtp.SmtpCommandException ex)
            {
                WriteEmailLogEntry(LocRM.GetString("Error") + CultureInfo.CurrentCulture.TextInfo.ListSeparator + ex.Message,
                    LocRM.GetString("Error", CultureInfo.InvariantCulture) + CultureInfo.CurrentCulture.TextInfo.ListSeparator + ex.Message);
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 21002);
            }
            catch (MailKit.Net.Smtp.SmtpProtocolException ex)
            {
                WriteEmailLogEntry(LocRM.GetString("Error") + CultureInfo.CurrentCulture.TextInfo.ListSeparator + ex.Message,
                    LocRM.GetString("Error", CultureInfo.InvariantCulture) + CultureInfo.CurrentCulture.TextInfo.ListSeparator + ex.Message);
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 21002);
            }
        }

        /// <summary>
        /// Looks up a notification group's site and recipients, then hands the message to the
        /// four-argument SendEmail.
        /// </summary>
        private void SendEmail(string sSubject, string sBody, int iIdNotificationGroup)
        {
            List<CContact> contacts = new List<CContact>();
            int iIdSite = -1;

            try
            {
                using (SqlConnection connection = new SqlConnection(dbConnection))
                using (SqlCommand command = new SqlCommand("SELECT idSite FROM dbo.notificationGroup WHERE idNotificationGroup = " + iIdNotificationGroup.ToString(CultureInfo.InvariantCulture), connection))
                {
                    connection.Open();

                    // A null idSite leaves iIdSite at -1.
                    object scalar = command.ExecuteScalar();

                    connection.Close();

                    if (scalar != null && !(scalar is DBNull))
                    {
                        iIdSite = (int)scalar;
                    }

                    // Unlike NewAlarm, recipients are not ordered here, and users without an email
                    // address are skipped.
                    command.CommandText = "SELECT NR.Users_idUser, U.userEmail FROM dbo.notificationRecipient NR JOIN dbo.users U " +
                        " ON NR.Users_idUser = U.idUser WHERE Notification_idNotificationGroup = " + iIdNotificationGroup.ToString(CultureInfo.InvariantCulture);

                    connection.Open();

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            if (!reader.IsDBNull(1)) // email address
                            {
                                CContact contact = new CContact(reader.GetInt32(0), reader.GetString(1));
                                contacts.Add(contact);
                            }
                        }
                    }

                    // A group with no addressable recipients throws ArgumentException with a
                    // localised message. The general handler below records it in the event log
                    // only.
                    if (contacts.Count == 0)
                    {
                        throw new ArgumentException(String.Format(LocRM.GetString("NoRecipientEmailAddresses"), iIdNotificationGroup));
                    }
                }

                SendEmail(sSubject, sBody, iIdSite, contacts);
            }
            catch (SqlException ex)
            {
                WriteEmailLogEntry(LocRM.GetString("Error") + CultureInfo.CurrentCulture.TextInfo.ListSeparator + ex.Message,
                    LocRM.GetString("Error", CultureInfo.InvariantCulture) + CultureInfo.CurrentCulture.TextInfo.ListSeparator + ex.Message);
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 21003);
            }
            catch (Exception ex)
            {
                // The catch-all logs the message and any inner exception to the event log.
                // Failures inside the inner SendEmail are already handled there, so mostly lookup
                // errors arrive here.
                CLogIF.WriteEventLogEntry(ex.Message + "\n" + ex.InnerException, EventLogEntryType.Error, 21003);
            }
        }

        /// <summary>
        /// Scan for any newly triggered system events and send an email to the subscribed users
        /// if there is at least one enabled event.
        /// </summary>
        protected override void ProcessSystemMessages()
        {
            // The whole pass runs under the lock, so calls that overlap wait instead of reading
            // and advancing lastSystemMessage twice.
            lock (systemMessagesLockObject)
            {
                bool columnNameChanged = true;
                ACTIVITYTYPE activity;
                List<ACTIVITYTYPE> systemEvents = new List<ACTIVITYTYPE>();
                bool heartBeatEnable = false;
                DateTime dtCutoff;
                int iIdNotificationGroup;
                object scalar;
                string sgroupName;
                string emailSubject;

                using (SqlConnection connection = new SqlConnection(dbConnection))
                using (SqlCommand command = new SqlCommand(string.Empty, connection))
                    try
                    {
                        // Data-integrity mail runs first and on every pass, whether or not a
                        // system group exists.
                        ProcessDataIntegrityMessages();

                        // Uses the first group whose groupType and emailTypeGroup are both 1. With
                        // none, the heartbeat timer is reset and the pass ends without touching
                        // lastSystemMessage.
                        command.CommandText = "SELECT TOP 1 idNotificationGroup, groupName, emailSubject FROM dbo.notificationGroup WHERE groupType = 1 AND emailTypeGroup = 1";
                        connection.Open();

                        using (SqlDataReader reader = command.ExecuteReader())
                        {
                            if (!reader.Read())
                            {
                                SetHeartbeatTimer(SendHeartbeatMail);
                                return;
                            }

                            iIdNotificationGroup = reader.GetInt32(0);
                            sgroupName = reader.IsDBNull(1) ?
                                string.Empty : String.Format(LocRM.GetString("AlertGroup"), reader.GetString(1)) + System.Environment.NewLine;
                            emailSubject = reader.IsDBNull(2) ? string.Empty : reader.GetString(2) + " ";
                        }

                        connection.Close();

                        string sSubjectLine = emailSubject + LocRM.GetString("SMSystemEvent");

                        // The cutoff is stored in notificationEmailGlobalSettings. A null value
                        // starts one minute back, so a new install does not send old events.
                        command.CommandText = "SELECT TOP 1 lastSystemMessage FROM dbo.notificationEmailGlobalSettings";

                        connection.Open();
                        scalar = command.ExecuteScalar();
                        connection.Close();

                        if (scalar == null || scalar is DBNull)
                        {
                            dtCutoff = DateTime.UtcNow.AddMinutes(-1.0);
                        }
                        else
                        {
                            dtCutoff = (DateTime)scalar;
                        }

                        // The case of system clock change
                        if (dtCutoff < DateTime.UtcNow.AddDays(-1.0))
                        {
                            dtCutoff = DateTime.UtcNow.AddMinutes(-15.0);
                        }

                        // The query is built in pieces and ends with an open bracket. The loop
                        // below adds one test per subscribed activity type. The cutoff is
                        // formatted with the invariant culture and four fractional digits.
                        string commandString = "SELECT DISTINCT COALESCE(AL.activityNameLoc, AL.activityName), AL.activityDateTime, AL.idActivityType, " +
                            "CASE WHEN AL.idSites IS NULL THEN  NULL ELSE (SELECT S.timeZone FROM dbo.sites S WHERE S.idSites = AL.idSites) END " +
                             "FROM dbo.activitylog AL WHERE activityDateTime > '" + dtCutoff.ToString("yyyy-MM-ddTHH:mm:ss.ffff", CultureInfo.InvariantCulture) + "' AND (";

                        command.CommandText = "SELECT idActivityType FROM dbo.systemGroupSettings WHERE idNotificationGroup = " + iIdNotificationGroup.ToString(CultureInfo.InvariantCulture);

                        connection.Open();

                        using (SqlDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // columnNameChanged marks the first term. For example, types 3 and
                                // 7 give idActivityType = 3 OR idActivityType = 7.
                                if (columnNameChanged)
                                {
                                    commandString += "idActivityType = " + reader.GetInt32(0).ToString(CultureInfo.InvariantCulture);
                                    columnNameChanged = false;
                                }
                                else
                                {
                                    commandString += " OR idActivityType = " + reader.GetInt32(0).ToString(CultureInfo.InvariantCulture);
                                }

                                activity = (ACTIVITYTYPE)reader.GetInt32(0);

                                if (!systemEvents.Contains(activity))
                                {
                                    systemEvents.Add(activity);
                                }
                            }
                        }

                        connection.Close();

                        // Still true means the group subscribes to no activity types, so the pass
                        // ends without querying events or moving the cutoff.
                        if (columnNameChanged)
                        {
                            return;
                        }

                        commandString += ")";
                        command.CommandText = commandString;

                        connection.Open();

                        using (SqlDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // The stored time is marked as UTC so ConvertTimeFromUtc accepts
                                // it and the GMT fallback below is correct.
                                DateTime dtSentTime = new DateTime(reader.GetDateTime(1).Ticks, DateTimeKind.Utc);
                                ACTIVITYTYPE eLogEvent = (ACTIVITYTYPE)reader.GetInt32(2);

                                // An application-start event restarts the heartbeat timer after
                                // the loop.
                                if (eLogEvent == ACTIVITYTYPE.APPLICATIONSTARTED_IAS)
                                {
                                    heartBeatEnable = true;
                                }

                                // Each event row becomes its own email. The text comes from the
                                // DBAL resource for the activity type, filled with the activity
                                // name.
                                sgroupName = String.Format(LocRM.GetString("DBAL" + eLogEvent.ToString()), reader.GetString(0)) +
                                       System.Environment.NewLine;

                                // Without a site time zone the time is shown as UTC with a GMT
                                // suffix. With one it is shown in site local time without a
                                // suffix.
                                if (reader.IsDBNull(3))
                                {
                                    sgroupName += dtSentTime.ToString(DATE_FORMAT) + " GMT";
                                }
                                else
                                {
                                    sgroupName += TimeZoneInfo.ConvertTimeFromUtc(dtSentTime, TimeZoneInfo.FindSystemTimeZoneById(reader.GetString(3))).ToString(DATE_FORMAT);
                                }

                                // When IsActiveDateTime is false for the group, the event is only
                                // logged, and because the cutoff still advances it is not emailed
                                // later.
                                if (IsActiveDateTime(iIdNotificationGroup))
                                {
                                    SendEmail(sSubjectLine, sgroupName, iIdNotificationGroup);
                                }
                                else
                                {
                                    string contentline = sSubjectLine + CultureInfo.CurrentCulture.TextInfo.ListSeparator + sgroupName.Replace("\r\n", "|");

                                    if (contentline.Last() == '|') { contentline = contentline.Remove(contentline.Length - 1); }

                                    WriteEmailLogEntry(String.Format(LocRM.GetString("EmailActiveDateTimeLog"), contentline),
                                                        String.Format(LocRM.GetString("EmailActiveDateTimeLog"), contentline));
                                }

                                // The cutoff moves to the newest event processed. The query uses a
                                // strict greater-than, so an event at exactly the saved time is
                                // not sent again.
                                if (dtSentTime > dtCutoff)
                                {
                                    dtCutoff = dtSentTime;
                                }
                            }
                        }

                        connection.Close();

                        if (heartBeatEnable)
                        {
                            SetHeartbeatTimer(SendHeartbeatMail);
                        }

                        // The cutoff is saved only when the whole pass succeeds. After an
                        // exception, the next pass reads from the old cutoff again.
                        command.CommandText = "UPDATE dbo.notificationEmailGlobalSettings SET lastSystemMessage = '" +
                            dtCutoff.ToString("yyyy-MM-ddTHH:mm:ss.ffff", CultureInfo.InvariantCulture) + "'";

                        command.Connection.Open();
                        command.ExecuteNonQuery();
                        command.Connection.Close();
                    }
                    catch (ArgumentException ex)
                    {
                        CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 21006);
                    }
                    catch (SqlException ex)
                    {
                        CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 21006);
                    }
            }
        }

        /// <summary>
        /// This method is called when the heartbeat timer elapses.
        /// </summary>
        /// <param name="ob"></param>
        private void SendHeartbeatMail(object ob)
        {
            // Runs as a timer callback on a pool thread, so the culture is set before any text is
            // built.
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = cultureInfo;

            int iIdNotificationGroup;
            string sgroupName;
            string emailSubject;

            try
            {
                using (SqlConnection connection = new SqlConnection(dbConnection))
                using (SqlCommand command = new SqlCommand("SELECT TOP 1 idNotificationGroup, groupName, emailSubject FROM dbo.notificationGroup WHERE groupType = 2 AND emailTypeGroup = 1", connection))
                {
                    connection.Open();

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (!reader.Read())
                        {
                            return;
                        }

                        iIdNotificationGroup = reader.GetInt32(0);
                        sgroupName = reader.IsDBNull(1) ?
                            string.Empty : String.Format(LocRM.GetString("AlertGroup"), reader.GetString(1)) + System.Environment.NewLine;
                        emailSubject = reader.IsDBNull(2) ? string.Empty : reader.GetString(2) + " ";
                    }

                    connection.Close();

                    // The subject is the group subject plus the heartbeat title. The body is
                    // replaced by the heartbeat text stamped with the local time.
                    emailSubject += LocRM.GetString("HBStatusMessage");
                    sgroupName = String.Format(LocRM.GetString("HBActiveMsg"), DateTime.Now.ToString(DATE_FORMAT));
                }

                // Recipients and site are looked up by the three-argument SendEmail, which logs a
                // group with no addresses.
                SendEmail(emailSubject, sgroupName, iIdNotificationGroup);
            }
            catch (ArgumentException ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 21007);
            }
            catch (SqlException ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 21007);
            }
        }

        private List<MimeMessage> ReadMail()
        {
            // Waits up to five seconds for any other read to finish. If the wait fails, this tick
            // returns an empty list and the timeout logic below runs.
            if (readingEmailEvent.WaitOne(5000))
            {
                ZALVERO.EmailClient.CEmailClient ictClient = null;
                List<MimeMessage> messages = new List<MimeMessage>();   // Messages to be read
                string body;
                string serverID;

                try
                {
                    // A null client means receiving is not set up or the connection failed. null
                    // is returned and the finally block still releases the event.
                    using (ictClient = MailClientConnect())
                    {
                        if (ictClient == null) return null;

                        // The filter below uses the position from before this batch for every
                        // message. Only the local copy moves during the loop, and the field is
                        // updated once after the whole batch has been scanned.
                        DateTime dtLastRecive = dtLastReceive;

                        serverID = LocRM.GetString("EmailServerID");

                        // The client is asked for messages since the saved position. Each one is
                        // still checked against the date and the GUID here.
                        List<MimeMessage> emails = ictClient.GetMessages(dtLastReceive);

                        if (emails == null)
                            return messages;

                        foreach (MimeMessage email in emails)
                        {
                            // The text part is used when present. Otherwise the HTML part is
                            // converted, so the GUID search sees plain text either way.
                            body = string.IsNullOrWhiteSpace(email.TextBody) ? HtmlToPlainText(email.HtmlBody) : email.TextBody;

                            // The server ID is the text after the label, trimmed and cut to 36
                            // characters, the length of a hyphenated GUID string. It is compared
                            // with this server's GUID as Guid.ToString prints it, so replies for
                            // another server or an altered ID are dropped.
                            if (email.Date > dtLastReceive && body.Contains(serverID))
                            {
                                string ID = body.Substring(body.IndexOf(serverID) + serverID.Length).Trim();
                                if (ID.Length > 36) ID = ID.Remove(36);

                                if (ID == Properties.Settings.Default.EmailServerID.ToString())
                                {
                                    messages.Add(email);
                                    // email.Date is a DateTimeOffset. The newest one is stored as
                                    // local time, matching the local-time position loaded in the
                                    // constructor.
                                    if(email.Date > dtLastRecive)
                                        dtLastRecive = email.Date.LocalDateTime;
                                }
                            }
                            else if (email.Date > dtLastReceive && body.Contains(LocRM.GetString("TestEmailCode")))
                            {
                                // Test emails are accepted whatever server ID they carry, so the
                                // caller can log that a test message arrived.
                                messages.Add(email);
                                if (email.Date > dtLastRecive)
                                    dtLastRecive = email.Date.LocalDateTime;
                            }
                        }

                        dtLastReceive = dtLastRecive;
                    }

                    return messages;
                }
                catch (ArgumentException ex)
                {
                    // Argument and SQL errors are logged and give null, which callers treat as
                    // nothing to process.
                    WriteEmailLogEntry(string.Format(LocRM.GetString("EmailLogError"), 21008),
                                        string.Format(LocRM.GetString("EmailLogError", CultureInfo.InvariantCulture), 21008));
                    CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 21008);
                    return null;
                }
                catch (SqlException ex)
                {
                    WriteEmailLogEntry(string.Format(LocRM.GetString("EmailLogError"), 21008),
                                        string.Format(LocRM.GetString("EmailLogError", CultureInfo.InvariantCulture), 21008));
                    CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 21008);
                    return null;
                }
                finally
                {
                    readingEmailEvent.Set();
                }
            }
            else
            {
                // The first failed wait sets a deadline 15 minutes ahead. A failed wait after the
                // deadline forces the event open, so with one-minute ticks a stuck read blocks
                // reading for about 16 minutes at most.
                if (readingEmailTimeout == null)
                    readingEmailTimeout = DateTime.UtcNow.AddMinutes(15.0);
                else if (readingEmailTimeout < DateTime.UtcNow)
                {
                    readingEmailTimeout = null;
                    readingEmailEvent.Set();
                }
            }
            return new List<MimeMessage>();
        }

        private List<EntraMessage> ReadEntraMail(EntraSettings entraSettings)
        {
            List<EntraMessage> messages = new List<EntraMessage>();

            // Built before the wait, so it is created even when this tick cannot read.
            GraphEmailService graphService = new GraphEmailService(entraSettings);

            if (readingEmailEvent.WaitOne(5000))
            {
                try
                {
                    DateTime dtLastRecive = dtLastReceive;

                    string serverID = LocRM.GetString("EmailServerID");

                    // The async read runs on a pool thread and this thread blocks for the result,
                    // as in SendEmail.
                    List<EntraMessage> emails = Task.Run(() => graphService.Read(entraSettings, dtLastReceive)).GetAwaiter().GetResult();

                    // An empty result returns null rather than an empty list. The caller tests for
                    // both.
                    if (emails == null || emails.Count == 0)
                        return null;

                    foreach (EntraMessage email in emails)
                    {
                        // Graph bodies are always converted from HTML before the ID search.
                        var body = HtmlToPlainText(email.BodyContent);

                        // Messages without a received time are never accepted. Otherwise the same
                        // server-ID and test-code rules as in ReadMail apply.
                        if (email.ReceivedDateTime.HasValue && email.ReceivedDateTime > dtLastReceive && body.Contains(serverID))
                        {
                            string ID = body.Substring(body.IndexOf(serverID) + serverID.Length).Trim();
                            if (ID.Length > 36) ID = ID.Remove(36);

                            if (ID == Properties.Settings.Default.EmailServerID.ToString())
                            {
                                messages.Add(email);
                                if (email.ReceivedDateTime.HasValue && email.ReceivedDateTime > dtLastRecive)
                                    dtLastRecive = email.ReceivedDateTime.Value.LocalDateTime;
                            }
                        }
                        else if (email.ReceivedDateTime.HasValue && email.ReceivedDateTime > dtLastReceive && body.Contains(LocRM.GetString("TestEmailCode")))
                        {
                            messages.Add(email);
                            if (email.ReceivedDateTime.HasValue && email.ReceivedDateTime > dtLastRecive)
                                dtLastRecive = email.ReceivedDateTime.Value.LocalDateTime;
                        }
                    }

                    dtLastReceive = dtLastRecive;

                    return messages;
                }
                catch (ArgumentException ex)
                {
                    WriteEmailLogEntry(string.Format(LocRM.GetString("EmailLogError"), 21008),
                                        string.Format(LocRM.GetString("EmailLogError", CultureInfo.InvariantCulture), 21008));
                    CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 21008);
                    return null;
                }
                catch (SqlException ex)
                {
                    WriteEmailLogEntry(string.Format(LocRM.GetString("EmailLogError"), 21008),
                                        string.Format(LocRM.GetString("EmailLogError", CultureInfo.InvariantCulture), 21008));
                    CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 21008);
                    return null;
                }
                catch (Exception ex)
                {
                    // Unlike ReadMail, any other exception is also caught here, written to the
                    // event log, and gives null.
                    CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 21008);
                    return null;
                }
                finally
                {
                    readingEmailEvent.Set();
                }
            }
            else
            {
                if (readingEmailTimeout == null)
                    readingEmailTimeout = DateTime.UtcNow.AddMinutes(15.0);
                else if (readingEmailTimeout < DateTime.UtcNow)
                {
                    readingEmailTimeout = null;
                    readingEmailEvent.Set();
                }
            }
            return messages;
        }

        private ZALVERO.EmailClient.CEmailClient MailClientConnect()
        {
            bool isSSL;
            ZALVERO.EmailClient.TlsOption TLSoption;
            ZALVERO.EmailClient.CEmailClient ictClient = null;

            try
            {
                string server;
                int port;
                string pwd;
                string userName;

                using (SqlConnection connection = new SqlConnection(dbConnection))
                using (SqlCommand command = new SqlCommand("SELECT TOP 1 receiveIMAP, receiveOverSSL, receiveServer, receiveUsername, receivePassword " +
                    "FROM dbo.notificationEmailGlobalSettings;", connection))
                {
                    connection.Open();
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // No row, or a null receive server or user name, means receiving is not
                        // set up, and null is returned without logging.
                        if (!reader.Read() || reader.IsDBNull(2) || reader.IsDBNull(3))
                        {
                            return null;
                        }

                        // The first column is passed to the CEmailClient constructor and the
                        // second is cast to the TlsOption used when connecting.
                        isSSL = reader.GetBoolean(0);
                        TLSoption = (ZALVERO.EmailClient.TlsOption)reader.GetInt32(1);
                        server = reader.GetString(2).Trim(); //Added Trim() to resolve ZALVERO-1037
                        userName = reader.GetString(3).Trim(); //Added Trim() to resolve ZALVERO-1037
                        pwd = reader.GetString(4);
                    }

                    connection.Close();
                }

                // For example, name:993 connects on port 993, while name:0 or name:x throws
                // InvalidPort, which the general handler turns into null. Without a colon, -1 is
                // passed as the port.
                if (server.Contains(':'))
                {
                    string[] splits = server.Split(new char[] { ':' });

                    if (!int.TryParse(splits[1], out port) || port < 1 || port > 65535)
                    {
                        throw new ArgumentException(String.Format(LocRM.GetString("InvalidPort"), server));
                    }

                    server = splits[0];
                }
                else
                {
                    port = -1;
                }

                ictClient = new ZALVERO.EmailClient.CEmailClient(isSSL);

                // Connect gets the decrypted password, which is null if decryption failed.
                ictClient.Connect(server, userName, DecryptPassword(pwd), port, TLSoption);

                return ictClient;
            }
            catch (SqlException ex)
            {
                // SQL errors are logged. Every other failure, including a bad port or a failed
                // Connect, returns null without a log entry. In both cases a half-made client is
                // closed first.
                WriteEmailLogEntry(string.Format(LocRM.GetString("EmailLogError"), 21009),
                                    string.Format(LocRM.GetString("EmailLogError", CultureInfo.InvariantCulture), 21009));
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 21009);

                if (ictClient != null)
                    ictClient.Close();
                
                return null;
            }
            catch (Exception)
            {
                if (ictClient != null)
                    ictClient.Close();
                
                return null;
            }
        }

        private string DecryptPassword(string password)
        {
            try
            {
                // The stored secret is decrypted by the shared decryption helper. The Graph client
                // secret, the SMTP password and the receive password all pass through here.
                return TELLERA.Encryption.Encryption.TelleraDecrypt(password);
            }
            catch (System.Security.Cryptography.CryptographicException)
            {
                string message = LocRM.GetString("DecryptError", CultureInfo.InvariantCulture);
                CLogIF.WriteEventLogEntry(message, EventLogEntryType.Error, 21009);
                // A failed decryption is logged with an invariant-culture message and gives null,
                // which callers pass on as the credential.
                return null;
            }
        }

        #region Process Email Methods
        private void ProcessAcknowledgedAlarms()
        {
            string emailSubject;
            string strBody = string.Empty;
            int sensorChannel;
            int notificationGroup;
            SensorDefinitions.ChannelType channelType;

            // Skips the pass when the previous one is still running. The finally block releases
            // the lock on every path out of the try.
            if (Monitor.TryEnter(ackLockObject))
            {
                try
                {
                    // Two connections are needed because the acknowledgement reader stays open
                    // while the per-row lookups run, and one connection cannot run a second
                    // command while a reader is open on it.
                    using (SqlConnection sqlAckConnection = new SqlConnection(dbConnection))
                    using (SqlConnection sqlReadConnection = new SqlConnection(dbConnection))
                    using (SqlCommand sqlAckCommand = new SqlCommand("SELECT DISTINCT AL.alarmActivationDateTime, AL.alarmAcknowledgedBy, NG.groupName, ST.siteName, SN.sensorName, " +
                        "SN.HardwareSerialNo , SN.sensorSerialNo, AL.alarmType, Al.Alarm_idAlarm, AL.AdvanceAlarmProperties_idAdvanceAlarmProperty, SensorData_idSensorData , NG.idNotificationGroup, NG.emailSubject, ST.timeZone, AL.alarmAcknowledgedDateTime "
                        + "FROM dbo.alarmlog AL JOIN dbo.notificationAlarm NA ON AL.alarmType = NA.AlarmLog_alarmType AND AL.sensorSerialNo = NA.Sensor_sensorSerialNo "
                        + "JOIN dbo.notificationGroup NG ON NA.Notification_idNotificationGroup = NG.idNotificationGroup "
                        + "JOIN dbo.sensor SN ON AL.sensorSerialNo = SN.sensorSerialNo JOIN dbo.gridsensor GS ON SN.sensorSerialNo = GS.sensorSerialNo "
                        + "JOIN dbo.sites ST ON GS.idSites = ST.idSites "
                        + "WHERE NG.emailTypeGroup = 1 AND alarmAcknowledged = 1 AND alarmAcknowledgedDateTime > '" + lastAcknowledgedAlarmDate.ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture)
                        + "' AND NG.confirmAcknowledge = 1;",
                        sqlAckConnection))
                    {
                        CLogIF.WriteDebugLine("Last Alarm E-mail: " + lastAcknowledgedAlarmDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture));

                        sqlAckConnection.Open();
                        sqlReadConnection.Open();

                        // At most once a second during a long batch, the read connection is
                        // closed, the thread yields and the connection is reopened.
                        DateTime dtAckTime = DateTime.Now.AddSeconds(1);

                        using (SqlDataReader ackReader = sqlAckCommand.ExecuteReader())
                        {
                            while (ackReader.Read())
                            {
                                float trippedValue = float.NaN;
                                string periodStr = string.Empty;
                                string unit = string.Empty;
                                bool needsUnitsCenversion = false;

                                // The position moves to the newest acknowledgement seen before the
                                // row is emailed, so a row that cannot be sent, or is outside the
                                // group's active time, is not tried again.
                                DateTime dtLocalTimestamp = ackReader.GetDateTime(14);
                                if (dtLocalTimestamp > lastAcknowledgedAlarmDate)
                                {
                                    lastAcknowledgedAlarmDate = dtLocalTimestamp;
                                }

                                // The body starts with who acknowledged the alarm and an
                                // original-message-follows line, then repeats the alarm details in
                                // the same order NewAlarm uses.
                                strBody = string.Format(LocRM.GetString("EmailAcknowledged"), ackReader.GetString(1)) +
                                    System.Environment.NewLine + System.Environment.NewLine + LocRM.GetString("EmailOrigAlarmMsgFollows") + System.Environment.NewLine;

                                strBody += String.Format(LocRM.GetString("AlertGroup"), ackReader.GetString(2)) + System.Environment.NewLine;
                                strBody += String.Format(LocRM.GetString("SiteName"), ackReader.GetString(3)) + System.Environment.NewLine;
                                strBody += String.Format(LocRM.GetString("SensorName"), ackReader.GetString(4)) + System.Environment.NewLine;
                                strBody += string.Format(LocRM.GetString("SensorSN"), ackReader.GetString(5)) + System.Environment.NewLine;

                                emailSubject = ackReader.IsDBNull(12) ? string.Empty : ackReader.GetString(12) + " ";
                                emailSubject += String.Format(LocRM.GetString("SensorName"), ackReader.GetString(4));
                                // The group subject and sensor name are wrapped in the
                                // acknowledgement title resource.
                                emailSubject = string.Format(LocRM.GetString("EmailAcknowledgementTitle"), emailSubject);

                                DBAlarmlogAlarmType alarmType = (DBAlarmlogAlarmType)ackReader.GetInt32(7);
                                notificationGroup = ackReader.GetInt32(11);

                                if (dtAckTime < DateTime.Now)
                                {
                                    sqlReadConnection.Close();
                                    Thread.Sleep(0);
                                    sqlReadConnection.Open();

                                    dtAckTime = DateTime.Now.AddSeconds(1);
                                }

                                int sensorSerialNo = ackReader.GetInt32(6);

                                channelType = 0;

                                // A null advance property id means a regular alarm, so its channel
                                // details are looked up through idAlarm. When both ids are null
                                // the row is logged and skipped. Advance-property alarms get only
                                // the digital or hardware label.
                                if (ackReader.IsDBNull(9))
                                {
                                    if (ackReader.IsDBNull(8))
                                    {
                                        CLogIF.WriteEventLogEntry("Alarm has both Alarm_idAlarm & AdvanceAlarmProperties_idAdvanceAlarmProperty = NULL", EventLogEntryType.Error, 21014);
                                        continue; // ignore
                                    }

                                    // Same level columns as NewAlarm, but channelNumber comes
                                    // first here. Ordinals 0 to 2 are channel, sensor properties
                                    // and sensor type.
                                    using (SqlCommand readCmd = new SqlCommand("SELECT channelNumber, idSensorProperties, idSensorType, " +
                                        $"{DatabaseTypes.AlarmLevelColumns(alarmType)} " +
                                        " FROM dbo.alarm AM JOIN dbo.sensor SN ON AM.Sensor_sensorSerialNo = SN.sensorSerialNo " +
                                        " WHERE idAlarm = " + ackReader.GetInt32(8).ToString(CultureInfo.InvariantCulture), sqlReadConnection))
                                    {
                                        CommonDataAccess.ParameterUnits parameterUnits;

                                        using (SqlDataReader reader = readCmd.ExecuteReader())
                                        {
                                            reader.Read();
                                            sensorChannel = reader.GetInt32(0);
                                            // Channel numbers start at 1 and sensorDefs entries at
                                            // 0, as in NewAlarm.
                                            channelType = sensorDefs[reader.GetInt32(2)][sensorChannel - 1].type;
                                            #region Get Alarm String
                                            parameterUnits = DataAccess.GetParameterUnits(dbConnection, reader.GetInt32(1), sensorSerialNo, sensorChannel);
                                            strBody += string.Format(LocRM.GetString("EmailChanNo"), sensorChannel) + System.Environment.NewLine;
                                            string title = ChannelCalculations.UnitsConversions.GetTitle(parameterUnits);
                                            strBody += string.Format(LocRM.GetString("Parameter"), title) + System.Environment.NewLine;
                                            if (reader.FieldCount > 3 && !reader.IsDBNull(3))
                                            {
                                                trippedValue = reader.GetFloat(3);
                                                if (reader.FieldCount > 4 && !reader.IsDBNull(4))
                                                {
                                                    periodStr = string.Format(LocRM.GetString("Period"), reader.GetInt32(4).ToString());
                                                }
                                            }
                                            #endregion
                                        }

                                        unit = ChannelCalculations.UnitsConversions.GetUnits(parameterUnits);
                                        // Unlike NewAlarm, calibration units and the conversion
                                        // flag are applied whether or not a reading exists, so the
                                        // threshold line is converted as well.
                                        CommonDataAccess.ReplaceWithCalUnits(dbConnection, sensorSerialNo, sensorChannel, ref unit);
                                        needsUnitsCenversion = ChannelCalculations.UnitsConversions.NeedUnitsCenversion(parameterUnits, unit);

                                        // The reading comes from the channelN_Data column of the
                                        // sample linked to the alarm-log row.
                                        readCmd.CommandText = "SELECT channel" + sensorChannel.ToString(CultureInfo.InvariantCulture) +
                                            "_Data FROM dbo.sensordata WHERE idSensorData = " + ackReader.GetInt32(10).ToString(CultureInfo.InvariantCulture);

                                        object scalar = readCmd.ExecuteScalar();

                                        if (scalar != null && !(scalar is DBNull))
                                        {
                                            float sensorReading = (float)scalar;

                                            if (needsUnitsCenversion)
                                            {
                                                sensorReading = ChannelCalculations.UnitsConversions.UnitsConversion(sensorReading, unit, false);
                                            }

                                            // A NaN reading, before or after conversion, adds no
                                            // reading line.
                                            if (float.IsNaN(sensorReading) == false)
                                            {
                                                strBody += string.Format(LocRM.GetString("SensorReading"), sensorReading.ToString("F2"), unit) +
                                                    System.Environment.NewLine;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    if (alarmType == DBAlarmlogAlarmType.DBDigital)
                                    {
                                        strBody += LocRM.GetString("Digital") + System.Environment.NewLine;
                                    }
                                    else if (alarmType == DBAlarmlogAlarmType.DBHardwareMulti || alarmType == DBAlarmlogAlarmType.DBHardwareSingle)
                                    {
                                        strBody += LocRM.GetString("Hardware") + System.Environment.NewLine;
                                    }
                                }
                                string logKey = "DBNAT";
                                if ((channelType == SensorDefinitions.ChannelType.DIGITAL_OUTPUT) || (channelType == SensorDefinitions.ChannelType.DIGITAL_INPUT))
                                {
                                    logKey = "DBDAT";
                                }

                                strBody += string.Format(LocRM.GetString("AlarmType"), LocRM.GetString(logKey + alarmType.ToString())) + Environment.NewLine;


                                if (float.IsNaN(trippedValue) == false)
                                {
                                    if (needsUnitsCenversion)
                                    {
                                        trippedValue = ChannelCalculations.UnitsConversions.UnitsConversion(trippedValue, unit, (alarmType == DBAlarmlogAlarmType.DBLevelLow));
                                    }
                                    strBody += string.Format(LocRM.GetString("AlarmLevel"), trippedValue.ToString("F2"), unit) + periodStr + Environment.NewLine;
                                }

                                // The activation time is converted to the site time zone when one
                                // is set. Otherwise it is shown as stored.
                                strBody += string.Format(LocRM.GetString("DateTime"),
                                    (ackReader.IsDBNull(13) ? ackReader.GetDateTime(0) : TimeZoneInfo.ConvertTimeFromUtc(ackReader.GetDateTime(0), TimeZoneInfo.FindSystemTimeZoneById(ackReader.GetString(13)))).ToString(DATE_FORMAT)) + Environment.NewLine;

                                // Sent only when the group is active now. The position has already
                                // moved past this row, so an inactive group never receives this
                                // confirmation.
                                if (IsActiveDateTime(notificationGroup))
                                {
                                    SendEmail(emailSubject, strBody, notificationGroup);
                                }
                            }
                        }
                    }

                    // Settings are written only when the position changed, not on every tick with
                    // nothing new.
                    if (Properties.Settings.Default.EmailLastAcknowledgedAlarmDate != lastAcknowledgedAlarmDate)
                    {
                        Properties.Settings.Default.EmailLastAcknowledgedAlarmDate = lastAcknowledgedAlarmDate;
                        Properties.Settings.Default.Save();
                    }
                }
                catch (SqlException ex)
                {
                    WriteEmailLogEntry(string.Format(LocRM.GetString("EmailLogError"), 21014),
                                        string.Format(LocRM.GetString("EmailLogError", CultureInfo.InvariantCulture), 21014));
                    // SQL errors are logged with the email log and event log. Other exceptions
                    // pass out after the finally block releases the lock.
                    CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 21014);
                }
                finally
                {
                    Monitor.Exit(ackLockObject);
                }
            }
        }

        /// <summary>
        ///  Trigger a software generated acknowledgement flag against an active alarm
        /// </summary>
        private void ProcessEmailReplies()
        {
            DBAlarmlogAlarmType iDBAlarmlogAlarmType;
            Guid gIdentifier;
            CNotification notification;
            string body;
            string identifier;
            string sFromEmailAddress;
            List<CContact> contacts = new List<CContact>();
            List<int> auditLogUserIDs = new List<int>();

            // Nothing runs after Dispose. The same check is repeated before each message.
            if (bDisposed) return;

            if (Monitor.TryEnter(repliesLockObject))
            {
                try
                {
                    // The Graph and mail-client branches follow the same steps. They differ only
                    // in where the sender address and the received date come from.
                    EntraSettings entraSettings = ZALVERO.WebLogDatabaseTypes.CommonDataAccess.GetEntraSettings(dbConnection);

                    if (entraSettings.EnableEntra)
                    {
                        entraSettings.ClientSecret = DecryptPassword(entraSettings.ClientSecret);

                        List<EntraMessage> emails = ReadEntraMail(entraSettings);

                        if (emails != null && emails.Count > 0)
                        {
                            foreach (EntraMessage email in emails)
                            {
                                // Messages left unhandled here are not read again, because the
                                // read position already moved past the whole batch.
                                if (bDisposed) return;

                                // The label is looked up in the service culture and must appear in
                                // the reply as it was sent, whatever language the replier uses.
                                identifier = LocRM.GetString("EmailAlarmID");  // Checkfor ID Regardless of language of email)

                                body = HtmlToPlainText(email.BodyContent);

                                if (body.Contains(identifier))
                                {
                                    // The alarm GUID is the text after the label, trimmed and cut
                                    // to 36 characters. It must parse and still be queued in
                                    // Notifications; otherwise the reply is logged as an invalid
                                    // ID.
                                    string guidString = body.Substring(body.IndexOf(identifier) + identifier.Length).Trim();

                                    if (guidString.Length > 36)
                                        guidString = guidString.Remove(36);

                                    if (Guid.TryParse(guidString, out gIdentifier) && Notifications.TryGetValue(gIdentifier, out notification))
                                    {
                                        sFromEmailAddress = email.FromEmailAddress;

                                        // The sender address is matched against users. None,
                                        // exactly one, and several matches each get their own
                                        // handling and log entry.
                                        contacts = DataAccess.GetContacts(dbConnection, "email", sFromEmailAddress);

                                        if (contacts.Count <= 0)
                                        {
                                            SendEmail(LocRM.GetString("UnableToAckOrReset"), string.Format(LocRM.GetString("NoUserAssociatedWithEmail_Body"), Environment.NewLine, guidString),
                                                notification.SiteID, contacts);
                                            WriteEmailLogEntry(string.Format(LocRM.GetString("NoUserAssociatedWithEmail_Log", CultureInfo.InvariantCulture), guidString, email.FromEmailAddress, email.ReceivedDateTime),
                                                                string.Format(LocRM.GetString("NoUserAssociatedWithEmail_Log"), guidString, email.FromEmailAddress, email.ReceivedDateTime));
                                        }
                                        else if (contacts.Count == 1)
                                        {
                                            CContact currentUser = contacts.FirstOrDefault();
                                            Nullable<int> userID = DataAccess.GetUserId(dbConnection, "email", sFromEmailAddress);

                                            // Only a single matching user with permission can
                                            // acknowledge. Refused replies get an explanatory
                                            // email and the notification stays queued.
                                            if (DataAccess.GetUserPermission(dbConnection, userID.Value) == true)
                                            {
                                                // Taken off the queue only here, so a refused reply leaves the alarm open to a later one.
                                                Notifications.TryRemove(gIdentifier, out _);
                                                // The alarm-log row is marked acknowledged by the
                                                // user, the time is stored in UTC, and the status
                                                // becomes Reset or Acknowledged depending on
                                                // ResetOnAck. The user name is sent as a parameter,
                                                // and null becomes DBNull.
                                                using (SqlConnection connection = new SqlConnection(dbConnection))
                                                using (SqlCommand command = new SqlCommand("UPDATE dbo.alarmlog SET alarmAcknowledgedBy = @ackedBy, alarmAcknowledgedDateTime = '" +
                                                        DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "', alarmAcknowledged = 1, alarmStatus = " +
                                                        (notification.ResetOnAck ? ((int)AlarmStatus.Reset).ToString(CultureInfo.InvariantCulture) : ((int)AlarmStatus.Acknowledged).ToString(CultureInfo.InvariantCulture)) +
                                                        " WHERE idAlarmLog = " + notification.AlarmLogID.ToString(CultureInfo.InvariantCulture), connection))
                                                {
                                                    command.Parameters.AddWithValue("@ackedBy", (object)currentUser.userName ?? DBNull.Value);

                                                    connection.Open();
                                                    command.ExecuteNonQuery();
                                                    connection.Close();

                                                    // Adds an automated alarm note recording the
                                                    // acknowledgement, the alarm GUID and the user.
                                                    DataAccess.WriteAlarmNotes(dbConnection, string.Format(LocRM.GetString("EmailAcknowledgement"), guidString, currentUser.userName),
                                                                                DateTime.UtcNow, notification.AlarmLogID, LocRM.GetString("AutomatedEntry"));

                                                    // if neccessary, Set the Reset Flag
                                                    if (notification.ResetOnAck)
                                                    {
                                                        // For a reset, the alarm-log row shows which table
                                                        // holds the alarm. A null or non-positive
                                                        // Alarm_idAlarm points to advancealarmproperties,
                                                        // otherwise to alarm, and the column from
                                                        // AlarmEnableColumn for the type is set to 1.
                                                        command.CommandText = "SELECT alarmType, Alarm_idAlarm, AdvanceAlarmProperties_idAdvanceAlarmProperty FROM dbo.alarmlog WHERE idAlarmLog = " +
                                                                notification.AlarmLogID.ToString(CultureInfo.InvariantCulture);
                                                        connection.Open();

                                                        using (SqlDataReader reader = command.ExecuteReader())
                                                        {
                                                            if (!reader.Read())
                                                            {
                                                                throw new ArgumentException("idAlarmLog " + notification.AlarmLogID.ToString(CultureInfo.InvariantCulture) + " not found in alarmlog table.");
                                                            }

                                                            iDBAlarmlogAlarmType = (DBAlarmlogAlarmType)reader.GetInt32(0);

                                                            if (reader.IsDBNull(1) || reader.GetInt32(1) < 1)
                                                            {
                                                                command.CommandText = "UPDATE dbo.advancealarmproperties SET " +
                                                                    $"{DatabaseTypes.AlarmEnableColumn(iDBAlarmlogAlarmType)}" +
                                                                    " = 1 WHERE idAdvanceAlarmProperty = " + reader.GetInt32(2).ToString();
                                                            }
                                                            else
                                                            {
                                                                command.CommandText = "UPDATE dbo.alarm SET " +
                                                                    $"{DatabaseTypes.AlarmEnableColumn(iDBAlarmlogAlarmType)}" +
                                                                    " = 1 WHERE idAlarm = " + reader.GetInt32(1).ToString();
                                                            }

                                                        }

                                                        // The reader must be closed before the same command
                                                        // and connection can run the update.
                                                        connection.Close();

                                                        command.Connection.Open();
                                                        command.ExecuteNonQuery();
                                                        command.Connection.Close();

                                                        DataAccess.WriteAlarmNotes(dbConnection, string.Format(LocRM.GetString("EmailReset"), guidString, currentUser.userName),
                                                            DateTime.UtcNow, notification.AlarmLogID, LocRM.GetString("AutomatedEntry"));
                                                    }
                                                }

                                                // The audit user is the first notification contact
                                                // whose address equals the sender exactly. An
                                                // address differing only in letter case finds no
                                                // match, and the log entry then has no user.
                                                auditLogUserIDs.Clear();

                                                foreach (CContact contact in notification.Contacts)
                                                {
                                                    if (contact.sPhoneNumberOrAddress == email.FromEmailAddress)
                                                    {
                                                        auditLogUserIDs.Add(contact.iUserID);
                                                        break;
                                                    }
                                                }

                                                WriteEmailLogEntry(string.Format(LocRM.GetString("EmailLogAlarmAck"), guidString, email.FromEmailAddress, email.ReceivedDateTime),
                                                                    string.Format(LocRM.GetString("EmailLogAlarmAck", CultureInfo.InvariantCulture), guidString, email.FromEmailAddress, email.ReceivedDateTime),
                                                                    auditLogUserIDs, notification.SiteID);

                                                // Disposed after it has been taken out of
                                                // Notifications, so a second reply with the same
                                                // GUID is logged as an invalid ID.
                                                notification.Dispose();
                                            }
                                            else
                                            {
                                                // The user exists but lacks permission, so a refusal
                                                // email is sent to that user and the alarm stays
                                                // open for another reply.
                                                SendEmail(LocRM.GetString("UnableToAckOrReset"), string.Format(LocRM.GetString("NoAckOrResetPermission_Body"), Environment.NewLine, guidString),
                                                    notification.SiteID, contacts);
                                                WriteEmailLogEntry(string.Format(LocRM.GetString("NoAckOrResetPermission_Log", CultureInfo.InvariantCulture), guidString, email.FromEmailAddress, email.ReceivedDateTime),
                                                    string.Format(LocRM.GetString("NoAckOrResetPermission_Log"), guidString, email.FromEmailAddress, email.ReceivedDateTime));
                                            }
                                        }
                                        else
                                        {
                                            // Several users share this address, so the alarm is
                                            // not acknowledged and every matching user is told
                                            // why.
                                            SendEmail(LocRM.GetString("UnableToAckOrReset"), string.Format(LocRM.GetString("MultipleUsersAssociatedWithEmail_Body"), Environment.NewLine, guidString),
                                                notification.SiteID, contacts);
                                            WriteEmailLogEntry(string.Format(LocRM.GetString("MultipleUsersAssociatedWithEmail_Log", CultureInfo.InvariantCulture), guidString, email.FromEmailAddress, email.ReceivedDateTime),
                                                                string.Format(LocRM.GetString("MultipleUsersAssociatedWithEmail_Log"), guidString, email.FromEmailAddress, email.ReceivedDateTime));
                                        }
                                    }
                                    else
                                    {
                                        // Covers GUIDs that do not parse or are not in the queue,
                                        // such as alarms already acknowledged or never queued.
                                        WriteEmailLogEntry(string.Format(LocRM.GetString("EmailLogInvalidID"), guidString, email.FromEmailAddress),
                                                            string.Format(LocRM.GetString("EmailLogInvalidID", CultureInfo.InvariantCulture), guidString, email.FromEmailAddress));
                                    }
                                }
                                else if (body.Contains(LocRM.GetString("TestEmailCode")))
                                {
                                    // A test message is only logged, so a mailbox round trip can
                                    // be checked without touching any alarm.
                                    WriteEmailLogEntry(string.Format(LocRM.GetString("TestIncomingEmailLog", CultureInfo.InvariantCulture), email.FromEmailAddress, email.ReceivedDateTime),
                                                        string.Format(LocRM.GetString("TestIncomingEmailLog"), email.FromEmailAddress, email.ReceivedDateTime));
                                }
                                else
                                {
                                    WriteEmailLogEntry(string.Format(LocRM.GetString("EmailLogNoAlarmID"), email.FromEmailAddress),
                                                        string.Format(LocRM.GetString("EmailLogNoAlarmID", CultureInfo.InvariantCulture), email.FromEmailAddress));
                                }
                            }
                        }
                    }
                    else
                    {
                        // ReadMail gives null when it cannot connect or fails, or an empty list
                        // when the wait timed out. Both skip processing.
                        List<MimeMessage> emails = ReadMail();

                        if (emails != null && emails.Count > 0)
                        {
                            identifier = LocRM.GetString("EmailAlarmID");  // Checkfor ID Regardless of language of email)

                            foreach (MimeMessage email in emails)
                            {
                                if (bDisposed) return;

                                // Text body first, HTML converted otherwise, matching the check
                                // ReadMail already made.
                                body = string.IsNullOrWhiteSpace(email.TextBody) ? HtmlToPlainText(email.HtmlBody) : email.TextBody;

                                if (body.Contains(identifier))
                                {
                                    string guidString = body.Substring(body.IndexOf(identifier) + identifier.Length).Trim();

                                    if (guidString.Length > 36)
                                        guidString = guidString.Remove(36);

                                    if (Guid.TryParse(guidString, out gIdentifier) && Notifications.TryGetValue(gIdentifier, out notification))
                                    {
                                        // Only the first From mailbox is used for the user lookup
                                        // and the audit match.
                                        sFromEmailAddress = email.From.Mailboxes.First().Address; // may have more than one?

                                        contacts = DataAccess.GetContacts(dbConnection, "email", sFromEmailAddress);

                                        if (contacts.Count <= 0)
                                        {
                                            SendEmail(LocRM.GetString("UnableToAckOrReset"), string.Format(LocRM.GetString("NoUserAssociatedWithEmail_Body"), Environment.NewLine, guidString),
                                                notification.SiteID, contacts);
                                            WriteEmailLogEntry(string.Format(LocRM.GetString("NoUserAssociatedWithEmail_Log", CultureInfo.InvariantCulture), guidString, email.From, email.Date),
                                                                string.Format(LocRM.GetString("NoUserAssociatedWithEmail_Log"), guidString, email.From, email.Date));
                                        }
                                        else if (contacts.Count == 1)
                                        {
                                            CContact currentUser = contacts.FirstOrDefault();
                                            Nullable<int> userID = DataAccess.GetUserId(dbConnection, "email", sFromEmailAddress);

                                            if (DataAccess.GetUserPermission(dbConnection, userID.Value) == true)
                                            {
                                                // Taken off the queue only here, so a refused reply leaves the alarm open to a later one.
                                                Notifications.TryRemove(gIdentifier, out _);
                                                // Same alarm-log update as in the Graph branch; the
                                                // acknowledgement time is stored in UTC so
                                                // ProcessAcknowledgedAlarms picks it up.
                                                using (SqlConnection connection = new SqlConnection(dbConnection))
                                                using (SqlCommand command = new SqlCommand("UPDATE dbo.alarmlog SET alarmAcknowledgedBy = @ackedBy, alarmAcknowledgedDateTime = '" +
                                                        DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "', alarmAcknowledged = 1, alarmStatus = " +
                                                        (notification.ResetOnAck ? ((int)AlarmStatus.Reset).ToString(CultureInfo.InvariantCulture) : ((int)AlarmStatus.Acknowledged).ToString(CultureInfo.InvariantCulture)) +
                                                        " WHERE idAlarmLog = " + notification.AlarmLogID.ToString(CultureInfo.InvariantCulture), connection))
                                                {
                                                    command.Parameters.AddWithValue("@ackedBy", (object)currentUser.userName ?? DBNull.Value);

                                                    connection.Open();
                                                    command.ExecuteNonQuery();
                                                    connection.Close();

                                                    DataAccess.WriteAlarmNotes(dbConnection, string.Format(LocRM.GetString("EmailAcknowledgement"), guidString, currentUser.userName),
                                                                                DateTime.UtcNow, notification.AlarmLogID, LocRM.GetString("AutomatedEntry"));

                                                    // if neccessary, Set the Reset Flag
                                                    if (notification.ResetOnAck)
                                                    {
                                                        command.CommandText = "SELECT alarmType, Alarm_idAlarm, AdvanceAlarmProperties_idAdvanceAlarmProperty FROM dbo.alarmlog WHERE idAlarmLog = " +
                                                                notification.AlarmLogID.ToString(CultureInfo.InvariantCulture);
                                                        connection.Open();

                                                        using (SqlDataReader reader = command.ExecuteReader())
                                                        {
                                                            if (!reader.Read())
                                                            {
                                                                throw new ArgumentException("idAlarmLog " + notification.AlarmLogID.ToString(CultureInfo.InvariantCulture) + " not found in alarmlog table.");
                                                            }

                                                            iDBAlarmlogAlarmType = (DBAlarmlogAlarmType)reader.GetInt32(0);

                                                            if (reader.IsDBNull(1) || reader.GetInt32(1) < 1)
                                                            {
                                                                command.CommandText = "UPDATE dbo.advancealarmproperties SET " +
                                                                    $"{DatabaseTypes.AlarmEnableColumn(iDBAlarmlogAlarmType)}" +
                                                                    " = 1 WHERE idAdvanceAlarmProperty = " + reader.GetInt32(2).ToString();
                                                            }
                                                            else
                                                            {
                                                                command.CommandText = "UPDATE dbo.alarm SET " +
                                                                    $"{DatabaseTypes.AlarmEnableColumn(iDBAlarmlogAlarmType)}" +
                                                                    " = 1 WHERE idAlarm = " + reader.GetInt32(1).ToString();
                                                            }

                                                        }

                                                        connection.Close();

                                                        command.Connection.Open();
                                                        command.ExecuteNonQuery();
                                                        command.Connection.Close();

                                                        DataAccess.WriteAlarmNotes(dbConnection, string.Format(LocRM.GetString("EmailReset"), guidString, currentUser.userName),
                                                            DateTime.UtcNow, notification.AlarmLogID, LocRM.GetString("AutomatedEntry"));
                                                    }
                                                }

                                                auditLogUserIDs.Clear();

                                                foreach (CContact contact in notification.Contacts)
                                                {
                                                    // Exact string comparison against the first From
                                                    // address, as in the Graph branch.
                                                    if (contact.sPhoneNumberOrAddress == email.From.Mailboxes.First().Address)
                                                    {
                                                        auditLogUserIDs.Add(contact.iUserID);
                                                        break;
                                                    }
                                                }

                                                WriteEmailLogEntry(string.Format(LocRM.GetString("EmailLogAlarmAck"), guidString, email.From, email.Date),
                                                                    string.Format(LocRM.GetString("EmailLogAlarmAck", CultureInfo.InvariantCulture), guidString, email.From, email.Date),
                                                                    auditLogUserIDs, notification.SiteID);

                                                notification.Dispose();
                                            }
                                            else
                                            {
                                                SendEmail(LocRM.GetString("UnableToAckOrReset"), string.Format(LocRM.GetString("NoAckOrResetPermission_Body"), Environment.NewLine, guidString),
                                                    notification.SiteID, contacts);
                                                WriteEmailLogEntry(string.Format(LocRM.GetString("NoAckOrResetPermission_Log", CultureInfo.InvariantCulture), guidString, email.From, email.Date),
                                                    string.Format(LocRM.GetString("NoAckOrResetPermission_Log"), guidString, email.From, email.Date));
                                            }
                                        }
                                        else
                                        {
                                            SendEmail(LocRM.GetString("UnableToAckOrReset"), string.Format(LocRM.GetString("MultipleUsersAssociatedWithEmail_Body"), Environment.NewLine, guidString),
                                                notification.SiteID, contacts);
                                            WriteEmailLogEntry(string.Format(LocRM.GetString("MultipleUsersAssociatedWithEmail_Log", CultureInfo.InvariantCulture), guidString, email.From, email.Date),
                                                                string.Format(LocRM.GetString("MultipleUsersAssociatedWithEmail_Log"), guidString, email.From, email.Date));
                                        }
                                    }
                                    else
                                    {
                                        // The invalid-ID entry records the first From address
                                        // rather than the whole From list.
                                        WriteEmailLogEntry(string.Format(LocRM.GetString("EmailLogInvalidID"), guidString, email.From.Mailboxes.First().Address),
                                                            string.Format(LocRM.GetString("EmailLogInvalidID", CultureInfo.InvariantCulture), guidString, email.From.Mailboxes.First().Address));
                                    }
                                }
                                else if (body.Contains(LocRM.GetString("TestEmailCode")))
                                {
                                    WriteEmailLogEntry(string.Format(LocRM.GetString("TestIncomingEmailLog", CultureInfo.InvariantCulture), email.From, email.Date),
                                                        string.Format(LocRM.GetString("TestIncomingEmailLog"), email.From, email.Date));
                                }
                                else
                                {
                                    WriteEmailLogEntry(string.Format(LocRM.GetString("EmailLogNoAlarmID"), email.From.Mailboxes.First().Address),
                                                        string.Format(LocRM.GetString("EmailLogNoAlarmID", CultureInfo.InvariantCulture), email.From.Mailboxes.First().Address));
                                }
                            }
                        }
                    }
                }
                catch (SqlException ex)
                {
                    // SQL errors are logged. Other exceptions pass out after the finally block
                    // releases the lock.
                    WriteEmailLogEntry(string.Format(LocRM.GetString("EmailLogError"), 21015),
                                        string.Format(LocRM.GetString("EmailLogError", CultureInfo.InvariantCulture), 21015));
                    CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 21015);
                }
                finally
                {
                    Monitor.Exit(repliesLockObject);
                }
            }
        }

        /// <summary>
        /// Send messages to administrator group if invalid record is detected.
        /// </summary>
        private void ProcessDataIntegrityMessages()
        {
            List<CContact> contacts = new List<CContact>();
            DateTime dtCutOff;
            DateTime dtTimestamp = DateTime.MinValue;

            using (SqlConnection connection = new SqlConnection(dbConnection))
            using (SqlCommand command = new SqlCommand(string.Empty, connection))
            {
                try
                {
                    // While the compliance snapshot is false, no integrity mail is sent and the
                    // saved position stays unchanged.
                    if (!bValidated)
                        return;

                    // Recipients are every admin user with an email address. With none, the pass
                    // ends without moving the position, so the events wait for an admin to be
                    // added.
                    command.CommandText = "SELECT idUser, userEmail FROM dbo.users WHERE admin = 'Y';";
                    connection.Open();

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            if (!reader.IsDBNull(0) && !reader.IsDBNull(1)) // email address
                            {
                                CContact contact = new CContact(reader.GetInt32(0), reader.GetString(1));
                                contacts.Add(contact);
                            }
                        }
                    }

                    if (contacts.Count == 0)
                    {
                        return;
                    }

                    dtCutOff = LastDIMessage;

                    // Reads integrity events newer than the saved position. Each event becomes its
                    // own email to all admins, with site 0.
                    command.CommandText = "SELECT COALESCE(activityNameLoc, activityName), activityDateTime FROM dbo.activitylog WHERE idActivityType = " +
                        ((int)ACTIVITYTYPE.DATAINTEGRITY).ToString(CultureInfo.InvariantCulture) + " AND activityDateTime > '" + dtCutOff.ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture) + "';";

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            dtTimestamp = reader.GetDateTime(1);

                            string logDescription = reader.GetString(0) + System.Environment.NewLine + dtTimestamp.ToString(DATE_FORMAT);

                            SendEmail(LocRM.GetString("EmailDataIntegrity"), logDescription, 0, contacts);

                            if (dtTimestamp > dtCutOff)
                            {
                                dtCutOff = dtTimestamp;
                            }
                        }
                    }

                    // The saved position is never older than one hour before now. For example, a
                    // position three hours old with no new rows is saved as now minus one hour,
                    // while a latest event ten minutes ago is saved as it is.
                    if (dtCutOff > DateTime.UtcNow.AddHours(-1.0))
                    {
                        LastDIMessage = dtCutOff;
                    }
                    else
                    {
                        LastDIMessage = DateTime.UtcNow.AddHours(-1.0);
                    }
                }
                catch (SqlException ex)
                {
                    CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 21010);
                }
            }
        }

        private DateTime LastDIMessage
        {
            get
            {
                DateTime timestamp;
                // The position lives in DILT.dat under the app data folder. A missing or
                // unreadable file gives DateTime.MinValue, so the first pass sends every integrity
                // event on record.
                string strDILTFilename = ServicePaths.DataPaths.AppData + @"\DILT.dat";

                if (File.Exists(strDILTFilename))
                {
                    if (!DateTime.TryParse(File.ReadAllText(strDILTFilename), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out timestamp))
                    {
                        return DateTime.MinValue;
                    }
                }
                else
                {
                    return DateTime.MinValue;
                }

                return timestamp;
            }
            set
            {
                string strDILTFilename = ServicePaths.DataPaths.AppData + @"\DILT.dat";

                // Written in round-trip format with the invariant culture, which the getter parses
                // back with RoundtripKind so the Kind survives.
                File.WriteAllText(strDILTFilename, value.ToString("o", CultureInfo.InvariantCulture));
            }
        }

        #region Private Methods
        /// <summary>
        /// Converts HTML to plain text by regex so the GUID labels can be found. Script and style
        /// blocks are dropped, the exact tag &lt;br&gt; becomes a newline, other tags are stripped,
        /// blank lines are removed and &amp;nbsp; is deleted. Other entities stay as written.
        /// </summary>
        private string HtmlToPlainText(string htmlString)
        {
            const string stripHtml = @"<.*?>"; //match any character between '<' and '>', even when end tag is missing
            // Singleline lets the pattern span lines and the lazy match removes each block on its
            // own. Matching ignores case.
            Regex stripScriptAndStyle = new Regex(@"(\<script(.+?)\</script\>)|(\<style(.+?)\</style\>)", RegexOptions.IgnoreCase | RegexOptions.Singleline);

            var step1 = stripScriptAndStyle.Replace(htmlString, string.Empty);
            // Only the literal lowercase <br> is replaced; <br/> and <BR> are removed as ordinary
            // tags with no newline. For example, A<br>B gives A and B on two lines.
            var step2 = Regex.Replace(step1, "<br>", Environment.NewLine);
            var step3 = Regex.Replace(step2, stripHtml, string.Empty);
            var step4 = Regex.Replace(step3, @"^\s+$[\r\n]*", string.Empty, RegexOptions.Multiline); // remove blank lines
            var step5 = step4.Replace("&nbsp;", string.Empty);
            return step5;
        }

        /// <summary>
        /// Read Email buffer size from xml configuration file
        /// </summary>
        private void LoadEmailQueueSize()
        {
            // The default of 50 stays when the file or the element is missing. A value of 0 means
            // Count >= 0 is always true, so no notification is ever queued for replies.
            emailNotificationBufferSize = 50;	// set the default

            if (File.Exists(ServicePaths.DataPaths.AppData + "Setup.XML"))
            {
                using (FileStream fs = File.Open(ServicePaths.DataPaths.AppData + @"Setup.xml", FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    using (XmlReader xmlReader = XmlReader.Create(fs))
                    {
                        if (xmlReader.ReadToDescendant("MaxEmailNotificationBuffer"))
                        {
                            // The first MaxEmailNotificationBuffer element must hold an integer.
                            // Otherwise ReadElementContentAsInt throws and the constructor fails.
                            emailNotificationBufferSize = xmlReader.ReadElementContentAsInt();
                        }

                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing here. Acknowledgement emails come from ProcessAcknowledgedAlarms, which
        /// reads acknowledged alarms from the database.
        /// </summary>
        protected override void SendAckConfirmation(CNotification Notification, string sAckedBy)
        {
        }

        protected override void SendNextRoundRobin(CNotification Notification, CContact Contact)
        {
            // The next round-robin contact gets the same subject and body as the first, including
            // the reply block with the alarm GUID.
            List<CContact> contacts = new List<CContact>();
            contacts.Add(Contact);

            SendEmail(Notification.sSubject, Notification.sBody, Notification.SiteID, contacts);
        }

        #endregion

        #endregion

        #endregion

        #region IDisposable Members
        protected override void Dispose(bool bDisposing)
        {
            // Runs once. The receive timer stops and both read positions are saved, so the next
            // start resumes from them within the constructor's one-day limit. The base Dispose is
            // called every time.
            if (!bDisposed)
            {
                // clean up
                if (timerRxEmail != null)
                    timerRxEmail.Dispose();

                Properties.Settings.Default.EmailLastAcknowledgedAlarmDate = lastAcknowledgedAlarmDate;
                Properties.Settings.Default.EmailLastReceiveDate = dtLastReceive;
                Properties.Settings.Default.Save();

                bDisposed = true;
            }
            base.Dispose(bDisposing);
        }
        #endregion
    }
}
