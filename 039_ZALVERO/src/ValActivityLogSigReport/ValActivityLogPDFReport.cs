/*
 * Builds the activity log PDF in Telerik Reporting and delivers it by email and to saved files.
 * After base setup succeeds, RunReport loads this report's string resources, creates the layout
 * with a font for the language, and binds the table to CData.GetTable through an object data
 * source. The data source gets the base class's site, time window and time zone. It fills the
 * labels, shows or hides the signature boxes through ShowSignature, renders, then emails and
 * saves. The two exported subclasses differ only in ShowSignature.
 */
using System;
using System.ComponentModel.Composition;
using System.Data.SqlClient;
using ZALVERO.ReportInterface;
using ServiceLogging;
using Telerik.Reporting;
using Telerik.Reporting.Processing;

namespace ZALVERO.ValActivityLogSigReport
{
    /// <summary>
    /// Shared report logic; subclasses decide only whether signature fields appear.
    /// </summary>
    public abstract class ActivityLogPDFBase : CTelerikReport, IReportInterface
    {
        /// <summary>
        /// Controls the visibility of the comment, approved-by and performed-by boxes.
        /// </summary>
        public abstract bool ShowSignature { get; }

        /// <summary>
        /// RunReport fetches the resources with the same type and base name, so the two must stay
        /// identical.
        /// </summary>
        protected override void SetTranslationResources(CTranslateHelper translationHelper)
        {
            translationHelper.SetTranslationResource(typeof(ActivityLogPDFBase), 
                new string[] { "ZALVERO.ValActivityLogSigReport.ValActivityLogSigReportStrings" });
        }

        /// <summary>
        /// Returns true when at least one delivery succeeds. Any failure is logged under event ID
        /// 44005 and returns false.
        /// </summary>
        public override bool RunReport(string dbConnection, int reportID)
        {
            if (!base.RunReport(dbConnection, reportID))
            {
                return false;
            }

            try
            {
                bool success = false;
                System.Resources.ResourceManager LocRM = base.TranslationHelper.GetTranslationResource(typeof(ActivityLogPDFBase), 
                    "ZALVERO.ValActivityLogSigReport.ValActivityLogSigReportStrings");

                // The font is chosen from the translation language so that the localized text can
                // render.
                ReportValActivityLogSig report1 = new ReportValActivityLogSig(FontHelper.GetSupportedFont(base.TranslationHelper.Language));

                //
                // Prepare the main object data source for this report
                //
                ObjectDataSource objectDataSourcedata = new ObjectDataSource();
                // The table's rows come from a call to GetTable at render time, not from anything
                // filled in here.
                objectDataSourcedata.DataSource = typeof(ActivityLogData.CData);
                // The method is found by this name, so renaming GetTable breaks the binding.
                objectDataSourcedata.DataMember = "GetTable";

                report1.pictureBoxLogo.Value = base.IsCustomerLogoExisting ? CustomerLogo : ReportLogo;
                report1.pictureBoxFooterLogo.Value = ReportFooterLogo;
                report1.textBoxWebSite.Value = Website;

                // The title box reads sReportName only after Initialise has received the localized
                // title. Reading it earlier would take the value from before this call.
                base.Initialise(dbConnection, reportID, LocRM.GetString("Title"));
                report1.textBoxTitle.Value = sReportName;

                // A null, empty or whitespace user prints the localized "Unknown".
                report1.textBoxUser.Value = String.IsNullOrWhiteSpace(sUser) ? LocRM.GetString("Unknown") : sUser;

                //
                // Populate the query parameters for the query
                //
                objectDataSourcedata.Parameters.Add(new ObjectDataSourceParameter("sDBConnection", typeof(string), dbConnection));
                // These parameter names and types must match GetTable's signature. A site ID of
                // zero or less turns off its site filter.
                objectDataSourcedata.Parameters.Add(new ObjectDataSourceParameter("iSiteID", typeof(int), iIDSite));
                objectDataSourcedata.Parameters.Add(new ObjectDataSourceParameter("dtStart", typeof(DateTime), dtStart));
                objectDataSourcedata.Parameters.Add(new ObjectDataSourceParameter("dtEnd", typeof(DateTime), dtEnd));
                objectDataSourcedata.Parameters.Add(new ObjectDataSourceParameter("tziSite", typeof(TimeZoneInfo), tziSite));
                // Passing the same resource manager keeps the row times and the "Note" marker in
                // the header's language.
                objectDataSourcedata.Parameters.Add(new ObjectDataSourceParameter("LocRM", typeof(System.Resources.ResourceManager), LocRM));
                report1.table1.DataSource = objectDataSourcedata;

                // The window bounds are treated as UTC and formatted exactly as the row times, so
                // the header matches the table.
                string startTime = TimeZoneInfo.ConvertTimeFromUtc(dtStart, tziSite).ToString(LocRM.GetString("RepDateTime"));
                string endTime = TimeZoneInfo.ConvertTimeFromUtc(dtEnd, tziSite).ToString(LocRM.GetString("RepDateTime"));
                // The "TimeSpan" resource is a format string: {0} takes the start and {1} the end.
                report1.textBoxTimeSpan.Value = String.Format(LocRM.GetString("TimeSpan"), startTime, endTime);
                report1.textBoxDateStamp.Value = LocRM.GetString("ReportDate") + ": " + TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, tziSite).ToString(LocRM.GetString("RepDateTime"));

                report1.textBoxHD_Activity.Value = LocRM.GetString("HDActivity");
                report1.textBoxHD_By.Value = LocRM.GetString("HDBy");
                report1.textBoxHD_Comment.Value = LocRM.GetString("HDComment");
                report1.textBoxHD_DateTime.Value = LocRM.GetString("HDDateTime");
                report1.textBoxHD_Title.Value = LocRM.GetString("HDTitle");
                report1.textBoxHD_User.Value = LocRM.GetString("HDUser");

                report1.textBoxApprBy.Value = LocRM.GetString("BXApprovedBy");
                report1.textBoxComment.Value = LocRM.GetString("BXComments");
                report1.textBoxPerfBy.Value = LocRM.GetString("BXPerformedBy");

                report1.ReportParameters["NoActivityText"].Value = LocRM.GetString("NoActivity");

                // All three signature boxes follow the same flag, so they are shown or hidden
                // together.
                report1.textBoxComment.Visible = ShowSignature;
                report1.textBoxApprBy.Visible = ShowSignature;
                report1.textBoxPerfBy.Visible = ShowSignature;

                //
                // Render the report to PDF
                //
                RenderingResult result = ExportToPDF(report1);

                // Send PDF report via email
                success = EmailReport(result, sReportFileName, dbConnection, reportID);

                // Save PDF report to file
                if (TelerikSaveReport(result, sReportFileName, sUser))
                {
                    // A successful save is enough on its own, even when emailing failed.
                    success = true;
                }

                // Reached as false only when both email and save failed. It is logged as a warning
                // about missing destinations.
                if (!success)
                {
                    CLogIF.WriteEventLogEntry("No File locations or Email addresses found for idReport: " + reportID.ToString(System.Globalization.CultureInfo.InvariantCulture) + " in reportDestinations.",
                        System.Diagnostics.EventLogEntryType.Warning, 44005);
                    return false;
                }
                else
                {
                    return true;
                }

            }
            catch (ArgumentException Ex)
            {
                // The argument, SQL and general handlers behave alike: log with event ID 44005 and
                // return false.
                CLogIF.WriteEventLogEntry(Ex.Message, System.Diagnostics.EventLogEntryType.Error, 44005);
                return false;
            }
            catch (SqlException Ex)
            {
                CLogIF.WriteEventLogEntry(Ex.Message, System.Diagnostics.EventLogEntryType.Error, 44005);
                return false;
            }
            catch (Exception Ex)
            {
                CLogIF.WriteEventLogEntry(Ex.Message, System.Diagnostics.EventLogEntryType.Error, 44005);
                return false;
            }

        }
    }

    /// <summary>
    /// Exported for discovery through IReportInterface, with the metadata name used to tell the
    /// reports apart.
    /// </summary>
    [Export(typeof(IReportInterface))]
    [ExportMetadata("ReportName", "Activity Log Signature Report")]
    public class CValActivityLogSigReport : ActivityLogPDFBase
    {
        public override bool ShowSignature
        {
            get
            {
                // The signature variant shows the approval fields.
                return true;
            }
        }
    }

    [Export(typeof(IReportInterface))]
    [ExportMetadata("ReportName", "Activity Log Report")]
    public class CValActivityLogReport : ActivityLogPDFBase
    {
        public override bool ShowSignature
        {
            get
            {
                // The plain variant hides the approval fields and keeps the same data and layout.
                return false;
            }
        }
    }
}
