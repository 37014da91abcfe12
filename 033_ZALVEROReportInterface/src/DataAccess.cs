/*
 * Static database helpers for the report service, built on the inherited GetObject, GetDataObjects
 * and ExecuteNonQuery calls that take a connection string. They read report granularity, ordering
 * and type, resolve per-channel units and titles for a site, check who owns a report, and write
 * email log rows. BuildGranlularQuery differs from the rest: it returns a command that has not
 * been run, bound to a connection the caller supplies.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using ZALVERO.WebLogDatabaseTypes;

namespace ZALVERO.ReportInterface
{
    public class DataAccess : CommonDataAccess
    {
        /// <summary>
        ///  Builds a get value query. Results will be min, max and avg of all requested channels over the timerange
        ///  in granular slices.
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="sensorID"></param>
        /// <param name="channels"></param>
        /// <param name="decimalPlaces"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="granularity"></param>
        /// <returns></returns>
        public static SqlCommand BuildGranlularQuery(SqlConnection connection, int sensorID, int[] channels, int decimalPlaces, DateTime start, DateTime end, ReportGranularity granularity)
        {
            // Each requested channel adds three columns in the order of channels: its minimum,
            // maximum and average, rounded to decimalPlaces. Three time columns follow, so a row
            // holds 3 × channels + 3 values, and two channels give nine.
            string SqlQuery = "SELECT ";
            
            bool first = true;
            foreach (int channel in channels)
            {
                // The column name is built from the channel number, so only 1 to 4 are accepted.
                // Any other value throws before a command is created.
                if (channel < 1 || channel > 4)
                    throw new ArgumentOutOfRangeException("Channel must be 1 to 4.");

                string fieldName = "channel" + channel.ToString(CultureInfo.InvariantCulture) + "_Data";
                if (first)
                    first = false;
                else
                    SqlQuery += ", ";

                SqlQuery +=
                  string.Format(" ROUND( MIN({0}), {1}),  ROUND(MAX({0}), {1}), ROUND(AVG({0}), {1})",
                    fieldName, decimalPlaces.ToString(CultureInfo.InvariantCulture));
            }

            // The slice length is converted to minutes, the unit DATEDIFF and dateadd use in the
            // query: 2 hours give 120 and 1 week gives 10080. An unknown type falls back to 1
            // minute.
            int effectiveGranularity;
            switch (granularity.type)
            {
                case ReportGranularity.Type.Minutes:
                    effectiveGranularity = granularity.timeSlice;
                    break;
                case ReportGranularity.Type.Hours:
                    effectiveGranularity = granularity.timeSlice * 60;
                    break;
                case ReportGranularity.Type.Days:
                    effectiveGranularity = granularity.timeSlice * 1440;
                    break;
                case ReportGranularity.Type.Weeks:
                    effectiveGranularity = granularity.timeSlice * 7 * 1440;
                    break;
                default:
                    effectiveGranularity = 1;
                    break;
            }

            // Rows are grouped by whole slices counted from @start; with a 15-minute slice, a
            // reading 37 minutes after @start falls in group 37 / 15 = 2. The reported captureTime
            // takes the slice's earliest reading with seconds cut off and moves it back by the
            // remainder of the negative minute difference. For a reading at 37 minutes 20 seconds,
            // -37 % 15 = -7, and 37 - 7 gives minute 30, the slice start when @start is on a whole
            // minute. Readings at @end are excluded, and @timeSlice must not be 0 because it
            // divides.
            SqlQuery += @" , dateadd(MINUTE, (DATEDIFF(MINUTE, MIN(captureTime), @start) % @timeSlice), 
                        dateadd(SECOND, -DATEPART(SECOND, MIN(captureTime)), MIN(captureTime))) AS captureTime, 
                        (DATEDIFF(MINUTE, MIN(captureTime), @start) % @timeSlice) , MIN(captureTime) 
                        FROM dbo.sensordata 
                        WHERE Sensor_sensorSerialNo = @sensorID AND captureTime >= @start AND captureTime < @end 
                        GROUP BY(DATEDIFF(MINUTE, @start, captureTime) / @timeSlice) 
                        ORDER BY captureTime;";

            SqlCommand command = new SqlCommand(SqlQuery, connection);
            command.Parameters.Add("@sensorID", SqlDbType.Int).Value = sensorID;
            command.Parameters.Add("@timeSlice", SqlDbType.Int).Value = effectiveGranularity;
            command.Parameters.Add("@start", SqlDbType.DateTime2).Value = start;
            command.Parameters.Add("@end", SqlDbType.DateTime2).Value = end;
            // The timeout is one hour for each started 90 days of range, capped at 10 hours; e.g.
            // a 200-day range gives (int)(2.22+1)=3, so 180 minutes, which CommandTimeout takes in
            // seconds.
            int commandTimeoutMinutes = ((int)((end - start).TotalDays / 90.0 + 1.0))*60;
            if (commandTimeoutMinutes > 10*60)
                commandTimeoutMinutes = 10*60;
            command.CommandTimeout = commandTimeoutMinutes * 60;
            return command;
        }

        /// <summary>
        /// Gets report granularity from the DB
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <param name="idReport"></param>
        /// <returns></returns>
        public static ReportGranularity GetReportGranularity(string dbConnection, int idReport, ReportGranularity defaultGranularity)
        {
            // The stored value is JSON text for a ReportGranularity. The default is returned when
            // there is no row, the value is NULL or blank, or the parsed timeSlice is 0. That way
            // a stored zero slice is not returned, since BuildGranlularQuery uses @timeSlice as a
            // divisor.
            string cmd = "SELECT granularity FROM dbo.customReports WHERE idReport = " + idReport.ToString(CultureInfo.InvariantCulture) + ";";
            object defaultValue = GetObject(dbConnection, cmd);
            ReportGranularity reportGranularity;
            if (defaultValue != null && !(defaultValue is System.DBNull))
            {
                string jsonText = (string)defaultValue;
                if (string.IsNullOrWhiteSpace(jsonText))
                {
                    return defaultGranularity;
                }
                reportGranularity = DatabaseTypes.JsonDeserialise<ReportGranularity>(jsonText);
                if (reportGranularity.timeSlice == 0)
                {
                    return defaultGranularity;
                }
                return reportGranularity;
            }
            return defaultGranularity;
        }


        /// <summary>
        /// Get whether marketing is enabled
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <returns></returns>
        public static bool GetMktEnabled(string dbConnection)
        {
            // The noMkt flag is inverted, so a set flag means marketing is off. The unboxing cast
            // needs the query to return a non-null bit value.
            String sGetMkt = "SELECT noMkt FROM dbo.databaseProperties;";

            bool enableMkt = !(bool)GetObject(dbConnection, sGetMkt);
            return enableMkt;
        }

        /// <summary>
        /// True when the sensorOrder values of the report's settings add up to more than zero:
        /// orders 0, 0 and 3 give 3, while all zeros give false.
        /// </summary>
        public static bool HasSensorOrder(string dbConnection, int idReport)
        {
            String cmd = "SELECT SUM(sensorOrder) FROM dbo.reportSettings WHERE idReport = " + idReport.ToString(CultureInfo.InvariantCulture) + ";";
            // SUM returns NULL when the report has no settings rows, which counts as no sensor
            // order.
            object sum = GetObject(dbConnection, cmd);
            return (sum != null && !(sum is System.DBNull) && (int)sum > 0);
        }

        public static string ReportOrderArguments(string dbConnection, int idReport)
        {
            // The returned clause ends the statement with a semicolon and refers to the aliases RS
            // and SN, so it only fits queries that use those aliases and end where it is appended.
            // Without a sensor order, sensors are sorted by type, then name.
            return " ORDER BY "  + (HasSensorOrder(dbConnection, idReport) ? "RS.sensorOrder;" : "SN.idSensorType, SN.sensorName;");
        }

        /// <summary>
        /// Gets the default units and available global units from a sensor propertyName, if a row with that propertyName exists in the sensorproperties table. The latest units of preference are taken, by site id.
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public static WebLogDatabaseTypes.CommonDataAccess.ParameterUnits GetUnitsFromProperyName(string dbConnection, string propertyName, int idSite)
        {
            // The first statement stores in @globalUnits the available global units the site has
            // selected for this property; it stays NULL when the site has selected none. The
            // second returns the property's defaultUnits with that value. FirstOrDefault gives the
            // type's default when the property name matches nothing.
            string cmd = 
                @"DECLARE @globalUnits nvarchar(max); 
                SELECT @globalUnits = availableGlobalUnits FROM dbo.senPropAvailableGlobalUnits SAU 
                                                             JOIN dbo.senPropSelectedGlobalUnits SSU 
                                                               ON SAU.idAvailableGlobalUnits = SSU.idAvailableGlobalUnits
                                                              AND SSU.idSites = @idSite
                                                             JOIN dbo.sensorproperties SP 
                                                               ON SSU.idSensorProperties = SP.idSensorProperties 
                                                            WHERE propertyName = @property; 

                SELECT defaultUnits, 
                @globalUnits AS availableGlobalUnits 
                FROM dbo.sensorproperties 
                WHERE propertyName = @property;";

            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@property", propertyName));
            parameters.Add(new SqlParameter("@idSite", idSite));

            return GetDataObjects<CommonDataAccess.ParameterUnits>(dbConnection, cmd, parameters).FirstOrDefault();            
        }

        /// <summary>
        /// Gets the default units and available global units from a sensor channelNumber and sensorDBSN. The latest units of preference are taken, by site id.
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <param name="sensorDBSN"></param>
        /// <param name="channel"></param>
        /// <returns></returns>
        public static WebLogDatabaseTypes.CommonDataAccess.ParameterUnits GetUnitsFromChannel(string dbConnection, int sensorDBSN, int channel, int idSite)
        {
            // The channel's property is found first through the sensor's type and the channel
            // number. When no such channel exists, @idSensorProperties stays NULL, the final
            // SELECT finds no row and the result is the type's default. The site's global units
            // are then looked up for that property.
            string cmd =
                @"DECLARE @idSensorProperties int; 
                SELECT @idSensorProperties = sensorProperties_idSensorProperties 
                FROM dbo.sensortypeproperties STP 
                JOIN dbo.sensor SN ON STP.sensorType_idSensorType = SN.idSensorType 
                WHERE sensorSerialNo = @sensorDBSN 
                AND STP.channelNumber = @channel; 

                DECLARE @globalUnits nvarchar(max); 
                SELECT @globalUnits = availableGlobalUnits FROM dbo.senPropAvailableGlobalUnits SAU 
                JOIN dbo.senPropSelectedGlobalUnits SSU ON SAU.idAvailableGlobalUnits = SSU.idAvailableGlobalUnits 
                AND SSU.idSites = @idSite 
                WHERE SAU.idSensorProperties = @idSensorProperties; 

                SELECT defaultUnits, 
                @globalUnits AS availableGlobalUnits 
                FROM dbo.sensorproperties 
                WHERE idSensorProperties = @idSensorProperties;";

            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@sensorDBSN", sensorDBSN));
            parameters.Add(new SqlParameter("@channel", channel));
            parameters.Add(new SqlParameter("@idSite", idSite));

            return GetDataObjects<CommonDataAccess.ParameterUnits>(dbConnection, cmd, parameters).FirstOrDefault();
        }

        /// <summary>
        /// Adds the channel number and property id columns that the two channel-parameter queries
        /// return alongside the units.
        /// </summary>
        public class ChannelParameters : CommonDataAccess.ParameterUnits
        {
            public int channelNumber { get; set; }
            public int idSensorProperties { get; set; }
        }
        /// <summary>
        /// Gets the default propertyName, units, and available global units from a sensorType. The latest units of preference are taken, by site id.
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <param name="idSensorType"></param>
        /// <returns></returns>
        public static List<ChannelParameters> GetChannelParamsFromType(string dbConnection, int idSensorType, int idSite)
        {
            // The temporary table first collects, per channel number, the global units the site
            // has selected for the type's properties. The main SELECT then lists every
            // non-compensation channel of the type with its property name, default units and
            // property id. It takes availableGlobalUnits from that table by channel number, which
            // is NULL when the site selected none.
            string cmd =           @"CREATE TABLE #results ( availableGlobalUnits nvarchar(max), channelNumber INT ); 
                 INSERT INTO #Results SELECT availableGlobalUnits, channelNumber FROM sensortypeproperties STP 
                 JOIN dbo.senPropAvailableGlobalUnits SAU ON SAU.idSensorProperties = STP.sensorProperties_idSensorProperties 
                 JOIN dbo.senPropSelectedGlobalUnits SSU ON SAU.idAvailableGlobalUnits = SSU.idAvailableGlobalUnits 
                 AND SSU.idSites = @idSite WHERE sensorType_idSensorType = @idSensorType 
                 AND compensationChannel = 0;  
    
                 SELECT channelNumber, propertyName, defaultUnits, 
                 (SELECT availableGlobalUnits FROM #results WHERE #results.channelNumber = STP.channelNumber) AS availableGlobalUnits,
                 idSensorProperties FROM sensorproperties JOIN sensortypeproperties STP ON idSensorProperties = sensorProperties_idSensorProperties 
                 WHERE sensorType_idSensorType = @idSensorType AND compensationChannel = 0;";

            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@idSensorType", idSensorType));
            parameters.Add(new SqlParameter("@idSite", idSite));

            return GetDataObjects<ChannelParameters>(dbConnection, cmd, parameters);
        }

        /// <summary>
        /// Gets the default propertyName, units, and available global units from a Sensordbsn. The latest units of preference are taken, by site id.
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <param name="sensorDBSN"></param>
        /// <returns></returns>
        public static List<ChannelParameters> GetChannelParamsFromSensorDBSN(string dbConnection, int sensorDBSN, int idSite)
        {
            // Same query as GetChannelParamsFromType, preceded by a lookup of the sensor's type.
            // An unknown serial number leaves @idSensorType NULL, so no channels match and the
            // list is empty.
            string cmd = 
                @"CREATE TABLE #results ( availableGlobalUnits nvarchar(max), channelNumber INT ); 
                DECLARE @idSensorType int; 
                SELECT @idSensorType = idSensorType FROM dbo.sensor WHERE sensorSerialNo = @sensorDBSN; 
                INSERT INTO #Results SELECT availableGlobalUnits, channelNumber FROM sensortypeproperties STP 
                JOIN dbo.senPropAvailableGlobalUnits SAU ON SAU.idSensorProperties = STP.sensorProperties_idSensorProperties 
                JOIN dbo.senPropSelectedGlobalUnits SSU ON SAU.idAvailableGlobalUnits = SSU.idAvailableGlobalUnits 
                AND SSU.idSites = @idSite WHERE sensorType_idSensorType = @idSensorType 
                AND compensationChannel = 0;  
    
                SELECT channelNumber, propertyName, defaultUnits, 
                (SELECT availableGlobalUnits FROM #results WHERE #results.channelNumber = STP.channelNumber) AS availableGlobalUnits,
                idSensorProperties FROM sensorproperties JOIN sensortypeproperties STP ON idSensorProperties = sensorProperties_idSensorProperties 
                WHERE sensorType_idSensorType = @idSensorType AND compensationChannel = 0;";

            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@sensorDBSN", sensorDBSN));
            parameters.Add(new SqlParameter("@idSite", idSite));
            
            return GetDataObjects<ChannelParameters>(dbConnection, cmd, parameters);

        }

        /// <summary>
        /// Get report type from the database
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <param name="reportId"></param>
        /// <returns></returns>
        public static string GetReportTypeName(string dbConnection, int reportId)
        {
            // Get report ID from report name
            String sGetRepID = "SELECT reportName FROM dbo.reportTypes WHERE idReportType = @id";
            // The value passed as reportId is matched against idReportType, so callers pass a
            // report type id, as CheckReportPermission does with a report's idReportType.
            SqlParameter param = new SqlParameter("@id", reportId);
            return (string) GetObject(dbConnection, sGetRepID, new SqlParameter[] { param });
        }

        /// <summary>
        /// Check whether the user is allowed to request the report
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <param name="reportId"></param>
        /// <param name="activityLoc"></param>
        /// <param name="activity"></param>
        /// <param name="userName"></param>
        /// <returns></returns>
        public static bool CheckReportPermission(string dbConnection, int reportId, string activityLoc,
            string activity, string userName)
        {
            string reportName = string.Empty;
            // Loads the report's title, its owner's admin flag and its type by joining the report
            // to the user who owns it. When no report matches, the method returns false.
            string sGetReport = "SELECT reportUserTitle, U.admin, CR.idReportType FROM dbo.customReports CR JOIN dbo.users U ON CR.idUser = U.idUser WHERE CR.idReport = @id;";
            SqlParameter param = new SqlParameter("@id", reportId);
            ReportSettings report;

            report = (GetDataObjects<ReportSettings>(dbConnection, sGetReport, new SqlParameter[] { param })).FirstOrDefault();
                    
            if (report != null)
            {

                reportName = DataAccess.GetReportTypeName(dbConnection, report.idReportType);

                // Admin counts only as Y after trimming and upper-casing, so " y " passes while
                // NULL or any other text does not. For a non-admin owner, an IllegalEdit activity
                // entry is written and the report is deleted in one batch: its settings and
                // destinations first, then the customReports row, with @id bound as a parameter.
                if (report.admin == null || report.admin.Trim().ToUpper(CultureInfo.InvariantCulture) != "Y")
                {
                    ActivityLogEntry(dbConnection, activityLoc, activity, DateTime.UtcNow, userName, (int)ACTIVITYTYPE.IllegalEdit);
                    // Take no more action since user has not got admin privileges
                    sGetReport = string.Format("DELETE dbo.reportSettings WHERE idReport = @id;DELETE dbo.reportDestinations WHERE idReport = @id; DELETE dbo.customReports WHERE idReport = @id;"
                        , reportId.ToString(CultureInfo.InvariantCulture));
                    List<SqlParameter> parms = new List<SqlParameter>();
                    parms.Add(new SqlParameter("@id", reportId));
                    ExecuteNonQuery(dbConnection, sGetReport, parms);

                    return false;
                }
                else
                {
                    return true;
                }
            }

            return false;
        }

        public static string GetChannelParameterTitle(string dbConnection, int sensorId, int channelId, string propertyName)
        {
            // Returns the calibration alternate value described as Title for this sensor channel.
            // It falls back to propertyName when there is none or it is blank.
            object defaultValue = GetObject(dbConnection, "SELECT alternateValue from dbo.calibrationdata cd JOIN dbo.calibrationdescription cdesc ON cd.idCalibrationDescription = cdesc.idCalibrationDescription " +
                                                                    "WHERE channelNo = @channelId AND Sensor_sensorSerialNo = @sensorId AND cdesc.description = @desc",
                                                                 new SqlParameter[] {
                                                                    new SqlParameter("@channelId", channelId),
                                                                    new SqlParameter("@sensorId", sensorId),
                                                                    new SqlParameter("@desc", "Title")
                                                                 });
            if (defaultValue == null || defaultValue is System.DBNull || string.IsNullOrWhiteSpace((string)defaultValue))
            {
                return propertyName;
            }
            else
            {
                return (string)defaultValue;
            }
        }

        public static string GetChannelParameterUnits(string dbConnection, int sensorId, int channelId, string unit)
        {
            // Same lookup with the description Units, falling back to the unit passed in.
            object defaultValue = GetObject(dbConnection, "SELECT alternateValue from dbo.calibrationdata cd JOIN dbo.calibrationdescription cdesc ON cd.idCalibrationDescription = cdesc.idCalibrationDescription " +
                                                                    "WHERE channelNo = @channelId AND Sensor_sensorSerialNo = @sensorId AND cdesc.description = @desc",
                                                                 new SqlParameter[] {
                                                                    new SqlParameter("@channelId", channelId),
                                                                    new SqlParameter("@sensorId", sensorId),
                                                                    new SqlParameter("@desc", "Units")
                                                                 });
            if (defaultValue == null || defaultValue is System.DBNull || string.IsNullOrWhiteSpace((string)defaultValue))
            {
                return unit;
            }
            else
            {
                return (string)defaultValue;
            }
        }

        public static string GetReportType(string dbConnection, int reportId)
        {
            // Joins the report to its type to return the type's name from a report id, whereas
            // GetReportTypeName takes the type id itself.
            return ((string)GetObject(dbConnection, "SELECT  rt.reportName FROM dbo.customReports cr JOIN dbo.reportTypes rt ON cr.idReportType = rt.idReportType" +
                                                               " WHERE cr.idReport = @reportId",
                                                            new SqlParameter[] {
                                                                new SqlParameter("@reportId", reportId)
                                                            }));
        }
                
        /// <summary>
        /// Write the log entry info the email log. DB Contraint is 256 chars
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <param name="entryLoc"></param>
        /// <param name="entryEng"></param>
        internal static void WriteEmailLogEntry(string dbConnection, string entryLoc, string entryEng)
        {
            // Values are written into the statement as literals. The time is invariant ISO-style
            // UTC text, and both entries are N'' Unicode strings passed through
            // EscapeQuotationMarks with the 256 limit. The localized entry is stored only when it
            // differs from the English one; otherwise its column is NULL.
            string time = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);

            String cmd = "INSERT INTO dbo.emailLog (emailEntry, emailDateTime, emailEntryLoc)" +
                " VALUES (N'" + EscapeQuotationMarks(entryEng, 256) + "', '" + time +
                (entryLoc == entryEng ? "', NULL)" : "', N'" + EscapeQuotationMarks(entryLoc, 256) + "')");

            BaseDataAccess.ExecuteNonQuery(dbConnection, cmd);
        }

        /// <summary>
        /// Get the user info for the report
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <param name="iReportID"></param>
        /// <returns></returns>
        public static List<int> GetUserIds(string dbConnection, int iReportID)
        {

            SqlCommand myCommand;
            List<int> userIDs = new List<int>();

            using (SqlConnection myConnection = new SqlConnection(dbConnection))
            {
                // The RIGHT JOIN keeps destination rows whose idUser matches no user. These come
                // back as NULL and are skipped below, while duplicate IDs are kept.
                using (myCommand = new SqlCommand("SELECT U.idUser FROM dbo.users U RIGHT JOIN reportDestinations RD ON RD.idUser = U.idUser WHERE RD.idReport = " + iReportID.ToString(CultureInfo.InvariantCulture) + ";", myConnection))
                {
                    myConnection.Open();
                    using (SqlDataReader reader = myCommand.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Formulate the user username
                            if (!reader.IsDBNull(0))
                            {
                                userIDs.Add(reader.GetInt32(0));
                            }
                        }
                    }
                }
            }
            return userIDs;
        }


        /// <summary>
        /// Write the log entry info the email log. DB Contraint is 256 chars
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <param name="entryLoc"></param>
        /// <param name="entryEng"></param>
        public static void WriteEmailLogEntry(string dbConnection, string entryLoc, string entryEng, List<int> userIDs, int siteID)
        {
            // The column list and the VALUES list grow in step, so each optional column is added
            // together with its value. idUsers is added when IDs are given, idSite when siteID is
            // above 0, and emailEntryLoc when the localized text differs from the English.
            string time = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);

            // idUsers has a 1000 limit in database
            // Trim it if its too long
            string strUserIds = string.Empty;
            if (userIDs != null && userIDs.Count > 0)
            {
                // IDs are joined with '|', so 4 and 17 give 4|17.
                foreach (int id in userIDs)
                {
                    strUserIds += id.ToString(CultureInfo.InvariantCulture) + "|";
                }
                strUserIds = strUserIds.TrimEnd('|');

                // Text over 990 characters is cut to 990 and marked with ..., 993 characters in
                // all, which stays within the 1000 limit; the cut may end inside an ID.
                if (strUserIds.Length > 990)
                {
                    strUserIds = new string(strUserIds.Take(990).ToArray()) + "...";
                }
            }
      

            string cmd = "INSERT INTO dbo.emailLog (emailEntry, emailDateTime";
            string vals = ") VALUES (N'" + EscapeQuotationMarks(entryEng, 256) + "', '" + time + "'";
            if (userIDs != null && userIDs.Count > 0)
            {
                cmd += ", idUsers";
                vals += ", '" + strUserIds + "'";
            }
            if (siteID > 0)
            {
                cmd += ", idSite";
                vals += ", " + siteID.ToString(CultureInfo.InvariantCulture);
            }
            if (entryEng != entryLoc)
            {
                cmd += ", emailEntryLoc";
                vals += ", N'" + EscapeQuotationMarks(entryLoc, 256) + "'";
            }

            cmd += vals + ")";

            BaseDataAccess.ExecuteNonQuery(dbConnection, cmd);
        }
    }
}
