/*
 * Builds a PDF of one sensor's readings over the report period, then emails it, saves it, or both.
 * The abstract base does all the work in RunReport, and the two exported subclasses differ only in
 * whether the performed-by, approved-by and comments boxes are shown. RunReport first lets the
 * base class run and initialise, and caps the period at one year. It then fills the layout header
 * and reads the first sensor row configured for the report along with its channels. Next it embeds
 * a sub-report whose table pulls rows from CData.GetTable, and fills up to four channel header
 * cells before exporting and delivering. Any failure is logged under event id 60005 and reported
 * as false.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using ZALVERO.ReportInterface;
using ServiceLogging;
using Telerik.Reporting;
using Telerik.Reporting.Processing;

using ZALVERO.ValSingleSensorDataPDFReport;

namespace ZALVERO.ValSingleSensorDataPDFSigReport
{
    /// <summary>
    /// Shared report logic; a concrete report only has to say whether the signature boxes appear.
    /// </summary>
    public abstract class SingleSensorDataPDFReportBase : CTelerikReport, IReportInterface
    {
        /// <summary>
        /// Read near the end of RunReport to set the visibility of the three signature boxes.
        /// </summary>
        public abstract bool ShowSignature { get; }

        protected override void SetTranslationResources(CTranslateHelper translationHelper)
        {
            // The same resource base name is passed to the data source as LocRM, so the two
            // strings must stay in step.
            translationHelper.SetTranslationResource(GetType().Assembly,
                                       "ZALVERO.ValSingleSensorDataPDFSigReport.ValSingleSensorDataPDFSigReportStrings");
        }

        public override Boolean RunReport(string sDBConnection, int iReportID)
        {
            Boolean bReportGenerated;
            // If the base run fails, this returns false without writing its own event log entry.
            if (!base.RunReport(sDBConnection, iReportID))
            {
                return false;
            }

            try
            {
                int iField;
                RenderingResult telResult;
                ReportValSingleSensorDataSig item;
                CSensorDesc sensor;
                string sStartTime;
                string sEndTime;

                SubReport rprt_data = null;
                InstanceReportSource isrc_data = null;
                ReportSensorDataTable rpt_data = null;
                // dtStart, dtEnd, tziSite, sUser, sSite and sReportName are used after this call,
                // so it has to come first.
                base.Initialise(sDBConnection, iReportID, TranslationHelper.Translate("Title"));

                // A span over 365 days ends one calendar year after dtStart; a 400-day request
                // shrinks to 365 or 366 days. A span of exactly 365 days is left as is.
                DateTime customEndDate = dtStart.AddYears(1);
                if ((dtEnd - dtStart) > TimeSpan.FromDays(365))
                {
                    dtEnd = customEndDate;
                }

                // Convert utc to site date time
                sStartTime = TimeZoneInfo.ConvertTimeFromUtc(dtStart, tziSite).ToString("dd/MMM/yyyy HH:mm:ss");
                // Both times are formatted after the cap, so the header shows the period actually
                // queried, in a fixed pattern rather than a translated one.
                sEndTime = TimeZoneInfo.ConvertTimeFromUtc(dtEnd, tziSite).ToString("dd/MMM/yyyy HH:mm:ss");

                //Load Reports Layout Summary
                item = new ReportValSingleSensorDataSig(
                    FontHelper.GetSupportedFont(TranslationHelper.Language));

                item.textBoxHD_Title.Value = TranslationHelper.Translate("HDTitle") + ": ";
                item.textBoxHD_User.Value = TranslationHelper.Translate("HDUser") + ": ";

                item.textBoxTitle.Value = sReportName;
                // A customer logo, when present, replaces the default report logo.
                item.pictureBoxLogo.Value = IsCustomerLogoExisting ? CustomerLogo : ReportLogo;
                item.pictureBoxFooterLogo.Value = ReportFooterLogo;
                item.textBoxWebSite.Value = Website;
                item.textBoxUser.Value = sUser;
                item.textBoxSite.Value = string.Format(TranslationHelper.Translate("HDSite"), sSite);
                // The stamp is the current UTC time shown in the site's zone, in the translated
                // "RepDate" pattern.
                item.textBoxDateStamp.Value = string.Format(TranslationHelper.Translate("HDReportDate"),
                 TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, tziSite).ToString(TranslationHelper.Translate("RepDate")));
                item.textBoxRepPeriod.Value = string.Format(TranslationHelper.Translate("HDReportPeriod"),
                                                sStartTime, sEndTime);

                // The labels are always filled; whether they show is decided by ShowSignature
                // further down.
                item.textBoxApprBy.Value = TranslationHelper.Translate("BXApprovedBy");
                item.textBoxComment.Value = TranslationHelper.Translate("BXComments");
                item.textBoxPerfBy.Value = TranslationHelper.Translate("BXPerformedBy");

                // Get the list of sensor from the report settings that we want to get values for

                using (SqlConnection cnCnn = new SqlConnection(sDBConnection))
                {
                    // The report id is written into the SQL as an invariant-culture integer, and
                    // the ordering text from ReportOrderArguments decides which sensor row comes
                    // first.
                    using (SqlCommand cmSql = new SqlCommand(@"
SELECT RS.sensorSerialNo, SN.sensorName, SN.idSensorType
FROM dbo.reportSettings RS
JOIN dbo.Sensor SN ON RS.sensorSerialNo = SN.sensorSerialNo
WHERE idReport = " + iReportID.ToString(CultureInfo.InvariantCulture) + DataAccess.ReportOrderArguments(dbConnection, iReportID), cnCnn))
                    {
                        cnCnn.Open();

                        using (SqlDataReader srdResult = cmSql.ExecuteReader())
                        {
                            // No configured sensor means no report: false is returned with no log
                            // entry, and the using blocks close the reader and connection.
                            if (!srdResult.Read())
                            {
                                return false;
                            }

                            // Only the first row is used. The constructor takes serial number
                            // (column 0), sensor type (column 2), then name (column 1).
                            sensor = new CSensorDesc(
                                srdResult.GetInt32(0), srdResult.GetInt32(2), srdResult.GetString(1));

                            // Get the channel list for the report
                            sensor.Channels = DataReportHelper.GetSensorUnitParameters(sDBConnection, sensor.SensorDBSN);
                        }
                    }
                }

                iField = 0;

                // The data table is a separate report hosted in a SubReport inside the detail
                // section of the main layout.
                rprt_data = new SubReport();
                isrc_data = new InstanceReportSource();
                rpt_data = new ReportSensorDataTable(FontHelper.GetSupportedFont(TranslationHelper.Language));
                rprt_data.Anchoring = AnchoringStyles.Top;
                isrc_data.ReportDocument = rpt_data;
                rprt_data.ReportSource = isrc_data;
                item.detail.Items.Add(rprt_data);

                //Configures the Sub-report with a datasource, parameters and header datetime

                rpt_data.textBoxHD_Date.Value = TranslationHelper.Translate("HDRDateTime");

                ObjectDataSource ods_data = new ObjectDataSource();

                // Telerik calls GetTable on CData at render time and matches the parameters added
                // below to its arguments by name.
                ods_data.DataSource = typeof(CData);

                ods_data.DataMember = "GetTable";


                ods_data.Parameters.Add(new Telerik.Reporting.ObjectDataSourceParameter("sDBConnection", typeof(System.String), sDBConnection));
                // The sensor object carries its channel list, so GetTable sees the same channels
                // as the headers built below.
                ods_data.Parameters.Add(new Telerik.Reporting.ObjectDataSourceParameter("SensorDesc", typeof(CSensorDesc), sensor));
                ods_data.Parameters.Add(new Telerik.Reporting.ObjectDataSourceParameter("dtStart", typeof(System.DateTime), this.dtStart));
                ods_data.Parameters.Add(new Telerik.Reporting.ObjectDataSourceParameter("dtEnd", typeof(System.DateTime), this.dtEnd));
                ods_data.Parameters.Add(new Telerik.Reporting.ObjectDataSourceParameter("tziSite", typeof(System.TimeZoneInfo), this.tziSite));
                ods_data.Parameters.Add(new Telerik.Reporting.ObjectDataSourceParameter("idSite", typeof(System.Int32), this.iIDSite));
                // Lets GetTable translate text with this report's own resource strings.
                ods_data.Parameters.Add(new Telerik.Reporting.ObjectDataSourceParameter("LocRM", typeof(System.Resources.ResourceManager), TranslationHelper.GetTranslationResource(GetType(), "ZALVERO.ValSingleSensorDataPDFSigReport.ValSingleSensorDataPDFSigReportStrings")));

                rpt_data.table1.DataSource = ods_data;

                //Tidies up header rows if insufficient data present
                iField = 1;

                // Each header shows the sensor name, the channel key, and the units, or the
                // parameter name when the units are blank.
                foreach (KeyValuePair<int, CHANNELDESC> iPair in sensor.Channels)
                {
                    string value = string.Format(TranslationHelper.Translate("HDRField"), sensor.Name, iPair.Key.ToString(),
                        string.IsNullOrWhiteSpace(iPair.Value.sUnits) ? iPair.Value.SParametre : iPair.Value.sUnits);
                    ((TextBox)rpt_data.table1.Items["textBoxHD_Ch" + iField.ToString(CultureInfo.InvariantCulture)]).Value = value;
                    iField++;
                }

                // Cells left unused are padded up to cell 4: with two channels, cells 3 and 4 get
                // the "NA" text.
                while (iField <= 4)
                {
                    ((TextBox)rpt_data.table1.Items["textBoxHD_Ch" + iField.ToString(CultureInfo.InvariantCulture)]).Value = TranslationHelper.Translate("NA");
                    iField++;
                }
                // The one point where the two exported reports differ.
                item.textBoxPerfBy.Visible = ShowSignature;
                item.textBoxApprBy.Visible = ShowSignature;
                item.textBoxComment.Visible = ShowSignature;

                telResult = base.ExportToPDF(item);
                // Email goes first, and the result then counts as delivered if either the email or
                // the save succeeds.
                bReportGenerated = EmailReport(telResult, sReportName, sDBConnection, iReportID);

                if (TelerikSaveReport(telResult, sReportName, sUser))
                { // Save the file in the locations specified in the ReportDestination
                    // At least one location for the file
                    bReportGenerated = true;
                }

                if (!bReportGenerated)
                {
                    // Logged as a warning when neither route delivered the file, and the run then
                    // counts as failed.
                    CLogIF.WriteEventLogEntry(@"No File locations or Email addresses found for idReport: " + iReportID.ToString(CultureInfo.InvariantCulture) + @" in reportDestinations.", EventLogEntryType.Warning, 60005);
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (ArgumentException ex)
            {
                // All three handlers do the same thing: log the message under id 60005 and return
                // false.
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 60005);
                return false;
            }
            catch (SqlException ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 60005);
                return false;
            }
            catch (Exception ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 60005);
                return false;
            }
        }
    }


    /// <summary>
    /// Found through MEF as an IReportInterface under the given ReportName; this one hides the
    /// signature boxes.
    /// </summary>
    [Export(typeof(IReportInterface))]
    [ExportMetadata("ReportName", "Single Sensor Data PDF Report")]
    public class SingleSensorDataPDFReport : SingleSensorDataPDFReportBase
    {
        public override bool ShowSignature
        {
            get
            {
                return false;
            }
        }
    }

    /// <summary>
    /// Same report as above, but with the performed-by, approved-by and comments boxes visible.
    /// </summary>
    [Export(typeof(IReportInterface))]
    [ExportMetadata("ReportName", "Single Sensor Data PDF Signature Report")]
    public class SingleSensorDataPDFSigReport : SingleSensorDataPDFReportBase
    {
        public override bool ShowSignature
        {
            get
            {
                return true;
            }
        }
    }
}
