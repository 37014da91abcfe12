/*
 * Builds a PDF report of users and their role assignments and hands it to email and file
 * destinations, in two MEF-exported variants that differ only in whether sign-off boxes are shown.
 * RunReport first lets the base class run, then localizes the header labels, binds two Telerik
 * tables to object data sources, exports to PDF and delivers the result. Labels come from the
 * "UsersReportStrings" resources, and the period and stamp times are shown in the site's time
 * zone. Any failure is logged and reported as false rather than thrown.
 */
using ServiceLogging;
using System;
using System.ComponentModel.Composition;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Resources;
using Telerik.Reporting;
using Telerik.Reporting.Processing;

using ZALVERO.ReportInterface;
using ZALVERO.UsersRepData;
using ZALVERO.UserRoleRepData;

namespace ZALVERO.ValUsersSigReport
{
	/// <summary>
	/// Each exported class shows up as its own report under its ReportName metadata, and both share
	/// every step of UsersReportBase.
	/// </summary>
	[Export(typeof(IReportInterface))]
	[ExportMetadata("ReportName", "Administrator only Users Signature Report")]
    public class UsersSigReport : UsersReportBase
    {
        public override bool ShowSignature { get { return true; } }
    }

	[Export(typeof(IReportInterface))]
	[ExportMetadata("ReportName", "Administrator only Users Report")]
    public class UsersReport : UsersReportBase
    {
        public override bool ShowSignature { get { return false; } }
    }

    public abstract class UsersReportBase : CTelerikReport, IReportInterface
    {
        /// <summary>
        /// Drives only the visibility of the performed-by, approved-by and comment boxes near the
        /// end of RunReport.
        /// </summary>
        public abstract bool ShowSignature { get; }

        protected override void SetTranslationResources(CTranslateHelper translationHelper)
        {
            translationHelper.SetTranslationResource(typeof(UsersReportBase), "ZALVERO.ValUsersSigReport.UsersReportStrings");
        }

        /// <summary>
        /// Returns true only when the report was delivered to at least one destination, whether by
        /// email or by saving.
        /// </summary>
        public override bool RunReport(string sdbConnection, int reportID)
        {
            bool retVal;


            // The base run must succeed before anything here uses the connection or the report
            // settings.
            if (!base.RunReport( sdbConnection, reportID))
            {
                return false;
            }

            try
            {
                ReportUsers showReport;
                ReportResourceManager rm = TranslationHelper.GetTranslationResource(typeof(UsersReportBase), "ZALVERO.ValUsersSigReport.UsersReportStrings");

                Initialise(sdbConnection, reportID, TranslationHelper.Translate("Title"));
                // Passes both the localized and the invariant-culture forms of the unauthorised
                // message, and stops with false when the check fails.
                if (!DataAccess.CheckReportPermission(sdbConnection, reportID, rm.GetString("UnauthorisedUser"), rm.GetString("UnauthorisedUser", CultureInfo.InvariantCulture), sUser)) { return false; }

				// ConvertTimeFromUtc throws if the value's Kind is Local, which the general catch
				// turns into a false result.
				DateTime startLocal = TimeZoneInfo.ConvertTimeFromUtc(dtStart, tziSite);
				DateTime endLocal = TimeZoneInfo.ConvertTimeFromUtc(dtEnd, tziSite);
                showReport = new ReportUsers(FontHelper.GetSupportedFont(TranslationHelper.Language));

                showReport.textBoxHD_Title.Value = rm.GetString("HDTitle") + ": ";
                showReport.textBoxHD_User.Value = rm.GetString("HDUser") + ": ";
                showReport.textBoxTitle.Value = sReportName;
                showReport.textBoxUser.Value = sUser;
                showReport.pictureBoxLogo.Value = (IsCustomerLogoExisting) ? CustomerLogo : ReportLogo;
                showReport.pictureBoxFooterLogo.Value = ReportFooterLogo;
                showReport.textBoxWebSite.Value = Website;
                // A blank or whitespace-only site falls back to the group label and value, so the
                // header always shows one of the two.
                if (String.IsNullOrWhiteSpace(sSite))
                {
                    showReport.textBoxHD_SiteGroup.Value = rm.GetString("HDGroup") + ":";
                    showReport.textBoxSiteGroup.Value = group;
                }
                else
                {
                    showReport.textBoxHD_SiteGroup.Value = rm.GetString("HDSite") + ":";
                    showReport.textBoxSiteGroup.Value = sSite;
                }
				showReport.textBoxDateStamp.Value = rm.GetString("HDReportDate") + ": " + TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, tziSite).ToString("dd/MMM/yyyy HH:mm:ss");
				// The resource format string gets the start date as {0} and the end date as {1},
				// each as a two-digit day, abbreviated month, four-digit year and 24-hour time.
				showReport.textBoxRepPeriod.Value = String.Format(rm.GetString("HDReportPeriod") + ": " + rm.GetString("ReportPeriodFormat"), startLocal.ToString("dd/MMM/yyyy HH:mm:ss"), endLocal.ToString("dd/MMM/yyyy HH:mm:ss"));
                showReport.textBoxHD_UserName.Value = rm.GetString("HDUserName");
				showReport.textBoxHD_FullName.Value = rm.GetString("HDFullName");
				showReport.textBoxHD_Created.Value = rm.GetString("HDCreatedOn");
				showReport.textBoxHD_Status.Value = rm.GetString("HDStatus");
                showReport.textBoxHP_PswChg.Value = rm.GetString("HDPswChangedOn");
                showReport.textBoxHD_LockedOut.Value = rm.GetString("HDLockedOutOn");
                showReport.textBoxHD_Retired.Value = rm.GetString("HDRetiredOn");
				showReport.textBoxHD_Role.Value = rm.GetString("HDRole");
                showReport.textBoxHD_Role.Value = rm.GetString("HDRole");
                showReport.textBoxHD_RoleUser.Value = rm.GetString("HDRoleUses");

                // Telerik creates the data when the report renders, by calling GetTable on CData,
                // and not at this point.
                var dataSource = new ObjectDataSource()
                {
                    DataSource = typeof(CData),
                    DataMember = "GetTable",
                };
                // Parameter names and types must match the data method's parameters, or Telerik
                // cannot find the overload to call.
                dataSource.Parameters.Add(new ObjectDataSourceParameter("dbConnection", typeof(string), sdbConnection));
                dataSource.Parameters.Add(new ObjectDataSourceParameter("LocRM", typeof(ResourceManager), rm));
                showReport.table1.DataSource = dataSource;

                var dataSourceUserRole = new ObjectDataSource()
                {
                    DataSource = typeof(CRoleData),
                    DataMember = "GetRoleTable",
                };
                dataSourceUserRole.Parameters.Add(new ObjectDataSourceParameter("dbConnection", typeof(string), sdbConnection));
                dataSourceUserRole.Parameters.Add(new ObjectDataSourceParameter("LocRM", typeof(ResourceManager), rm));
                showReport.table2.DataSource = dataSourceUserRole;

                showReport.textBoxPerfBy.Visible = ShowSignature;
                showReport.textBoxApprBy.Visible = ShowSignature;
                showReport.textBoxComment.Visible = ShowSignature; 

                // The same rendered PDF is used for both the email and the save, so it is rendered
                // only once.
                RenderingResult result = ExportToPDF(showReport);
                retVal = EmailReport(result, sReportName, sdbConnection, reportID);
                // Save runs even after a successful email, and a successful save makes the overall
                // result true even if the email failed.
                if (TelerikSaveReport( result, sReportName, sUser))
                {
                    retVal = true;
                }

                // Neither destination delivered, so a warning is logged, but the false result is
                // still returned.
                if (!retVal)
                {
                    CLogIF.WriteEventLogEntry("No File locations or Email addresses found for idReport: " + reportID.ToString(CultureInfo.InvariantCulture) + " in reportDestinations.", EventLogEntryType.Warning, 49105);
                }

                return retVal;

            }
            catch (SqlException err)
            {
                // SQL errors are logged the same way as other failures; both are logged under the
                // same event ID as the delivery warning.
                CLogIF.WriteEventLogEntry(err.Message, EventLogEntryType.Error, 49105);
                return false;
            }
            catch (Exception ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 49105);
                return false;
            }
        }
    }
}
