namespace ZALVERO.NTEnvMonReport
{
    partial class ReportNTEnvPol
    {
        #region Component Designer generated code
        /// <summary>
        /// Required method for telerik Reporting designer support - 
        /// do not modify the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.Reporting.Charting.ChartSeries chartSeries1 = new Telerik.Reporting.Charting.ChartSeries();
            Telerik.Reporting.Charting.ChartMarkedZone chartMarkedZone1 = new Telerik.Reporting.Charting.ChartMarkedZone();
            this.reportHeaderSection1 = new Telerik.Reporting.ReportHeaderSection();
            this.detail = new Telerik.Reporting.DetailSection();
            this.chartEnPol = new Telerik.Reporting.Chart();
            this.textBoxHeading = new Telerik.Reporting.TextBox();
            this.textBoxHD_DescLmt = new Telerik.Reporting.TextBox();
            this.textBoxHD_LowerLmt = new Telerik.Reporting.TextBox();
            this.textBoxHD_UpperLmt = new Telerik.Reporting.TextBox();
            this.textBoxHD_LmtInSpec = new Telerik.Reporting.TextBox();
            this.textBoxDescLmt = new Telerik.Reporting.TextBox();
            this.textBoxLowerLmt = new Telerik.Reporting.TextBox();
            this.textBoxUpperLmt = new Telerik.Reporting.TextBox();
            this.textBoxLmtInSpec = new Telerik.Reporting.TextBox();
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
            this.textBoxHeading.Value = "Relative Humidity against Temperature";
            // 
            // chartEnPol
            // 
            this.chartEnPol.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(1D));
            this.chartEnPol.Name = "chartEnPol";
            this.chartEnPol.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(26D), Telerik.Reporting.Drawing.Unit.Cm(9D));
            this.chartEnPol.DefaultType = Telerik.Reporting.Charting.ChartSeriesType.Point;
            this.chartEnPol.ChartTitle.Visible = false;
            this.chartEnPol.PlotArea.XAxis.AxisLabel.TextBlock.Text = "RH (%)";
            this.chartEnPol.PlotArea.XAxis.AxisLabel.Visible = true;
            this.chartEnPol.PlotArea.YAxis.AxisLabel.TextBlock.Text = "T (C)";
            this.chartEnPol.PlotArea.YAxis.AxisLabel.Visible = true;
            chartMarkedZone1.ValueStartX = 40D;
            chartMarkedZone1.ValueEndX = 65D;
            chartMarkedZone1.ValueStartY = 5D;
            chartMarkedZone1.ValueEndY = 22D;
            this.chartEnPol.PlotArea.MarkedZones.Add(chartMarkedZone1);
            chartSeries1.Name = "RH x T";
            chartSeries1.Type = Telerik.Reporting.Charting.ChartSeriesType.Point;
            chartSeries1.Appearance.LineSeriesAppearance.Color = System.Drawing.Color.Green;
            this.chartEnPol.Series.Add(chartSeries1);
            // 
            // textBoxHD_DescLmt
            // 
            this.textBoxHD_DescLmt.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(10.2D));
            this.textBoxHD_DescLmt.Name = "textBoxHD_DescLmt";
            this.textBoxHD_DescLmt.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(10D), Telerik.Reporting.Drawing.Unit.Cm(0.6D));
            this.textBoxHD_DescLmt.Style.Font.Bold = true;
            this.textBoxHD_DescLmt.Style.Font.Name = "Segoe UI";
            this.textBoxHD_DescLmt.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBoxHD_DescLmt.Value = "";
            // 
            // textBoxHD_LowerLmt
            // 
            this.textBoxHD_LowerLmt.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(10D), Telerik.Reporting.Drawing.Unit.Cm(10.2D));
            this.textBoxHD_LowerLmt.Name = "textBoxHD_LowerLmt";
            this.textBoxHD_LowerLmt.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4D), Telerik.Reporting.Drawing.Unit.Cm(0.6D));
            this.textBoxHD_LowerLmt.Style.Font.Bold = true;
            this.textBoxHD_LowerLmt.Style.Font.Name = "Segoe UI";
            this.textBoxHD_LowerLmt.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBoxHD_LowerLmt.Value = "Lower limit";
            // 
            // textBoxHD_UpperLmt
            // 
            this.textBoxHD_UpperLmt.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(14D), Telerik.Reporting.Drawing.Unit.Cm(10.2D));
            this.textBoxHD_UpperLmt.Name = "textBoxHD_UpperLmt";
            this.textBoxHD_UpperLmt.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4D), Telerik.Reporting.Drawing.Unit.Cm(0.6D));
            this.textBoxHD_UpperLmt.Style.Font.Bold = true;
            this.textBoxHD_UpperLmt.Style.Font.Name = "Segoe UI";
            this.textBoxHD_UpperLmt.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBoxHD_UpperLmt.Value = "Upper limit";
            // 
            // textBoxHD_LmtInSpec
            // 
            this.textBoxHD_LmtInSpec.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(18D), Telerik.Reporting.Drawing.Unit.Cm(10.2D));
            this.textBoxHD_LmtInSpec.Name = "textBoxHD_LmtInSpec";
            this.textBoxHD_LmtInSpec.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4D), Telerik.Reporting.Drawing.Unit.Cm(0.6D));
            this.textBoxHD_LmtInSpec.Style.Font.Bold = true;
            this.textBoxHD_LmtInSpec.Style.Font.Name = "Segoe UI";
            this.textBoxHD_LmtInSpec.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBoxHD_LmtInSpec.Value = "In spec (%)";
            // 
            // textBoxDescLmt
            // 
            this.textBoxDescLmt.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            this.textBoxDescLmt.Name = "textBoxDescLmt";
            this.textBoxDescLmt.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(10D), Telerik.Reporting.Drawing.Unit.Cm(0.6D));
            this.textBoxDescLmt.Style.Font.Name = "Segoe UI";
            this.textBoxDescLmt.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBoxDescLmt.Value = "=Fields.DescLmt";
            // 
            // textBoxLowerLmt
            // 
            this.textBoxLowerLmt.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(10D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            this.textBoxLowerLmt.Name = "textBoxLowerLmt";
            this.textBoxLowerLmt.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4D), Telerik.Reporting.Drawing.Unit.Cm(0.6D));
            this.textBoxLowerLmt.Style.Font.Name = "Segoe UI";
            this.textBoxLowerLmt.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBoxLowerLmt.Value = "=Fields.LowerLmt";
            // 
            // textBoxUpperLmt
            // 
            this.textBoxUpperLmt.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(14D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            this.textBoxUpperLmt.Name = "textBoxUpperLmt";
            this.textBoxUpperLmt.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4D), Telerik.Reporting.Drawing.Unit.Cm(0.6D));
            this.textBoxUpperLmt.Style.Font.Name = "Segoe UI";
            this.textBoxUpperLmt.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBoxUpperLmt.Value = "=Fields.UpperLmt";
            // 
            // textBoxLmtInSpec
            // 
            this.textBoxLmtInSpec.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(18D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            this.textBoxLmtInSpec.Name = "textBoxLmtInSpec";
            this.textBoxLmtInSpec.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4D), Telerik.Reporting.Drawing.Unit.Cm(0.6D));
            this.textBoxLmtInSpec.Style.Font.Name = "Segoe UI";
            this.textBoxLmtInSpec.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBoxLmtInSpec.Value = "=Fields.LmtInSpec";
            // 
            // reportHeaderSection1
            // 
            this.reportHeaderSection1.Height = Telerik.Reporting.Drawing.Unit.Cm(10.9D);
            this.reportHeaderSection1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBoxHeading,
            this.chartEnPol,
            this.textBoxHD_DescLmt,
            this.textBoxHD_LowerLmt,
            this.textBoxHD_UpperLmt,
            this.textBoxHD_LmtInSpec});
            this.reportHeaderSection1.Name = "reportHeaderSection1";
            // 
            // detail
            // 
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Cm(0.6D);
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBoxDescLmt,
            this.textBoxLowerLmt,
            this.textBoxUpperLmt,
            this.textBoxLmtInSpec});
            this.detail.Name = "detail";
            this.reportHeaderSection1.PageBreak = Telerik.Reporting.PageBreak.Before;
            // 
            // ReportNTEnvPol
            // 
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.reportHeaderSection1,
            this.detail});
            this.Name = "ReportNTEnvPol";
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
        internal Telerik.Reporting.Chart chartEnPol;
        private Telerik.Reporting.TextBox textBoxHeading;
        private Telerik.Reporting.TextBox textBoxHD_DescLmt;
        private Telerik.Reporting.TextBox textBoxHD_LowerLmt;
        private Telerik.Reporting.TextBox textBoxHD_UpperLmt;
        private Telerik.Reporting.TextBox textBoxHD_LmtInSpec;
        private Telerik.Reporting.TextBox textBoxDescLmt;
        private Telerik.Reporting.TextBox textBoxLowerLmt;
        private Telerik.Reporting.TextBox textBoxUpperLmt;
        private Telerik.Reporting.TextBox textBoxLmtInSpec;
    }
}
