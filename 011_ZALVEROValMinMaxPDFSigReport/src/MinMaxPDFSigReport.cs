/*
 * Exports, under its own report name, the min/max PDF report variant that shows the approval,
 * comment and performed-by boxes.
 */
using ZALVERO.ReportInterface;
using System.ComponentModel.Composition;

namespace ZALVERO.ValMinMaxPDFSigReport
{
    [Export(typeof(IReportInterface))]
    [ExportMetadata("ReportName", "Min Max PDF Signature Report")]
    public class MinMaxPDFSigReport : MinMaxPDFReportBase
    {
        public override bool ShowSignature { get { return true; } }
    }
}
