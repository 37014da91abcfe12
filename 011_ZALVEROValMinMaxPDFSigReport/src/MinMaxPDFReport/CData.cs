using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Resources;

using ZALVERO.ReportInterface;
using ZALVERO.WebLogDatabaseTypes;
using ServiceLogging;

namespace ZALVERO.ValMinMaxPDFReport
{
    /// <summary>
    /// One row of a min/max table: the slice's site-local time and up to twelve values, three
    /// (min, max, average) per channel in the order of the sensors and their channels.
    /// </summary>
    internal class CTableData
    {
        public String Date { get; set; }
        public String SN1 { get; set; }
        public String SN2 { get; set; }
        public String SN3 { get; set; }
        public String SN4 { get; set; }
        public String SN5 { get; set; }
        public String SN6 { get; set; }
        public String SN7 { get; set; }
        public String SN8 { get; set; }
        public String SN9 { get; set; }
        public String SN10 { get; set; }
        public String SN11 { get; set; }
        public String SN12 { get; set; }
    }

    /// <summary>
    /// Report data source of ReportMinMaxDataTable; Telerik's ObjectDataSource creates it and calls
    /// GetTable by name with the parameters matched by name.
    /// </summary>
    [DataObject]
    internal class CData
    {
        private const int MaxColumns = 12;

        /// <summary>
        /// The min, max and average of every channel of the sensors in each granularity slice of the
        /// period, in the site's display units to one decimal place. A slice in which a sensor or
        /// channel has no reading shows the NA text in its columns.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public IList<CTableData> GetTable(string dbConnection, List<CSensorDesc> SensorDescs, DateTime dtStart, DateTime dtEnd, TimeZoneInfo tziSite, int idSite, ResourceManager LocRM, ReportGranularity granularity)
        {
            string sNA = LocRM.GetString("NA");
            SortedDictionary<DateTime, string[]> rows = new SortedDictionary<DateTime, string[]>();
            // Columns past the last channel stay empty, as their headers do.
            int usedColumns = SensorDescs.Sum(desc => desc.Channels.Count * 3);

            try
            {
                // Column offset of the current sensor's first value.
                int iColumn = 0;
                foreach (CSensorDesc desc in SensorDescs)
                {
                    int[] channels = desc.Channels.Keys.ToArray();
                    List<CommonDataAccess.ParameterUnits> units = new List<CommonDataAccess.ParameterUnits>();
                    foreach (int channel in channels)
                    {
                        units.Add(DataAccess.GetUnitsFromChannel(dbConnection, desc.SensorDBSN, channel, idSite));
                    }

                    using (SqlConnection connection = new SqlConnection(dbConnection))
                    using (SqlCommand command = DataAccess.BuildGranlularQuery(connection, desc.SensorDBSN, channels, 1, dtStart, dtEnd, granularity))
                    {
                        connection.Open();
                        using (SqlDataReader reader = command.ExecuteReader())
                        {
                            int captureTimeIndex = reader.GetOrdinal("captureTime");
                            while (reader.Read())
                            {
                                DateTime time = reader.GetDateTime(captureTimeIndex);
                                string[] values;
                                if (!rows.TryGetValue(time, out values))
                                {
                                    values = Enumerable.Range(0, MaxColumns).Select(i => i < usedColumns ? sNA : null).ToArray();
                                    rows.Add(time, values);
                                }

                                // Columns before captureTime are min, max, avg for each channel
                                // in turn, so ci / 3 is the channel's index.
                                for (int ci = 0; ci < captureTimeIndex && iColumn + ci < MaxColumns; ci++)
                                {
                                    if (!reader.IsDBNull(ci))
                                    {
                                        values[iColumn + ci] = CReport.UnitConversion((float)reader.GetDouble(ci), units[ci / 3], false, null).ToString("f1");
                                    }
                                }
                            }
                        }
                    }

                    iColumn += channels.Length * 3;
                }
            }
            catch (SqlException oException)
            {
                CLogIF.WriteEventLogEntry(oException.Message, EventLogEntryType.Error, 57006);
            }

            List<CTableData> table = new List<CTableData>();
            foreach (KeyValuePair<DateTime, string[]> row in rows)
            {
                string[] v = row.Value;
                table.Add(new CTableData
                {
                    Date = TimeZoneInfo.ConvertTimeFromUtc(row.Key, tziSite).ToString(LocRM.GetString("DateFormat")),
                    SN1 = v[0], SN2 = v[1], SN3 = v[2], SN4 = v[3], SN5 = v[4], SN6 = v[5],
                    SN7 = v[6], SN8 = v[7], SN9 = v[8], SN10 = v[9], SN11 = v[10], SN12 = v[11],
                });
            }
            return table;
        }
    }
}
