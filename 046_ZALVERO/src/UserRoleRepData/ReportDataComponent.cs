/*
 * Reads each role name with a comma-separated list of its users and turns each row into a display
 * record for a report data source. The left joins keep roles that have no users, and those rows
 * get a localized text from the passed resource manager. A SQL error is written to the event log
 * and yields an empty list instead of an exception.
 */
namespace ZALVERO.UserRoleRepData
{
    using System.ComponentModel;
    using System.Resources;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Diagnostics;
    using ServiceLogging;

    /// <summary>
    /// One report row: a role name and its users already joined into one display string.
    /// </summary>
    internal class CRoleTableData
    {
        public string RoleName { get; set; }
        public string Users { get; set; }
    }

    [DataObject]
    internal class CRoleData
    {
        [DataObjectMethod(DataObjectMethodType.Select)]
        public IList<CRoleTableData> GetRoleTable(string dbConnection, ResourceManager LocRM)
        {
            var dt = new List<CRoleTableData>();
            try
            {
                using (SqlConnection conn = new SqlConnection(dbConnection))
                using (SqlCommand command = new SqlCommand
                    (
                        @"SELECT r.roleName, string_agg(u.userName, ', ') 
                        FROM roles r 
                        LEFT OUTER JOIN dbo.user_roles ur ON(r.ID = ur.roleID)
                        LEFT OUTER JOIN users u ON (ur.userID = u.idUser)
                        GROUP BY r.roleName; ", 
                        conn
                    ))
                {
                    conn.Open();
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var temp = new CRoleTableData();

                            temp.RoleName = reader.GetString(0);

                            // A role with no user_roles rows gets a NULL aggregate, because
                            // string_agg skips the NULL user names that the outer joins produce.
                            if (reader.IsDBNull(1))
                            {
                                temp.Users = LocRM.GetString("NotSet");
                            }
                            else
                            {
                                temp.Users = reader.GetString(1);
                            }

                            dt.Add(temp);
                        }
                    }
                }
                return dt;
            }
            catch (SqlException ex)
            {
                // Only SqlException is caught. Rows read before the error are dropped, so an empty
                // result can mean either no roles or a failed query.
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 50005);
                return new List<CRoleTableData>();
            }
        }
    }
}
