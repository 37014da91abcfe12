/*
 * Runs SQL for the WCF service: it looks up a device group's name or alarm printer, reseeds the
 * Users identity, and sets up the archive user. CreateArchiveUser drives the setup in order. It
 * inserts the user with its permissions, reads the user's salt, stores the salted hash, and then
 * copies grid and dashboard settings into the archive user's group through CopyAdminToArchive and
 * CopyUsersToArchive. Each helper opens its own connection from the connection string and no
 * transaction spans them, so a failure partway leaves the earlier steps committed. Single-value
 * lookups go through GetObject from the base class.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.Resources;
using System.Globalization;
using TELLERA.Encryption;
using System.Data;

using ZALVERO.WebLogDatabaseTypes;
using ZALVERO.AlarmNotificationsHandlerLib;

namespace ZALVERO.WCFService
{
    internal class DataAccess : BaseDataAccess
    {
        private const int MajorVersion = 2;
        private const int MinorVersion = 13;

        /// <summary>
        /// Reads string resources from the notifications handler library's assembly.
        /// CreateArchiveUser takes the archive user's name from here, so that name follows the
        /// current UI culture's resources.
        /// </summary>
        internal static ResourceManager locRM = new ResourceManager("ZALVERO.AlarmNotificationsHandlerLib.AlarmNotificationsHandlerStrings", typeof(CAlarmNotificationsHandlerLib).Assembly);

        /// <summary>
        /// Returns a device group's alarm printer, or null when the group is missing or has no
        /// printer set. The id is an int written with the invariant culture, so only digits and a
        /// minus sign reach the SQL text.
        /// </summary>
        internal static string PrinterFromDiviceGroup(string dbConnection, int idGroup)
        {
            string sqlIdentify = "SELECT alarmPrinter FROM dbo.controlDeviceGroups WHERE idgroup = " + idGroup.ToString(CultureInfo.InvariantCulture) + ";";
            object val = GetObject(dbConnection, sqlIdentify);
            if (val == null || val is DBNull)
                return null;
            return (string)val;
        }

        /// <summary>
        /// Same lookup as PrinterFromDiviceGroup, but for the group's name; a missing group or a
        /// NULL name gives null.
        /// </summary>
        internal static string DeviceGroup(string dbConnection, int idGroup)
        {
            string sqlIdentify = "SELECT groupName FROM dbo.controlDeviceGroups WHERE idgroup = " + idGroup.ToString(CultureInfo.InvariantCulture) + ";";
            object val = GetObject(dbConnection, sqlIdentify);
            if (val == null || val is DBNull)
                return null;
            return (string)val;
        }

        /// <summary>
        /// Returns true only when the identity was reseeded. The batch answers -5 and leaves the
        /// identity alone when some idUser is above the seed: for example, seed 100 with a highest
        /// id of 120. Otherwise it reseeds and answers 1. On an empty table MAX gives NULL, the
        /// comparison is not true, and the reseed runs.
        /// </summary>
        internal static bool ReseedUsersTable(string dbConnection, int seed)
        {
            string sqlStatement = string.Format("IF (SELECT MAX(idUser) FROM dbo.Users) > {0} SELECT -5; ELSE BEGIN DBCC CHECKIDENT(Users, RESEED, {0}); SELECT 1; END", seed.ToString(CultureInfo.InvariantCulture));

            object val = GetObject(dbConnection, sqlStatement);

            return (int)val >= 0;
        }

        internal static bool CreateArchiveUser(string dbConnection)
        {
            string archiveUser = locRM.GetString("ArchiveUserName");

            using (SqlConnection scon = new SqlConnection(dbConnection))
            {
                using (SqlCommand sCmd = new SqlCommand("SELECT idUser FROM dbo.users WHERE userName = @userName", scon))
                {
                    sCmd.Parameters.AddWithValue("@userName", (object)archiveUser ?? DBNull.Value);
                    scon.Open();
                    //If the archive user isn't already present...add user to the Users table..along with permissions.
                    if (Convert.ToString(sCmd.ExecuteScalar()).Equals(""))
                    {
                        // The same command is reused, so @userName still holds the archive name.
                        // The second statement grants every permission except the two listed keys,
                        // and ExecuteNonQuery counts the rows from both inserts.
                        sCmd.CommandText = "INSERT INTO dbo.users (userName, userEmail, admin, passwordNeverExpires, firstTimeLogin) " +
                                            "VALUES (@userName, N'NoAddress@a.com', N'A', 1, 0); " +
                                            "INSERT INTO dbo.user_perms (userID, permID, addDate) " +
                                            "SELECT US.idUser, PM.ID, GETDATE() " +
                                            "FROM dbo.users US, dbo.permissions PM " +
                                            "WHERE US.userName = @userName AND PM.permKey NOT IN " +
                                            "('activate_privileged_access', 'counter_signature');";

                        if (sCmd.ExecuteNonQuery() > 0)
                        {
                            // The salt is read back after the insert. The hash is built from the
                            // archive user name and that salt, and it is the value
                            // UpdateSaltedPassword stores.
                            string pwdSalt = GetPasswordSalt(dbConnection, archiveUser);

                            string pwdSaltHash = Encryption.GetPasswordHash(archiveUser, pwdSalt);

                            if (UpdateSaltedPassword(dbConnection, pwdSaltHash, archiveUser) > 0)
                            {
                                // The results of both copy steps are not checked; once the
                                // password update touches a row, the method reports success.
                                CopyAdminToArchive(dbConnection, "Admin User", archiveUser);

                                CopyUsersToArchive(dbConnection, "Admin User", archiveUser);

                                return true;
                            }
                            else
                                return false;
                        }
                        else
                            return false;
                    }
                    else
                        return false;
                }
            }
        }

        /// <summary>
        /// Returns the salt column for the named user; the cast requires that value to be a string.
        /// </summary>
        public static string GetPasswordSalt(string dbConnection, string userName)
        {
            string sqlQuery = @"SELECT salt FROM dbo.users WHERE userName = @userName;";
            return (string)GetObject(dbConnection, sqlQuery, new[] { new SqlParameter("@userName", (object)userName ?? DBNull.Value) }, false);
        }

        /// <summary>
        /// Runs the same two-statement insert that CreateArchiveUser builds inline. It returns the
        /// combined count of inserted user and permission rows.
        /// </summary>
        public static int InsertArchiveUser(string dbConnection, string archiveUser)
        {
            string sqlCommand = "INSERT INTO dbo.users (userName, userEmail, admin, passwordNeverExpires, firstTimeLogin) " +
                                "VALUES (@userName, N'NoAddress@a.com', N'A', 1, 0); " +
                                "INSERT INTO dbo.user_perms (userID, permID, addDate) " +
                                "SELECT US.idUser, PM.ID, GETDATE() " +
                                "FROM dbo.users US, dbo.permissions PM " +
                                "WHERE US.userName = @userName AND PM.permKey NOT IN " +
                                "('activate_privileged_access', 'counter_signature');";

            using (SqlConnection dbCon = new SqlConnection(dbConnection))
            {
                using (SqlCommand sCmd = new SqlCommand(sqlCommand, dbCon))
                {
                    sCmd.Parameters.AddWithValue("@userName", (object)archiveUser ?? DBNull.Value);
                    dbCon.Open();

                    return sCmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Returns the number of rows updated, which is 0 when no user has that name;
        /// CreateArchiveUser treats 0 as failure.
        /// </summary>
        public static int UpdateSaltedPassword(string dbConnection, string saltedPassword, string archiveUser)
        {
            string sqlCommand = @"UPDATE dbo.users SET userPassword = @userPassword where userName = @userName;";

            using (SqlConnection dbCon = new SqlConnection(dbConnection))
            {
                using (SqlCommand sCmd = new SqlCommand(sqlCommand, dbCon))
                {
                    sCmd.Parameters.AddWithValue("@userPassword", (object)saltedPassword ?? DBNull.Value);
                    sCmd.Parameters.AddWithValue("@userName", (object)archiveUser ?? DBNull.Value);
                    dbCon.Open();
                    return sCmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Inserts userGroupGrids and siteDashboardConfig rows keyed by the archive user's group,
        /// copied from every group the admin belongs to. Nothing is inserted when the archive
        /// user has no group.
        /// </summary>
        public static int CopyAdminToArchive(string dbConnection, string adminUser, string archiveUser)
        {
            // The archive group is read through a scalar subquery, so the archive user must belong
            // to at most one group, or SQL Server raises an error. DISTINCT removes the repeats
            // that the join on userUserGroups produces, one for each member of an admin group. The
            // returned count adds the rows from both inserts.
            string sqlCommand = "DECLARE @idUserArch int = (SELECT idUser FROM [dbo].[users] WHERE userName = @archiveUser); "
                                + "DECLARE @idUserGroup int = (SELECT idUserGroup FROM [dbo].[userUserGroups] where idUser = @idUserArch); "
                                + "INSERT INTO [dbo].[userGroupGrids] "
                                + "SELECT DISTINCT @idUserGroup, idSite, idGrid FROM [dbo].[userGroupGrids] ugg JOIN [dbo].[userUserGroups] uug ON uug.idUserGroup = ugg.idUserGroup WHERE @idUserGroup IS NOT NULL AND ugg.idUserGroup IN (SELECT uug.idUserGroup FROM [dbo].[userUserGroups] uug " +
                                "JOIN [dbo].[userGroups] ug ON uug.idUserGroup = ug.idUserGroup JOIN [dbo].[users] u ON u.idUser = uug.idUser WHERE u.userName = @adminUser) "
                                + "INSERT INTO[dbo].[siteDashboardConfig] SELECT DISTINCT @idUserGroup, idSite, dashboardDisplay FROM [dbo].[siteDashboardConfig] sdc "
                                + "JOIN [dbo].[userUserGroups] uug ON uug.idUserGroup = sdc.idUserGroup WHERE @idUserGroup IS NOT NULL AND sdc  .idUserGroup IN (SELECT uug.idUserGroup FROM [dbo].[userUserGroups] uug " +
                                "JOIN [dbo].[userGroups] ug ON uug.idUserGroup = ug.idUserGroup JOIN [dbo].[users] u ON u.idUser = uug.idUser WHERE u.userName = @adminUser)";

            using (SqlConnection dbCon = new SqlConnection(dbConnection))
            {
                using (SqlCommand sCmd = new SqlCommand(sqlCommand, dbCon))
                {
                    sCmd.Parameters.AddWithValue("@adminUser", (object)adminUser ?? DBNull.Value);
                    sCmd.Parameters.AddWithValue("@archiveUser", (object)archiveUser ?? DBNull.Value);
                    dbCon.Open();
                    return sCmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Gives the archive group the site and grid pairs of groups whose members are neither the
        /// admin nor the archive user, each with a dashboard setting. Only pairs the archive group
        /// does not already have are inserted.
        /// </summary>
        public static void CopyUsersToArchive(string dbConnection, string adminUser, string archiveUser)
        {           
            // @idUserGroup is the archive user's group, and it is NULL if that user has no group.
            // Such rows are skipped, since there is no group to copy into.
            string sqlCommand = "DECLARE @idUserArch int = (SELECT idUser FROM [dbo].[users] WHERE userName = @archiveUser); DECLARE @idUserGroup int = (SELECT idUserGroup FROM [dbo].[userUserGroups] where idUser = @idUserArch); SELECT @idUserGroup, s.idSite, s.idGrid, sdc.dashboardDisplay FROM [dbo].[userGroupGrids] s LEFT JOIN [dbo].[userGroupGrids] d ON d.idUserGroup = s.idUserGroup AND d.idSite = s.idSite AND d.idGrid = s.idGrid JOIN [dbo].[userUserGroups] uug ON d.idUserGroup = uug.idUserGroup JOIN [dbo].[users] u ON u.idUser = uug.idUser JOIN [dbo].[siteDashboardConfig] sdc ON sdc.idUserGroup = d.idUserGroup WHERE(u.userName != @adminUser AND u.userName != @archiveUser)";

            using (SqlConnection dbCon = new SqlConnection(dbConnection))
            {
                dbCon.Open();
                using (SqlCommand sCmd = new SqlCommand(sqlCommand, dbCon))
                {
                    sCmd.Parameters.AddWithValue("@adminUser", (object)adminUser ?? DBNull.Value);
                    sCmd.Parameters.AddWithValue("@archiveUser", (object)archiveUser ?? DBNull.Value);
                    using (SqlDataReader sReader = sCmd.ExecuteReader())
                    {
                        while (sReader.Read())
                        {
                            if (sReader.IsDBNull(0))
                                continue;
                            int idUserGroup = sReader.GetInt32(0);
                            int idSite = sReader.GetInt32(1);
                            int idGrid = sReader.GetInt32(2);
                            // dashboardDisplay is read as a bit and turned into 0 or 1 so it can
                            // be written into the SQL text; for example, true becomes 1.
                            int dash = Convert.ToInt32(sReader.GetBoolean(3));
                            // A second connection is opened for each row. While the reader is
                            // open, the first connection cannot run other commands unless multiple
                            // active result sets are enabled.
                            using (SqlConnection checkCon = new SqlConnection(dbConnection))
                            {
                                checkCon.Open();
                                // The existence check runs once per row. A pair already present,
                                // or one the loop inserted for an earlier row, is skipped. For
                                // example, two members of one group that both yield site 3, grid 7
                                // produce one insert, not two.
                                if ((int)new SqlCommand(string.Format("SELECT COUNT(*) FROM [dbo].[userGroupGrids] WHERE idUserGroup ={0} AND idSite = {1} AND idGrid = {2}", idUserGroup, idSite, idGrid), checkCon).ExecuteScalar() == 0)
                                {
                                    // sqlCommand is reused here only as a buffer; the reader's
                                    // query has already run.
                                    sqlCommand = string.Format("INSERT INTO [dbo].[userGroupGrids] (idUserGroup, s.idSite, s.idGrid) VALUES ({0}, {1}, {2})", idUserGroup, idSite, idGrid);
                                    using (SqlCommand insertCmd = new SqlCommand(sqlCommand, checkCon))
                                    {
                                        insertCmd.ExecuteNonQuery();
                                    }
                                    // The dashboard row is written only together with a new grid
                                    // row, so a pair that already exists keeps its current
                                    // dashboard setting.
                                    using (SqlCommand dashConfig = new SqlCommand(string.Format("INSERT INTO [dbo].[siteDashboardConfig] (idUserGroup, idSite, dashboardDisplay) VALUES ({0}, {1}, {2})", idUserGroup, idSite, dash), checkCon))
                                    {
                                        dashConfig.ExecuteNonQuery();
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
