/*
 * Lists the settings of the database logger service: its port name, its port number and the data
 * listening port. GetTable reads every row of dbloggerservice and maps each one to a CTableData. A
 * property keeps its default value when its column is null. A SQL error is logged with event id
 * 45007 and answered with an empty list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using ZALVERO.ReportInterface;
using ServiceLogging;
using System.Diagnostics;
using System.Data;
using ZALVERO.WebLogDatabaseTypes;

namespace ZALVERO.DBLoggerServiceData
{
    #region Table Data

    /// <summary>
    /// DataListenPortNo is filled from the notionDataListenPortNo column.
    /// </summary>
    class CTableData
    {
        public string DBLoggerPortName { get; set; }
        public int DBLoggerPortNo { get; set; }
        public int DataListenPortNo { get; set; }
    }


    #endregion

    /// <summary>
    /// Marked for design-time data binding, with GetTable offered as a select method but not as the
    /// default one.
    /// </summary>
    [DataObject]
    class CDBLoggerServiceData
    {
        #region CDBLoggerServiceData Public Methods

        /// <summary>
        /// Funcion para consultar la tabla del servicio de registro en base de datos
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
                strSQL = "SELECT [dbLoggerPortName],[dbLoggerPortNo],[notionDataListenPortNo]" +
                    "FROM [dbo].[dbloggerservice]";
                using (cnnSelect = new SqlConnection(sDBConnection))
                using (cmdSelect = new SqlCommand(strSQL, cnnSelect))
                {
                    cnnSelect.Open();
                    using (readerSelect = cmdSelect.ExecuteReader())
                    {
                        // Every row is returned, not only the first, so a table with several rows
                        // yields several entries.
                        while (readerSelect.Read())
                        {
                            CTableData dataTable = new CTableData();
                            // Null columns are skipped, so a missing port number shows as 0 and a
                            // missing name as null.
                            if (!(readerSelect.IsDBNull(0)))
                                dataTable.DBLoggerPortName = readerSelect.GetString(0);
                            if (!(readerSelect.IsDBNull(1)))
                                dataTable.DBLoggerPortNo = readerSelect.GetInt32(1);
                            if (!(readerSelect.IsDBNull(2)))
                                dataTable.DataListenPortNo = readerSelect.GetInt32(2);
                            lstTable.Add(dataTable);
                        }
                    }
                    
                }
                return lstTable;
            }

            catch (SqlException ex)
            {
                // Only SqlException is caught. The empty list it returns looks the same as an
                // empty dbloggerservice table.
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 45007);
                return new List<CTableData>();
            }
        }

        #endregion 
    }
}
