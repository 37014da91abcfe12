/*
 * Telerik report with a sensor line, an "Alarm Advanced" heading and a Description/Value table
 * bound to Fields.Description and Fields.Value, restyled with a caller-chosen font.
 */
using ZALVERO.ReportInterface;
using System;
using Telerik.Reporting.Drawing;
namespace ZALVERO.SystemConfigurationPDFReport
{
    public partial class AlarmAdvanced : Telerik.Reporting.Report
    {
        public AlarmAdvanced()
            : this("Segoe UI")
        {
        }

        public AlarmAdvanced(string font)
        {
            //
            // Required for telerik Reporting designer support
            //
            InitializeComponent();

            // Must follow InitializeComponent, which fills Items with the detail section.
            FontHelper.ApplyFont(Items, font);
        }

        private void table1_ItemDataBound(object sender, EventArgs e)
        {
        }
    }
}
