using ZALVERO.ReportInterface;
using ZALVERO.ValExcepSigReport;
using ServiceLogging;
using System;
using System.ComponentModel.Composition;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;
using Telerik.Reporting.Processing;

namespace ZALVERO.ValExcepSigReport
{
	/// <summary>
	/// Base class for Signature and Exceptions reports. The implementation has been split in two: ExceptionReport and ExceptionSigReport.
	/// </summary>
    public abstract class ExcepReportBase : CTelerikReport, IReportInterface
    {
		System.Resources.ResourceManager LocRM;

		/// <summary>
		/// Abstract method which defines whether the signature fields should be displayed or not.
		/// Returns true for Exceptions Signature Report, false otherwise.
		/// </summary>
		public abstract bool ShowSignature { get; }

		/// <summary>
		/// This method defines resources that will be loaded as translation resources for the language used to render this report.
		/// This allows the developer a simple method for including media specific content in their reports, e.g. languages, paper sizes, time zones, etc.
		/// The parameter translationHelper can be used to load a media specific resource also.
		/// 
		/// *** This method is optional: only required if the report has a dependency other than the package that defines the ReportInterface ***
		/// </summary>
		/// <param name="translationHelper"></param>
		protected override void SetTranslationResources(CTranslateHelper translationHelper)
		{
			// Load any resources as required for the Data Loader
			translationHelper.SetTranslationResource(typeof(ExcepReportBase), new string[] { "ZALVERO.ValExcepSigReport.ValExcepReportStrings" });
		}

		/// <summary>
		/// This method is responsible for implementing the format of the report.
		/// </summary>
		/// <param name="sDBConnection"></param>
		/// <param name="iReportID"></param>
		/// <returns></returns>
        public override bool RunReport(string sDBConnection, int iReportID)
        {
            // Call methods from the base class CReport which will retrieve all the report information.
            if (!base.RunReport(sDBConnection, iReportID))
                return false;

            // SQL and other failures are both logged with event ID 43005 and reported as false, so
            // nothing is thrown to the caller.
            try
            {
                // Setup the resource manager for the Report that was derived from CReport.cs. Includes all the overridden language support
                LocRM = new ReportResourceManager("ZALVERO.ValExcepSigReport.ValExcepReportStrings", typeof(ExcepReportBase).Assembly, ReportSettingsData.GetLanguage(sDBConnection));

                bool bRetVal;

                // The font is chosen from the report language so the PDF can render that
                // language's characters.
                ReportException reportException = new ReportException(FontHelper.GetSupportedFont(this.TranslationHelper.Language));
                // Initialise needs the localized title, so LocRM must be created first.
                base.Initialise(sDBConnection, iReportID, LocRM.GetString("Title"));

                reportException.textBoxHD_Title.Value = LocRM.GetString("HDTitle") + ":";
                reportException.textBoxHD_User.Value = LocRM.GetString("HDUser") + ":";

                // If no site is set, show the group; otherwise show the site
                if (string.IsNullOrWhiteSpace(sSite))
                {
                    // Site takes precedence; the group is shown only when the site is null, empty
                    // or whitespace.
                    reportException.textBoxHD_SiteGroup.Value = LocRM.GetString("HDGroup") + ":";
                    reportException.textBoxSiteGroup.Value = group;

                }
                else
                {
                    reportException.textBoxHD_SiteGroup.Value = LocRM.GetString("HDSite") + ":";
                    reportException.textBoxSiteGroup.Value = sSite;
                }

                // A blank or whitespace user name prints as the localized Unknown text.
                reportException.textBoxUser.Value = (string.IsNullOrWhiteSpace(sUser) ? LocRM.GetString("Unknown") : sUser);
                reportException.textBoxTitle.Value = sReportName;

                // If Customer Logo is not set, or have the same name as base logo, this means that the Customer Logo has not been set, 
                // Then use  base Logo
                reportException.pictureBoxLogo.Value = ((IsCustomerLogoExisting) ? CustomerLogo : ReportLogo);

                // Use the selected footer logo for the report.
                reportException.pictureBoxFooterLogo.Value = ReportFooterLogo;

                reportException.textBoxWebSite.Value = Website; 
     
                // The stamp is the current UTC time shown in the site's zone, not the server's
                // local zone, so it lines up with the alarm times in the table.
                reportException.textBoxDateStamp.Value = LocRM.GetString("HDReportDate") + ": " + TimeZoneInfo
                    .ConvertTimeFromUtc(DateTime.UtcNow, tziSite).ToString(this.LocRM.GetString("RepDateTime"));
                

                //<<<<<<<<< REPORT SPECIFIC

				// Create an object datasource to call the static GetTable method of CData.cs. Convert parameters to object type for transport.
				// The parameters declared for the ObjectDataSource instance will be passed to the corresponding parameters of the static method you are calling.
				ObjectDataSource objectDataSource = new ObjectDataSource();
				// The data source names CData's static GetTable by string, so renaming or changing
				// that method's signature breaks the table only at render time, not at compile
				// time.
				objectDataSource.DataSource = typeof(CData);
				objectDataSource.DataMember = "GetTable";

				// Parameter names and types must match GetTable's parameter names, since Telerik
				// binds them by name; a mismatch fails when the report is processed.
				objectDataSource.Parameters.Add(new Telerik.Reporting.ObjectDataSourceParameter("sDBConnection", typeof(string), sDBConnection));
                objectDataSource.Parameters.Add(new Telerik.Reporting.ObjectDataSourceParameter("iReportID", typeof(int), iReportID));
                objectDataSource.Parameters.Add(new Telerik.Reporting.ObjectDataSourceParameter("dtStart", typeof(DateTime), dtStart));
                objectDataSource.Parameters.Add(new Telerik.Reporting.ObjectDataSourceParameter("dtEnd", typeof(DateTime), dtEnd));
                // The site time zone is passed so each row's alarm times are converted the same
                // way as the header span below.
                objectDataSource.Parameters.Add(new Telerik.Reporting.ObjectDataSourceParameter("tziSite", typeof(TimeZoneInfo), tziSite));
                objectDataSource.Parameters.Add(new Telerik.Reporting.ObjectDataSourceParameter("idSite", typeof(int), iIDSite));
                // The report's own resource manager is passed so row text such as alarm types and
                // Yes/No is translated in the same language as the headers.
                objectDataSource.Parameters.Add(new Telerik.Reporting.ObjectDataSourceParameter("LocRM", typeof(System.Resources.ResourceManager), LocRM));

				// Assign the ObjectDataSource to the report table's datasource.
                reportException.table1.DataSource = objectDataSource;

                // Calculate Report start date and end date using site offset
                string startDstTime = TimeZoneInfo.ConvertTimeFromUtc(dtStart, this.tziSite).ToString(LocRM.GetString("RepDateTime"));
                // dtStart and dtEnd are treated as UTC; ConvertTimeFromUtc throws if either is of
                // Local kind, which lands in the general catch and fails the run.
                string endDstTime = TimeZoneInfo.ConvertTimeFromUtc(dtEnd, this.tziSite).ToString(LocRM.GetString("RepDateTime"));
                // The TimeSpan resource must hold {0} and {1} placeholders; a translation without
                // them drops the dates, and one with a higher index throws a FormatException.
                reportException.textBoxTimeSpan.Value = String.Format(LocRM.GetString("TimeSpan"), startDstTime, endDstTime);

				reportException.textBoxHD_Ack.Value = LocRM.GetString("Ack");
				reportException.textBoxHD_AlarmEnd.Value = LocRM.GetString("AlarmEnd");
				reportException.textBoxHD_AlarmStart.Value = LocRM.GetString("AlarmStart");
				reportException.textBoxHD_Comment.Value = LocRM.GetString("Comment");
				reportException.textBoxHD_Duration.Value = LocRM.GetString("Duration");
				reportException.textBoxHD_ID.Value = LocRM.GetString("ID");
				reportException.textBoxHD_MinMaxMean.Value = LocRM.GetString("MinMaxMean");
				reportException.textBoxHD_SensorName.Value = LocRM.GetString("SensorName");
				reportException.textBoxHD_TypeOfAlarm.Value = LocRM.GetString("TypeOfAlarm");

                reportException.textBoxApprBy.Value = LocRM.GetString("BXApprovedBy") + ":";
                reportException.textBoxComment.Value = LocRM.GetString("BXComments") + ":";
                reportException.textBoxPerfBy.Value = LocRM.GetString("BXPerformedBy") + ":";

                // The report definition must declare a NoExceptionsText parameter; the indexer
                // lookup fails if it is missing, and the text is what shows when the table has no
                // rows.
                reportException.ReportParameters["NoExceptionsText"].Value = LocRM.GetString("NoExceptions");

                // The sign-off boxes are always filled with labels above and only hidden here, so
                // the two report variants share one layout.
                reportException.textBoxPerfBy.Visible = ShowSignature;
                reportException.textBoxApprBy.Visible = ShowSignature;
                reportException.textBoxComment.Visible = ShowSignature;

                // Every field and the data source must be set before export, because rendering
                // reads them and runs the GetTable query.
                RenderingResult renderingResult = ExportToPDF(reportException);

                // Email and/or save the exported report to the reportDestinations table 
                bRetVal = EmailReport(renderingResult, sReportFileName, sDBConnection, iReportID);

                // Use Telerik functions to save as either force or not force download (i.e. no user interaction or with user interaction)
                // Must call TelerikSaveReport before streaming this report out to a browser.
                if (TelerikSaveReport(renderingResult, sReportFileName, sUser) == true)
                    bRetVal = true;

                // False only when neither emailing nor saving succeeded; either one alone counts
                // as success.
                if (!bRetVal)
                {
                    // Not a failure as it is entirely plausible to have a report that does not have emails or file locations, but log that we will not generate the report.
                    CLogIF.WriteEventLogEntry("No File locations or Email addresses found for idReport: " + iReportID.ToString(CultureInfo.InvariantCulture) + " in reportDestinations.",
                        EventLogEntryType.Warning, 31005);
                    // Logged as a warning rather than an error, yet the caller still gets false.
                    return false;
                }

                return true;
            }

            catch (SqlException e)
            {
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 43005);
                return false;
            }

            catch (Exception e)
            {
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 43005);
                return false;
            }
        }

        /// <summary>
        /// Exceptions Signature report implementation. It shows the Signature part.
        /// </summary>
        [Export(typeof(IReportInterface))]
        [ExportMetadata("ReportName", "Exception Signature Report")]
        public class ExceptionSigReport : ExcepReportBase
        {
            /// <summary>
            /// This property turns on the signature fields of the Report. Always true for this report.
            /// </summary>
            public override bool ShowSignature
            {
                // Always true, so the Performed By, Approved By and Comments boxes are shown.
                get
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Exceptions Report implementation. It doesn't show the Signature part.
        /// </summary>
        [Export(typeof(IReportInterface))]
        [ExportMetadata("ReportName", "Exception Report")]
        public class ExceptionReport : ExcepReportBase
        {
            /// <summary>
            /// This property turns off the signature fields of the Report.
            /// </summary>
            public override bool ShowSignature
            {
                // Always false, so the sign-off boxes stay hidden though their labels are still
                // set.
                get
                {
                    return false;
                }
            }
        }
    }
}
