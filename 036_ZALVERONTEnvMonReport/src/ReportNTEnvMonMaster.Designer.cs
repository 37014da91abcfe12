namespace ZALVERO.NTEnvMonReport
{
    partial class ReportNTEnvMonMaster
    {
        #region Component Designer generated code
        /// <summary>
        /// Required method for telerik Reporting designer support - 
        /// do not modify the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.detail = new Telerik.Reporting.DetailSection();
            this.subReporttempHum = new Telerik.Reporting.SubReport();
            this.subReportEnvPol = new Telerik.Reporting.SubReport();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // subReporttempHum
            // 
            this.subReporttempHum.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            this.subReporttempHum.Name = "subReporttempHum";
            this.subReporttempHum.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(26D), Telerik.Reporting.Drawing.Unit.Cm(1D));
            // 
            // subReportEnvPol
            // 
            this.subReportEnvPol.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(1D));
            this.subReportEnvPol.Name = "subReportEnvPol";
            this.subReportEnvPol.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(26D), Telerik.Reporting.Drawing.Unit.Cm(1D));
            // 
            // detail
            // 
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Cm(2D);
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.subReporttempHum,
            this.subReportEnvPol});
            this.detail.Name = "detail";
            // 
            // ReportNTEnvMonMaster
            // 
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.detail});
            this.Name = "ReportNTEnvMonMaster";
            this.PageSettings.Landscape = true;
            this.PageSettings.Margins = new Telerik.Reporting.Drawing.MarginsU(Telerik.Reporting.Drawing.Unit.Mm(15D), Telerik.Reporting.Drawing.Unit.Mm(15D), Telerik.Reporting.Drawing.Unit.Mm(15D), Telerik.Reporting.Drawing.Unit.Mm(15D));
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.A4;
            this.Style.BackgroundColor = System.Drawing.Color.White;
            this.Width = Telerik.Reporting.Drawing.Unit.Cm(26D);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
        #endregion

        private Telerik.Reporting.DetailSection detail;
        internal Telerik.Reporting.SubReport subReporttempHum;
        internal Telerik.Reporting.SubReport subReportEnvPol;
    }
}
