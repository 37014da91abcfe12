/*
 * Builds the SMS alert group section of the system configuration PDF report.
 * BuildSMSAlertGroupReport reads every notification group that passes the query filter. For each
 * group row it runs three more queries, for user names, sensors and alarm types, and stores the
 * result in a dictionary keyed by group id. Only after all reading is done does it create one
 * SMSAlertGroup subreport per stored group, fill its text boxes and append it to the parent
 * report's panelSMSAlertGroup. A SqlException is written to the event log and not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Resources;
using ZALVERO.WebLogDatabaseTypes;

namespace ZALVERO.SystemConfigurationPDFReport
{
    /// <summary>
    /// Uses the base class's TranslationHelper only to pick the subreport font from its Language.
    /// </summary>
    public class CSMSAlertGroupData : ZALVERO.ReportInterface.CTelerikReport
    {
        /// <summary>
        /// Holds one group row plus the text lists built from the follow-up queries. Fields whose
        /// columns are NULL keep their defaults: strings stay null and flags stay false, while the
        /// two timeouts are set to a zero TimeSpan explicitly.
        /// </summary>
        private class CNotificationGroup
        {
            public int IdNotificationGroup;
            public string GroupName;
            public string UserName;
            public string SiteName;
            public TimeSpan AcknowledgeTimeout;
            public bool ConfirmAcknowledge;
            public bool RoundRobinEnable;
            public TimeSpan RoundRobinTimeout;
            public bool SMSResetAlarm;
            public string Sensors;
            public string Alarms;
            public string Message;
        }

        /// <summary>
        /// Adds nothing to the translation helper; this class localizes its text through the
        /// ResourceManager passed to BuildSMSAlertGroupReport.
        /// </summary>
        protected override void SetTranslationResources(ReportInterface.CTranslateHelper translationHelper)
        {
        }

        /// <summary>
        /// LocRM must not be null, because Yes and No are looked up before the try block. Those two
        /// strings are then reused for every yes/no cell of every group.
        /// </summary>
        public void BuildSMSAlertGroupReport(string sDBConnection, SystemConfigurationPDFReport report, ResourceManager LocRM)
        {
            // Keyed by idNotificationGroup. Add on a repeated id throws ArgumentException, which
            // the SqlException handler below does not catch.
            Dictionary<int, CNotificationGroup> SMSAlertGroups = new Dictionary<int, CNotificationGroup>();
            string yes = LocRM.GetString("Yes");
            string no = LocRM.GetString("No");
            try
            {
                // The left join keeps groups with no matching site, and their SiteName stays null.
                // The groupType literal is formatted with the invariant culture, so the SQL text
                // does not depend on the thread culture.
                var sSQLQueryText = $"SELECT [idNotificationGroup],[groupName],[siteName],[acknowledgeTimeout],[confirmAcknowledge],[roundRobinEnable],[roundRobinTimeout],[resetOnAck],[smsTextDescription] FROM [dbo].[notificationGroup] AS notigrp LEFT JOIN [dbo].[sites] as s ON notigrp.idSite = s.idSites where [emailTypeGroup] = 0 and groupType = { 3.ToString(System.Globalization.CultureInfo.InvariantCulture) }";
                using (SqlConnection conn = new SqlConnection(sDBConnection))
                {
                    using (SqlCommand cmd = new SqlCommand(sSQLQueryText,conn))
                    {
                        conn.Open();
                        using (SqlDataReader sqlReader = cmd.ExecuteReader())
                        {
                            while (sqlReader.Read())
                            {
                                var smsAlertGroup = new CNotificationGroup();

                                if (!sqlReader.IsDBNull(0))
                                    smsAlertGroup.IdNotificationGroup = sqlReader.GetInt32(0);

                                if (!sqlReader.IsDBNull(1)) 
                                   smsAlertGroup.GroupName = sqlReader.GetString(1);

                                if (!sqlReader.IsDBNull(2))
                                    smsAlertGroup.SiteName = sqlReader.GetString(2);

                                // A NULL acknowledge timeout becomes TimeSpan.Zero, which prints
                                // as 00:00:00 in the subreport.
                                if (!sqlReader.IsDBNull(3))
                                    smsAlertGroup.AcknowledgeTimeout = sqlReader.GetTimeSpan(3);
                                else
                                    smsAlertGroup.AcknowledgeTimeout =new TimeSpan();

                                if (!sqlReader.IsDBNull(4))
                                    smsAlertGroup.ConfirmAcknowledge = sqlReader.GetBoolean(4);

                                if (!sqlReader.IsDBNull(5))
                                    smsAlertGroup.RoundRobinEnable = sqlReader.GetBoolean(5);

                                if (!sqlReader.IsDBNull(6))
                                    smsAlertGroup.RoundRobinTimeout = sqlReader.GetTimeSpan(6);
                                else
                                    smsAlertGroup.RoundRobinTimeout = new TimeSpan();

                                if (!sqlReader.IsDBNull(7))
                                    smsAlertGroup.SMSResetAlarm = sqlReader.GetBoolean(7);

                                if (!sqlReader.IsDBNull(8))
                                    smsAlertGroup.Message = sqlReader.GetString(8);

                                // Each lookup opens its own connection because conn is still in
                                // use by the outer reader. A group row therefore costs three extra
                                // connections.
                                if (!sqlReader.IsDBNull(0))
                                {
                                    var strUsers = "";
                                    using (SqlConnection conn1 = new SqlConnection(sDBConnection))
                                    {
                                        conn1.Open();
                                        sSQLQueryText = "  SELECT username FROM [dbo].[users] AS usr LEFT JOIN [dbo].[notificationRecipient] AS notifRec ON notifRec.Users_idUser= usr.idUser LEFT JOIN [dbo].[notificationGroup] AS notifGrp ON notifGrp.[idNotificationGroup] = notifRec.Notification_idNotificationGroup where notifGrp.[idNotificationGroup] = @idNotificationGroup";
                                        using (SqlCommand cmd1 = new SqlCommand(sSQLQueryText, conn1))
                                        {
                                            // The id is passed as a SQL parameter rather than
                                            // joined into the query text.
                                            cmd1.Parameters.AddWithValue("@idNotificationGroup", sqlReader.GetInt32(0));
                                            using (SqlDataReader sqlReader1 = cmd1.ExecuteReader())
                                            {
                                                while (sqlReader1.Read())
                                                {
                                                    // Each name gets a leading newline and a trailing
                                                    // comma. For example, names ann and bob give
                                                    // "\nann,\nbob,". Only the final comma is removed
                                                    // below; the leading newline stays.
                                                    strUsers = strUsers + "\n" + sqlReader1.GetString(0) + ",";
                                                }
                                            }
                                        }
                                    }
                                    // With no recipients strUsers stays empty and UserName stays
                                    // null.
                                    if (strUsers.Length > 0)
                                        smsAlertGroup.UserName = strUsers.Remove(strUsers.Length - 1);
                                }

                                if (!sqlReader.IsDBNull(0))
                                {
                                    var strSensors = "";
                                    using (SqlConnection conn1 = new SqlConnection(sDBConnection))
                                    {
                                        conn1.Open();
                                        // DISTINCT merges notificationAlarm rows that name the
                                        // same sensor, so each sensor is listed once per group.
                                        sSQLQueryText = "  SELECT DISTINCT [physical_ID], [sensorName] FROM [dbo].[notificationAlarm] AS nofAlarm LEFT JOIN [dbo].[notificationGroup] AS notifGrp ON notifGrp.[idNotificationGroup] = nofAlarm.Notification_idNotificationGroup LEFT JOIN [dbo].[sensor] AS sens ON nofAlarm.Sensor_sensorSerialNo = sens.sensorSerialNo where notifGrp.[idNotificationGroup] = @idNotificationGroup";
                                        using (SqlCommand cmd1 = new SqlCommand(sSQLQueryText, conn1))
                                        {
                                            cmd1.Parameters.AddWithValue("@idNotificationGroup", sqlReader.GetInt32(0));
                                            using (SqlDataReader sqlReader2 = cmd1.ExecuteReader())
                                            {
                                                while (sqlReader2.Read())
                                                {
                                                    // Rows with a NULL physical_ID, such as those where
                                                    // the left join found no sensor, are skipped.
                                                    if (!sqlReader2.IsDBNull(0))
                                                    {
                                                        // Entries take the form "\n12: name,", with the ID
                                                        // formatted in the current culture.
                                                        strSensors = strSensors + "\n" + sqlReader2.GetInt32(0).ToString() + ": "+ sqlReader2.GetString(1) + ",";
                                                    }

                                                }
                                            }
                                        }
                                    }
                                    if (strSensors.Length > 0)
                                        smsAlertGroup.Sensors = strSensors.Remove(strSensors.Length - 1);
                                }

                                if (!sqlReader.IsDBNull(0))
                                {
                                    var strAlarm = "";
                                    string sTextKey = "DBNAT";      //Prefix used to lookup localized Name for DBAlarmlogAlarmType

                                    using (SqlConnection conn1 = new SqlConnection(sDBConnection))
                                    {
                                        conn1.Open();
                                        sSQLQueryText = "  SELECT DISTINCT [AlarmLog_alarmType] FROM [dbo].[notificationAlarm] AS nofAlarm LEFT JOIN [dbo].[notificationGroup] AS notifGrp ON notifGrp.[idNotificationGroup] = nofAlarm.Notification_idNotificationGroup where notifGrp.[idNotificationGroup] = @idNotificationGroup";
                                        using (SqlCommand cmd1 = new SqlCommand(sSQLQueryText, conn1))
                                        {
                                            cmd1.Parameters.AddWithValue("@idNotificationGroup", sqlReader.GetInt32(0));
                                            using (SqlDataReader sqlReader3 = cmd1.ExecuteReader())
                                            {
                                                while (sqlReader3.Read())
                                                {
                                                    if (!sqlReader3.IsDBNull(0))
                                                    {  
                                                        // The stored int is cast to DBAlarmlogAlarmType, and
                                                        // its name is appended to DBNAT to form the resource
                                                        // key. A value with no enum member yields its digits
                                                        // instead, for example DBNAT7. If the key is missing
                                                        // from the resources, GetString returns null and
                                                        // leaves an empty entry.
                                                        strAlarm = strAlarm + "\n" + LocRM.GetString(sTextKey + ((DBAlarmlogAlarmType)sqlReader3.GetInt32(0)).ToString()) + ",";  
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    if (strAlarm.Length > 0)
                                        smsAlertGroup.Alarms = strAlarm.Remove(strAlarm.Length - 1);
                                }
                                // Reached only after all three lookups, so each stored entry is
                                // complete.
                                SMSAlertGroups.Add(sqlReader.GetInt32(0), smsAlertGroup);
                            }
                        }
                    }
                }
                Telerik.Reporting.SubReport panelSMSAlertGroupOrder;
                Telerik.Reporting.InstanceReportSource irs;
                SMSAlertGroup sr;
                // Subreports are built only after every reader and connection is closed. As a
                // result, a failed read adds no panels at all.
                foreach (var item in SMSAlertGroups)
                {
                        // The font comes from FontHelper for the language of the base class's
                        // TranslationHelper.
                        sr = new SMSAlertGroup(ReportInterface.FontHelper.GetSupportedFont(TranslationHelper.Language));
                        sr.textBoxGroupName.Value = "SMS Alert Group Name: " +item.Value.GroupName;
                        sr.textBoxSiteName.Value = item.Value.SiteName;
                        sr.textBoxAcknowledgeTimeout.Value = item.Value.AcknowledgeTimeout.ToString();
                        sr.textBoxConfirmAcknowledge.Value = item.Value.ConfirmAcknowledge ? yes : no;
                        sr.textBoxRoundRobinEnable.Value = item.Value.RoundRobinEnable ? yes : no;
                        sr.textBoxRoundRobinTimeout.Value = item.Value.RoundRobinTimeout.ToString();
                        sr.textBoxSMSResetAlarm.Value = item.Value.SMSResetAlarm ? yes : no;
                        sr.textBoxSensors.Value = item.Value.Sensors;
                        sr.textBoxAlarmTypes.Value = item.Value.Alarms;
                        sr.textBoxContacts.Value = item.Value.UserName;
                        sr.textBoxMessage.Value = item.Value.Message;

                    // Section headers append the group name; for example, group North gives the
                    // HDSensors text followed by "- North". The message header has no group name.
                    sr.textBoxHD_Sensors.Value = LocRM.GetString("HDSensors") + "- " + item.Value.GroupName;
                    sr.textBoxHD_AlarmTypes.Value = LocRM.GetString("HDAlarmTypes")+ "- " + item.Value.GroupName;
                    sr.textBoxHD_Contacts.Value = LocRM.GetString("HDContacts") + "- " + item.Value.GroupName;
                    sr.textBoxHD_Message.Value = LocRM.GetString("HDMessage");

                    // Each group gets its own SubReport, which wraps the filled SMSAlertGroup
                    // through an InstanceReportSource. It is anchored left and appended to the
                    // parent panel in the dictionary's enumeration order.
                    panelSMSAlertGroupOrder = new Telerik.Reporting.SubReport();
                    irs = new Telerik.Reporting.InstanceReportSource();
                    irs.ReportDocument = sr;
                    panelSMSAlertGroupOrder.Anchoring = Telerik.Reporting.AnchoringStyles.Left;
                    panelSMSAlertGroupOrder.ReportSource = irs;
                    report.panelSMSAlertGroup.Items.Add(panelSMSAlertGroupOrder);
                }
            }
            catch (SqlException ex)
            {
                // Only the exception message is logged, under event id 45020, and the method then
                // returns normally.
                ServiceLogging.CLogIF.WriteEventLogEntry(ex.Message,
                    System.Diagnostics.EventLogEntryType.Error,
                    45020);
            }
        }
    }
}
