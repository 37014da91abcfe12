/*
 * Exports, under its own report name, the min/max PDF report variant that hides the approval,
 * comment and performed-by boxes.
 */
using ZALVERO.ReportInterface;
using System.ComponentModel.Composition;

namespace ZALVERO.ValMinMaxPDFSigReport
{
    [Export(typeof(IReportInterface))]
    [ExportMetadata("ReportName", "Min Max PDF Report")]
    public class MinMaxPDFReport : MinMaxPDFReportBase
    {
        public override bool ShowSignature { get { return false; } }
    }
}
