using System;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace ZALVERO.ValActivityLogSigReport
{
    /// <summary>
    /// Layout of the activity log PDF: header with title, user and period, one table row per
    /// activity, and the optional sign-off boxes in the page footer.
    /// </summary>
    public partial class ReportValActivityLogSig : Telerik.Reporting.Report
    {
        public ReportValActivityLogSig() : this("Segoe UI")
        { }

        public ReportValActivityLogSig(string font)
        {
            InitializeComponent();

            // Runs after InitializeComponent, because the Items it restyles only exist once that
            // call has built them.
            ZALVERO.ReportInterface.FontHelper.ApplyFont(this.Items, font);
        }

        void table1_ItemDataBound(object sender, EventArgs e)
        {
            Telerik.Reporting.Processing.Table table = (Telerik.Reporting.Processing.Table)sender;
            // The processed table always holds its column-header row, so one row or fewer means no
            // activity rows were bound.
            if (table.Rows.Count <= 1)
            {
                textBoxNoActivity.Value = this.ReportParameters["NoActivityText"].Value.ToString();
            }
        }
    }
}
