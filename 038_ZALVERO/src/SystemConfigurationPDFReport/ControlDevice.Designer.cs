namespace ZALVERO.SystemConfigurationPDFReport
{
    partial class ControlDevice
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
            Telerik.Reporting.TableGroup group2 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group3 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup detailTableGroup = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.Drawing.StyleRule styleRule1 = new Telerik.Reporting.Drawing.StyleRule();
            this.textBoxHD_ControlDeviceName = new Telerik.Reporting.TextBox();
            this.textBoxHD_ControlDeviceType = new Telerik.Reporting.TextBox();
            this.textBoxHD_CDIPAddress = new Telerik.Reporting.TextBox();
            this.textBoxHD_CDListeningPortNo = new Telerik.Reporting.TextBox();
            this.textBoxHD_Group = new Telerik.Reporting.TextBox();
            this.textBoxHD_Sites = new Telerik.Reporting.TextBox();
            this.textBoxHD_HardwareServices = new Telerik.Reporting.TextBox();
            this.detail = new Telerik.Reporting.DetailSection();
            this.tableControlDevice = new Telerik.Reporting.Table();
            this.textBoxControlDeviceName = new Telerik.Reporting.TextBox();
            this.textBoxControlDeviceType = new Telerik.Reporting.TextBox();
            this.textBoxHWServicePortNo = new Telerik.Reporting.TextBox();
            this.textBoxCDListeningPortNo = new Telerik.Reporting.TextBox();
            this.textBoxGroup = new Telerik.Reporting.TextBox();
            this.textBoxSites = new Telerik.Reporting.TextBox();
            this.textBoxHardwareServices = new Telerik.Reporting.TextBox();
            this.textBoxHD_Title = new Telerik.Reporting.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // textBoxHD_ControlDeviceName
            // 
            this.textBoxHD_ControlDeviceName.Name = "textBoxHD_ControlDeviceName";
            this.textBoxHD_ControlDeviceName.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.978957653045654D), Telerik.Reporting.Drawing.Unit.Cm(1.0000005960464478D));
            this.textBoxHD_ControlDeviceName.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_ControlDeviceName.Style.Font.Bold = true;
            this.textBoxHD_ControlDeviceName.Style.Font.Name = "Segoe UI";
            this.textBoxHD_ControlDeviceName.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // textBoxHD_ControlDeviceType
            // 
            this.textBoxHD_ControlDeviceType.Name = "textBoxHD_ControlDeviceType";
            this.textBoxHD_ControlDeviceType.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.45304536819458D), Telerik.Reporting.Drawing.Unit.Cm(1.0000005960464478D));
            this.textBoxHD_ControlDeviceType.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_ControlDeviceType.Style.Font.Bold = true;
            this.textBoxHD_ControlDeviceType.Style.Font.Name = "Segoe UI";
            this.textBoxHD_ControlDeviceType.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // textBoxHD_CDIPAddress
            // 
            this.textBoxHD_CDIPAddress.Name = "textBoxHD_CDIPAddress";
            this.textBoxHD_CDIPAddress.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.735419273376465D), Telerik.Reporting.Drawing.Unit.Cm(1.0000005960464478D));
            this.textBoxHD_CDIPAddress.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_CDIPAddress.Style.Font.Bold = true;
            this.textBoxHD_CDIPAddress.Style.Font.Name = "Segoe UI";
            this.textBoxHD_CDIPAddress.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // textBoxHD_CDListeningPortNo
            // 
            this.textBoxHD_CDListeningPortNo.Name = "textBoxHD_CDListeningPortNo";
            this.textBoxHD_CDListeningPortNo.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.073126792907715D), Telerik.Reporting.Drawing.Unit.Cm(1.0000005960464478D));
            this.textBoxHD_CDListeningPortNo.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_CDListeningPortNo.Style.Font.Bold = true;
            this.textBoxHD_CDListeningPortNo.Style.Font.Name = "Segoe UI";
            this.textBoxHD_CDListeningPortNo.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_CDListeningPortNo.StyleName = "";
            // 
            // textBoxHD_Group
            // 
            this.textBoxHD_Group.Name = "textBoxHD_Group";
            this.textBoxHD_Group.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.3995866775512695D), Telerik.Reporting.Drawing.Unit.Cm(1.0000005960464478D));
            this.textBoxHD_Group.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Group.Style.Font.Bold = true;
            this.textBoxHD_Group.Style.Font.Name = "Segoe UI";
            this.textBoxHD_Group.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Group.StyleName = "";
            // 
            // textBoxHD_Sites
            // 
            this.textBoxHD_Sites.Name = "textBoxHD_Sites";
            this.textBoxHD_Sites.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.2645814418792725D), Telerik.Reporting.Drawing.Unit.Cm(1.0000005960464478D));
            this.textBoxHD_Sites.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Sites.Style.Font.Bold = true;
            this.textBoxHD_Sites.Style.Font.Name = "Segoe UI";
            this.textBoxHD_Sites.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Sites.StyleName = "";
            // 
            // textBoxHD_HardwareServices
            // 
            this.textBoxHD_HardwareServices.Name = "textBoxHD_HardwareServices";
            this.textBoxHD_HardwareServices.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.111248016357422D), Telerik.Reporting.Drawing.Unit.Cm(1.0000005960464478D));
            this.textBoxHD_HardwareServices.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_HardwareServices.Style.Font.Bold = true;
            this.textBoxHD_HardwareServices.Style.Font.Name = "Segoe UI";
            this.textBoxHD_HardwareServices.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_HardwareServices.StyleName = "";
            // 
            // detail
            // 
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Cm(4D);
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.tableControlDevice,
            this.textBoxHD_Title});
            this.detail.Name = "detail";
            this.detail.Style.Font.Name = "Segoe UI";
            // 
            // tableControlDevice
            // 
            this.tableControlDevice.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(4.978957176208496D)));
            this.tableControlDevice.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(4.453044891357422D)));
            this.tableControlDevice.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(4.735418796539307D)));
            this.tableControlDevice.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(3.0731263160705566D)));
            this.tableControlDevice.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(3.3995864391326904D)));
            this.tableControlDevice.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(2.2645819187164307D)));
            this.tableControlDevice.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(3.111248254776001D)));
            this.tableControlDevice.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D)));
            this.tableControlDevice.Body.SetCellContent(0, 0, this.textBoxControlDeviceName);
            this.tableControlDevice.Body.SetCellContent(0, 1, this.textBoxControlDeviceType);
            this.tableControlDevice.Body.SetCellContent(0, 2, this.textBoxHWServicePortNo);
            this.tableControlDevice.Body.SetCellContent(0, 3, this.textBoxCDListeningPortNo);
            this.tableControlDevice.Body.SetCellContent(0, 4, this.textBoxGroup);
            this.tableControlDevice.Body.SetCellContent(0, 5, this.textBoxSites);
            this.tableControlDevice.Body.SetCellContent(0, 6, this.textBoxHardwareServices);
            tableGroup.Name = "tableGroup";
            tableGroup.ReportItem = this.textBoxHD_ControlDeviceName;
            tableGroup1.Name = "tableGroup1";
            tableGroup1.ReportItem = this.textBoxHD_ControlDeviceType;
            tableGroup2.Name = "tableGroup2";
            tableGroup2.ReportItem = this.textBoxHD_CDIPAddress;
            group.Name = "group";
            group.ReportItem = this.textBoxHD_CDListeningPortNo;
            group1.Name = "group1";
            group1.ReportItem = this.textBoxHD_Group;
            group2.Name = "group2";
            group2.ReportItem = this.textBoxHD_Sites;
            group3.Name = "group3";
            group3.ReportItem = this.textBoxHD_HardwareServices;
            this.tableControlDevice.ColumnGroups.Add(tableGroup);
            this.tableControlDevice.ColumnGroups.Add(tableGroup1);
            this.tableControlDevice.ColumnGroups.Add(tableGroup2);
            this.tableControlDevice.ColumnGroups.Add(group);
            this.tableControlDevice.ColumnGroups.Add(group1);
            this.tableControlDevice.ColumnGroups.Add(group2);
            this.tableControlDevice.ColumnGroups.Add(group3);
            this.tableControlDevice.ColumnHeadersPrintOnEveryPage = true;
            this.tableControlDevice.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBoxControlDeviceName,
            this.textBoxControlDeviceType,
            this.textBoxHWServicePortNo,
            this.textBoxCDListeningPortNo,
            this.textBoxGroup,
            this.textBoxSites,
            this.textBoxHardwareServices,
            this.textBoxHD_ControlDeviceName,
            this.textBoxHD_ControlDeviceType,
            this.textBoxHD_CDIPAddress,
            this.textBoxHD_CDListeningPortNo,
            this.textBoxHD_Group,
            this.textBoxHD_Sites,
            this.textBoxHD_HardwareServices});
            this.tableControlDevice.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(9.992122068069875E-05D), Telerik.Reporting.Drawing.Unit.Cm(1.2998995780944824D));
            this.tableControlDevice.Name = "tableControlDevice";
            detailTableGroup.Groupings.Add(new Telerik.Reporting.Grouping(null));
            detailTableGroup.Name = "detailTableGroup";
            this.tableControlDevice.RowGroups.Add(detailTableGroup);
            this.tableControlDevice.RowHeadersPrintOnEveryPage = true;
            this.tableControlDevice.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(26.01596450805664D), Telerik.Reporting.Drawing.Unit.Cm(1.700000524520874D));
            this.tableControlDevice.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.tableControlDevice.Style.Font.Name = "Segoe UI";
            this.tableControlDevice.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.tableControlDevice.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.tableControlDevice.ItemDataBound += new System.EventHandler(this.table1_ItemDataBound);
            // 
            // textBoxControlDeviceName
            // 
            this.textBoxControlDeviceName.Name = "textBoxControlDeviceName";
            this.textBoxControlDeviceName.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.978957653045654D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxControlDeviceName.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxControlDeviceName.Style.Font.Name = "Segoe UI";
            this.textBoxControlDeviceName.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxControlDeviceName.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxControlDeviceName.Value = "=Fields.ControlDeviceName";
            // 
            // textBoxControlDeviceType
            // 
            this.textBoxControlDeviceType.Name = "textBoxControlDeviceType";
            this.textBoxControlDeviceType.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.45304536819458D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxControlDeviceType.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxControlDeviceType.Style.Font.Name = "Segoe UI";
            this.textBoxControlDeviceType.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxControlDeviceType.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxControlDeviceType.Value = "=Fields.ControlDeviceType";
            // 
            // textBoxHWServicePortNo
            // 
            this.textBoxHWServicePortNo.Name = "textBoxHWServicePortNo";
            this.textBoxHWServicePortNo.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.735419273376465D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxHWServicePortNo.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHWServicePortNo.Style.Font.Name = "Segoe UI";
            this.textBoxHWServicePortNo.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxHWServicePortNo.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHWServicePortNo.Value = "=Fields.CDIPAddress";
            // 
            // textBoxCDListeningPortNo
            // 
            this.textBoxCDListeningPortNo.Name = "textBoxCDListeningPortNo";
            this.textBoxCDListeningPortNo.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.073126792907715D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxCDListeningPortNo.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxCDListeningPortNo.Style.Font.Name = "Segoe UI";
            this.textBoxCDListeningPortNo.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxCDListeningPortNo.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxCDListeningPortNo.StyleName = "";
            this.textBoxCDListeningPortNo.Value = "=Fields.CDListeningPortNo";
            // 
            // textBoxGroup
            // 
            this.textBoxGroup.Name = "textBoxGroup";
            this.textBoxGroup.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.3995866775512695D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxGroup.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxGroup.Style.Font.Name = "Segoe UI";
            this.textBoxGroup.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxGroup.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxGroup.StyleName = "";
            this.textBoxGroup.Value = "=Fields.Group";
            // 
            // textBoxSites
            // 
            this.textBoxSites.Name = "textBoxSites";
            this.textBoxSites.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.2645814418792725D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxSites.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxSites.Style.Font.Name = "Segoe UI";
            this.textBoxSites.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxSites.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxSites.StyleName = "";
            this.textBoxSites.Value = "=Fields.Sites";
            // 
            // textBoxHardwareServices
            // 
            this.textBoxHardwareServices.Name = "textBoxHardwareServices";
            this.textBoxHardwareServices.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.111248016357422D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxHardwareServices.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHardwareServices.Style.Font.Name = "Segoe UI";
            this.textBoxHardwareServices.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxHardwareServices.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHardwareServices.StyleName = "";
            this.textBoxHardwareServices.Value = "=Fields.HardwareServices";
            // 
            // textBoxHD_Title
            // 
            this.textBoxHD_Title.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0.4999999403953552D));
            this.textBoxHD_Title.Name = "textBoxHD_Title";
            this.textBoxHD_Title.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(26.000001907348633D), Telerik.Reporting.Drawing.Unit.Cm(0.5999001860618591D));
            this.textBoxHD_Title.Style.Font.Bold = true;
            this.textBoxHD_Title.Style.Font.Name = "Segoe UI";
            this.textBoxHD_Title.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textBoxHD_Title.Style.Font.Underline = true;
            this.textBoxHD_Title.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxHD_Title.Value = "Control Device";
            // 
            // ControlDevice
            // 
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.detail});
            this.Name = "ControlDevice";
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
            this.Width = Telerik.Reporting.Drawing.Unit.Cm(26.01606559753418D);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
        #endregion

        private Telerik.Reporting.DetailSection detail;
        public Telerik.Reporting.Table tableControlDevice;
        private Telerik.Reporting.TextBox textBoxControlDeviceName;
        private Telerik.Reporting.TextBox textBoxControlDeviceType;
        private Telerik.Reporting.TextBox textBoxHWServicePortNo;
        private Telerik.Reporting.TextBox textBoxCDListeningPortNo;
        private Telerik.Reporting.TextBox textBoxGroup;
        internal Telerik.Reporting.TextBox textBoxHD_ControlDeviceName;
        internal Telerik.Reporting.TextBox textBoxHD_ControlDeviceType;
        internal Telerik.Reporting.TextBox textBoxHD_CDIPAddress;
        internal Telerik.Reporting.TextBox textBoxHD_CDListeningPortNo;
        internal Telerik.Reporting.TextBox textBoxHD_Group;
        public Telerik.Reporting.TextBox textBoxHD_Title;
        private Telerik.Reporting.TextBox textBoxSites;
        private Telerik.Reporting.TextBox textBoxHardwareServices;
        internal Telerik.Reporting.TextBox textBoxHD_Sites;
        internal Telerik.Reporting.TextBox textBoxHD_HardwareServices;
    }
}
