/*
 * Builds the report layout from the designer code, then hands the report's items and a font name
 * to ReportInterface.FontHelper.ApplyFont.
 */
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace ZALVERO.ValSummarySigReport
{
    public partial class ReportTripleChanSensor : Telerik.Reporting.Report
    {
        /// <summary>
        /// Without a font argument, the constructor chains to the font overload with "Segoe UI".
        /// </summary>
        public ReportTripleChanSensor()
        : this("Segoe UI")
        {
        }

        public ReportTripleChanSensor(string font)
        {
            //
            // Required for telerik Reporting designer support
            //
            InitializeComponent();
            // Runs after InitializeComponent because Items is filled there with the detail and
            // footer sections.
            ReportInterface.FontHelper.ApplyFont(this.Items, font);
        }
    }
}
