/*
 * Defines a landscape A4 Telerik report layout: a page header with logo, title and date, a detail
 * section of stacked panels for the configuration sections, and a footer with page numbers, a
 * second logo, a text box and a gray separator line. The constructor builds every item in
 * InitializeComponent and then runs a font pass over the report's items. The panels are internal,
 * so code elsewhere in the assembly can reach them.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;
using Telerik.Reporting.Barcodes;
using ZALVERO.ReportInterface;
using Telerik.Reporting.Drawing.Shapes;

namespace ZALVERO.SystemConfigurationPDFReport
{
    /// <summary>
    /// Report layout for the system configuration.
    /// </summary>
    public class SystemConfigurationPDFReport : Telerik.Reporting.Report
    {
        private Telerik.Reporting.PageHeaderSection pageHeaderSection1;
        /// <summary>
        /// KeepTogether asks the renderer to keep the 12.2 cm detail section on one page where it
        /// fits.
        /// </summary>
        internal Telerik.Reporting.DetailSection detail;
        private Telerik.Reporting.PageFooterSection pageFooterSection1;
        internal Telerik.Reporting.PictureBox pictureBoxLogo;
        /// <summary>
        /// Its value is an expression over PageNumber and PageCount, so page 2 of 5 prints "2 of
        /// 5".
        /// </summary>
        private Telerik.Reporting.TextBox textBoxPage;
        internal Telerik.Reporting.PictureBox pictureBoxFooterLogo;
        private Telerik.Reporting.Shape shapeaSeperatorLine;
        internal Telerik.Reporting.TextBox textBoxTitle;
        internal Telerik.Reporting.TextBox textBoxDate;
        /// <summary>
        /// Each panel is 0.4 cm high and placed on a 0.5 cm pitch from 0.3 cm down. Their vertical
        /// order is not the declaration order: users, user group privileges, user privileges, DB
        /// logger service, and so on down to site grids sensors at 8.3 cm.
        /// </summary>
        internal Telerik.Reporting.Panel panelUsers;
        internal Telerik.Reporting.Panel panelDBLoggerService;
        internal Telerik.Reporting.Panel panelHardwareServices;
        internal Telerik.Reporting.Panel panelControlDevice;
        internal Telerik.Reporting.Panel panelControlDeviceGroups;
        internal Telerik.Reporting.Panel panelNotificationEmailGlobalSettings;
        internal Telerik.Reporting.Panel panelNotificationSMSGlobalSettings;
        internal Telerik.Reporting.Panel panelEmailHeartbeatGroup;
        internal Telerik.Reporting.Panel panelSMSHeartbeatGroup;
        internal Telerik.Reporting.Panel panelEmailSystemGroup;
        internal Telerik.Reporting.Panel panelSMSSystemGroup;
        internal Telerik.Reporting.Panel panelEmailAlertGroup;
        internal Telerik.Reporting.Panel panelSMSAlertGroup;
        internal Telerik.Reporting.Panel panelSensorProperties;
        internal Telerik.Reporting.Panel panelSiteGridsSensors;
        internal Telerik.Reporting.Panel panelUserGroupPrevilages;
        internal Telerik.Reporting.Panel panelUserPrivileges;
        internal Telerik.Reporting.TextBox textBoxWebSite;

        /// <summary>
        /// Uses the same font name that the designer code assigns.
        /// </summary>
        public SystemConfigurationPDFReport()
            : this("Segoe UI")
        {


        }

        /// <summary>
        /// InitializeComponent has to run first, because Items holds no sections for the font pass
        /// to reach until it does.
        /// </summary>
        public SystemConfigurationPDFReport(string font)
        {
            //
            // Required for telerik Reporting designer support
            //
            InitializeComponent();

            // Apply the specified font to all text items in the report
            FontHelper.ApplyFont(this.Items, font);

        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for telerik Reporting designer support - 
        /// do not modify the following code
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SystemConfigurationPDFReport));
            Telerik.Reporting.Drawing.StyleRule styleRule1 = new Telerik.Reporting.Drawing.StyleRule();
            this.pageHeaderSection1 = new Telerik.Reporting.PageHeaderSection();
            this.pictureBoxLogo = new Telerik.Reporting.PictureBox();
            this.textBoxTitle = new Telerik.Reporting.TextBox();
            this.textBoxDate = new Telerik.Reporting.TextBox();
            this.detail = new Telerik.Reporting.DetailSection();
            this.panelUsers = new Telerik.Reporting.Panel();
            this.panelDBLoggerService = new Telerik.Reporting.Panel();
            this.panelHardwareServices = new Telerik.Reporting.Panel();
            this.panelControlDevice = new Telerik.Reporting.Panel();
            this.panelControlDeviceGroups = new Telerik.Reporting.Panel();
            this.panelNotificationEmailGlobalSettings = new Telerik.Reporting.Panel();
            this.panelNotificationSMSGlobalSettings = new Telerik.Reporting.Panel();
            this.panelEmailHeartbeatGroup = new Telerik.Reporting.Panel();
            this.panelSMSHeartbeatGroup = new Telerik.Reporting.Panel();
            this.panelEmailSystemGroup = new Telerik.Reporting.Panel();
            this.panelSMSSystemGroup = new Telerik.Reporting.Panel();
            this.panelEmailAlertGroup = new Telerik.Reporting.Panel();
            this.panelSMSAlertGroup = new Telerik.Reporting.Panel();
            this.panelSensorProperties = new Telerik.Reporting.Panel();
            this.panelSiteGridsSensors = new Telerik.Reporting.Panel();
            this.panelUserPrivileges = new Telerik.Reporting.Panel();
            this.panelUserGroupPrevilages = new Telerik.Reporting.Panel();
            this.pageFooterSection1 = new Telerik.Reporting.PageFooterSection();
            this.textBoxPage = new Telerik.Reporting.TextBox();
            this.pictureBoxFooterLogo = new Telerik.Reporting.PictureBox();
            this.textBoxWebSite = new Telerik.Reporting.TextBox();
            this.shapeaSeperatorLine = new Telerik.Reporting.Shape();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // pageHeaderSection1
            // 
            this.pageHeaderSection1.Height = new Telerik.Reporting.Drawing.Unit(1.9999998807907104D, Telerik.Reporting.Drawing.UnitType.Cm);
            this.pageHeaderSection1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.pictureBoxLogo,
            this.textBoxTitle,
            this.textBoxDate});
            this.pageHeaderSection1.Name = "pageHeaderSection1";
            this.pageHeaderSection1.Style.Font.Name = "Segoe UI";
            // 
            // pictureBoxLogo
            // 
            this.pictureBoxLogo.Location = new Telerik.Reporting.Drawing.PointU(new Telerik.Reporting.Drawing.Unit(21.409999847412109D, Telerik.Reporting.Drawing.UnitType.Cm), new Telerik.Reporting.Drawing.Unit(9.9921220680698752E-05D, Telerik.Reporting.Drawing.UnitType.Cm));
            this.pictureBoxLogo.MimeType = "image/png";
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.Size = new Telerik.Reporting.Drawing.SizeU(new Telerik.Reporting.Drawing.Unit(4.5999016761779785D, Telerik.Reporting.Drawing.UnitType.Cm), new Telerik.Reporting.Drawing.Unit(1.2000001668930054D, Telerik.Reporting.Drawing.UnitType.Cm));
            this.pictureBoxLogo.Value = ((object)(resources.GetObject("pictureBoxLogo.Value")));
            // 
            // textBoxTitle
            // 
            this.textBoxTitle.Location = new Telerik.Reporting.Drawing.PointU(new Telerik.Reporting.Drawing.Unit(0.10583332926034927D, Telerik.Reporting.Drawing.UnitType.Cm), new Telerik.Reporting.Drawing.Unit(0.800000011920929D, Telerik.Reporting.Drawing.UnitType.Cm));
            this.textBoxTitle.Name = "textBoxTitle";
            this.textBoxTitle.Size = new Telerik.Reporting.Drawing.SizeU(new Telerik.Reporting.Drawing.Unit(14.999998092651367D, Telerik.Reporting.Drawing.UnitType.Cm), new Telerik.Reporting.Drawing.Unit(0.800000011920929D, Telerik.Reporting.Drawing.UnitType.Cm));
            this.textBoxTitle.Style.Font.Bold = true;
            this.textBoxTitle.Style.Font.Name = "Segoe UI";
            this.textBoxTitle.Style.Font.Size = new Telerik.Reporting.Drawing.Unit(16D, Telerik.Reporting.Drawing.UnitType.Point);
            this.textBoxTitle.Value = "textBox1";
            // 
            // textBoxDate
            // 
            this.textBoxDate.Location = new Telerik.Reporting.Drawing.PointU(new Telerik.Reporting.Drawing.Unit(20.181560516357422D, Telerik.Reporting.Drawing.UnitType.Cm), new Telerik.Reporting.Drawing.Unit(1.2002999782562256D, Telerik.Reporting.Drawing.UnitType.Cm));
            this.textBoxDate.Multiline = false;
            this.textBoxDate.Name = "textBoxDate";
            this.textBoxDate.Size = new Telerik.Reporting.Drawing.SizeU(new Telerik.Reporting.Drawing.Unit(5.599898338317871D, Telerik.Reporting.Drawing.UnitType.Cm), new Telerik.Reporting.Drawing.Unit(0.5999999046325684D, Telerik.Reporting.Drawing.UnitType.Cm));
            this.textBoxDate.Style.Font.Name = "Segoe UI";
            this.textBoxDate.Style.Font.Size = new Telerik.Reporting.Drawing.Unit(12D, Telerik.Reporting.Drawing.UnitType.Point);
            this.textBoxDate.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBoxDate.TextWrap = false;
            this.textBoxDate.Value = "Report Date: 1 jan 2013";
            // 
            // detail
            // 
            this.detail.Height = new Telerik.Reporting.Drawing.Unit(12.199999809265137D, Telerik.Reporting.Drawing.UnitType.Cm);
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.panelUsers,
            this.panelDBLoggerService,
            this.panelHardwareServices,
            this.panelControlDevice,
            this.panelControlDeviceGroups,
            this.panelNotificationEmailGlobalSettings,
            this.panelNotificationSMSGlobalSettings,
            this.panelEmailHeartbeatGroup,
            this.panelSMSHeartbeatGroup,
            this.panelEmailSystemGroup,
            this.panelSMSSystemGroup,
            this.panelEmailAlertGroup,
            this.panelSMSAlertGroup,
            this.panelSensorProperties,
            this.panelSiteGridsSensors,
            this.panelUserPrivileges,
            this.panelUserGroupPrevilages});
            this.detail.KeepTogether = true;
            this.detail.Name = "detail";
            this.detail.Style.Font.Name = "Segoe UI";
            // 
            // panelUsers
            // 
            this.panelUsers.Location = new Telerik.Reporting.Drawing.PointU(new Telerik.Reporting.Drawing.Unit(0.10583332926034927D, Telerik.Reporting.Drawing.UnitType.Cm), new Telerik.Reporting.Drawing.Unit(0.30000025033950806D, Telerik.Reporting.Drawing.UnitType.Cm));
            this.panelUsers.Name = "panelUsers";
            this.panelUsers.Size = new Telerik.Reporting.Drawing.SizeU(new Telerik.Reporting.Drawing.Unit(23.215187072753906D, Telerik.Reporting.Drawing.UnitType.Cm), new Telerik.Reporting.Drawing.Unit(0.39999979734420776D, Telerik.Reporting.Drawing.UnitType.Cm));
            // 
            // panelDBLoggerService
            // 
            this.panelDBLoggerService.Location = new Telerik.Reporting.Drawing.PointU(new Telerik.Reporting.Drawing.Unit(0.10583332926034927D, Telerik.Reporting.Drawing.UnitType.Cm), new Telerik.Reporting.Drawing.Unit(1.8000003099441528D, Telerik.Reporting.Drawing.UnitType.Cm));
            this.panelDBLoggerService.Name = "panelDBLoggerService";
            this.panelDBLoggerService.Size = new Telerik.Reporting.Drawing.SizeU(new Telerik.Reporting.Drawing.Unit(23.215187072753906D, Telerik.Reporting.Drawing.UnitType.Cm), new Telerik.Reporting.Drawing.Unit(0.39999979734420776D, Telerik.Reporting.Drawing.UnitType.Cm));
            // 
            // panelHardwareServices
            // 
            this.panelHardwareServices.Location = new Telerik.Reporting.Drawing.PointU(new Telerik.Reporting.Drawing.Unit(0.10583332926034927D, Telerik.Reporting.Drawing.UnitType.Cm), new Telerik.Reporting.Drawing.Unit(2.299999952316284D, Telerik.Reporting.Drawing.UnitType.Cm));
            this.panelHardwareServices.Name = "panelHardwareServices";
            this.panelHardwareServices.Size = new Telerik.Reporting.Drawing.SizeU(new Telerik.Reporting.Drawing.Unit(23.215187072753906D, Telerik.Reporting.Drawing.UnitType.Cm), new Telerik.Reporting.Drawing.Unit(0.39999979734420776D, Telerik.Reporting.Drawing.UnitType.Cm));
            // 
            // panelControlDevice
            // 
            this.panelControlDevice.Location = new Telerik.Reporting.Drawing.PointU(new Telerik.Reporting.Drawing.Unit(0.09999994933605194D, Telerik.Reporting.Drawing.UnitType.Cm), new Telerik.Reporting.Drawing.Unit(2.8000001907348633D, Telerik.Reporting.Drawing.UnitType.Cm));
            this.panelControlDevice.Name = "panelControlDevice";
            this.panelControlDevice.Size = new Telerik.Reporting.Drawing.SizeU(new Telerik.Reporting.Drawing.Unit(23.215187072753906D, Telerik.Reporting.Drawing.UnitType.Cm), new Telerik.Reporting.Drawing.Unit(0.39999979734420776D, Telerik.Reporting.Drawing.UnitType.Cm));
            // 
            // panelControlDeviceGroups
            // 
            this.panelControlDeviceGroups.Location = new Telerik.Reporting.Drawing.PointU(new Telerik.Reporting.Drawing.Unit(0.10583332926034927D, Telerik.Reporting.Drawing.UnitType.Cm), new Telerik.Reporting.Drawing.Unit(3.299999952316284D, Telerik.Reporting.Drawing.UnitType.Cm));
            this.panelControlDeviceGroups.Name = "panelControlDeviceGroups";
            this.panelControlDeviceGroups.Size = new Telerik.Reporting.Drawing.SizeU(new Telerik.Reporting.Drawing.Unit(23.215187072753906D, Telerik.Reporting.Drawing.UnitType.Cm), new Telerik.Reporting.Drawing.Unit(0.39999979734420776D, Telerik.Reporting.Drawing.UnitType.Cm));
            // 
            // panelNotificationEmailGlobalSettings
            // 
            this.panelNotificationEmailGlobalSettings.Location = new Telerik.Reporting.Drawing.PointU(new Telerik.Reporting.Drawing.Unit(0.10583332926034927D, Telerik.Reporting.Drawing.UnitType.Cm), new Telerik.Reporting.Drawing.Unit(3.8000001907348633D, Telerik.Reporting.Drawing.UnitType.Cm));
            this.panelNotificationEmailGlobalSettings.Name = "panelNotificationEmailGlobalSettings";
            this.panelNotificationEmailGlobalSettings.Size = new Telerik.Reporting.Drawing.SizeU(new Telerik.Reporting.Drawing.Unit(23.215187072753906D, Telerik.Reporting.Drawing.UnitType.Cm), new Telerik.Reporting.Drawing.Unit(0.39999979734420776D, Telerik.Reporting.Drawing.UnitType.Cm));
            // 
            // panelNotificationSMSGlobalSettings
            // 
            this.panelNotificationSMSGlobalSettings.Location = new Telerik.Reporting.Drawing.PointU(new Telerik.Reporting.Drawing.Unit(0.10583332926034927D, Telerik.Reporting.Drawing.UnitType.Cm), new Telerik.Reporting.Drawing.Unit(4.300000190734863D, Telerik.Reporting.Drawing.UnitType.Cm));
            this.panelNotificationSMSGlobalSettings.Name = "panelNotificationSMSGlobalSettings";
            this.panelNotificationSMSGlobalSettings.Size = new Telerik.Reporting.Drawing.SizeU(new Telerik.Reporting.Drawing.Unit(23.215187072753906D, Telerik.Reporting.Drawing.UnitType.Cm), new Telerik.Reporting.Drawing.Unit(0.39999979734420776D, Telerik.Reporting.Drawing.UnitType.Cm));
            // 
            // panelEmailHeartbeatGroup
            // 
            this.panelEmailHeartbeatGroup.Location = new Telerik.Reporting.Drawing.PointU(new Telerik.Reporting.Drawing.Unit(0.10583332926034927D, Telerik.Reporting.Drawing.UnitType.Cm), new Telerik.Reporting.Drawing.Unit(4.800000190734863D, Telerik.Reporting.Drawing.UnitType.Cm));
            this.panelEmailHeartbeatGroup.Name = "panelEmailHeartbeatGroup";
            this.panelEmailHeartbeatGroup.Size = new Telerik.Reporting.Drawing.SizeU(new Telerik.Reporting.Drawing.Unit(23.215187072753906D, Telerik.Reporting.Drawing.UnitType.Cm), new Telerik.Reporting.Drawing.Unit(0.39999979734420776D, Telerik.Reporting.Drawing.UnitType.Cm));
            // 
            // panelSMSHeartbeatGroup
            // 
            this.panelSMSHeartbeatGroup.Location = new Telerik.Reporting.Drawing.PointU(new Telerik.Reporting.Drawing.Unit(0.10583332926034927D, Telerik.Reporting.Drawing.UnitType.Cm), new Telerik.Reporting.Drawing.Unit(5.299999713897705D, Telerik.Reporting.Drawing.UnitType.Cm));
            this.panelSMSHeartbeatGroup.Name = "panelSMSHeartbeatGroup";
            this.panelSMSHeartbeatGroup.Size = new Telerik.Reporting.Drawing.SizeU(new Telerik.Reporting.Drawing.Unit(23.215187072753906D, Telerik.Reporting.Drawing.UnitType.Cm), new Telerik.Reporting.Drawing.Unit(0.39999979734420776D, Telerik.Reporting.Drawing.UnitType.Cm));
            // 
            // panelEmailSystemGroup
            // 
            this.panelEmailSystemGroup.Location = new Telerik.Reporting.Drawing.PointU(new Telerik.Reporting.Drawing.Unit(0.10583332926034927D, Telerik.Reporting.Drawing.UnitType.Cm), new Telerik.Reporting.Drawing.Unit(5.799999713897705D, Telerik.Reporting.Drawing.UnitType.Cm));
            this.panelEmailSystemGroup.Name = "panelEmailSystemGroup";
            this.panelEmailSystemGroup.Size = new Telerik.Reporting.Drawing.SizeU(new Telerik.Reporting.Drawing.Unit(23.215187072753906D, Telerik.Reporting.Drawing.UnitType.Cm), new Telerik.Reporting.Drawing.Unit(0.39999979734420776D, Telerik.Reporting.Drawing.UnitType.Cm));
            // 
            // panelSMSSystemGroup
            // 
            this.panelSMSSystemGroup.Location = new Telerik.Reporting.Drawing.PointU(new Telerik.Reporting.Drawing.Unit(0.10593345016241074D, Telerik.Reporting.Drawing.UnitType.Cm), new Telerik.Reporting.Drawing.Unit(6.300000190734863D, Telerik.Reporting.Drawing.UnitType.Cm));
            this.panelSMSSystemGroup.Name = "panelSMSSystemGroup";
            this.panelSMSSystemGroup.Size = new Telerik.Reporting.Drawing.SizeU(new Telerik.Reporting.Drawing.Unit(23.215187072753906D, Telerik.Reporting.Drawing.UnitType.Cm), new Telerik.Reporting.Drawing.Unit(0.39999979734420776D, Telerik.Reporting.Drawing.UnitType.Cm));
            // 
            // panelEmailAlertGroup
            // 
            this.panelEmailAlertGroup.Location = new Telerik.Reporting.Drawing.PointU(new Telerik.Reporting.Drawing.Unit(0.10593345016241074D, Telerik.Reporting.Drawing.UnitType.Cm), new Telerik.Reporting.Drawing.Unit(6.800001621246338D, Telerik.Reporting.Drawing.UnitType.Cm));
            this.panelEmailAlertGroup.Name = "panelEmailAlertGroup";
            this.panelEmailAlertGroup.Size = new Telerik.Reporting.Drawing.SizeU(new Telerik.Reporting.Drawing.Unit(23.215187072753906D, Telerik.Reporting.Drawing.UnitType.Cm), new Telerik.Reporting.Drawing.Unit(0.39999979734420776D, Telerik.Reporting.Drawing.UnitType.Cm));
            // 
            // panelSMSAlertGroup
            // 
            this.panelSMSAlertGroup.Location = new Telerik.Reporting.Drawing.PointU(new Telerik.Reporting.Drawing.Unit(0.10593345016241074D, Telerik.Reporting.Drawing.UnitType.Cm), new Telerik.Reporting.Drawing.Unit(7.3000030517578125D, Telerik.Reporting.Drawing.UnitType.Cm));
            this.panelSMSAlertGroup.Name = "panelSMSAlertGroup";
            this.panelSMSAlertGroup.Size = new Telerik.Reporting.Drawing.SizeU(new Telerik.Reporting.Drawing.Unit(23.215187072753906D, Telerik.Reporting.Drawing.UnitType.Cm), new Telerik.Reporting.Drawing.Unit(0.39999979734420776D, Telerik.Reporting.Drawing.UnitType.Cm));
            // 
            // panelSensorProperties
            // 
            this.panelSensorProperties.Location = new Telerik.Reporting.Drawing.PointU(new Telerik.Reporting.Drawing.Unit(0.10593345016241074D, Telerik.Reporting.Drawing.UnitType.Cm), new Telerik.Reporting.Drawing.Unit(7.800003528594971D, Telerik.Reporting.Drawing.UnitType.Cm));
            this.panelSensorProperties.Name = "panelSensorProperties";
            this.panelSensorProperties.Size = new Telerik.Reporting.Drawing.SizeU(new Telerik.Reporting.Drawing.Unit(23.215187072753906D, Telerik.Reporting.Drawing.UnitType.Cm), new Telerik.Reporting.Drawing.Unit(0.39999979734420776D, Telerik.Reporting.Drawing.UnitType.Cm));
            // 
            // panelSiteGridsSensors
            // 
            this.panelSiteGridsSensors.Location = new Telerik.Reporting.Drawing.PointU(new Telerik.Reporting.Drawing.Unit(0.10593345016241074D, Telerik.Reporting.Drawing.UnitType.Cm), new Telerik.Reporting.Drawing.Unit(8.300003051757812D, Telerik.Reporting.Drawing.UnitType.Cm));
            this.panelSiteGridsSensors.Name = "panelSiteGridsSensors";
            this.panelSiteGridsSensors.Size = new Telerik.Reporting.Drawing.SizeU(new Telerik.Reporting.Drawing.Unit(23.215187072753906D, Telerik.Reporting.Drawing.UnitType.Cm), new Telerik.Reporting.Drawing.Unit(0.39999979734420776D, Telerik.Reporting.Drawing.UnitType.Cm));
            // 
            // panelUserPrivileges
            // 
            this.panelUserPrivileges.Location = new Telerik.Reporting.Drawing.PointU(new Telerik.Reporting.Drawing.Unit(0.10593345016241074D, Telerik.Reporting.Drawing.UnitType.Cm), new Telerik.Reporting.Drawing.Unit(1.3000001907348633D, Telerik.Reporting.Drawing.UnitType.Cm));
            this.panelUserPrivileges.Name = "panelUserPrivileges";
            this.panelUserPrivileges.Size = new Telerik.Reporting.Drawing.SizeU(new Telerik.Reporting.Drawing.Unit(23.215187072753906D, Telerik.Reporting.Drawing.UnitType.Cm), new Telerik.Reporting.Drawing.Unit(0.39999979734420776D, Telerik.Reporting.Drawing.UnitType.Cm));
            // 
            // panelUserGroupPrevilages
            // 
            this.panelUserGroupPrevilages.Location = new Telerik.Reporting.Drawing.PointU(new Telerik.Reporting.Drawing.Unit(0.10593345016241074D, Telerik.Reporting.Drawing.UnitType.Cm), new Telerik.Reporting.Drawing.Unit(0.79999840259552D, Telerik.Reporting.Drawing.UnitType.Cm));
            this.panelUserGroupPrevilages.Name = "panelUserGroupPrevilages";
            this.panelUserGroupPrevilages.Size = new Telerik.Reporting.Drawing.SizeU(new Telerik.Reporting.Drawing.Unit(23.215187072753906D, Telerik.Reporting.Drawing.UnitType.Cm), new Telerik.Reporting.Drawing.Unit(0.39999979734420776D, Telerik.Reporting.Drawing.UnitType.Cm));
            // 
            // pageFooterSection1
            // 
            this.pageFooterSection1.Height = new Telerik.Reporting.Drawing.Unit(1.5199999809265137D, Telerik.Reporting.Drawing.UnitType.Cm);
            this.pageFooterSection1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBoxPage,
            this.pictureBoxFooterLogo,
            this.textBoxWebSite,
            this.shapeaSeperatorLine});
            this.pageFooterSection1.Name = "pageFooterSection1";
            // 
            // textBoxPage
            // 
            this.textBoxPage.Location = new Telerik.Reporting.Drawing.PointU(new Telerik.Reporting.Drawing.Unit(11.300000190734863D, Telerik.Reporting.Drawing.UnitType.Cm), new Telerik.Reporting.Drawing.Unit(0.3199999928474426D, Telerik.Reporting.Drawing.UnitType.Cm));
            this.textBoxPage.Name = "textBoxPage";
            this.textBoxPage.Size = new Telerik.Reporting.Drawing.SizeU(new Telerik.Reporting.Drawing.Unit(3.499897003173828D, Telerik.Reporting.Drawing.UnitType.Cm), new Telerik.Reporting.Drawing.Unit(0.8999999761581421D, Telerik.Reporting.Drawing.UnitType.Cm));
            this.textBoxPage.Style.Color = System.Drawing.Color.Gray;
            this.textBoxPage.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBoxPage.Value = "=PageNumber + \' of \' + PageCount";
            // 
            // pictureBoxFooterLogo
            // 
            this.pictureBoxFooterLogo.Location = new Telerik.Reporting.Drawing.PointU(new Telerik.Reporting.Drawing.Unit(0.05000000074505806D, Telerik.Reporting.Drawing.UnitType.Cm), new Telerik.Reporting.Drawing.Unit(0.3199999928474426D, Telerik.Reporting.Drawing.UnitType.Cm));
            this.pictureBoxFooterLogo.MimeType = "image/png";
            this.pictureBoxFooterLogo.Name = "pictureBoxFooterLogo";
            this.pictureBoxFooterLogo.Size = new Telerik.Reporting.Drawing.SizeU(new Telerik.Reporting.Drawing.Unit(4.599999904632568D, Telerik.Reporting.Drawing.UnitType.Cm), new Telerik.Reporting.Drawing.Unit(1.2000000476837158D, Telerik.Reporting.Drawing.UnitType.Cm));
            this.pictureBoxFooterLogo.Value = ((object)(resources.GetObject("pictureBoxFooterLogo.Value")));
            // 
            // textBoxWebSite
            // 
            this.textBoxWebSite.Location = new Telerik.Reporting.Drawing.PointU(new Telerik.Reporting.Drawing.Unit(21.210096359252929D, Telerik.Reporting.Drawing.UnitType.Cm), new Telerik.Reporting.Drawing.Unit(0.32020008563995361D, Telerik.Reporting.Drawing.UnitType.Cm));
            this.textBoxWebSite.Name = "textBoxWebSite";
            this.textBoxWebSite.Size = new Telerik.Reporting.Drawing.SizeU(new Telerik.Reporting.Drawing.Unit(4.799903869628906D, Telerik.Reporting.Drawing.UnitType.Cm), new Telerik.Reporting.Drawing.Unit(0.8999999761581421D, Telerik.Reporting.Drawing.UnitType.Cm));
            this.textBoxWebSite.Style.Color = System.Drawing.Color.Gray;
            this.textBoxWebSite.Style.Font.Name = "Segoe UI";
            this.textBoxWebSite.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBoxWebSite.Value = "www.vendor.example";
            // 
            // shapeaSeperatorLine
            // 
            this.shapeaSeperatorLine.Docking = Telerik.Reporting.DockingStyle.Top;
            this.shapeaSeperatorLine.Location = new Telerik.Reporting.Drawing.PointU(new Telerik.Reporting.Drawing.Unit(0D, Telerik.Reporting.Drawing.UnitType.Cm), new Telerik.Reporting.Drawing.Unit(0D, Telerik.Reporting.Drawing.UnitType.Cm));
            this.shapeaSeperatorLine.Name = "shapeaSeperatorLine";
            this.shapeaSeperatorLine.ShapeType = new Telerik.Reporting.Drawing.Shapes.LineShape(Telerik.Reporting.Drawing.Shapes.LineDirection.EW);
            this.shapeaSeperatorLine.Size = new Telerik.Reporting.Drawing.SizeU(new Telerik.Reporting.Drawing.Unit(26.010000228881836D, Telerik.Reporting.Drawing.UnitType.Cm), new Telerik.Reporting.Drawing.Unit(0.3199999928474426D, Telerik.Reporting.Drawing.UnitType.Cm));
            this.shapeaSeperatorLine.Style.BorderColor.Default = System.Drawing.Color.Gray;
            this.shapeaSeperatorLine.Style.Color = System.Drawing.Color.Gray;
            this.shapeaSeperatorLine.Style.LineColor = System.Drawing.Color.Gray;
            this.shapeaSeperatorLine.Style.LineWidth = new Telerik.Reporting.Drawing.Unit(1D, Telerik.Reporting.Drawing.UnitType.Point);
            // 
            // SystemConfigurationPDFReport
            // 
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.pageHeaderSection1,
            this.detail,
            this.pageFooterSection1});
            this.Name = "SystemConfigurationPDFReport";
            this.PageSettings.Landscape = true;
            this.PageSettings.Margins = new Telerik.Reporting.Drawing.MarginsU(new Telerik.Reporting.Drawing.Unit(17D, Telerik.Reporting.Drawing.UnitType.Mm), new Telerik.Reporting.Drawing.Unit(17D, Telerik.Reporting.Drawing.UnitType.Mm), new Telerik.Reporting.Drawing.Unit(12D, Telerik.Reporting.Drawing.UnitType.Mm), new Telerik.Reporting.Drawing.Unit(6D, Telerik.Reporting.Drawing.UnitType.Mm));
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.A4;
            this.Style.BackgroundColor = System.Drawing.Color.White;
            styleRule1.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.TextItemBase)),
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.HtmlTextBox))});
            styleRule1.Style.Padding.Left = new Telerik.Reporting.Drawing.Unit(2D, Telerik.Reporting.Drawing.UnitType.Point);
            styleRule1.Style.Padding.Right = new Telerik.Reporting.Drawing.Unit(2D, Telerik.Reporting.Drawing.UnitType.Point);
            this.StyleSheet.AddRange(new Telerik.Reporting.Drawing.StyleRule[] {
            styleRule1});
            this.Width = new Telerik.Reporting.Drawing.Unit(26.010000228881836D, Telerik.Reporting.Drawing.UnitType.Cm);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
        #endregion
    }
}
