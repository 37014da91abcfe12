/*
 * Turns report values into delimited text and delivers it. CSVField quotes each field, and the
 * fields are joined into records with the current culture's list separator. The resulting list of
 * record strings is either written to a file by CSVSaveReport or encoded as UTF-16 and passed to
 * the inherited EmailReport. CSVTitleRecords and AddCsvAlarmLimits produce records for such a
 * list, reading the report period, site time zone, connection and site id from base members.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using ZALVERO.WebLogDatabaseTypes;
using System.Data;
using System.Data.SqlTypes;
using System.Diagnostics;
using MailKit.Security;
using System.Globalization;

namespace ZALVERO.ReportInterface
{
    public abstract class CCSVReport : CReport
    {
        /// <summary>
        /// A separator goes before every field but the first, which relies on CSVField never
        /// returning an empty string, since empty text becomes two quote characters. With a comma
        /// separator, the values 5 and a,b give 5,"a,b". An empty list gives an empty string.
        /// </summary>
        protected string CSVRecord(List<object> Values)
        {
            string sOutLine = string.Empty;
            string sSeparator = CultureInfo.CurrentCulture.TextInfo.ListSeparator;

            foreach (object o in Values)
            {
                if (sOutLine != string.Empty)
                    sOutLine += sSeparator;

                sOutLine += CSVField(o);
            }

            return sOutLine;
        }

        protected string CSVRecord(List<string> Values)
        {
            string sOutLine = string.Empty;
            string sSeparator = CultureInfo.CurrentCulture.TextInfo.ListSeparator;

            foreach (string s in Values)
            {
                if (sOutLine != string.Empty)
                    sOutLine += sSeparator;

                sOutLine += CSVField(s);
            }

            return sOutLine;
        }

        /// <summary>
        /// Value types and strings are formatted by Convert.ToString in the current culture and
        /// then quoted. A null or any other reference type is written to the event log under ID
        /// 38010 and becomes the text NULL or INVALID, so one bad value does not stop the record.
        /// </summary>
        protected string CSVField(object value)
        {
            try
            {
                if (value == null)
                    throw new ArgumentNullException("null values cannot be converted to a CSV field string.");
                if (!(value is ValueType) && !(value is string))
                    throw new ArgumentException(value.ToString() + " is not a value type or string, and cannot be converted to a CSV field string.");

                return CSVField(Convert.ToString(value));
            }
            catch (ArgumentNullException ex)
            {
                // This handler has to come before the ArgumentException one, since
                // ArgumentNullException derives from ArgumentException.
                ServiceLogging.CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 38010); // Assigns an ID which is easy to locate.
                return "NULL";
            }
            catch (ArgumentException ex)
            {
                ServiceLogging.CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 38010); // Assigns an ID which is easy to locate.
                return "INVALID";
            }
        }

        /// <summary>
        /// Records are gathered, one per line, only when the report has at least one address. With
        /// none, an empty body is still passed to the base EmailReport as UTF-16 bytes with a .CSV
        /// extension.
        /// </summary>
        protected bool EmailReport(List<String> CSVRecords, string sReportFileName, string sDBConnection, int iReportID)
        {
            string sMessage = string.Empty;
            string sLargeMessage = string.Empty;
            int iMaxLength = 10000000; // The max length won't be anywhere near this value in normal report usage, just to protect against exceptions on shifts in ASCII vs. Unicode text
            bool hasAlarms = false;

            List<String> emailAddresses = GetEmailAddresses(sDBConnection, iReportID);

            if (emailAddresses.Count > 0)
            {
                foreach (String sMessageLine in CSVRecords)
                {
                    sLargeMessage += sMessageLine + Environment.NewLine;
                    // Length * 2 is the UTF-16 byte size gathered so far. Once it reaches
                    // iMaxLength, for example at 5,000,000 characters, the body becomes empty and
                    // hasAlarms is set, so the report is passed on without any content rather than
                    // cut part way.
                    if (sLargeMessage.Length * 2 < iMaxLength)
                    {
                        sMessage = sLargeMessage;
                    }
                    else
                    {
                        sMessage = "";
                        hasAlarms = true;
                        break;
                    }
                }
            }

            return base.EmailReport(Encoding.Unicode.GetBytes(sMessage), sReportFileName, ".CSV", sDBConnection, iReportID, hasAlarms);
        }

        /// <summary>
        /// Null or empty text becomes two quote characters. Text with a quote is wrapped in quotes
        /// with each quote doubled, so say "hi" becomes "say ""hi""". Text with the list separator
        /// or Environment.NewLine is only wrapped, and anything else is returned unchanged.
        /// </summary>
        protected string CSVField(string sText)
        {
            string separator = CultureInfo.CurrentCulture.TextInfo.ListSeparator;

            if (string.IsNullOrEmpty(sText))
                return "\"\"";

            else if (sText.Contains('"'))
                return "\"" + sText.Replace("\"", "\"\"") + "\"";

            else if (sText.Contains(separator) || sText.Contains(Environment.NewLine))
                return "\"" + sText + "\"";

            else
                return sText;
        }
        /// <summary>
        /// Returns false without writing when ReportFileDir is empty. The file name is the
        /// directory, reportName, the UTC time as yyyyMMddHHmm, an underscore, the trimmed user
        /// name and .CSV, so saves of the same report by one user within one minute share a file.
        /// </summary>
        protected bool CSVSaveReport(List<String> CSVRecords, String reportName, String userName)
        {
            String CSVFileName;
            String reportPath = ReportFileDir();
            if (string.IsNullOrEmpty(reportPath))
            {
                return false;
            }
            // Get rid of nasty characters
            userName = RemoveIllegalCharacters(userName);
            // Ensure the report path has a trailing "\"
            if (reportPath.EndsWith("\\"))
                CSVFileName = reportPath;
            else
                CSVFileName = reportPath + "\\";

            CSVFileName = CSVFileName + reportName + DateTime.UtcNow.ToString("yyyyMMddHHmm") + "_" + userName.Trim() + ".CSV";

            // Delete the existing report if it exists
            if (System.IO.File.Exists(CSVFileName))
                System.IO.File.Delete(CSVFileName);

            // File.OpenWrite does not truncate, so the delete above stops the tail of a longer
            // earlier file from remaining. The records are written as UTF-8 between two empty
            // lines.
            using (var fs = System.IO.File.OpenWrite(CSVFileName))
            {
                using (System.IO.StreamWriter textOut = new System.IO.StreamWriter(fs, Encoding.UTF8))
                {
                    textOut.WriteLine();
                    foreach (String sMessageLine in CSVRecords)
                    {
                        textOut.WriteLine(sMessageLine);
                    }
                    textOut.WriteLine();
                }
            }

            return true;
        }

        /// <summary>
        /// Returns an empty line, a title row, then a site row or, only when site is blank, a group
        /// row. An optional period row follows, then two empty lines. The period shows the UTC
        /// values dtStart and dtEnd converted to tziSite and formatted with DateTimeFmt.
        /// </summary>
        protected List<string> CSVTitleRecords(string reportName, string site, string group = null,bool showPeriod = false)
        {
            List<string> csvRecords = new List<string>();
            List<string> tempRecords = new List<string>();

            csvRecords.Add(string.Empty);
            
            tempRecords.Add(TranslationHelper.Translate("ReportTitle"));
            tempRecords.Add(reportName);
            csvRecords.Add(CSVRecord(tempRecords));

            if (!string.IsNullOrWhiteSpace(site))
            {
                tempRecords.Clear();
                tempRecords.Add(TranslationHelper.Translate("Site"));
                tempRecords.Add(site);
                csvRecords.Add(CSVRecord(tempRecords));
            }
            else if (!string.IsNullOrWhiteSpace(group))
            {
                tempRecords.Clear();
                tempRecords.Add(TranslationHelper.Translate("Group"));
                tempRecords.Add(group);
                csvRecords.Add(CSVRecord(tempRecords));
            }

            if (showPeriod == true)
            {
                csvRecords.Add(CSVRecord(new List<string>() { TranslationHelper.Translate("HDReportPeriod"), string.Format(TranslationHelper.Translate("PeriodFormat"), TimeZoneInfo.ConvertTimeFromUtc(dtStart, tziSite).ToString(DateTimeFmt), TimeZoneInfo.ConvertTimeFromUtc(dtEnd, tziSite).ToString(DateTimeFmt) )}));            
            }

            csvRecords.Add(string.Empty);
            csvRecords.Add(string.Empty);

            return csvRecords;
        }

        protected string EmptyCSVRecord { get { return TranslationHelper.Translate("NoReortpRecords"); } }
        protected string CSVSeparator { get { return CultureInfo.CurrentCulture.TextInfo.ListSeparator; } }

        /// <summary>
        /// A null limit gives the translated ValueNotSet text. Otherwise the value is converted by
        /// UnitConversion and formatted with two decimals in the current culture, so 3.14159 gives
        /// 3.14. FormatValueForCSV returns that text unchanged because it is not empty.
        /// </summary>
        public string GetLimitOutput(float? limit, WebLogDatabaseTypes.CommonDataAccess.ParameterUnits units, ReportResourceManager rm, bool relativeConversion = false)
        {
            if (limit == null)
                return rm.GetString("ValueNotSet");
            else
                return CSVData.FormatValueForCSV(UnitConversion(limit.Value, units, relativeConversion).ToString("F2"), rm).ToString(CultureInfo.InvariantCulture);
        }

        //Function to reduce code duplication in report derived classes
        public void AddCsvAlarmLimits(List<string> csvRecords, CSensorDesc sensor, ReportResourceManager rm, Func<int, int, WebLogDatabaseTypes.CommonDataAccess.AlarmLimit> GetLimits)
        {
            // Calls GetLimits once per channel with the sensor's DB serial and channel number. The
            // sensor-name line and column header are added only before the first channel with a
            // limit, so a sensor without limits adds no table, but the closing record is always
            // added.
            List<string> tempRecords;
            bool addedHeader = false;

            WebLogDatabaseTypes.CommonDataAccess.AlarmLimit limits;
            WebLogDatabaseTypes.CommonDataAccess.ParameterUnits units;

            foreach (KeyValuePair<int, CHANNELDESC> chData in sensor.Channels)
            {
                limits = GetLimits(sensor.SensorDBSN, chData.Key);
                if (limits.HasLimit)
                {
                    if (addedHeader == false)
                    {
                        csvRecords.Add(CSVRecord(new List<string>() { sensor.Name.ToString(CultureInfo.InvariantCulture) + " - " + rm.GetString("HDRAlarmLimits") }));
                        csvRecords.Add(CSVRecord(CSVData.AlarmLimitHeader(rm)));
                        addedHeader = true;
                    }
                    // Units are fetched per channel for the site. The empty first cell sits under
                    // the empty first column of AlarmLimitHeader, and only the rate of change uses
                    // relative conversion.
                    tempRecords = new List<string>();
                    units = DataAccess.GetUnitsFromChannel(dbConnection, sensor.SensorDBSN, chData.Key, iIDSite);
                    tempRecords.Add(string.Empty);
                    tempRecords.Add(chData.Key.ToString() + ": " + chData.Value.SParametre.ToString(CultureInfo.InvariantCulture));
                    tempRecords.Add(GetLimitOutput(limits.highAlarm, units, rm));
                    tempRecords.Add(GetLimitOutput(limits.lowAlarm, units, rm));
                    tempRecords.Add(GetLimitOutput(limits.highRange, units, rm));
                    tempRecords.Add(GetLimitOutput(limits.lowRange, units, rm));
                    tempRecords.Add(GetLimitOutput(limits.rateOfChange, units, rm, true));
                    tempRecords.Add(CSVData.FormatValueForCSV(limits.rateOfChangePeriod.ToString(), rm));
                    tempRecords.Add(string.Empty);

                    csvRecords.Add(CSVRecord(tempRecords));
                }
            }
            // CSVField wraps Environment.NewLine in quotes, so this record is a quoted field
            // holding a line break.
            csvRecords.Add(CSVRecord(new List<string>() { System.Environment.NewLine }));
        }
    }
}
