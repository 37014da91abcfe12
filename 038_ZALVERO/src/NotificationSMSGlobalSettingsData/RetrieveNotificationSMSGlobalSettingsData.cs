/*
 * Reads every row of notificationSMSGlobalSettings into CTableData objects holding the heartbeat
 * flag, the heartbeat time and the SMS unit band. NULL columns leave defaults, and the heartbeat
 * time is set explicitly to a zero TimeSpan. A SqlException is written to the event log and yields
 * an empty list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using ZALVERO.WebLogDatabaseTypes;

namespace ZALVERO.NotificationSMSGlobalSettingsData
{
    internal class CTableData
    {
        public bool HeartbeatEnable { get; set; }
        /// <summary>
        /// Read from the heartbeatTime column; it is zero when that column is NULL.
        /// </summary>
        public TimeSpan HeartbeatTime { get; set; }
        /// <summary>
        /// Filled from the zalveroSmsUnitBand column and stays 0 when it is NULL.
        /// </summary>
        public int IMCSMSUnitBand { get; set; }

    }


    [System.ComponentModel.DataObject]
    internal class CNotificationSMSGlobalSettingsData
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
                selectSql = "SELECT [heartbeatEnable],[heartbeatTime],[zalveroSmsUnitBand] FROM [dbo].[notificationSMSGlobalSettings]";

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
                                    // A NULL heartbeat flag leaves HeartbeatEnable false.
                                    row.HeartbeatEnable = dRdr.GetBoolean(0);
                                }


                                if (!dRdr.IsDBNull(1))
                                {
                                    // GetTimeSpan expects a SQL time column; any other type throws
                                    // InvalidCastException, which the SqlException handler below
                                    // does not catch.
                                    row.HeartbeatTime = dRdr.GetTimeSpan(1);
                                }
                                else
                                {
                                    // new TimeSpan(0, 0, 0) equals default(TimeSpan), so this
                                    // gives the same value as leaving the property untouched.
                                    row.HeartbeatTime = new TimeSpan(0, 0, 0);
                                }

                                if (!dRdr.IsDBNull(2))
                                {
                                    row.IMCSMSUnitBand = dRdr.GetInt32(2);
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
                // Rows read before the failure are discarded, and the caller receives an empty
                // list.
                ServiceLogging.CLogIF.WriteEventLogEntry(sqle.Message, System.Diagnostics.EventLogEntryType.Error, (int)APPLICATIONTAGS.PDF_DESIGN_RETRIEVE_NOTIFICATION_SMS_SETTING);
                return new List<CTableData>();
            }
        }
    }
}
