namespace ZALVERO.ValSummarySigReport
{
    /// <summary>
    /// Summary description for ReportDualChanSensor.
    /// </summary>
    public partial class ReportDualChanSensor : Telerik.Reporting.Report
    {
        /// <summary>
        /// Defaults to the font the designer sets.
        /// </summary>
        public ReportDualChanSensor() : this("Segoe UI")
        {
        }

        public ReportDualChanSensor(string font)
        {
            //
            // Required for telerik Reporting designer support
            //
            InitializeComponent();
            // Runs after InitializeComponent so the given font replaces the designer's "Segoe UI"
            // on items that exist by then.
            ZALVERO.ReportInterface.FontHelper.ApplyFont(this.Items, font);
        }
    }
}
