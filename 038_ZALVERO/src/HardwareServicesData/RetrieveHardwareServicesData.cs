/*
 * Reads every hardware service, together with its DB logger port name, into a list of CTableData
 * rows. The query inner-joins hardwareservices to dbloggerservice, so a service whose
 * idDbLoggerService has no matching logger row is left out. Each NULL column leaves the matching
 * property at its default, giving null text, port 0 or AcceptLegacy false. A SqlException is
 * written to the event log and turns into an empty list.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using ZALVERO.WebLogDatabaseTypes;

namespace ZALVERO.HardwareServicesData
{
    internal class CTableData
    {
        public string HardwareServiceName { get; set; }
        public string HWServiceIpAddress { get; set; }
        public int HWServicePortNo { get; set; }
        public bool AcceptLegacy { get; set; }
        /// <summary>
        /// Filled from the dbLoggerPortName column of dbloggerservice.
        /// </summary>
        public string DBLoggerService { get; set; }

    }

    [System.ComponentModel.DataObject]
    internal class CHardwareServicesData
    {
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select)]
        public IList<CTableData> GetTable(string sDBConnection)
        {
            string selectSql = string.Empty;
            SqlCommand cmd;
            SqlConnection sqlConn;
            SqlDataReader dRdr;
            IList<CTableData> dataList = new List<CTableData>();

            try
            {
                // Column order here fixes the ordinals used below: 0 is the name, 1 the IP
                // address, 2 the port, 3 the legacy flag and 4 the logger port name.
                selectSql = "SELECT [hardwareServiceName],[hwServiceIpAddress],[hwServicePortNo],[acceptLegacy],[dbLoggerPortName] " +
                            "FROM [dbo].[hardwareservices] as hwserv INNER JOIN [dbo].dbloggerservice AS dbloggerserv ON hwserv.idDbLoggerService = dbloggerserv.idDbLoggerService";

                using (sqlConn = new SqlConnection(sDBConnection))
                {
                    using (cmd = new SqlCommand(selectSql, sqlConn))
                    {
                        sqlConn.Open();

                        using (dRdr = cmd.ExecuteReader())
                        {
                            while (dRdr.Read())
                            {
                                CTableData row = new CTableData();
                                                                    
                                if (!dRdr.IsDBNull(0))
                                {
                                    row.HardwareServiceName = dRdr.GetString(0);
                                }


                                if (!dRdr.IsDBNull(1))
                                {
                                    row.HWServiceIpAddress = dRdr.GetString(1);
                                }

                                if (!dRdr.IsDBNull(2))
                                {
                                    // A NULL port leaves HWServicePortNo at 0, which cannot be
                                    // told apart from a stored 0.
                                    row.HWServicePortNo = dRdr.GetInt32(2);
                                }

                                if (!dRdr.IsDBNull(3))
                                {
                                    // A NULL flag reads as false.
                                    row.AcceptLegacy = dRdr.GetBoolean(3);
                                }

                                if (!dRdr.IsDBNull(4))
                                {
                                    row.DBLoggerService = dRdr.GetString(4);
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
                // The caller only receives an empty list; any rows read before the error are
                // discarded.
                ServiceLogging.CLogIF.WriteEventLogEntry(sqle.Message, System.Diagnostics.EventLogEntryType.Error, (int)APPLICATIONTAGS.PDF_DESIGN_RETRIEVE_HARDWARE_SERVICE);
                return new List<CTableData>();
            }
        }
    }
}
