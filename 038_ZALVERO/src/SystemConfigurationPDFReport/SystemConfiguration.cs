/*
 * Builds the administrator-only system configuration PDF report and exposes it through MEF as an
 * IReportInterface plug-in. RunReport passes the base gate, initialises and checks permission, and
 * then fills one Telerik report document section by section. Some sections are built inline as
 * SubReports whose ObjectDataSource calls a data class's GetTable with the connection string. The
 * rest are handed to builder classes that take the connection, the whole report and the resource
 * manager. The finished report is rendered to PDF once, then emailed and saved, and any exception
 * is logged and turned into a false result.
 */
using System;
using System.ComponentModel.Composition;
using System.Data;
using System.IO;
using System.Resources;
using System.Text;
using System.Security;
using System.Security.Principal;
using System.Diagnostics;
using System.Data.SqlClient;
using System.Globalization;

using ZALVERO.ReportInterface;

using Telerik.Reporting;
using Telerik.Reporting.Processing;
using ServiceLogging;

namespace ZALVERO.SystemConfigurationPDFReport
{
    /// <summary>
    /// The MEF export lets a composition container find this class as an IReportInterface; the
    /// ReportName metadata is readable from the export without creating an instance.
    /// </summary>
    [Export(typeof(ZALVERO.ReportInterface.IReportInterface))]
    [ExportMetadata("ReportName", "Administrator only Configuration Report")]
    public class SystemConfiguration : SystemConfBase, ZALVERO.ReportInterface.IReportInterface
    {
        /// <summary>
        /// Holds the report id from the most recent RunReport call; it is set before any section is
        /// built.
        /// </summary>
        private int iReportID;

        /// <summary>
        /// Returns true only when the base run succeeds, the user has permission, every section
        /// builds without throwing, and the rendered PDF is either emailed or saved. Every other
        /// path returns false, and all exceptions are caught here instead of reaching the caller.
        /// </summary>
        public override bool RunReport(string sDBConnection, int iReportID)
        {
            // The base implementation decides first whether a run may go ahead; if it refuses,
            // nothing is built, logged or delivered.
            if (!base.RunReport(sDBConnection, iReportID))
            {
                return false;
            }
            CReportEMail rEmail = new CReportEMail(sDBConnection);
            this.iReportID = iReportID;
            // The end time is taken in UTC, unlike the header date further down, which uses local
            // time.
            dtEnd = DateTime.UtcNow;
            try
            {
                bool bEmailed;
                RenderingResult result;

                // The resource manager is resolved against SystemConfBase and
                // TranslationResourceName. It supplies the permission-failure text and the header
                // strings, and is passed to every section that takes a locRM argument.
                ReportResourceManager LocRM = TranslationHelper.GetTranslationResource(typeof(SystemConfBase), TranslationResourceName);
                // The font is chosen from the current translation language; each inline section
                // asks for it again with the same call, so all parts share one font choice.
                SystemConfigurationPDFReport sReport = new SystemConfigurationPDFReport(ZALVERO.ReportInterface.FontHelper.GetSupportedFont(TranslationHelper.Language));                
                // Initialise runs before the permission check and before any section, because the
                // check reads sUser and the sections read inherited fields such as dbConnection
                // and iIDSite.
                Initialise(sDBConnection, iReportID, TranslationHelper.Translate("Title"));

                // The unauthorised message is passed twice, localised and in the invariant
                // culture. When the check fails, this method returns false without writing its own
                // log entry.
                if (!DataAccess.CheckReportPermission(sDBConnection, iReportID, LocRM.GetString("UnauthorisedUser"), LocRM.GetString("UnauthorisedUser", CultureInfo.InvariantCulture), sUser))
                    return false;

                // Each inline helper adds its SubReport to its own named panel, so the order of
                // these calls does not decide where those sections appear; the panels in the
                // report layout do.
                GetUsersReport(sReport);
                GetUserGroupsPrivilegesReport(sReport, LocRM);
                GetUserPrevilagesReport(sReport, LocRM);
                GetDBLoggerServiceReport(sReport);
                GetHardwareServicesReport(sReport);
                GetControlDeviceReport(sReport);
                GetControlDeviceGroupsReport(sReport);
                GetNotificationEmailGlobalSettingsReport(sReport, LocRM);
                GetNotificationSMSGlobalSettingsReport(sReport);
                GetEmailHeartbeatGroupReport(sReport, LocRM);
                GetSMSHeartbeatGroupReport(sReport, LocRM);
                GetEmailSystemGroupReport(sReport, LocRM);
                GetSMSSystemGroupReport(sReport, LocRM);
                GetEmailAlertGroupReport(sReport, LocRM);
                GetSMSAlertGroupReport(sReport, LocRM);
                GetSiteGridsSensorsReport(sReport, LocRM);
                GetSensorPropertiesReport(sReport, LocRM);

                // Images
                sReport.pictureBoxLogo.Value = IsCustomerLogoExisting
                                                    ? CustomerLogo
                                                    : ReportLogo;
                // The footer logo is always ReportFooterLogo, whereas the header logo above
                // switches to CustomerLogo whenever one exists.
                sReport.pictureBoxFooterLogo.Value = ReportFooterLogo;

                // HeaderFooter
                sReport.textBoxWebSite.Value = Website;
                //System Configuration
                sReport.textBoxTitle.Value = string.Format(LocRM.GetString("DocumentTitle"), sReportName);
                // DateTime.Now gives local time, and the "dd MMMM yyyy" format writes the day, the
                // full month name in the thread's current culture, and a four-digit year.
                sReport.textBoxDate.Value = string.Format(LocRM.GetString("HDReportDate"), DateTime.Now.ToString("dd MMMM yyyy"));
                
                // The report is rendered once, and the same result is used for both email and file
                // saving, so section data is not queried a second time.
                result = ExportToPDF(sReport);

                // The name is cleaned before both delivery steps, so the emailed attachment and
                // the saved file get the same name.
                sReportFileName = RemoveIllegalCharacters(sReportFileName);
                // bEmailed really means "delivered somewhere": it starts as the email outcome and
                // is forced to true if saving succeeds.
                bEmailed = EmailReport(result, sReportFileName, sDBConnection, iReportID);

                // The save runs even when emailing succeeded. Email false and save true gives
                // true; email true and save false still gives true.
                if (TelerikSaveReport(result, sReportFileName, sUser))
                {
                    bEmailed = true;
                }
                // Only when neither email nor save succeeded does the run fail, which this code
                // reports as no destinations being configured for the report.
                if (!bEmailed)
                {
                    // The warning carries the report id so the destination rows for that id can be
                    // found; event id 45000 is shared by all failures in this method.
                    CLogIF.WriteEventLogEntry("No File locations or Email addresses found for idReport: " + iReportID + " in reportDestinations.", EventLogEntryType.Warning, 45000);
                    return false;
                }

                return true;
            }
            catch (Telerik.Reporting.Charting.ChartException ceX)
            {
                // Every handler logs only the exception message, with no stack trace, under event
                // id 45000 and returns false. The specific exception types must come before the
                // final Exception handler, because C# rejects a catch that an earlier, more
                // general one already covers.
                CLogIF.WriteEventLogEntry(ceX.Message, EventLogEntryType.Error, 45000);
                return false;
            }
            catch (IOException ioX)
            {
                CLogIF.WriteEventLogEntry(ioX.Message, EventLogEntryType.Error, 45000);
                return false;
            }
            catch (SecurityException secX)
            {
                CLogIF.WriteEventLogEntry(secX.Message, EventLogEntryType.Error, 45000);
                return false;
            }
            catch (SqlException sqlX)
            {
                CLogIF.WriteEventLogEntry(sqlX.Message, EventLogEntryType.Error, 45000);
                return false;
            }
            catch (Exception x)
            {
                // The catch-all handler means any other failure, including one thrown inside a
                // section builder, still ends as a logged false rather than an exception.
                CLogIF.WriteEventLogEntry(x.Message, EventLogEntryType.Error, 45000);
                return false;
            }
        }

        /// <summary>
        /// This shows the pattern shared by the inline sections: build the section report with the
        /// language font, wrap it in an InstanceReportSource, and place it in a left-anchored
        /// SubReport. The table is bound to a data type's GetTable method, and Telerik calls that
        /// method when the report is processed, not when it is bound here.
        /// </summary>
        private void GetUsersReport(SystemConfigurationPDFReport report)
        {
            Users hd = new Users(ZALVERO.ReportInterface.FontHelper.GetSupportedFont(TranslationHelper.Language));
            SubReport sr = new SubReport();
            InstanceReportSource isHD = new InstanceReportSource();
            isHD.ReportDocument = hd;
            sr.Anchoring = AnchoringStyles.Left;
            sr.ReportSource = isHD;
            ObjectDataSource ods = new ObjectDataSource();
            // Only the type is given, so Telerik creates the data object itself and invokes the
            // method named in DataMember on it.
            ods.DataSource = typeof(ZALVERO.UsersData.CUsersData);
            ods.DataMember = "GetTable";
            // Telerik matches ObjectDataSource parameters to method parameters by name, so
            // "sDBConnection" must match the parameter name of GetTable exactly.
            ods.Parameters.Add(new ObjectDataSourceParameter("sDBConnection", typeof(string), dbConnection));
            // The data source is attached to the table inside the section report, not to the
            // SubReport, so only that table repeats per row.
            hd.tableUsers.DataSource = ods;

            //users
            //Users
            hd.textHD_Title.Value = TranslationHelper.Translate("TitleUsersDetails");
            //UserName Title
            hd.textBoxHD_UserName.Value = TranslationHelper.Translate("HDUserName");
            //Telephone No Title
            hd.textBoxHD_TelephoneNo.Value = TranslationHelper.Translate("HDTelephoneNo");
            //Email Title
            hd.textBoxHD_Email.Value = TranslationHelper.Translate("HDEmail");
            //Is Admin Title
            hd.textBoxHD_IsAdmin.Value = TranslationHelper.Translate("HDIsAdmin");
            //User Groups Title
            hd.textBoxHD_UserGroups.Value = TranslationHelper.Translate("HDUserGroups");
            //External Contact Title
            hd.textBoxHD_ExternalContact.Value = TranslationHelper.Translate("HDExternalContact");
            //Is CalTech Title
            hd.textBoxHD_IsCalTech.Value = TranslationHelper.Translate("HDIsCalTech");
            //Full Name Title
            hd.textBoxHD_FullName.Value = TranslationHelper.Translate("HDFullName");
            //Is Retired Title
            hd.textBoxHD_IsRetired.Value = TranslationHelper.Translate("HDIsRetired");
            // The SubReport is added to the panel last, after all column headers are set.
            report.panelUsers.Items.Add(sr);
        }

        /// <summary>
        /// Same inline pattern as the users section, bound to the DB logger service data, with
        /// headers for the port name, port number and data listen port.
        /// </summary>
        private void GetDBLoggerServiceReport(SystemConfigurationPDFReport report)
        {
            DBLoggerService hd = new DBLoggerService(ZALVERO.ReportInterface.FontHelper.GetSupportedFont(TranslationHelper.Language));
            SubReport sr = new SubReport();
            InstanceReportSource isHD = new InstanceReportSource();
            isHD.ReportDocument = hd;
            sr.Anchoring = AnchoringStyles.Left;
            sr.ReportSource = isHD;
            ObjectDataSource ods = new ObjectDataSource();
            ods.DataSource = typeof(ZALVERO.DBLoggerServiceData.CDBLoggerServiceData);
            ods.DataMember = "GetTable";
            ods.Parameters.Add(new ObjectDataSourceParameter("sDBConnection", typeof(string), dbConnection));
            hd.tableDBLoggerService.DataSource = ods;

            //DBLoggerService
            //DBLoggerService
            hd.textBoxHD_Title.Value = TranslationHelper.Translate("TitleDBLoggerService");
            //DBLoggerServicePortName
            hd.textBoxHD_DBLoggerPortName.Value = TranslationHelper.Translate("HDDBLoggerPortName");
            //DBLoggerService Port Title
            hd.textBoxHD_DBLoggerPortNo.Value = TranslationHelper.Translate("HDDBLoggerPortNo");
            //Data Listen PortNo Title
            hd.textBoxHD_DataListenPortNo.Value = TranslationHelper.Translate("HDDataListenPortNo");
            report.panelDBLoggerService.Items.Add(sr);
        }

        /// <summary>
        /// Same inline pattern, bound to the hardware services data, with five column headers
        /// including the legacy flag and the linked DB logger service.
        /// </summary>
        private void GetHardwareServicesReport(SystemConfigurationPDFReport report)
        {
            HardwareServices hd = new HardwareServices(ZALVERO.ReportInterface.FontHelper.GetSupportedFont(TranslationHelper.Language));
            SubReport sr = new SubReport();
            InstanceReportSource isHD = new InstanceReportSource();
            isHD.ReportDocument = hd;
            sr.Anchoring = AnchoringStyles.Left;
            sr.ReportSource = isHD;
            ObjectDataSource ods = new ObjectDataSource();
            ods.DataSource = typeof(ZALVERO.HardwareServicesData.CHardwareServicesData);
            ods.DataMember = "GetTable";
            ods.Parameters.Add(new ObjectDataSourceParameter("sDBConnection", typeof(string), dbConnection));
            hd.tableHardwareServices.DataSource = ods;

            //HardwareServices
            //HardwareServices
            hd.textHD_Title.Value = TranslationHelper.Translate("TitleHardwareServices");
            //Hardware Service Name Title
            hd.textBoxHD_HardwareServiceName.Value = TranslationHelper.Translate("HDHardwareServiceName");
            //Hardware Service IpAddress Title
            hd.textBoxHD_HWServiceIpAddress.Value = TranslationHelper.Translate("HDHWServiceIpAddress");
            //Hardware Service Port No Title
            hd.textBoxHD_HWServicePortNo.Value = TranslationHelper.Translate("HDHWServicePortNo");
            //Accept Legacy Title
            hd.textBoxHD_AcceptLegacy.Value = TranslationHelper.Translate("HDAcceptLegacy");
            //DBLogger Service Title
            hd.textBoxHD_DBLoggerService.Value = TranslationHelper.Translate("HDDBLoggerService");
            report.panelHardwareServices.Items.Add(sr);
        }

        /// <summary>
        /// Same inline pattern for control devices, with headers for type, address, listening port,
        /// group, sites and hardware services.
        /// </summary>
        private void GetControlDeviceReport(SystemConfigurationPDFReport report)
        {
            ControlDevice hd = new ControlDevice(ZALVERO.ReportInterface.FontHelper.GetSupportedFont(TranslationHelper.Language));
            SubReport sr = new SubReport();
            InstanceReportSource isHD = new InstanceReportSource();
            isHD.ReportDocument = hd;
            sr.Anchoring = AnchoringStyles.Left;
            sr.ReportSource = isHD;
            ObjectDataSource ods = new ObjectDataSource();
            ods.DataSource = typeof(ZALVERO.ControlDeviceData.CControlDeviceData);
            ods.DataMember = "GetTable";
            ods.Parameters.Add(new ObjectDataSourceParameter("sDBConnection", typeof(string), dbConnection));
            hd.tableControlDevice.DataSource = ods;

            //ControlDevices
            hd.textBoxHD_Title.Value = TranslationHelper.Translate("TitleControlDevice");
            //ControlDeviceName Title
            hd.textBoxHD_ControlDeviceName.Value = TranslationHelper.Translate("HDControlDeviceName");
            //ControlDeviceType Title
            hd.textBoxHD_ControlDeviceType.Value = TranslationHelper.Translate("HDControlDeviceType");
            //CDIPAddress Title
            hd.textBoxHD_CDIPAddress.Value = TranslationHelper.Translate("HDCDIPAddress");
            //CDListeningPortNo Title
            hd.textBoxHD_CDListeningPortNo.Value = TranslationHelper.Translate("HDCDListeningPortNo");
            //Group Title
            hd.textBoxHD_Group.Value = TranslationHelper.Translate("HDGroup");
            //Sites Title
            hd.textBoxHD_Sites.Value = TranslationHelper.Translate("HDSites");
            //HardwareServices Title
            hd.textBoxHD_HardwareServices.Value = TranslationHelper.Translate("HDHardwareServices");
            report.panelControlDevice.Items.Add(sr);
        }

        /// <summary>
        /// Same inline pattern for control device groups, with only group name and interval
        /// headers.
        /// </summary>
        private void GetControlDeviceGroupsReport(SystemConfigurationPDFReport report)
        {
            ControlDeviceGroups hd = new ControlDeviceGroups(ZALVERO.ReportInterface.FontHelper.GetSupportedFont(TranslationHelper.Language));
            SubReport sr = new SubReport();
            InstanceReportSource isHD = new InstanceReportSource();
            isHD.ReportDocument = hd;
            sr.Anchoring = AnchoringStyles.Left;
            sr.ReportSource = isHD;
            ObjectDataSource ods = new ObjectDataSource();
            ods.DataSource = typeof(ZALVERO.ControlDeviceGroupsData.CControlDeviceGroupsData);
            ods.DataMember = "GetTable";
            ods.Parameters.Add(new ObjectDataSourceParameter("sDBConnection", typeof(string), dbConnection));
            hd.tableControlDeviceGroups.DataSource = ods;

            //ControlDeviceGroups
            hd.textBoxHD_Title.Value = TranslationHelper.Translate("TitleControlDeviceGroups");
            //GroupName Title
            hd.textBoxHD_GroupName.Value = TranslationHelper.Translate("HDGroupName");
            //Interval Title
            hd.textBoxHD_Interval.Value = TranslationHelper.Translate("HDInterval");
            report.panelControlDeviceGroups.Items.Add(sr);
        }

        /// <summary>
        /// Unlike the other inline sections, this one takes its header text from LocRM instead of
        /// TranslationHelper, and it also passes LocRM into the data call.
        /// </summary>
        private void GetNotificationEmailGlobalSettingsReport(SystemConfigurationPDFReport report, ResourceManager LocRM)
        {
            NotificationEmailGlobalSettings hd = new NotificationEmailGlobalSettings(ZALVERO.ReportInterface.FontHelper.GetSupportedFont(TranslationHelper.Language));
            SubReport sr = new SubReport();
            InstanceReportSource isHD = new InstanceReportSource();
            isHD.ReportDocument = hd;
            sr.Anchoring = AnchoringStyles.Left;
            sr.ReportSource = isHD;
            ObjectDataSource ods = new ObjectDataSource();
            ods.DataSource = typeof(ZALVERO.NotificationEmailGlobalSettingsData.CNotificationEmailGlobalSettingsData);
            ods.DataMember = "GetTable";
            ods.Parameters.Add(new ObjectDataSourceParameter("sDBConnection", typeof(string), dbConnection));
            // This second parameter means Telerik looks for a GetTable taking both sDBConnection
            // and LocRM. It is declared as ResourceManager even though the caller passes the
            // ReportResourceManager obtained in RunReport.
            ods.Parameters.Add(new ObjectDataSourceParameter("LocRM", typeof(ResourceManager), LocRM));
            hd.tableNotificationEmailGlobalSettings.DataSource = ods;

            //NotificationEmailGlobalSettings
            //Email Alert Global Settings
            hd.textBoxHD_Title.Value = LocRM.GetString("TitleEmailAlertGlobalSettings");
            //SMTP Server Title
            hd.textBoxHD_SMTPServer.Value = LocRM.GetString("HDSMTPServer");
            //SMTP From Address Title
            hd.textBoxHD_FromAddress.Value = LocRM.GetString("HDFromAddress");
            //SMTP BCC Title (email copy)
            hd.textBoxHD_BCCAddress.Value = LocRM.GetString("HDBCCAddress");
            //SMTP User Name Title
            hd.textBoxHD_SMTPUsername.Value = LocRM.GetString("HDSMTPUsername");
            //Heartbeat Enable Title
            hd.textBoxHD_HeartbeatEnable.Value = LocRM.GetString("HDHeartbeatEnable");
            //Receive IMAP Title
            hd.textBoxHD_ReceiveIMAP.Value = LocRM.GetString("HDReceiveIMAP");
            //Receive over SSL Title
            hd.textBoxHD_ReceiveOverSSL.Value = LocRM.GetString("HDReceiveOverSSL");
            //Receive Server Title
            hd.textBoxHD_ReceiveServer.Value = LocRM.GetString("HDReceiveServer");
            //Receive User Name Title
            hd.textBoxHD_ReceiveUsername.Value = LocRM.GetString("HDReceiveUsername");
            //SMTP Over SSL Title
            hd.textBoxHD_SMTPOverSSL.Value = LocRM.GetString("HDSMTPOverSSL");
            report.panelNotificationEmailGlobalSettings.Items.Add(sr);
        }

        /// <summary>
        /// This SMS counterpart takes no resource manager: its headers come from TranslationHelper,
        /// and GetTable receives only the connection string.
        /// </summary>
        private void GetNotificationSMSGlobalSettingsReport(SystemConfigurationPDFReport report)
        {
            NotificationSMSGlobalSettings hd = new NotificationSMSGlobalSettings(ZALVERO.ReportInterface.FontHelper.GetSupportedFont(TranslationHelper.Language));
            SubReport sr = new SubReport();
            InstanceReportSource isHD = new InstanceReportSource();
            isHD.ReportDocument = hd;
            sr.Anchoring = AnchoringStyles.Left;
            sr.ReportSource = isHD;
            ObjectDataSource ods = new ObjectDataSource();
            ods.DataSource = typeof(ZALVERO.NotificationSMSGlobalSettingsData.CNotificationSMSGlobalSettingsData);
            ods.DataMember = "GetTable";
            ods.Parameters.Add(new ObjectDataSourceParameter("sDBConnection", typeof(string), dbConnection));
            hd.tableSMSGlobalSettings.DataSource = ods;

            //NotificationSMSGlobalSettings
            //SMS Alert Global Settings
            hd.textBoxHD_Title.Value = TranslationHelper.Translate("TitleSMSGlobalSettings");
            //Heartbeat Enable SMS Title
            hd.textBoxHD_HeartbeatEnable.Value = TranslationHelper.Translate("HDHeartbeatEnableSMS");
            //HeartbeatTime Title
            hd.textBoxHD_HeartbeatTime.Value = TranslationHelper.Translate("HDHeartbeatTime");
            //IMCSMSUnitBand Title
            hd.textBoxHD_IMCSMSUnitBand.Value = TranslationHelper.Translate("HDIMCSMSUnitBand");
            report.panelNotificationSMSGlobalSettings.Items.Add(sr);
        }

        /// <summary>
        /// The heartbeat and system group sections are delegated. A fresh BuildReports object is
        /// created for each call, and the builder gets the whole report, so it decides itself which
        /// panel it fills.
        /// </summary>
        private void GetEmailHeartbeatGroupReport(SystemConfigurationPDFReport report, ResourceManager locRM)
        {
            BuildReports oBR = new BuildReports();
            oBR.BuildEmailHeartbeatGroupReport(dbConnection, report, locRM);
        }

        private void GetSMSHeartbeatGroupReport(SystemConfigurationPDFReport report, ResourceManager locRM)
        {
            BuildReports oBR = new BuildReports();
            oBR.BuildSMSHeartbeatGroupReport(dbConnection, report, locRM);
        }

        private void GetEmailSystemGroupReport(SystemConfigurationPDFReport report, ResourceManager locRM)
        {
            BuildReports oBR = new BuildReports();
            oBR.BuildEmailSystemGroupReport(dbConnection, report, locRM);
        }

        private void GetSMSSystemGroupReport(SystemConfigurationPDFReport report, ResourceManager locRM)
        {
            BuildReports oBR = new BuildReports();
            oBR.BuildSMSSystemGroupReport(dbConnection, report, locRM);
        }

        /// <summary>
        /// The alert group sections are delegated to their data classes, which build into the
        /// passed report directly instead of through an ObjectDataSource here.
        /// </summary>
        private void GetEmailAlertGroupReport(SystemConfigurationPDFReport report, ResourceManager locRM)
        {
            CEmailAlertGroupData oEmailAlertGroupData = new CEmailAlertGroupData();
            oEmailAlertGroupData.BuildEmailAlertGroupReport(dbConnection, report, locRM);
        }

        private void GetSMSAlertGroupReport(SystemConfigurationPDFReport report, ResourceManager locRM)
        {
            CSMSAlertGroupData oSMSAlertGroupData = new CSMSAlertGroupData();
            oSMSAlertGroupData.BuildSMSAlertGroupReport(dbConnection, report, locRM);
        }

        /// <summary>
        /// This is the only section that also receives the inherited iIDSite, so the sensor
        /// properties output can differ by site while the other sections get only the connection
        /// and the resource manager.
        /// </summary>
        private void GetSensorPropertiesReport(SystemConfigurationPDFReport report, ResourceManager locRM)
        {
            SensorPropertiesData oSensorPropertiesData = new SensorPropertiesData();
            oSensorPropertiesData.BuildSensorPropertiesDataReport(dbConnection, report, locRM,iIDSite);
        }

        /// <summary>
        /// Site grids and sensors are built by their own data class from the same connection,
        /// report and resource manager.
        /// </summary>
        private void GetSiteGridsSensorsReport(SystemConfigurationPDFReport report, ResourceManager locRM)
        {
            SiteGridsSensorsData oSiteGridsSensorsData = new SiteGridsSensorsData();
            oSiteGridsSensorsData.BuildSiteGridsSensorsReport(dbConnection, report, locRM);
        }

        /// <summary>
        /// Group privileges and per-user privileges are separate builders. RunReport calls them
        /// back to back, right after the users section.
        /// </summary>
        private void GetUserGroupsPrivilegesReport(SystemConfigurationPDFReport report, ResourceManager locRM)
        {
            PrivilegesData oPrivilegesData = new PrivilegesData();
            oPrivilegesData.BuildPrivilegesReport(dbConnection, report, locRM);
        }

        private void GetUserPrevilagesReport(SystemConfigurationPDFReport report, ResourceManager locRM)
        {
            UserPrivilegesData oUserPrivilegesData = new UserPrivilegesData();
            oUserPrivilegesData.BuildUserPrivilegesReport(dbConnection, report, locRM);
        }
    }

}
