/*
 * Every minute a timer runs one pass of three checks, serialised on this object's monitor. First
 * it finds the sensors with an enabled elapsed-time alarm and logs, latches, outputs and notifies
 * each one that qualifies. Then it writes an activity-log entry for each control device connection
 * alert. Last, it has the SR2 output handler clear outputs that no longer have an active alarm.
 * The connection string, notifications handler and output handler come from the owner, and Dispose
 * stops later passes.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using System.Threading;
using ServiceLogging;
using ZALVERO.AlarmNotificationsHandlerLib;
using ZALVERO.WebLogDatabaseTypes;

namespace ZALVERO.AlarmsHandlerLib
{
    /// <summary>
    /// Once a minute: raises an elapsed-time alarm for each sensor whose newest reading is older
    /// than its elapsedTimeWarning, writes a connection alert for each control device that has not
    /// connected within its elapsedConnectionAlert hours, and clears alarm outputs whose alarms
    /// are no longer active.
    /// </summary>
    internal class CElaspedTimeAlarms : IDisposable
    {
        private const int CHECK_INTERVAL_MS = 60000;

        private readonly string sDBConnection;
        private readonly CAlarmNotificationsHandlerLib AlarmNotificationsHandlerLib;
        private readonly CSR2AlarmOutput sr2AlarmOutput;
        private readonly ResourceManager LocRM;
        private readonly CultureInfo cultureInfo;
        private System.Timers.Timer timerCheck;
        private bool bDisposed;

        internal CElaspedTimeAlarms(string sDBConnection, CAlarmNotificationsHandlerLib AlarmNotificationsHandlerLib, CSR2AlarmOutput sr2AlarmOutput)
        {
            this.sDBConnection = sDBConnection;
            this.AlarmNotificationsHandlerLib = AlarmNotificationsHandlerLib;
            this.sr2AlarmOutput = sr2AlarmOutput;
            LocRM = new ResourceManager("ZALVERO.AlarmNotificationsHandlerLib.AlarmNotificationsHandlerStrings", typeof(CAlarmNotificationsHandlerLib).Assembly);
            // Captured on the constructing thread so that timer ticks, which run on pool threads,
            // format and localize the same way.
            cultureInfo = Thread.CurrentThread.CurrentCulture;

            timerCheck = new System.Timers.Timer(CHECK_INTERVAL_MS);
            timerCheck.Elapsed += timerCheck_Elapsed;
            timerCheck.Enabled = true;
        }

        private void timerCheck_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // A check still running when the next tick comes is not overlapped.
            if (!Monitor.TryEnter(this))
                return;
            try
            {
                // Without this, pool threads would use their own culture for the LocRM lookups and
                // the formatting in ConnectionAlerts.
                Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = cultureInfo;
                CheckAlarms();
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// One pass of the three checks.
        /// </summary>
        internal void CheckAlarms()
        {
            // A tick already queued when Dispose runs still reaches here, and this check turns it
            // into a no-op.
            if (bDisposed)
                return;

            ElapsedTimeAlarms();
            ConnectionAlerts();
            // Runs after ElapsedTimeAlarms, so outputs set during this pass are checked in the
            // same pass.
            sr2AlarmOutput.CheckAndClearAlarmOuputs();
        }

        /// <summary>
        /// Logs an elapsed-time alarm for every sensor that qualifies, disables the sensor's
        /// elapsed-time alarm until it is reset, sets its alarm outputs and notifies.
        /// </summary>
        private void ElapsedTimeAlarms()
        {
            List<int> sensors = new List<int>();
            try
            {
                using (SqlConnection connection = new SqlConnection(sDBConnection))
                using (SqlCommand command = new SqlCommand("SELECT AP.sensorSerialNo FROM dbo.advancealarmproperties AP JOIN dbo.sensor SN ON AP.sensorSerialNo = SN.sensorSerialNo " +
                    "WHERE AP.elapsedTimeEnable = 1 AND AP.elapsedTimeWarning > 0 AND SN.deleted = 0 AND SN.sensorOutOfService = 0", connection))
                {
                    connection.Open();
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // A sensor is kept once even if the join returns it several times, so
                            // it can raise at most one alarm per pass.
                            if (!sensors.Contains(reader.GetInt32(0)))
                                sensors.Add(reader.GetInt32(0));
                        }
                    }
                }

                foreach (int sensorDBSN in sensors)
                {
                    // Anything other than true, including a null result, skips the sensor.
                    if (DataAccess.AreSiteAlarmsActive(sDBConnection, sensorDBSN) != true)
                        continue;

                    ElapsedThreshold elapsed = DataAccess.IdIfElapsedTimeAlarm(sDBConnection, sensorDBSN);
                    if (elapsed == null)
                        continue;

                    int idAlarmLog = DataAccess.WriteAdvancedAlarmLog(sDBConnection, sensorDBSN, elapsed.AlarmId, DBAlarmlogAlarmType.AlarmElapsedTime, elapsed.ThresholdMinutes);
                    // Turning the alarm enable off stops the sensor from logging a fresh alarm
                    // every minute while its data stays stale.
                    CAlarmEnables.SetAdvanceAlarmEnable(DBAlarmlogAlarmType.AlarmElapsedTime, elapsed.AlarmId, sDBConnection, false);
                    sr2AlarmOutput.SetAlarmOutput(sensorDBSN);
                    AlarmNotificationsHandlerLib.NewAlarm(idAlarmLog);
                }
            }
            catch (SqlException ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 9510);
            }
            catch (InvalidCastException ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 9510);
            }
        }

        /// <summary>
        /// Each control device newly found disconnected gets a hardware-event entry in the activity
        /// log, which the system-event notifications pass on.
        /// </summary>
        private void ConnectionAlerts()
        {
            foreach (DataAccess.ControlDeviceConnectionAlert alert in DataAccess.ControlDeviceConnectionAlerts(sDBConnection))
            {
                // The serial number is used when present, otherwise the device name.
                string device = alert.controlDeviceSerialNo ?? alert.controlDeviceName;
                DateTime lastConnection = alert.lastConnectionTime;
                try
                {
                    // The stored time is treated as UTC and converted to the site's zone. If the
                    // zone id is unknown, the raw UTC value from above is kept and a warning is
                    // logged.
                    lastConnection = TimeZoneInfo.ConvertTimeFromUtc(alert.lastConnectionTime, TimeZoneInfo.FindSystemTimeZoneById(alert.timeZone));
                }
                catch (TimeZoneNotFoundException ex)
                {
                    CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Warning, 9511);
                }

                // The format is fixed to the invariant culture, so month abbreviations don't
                // change with the service culture.
                string when = lastConnection.ToString("dd/MMM/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
                // The same entry is stored twice, once with the text in the current culture and
                // once with the invariant-culture text.
                CommonDataAccess.ActivityLogEntry(sDBConnection,
                    string.Format(LocRM.GetString("ConnectionAlertEntrySN"), device, when),
                    string.Format(LocRM.GetString("ConnectionAlertEntrySN", CultureInfo.InvariantCulture), device, when),
                    DateTime.UtcNow, LocRM.GetString("AutomatedEntry"), (int)ACTIVITYTYPE.HardwareEvent, alert.idSites);
            }
        }

        public void Dispose()
        {
            // A second call does nothing, and the timer field is nulled so it cannot be disposed
            // twice.
            if (!bDisposed)
            {
                bDisposed = true;
                if (timerCheck != null)
                    timerCheck.Dispose();
                timerCheck = null;
            }
        }
    }
}
