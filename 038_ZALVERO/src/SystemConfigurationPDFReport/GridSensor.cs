/*
 * Builds a landscape A4 report whose detail section shows a "Zone Information" heading above a
 * table of GridName and SensorNames fields. The designer styles every item in Segoe UI, and the
 * constructor then applies the chosen font to the report's items.
 */
namespace ZALVERO.SystemConfigurationPDFReport
{
    using System;
    using Telerik.Reporting;
    using Telerik.Reporting.Drawing;
    using Telerik.Reporting.Drawing.DataVisualization;
    using ZALVERO.ReportInterface;

    public partial class GridSensor : Telerik.Reporting.Report
    {
        public GridSensor() : this("Segoe UI")
        { }

        public GridSensor(string font)
        {
            //
            // Required for telerik Reporting designer support
            //
            InitializeComponent();

            // Must run after InitializeComponent, because that call is what adds the detail
            // section to Items.
            FontHelper.ApplyFont(this.Items, font);
        }

        private void table1_ItemDataBound(object sender, EventArgs e)
        {

        }
    }
}
