/*
 * Builds a landscape A4 Telerik report. The report's single group puts a 14 cm point chart in its
 * header, then a page break. Its footer holds a table of sensor, parameter, date and value rows,
 * and each value's text colour is bound to ColorFromName. The page header carries the title, site,
 * period, date and logo, and the page footer shows "page of count". Both constructors build the
 * layout first and then apply one font to every item.
 */
using System.Data;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;
using ZALVERO.ReportInterface;

namespace ZALVERO.GovIndSchReport
{
    public class ReportGovIndSch : Telerik.Reporting.Report
    {
        #region Controls

        private Telerik.Reporting.PageFooterSection pageFooterSection1;
        private Telerik.Reporting.GroupHeaderSection groupHeaderSection;

        internal Telerik.Reporting.TextBox textBoxRepPeriod;
        internal Telerik.Reporting.TextBox textBoxSite;
        internal Telerik.Reporting.TextBox textBoxDate;
        internal Telerik.Reporting.TextBox TextBoxTitle;
        internal Telerik.Reporting.ReportHeaderSection reportHeaderSection1;
        internal Telerik.Reporting.DetailSection detail;
        private Telerik.Reporting.PageHeaderSection pageHeaderSection1;
        private Telerik.Reporting.GroupFooterSection groupFooterSection;
        /// <summary>
        /// One-row table in the group footer. The textBoxHD_* boxes are its column headers, and
        /// their widths match the body columns.
        /// </summary>
        internal Telerik.Reporting.Table tableMinMax;
        private TextBox textBox2;
        private TextBox textBox4;
        private TextBox textBox6;
        private TextBox textBox8;
        internal TextBox textBoxHD_Sensor;
        internal TextBox textBoxHD_Parameter;
        internal TextBox textBoxHD_DateTime;
        protected internal TextBox textBoxHD_Value;
        internal PictureBox pictureBoxLogo;
        private Shape shapeaSeperatorLine;
        internal TextBox textBoxWebSite;
        internal PictureBox pictureBoxFooterLogo;
        private TextBox textBoxPage;
        /// <summary>
        /// Sits in the group header. Its Y axis is set to -50..50 in steps of 10.
        /// </summary>
        internal Telerik.Reporting.Chart chartSensor;
        #endregion
        public ReportGovIndSch()
            : this("Segoe UI")
        {

        }
        public ReportGovIndSch(string font)
        {
            //
            // Required for telerik Reporting designer support
            //
            InitializeComponent();

            // Must follow InitializeComponent, because the items it restyles only exist
            // afterwards.
            FontHelper.ApplyFont(this.Items, font);
        }
        /// <summary>
        /// Called by textBox8's "Style.Color" binding expression, so it must remain public and
        /// static. For example, "Red" gives Color.Red.
        /// </summary>
        public static System.Drawing.Color ColorFromName(string colorName)
        {
            if (!string.IsNullOrEmpty(colorName))
            {
                return System.Drawing.Color.FromName(colorName);
            }

            // A null or empty Colour field falls back to Transparent.
            return System.Drawing.Color.Transparent;
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for telerik Reporting designer support - 
        /// do not modify
        /// the contents with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.Reporting.TableGroup tableGroup = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup1 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup2 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group1 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.Charting.Styles.ChartMargins chartMargins1 = new Telerik.Reporting.Charting.Styles.ChartMargins();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportGovIndSch));
            Telerik.Reporting.Group group = new Telerik.Reporting.Group();
            Telerik.Reporting.Drawing.StyleRule styleRule1 = new Telerik.Reporting.Drawing.StyleRule();
            this.textBoxHD_Sensor = new Telerik.Reporting.TextBox();
            this.textBoxHD_Parameter = new Telerik.Reporting.TextBox();
            this.textBoxHD_DateTime = new Telerik.Reporting.TextBox();
            this.textBoxHD_Value = new Telerik.Reporting.TextBox();
            this.groupFooterSection = new Telerik.Reporting.GroupFooterSection();
            this.tableMinMax = new Telerik.Reporting.Table();
            this.textBox2 = new Telerik.Reporting.TextBox();
            this.textBox4 = new Telerik.Reporting.TextBox();
            this.textBox6 = new Telerik.Reporting.TextBox();
            this.textBox8 = new Telerik.Reporting.TextBox();
            this.groupHeaderSection = new Telerik.Reporting.GroupHeaderSection();
            this.chartSensor = new Telerik.Reporting.Chart();
            this.detail = new Telerik.Reporting.DetailSection();
            this.pageFooterSection1 = new Telerik.Reporting.PageFooterSection();
            this.shapeaSeperatorLine = new Telerik.Reporting.Shape();
            this.textBoxWebSite = new Telerik.Reporting.TextBox();
            this.pictureBoxFooterLogo = new Telerik.Reporting.PictureBox();
            this.textBoxPage = new Telerik.Reporting.TextBox();
            this.reportHeaderSection1 = new Telerik.Reporting.ReportHeaderSection();
            this.pictureBoxLogo = new Telerik.Reporting.PictureBox();
            this.textBoxRepPeriod = new Telerik.Reporting.TextBox();
            this.textBoxSite = new Telerik.Reporting.TextBox();
            this.textBoxDate = new Telerik.Reporting.TextBox();
            this.TextBoxTitle = new Telerik.Reporting.TextBox();
            this.pageHeaderSection1 = new Telerik.Reporting.PageHeaderSection();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // textBoxHD_Sensor
            // 
            this.textBoxHD_Sensor.Name = "textBoxHD_Sensor";
            this.textBoxHD_Sensor.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(11.077371597290039D), Telerik.Reporting.Drawing.Unit.Cm(0.5D));
            this.textBoxHD_Sensor.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Sensor.Style.Font.Bold = true;
            this.textBoxHD_Sensor.Style.Font.Name = "Segoe UI";
            this.textBoxHD_Sensor.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // textBoxHD_Parameter
            // 
            this.textBoxHD_Parameter.Name = "textBoxHD_Parameter";
            this.textBoxHD_Parameter.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.7529044151306152D), Telerik.Reporting.Drawing.Unit.Cm(0.5D));
            this.textBoxHD_Parameter.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Parameter.Style.Font.Bold = true;
            this.textBoxHD_Parameter.Style.Font.Name = "Segoe UI";
            this.textBoxHD_Parameter.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // textBoxHD_DateTime
            // 
            this.textBoxHD_DateTime.Name = "textBoxHD_DateTime";
            this.textBoxHD_DateTime.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(7.0246763229370117D), Telerik.Reporting.Drawing.Unit.Cm(0.5D));
            this.textBoxHD_DateTime.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_DateTime.Style.Font.Bold = true;
            this.textBoxHD_DateTime.Style.Font.Name = "Segoe UI";
            this.textBoxHD_DateTime.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // textBoxHD_Value
            // 
            this.textBoxHD_Value.Name = "textBoxHD_Value";
            this.textBoxHD_Value.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.2421576976776123D), Telerik.Reporting.Drawing.Unit.Cm(0.5D));
            this.textBoxHD_Value.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Value.Style.Font.Bold = true;
            this.textBoxHD_Value.Style.Font.Name = "Segoe UI";
            this.textBoxHD_Value.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Value.StyleName = "";
            // 
            // groupFooterSection
            // 
            this.groupFooterSection.Height = Telerik.Reporting.Drawing.Unit.Cm(1D);
            this.groupFooterSection.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.tableMinMax});
            this.groupFooterSection.Name = "groupFooterSection";
            // 
            // tableMinMax
            // 
            this.tableMinMax.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(11.077371597290039D)));
            this.tableMinMax.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(4.7529044151306152D)));
            this.tableMinMax.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(7.0246763229370117D)));
            this.tableMinMax.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(3.2421576976776123D)));
            this.tableMinMax.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.5D)));
            this.tableMinMax.Body.SetCellContent(0, 0, this.textBox2);
            this.tableMinMax.Body.SetCellContent(0, 1, this.textBox4);
            this.tableMinMax.Body.SetCellContent(0, 2, this.textBox6);
            this.tableMinMax.Body.SetCellContent(0, 3, this.textBox8);
            tableGroup.Name = "tableGroup";
            tableGroup.ReportItem = this.textBoxHD_Sensor;
            tableGroup1.Name = "tableGroup1";
            tableGroup1.ReportItem = this.textBoxHD_Parameter;
            tableGroup2.Name = "tableGroup2";
            tableGroup2.ReportItem = this.textBoxHD_DateTime;
            group1.Name = "group1";
            group1.ReportItem = this.textBoxHD_Value;
            this.tableMinMax.ColumnGroups.Add(tableGroup);
            this.tableMinMax.ColumnGroups.Add(tableGroup1);
            this.tableMinMax.ColumnGroups.Add(tableGroup2);
            this.tableMinMax.ColumnGroups.Add(group1);
            this.tableMinMax.ColumnHeadersPrintOnEveryPage = true;
            this.tableMinMax.Docking = Telerik.Reporting.DockingStyle.Top;
            this.tableMinMax.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox2,
            this.textBox4,
            this.textBox6,
            this.textBox8,
            this.textBoxHD_Sensor,
            this.textBoxHD_Parameter,
            this.textBoxHD_DateTime,
            this.textBoxHD_Value});
            this.tableMinMax.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(2.0040396009335382E-08D));
            this.tableMinMax.Name = "tableMinMax";
            this.tableMinMax.RowGroups.Add(new Telerik.Reporting.TableGroup(new Telerik.Reporting.Grouping(null)));
            this.tableMinMax.RowGroups[0].Name = "detailTableGroup";
            this.tableMinMax.RowHeadersPrintOnEveryPage = true;
            this.tableMinMax.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(26.097110748291016D), Telerik.Reporting.Drawing.Unit.Cm(1D));
            this.tableMinMax.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            // 
            // textBox2
            // 
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(11.077371597290039D), Telerik.Reporting.Drawing.Unit.Cm(0.5D));
            this.textBox2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox2.Style.Font.Name = "Segoe UI";
            this.textBox2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox2.Value = "=Fields.Sensor";
            // 
            // textBox4
            // 
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.7529044151306152D), Telerik.Reporting.Drawing.Unit.Cm(0.5D));
            this.textBox4.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox4.Style.Font.Name = "Segoe UI";
            this.textBox4.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox4.Value = "=Fields.Parameter";
            // 
            // textBox6
            // 
            this.textBox6.Name = "textBox6";
            this.textBox6.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(7.0246763229370117D), Telerik.Reporting.Drawing.Unit.Cm(0.5D));
            this.textBox6.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox6.Style.Font.Name = "Segoe UI";
            this.textBox6.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox6.Value = "=Fields.Date";
            // 
            // textBox8
            // 
            this.textBox8.Bindings.Add(new Telerik.Reporting.Binding("Style.Color", "= ColorFromName(Fields.Colour)"));
            this.textBox8.Name = "textBox8";
            this.textBox8.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.2421576976776123D), Telerik.Reporting.Drawing.Unit.Cm(0.5D));
            this.textBox8.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox8.Style.Font.Name = "Segoe UI";
            this.textBox8.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox8.StyleName = "";
            this.textBox8.Value = "=Fields.Value";
            // 
            // groupHeaderSection
            // 
            this.groupHeaderSection.Height = Telerik.Reporting.Drawing.Unit.Cm(14D);
            this.groupHeaderSection.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.chartSensor});
            this.groupHeaderSection.Name = "groupHeaderSection";
            this.groupHeaderSection.PageBreak = Telerik.Reporting.PageBreak.After;
            // 
            // chartSensor
            // 
            this.chartSensor.Appearance.Border.Color = System.Drawing.Color.Black;
            this.chartSensor.Appearance.Border.Visible = false;
            this.chartSensor.BitmapResolution = 600F;
            this.chartSensor.ChartTitle.Appearance.Visible = false;
            this.chartSensor.ChartTitle.Visible = false;
            this.chartSensor.DefaultType = Telerik.Reporting.Charting.ChartSeriesType.Point;
            this.chartSensor.Docking = Telerik.Reporting.DockingStyle.Top;
            this.chartSensor.ImageFormat = global::System.Drawing.Imaging.ImageFormat.Emf;
            this.chartSensor.Legend.Appearance.ItemMarkerAppearance.Border.Color = System.Drawing.Color.Black;
            this.chartSensor.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(2.8027426424159785E-07D));
            this.chartSensor.Name = "chartSensor";
            this.chartSensor.PlotArea.Appearance.Border.Color = System.Drawing.Color.Black;
            chartMargins1.Bottom = new Telerik.Reporting.Charting.Styles.Unit(6D, Telerik.Reporting.Charting.Styles.UnitType.Pixel);
            chartMargins1.Left = new Telerik.Reporting.Charting.Styles.Unit(5D, Telerik.Reporting.Charting.Styles.UnitType.Pixel);
            chartMargins1.Right = new Telerik.Reporting.Charting.Styles.Unit(5D, Telerik.Reporting.Charting.Styles.UnitType.Pixel);
            chartMargins1.Top = new Telerik.Reporting.Charting.Styles.Unit(1.5D, Telerik.Reporting.Charting.Styles.UnitType.Pixel);
            this.chartSensor.PlotArea.Appearance.Dimensions.Margins = chartMargins1;
            this.chartSensor.PlotArea.Appearance.FillStyle.FillType = Telerik.Reporting.Charting.Styles.FillType.Solid;
            this.chartSensor.PlotArea.Appearance.FillStyle.MainColor = System.Drawing.Color.White;
            this.chartSensor.PlotArea.Appearance.FillStyle.SecondColor = System.Drawing.Color.White;
            this.chartSensor.PlotArea.DataTable.Appearance.Border.Color = System.Drawing.Color.Black;
            this.chartSensor.PlotArea.EmptySeriesMessage.Appearance.Visible = true;
            this.chartSensor.PlotArea.EmptySeriesMessage.Visible = true;
            this.chartSensor.PlotArea.XAxis.Appearance.MajorGridLines.Color = System.Drawing.Color.Gray;
            this.chartSensor.PlotArea.XAxis.Appearance.MajorTick.Color = System.Drawing.Color.Black;
            this.chartSensor.PlotArea.XAxis.Appearance.TextAppearance.TextProperties.Color = System.Drawing.Color.Black;
            this.chartSensor.PlotArea.XAxis.AxisLabel.Appearance.RotationAngle = 45F;
            this.chartSensor.PlotArea.XAxis.AxisLabel.TextBlock.Appearance.TextProperties.Color = System.Drawing.Color.Black;
            this.chartSensor.PlotArea.XAxis.AxisLabel.TextBlock.Text = "";
            this.chartSensor.PlotArea.XAxis.IsZeroBased = false;
            this.chartSensor.PlotArea.XAxis.LayoutMode = Telerik.Reporting.Charting.Styles.ChartAxisLayoutMode.Normal;
            this.chartSensor.PlotArea.XAxis.MaxValue = 1D;
            this.chartSensor.PlotArea.XAxis.MinValue = 1D;
            this.chartSensor.PlotArea.YAxis.Appearance.MajorGridLines.Color = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.chartSensor.PlotArea.YAxis.Appearance.MajorTick.Color = System.Drawing.Color.Black;
            this.chartSensor.PlotArea.YAxis.Appearance.MinorTick.Color = System.Drawing.Color.Black;
            this.chartSensor.PlotArea.YAxis.Appearance.MinorTick.Visible = false;
            this.chartSensor.PlotArea.YAxis.Appearance.TextAppearance.TextProperties.Color = System.Drawing.Color.Black;
            this.chartSensor.PlotArea.YAxis.AxisLabel.Appearance.Visible = true;
            this.chartSensor.PlotArea.YAxis.AxisLabel.TextBlock.Appearance.TextProperties.Color = System.Drawing.Color.Black;
            this.chartSensor.PlotArea.YAxis.AxisLabel.TextBlock.Text = "";
            this.chartSensor.PlotArea.YAxis.AxisLabel.Visible = true;
            this.chartSensor.PlotArea.YAxis.MaxValue = 50D;
            this.chartSensor.PlotArea.YAxis.MinValue = -50D;
            this.chartSensor.PlotArea.YAxis.ScaleBreaks.Line.Color = System.Drawing.Color.Black;
            this.chartSensor.PlotArea.YAxis.Step = 10D;
            this.chartSensor.PlotArea.YAxis2.Appearance.MinorTick.Visible = false;
            this.chartSensor.PlotArea.YAxis2.Appearance.TextAppearance.TextProperties.Color = System.Drawing.Color.Black;
            this.chartSensor.PlotArea.YAxis2.AxisLabel.TextBlock.Appearance.TextProperties.Color = System.Drawing.Color.Black;
            this.chartSensor.PlotArea.YAxis2.AxisLabel.TextBlock.Text = "";
            this.chartSensor.PlotArea.YAxis2.ScaleBreaks.Line.Color = System.Drawing.Color.Black;
            this.chartSensor.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(26.097110748291016D), Telerik.Reporting.Drawing.Unit.Cm(14D));
            // 
            // detail
            // 
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Cm(0.6000000238418579D);
            this.detail.Name = "detail";
            this.detail.PageBreak = Telerik.Reporting.PageBreak.None;
            // 
            // pageFooterSection1
            // 
            this.pageFooterSection1.Height = Telerik.Reporting.Drawing.Unit.Cm(1.5200991630554199D);
            this.pageFooterSection1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.shapeaSeperatorLine,
            this.textBoxWebSite,
            this.pictureBoxFooterLogo,
            this.textBoxPage});
            this.pageFooterSection1.Name = "pageFooterSection1";
            // 
            // shapeaSeperatorLine
            // 
            this.shapeaSeperatorLine.Anchoring = Telerik.Reporting.AnchoringStyles.Bottom;
            this.shapeaSeperatorLine.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.00020024616969749331D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            this.shapeaSeperatorLine.Name = "shapeaSeperatorLine";
            this.shapeaSeperatorLine.ShapeType = new Telerik.Reporting.Drawing.Shapes.LineShape(Telerik.Reporting.Drawing.Shapes.LineDirection.EW);
            this.shapeaSeperatorLine.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(26.097009658813477D), Telerik.Reporting.Drawing.Unit.Cm(0.31999999284744263D));
            this.shapeaSeperatorLine.Style.BorderColor.Default = System.Drawing.Color.Gray;
            this.shapeaSeperatorLine.Style.Color = System.Drawing.Color.Gray;
            this.shapeaSeperatorLine.Style.LineColor = System.Drawing.Color.Gray;
            this.shapeaSeperatorLine.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            // 
            // textBoxWebSite
            // 
            this.textBoxWebSite.Anchoring = ((Telerik.Reporting.AnchoringStyles)((Telerik.Reporting.AnchoringStyles.Bottom | Telerik.Reporting.AnchoringStyles.Right)));
            this.textBoxWebSite.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(21.297107696533203D), Telerik.Reporting.Drawing.Unit.Cm(0.31999984383583069D));
            this.textBoxWebSite.Name = "textBoxWebSite";
            this.textBoxWebSite.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.7999038696289062D), Telerik.Reporting.Drawing.Unit.Cm(0.89999997615814209D));
            this.textBoxWebSite.Style.Color = System.Drawing.Color.Gray;
            this.textBoxWebSite.Style.Font.Name = "Segoe UI";
            this.textBoxWebSite.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBoxWebSite.Value = "www.monitoring-reports.example";
            // 
            // pictureBoxFooterLogo
            // 
            this.pictureBoxFooterLogo.Anchoring = ((Telerik.Reporting.AnchoringStyles)((Telerik.Reporting.AnchoringStyles.Bottom | Telerik.Reporting.AnchoringStyles.Left)));
            this.pictureBoxFooterLogo.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0.31999984383583069D));
            this.pictureBoxFooterLogo.MimeType = "image/png";
            this.pictureBoxFooterLogo.Name = "pictureBoxFooterLogo";
            this.pictureBoxFooterLogo.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.5999999046325684D), Telerik.Reporting.Drawing.Unit.Cm(1.2000000476837158D));
            this.pictureBoxFooterLogo.Value = ((object)(resources.GetObject("pictureBoxFooterLogo.Value")));
            // 
            // textBoxPage
            // 
            this.textBoxPage.Anchoring = ((Telerik.Reporting.AnchoringStyles)((Telerik.Reporting.AnchoringStyles.Bottom | Telerik.Reporting.AnchoringStyles.Left)));
            this.textBoxPage.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(11.126527786254883D), Telerik.Reporting.Drawing.Unit.Cm(0.31999984383583069D));
            this.textBoxPage.Name = "textBoxPage";
            this.textBoxPage.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.4998970031738281D), Telerik.Reporting.Drawing.Unit.Cm(0.89999997615814209D));
            this.textBoxPage.Style.Color = System.Drawing.Color.Gray;
            this.textBoxPage.Style.Font.Name = "Segoe UI";
            this.textBoxPage.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBoxPage.Value = "=PageNumber + \' of \' + PageCount";
            // 
            // reportHeaderSection1
            // 
            this.reportHeaderSection1.Height = Telerik.Reporting.Drawing.Unit.Cm(0.49999994039535522D);
            this.reportHeaderSection1.Name = "reportHeaderSection1";
            // 
            // pictureBoxLogo
            // 
            this.pictureBoxLogo.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(21.325416564941406D), Telerik.Reporting.Drawing.Unit.Cm(0.00010012308484874666D));
            this.pictureBoxLogo.MimeType = "image/png";
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.5999016761779785D), Telerik.Reporting.Drawing.Unit.Cm(1.2000001668930054D));
            this.pictureBoxLogo.Value = ((object)(resources.GetObject("pictureBoxLogo.Value")));
            // 
            // textBoxRepPeriod
            // 
            this.textBoxRepPeriod.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(2.063850164413452D));
            this.textBoxRepPeriod.Multiline = false;
            this.textBoxRepPeriod.Name = "textBoxRepPeriod";
            this.textBoxRepPeriod.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(18.75D), Telerik.Reporting.Drawing.Unit.Cm(0.5D));
            this.textBoxRepPeriod.Style.Font.Name = "Segoe UI";
            this.textBoxRepPeriod.TextWrap = false;
            this.textBoxRepPeriod.Value = "Report Period: 1 Jan 2013 - 1 Jan 2014";
            // 
            // textBoxSite
            // 
            this.textBoxSite.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(1.5611417293548584D));
            this.textBoxSite.Multiline = true;
            this.textBoxSite.Name = "textBoxSite";
            this.textBoxSite.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(18.74708366394043D), Telerik.Reporting.Drawing.Unit.Cm(0.50010007619857788D));
            this.textBoxSite.Style.Font.Name = "Segoe UI";
            this.textBoxSite.Value = "Site: afdsjgj";
            // 
            // textBoxDate
            // 
            this.textBoxDate.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(19.894166946411133D), Telerik.Reporting.Drawing.Unit.Cm(1.5611417293548584D));
            this.textBoxDate.Multiline = false;
            this.textBoxDate.Name = "textBoxDate";
            this.textBoxDate.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(6.0257315635681152D), Telerik.Reporting.Drawing.Unit.Cm(0.59999990463256836D));
            this.textBoxDate.Style.Font.Name = "Segoe UI";
            this.textBoxDate.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textBoxDate.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBoxDate.TextWrap = false;
            this.textBoxDate.Value = "Report Date: 1 January 2013";
            // 
            // TextBoxTitle
            // 
            this.TextBoxTitle.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0.00010012308484874666D));
            this.TextBoxTitle.Name = "TextBoxTitle";
            this.TextBoxTitle.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(13.000000953674316D), Telerik.Reporting.Drawing.Unit.Cm(0.80000001192092896D));
            this.TextBoxTitle.Style.Font.Name = "Segoe UI";
            this.TextBoxTitle.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.TextBoxTitle.StyleName = "Title";
            this.TextBoxTitle.Value = "";
            // 
            // pageHeaderSection1
            // 
            this.pageHeaderSection1.Height = Telerik.Reporting.Drawing.Unit.Cm(3D);
            this.pageHeaderSection1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.TextBoxTitle,
            this.textBoxRepPeriod,
            this.textBoxSite,
            this.textBoxDate,
            this.pictureBoxLogo});
            this.pageHeaderSection1.Name = "pageHeaderSection1";
            // 
            // group
            // 
            group.GroupFooter = this.groupFooterSection;
            group.GroupHeader = this.groupHeaderSection;
            group.Name = "group";
            // 
            // ReportGovIndSch
            // 
            this.Groups.AddRange(new Telerik.Reporting.Group[] {
            group});
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.groupHeaderSection,
            this.groupFooterSection,
            this.detail,
            this.pageFooterSection1,
            this.reportHeaderSection1,
            this.pageHeaderSection1});
            this.Name = "ReportGovIndSch";
            this.PageSettings.Landscape = true;
            this.PageSettings.Margins = new Telerik.Reporting.Drawing.MarginsU(Telerik.Reporting.Drawing.Unit.Mm(17D), Telerik.Reporting.Drawing.Unit.Mm(17D), Telerik.Reporting.Drawing.Unit.Mm(10D), Telerik.Reporting.Drawing.Unit.Mm(6D));
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.A4;
            this.Style.BackgroundColor = System.Drawing.Color.White;
            this.Style.Font.Name = "Segoe UI";
            styleRule1.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.TextItemBase)),
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.HtmlTextBox))});
            styleRule1.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Point(2D);
            styleRule1.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Point(2D);
            this.StyleSheet.AddRange(new Telerik.Reporting.Drawing.StyleRule[] {
            styleRule1});
            this.Width = Telerik.Reporting.Drawing.Unit.Cm(26.097110748291016D);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
        #endregion

    }
}
