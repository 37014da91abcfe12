/*
 * Reads every user into a CTableData row and adds the names of the user's non-personal user groups
 * as one text field. The outer query returns all users from the users table. For each non-NULL
 * idUser, a second connection runs a query on userUserGroups joined to userGroups with
 * personalGroup = 0. Group names are appended as a newline, the name and a comma, and the trailing
 * comma is not removed. NULL columns leave string properties null and boolean ones false. A
 * SqlException is logged and gives an empty list.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using ZALVERO.WebLogDatabaseTypes;

namespace ZALVERO.UsersData
{
    internal class CTableData
    {
        public string userName { get; set; }
        public string telephoneNo { get; set; }
        public string email { get; set; }
        /// <summary>
        /// Holds the admin column as text read with GetString, so that column has to arrive as a
        /// character type for the read to succeed.
        /// </summary>
        public string isAdmin { get; set; }
        /// <summary>
        /// Null for users with no non-personal groups. Otherwise, groups G1 and G2 for example give
        /// "\nG1,\nG2,", with the final comma kept.
        /// </summary>
        public string userGroups { get; set; }
        public bool externalContact { get; set; }
        public bool isCalTech { get; set; }
        public string fullName { get; set; }
        public bool isRetired { get; set; }
    }

    [System.ComponentModel.DataObject]
    internal class CUsersData
    {
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select)]
        public IList<CTableData> GetTable(string sDBConnection)
        {
            string selectSql = string.Empty;
            SqlCommand cmd;
            SqlConnection sqlConn;
            SqlDataReader dRdr;
            IList<CTableData> dataList = new List<CTableData>();

            try
            {
                // Column 0 is idUser and is used only to look up groups; it is not stored in the
                // row.
                selectSql = "SELECT DISTINCT [idUser],[userName],[userTelephoneNo],[userEmail],[admin],[externalContact],[calibrationTechnician],[userFullName],[retiredUser] FROM [dbo].[users]";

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
                                    row.userName = dRdr.GetString(1);
                                }


                                if (!dRdr.IsDBNull(2))
                                {
                                    row.telephoneNo = dRdr.GetString(2);
                                }


                                if (!dRdr.IsDBNull(3))
                                {
                                    row.email = dRdr.GetString(3);
                                }


                                if (!dRdr.IsDBNull(4))
                                {
                                    row.isAdmin = dRdr.GetString(4);
                                }

                                if (!dRdr.IsDBNull(5))
                                {
                                    row.externalContact = dRdr.GetBoolean(5);
                                }

                                if (!dRdr.IsDBNull(6))
                                {
                                    row.isCalTech = dRdr.GetBoolean(6);
                                }

                                if (!dRdr.IsDBNull(7))
                                {
                                    row.fullName = dRdr.GetString(7);
                                }

                                if (!dRdr.IsDBNull(8))
                                {
                                    row.isRetired = dRdr.GetBoolean(8);
                                }
                                
                                // A NULL idUser skips the group lookup, leaving userGroups null.
                                if (!dRdr.IsDBNull(0))
                                {
                                     // personalGroup = 0 keeps personal groups out of the list,
                                     // and the user id is formatted with the invariant culture.
                                     string groupSelectSql = string.Format("SELECT ug.groupName FROM dbo.userUserGroups uug JOIN dbo.userGroups ug ON ug.idUserGroup = uug.idUserGroup WHERE iduser = {0} AND ug.personalGroup = 0", dRdr.GetInt32(0).ToString(System.Globalization.CultureInfo.InvariantCulture));

                                     // A separate connection is used because the outer reader
                                     // still occupies sqlConn.
                                     using (SqlConnection sqlConnection2 = new SqlConnection(sDBConnection))
                                     {
                                         using (SqlCommand cmd1 = new SqlCommand(groupSelectSql, sqlConnection2))
                                         {
                                             // Opening the connection after the command is built
                                             // works, since it only has to be open before
                                             // ExecuteReader.
                                             sqlConnection2.Open();

                                             using (SqlDataReader dRdr1 = cmd1.ExecuteReader())
                                             {
                                                 while (dRdr1.Read())
                                                 {
                                                    // NULL group names are skipped and add nothing to
                                                    // userGroups.
                                                    if (!dRdr1.IsDBNull(0))
                                                    {
                                                        row.userGroups = row.userGroups + "\n" + dRdr1.GetString(0) + ",";
                                                    }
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
                // Only SqlException is handled; other exceptions reach the caller, and any rows
                // read so far are discarded.
                ServiceLogging.CLogIF.WriteEventLogEntry(sqle.Message, System.Diagnostics.EventLogEntryType.Error, (int)APPLICATIONTAGS.PDF_DESIGN_RETRIEVE_USERS);
                return new List<CTableData>();
            }
        }




    }
}
