namespace ZALVERO.SystemConfigurationPDFReport
{
    partial class GridSensor
    {
        #region Component Designer generated code
        /// <summary>
        /// Required method for telerik Reporting designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.Reporting.TableGroup tableGroup = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup1 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup detailTableGroup = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.Drawing.StyleRule styleRule1 = new Telerik.Reporting.Drawing.StyleRule();
            this.textBoxHD_GridName = new Telerik.Reporting.TextBox();
            this.textBoxHD_Sensors = new Telerik.Reporting.TextBox();
            this.detail = new Telerik.Reporting.DetailSection();
            this.tableGridSensors = new Telerik.Reporting.Table();
            this.textBoxGridName = new Telerik.Reporting.TextBox();
            this.textBoxSensors = new Telerik.Reporting.TextBox();
            this.textBoxHD_ZoneInfo = new Telerik.Reporting.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // textBoxHD_GridName
            // 
            this.textBoxHD_GridName.Name = "textBoxHD_GridName";
            this.textBoxHD_GridName.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(8.029011726379395D), Telerik.Reporting.Drawing.Unit.Cm(0.73541682958602905D));
            this.textBoxHD_GridName.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxHD_GridName.Style.Font.Bold = true;
            this.textBoxHD_GridName.Style.Font.Name = "Segoe UI";
            this.textBoxHD_GridName.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // textBoxHD_Sensors
            // 
            this.textBoxHD_Sensors.Name = "textBoxHD_Sensors";
            this.textBoxHD_Sensors.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(10.908876419067383D), Telerik.Reporting.Drawing.Unit.Cm(0.73541682958602905D));
            this.textBoxHD_Sensors.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxHD_Sensors.Style.Font.Bold = true;
            this.textBoxHD_Sensors.Style.Font.Name = "Segoe UI";
            this.textBoxHD_Sensors.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // detail
            // 
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Cm(3D);
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.tableGridSensors,
            this.textBoxHD_ZoneInfo});
            this.detail.Name = "detail";
            this.detail.Style.Font.Name = "Segoe UI";
            // 
            // tableGridSensors
            // 
            this.tableGridSensors.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(8.029011726379395D)));
            this.tableGridSensors.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(10.908875465393066D)));
            this.tableGridSensors.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.70000010728836059D)));
            this.tableGridSensors.Body.SetCellContent(0, 0, this.textBoxGridName);
            this.tableGridSensors.Body.SetCellContent(0, 1, this.textBoxSensors);
            tableGroup.Name = "tableGroup";
            tableGroup.ReportItem = this.textBoxHD_GridName;
            tableGroup1.Name = "tableGroup1";
            tableGroup1.ReportItem = this.textBoxHD_Sensors;
            this.tableGridSensors.ColumnGroups.Add(tableGroup);
            this.tableGridSensors.ColumnGroups.Add(tableGroup1);
            this.tableGridSensors.ColumnHeadersPrintOnEveryPage = true;
            this.tableGridSensors.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBoxGridName,
            this.textBoxSensors,
            this.textBoxHD_GridName,
            this.textBoxHD_Sensors});
            this.tableGridSensors.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858D));
            this.tableGridSensors.Name = "tableGridSensors";
            detailTableGroup.Groupings.Add(new Telerik.Reporting.Grouping((string)null));
            detailTableGroup.Name = "detailTableGroup";
            this.tableGridSensors.RowGroups.Add(detailTableGroup);
            this.tableGridSensors.RowHeadersPrintOnEveryPage = true;
            this.tableGridSensors.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(18.93788719177246D), Telerik.Reporting.Drawing.Unit.Cm(1.4354169368743896D));
            this.tableGridSensors.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Double;
            this.tableGridSensors.Style.Font.Name = "Segoe UI";
            this.tableGridSensors.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.tableGridSensors.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.tableGridSensors.ItemDataBound += new System.EventHandler(this.table1_ItemDataBound);
            // 
            // textBoxGridName
            // 
            this.textBoxGridName.Name = "textBoxGridName";
            this.textBoxGridName.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(8.029011726379395D), Telerik.Reporting.Drawing.Unit.Cm(0.70000010728836059D));
            this.textBoxGridName.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxGridName.Style.Font.Name = "Segoe UI";
            this.textBoxGridName.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxGridName.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxGridName.Value = "=Fields.GridName";
            // 
            // textBoxSensors
            // 
            this.textBoxSensors.Name = "textBoxSensors";
            this.textBoxSensors.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(10.908876419067383D), Telerik.Reporting.Drawing.Unit.Cm(0.70000010728836059D));
            this.textBoxSensors.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxSensors.Style.Font.Name = "Segoe UI";
            this.textBoxSensors.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxSensors.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxSensors.Value = "=Fields.SensorNames";
            // 
            // textBoxHD_ZoneInfo
            // 
            this.textBoxHD_ZoneInfo.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.00010012308484874666D), Telerik.Reporting.Drawing.Unit.Cm(0.49999993960220861D));
            this.textBoxHD_ZoneInfo.Name = "textBoxHD_ZoneInfo";
            this.textBoxHD_ZoneInfo.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(12.499699592590332D), Telerik.Reporting.Drawing.Unit.Cm(0.50000005960464478D));
            this.textBoxHD_ZoneInfo.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBoxHD_ZoneInfo.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_ZoneInfo.Style.Font.Bold = true;
            this.textBoxHD_ZoneInfo.Style.Font.Name = "Segoe UI";
            this.textBoxHD_ZoneInfo.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBoxHD_ZoneInfo.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_ZoneInfo.Value = "Zone Information";
            // 
            // GridSensor
            // 
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.detail});
            this.Name = "GridSensor";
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
        public Telerik.Reporting.Table tableGridSensors;
        private Telerik.Reporting.TextBox textBoxGridName;
        private Telerik.Reporting.TextBox textBoxSensors;
        internal Telerik.Reporting.TextBox textBoxHD_GridName;
        internal Telerik.Reporting.TextBox textBoxHD_Sensors;
        public Telerik.Reporting.TextBox textBoxHD_ZoneInfo;
    }
}
