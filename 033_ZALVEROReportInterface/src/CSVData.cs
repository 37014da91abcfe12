/*
 * Supplies localized text for the alarm-limit table: the column header row and the display text
 * for a single value.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using ZALVERO.WebLogDatabaseTypes;
using System.Data;
using System.Data.SqlTypes;
using MailKit.Security;
using System.Resources;

namespace ZALVERO.ReportInterface
{
    public class CSVData
    {
        /// <summary>
        /// Eight cells; the leading empty one matches the empty first cell of each limit row built
        /// in CCSVReport.AddCsvAlarmLimits.
        /// </summary>
        public static List<string> AlarmLimitHeader(ResourceManager LocRMAlarm)
        {
            return new List<string>() { string.Empty, LocRMAlarm.GetString("HDRChannel"), LocRMAlarm.GetString("DBNATLevelHigh"), LocRMAlarm.GetString("DBNATLevelLow"), LocRMAlarm.GetString("DBNATRangeHigh"), LocRMAlarm.GetString("DBNATRangeLow"), LocRMAlarm.GetString("DBNATRateOfChange"), LocRMAlarm.GetString("DBNATRateOfChangePeriod") };
        }
        public static string FormatValueForCSV(string value, ResourceManager LocRMAlarm)
        {
            string sOut = string.Empty;

            // Null or empty gives the translated ValueNotSet text; any other string is returned as
            // it is.
            if (value == string.Empty || value == null)
            {
                sOut = LocRMAlarm.GetString("ValueNotSet");
            }
            else if (value.Equals(true))
            {
                sOut = LocRMAlarm.GetString("FieldEnabled");
            }
            else if (value.Equals(false))
            {
                sOut = LocRMAlarm.GetString("FieldDisabled");
            }
            else
            {
                sOut = value.ToString();
            }
            return sOut;
        }

    }
}
