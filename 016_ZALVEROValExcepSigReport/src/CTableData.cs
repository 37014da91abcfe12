/*
 * Holds one row of the exception report as preformatted strings, filled by CData.GetTable.
 * AlarmEnd and Duration stay null for alarms that have no end time.
 */
using System;

namespace ZALVERO.ValExcepSigReport
{
    internal class CTableData
    {
        public String ID { get; set; }
        public String SensorName { get; set; }
        public String AlarmStart { get; set; }
        public String AlarmEnd { get; set; }
        public String Duration { get; set; }
        public String TypeOfAlarm { get; set; }
        public String MinMaxMean { get; set; }
        public String Ack { get; set; }
        public String Comment { get; set; }
    }
}
