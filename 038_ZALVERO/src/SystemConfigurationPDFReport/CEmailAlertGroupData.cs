/*
 * Builds the email alert group section of a system configuration PDF report from the database.
 * BuildEmailAlertGroupReport reads every notification group with emailTypeGroup = 1 and groupType
 * = 3. For each group it runs three more queries, each on its own connection, to gather recipient
 * user names, sensors and alarm types into newline-separated text. Each group is kept in a
 * dictionary keyed by its id. One EmailAlertGroupDetail subreport per entry is then filled and
 * appended to the caller's panelEmailAlertGroup. An SqlException is logged and ends the method, so
 * a failure while reading leaves the panel with none of these subreports.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace ZALVERO.SystemConfigurationPDFReport
{
    /// <summary>
    /// Report helper that writes into another report passed to BuildEmailAlertGroupReport rather
    /// than laying out content of its own.
    /// </summary>
    public class CEmailAlertGroupData : ZALVERO.ReportInterface.CTelerikReport
    {
        /// <summary>
        /// Registers no translation resources; every translated text here comes from the
        /// ResourceManager passed to BuildEmailAlertGroupReport.
        /// </summary>
        protected override void SetTranslationResources(ZALVERO.ReportInterface.CTranslateHelper translationHelper)
        {
        }

        /// <summary>
        /// Holds one group's values between the database read and the layout step. A field whose
        /// column is NULL, or whose related query finds no rows, keeps its default: null string,
        /// false, or a zero TimeSpan.
        /// </summary>
        private class CNotificationGroup
        {
            public int idNotificationGroup;
            public string groupName;
            /// <summary>
            /// Recipient names, each preceded by a newline and separated by commas, with the
            /// trailing comma removed; null when the group has no recipients.
            /// </summary>
            public string userName;
            public string emailSubject;
            public TimeSpan acknowledgeTimeout;
            public Boolean confirmAcknowledge;
            public Boolean roundRobinEnable;
            public TimeSpan roundRobinTimeout;
            public Boolean resetOnAck;
            /// <summary>
            /// Sensor entries in the form "physical id: name", joined the same way as userName.
            /// </summary>
            public string sensors;
            /// <summary>
            /// Translated alarm type names, joined the same way as userName.
            /// </summary>
            public string alarms;
        }
        /// <summary>
        /// The main reader stays open on its connection while the per-group queries run, so each of
        /// those queries opens a separate connection from the same sDBConnection string. A single
        /// SqlConnection cannot run a second command while one of its readers is open unless
        /// multiple active result sets are enabled.
        /// </summary>
        public void BuildEmailAlertGroupReport(String sDBConnection, SystemConfigurationPDFReport report, System.Resources.ResourceManager LocRM)
        {
            // Keyed by group id. A duplicate id would make Add throw ArgumentException, which the
            // SqlException handler below does not catch.
            Dictionary<int, CNotificationGroup> mEmailAlertGroupDictionary = new Dictionary<int, CNotificationGroup>();
            string sQueryString;
            // Fetched once and reused for the three boolean fields of every group.
            String sYesTranslation = LocRM.GetString("Yes");
            String sNoTranslation = LocRM.GetString("No");
            try
            {
                // The column order in this query fixes the ordinals 0 to 7 used by the reader
                // calls below.
                sQueryString = "SELECT [idNotificationGroup],[groupName],[emailSubject],[acknowledgeTimeout],[confirmAcknowledge],[roundRobinEnable],[roundRobinTimeout],[resetOnAck] FROM [dbo].[notificationGroup] where [emailTypeGroup] = 1 and groupType = 3";
                using (System.Data.SqlClient.SqlConnection newCon = new System.Data.SqlClient.SqlConnection(sDBConnection))
                using (System.Data.SqlClient.SqlCommand newCom = new System.Data.SqlClient.SqlCommand(sQueryString, newCon))
                {

                    newCon.Open();
                    using (System.Data.SqlClient.SqlDataReader newReader = newCom.ExecuteReader())
                        while (newReader.Read())
                        {
                            CNotificationGroup newNotificationGroup = new CNotificationGroup();
                            if (!newReader.IsDBNull(0))
                            {
                                newNotificationGroup.idNotificationGroup = newReader.GetInt32(0);
                            }
                            if (!newReader.IsDBNull(1))
                            {
                                newNotificationGroup.groupName = newReader.GetString(1);
                            }
                            #region user
                            // The id must be present before the three detail queries, because each
                            // one binds GetInt32(0) as its parameter.
                            if (!newReader.IsDBNull(0))
                            {
                                // Built as "\nname," per row. For example, users u1 and u2 give
                                // "\nu1,\nu2,", which the trim below turns into "\nu1\nu2" minus
                                // only the last comma, i.e. "\nu1,\nu2".
                                string tmpUserString = "";
                                using (System.Data.SqlClient.SqlConnection newEventLogConUser = new System.Data.SqlClient.SqlConnection(sDBConnection))
                                {
                                    newEventLogConUser.Open();
                                    // The WHERE clause on notifGrp's id removes rows where the
                                    // LEFT JOIN found no group, so only this group's recipients
                                    // are returned.
                                    sQueryString = "  SELECT username FROM [dbo].[users] AS usr LEFT JOIN [dbo].[notificationRecipient] AS notifRec" +
                                                    " ON notifRec.Users_idUser= usr.idUser LEFT JOIN [dbo].[notificationGroup] AS notifGrp" +
                                                    " ON notifGrp.[idNotificationGroup] = notifRec.Notification_idNotificationGroup where notifGrp.[idNotificationGroup] = @idNotificationGroup";
                                    using (System.Data.SqlClient.SqlCommand newEventLogComUser = new System.Data.SqlClient.SqlCommand(sQueryString, newEventLogConUser))
                                    {
                                        newEventLogComUser.Parameters.AddWithValue("@idNotificationGroup", newReader.GetInt32(0));
                                        using (System.Data.SqlClient.SqlDataReader newNotificationGroupReader = newEventLogComUser.ExecuteReader())
                                            while (newNotificationGroupReader.Read())
                                            {
                                                tmpUserString = tmpUserString + "\n" + newNotificationGroupReader.GetString(0) + ",";
                                            }
                                    }
                                }
                                // An empty string means no rows were read; userName then stays
                                // null and the contacts box receives null.
                                if (tmpUserString.Length > 0)
                                {
                                    newNotificationGroup.userName = tmpUserString.Remove(tmpUserString.Length - 1);
                                }
                            }
                            #endregion
                            #region sensor
                            if (!newReader.IsDBNull(0))
                            {
                                string tmpSensorString = "";
                                using (System.Data.SqlClient.SqlConnection newEventLogConSensor = new System.Data.SqlClient.SqlConnection(sDBConnection))
                                {
                                    newEventLogConSensor.Open();
                                    // Because sensor is LEFT JOINed, a notification alarm with no
                                    // matching sensor yields a NULL physical_ID, and the check
                                    // below skips that row. DISTINCT lists each sensor once even
                                    // if several alarm types point to it.
                                    sQueryString = "  SELECT DISTINCT [physical_ID], [sensorName] FROM [dbo].[notificationAlarm] AS nofAlarm LEFT JOIN [dbo].[notificationGroup] AS notifGrp" +
                                                    " ON notifGrp.[idNotificationGroup] = nofAlarm.Notification_idNotificationGroup LEFT JOIN [dbo].[sensor] AS sens ON nofAlarm.Sensor_sensorSerialNo = sens.sensorSerialNo" +
                                                    " where notifGrp.[idNotificationGroup] = @idNotificationGroup";
                                    using (System.Data.SqlClient.SqlCommand newEventLogComSensor = new System.Data.SqlClient.SqlCommand(sQueryString, newEventLogConSensor))
                                    {
                                        newEventLogComSensor.Parameters.AddWithValue("@idNotificationGroup", newReader.GetInt32(0));
                                        using (System.Data.SqlClient.SqlDataReader newNotificationGroupReader = newEventLogComSensor.ExecuteReader())
                                            while (newNotificationGroupReader.Read())
                                            {
                                                if (!newNotificationGroupReader.IsDBNull(0))
                                                {
                                                    // For example, id 12 with name "Tank A" appends
                                                    // "\n12: Tank A,".
                                                    tmpSensorString = tmpSensorString + "\n" + newNotificationGroupReader.GetInt32(0) + ": " + newNotificationGroupReader.GetString(1) + ",";
                                                }

                                            }
                                    }
                                }
                                if (tmpSensorString.Length > 0)
                                {
                                    newNotificationGroup.sensors = tmpSensorString.Remove(tmpSensorString.Length - 1);
                                }

                            }
                            #endregion
                            #region alarmType
                            if (!newReader.IsDBNull(0))
                            {
                                string tmpAlarmTypeString = "";
                                // Prefix joined with the enum member name to form the resource key
                                // for each alarm type.
                                String sAlarmTranslation = "DBNAT";
                                using (System.Data.SqlClient.SqlConnection newEventLogConAlarmType = new System.Data.SqlClient.SqlConnection(sDBConnection))
                                {
                                    newEventLogConAlarmType.Open();
                                    // DISTINCT lists each alarm type once even when it is
                                    // configured for several sensors.
                                    sQueryString = "  SELECT DISTINCT [AlarmLog_alarmType] FROM [dbo].[notificationAlarm] AS nofAlarm LEFT JOIN [dbo].[notificationGroup] AS notifGrp" +
                                                    " ON notifGrp.[idNotificationGroup] = nofAlarm.Notification_idNotificationGroup" +
                                                    " where notifGrp.[idNotificationGroup] = @idNotificationGroup";
                                    using (System.Data.SqlClient.SqlCommand newEventLogComAlarmType = new System.Data.SqlClient.SqlCommand(sQueryString, newEventLogConAlarmType))
                                    {
                                        newEventLogComAlarmType.Parameters.AddWithValue("@idNotificationGroup", newReader.GetInt32(0));
                                        using (System.Data.SqlClient.SqlDataReader newNotificationGroupReader = newEventLogComAlarmType.ExecuteReader())
                                            while (newNotificationGroupReader.Read())
                                            {
                                                if (!newNotificationGroupReader.IsDBNull(0))
                                                {
                                                    // The stored integer is cast to DBAlarmlogAlarmType,
                                                    // and its ToString name is appended to the prefix. A
                                                    // value with no defined member yields its digits
                                                    // instead. If the key is missing, GetString returns
                                                    // null and the concatenation adds only "\n,".
                                                    tmpAlarmTypeString = tmpAlarmTypeString + "\n" + LocRM.GetString(sAlarmTranslation + (WebLogDatabaseTypes.DBAlarmlogAlarmType)newNotificationGroupReader.GetInt32(0)) + ",";
                                                }

                                            }
                                    }
                                }
                                if (tmpAlarmTypeString.Length > 0)
                                {
                                    newNotificationGroup.alarms = tmpAlarmTypeString.Remove(tmpAlarmTypeString.Length - 1);
                                }
                            }
                            #endregion
                            if (!newReader.IsDBNull(2))
                            {
                                newNotificationGroup.emailSubject = newReader.GetString(2);
                            }
                            // A NULL timeout becomes a zero TimeSpan, which prints as "00:00:00".
                            if (newReader.IsDBNull(3))
                            {
                                newNotificationGroup.acknowledgeTimeout = new TimeSpan();
                            }
                            else
                            {
                                newNotificationGroup.acknowledgeTimeout = newReader.GetTimeSpan(3);
                            }
                            // NULL flags keep their false default and so are shown with the No
                            // translation.
                            if (!newReader.IsDBNull(4))
                            {
                                newNotificationGroup.confirmAcknowledge = newReader.GetBoolean(4);
                            }
                            if (!newReader.IsDBNull(5))
                            {
                                newNotificationGroup.roundRobinEnable = newReader.GetBoolean(5);
                            }
                            if (newReader.IsDBNull(6))
                            {
                                newNotificationGroup.roundRobinTimeout = new TimeSpan();
                            }
                            else
                            {
                                newNotificationGroup.roundRobinTimeout = newReader.GetTimeSpan(6);
                            }
                            if (!newReader.IsDBNull(7))
                            {
                                newNotificationGroup.resetOnAck = newReader.GetBoolean(7);
                            }
                            // Stored under the same id that was written to idNotificationGroup.
                            mEmailAlertGroupDictionary.Add(newReader.GetInt32(0), newNotificationGroup);
                        }
                }

                // Declared once and reassigned on each iteration. Every group gets fresh objects,
                // so no two subreports share a document or source.
                Telerik.Reporting.SubReport newSubReport = null;
                Telerik.Reporting.InstanceReportSource newInstanceReportSource = null;
                EmailAlertGroupDetail newEmailAlertGroupDetail = null;

                foreach (KeyValuePair<int, CNotificationGroup> entry in mEmailAlertGroupDictionary)
                {
                    // Each detail is created with the font FontHelper returns for
                    // TranslationHelper.Language.
                    newEmailAlertGroupDetail = new EmailAlertGroupDetail(ZALVERO.ReportInterface.FontHelper.GetSupportedFont(TranslationHelper.Language));
                    // This label is fixed English text, unlike the section headings below, which
                    // go through LocRM.
                    newEmailAlertGroupDetail.textBoxGroupName.Value = "Email Alert Group Name: " + entry.Value.groupName;
                    newEmailAlertGroupDetail.textBoxEmailSubject.Value = entry.Value.emailSubject;
                    // TimeSpan.ToString uses the hh:mm:ss form with optional days, so 90 seconds
                    // shows as "00:01:30".
                    newEmailAlertGroupDetail.textBoxAcknowledgeTimeout.Value = entry.Value.acknowledgeTimeout.ToString();
                    newEmailAlertGroupDetail.textBoxConfirmAcknowledge.Value = entry.Value.confirmAcknowledge ? sYesTranslation : sNoTranslation;
                    newEmailAlertGroupDetail.textBoxRoundRobinEnable.Value = entry.Value.roundRobinEnable ? sYesTranslation : sNoTranslation;
                    newEmailAlertGroupDetail.textBoxRoundRobinTimeout.Value = entry.Value.roundRobinTimeout.ToString();
                    newEmailAlertGroupDetail.textBoxResetOnAck.Value = entry.Value.resetOnAck ? sYesTranslation : sNoTranslation;
                    newEmailAlertGroupDetail.textBoxSensors.Value = entry.Value.sensors;
                    newEmailAlertGroupDetail.textBoxAlarmTypes.Value = entry.Value.alarms;
                    newEmailAlertGroupDetail.textBoxContacts.Value = entry.Value.userName;

                    // Each heading joins a translated caption with the group name, so every list
                    // names the group it belongs to.
                    newEmailAlertGroupDetail.textBoxHD_Sensors.Value = LocRM.GetString("HDSensors") + "- " + entry.Value.groupName;
                    newEmailAlertGroupDetail.textBoxHD_AlarmTypes.Value = LocRM.GetString("HDAlarmTypes") + "- " + entry.Value.groupName;
                    newEmailAlertGroupDetail.textBoxHD_Contacts.Value = LocRM.GetString("HDContacts") + "- " + entry.Value.groupName;

                    // A SubReport needs a report source, so the filled detail is wrapped in an
                    // InstanceReportSource.
                    newSubReport = new Telerik.Reporting.SubReport();
                    newInstanceReportSource = new Telerik.Reporting.InstanceReportSource();
                    newInstanceReportSource.ReportDocument = newEmailAlertGroupDetail;
                    newSubReport.Anchoring = Telerik.Reporting.AnchoringStyles.Left;
                    newSubReport.ReportSource = newInstanceReportSource;
                    // Subreports are appended in the dictionary's enumeration order.
                    report.panelEmailAlertGroup.Items.Add(newSubReport);
                }
            }
            catch (System.Data.SqlClient.SqlException newException)
            {
                // Only SqlException is caught. It is logged as an error with event id 45008 and
                // not rethrown, so the caller gets no sign that the section is missing.
                ServiceLogging.CLogIF.WriteEventLogEntry(newException.Message, System.Diagnostics.EventLogEntryType.Error, 45008);
            }
        }
    }
}
