/*
 * Builds a landscape report with two sensor tables, one for in-service and one for out-of-service
 * sensors. The constructor lays out the items and then applies a font to them. When a table binds
 * with no data rows, its handler fills in the matching placeholder message.
 */
using System;
using System.Drawing.Printing;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;
using ZALVERO.ReportInterface;
using Telerik.Reporting.Processing;

namespace ZALVERO.ValCalibrationSigReport
{
    public partial class ReportValSigCalibration : Telerik.Reporting.Report
    {
        public ReportValSigCalibration() : this ("Segoe UI")
        {
            
        }

        public ReportValSigCalibration(string font)
        {
            InitializeComponent();
            // Must run after InitializeComponent, because the items it restyles only exist from
            // that point.
            ReportInterface.FontHelper.ApplyFont(this.Items, font);
        }

        private void tableInServiceSensors_ItemDataBound(object sender, EventArgs e)
        {
            // Each table has two header rows, the section title and the column titles. So two rows
            // or fewer means no sensors, and only then is the empty placeholder filled.
            if (((Telerik.Reporting.Processing.Table)sender).Rows.Count <= 2)
            {
                textBoxNoInServiceSensors.Value = "No in Service Sensor calibrations are due in the report period.";
            }
        }

        private void tableOutOfServiceSensors_ItemDataBound(object sender, EventArgs e)
        {
            if (((Telerik.Reporting.Processing.Table)sender).Rows.Count <= 2)
            {
                textBoxNoOutOfServiceSensors.Value = "No out of Service Sensor calibrations are due in the report period.";
            }
        }
    }
}
