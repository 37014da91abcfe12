using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace ZALVERO.NTEnvMonReport
{
    /// <summary>
    /// Temperature and humidity over the year: the sensor, site and period, the chart of six-hourly
    /// maxima and minima with the humidity band marked, and the statistics of each channel (the
    /// report's data source, StatSummary.GetStats).
    /// </summary>
    public partial class ReportNTEnvTH : Telerik.Reporting.Report
    {
        public ReportNTEnvTH() : this("Segoe UI")
        { }

        public ReportNTEnvTH(string font)
        {
            InitializeComponent();

            // Applied after InitializeComponent so the font passed in overrides the "Segoe UI"
            // names the designer sets on each item.
            ZALVERO.ReportInterface.FontHelper.ApplyFont(Items, font);
        }
    }
}
