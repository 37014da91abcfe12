using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace ZALVERO.NTEnvMonReport
{
    /// <summary>
    /// Humidity x temperature scatter with the in-spec box marked, and the share of readings in
    /// spec (the report's data source, StatSummary.GetEvnPolData).
    /// </summary>
    public partial class ReportNTEnvPol : Telerik.Reporting.Report
    {
        public ReportNTEnvPol() : this("Segoe UI")
        { }

        public ReportNTEnvPol(string font)
        {
            InitializeComponent();

            // Applied after InitializeComponent so the font passed in overrides the "Segoe UI"
            // names the designer sets on each item.
            ZALVERO.ReportInterface.FontHelper.ApplyFont(Items, font);
        }
    }
}
