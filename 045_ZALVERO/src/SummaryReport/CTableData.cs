/*
 * Holds one row of summary-table values as settable properties with no logic of its own: an
 * integer ID, sensor names, an Int32 sensor ID, and four numbered groups of statistics and limit
 * values, all kept as strings, so the class does no parsing, rounding or range checks.
 */
using System;
using ZALVERO.WebLogDatabaseTypes;

namespace ZALVERO.SummaryReport
{
    public class CTableData
    {
        #region Data Type Declarations

        /// <summary>
        /// ID defaults to 0 until set, and every string property defaults to null, so consumers
        /// must handle fields that were never assigned.
        /// </summary>
        public int ID { get; set; }
        public string SensorName { get; set; }
        /// <summary>
        /// Min through AboveHigh repeat with suffixes 1 to 4, and each group has the same nine
        /// fields, so adding a field means adding it to all four groups to keep them aligned.
        /// </summary>
        public string Min1 { get; set; }
        public string Max1 { get; set; }
        public string Mean1 { get; set; }
        public string Spread1 { get; set; }
        public string Opt1 { get; set; }
        public string BelowLowLow1 { get; set; }
        public string AboveHighHigh1 { get; set; }
        public string BelowLow1 { get; set; }
        public string AboveHigh1 { get; set; }

        public string Min2 { get; set; }
        public string Max2 { get; set; }
        public string Mean2 { get; set; }
        public string Spread2 { get; set; }
        public string Opt2 { get; set; }
        public string BelowLowLow2 { get; set; }
        public string AboveHighHigh2 { get; set; }
        public string BelowLow2 { get; set; }
        public string AboveHigh2 { get; set; }

        public string Min3 { get; set; }
        public string Max3 { get; set; }
        public string Mean3 { get; set; }
        public string Spread3 { get; set; }
        public string Opt3 { get; set; }
        public string BelowLowLow3 { get; set; }
        public string AboveHighHigh3 { get; set; }
        public string BelowLow3 { get; set; }
        public string AboveHigh3 { get; set; }

        public string Min4 { get; set; }
        public string Max4 { get; set; }
        public string Mean4 { get; set; }
        public string Spread4 { get; set; }
        public string Opt4 { get; set; }
        public string BelowLowLow4 { get; set; }
        public string AboveHighHigh4 { get; set; }
        public string BelowLow4 { get; set; }
        public string AboveHigh4 { get; set; }
        /// <summary>
        /// A second set of fields starts here, with its own sensor name and SensorID kept apart
        /// from ID and SensorName above; nothing in this class links the two.
        /// </summary>
        public string SensorName_AlarmLimits { get; set; }
        public Int32 SensorID { get; set; }
        /// <summary>
        /// LowLow, HighHigh, Low and High repeat for suffixes 1 to 4, matching the statistics
        /// groups, but as strings they are never compared with Min or Max here.
        /// </summary>
        public string LowLow1 { get; set; }
        public string HighHigh1 { get; set; }
        public string Low1 { get; set; }
        public string High1 { get; set; }
        public string LowLow2 { get; set; }
        public string HighHigh2 { get; set; }
        public string Low2 { get; set; }
        public string High2 { get; set; }
        public string LowLow3 { get; set; }
        public string HighHigh3 { get; set; }
        public string Low3 { get; set; }
        public string High3 { get; set; }
        public string LowLow4 { get; set; }
        public string HighHigh4 { get; set; }
        public string Low4 { get; set; }
        public string High4 { get; set; }

        #endregion
    }
}
