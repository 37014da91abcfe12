/*
 * Lists the calibration values stored for one channel of one sensor, joining the calibration data
 * to its description text, its sensor properties and its channel type. Each row that has a
 * description becomes one caption/value pair, captioned through the ResourceManager and ordered by
 * sensor property id. A numeric value is used when present, and the alternate text value is the
 * fallback. A SQL error is logged and answered with an empty list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using ZALVERO.ReportInterface;
using ServiceLogging;
using System.Diagnostics;
using System.Data;
using System.Resources;
using System.Globalization;

namespace ZALVERO.CalibrationData
{
    #region Table Data

    class CalibrationTableData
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
    class CCalibrationData
    {
        #region CalibrationData Public Methods

        /// <summary>
        /// Funcion para consultar la tabla de datos de calibracion
        /// </summary>
        /// <param name="sDBConnection">contiene el string de la coneccion a la base de datos</param>
        /// <returns> List<CalibrationTableData></returns>

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public IList<CalibrationTableData> GetTable(string sDBConnection,string sensorSerialNo,string channelNo, System.Resources.ResourceManager LocRM)
        {
            string strconn = string.Empty;

            String strSQL;
            SqlCommand cmdSelect;
            SqlConnection cnnSelect;
            SqlDataReader readerSelect;
            List<CalibrationTableData> lstTable = new List<CalibrationTableData>();
            try
            {
                strSQL = "";
                // All joins are inner joins, so a calibration row whose property or channel number
                // has no match in sensorproperties or channeltype is dropped. The columns are read
                // below by position; position 0 is selected but not read.
                strSQL = "SELECT CD.[idCalibrationDescription], CDS.description, [value], [alternateValue] FROM" +
                " [dbo].[calibrationdata] as CD JOIN dbo.calibrationdescription CDS ON CD.idCalibrationDescription = CDS.idCalibrationDescription JOIN dbo.sensorproperties SP ON SP.idSensorProperties = CD.idSensorProperties JOIN [dbo].channeltype as CT on CD.channelNo = CT.idChannelType where Sensor_sensorSerialNo = @sensorSerialNo and CD.channelNo = @channelNo order by SP.idSensorProperties";
                using (cnnSelect = new SqlConnection(sDBConnection))
                using (cmdSelect = new SqlCommand(strSQL, cnnSelect))
                {
                    cmdSelect.Parameters.AddWithValue("@sensorSerialNo", sensorSerialNo.ToString(CultureInfo.InvariantCulture));
                    cmdSelect.Parameters.AddWithValue("@channelNo", channelNo.ToString(CultureInfo.InvariantCulture));
                    cnnSelect.Open();
                    using (readerSelect = cmdSelect.ExecuteReader())
                    {
                        while (readerSelect.Read())
                        {
                            // A row without a description is skipped entirely and adds nothing to
                            // the list.
                            if (!(readerSelect.IsDBNull(1)))
                            {
                                CalibrationTableData calibrationTableData = new CalibrationTableData();
                                // The description text itself is the resource key. GetString
                                // returns null for a key the ResourceManager does not hold.
                                calibrationTableData.Description = LocRM.GetString(readerSelect.GetString(1));
                                // The float in column 2 wins when it is present; e.g. 1.5 shows as
                                // 1.5, formatted in the current culture. Otherwise the
                                // alternateValue text is used, and an empty string when that is
                                // also null.
                                if (!readerSelect.IsDBNull(2))
                                    calibrationTableData.Value = readerSelect.GetFloat(2).ToString();
                                else
                                {
                                    calibrationTableData.Value = readerSelect.IsDBNull(3) ? "" : readerSelect.GetString(3);
                                }
                                lstTable.Add(calibrationTableData);
                            }
                        }
                    }


                }
                return lstTable;
            }

            catch (SqlException ex)
            {
                // Only SqlException is caught; it is logged with event id 45003 and an empty list
                // is returned.
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 45003);
                return new List<CalibrationTableData>();
            }
        }

        #endregion
    }
}
