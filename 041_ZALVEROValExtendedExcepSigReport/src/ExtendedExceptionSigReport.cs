/*
 * Exports a second MEF plugin built on the same base report.
 */
using ZALVERO.ReportInterface;
using System.ComponentModel.Composition;

namespace ZALVERO.ValExtendedExcepSigReport
{
    [Export(typeof(IReportInterface)), ExportMetadata("ReportName", "Extended Exception Signature Report")]

    public class ExtendedExceptionSigReport : ExtendedExcepReportBase
    {
        /// <summary>
        /// True here; apart from this, only the ReportName metadata differs from
        /// ExtendedExceptionReport.
        /// </summary>
        public override bool ShowSignature { get { return true; } }
    }
}
