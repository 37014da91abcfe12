/*
 * Builds a landscape A4 report with a table that shows email setting fields from its data source,
 * one column each, then applies the chosen font to the laid-out items.
 */
using System;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace ZALVERO.SystemConfigurationPDFReport
{
    public partial class NotificationEmailGlobalSettings : Telerik.Reporting.Report
    {
        /// <summary>
        /// Falls back to the same font the designer layout uses.
        /// </summary>
        public NotificationEmailGlobalSettings()
            : this("Segoe UI")
        {
        }

        public NotificationEmailGlobalSettings(string font)
        {
            //
            // Required for telerik Reporting designer support
            //
            InitializeComponent();
            // Runs after InitializeComponent, because Items stays empty until then.
            ReportInterface.FontHelper.ApplyFont(Items, font);
        }

        private void table1_ItemDataBound(object sender, EventArgs e)
        {

        }
    }
}
