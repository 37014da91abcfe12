/*
 * Builds a min/max/average PDF report for the sensors configured on a report ID, then emails it
 * and saves it. RunReport first calls the base RunReport and Initialise, then fills the header
 * text boxes of a ReportValMinMaxSig. It then reads the report's sensors with their channels and
 * spreads them over ReportMinMaxDataTable subreports, whose rows come from an ObjectDataSource
 * calling GetTable on CData. Subclasses supply only ShowSignature, which decides whether the
 * sign-off boxes appear. Exceptions raised in the main body are written to the event log, and the
 * method returns false.
 */
using ZALVERO.MinMaxPDFReport;
using ZALVERO.ReportInterface;
using ServiceLogging;
using ZALVERO.WebLogDatabaseTypes;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace ZALVERO.ValMinMaxPDFSigReport
{
    public abstract class MinMaxPDFReportBase : CTelerikReport, IReportInterface
    {
        /// <summary>
        /// Suffix for a SELECT whose column list comes before it: rows for sensor {0} in [{1}, {2})
        /// are grouped into quarter-hour buckets, and each bucket is labelled by its earliest
        /// captureTime rounded down, e.g. 10:37:42 loses 42 seconds to 10:37:00, then 37 % 15 = 7
        /// minutes to 10:30:00.
        /// </summary>
        protected const string WEEK_QUERY = ", dateadd(MINUTE, -(DATEPART(MINUTE, MIN(captureTime)) % 15), dateadd(SECOND, -DATEPART(SECOND, MIN(captureTime)), MIN(captureTime))) as captureTime " +
            "FROM dbo.sensordata " +
            "WHERE Sensor_sensorSerialNo = {0} " +
            "AND captureTime >= '{1}' " +
            "AND captureTime < '{2}' " +
            "GROUP BY DATEPART(YEAR, captureTime), DATEPART(MONTH, captureTime), DATEPART(DAY, captureTime), DATEPART(HOUR, captureTime), (DATEPART(MINUTE, captureTime)/15) " +
            "ORDER BY captureTime";

        /// <summary>
        /// Read once, after all tables are built, to set the visibility of the performed-by,
        /// approved-by and comment boxes; true shows them.
        /// </summary>
        public abstract bool ShowSignature { get; }

        protected override void SetTranslationResources(CTranslateHelper translationHelper)
        {
            translationHelper.SetTranslationResource(typeof(MinMaxPDFReportBase), "ZALVERO.ValMinMaxPDFSigReport.ValMinMaxPDFSigReportStrings");
        }

        public override bool RunReport(string sdbConnection, int reportID)
        {
            // When the base run refuses, nothing is built, logged or sent here.
            if (!base.RunReport(sdbConnection, reportID))
            {
                return false;
            }

            bool bSuccess;
            Telerik.Reporting.Processing.RenderingResult result;
            ReportValMinMaxSig report;
            List<CSensorDesc> sensorDescs = new List<CSensorDesc>();
            try
            {
                // The "{0}" left in the title format is passed on to Initialise for it to fill.
                Initialise(sdbConnection, reportID, TranslationHelper.Translate("Title") + " - {0}");
                // Get data for report
                // Default to a year if more than a year
                if (dtEnd - dtStart > TimeSpan.FromDays(365))
                {
                    // Caps the span at one year from the start, e.g. 1 Jan 2020 to 1 Mar 2021
                    // becomes 1 Jan 2020 to 1 Jan 2021.
                    dtEnd = dtStart.AddYears(1);
                }
                // Site-local times are only printed in the period line; the data source still
                // receives the UTC dtStart and dtEnd together with tziSite.
                DateTime dtSiteStart = TimeZoneInfo.ConvertTimeFromUtc(dtStart, tziSite);
                DateTime dtSiteEnd = TimeZoneInfo.ConvertTimeFromUtc(dtEnd, tziSite);

                report = new ReportValMinMaxSig(FontHelper.GetSupportedFont(TranslationHelper.Language));
                report.textBoxHD_Title.Value = TranslationHelper.Translate("HDTitle") + ": ";
                report.textBoxHD_User.Value = TranslationHelper.Translate("HDUser") + ": ";
                report.textBoxTitle.Value = RemoveIllegalCharacters(sReportName);
                report.pictureBoxLogo.Value = IsCustomerLogoExisting ? CustomerLogo : ReportLogo;
                report.pictureBoxFooterLogo.Value = ReportFooterLogo;
                report.textBoxWebSite.Value = Website;
                report.textBoxUser.Value = sUser;
                report.textBoxDateStamp.Value = string.Format(TranslationHelper.Translate("HDReportDate") + ": {0}", TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, tziSite).ToString(TranslationHelper.Translate("DateFormat")));
                report.textBoxRepPeriod.Value = string.Format(TranslationHelper.Translate("HDReportPeriod") + ": " + TranslationHelper.Translate("PeriodFormat"), dtSiteStart.ToString("dd/MMM/yyyy HH:mm:ss"), dtSiteEnd.ToString("dd/MMM/yyyy HH:mm:ss"));
                report.textBoxApprBy.Value = TranslationHelper.Translate("BXApprovedBy") + ": ";
                report.textBoxComment.Value = TranslationHelper.Translate("BXComments") + ": ";
                report.textBoxPerfBy.Value = TranslationHelper.Translate("BXPerformedBy") + ": ";
                // A blank site name means the report covers a group, so the label and value switch
                // to the group.
                if (string.IsNullOrWhiteSpace(sSite))
                {
                    report.textBoxHD_SiteGroup.Value = TranslationHelper.Translate("HDGroup") + ": ";
                    report.textBoxSiteGroup.Value = group;
                }
                else
                {
                    report.textBoxHD_SiteGroup.Value = TranslationHelper.Translate("HDSite") + ": ";
                    report.textBoxSiteGroup.Value = sSite;
                }

                // Reads serial number, name and sensor type for every sensor of this report; the
                // clause from ReportOrderArguments is appended after WHERE and decides the sensor
                // order, which is also the column order in the tables.
                using (SqlConnection connection = new SqlConnection(sdbConnection))
                using (SqlCommand command = new SqlCommand("SELECT RS.sensorSerialNo, SN.sensorName, SN.idSensorType " +
                        "FROM dbo.reportSettings RS " +
                        "JOIN dbo.Sensor SN ON RS.sensorSerialNo = SN.sensorSerialNo " +
                        "WHERE idReport = " + reportID.ToString(CultureInfo.InvariantCulture) + DataAccess.ReportOrderArguments(sdbConnection, reportID), connection))
                {
                    connection.Open();

                    using (SqlDataReader dt = command.ExecuteReader())
                    {
                        while (dt.Read())
                        {
                            // Columns are read in query order (0 serial, 1 name, 2 type), but the
                            // constructor takes serial, type, name.
                            CSensorDesc desc = new CSensorDesc(dt.GetInt32(0), dt.GetInt32(2), dt.GetString(1));
                            // Channels are loaded per sensor while the reader is still open, and
                            // their count decides how many columns the sensor needs below.
                            desc.Channels = DataReportHelper.GetSensorUnitParameters(sdbConnection, desc.SensorDBSN);
                            sensorDescs.Add(desc);
                        }

                        int iSensor = 0;
                        SubReport subReport = null;
                        InstanceReportSource instanceReportSource = null;
                        ReportMinMaxDataTable table = null;
                        List<CSensorDesc> subList = null;
                        // Uses 15-minute granularity when the report has none stored.
                        ReportGranularity gran = DataAccess.GetReportGranularity(sdbConnection, reportID, new ReportGranularity(ReportGranularity.Type.Minute, 15));
                        foreach (CSensorDesc sensor in sensorDescs)
                        {
                            // Create a new table for the first sensor or when the sensor's columns would no longer fit in the current table
                            if (iSensor == 0 || iSensor + sensor.Channels.Count * 3 > 13)
                            {
                                // A table holds header boxes SN1 to SN12, three per channel, and
                                // iSensor is the next free index. Example: a 2-channel sensor
                                // starts a table at 1 and uses SN1-SN6; a second 2-channel sensor
                                // gives 7 + 6 = 13, not over 13, so it uses SN7-SN12; a following
                                // 1-channel sensor gives 13 + 3 = 16 and opens a new table.
                                subList = new List<CSensorDesc>();
                                subReport = new SubReport();
                                instanceReportSource = new InstanceReportSource();
                                table = new ReportMinMaxDataTable(FontHelper.GetSupportedFont(TranslationHelper.Language));

                                subReport.Anchoring = AnchoringStyles.Top;
                                instanceReportSource.ReportDocument = table;
                                subReport.ReportSource = instanceReportSource;

                                report.detail.Items.Add(subReport);

                                // Set Header stuff
                                table.textBoxHD_Date.Value = TranslationHelper.Translate("HDDateTime");

                                ObjectDataSource objectDataSource1 = new ObjectDataSource();
                                objectDataSource1.DataSource = typeof(ZALVERO.ValMinMaxPDFReport.CData);
                                objectDataSource1.DataMember = "GetTable";

                                objectDataSource1.Parameters.Add(new ObjectDataSourceParameter("dbConnection", typeof(string), sdbConnection));
                                // subList is handed to the data source while still empty; this
                                // sensor and any later ones that fit are added to the same list
                                // afterwards.
                                objectDataSource1.Parameters.Add(new ObjectDataSourceParameter("SensorDescs", typeof(List<CSensorDesc>), subList));
                                objectDataSource1.Parameters.Add(new ObjectDataSourceParameter("dtStart", typeof(DateTime), dtStart));
                                objectDataSource1.Parameters.Add(new ObjectDataSourceParameter("dtEnd", typeof(DateTime), dtEnd));
                                objectDataSource1.Parameters.Add(new ObjectDataSourceParameter("tziSite", typeof(TimeZoneInfo), tziSite));
                                objectDataSource1.Parameters.Add(new ObjectDataSourceParameter("idSite", typeof(int), iIDSite));
                                // Gives GetTable the resources registered for this report type in
                                // SetTranslationResources, so its strings match the header
                                // language.
                                objectDataSource1.Parameters.Add(new ObjectDataSourceParameter("LocRM", typeof(System.Resources.ResourceManager), TranslationHelper.GetTranslationResource(this.GetType(), typeof(ValMinMaxPDFSigReportStrings).FullName)));
                                objectDataSource1.Parameters.Add(new ObjectDataSourceParameter("granularity", typeof(ReportGranularity), gran));
                                table.table1.DataSource = objectDataSource1; // Reference to the datasource in the Report itself
                                // Resets the column counter so the new table's headers start at
                                // SN1.
                                iSensor = 1;
                            }
                            subList.Add(sensor);

                            // Each channel fills three consecutive header boxes labelled min, max
                            // and average. The counter advances after each box, so the next
                            // channel or sensor continues at the next free index.
                            foreach (var sensorChannel in sensor.Channels)
                            {
                                // Add Header
                                string id = string.Format("{0} " + TranslationHelper.Translate("HDField") + ": {1} {2}", sensor.Name, sensorChannel.Key.ToString(), string.IsNullOrWhiteSpace(sensorChannel.Value.sUnits) ? sensorChannel.Value.SParametre : sensorChannel.Value.sUnits);
                                ((TextBox)table.table1.Items["textBoxHD_SN" + iSensor.ToString(CultureInfo.InvariantCulture)]).Value = string.Format("{0} " + TranslationHelper.Translate("HDMin"), id);
                                iSensor++;
                                ((TextBox)table.table1.Items["textBoxHD_SN" + iSensor.ToString(CultureInfo.InvariantCulture)]).Value = string.Format("{0} " + TranslationHelper.Translate("HDMax"), id);
                                iSensor++;
                                ((TextBox)table.table1.Items["textBoxHD_SN" + iSensor.ToString(CultureInfo.InvariantCulture)]).Value = string.Format("{0} " + TranslationHelper.Translate("HDAvg"), id);
                                iSensor++;
                            }
                        }
                    }
                }

                // Applied after layout, so both variants build identical tables and differ only in
                // these boxes.
                report.textBoxPerfBy.Visible = ShowSignature;
                report.textBoxApprBy.Visible = ShowSignature;
                report.textBoxComment.Visible = ShowSignature;

                result = ExportToPDF(report); // Export the report
                // Emailing and saving are both attempted; the report counts as delivered if either
                // succeeds.
                bSuccess = EmailReport(result, sReportName, sdbConnection, reportID); // Email the report to the required addresses
                if (TelerikSaveReport(result, sReportName, sUser))
                {
                    bSuccess = true;
                }

                // Reached only when neither an email nor a save succeeded, which the warning
                // attributes to no destinations being set for the report.
                if (!bSuccess)
                {
                    CLogIF.WriteEventLogEntry("No File locations or Email addresses found for idReport: " + reportID.ToString(CultureInfo.InvariantCulture) + " in reportDestinations.", System.Diagnostics.EventLogEntryType.Warning, 57005);
                    return false;
                }

                return true;
            }
            catch (ArgumentException ex)
            {
                // Argument errors are logged under the same event id, 57005, as the warning above,
                // and the report counts as failed.
                CLogIF.WriteEventLogEntry(ex.Message, System.Diagnostics.EventLogEntryType.Error, 57005);
                return false;
            }
            catch (SqlException ex)
            {
                // Database errors, from the sensor query or the channel lookups, are logged the
                // same way and end the run with false.
                CLogIF.WriteEventLogEntry(ex.Message, System.Diagnostics.EventLogEntryType.Error, 57005);
                return false;
            }
            catch (Exception ex)
            {
                // Any other exception from building, exporting, emailing or saving is logged and
                // the run returns false instead of throwing.
                CLogIF.WriteEventLogEntry(ex.Message, System.Diagnostics.EventLogEntryType.Error, 57005);
                return false;
            }
        }
    }
}
