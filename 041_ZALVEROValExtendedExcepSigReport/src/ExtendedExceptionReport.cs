/*
 * Exports a MEF report plugin that reuses ExtendedExcepReportBase, overriding only ShowSignature.
 */
using ZALVERO.ReportInterface;
using System.ComponentModel.Composition;

namespace ZALVERO.ValExtendedExcepSigReport
{
    [Export(typeof(IReportInterface)), ExportMetadata("ReportName", "Extended Exception Report")]

    public class ExtendedExceptionReport : ExtendedExcepReportBase
    {
        /// <summary>
        /// Returns false, unlike ExtendedExceptionSigReport.
        /// </summary>
        public override bool ShowSignature { get { return false; } }
    }
}
