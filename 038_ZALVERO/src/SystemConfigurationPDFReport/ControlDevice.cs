/*
 * Builds a landscape A4 Telerik report with a seven-column control device table, then hands its
 * items and a chosen font, Segoe UI by default, to FontHelper.ApplyFont.
 */
namespace ZALVERO.SystemConfigurationPDFReport
{
    #region Using Directives

    using System;
    using ZALVERO.ReportInterface;
    using Telerik.Reporting;
    using Telerik.Reporting.Drawing;

    #endregion

    public partial class ControlDevice : Telerik.Reporting.Report
    {
        public ControlDevice() : this("Segoe UI")
        {
        }

        public ControlDevice(string font)
        {
            //
            // Required for telerik Reporting designer support
            //
            InitializeComponent();
            // Must follow InitializeComponent, which creates the items this call receives.
            FontHelper.ApplyFont(this.Items, font);
        }

        /// <summary>
        /// Wired to the table's ItemDataBound event; it does nothing.
        /// </summary>
        private void table1_ItemDataBound(object sender, EventArgs e)
        {
        }
    }
}
