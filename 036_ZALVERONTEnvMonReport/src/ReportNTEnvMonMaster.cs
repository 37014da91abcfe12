using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace ZALVERO.NTEnvMonReport
{
    /// <summary>
    /// One sensor's NT environment monitoring PDF: the temperature/humidity subreport, then the
    /// humidity x temperature subreport on a page of its own.
    /// </summary>
    public partial class ReportNTEnvMonMaster : Telerik.Reporting.Report
    {
        public ReportNTEnvMonMaster() : this("Segoe UI")
        { }

        public ReportNTEnvMonMaster(string font)
        {
            InitializeComponent();

            // Applied after InitializeComponent so the font passed in overrides the "Segoe UI"
            // names the designer sets on each item.
            ZALVERO.ReportInterface.FontHelper.ApplyFont(Items, font);
        }
    }
}
