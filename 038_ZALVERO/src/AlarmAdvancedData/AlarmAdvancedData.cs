/*
 * Reads the advanced alarm settings of one sensor from advancealarmproperties and turns every
 * column of every matching row into a localized caption and a text value for display. GetTable
 * opens its own connection on each call, so no state is kept between calls. The ResourceManager
 * supplies the column captions and the Yes/No text for bit columns. The SQL type name of each
 * column decides how its value is formatted. A SQL error is written to the event log and answered
 * with an empty list.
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


namespace ZALVERO.AlarmAdvancedData
{
    #region Table Data

    /// <summary>
    /// One display row: a localized caption and a value that is already formatted as text.
    /// </summary>
    class AlarmAdvancedTableData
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
    class CAlarmAdvancedData
    {
        #region AlarmAdvancedData Public Methods

        /// <summary>
        /// Funcion para consultar la tabla de propiedades avanzadas de alarma
        /// </summary>
        /// <param name="sDBConnection">contiene el string de la coneccion a la base de datos</param>
        /// <returns> List<AlarmAdvancedTableData></returns>

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public IList<AlarmAdvancedTableData> GetTable(string sDBConnection,string sensorSerialNo, System.Resources.ResourceManager LocRM)
        {
            string strconn = string.Empty;

            String strSQL = string.Empty;
            SqlCommand cmdSelect;
            SqlConnection cnnSelect;
            SqlDataReader readerSelect;
            List<AlarmAdvancedTableData> lstTable = new List<AlarmAdvancedTableData>();
            // Looked up once before the loop so that every bit column reuses the same Yes/No
            // captions.
            string sValStrYes = LocRM.GetString("Yes");
            string sValStrNo = LocRM.GetString("No");
            try
            {
                strSQL = "SELECT  [elapsedTimeWarning], [alarmReactivationTime], [autoReset], [digitalEnable] from [dbo].[advancealarmproperties] where sensorSerialNo = @sensorSerialNo";
                using (cnnSelect = new SqlConnection(sDBConnection))
                using (cmdSelect = new SqlCommand(strSQL, cnnSelect))
                {
                    // The serial number is sent as a command parameter and is not pasted into the
                    // SQL text.
                    cmdSelect.Parameters.AddWithValue("@sensorSerialNo", sensorSerialNo.ToString(CultureInfo.InvariantCulture));
                    cnnSelect.Open();
                    using (readerSelect = cmdSelect.ExecuteReader())
                    {
                        // Every matching row is read, and each row adds one entry per selected
                        // column. One row gives four entries and two rows give eight, with nothing
                        // marking where one row ends.
                        while (readerSelect.Read())
                        {
                            for (int i = 0; i < readerSelect.FieldCount; i++)
                            {
                                AlarmAdvancedTableData alarmAdvancedTableData = new AlarmAdvancedTableData();
                                // The caption is the resource whose key is the column name, e.g.
                                // elapsedTimeWarning. ResourceManager.GetString yields null when
                                // it has no such key.
                                alarmAdvancedTableData.Description = LocRM.GetString(readerSelect.GetName(i));
                                // The SQL type name chooses the formatting branch below. A type
                                // that no branch matches leaves Value null.
                                string s = readerSelect.GetDataTypeName(i);
                                if (s.Equals("real"))
                                {
                                    alarmAdvancedTableData.Value = readerSelect.IsDBNull(i) ? "" : readerSelect.GetFloat(i).ToString();
                                }
                                else if (s.Equals("int"))
                                {
                                    alarmAdvancedTableData.Value = readerSelect.IsDBNull(i) ? "" : readerSelect.GetInt32(i).ToString();
                                }
                                else if (s.Equals("bit"))
                                {
                                    // A null bit column leaves Value null rather than empty.
                                    if (!readerSelect.IsDBNull(i))
                                    {
                                        alarmAdvancedTableData.Value = readerSelect.GetBoolean(i) ? sValStrYes : sValStrNo;
                                    }
                                }
                                else if (s.Equals("time"))
                                {
                                    // A null time column is shown as a zero TimeSpan, 00:00:00,
                                    // instead of a blank.
                                    alarmAdvancedTableData.Value = readerSelect.IsDBNull(i) ? (new TimeSpan()).ToString() : readerSelect.GetTimeSpan(i).ToString();
                                }
                                else if (s.Equals("datetime"))
                                {
                                    if (!readerSelect.IsDBNull(i))
                                    {
                                        // Formatted with DateTime.ToString, so the text follows
                                        // the current culture. A null datetime leaves Value null.
                                        alarmAdvancedTableData.Value = readerSelect.GetDateTime(i).ToString();
                                    }
                                }
                                lstTable.Add(alarmAdvancedTableData);
                            }
                        }
                    }
                }
                return lstTable;
            }

            catch (SqlException ex)
            {
                // Only SqlException is caught, so other failures, such as a failed cast, reach the
                // caller. The empty list returned here looks the same as the result for a sensor
                // with no row.
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 45001);
                return new List<AlarmAdvancedTableData>();
            }
        }
        #endregion
    }
}
