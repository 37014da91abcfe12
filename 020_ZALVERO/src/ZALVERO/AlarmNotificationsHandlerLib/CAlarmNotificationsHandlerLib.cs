/*
 * Routes one new alarm-log entry to the e-mail, SMS and ward-monitor notification handlers,
 * reading its data from the SQL Server database named by the connection string. The constructor
 * creates the e-mail handler and starts its monitoring, then builds the SMS handler in one of two
 * modes chosen by DataAccess.GetAW04. NewAlarm loads the log row, finds the sensor serial number,
 * collects the notification groups set up for that sensor and alarm type, and splits them into
 * e-mail and SMS lists. It then passes each non-empty list to its handler. SQL errors and missing
 * alarm references are written to the event log instead of being thrown to the caller.
 */
using System;
using System.Data.SqlClient;
using System.Globalization;
using System.Threading;
using ServiceLogging;
using System.Resources;
using ZALVERO.WebLogDatabaseTypes;
using System.Diagnostics;
using System.Collections.Generic;

namespace ZALVERO.AlarmNotificationsHandlerLib
{
    public class CAlarmNotificationsHandlerLib : IDisposable
    {
        private bool bDisposed;

        /// <summary>
        /// Resource strings used to build SMS log text. cultureInfo is static, so each new instance
        /// overwrites it with the culture of the thread that constructs it.
        /// </summary>
        protected ResourceManager LocRM;
        protected static CultureInfo cultureInfo;

        private CEmailNotificationsHandler EmailNotificationsHandler;
        private string dbConnection;
        private CSMSNotificationsHandler SMSNotificationsHandler;
        private WardMonitorNotifications wardMonitorNotifications;

        /// <summary>
        /// If GetAW04 returns false, the SMS handler receives IntPtr.Zero and false instead of the
        /// service handle and true. In both cases SMSNotificationsHandler is non-null once the
        /// constructor finishes.
        /// </summary>
        public CAlarmNotificationsHandlerLib(string dbConnection, string serviceName, IntPtr serviceHandle, ServiceMessageHandlerDelegate onStop, ServiceMessageHandlerDelegate onShutDown)
        {
            LocRM = new ResourceManager("ZALVERO.AlarmNotificationsHandlerLib.AlarmNotificationsHandlerStrings", typeof(CNotificationsHandler).Assembly);
            cultureInfo = Thread.CurrentThread.CurrentCulture;

            EmailNotificationsHandler = new CEmailNotificationsHandler(dbConnection);
            EmailNotificationsHandler.StartMonitoring();

            if (!DataAccess.GetAW04(dbConnection))
            {
                SMSNotificationsHandler = new CSMSNotificationsHandler(dbConnection, serviceName, IntPtr.Zero, onStop, onShutDown, false);
            }
            else
            {
                SMSNotificationsHandler = new CSMSNotificationsHandler(dbConnection, serviceName, serviceHandle, onStop, onShutDown, true);
            }

            wardMonitorNotifications = new WardMonitorNotifications(dbConnection);
            this.dbConnection = dbConnection;
        }

        /// <summary>
        /// The two lists collect distinct notification group ids. The -1 defaults remain when the
        /// log row's sensorData or Alarm column is NULL.
        /// </summary>
        public void NewAlarm(int idAlarmLog)
        {
            List<int> emailTypeGroup = new List<int>();
            List<int> smsTypeGroup = new List<int>();
            int sensorData_idSensorData = -1;
            int alarm_idAlarm = -1;

            try
            {
                // One SqlCommand is reused for all three queries, and its parameters are cleared
                // before each new query text.
                using (SqlConnection conn = new SqlConnection(dbConnection))
                using (SqlCommand cmd = new SqlCommand("SELECT alarmType, sensorData_idSensorData, Alarm_idAlarm, AdvanceAlarmProperties_idAdvanceAlarmProperty, alarmActivationDateTime, inputType FROM dbo.alarmlog AL JOIN dbo.sensor SN ON AL.sensorSerialNo = SN.sensorSerialNo WHERE idAlarmLog = @idAlarmLog", conn))
                {
                    cmd.Parameters.AddWithValue("@idAlarmLog", idAlarmLog);
                    conn.Open();

                    DBAlarmlogAlarmType alarmType;
                    DateTime alarmActivationDateTime;
                    INPUTTYPE inputType;
                    int? advanceAlarmProperties_idAdvanceAlarmProperty;

                    using (var r = cmd.ExecuteReader())
                    {
                        // An unknown idAlarmLog, or a log row whose sensor is missing from the
                        // join, returns without any notification.
                        if (!r.Read())
                        {
                            return;
                        }
                        alarmType = (DBAlarmlogAlarmType)r.GetInt32(0);
                        if (!r.IsDBNull(1))
                        {
                            sensorData_idSensorData = r.GetInt32(1);
                        }
                        if (!r.IsDBNull(2))
                        {
                            alarm_idAlarm = r.GetInt32(2);
                        }
                        alarmActivationDateTime = r.GetDateTime(4);
                        inputType = (INPUTTYPE)r.GetInt32(5);
                        advanceAlarmProperties_idAdvanceAlarmProperty = r.IsDBNull(3) ? (int?)null : r.GetInt32(3);
                    }

                    int sensorSerialNo;
                    // The sensor is taken from the advance-alarm property when that is set,
                    // otherwise from the alarm row when alarm_idAlarm is positive. An entry with
                    // neither throws ArgumentNullException, which is caught below and logged.
                    if (advanceAlarmProperties_idAdvanceAlarmProperty != null)
                    {
                        cmd.CommandText = "SELECT sensorSerialNo FROM dbo.advancealarmproperties WHERE idAdvanceAlarmProperty = @idAdvanceAlarmProperty";
                        cmd.Parameters.Clear();
                        cmd.Parameters.AddWithValue("@idAdvanceAlarmProperty", advanceAlarmProperties_idAdvanceAlarmProperty.Value);
                        sensorSerialNo = (int)cmd.ExecuteScalar();
                    }
                    else if (alarm_idAlarm > 0)
                    {
                        cmd.CommandText = "SELECT Sensor_sensorSerialNo FROM dbo.alarm WHERE idAlarm = @idAlarm";
                        cmd.Parameters.Clear();
                        cmd.Parameters.AddWithValue("@idAlarm", alarm_idAlarm);
                        sensorSerialNo = (int)cmd.ExecuteScalar();
                    }
                    else
                    {
                        throw new ArgumentNullException("alarmLog entry must have either AdvanceAlarmProperties_idAdvanceAlarmProperty or Alarm_idAlarm set to a value.");
                    }

                    // Selects the notification groups linked to this sensor and this alarm type.
                    cmd.CommandText = "SELECT Notification_idNotificationGroup, emailTypeGroup, groupType FROM dbo.notificationAlarm NA JOIN dbo.notificationGroup NG ON NA.Notification_idNotificationGroup = NG.idNotificationGroup WHERE Sensor_sensorSerialNo = @sensorSerialNo AND AlarmLog_alarmType = @alarmType";
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@sensorSerialNo", sensorSerialNo);
                    cmd.Parameters.AddWithValue("@alarmType", (int)alarmType);

                    using (var r = cmd.ExecuteReader())
                    {
                        while (r.Read())
                        {
                            int notificationGroupId = r.GetInt32(0);

                            // Only rows whose groupType is 3 are considered; all other rows are
                            // skipped.
                            if (r.GetInt32(2) == 3)
                            {
                                // Inside the group's active time, the emailTypeGroup column
                                // chooses the list: true adds the group to the e-mail list and
                                // false to the SMS list. The Contains checks keep a group that
                                // appears in several rows from being added more than once.
                                if (EmailNotificationsHandler.IsActiveDateTime(notificationGroupId))
                                {
                                    if (r.GetBoolean(1))
                                    {
                                        if (!emailTypeGroup.Contains(notificationGroupId))
                                        {
                                            emailTypeGroup.Add(notificationGroupId);
                                        }
                                    }
                                    else
                                    {
                                        if (!smsTypeGroup.Contains(notificationGroupId))
                                        {
                                            smsTypeGroup.Add(notificationGroupId);
                                        }
                                    }
                                }
                                else
                                {
                                    // Outside the active time nothing is sent. Instead, an SMS log
                                    // entry records the message that would have gone out. Its
                                    // fields are joined by the current culture's list separator
                                    // (',' under en-US), the reading is shown to two decimals (7.5
                                    // becomes "7.50") and the time is in invariant format.
                                    string sensorName = DataAccess.WmSensorInfo(dbConnection, sensorSerialNo).name;
                                    DataAccess.AlarmInfo alarmInfo = DataAccess.WmAlarmInfo(dbConnection, sensorSerialNo, alarm_idAlarm, sensorData_idSensorData, alarmType);
                                    string listSeparator = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
                                    string smsMessage = string.Format(LocRM.GetString("SensorSN"), sensorName) + listSeparator
                                        + string.Format(LocRM.GetString("EmailChanNo"), alarmInfo.channel) + listSeparator
                                        + string.Format(LocRM.GetString("Parameter"), alarmInfo.parameter) + listSeparator
                                        + string.Format(LocRM.GetString("SensorReading"), alarmInfo.reading.ToString("F2"), alarmInfo.units) + listSeparator
                                        + string.Format(LocRM.GetString("AlarmType"), LocRM.GetString(alarmType.ToString())) + listSeparator
                                        + alarmActivationDateTime.ToString(CultureInfo.InvariantCulture);
                                    SMSNotificationsHandler.WriteSMSLogEntry(string.Format(LocRM.GetString("SMSActiveDateTimeLog"), smsMessage), string.Format(LocRM.GetString("SMSActiveDateTimeLog"), smsMessage));
                                }
                            }
                        }

                        // Each handler is called once per alarm with all of its collected groups,
                        // after every group row has been read.
                        if (emailTypeGroup.Count > 0)
                        {
                            EmailNotificationsHandler.NewAlarm(sensorSerialNo, alarm_idAlarm, idAlarmLog, sensorData_idSensorData, (DBAlarmlogAlarmType)alarmType, alarmActivationDateTime, emailTypeGroup);
                        }
                        if (SMSNotificationsHandler != null && smsTypeGroup.Count > 0)
                        {
                            SMSNotificationsHandler.NewAlarm(sensorSerialNo, alarm_idAlarm, idAlarmLog, sensorData_idSensorData, (DBAlarmlogAlarmType)alarmType, alarmActivationDateTime, smsTypeGroup);
                        }
                    }

                    // Ward-monitor notification depends only on the sensor's input type, not on
                    // the groups found above.
                    if (inputType == INPUTTYPE.LOCALADVANCESTATICPRESSURE)
                    {
                        wardMonitorNotifications.NewAlarm(sensorSerialNo, alarm_idAlarm, idAlarmLog, sensorData_idSensorData, (DBAlarmlogAlarmType)alarmType, alarmActivationDateTime);
                    }
                }
            }
            catch (ArgumentNullException ex)
            {
                // Both caught exception types go to the event log as errors with id 20002. Any
                // other exception reaches the caller.
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 20002);
            }
            catch (SqlException ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 20002);
            }
        }

        /// <summary>
        /// Returns null when there is no SMS handler.
        /// </summary>
        public SMSZalveroSmsUnit SmsZalveroSmsUnit
        {
            get
            {
                if (SMSNotificationsHandler != null)
                {
                    return SMSNotificationsHandler.SmsZalveroSmsUnit;
                }

                return null;
            }
        }

        /// <summary>
        /// Passes the call straight to the SMS handler and returns its result.
        /// </summary>
        public string SendTestSMS(string telephoneNo, string message, string messageType)
        {
            return SMSNotificationsHandler.SendTestSMS(telephoneNo, message, messageType);
        }

        /// <summary>
        /// Static, so it can be called without an instance. It writes through DataAccess using the
        /// given connection string.
        /// </summary>
        public static void WriteEmailLogEntry(string dbConnection, string entryLoc, string entryEng)
        {
            DataAccess.WriteEmailLogEntry(dbConnection, entryLoc, entryEng);
        }

        #region IDisposable Members
        /// <summary>
        /// bDisposed turns repeat calls into no-ops. The first call disposes the e-mail and SMS
        /// handlers that are present.
        /// </summary>
        public void Dispose()
        {
            if (!bDisposed)
            {
                bDisposed = true;

                if (EmailNotificationsHandler != null)
                {
                    EmailNotificationsHandler.Dispose();
                }
                if (SMSNotificationsHandler != null)
                {
                    SMSNotificationsHandler.Dispose();
                }
            }
        }
        #endregion
    }
}
