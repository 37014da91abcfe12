/*
 * Builds the four notification-group sections of the system configuration PDF, one public method
 * per group kind: email heartbeat, SMS heartbeat, email system and SMS system. Each method creates
 * a group report in the font for the current language. It binds the report's main table to that
 * group's data class through GetTable with the connection string, and its contacts table to
 * GetContacts with no parameters. It then fills the column headers from the resource manager and
 * wraps the report in a SubReport. That SubReport goes into the matching panel of the caller's
 * SystemConfigurationPDFReport.
 */
using System;
using System.Data;
using System.Drawing.Imaging;
using System.Net.NetworkInformation;


using Telerik.Reporting;
using Telerik.Reporting.Drawing;
using ZALVERO.WebLogDatabaseTypes;
using System.Resources;


using ZALVERO.ReportInterface;
using System.ComponentModel.Composition;
using ServiceLogging;
using System.Text;

using ZALVERO.EmailHeartbeatGroupData;
using ZALVERO.SMSHeartbeatGroupData;
using ZALVERO.EmailSystemGroupData;
using ZALVERO.SMSSystemGroupData;

using System.Data.SqlTypes;

namespace ZALVERO.SystemConfigurationPDFReport
{    
    /// <summary>
    /// Declares no fields of its own; each method works only on its arguments and the static font
    /// and language helpers, so the four builders can be called in any order.
    /// </summary>
    public class BuildReports : SystemConfBase
    {
        /// <summary>
        /// The report argument must be non-null and expose panelEmailHeartbeatGroup. The connection
        /// string is not opened here; it is only stored as a data source parameter.
        /// </summary>
        public void BuildEmailHeartbeatGroupReport(
            string sDBConnection,
            SystemConfigurationPDFReport report,
            ResourceManager LocRM
        )
        {
            
            // The font depends on the language held by TranslationHelper at this moment, so that
            // language must be set before the call; a later change does not reach this instance.
            EmailHeartbeatGroup emailheartbeatgroup = new EmailHeartbeatGroup(FontHelper.GetSupportedFont(TranslationHelper.Language));
                    ObjectDataSource objectDataSourceEmailHeartbeatGroup = new ObjectDataSource();
                    objectDataSourceEmailHeartbeatGroup.DataSource = typeof(ZALVERO.EmailHeartbeatGroupData.CEmailHeartbeatGroupData);
                    // DataMember names a method on the data class that Telerik's ObjectDataSource
                    // invokes when the report is processed. Database errors therefore surface
                    // while rendering, not in this method.
                    objectDataSourceEmailHeartbeatGroup.DataMember = "GetTable";
                    // The parameter name must match the GetTable parameter name exactly; renaming
                    // either side breaks the binding.
                    objectDataSourceEmailHeartbeatGroup.Parameters.Add(new Telerik.Reporting.ObjectDataSourceParameter("sDBConnection", typeof(System.String), sDBConnection));                    
                    emailheartbeatgroup.tableEmailHeartbeatGroup.DataSource = objectDataSourceEmailHeartbeatGroup;
                    // ResourceManager.GetString looks the key up for the current UI culture and
                    // returns null when the key is absent, so header keys must exist in the
                    // resources.
                    emailheartbeatgroup.textBoxHD_Title.Value = LocRM.GetString("TitleEmailHeartbeatGroup");
                    emailheartbeatgroup.textBoxHD_GroupName.Value = LocRM.GetString("HDGroupName");
                    emailheartbeatgroup.textBoxHD_EmailSubject.Value = LocRM.GetString("HDEmailSubject");

                    ObjectDataSource objectDataSourceContacts = new ObjectDataSource();
                    objectDataSourceContacts.DataSource = typeof(ZALVERO.EmailHeartbeatGroupData.CEmailHeartbeatGroupData);
                    // No parameters are added here, so the contacts table is filled without the
                    // connection string passed to this method.
                    objectDataSourceContacts.DataMember = "GetContacts";
                    emailheartbeatgroup.tableContacts.DataSource = objectDataSourceContacts;
                    emailheartbeatgroup.textBoxHD_Contacts.Value = LocRM.GetString("HDContacts");

                    #region Table2_EmailHeartbeatGroup

                    // Both locals are set to null and then assigned right away; only the
                    // assignments below matter.
                    SubReport s = null;
                    InstanceReportSource i = null;
                    s = new SubReport();
                    i = new Telerik.Reporting.InstanceReportSource();
                    // The configured report object itself is handed over, so the data sources and
                    // header texts set above travel with it into the main report.
                    i.ReportDocument = emailheartbeatgroup;
                    s.Anchoring = Telerik.Reporting.AnchoringStyles.Left;
                    s.ReportSource = i;
                    // Nothing clears the panel first, so calling this method twice on the same
                    // report adds a second copy of the section.
                    report.panelEmailHeartbeatGroup.Items.Add(s);                    
                    #endregion
                
        }


        /// <summary>
        /// Follows the same steps as the email heartbeat builder, with the SMS heartbeat data class
        /// and panel. It has an SMS text column header in place of the email subject.
        /// </summary>
        public
            void BuildSMSHeartbeatGroupReport(
                    string sDBConnection,
                    SystemConfigurationPDFReport report,
                    ResourceManager LocRM
            )
        {
            
            // Same language-dependent font rule as the other builders: the language must be set
            // before this call.
            SMSHeartbeatGroup smsheartbeatgroup = new SMSHeartbeatGroup(FontHelper.GetSupportedFont(TranslationHelper.Language));
                    ObjectDataSource objectDataSourceSMSHeartbeatGroup = new ObjectDataSource();
                    objectDataSourceSMSHeartbeatGroup.DataSource = typeof(ZALVERO.SMSHeartbeatGroupData.CSMSHeartbeatGroupData);
                    objectDataSourceSMSHeartbeatGroup.DataMember = "GetTable";
                    objectDataSourceSMSHeartbeatGroup.Parameters.Add(new Telerik.Reporting.ObjectDataSourceParameter("sDBConnection", typeof(System.String), sDBConnection));
                    smsheartbeatgroup.tableSMSHeartbeatGroup.DataSource = objectDataSourceSMSHeartbeatGroup;
                    smsheartbeatgroup.textBoxHD_Title.Value = LocRM.GetString("TitleSMSHeartbeatGroup");
                    smsheartbeatgroup.textBoxHD_GroupName.Value = LocRM.GetString("HDGroupName");
                    // This header key replaces HDEmailSubject used by the email variants; the
                    // report must define textBoxHD_SMSTextDescription.
                    smsheartbeatgroup.textBoxHD_SMSTextDescription.Value = LocRM.GetString("HDSMSTextDescription");

                    ObjectDataSource objectDataSourceContacts = new ObjectDataSource();
                    objectDataSourceContacts.DataSource = typeof(ZALVERO.SMSHeartbeatGroupData.CSMSHeartbeatGroupData);
                    objectDataSourceContacts.DataMember = "GetContacts";
                    smsheartbeatgroup.tableContacts.DataSource = objectDataSourceContacts;
                    smsheartbeatgroup.textBoxHD_Contacts.Value = LocRM.GetString("HDContacts");

                    #region Table2_SMSHeartbeatGroup

                    SubReport s = null;
                    InstanceReportSource i = null;
                    s = new SubReport();
                    i = new Telerik.Reporting.InstanceReportSource();
                    i.ReportDocument = smsheartbeatgroup;
                    s.Anchoring = Telerik.Reporting.AnchoringStyles.Left;
                    s.ReportSource = i;
                    // Targets panelSMSHeartbeatGroup; repeated calls add repeated sections.
                    report.panelSMSHeartbeatGroup.Items.Add(s);
                    #endregion
                
        }


        /// <summary>
        /// Same steps as the email heartbeat builder against the email system group data class. It
        /// adds one more header for the system events column.
        /// </summary>
        public
            void BuildEmailSystemGroupReport(
                    string sDBConnection,
                    SystemConfigurationPDFReport report,
                    ResourceManager LocRM
            )
        {
            
            // Font choice again follows TranslationHelper.Language at call time.
            EmailSystemGroup emailsystemgroup = new EmailSystemGroup(FontHelper.GetSupportedFont(TranslationHelper.Language));
                    ObjectDataSource objectDataSourceEmailSystemGroup = new ObjectDataSource();
                    objectDataSourceEmailSystemGroup.DataSource = typeof(ZALVERO.EmailSystemGroupData.CEmailSystemGroupData);
                    objectDataSourceEmailSystemGroup.DataMember = "GetTable";
                    objectDataSourceEmailSystemGroup.Parameters.Add(new Telerik.Reporting.ObjectDataSourceParameter("sDBConnection", typeof(System.String), sDBConnection));
                    emailsystemgroup.tableEmailSystemGroup.DataSource = objectDataSourceEmailSystemGroup;
                    emailsystemgroup.textBoxHD_Title.Value = LocRM.GetString("TitleEmailSystemGroup");
                    emailsystemgroup.textBoxHD_GroupName.Value = LocRM.GetString("HDGroupName");
                    emailsystemgroup.textBoxHD_EmailSubject.Value = LocRM.GetString("HDEmailSubject");
                    // Only the two system-group builders set this header, so only their report
                    // classes need a textBoxHD_SystemEvents member.
                    emailsystemgroup.textBoxHD_SystemEvents.Value = LocRM.GetString("HDSystemEvents");

                    ObjectDataSource objectDataSourceContacts = new ObjectDataSource();
                    objectDataSourceContacts.DataSource = typeof(ZALVERO.EmailSystemGroupData.CEmailSystemGroupData);
                    objectDataSourceContacts.DataMember = "GetContacts";
                    emailsystemgroup.tableContacts.DataSource = objectDataSourceContacts;
                    emailsystemgroup.textBoxHD_Contacts.Value = LocRM.GetString("HDContacts");

                    #region Table2_EmailSystemGroup

                    SubReport s = null;
                    InstanceReportSource i = null;
                    s = new SubReport();
                    i = new Telerik.Reporting.InstanceReportSource();
                    i.ReportDocument = emailsystemgroup;
                    s.Anchoring = Telerik.Reporting.AnchoringStyles.Left;
                    s.ReportSource = i;
                    // Added to panelEmailSystemGroup, which the caller's report must contain.
                    report.panelEmailSystemGroup.Items.Add(s);
                    #endregion
                
        }


        /// <summary>
        /// Combines the SMS text header of the SMS heartbeat builder with the system events header
        /// of the email system builder, over the SMS system group data class.
        /// </summary>
        public
            void BuildSMSSystemGroupReport(
                    string sDBConnection,
                    SystemConfigurationPDFReport report,
                    ResourceManager LocRM
            )
        {
            
            SMSSystemGroup smssystemgroup = new SMSSystemGroup(FontHelper.GetSupportedFont(TranslationHelper.Language));
                    ObjectDataSource objectDataSourceSMSSystemGroup = new ObjectDataSource();
                    objectDataSourceSMSSystemGroup.DataSource = typeof(ZALVERO.SMSSystemGroupData.CSMSSystemGroupData);
                    objectDataSourceSMSSystemGroup.DataMember = "GetTable";
                    objectDataSourceSMSSystemGroup.Parameters.Add(new Telerik.Reporting.ObjectDataSourceParameter("sDBConnection", typeof(System.String), sDBConnection));
                    smssystemgroup.tableSMSSystemGroup.DataSource = objectDataSourceSMSSystemGroup;
                    smssystemgroup.textBoxHD_Title.Value = LocRM.GetString("TitleSMSSystemGroup");
                    smssystemgroup.textBoxHD_GroupName.Value = LocRM.GetString("HDGroupName");
                    smssystemgroup.textBoxHD_SMSTextDescription.Value = LocRM.GetString("HDSMSTextDescription");
                    // HDSystemEvents is shared with the email system builder, so one resource
                    // entry labels both columns.
                    smssystemgroup.textBoxHD_SystemEvents.Value = LocRM.GetString("HDSystemEvents");

                    ObjectDataSource objectDataSourceContacts = new ObjectDataSource();
                    objectDataSourceContacts.DataSource = typeof(ZALVERO.SMSSystemGroupData.CSMSSystemGroupData);
                    objectDataSourceContacts.DataMember = "GetContacts";
                    smssystemgroup.tableContacts.DataSource = objectDataSourceContacts;
                    smssystemgroup.textBoxHD_Contacts.Value = LocRM.GetString("HDContacts");

                    #region Table2_SMSSystemGroup

                    SubReport s = null;
                    InstanceReportSource i = null;
                    s = new SubReport();
                    i = new Telerik.Reporting.InstanceReportSource();
                    i.ReportDocument = smssystemgroup;
                    s.Anchoring = Telerik.Reporting.AnchoringStyles.Left;
                    s.ReportSource = i;
                    // Last of the four panels; each builder fills only its own panel, so a section
                    // is missing from the output unless its builder is called.
                    report.panelSMSSystemGroup.Items.Add(s);
                    #endregion
                
        }




    };

}
