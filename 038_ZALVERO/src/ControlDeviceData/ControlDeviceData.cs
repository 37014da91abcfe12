/*
 * Lists every control device with its type, network address and port, together with the names of
 * the group, site and hardware service it belongs to. GetTable runs one unfiltered query with left
 * joins and maps each row to a CTableData. A property keeps its default value when its column is
 * null. A SQL error is logged and answered with an empty list.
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

namespace ZALVERO.ControlDeviceData
{
    #region Table Data

    /// <summary>
    /// One device row. Group, Sites and HardwareServices hold names taken from the joins, not ids.
    /// </summary>
    class CTableData
    {
        public string ControlDeviceName { get; set; }
        public CONTROLDEVICETYPE ControlDeviceType { get; set; }
        public string CDIPAddress { get; set; }
        public int CDListeningPortNo { get; set; }
        public string Group { get; set; }
        public string Sites { get; set; }
        public string HardwareServices { get; set; }
    }


    #endregion

    /// <summary>
    /// Marked for design-time data binding, with GetTable offered as a select method but not as the
    /// default one.
    /// </summary>
    [DataObject]
    class CControlDeviceData
    {
        #region DBConnectionTableData Public Methods

        /// <summary>
        /// Funcion para consultar la tabla de Dispositivos de Control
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
                // The LEFT JOINs keep a device even when its idGroup, idSites or
                // idHardwareServices has no match; the name columns then read as null.
                strSQL = "SELECT [controlDeviceName],[controlDeviceType],[cdIpAddress],[cdListeningPortNo]," +
                    "[groupName],[siteName],[hardwareServiceName] "  +
                    "FROM [dbo].[controldevice] as cd LEFT JOIN [dbo].[controlDeviceGroups] cdg on cd.idGroup = cdg.idGroup" +
                    " LEFT JOIN [dbo].[sites] sites on cd.idSites = sites.idSites LEFT JOIN [dbo].[hardwareservices] hws on cd.idHardwareServices = hws.idHardwareServices";
                using (cnnSelect = new SqlConnection(sDBConnection))
                using (cmdSelect = new SqlCommand(strSQL, cnnSelect))
                {
                    cnnSelect.Open();
                    using (readerSelect = cmdSelect.ExecuteReader())
                    {
                        while(readerSelect.Read())
                        {
                            CTableData dataTable = new CTableData();
                            // Each column is read only when it is not null. A missing value keeps
                            // the default: null for the strings, and 0 for the port and the device
                            // type.
                            if(!(readerSelect.IsDBNull(0))) 
                                dataTable.ControlDeviceName =   readerSelect.GetString(0);
                            if (!(readerSelect.IsDBNull(1))) 
                                dataTable.ControlDeviceType = (CONTROLDEVICETYPE)readerSelect.GetInt32(1);
                            if (!(readerSelect.IsDBNull(2)))
                                dataTable.CDIPAddress = readerSelect.GetString(2);
                            if (!(readerSelect.IsDBNull(3)))
                                dataTable.CDListeningPortNo = readerSelect.GetInt32(3);
                            if (!(readerSelect.IsDBNull(4)))
                                dataTable.Group = readerSelect.GetString(4);
                            if (!(readerSelect.IsDBNull(5)))
                                dataTable.Sites = readerSelect.GetString(5);
                            if (!(readerSelect.IsDBNull(6)))
                                dataTable.HardwareServices = readerSelect.GetString(6);
                            lstTable.Add(dataTable);
                        }
                    }
                    
                }
                return lstTable;
            }

            catch (SqlException ex)
            {
                // Only SqlException is caught; it is logged with event id 45004, and other
                // failures reach the caller.
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 45004);
                return new List<CTableData>();
            }
        }

        #endregion
    }
}
