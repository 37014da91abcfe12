namespace ZALVERO.SystemConfigurationPDFReport
{
    /// <summary>
    /// Summary description for EmailAlertGroup.
    /// </summary>
    partial class EmailAlertGroup : Telerik.Reporting.Report
    {
        #region Component Designer generated code
        /// <summary>
        /// Required method for telerik Reporting designer support
        /// </summary>
        public EmailAlertGroup() : this ("Segoe UI")
        {
        }

        public EmailAlertGroup(string font)
        {
            InitializeComponent();
            ZALVERO.ReportInterface.FontHelper.ApplyFont(this.Items, font);
        }

        private void table1_ItemDataBound(object sender, System.EventArgs e)
        {

        }

        //NOTE: The following procedure is required by the telerik Reporting Designer
        //It can be modified using the telerik Reporting Designer.  
        //Do not modify it using the code editor.
        private void InitializeComponent()
        {
            Telerik.Reporting.InstanceReportSource instanceReportSource1 = new Telerik.Reporting.InstanceReportSource();
            Telerik.Reporting.InstanceReportSource instanceReportSource2 = new Telerik.Reporting.InstanceReportSource();
            Telerik.Reporting.InstanceReportSource instanceReportSource3 = new Telerik.Reporting.InstanceReportSource();
            Telerik.Reporting.InstanceReportSource instanceReportSource4 = new Telerik.Reporting.InstanceReportSource();
            Telerik.Reporting.InstanceReportSource instanceReportSource5 = new Telerik.Reporting.InstanceReportSource();
            Telerik.Reporting.InstanceReportSource instanceReportSource6 = new Telerik.Reporting.InstanceReportSource();
            Telerik.Reporting.InstanceReportSource instanceReportSource7 = new Telerik.Reporting.InstanceReportSource();
            Telerik.Reporting.InstanceReportSource instanceReportSource8 = new Telerik.Reporting.InstanceReportSource();
            Telerik.Reporting.InstanceReportSource instanceReportSource9 = new Telerik.Reporting.InstanceReportSource();
            Telerik.Reporting.InstanceReportSource instanceReportSource10 = new Telerik.Reporting.InstanceReportSource();
            Telerik.Reporting.InstanceReportSource instanceReportSource11 = new Telerik.Reporting.InstanceReportSource();
            Telerik.Reporting.InstanceReportSource instanceReportSource12 = new Telerik.Reporting.InstanceReportSource();
            Telerik.Reporting.Drawing.StyleRule styleRule12 = new Telerik.Reporting.Drawing.StyleRule();
            this.detail = new Telerik.Reporting.DetailSection();
            this.txtType = new Telerik.Reporting.TextBox();
            this.subReportEmailAlertGroup = new Telerik.Reporting.SubReport();
            this.subReportSMSSystemGroup = new Telerik.Reporting.SubReport();
            this.subReportEmailSystemGroup = new Telerik.Reporting.SubReport();
            this.subReportSMSHeartbeatGroup = new Telerik.Reporting.SubReport();
            this.subReportEmailHeartbeatGroup = new Telerik.Reporting.SubReport();
            this.subReportSMSGlobalSettings = new Telerik.Reporting.SubReport();
            this.subReportEmailGlobalSettings = new Telerik.Reporting.SubReport();
            this.subReportControlDeviceGroups = new Telerik.Reporting.SubReport();
            this.subReportControlDevice = new Telerik.Reporting.SubReport();
            this.subReportHardwareServices = new Telerik.Reporting.SubReport();
            this.subReportDBLoggerService = new Telerik.Reporting.SubReport();
            this.subReportUsers = new Telerik.Reporting.SubReport();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // detail
            // 
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Cm(12.300000190734863D);
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.txtType,
            this.subReportEmailAlertGroup,
            this.subReportSMSSystemGroup,
            this.subReportEmailSystemGroup,
            this.subReportSMSHeartbeatGroup,
            this.subReportEmailHeartbeatGroup,
            this.subReportSMSGlobalSettings,
            this.subReportEmailGlobalSettings,
            this.subReportControlDeviceGroups,
            this.subReportControlDevice,
            this.subReportHardwareServices,
            this.subReportDBLoggerService,
            this.subReportUsers});
            this.detail.Name = "detail";
            this.detail.Style.Font.Name = "Segoe UI";
            // 
            // txtType
            // 
            this.txtType.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0.4999999403953552D));
            this.txtType.Name = "txtType";
            this.txtType.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(26.000001907348633D), Telerik.Reporting.Drawing.Unit.Cm(0.5999001860618591D));
            this.txtType.Style.Font.Bold = true;
            this.txtType.Style.Font.Name = "Segoe UI";
            this.txtType.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.txtType.Style.Font.Underline = true;
            this.txtType.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.txtType.Value = "Email Alert Group ";
            // 
            // subReportEmailAlertGroup
            // 
            this.subReportEmailAlertGroup.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.10583332926034927D), Telerik.Reporting.Drawing.Unit.Cm(9.68375015258789D));
            this.subReportEmailAlertGroup.Name = "subReportEmailAlertGroup";
            instanceReportSource1.ReportDocument = null;
            this.subReportEmailAlertGroup.ReportSource = instanceReportSource1;
            this.subReportEmailAlertGroup.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(25.787290573120117D), Telerik.Reporting.Drawing.Unit.Cm(0.6000000834465027D));
            this.subReportEmailAlertGroup.Style.Font.Name = "Segoe UI";
            // 
            // subReportSMSSystemGroup
            // 
            this.subReportSMSSystemGroup.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.10583332926034927D), Telerik.Reporting.Drawing.Unit.Cm(8.969374656677246D));
            this.subReportSMSSystemGroup.Name = "subReportSMSSystemGroup";
            instanceReportSource2.ReportDocument = null;
            this.subReportSMSSystemGroup.ReportSource = instanceReportSource2;
            this.subReportSMSSystemGroup.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(25.787290573120117D), Telerik.Reporting.Drawing.Unit.Cm(0.6000000834465027D));
            this.subReportSMSSystemGroup.Style.Font.Name = "Segoe UI";
            // 
            // subReportEmailSystemGroup
            // 
            this.subReportEmailSystemGroup.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.10583332926034927D), Telerik.Reporting.Drawing.Unit.Cm(8.281457901000977D));
            this.subReportEmailSystemGroup.Name = "subReportEmailSystemGroup";
            instanceReportSource3.ReportDocument = null;
            this.subReportEmailSystemGroup.ReportSource = instanceReportSource3;
            this.subReportEmailSystemGroup.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(25.787290573120117D), Telerik.Reporting.Drawing.Unit.Cm(0.6000000834465027D));
            this.subReportEmailSystemGroup.Style.Font.Name = "Segoe UI";
            // 
            // subReportSMSHeartbeatGroup
            // 
            this.subReportSMSHeartbeatGroup.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.10583332926034927D), Telerik.Reporting.Drawing.Unit.Cm(7.567083358764648D));
            this.subReportSMSHeartbeatGroup.Name = "subReportSMSHeartbeatGroup";
            instanceReportSource4.ReportDocument = null;
            this.subReportSMSHeartbeatGroup.ReportSource = instanceReportSource4;
            this.subReportSMSHeartbeatGroup.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(25.787290573120117D), Telerik.Reporting.Drawing.Unit.Cm(0.6000000834465027D));
            this.subReportSMSHeartbeatGroup.Style.Font.Name = "Segoe UI";
            // 
            // subReportEmailHeartbeatGroup
            // 
            this.subReportEmailHeartbeatGroup.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.10583332926034927D), Telerik.Reporting.Drawing.Unit.Cm(6.879166603088379D));
            this.subReportEmailHeartbeatGroup.Name = "subReportEmailHeartbeatGroup";
            instanceReportSource5.ReportDocument = null;
            this.subReportEmailHeartbeatGroup.ReportSource = instanceReportSource5;
            this.subReportEmailHeartbeatGroup.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(25.787290573120117D), Telerik.Reporting.Drawing.Unit.Cm(0.6000000834465027D));
            this.subReportEmailHeartbeatGroup.Style.Font.Name = "Segoe UI";
            // 
            // subReportSMSGlobalSettings
            // 
            this.subReportSMSGlobalSettings.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.10583332926034927D), Telerik.Reporting.Drawing.Unit.Cm(6.164791584014893D));
            this.subReportSMSGlobalSettings.Name = "subReportSMSGlobalSettings";
            instanceReportSource6.ReportDocument = null;
            this.subReportSMSGlobalSettings.ReportSource = instanceReportSource6;
            this.subReportSMSGlobalSettings.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(25.787290573120117D), Telerik.Reporting.Drawing.Unit.Cm(0.6000000834465027D));
            this.subReportSMSGlobalSettings.Style.Font.Name = "Segoe UI";
            // 
            // subReportEmailGlobalSettings
            // 
            this.subReportEmailGlobalSettings.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.10583332926034927D), Telerik.Reporting.Drawing.Unit.Cm(5.476874828338623D));
            this.subReportEmailGlobalSettings.Name = "subReportEmailGlobalSettings";
            instanceReportSource7.ReportDocument = null;
            this.subReportEmailGlobalSettings.ReportSource = instanceReportSource7;
            this.subReportEmailGlobalSettings.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(25.787290573120117D), Telerik.Reporting.Drawing.Unit.Cm(0.6000000834465027D));
            this.subReportEmailGlobalSettings.Style.Font.Name = "Segoe UI";
            // 
            // subReportControlDeviceGroups
            // 
            this.subReportControlDeviceGroups.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.10583332926034927D), Telerik.Reporting.Drawing.Unit.Cm(4.762499809265137D));
            this.subReportControlDeviceGroups.Name = "subReportControlDeviceGroups";
            instanceReportSource8.ReportDocument = null;
            this.subReportControlDeviceGroups.ReportSource = instanceReportSource8;
            this.subReportControlDeviceGroups.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(25.787290573120117D), Telerik.Reporting.Drawing.Unit.Cm(0.6000000834465027D));
            this.subReportControlDeviceGroups.Style.Font.Name = "Segoe UI";
            // 
            // subReportControlDevice
            // 
            this.subReportControlDevice.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.10583332926034927D), Telerik.Reporting.Drawing.Unit.Cm(4.074583053588867D));
            this.subReportControlDevice.Name = "subReportControlDevice";
            instanceReportSource9.ReportDocument = null;
            this.subReportControlDevice.ReportSource = instanceReportSource9;
            this.subReportControlDevice.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(25.781457901000977D), Telerik.Reporting.Drawing.Unit.Cm(0.6000000834465027D));
            this.subReportControlDevice.Style.Font.Name = "Segoe UI";
            // 
            // subReportHardwareServices
            // 
            this.subReportHardwareServices.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.10583332926034927D), Telerik.Reporting.Drawing.Unit.Cm(3.36020827293396D));
            this.subReportHardwareServices.Name = "subReportHardwareServices";
            instanceReportSource10.ReportDocument = null;
            this.subReportHardwareServices.ReportSource = instanceReportSource10;
            this.subReportHardwareServices.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(25.78135871887207D), Telerik.Reporting.Drawing.Unit.Cm(0.6000000834465027D));
            this.subReportHardwareServices.Style.Font.Name = "Segoe UI";
            // 
            // subReportDBLoggerService
            // 
            this.subReportDBLoggerService.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.10583332926034927D), Telerik.Reporting.Drawing.Unit.Cm(2.6722915172576904D));
            this.subReportDBLoggerService.Name = "subReportDBLoggerService";
            instanceReportSource11.ReportDocument = null;
            this.subReportDBLoggerService.ReportSource = instanceReportSource11;
            this.subReportDBLoggerService.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(25.78135871887207D), Telerik.Reporting.Drawing.Unit.Cm(0.6000000834465027D));
            this.subReportDBLoggerService.Style.Font.Name = "Segoe UI";
            // 
            // subReportUsers
            // 
            this.subReportUsers.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.10583332926034927D), Telerik.Reporting.Drawing.Unit.Cm(1.984375D));
            this.subReportUsers.Name = "subReportUsers";
            instanceReportSource12.ReportDocument = null;
            this.subReportUsers.ReportSource = instanceReportSource12;
            this.subReportUsers.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(25.78135871887207D), Telerik.Reporting.Drawing.Unit.Cm(0.6000000834465027D));
            this.subReportUsers.Style.Font.Name = "Segoe UI";
            // 
            // EmailAlertGroup
            // 
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.detail});
            this.Name = "EmailAlertGroup";
            this.PageSettings.Landscape = true;
            this.PageSettings.Margins = new Telerik.Reporting.Drawing.MarginsU(Telerik.Reporting.Drawing.Unit.Mm(17D), Telerik.Reporting.Drawing.Unit.Mm(17D), Telerik.Reporting.Drawing.Unit.Mm(12D), Telerik.Reporting.Drawing.Unit.Mm(6D));
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.A4;
            this.Style.BackgroundColor = System.Drawing.Color.White;
            styleRule12.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.TextItemBase)),
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.HtmlTextBox))});
            styleRule12.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Point(2D);
            styleRule12.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Point(2D);
            this.StyleSheet.AddRange(new Telerik.Reporting.Drawing.StyleRule[] {
            styleRule12});
            this.Width = Telerik.Reporting.Drawing.Unit.Cm(26D);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
        #endregion

        public Telerik.Reporting.DetailSection detail;
        public Telerik.Reporting.TextBox txtType;
        internal Telerik.Reporting.SubReport subReportEmailAlertGroup;
        internal Telerik.Reporting.SubReport subReportSMSSystemGroup;
        internal Telerik.Reporting.SubReport subReportEmailSystemGroup;
        internal Telerik.Reporting.SubReport subReportSMSHeartbeatGroup;
        internal Telerik.Reporting.SubReport subReportEmailHeartbeatGroup;
        internal Telerik.Reporting.SubReport subReportSMSGlobalSettings;
        internal Telerik.Reporting.SubReport subReportEmailGlobalSettings;
        internal Telerik.Reporting.SubReport subReportControlDeviceGroups;
        internal Telerik.Reporting.SubReport subReportControlDevice;
        internal Telerik.Reporting.SubReport subReportHardwareServices;
        internal Telerik.Reporting.SubReport subReportDBLoggerService;
        internal Telerik.Reporting.SubReport subReportUsers;
    }
}
