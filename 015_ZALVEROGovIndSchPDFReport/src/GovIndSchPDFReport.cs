/*
 * Exposes the base government indemnity report as a MEF-discoverable report plugin, constructing
 * the base report with true.
 */
using System.ComponentModel.Composition;
using ZALVERO.ReportInterface;
using ZALVERO.GovIndSchReport;

namespace ZALVERO.GovIndSchPDFReport
{
    [Export(typeof(IReportInterface))]
    [ExportMetadata("ReportName", "Government Indemnity Scheme PDF Report")]
    public class GovIndSchPDFReport : CGovIndSchReport
    {
        /// <summary>
        /// The base constructor does all the setup; this class adds no other behaviour.
        /// </summary>
        public GovIndSchPDFReport(): base(true)
        {
        }
    }
}
