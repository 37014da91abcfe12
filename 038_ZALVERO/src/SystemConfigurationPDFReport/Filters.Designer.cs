namespace ZALVERO.SystemConfigurationPDFReport
{
    partial class Filters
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
            this.textBoxProperty = new Telerik.Reporting.TextBox();
            this.textBoxSensor = new Telerik.Reporting.TextBox();
            this.tableFilters = new Telerik.Reporting.Table();
            this.textBoxDescription = new Telerik.Reporting.TextBox();
            this.textBoxValue = new Telerik.Reporting.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // textBoxHD_Description
            // 
            this.textBoxHD_Description.Name = "textBoxHD_Description";
            this.textBoxHD_Description.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(9.748798370361328D), Telerik.Reporting.Drawing.Unit.Cm(0.60000002384185791D));
            this.textBoxHD_Description.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxHD_Description.Style.Font.Bold = true;
            this.textBoxHD_Description.Style.Font.Name = "Segoe UI";
            this.textBoxHD_Description.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxHD_Description.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Description.Value = "Description";
            // 
            // textBoxHD_Value
            // 
            this.textBoxHD_Value.Name = "textBoxHD_Value";
            this.textBoxHD_Value.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(8.315958976745605D), Telerik.Reporting.Drawing.Unit.Cm(0.60000002384185791D));
            this.textBoxHD_Value.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxHD_Value.Style.Font.Bold = true;
            this.textBoxHD_Value.Style.Font.Name = "Segoe UI";
            this.textBoxHD_Value.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxHD_Value.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Value.Value = "Value";
            // 
            // detail
            // 
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Cm(3.3999998569488525D);
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBoxProperty,
            this.textBoxSensor,
            this.tableFilters});
            this.detail.Name = "detail";
            this.detail.Style.Font.Name = "Segoe UI";
            // 
            // textBoxProperty
            // 
            this.textBoxProperty.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.00010012308484874666D), Telerik.Reporting.Drawing.Unit.Cm(1.3202083110809326D));
            this.textBoxProperty.Name = "textBoxProperty";
            this.textBoxProperty.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(12.499899864196777D), Telerik.Reporting.Drawing.Unit.Cm(0.50000005960464478D));
            this.textBoxProperty.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBoxProperty.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxProperty.Style.Font.Bold = true;
            this.textBoxProperty.Style.Font.Name = "Segoe UI";
            this.textBoxProperty.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBoxProperty.Style.Font.Underline = true;
            this.textBoxProperty.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxProperty.Value = "Filters";
            // 
            // textBoxSensor
            // 
            this.textBoxSensor.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.00010012308484874666D), Telerik.Reporting.Drawing.Unit.Cm(0.49999993960220861D));
            this.textBoxSensor.Name = "textBoxSensor";
            this.textBoxSensor.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(12.499900817871094D), Telerik.Reporting.Drawing.Unit.Cm(0.50000005960464478D));
            this.textBoxSensor.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBoxSensor.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxSensor.Style.Font.Bold = true;
            this.textBoxSensor.Style.Font.Name = "Segoe UI";
            this.textBoxSensor.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textBoxSensor.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxSensor.Value = "Sensor:";
            // 
            // tableFilters
            // 
            this.tableFilters.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(9.748798370361328D)));
            this.tableFilters.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(8.315954208374023D)));
            this.tableFilters.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.60000002384185791D)));
            this.tableFilters.Body.SetCellContent(0, 0, this.textBoxDescription);
            this.tableFilters.Body.SetCellContent(0, 1, this.textBoxValue);
            tableGroup.Name = "tableGroup";
            tableGroup.ReportItem = this.textBoxHD_Description;
            tableGroup1.Name = "tableGroup1";
            tableGroup1.ReportItem = this.textBoxHD_Value;
            this.tableFilters.ColumnGroups.Add(tableGroup);
            this.tableFilters.ColumnGroups.Add(tableGroup1);
            this.tableFilters.ColumnHeadersPrintOnEveryPage = true;
            this.tableFilters.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBoxDescription,
            this.textBoxValue,
            this.textBoxHD_Description,
            this.textBoxHD_Value});
            this.tableFilters.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.00010012308484874666D), Telerik.Reporting.Drawing.Unit.Cm(1.9022915363311768D));
            this.tableFilters.Name = "tableFilters";
            detailTableGroup.Groupings.Add(new Telerik.Reporting.Grouping((string)null));
            detailTableGroup.Name = "detailTableGroup";
            this.tableFilters.RowGroups.Add(detailTableGroup);
            this.tableFilters.RowHeadersPrintOnEveryPage = true;
            this.tableFilters.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(18.06475257873535D), Telerik.Reporting.Drawing.Unit.Cm(1.2000000476837158D));
            this.tableFilters.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Double;
            this.tableFilters.Style.Font.Name = "Segoe UI";
            this.tableFilters.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.tableFilters.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.tableFilters.ItemDataBound += new System.EventHandler(this.table1_ItemDataBound);
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(9.748798370361328D), Telerik.Reporting.Drawing.Unit.Cm(0.60000002384185791D));
            this.textBoxDescription.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxDescription.Style.Font.Name = "Segoe UI";
            this.textBoxDescription.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxDescription.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxDescription.Value = "=Fields.Description";
            // 
            // textBoxValue
            // 
            this.textBoxValue.Name = "textBoxValue";
            this.textBoxValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(8.315958976745605D), Telerik.Reporting.Drawing.Unit.Cm(0.60000002384185791D));
            this.textBoxValue.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxValue.Style.Font.Name = "Segoe UI";
            this.textBoxValue.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxValue.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxValue.Value = "=Fields.Value";
            // 
            // Filters
            // 
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.detail});
            this.Name = "Filters";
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
        public Telerik.Reporting.TextBox textBoxProperty;
        public Telerik.Reporting.TextBox textBoxSensor;
        public Telerik.Reporting.Table tableFilters;
        private Telerik.Reporting.TextBox textBoxDescription;
        private Telerik.Reporting.TextBox textBoxValue;
        internal Telerik.Reporting.TextBox textBoxHD_Description;
        internal Telerik.Reporting.TextBox textBoxHD_Value;
    }
}
