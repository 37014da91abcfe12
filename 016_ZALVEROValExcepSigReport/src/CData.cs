/*
 * Reads the exception alarm rows for one report from SQL Server and turns each row into
 * display-ready strings for a report table. GetTable calls the GetExceptionData stored procedure
 * with the report ID, localized yes/no/note labels and the time window, then reads the result set
 * column by column. UTC times are converted to the site's time zone, alarm type codes become
 * localized resource keys, and three optional numeric columns are joined into one slash-separated
 * value using the units of the row's property. A SqlException is logged, and the caller then gets
 * a trailing row filled with "Error".
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

using ZALVERO.ReportInterface;
using ZALVERO.WebLogDatabaseTypes;
using ServiceLogging;

#pragma warning disable IDE1006 // Naming Styles

namespace ZALVERO.ValExcepSigReport
{
    [DataObject]
    internal class CData
    {
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public IList<CTableData> GetTable(String sDBConnection, Int32 iReportID, DateTime dtStart, DateTime dtEnd, TimeZoneInfo tziSite, Int32 idSite, ResourceManager LocRM)
        {
            DBAlarmlogAlarmType enAlarmType;

            List<CTableData> TableData = new List<CTableData>();

            try
            {
                using (SqlConnection SQLConnection = new SqlConnection(sDBConnection))
                using (SqlCommand SQLCommand = new SqlCommand("EXECUTE GetExceptionData @reportID = @reportID, @note = @note, @yes = @yes, @no = @no, @startTime = @startTime, @endTime = @endTime;", SQLConnection))
                {
                    SQLCommand.Parameters.AddWithValue("@reportID", iReportID);
                    SQLCommand.Parameters.AddWithValue("@note", LocRM.GetString("Note") ?? String.Empty);
                    SQLCommand.Parameters.AddWithValue("@yes", LocRM.GetString("Yes") ?? String.Empty);
                    SQLCommand.Parameters.AddWithValue("@no", LocRM.GetString("No") ?? String.Empty);
                    // Times are sent as culture-invariant strings with no offset, so the server
                    // receives the same text whatever the current culture is.
                    SQLCommand.Parameters.AddWithValue("@startTime", dtStart.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture));
                    SQLCommand.Parameters.AddWithValue("@endTime", dtEnd.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture));
                    // The timeout is 120 seconds plus one second per whole day in the range, with
                    // fractional days dropped; a 30.5-day window gives 150 seconds.
                    SQLCommand.CommandTimeout = (Int32)((dtEnd - dtStart).TotalDays) + 120;
                    SQLConnection.Open();

                    using (SqlDataReader SQLReader = SQLCommand.ExecuteReader())
                    {
                        while (SQLReader.Read())
                        {
                            CTableData oData = new CTableData();

                            Int32 iID = SQLReader.GetInt32(0);
                            // An ID of -1 marks a row with no ID, and it is shown with the
                            // localized "NA" text instead.
                            if (iID == -1)
                            {
                                oData.ID = LocRM.GetString("NA");
                            }
                            else
                            {
                                oData.ID = iID.ToString();
                            }

                            String sSensorName = SQLReader.GetString(1);
                            oData.SensorName = sSensorName;
                            oData.AlarmStart = TimeZoneInfo.ConvertTimeFromUtc(SQLReader.GetDateTime(2), tziSite).ToString(LocRM.GetString("RepDateTime"));
                            // A null end time leaves AlarmEnd and Duration null. Duration comes
                            // from column 4 in seconds, so 90061 becomes "01 days, 01:01:01".
                            if (!SQLReader.IsDBNull(3))
                            {
                                oData.AlarmEnd = TimeZoneInfo.ConvertTimeFromUtc(SQLReader.GetDateTime(3), tziSite).ToString(LocRM.GetString("RepDateTime"));
                                oData.Duration = new TimeSpan(0, 0, SQLReader.GetInt32(4)).ToString("dd\\ \\d\\a\\y\\s\\,\\ hh\\:mm\\:ss");
                            }
                            enAlarmType = (DBAlarmlogAlarmType)(SQLReader.GetInt32(5));
                            if (enAlarmType == DBAlarmlogAlarmType.LevelHigh || enAlarmType == DBAlarmlogAlarmType.LevelLow)
                            {
                                // High and low level alarms on a property named "Digital" use a
                                // separate resource key, such as "DBATDigitalLevelHigh". The
                                // FieldCount check keeps column 11 from being read when the result
                                // set has fewer columns.
                                if (SQLReader.FieldCount >= 12 && !SQLReader.IsDBNull(11) && SQLReader.GetString(11) == "Digital")
                                {
                                    oData.TypeOfAlarm = LocRM.GetString("DBATDigital" + enAlarmType.ToString());
                                }
                                else
                                {
                                    oData.TypeOfAlarm = LocRM.GetString("DBAT" + enAlarmType.ToString());
                                }
                            }
                            else
                            {
                                oData.TypeOfAlarm = LocRM.GetString("DBAT" + enAlarmType.ToString());
                            }


                            // Units are looked up per row from the property name in column 11. A
                            // null name passes null units to GetDisplayValue.
                            CommonDataAccess.ParameterUnits oUnit = SQLReader.IsDBNull(11) ? null : DataAccess.GetUnitsFromProperyName(sDBConnection, SQLReader.GetString(11), idSite);
                            if (!SQLReader.IsDBNull(9))
                            {
                                oData.MinMaxMean = CReport.GetDisplayValue(SQLReader.GetFloat(9), oUnit);
                            }
                            // Both slashes are always added, so the field keeps its three
                            // positions even when values are missing. If all three values are
                            // null, it reads "/ /".
                            oData.MinMaxMean += "/";
                            if (!SQLReader.IsDBNull(8))
                            {
                                oData.MinMaxMean += CReport.GetDisplayValue(SQLReader.GetFloat(8), oUnit);
                            }
                            else
                            {
                                oData.MinMaxMean += " ";
                            }
                            oData.MinMaxMean += "/";
                            if (!SQLReader.IsDBNull(10))
                            {
                                oData.MinMaxMean += CReport.GetDisplayValue(SQLReader.GetFloat(10), oUnit);
                            }

                            // The acknowledgement and comment columns are read as non-null
                            // strings.
                            oData.Ack = SQLReader.GetString(6);
                            oData.Comment = SQLReader.GetString(7);

                            TableData.Add(oData);
                        }
                    }
                }
            }
            catch (SqlException oException)
            {
                // Rows read before the exception stay in the list, and the "Error" row is appended
                // after them. ID is not set on that row.
                CLogIF.WriteEventLogEntry(oException.Message, EventLogEntryType.Error, 41006);

                CTableData oOutput = new CTableData();
                oOutput.SensorName = oOutput.AlarmStart = oOutput.AlarmEnd = oOutput.Duration = oOutput.TypeOfAlarm = oOutput.MinMaxMean = oOutput.Ack = oOutput.Comment = "Error";

                TableData.Add(oOutput);
            }

            return TableData;
        }
    }
}
