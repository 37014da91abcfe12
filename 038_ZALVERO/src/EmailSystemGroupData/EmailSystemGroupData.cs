/*
 * Lists the system email groups, which are the notificationGroup rows with emailTypeGroup 1 and
 * groupType 1, with each group's name, subject and the system events it is set up for. For every
 * group with an id, GetTable runs two more queries, each on its own connection while the group
 * reader stays open. One query gathers recipient usernames into a static list that GetContacts
 * returns later. The other reads the group's activity types from systemGroupSettings as enum
 * names. GetTable must run before GetContacts, whose list is shared by all instances and rebuilt
 * on each call.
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

namespace ZALVERO.EmailSystemGroupData
{
    #region Table Data

    class CTableData
    {
        public string GroupName { get; set; }
        public string EmailSubject { get; set; }
        /// <summary>
        /// ACTIVITYTYPE names separated by commas, with no trailing comma. Null when the group has
        /// no settings rows.
        /// </summary>
        public string SystemEvents { get; set; }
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
    class CEmailSystemGroupData
    {
        #region Helper functions
        /// <summary>
        /// Static, so it is shared by every instance. It stays null until GetTable first runs and
        /// is replaced by each later call.
        /// </summary>
        private static IList<CContactsData> contacts;

        #endregion
        #region CEmailSystemGroupData Public Methods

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
                // If a query fails, the list stays empty or partly filled.
                contacts = new List<CContactsData>();
                strSQL = "SELECT [idNotificationGroup],[groupName],[emailSubject] FROM [dbo].[notificationGroup] where [emailTypeGroup] = 1 and groupType = 1";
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
                                // Collects the event names for this group only. It starts empty so
                                // that the length test below can tell whether any names were
                                // found.
                                string sEvent = "";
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
                                                // Contacts starts null, so users u1 and u2 build
                                                // "\nu1,\nu2,", with a newline before each name and
                                                // a comma after it.
                                                cc.Contacts = cc.Contacts + "\n" +reader.GetString(0)+",";
                                            }
                                            // A group with no recipients leaves Contacts null and
                                            // adds no entry. Entries in contacts therefore line up
                                            // one to one with table rows only when every group has
                                            // at least one user.
                                            if (cc.Contacts != null)
                                            {
                                                // Removes only the trailing comma; the leading
                                                // newline stays.
                                                cc.Contacts = cc.Contacts.Remove(cc.Contacts.Length - 1);
                                                contacts.Add(cc);
                                            }
                                        }
                                    }
                                }
                                // Opens another fresh connection, because the previous one was
                                // closed at the end of its using block and readerSelect still
                                // occupies the first.
                                using (SqlConnection conn = new SqlConnection(sDBConnection))
                                {
                                    conn.Open();
                                    strSQL = "  SELECT [idActivityType] FROM [dbo].[systemGroupSettings] where [idNotificationGroup] = @idNotificationGroup";
                                    using (SqlCommand cmd = new SqlCommand(strSQL, conn))
                                    {
                                        cmd.Parameters.AddWithValue("@idNotificationGroup", readerSelect.GetInt32(0));
                                        using (SqlDataReader reader = cmd.ExecuteReader())
                                        {
                                            while (reader.Read())
                                            {
                                                // Each idActivityType is cast to ACTIVITYTYPE and
                                                // written by name. A value that the enum does not
                                                // define prints as its number. A comma follows every
                                                // name.
                                                sEvent = sEvent + ((ACTIVITYTYPE)reader.GetInt32(0)).ToString() + ",";
                                            }
                                        }
                                    }
                                }
                                // Removes the final comma, so three names end up with two commas
                                // between them. With no names, SystemEvents stays null.
                                if (sEvent.Length > 0)
                                    dataTable.SystemEvents = sEvent.Remove(sEvent.Length-1);
                            }
                            lstTable.Add(dataTable);
                        }
                    }
                }
                return lstTable;
            }

            catch (SqlException ex)
            {
                // Logged with event id 45010. The contacts list keeps whatever was added before
                // the error.
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 45010);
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
