/*
 * Builds the report layout through InitializeComponent, then applies a caller-chosen font to the
 * report's items; the parameterless constructor passes "Segoe UI".
 */
using System;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;
using ZALVERO.WebLogDatabaseTypes;
using ZALVERO.ReportInterface;

namespace ZALVERO.ValExtendedExcepSigReport
{
    public partial class ReportExceptionSensorData : Telerik.Reporting.Report
    {
        public ReportExceptionSensorData()
          : this("Segoe UI")
        {
        }

        public ReportExceptionSensorData(string font)
        {
            //
            // Required for telerik Reporting designer support
            //
            InitializeComponent();
            // This must run after InitializeComponent, because Items stays empty until that method
            // fills it.
            FontHelper.ApplyFont(this.Items, font);
        }



        private void tableData_ItemDataBound(object sender, EventArgs e)
        {
        }
    }
}
