/*
 * Keeps pending notifications in a concurrent dictionary keyed by their Guid and checks them
 * against the alarm log on a 30 second tick; entries found acknowledged there are removed and
 * disposed. Derived handlers supply system-message processing, acknowledgement confirmations and
 * the sending of each round-robin step, and the tick, the timer callbacks and
 * ProcessLocallyAcknowledged call them. Acknowledgement timeouts and round-robin steps arrive on
 * thread-pool timer threads and remove or advance entries in the same dictionary. Once
 * SetHeartbeatTimer has been called, a daily heartbeat timer is rebuilt from a settings table and
 * rechecked every 20 ticks, which is 10 minutes.
 */
using ZALVERO.SensorDefinitions;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using System.Threading;
using System.Timers;
using ZALVERO.WebLogDatabaseTypes;

namespace ZALVERO.AlarmNotificationsHandlerLib
{
    abstract class CNotificationsHandler:IDisposable
    {
        protected delegate void HeartBeatCllabackDelegate();
        /// <summary>
        /// The culture field is static, so the culture of the most recently constructed handler is
        /// the one every handler reapplies on its callback threads.
        /// </summary>
        protected CNotificationsHandler(string dbConnection, string sGlobalSettingsTable)
        {
            LocRM = new ResourceManager("ZALVERO.AlarmNotificationsHandlerLib.AlarmNotificationsHandlerStrings", typeof(CNotificationsHandler).Assembly);
            cultureInfo = Thread.CurrentThread.CurrentCulture;
            this.dbConnection = dbConnection;
            this.sGlobalSettingsTable = sGlobalSettingsTable;
            
            sensorDefs = new SensorDefs();
            // The interval also sets the heartbeat recheck count: 600000 / 30000 = 20 ticks.
            timerNotificationsTick = new System.Timers.Timer(30000);
            timerNotificationsTick.Elapsed += new ElapsedEventHandler(timerNotificationsTick_Elapsed);
            timerNotificationsTick.Enabled = true;
        }

        bool bDisposed;
        // Override Finalize to call Dispose with false
        ~CNotificationsHandler()
        {
            // Disposed of flag is false
            Dispose(false);
        }
        /// <summary>
        /// Reads the group's time zone ID, or uses local time when it is blank, and builds column
        /// names from the DayOfWeek enum name, e.g. Tuesday gives "enableOnTuesday",
        /// "startTimeTuesday" and "endTimeTuesday". A group with no active-days row counts as
        /// always active.
        /// </summary>
        internal bool IsActiveDateTime(int idNotificationGroup)
        {
            try
            {
                DateTime dtNow;
                string sEnableDay, sStartTimeColumn, sEndTimeColumn;
                TimeSpan startTime, endTime;
                string cultureTimeZone = DataAccess.GetNotificationGroupTimeZone(dbConnection, idNotificationGroup);
                
                if (string.IsNullOrWhiteSpace(cultureTimeZone))
                {
                    dtNow = DateTime.Now;
                }
                else
                {
                    // FindSystemTimeZoneById throws TimeZoneNotFoundException for an unknown ID,
                    // and that is not caught by the ArgumentNullException handler below.
                    dtNow = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, TimeZoneInfo.FindSystemTimeZoneById(cultureTimeZone));
                }

                sEnableDay = "enableOn" + dtNow.DayOfWeek.ToString();
                sStartTimeColumn = "startTime" + dtNow.DayOfWeek.ToString();
                sEndTimeColumn = "endTime" + dtNow.DayOfWeek.ToString();

    
                DataAccess.ActiveDays activeDays = DataAccess.GetActiveDays(dbConnection, sEnableDay, idNotificationGroup);  

                if (activeDays == null)
                    return true;

                if (!activeDays.enableDay)
                    return false;

                List<DataAccess.ActiveTimes> activeTimes = DataAccess.GetActiveTimes(dbConnection, sStartTimeColumn, sEndTimeColumn, activeDays.idActiveDays);

                foreach (var activeTime in activeTimes)
                {
                    startTime = activeTime.start;
                    endTime = activeTime.end;

                    // Both ends are inclusive: a 08:00 to 17:00 window matches at exactly
                    // 17:00:00. A window whose start is later than its end never matches here.
                    if (startTime <= dtNow.TimeOfDay && endTime >= dtNow.TimeOfDay)
                    {
                        return true;
                    }
                }

                // Reached when the enabled day has no windows or none contains the current time.
                return false;
            }
            catch(ArgumentNullException ex)
            {
                ServiceLogging.CLogIF.WriteEventLogEntry(ex.Message, System.Diagnostics.EventLogEntryType.Error, 34011);
                return false;
            }
        }
        // Public implementation of Dispose pattern callable by consumers.
        public void Dispose()
        { 
          Dispose(true);
          GC.SuppressFinalize(this);           
        }
   
        // Protected implementation of Dispose pattern.
        protected virtual void Dispose(bool bDisposing)
        {
            // Timers are disposed only on an explicit Dispose; the finalizer path just clears the
            // references.
            if(!bDisposed)
            {
                if (bDisposing)
                {
                    if (timerHeartbeat != null)
                        timerHeartbeat.Dispose();
                    if (timerNotificationsTick != null)
                        timerNotificationsTick.Dispose();
                }
                timerHeartbeat = null;
                timerNotificationsTick = null;
                
                bDisposed = true;
            }            
        }
        /// <summary>
        /// Runs on a thread-pool thread for each Elapsed event. Each CNotification in the
        /// dictionary is checked for a local acknowledgement, and the matching entries are removed
        /// and disposed.
        /// </summary>
        private void timerNotificationsTick_Elapsed(object sender, ElapsedEventArgs e)
        {
            // TryEnter on the timer object makes a tick that overlaps a still-running one return
            // at once, instead of running two scans at the same time.
            if (System.Threading.Monitor.TryEnter(timerNotificationsTick))
                try
                {
                    List<Guid> ProccessedIdentifiers = new List<Guid>();

                    // Elapsed can fire on any pool thread, so the captured culture is set again
                    // before any localized text is built.
                    Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = cultureInfo;
                    ProcessSystemMessages();
                    // The count is reset to 20 in SetHeartbeatTimer's finally block, so the
                    // heartbeat settings are re-read every 20 ticks after the first call.
                    if (heartbeatTimerCallback != null && --heartBeatCheckCount <= 0)
                        SetHeartbeatTimer(heartbeatTimerCallback);

                    foreach (CNotification Notification in Notifications.Values)
                    {
                        if (ProcessLocallyAcknowledged(Notification))
                            ProccessedIdentifiers.Add(Notification.Identifier);
                    }

                    // Removal is done after the scan. If a timeout callback has already removed an
                    // entry, TryRemove fails and the entry is not disposed twice.
                    foreach (Guid Identifier in ProccessedIdentifiers)
                    {
                        CNotification Notification;
                        if (Notifications.TryRemove(Identifier, out Notification))
                            Notification.Dispose();
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(timerNotificationsTick);
                }
        }
        /// <summary>
        /// The state is the notification's Guid, passed when its acknowledgement timer was created.
        /// Disposing the removed entry stops its timers. If the tick has already removed the entry,
        /// only a warning is logged.
        /// </summary>
        protected void AckTimeoutCallback(Object Identifier)
        {
            Guid guid = (Guid)Identifier;
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = cultureInfo;
            CNotification Notification;
            if (Notifications.TryRemove(guid, out Notification))
                Notification.Dispose();
            else
                ServiceLogging.CLogIF.WriteEventLogEntry("No Notifications entry for Identifier: " + guid.ToString(), System.Diagnostics.EventLogEntryType.Warning, 24003);

            ServiceLogging.CLogIF.WriteDebugLine("Acknowledge timeout on SMS/Email Identifier: " + guid.ToString());
        }
        /// <summary>
        /// The state is the round-robin notification itself. Reading NextContact comes before the
        /// acknowledgement check, so the contact index advances and the acknowledgement timer is
        /// re-armed even when the alarm turns out to be acknowledged.
        /// </summary>
        protected void RoundRobinTimeoutCallback(Object Source)
        {            
            CRoundRobinNotification Notification = (CRoundRobinNotification)Source;

            CContact contact = Notification.NextContact;
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = cultureInfo;
            // NextContact returns null once all cycles are used up, and by then it has stopped the
            // round-robin timer. The entry stays in the dictionary until the tick or the
            // acknowledgement timeout removes it.
            if (contact == null)
                return;

            if (ProcessLocallyAcknowledged(Notification))
            {
                CNotification ack;
                if (Notifications.TryRemove(Notification.Identifier, out ack))
                    ack.Dispose();
                return;
            }

            SendNextRoundRobin(Notification, contact);
        }
        /// <summary>
        /// Picks the settings table from the name of the type that declares the callback method.
        /// For the email handler this is the Entra table or the email table, and for any other type
        /// it is the SMS table.
        /// </summary>
        protected void SetHeartbeatTimer(TimerCallback HeartbeatTimerCallback)
        {
            try
            {
                if (HeartbeatTimerCallback.Method.DeclaringType.Name.Equals("CEmailNotificationsHandler"))
                {
                    var isEntraEnable = CommonDataAccess.GetEntraSettings(dbConnection);                    
                    if (isEntraEnable.EnableEntra)
                    {
                        sGlobalSettingsTable = "dbo.entraSettings";
                    }
                    else
                    {
                        sGlobalSettingsTable = "dbo.notificationEmailGlobalSettings";
                    }
                }
                else
                {
                    sGlobalSettingsTable = "dbo.notificationSMSGlobalSettings";
                }

                bool bEnabled;
                TimeSpan tsHeartbeatTime;
                using (System.Data.SqlClient.SqlConnection cnn = new System.Data.SqlClient.SqlConnection(dbConnection))
                using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("SELECT heartbeatEnable, heartbeatTime FROM " + sGlobalSettingsTable, cnn))
                {
                    cnn.Open();
                    using (System.Data.SqlClient.SqlDataReader sqlreader = cmd.ExecuteReader())
                    {
                        // Returning here still runs the finally block, so the callback is kept and
                        // the settings are tried again after the next 20 ticks.
                        if (!sqlreader.Read())
                            return;

                        // Heartbeat was never configured by the user and we don't want to use the default
                        if (sqlreader.IsDBNull(1))
                        {
                            bEnabled = false;
                            tsHeartbeatTime = new TimeSpan();
                        }
                        else
                        {
                            bEnabled = sqlreader.GetBoolean(0);
                            tsHeartbeatTime = sqlreader.GetTimeSpan(1);
                        }
                    }
                }

                if (bEnabled)
                {
                    // An existing timer is kept only when the time is unchanged and the
                    // daylight-saving state has not flipped. Otherwise it is rebuilt, so that the
                    // next 24-hour period lines up with the wall clock again.
                    if (timerHeartbeat != null)
                    {
                        // If the configuration has not changed and it is not transitioning in or out of Heartbeat
                        if (tsHeartbeatTime == this.tsHeartbeatTime && isDayLightSaving == TimeZoneInfo.Local.IsDaylightSavingTime(System.DateTime.Now))
                            return;
                        else
                            // Attempt to stop the timer first
                            timerHeartbeat.Dispose();
                        timerHeartbeat = null;
                    }
                    
                    this.tsHeartbeatTime = tsHeartbeatTime;
                    this.isDayLightSaving = TimeZoneInfo.Local.IsDaylightSavingTime(System.DateTime.Now);

                    // Compute the time until the next heartbeat, rolling over midnight
                    TimeSpan tsFirstTime = this.tsHeartbeatTime - DateTime.Now.TimeOfDay;
                    // Example: heartbeat 07:30 and now 22:00 gives -14:30, and adding 24 hours
                    // gives a first fire in 9:30.
                    if (tsFirstTime.TotalSeconds < 0)
                        tsFirstTime = tsFirstTime + TimeSpan.FromHours(24);

                    // Heartbeat is sent once a day
                    timerHeartbeat = new System.Threading.Timer(HeartbeatTimerCallback, null, tsFirstTime, TimeSpan.FromHours(24));
                }
                else if(timerHeartbeat != null)
                {
                    // Attempt to stop the timer first
                    timerHeartbeat.Dispose();
                    timerHeartbeat = null;
                }
            }
            catch (System.ArgumentException ex)
            {
                // SQL errors and argument errors are logged and leave the current heartbeat timer
                // as it was.
                ServiceLogging.CLogIF.WriteEventLogEntry(ex.Message, System.Diagnostics.EventLogEntryType.Error, 34010);
            }
            catch (SqlException ex)
            {
                ServiceLogging.CLogIF.WriteEventLogEntry(ex.Message, System.Diagnostics.EventLogEntryType.Error, 34010);
            }
            finally
            {
                // Always keep the callback so the settings are checked again
                this.heartbeatTimerCallback = HeartbeatTimerCallback;

                // Check every 10 minutes (600,000 msec) whether the heartbeat was turned off remotely
                heartBeatCheckCount = 600000 / (int)timerNotificationsTick.Interval;
            }
        }

        /// <summary>
        /// Returns true when the alarm row is missing or marked acknowledged. In the acknowledged
        /// case it first sends a confirmation if the notification asks for one. Database errors
        /// return false, so the entry stays and is checked again on the next tick.
        /// </summary>
        protected bool ProcessLocallyAcknowledged(CNotification Notification)
        {
            string sAckedBy = null;
            try
            {
                // Check to see if the alarm has been locally acknowledged
                using (System.Data.SqlClient.SqlConnection cnn = new System.Data.SqlClient.SqlConnection(dbConnection))
                using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("SELECT alarmAcknowledged, alarmAcknowledgedBy FROM dbo.alarmlog WHERE idAlarmLog = @idAlarmLog", cnn))
                {
                    cmd.Parameters.AddWithValue("@idAlarmLog", Notification.AlarmLogID);
                    cnn.Open();
                    using (System.Data.SqlClient.SqlDataReader sqlreader = cmd.ExecuteReader())
                    {
                        if (!sqlreader.Read())
                        {
                            ServiceLogging.CLogIF.WriteEventLogEntry("Could not find idAlarmLog: " + Notification.AlarmLogID.ToString(System.Globalization.CultureInfo.InvariantCulture), System.Diagnostics.EventLogEntryType.Error, 34011);
                            // A notification whose alarm row is gone gets removed by its caller,
                            // the same as an acknowledged one.
                            return true; // Process as if acknowledged
                        }

                        if (sqlreader.GetBoolean(0))
                            sAckedBy = sqlreader.GetString(1);
                    }
                }

                if (sAckedBy != null)
                {
                    if(Notification.ConfirmAcknowledge)
                        SendAckConfirmation(Notification, sAckedBy);
                    ServiceLogging.CLogIF.WriteDebugLine("Alarm Confirm code: " + Notification.ConfirmCode.ToString(System.Globalization.CultureInfo.InvariantCulture) + " Identifier: " + Notification.Identifier.ToString() + " locally acknowledged.");
                    return true;
                }
                return false;
            }
            catch (ArgumentException ex)
            {
                ServiceLogging.CLogIF.WriteEventLogEntry(ex.Message, System.Diagnostics.EventLogEntryType.Error, 34011);
                return false;
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                ServiceLogging.CLogIF.WriteEventLogEntry(ex.Message, System.Diagnostics.EventLogEntryType.Error, 34011);
                return false;
            }
        }


        /// <summary>
        /// Called once per tick, before the acknowledgement scan, while the tick holds its Monitor
        /// lock.
        /// </summary>
        protected abstract void ProcessSystemMessages();
        protected abstract void SendAckConfirmation(CNotification Notification, String sAckedBy);
        /// <summary>
        /// Called from a round-robin timer thread with the contact that NextContact has just handed
        /// out.
        /// </summary>
        protected abstract void SendNextRoundRobin(CNotification Notification, CContact contact);


        /// <summary>
        /// Shared by the tick thread and every timer callback. Whichever removes an entry first
        /// disposes it.
        /// </summary>
        protected ConcurrentDictionary<Guid, CNotification> Notifications = new ConcurrentDictionary<Guid, CNotification>();
        protected static CultureInfo cultureInfo;
        protected ResourceManager LocRM;
        protected string dbConnection;
        /// <summary>
        /// Overwritten by each SetHeartbeatTimer call before the settings query runs.
        /// </summary>
        private String sGlobalSettingsTable; // name of dbo table in database
        protected System.Timers.Timer timerNotificationsTick;
        private System.Threading.Timer timerHeartbeat;
        private TimerCallback heartbeatTimerCallback;
        private TimeSpan tsHeartbeatTime;
        /// <summary>
        /// Ticks left until the heartbeat settings are re-read.
        /// </summary>
        private int heartBeatCheckCount;
        protected SensorDefs sensorDefs;
        /// <summary>
        /// The daylight-saving state when the heartbeat timer was last built, compared on each
        /// recheck.
        /// </summary>
        private bool isDayLightSaving;        

    }
}
