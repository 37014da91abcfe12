/*
 * Lists every control device group with its name and interval, read directly from
 * controlDeviceGroups with no filter. Each row becomes one CTableData, and a null column leaves
 * its property at null or 0. A SQL error is logged and answered with an empty list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using ZALVERO.ReportInterface;
using ServiceLogging;
using System.Diagnostics;
using System.Data;

namespace ZALVERO.ControlDeviceGroupsData
{
    #region Table Data

    /// <summary>
    /// One group row as it is shown to the user.
    /// </summary>
    class CTableData
    {
        public string GroupName { get; set; }
        public int Interval { get; set; }
    }


    #endregion

    /// <summary>
    /// Marked for design-time data binding, with GetTable offered as a select method but not as the
    /// default one.
    /// </summary>
    [DataObject]
    class CControlDeviceGroupsData
    {
        #region DBConnectionTableData Public Methods

        /// <summary>
        /// Funcion para consultar la tabla de grupos de Dispositivos de Control
        /// </summary>
        /// <param name="sDBConnection">contiene el string de la coneccion a la base de datos</param>
        /// <returns> List<CTableData></returns>

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public IList<CTableData> GetTable(string sDBConnection)
        {
            string strconn = string.Empty;

            String strSQL;
            SqlCommand cmdSelect;
            SqlConnection cnnSelect;
            SqlDataReader readerSelect;
            List<CTableData> lstTable = new List<CTableData>();
            try
            {
                strSQL = "SELECT [groupName],[interval]" +
                    "  FROM [dbo].[controlDeviceGroups]";

                using (cnnSelect = new SqlConnection(sDBConnection))
                using (cmdSelect = new SqlCommand(strSQL, cnnSelect))
                {
                    cnnSelect.Open();
                    using (readerSelect = cmdSelect.ExecuteReader())
                    {
                        while (readerSelect.Read())
                        {
                            CTableData dataTable = new CTableData();
                            // Null columns are skipped, so a group with no interval shows 0 and a
                            // group with no name shows null.
                            if (!(readerSelect.IsDBNull(0)))
                                dataTable.GroupName = readerSelect.GetString(0);
                            if (!(readerSelect.IsDBNull(1)))
                                dataTable.Interval = readerSelect.GetInt32(1);
                            lstTable.Add(dataTable);
                        }
                    }
                    
                }
                return lstTable;
            }

            catch (SqlException ex)
            {
                // Only SqlException is caught and logged, with event id 45005. The empty list
                // returned looks the same as an empty table.
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 45005);
                return new List<CTableData>();
            }
        }
    
        #endregion 
    }
}
