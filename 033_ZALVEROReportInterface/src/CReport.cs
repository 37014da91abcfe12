/*
 * Loads a scheduled report's settings, owner, time window and location from the database, then
 * gives derived reports helpers to floor times to site-local days, find the output folder, email
 * the result and format unit-converted values. RunReport stores the connection string, sets the
 * translation language and calls the abstract SetTranslationResources. Initialise fills the shared
 * protected fields (title, file name, user, admin flag, site or group, time zone, start and end)
 * that the later helpers read. The time window is settled in two ordered steps: the stored start
 * and end first, then the interval and next-run rules. CSensorDesc holds a sensor's identity with
 * its channel descriptions.
 */
using ZALVERO.ChannelCalculations;
using ZALVERO.EmailClient;
using ServiceLogging;
using static ZALVERO.WebLogDatabaseTypes.CommonDataAccess;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;

namespace ZALVERO.ReportInterface
{
    /// <summary>
    /// Pairs a sensor's database serial, type and name with its channel descriptions; the identity
    /// values are fixed in the constructor and only readable afterwards.
    /// </summary>
    public class CSensorDesc
    {
        /// <summary>
        /// Keyed by channel number and filled by callers; starts empty.
        /// </summary>
        public Dictionary<int, CHANNELDESC> Channels = new Dictionary<int, CHANNELDESC>();

        public CSensorDesc(int iSensorDBSN, int iSensorType, string sSname)
        {
            SensorDBSN = iSensorDBSN;
            SensorType = iSensorType;
            Name = sSname;
        }
        public int SensorDBSN { get; private set; }
        public int SensorType { get; private set; }
        public string Name { get; private set; }
    }

    /// <summary>
    /// Derived reports share the protected fields filled by Initialise; until a matching report row
    /// is read they keep their defaults.
    /// </summary>
    public abstract class CReport
    {
        protected const string DateTimeFmt = "dd/MMM/yyyy HH:mm:ss";
        protected const string Product = "TELLERA";
        protected const string SqlDateFmt = "yyyy-MM-ddTHH:mm:ss";

        protected bool adminUser;

        /// <summary>
        /// Taken per instance from the platform's list of characters not allowed in file names.
        /// </summary>
        protected char[] cFileInvalid = Path.GetInvalidFileNameChars();
        /// <summary>
        /// Set only when no directly linked site is found, to the logical group or site name from
        /// the fallback query.
        /// </summary>
        protected string group;

        /// <summary>
        /// Site id of the report's location, forced to 0 when the report covers several locations.
        /// </summary>
        protected int iIDSite;

        protected string sReportName;

        protected string sReportFileName;

        protected string sSite;

        protected string sUser;

        /// <summary>
        /// Zone used by every day-flooring helper; null until Initialise finds a location.
        /// </summary>
        protected TimeZoneInfo tziSite;

        protected const string IND_SENSOR_GRAPH_SIGN_REPORT = "Individual Sensor Graphs Signature Report";

        protected const string IND_SENSOR_GRAPH_REPORT = "Individual Sensor Graphs Report";

        protected CReport()
        {
        }
        public CTranslateHelper TranslationHelper { get; private set; } = new CTranslateHelper();

        protected abstract void SetTranslationResources(CTranslateHelper translateHelper);

        /// <summary>
        /// Any exception while loading the language or translation resources gives false; the
        /// connection string is stored first, so dbConnection is set even then.
        /// </summary>
        public virtual bool RunReport(string dbConnection, int reportID)
        {
            this.dbConnection = dbConnection;

            try
            {
                // Initialize language
                ReportLanguage language = ReportSettingsData.GetLanguage(dbConnection);
                TranslationHelper.SetLanguage(language);
                SetTranslationResources(TranslationHelper);
            }
            catch
            {
                return false;
            }

            return true;
        }

        protected string dbConnection { get; private set; }

        protected DateTime dtStart { get; private set; }

        protected DateTime dtEnd { get; set; }

        /// <summary>
        /// With no report row it returns early and leaves every field, sReportFileName included,
        /// unchanged. Only SqlException is caught; fields set before such a failure keep their
        /// values.
        /// </summary>
        protected void Initialise(string dbConnection, int idReport, string titleFormater)
        {
            try
            {
                using SqlConnection sqlconnector = new SqlConnection(dbConnection);
                using SqlCommand command = new SqlCommand("SELECT reportInterval, reportUserTitle, reportStart, reportEnd, userName, userFullName, admin, nextReportRun FROM dbo.customReports CR JOIN dbo.users U ON CR.idUser = U.idUser WHERE idReport = @idReport", sqlconnector);
                command.Parameters.Add(new SqlParameter("@idReport", idReport));
                sqlconnector.Open();
                // Indexes 0 to 7 below follow the SELECT order: reportInterval, reportUserTitle,
                // reportStart, reportEnd, userName, userFullName, admin, nextReportRun.
                using (var sqlReader = command.ExecuteReader())
                {
                    if (!sqlReader.Read())
                        return;

                    if (!sqlReader.IsDBNull(1)) // No title defaults to site name
                        sReportName = sqlReader.GetString(1);
                    // Must run before ApplyDateTimeLogics, which picks its case by whether start
                    // and end are still the default DateTime.
                    SetDateTimeStartAndEnd(sqlReader);
                    ApplyDateTimeLogics(sqlReader);

                    // GetValue plus ToString turns a database null into empty text, so a missing
                    // full name falls back to the plain user name.
                    var userFullName = sqlReader.GetValue(5).ToString();

                    if (string.IsNullOrEmpty(userFullName) || string.IsNullOrWhiteSpace(userFullName))
                    {
                        sUser = sqlReader.GetString(4);
                    }
                    else
                    {
                        sUser = sqlReader.GetString(4) + " - " + userFullName;
                    }

                    // Compared case-insensitively, so "y" also counts; null or any other text
                    // means not admin.
                    if (!sqlReader.IsDBNull(6))
                        adminUser = sqlReader.GetString(6).ToUpper(CultureInfo.InvariantCulture) == "Y";
                    else
                        adminUser = false;
                }

                // Cleared so the null check below reflects only this report's lookup.
                group = sSite = null;
                // The command and its @idReport parameter are reused; the first reader is already
                // disposed, which the connection needs before another command runs.
                command.CommandText = "SELECT DISTINCT S.siteName, RS.idSite, S.timeZone FROM dbo.sites S JOIN reportSettings RS ON RS.idSite = S.idSites WHERE RS.idReport = @idReport";
                using (SqlDataReader sqlReader = command.ExecuteReader())
                {
                    // Only the first row is used; title, site and zone all come from it.
                    if (sqlReader.Read()) // Only one site or logical group contains a sensor
                    {
                        // initially check for the site name,then of all sensors,remaining logical group name
                        if (string.IsNullOrEmpty(sReportName))
                        {
                            // A user title wins; otherwise the format string receives the site
                            // name as its only argument.
                            sReportName = string.Format(titleFormater, sqlReader.GetString(0));
                        }
                        sSite = sqlReader.GetString(0);
                        iIDSite = sqlReader.GetInt32(1);
                        tziSite = TimeZoneInfo.FindSystemTimeZoneById(sqlReader.GetString(2));
                    }
                }
                // Reached when no reportSettings row links the report to a site directly.
                if (sSite == null) // No sites found - maybe sensors in a logical group
                {
                    command.CommandText = "SELECT DISTINCT S.timeZone "
                        + ", ISNULL(GRP.logicalGroupName, S.siteName) AS LocationName"
                        + "	, ISNULL(RS.[idSite], LogGRP.[idSites]) AS idSite "
                        + "FROM [dbo].[reportSettings] AS RS "
                        + "LEFT JOIN [dbo].[logicalgroupssites] AS LogGRP ON LogGRP.[idLogicalGroups] = RS.[idLogicalGroup] "
                        + "LEFT JOIN [dbo].[logicalgroups] AS GRP ON GRP.idLogicalGroups = RS.idLogicalGroup "
                        + "JOIN [dbo].[sites] AS S ON S.[idSites] = LogGRP.[idSites] OR S.[idSites] = RS.[idSite] "
                        + "WHERE RS.[idReport] = @idReport";
                    // Each row overwrites zone, group and site id, so with several rows the last
                    // one read remains.
                    int count = 0;
                    using (SqlDataReader sqlReader = command.ExecuteReader())
                    {
                        while (sqlReader.Read())
                        {
                            count++;
                            tziSite = TimeZoneInfo.FindSystemTimeZoneById(sqlReader.GetString(0));
                            group = sqlReader.GetString(1);
                            iIDSite = sqlReader.GetInt32(2);
                        }
                    }
                    // With no rows group is still null, which string.Format renders as empty text.
                    if (string.IsNullOrEmpty(sReportName))
                        sReportName = string.Format(titleFormater, group);
                    // Several rows mean several locations, so server local time and site id 0 are
                    // used. With no rows count stays 0 and zone and site id keep earlier values.
                    if (count > 1)
                    {
                        // Multi logical groups or single one containing multi-sites - UTC timespans then interpreted in local time zone
                        tziSite = TimeZoneInfo.Local;
                        iIDSite = 0;
                    }
                }
                sReportFileName = RemoveIllegalCharacters(sReportName);
            }
            catch (SqlException e)
            {
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 32004);
            }
        }

        /// <summary>
        /// Drops curly braces and every platform-invalid file-name character, e.g. "North/South
        /// {1}" becomes "NorthSouth 1"; str must not be null.
        /// </summary>
        protected string RemoveIllegalCharacters(string str)
        {
            return new string(str.Where(c => c != '{' && c != '}' && !cFileInvalid.Contains(c)).ToArray());
        }

        /// <summary>
        /// Copies stored start (column 2) and end (column 3) into the fields when not null; a null
        /// column leaves the field as it was. If both exist a year or more apart, in either order,
        /// start becomes exactly one year before end.
        /// </summary>
        public void SetDateTimeStartAndEnd(SqlDataReader sqlReader)
        {
            DateTime? sqlStartDate = null;
            DateTime? sqlEndDate = null;

            if (!sqlReader.IsDBNull(2))
            {
                dtStart = sqlReader.GetDateTime(2);
                sqlStartDate = dtStart;
            }

            if (!sqlReader.IsDBNull(3))
            {
                dtEnd = sqlReader.GetDateTime(3);
                sqlEndDate = dtEnd;
            }

            if (IsTimeGreaterThan(sqlStartDate, sqlEndDate, 1))
                dtStart = dtEnd.AddYears(-1);
        }

        /// <summary>
        /// True only when both values exist and their distance is at least the given years,
        /// whichever comes first; values exactly 12 months apart with years = 1 give true, since
        /// the later is not strictly before the earlier plus a year. Any null gives false.
        /// </summary>
        private bool IsTimeGreaterThan(DateTime? d1, DateTime? d2, int years)
        {
            if (d1.HasValue && d2.HasValue)
            {
                return !((d1 < (d2)) ? d2 < d1.Value.AddYears(years) : d1 < d2.Value.AddYears(years));
            }

            return false;
        }

        /// <summary>
        /// Steps dateTime back by a span stored as an offset from the start of 1900: months from
        /// month and year, days from day, hours from hour; minutes are ignored. A default DateTime
        /// means no interval and is treated as one month.
        /// </summary>
        private DateTime ApplyIntervalTo(DateTime dateTime, DateTime interval)
        {
            // Interval is stored in 1900 (so 1900,2,1 for monthly interval)
            // Back-patch as necessary to match this.
            if (interval == new DateTime())
                interval = new DateTime(1900, 2, 1);

            // Examples: 1900-02-01 gives AddMonths(-1); 1900-01-08 gives AddMonths(0) and
            // AddDays(-7), one week; 1901-01-01 gives AddMonths(-12); 1900-01-01 06:00 gives six
            // hours back.
            return dateTime
              .AddMonths(1 - interval.Month + (1900 - interval.Year) * 12)
              .AddDays(1 - interval.Day)
              .AddHours(-interval.Hour);
        }

        /// <summary>
        /// Cases in order: an interval, or no stored dates, rebuilds both ends; only a stored start
        /// fills the end; only a stored end fills the start. The final check forces start before
        /// end.
        /// </summary>
        private void ApplyDateTimeLogics(SqlDataReader sqlReader)
        {
            // Interval set, or neither start nor end set: end is the next run time (or now), start is one interval back
            if (!sqlReader.IsDBNull(0) || (dtEnd == new DateTime() && dtStart == new DateTime()))
            {
                // nextReportRun is the same column as index 7; a future run time is clamped to now
                // so the window never passes the present.
                dtEnd = (sqlReader["nextReportRun"] == DBNull.Value ? DateTime.UtcNow : Convert.ToDateTime(sqlReader["nextReportRun"]));
                if (dtEnd > DateTime.UtcNow)
                    dtEnd = DateTime.UtcNow;

                DateTime interval = sqlReader.IsDBNull(0) ? new DateTime() : sqlReader.GetDateTime(0);
                dtStart = ApplyIntervalTo(dtEnd, interval);
            }
            else if (dtEnd == new DateTime())
            {
                // End value not set- set time shot end to last report run time, or if in future or it doesn't exist, now
                dtEnd = (!sqlReader.IsDBNull(7) && sqlReader.GetDateTime(7) < DateTime.UtcNow)
                    ? sqlReader.GetDateTime(7) : DateTime.UtcNow;

                // The check is symmetric, so a stored start a year or more after the end also ends
                // up with end set to start plus one year.
                if (IsTimeGreaterThan(dtEnd, dtStart, 1))
                    dtEnd = dtStart.AddYears(1);
            }
            else if (dtStart == new DateTime())
            {
                // Reached only when column 0 is null, so interval is always the default and start
                // becomes one month before end.
                DateTime interval = sqlReader.IsDBNull(0) ? new DateTime() : sqlReader.GetDateTime(0);
                dtStart = ApplyIntervalTo(dtEnd, interval);
            }

            // Re-check validity

            if (dtStart >= dtEnd)
            {
                // Example: a stored start later than now with no stored end gets end = now above,
                // so here end moves to start plus one month; with a stored end, start moves one
                // month before it instead.
                if (sqlReader.IsDBNull(3)) // end is not set, end is 1 month after start time
                    dtEnd = dtStart.AddMonths(1);
                else
                    dtStart = dtEnd.AddMonths(-1); // else start time is 1 month back from end
            }
        }

        /// <summary>
        /// Returns the first ReportsFolder element's text from Setup.XML, or null when the file or
        /// element is missing or reading fails. The file name is appended to AppData directly, so
        /// AppData must end with a separator to point inside that folder.
        /// </summary>
        protected string ReportFileDir()
        {
            try
            {
                if (!File.Exists(ServicePaths.DataPaths.AppData + "Setup.XML")) return null;
                using (XmlReader read = XmlReader.Create(ServicePaths.DataPaths.AppData + "Setup.XML"))
                {
                    if (read.ReadToFollowing("ReportsFolder"))
                        return read.ReadElementContentAsString();
                }
                return null;
            }
            catch (ArgumentException argException)
            {
                // Each handled failure logs event 32005 and returns null; other exception types
                // propagate.
                CLogIF.WriteEventLogEntry(argException.Message, EventLogEntryType.Error, 32005);
                return null;
            }
            catch (IOException iOException)
            {
                CLogIF.WriteEventLogEntry(iOException.Message, EventLogEntryType.Error, 32005);
                return null;
            }
            catch (XmlException xmlException)
            {
                CLogIF.WriteEventLogEntry(xmlException.Message, EventLogEntryType.Error, 32005);
                return null;
            }
        }

        /// <summary>
        /// Returns false without sending when no address is found, which includes a lookup failure
        /// because GetEmailAddresses then gives an empty list; otherwise true once SendEmail
        /// returns. The sReportName parameter hides the field of the same name.
        /// </summary>
        protected virtual bool EmailReport(byte[] bytReport, string sReportName, string sFileExtention, string sDBConnection, int iReportID, bool sizeExceeded = false)
        {
            CReportEMail EMailer = new CReportEMail(sDBConnection);
            List<string> destinationAddresses = GetEmailAddresses(sDBConnection, iReportID);

            if (destinationAddresses.Count == 0)
                return false;   // No one to send the report to

            // Create attachments
            if (!sFileExtention.StartsWith("."))
                sFileExtention = "." + sFileExtention;

            string emailBodyText;
            // The stream wraps the given array and is disposed only after SendEmail returns, so
            // the attachment must be consumed inside this block.
            using (MemoryStream msAttachment = new MemoryStream(bytReport))
            {
                CEmailAttachments emailAttachments = new CEmailAttachments();
                emailAttachments.Add(msAttachment, sReportName + sFileExtention);
                // Both translated texts are format strings receiving the product as {0}, the
                // report name as {1} and a line break as {2}.
                if (sizeExceeded)
                {
                    emailBodyText = string.Format(TranslationHelper.Translate("SizeExceeded"), Product, sReportName, Environment.NewLine);
                }
                else
                {
                    emailBodyText = string.Format(TranslationHelper.Translate("EmailBodyText"), Product, sReportName, Environment.NewLine);
                }
                List<int> userIds = DataAccess.GetUserIds(sDBConnection, iReportID);
                // iIDSite comes from Initialise and is 0 for multi-location reports.
                EMailer.SendEmail(string.Format(TranslationHelper.Translate("SynergyReport"), Product), emailBodyText, emailAttachments, destinationAddresses, userIds, iIDSite, false, sizeExceeded);
            }

            return true;
        }

        /// <summary>
        /// Gives the UTC instant of local midnight on the site day containing gmt. Example: in a
        /// fixed UTC+2 zone, 23:30 UTC is 01:30 local next day, floored to 00:00 local, which is
        /// 22:00 UTC. tziSite must be set.
        /// </summary>
        protected DateTime DateFlooredGmtTime(DateTime gmt)
        {
            // start at the beginning of the local day
            return TimeZoneInfo.ConvertTimeToUtc(TimeZoneInfo.ConvertTimeFromUtc(gmt, tziSite).Date, tziSite);
        }

        /// <summary>
        /// Invariant culture keeps the text independent of the current culture.
        /// </summary>
        protected string SQLDateFlooredGmtTime(DateTime gmt)
        {
            return DateFlooredGmtTime(gmt).ToString(SqlDateFmt, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Recomputed on every read, so later changes to dtEnd show up.
        /// </summary>
        protected DateTime DateFlooredEnd
        {
            get
            {
                return DateFlooredGmtTime(dtEnd);
            }
        }

        protected DateTime DateFlooredStart
        {
            get
            {
                return DateFlooredGmtTime(dtStart);
            }
        }

        protected string SQLDateFlooredEnd
        {
            get
            {
                return DateFlooredEnd.ToString(SqlDateFmt, CultureInfo.InvariantCulture); // date of end day
            }
        }

        protected string SQLDateFlooredStart
        {
            get
            {
                return DateFlooredStart.ToString(SqlDateFmt, CultureInfo.InvariantCulture); // date of start day
            }
        }

        /// <summary>
        /// The RIGHT JOIN keeps destinations without a matching user; their null addresses are
        /// skipped and duplicates are kept. A database error is logged as 32006 and gives an empty
        /// list.
        /// </summary>
        protected List<string> GetEmailAddresses(string sDBConnection, int iReportID)
        {
            List<string> emailAddresses = new List<string>();
            try
            {
                using (SqlConnection sqlConnection = new SqlConnection(sDBConnection))
                using (SqlCommand commandEmailAddresses = new SqlCommand("SELECT userEmail FROM dbo.users U RIGHT JOIN reportDestinations RD ON RD.idUser = U.idUser WHERE RD.idReport = @idReport;", sqlConnection))
                {
                    commandEmailAddresses.Parameters.Add(new SqlParameter("@idReport", iReportID));
                    sqlConnection.Open();
                    using SqlDataReader rdrEmails = commandEmailAddresses.ExecuteReader();
                    while (rdrEmails.Read())
                        if (!rdrEmails.IsDBNull(0))
                            emailAddresses.Add(rdrEmails.GetString(0));
                }
                return emailAddresses;
            }
            catch (SqlException ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 32006);
                return new List<string>();
            }
        }

        /// <summary>
        /// Same instant as DateFlooredGmtTime, but midnight is rebuilt from year, month and day, so
        /// it has Unspecified kind before conversion back to UTC.
        /// </summary>
        protected DateTime UTCStartOfLocalDay(DateTime utcTime)
        {
            DateTime localTime = TimeZoneInfo.ConvertTimeFromUtc(utcTime, tziSite);
            return TimeZoneInfo.ConvertTimeToUtc(new DateTime(localTime.Year, localTime.Month, localTime.Day), tziSite);
        }

        /// <summary>
        /// Logs both severities under event 32100 and throws nothing, so validation goes on past
        /// errors.
        /// </summary>
        protected void XMXValidationCallBack(object sender, System.Xml.Schema.ValidationEventArgs args)
        {
            if (args.Severity == System.Xml.Schema.XmlSeverityType.Error)
                CLogIF.WriteEventLogEntry("Settings XML validation Error: " + args.Message, EventLogEntryType.Error, 32100);
            else
                CLogIF.WriteEventLogEntry("Settings XML validation Warning: " + args.Message, EventLogEntryType.Warning, 32100);
        }

        /// <summary>
        /// Null or blank units fall back to the site-selected units in availableGlobalUnits.
        /// </summary>
        public static bool NeedUnitsCenversion(ParameterUnits parameterUnits, string units = null)
        {
            return UnitsConversions.NeedUnitsCenversion(parameterUnits, string.IsNullOrWhiteSpace(units)
                ? parameterUnits.availableGlobalUnits : units);
        }

        public static string GetUnits(ParameterUnits parameterUnits)
        {
            return UnitsConversions.GetUnits(parameterUnits);
        }

        public static float UnitConversion(float value, string units, bool relativeConversion = false, string inputUnit = null)
        {
            return UnitsConversions.UnitsConversion(value, units, relativeConversion, inputUnit);
        }

        /// <summary>
        /// Converts to the site-selected units held in availableGlobalUnits.
        /// </summary>
        public static float UnitConversion(float value, ParameterUnits parameterUnits, bool relativeConversion = false, string inputUnit = null)
        {
            return UnitsConversions.UnitsConversion(value, parameterUnits,
                parameterUnits.availableGlobalUnits, relativeConversion, inputUnit);
        }

        /// <summary>
        /// Without unit data the value is only rounded and formatted; otherwise it is converted,
        /// rounded and followed by a space and the unit text. Rounding goes through double with
        /// midpoint-to-even, so 2.25 with one place gives "2.2"; the decimal separator follows the
        /// current culture.
        /// </summary>
        public static string GetDisplayValue(float value, ParameterUnits parameterUnits, int decimalPlaces = 1, bool relativeConversion = false)
        {
            if (parameterUnits == null)
            {
                return Math.Round(value, decimalPlaces).ToString(string.Format($"F{decimalPlaces}"));
            }

            return Math.Round(UnitConversion(value, parameterUnits, relativeConversion), decimalPlaces)
                .ToString(string.Format($"F{decimalPlaces}")) + " " + GetUnits(parameterUnits);
        }
    }

    /// <summary>
    /// Each entry keeps a reference to the caller's stream, so the caller decides when it is
    /// disposed.
    /// </summary>
    public class CEmailAttachments : List<EMAILATTACHMENT>
    {
        public void Add(MemoryStream ms, string sFileName)
        {
            EMAILATTACHMENT oAttachment = new EMAILATTACHMENT();
            oAttachment.msAttachment = ms;
            oAttachment.sAttachmentName = sFileName;
            Add(oAttachment);
        }
    }
}
