namespace ZALVERO.SystemConfigurationPDFReport
{
    partial class AlarmLevels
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
            this.textBoxHD_Description = new Telerik.Reporting.TextBox();
            this.textBoxHD_Value = new Telerik.Reporting.TextBox();
            this.detail = new Telerik.Reporting.DetailSection();
            this.tableAlarms = new Telerik.Reporting.Table();
            this.textBoxDescription = new Telerik.Reporting.TextBox();
            this.textBoxValue = new Telerik.Reporting.TextBox();
            this.textBoxSensor = new Telerik.Reporting.TextBox();
            this.textBoxProperty = new Telerik.Reporting.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // textBoxHD_Description
            // 
            this.textBoxHD_Description.Name = "textBoxHD_Description";
            this.textBoxHD_Description.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(7.976090908050537D), Telerik.Reporting.Drawing.Unit.Cm(0.60000002384185791D));
            this.textBoxHD_Description.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Description.Style.Font.Bold = true;
            this.textBoxHD_Description.Style.Font.Name = "Segoe UI";
            this.textBoxHD_Description.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxHD_Description.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Description.Value = "Description";
            // 
            // textBoxHD_Value
            // 
            this.textBoxHD_Value.Name = "textBoxHD_Value";
            this.textBoxHD_Value.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(8.9509592056274414D), Telerik.Reporting.Drawing.Unit.Cm(0.60000002384185791D));
            this.textBoxHD_Value.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Value.Style.Font.Bold = true;
            this.textBoxHD_Value.Style.Font.Name = "Segoe UI";
            this.textBoxHD_Value.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxHD_Value.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Value.Value = "Value";
            // 
            // detail
            // 
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Cm(5D);
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.tableAlarms,
            this.textBoxSensor,
            this.textBoxProperty});
            this.detail.Name = "detail";
            this.detail.PageBreak = Telerik.Reporting.PageBreak.None;
            this.detail.Style.Font.Name = "Segoe UI";
            // 
            // tableAlarms
            // 
            this.tableAlarms.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(7.976089954376221D)));
            this.tableAlarms.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(8.9509592056274414D)));
            this.tableAlarms.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.60000002384185791D)));
            this.tableAlarms.Body.SetCellContent(0, 0, this.textBoxDescription);
            this.tableAlarms.Body.SetCellContent(0, 1, this.textBoxValue);
            tableGroup.Name = "tableGroup";
            tableGroup.ReportItem = this.textBoxHD_Description;
            tableGroup1.Name = "tableGroup1";
            tableGroup1.ReportItem = this.textBoxHD_Value;
            this.tableAlarms.ColumnGroups.Add(tableGroup);
            this.tableAlarms.ColumnGroups.Add(tableGroup1);
            this.tableAlarms.ColumnHeadersPrintOnEveryPage = true;
            this.tableAlarms.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBoxDescription,
            this.textBoxValue,
            this.textBoxHD_Description,
            this.textBoxHD_Value});
            this.tableAlarms.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(1.9000000953674316D));
            this.tableAlarms.Name = "tableAlarms";
            detailTableGroup.Groupings.Add(new Telerik.Reporting.Grouping(null));
            detailTableGroup.Name = "detailTableGroup";
            this.tableAlarms.RowGroups.Add(detailTableGroup);
            this.tableAlarms.RowHeadersPrintOnEveryPage = true;
            this.tableAlarms.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16.927049636840821D), Telerik.Reporting.Drawing.Unit.Cm(1.2000000476837158D));
            this.tableAlarms.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.tableAlarms.Style.Font.Name = "Segoe UI";
            this.tableAlarms.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.tableAlarms.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.tableAlarms.ItemDataBound += new System.EventHandler(this.table1_ItemDataBound);
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(7.9760913848876953D), Telerik.Reporting.Drawing.Unit.Cm(0.60000002384185791D));
            this.textBoxDescription.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxDescription.Style.Font.Name = "Segoe UI";
            this.textBoxDescription.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxDescription.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxDescription.Value = "=Fields.Description";
            // 
            // textBoxValue
            // 
            this.textBoxValue.Name = "textBoxValue";
            this.textBoxValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(8.9509592056274414D), Telerik.Reporting.Drawing.Unit.Cm(0.60000002384185791D));
            this.textBoxValue.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxValue.Style.Font.Name = "Segoe UI";
            this.textBoxValue.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxValue.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxValue.Value = "=Fields.Value";
            // 
            // textBoxSensor
            // 
            this.textBoxSensor.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.00010012308484874666D), Telerik.Reporting.Drawing.Unit.Cm(0.4999999403953552D));
            this.textBoxSensor.Name = "textBoxSensor";
            this.textBoxSensor.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(12.499900817871094D), Telerik.Reporting.Drawing.Unit.Cm(0.5000000596046448D));
            this.textBoxSensor.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBoxSensor.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBoxSensor.Style.Font.Bold = true;
            this.textBoxSensor.Style.Font.Name = "Segoe UI";
            this.textBoxSensor.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textBoxSensor.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxSensor.Value = "Sensor:";
            // 
            // textBoxProperty
            // 
            this.textBoxProperty.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.00010012308484874666D), Telerik.Reporting.Drawing.Unit.Cm(1.3000000715255737D));
            this.textBoxProperty.Name = "textBoxProperty";
            this.textBoxProperty.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(12.499899864196777D), Telerik.Reporting.Drawing.Unit.Cm(0.5000000596046448D));
            this.textBoxProperty.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBoxProperty.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBoxProperty.Style.Font.Bold = true;
            this.textBoxProperty.Style.Font.Name = "Segoe UI";
            this.textBoxProperty.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBoxProperty.Style.Font.Underline = true;
            this.textBoxProperty.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxProperty.Value = "Alarm Levels";
            // 
            // AlarmLevels
            // 
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.detail});
            this.Name = "AlarmLevels";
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
        private Telerik.Reporting.TextBox textBoxDescription;
        private Telerik.Reporting.TextBox textBoxValue;
        internal Telerik.Reporting.TextBox textBoxHD_Description;
        internal Telerik.Reporting.TextBox textBoxHD_Value;
        public Telerik.Reporting.Table tableAlarms;
        public Telerik.Reporting.TextBox textBoxSensor;
        public Telerik.Reporting.TextBox textBoxProperty;
    }
}
