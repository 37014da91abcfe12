/*
 * Landscape report that lists alarm rows in a table. The constructors apply a font to the items
 * the designer builds, and after data binding the table fills the no-exceptions line when it has
 * at most one row.
 */
using System;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace ZALVERO.ValExcepSigReport
{
    public partial class ReportException : Telerik.Reporting.Report
    {
        public ReportException() : this("Segoe UI")
        { }

        public ReportException(string font)
        {
            InitializeComponent();

            // Must run after InitializeComponent, because that call creates the items being
            // restyled.
            ZALVERO.ReportInterface.FontHelper.ApplyFont(this.Items, font);
        }

        void table1_ItemDataBound(object sender, EventArgs e)
        {
            Telerik.Reporting.Processing.Table table = (Telerik.Reporting.Processing.Table)sender;
            if (table.Rows.Count <= 1)
            {
                textBoxNoExceptions.Value = this.ReportParameters["NoExceptionsText"].Value.ToString();
            }
        }
    }
}
