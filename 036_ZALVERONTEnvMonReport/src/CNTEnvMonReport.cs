/*
 * Builds one PDF per sensor configured for a report, covering the year up to the run time, and
 * delivers it by email, to folders, or both. RunReport reads the report's sensors and title, then
 * for each sensor asks ProcNTEnvMasterRep to fill a master report, exports it, reads the report's
 * destinations and sends the result. ProcNTEnvMasterRep links two subreports to ObjectDataSource
 * bindings on StatSummary, then fills their charts through EnvMonChart and EnvPolChart. Those
 * helpers depend on sDBConnection and dtEnd, which RunReport sets first, so RunReport must run
 * before them. The four limit constants only place the charts' marked zones.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using ZALVERO.ReportInterface;
using Telerik.Reporting.Charting;
using Telerik.Reporting.Processing;
using Telerik.Reporting.Drawing;
using ServiceLogging;
using System.Diagnostics;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Globalization;
using System.Security;
using System.Linq;
using Telerik.Reporting;
using Telerik.Reporting.Charting.Styles;


namespace ZALVERO.NTEnvMonReport
{
    /// <summary>
    /// The MEF Export attributes let a host compose this class as an IReportInterface and find it
    /// by its ReportName metadata.
    /// </summary>
    [Export(typeof(IReportInterface))]
    [ExportMetadata("ReportName", "NT Environment Monitoring Report")]
    public class CNTEnvMonReport : CTelerikReport, IReportInterface
    {
        /// <summary>
        /// These limits only set chart marked zones. EnvMonChart uses the humidity pair as a
        /// horizontal band, and EnvPolChart uses all four as a rectangle with humidity on X and
        /// temperature on Y.
        /// </summary>
        public const double LO_LMT_TEMP = 5.0;
        public const double HI_LMT_TEMP = 22.0;
        public const double LO_LMT_HUM = 40.0;
        public const double HI_LMT_HUM = 65.0;

        /// <summary>
        /// RunReport copies its arguments into iReportID and sDBConnection so the chart helpers can
        /// query without taking them as parameters. ob holds the raw scalar from the title lookup.
        /// </summary>
        private int iReportID = 0;
        private Object ob;
        string sDBConnection;

        /// <summary>
        /// No translation entries are registered for this report.
        /// </summary>
        protected override void SetTranslationResources(CTranslateHelper translationHelper)
        {
        }

        /// <summary>
        /// Holds one row of the sensor query. iSensorDBSN is the sensorSerialNo that every
        /// sensordata query filters on.
        /// </summary>
        private class SensorDesc
        {
            public int iSensorDBSN;          
            public string sName;
            public string sSite;
        }

        /// <summary>
        /// Returns false if the base run fails, no sensors are found, a sensor has no destinations,
        /// or any exception is caught. A false from the destination check stops the loop, and
        /// sensors already handled have been sent by then. A failed PDF export is only logged, and
        /// the loop moves on.
        /// </summary>
        public override Boolean RunReport(string sDBConnection, int iReportID)
        {
            if (!base.RunReport(sDBConnection, iReportID)) return false;
            List<string> lRecipients = null;
            List<string> lDirRecipients = null;
            CReportEMail eMail = new CReportEMail(sDBConnection);
            string sBody;
            List<SensorDesc> sensorDescs = new List<SensorDesc>();
            string sServicePath;
            this.sDBConnection = sDBConnection;
            this.iReportID = iReportID;
            // dtEnd is fixed to the current UTC time before Initialise runs. ProcNTEnvMasterRep
            // derives both the one-year window and the date label from it.
            dtEnd = DateTime.UtcNow;

            try
            {
                Initialise(sDBConnection, iReportID, String.Empty);

                //Get sensor & report details
                using (SqlConnection conn = new SqlConnection(sDBConnection))
                {
                    // The comma joins act as inner joins, so a sensor without gridsensor and sites
                    // rows is dropped. A sensor linked to several sites returns one row per site,
                    // so the loop below makes one PDF per sensor-site pair, in sensorOrder order.
                    using (SqlCommand cmd = new SqlCommand("SELECT DISTINCT SN.sensorSerialNo, SN.sensorName, ST.siteName, RS.sensorOrder "
                                                            + "FROM dbo.sensor SN, dbo.reportSettings RS, dbo.gridsensor GS, dbo.sites ST "
                                                            + "WHERE RS.idReport = @idReport"
                                                            + " AND SN.sensorSerialNo = RS.sensorSerialNo AND GS.sensorSerialNo = RS.sensorSerialNo AND ST.idSites = GS.idSites ORDER BY RS.sensorOrder;", conn))
                    {
                        cmd.Parameters.AddWithValue("@idReport", iReportID);
                        conn.Open();
                        using (SqlDataReader dr = cmd.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                SensorDesc sensorDesc = new SensorDesc();
                                // GetInt32 and GetString require an int serial and non-NULL name
                                // and site. A NULL throws, the general catch handles it, and the
                                // whole run returns false.
                                sensorDesc.iSensorDBSN = dr.GetInt32(0);
                                sensorDesc.sName = dr.GetString(1);
                                sensorDesc.sSite = dr.GetString(2);
                                sensorDescs.Add(sensorDesc);
                            }
                        }

                        // With no sensors, the run logs warning 27005 and stops before the title
                        // lookup.
                        if (sensorDescs.Count == 0)
                        {
                            CLogIF.WriteEventLogEntry("No Sensors found for idReport: " + iReportID.ToString(CultureInfo.InvariantCulture) + " in reportSettings.", EventLogEntryType.Warning, 27005);
                            return false;
                        }

                        // The same command and its @idReport parameter are reused on the
                        // still-open connection. The earlier reader is already closed at this
                        // point.
                        cmd.CommandText = "SELECT reportUserTitle FROM dbo.customReports WHERE idReport = @idReport";
                        ob = cmd.ExecuteScalar();

                        // A missing or NULL title falls back to a generated name, e.g. iReportID
                        // 12 gives "NTEnvMonReport12".
                        if (ob == null || ob is DBNull)
                            sReportName = "NTEnvMonReport" + iReportID.ToString(CultureInfo.InvariantCulture);
                        else
                        {
                            sReportName = (String)ob;
                        }
                    }
                }

                foreach (SensorDesc sensorDesc in sensorDescs)
                {
                    // Each sensor gets a new master report, so no chart data carries over between
                    // sensors.
                    ReportNTEnvMonMaster rptStatus = new ReportNTEnvMonMaster(FontHelper.GetSupportedFont(TranslationHelper.Language));
                    this.ProcNTEnvMasterRep(rptStatus, sensorDesc);
                    RenderingResult result = ExportToPDF(rptStatus);

                    // A null export result skips delivery for this sensor only.
                    if (result == null)
                    {
                        CLogIF.WriteEventLogEntry("Error Exporting " + sReportName + "_" + sensorDesc.sName + " to PDF.", EventLogEntryType.Error, 27005);
                    }
                    else
                    {
                        // The recipient lists, user ids and the destinations query are all rebuilt
                        // for every sensor.
                        lRecipients = new List<string>();
                        lDirRecipients = new List<string>();
                        String sEmail;

                        // A non-empty path from ReportFileDir becomes a folder destination, ahead
                        // of any configured ones.
                        sServicePath = ReportFileDir();

                        if (!string.IsNullOrEmpty(sServicePath))
                        {
                            lDirRecipients.Add(sServicePath);
                        }

                        List<int> Users = new List<int>();

                        using (SqlConnection conn = new SqlConnection(sDBConnection))
                        {
                            // The RIGHT JOIN keeps destination rows that match no user. In those
                            // rows userEmail and idUser are NULL and only pathOrEmail counts.
                            using (SqlCommand cmd = new SqlCommand("SELECT userEmail, pathOrEmail, U.idUser FROM dbo.users U RIGHT JOIN reportDestinations RD ON RD.idUser = U.idUser WHERE RD.idReport = @idReport;", conn))
                            {
                                cmd.Parameters.AddWithValue("@idReport", iReportID);
                                conn.Open();
                                using (SqlDataReader dr = cmd.ExecuteReader())
                                {
                                    while (dr.Read())
                                    {
                                        if (!dr.IsDBNull(0))
                                            lRecipients.Add(dr.GetString(0));

                                        if (!dr.IsDBNull(1))
                                        {
                                            sEmail = dr.GetString(1);

                                            if (sEmail == String.Empty)
                                                continue;
                                            else if (sEmail.Length > 6 && sEmail.Contains("@"))
                                                lRecipients.Add(sEmail);
                                            else if (Directory.Exists(sEmail))
                                                lDirRecipients.Add(sEmail);
                                            else
                                                CLogIF.WriteEventLogEntry("Invalid path or email address: " + sEmail + " set for NT Environment Monitoring Report output.", EventLogEntryType.Warning, 27005);
                                        }

                                        if (!dr.IsDBNull(2))
                                            Users.Add(dr.GetInt32(2));
                                    }
                                }
                            }
                        }

                        // This only happens when ReportFileDir also returned nothing. Returning
                        // here ends the run, so later sensors are not processed.
                        if (lRecipients.Count == 0 && lDirRecipients.Count == 0)
                        {
                            CLogIF.WriteEventLogEntry("No File locations or Email addresses found for idReport: " + iReportID.ToString(CultureInfo.InvariantCulture) + " in reportDestinations.", EventLogEntryType.Warning, 27005);
                            return false;
                        }

                        // Removes every character found in cFileInvalid from "report_sensor.". The
                        // trailing dot is kept so the extension can follow it, e.g. report "Lab"
                        // and sensor "S1" give "Lab_S1." and an attachment named "Lab_S1.pdf".
                        string sSanitizedFile = new String((sReportName + "_" + sensorDesc.sName + ".").ToCharArray().Where(c => !cFileInvalid.Contains(c)).ToArray());

                        if (lRecipients.Count > 0)
                        {
                            // The attachment reads from a MemoryStream over the PDF bytes. The
                            // stream is disposed as soon as SendEmail returns.
                            using (MemoryStream ms = new MemoryStream(result.DocumentBytes))
                            {
                                CEmailAttachments attachments = new CEmailAttachments();
                                attachments.Add(ms, sSanitizedFile + result.Extension);

                                sBody = "Automated TELLERA report output for report - " + sReportName + " Sensor -" + sensorDesc.sName + "." + Environment.NewLine + "Please see attached document.";

                                // All collected addresses and user ids go in a single SendEmail
                                // call with a fixed subject, using the site id iIDSite from the
                                // base report.
                                eMail.SendEmail("TELLERA Report", sBody, attachments, lRecipients, Users, iIDSite, false, false);
                            }
                        }

                        if (lDirRecipients.Count > 0)
                        {
                            foreach (string sDir in lDirRecipients)
                            {
                                String sOutputPath;

                                // A separator is added only when the folder lacks one. For example
                                // "D:\Out" and "D:\Out\" both give "D:\Out\Lab_S1." followed by a
                                // yyyyMMddHH stamp, ".", and the extension.
                                if (sDir.EndsWith("\\"))
                                    sOutputPath = sDir + sSanitizedFile + DateTime.UtcNow.ToString("yyyyMMddHH") + "." + result.Extension;
                                else
                                    sOutputPath = sDir + "\\" + sSanitizedFile + DateTime.UtcNow.ToString("yyyyMMddHH") + "." + result.Extension;

                                // FileMode.Create overwrites an existing file. Because the stamp
                                // stops at the UTC hour, a second run within the same hour
                                // replaces the earlier file.
                                using (FileStream fs = new FileStream(sOutputPath, FileMode.Create))
                                {
                                    fs.Write(result.DocumentBytes, 0, result.DocumentBytes.Length);
                                }
                            }
                        }
                    }
                }

                return true;

            }
            catch (Telerik.Reporting.Charting.ChartException ex)
            {
                // Every handler here logs the message under event id 27005 and returns false. SQL
                // errors raised inside the chart helpers never reach these handlers, because the
                // helpers catch them.
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 27005);
                return false;
            }
            catch (IOException ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 27005);
                return false;
            }
            catch (SecurityException ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 27005);
                return false;
            }
            catch (SqlException ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 27005);
                return false;
            }
            catch (Exception ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 27005);
                return false;
            }
        }

        
        /// <summary>
        /// Wires the temperature-humidity and environment subreports into the master report. It
        /// gives both the same window, from one year before dtEnd to SQLDateFlooredEnd, for their
        /// data sources and charts.
        /// </summary>
        private void ProcNTEnvMasterRep(ReportNTEnvMonMaster report, SensorDesc sensorDesc)
        {
            ReportNTEnvTH ntenvTHRep = new ReportNTEnvTH(FontHelper.GetSupportedFont(TranslationHelper.Language));
            ReportNTEnvPol ntenvPolRep = new ReportNTEnvPol(FontHelper.GetSupportedFont(TranslationHelper.Language));
            // The subreport instances are wrapped in InstanceReportSource objects so the master
            // report renders these exact objects, whose charts are filled below.
            InstanceReportSource tempHumSource = new InstanceReportSource();
            tempHumSource.ReportDocument = ntenvTHRep;
            report.subReporttempHum.ReportSource = tempHumSource;
            InstanceReportSource envProlSource = new InstanceReportSource();
            envProlSource.ReportDocument = ntenvPolRep;
            report.subReportEnvPol.ReportSource = envProlSource;

            // At render time the reporting engine calls StatSummary.GetStats by reflection. The
            // ObjectDataSourceParameter names must match that method's parameter names.
            ObjectDataSource objectDataSourceTH = new ObjectDataSource();          
            objectDataSourceTH.DataSource = typeof(StatSummary);
            objectDataSourceTH.DataMember = "GetStats";
            // Both bounds are SQL date strings from base helpers. The same strings are passed to
            // the data sources and to both chart queries, so all parts of the report cover one
            // window.
            string sStartTimeGmt = SQLDateFlooredGmtTime(dtEnd.AddYears(-1));
            string sEndTimeGmt = SQLDateFlooredEnd;
            objectDataSourceTH.Parameters.Add(new ObjectDataSourceParameter("sDBConnection", typeof(string), sDBConnection));
            objectDataSourceTH.Parameters.Add(new ObjectDataSourceParameter("iSensorDBSN", typeof(Int32), sensorDesc.iSensorDBSN));
            objectDataSourceTH.Parameters.Add(new ObjectDataSourceParameter("startTime", typeof(String), sStartTimeGmt));
            objectDataSourceTH.Parameters.Add(new ObjectDataSourceParameter("endTime", typeof(String), sEndTimeGmt));
            // Range is calculated per row as Max minus Min, e.g. Max 21.4 and Min 18.9 give 2.5.
            objectDataSourceTH.CalculatedFields.Add(new CalculatedField("Range", typeof(Double), "=Fields.Max - Fields.Min"));

            ntenvTHRep.DataSource = objectDataSourceTH;

            ObjectDataSource objectDataSourceEP = new ObjectDataSource();
            objectDataSourceEP.DataSource = typeof(StatSummary);
            objectDataSourceEP.DataMember = "GetEvnPolData";
            objectDataSourceEP.Parameters.Add(new ObjectDataSourceParameter("sDBConnection", typeof(string), sDBConnection));
            objectDataSourceEP.Parameters.Add(new ObjectDataSourceParameter("iSensorDBSN", typeof(Int32), sensorDesc.iSensorDBSN));
            objectDataSourceEP.Parameters.Add(new ObjectDataSourceParameter("startTime", typeof(String), sStartTimeGmt));
            objectDataSourceEP.Parameters.Add(new ObjectDataSourceParameter("endTime", typeof(String), sEndTimeGmt));

            ntenvPolRep.DataSource = objectDataSourceEP;

            // The label shows the start and end months in "MMMM yyyy" form, using current-culture
            // month names and taken from dtEnd rather than from the SQL strings.
            ntenvTHRep.textBoxDate.Value = dtEnd.AddYears(-1).ToString("MMMM yyyy") + " - " + dtEnd.ToString("MMMM yyyy");

            ntenvTHRep.textBoxSensor.Value = sensorDesc.sName;
            ntenvTHRep.textBoxSite.Value = sensorDesc.sSite;

            // The charts are filled directly from their own queries, not through the object data
            // sources.
            EnvMonChart(ntenvTHRep.chartTH, sensorDesc.iSensorDBSN, sStartTimeGmt, sEndTimeGmt);
            EnvPolChart(ntenvPolRep.chartEnPol, sensorDesc.iSensorDBSN, sStartTimeGmt, sEndTimeGmt);
        }

        /// <summary>
        /// Clears the X labels and the first two series, sets marked zone 0 to the humidity band,
        /// then plots six-hour buckets. The chart must already define at least two series and one
        /// marked zone, or the indexers throw.
        /// </summary>
        private void EnvMonChart(Chart defChart, int iSensorDBSN, string startTime, string endTime)
        {
            try
            {
                defChart.PlotArea.XAxis.Items.Clear();

                defChart.Series[0].Clear();
                defChart.Series[1].Clear();

                defChart.PlotArea.MarkedZones[0].ValueStartY = LO_LMT_HUM;
                defChart.PlotArea.MarkedZones[0].ValueEndY = HI_LMT_HUM;

                DateTime dtTime;

                using (SqlConnection conn = new SqlConnection(sDBConnection))
                {
                    // Rows are grouped by calendar day and hour/6, which gives four buckets a day
                    // (hours 0–5, 6–11, 12–17, 18–23). The returned captureTime is the bucket's
                    // earliest reading with minutes and seconds removed, e.g. 06:17:42 becomes
                    // 06:00:00. Rows are ordered by that time.
                    using (SqlCommand cmd = new SqlCommand("SELECT ROUND(MAX(channel1_Data), 1),  ROUND(MIN(channel1_Data), 1), ROUND(MAX(channel2_Data), 1), ROUND(MIN(channel2_Data), 1), dateadd(MINUTE, -DATEPART(MINUTE, MIN(captureTime)), dateadd(SECOND, -DATEPART(SECOND, MIN(captureTime)), MIN(captureTime))) as captureTime FROM dbo.sensordata WHERE Sensor_sensorSerialNo = "
                                + "@sensorSerialNo AND captureTime >= @startTime AND captureTime < @endTime GROUP BY DATEPART(YEAR, captureTime), DATEPART(MONTH, captureTime),DATEPART(DAY, captureTime), (DATEPART(HOUR, captureTime)/6) ORDER BY captureTime", conn))
                    {
                        cmd.Parameters.AddWithValue("@sensorSerialNo", iSensorDBSN);
                        cmd.Parameters.AddWithValue("@startTime", (object)startTime ?? DBNull.Value);
                        cmd.Parameters.AddWithValue("@endTime", (object)endTime ?? DBNull.Value);
                        conn.Open();

                        using (SqlDataReader dr = cmd.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                // A bucket is skipped when either channel's maximum is NULL. The
                                // minimums come from the same rows, so they are NULL in exactly
                                // the same cases.
                                if (!dr.IsDBNull(0) && !dr.IsDBNull(2))
                                {

                                    // Each bucket adds two points to each series, the maximums
                                    // first and then the minimums. Each point gets its own X
                                    // label, and the minimum's label uses the bucket time plus 3
                                    // hours (6/2 in integer arithmetic). Because labels show only
                                    // day and month, a bucket starting at 23:00 labels its minimum
                                    // with the next day.
                                    defChart.Series[0].AddItem(dr.GetDouble(0));
                                    defChart.Series[1].AddItem(dr.GetDouble(2));

                                    dtTime = dr.GetDateTime(4);
                                    defChart.PlotArea.XAxis.AddItem(dtTime.ToString("dd-MMM"));

                                    defChart.Series[0].AddItem(dr.GetDouble(1));
                                    defChart.Series[1].AddItem(dr.GetDouble(3));

                                    dtTime = dtTime.AddHours(6 / 2);
                                    defChart.PlotArea.XAxis.AddItem(dtTime.ToString("dd-MMM"));
                                }
                            }
                        }
                    }
                }

                // Labels are thinned once there are more than 20 items. For example 365 days × 4
                // buckets × 2 points = 2920 items gives LabelStep 292, which shows about ten
                // labels.
                if (defChart.PlotArea.XAxis.Items.Count > 20)
                {
                    defChart.PlotArea.XAxis.LabelStep = defChart.PlotArea.XAxis.Items.Count / 10;
                }
            }
            catch (SqlException ex)
            {
                // SQL errors are only logged here, under 27010. The chart keeps whatever points
                // were already added, and RunReport still exports the report.
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 27010);
            }

        }

        /// <summary>
        /// Draws a scatter of channel extremes per six-hour bucket inside a marked rectangle
        /// spanning 40–65 on X and 5–22 on Y. Only the first series is cleared. Order does not
        /// matter for the points, so the query has no ORDER BY.
        /// </summary>
        private void EnvPolChart(Chart defChart, int iSensorDBSN, string startTime, string endTime)
        {
            try
            {
                defChart.PlotArea.MarkedZones[0].ValueEndX = HI_LMT_HUM;
                defChart.PlotArea.MarkedZones[0].ValueEndY = HI_LMT_TEMP;
                defChart.PlotArea.MarkedZones[0].ValueStartX = LO_LMT_HUM;
                defChart.PlotArea.MarkedZones[0].ValueStartY = LO_LMT_TEMP;

                defChart.Series[0].Clear();

                using (SqlConnection conn = new SqlConnection(sDBConnection))
                {
                    using (SqlCommand cmd = new SqlCommand("SELECT ROUND(MAX(channel1_Data), 1),  ROUND(MIN(channel1_Data), 1), ROUND(MAX(channel2_Data), 1), ROUND(MIN(channel2_Data), 1) FROM dbo.sensordata WHERE Sensor_sensorSerialNo = "
                                                            + "@sensorSerialNo AND captureTime >= @startTime AND captureTime < @endTime GROUP BY DATEPART(YEAR, captureTime), DATEPART(MONTH, captureTime),DATEPART(DAY, captureTime), (DATEPART(HOUR, captureTime)/6) ", conn))
                    {
                        cmd.Parameters.AddWithValue("@sensorSerialNo", iSensorDBSN);
                        cmd.Parameters.AddWithValue("@startTime", (object)startTime ?? DBNull.Value);
                        cmd.Parameters.AddWithValue("@endTime", (object)endTime ?? DBNull.Value);
                        conn.Open();

                        using (SqlDataReader dr = cmd.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                if (!dr.IsDBNull(0) && !dr.IsDBNull(2))
                                {
                                    // Each bucket gives two points, with channel2 on X and
                                    // channel1 on Y: the two maximums together, then the two
                                    // minimums. The paired extremes may come from different
                                    // readings within the bucket.
                                    defChart.Series[0].Items.Add(new ChartSeriesItem(dr.GetDouble(2), dr.GetDouble(0)));
                                    defChart.Series[0].Items.Add(new ChartSeriesItem(dr.GetDouble(3), dr.GetDouble(1)));
                                }
                            }
                        }
                    }
                }
            }
            catch (SqlException ex)
            {
                // SQL errors are logged under 27011 and leave the chart partly filled.
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 27011);
            }
        }

    }



    /// <summary>
    /// Row shape with units and max, mean and min values. Its Max and Min property names match the
    /// fields the Range expression reads.
    /// </summary>
    internal class StatSummaryData
    {
        public string ChanUnits { get; set; }
        public double Max { get; set; }
        public double Mean { get; set; }
        public double Min { get; set; }
    }

    /// <summary>
    /// Row shape for a limit check: a description, an in-spec count, and lower and upper limits
    /// held as strings.
    /// </summary>
    internal class EnvPolData
    {
        public string DescLmt { get; set; }
        public int LmtInSpec { get; set; }
        public string LowerLmt { get; set; }
        public string UpperLmt { get; set; }
    }
}
