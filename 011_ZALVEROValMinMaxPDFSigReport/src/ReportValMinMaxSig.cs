using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace ZALVERO.ValMinMaxPDFSigReport
{
    /// <summary>
    /// Summary description for Report.
    /// </summary>
    public partial class ReportValMinMaxSig : Telerik.Reporting.Report
    {
        /// <summary>
        /// Defaults to "Segoe UI", the font the designer layout uses.
        /// </summary>
        public ReportValMinMaxSig()
            : this("Segoe UI")
        { }
        public ReportValMinMaxSig(string font)
        {
            // Required for telerik Reporting designer support
            this.InitializeComponent();

            // Applied after InitializeComponent so the font passed in overrides the "Segoe UI"
            // names the designer sets on each item.
            ZALVERO.ReportInterface.FontHelper.ApplyFont(Items, font);

        }
    }
}
