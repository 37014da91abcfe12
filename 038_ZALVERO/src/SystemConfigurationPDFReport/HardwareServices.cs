using System;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace ZALVERO.SystemConfigurationPDFReport
{
    /// <summary>
    /// Report section listing the configured hardware services.
    /// </summary>
    public partial class HardwareServices : Telerik.Reporting.Report
    {
        /// <summary>
        /// Defaults to the font the designer already uses.
        /// </summary>
        public HardwareServices()
			: this("Segoe UI") { }

        public HardwareServices(string font)
        {
            //
            // Required for telerik Reporting designer support
            //
            this.InitializeComponent();

            // Runs after InitializeComponent because the designer sets "Segoe UI" on each item;
            // applying the font earlier would be overwritten.
            ReportInterface.FontHelper.ApplyFont(this.Items, font);
        }

        private void table1_ItemDataBound(object sender, EventArgs e)
        {

        }
    }
}
