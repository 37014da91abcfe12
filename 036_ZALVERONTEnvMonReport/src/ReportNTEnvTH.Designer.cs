namespace ZALVERO.NTEnvMonReport
{
    partial class ReportNTEnvTH
    {
        #region Component Designer generated code
        /// <summary>
        /// Required method for telerik Reporting designer support - 
        /// do not modify the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.Reporting.Charting.ChartSeries chartSeries1 = new Telerik.Reporting.Charting.ChartSeries();
            Telerik.Reporting.Charting.ChartSeries chartSeries2 = new Telerik.Reporting.Charting.ChartSeries();
            Telerik.Reporting.Charting.ChartMarkedZone chartMarkedZone1 = new Telerik.Reporting.Charting.ChartMarkedZone();
            this.reportHeaderSection1 = new Telerik.Reporting.ReportHeaderSection();
            this.detail = new Telerik.Reporting.DetailSection();
            this.chartTH = new Telerik.Reporting.Chart();
            this.textBoxHeading = new Telerik.Reporting.TextBox();
            this.textBoxDate = new Telerik.Reporting.TextBox();
            this.textBoxSensor = new Telerik.Reporting.TextBox();
            this.textBoxSite = new Telerik.Reporting.TextBox();
            this.textBoxHD_Units = new Telerik.Reporting.TextBox();
            this.textBoxHD_Min = new Telerik.Reporting.TextBox();
            this.textBoxHD_Max = new Telerik.Reporting.TextBox();
            this.textBoxHD_Mean = new Telerik.Reporting.TextBox();
            this.textBoxHD_Range = new Telerik.Reporting.TextBox();
            this.textBoxUnits = new Telerik.Reporting.TextBox();
            this.textBoxMin = new Telerik.Reporting.TextBox();
            this.textBoxMax = new Telerik.Reporting.TextBox();
            this.textBoxMean = new Telerik.Reporting.TextBox();
            this.textBoxRange = new Telerik.Reporting.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // textBoxHeading
            // 
            this.textBoxHeading.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            this.textBoxHeading.Name = "textBoxHeading";
            this.textBoxHeading.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(26D), Telerik.Reporting.Drawing.Unit.Cm(0.8D));
            this.textBoxHeading.Style.Font.Bold = true;
            this.textBoxHeading.Style.Font.Name = "Segoe UI";
            this.textBoxHeading.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(14D);
            this.textBoxHeading.Value = "Temperature and Relative Humidity";
            // 
            // textBoxSensor
            // 
            this.textBoxSensor.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0.9D));
            this.textBoxSensor.Name = "textBoxSensor";
            this.textBoxSensor.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(10D), Telerik.Reporting.Drawing.Unit.Cm(0.6D));
            this.textBoxSensor.Style.Font.Bold = true;
            this.textBoxSensor.Style.Font.Name = "Segoe UI";
            this.textBoxSensor.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(11D);
            this.textBoxSensor.Value = "";
            // 
            // textBoxSite
            // 
            this.textBoxSite.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(10D), Telerik.Reporting.Drawing.Unit.Cm(0.9D));
            this.textBoxSite.Name = "textBoxSite";
            this.textBoxSite.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(8D), Telerik.Reporting.Drawing.Unit.Cm(0.6D));
            this.textBoxSite.Style.Font.Name = "Segoe UI";
            this.textBoxSite.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(11D);
            this.textBoxSite.Value = "";
            // 
            // textBoxDate
            // 
            this.textBoxDate.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(18D), Telerik.Reporting.Drawing.Unit.Cm(0.9D));
            this.textBoxDate.Name = "textBoxDate";
            this.textBoxDate.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(8D), Telerik.Reporting.Drawing.Unit.Cm(0.6D));
            this.textBoxDate.Style.Font.Name = "Segoe UI";
            this.textBoxDate.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(11D);
            this.textBoxDate.Value = "";
            // 
            // chartTH
            // 
            this.chartTH.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(1.6D));
            this.chartTH.Name = "chartTH";
            this.chartTH.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(26D), Telerik.Reporting.Drawing.Unit.Cm(9D));
            this.chartTH.DefaultType = Telerik.Reporting.Charting.ChartSeriesType.Line;
            this.chartTH.ChartTitle.Visible = false;
            this.chartTH.PlotArea.XAxis.AutoScale = false;
            this.chartTH.PlotArea.YAxis.AxisLabel.TextBlock.Text = "T (C) / RH (%)";
            this.chartTH.PlotArea.YAxis.AxisLabel.Visible = true;
            chartMarkedZone1.ValueStartY = 40D;
            chartMarkedZone1.ValueEndY = 65D;
            this.chartTH.PlotArea.MarkedZones.Add(chartMarkedZone1);
            chartSeries1.Name = "T (C)";
            chartSeries1.Type = Telerik.Reporting.Charting.ChartSeriesType.Line;
            chartSeries1.Appearance.LineSeriesAppearance.Color = System.Drawing.Color.Red;
            chartSeries2.Name = "RH (%)";
            chartSeries2.Type = Telerik.Reporting.Charting.ChartSeriesType.Line;
            chartSeries2.Appearance.LineSeriesAppearance.Color = System.Drawing.Color.Blue;
            this.chartTH.Series.Add(chartSeries1);
            this.chartTH.Series.Add(chartSeries2);
            // 
            // textBoxHD_Units
            // 
            this.textBoxHD_Units.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(10.8D));
            this.textBoxHD_Units.Name = "textBoxHD_Units";
            this.textBoxHD_Units.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(6D), Telerik.Reporting.Drawing.Unit.Cm(0.6D));
            this.textBoxHD_Units.Style.Font.Bold = true;
            this.textBoxHD_Units.Style.Font.Name = "Segoe UI";
            this.textBoxHD_Units.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBoxHD_Units.Value = "";
            // 
            // textBoxHD_Min
            // 
            this.textBoxHD_Min.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(6D), Telerik.Reporting.Drawing.Unit.Cm(10.8D));
            this.textBoxHD_Min.Name = "textBoxHD_Min";
            this.textBoxHD_Min.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4D), Telerik.Reporting.Drawing.Unit.Cm(0.6D));
            this.textBoxHD_Min.Style.Font.Bold = true;
            this.textBoxHD_Min.Style.Font.Name = "Segoe UI";
            this.textBoxHD_Min.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBoxHD_Min.Value = "Min";
            // 
            // textBoxHD_Max
            // 
            this.textBoxHD_Max.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(10D), Telerik.Reporting.Drawing.Unit.Cm(10.8D));
            this.textBoxHD_Max.Name = "textBoxHD_Max";
            this.textBoxHD_Max.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4D), Telerik.Reporting.Drawing.Unit.Cm(0.6D));
            this.textBoxHD_Max.Style.Font.Bold = true;
            this.textBoxHD_Max.Style.Font.Name = "Segoe UI";
            this.textBoxHD_Max.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBoxHD_Max.Value = "Max";
            // 
            // textBoxHD_Mean
            // 
            this.textBoxHD_Mean.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(14D), Telerik.Reporting.Drawing.Unit.Cm(10.8D));
            this.textBoxHD_Mean.Name = "textBoxHD_Mean";
            this.textBoxHD_Mean.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4D), Telerik.Reporting.Drawing.Unit.Cm(0.6D));
            this.textBoxHD_Mean.Style.Font.Bold = true;
            this.textBoxHD_Mean.Style.Font.Name = "Segoe UI";
            this.textBoxHD_Mean.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBoxHD_Mean.Value = "Mean";
            // 
            // textBoxHD_Range
            // 
            this.textBoxHD_Range.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(18D), Telerik.Reporting.Drawing.Unit.Cm(10.8D));
            this.textBoxHD_Range.Name = "textBoxHD_Range";
            this.textBoxHD_Range.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4D), Telerik.Reporting.Drawing.Unit.Cm(0.6D));
            this.textBoxHD_Range.Style.Font.Bold = true;
            this.textBoxHD_Range.Style.Font.Name = "Segoe UI";
            this.textBoxHD_Range.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBoxHD_Range.Value = "Range";
            // 
            // textBoxUnits
            // 
            this.textBoxUnits.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            this.textBoxUnits.Name = "textBoxUnits";
            this.textBoxUnits.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(6D), Telerik.Reporting.Drawing.Unit.Cm(0.6D));
            this.textBoxUnits.Style.Font.Name = "Segoe UI";
            this.textBoxUnits.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBoxUnits.Value = "=Fields.ChanUnits";
            // 
            // textBoxMin
            // 
            this.textBoxMin.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(6D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            this.textBoxMin.Name = "textBoxMin";
            this.textBoxMin.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4D), Telerik.Reporting.Drawing.Unit.Cm(0.6D));
            this.textBoxMin.Style.Font.Name = "Segoe UI";
            this.textBoxMin.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBoxMin.Value = "=Fields.Min";
            // 
            // textBoxMax
            // 
            this.textBoxMax.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(10D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            this.textBoxMax.Name = "textBoxMax";
            this.textBoxMax.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4D), Telerik.Reporting.Drawing.Unit.Cm(0.6D));
            this.textBoxMax.Style.Font.Name = "Segoe UI";
            this.textBoxMax.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBoxMax.Value = "=Fields.Max";
            // 
            // textBoxMean
            // 
            this.textBoxMean.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(14D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            this.textBoxMean.Name = "textBoxMean";
            this.textBoxMean.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4D), Telerik.Reporting.Drawing.Unit.Cm(0.6D));
            this.textBoxMean.Style.Font.Name = "Segoe UI";
            this.textBoxMean.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBoxMean.Value = "=Fields.Mean";
            // 
            // textBoxRange
            // 
            this.textBoxRange.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(18D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            this.textBoxRange.Name = "textBoxRange";
            this.textBoxRange.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4D), Telerik.Reporting.Drawing.Unit.Cm(0.6D));
            this.textBoxRange.Style.Font.Name = "Segoe UI";
            this.textBoxRange.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBoxRange.Value = "=Fields.Range";
            // 
            // reportHeaderSection1
            // 
            this.reportHeaderSection1.Height = Telerik.Reporting.Drawing.Unit.Cm(11.5D);
            this.reportHeaderSection1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBoxHeading,
            this.textBoxSensor,
            this.textBoxSite,
            this.textBoxDate,
            this.chartTH,
            this.textBoxHD_Units,
            this.textBoxHD_Min,
            this.textBoxHD_Max,
            this.textBoxHD_Mean,
            this.textBoxHD_Range});
            this.reportHeaderSection1.Name = "reportHeaderSection1";
            // 
            // detail
            // 
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Cm(0.6D);
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBoxUnits,
            this.textBoxMin,
            this.textBoxMax,
            this.textBoxMean,
            this.textBoxRange});
            this.detail.Name = "detail";
            // 
            // ReportNTEnvTH
            // 
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.reportHeaderSection1,
            this.detail});
            this.Name = "ReportNTEnvTH";
            this.PageSettings.Landscape = true;
            this.PageSettings.Margins = new Telerik.Reporting.Drawing.MarginsU(Telerik.Reporting.Drawing.Unit.Mm(15D), Telerik.Reporting.Drawing.Unit.Mm(15D), Telerik.Reporting.Drawing.Unit.Mm(15D), Telerik.Reporting.Drawing.Unit.Mm(15D));
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.A4;
            this.Style.BackgroundColor = System.Drawing.Color.White;
            this.Width = Telerik.Reporting.Drawing.Unit.Cm(26D);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
        #endregion

        private Telerik.Reporting.ReportHeaderSection reportHeaderSection1;
        private Telerik.Reporting.DetailSection detail;
        internal Telerik.Reporting.Chart chartTH;
        private Telerik.Reporting.TextBox textBoxHeading;
        internal Telerik.Reporting.TextBox textBoxDate;
        internal Telerik.Reporting.TextBox textBoxSensor;
        internal Telerik.Reporting.TextBox textBoxSite;
        private Telerik.Reporting.TextBox textBoxHD_Units;
        private Telerik.Reporting.TextBox textBoxHD_Min;
        private Telerik.Reporting.TextBox textBoxHD_Max;
        private Telerik.Reporting.TextBox textBoxHD_Mean;
        private Telerik.Reporting.TextBox textBoxHD_Range;
        private Telerik.Reporting.TextBox textBoxUnits;
        private Telerik.Reporting.TextBox textBoxMin;
        private Telerik.Reporting.TextBox textBoxMax;
        private Telerik.Reporting.TextBox textBoxMean;
        private Telerik.Reporting.TextBox textBoxRange;
    }
}
