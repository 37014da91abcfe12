using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Resources;

using ZALVERO.ReportInterface;
using ZALVERO.WebLogDatabaseTypes;
using ServiceLogging;

namespace ZALVERO.ValSingleSensorDataPDFReport
{
    /// <summary>
    /// One reading of the sensor: its site-local time and up to four channel values.
    /// </summary>
    internal class CTableData
    {
        public String Date { get; set; }
        public String Ch1 { get; set; }
        public String Ch2 { get; set; }
        public String Ch3 { get; set; }
        public String Ch4 { get; set; }
    }

    /// <summary>
    /// Report data source of ReportSensorDataTable; Telerik's ObjectDataSource creates it and calls
    /// GetTable by name with the parameters matched by name.
    /// </summary>
    [DataObject]
    internal class CData
    {
        private const int MaxChannels = 4;

        /// <summary>
        /// Every reading of the sensor in the period, oldest first, with the time in the site's
        /// zone and each channel in the site's display units to two decimal places. A channel with
        /// no value shows the NA text. On a SqlException it logs and returns the rows read so far.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public IList<CTableData> GetTable(string sDBConnection, CSensorDesc SensorDesc, DateTime dtStart, DateTime dtEnd, TimeZoneInfo tziSite, int idSite, ResourceManager LocRM)
        {
            List<CTableData> table = new List<CTableData>();
            int[] channels = SensorDesc.Channels.Keys.Take(MaxChannels).ToArray();
            if (channels.Length == 0)
            {
                return table;
            }

            string sNA = LocRM.GetString("NA");
            try
            {
                List<CommonDataAccess.ParameterUnits> units = new List<CommonDataAccess.ParameterUnits>();
                foreach (int channel in channels)
                {
                    units.Add(DataAccess.GetUnitsFromChannel(sDBConnection, SensorDesc.SensorDBSN, channel, idSite));
                }

                string sql = "SELECT " + string.Join(", ", channels.Select(c => "channel" + c.ToString(CultureInfo.InvariantCulture) + "_Data")) +
                             ", captureTime FROM dbo.sensordata WHERE Sensor_sensorSerialNo = @sensorSerialNo AND captureTime >= @startTime AND captureTime < @endTime ORDER BY captureTime";
                using (SqlConnection connection = new SqlConnection(sDBConnection))
                using (SqlCommand command = new SqlCommand(sql, connection))
                {
                    command.Parameters.AddWithValue("@sensorSerialNo", SensorDesc.SensorDBSN);
                    command.Parameters.AddWithValue("@startTime", dtStart);
                    command.Parameters.AddWithValue("@endTime", dtEnd);
                    connection.Open();
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            string[] values = new string[MaxChannels];
                            for (int i = 0; i < channels.Length; i++)
                            {
                                values[i] = reader.IsDBNull(i)
                                    ? sNA
                                    : CReport.UnitConversion(Convert.ToSingle(reader.GetValue(i)), units[i], false, null).ToString("f2");
                            }
                            table.Add(new CTableData
                            {
                                Date = TimeZoneInfo.ConvertTimeFromUtc(reader.GetDateTime(channels.Length), tziSite).ToString(LocRM.GetString("DateFormat")),
                                Ch1 = values[0], Ch2 = values[1], Ch3 = values[2], Ch4 = values[3],
                            });
                        }
                    }
                }
            }
            catch (SqlException oException)
            {
                CLogIF.WriteEventLogEntry(oException.Message, EventLogEntryType.Error, 60006);
            }
            return table;
        }
    }
}
