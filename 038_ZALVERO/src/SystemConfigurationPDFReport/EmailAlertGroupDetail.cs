/*
 * Builds a landscape A4 report whose layout comes from InitializeComponent, then applies a
 * caller-chosen font to its items; the parameterless constructor passes "Segoe UI".
 */
using System;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;
using ZALVERO.ReportInterface;

namespace ZALVERO.SystemConfigurationPDFReport
{
    /// <summary>
    /// Summary description for EmailAlertGroupDetail.
    /// </summary>
    public partial class EmailAlertGroupDetail : Telerik.Reporting.Report
    {
        public EmailAlertGroupDetail() : this("Segoe UI")
        {
        }

        public EmailAlertGroupDetail(string font)
        {
            //
            // Required for telerik Reporting designer support
            //
            InitializeComponent();

            // Runs after InitializeComponent, so the items built by the designer already exist to
            // receive the font.
            FontHelper.ApplyFont(base.Items, font);
        }

        /// <summary>
        /// Attached to tableEmailAlertGroup's ItemDataBound event in InitializeComponent.
        /// </summary>
        private void table1_ItemDataBound(object sender, EventArgs e)
        {

        }
    }
}
