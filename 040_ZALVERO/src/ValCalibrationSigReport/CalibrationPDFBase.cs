/*
 * Produces and delivers a calibration due-date PDF in two exported variants that differ only in
 * whether sign-off fields are shown. RunReport lets the base report run first. It then builds the
 * Telerik report and binds its in-service and out-of-service tables to two ObjectDataSources,
 * which call Data.GetTable with outOfService false and true. After filling the translated labels,
 * it renders the PDF, then both emails and saves it, and the run counts as successful if either
 * delivery happened.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Resources;
using ZALVERO.CalibrationData;
using ZALVERO.ReportInterface;
using ServiceLogging;
using Telerik.Reporting;
using Telerik.Reporting.Processing;

namespace ZALVERO.ValCalibrationSigReport
{
    public abstract class CalibrationPDFBase : CTelerikReport, IReportInterface
    {
        /// <summary>
        /// Created in RunReport from the report language stored in the database; every label read
        /// below depends on it.
        /// </summary>
        private ResourceManager LocRM;

        /// <summary>
        /// Controls whether the approved-by, performed-by and comment fields are visible.
        /// </summary>
        public abstract bool ShowSignature { get; }

        protected override void SetTranslationResources(CTranslateHelper translationHelper)
        {
            translationHelper.SetTranslationResource(typeof(CalibrationPDFBase), new[] { "ZALVERO.ValCalibrationSigReport.ValCalibrationSigReportStrings" });
        }

        public override bool RunReport(string dbConnection, int idReport)
        {
            // Nothing is built or delivered when the base run fails.
            if (!base.RunReport(dbConnection, idReport))
            {
                return false;
            }

            try
            {
                this.LocRM = new ReportResourceManager("ZALVERO.ValCalibrationSigReport.ValCalibrationSigReportStrings", typeof(ValCalibrationSigReport).Assembly, ReportSettingsData.GetLanguage(dbConnection));
                // Initialise receives the translated title, so the resource manager must be
                // created before this call.
                base.Initialise(dbConnection, idReport, this.LocRM.GetString("Title"));
                // The customer logo takes precedence over the default report logo when one exists.
                ReportValSigCalibration report = new ReportValSigCalibration(FontHelper.GetSupportedFont(base.TranslationHelper.Language))
                {
                    pictureBoxLogo =
                    {
                        Value = base.IsCustomerLogoExisting ? base.CustomerLogo : base.ReportLogo
                    },
                    pictureBoxFooterLogo =
                    {
                        Value = base.ReportFooterLogo
                    },
                    textBoxWebSite =
                    {
                        Value = base.Website
                    }
                };

                // Parameter names and types must match GetTable's signature, because the data
                // source finds the method by name and binds these values to its arguments.
                ObjectDataSource inServiceDs = new ObjectDataSource();
                inServiceDs.Parameters.Add(new ObjectDataSourceParameter("dbConnection", typeof(string), dbConnection));
                inServiceDs.Parameters.Add(new ObjectDataSourceParameter("idReport", typeof(int), idReport));
                // This false, set against true in the second source, is the only difference
                // between the two tables' data.
                inServiceDs.Parameters.Add(new ObjectDataSourceParameter("outOfService", typeof(bool), false));
                inServiceDs.Parameters.Add(new ObjectDataSourceParameter("start", typeof(DateTime), base.dtStart));
                inServiceDs.Parameters.Add(new ObjectDataSourceParameter("end", typeof(DateTime), base.dtEnd));
                inServiceDs.Parameters.Add(new ObjectDataSourceParameter("siteTimeZone", typeof(TimeZoneInfo), base.tziSite));

                ObjectDataSource outOfServiceDs = new ObjectDataSource();
                outOfServiceDs.Parameters.Add(new ObjectDataSourceParameter("dbConnection", typeof(string), dbConnection));
                outOfServiceDs.Parameters.Add(new ObjectDataSourceParameter("idReport", typeof(int), idReport));
                outOfServiceDs.Parameters.Add(new ObjectDataSourceParameter("outOfService", typeof(bool), true));
                outOfServiceDs.Parameters.Add(new ObjectDataSourceParameter("start", typeof(DateTime), base.dtStart));
                outOfServiceDs.Parameters.Add(new ObjectDataSourceParameter("end", typeof(DateTime), base.dtEnd));
                outOfServiceDs.Parameters.Add(new ObjectDataSourceParameter("siteTimeZone", typeof(TimeZoneInfo), base.tziSite));

                // Both sources point at the Data class and its GetTable method, which runs when
                // the report is processed, not at this point.
                inServiceDs.DataSource = outOfServiceDs.DataSource = typeof(Data);

                report.tableInServiceSensors.DataSource = inServiceDs;
                report.tableOutOfServiceSensors.DataSource = outOfServiceDs;
                inServiceDs.DataMember = outOfServiceDs.DataMember = "GetTable";

                // dtStart and dtEnd are treated as UTC and printed in site local time, while
                // GetTable receives the unconverted values.
                string start = TimeZoneInfo.ConvertTimeFromUtc(base.dtStart, base.tziSite).ToString("dd/MMM/yyyy HH:mm:ss");
                string end = TimeZoneInfo.ConvertTimeFromUtc(base.dtEnd, base.tziSite).ToString("dd/MMM/yyyy HH:mm:ss");

                // An empty site name means the report is for a logical group, so the header
                // switches both its label and its value.
                if (string.IsNullOrWhiteSpace(base.sSite))
                {
                    report.textBoxHD_SiteGroup.Value = this.LocRM.GetString("HDGroup") + ":";
                    report.textBoxSiteGroup.Value = base.group;
                }
                else
                {
                    report.textBoxHD_SiteGroup.Value = this.LocRM.GetString("HDSite") + ":";
                    report.textBoxSiteGroup.Value = base.sSite;
                }
                report.textBoxHD_Title.Value = this.LocRM.GetString("HDTitle") + ":";
                report.textBoxHD_User.Value = this.LocRM.GetString("HDUserName") + ":";
                // Falls back to a translated placeholder when no user is recorded.
                report.textBoxUser.Value = string.IsNullOrWhiteSpace(base.sUser) ? this.LocRM.GetString("Unknown") : base.sUser;
                report.textBoxTitle.Value = base.sReportName;
                // The TimeSpan resource is a format string that takes the start as {0} and the end
                // as {1}.
                report.textBoxRepPeriod.Value = string.Format(this.LocRM.GetString("TimeSpan"), start, end);
                report.textBoxInServiceSensors.Value = this.LocRM.GetString("InServiceSensors");
                report.textBoxOutOfServiceSensors.Value = this.LocRM.GetString("OutOfServiceSensors");
                report.textBoxApprBy.Value = this.LocRM.GetString("ApprovedBy") + ":";
                report.textBoxComment.Value = this.LocRM.GetString("Comment") + ":";
                report.textBoxPerfBy.Value = this.LocRM.GetString("PreformedBy") + ":";
                // The report date is today in the site's time zone, shown as a date only.
                report.textBoxDateStamp.Value = this.LocRM.GetString("HDReportDate") + ": " + TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, base.tziSite).ToString("dd/MMM/yyyy");

                // The Is and Os header boxes share the same texts, so both tables carry identical
                // column titles.
                report.textBoxHD_IsCalDue.Value = report.textBoxHD_OsCalDue.Value = this.LocRM.GetString("HDCalibrationDueDate");
                report.textBoxHD_IsSensorName.Value = report.textBoxHD_OsSensorName.Value = this.LocRM.GetString("HDSensorName");
                report.textBoxHD_IsSerialNo.Value = report.textBoxHD_OsSerialNo.Value = this.LocRM.GetString("HDSerialNumber");

                report.textBoxComment.Visible = this.ShowSignature;
                report.textBoxApprBy.Visible = this.ShowSignature;
                report.textBoxPerfBy.Visible = this.ShowSignature;

                RenderingResult result = base.ExportToPDF(report);

                // Email and save are both attempted with no short-circuit, so a failed email does
                // not stop the save; savedReport ends true if either succeeded.
                bool savedReport = base.EmailReport(result, base.sReportFileName, dbConnection, idReport);
                if (base.TelerikSaveReport(result, base.sReportFileName, base.sUser))
                {
                    savedReport = true;
                }
                if (!savedReport)
                {
                    // Reached only when neither delivery succeeded.
                    CLogIF.WriteEventLogEntry("No File locations or Email addresses found for idReport: " + idReport.ToString(CultureInfo.InvariantCulture) + " in reportDestinations.", EventLogEntryType.Warning, 44005);
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                // Any exception while building, exporting or delivering is logged with event id
                // 35205 and reported as a failed run.
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 35205);
                return false;
            }
        }
    }

    /// <summary>
    /// Exported through MEF as an IReportInterface, with the ReportName metadata value attached to
    /// the export.
    /// </summary>
    [System.ComponentModel.Composition.Export(typeof(IReportInterface))]
    [System.ComponentModel.Composition.ExportMetadata("ReportName", "Calibration Signature Report")]
    public class ValCalibrationSigReport : CalibrationPDFBase
    {
        public override bool ShowSignature
        {
            get { return true; }
        }
    }

    /// <summary>
    /// The same report without the signature block.
    /// </summary>
    [System.ComponentModel.Composition.Export(typeof(IReportInterface))]
    [System.ComponentModel.Composition.ExportMetadata("ReportName", "Calibration Report")]
    public class ValCalibrationReport : CalibrationPDFBase
    {
        public override bool ShowSignature
        {
            get { return false; }
        }
    }
}
