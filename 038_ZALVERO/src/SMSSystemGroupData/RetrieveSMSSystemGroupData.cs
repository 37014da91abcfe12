/*
 * Lists SMS system notification groups, each with its recipients' usernames and the names of its
 * configured activity types. GetTable selects groups with emailTypeGroup 0 and the System group
 * type. For every group id it runs one query for usernames and another on systemGroupSettings for
 * activity type ids, each on its own connection while the outer reader stays open. Usernames go
 * into a static contacts list that GetTable resets at its start and GetContacts returns, so
 * GetContacts reflects the latest GetTable call from any instance. Activity ids are turned into
 * ACTIVITYTYPE names and joined with commas into SystemEvents. A SqlException is logged and yields
 * an empty group list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using ZALVERO.WebLogDatabaseTypes;

namespace ZALVERO.SMSSystemGroupData
{
    internal class CTableData
    {
        public string GroupName { get; set; }
        public string UserName { get; set; }
        public string SMSTextDescription { get; set; }
        /// <summary>
        /// Comma-separated ACTIVITYTYPE names for the group, with no leading newline and no
        /// trailing comma.
        /// </summary>
        public string SystemEvents { get; set; }

    }

    internal class CContactsData
    {
        public string Contacts { get; set; }
    }

    [System.ComponentModel.DataObject]
    internal class CSMSSystemGroupData
    {
        /// <summary>
        /// Static and shared by all instances; it is replaced by each GetTable call and is null
        /// before the first one.
        /// </summary>
        static IList<CContactsData> contacts;

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select)]
        public IList<CTableData> GetTable(string sDBConnection)
        {
            string selectSql = string.Empty;
            SqlCommand cmd, cmd1, cmd2;
            SqlConnection sqlConn, sqlConn1, sqlConn2;
            SqlDataReader dRdr, dRdr1, dRdr2;
            IList<CTableData> dataList = new List<CTableData>();

            try
            {
                // Replaced before the queries run; after a SqlException it keeps whatever entries
                // were added before the failure.
                contacts = new List<CContactsData>();

                // The group type is the integer value of NOTIFICATIONGROUPTYPE.System, written
                // with the invariant culture.
                selectSql = string.Format("SELECT [idNotificationGroup],[groupName],[smsTextDescription] FROM [dbo].[notificationGroup] where [emailTypeGroup] = 0 and groupType = {0}", ((int)NOTIFICATIONGROUPTYPE.System).ToString(System.Globalization.CultureInfo.InvariantCulture));
                               
                using (sqlConn = new SqlConnection(sDBConnection))
                {
                    using (cmd = new SqlCommand(selectSql, sqlConn))
                    {
                        sqlConn.Open();

                        using (dRdr = cmd.ExecuteReader())
                        {
                            while (dRdr.Read())
                            {
                                CTableData row = new CTableData();

                                if (!dRdr.IsDBNull(1))
                                {
                                    row.GroupName = dRdr.GetString(1);
                                }

                                if (!dRdr.IsDBNull(2))
                                {
                                    row.SMSTextDescription = dRdr.GetString(2);
                                }


                                // When the group id is NULL neither inner query runs, so
                                // SystemEvents stays null and no contact entry is added.
                                if (!dRdr.IsDBNull(0))
                                {

                                    string groupSelectSql = "";

                                    //Get User Name
                                    using (sqlConn2 = new SqlConnection(sDBConnection))
                                    {
                                        sqlConn2.Open();
                                        groupSelectSql = "  SELECT username " +
                                                         "  FROM [dbo].[users] AS usr " +
                                                         "  LEFT JOIN [dbo].[notificationRecipient] AS notifRec " +
                                                         "  ON notifRec.Users_idUser= usr.idUser " +
                                                         "  LEFT JOIN [dbo].[notificationGroup] AS notifGrp " +
                                                         "  ON notifGrp.[idNotificationGroup] = notifRec.Notification_idNotificationGroup " +
                                                         "  where notifGrp.[idNotificationGroup] = " + dRdr.GetInt32(0).ToString();

                                        using (cmd1 = new SqlCommand(groupSelectSql, sqlConn2))
                                        {

                                            using (dRdr2 = cmd1.ExecuteReader())
                                            {
                                                CContactsData contactsRow = new CContactsData();

                                                while (dRdr2.Read())
                                                {
                                                    // Each username adds a newline, the name and a
                                                    // comma, and the trailing comma is dropped below.
                                                    // Groups with no users add no contact entry, so
                                                    // contact positions need not match group rows.
                                                    contactsRow.Contacts = contactsRow.Contacts + "\n" + dRdr2.GetString(0) + ",";
                                                }

                                                if(contactsRow.Contacts != null)
                                                 {
                                                    contactsRow.Contacts = contactsRow.Contacts.Remove(contactsRow.Contacts.Length - 1);
                                                    contacts.Add(contactsRow);
                                                 }
                                            }
                                        }
                                    }

                                    //Get System Events
                                    string ActTypes = "";

                                    // The activity types are read after the usernames, each on its
                                    // own connection, because the outer reader keeps sqlConn busy
                                    // throughout.
                                    using (sqlConn1 = new SqlConnection(sDBConnection))
                                    {
                                        sqlConn1.Open();
                                        groupSelectSql = "  SELECT [idActivityType] FROM [dbo].[systemGroupSettings] " +
                                                         "where [idNotificationGroup] = " + dRdr.GetInt32(0).ToString();

                                        using (cmd2 = new SqlCommand(groupSelectSql, sqlConn1))
                                        {

                                            using (dRdr1 = cmd2.ExecuteReader())
                                            {
                                                while (dRdr1.Read())
                                                {
                                                    if (!dRdr1.IsDBNull(0))
                                                    {
                                                        // Casting an int to ACTIVITYTYPE does not fail, and
                                                        // a value with no named member prints as its digits.
                                                        // Example: ids mapping to names A and B give "A,B,",
                                                        // which is trimmed below to "A,B".
                                                        ActTypes = ActTypes + ((ACTIVITYTYPE)dRdr1.GetInt32(0)).ToString() + ",";
                                                    }
                                                }                                                
                                            }
                                        }
                                    }

                                    // A group with no activity rows gets an empty string, unlike a
                                    // NULL group id, which leaves SystemEvents null.
                                    if (ActTypes.Length.Equals(0))
                                    {
                                        row.SystemEvents = ActTypes;
                                    }
                                    else
                                    {
                                        row.SystemEvents = ActTypes.Remove(ActTypes.Length - 1);
                                    }
                                }
                                
                                dataList.Add(row);
                            }
                        }
                    }
                }

                return dataList;
            }
            catch (SqlException sqle)
            {
                ServiceLogging.CLogIF.WriteEventLogEntry(sqle.Message, System.Diagnostics.EventLogEntryType.Error, (int)APPLICATIONTAGS.PDF_DESIGN_RETRIEVE_SMS_SYSTEM_GROUP);
                return new List<CTableData>();
            }
        }
        /// <summary>
        /// Returns the static contacts list from the latest GetTable call, or null if none has run.
        /// </summary>
        public IList<CContactsData> GetContacts()
        {
            return contacts;
        }
    }
}
