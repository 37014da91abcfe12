/*
 * Static helpers that let the configuration tool read and change a SQL Server database through
 * ADO.NET: feature flags, logins and users, devices and services, activity and alarm logs, licence
 * rows and schema upgrades. Most methods build a query and pass it to one of four shared helpers,
 * ExecuteNonQuery, GetObject, HasRows or GetDataObjects, and each of these creates its own
 * SqlConnection, so calls share no connection or transaction. These helpers catch SqlException,
 * write it to CLogFile, mostly show a message box, and return a sentinel (-1, null, false or an
 * empty list) instead of rethrowing. Because of this, a direct cast such as (int) or (bool) of a
 * GetObject result throws when the query failed or found nothing. Schema upgrade runs
 * UpgradeArchiveDatabase, which calls GetDBVersion, then RunSQLScrpt once or twice, then
 * UpdateInstallVersion.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.Sql;
using System.Windows.Forms;
using System.Xml.Schema;
using ServicePaths;
using ZALVERO.PPV;
using DBIniFunctions;
using System.IO;
using LogFile;
using System.Management;
using TELLERAConfig.Properties;
using System.Reflection;
using System.Resources;
using System.Linq;
using System.Threading.Tasks;
using System.Security.Principal;
using System.Globalization;

namespace TELLERAConfig
{
    /// <summary>
    /// Data access Class to interact with the TELLERA Datase, provides some basic query operations.
    /// </summary>
    class DataAccess
    {
        /// <summary>
        /// Together with MinorVersion, the schema version below which UpgradeArchiveDatabase runs
        /// the pre-upgrade script first. For example, a database at 2.12 qualifies because its
        /// minor 12 is below 13. A database at 1.40 qualifies because its major is lower. Databases
        /// at 2.13 or 3.0 do not qualify.
        /// </summary>
        private const int MajorVersion = 2;
        private const int MinorVersion = 13;

        /// <summary>
        /// Source of localized message text. The only key read here is "DAQueryError", which serves
        /// as a format string and receives the failing query as {0} in the message box captions.
        /// </summary>
        private static ResourceManager locRM = new ResourceManager("TELLERAConfig.WebLoggerConfigStrings", typeof(DataAccess).Assembly);

        /// <summary>
        /// Escapes single quotation marks so the text can be used inside a SQL string literal
        /// </summary>
        /// <param name="sText">Text that needs special treatment for a database entry</param>
        /// <returns></returns>
        public static string EscapeQuotationMarks(string sText)
        {
            // Doubling each quote lets SQL Server read the text back unchanged inside '...'. For
            // example, O'Neil becomes O''Neil. A null sText throws NullReferenceException.
            return sText.Replace("'", "''");
        }

        /// <summary>
        /// Leaves room for the characters that escaping adds. The quotes are counted in the whole
        /// text, that count is taken off the limit, the text is trimmed, and only then escaped. For
        /// example, "it's" with maxLength 10 gives a count of 1 and a trim limit of 9, so all 4
        /// characters stay, and the escaped result is "it''s" with 5 characters.
        /// </summary>
        public static string EscapeQuotationMarks(string text, int maxLength)
        {
            int len = text.Count(x => x == '\'');
            return EscapeQuotationMarks(TrimField(text, maxLength - len));
        }

        /// <summary>
        /// Sets max length of string
        /// </summary>
        /// <param name="text">Text to be put to database</param>
        /// <param name="maxLen">maximum length of a field</param>
        /// <returns></returns>
        protected static string TrimField(string text, int maxLen)
        {
            // Text at or under the limit comes back unchanged.
            if (text.Length <= maxLen) return text;
            // Longer text keeps its first maxLen - 4 characters and gets "..." appended, so the
            // result is maxLen - 1 characters long. For example, a 15-character text with maxLen
            // 10 gives 6 characters plus "...", 9 in all. With maxLen below 4, Remove throws
            // ArgumentOutOfRangeException.
            string s = text.Remove(maxLen - 4) + "...";
            text = s;
            return s;
        }

        /// <summary>
        /// Get control device group sites lookup
        /// </summary>
        /// <param name="dbConnection">SQL database connection string</param>
        /// <returns>Group name and site id</returns>
        public static Dictionary<string,int> ControlDeviceGroupSites(string dbConnection)
        {
            // Maps each group name to a site id. There is no try/catch here, so connection and SQL
            // errors reach the caller.
            Dictionary<string, int> dgSiteDict = new Dictionary<string, int>();

            // DISTINCT works on the (groupName, idSites) pair. If one group name comes back with
            // two site ids, Dictionary.Add throws ArgumentException on the second row.
            string query = "SELECT DISTINCT groupName, idSites FROM dbo.controlDeviceGroups CG JOIN dbo.controldevice CD ON CG.idGroup = CD.idGroup";

            using (SqlConnection connection = new SqlConnection(dbConnection))
            {
                using (SqlCommand command = new SqlCommand(query, connection))
                {
                    connection.Open();

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                            dgSiteDict.Add(reader.GetString(0), reader.GetInt32(1));
                    }
                }
            }

            return dgSiteDict;
        }

        /// <summary>
        /// Returns the time period for which there is data in the database.
        /// </summary>
        /// <param name="dbConnection">SQL database connection string</param>
        /// <param name="start">Out Parameter indicating the start of time period. This parameter is passed uninitialized</param>
        /// <param name="end">Out Parameter indicating the end of time period. This parameter is passed uninitialized</param>
        /// <returns></returns>
        public static bool DataRange(string dbConnection, out DateTime start, out DateTime end)
        {
            // Passing -1 takes the unfiltered branch of the overload below, so the range covers
            // every sensor.
            return DataRange(dbConnection, -1, out start, out end);
        }

        /// <summary>
        /// Returns the time period for which there is data in the database.
        /// </summary>
        /// <param name="dbConnection">SQL database connection string</param>
        /// <param name="start">Out Parameter indicating the start of time period. This parameter is passed uninitialized</param>
        /// <param name="end">Out Parameter indicating the end of time period. This parameter is passed uninitialized</param>
        /// <returns></returns>
        public static bool DataRange(string dbConnection, int sensorID, out DateTime start, out DateTime end)
        {
            // MIN and MAX over a table always give exactly one row, and both columns are NULL when
            // no row matches.
            string query = "SELECT MIN(captureTime), MAX(captureTime) FROM dbo.sensordata";

            // Only positive ids add a filter, so 0 and negative ids also give the range over the
            // whole table. The invariant culture keeps the inlined number independent of the
            // machine's culture.
            if (sensorID > 0)
                query += " WHERE Sensor_sensorSerialNo = " + sensorID.ToString(CultureInfo.InvariantCulture);

            query += ";";

            using (SqlConnection connection = new SqlConnection(dbConnection))
            {
                using (SqlCommand command = new SqlCommand(query, connection))
                {
                    connection.Open();

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // Both aggregates are NULL together when there is no data, so checking
                            // column 0 is enough. An empty range comes back as false, with both
                            // outputs set to DateTime.MinValue.
                            if (reader.IsDBNull(0))
                            {
                                end = start = DateTime.MinValue;
                                return false;
                            }

                            // Start is the earliest captureTime and end is the latest. With only
                            // one reading, the two values are equal.
                            start = reader.GetDateTime(0);
                            end = reader.GetDateTime(1);
                            return true;
                        }
                    }
                }
            }

            // Reached only if the reader gives no row. Both out parameters still have to be
            // assigned on this path.
            end = start = DateTime.MinValue;
            return false;
        }

        /// <summary>
        /// Gets the siteName in which the sensor resides
        /// </summary>
        /// <param name="dbConnection">SQL database connection string</param>
        /// <param name="sensorID">sensor serialNo</param>
        /// <returns></returns>
        public static string SiteFromSensor(string dbConnection, int sensorID)
        {
            // TOP 1 returns a single site even when the sensor is linked through several
            // gridsensor rows. The numeric id is inlined using the invariant culture.
            var query = $"SELECT TOP 1 siteName FROM dbo.sites ST JOIN dbo.gridsensor GS ON ST.idSites = GS.idSites WHERE sensorSerialNo = {sensorID.ToString(CultureInfo.InvariantCulture)}";

            // GetObject returns null when no row matches or the query fails, so the caller
            // receives null in both cases.
            return (string)GetObject(dbConnection, query);
        }

        /// <summary>
        /// Gets the timeZone the site is configured for
        /// </summary>
        /// <param name="dbConnection">SQL database connection string</param>
        /// <param name="site">siteName</param>
        /// <returns></returns>
        public static TimeZoneInfo SiteTimeZone(string dbConnection, string site)
        {
            // The site name is quote-escaped before it goes into the literal. A null result, from
            // no such site or from a query error, makes FindSystemTimeZoneById throw
            // ArgumentNullException. The stored timeZone has to be a system time zone id,
            // otherwise TimeZoneNotFoundException is thrown.
            return TimeZoneInfo.FindSystemTimeZoneById((string)GetObject(dbConnection,
                $"SELECT timeZone FROM dbo.sites WHERE siteName = '{EscapeQuotationMarks(site)}';"));

        }

        /// <summary>
        /// Function that will create a new SQL login with restricted permissions that the TELLERA Management tool will use.
        /// Called when setup has created new MSSQL login.
        /// </summary>
        /// <param name="dbConnection">Database Connection string.</param>
        public static void CreateManagementUser(string dbConnection)
        {
            try
            {
                // The login name comes from application settings, with surrounding whitespace
                // removed.
                string login = Settings.Default.ManuAppCon.Trim();
                // The same name is used two ways. Doubling ] keeps it intact inside [ ] identifier
                // brackets, and the quote-escaped copy below is used inside '...' string literals.
                string loginName = login.Replace("]", "]]");
                string loginText = EscapeQuotationMarks(login);
                // A null password setting becomes an empty password.
                string password = EscapeQuotationMarks(Settings.Default.ManpAppCon ?? string.Empty);

                using (SqlConnection connection = new SqlConnection(dbConnection))
                {
                    // IF NOT EXISTS lets setup run again without failing on an existing login.
                    // Password expiry and policy checks are turned off for this login.
                    string query = "IF NOT EXISTS ( SELECT principal_id FROM sys.server_principals WHERE name = '" + loginText + "') " +
                        "CREATE LOGIN [" + loginName + "] WITH PASSWORD = '" + password + "', " +
                        "CHECK_EXPIRATION = OFF, CHECK_POLICY = OFF;";

                    using (SqlCommand command = new SqlCommand(query, connection))
                    {
                        // The statements run in sequence on one open connection: server login,
                        // then database user, then re-binding, then roles, then grants. Each step
                        // relies on the principal created before it, and no transaction wraps
                        // them.
                        connection.Open();
                        command.ExecuteNonQuery();

                        // The database user is only created when one with this name does not
                        // already exist, and it is given dbo as its default schema.
                        command.CommandText = "IF NOT EXISTS ( SELECT principal_id FROM sys.database_principals WHERE name = '" + loginText + "') " +
                            "CREATE USER [" + loginName + "] FOR LOGIN [" + loginName + "] WITH DEFAULT_SCHEMA=[dbo];";
                        command.ExecuteNonQuery();

                        // Re-maps the database user to the server login by name. This also covers
                        // a user that already existed and was skipped by the IF NOT EXISTS above.
                        command.CommandText = "ALTER USER [" + loginName + "] WITH LOGIN=[" + loginName + "];";
                        command.ExecuteNonQuery();

                        // Membership in db_datareader and db_datawriter gives read and write
                        // access to every table in the connected database.
                        command.CommandText = "EXEC sp_addrolemember N'db_datareader', '" + loginText + "'; EXEC sp_addrolemember N'db_datawriter', '" + loginText + "'";
                        command.ExecuteNonQuery();

                        // The grant goes to PUBLIC, so every database user, not only this login,
                        // can execute these two procedures.
                        command.CommandText = "GRANT EXEC ON dbo.GetExceptionData TO PUBLIC; GRANT EXEC ON dbo.GetExtendedExceptionData TO PUBLIC;";
                        command.ExecuteNonQuery();
                    }
                }
            }
            catch (SqlException e)
            {
                // The error is logged and shown, not rethrown. Any steps that ran before the
                // failure stay applied.
                CLogFile.WriteError("CreateManagementUser: " + e.Message);
                MessageBox.Show(e.Message, "CreateManagementUser", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Function that will create a new SQL login with restricted permissions from a Windows User.
        /// A login is defaultly created with only required permissions for that database
        /// If permission set changes after setup and before upgrade process the new permissions do not need to be
        /// fully listed when setup is run again.
        /// </summary>
        /// <param name="dbConnection">Database Connection string.</param>
        /// <param name="dbName">The name of the database that the service login will get the desired permissions from</param>
        /// <param name="serviceLogin">The name of the user to reference as the service login</param>
        public static void CreateDataServiceUser(string dbConnection, string dbName, string serviceLogin)
        {
            try
            {
                // A null service login is treated as an empty name. One copy is bracket-escaped
                // for identifiers and the other is quote-escaped for literals.
                string loginName = (serviceLogin ?? string.Empty).Replace("]", "]]");
                string loginText = EscapeQuotationMarks(serviceLogin ?? string.Empty);

                using (SqlConnection connection = new SqlConnection(dbConnection))
                {
                    // suser_sname turns the database owner's SID into a login name. ExecuteScalar
                    // gives null when no database has that name.
                    string query = "SELECT suser_sname(owner_sid) FROM sys.databases WHERE name = '" + EscapeQuotationMarks(dbName ?? string.Empty) + "';";

                    using (SqlCommand command = new SqlCommand(query, connection))
                    {
                        connection.Open();
                        string result = (string)command.ExecuteScalar();

                        // The setup is skipped when the service login already owns the database,
                        // because the owner is mapped to dbo. The comparison is ordinal C#
                        // equality, so a difference in letter case counts as a different login.
                        if (result != serviceLogin)
                        {
                            command.CommandText = "IF NOT EXISTS ( SELECT principal_id FROM sys.server_principals WHERE name = '" + loginText + "') " +
                                "CREATE LOGIN [" + loginName + "] FROM WINDOWS;";
                            command.ExecuteNonQuery();

                            command.CommandText = "IF NOT EXISTS ( SELECT principal_id FROM sys.database_principals WHERE name = '" + loginText + "') " +
                                "CREATE USER [" + loginName + "] FOR LOGIN [" + loginName + "] WITH DEFAULT_SCHEMA=[dbo];";
                            command.ExecuteNonQuery();

                            // Re-binds a database user that already existed, so it points at this
                            // Windows login.
                            command.CommandText = "ALTER USER [" + loginName + "] WITH LOGIN=[" + loginName + "];";
                            command.ExecuteNonQuery();

                            // Read and write roles, the same as for the management login, using
                            // Unicode literals for the name.
                            command.CommandText = "EXEC sp_addrolemember N'db_datareader', N'" + loginText + "'; EXEC sp_addrolemember N'db_datawriter', N'" + loginText + "';";
                            command.ExecuteNonQuery();

                            // ALTER on these two tables is granted only to the service login,
                            // unlike the PUBLIC grant in CreateManagementUser.
                            command.CommandText = "GRANT ALTER ON dbo.databaseProperties TO [" + loginName + "]; GRANT ALTER ON dbo.sensordata TO [" + loginName + "];";
                            command.ExecuteNonQuery();
                        }
                    }
                }
            }
            catch (SqlException e)
            {
                // As in CreateManagementUser, the error is logged and shown but not rethrown, and
                // earlier steps stay applied.
                CLogFile.WriteError("CreateDataServiceUser: " + e.Message);
                MessageBox.Show(e.Message, "CreateDataServiceUser", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Validates the operation of a query for sending counter signature checks to sensors
        /// </summary>
        /// <returns>True if processing has been requested, False otherwise.</returns>
        public static bool GetCounterSig(string dbConnection)
        {
            // The column stores the negated flag, so the value read is inverted: noCounterSig = 0
            // gives true. When the row or value is missing, GetObject returns null and unboxing to
            // bool throws NullReferenceException.
            return !(bool)GetObject(dbConnection, "SELECT TOP 1 noCounterSig FROM dbo.databaseProperties;");
        }

        /// <summary>
        /// Sets the query operation for sending counter signature checks to sensors to the provided value
        /// </summary>
        /// <param name="dbConnection">SQL database connection string</param>
        /// <param name="enable">Bool if True turns on sensor counter signature checks, False otherwise</param>
        public static void SetCounterSig(string dbConnection, bool enable)
        {
            // The flag is stored negated. enable = true writes 'FALSE', because bool.ToString
            // gives "False", which is then upper-cased. SQL Server converts the 'TRUE' and 'FALSE'
            // strings for a bit column. No WHERE clause, so every databaseProperties row is
            // updated.
            ExecuteNonQuery(dbConnection, "UPDATE dbo.databaseProperties SET noCounterSig = '" + (!enable).ToString().ToUpperInvariant() + "';");
        }

        /// <summary>
        /// Whether the database holds a stored state for the licensed feature; counter-signing
        /// keeps its state in databaseProperties.noCounterSig.
        /// </summary>
        public static bool GetFeatureAvailable(string dbConnection, int featureId)
        {
            // Counter-signature is the only feature with stored state here, so any other id
            // returns false without a query. HasRows also returns false when the query fails.
            return featureId == (int)TELLERA.FeatureService.Features.CounterSignature &&
                HasRows(dbConnection, "SELECT TOP 1 noCounterSig FROM dbo.databaseProperties WHERE noCounterSig IS NOT NULL");
        }

        /// <summary>The stored on/off state of the licensed feature.</summary>
        public static bool GetFeatureState(string dbConnection, int featureId)
        {
            // Other feature ids report off. For counter-signature, the value comes from
            // GetCounterSig and throws in the same cases it does.
            return featureId == (int)TELLERA.FeatureService.Features.CounterSignature && GetCounterSig(dbConnection);
        }

        /// <summary>Stores the on/off state of the licensed feature.</summary>
        public static void SetFeatureState(string dbConnection, TELLERA.FeatureService.LicenseFeature feature, bool enable)
        {
            // A null feature or any other feature id is ignored without error.
            if (feature != null && feature.Id == (int)TELLERA.FeatureService.Features.CounterSignature)
                SetCounterSig(dbConnection, enable);
        }

        /// <summary>
        /// Insert service control device
        /// </summary>
        /// <param name="dbConnection">SQL database connection string</param>
        /// <param name="controlDeviceName">service name</param>
        /// <param name="controlDeviceType">type of control device</param>
        /// <param name="ipAddress">Control Devices IP address</param>
        /// <param name="port">TCP port to connect to</param>
        /// <param name="idGroup">id of the group the device belongs to</param>
        /// <param name="idSites">if of the site the device belongs to</param>
        /// <param name="idHardwareServices">if of the service the device belongs to</param>
        /// <param name="controlDeviceSerialNo">serial number of control device</param>
        /// <returns></returns>
        public static bool InsertControlDevice(string dbConnection, string controlDeviceName, int controlDeviceType, string ipAddress,
            int? port, int idGroup, int idSites, int? idHardwareServices, string controlDeviceSerialNo, int? elapsedConnectionAlert)
        {
            // All values are sent as parameters, so text such as names and addresses needs no
            // quote escaping.
            var query = "INSERT INTO dbo.controldevice " +
                "(controlDeviceName, controlDeviceType, cdIpAddress, cdListeningPortNo, idGroup, idSites, idHardwareServices, controlDeviceSerialNo, elapsedConnectionAlert) VALUES " +
                "(@controlDeviceName, @controlDeviceType, @ipAddress, @port, @idGroup, @idSites, @idHardwareServices, @controlDeviceSerialNo, @elapsedConnectionAlert)";

            var parmaters = new List<SqlParameter>();
            // A null device name becomes SQL NULL.
            parmaters.Add(new SqlParameter("@controlDeviceName", (object)controlDeviceName ?? DBNull.Value));
            parmaters.Add(new SqlParameter("@controlDeviceType", controlDeviceType));
            // Blank or whitespace-only addresses and serial numbers are stored as NULL, not as
            // empty strings.
            parmaters.Add(new SqlParameter("@ipAddress", string.IsNullOrWhiteSpace(ipAddress) ? DBNull.Value : (object)ipAddress));
            parmaters.Add(new SqlParameter("@port", port.HasValue ? (object)port.Value : DBNull.Value));
            parmaters.Add(new SqlParameter("@idGroup", idGroup));
            parmaters.Add(new SqlParameter("@idSites", idSites));
            parmaters.Add(new SqlParameter("@idHardwareServices", idHardwareServices.HasValue ? (object)idHardwareServices.Value : DBNull.Value));
            parmaters.Add(new SqlParameter("@controlDeviceSerialNo", string.IsNullOrWhiteSpace(controlDeviceSerialNo) ? DBNull.Value : (object)controlDeviceSerialNo));
            parmaters.Add(new SqlParameter("@elapsedConnectionAlert", elapsedConnectionAlert.HasValue ? (object)elapsedConnectionAlert.Value : DBNull.Value));

            // The helper returns the affected row count, or -1 after a caught SqlException. The
            // result is compared with zero.
            return ExecuteNonQuery(dbConnection, query, parmaters) != 0;
        }

        /// <summary>
        /// Function that contains the common elements of the function calls needed to execute sql scripts.
        /// </summary>
        /// <param name="dbConnection">SQL database connection string</param>
        /// <param name="query">The query to execute</param>
        /// <param name="sqlParams">The parameters to execute with query</param>
        /// <returns></returns>
        private static int ExecuteNonQuery(string dbConnection, string query, IEnumerable<SqlParameter> sqlParams = null)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(dbConnection))
                using (SqlCommand command = new SqlCommand(query, connection))
                {
                    // A null parameter list is allowed for statements that have no placeholders.
                    if (sqlParams != null)
                    {
                        command.Parameters.AddRange(sqlParams.ToArray());
                    }
                    connection.Open();

                    // Returns the number of rows the statement reports as affected.
                    return command.ExecuteNonQuery();
                }
            }
            catch (SqlException e)
            {
                // The full query text goes to the log, and the localized caption also contains the
                // query. Only SqlException is caught; other exceptions, such as a malformed
                // connection string, reach the caller.
                CLogFile.WriteError("Execute Non Query: " + query + " error; " + e.Message);
                MessageBox.Show(e.Message, string.Format(locRM.GetString("DAQueryError"), query), MessageBoxButtons.OK, MessageBoxIcon.Error);
                // -1 is the failure sentinel that callers such as InsertControlDevice receive.
                return -1;
            }
        }

        /// <summary>
        /// Function that contains the common elements of the function calls needed to execute sql scripts that will return a single object as a result.
        /// </summary>
        /// <param name="dbConnection">SQL database connection string</param>
        /// <param name="query">The query to execute</param>
        /// <returns></returns>
        /// An object that represents the single value returned by the SQL operation or null if no value was returned
        private static object GetObject(string dbConnection, string query, IEnumerable<SqlParameter> sqlParams = null)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(dbConnection))
                using (SqlCommand command = new SqlCommand(query, connection))
                {
                    if (sqlParams != null)
                    {
                        command.Parameters.AddRange(sqlParams.ToArray());
                    }
                    connection.Open();

                    // ExecuteScalar reads the first column of the first row. It gives null for no
                    // rows and DBNull for a NULL value, and both are returned as null so callers
                    // check one case only.
                    object value = command.ExecuteScalar();
                    return value == null || value is DBNull ? null : value;
                }
            }
            catch (SqlException e)
            {
                CLogFile.WriteError("GetObject query: " + query + " error; " + e.Message);
                MessageBox.Show(e.Message, string.Format(locRM.GetString("DAQueryError"), query), MessageBoxButtons.OK, MessageBoxIcon.Error);
                // After an error the result is null. Casts to int? or string then yield null,
                // while casts to int or bool throw NullReferenceException.
                return null;
            }
        }

        /// <summary>
        /// True when the query returns at least one row. Unlike the other helpers, errors are only
        /// logged, not shown, and give false, so a failure looks the same as an empty result.
        /// </summary>
        internal static bool HasRows(string connectionString, string query, IEnumerable<SqlParameter> sqlParams = null)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(connectionString))
                using (SqlCommand command = new SqlCommand(query, connection))
                {
                    if (sqlParams != null) command.Parameters.AddRange(sqlParams.ToArray());
                    
                    connection.Open();

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        return reader.HasRows;
                    }
                }
            }
            catch (SqlException e)
            {
                CLogFile.WriteError(" HasRows Failed with SQL (" + query + "): " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Get the Password salt for the given user
        /// </summary>
        /// <param name="dbConnection">SQL database connection string</param>
        /// <param name="userName">The name of the user, eg "Administrator"</param>
        /// <returns>String of the salt or NULL if no salt was set</returns>
        public static string GetPasswordSalt(string dbConnection, string userName)
        {
            // The user name is passed as a parameter. The result is null when no user matches or
            // when the salt is NULL.
            string query = "SELECT salt FROM dbo.users WHERE userName = @userName;";
            return (string)GetObject(dbConnection, query, new SqlParameter[] { new SqlParameter("@userName", userName ?? string.Empty) });
        }

        /// <summary>
        /// Validates the operation of a query for the status of the MKT loading setting
        /// </summary>
        /// <param name="dbConnection">SQL database connection string</param>
        /// <returns>True if processing has been requested, False otherwise.</returns>
        public static bool GetMktStatus(string dbConnection)
        {
            // Unlike GetCounterSig, noMkt is returned as stored, without negation. With no TOP 1,
            // ExecuteScalar uses the first row. A missing value makes the bool cast throw.
            return (bool)GetObject(dbConnection, "SELECT noMkt FROM dbo.databaseProperties;");
        }

        /// <summary>
        /// Sets the query operation for the status of the MKT loading setting to the provided value
        /// </summary>
        /// <param name="dbConnection">SQL database connection string</param>
        /// <param name="enable">Bool if True turns on the service otherwise turns the service off</param>
        public static void SetMktStatus(string dbConnection, bool enable)
        {
            // Writes enable directly, 1 or 0, into every databaseProperties row, so GetMktStatus
            // returns the same value afterwards.
            ExecuteNonQuery(dbConnection, $"UPDATE dbo.databaseProperties SET noMkt = {(enable ? "1" : "0")};");
        }

        /// <summary>
        /// Data table of Sql data sources
        /// </summary>
        /// <returns>Data source table</returns>
        public static DataTable GetSqlDatabases()
        {
            // Network enumeration of SQL Server instances runs on a thread-pool task.
            var task = Task.Factory.StartNew(() =>
            {
                SqlDataSourceEnumerator sds = SqlDataSourceEnumerator.Instance;
                DataTable dt = sds.GetDataSources();

                return dt;
            });

            // Result blocks the caller until the enumeration finishes, and rethrows any failure
            // wrapped in AggregateException.
            return task.Result;
        }

        /// <summary>
        /// Every call inserts a new row with the fixed name 'Service Port'. No existing row is
        /// checked for. Null ports become SQL NULL.
        /// </summary>
        public static void InsertDBLoggerService(string dbConnection, string notionDataListenPortNo, string dbLoggerPortNo)
        {
            string sql = "INSERT INTO dbo.dbloggerservice (dbLoggerPortName, notionDataListenPortNo, dbLoggerPortNo) " +
                    "VALUES ('Service Port', @notionDataListenPortNo, @dbLoggerPortNo);";

            var parmaters = new List<SqlParameter>();
            parmaters.Add(new SqlParameter("@notionDataListenPortNo", (object)notionDataListenPortNo ?? DBNull.Value));
            parmaters.Add(new SqlParameter("@dbLoggerPortNo", (object)dbLoggerPortNo ?? DBNull.Value));

            ExecuteNonQuery(dbConnection, sql, parmaters);
        }

        public static void UpdateInstallVersion(string dbConnection, string installName)
        {
            // The version text comes from TELLERAServerInfo. When no product matches it is null,
            // and concatenating null gives an empty N'' literal.
            var version = TELLERAServerInfo(installName);

            // Inserts the literal row values when databaseProperties is empty. Otherwise it only
            // updates softwareVersion, on every row.
            string sql = "IF NOT EXISTS (" +
                                " SELECT * FROM dbo.databaseProperties " +
                            ") INSERT INTO dbo.databaseProperties (databaseMajorVersion, databaseMinorVersion, OEMType, OEMMajorVersion, OEMMinorVersion, softwareVersion) " +
                            "VALUES ('2', '21', '0', '0', '0', N'" + version + "') " +
                            "ELSE UPDATE dbo.databaseProperties SET softwareVersion = N'" + version + "';";

            ExecuteNonQuery(dbConnection, sql);
        }

        public static string TELLERAServerInfo(string installName)
        {
            string version = "";
            string compliance = "";
            // Queries WMI for installed products whose Name contains installName.
            var searcher = new ManagementObjectSearcher(String.Format("SELECT * FROM Win32_Product where Name LIKE '%{0}%'", installName));

            // The loop returns during its first iteration, so only the first matching product is
            // used.
            foreach (ManagementObject wmi in searcher.Get())
            {
                if (wmi["Version"] is string)
                    version = (string)wmi["Version"];

                if (wmi["Name"] is string)
                {
                    string name = (string)wmi["Name"];

                    // Removes " Compliant" and then takes the name's final character as the
                    // compliance marker. For example, "X Suite B Compliant" becomes "X Suite B",
                    // which gives "B".
                    if (name.Contains(" Compliant"))
                        name = name.Replace(" Compliant", "");
                    int i = name.Length;
                    compliance = name.Substring(i - 1);
                }
                // A version starting with "1" gets the "W900" prefix, and any other version,
                // including an empty one, gets "W906". For example, version "1.4.2" with marker
                // "B" gives "W900B 1.4.2".
                return version.StartsWith("1") ? "W900" + compliance + " " + version : "W906" + compliance + " " + version;
            }
            // Null means WMI found no matching product.
            return null;
        }

        /// <summary>
        /// Function to retreive the Active Directory Status
        /// </summary>
        /// <param name="dbConnection">Database Connection String</param>
        /// <returns>Bool indicating AD enabled and String representing the current domain</returns>
        public static ActiveDirectory GetActiveDirectory(string dbConnection)
        {
            // Returns the first activeDirectory row, or a default value.
            using (SqlConnection connection = new SqlConnection(dbConnection))
            {
                using (SqlCommand command = new SqlCommand("SELECT TOP 1 enabled, domainName FROM dbo.activeDirectory;", connection))
                {
                    // Only SqlException is caught. Errors from opening the connection and from the
                    // query both land in the same handler.
                    try
                    {
                        connection.Open();

                        using (SqlDataReader reader = command.ExecuteReader())
                        {
                            ActiveDirectory activeDirectory = new ActiveDirectory();

                            // With no row, the result is the default value: enabled false and
                            // domain null.
                            if (!reader.Read())
                                return activeDirectory;

                            // GetBoolean throws on a NULL enabled column, and that exception is
                            // not caught by the SqlException handler.
                            activeDirectory.enabled = reader.GetBoolean(0);
                            activeDirectory.domain = reader.IsDBNull(1) ? null : reader.GetString(1);

                            return activeDirectory;
                        }
                    }
                    catch (SqlException ex)
                    {
                        CLogFile.WriteError(" GetActiveDirectory: " + ex.Message);
                        MessageBox.Show(ex.Message, "GetActiveDirectory", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // The default value is the same as the no-row result, so callers cannot
                        // tell an error from an unconfigured table.
                        return default(ActiveDirectory);
                    }
                }
            }
        }

        /// <summary>
        /// Function to disable the active directory option in the archive database.
        /// </summary>
        /// <param name="dbConnection">Database Connection String.</param>
        public static void DisableActiveDirectory(string dbConnection)
        {
            // Upsert pattern: creates a disabled row when the table is empty, otherwise disables
            // every row. domainName is left unchanged.
            string query = "IF NOT EXISTS (SELECT * FROM dbo.activeDirectory) INSERT INTO dbo.activeDirectory (enabled) VALUES (0) " +
                "ELSE UPDATE dbo.activeDirectory SET enabled = 0;";

            ExecuteNonQuery(dbConnection, query);
        }

        /// <summary>
        /// Function to set active directory in the archive database.
        /// </summary>
        /// <param name="dbConnection">Database Connection String.</param>
        /// <param name="state">Indicates if the domain to enable in active directory.</param>
        /// <param name="domain">The domain to be enabled for active directory.</param>
        public static void SetActiveDirectory(string dbConnection, bool state, string domain)
        {
            // Both {0} placeholders get the literal 1 or 0, while the domain stays a parameter. A
            // null domain is stored as an empty string.
            string query = String.Format("IF NOT EXISTS (SELECT * FROM dbo.activeDirectory) INSERT INTO dbo.activeDirectory (enabled, domainName) VALUES ({0}, @domain) " +
                "ELSE UPDATE dbo.activeDirectory SET enabled = {0}, domainName = @domain;", state ? "1" : "0");

            ExecuteNonQuery(dbConnection, query, new SqlParameter[] { new SqlParameter("@domain", domain ?? string.Empty) });
        }

        public static int WriteActivityLog(string dbConnection, string activityName, DateTime date, string activityBy, int activityType, int? idSite = null, int? idUser = null, int? counterSig = null)
        {
            // Deduplicates on activity time plus author. If an entry with both already exists, its
            // additionalInfo is cleared and its id is returned, so no new row is added. Otherwise
            // the row is inserted and its new identity is returned. SCOPE_IDENTITY is cast to int
            // so the C# unboxing to int succeeds.
            string query = "DECLARE @idActivityLog int; " +
                "SELECT @idActivityLog = idActivityLog FROM dbo.activitylog WHERE activitydateTime = @date AND activityBy = @activityBy; " +
                "IF @idActivityLog IS NOT NULL " +
                    "BEGIN " +
                        "UPDATE dbo.activitylog SET additionalInfo = NULL WHERE activitydateTime = @date AND activityBy = @activityBy; " +
                        "SELECT @idActivityLog; " +
                    "END " +
                "ELSE " +
                    "BEGIN " +
                        "INSERT INTO dbo.activitylog (activityName, activityDateTime, activityBy, idActivityType, idSites, idUser, idCounterSignature) " +
                        "VALUES (@activityName, @date, @activityBy, @activityType, @idSites, @idUser, @counterSig) ; " +
                        "SELECT CAST(SCOPE_IDENTITY() AS int); " +
                    "END";

            var parmaters = new List<SqlParameter>();
            // Names are cut to 400 characters and authors to 200 by TrimField, whose result is one
            // character under the limit when trimming happens. A null name or author throws
            // NullReferenceException before any query runs.
            parmaters.Add(new SqlParameter("@activityName", TrimField(activityName, 400)));
            parmaters.Add(new SqlParameter("@date", date));
            parmaters.Add(new SqlParameter("@activityBy", TrimField(activityBy, 200)));
            parmaters.Add(new SqlParameter("@activityType", activityType));
            // Optional site, user and counter-signature ids become SQL NULL when absent.
            parmaters.Add(new SqlParameter("@idSites", idSite.HasValue ? (object)idSite.Value : DBNull.Value));
            parmaters.Add(new SqlParameter("@idUser", idUser.HasValue ? (object)idUser.Value : DBNull.Value));
            parmaters.Add(new SqlParameter("@counterSig", counterSig.HasValue ? (object)counterSig.Value : DBNull.Value));

            // After a SQL error GetObject returns null, and the int cast then throws
            // NullReferenceException.
            return (int)GetObject(dbConnection, query, parmaters);
        }

        /// <summary>
        /// Function to insert an activity log note into the archive database
        /// </summary>
        /// <param name="dbConnection">Database Connection String</param>
        /// <param name="activityDesc">The description of the note</param>
        /// <param name="date">The time of the note in UTC</param>
        /// <param name="activityNotesBy">Name of the person reporting the note</param>
        /// <param name="idActivityLog">The relevant activity log id that is associated with this note</param>
        public static void WriteActivityLogNote(string dbConnection, string activityDesc, DateTime date, string activityNotesBy, int idActivityLog)
        {
            // Inserts only when no note exists for the same log id and time, so writing the same
            // note again changes nothing. No result tells the caller which case happened.
            string query = "IF NOT EXISTS (SELECT 1 FROM dbo.activityLogNotes WHERE activityNotesDateTime = @date AND idActivityLog = @idActivityLog) " +
                "INSERT INTO dbo.activityLogNotes (actNoteDescription, activityNotesDateTime, activityNotesBy, idActivityLog) " +
                "VALUES (@activityDesc, @date, @activityNotesBy, @idActivityLog);";

            var parmaters = new List<SqlParameter>();
            // Description and author are each limited through TrimField with a limit of 200. Null
            // text throws.
            parmaters.Add(new SqlParameter("@activityDesc", TrimField(activityDesc, 200)));
            parmaters.Add(new SqlParameter("@date", date));
            parmaters.Add(new SqlParameter("@activityNotesBy", TrimField(activityNotesBy, 200)));
            parmaters.Add(new SqlParameter("@idActivityLog", idActivityLog));

            ExecuteNonQuery(dbConnection, query, parmaters);
        }

        public static int WriteAdvancedAlarmLog(string dbConnection, int sensorDBSN, int idAdvanceAlarmProperty, int alarmType, DateTime date, string alarmAcknowledgedBy, DateTime acknowledged)
        {
            // Deduplicates on activation time plus advanced alarm property id, and returns the
            // existing id when one matches. A new row gets the literal alarmStatus and alarmRead
            // values written here, and its identity is returned as int.
            string query = "DECLARE @idAlarmLog int; " +
                "SELECT @idAlarmLog = idAlarmLog FROM dbo.alarmlog WHERE alarmActivationDateTime = @date AND AdvanceAlarmProperties_idAdvanceAlarmProperty = @idAdvanceAlarmProperty; " +
                "IF @idAlarmLog IS NOT NULL " +
                    "SELECT @idAlarmLog; " +
                "ELSE " +
                    "BEGIN " +
                        "INSERT INTO dbo.alarmLog (alarmActivationDateTime, alarmAcknowledged, alarmAcknowledgedDateTime, alarmType, AdvanceAlarmProperties_idAdvanceAlarmProperty, alarmAcknowledgedBy, sensorSerialNo, alarmStatus, alarmRead) " +
                        "VALUES (@date, @alarmAcknowledged, @ackDate, @alarmType, @idAdvanceAlarmProperty, @alarmAcknowledgedBy, @sensorDBSN, 3, 1); " +
                        "SELECT CAST(SCOPE_IDENTITY() AS int); " +
                    "END;";

            var parmaters = new List<SqlParameter>();
            parmaters.Add(new SqlParameter("@sensorDBSN", sensorDBSN));
            parmaters.Add(new SqlParameter("@idAdvanceAlarmProperty", idAdvanceAlarmProperty));
            parmaters.Add(new SqlParameter("@alarmType", alarmType));
            parmaters.Add(new SqlParameter("@date", date));
            // Acknowledgement is derived from whether a non-blank name was given. For example, "
            // " gives false, with NULL for both the name and the time.
            parmaters.Add(new SqlParameter("@alarmAcknowledged", !string.IsNullOrWhiteSpace(alarmAcknowledgedBy)));
            parmaters.Add(new SqlParameter("@alarmAcknowledgedBy", !string.IsNullOrWhiteSpace(alarmAcknowledgedBy) ?
                (object)TrimField(alarmAcknowledgedBy, 200) : DBNull.Value));
            // The acknowledged time is stored only together with a name. Otherwise the argument is
            // ignored and NULL is written.
            parmaters.Add(new SqlParameter("@ackDate", string.IsNullOrWhiteSpace(alarmAcknowledgedBy) ? DBNull.Value : (object)acknowledged));

            // Throws NullReferenceException when the query fails, because GetObject then returns
            // null.
            return (int)GetObject(dbConnection, query, parmaters);
        }

        public static int WriteChannelAlarmLog(string dbConnection, int sensorDBSN, int idAlarm, int alarmType, DateTime date, string alarmAcknowledgedBy, DateTime acknowledged, int idSensorData)
        {
            // Same pattern as WriteAdvancedAlarmLog, but deduplicated on activation time plus
            // channel alarm id, and the new row links the sensor data row.
            string query = "DECLARE @idAlarmLog int; " +
                "SELECT @idAlarmLog = idAlarmLog FROM dbo.alarmlog WHERE alarmActivationDateTime = @date  AND Alarm_idAlarm = @idAlarm; " +
                "IF @idAlarmLog IS NOT NULL " +
                    "SELECT @idAlarmLog; " +
                "ELSE " +
                    "BEGIN " +
                        "INSERT INTO dbo.alarmLog (alarmActivationDateTime, alarmAcknowledged, alarmAcknowledgedDateTime, alarmType, SensorData_idSensorData, Alarm_idAlarm, alarmAcknowledgedBy, sensorSerialNo, alarmStatus, alarmRead) " +
                        "VALUES (@date, @alarmAcknowledged, @ackDate, @alarmType, @idSensorData, @idAlarm, @alarmAcknowledgedBy, @sensorDBSN, 3, 1); " +
                        "SELECT CAST(SCOPE_IDENTITY() AS int); " +
                    "END;";

            var parmaters = new List<SqlParameter>();
            parmaters.Add(new SqlParameter("@sensorDBSN", sensorDBSN));
            parmaters.Add(new SqlParameter("@idAlarm", idAlarm));
            parmaters.Add(new SqlParameter("@alarmType", alarmType));
            parmaters.Add(new SqlParameter("@date", date));
            // Same acknowledgement rules as in WriteAdvancedAlarmLog: a blank name gives false,
            // with NULL name and time.
            parmaters.Add(new SqlParameter("@alarmAcknowledged", !string.IsNullOrWhiteSpace(alarmAcknowledgedBy)));
            parmaters.Add(new SqlParameter("@alarmAcknowledgedBy", !string.IsNullOrWhiteSpace(alarmAcknowledgedBy) ?
                (object)TrimField(alarmAcknowledgedBy, 200) : DBNull.Value));
            parmaters.Add(new SqlParameter("@ackDate", string.IsNullOrWhiteSpace(alarmAcknowledgedBy) ? DBNull.Value : (object)acknowledged));
            parmaters.Add(new SqlParameter("@idSensorData", idSensorData));

            // A null result from a failed query makes the int cast throw.
            return (int)GetObject(dbConnection, query, parmaters);
        }

        public static void WriteAlarmNote(string dbConnection, string description, DateTime date, int idAlarmLog, string noteBy)
        {
            // Deduplicates on alarm log id plus entry time, the same way activity notes are
            // deduplicated.
            string query = "IF NOT EXISTS (SELECT 1 FROM dbo.alarmnotes WHERE noteEntryDateTime = @date AND idAlarmLog = @idAlarmLog) " +
                "INSERT INTO dbo.alarmnotes (noteDescription, noteEntryDateTime, idAlarmLog, noteBy) VALUES (@description, @date, @idAlarmLog, @noteBy);";

            var parmaters = new List<SqlParameter>();
            // Description and author are limited through TrimField with a limit of 200. A null
            // value throws.
            parmaters.Add(new SqlParameter("@description", TrimField(description, 200)));
            parmaters.Add(new SqlParameter("@date", date));
            parmaters.Add(new SqlParameter("@idAlarmLog", idAlarmLog));
            parmaters.Add(new SqlParameter("@noteBy", TrimField(noteBy, 200)));

            ExecuteNonQuery(dbConnection, query, parmaters);
        }

        public static int? GetIdAdvanceAlarmProperty(string dbConnection, int sensorDBSN)
        {
            // There is no TOP 1, so when several rows match, the first row ExecuteScalar sees is
            // used.
            string query = "SELECT idAdvanceAlarmProperty FROM dbo.advancealarmproperties WHERE sensorSerialNo = @sensorSerialNo;";

            var parmaters = new SqlParameter[] { new SqlParameter("@sensorSerialNo", sensorDBSN) };

            // Casting to int? turns a missing row or a failed query into null instead of throwing.
            return (int?)GetObject(dbConnection, query, parmaters);
        }

        public static int? GetIdAlarm(string dbConnection, int sensorDBSN, int channel)
        {
            // TOP 1 without ORDER BY returns one matching row, with no guaranteed choice when
            // several match.
            string query = "SELECT TOP 1 idAlarm FROM dbo.alarm WHERE Sensor_sensorSerialNo = @sensorDBSN AND channelNumber = @channel;";

            var parmaters = new List<SqlParameter>();
            parmaters.Add(new SqlParameter("@sensorDBSN", sensorDBSN));
            parmaters.Add(new SqlParameter("@channel", channel));

            return (int?)GetObject(dbConnection, query, parmaters);
        }

        public static int? GetAuditChannelNumber(string dbConnection, int idSensorType, string property, bool descOrder)
        {
            // Only the fixed words "desc" and "asc" are inlined, and the values stay parameters.
            // For example, with channels 1, 2 and 3, descOrder true gives 3 and false gives 1.
            string query = $"SELECT TOP 1 channelNumber FROM dbo.sensortypeproperties STP JOIN dbo.sensorproperties SP ON STP.sensorProperties_idSensorProperties = SP.idSensorProperties WHERE sensorType_idSensorType = @idSensorType AND propertyName = @property ORDER BY channelNumber {(descOrder ? "desc" : "asc")};";

            var parmaters = new List<SqlParameter>();
            parmaters.Add(new SqlParameter("@property", property));
            parmaters.Add(new SqlParameter("@idSensorType", idSensorType));

            // Null when the sensor type has no channel for the property, or when the query fails.
            return (int?)GetObject(dbConnection, query, parmaters);
        }

        /// <summary>
        /// Property names and types match the selected columns exactly, which GetDataObjects needs
        /// in order to map each column by name.
        /// </summary>
        public class SensorDataIdTime
        {
            public int idSensorData { get; set; }
            public DateTime captureTime { get; set; }
        }

        public static List<SensorDataIdTime> GetSensorDataIdTimes(string dbConnection, int sensorDBSN, DateTime start, DateTime end)
        {
            // Both bounds are exclusive. With start 10:00 and end 11:00, readings taken at exactly
            // 10:00 or 11:00 are left out.
            string query = "SELECT idSensorData, captureTime FROM dbo.sensordata " +
                "WHERE Sensor_sensorSerialNo = @sensorDBSN AND captureTime > @start AND captureTime < @end;";

            var parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@sensorDBSN", sensorDBSN));
            parameters.Add(new SqlParameter("@start", start));
            parameters.Add(new SqlParameter("@end", end));

            // Returns an empty list on a SQL error, because propagation of errors is not
            // requested.
            return GetDataObjects<SensorDataIdTime>(dbConnection, query, parameters);
        }

        public static int? SiteIdFromName(string dbConnection, string site)
        {
            string query = "SELECT idSites FROM dbo.sites WHERE siteName = @site;";

            // Null when no site has that name or the query fails.
            return (int?)GetObject(dbConnection, query, new SqlParameter[] { new SqlParameter("@site", site) });
        }

        public static int checkUserPermissions(string dbConnection)
        {
            //checks if any non-admin users have the 'counter_signature' permission in either the groups or roles
            string query =
                //check if any non admin users have counter_signature permissions in user_perms table
                "IF EXISTS (SELECT U.userName FROM dbo.users U JOIN dbo.user_perms UP ON U.idUser = UP.userID " +
                    "JOIN dbo.permissions P ON UP.permID = P.ID " +
                    "WHERE (U.admin IS NULL OR U.admin != 'Y') AND P.permKey = 'counter_signature') " +
                "SELECT 1; " +
                "ELSE " +
                    //check if any non admin users have counter_signature permissions through their roles
                    "SELECT COUNT(1) FROM dbo.users U " +
                    "JOIN dbo.user_roles UR ON U.idUser = UR.userID " +
                    "JOIN dbo.role_perms RP ON UR.roleID = RP.roleID " +
                    "JOIN dbo.permissions P ON RP.permID = P.ID " +
                    "WHERE(U.admin IS NULL OR U.admin != 'Y') AND P.permKey = 'counter_signature';";

            // The first branch yields 1 when any user has the permission directly. Otherwise the
            // count of role-based matches is returned, so the value can be above 1. For example,
            // two non-admin users reaching it through one role give 2. Only a null result, from an
            // error, gives 0.
            object result = GetObject(dbConnection, query);
            return result == null ? 0 : (int)result;
        }

        /// <summary>
        /// Get existing OEM licences
        /// </summary>
        /// <param name="dbConnection">SQL database connection string</param>
        /// <returns>Licence data from database</returns>
        public static List<ppvTableClass> GetAppliedOEMLicences(string dbConnection)
        {
            // NULL descriptions are excluded too, because != against NULL is never true in SQL.
            string query = $"SELECT ID, Description FROM dbo.PPV WHERE Description != 'User'";
            List<ppvTableClass> l_licData = new List<ppvTableClass> { };

            try
            {
                using (SqlConnection connection = new SqlConnection(dbConnection))
                using (SqlCommand command = new SqlCommand(query, connection))
                {
                    connection.Open();

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Here the Description column is put into the data field.
                            l_licData.Add(new ppvTableClass { ID = reader.GetInt32(0), data = reader.GetString(1) });
                        }
                    }
                }
            }
            catch (SqlException e)
            {
                CLogFile.WriteError("GetObject query: " + query + " error; " + e.Message);
                MessageBox.Show(e.Message, string.Format(locRM.GetString("DAQueryError"), query), MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Unlike GetDataObjects, this returns null on a SQL error, not an empty list, so
                // callers must check for null.
                return null;
            }

            return l_licData;
        }

        /// <summary>
        /// Get an existing OEM code
        /// </summary>
        /// <param name="dbConnection">SQL database connection string</param>
        /// <returns>OEM code 1</returns>
        public static string getCode1(string dbConnection)
        {
            string query = $"SELECT code1 FROM dbo.databaseProperties;";
            return (string)GetObject(dbConnection, query);
        }

        /// <summary>
        /// Set OEM code
        /// </summary>
        /// <param name="code1">Code</param>
        public static void setCode1(string dbConnection, string code1)
        {
            string query = "UPDATE dbo.databaseProperties SET code1 = @code1;";
            ExecuteNonQuery(dbConnection, query, new SqlParameter[] { new SqlParameter("@code1", code1 ?? string.Empty) });
        }

        /// <summary>
        /// Set OEM code 2
        /// </summary>
        /// <param name="code2">Code</param>
        public static void setCode2(string dbConnection, string code2)
        {
            string query = "UPDATE dbo.databaseProperties SET code2 = @code2;";
            ExecuteNonQuery(dbConnection, query, new SqlParameter[] { new SqlParameter("@code2", code2 ?? string.Empty) });
        }

        /// <summary>
        /// check if PPV table is empty
        /// </summary>
        /// <returns>Table is empty</returns>
        public static bool PPVTableIsEmpty(string dbConnection)
        {
            string query = "SELECT COUNT(*) FROM dbo.PPV";
            bool res = (int)GetObject(dbConnection, query) != 0 ? false : true;

            return res;
        }

        /// <summary>
        /// add row to PPV table
        /// </summary>
        /// <param name="licenceId">ID of the licence</param>
        /// <param name="data">Licence data</param>
        /// <param name="type">OEM1 or OEM2</param>
        public static void PPVTableAddRow(string dbConnection, int licenceId, string data, string type)
        {
            string query = $"INSERT INTO dbo.PPV(Id, data, Description) VALUES({licenceId.ToString()}, @data, @type); ";
            var parmaters = new List<SqlParameter>();
            parmaters.Add(new SqlParameter("@data", data ?? string.Empty));
            parmaters.Add(new SqlParameter("@type", type ?? string.Empty));
            ExecuteNonQuery(dbConnection, query, parmaters);
        }

        /// <summary>
        /// Get existing OEM licences
        /// </summary>
        /// <param name="sDBConnection">SQL database connection string</param>
        /// <returns>Licence data from database</returns>
        public static List<ppvTableClass> GetDbLicenceData(string sDBConnection)
        {
            // Reads every PPV row, including 'User' rows, with all three columns.
            string query = "SELECT ID, data, Description FROM dbo.PPV";
            List<ppvTableClass> l_licData = new List<ppvTableClass> { };

            try
            {
                using (SqlConnection connection = new SqlConnection(sDBConnection))
                using (SqlCommand command = new SqlCommand(query, connection))
                {
                    connection.Open();

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // GetString throws SqlNullValueException on a NULL data or
                            // Description, and the catch below does not handle it.
                            l_licData.Add(new ppvTableClass { ID = reader.GetInt32(0), data = reader.GetString(1), Description = reader.GetString(2) });
                        }
                    }
                }
            }
            catch (SqlException e)
            {
                // This error path shows the message but writes nothing to the log file, then
                // returns null.
                MessageBox.Show(e.Message, string.Format(locRM.GetString("DAQueryError"), query), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

            return l_licData;
        }

        /// <summary>
        /// deactivate licence
        /// </summary>
        /// <param name="query">Query for removing OEM licence from PPV table</param>
        public static void deactivateLicence(string dbConnection, string query)
        {
            // The caller supplies the whole statement, which runs as given.
            ExecuteNonQuery(dbConnection, query);
        }

        /// <summary>
        /// General Structure to handle the creation of Database Objects
        /// </summary>
        /// <typeparam name="T">Generic Type (Class) that needs export</typeparam>
        /// <param name="query">Query to use for retreving results for T</param>
        /// <param name="sqlParameters">SQL Parameters to be used with the query.</param>
        /// <returns>List of object T</returns>
        protected static List<T> GetDataObjects<T>(string dbConnection, string query, IEnumerable<SqlParameter> sqlParameters = null, bool propogateErrors = false) where T : new()
        {
            // Builds one new T per row and copies each non-NULL column into the public property
            // with the same name.
            try
            {
                List<T> results = new List<T>();

                using (SqlConnection connection = new SqlConnection(dbConnection))
                using (SqlCommand command = new SqlCommand(query, connection))
                {
                    if (sqlParameters != null)
                        command.Parameters.AddRange(sqlParameters.ToArray());

                    connection.Open();

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            T data = new T();
                            for (int i = 0; i < reader.FieldCount; i++)
                            {
                                // NULL columns are skipped, so the property keeps the value that
                                // new T() gave it.
                                if (reader.IsDBNull(i))
                                    continue;

                                string name = reader.GetName(i);
                                // GetProperty matches the name case-sensitively. A column without
                                // a matching property leaves prop null, and the
                                // NullReferenceException that follows is not caught here.
                                PropertyInfo prop = data.GetType().GetProperty(name);

                                // Dispatch is on the CLR type name. A nullable property reports
                                // "Nullable`1" and reaches the default case. The reader getter
                                // must also match the column's SQL type, otherwise
                                // InvalidCastException escapes both catch blocks.
                                switch (prop.PropertyType.Name)
                                {
                                    case "Boolean":
                                        prop.SetValue(data, reader.GetBoolean(i), null);
                                        break;
                                    case "Byte":
                                        prop.SetValue(data, reader.GetByte(i), null);
                                        break;
                                    case "Decimal":
                                        prop.SetValue(data, reader.GetDecimal(i), null);
                                        break;
                                    case "Double":
                                        prop.SetValue(data, reader.GetDouble(i), null);
                                        break;
                                    case "Int16":
                                        prop.SetValue(data, reader.GetInt16(i), null);
                                        break;
                                    case "Int32":
                                        prop.SetValue(data, reader.GetInt32(i), null);
                                        break;
                                    case "Int64":
                                        prop.SetValue(data, reader.GetInt64(i), null);
                                        break;
                                    case "Single":
                                        prop.SetValue(data, reader.GetFloat(i), null);
                                        break;
                                    case "String":
                                        prop.SetValue(data, reader.GetString(i), null);
                                        break;
                                    case "DateTime":
                                        prop.SetValue(data, reader.GetDateTime(i), null);
                                        break;
                                    default:
                                        // Thrown inside the try, so the handler below catches it
                                        // like a query error.
                                        throw new ArgumentException("GetDataObjects does not contain case to handle type: " + prop.PropertyType.Name);
                                }
                            }
                            results.Add(data);
                        }
                    }
                }

                return results;
            }
            catch (ArgumentException e)
            {
                CLogFile.WriteError("GetDataObjects query: " + query + " error; " + e.Message);
                MessageBox.Show(e.Message, string.Format(locRM.GetString("DAQueryError"), query), MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The message box is shown even when the error is rethrown to the caller.
                if (propogateErrors)
                    throw e;
                // Without the flag, an error returns an empty list, which looks the same as a
                // query with no rows.
                return new List<T>();
            }
            catch (SqlException e)
            {
                CLogFile.WriteError("GetDataObjects query: " + query + " error; " + e.Message);
                MessageBox.Show(e.Message, string.Format(locRM.GetString("DAQueryError"), query), MessageBoxButtons.OK, MessageBoxIcon.Error);
                if (propogateErrors)
                    throw e;
                return new List<T>();
            }
        }

        public static void UpgradeArchiveDatabase(string dbConnection, string archiveDBName, string installName)
        {
            string scriptFile = string.Empty;
            DBVersion dbVersion = new DBVersion();

            // GetDBVersion has no error handling, so a connection failure ends the upgrade here.
            dbVersion = GetDBVersion(dbConnection);

            if (dbVersion.Major < MajorVersion || (dbVersion.Major == MajorVersion && dbVersion.Minor < MinorVersion))
            {
                scriptFile = DataPaths.AppData + "PreTelleraScriptDatabaseUpgrade.sql";
                var script = File.ReadAllText(scriptFile);
                // string.Format fills {0} with the database name and {1} with the current Windows
                // account. Any literal braces in the script must be written doubled, or Format
                // throws.
                var updatedScript = string.Format(script, archiveDBName, WindowsIdentity.GetCurrent().Name);
                var newUpgradeScriptFile = DataPaths.AppData + "TempPreUpgradeScript.sql";
                File.WriteAllText(newUpgradeScriptFile, updatedScript);
                RunSQLScrpt(dbConnection, newUpgradeScriptFile, archiveDBName);
                // The temp script is deleted only after RunSQLScrpt returns. An exception leaves
                // the file in place.
                File.Delete(newUpgradeScriptFile);
            }

            // The main upgrade script runs on every call, whatever version was found.
            scriptFile = DataPaths.AppData + "ScriptDatabaseUpgrade.sql";
            var newUpgradeScriptFile1 = DataPaths.AppData + "TempUpgradeScript.sql";
            var script1 = File.ReadAllText(scriptFile);
            // Only {0} is filled here.
            var updatedScript1 = string.Format(script1, archiveDBName);
            File.WriteAllText(newUpgradeScriptFile1, updatedScript1);
            RunSQLScrpt(dbConnection, newUpgradeScriptFile1, archiveDBName);

            //complete upgrade schema tasks
            CDBIniFunctions.UpdateUserGroupGrids(dbConnection);
            // After the schema scripts, user group grids and sensor models are refreshed, with the
            // sensor models loaded from the AppData folder and validated through the shown
            // callback.
            CDBIniFunctions.SensorModels(dbConnection, DataPaths.AppData, new ValidationEventHandler(CDBIniFunctions.XMLValidationCallBack));

            // The version is written last, after databaseProperties has been through the scripts.
            UpdateInstallVersion(dbConnection, installName);

            File.Delete(newUpgradeScriptFile1);
        }

        /// <summary>
        /// Reads a Transaction SQL script file, separates and executes the SQL statements contained inside the file.
        /// Will not execute lines that are Comments: -- or commented block /* ... */ 
        /// BLOCK COMMENTS: /* will set it self to ignore all script lines until each opening /* is paired with a closure */ A count will be kept of open occurrences that are unpaired.
        /// </summary>
        /// <param name="scriptFile">The full file path to the SQL script</param>
        /// <param name="database">The database name to pass to the format statement of the script file to fill the table location</param>
        /// <returns>No return value</returns> 
        public static void RunSQLScrpt(string dbConnection, string scriptFile, string database)
        {
            string line;
            bool blockFlag = false;
            int totalLines = File.ReadAllLines(scriptFile).Length;

            // Permissions, role memberships and every executed batch are appended to this log file
            // on each run.
            string logPath = DataPaths.AppData + "sql log.txt";
            using (TextWriter w = new StreamWriter(logPath, true))
            {
                using(SqlConnection connection = new SqlConnection(dbConnection))
                {
                    connection.Open();

                    using (SqlCommand command = new SqlCommand(""))
                    {
                        command.Connection = connection;

                        // USE switches the session's database, so the rest of this connection,
                        // including every script batch, runs against it. The name is inlined
                        // without brackets.
                        command.CommandText = string.Format("USE {0}; SELECT permission_name FROM fn_my_permissions(NULL, 'DATABASE'); ", database);
                        using (SqlDataReader readPerm = command.ExecuteReader())
                        {
                            while (readPerm.Read())
                            {
                                w.WriteLine(readPerm.GetString(0));
                            }
                        }

                        // Lists the database roles that the connected user belongs to, for the
                        // log.
                        command.CommandText =
                            $@"DECLARE @login NVARCHAR(256); 
                                    SELECT @login = CURRENT_USER;
                                    SELECT u.name, r.name FROM sys.database_role_members AS m 
                                    INNER JOIN sys.database_principals AS r ON m.role_principal_id = r.principal_id 
                                    INNER JOIN sys.database_principals AS u ON u.principal_id = m.member_principal_id 
                                    WHERE u.name = @login";

                        using (SqlDataReader readRole = command.ExecuteReader())
                        {
                            while (readRole.Read())
                            {
                                w.WriteLine(readRole.GetString(0) + " " + readRole.GetString(1));
                            }
                        }
                        // The script is split into batches at GO lines and executed one batch at a
                        // time on the same command.
                        using (StreamReader reader = new StreamReader(scriptFile))
                        {
                            string sqlText = "";

                            while (!reader.EndOfStream)
                            {
                                // Lines are trimmed, so a separator is recognized only as the
                                // exact uppercase text "GO" alone on a line.
                                line = reader.ReadLine().Trim();

                                if (line == "GO")
                                {
                                    // Consecutive GO lines, or GO after comment-only text, produce
                                    // an empty batch, which is skipped.
                                    if (sqlText != string.Empty)
                                    {
                                        // Batches still holding a {0} are formatted with the
                                        // database name. Any other braces in such a batch make
                                        // Format throw.
                                        if (sqlText.Contains(@"{0}"))
                                            sqlText = string.Format(sqlText, database);
                                        w.WriteLine(sqlText);
                                        command.CommandText = sqlText;
                                        // A SqlException is not caught, so the remaining batches
                                        // do not run, and batches already run stay applied.
                                        command.ExecuteNonQuery();
                                        sqlText = string.Empty;
                                    }
                                }

                                else if (!blockFlag && !line.StartsWith("/*") && !line.StartsWith("--"))
                                    sqlText += line + Environment.NewLine;

                                if (line.Contains("/*"))
                                {
                                    int index = line.IndexOf("/*");
                                    int quotes = line.Substring(0, index).Split('\'').Length - 1;
                                    int doubleQuotes = line.Substring(0, index).Split('"').Length - 1;

                                    if (quotes % 2 == 0 && doubleQuotes % 2 == 0)
                                    {
                                        if (!line.Contains("*/"))
                                            blockFlag = true;
                                        else if (line.LastIndexOf("/*") > line.LastIndexOf("*/"))
                                            blockFlag = true;
                                    }
                                }
                                else if (line.Contains("*/"))
                                    blockFlag = false;

                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Determines if the current archive database needs an upgrade or if it is fully ready to be applied with the TELLERA service database script files.
        /// </summary>
        /// <param name="dbConnection">The database connection string</param>
        /// <param name="archiveDBName">Database Name</param>
        /// <returns>The archive database version, with NeedsUpgrade set if it is older than the main database.</returns>
        public static DBVersion GetUpgradeRequiredStatus(string dbConnection, string archiveDBName)
        {
            DBVersion mainVersion = new DBVersion();
            DBVersion archiveVersion = new DBVersion();
            // The archive connection string keeps the first segment, puts the archive's Initial
            // Catalog in place of the second, and appends the rest. For example, "Data
            // Source=S;Initial Catalog=Main;Integrated Security=True" becomes "Data
            // Source=S;Initial Catalog=Arch;Integrated Security=True;". This assumes the catalog
            // is the second segment.
            string[] ConnParts = dbConnection.Split(';');
            string NewConn = ConnParts[0] + ";Initial Catalog=" + archiveDBName + ";";

            for (int i = 2; i < ConnParts.Length; i++)
                NewConn = NewConn + ConnParts[i] + ";";

            string query = "SELECT databaseMajorVersion, databaseMinorVersion FROM databaseProperties";

            using (SqlConnection connection = new SqlConnection(dbConnection))
            {
                connection.Open();
                using (SqlCommand command = new SqlCommand(query, connection))
                {
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // If databaseProperties has several rows, the last one read wins.
                        while (reader.Read())
                        {
                            mainVersion.Major = reader.GetInt32(0);
                            mainVersion.Minor = reader.GetInt32(1);
                        }
                    }
                }
            }

            query = "SELECT databaseMajorVersion, databaseMinorVersion FROM databaseProperties";

            using (SqlConnection connection = new SqlConnection(NewConn))
            {
                connection.Open();
                using (SqlCommand command = new SqlCommand(query, connection))
                {
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            int major = reader.GetInt32(0);
                            int minor = reader.GetInt32(1);

                            // For example, main 2.21 with archive 2.13 sets NeedsUpgrade. An
                            // archive at 2.21 or at 3.0 does not.
                            if (major < mainVersion.Major || (major == mainVersion.Major && minor < mainVersion.Minor))
                            {
                                archiveVersion.Major = major;
                                archiveVersion.Minor = minor;
                                archiveVersion.NeedsUpgrade = true;
                            }
                            else
                            {
                                archiveVersion.Major = major;
                                archiveVersion.Minor = minor;
                                archiveVersion.NeedsUpgrade = false;
                            }
                        }
                    }
                }
            }
            // When the archive table has no rows, the DBVersion created above is returned
            // unchanged.
            return archiveVersion;
        }

        public static DBVersion GetDBVersion(string dbConnection)
        {
            DBVersion mainVersion = new DBVersion();
            string query = "SELECT databaseMajorVersion, databaseMinorVersion FROM databaseProperties";

            using (SqlConnection connection = new SqlConnection(dbConnection))
            {
                connection.Open();
                using (SqlCommand command = new SqlCommand(query, connection))
                {
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // Neither this method nor the one above catches errors, so SQL failures
                        // reach the caller. The last row read wins.
                        while (reader.Read())
                        {
                            mainVersion.Major = reader.GetInt32(0);
                            mainVersion.Minor = reader.GetInt32(1);
                        }
                    }
                }
            }

            return mainVersion;
        }

        public static string GetInstallVersion(string dbConnection)
        {
            // Null when softwareVersion is NULL or the query fails.
            return (string)GetObject(dbConnection, "SELECT softwareVersion FROM databaseProperties");
        }

        public static int GetDBLoggerServiceId(string connectionString)
        {
            // 0 stands for both no service row and a failed query.
            object result = GetObject(connectionString, "SELECT TOP 1 idDbLoggerService FROM dbo.dbloggerservice");
            return result == null ? 0 : (int)result;
        }

        public static int GetDataServicePort(string connectionString, int id)
        {
            // The int cast requires dbLoggerPortNo to come back as an int. The result is 0 when
            // there is no matching id or the query fails.
            object result = GetObject(connectionString, "SELECT dbLoggerPortNo FROM dbo.dbloggerservice WHERE idDbLoggerService = @id", 
                new SqlParameter[] { new SqlParameter("@id", id) });

            return result == null ? 0 : (int)result;
        }

        public static bool CheckHWServiceExists(string connectionString)
        {
            // False also results when the query fails, because HasRows swallows errors.
            return HasRows(connectionString, "SELECT TOP 1 idHardwareServices FROM dbo.hardwareservices");
        }

        public static bool CheckHWServicePortExists(string connectionString, int port)
        {
            return HasRows(connectionString, "SELECT TOP 1 idHardwareServices FROM dbo.hardwareservices WHERE hwServicePortNo = @port", 
                new SqlParameter[] { new SqlParameter("@port", port) });
        }

        public static List<CHWService> GetExistingHWServices(string connectionString, int dbLoggerServiceId)
        {
            string query = "SELECT idHardwareServices, hardwareServiceName, acceptLegacy, idDbLoggerService FROM dbo.hardwareservices " +
                "WHERE idDbLoggerService = @id";

            // The selected column names must match CHWService property names, with types that
            // GetDataObjects supports.
            return GetDataObjects<CHWService>(connectionString, query, new SqlParameter[] { new SqlParameter("@id", dbLoggerServiceId) });
        }

        public static int InsertOrUpdateHWService(string connectionString, CHWService hwService)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();

                // Updates the row by id. When @@ROWCOUNT is 0 it inserts instead and returns the
                // new identity, otherwise it returns the given id. Placeholder {0} is the
                // quote-escaped name, {1} acceptLegacy, {2} the logger service id and {3} the
                // service id, all inlined as text.
                SqlCommand command = new SqlCommand(String.Format("UPDATE dbo.hardwareservices SET hardwareServiceName = '{0}', acceptLegacy = '{1}' WHERE idHardwareServices = '{3}' IF @@ROWCOUNT = 0 " +
                    "BEGIN INSERT INTO dbo.hardwareservices(hardwareServiceName, acceptLegacy, idDbLoggerService) " +
                    "VALUES('{0}', '{1}', '{2}'); " +
                    "SELECT CAST(scope_identity() AS int); END " +
                    "ELSE SELECT CAST({3} AS int)", EscapeQuotationMarks(hwService.hardwareServiceName), hwService.acceptLegacy, hwService.idDbLoggerService, hwService.idHardwareServices), connection);

                // No catch here, so a SqlException reaches the caller. A null result would map to
                // 0.
                object result = command.ExecuteScalar();

                return result == null ? 0 : (int)result;
            }
        }

        public static bool CheckHWServiceNameExists(string connectionString, string serviceName, int serviceId)
        {
            var parmaters = new SqlParameter[] { new SqlParameter("@serviceName", serviceName ?? string.Empty) };

            // A non-zero id leaves the service's own row out of the check, so keeping its current
            // name does not count as a clash. An id of 0 checks every row.
            if (serviceId != 0)
            {
                string query = String.Format("IF (SELECT TOP 1 idHardwareServices FROM dbo.hardwareservices WHERE hardwareServiceName = @serviceName AND idHardwareServices != {0}) IS NULL SELECT CAST(0 AS BIT); ELSE SELECT CAST(1 AS BIT);",
                    serviceId.ToString(CultureInfo.InvariantCulture));

                // The query always returns a bit, so the cast holds unless the query fails, in
                // which case GetObject returns null and the cast throws.
                return (bool)GetObject(connectionString, query, parmaters);
            }
            else
            {
                string query = "IF (SELECT TOP 1 idHardwareServices FROM dbo.hardwareservices WHERE hardwareServiceName = @serviceName) IS NULL SELECT CAST(0 AS BIT); ELSE SELECT CAST(1 AS BIT);";

                return (bool)GetObject(connectionString, query, parmaters);
            }
        }

        /// <summary>
        /// Result of GetActiveDirectory. The default value, with enabled false and domain null,
        /// stands for both no configuration row and a failed query.
        /// </summary>
        public struct ActiveDirectory
        {
            public bool enabled;
            public string domain;
        }
    }
}
