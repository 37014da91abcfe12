/*
 * Reads the filter limits, maxValue and minValue, set for one channel of one sensor and returns
 * them as localized caption/value pairs. Every matching row adds one entry per column, and only
 * real columns get a value. When no row matches, a single Values not set entry is returned
 * instead. A SQL error is logged with event id 45011 and answered with an empty list.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using ZALVERO.ReportInterface;
using ServiceLogging;
using System.Diagnostics;
using ZALVERO.WebLogDatabaseTypes;
using System.Resources;
using System.Globalization;

namespace ZALVERO.FiltersData
{
    /// <summary>
    /// Marked for design-time data binding, with GetTable offered as a select method but not as the
    /// default one.
    /// </summary>
    [DataObject]
    class CFiltersData
    {
        #region CFiltersData Public Methods

        /// <summary>
        /// Funcion para consultar la tabla de Valores de Filtro
        /// </summary>
        /// <param name="sDBConnection">contiene el string de la coneccion a la base de datos</param>
        /// <returns> List<FiltersTableData></returns>

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public IList<FiltersTableData> GetTable(string sDBConnection,string sensorSerialNo, string channelNo, ResourceManager LocRM)
        {
            string strSQL;
            SqlCommand cmdSelect;
            SqlConnection cnnSelect;
            SqlDataReader readerSelect;
            List<FiltersTableData> lstTable = new List<FiltersTableData>();
            string sValStrYes = LocRM.GetString("Yes");
            string sValStrNo = LocRM.GetString("No");
            try
            {
                strSQL = "";
                strSQL = "SELECT [maxValue],[minValue] from [dbo].[filter] where Sensor_sensorSerialNo = @sensorSerialNo and channelNumber = @channelNo";
                using (cnnSelect = new SqlConnection(sDBConnection))
                using (cmdSelect = new SqlCommand(strSQL, cnnSelect))
                {
                    cmdSelect.Parameters.AddWithValue("@sensorSerialNo", sensorSerialNo.ToString(CultureInfo.InvariantCulture));
                    cmdSelect.Parameters.AddWithValue("@channelNo", channelNo.ToString(CultureInfo.InvariantCulture));
                    cnnSelect.Open();
                    using (readerSelect = cmdSelect.ExecuteReader())
                    {
                        // HasRows is checked first so that an empty result gives the placeholder
                        // entry. Two matching rows would give four entries.
                        if (readerSelect.HasRows)
                        {
                            while (readerSelect.Read())
                            {
                                for (int i = 0; i < readerSelect.FieldCount; i++)
                                {
                                    FiltersTableData startTimeFilterTableData = new FiltersTableData();
                                    // The caption is the resource named by the column, maxValue or
                                    // minValue. A missing key gives null.
                                    startTimeFilterTableData.Description = LocRM.GetString(readerSelect.GetName(i));
                                    // Only real columns are formatted, so a column of any other
                                    // type leaves Value null. A null real shows as an empty
                                    // string; e.g. 12.5 shows as 12.5, formatted in the current
                                    // culture.
                                    if (readerSelect.GetDataTypeName(i).Equals("real"))
                                    {
                                        startTimeFilterTableData.Value = readerSelect.IsDBNull(i) ? "" : readerSelect.GetFloat(i).ToString();
                                    }
                                    lstTable.Add(startTimeFilterTableData);
                                }
                            }
                        }
                        else
                        {
                            // Both the caption and the value are the untranslated text Values not
                            // set.
                            FiltersTableData startTimeFilterTableData = new FiltersTableData();
                            startTimeFilterTableData.Description = "Values not set";
                            startTimeFilterTableData.Value= "Values not set";
                            lstTable.Add(startTimeFilterTableData);
                        }
                    }
                }

                return lstTable;
            }

            catch(SqlException ex)
            {
                // Only SqlException is caught. The empty list returned here differs from the
                // placeholder entry that stands for no row.
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 45011);
                return new List<FiltersTableData>();
            }
        }
        #endregion
    }
}
