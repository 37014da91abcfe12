using System;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;
using ZALVERO.ReportInterface;

namespace ZALVERO.SystemConfigurationPDFReport
{
    public class Calibration : Telerik.Reporting.Report
    {
        private DetailSection detail;
        public Telerik.Reporting.Table tableCalibration;
        private Telerik.Reporting.TextBox textBoxDescription;
        private Telerik.Reporting.TextBox textBoxValue;
        internal Telerik.Reporting.TextBox textBoxHD_Description;
        internal Telerik.Reporting.TextBox textBoxHD_Value;
        public Telerik.Reporting.TextBox textBoxHD_Sensor;
        public Telerik.Reporting.TextBox textBoxHD_Property;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Telerik Reporting designer support - do not modify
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
            this.tableCalibration = new Telerik.Reporting.Table();
            this.textBoxDescription = new Telerik.Reporting.TextBox();
            this.textBoxValue = new Telerik.Reporting.TextBox();
            this.textBoxHD_Sensor = new Telerik.Reporting.TextBox();
            this.textBoxHD_Property = new Telerik.Reporting.TextBox();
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
            this.textBoxHD_Value.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(6.5167927742004395D), Telerik.Reporting.Drawing.Unit.Cm(0.60000002384185791D));
            this.textBoxHD_Value.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Value.Style.Font.Bold = true;
            this.textBoxHD_Value.Style.Font.Name = "Segoe UI";
            this.textBoxHD_Value.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxHD_Value.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Value.Value = "Value";
            // 
            // detail
            // 
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Cm(4.99999952316284D);
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.tableCalibration,
            this.textBoxHD_Sensor,
            this.textBoxHD_Property});
            this.detail.Name = "detail";
            this.detail.PageBreak = Telerik.Reporting.PageBreak.None;
            this.detail.Style.Font.Name = "Segoe UI";
            // 
            // tableCalibration
            // 
            this.tableCalibration.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(7.9760913848876953D)));
            this.tableCalibration.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(6.5167927742004395D)));
            this.tableCalibration.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.60000002384185791D)));
            this.tableCalibration.Body.SetCellContent(0, 0, this.textBoxDescription);
            this.tableCalibration.Body.SetCellContent(0, 1, this.textBoxValue);
            tableGroup.Name = "tableGroup";
            tableGroup.ReportItem = this.textBoxHD_Description;
            tableGroup1.Name = "tableGroup1";
            tableGroup1.ReportItem = this.textBoxHD_Value;
            this.tableCalibration.ColumnGroups.Add(tableGroup);
            this.tableCalibration.ColumnGroups.Add(tableGroup1);
            this.tableCalibration.ColumnHeadersPrintOnEveryPage = true;
            this.tableCalibration.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBoxDescription,
            this.textBoxValue,
            this.textBoxHD_Description,
            this.textBoxHD_Value});
            this.tableCalibration.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.017949486151337624D), Telerik.Reporting.Drawing.Unit.Cm(1.9000000953674316D));
            this.tableCalibration.Name = "tableCalibration";
            detailTableGroup.Groupings.Add(new Telerik.Reporting.Grouping(null));
            detailTableGroup.Name = "detailTableGroup";
            this.tableCalibration.RowGroups.Add(detailTableGroup);
            this.tableCalibration.RowHeadersPrintOnEveryPage = true;
            this.tableCalibration.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(14.492883682250977D), Telerik.Reporting.Drawing.Unit.Cm(1.2000000476837158D));
            this.tableCalibration.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.tableCalibration.Style.Font.Name = "Segoe UI";
            this.tableCalibration.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.tableCalibration.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.tableCalibration.ItemDataBound += new System.EventHandler(this.table1_ItemDataBound);
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(7.976090908050537D), Telerik.Reporting.Drawing.Unit.Cm(0.60000002384185791D));
            this.textBoxDescription.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxDescription.Style.Font.Name = "Segoe UI";
            this.textBoxDescription.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxDescription.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxDescription.Value = "=Fields.Description";
            // 
            // textBoxValue
            // 
            this.textBoxValue.Name = "textBoxValue";
            this.textBoxValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(6.5167927742004395D), Telerik.Reporting.Drawing.Unit.Cm(0.60000002384185791D));
            this.textBoxValue.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxValue.Style.Font.Name = "Segoe UI";
            this.textBoxValue.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxValue.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxValue.Value = "=Fields.Value";
            // 
            // textBoxHD_Sensor
            // 
            this.textBoxHD_Sensor.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(9.992122068069875E-05D), Telerik.Reporting.Drawing.Unit.Cm(0.49999994039535522D));
            this.textBoxHD_Sensor.Name = "textBoxHD_Sensor";
            this.textBoxHD_Sensor.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(12.499900817871094D), Telerik.Reporting.Drawing.Unit.Cm(0.60000002384185791D));
            this.textBoxHD_Sensor.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBoxHD_Sensor.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Inset;
            this.textBoxHD_Sensor.Style.Font.Bold = true;
            this.textBoxHD_Sensor.Style.Font.Name = "Segoe UI";
            this.textBoxHD_Sensor.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textBoxHD_Sensor.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Sensor.Value = "Sensor:";
            // 
            // textBoxHD_Property
            // 
            this.textBoxHD_Property.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.00010012308484874666D), Telerik.Reporting.Drawing.Unit.Cm(1.2999999523162842D));
            this.textBoxHD_Property.Name = "textBoxHD_Property";
            this.textBoxHD_Property.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(12.499899864196777D), Telerik.Reporting.Drawing.Unit.Cm(0.50000005960464478D));
            this.textBoxHD_Property.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBoxHD_Property.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Inset;
            this.textBoxHD_Property.Style.Font.Bold = true;
            this.textBoxHD_Property.Style.Font.Name = "Segoe UI";
            this.textBoxHD_Property.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBoxHD_Property.Style.Font.Underline = true;
            this.textBoxHD_Property.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Property.Value = "Calibration ";
            // 
            // Calibration
            // 
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.detail});
            this.Name = "Calibration";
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

        public Calibration()
            : this("Segoe UI")
        {
        }

        public Calibration(string font)
        {
            //
            // Required for telerik Reporting designer support
            //
            this.InitializeComponent();

            FontHelper.ApplyFont(this.Items, font);


        }

        private void table1_ItemDataBound(object sender, EventArgs e)
        {
        }
    }
}
