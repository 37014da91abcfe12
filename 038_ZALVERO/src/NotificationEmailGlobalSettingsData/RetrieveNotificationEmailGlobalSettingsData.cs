/*
 * Reads the rows of notificationEmailGlobalSettings into CTableData objects for display. Text and
 * boolean columns are copied as they are. The two TLS mode columns hold integer codes, which are
 * compared with TlsOption members and replaced by localized text from the ResourceManager passed
 * in as LocRM. A code that matches none of the listed members becomes the "NotSet" resource text,
 * while a NULL column leaves the property null, so the two cases differ for a caller. On a
 * SqlException the message goes to the event log and an empty list is returned.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using ZALVERO.WebLogDatabaseTypes;
using ZALVERO.EmailClient;
using System.Resources;
namespace ZALVERO.NotificationEmailGlobalSettingsData
{
    internal class CTableData
    {
        public string SMTPServer { get; set; }
        public string FromAddress { get; set; }
        public string BCCAddress { get; set; }
        public string SMTPUsername { get; set; }
        /// <summary>
        /// HeartbeatEnable and ReceiveIMAP stay false when their columns are NULL.
        /// </summary>
        public bool HeartbeatEnable { get; set; }
        public bool ReceiveIMAP { get; set; }
        /// <summary>
        /// ReceiveOverSSL and SMTPOverSSL hold display text taken from LocRM, not the stored
        /// integer code.
        /// </summary>
        public string ReceiveOverSSL { get; set; }
        public string ReceiveServer { get; set; }
        public string ReceiveUsername { get; set; }
        public string SMTPOverSSL { get; set; }
    }


    [System.ComponentModel.DataObject]
    internal class CNotificationEmailGlobalSettingsData
    {
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select)]
        public IList<CTableData> GetTable(string sDBConnection, System.Resources.ResourceManager LocRM)
        {
            string selectSql = string.Empty;
            SqlCommand cmd;
            SqlConnection sqlConn;
            SqlDataReader dRdr;
            IList<CTableData> dataList = new List<CTableData>();

            try
            {
                // There is no WHERE clause, so every row of the table becomes one CTableData.
                selectSql = "SELECT [SMTPServer],[fromAddress],[BCCAddress],[SMTPUsername],[heartbeatEnable],[receiveIMAP],[receiveOverSSL],[receiveServer],[receiveUsername],[SMTPOverSSL] FROM [dbo].[notificationEmailGlobalSettings]";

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
                                                                          
                                // Each column is tested with IsDBNull before its typed getter,
                                // because the typed getters throw on NULL values.
                                if (!dRdr.IsDBNull(0))
                                {
                                    row.SMTPServer = dRdr.GetString(0);
                                }


                                if (!dRdr.IsDBNull(1))
                                {
                                    row.FromAddress = dRdr.GetString(1);
                                }


                                if (!dRdr.IsDBNull(2))
                                {
                                    row.BCCAddress = dRdr.GetString(2);
                                }


                                if (!dRdr.IsDBNull(3))
                                {
                                    row.SMTPUsername = dRdr.GetString(3);
                                }

                                if (!dRdr.IsDBNull(4))
                                {
                                    row.HeartbeatEnable = dRdr.GetBoolean(4);
                                }

                                if (!dRdr.IsDBNull(5))
                                {
                                    row.ReceiveIMAP = dRdr.GetBoolean(5);
                                }

                                // Both codes are TlsOption values: receiving has no STARTTLS
                                // choice, sending has one.
                                if (!dRdr.IsDBNull(6))
                                {
                                    // Receive codes are checked against Off, On and Auto only. For
                                    // example, a stored code equal to TlsOption.StartTls falls
                                    // through to the "NotSet" text here, although the send column
                                    // below gives it its own label.
                                    int dRdrVal = dRdr.GetInt32(6);
                                    string val = "";

                                    if (dRdrVal == (int)TlsOption.Off)
                                    {
                                        val = LocRM.GetString("ReceiveEmailOverSSL_Disabled");
                                    }
                                    else if (dRdrVal == (int)TlsOption.On)
                                    {
                                        val = LocRM.GetString("ReceiveEmailOverSSL_Enabled");
                                    }
                                    else if (dRdrVal == (int)TlsOption.Auto)
                                    {
                                        val = LocRM.GetString("ReceiveEmailOverSSL_Auto");
                                    }
                                    else
                                    {
                                        val = LocRM.GetString("NotSet");
                                    }

                                    row.ReceiveOverSSL = val;
                                }

                                if (!dRdr.IsDBNull(7))
                                {
                                    row.ReceiveServer = dRdr.GetString(7);
                                }

                                if (!dRdr.IsDBNull(8))
                                {
                                    row.ReceiveUsername = dRdr.GetString(8);
                                }

                                if (!dRdr.IsDBNull(9))
                                {
                                    // Uses the same scheme as the receive column, with StartTls as
                                    // a fourth named code. The labels come from different resource
                                    // keys, such as SendEmailOverSSL_ConnectWithSSL for On.
                                    int dRdrVal = dRdr.GetInt32(9);
                                    string val = "";

                                    if (dRdrVal == (int)TlsOption.Off)
                                    {
                                        val = LocRM.GetString("SendEmailOverSSL_Disabled");
                                    }
                                    else if (dRdrVal == (int)TlsOption.On)
                                    {
                                        val = LocRM.GetString("SendEmailOverSSL_ConnectWithSSL");
                                    }
                                    else if (dRdrVal == (int)TlsOption.Auto)
                                    {
                                        val = LocRM.GetString("SendEmailOverSSL_Auto");
                                    }
                                    else if (dRdrVal == (int)TlsOption.StartTls)
                                    {
                                        val = LocRM.GetString("SendEmailOverSSL_StartTLS");
                                    }
                                    else
                                    {
                                        val = LocRM.GetString("NotSet");
                                    }

                                    row.SMTPOverSSL = val;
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
                // Returning a fresh empty list makes a failed read look the same as an empty
                // settings table.
                ServiceLogging.CLogIF.WriteEventLogEntry(sqle.Message, System.Diagnostics.EventLogEntryType.Error, (int)APPLICATIONTAGS.PDF_DESIGN_RETRIEVE_NOTIFICATION_EMAIL_SETTING);
                return new List<CTableData>();
            }
        }
    }
}
