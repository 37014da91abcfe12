/*
 * Builds the alarm log CSV report. After the base report checks and initialisation, it runs the
 * GetAlarmLogData stored procedure for the site and time window and turns each alarm row into
 * thirteen translated, formatted fields. Each alarm's notes are then appended as extra
 * by/description/time triples, read through a second connection. The number of note columns is
 * known only after all rows are read, so the header row is built last and inserted just after the
 * title records. The finished lines are saved and emailed through the base class, and any
 * exception is logged and turned into a false result.
 */
using ZALVERO.WebLogDatabaseTypes;
using ZALVERO.ReportInterface;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ServiceLogging;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using static ZALVERO.WebLogDatabaseTypes.CommonDataAccess;

namespace ZALVERO.AlarmLogCSVReport
{
    /// <summary>
    /// Exported through MEF as an IReportInterface with ReportName metadata, so composition can
    /// find the class by that metadata without a direct reference.
    /// </summary>
    [Export(typeof(IReportInterface))]
    [ExportMetadata("ReportName", "Alarm Log CSV Report")]
    public class CAlarmLogCSVReport : CCSVReport, IReportInterface
    {
        /// <summary>
        /// Points the translation helper at this assembly's string resources; every Translate key
        /// used below (Title, the HDR keys, NA, Mins, Unknown, the DBAT-prefixed type keys) is
        /// looked up there.
        /// </summary>
        protected override void SetTranslationResources(CTranslateHelper translationHelper)
        {
            translationHelper.SetTranslationResource(typeof(CAlarmLogCSVReport), new string[] { "ZALVERO.AlarmLogCSVReport.AlarmLogCSVReportStrings" });
        }

        /// <summary>
        /// Returns true only if the CSV was saved to at least one location or emailed; every
        /// failure path, including any exception, logs an event entry and returns false.
        /// </summary>
        public override bool RunReport(string sDBConnection, int iReportID)
        {
            // The base checks run first; when they fail, nothing is queried or written.
            if (!base.RunReport(sDBConnection, iReportID))
            {
                return false;
            }
            bool reportSaved;
            List<String> TableHeaders = new List<string>();
            List<String> output;
            int iCount;
            // Largest number of notes found on any one alarm; it decides how many note header
            // triples are added after all rows are read.
            int maxNotes = 0;
            try
            {
                // Must run before anything else here, since the report name, site, time window,
                // site id, time zone and connection fields read below are used only after this
                // call.
                base.Initialise(sDBConnection, iReportID, base.TranslationHelper.Translate("Title"));
                output = base.CSVTitleRecords(sReportName, sSite);
                //Add the headers
                TableHeaders.Clear();
                // The header order matches the thirteen fields added per row below; keep both in
                // step when adding or moving a column.
                TableHeaders.Add(base.TranslationHelper.Translate("HDRAlarmDateTime"));
                TableHeaders.Add(base.TranslationHelper.Translate("HDRAlarmType"));
                TableHeaders.Add(base.TranslationHelper.Translate("HDRSensorName"));
                TableHeaders.Add(base.TranslationHelper.Translate("HDRSerialNo"));
                TableHeaders.Add(base.TranslationHelper.Translate("HDRZones"));
                TableHeaders.Add(base.TranslationHelper.Translate("HDSite"));
                TableHeaders.Add(base.TranslationHelper.Translate("HDRChanType"));
                TableHeaders.Add(base.TranslationHelper.Translate("HDRChannel"));
                TableHeaders.Add(base.TranslationHelper.Translate("HDRChanNo"));
                TableHeaders.Add(base.TranslationHelper.Translate("HDRSensorReading"));
                TableHeaders.Add(base.TranslationHelper.Translate("HDRAlarmLevel"));
                TableHeaders.Add(base.TranslationHelper.Translate("HDRAckBy"));
                TableHeaders.Add(base.TranslationHelper.Translate("HDRAckDateTime"));

                // Marks where the title records end, both to detect that no data rows were added
                // and to know where to insert the header row.
                iCount = output.Count;
                using (SqlConnection con = new SqlConnection(sDBConnection))
                {
                    string sSQL_Command = "EXECUTE dbo.GetAlarmLogData @na, @site, @startTime, @endTime, @reportId;";
                    using (SqlCommand sqlComm = new SqlCommand(sSQL_Command, con))
                    {
                        // Set the command timeout
                        sqlComm.CommandTimeout = (int)(dtEnd - dtStart).TotalDays + (20 * 60 * 1000);
                        // Passes the same translated NA text that the row code compares unit and
                        // channel values against.
                        sqlComm.Parameters.Add(new SqlParameter("@na", base.TranslationHelper.Translate("NA")));
                        sqlComm.Parameters.Add(new SqlParameter("@site", this.iIDSite));
                        sqlComm.Parameters.Add(new SqlParameter("@startTime", this.dtStart));
                        sqlComm.Parameters.Add(new SqlParameter("@endTime", this.dtEnd));
                        sqlComm.Parameters.Add(new SqlParameter("@reportId", iReportID));
                        con.Open();
                        using (SqlDataReader reader = sqlComm.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // Column 2 is cast to the alarm type enum; it builds the
                                // translation key for the alarm type label and is passed to the
                                // threshold formatter.
                                DBAlarmlogAlarmType type = (DBAlarmlogAlarmType)reader.GetInt32(2);
                                // ReadText returns null for a NULL unit, unlike FormatDisplayText,
                                // which returns NA; that null later becomes NA in the output and
                                // skips the units lookup.
                                string unitName = this.ReadText(reader, 7);
                                string channelNumber = this.FormatDisplayText(reader, 8);
                                Int32 iConfiguration = reader.GetInt32(13);

                                // Defaults to the unit name and is replaced only when both the
                                // unit and the channel number hold values other than NA; a
                                // non-numeric channel number makes Int32.Parse throw into the
                                // general catch, ending the whole report with false.
                                string channelName = unitName;

                                //Cater for both FormatDisplayText(..) and DataAccess.GetUnitsFromProperyName(..) returning NA for backwards compatibility
                                if (unitName != null && !unitName.Equals(base.TranslationHelper.Translate("NA")) && !channelNumber.Equals(base.TranslationHelper.Translate("NA")))
                                {
                                    //Need to get the real channel name otherwise we will loose any user defined channel names if not SIM 
                                    channelName = DataAccess.GetChannelParameterTitle(dbConnection, iConfiguration, Int32.Parse(channelNumber),unitName);
                                    // A blank title, or one equal to the raw unit name, is
                                    // replaced by the translated unit type; any other user-defined
                                    // title is kept.
                                    channelName = string.IsNullOrWhiteSpace(channelName) || channelName.Equals(unitName) ? base.TranslationHelper.TranslateUnitType(unitName) : channelName;
                                }

                                // Units are looked up only for a non-blank unit name; otherwise
                                // null units are passed to the value and threshold formatters.
                                var parameterUnits = string.IsNullOrWhiteSpace(unitName) ? null : DataAccess.GetUnitsFromProperyName(dbConnection, unitName, iIDSite);

                                List<String> Fields = new List<string>();
                                // Alarm and acknowledge times go through ReadDateTime in the site
                                // time zone; the text columns become trimmed text or NA.
                                Fields.Add(this.ReadDateTime(reader, 1));
                                Fields.Add(base.TranslationHelper.Translate("DBAT" + type.ToString()));
                                Fields.Add(this.FormatDisplayText(reader, 3)); //sensorname
                                Fields.Add(this.FormatDisplayText(reader, 4)); //serialno
                                // Trailing '|' characters are removed from the location text.
                                Fields.Add(this.FormatDisplayText(reader, 5).TrimEnd('|')); //Location
                                Fields.Add(this.FormatDisplayText(reader, 6));
                                Fields.Add(unitName ?? base.TranslationHelper.Translate("NA"));
                                Fields.Add(channelName ?? base.TranslationHelper.Translate("NA"));
                                Fields.Add(this.FormatDisplayText(reader, 8));
                                Fields.Add(this.FormatDisplayValue(reader, 9, parameterUnits));
                                // The threshold text is built by DisplayFormat.Threshold from the
                                // raw column 10 text, the alarm type and the same units as the
                                // reading.
                                Fields.Add(DisplayFormat.Threshold(type, ReadText(reader, 10), parameterUnits));
                                Fields.Add(this.FormatDisplayText(reader, 11));
                                Fields.Add(this.ReadDateTime(reader, 12));

                                // notes is the same list as Fields, not a copy, so each note's
                                // three values are appended after the thirteen alarm fields in one
                                // CSV record.
                                var notes = Fields;
                                int noteCount = 0;

                                // COALESCE replaces a missing author or description with the NA
                                // text so GetString(0) and GetString(1) never meet NULL; the date
                                // is not coalesced and is checked with IsDBNull instead. Notes
                                // come oldest first.
                                var noteSql = "SELECT COALESCE(noteBy, @na), COALESCE(noteDescription, @na), noteEntryDateTime FROM dbo.alarmnotes WHERE idAlarmLog = @idAlarmLog ORDER BY noteEntryDateTime ASC;";
                                // A separate connection is opened per alarm because the main
                                // reader still holds the first connection while its rows are being
                                // read.
                                using (var con2 = new SqlConnection(sDBConnection))
                                using (var cmd2 = new SqlCommand(noteSql, con2))
                                {
                                    cmd2.Parameters.Add(new SqlParameter("@na", base.TranslationHelper.Translate("NA")));
                                    cmd2.Parameters.Add(new SqlParameter("@idAlarmLog", reader.GetInt32(0)));
                                    con2.Open();
                                    using (var noteReader = cmd2.ExecuteReader())
                                    {
                                        while (noteReader.Read())
                                        {
                                            ++noteCount;
                                            notes.Add(noteReader.GetString(0));
                                            notes.Add(noteReader.GetString(1));

                                            if (noteReader.IsDBNull(2))
                                            {
                                                notes.Add(base.TranslationHelper.Translate("NA"));
                                            }
                                            else
                                            {
                                                // Note times are converted from UTC to the site time
                                                // zone and use the same format as the alarm times.
                                                var entry = TimeZoneInfo.ConvertTimeFromUtc(noteReader.GetDateTime(2), tziSite);
                                                notes.Add(entry.ToString("dd/MMM/yyyy HH:mm:ss"));
                                            }
                                        }
                                    }
                                }
                                // For example, alarms with 1, 3 and 0 notes leave maxNotes at 3,
                                // giving 13 + 9 = 22 header columns; rows with fewer notes end
                                // earlier.
                                if (noteCount > maxNotes)
                                {
                                    maxNotes = noteCount;
                                }

                                output.Add(base.CSVRecord(notes));
                            }

                            // With no alarm rows, output still holds only the title records, so
                            // one empty record is added after the point where the headers will go.
                            if (iCount == output.Count)
                            {
                                //No Data Available > Add a row.
                                output.Add(base.EmptyCSVRecord);
                            }
                        }
                    }
                }

                // Note header triples are added only now, once every row has been read and
                // maxNotes is final.
                for (var i = 0; i < maxNotes; ++i)
                {
                    TableHeaders.Add(base.TranslationHelper.Translate("HDRNBy"));
                    TableHeaders.Add(base.TranslationHelper.Translate("HDRNDesc"));
                    TableHeaders.Add(base.TranslationHelper.Translate("HDRNDateTime"));
                }
                // Inserting at iCount places the header row between the title records and the
                // first data row or the empty record.
                output.Insert(iCount, base.CSVRecord(TableHeaders));
                // reportSaved starts as the save result and becomes true if emailing succeeds, so
                // either destination is enough.
                reportSaved = base.CSVSaveReport(output, sReportFileName, sUser);

                if (base.EmailReport(output, sReportFileName, sDBConnection, iReportID))
                {
                    reportSaved = true;
                }

                if (!reportSaved)
                {
                    // Reached when neither saving nor emailing succeeded; logged as a warning.
                    CLogIF.WriteEventLogEntry("No File locations or Email addresses found for idReport: " + iReportID.ToString(CultureInfo.InvariantCulture) + " in reportDestinations.", EventLogEntryType.Warning, 34005);
                    return false;
                }
                return true;
            }
            catch (ArgumentException ex)
            {
                // All three catches log only the message text under the same event id and return
                // false; nothing is rethrown.
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 34005);
                return false;
            }
            catch (SqlException ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 34005);
                return false;
            }
            catch (Exception ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 34005);
                return false;
            }
        }

        /// <summary>
        /// NULL becomes NA; otherwise the float is formatted by DisplayFormat.Value with two
        /// decimals as a non-relative value.
        /// </summary>
        private string FormatDisplayValue(SqlDataReader reader, int index, ParameterUnits units)
        {
            if (reader.IsDBNull(index))
            {
                return base.TranslationHelper.Translate("NA");
            }
            return DisplayFormat.Value(reader.GetFloat(index), units, decimalPlaces: 2, relative: false);
        }

        /// <summary>
        /// NULL becomes the translated NA text; otherwise the string is trimmed. It differs from
        /// ReadText only in what it returns for NULL.
        /// </summary>
        private string FormatDisplayText(SqlDataReader reader, int index)
        {
            if (reader.IsDBNull(index))
            {
                return base.TranslationHelper.Translate("NA");
            }
            return reader.GetString(index).Trim();
        }

        /// <summary>
        /// Returns null rather than NA for NULL, so callers can tell a missing value apart from the
        /// placeholder text.
        /// </summary>
        private string ReadText(SqlDataReader reader, int index)
        {
            if (reader.IsDBNull(index))
            {
                return null;
            }
            return reader.GetString(index).Trim();
        }

        /// <summary>
        /// The stored value is treated as UTC and converted to the site time zone tziSite; NULL
        /// gives the NA text.
        /// </summary>
        private string ReadDateTime(SqlDataReader reader, int index)
        {
            if (reader.IsDBNull(index))
            {
                return base.TranslationHelper.Translate("NA");
            }
            var utc = reader.GetDateTime(index);
            var site = TimeZoneInfo.ConvertTimeFromUtc(utc, tziSite);
            return site.ToString("dd/MMM/yyyy HH:mm:ss");
        }

        /// <summary>
        /// Parses the text with the current culture; when units are null or parsing fails, the
        /// input is returned unchanged. For example, "12.5" with units goes to the float overload.
        /// </summary>
        private string FormatValue(string input, ParameterUnits units, int decimalPlaces = 2, bool relative = false)
        {
            float v = float.NaN;
            if (units != null && float.TryParse(input, out v))
            {
                return FormatValue(v, units, decimalPlaces, relative);
            }
            return input;
        }

        /// <summary>
        /// Converts units first when CReport reports that a conversion is needed, then formats with
        /// "F" plus the decimal count and appends a space and the units text if there is any. For
        /// example, 3.14159 with 2 decimals gives "3.14".
        /// </summary>
        private string FormatValue(float input, ParameterUnits units, int decimalPlaces = 2, bool relative = false)
        {
            string sUnits = null;
            // Display units
            if (units != null)
            {
                sUnits = CReport.GetUnits(units);
                // Check conversion required
                if (CReport.NeedUnitsCenversion(units))
                {
                    input = CReport.UnitConversion(input, units, relative);
                }
            }
            string output = input.ToString("F" + decimalPlaces.ToString());
            return !string.IsNullOrWhiteSpace(sUnits) ? output + " " + sUnits : output;
        }

        /// <summary>
        /// Starts from the translated Unknown text, which stays when raw is blank, when the alarm
        /// type has no threshold, or when deserialization throws a JsonSerializationException.
        /// </summary>
        private string FormatThreshold(DBAlarmlogAlarmType alarmType, string raw, ParameterUnits units)
        {
            string output = base.TranslationHelper.Translate("Unknown");
            if (!string.IsNullOrWhiteSpace(raw))
            {
                try
                {
                    var threshold = JsonConvert.DeserializeObject<Threshold>(raw);

                    switch (alarmType)
                    {
                        // Rate of change shows the change, converted as a relative value, over the
                        // period followed by the translated Mins text, in the form "change /
                        // period Mins".
                        case DBAlarmlogAlarmType.RateOfChange:
                            output = string.Format(CultureInfo.InvariantCulture, "{0} / {1} {2}",
                                this.FormatValue(threshold.Change, units, relative: true), threshold.Period, base.TranslationHelper.Translate("Mins"));
                            break;
                        case DBAlarmlogAlarmType.Elapsed:
                            // Elapsed thresholds are shown with no decimals, followed by the
                            // translated Mins text.
                            output = this.FormatValue(threshold.Value, units, 0) + " " + base.TranslationHelper.Translate("Mins");
                            break;
                        case DBAlarmlogAlarmType.LevelHigh:
                        case DBAlarmlogAlarmType.LevelLow:
                        case DBAlarmlogAlarmType.RangeHigh:
                        case DBAlarmlogAlarmType.RangeLow:
                            output = this.FormatValue(threshold.Value, units);
                            break;
                        case DBAlarmlogAlarmType.BatteryWarn:
                            //Battery Warning has no thresholds
                            break;
                        case DBAlarmlogAlarmType.Digital:
                            //Digital has no thresholds
                            break;
                        default:
                            // Other alarm types show the threshold value with default ToString
                            // formatting and no units.
                            output = threshold.Value.ToString();
                            break;
                    }
                }
                catch (JsonSerializationException ex)
                {
                    // A serialization failure is logged and leaves the Unknown text in place.
                    CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 34005);
                }
            }
            return output;
        }
    }
}
