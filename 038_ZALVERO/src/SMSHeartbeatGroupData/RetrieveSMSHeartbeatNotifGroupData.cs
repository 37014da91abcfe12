/*
 * Lists SMS heartbeat notification groups and, as a side result, the usernames of each group's
 * recipients. GetTable selects groups with emailTypeGroup 0 and the Heartbeat group type, and
 * fills one CTableData per group. For each group id it runs a second query on its own connection
 * and collects the usernames into a CContactsData entry. These entries go into a static list that
 * GetTable replaces at its start and GetContacts returns. GetContacts must therefore be called
 * after GetTable, and it reflects only the latest call made through any instance. A SqlException
 * is logged and gives an empty group list.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using ZALVERO.WebLogDatabaseTypes;

namespace ZALVERO.SMSHeartbeatGroupData
{
    internal class CTableData
    {
        public string GroupName { get; set; }
        public string SMSTextDescription { get; set; }
    }

    internal class CContactsData
    {
        public string Contacts { get; set; }
    }

    [System.ComponentModel.DataObject]
    internal class CSMSHeartbeatGroupData
    {
        /// <summary>
        /// Static, so every CSMSHeartbeatGroupData instance shares it; it is null until the first
        /// GetTable call.
        /// </summary>
        static IList<CContactsData> contacts;

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select)]
        public IList<CTableData> GetTable(string sDBConnection)
        {
            string selectSql = string.Empty;
            SqlCommand cmd, cmd1;
            SqlConnection sqlConn, sqlConn1;
            SqlDataReader dRdr, dRdr1;
            IList<CTableData> dataList = new List<CTableData>();

            try
            {
                // The list is replaced before any query runs, so after a SqlException GetContacts
                // returns only the entries added before the failure.
                contacts = new List<CContactsData>();

                // The group type is the integer value of NOTIFICATIONGROUPTYPE.Heartbeat, written
                // with the invariant culture.
                selectSql = string.Format("SELECT [idNotificationGroup],[groupName],[smsTextDescription] FROM [dbo].[notificationGroup] where [emailTypeGroup] = 0 and groupType ={0}", ((int)NOTIFICATIONGROUPTYPE.Heartbeat).ToString(System.Globalization.CultureInfo.InvariantCulture));
                               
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


                                // When the group id is NULL no username query runs, and the group
                                // gets no contact entry.
                                if (!dRdr.IsDBNull(0))
                                {

                                    string groupSelectSql = "";

                                    //Get User Name
                                    using (sqlConn1 = new SqlConnection(sDBConnection))
                                    {
                                        sqlConn1.Open();
                                        groupSelectSql = "  SELECT username " +
                                                         "  FROM [dbo].[users] AS usr " +
                                                         "  LEFT JOIN [dbo].[notificationRecipient] AS notifRec " +
                                                         "  ON notifRec.Users_idUser= usr.idUser " +
                                                         "  LEFT JOIN [dbo].[notificationGroup] AS notifGrp " +
                                                         "  ON notifGrp.[idNotificationGroup] = notifRec.Notification_idNotificationGroup " +
                                                         "  where notifGrp.[idNotificationGroup] = " + dRdr.GetInt32(0).ToString();

                                        using (cmd1 = new SqlCommand(groupSelectSql, sqlConn1))
                                        {

                                            using (dRdr1 = cmd1.ExecuteReader())
                                            {
                                                // Contacts starts as null; concatenating null with
                                                // "\n" in C# yields "\n", so the first username
                                                // needs no special case.
                                                CContactsData contactsRow = new CContactsData();

                                                while (dRdr1.Read())
                                                {
                                                    // Example: usernames u1 and u2 give "\nu1,\nu2,",
                                                    // which the trim below turns into "\nu1,\nu2".
                                                    contactsRow.Contacts = contactsRow.Contacts + "\n" + dRdr1.GetString(0) + ",";
                                                }

                                                // Contacts is still null when no username came back.
                                                // Such groups add no entry, so the contacts list can
                                                // be shorter than the group list, and its positions
                                                // need not match the group rows.
                                                if (contactsRow.Contacts != null)
                                                {
                                                    contactsRow.Contacts = contactsRow.Contacts.Remove(contactsRow.Contacts.Length - 1);
                                                    contacts.Add(contactsRow);
                                                }
                                            }
                                        }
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
                ServiceLogging.CLogIF.WriteEventLogEntry(sqle.Message, System.Diagnostics.EventLogEntryType.Error, (int)APPLICATIONTAGS.PDF_DESIGN_RETRIEVE_SMS_HEARTBEAT_GROUP);
                return new List<CTableData>();
            }
        }
        /// <summary>
        /// Returns the static list built by the latest GetTable call, or null if none has run.
        /// </summary>
        public IList<CContactsData> GetContacts()
        {
            return contacts;
        }
    }
}
