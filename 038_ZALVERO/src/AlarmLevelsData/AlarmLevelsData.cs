/*
 * Reads the alarm levels for one sensor channel from the alarm table and lists each column as a
 * localized caption with a formatted value. Before the query, GetUnitsFromChannel fetches the
 * channel's units so that every real column can be passed through CReport.UnitConversion together
 * with them. Only the first matching row is used, and a placeholder entry is returned when no row
 * exists. Bit columns use the Yes/No text from the ResourceManager. A SQL error is logged and
 * answered with an empty list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using ZALVERO.ReportInterface;
using ServiceLogging;
using System.Diagnostics;
using ZALVERO.WebLogDatabaseTypes;
using System.Resources;

namespace ZALVERO.AlarmLevelsData
{
    #region Table Data

    class AlarmLevelsTableData
    {
        public string Description { get; set; }
        public string Value { get; set; }
    }

    #endregion

    /// <summary>
    /// Marked for design-time data binding, with GetTable offered as a select method but not as the
    /// default one.
    /// </summary>
    [DataObject]
    class CAlarmLevelsData
    {
        #region AlarmLevelsData Public Methods

        /// <summary>
        /// Funcion para consultar la tabla de niveles de alarma
        /// </summary>
        /// <param name="dbConnection">contiene el string de la coneccion a la base de datos</param>
        /// <returns> List<AlarmLevelsTableData></returns>

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public IList<AlarmLevelsTableData> GetTable(string dbConnection, int sensorSerialNo, int channelNo, int idSite, System.Resources.ResourceManager LocRM)
        {
            string strSQL;
            SqlCommand cmdSelect;
            SqlConnection cnnSelect;
            SqlDataReader readerSelect;
            List<AlarmLevelsTableData> lstTable = new List<AlarmLevelsTableData>();
            string sValStrYes = LocRM.GetString("Yes");
            string sValStrNo = LocRM.GetString("No");
            try
            {
                // Runs inside the try and before the alarm query, so a SqlException it raises is
                // logged the same way and also yields an empty list. idSite is used only here and
                // not in the query below.
                ZALVERO.WebLogDatabaseTypes.CommonDataAccess.ParameterUnits units = ZALVERO.ReportInterface.DataAccess.GetUnitsFromChannel(dbConnection, sensorSerialNo, channelNo, idSite);
                strSQL = "";
                // The column order here becomes the order of the returned entries, one entry for
                // each of the twenty columns.
                strSQL = "SELECT  [channelOutOfService] , [globalEnable], [highAlarm], [lowAlarm], [highRange], [lowRange], [rangeAlarmAfterMinutes], [globalRangeEnable], [alarmAfterMinutes], [rateOfChange], [rateOfChangePeriod], [alarmDisableStartTime], [alarmDisableEndTime], [enableOnSunday], [enableOnMonday], [enableOnTuesday], [enableOnWednesday],  [enableOnThursday], [enableOnFriday], [enableOnSaturday] from [dbo].[alarm] where Sensor_sensorSerialNo = @sensorSerialNo and channelNumber = @channelNo";
                using (cnnSelect = new SqlConnection(dbConnection))
                using (cmdSelect = new SqlCommand(strSQL, cnnSelect))
                {
                    cmdSelect.Parameters.AddWithValue("@sensorSerialNo", sensorSerialNo);
                    cmdSelect.Parameters.AddWithValue("@channelNo", channelNo);
                    cnnSelect.Open();
                    using (readerSelect = cmdSelect.ExecuteReader())
                    {
                        // Only the first row is read; any further rows for the same sensor and
                        // channel are ignored.
                        if (readerSelect.Read())
                        {
                            for (int i = 0; i < readerSelect.FieldCount; i++)
                            {
                                AlarmLevelsTableData startTimeAlarmLevelsTableData = new AlarmLevelsTableData();
                                startTimeAlarmLevelsTableData.Description = LocRM.GetString(readerSelect.GetName(i));
                                string s = readerSelect.GetDataTypeName(i);
                                if (s.Equals("real"))
                                {
                                    // The third argument is true only for the rateOfChange column,
                                    // which tells UnitConversion which value is the rate of
                                    // change. The units fetched above go with every real column. A
                                    // null real gives an empty string.
                                    startTimeAlarmLevelsTableData.Value = readerSelect.IsDBNull(i) ? "" : ZALVERO.ReportInterface.CReport.UnitConversion(readerSelect.GetFloat(i), units, readerSelect.GetName(i) == "rateOfChange", null).ToString();
                                }
                                else if (s.Equals("int"))
                                {
                                    startTimeAlarmLevelsTableData.Value = readerSelect.IsDBNull(i) ? "" : readerSelect.GetInt32(i).ToString();
                                }
                                else if (s.Equals("bit"))
                                {
                                    // A null bit column leaves Value null rather than empty.
                                    if (!readerSelect.IsDBNull(i))
                                    {
                                        startTimeAlarmLevelsTableData.Value = readerSelect.GetBoolean(i) ? sValStrYes : sValStrNo;
                                    }
                                }
                                else if (s.Equals("time") || s.Equals("time(0)"))
                                {
                                    startTimeAlarmLevelsTableData.Value = readerSelect.IsDBNull(i) ? (new TimeSpan()).ToString() : readerSelect.GetTimeSpan(i).ToString();
                                }
                                else if (s.Equals("datetime"))
                                {
                                    if (!readerSelect.IsDBNull(i))
                                    {
                                        // Formatted with DateTime.ToString, so the text follows
                                        // the current culture.
                                        startTimeAlarmLevelsTableData.Value = readerSelect.GetDateTime(i).ToString();
                                    }
                                }
                                lstTable.Add(startTimeAlarmLevelsTableData);
                            }
                        }
                        else
                        {
                            // With no row, the list holds one entry whose caption and value are
                            // both the untranslated text Values not set, so a missing alarm record
                            // still shows one line.
                            AlarmLevelsTableData startTimeAlarmLevelsTableData = new AlarmLevelsTableData();
                            startTimeAlarmLevelsTableData.Description = "Values not set";
                            startTimeAlarmLevelsTableData.Value = "Values not set";
                            lstTable.Add(startTimeAlarmLevelsTableData);
                        }
                    }
                }

                return lstTable;
            }

            catch (SqlException ex)
            {
                // Only SqlException is caught. It is logged with event id 45002 and answered with
                // an empty list, not with the placeholder entry above.
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 45002);
                return new List<AlarmLevelsTableData>();
            }
        }
        #endregion
    }
}
