/*
 * Builds a list for one site that pairs each grid name with a text list of the sensors in that
 * grid. GetTable runs an outer query for the distinct grids linked to the site through gridsensor.
 * For every grid row it opens a second connection and runs an inner query for that grid's sensors.
 * The sensors are joined into one string holding a newline, the physical ID, a colon and the name
 * for each sensor, and the final comma is trimmed. On a SqlException the message goes to the event
 * log and an empty list is returned, so callers cannot tell a failure from a site with no grids.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using ZALVERO.WebLogDatabaseTypes;
using System.Resources;

namespace ZALVERO.GridSensorData
{
    internal class GridSensorTableData
    {
        public string GridName { get; set; }
        public string SensorNames { get; set; }
        
    }

    [System.ComponentModel.DataObject]
    internal class CGridSensorData
    {
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select)]
        public IList<GridSensorTableData> GetTable(string sDBConnection, 
                                                int siteID,
                                                System.Resources.ResourceManager LocRM)
        {
            string selectSql = string.Empty;

            IList<GridSensorTableData> dataList = new List<GridSensorTableData>();
                        
            try
            {
                // siteID is an int formatted with the invariant culture, so only digits reach the
                // WHERE clause; for example, 42 gives "where si.idSites = 42".
                selectSql = string.Format("SELECT distinct g.idGrid, g.gridName "
                                                  + "FROM [dbo].[gridsensor] AS gs "
                                                  + "LEFT JOIN dbo.sites AS si ON gs.idSites = si.idSites "
                                                  + "LEFT JOIN [dbo].[grid] AS g ON gs.idGrid = g.idGrid "
                                                  + "where si.idSites = {0}", siteID.ToString(System.Globalization.CultureInfo.InvariantCulture));

                using (SqlConnection sqlConn = new SqlConnection(sDBConnection))
                {
                    using (SqlCommand cmd = new SqlCommand(selectSql, sqlConn))
                    {
                        sqlConn.Open();

                        using (SqlDataReader dRdr = cmd.ExecuteReader())
                        {
                            while (dRdr.Read())
                            {
                                // A grid row whose name is NULL is still added, with GridName left
                                // null.
                                GridSensorTableData row = new GridSensorTableData();
                                if (!dRdr.IsDBNull(1))
                                {
                                    row.GridName = dRdr.GetString(1);
                                }
                                // Column 0 is idGrid. When it is NULL no sensor query runs, and
                                // SensorNames stays null rather than empty.
                                if (!dRdr.IsDBNull(0))
                                {
                                    string sensName = "";

                                    // A separate connection is needed because the outer reader is
                                    // still open on sqlConn, and a SqlConnection without multiple
                                    // active result sets allows only one open reader at a time.
                                    using (SqlConnection sqlConn1 = new SqlConnection(sDBConnection))
                                    {
                                        sqlConn1.Open();

                                        // Reusing selectSql does not affect the outer query,
                                        // because its SqlCommand already took its text before the
                                        // loop started.
                                        selectSql = string.Format("SELECT DISTINCT [physical_ID], [sensorName] "
                                                            + "FROM [dbo].[sensor] AS s "
                                                            + "LEFT JOIN [dbo].[gridsensor] gs ON s.sensorSerialNo = gs.sensorSerialNo "
                                                            + "where gs.idGrid = {0}", dRdr.GetInt32(0).ToString(System.Globalization.CultureInfo.InvariantCulture));

                                        using (SqlCommand cmd1 = new SqlCommand(selectSql, sqlConn1))
                                        {

                                            using (SqlDataReader dRdr1 = cmd1.ExecuteReader())
                                            {
                                                while (dRdr1.Read())
                                                {
                                                    // Sensors with a NULL physical_ID are skipped, so a
                                                    // grid can list fewer sensors than are linked to it.
                                                    if (!dRdr1.IsDBNull(0))
                                                    {
                                                        // Example: sensors 12 "Temp A" and 15 "Hum B" build
                                                        // "\n12: Temp A,\n15: Hum B,", which is trimmed
                                                        // below to "\n12: Temp A,\n15: Hum B".
                                                        sensName = sensName + "\n" + dRdr1.GetInt32(0).ToString() + ": " + dRdr1.GetString(1) + ",";
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // If every sensor of a grid has a NULL physical_ID, sensName
                                    // stays empty and is stored as it is.
                                    row.SensorNames = sensName.Length > 0 ? sensName.Remove(sensName.Length - 1) : sensName;
                                }

                                dataList.Add(row);
                            }
                        }
                    }
                }

                return dataList;
            }
            catch (SqlException sqle)
            {
                // Only SqlException is caught, and other exception types pass to the caller; rows
                // gathered before the error are dropped.
                ServiceLogging.CLogIF.WriteEventLogEntry(sqle.Message, System.Diagnostics.EventLogEntryType.Error, (int)APPLICATIONTAGS.PDF_DESIGN_RETRIEVE_GRID_SENSOR);
                return new List<GridSensorTableData>();
            }
        }
    }
}
