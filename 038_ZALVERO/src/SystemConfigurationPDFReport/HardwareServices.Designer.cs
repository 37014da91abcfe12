namespace ZALVERO.SystemConfigurationPDFReport
{
    partial class HardwareServices
    {
        #region Component Designer generated code
        /// <summary>
        /// Required method for telerik Reporting designer support - 
        /// do not modify the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.Reporting.TableGroup tableGroup = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup1 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup2 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group1 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup detailTableGroup = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.Drawing.StyleRule styleRule1 = new Telerik.Reporting.Drawing.StyleRule();
            this.textBoxHD_HardwareServiceName = new Telerik.Reporting.TextBox();
            this.textBoxHD_HWServiceIpAddress = new Telerik.Reporting.TextBox();
            this.textBoxHD_HWServicePortNo = new Telerik.Reporting.TextBox();
            this.textBoxHD_AcceptLegacy = new Telerik.Reporting.TextBox();
            this.textBoxHD_DBLoggerService = new Telerik.Reporting.TextBox();
            this.detail = new Telerik.Reporting.DetailSection();
            this.textHD_Title = new Telerik.Reporting.TextBox();
            this.tableHardwareServices = new Telerik.Reporting.Table();
            this.textBoxHardwareServiceName = new Telerik.Reporting.TextBox();
            this.textBoxHWServiceIpAddress = new Telerik.Reporting.TextBox();
            this.textBoxHWServicePortNo = new Telerik.Reporting.TextBox();
            this.textBoxAcceptLegacy = new Telerik.Reporting.TextBox();
            this.textBoxDBLoggerService = new Telerik.Reporting.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // textBoxHD_HardwareServiceName
            // 
            this.textBoxHD_HardwareServiceName.Name = "textBoxHD_HardwareServiceName";
            this.textBoxHD_HardwareServiceName.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(6.4870824813842773D), Telerik.Reporting.Drawing.Unit.Cm(1.0000005960464478D));
            this.textBoxHD_HardwareServiceName.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_HardwareServiceName.Style.Font.Bold = true;
            this.textBoxHD_HardwareServiceName.Style.Font.Name = "Segoe UI";
            this.textBoxHD_HardwareServiceName.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // textBoxHD_HWServiceIpAddress
            // 
            this.textBoxHD_HWServiceIpAddress.Name = "textBoxHD_HWServiceIpAddress";
            this.textBoxHD_HWServiceIpAddress.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.4795055389404297D), Telerik.Reporting.Drawing.Unit.Cm(1.0000005960464478D));
            this.textBoxHD_HWServiceIpAddress.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_HWServiceIpAddress.Style.Font.Bold = true;
            this.textBoxHD_HWServiceIpAddress.Style.Font.Name = "Segoe UI";
            this.textBoxHD_HWServiceIpAddress.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // textBoxHD_HWServicePortNo
            // 
            this.textBoxHD_HWServicePortNo.Name = "textBoxHD_HWServicePortNo";
            this.textBoxHD_HWServicePortNo.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.0739612579345703D), Telerik.Reporting.Drawing.Unit.Cm(1.0000005960464478D));
            this.textBoxHD_HWServicePortNo.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_HWServicePortNo.Style.Font.Bold = true;
            this.textBoxHD_HWServicePortNo.Style.Font.Name = "Segoe UI";
            this.textBoxHD_HWServicePortNo.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // textBoxHD_AcceptLegacy
            // 
            this.textBoxHD_AcceptLegacy.Name = "textBoxHD_AcceptLegacy";
            this.textBoxHD_AcceptLegacy.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.2054188251495361D), Telerik.Reporting.Drawing.Unit.Cm(1.0000005960464478D));
            this.textBoxHD_AcceptLegacy.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_AcceptLegacy.Style.Font.Bold = true;
            this.textBoxHD_AcceptLegacy.Style.Font.Name = "Segoe UI";
            this.textBoxHD_AcceptLegacy.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_AcceptLegacy.StyleName = "";
            // 
            // textBoxHD_DBLoggerService
            // 
            this.textBoxHD_DBLoggerService.Name = "textBoxHD_DBLoggerService";
            this.textBoxHD_DBLoggerService.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.5902109146118164D), Telerik.Reporting.Drawing.Unit.Cm(1.0000005960464478D));
            this.textBoxHD_DBLoggerService.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_DBLoggerService.Style.Font.Bold = true;
            this.textBoxHD_DBLoggerService.Style.Font.Name = "Segoe UI";
            this.textBoxHD_DBLoggerService.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_DBLoggerService.StyleName = "";
            // 
            // detail
            // 
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Cm(4D);
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textHD_Title,
            this.tableHardwareServices});
            this.detail.Name = "detail";
            this.detail.Style.Font.Name = "Segoe UI";
            // 
            // textHD_Title
            // 
            this.textHD_Title.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0.49999994039535522D));
            this.textHD_Title.Name = "textHD_Title";
            this.textHD_Title.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(25D), Telerik.Reporting.Drawing.Unit.Cm(0.5999001860618591D));
            this.textHD_Title.Style.Font.Bold = true;
            this.textHD_Title.Style.Font.Name = "Segoe UI";
            this.textHD_Title.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textHD_Title.Style.Font.Underline = true;
            this.textHD_Title.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textHD_Title.Value = "Hardware Services";
            // 
            // tableHardwareServices
            // 
            this.tableHardwareServices.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(6.4870829582214355D)));
            this.tableHardwareServices.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(4.4795036315917969D)));
            this.tableHardwareServices.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(4.0739617347717285D)));
            this.tableHardwareServices.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(3.2054185867309571D)));
            this.tableHardwareServices.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(4.5902113914489746D)));
            this.tableHardwareServices.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D)));
            this.tableHardwareServices.Body.SetCellContent(0, 0, this.textBoxHardwareServiceName);
            this.tableHardwareServices.Body.SetCellContent(0, 1, this.textBoxHWServiceIpAddress);
            this.tableHardwareServices.Body.SetCellContent(0, 2, this.textBoxHWServicePortNo);
            this.tableHardwareServices.Body.SetCellContent(0, 3, this.textBoxAcceptLegacy);
            this.tableHardwareServices.Body.SetCellContent(0, 4, this.textBoxDBLoggerService);
            tableGroup.Name = "tableGroup";
            tableGroup.ReportItem = this.textBoxHD_HardwareServiceName;
            tableGroup1.Name = "tableGroup1";
            tableGroup1.ReportItem = this.textBoxHD_HWServiceIpAddress;
            tableGroup2.Name = "tableGroup2";
            tableGroup2.ReportItem = this.textBoxHD_HWServicePortNo;
            group.Name = "group";
            group.ReportItem = this.textBoxHD_AcceptLegacy;
            group1.Name = "group1";
            group1.ReportItem = this.textBoxHD_DBLoggerService;
            this.tableHardwareServices.ColumnGroups.Add(tableGroup);
            this.tableHardwareServices.ColumnGroups.Add(tableGroup1);
            this.tableHardwareServices.ColumnGroups.Add(tableGroup2);
            this.tableHardwareServices.ColumnGroups.Add(group);
            this.tableHardwareServices.ColumnGroups.Add(group1);
            this.tableHardwareServices.ColumnHeadersPrintOnEveryPage = true;
            this.tableHardwareServices.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBoxHardwareServiceName,
            this.textBoxHWServiceIpAddress,
            this.textBoxHWServicePortNo,
            this.textBoxAcceptLegacy,
            this.textBoxDBLoggerService,
            this.textBoxHD_HardwareServiceName,
            this.textBoxHD_HWServiceIpAddress,
            this.textBoxHD_HWServicePortNo,
            this.textBoxHD_AcceptLegacy,
            this.textBoxHD_DBLoggerService});
            this.tableHardwareServices.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(1.2998995780944824D));
            this.tableHardwareServices.Name = "tableHardwareServices";
            detailTableGroup.Groupings.Add(new Telerik.Reporting.Grouping(null));
            detailTableGroup.Name = "detailTableGroup";
            this.tableHardwareServices.RowGroups.Add(detailTableGroup);
            this.tableHardwareServices.RowHeadersPrintOnEveryPage = true;
            this.tableHardwareServices.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(22.836177825927734D), Telerik.Reporting.Drawing.Unit.Cm(1.7000005245208741D));
            this.tableHardwareServices.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.tableHardwareServices.Style.Font.Name = "Segoe UI";
            this.tableHardwareServices.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.tableHardwareServices.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.tableHardwareServices.ItemDataBound += new System.EventHandler(this.table1_ItemDataBound);
            // 
            // textBoxHardwareServiceName
            // 
            this.textBoxHardwareServiceName.Name = "textBoxHardwareServiceName";
            this.textBoxHardwareServiceName.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(6.4870824813842773D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D));
            this.textBoxHardwareServiceName.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHardwareServiceName.Style.Font.Name = "Segoe UI";
            this.textBoxHardwareServiceName.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxHardwareServiceName.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHardwareServiceName.Value = "=Fields.HardwareServiceName";
            // 
            // textBoxHWServiceIpAddress
            // 
            this.textBoxHWServiceIpAddress.Name = "textBoxHWServiceIpAddress";
            this.textBoxHWServiceIpAddress.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.4795055389404297D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D));
            this.textBoxHWServiceIpAddress.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHWServiceIpAddress.Style.Font.Name = "Segoe UI";
            this.textBoxHWServiceIpAddress.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxHWServiceIpAddress.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHWServiceIpAddress.Value = "=Fields.HWServiceIpAddress";
            // 
            // textBoxHWServicePortNo
            // 
            this.textBoxHWServicePortNo.Name = "textBoxHWServicePortNo";
            this.textBoxHWServicePortNo.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.0739612579345703D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D));
            this.textBoxHWServicePortNo.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHWServicePortNo.Style.Font.Name = "Segoe UI";
            this.textBoxHWServicePortNo.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxHWServicePortNo.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHWServicePortNo.Value = "=Fields.HWServicePortNo";
            // 
            // textBoxAcceptLegacy
            // 
            this.textBoxAcceptLegacy.Name = "textBoxAcceptLegacy";
            this.textBoxAcceptLegacy.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.2054188251495361D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D));
            this.textBoxAcceptLegacy.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxAcceptLegacy.Style.Font.Name = "Segoe UI";
            this.textBoxAcceptLegacy.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxAcceptLegacy.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxAcceptLegacy.StyleName = "";
            this.textBoxAcceptLegacy.Value = "=Fields.AcceptLegacy";
            // 
            // textBoxDBLoggerService
            // 
            this.textBoxDBLoggerService.Name = "textBoxDBLoggerService";
            this.textBoxDBLoggerService.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.5902109146118164D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D));
            this.textBoxDBLoggerService.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxDBLoggerService.Style.Font.Name = "Segoe UI";
            this.textBoxDBLoggerService.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxDBLoggerService.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxDBLoggerService.StyleName = "";
            this.textBoxDBLoggerService.Value = "=Fields.DBLoggerService";
            // 
            // HardwareServices
            // 
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.detail});
            this.Name = "HardwareServices";
            this.PageSettings.Landscape = true;
            this.PageSettings.Margins = new Telerik.Reporting.Drawing.MarginsU(Telerik.Reporting.Drawing.Unit.Mm(17D), Telerik.Reporting.Drawing.Unit.Mm(17D), Telerik.Reporting.Drawing.Unit.Mm(12D), Telerik.Reporting.Drawing.Unit.Mm(6D));
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.A4;
            this.Style.BackgroundColor = System.Drawing.Color.White;
            styleRule1.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.TextItemBase)),
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.HtmlTextBox))});
            styleRule1.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Point(2D);
            styleRule1.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Point(2D);
            this.StyleSheet.AddRange(new Telerik.Reporting.Drawing.StyleRule[] {
            styleRule1});
            this.Width = Telerik.Reporting.Drawing.Unit.Cm(25D);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
        #endregion

        private Telerik.Reporting.DetailSection detail;
        public Telerik.Reporting.TextBox textHD_Title;
        public Telerik.Reporting.Table tableHardwareServices;
        private Telerik.Reporting.TextBox textBoxHardwareServiceName;
        private Telerik.Reporting.TextBox textBoxHWServiceIpAddress;
        private Telerik.Reporting.TextBox textBoxHWServicePortNo;
        private Telerik.Reporting.TextBox textBoxAcceptLegacy;
        private Telerik.Reporting.TextBox textBoxDBLoggerService;
        internal Telerik.Reporting.TextBox textBoxHD_HardwareServiceName;
        internal Telerik.Reporting.TextBox textBoxHD_HWServiceIpAddress;
        internal Telerik.Reporting.TextBox textBoxHD_HWServicePortNo;
        internal Telerik.Reporting.TextBox textBoxHD_AcceptLegacy;
        internal Telerik.Reporting.TextBox textBoxHD_DBLoggerService;
    }
}
