/*
 * Lists the heartbeat email groups, which are the notificationGroup rows with emailTypeGroup 1 and
 * groupType 2, with their names and email subjects. While reading each group, GetTable opens a
 * second connection to fetch the usernames of its recipients and stores them as one text entry in
 * a static list. GetContacts returns that list afterwards, so GetTable must run first. The list is
 * shared by all instances and replaced on each call. A SQL error is logged and answered with an
 * empty table list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using ZALVERO.ReportInterface;
using ServiceLogging;
using System.Diagnostics;
using System.Data;
using ZALVERO.WebLogDatabaseTypes;

namespace ZALVERO.EmailHeartbeatGroupData
{
    #region Table Data

    /// <summary>
    /// One group row. Its recipients are kept separately in CContactsData.
    /// </summary>
    class CTableData
    {
        public string GroupName { get; set; }
        public string EmailSubject { get; set; }
    }
    /// <summary>
    /// All usernames of one group, joined into one string.
    /// </summary>
    class CContactsData
    {
        public string Contacts { get; set; }
    }

    #endregion

    [DataObject]
    class CEmailHeartbeatGroupData
    {
        #region Helper functions
        /// <summary>
        /// Static, so it is shared by every instance. It stays null until GetTable first runs and
        /// is replaced by each later call.
        /// </summary>
        private static IList<CContactsData> contacts;
        #endregion
        #region CEmailHeartbeatsGroupData Public Methods

        /// <summary>
        /// Funcion para consultar la tabla de los grupos de email
        /// </summary>
        /// <param name="sDBConnection">contiene el string de la coneccion a la base de datos</param>
        /// <returns> List<CTableData></returns>

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public IList<CTableData> GetTable(string sDBConnection)
        {
            string strconn = string.Empty;

            String strSQL;
            SqlCommand cmdSelect;
            SqlConnection cnnSelect;
            SqlDataReader readerSelect;
            List<CTableData> lstTable = new List<CTableData>();
            try
            {
                // Reset before the query so that contacts from an earlier call are not mixed in.
                // If the query then fails, the list stays empty or partly filled.
                contacts = new List<CContactsData>();
                strSQL = "SELECT [idNotificationGroup],[groupName],[emailSubject] FROM [dbo].[notificationGroup] where [emailTypeGroup] = 1 and groupType = 2";
                using (cnnSelect = new SqlConnection(sDBConnection))
                using (cmdSelect = new SqlCommand(strSQL, cnnSelect))
                {
                    cnnSelect.Open();
                    using (readerSelect = cmdSelect.ExecuteReader())
                    {
                        while (readerSelect.Read())
                        {
                            CTableData dataTable = new CTableData();
                            if (!(readerSelect.IsDBNull(1)))
                                dataTable.GroupName = readerSelect.GetString(1);
                            if (!(readerSelect.IsDBNull(2)))
                                dataTable.EmailSubject = readerSelect.GetString(2);
                            if (!(readerSelect.IsDBNull(0)))
                            {
                                // A separate connection is needed because readerSelect still holds
                                // the first one open, and a SqlConnection allows only one open
                                // reader unless multiple active result sets are enabled.
                                using (SqlConnection conn = new SqlConnection(sDBConnection))
                                {
                                    conn.Open();
                                    strSQL = "  SELECT username FROM [dbo].[users] AS usr LEFT JOIN [dbo].[notificationRecipient] AS notifRec ON notifRec.Users_idUser= usr.idUser " +
                                     "LEFT JOIN [dbo].[notificationGroup] AS notifGrp ON notifGrp.[idNotificationGroup] = notifRec.Notification_idNotificationGroup " +
                                     "where notifGrp.[idNotificationGroup] = @idNotificationGroup";
                                    using (SqlCommand cmd = new SqlCommand(strSQL, conn))
                                    {
                                        cmd.Parameters.AddWithValue("@idNotificationGroup", readerSelect.GetInt32(0));
                                        using (SqlDataReader reader = cmd.ExecuteReader())
                                        {
                                            CContactsData cc = new CContactsData();
                                            while (reader.Read())
                                            {
                                                // Contacts starts null, and null joined to a string
                                                // gives just the string. Users u1 and u2 therefore
                                                // build "\nu1,\nu2,", with a newline before each
                                                // name and a comma after it.
                                                cc.Contacts = cc.Contacts + "\n" + reader.GetString(0) + ",";
                                            }
                                            // A group with no recipients leaves Contacts null and
                                            // adds no entry. Entries in contacts therefore line up
                                            // one to one with table rows only when every group has
                                            // at least one user.
                                            if(cc.Contacts != null)
                                            { 
                                                // Removes only the trailing comma, giving
                                                // "\nu1,\nu2"; the leading newline stays.
                                                cc.Contacts = cc.Contacts.Remove(cc.Contacts.Length - 1);
                                                contacts.Add(cc);
                                            }
                                        }
                                    }
                                }
                            }
                            // The group row is added even when its id is null or the group has no
                            // recipients.
                            lstTable.Add(dataTable);
                        }
                    }
                }
                return lstTable;
            }

            catch (SqlException ex)
            {
                // Logged with event id 45009. The contacts list keeps whatever was added before
                // the error.
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 45009);
                return new List<CTableData>();
            }
        }
        /// <summary>
        /// Returns whatever list the last GetTable call built, or null if GetTable has never run.
        /// </summary>
        public IList<CContactsData> GetContacts()
        {
            return contacts;

        }
        #endregion
    }
}
