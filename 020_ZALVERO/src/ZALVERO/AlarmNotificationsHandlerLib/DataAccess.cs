/*
 * Reads and writes the alarm-notification tables in SQL Server. It looks up sensor, alarm, channel
 * and group details for a message, writes email, SMS and alarm-note log rows, and finds users by
 * phone number or email. Most methods open their own connection or call BaseDataAccess helpers, so
 * they share no state and can be called in any order. WmAlarmInfo is the exception: it runs
 * dependent queries in sequence, and the channel read from the alarm row drives every later
 * lookup. Read methods that catch SqlException log an event entry with a fixed event id and return
 * a default, empty or null result. Phone numbers are matched in code, not in SQL: every user with
 * a telephone number is loaded and compared after normalizing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using ZALVERO.WebLogDatabaseTypes;
using ServiceLogging;

namespace ZALVERO.AlarmNotificationsHandlerLib
{
    /// <summary>
    /// Data-access class whose methods are all static, so it carries no per-instance state; the
    /// nested types are plain holders filled by the query methods below.
    /// </summary>
    public class DataAccess : CommonDataAccess
    {
        #region Internal Static methods
        /// <summary>
        /// Reads the AW04 flag from the SMS global settings table. The T-SQL checks sys.columns
        /// first, so a database without the AW04 column yields false instead of an invalid-column
        /// error, and an empty settings table also yields false; otherwise the first row's value is
        /// returned. Each branch selects a single bit, which is what the cast to bool relies on.
        /// </summary>
        internal static bool GetAW04(string dbConnection)
        {
            string comm =
            @"IF NOT EXISTS (SELECT * FROM sys.columns WHERE Name = N'AW04' AND Object_ID = Object_ID(N'dbo.notificationSMSGlobalSettings')) SELECT CAST(0 AS bit);
              ELSE IF NOT EXISTS (SELECT 0 FROM dbo.notificationSMSGlobalSettings) SELECT CAST(0 AS bit);
              ELSE SELECT TOP 1 AW04 FROM dbo.notificationSMSGlobalSettings;";

            return (bool)BaseDataAccess.GetObject(dbConnection, comm);
        }

        /// <summary>
        /// Sensor details used when composing a notification; filled by WmSensorInfo, and left with
        /// null strings and a type of 0 when no row matches or the query fails.
        /// </summary>
        internal struct SensorInfo
        {
            internal string controlDeviceGroup;
            internal string hardwareSerialNumber;
            internal string name;
            internal int sensorType;
            internal string site;
            internal string timeZone;
        }

        /// <summary>
        /// Alarm details that WmAlarmInfo gathers from several tables: channel, limit and roc from
        /// the alarm row, parameter and units from sensor properties and calibration data, and the
        /// reading from the sensor data row.
        /// </summary>
        public struct AlarmInfo
        {
            internal int channel;
            internal string units;
            internal float limit;
            internal string parameter;
            internal float reading;
            /// <summary>
            /// Null when the alarm-level column set has only two columns or its third column is
            /// NULL.
            /// </summary>
            internal int? roc;
        }

       /// <summary>
       /// Builds an AlarmInfo in four steps: alarm row, channel properties and units, optional
       /// calibration title, then the reading. The channel read in the first step is used by every
       /// later query, so the alarm query must run first. A SqlException is logged with event 25902
       /// and a zeroed AlarmInfo with null strings is returned. A missing alarm row or
       /// channel-properties row throws ArgumentException, which this method does not catch.
       /// </summary>
       public static AlarmInfo WmAlarmInfo(string dbConnection, int sensorDBSN, int idAlarm, int idSensorData,
           DBAlarmlogAlarmType alarmType)
        {
            try
            {
                AlarmInfo ai = new AlarmInfo();
                // The columns after channelNumber come from DatabaseTypes.AlarmLevelColumns for
                // the given alarm type; the reader takes column 1 as the limit and an optional
                // column 2 as roc.
                var commText =
                    "SELECT channelNumber, " + DatabaseTypes.AlarmLevelColumns(alarmType) + " FROM dbo.alarm"
                    + " WHERE idAlarm = " + idAlarm.ToString(CultureInfo.InvariantCulture) + ";";

                // One open connection serves both the alarm query and the channel-properties
                // query; the title and reading lookups after this block go through BaseDataAccess
                // with the connection string instead.
                using (SqlConnection con = new SqlConnection(dbConnection))
                using (SqlCommand comm = new SqlCommand(commText, con))
                {
                    con.Open();
                    using (SqlDataReader dr = comm.ExecuteReader())
                    {
                        if (!dr.Read())
                            throw new ArgumentException("Unable to find alarm data for idAlarm : " +
                                                        idAlarm.ToString(CultureInfo.InvariantCulture));

                        ai.channel = dr.GetInt32(0);
                        ai.limit = dr.GetFloat(1);
                        // FieldCount is checked because the column set varies with the alarm type;
                        // with only two columns roc stays null.
                        if (dr.FieldCount > 2 && !dr.IsDBNull(2))
                            ai.roc = dr.GetInt32(2);
                        else
                            ai.roc = null;
                    }

                    // The command object is reused on the same open connection. Calibration units
                    // for this channel are returned in the third column when its 'Units' calibration
                    // exists, otherwise that column is NULL.
                    comm.CommandText =
                        $@"DECLARE @type int; SELECT @type = idSensorType FROM dbo.sensor WHERE sensorSerialNo = {sensorDBSN.ToString(CultureInfo.InvariantCulture)};
                           IF EXISTS (SELECT * FROM dbo.calibrationdata CD 
                                                              JOIN dbo.calibrationdescription CDS
                                                              ON CD.idCalibrationDescription = CDS.idCalibrationDescription
                                                              WHERE Sensor_sensorSerialNo = {sensorDBSN.ToString(CultureInfo.InvariantCulture)} AND CD.channelNo = {ai.channel.ToString(CultureInfo.InvariantCulture)} AND
                                                              CDS.description = 'Units') SELECT  propertyName, defaultUnits, CD.alternateValue FROM sensorproperties
                           JOIN sensortypeproperties ON idSensorProperties = sensorProperties_idSensorProperties
                           JOIN dbo.calibrationdescription CDS ON CDS.description = 'Units'
                           JOIN dbo.calibrationdata CD
                           ON CD.idCalibrationDescription = CDS.idCalibrationDescription
                           WHERE sensorType_idSensorType = @type AND CD.Sensor_sensorSerialNo = {sensorDBSN.ToString(CultureInfo.InvariantCulture)} AND CD.channelNo = {ai.channel.ToString(CultureInfo.InvariantCulture)} AND channelNumber = {ai.channel.ToString(CultureInfo.InvariantCulture)};
                           ELSE SELECT propertyName, defaultUnits, NULL FROM sensorproperties
                           JOIN sensortypeproperties ON idSensorProperties = sensorProperties_idSensorProperties
                           WHERE sensorType_idSensorType = @type AND channelNumber = {ai.channel.ToString(CultureInfo.InvariantCulture)};";

                    // The first reader has already been disposed by its using block, which is
                    // required before a second reader runs on the same SqlConnection unless
                    // multiple active result sets are enabled.
                    using (SqlDataReader dr = comm.ExecuteReader())
                    {
                        if (!dr.Read())
                            throw new ArgumentException("Unable to find channel properties for sensorDBSN: " +
                                                        sensorDBSN.ToString(CultureInfo.InvariantCulture));

                        // Column 0 is the property name, which the calibration title may replace
                        // below. Units prefer the calibration alternate value in column 2, then
                        // the default units in column 1, then an empty string.
                        ai.parameter = dr.GetString(0);
                        if (!dr.IsDBNull(2))
                            ai.units = dr.GetString(2);
                        else if (!dr.IsDBNull(1))
                            ai.units = dr.GetString(1);
                        else
                            ai.units = String.Empty;
                    }
                }

                // Looks up a 'Title' calibration entry for this sensor and channel; when present
                // it overrides the property name as the parameter.
                commText =
                     @"SELECT CD.alternateValue FROM dbo.calibrationdata CD JOIN dbo.calibrationdescription CDS ON CD.idCalibrationDescription = CDS.idCalibrationDescription WHERE Sensor_sensorSerialNo = " + sensorDBSN.ToString(CultureInfo.InvariantCulture) + " AND CD.channelNo = " + ai.channel.ToString(CultureInfo.InvariantCulture) + " AND CDS.description = 'Title';";

                object title = BaseDataAccess.GetObject(dbConnection, commText);
                // No row or a NULL value leaves the property name from sensorproperties in place.
                if (title != null && !(title is DBNull))
                    ai.parameter = (string)title;

                // The column name is built from the channel number, e.g. channel 3 reads
                // channel3_Data from the sensordata row with id idSensorData.
                commText = String.Format("SELECT channel{0}_Data FROM dbo.sensordata WHERE idSensorData = {1}",
                    ai.channel.ToString(CultureInfo.InvariantCulture), idSensorData.ToString(CultureInfo.InvariantCulture));

                ai.reading = (float)BaseDataAccess.GetObject(dbConnection, commText);

                return ai;
            }
            catch (SqlException e)
            {
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 25902);
                return new AlarmInfo();
            }
        }

        /// <summary>
        /// Returns the sensor's own note from sensornotes when one exists, otherwise the alarm note
        /// of the sensor's control device group. The same sensor number fills every {0}
        /// placeholder. Returns an empty string when neither source gives a value.
        /// </summary>
        internal static string WmAlarmDescription(string dbConnection, int sensorDBSN)
        {
            var commText = string.Format(
                @"IF EXISTS (SELECT noteDescription FROM dbo.sensornotes WHERE sensorSerialNo = {0}) SELECT noteDescription FROM dbo.sensornotes WHERE sensorSerialNo = {0};
                  ELSE SELECT alarmNote FROM dbo.controlDeviceGroups CDG JOIN dbo.Sensor SN ON CDG.idGroup = SN.controlDeviceGroupId WHERE sensorSerialNo = {0};",
                sensorDBSN.ToString(CultureInfo.InvariantCulture));

            var descr = BaseDataAccess.GetObject(dbConnection, commText);
            if (descr == null || descr is DBNull)
                return string.Empty;

            return (string)descr;
        }

        /// <summary>
        /// Returns the alarm printer set on the sensor's control device group. Returns null, not an
        /// empty string, when the sensor has no matching group or the column is NULL.
        /// </summary>
        internal static string WmPrinterFromSensor(string dbConnection, int sensorDBSN)
        {
            var commText =
                "SELECT alarmPrinter FROM dbo.controlDeviceGroups CDG" +
                " JOIN dbo.sensor SN ON CDG.idGroup = SN.controlDeviceGroupId" +
                " WHERE sensorSerialNo = " + sensorDBSN.ToString(CultureInfo.InvariantCulture) + ";";

            var printer = BaseDataAccess.GetObject(dbConnection, commText);
            if (printer == null || printer is DBNull)
                return null;

            return (string)printer;
        }

        /// <summary>
        /// Reads hardware serial, name, type, site name, time zone and group name by joining
        /// sensor, gridsensor, sites and control device groups. Because these are inner joins, a
        /// sensor missing any of those links gives no row and an empty SensorInfo. TOP 1 picks a
        /// single row when the sensor appears on several grid entries. A SqlException is logged
        /// with event 25905 and also gives an empty SensorInfo.
        /// </summary>
        internal static SensorInfo WmSensorInfo(string dbConnection, int sensorDBSN)
        {
            try
            {
                using (var con = new SqlConnection(dbConnection))
                using (var comm = new SqlCommand("SELECT TOP 1 hardwareSerialNo, sensorName, idSensorType, sitename, timeZone,"
                    + " groupName FROM dbo.sensor SN JOIN dbo.gridsensor GS ON SN.sensorSerialNo = GS.sensorSerialNo"
                    + " JOIN dbo.sites ST ON GS.idSites = ST.idSites"
                    + " JOIN dbo.controlDeviceGroups CDG ON SN.controlDeviceGroupId = CDG.idGroup"
                    + " WHERE SN.sensorSerialNo = " + sensorDBSN.ToString(CultureInfo.InvariantCulture) + ";", con))
                {
                    var si = new SensorInfo();

                    con.Open();
                    using (var dr = comm.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            // GetString throws on NULL, so each of these six columns must be
                            // non-null in the matched row.
                            si.hardwareSerialNumber = dr.GetString(0);
                            si.name = dr.GetString(1);
                            si.sensorType = dr.GetInt32(2);
                            si.site = dr.GetString(3);
                            si.timeZone = dr.GetString(4);
                            si.controlDeviceGroup = dr.GetString(5);
                        }

                        return si;
                    }
                }
            }
            catch (SqlException e)
            {
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 25905);
                return new SensorInfo();
            }
        }

        /// <summary>
        /// Inserts an email log row stamped with the current UTC time in ISO 8601 form. Both texts
        /// pass through EscapeQuotationMarks with a second argument of 256. The localized column is
        /// written as NULL when it equals the English text, so only differing translations are
        /// stored.
        /// </summary>
        internal static void WriteEmailLogEntry(string dbConnection, string entryLoc, string entryEng)
        {
            var dtString = DateTime.UtcNow.ToString(@"yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
            var comm =
                "INSERT INTO dbo.emailLog (emailEntry, emailDateTime, emailEntryLoc) VALUES (" +
                "N'" + BaseDataAccess.EscapeQuotationMarks(entryEng, 256) + "', '" + dtString +
                (entryLoc == entryEng ? "', NULL)" : "', N'" + BaseDataAccess.EscapeQuotationMarks(entryLoc, 256) + "')");
            BaseDataAccess.ExecuteNonQuery(dbConnection, comm);
        }

        /// <summary>
        /// Overload that also records which users and which site the email concerned. Optional
        /// columns are appended to the column list and the value list in the same order, which
        /// keeps names and values paired. Each optional column is added only when it has a value.
        /// </summary>
        public static void WriteEmailLogEntry(string dbConnection, string entryLoc, string entryEng,
            List<int> userIDs, int siteID)
        {
            var dtString = DateTime.UtcNow.ToString(@"yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);

            string ids = string.Empty;
            // User ids are joined with '|', e.g. [3, 17, 42] becomes "3|17|42" once the trailing
            // separator is trimmed. A string longer than 990 characters is cut to its first 990
            // and "..." is appended, giving at most 993 characters.
            if (userIDs != null && userIDs.Count > 0)
            {
                foreach (var id in userIDs)
                {
                    ids += id.ToString(CultureInfo.InvariantCulture) + "|";
                }

                ids = ids.TrimEnd('|');
                if (ids.Length > 990)
                    ids = new string(ids.Take(990).ToArray()) + "...";
            }

            var comm = @"INSERT INTO dbo.emailLog (emailEntry, emailDateTime";
            var commVal = ") VALUES (N'" + BaseDataAccess.EscapeQuotationMarks(entryEng, 256) + "', '" + dtString + "'";

            // The same null-or-empty test decides whether idUsers is written at all, so an empty
            // list leaves the column out instead of storing an empty string.
            if (userIDs != null && userIDs.Count > 0)
            {
                comm += ", idUsers";
                commVal += ", '" + ids + "'";
            }

            // A siteID of zero or less means no site and leaves idSite out of the insert.
            if (siteID > 0)
            {
                comm += ", idSite";
                commVal += ", " + siteID.ToString(CultureInfo.InvariantCulture);
            }

            // As in the three-argument overload, emailEntryLoc is only written when the localized
            // text differs from the English one.
            if (entryEng != entryLoc)
            {
                comm += ", emailEntryLoc";
                commVal += ", N'" + BaseDataAccess.EscapeQuotationMarks(entryLoc, 256) + "'";
            }

            comm = comm + commVal + ")";
            BaseDataAccess.ExecuteNonQuery(dbConnection, comm);
        }

        /// <summary>
        /// Writes an SMS log row using the same column-pairing scheme as the email overload. The
        /// user ids arrive already formatted as one string; they are escaped and skipped when null,
        /// empty or whitespace. A site id of zero or less and a localized text equal to the English
        /// text are also left out.
        /// </summary>
        internal static void WriteSMSLogEntry(string dbConnection, string entryLoc, string entryEng, string userIDs, int iSiteID)
        {
            var dtString = DateTime.UtcNow.ToString(@"yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
            var comm = @"INSERT INTO dbo.smsLog (smsEntry, smsDateTime";
            var commVal = ") VALUES (N'" + BaseDataAccess.EscapeQuotationMarks(entryEng, 256) + "', '" + dtString + "'";


            if (!String.IsNullOrWhiteSpace(userIDs))
            {
                comm += ", idUsers";
                commVal += ", '" + BaseDataAccess.EscapeQuotationMarks(userIDs) + "'";
            }

            if (iSiteID > 0)
            {
                comm += ", idSite";
                commVal += ", " + iSiteID.ToString(CultureInfo.InvariantCulture);
            }

            if (entryLoc != entryEng)
            {
                comm += ", smsEntryLoc";
                commVal += ", N'" + BaseDataAccess.EscapeQuotationMarks(entryLoc, 256) + "'";
            }

            comm = comm + commVal + ")";
            BaseDataAccess.ExecuteNonQuery(dbConnection, comm);
        }

        /// <summary>
        /// Returns the name of the first user whose stored number matches phoneNo under
        /// ComparePhoneNumbers. It scans every user with a number, in the order the server returns
        /// them. Gives an empty string when none matches. ArgumentException, such as a null phoneNo
        /// reaching Regex.Replace, and SqlException are logged with event 25906 and also give an
        /// empty string.
        /// </summary>
        internal static string GetUsernameFromPhoneNo(string dbConnection, string phoneNo)
        {
            try
            {
                using (var con = new SqlConnection(dbConnection))
                using (var comm = new SqlCommand("SELECT userName, userTelephoneNo FROM dbo.users"
                                                 + " WHERE userTelephoneNo IS NOT NULL;", con))
                {
                    con.Open();
                    using (var dr = comm.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            if (ComparePhoneNumbers(phoneNo, dr.GetString(1)))
                                return dr.GetString(0);
                        }

                        return String.Empty;
                    }
                }
            }
            catch (ArgumentException e)
            {
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 25906);
                return String.Empty;
            }
            catch (SqlException e)
            {
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 25906);
                return String.Empty;
            }
        }

        /// <summary>
        /// Result of GetActiveDays: whether the requested weekday is enabled, and the row id that
        /// GetActiveTimes uses to fetch that group's time windows.
        /// </summary>
        internal class ActiveDays
        {
            internal bool enableDay;
            internal int idActiveDays;
        }

        /// <summary>
        /// One start/end time window read by GetActiveTimes.
        /// </summary>
        internal class ActiveTimes
        {
            internal TimeSpan start;
            internal TimeSpan end;
        }

        /// <summary>
        /// The enableDay argument is a column name spliced into the SELECT, so the caller chooses
        /// which weekday flag is read. Returns null when the notification group has no
        /// smsActiveDays row. After a SqlException it logs event 25907 and returns a new ActiveDays
        /// with enableDay false and id 0, so that path gives a non-null result.
        /// </summary>
        internal static ActiveDays GetActiveDays(string dbConnection, string enableDay, int idNotificationGroup)
        {
            try
            {
                using (var con = new SqlConnection(dbConnection))
                using (var comm =
                    new SqlCommand(
                        @"SELECT " + enableDay + ", idSmsActiveDays FROM dbo.smsActiveDays WHERE idNotificationGroup = " +
                        idNotificationGroup.ToString(CultureInfo.InvariantCulture), con))
                {
                    var ad = new ActiveDays();

                    con.Open();
                    using (var dr = comm.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            ad.enableDay = dr.GetBoolean(0);
                            ad.idActiveDays = dr.GetInt32(1);
                        }
                        else
                            return null;

                        return ad;
                    }
                }
            }
            catch (SqlException e)
            {
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 25907);
                return new ActiveDays();
            }
        }

        /// <summary>
        /// The start and end arguments are column names, so the caller chooses which pair of time
        /// columns to read for the active-days row found by GetActiveDays. Rows where either value
        /// is NULL are skipped. An empty list means no usable window, and a SqlException is logged
        /// with event 25908 and also returns an empty list.
        /// </summary>
        internal static List<ActiveTimes> GetActiveTimes(string dbConnection, string start, string end, int idActiveDays)
        {
            try
            {
                using (var con = new SqlConnection(dbConnection))
                using (var comm =
                    new SqlCommand("SELECT " + start + ", " + end +
                                   " FROM dbo.smsActiveTimes WHERE idSmsActiveDays = " +
                                   idActiveDays.ToString(CultureInfo.InvariantCulture), con))
                {
                    var atl = new List<ActiveTimes>();

                    con.Open();
                    using (var dr = comm.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            if (!dr.IsDBNull(0) && !dr.IsDBNull(1))
                            {
                                var at = new ActiveTimes();

                                at.start = dr.GetTimeSpan(0);
                                at.end = dr.GetTimeSpan(1);
                                atl.Add(at);
                            }
                        }

                        return atl;
                    }
                }
            }
            catch (SqlException e)
            {
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 25908);
                return new List<ActiveTimes>();
            }
        }

        /// <summary>
        /// Returns false when the fullMessage column is not present or the settings table has no
        /// rows, like GetAW04.
        /// </summary>
        internal static bool IsFullSmsMessages(string dbConnection)
        {
            string comm =
                @"IF NOT EXISTS (SELECT 1 FROM sys.columns WHERE Name = N'fullMessage' AND Object_ID = Object_ID(N'dbo.notificationSMSGlobalSettings')) SELECT  CAST(0 AS bit);
                ELSE IF NOT EXISTS (SELECT 0 FROM dbo.notificationSMSGlobalSettings) SELECT CAST(0 AS bit);
                ELSE SELECT TOP 1 fullMessage FROM dbo.notificationSMSGlobalSettings;";
            return (bool)BaseDataAccess.GetObject(dbConnection, comm);
        }

        /// <summary>
        /// Inserts a note against an alarm log row. The timestamp is formatted as given with no
        /// time-zone conversion, unlike the email and SMS logs, which stamp UtcNow. Note text and
        /// author use the one-argument EscapeQuotationMarks.
        /// </summary>
        internal static void WriteAlarmNotes(string dbConnection, string noteDescription, DateTime noteEntryDateTime,
            int idAlarmLog, string noteBy)
        {
            string comm =
                "INSERT INTO dbo.alarmnotes " +
                "(noteDescription, noteEntryDateTime, idAlarmLog, noteBy) VALUES" +
                " (N'" + BaseDataAccess.EscapeQuotationMarks(noteDescription) + "', '"
                + noteEntryDateTime.ToString(@"yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "', "
                + idAlarmLog.ToString(CultureInfo.InvariantCulture) + ", N'"
                + BaseDataAccess.EscapeQuotationMarks(noteBy) + "')";
            BaseDataAccess.ExecuteNonQuery(dbConnection, comm);
        }

        /// <summary>
        /// Same scan as GetUsernameFromPhoneNo, but returns the matching idUser. Returns null when
        /// nothing matches or after a logged error (event 25910).
        /// </summary>
        internal static int? GetUserIdFromPhoneNo(string dbConnection, string phoneNo)
        {
            try
            {
                using (var con = new SqlConnection(dbConnection))
                using (var comm = new SqlCommand("SELECT idUser, userTelephoneNo FROM dbo.users"
                                                 + " WHERE userTelephoneNo IS NOT NULL;", con))
                {
                    con.Open();
                    using (var dr = comm.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            if (ComparePhoneNumbers(phoneNo, dr.GetString(1)))
                                return dr.GetInt32(0);
                        }

                        return null;
                    }
                }
            }
            catch (ArgumentException e)
            {
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 25910);
                return null;
            }
            catch (SqlException e)
            {
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 25910);
                return null;
            }
        }

        #endregion

        #region Internal Static helpers

        /// <summary>
        /// Matches two phone numbers after stripping whitespace. Identical strings match. Two
        /// numbers that both start with '+' match only when identical. When exactly one starts with
        /// '+', the suffix comparison in CompareOneIntPhoneNumber decides. Two numbers without '+'
        /// match only when identical. For example "+44 1234 567890" matches "01234567890" through
        /// the suffix rule, while "+441234567890" and "+331234567890" do not match.
        /// </summary>
        private static bool ComparePhoneNumbers(string phone1, string phone2)
        {
            phone1 = Regex.Replace(phone1, "\\s+", ""); // removes all whitespaces
            phone2 = Regex.Replace(phone2, "\\s+", "");

            if (phone1 == phone2)
                return true;

            if (phone1.StartsWith("+"))
                if (phone2.StartsWith("+"))
                    return false;
                else
                    return CompareOneIntPhoneNumber(phone1, phone2);

            if (phone2.StartsWith("+"))
                return CompareOneIntPhoneNumber(phone2, phone1);

            return false;
        }

        private static bool CompareOneIntPhoneNumber(string intPhone, string phone)
        {
            // Compares the trailing c digits of the number without a leading plus against the last
            // c digits of the international number. Example:
            // "+441234567890" has length 13, so c = 13 - 4 = 9, and its last 9 characters are
            // "234567890"; "01234567890" matches because its last 9 characters are the same. A
            // second character of '1' together with a length gap greater than 3 subtracts 5
            // instead of 4.
            int c = intPhone.Length - (intPhone[1] == '1' && intPhone.Length - phone.Length > 3 ? 5 : 4);
            // Worked case for the subtract-5 branch: "+12125551234" (length 12) against "5551234"
            // (length 7) has a gap of 5, so c = 12 - 5 = 7 and both end in "5551234". Against
            // "2125551234" the gap is 2, so c = 8 and both end in "25551234". A local number
            // shorter than c never matches.
            return phone.Length >= c && intPhone.Substring(intPhone.Length - c) == phone.Substring(phone.Length - c);
        }

        /// <summary>
        /// Reads one sensor property's name and default units, plus two correlated subqueries. The
        /// first gets the global unit selected for that property at the sensor's site, using the
        /// first gridsensor row's site. The second gets the channel's 'Title' calibration value.
        /// Values are bound as SqlParameters and rows are mapped to ParameterUnits by
        /// BaseDataAccess.GetDataObjects. FirstOrDefault gives default(ParameterUnits) when the
        /// property id returns no row.
        /// </summary>
        public static ParameterUnits GetParameterUnits(string dbConnection, int idSensorProperties, int sensorDBSN, int channel)
        {
            string comm =
                 @"SELECT propertyName, defaultUnits, (SELECT SGU.availableGlobalUnits " +
                    "FROM dbo.senPropAvailableGlobalUnits SGU JOIN dbo.senPropSelectedGlobalUnits SSU " +
                    "ON SGU.idAvailableGlobalUnits = SSU.idAvailableGlobalUnits " +
                    "WHERE SSU.idSensorProperties = @idSensorProperties " +
                        "AND SSU.idSites = (SELECT TOP 1 idSites FROM dbo.gridsensor WHERE sensorSerialNo = @sensorDBSN) " +
                    ") AS availableGlobalUnits ," +
                    "(SELECT alternateValue FROM calibrationdata WHERE Sensor_sensorSerialNo = @sensorDBSN AND channelNo = @channel" +
                    "     AND idCalibrationDescription = (SELECT idCalibrationDescription FROM calibrationdescription WHERE description = 'Title')" +
                    ") AS title FROM dbo.sensorproperties WHERE idSensorProperties = @idSensorProperties;";
            List<SqlParameter> paramlist = new List<SqlParameter>();
            paramlist.Add(new SqlParameter("@idSensorProperties", idSensorProperties));
            paramlist.Add(new SqlParameter("@sensorDBSN", sensorDBSN));
            paramlist.Add(new SqlParameter("@channel", channel));

            return BaseDataAccess.GetDataObjects<ParameterUnits>(dbConnection, comm, paramlist).FirstOrDefault();
        }

        /// <summary>
        /// Returns the time zone of the site the notification group belongs to. Returns null when
        /// the group or site is missing or the value is NULL.
        /// </summary>
        public static string GetNotificationGroupTimeZone(string dbConnection, int idNotificationGroup)
        {
            string comm =string.Format(
                "SELECT timeZone FROM dbo.sites ST JOIN dbo.notificationGroup NG ON ST.idSites = NG.idSite WHERE idNotificationGroup = {0};",
                idNotificationGroup.ToString(CultureInfo.InvariantCulture));
            object tz = BaseDataAccess.GetObject(dbConnection, comm);
            if (tz != null && !(tz is DBNull))
                return (string)tz;
            return null;
        }

        /// <summary>
        /// Looks up a user id by email when type is "email", or by stored phone number when type is
        /// "sms". This is an exact string match, not the whitespace- and prefix-tolerant comparison
        /// of ComparePhoneNumbers. A null address is bound as an empty string.
        /// </summary>
        public static int? GetUserId(string dbConnection, string type, string emailOrPhoneNumber)
        {
            var commText = "SELECT idUser FROM users WHERE ";
            if (type == "email")
                commText += "userEmail = @emailOrPhoneNumber;";
            else if (type == "sms")
                commText += "userTelephoneNo = @emailOrPhoneNumber;";

            SqlParameter[] parameters = new SqlParameter[]
            {
                new SqlParameter("@emailOrPhoneNumber", emailOrPhoneNumber ?? string.Empty),
            };

            return (int?)BaseDataAccess.GetObject(dbConnection, commText, parameters);
        }

        public static bool GetUserPermission(string dbConnection, int userId)
        {
            var commText = string.Format(
                @"DECLARE @uPerm as bit; DECLARE @isAdmin as char;
                  SELECT @isAdmin = admin FROM users WHERE idUser = @userId;
                  SET @uPerm = CASE
                  WHEN @isAdmin = 'Y' THEN 1
                  WHEN EXISTS (SELECT permID FROM user_perms up JOIN dbo.permissions p ON p.ID = up.permID WHERE userID = @userId AND (p.permKey = 'acknowledge_alarms' OR p.permKey = 'reset_alarms')) THEN 1
                  WHEN EXISTS(SELECT permID FROM role_perms rp JOIN dbo.roles r ON r.ID = rp.roleID JOIN dbo.user_roles ur ON ur.roleID = r.ID JOIN dbo.users u ON u.idUser = ur.userID JOIN  dbo.permissions p ON p.ID = rp.permID WHERE u.idUser = @userId AND(p.permKey = 'acknowledge_alarms' OR p.permKey = 'reset_alarms')) THEN 1
				  ELSE 0 END;
    
                  SELECT @uPerm;");

            SqlParameter[] parameters = new SqlParameter[]
            {
                new SqlParameter("@userId", userId),
            };

            return (bool)BaseDataAccess.GetObject(dbConnection, commText, parameters);
        }

        /// <summary>
        /// For "email" the server filters by exact address. For "sms" every user with a non-empty
        /// number is loaded and filtered here with ComparePhoneNumbers, so several users can match
        /// one number. Returns an empty list when nothing matches, but null after a logged
        /// SqlException (event 9505).
        /// </summary>
        public static List<CContact> GetContacts(string dbConnection, string type, string emailOrPhoneNumber)
        {
            List<CContact> contacts = new List<CContact>();
            try
            {
                var commText = "";
                if (type == "email")
                    commText = @"SELECT idUser, userEmail, username FROM dbo.users WHERE userEmail = @email;";
                else if (type == "sms")
                    commText = "SELECT idUser, userTelephoneNo, username FROM dbo.users"
                                                 + " WHERE userTelephoneNo IS NOT NULL AND userTelephoneNo != '';";
                using (var con = new SqlConnection(dbConnection))
                using (var comm = new SqlCommand(commText, con))
                {
                    if (type == "email")
                        comm.Parameters.AddWithValue("@email", emailOrPhoneNumber ?? string.Empty);

                    con.Open();
                    using (var dr = comm.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            // The type is tested again inside the loop because the same reader
                            // code serves both queries. Each CContact gets the user id, the
                            // address or number, and the username.
                            if (type == "sms" && ComparePhoneNumbers(emailOrPhoneNumber, dr.GetString(1)))
                            {
                                contacts.Add(new CContact(dr.GetInt32(0), dr.GetString(1), dr.GetString(2)));
                            } else if (type == "email")
                            {
                                contacts.Add(new CContact(dr.GetInt32(0), dr.GetString(1), dr.GetString(2)));
                            }
                        }
                    }
                }
                return contacts;
            }
            catch (SqlException e)
            {
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 9505);
                return null;
            }
        }
        #endregion
    }
}
