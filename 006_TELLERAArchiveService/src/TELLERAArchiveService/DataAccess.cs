/*
 * Runs the archive service's user-account SQL against a connection string. It reads a user's salt
 * and creates the archive user with every permission except two listed keys. It also sets that
 * user's password and copies grid and dashboard rows into the archive user's group. Each method
 * opens and disposes its own connection. GetObject turns a SqlException into null; the other
 * methods let exceptions reach their caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace TELLERAArchiveService
{
    class DataAccess
    {
        /// <summary>
        /// Returns the first column of the first row. If the query returns no rows, ExecuteScalar
        /// gives null. A SqlException is swallowed and also reported as null, so callers cannot
        /// tell a failure from a missing row.
        /// </summary>
        private static object GetObject(string dbConnection, string query, params SqlParameter[] args)
        {
            object retVal;

            try
            {
                using (SqlConnection dbCon = new SqlConnection(dbConnection))
                using (SqlCommand cmd = new SqlCommand(query, dbCon))
                {
                    if (args != null)
                    {
                        cmd.Parameters.AddRange(args);
                    }

                    dbCon.Open();
                    retVal = cmd.ExecuteScalar();
                }
            }
            catch (SqlException)
            {
                return null;
            }

            return retVal;
        }

        // db User functions
        public static string GetPasswordSalt(string dbConnection, string userName)
        {
            // A null user name is sent as an empty string. The result is null when no user matches
            // or the query fails.
            return (string)GetObject(dbConnection, "SELECT salt FROM dbo.users WHERE userName = @userName;",
                new SqlParameter("@userName", userName ?? String.Empty));
        }

        public static int InsertArchiveUser(string dbConnection, string archiveUser)
        {
            // The first statement inserts the user row with fixed email, admin flag and login
            // settings. The second grants that user every permission whose permKey is not one of
            // the two listed. It does this by joining users to permissions filtered on the new
            // name.
            string insertSQLQp =
                "INSERT INTO dbo.users (userName, userEmail, admin, passwordNeverExpires, firstTimeLogin) VALUES (@archiveUser, N'NoAddress@a.com', N'A', 1, 0); " +
                "INSERT INTO dbo.user_perms (userID, permID, addDate) SELECT US.idUser, PM.ID, GETDATE() FROM dbo.users US, dbo.permissions PM WHERE US.userName = @archiveUser AND PM.permKey NOT IN ('activate_privileged_access', 'counter_signature');";

            using (SqlConnection dbCon = new SqlConnection(dbConnection))
            using (SqlCommand cmd = new SqlCommand(insertSQLQp, dbCon))
            {
                cmd.Parameters.Add(new SqlParameter("@archiveUser", archiveUser ?? String.Empty));

                dbCon.Open();
                // The count adds up the rows from both statements. Example: 1 user row plus 20
                // permission rows gives 21.
                return cmd.ExecuteNonQuery();
            }
        }

        public static int UpdateSaltedPassword(string dbConnection, string saltedPassword, string archiveUser)
        {
            // Stores the value as given, so hashing or salting must already be done by the caller.
            // Returns 0 when no user has that name.
            string updateSQLQp =
                "UPDATE dbo.users SET userPassword = @saltedPassword where userName = @archiveUser;";

            using (SqlConnection dbCon = new SqlConnection(dbConnection))
            using (SqlCommand cmd = new SqlCommand(updateSQLQp, dbCon))
            {
                cmd.Parameters.Add(new SqlParameter("@saltedPassword", saltedPassword ?? String.Empty));
                cmd.Parameters.Add(new SqlParameter("@archiveUser", archiveUser ?? String.Empty));

                dbCon.Open();
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Copies the grid rows and dashboard rows of every group the admin belongs to, tagging
        /// each copy with the archive user's group id. Nothing is copied when that user has no group.
        /// </summary>
        public static int CopyAdminToArchive(string dbConnection, string adminUser, string archiveUser)
        {
            // Looks up the archive user's id and then its group id. Every INSERT is guarded by
            // @idUserGroup IS NOT NULL, so nothing is copied when that user has no group. The JOIN
            // with userUserGroups repeats each source row once per group member; DISTINCT
            // collapses those repeats into one copy per site and grid or dashboard setting.
            string insertSQLQp =
                "DECLARE @idUserArch int = (SELECT idUser FROM [dbo].[users] WHERE userName = @archiveUser); " +
                "DECLARE @idUserGroup int = (SELECT idUserGroup FROM [dbo].[userUserGroups] where idUser = @idUserArch); " +
                "INSERT INTO [dbo].[userGroupGrids] " +
                "SELECT DISTINCT @idUserGroup, idSite, idGrid FROM [dbo].[userGroupGrids] ugg " +
                "JOIN [dbo].[userUserGroups] uug ON uug.idUserGroup = ugg.idUserGroup " +
                "WHERE @idUserGroup IS NOT NULL AND ugg.idUserGroup IN " +
                "(SELECT uug.idUserGroup FROM [dbo].[userUserGroups] uug JOIN [dbo].[userGroups] ug ON uug.idUserGroup = ug.idUserGroup JOIN [dbo].[users] u ON u.idUser = uug.idUser WHERE u.userName = @adminUser);" +
                "INSERT INTO[dbo].[siteDashboardConfig] " +
                "SELECT DISTINCT @idUserGroup, idSite, dashboardDisplay FROM [dbo].siteDashboardConfig sdc " +
                "JOIN [dbo].[userUserGroups] uug ON uug.idUserGroup = sdc.idUserGroup WHERE @idUserGroup IS NOT NULL AND sdc.idUserGroup IN " +
                "(SELECT uug.idUserGroup FROM [dbo].[userUserGroups] uug JOIN [dbo].[userGroups] ug ON uug.idUserGroup = ug.idUserGroup JOIN [dbo].[users] u ON u.idUser = uug.idUser WHERE u.userName = @adminUser)";

            using (SqlConnection dbCon = new SqlConnection(dbConnection))
            using (SqlCommand cmd = new SqlCommand(insertSQLQp, dbCon))
            {
                cmd.Parameters.Add(new SqlParameter("@adminUser", adminUser));
                cmd.Parameters.Add(new SqlParameter("@archiveUser", archiveUser));

                dbCon.Open();
                // Returns the rows inserted by both INSERT statements together.
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Copies grid access from groups that have some member other than the admin and the
        /// archive user into the archive user's group. Each candidate row is checked first and
        /// inserted only when the archive group lacks that site and grid pair. Nothing is returned.
        /// </summary>
        public static void CopyUsersToArchive(string dbConnection, string adminUser, string archiveUser)
        {
            // The LEFT JOIN on the same three keys matches each row to itself. The joins to
            // userUserGroups and users then keep only groups with a member not named @adminUser or
            // @archiveUser, and a row repeats once per such member.
            string insertSQLQp =
                "DECLARE @idUserArch int = (SELECT idUser FROM [dbo].[users] WHERE userName = @archiveUser); " +
                "DECLARE @idUserGroup int = (SELECT idUserGroup FROM [dbo].[userUserGroups] where idUser = @idUserArch); " +
                "SELECT @idUserGroup, s.idSite, s.idGrid " +
                "FROM [dbo].[userGroupGrids] s " +
                "LEFT JOIN [dbo].[userGroupGrids] d ON d.idUserGroup = s.idUserGroup AND d.idSite = s.idSite AND d.idGrid = s.idGrid " +
                "JOIN [dbo].[userUserGroups] uug ON d.idUserGroup = uug.idUserGroup " +
                "JOIN [dbo].[users] u ON u.idUser = uug.idUser " +
                "WHERE(u.userName != @adminUser AND u.userName != @archiveUser);";

            using (SqlConnection dbCon = new SqlConnection(dbConnection))
            {
                dbCon.Open();

                // These hold the current row's values and are overwritten on each read.
                int userGroupId = 0;
                int siteId = 0;
                int gridId = 0;

                using (SqlCommand cmd = new SqlCommand(insertSQLQp, dbCon))
                {
                    cmd.Parameters.Add(new SqlParameter("@adminUser", adminUser));
                    cmd.Parameters.Add(new SqlParameter("@archiveUser", archiveUser));

                    using (SqlDataReader dReader = cmd.ExecuteReader())
                    {
                        // Column 0 is the archive user's group id. Rows without one are skipped,
                        // since there is no group to copy into.
                        while (dReader.Read())
                        {
                            if (dReader.IsDBNull(0))
                                continue;
                            userGroupId = dReader.GetInt32(0);
                            siteId = dReader.GetInt32(1);
                            gridId = dReader.GetInt32(2);

                            // A separate connection is used because the first one is busy with the
                            // open data reader and cannot run another command until it closes.
                            using (SqlConnection testConnection = new SqlConnection(dbConnection))
                            {
                                testConnection.Open();

                                SqlCommand command = new SqlCommand("SELECT COUNT(*) FROM [dbo].[userGroupGrids] WHERE idUserGroup = @userGroupId AND idSite = @siteId AND idGrid = @gridId", testConnection)
                                {
                                    Parameters = {
                                        new SqlParameter("@userGroupId", userGroupId),
                                        new SqlParameter("@siteId", siteId),
                                        new SqlParameter("@gridId", gridId)
                                    }
                                };

                                // COUNT(*) comes back as an int. Zero means the archive group
                                // lacks this site and grid pair, so rows that repeat across group
                                // members are inserted only once.
                                if (((int)command.ExecuteScalar()) == 0)
                                {
                                    // Reuses the text variable. The reader's command already holds
                                    // its own copy of the SELECT, so changing this does not affect
                                    // it.
                                    insertSQLQp = "INSERT INTO [dbo].[userGroupGrids] (idUserGroup, s.idSite, s.idGrid) VALUES (@userGroupId, @siteId, @gridId)";

                                    using (SqlCommand insert = new SqlCommand(insertSQLQp, testConnection))
                                    {
                                        insert.Parameters.Add(new SqlParameter("@userGroupId", userGroupId));
                                        insert.Parameters.Add(new SqlParameter("@siteId", siteId));
                                        insert.Parameters.Add(new SqlParameter("@gridId", gridId));

                                        insert.ExecuteNonQuery();
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
