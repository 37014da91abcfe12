namespace ZALVERO.ValExtendedExcepSigReport
{
    #region Imports
    using System;
    using Telerik.Reporting;
    using System.Diagnostics;
    using System.Data.SqlClient;
    using System.Globalization;
    using ReportInterface;
    using Telerik.Reporting.Drawing;
    using ServiceLogging;
    #endregion

    public abstract class ExtendedExcepReportBase : CBaseExtendedExcepReport, IReportInterface
    {
        #region Private Variables
        //Unique id associated with this report instance
        private int iReportID;
        #endregion

        #region Properties
        /// <summary>
        /// determine whether or not signature controls should be sown on
        /// the report
        /// </summary>
        abstract public bool ShowSignature
        {
            get;
        }
        #endregion

        #region Methods
        /// <summary>
        /// executes the report using the provided connection string and for 
        /// the provided report id.
        /// <para>The rendered PDF is e-mailed and saved to the configured
        /// report destinations.  False is returned if the base run fails,
        /// if no destination was found or if an error occurs.</para>
        ///  </summary>
        /// <param name="sDBConnection">connection string to use to open the 
        /// database connection.
        /// </param>
        /// <param name="iReportID">the unique id assigned to this report 
        /// instance
        /// </param>
        /// <returns>true on success</returns>
        public override bool RunReport( 
            string sDBConnection, 
            int    iReportID 
            )
        {
            // The base run has to succeed first. Its failure is returned without rendering
            // anything.
            if (!base.RunReport(sDBConnection, iReportID))
                return false;

            //Keep Hold of the Report ID for use by other methods within this class
            this.iReportID = iReportID;

            // Any failure after this point is logged under event id 65005 and reported as false
            // rather than thrown.
            try
            {
                var success = false;

                // All header and box captions, and the date format, come from this resource set. A
                // missing key yields whatever GetString returns for it.
                ZALVERO.ReportInterface.ReportResourceManager stringResources =
                    TranslationHelper.GetTranslationResource(
                        typeof(ExtendedExcepReportBase),
                        "ZALVERO.ValExtendedExcepSigReport.ExdendedExceptionReportStrings");

                Telerik.Reporting.Processing.RenderingResult renderingResult;

                // Instantiate an instance of the report
                ReportValExtendedExceptionSig rex = 
                    new ReportValExtendedExceptionSig(
                        FontHelper.GetSupportedFont(TranslationHelper.Language));

                //General Report Info
                Initialise(sDBConnection, iReportID,
                           stringResources.GetString("HDTitle"));

                // This is read only after Initialise has run for this report id.
                rex.textBoxTitle.Value = this.sReportName;
                rex.pictureBoxLogo.Value = IsCustomerLogoExisting ? CustomerLogo : ReportLogo;
                rex.pictureBoxFooterLogo.Value = ReportFooterLogo;
                rex.textBoxWebSite.Value = Website;

                // dtStart and dtEnd are taken as UTC and shown in the site's time zone.
                // ConvertTimeFromUtc throws for a Local-kind value, which lands in the general
                // catch.
                string startDate = TimeZoneInfo.ConvertTimeFromUtc(this.dtStart, this.tziSite).ToString(stringResources.GetString("RepDateTime"));
                string endDate = TimeZoneInfo.ConvertTimeFromUtc(this.dtEnd, this.tziSite).ToString(stringResources.GetString("RepDateTime"));
                rex.textBoxTimeSpan.Value = string.Format(stringResources.GetString("TimeSpan"), startDate, endDate);

                // Call report building method
                this.BuildReport(sDBConnection, iReportID, rex.detail);

                rex.textBoxHD_Title.Value = stringResources.GetString("HDTitle") + ": ";
                rex.textBoxHD_User.Value = stringResources.GetString("HDUser") + ": ";

                // A blank or whitespace site means the report is for a group, so both the caption
                // and the value switch to the group.
                if (String.IsNullOrWhiteSpace(this.sSite))
                {
                    rex.textBoxHD_SiteGroup.Value = stringResources.GetString("HDGroup") + ": ";
                    rex.textBoxSiteGroup.Value = this.group;
                }
                else
                {
                    rex.textBoxHD_SiteGroup.Value = stringResources.GetString("HDSite") + ": ";
                    rex.textBoxSiteGroup.Value = this.sSite;
                }

                // A blank user is shown as the translated "Unknown" rather than left empty.
                rex.textBoxUser.Value = string.IsNullOrWhiteSpace(this.sUser) ? stringResources.GetString("Unknown") : this.sUser;
                rex.textBoxDateStamp.Value = stringResources.GetString("ReportDate") + ": " + TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, this.tziSite).ToString(stringResources.GetString("RepDateTime"));
                rex.textBoxApprBy.Value = stringResources.GetString("BXApprovedBy");
                rex.textBoxComment.Value = stringResources.GetString("BXComments");
                rex.textBoxPerfBy.Value = stringResources.GetString("BXPerformedBy");
                // The captions are always filled in, but the three signature boxes are only drawn
                // when the concrete report asks for them.
                rex.textBoxPerfBy.Visible = ShowSignature;
                rex.textBoxApprBy.Visible = ShowSignature;
                rex.textBoxComment.Visible = ShowSignature;
                //************************************************Export to PDF using Telerik***********************************************
                renderingResult = ExportToPDF(rex);
                // Saving is attempted even when e-mailing succeeded. The run counts as successful
                // if either destination worked, and it fails only when both fail.
                success = EmailReport(renderingResult, sReportFileName,sDBConnection, iReportID);
                if (TelerikSaveReport(renderingResult, sReportFileName, this.sUser))
                    success = true;

                if (!success)
                {
                    // The same message is logged whether no destinations are configured or both
                    // deliveries failed.
                    CLogIF.WriteEventLogEntry("No File locations or Email addresses found for idReport: " + iReportID.ToString(System.Globalization.CultureInfo.InvariantCulture) + " in reportDestinations.", EventLogEntryType.Warning, 65005);
                    return false;
                }//if
                return true;

            }//try
            catch (SqlException sqlE)
            {
                // This is handled the same way as other exceptions: only the message is logged,
                // under the shared event id.
                CLogIF.WriteEventLogEntry(sqlE.Message, EventLogEntryType.Error, 65005);
                return false;
            }//catch
            catch (System.Exception e)
            {
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 65005);
                return false;
            }//catch
        }//RunReport
        #endregion
    }
}
