/*
 * Registers a CGovIndSchReport variant as an IReportInterface MEF export, passing false to the
 * base constructor and adding no other members.
 */
using System.ComponentModel.Composition;
using ZALVERO.ReportInterface;

namespace ZALVERO.GovIndSchRTFReport
{
    [Export(typeof(ZALVERO.ReportInterface.IReportInterface))]
    [ExportMetadata("ReportName", "Government Indemnity Scheme RTF Report")]
    public class GovIndSchRTFReport : ZALVERO.GovIndSchReport.CGovIndSchReport
    {
        public GovIndSchRTFReport() : base(false)
        {

        }
    }
}
