/*
 * Builds the report layout for an SMS alert group, then applies the requested font to its items.
 */
namespace ZALVERO.SystemConfigurationPDFReport
{
    public partial class SMSAlertGroup : Telerik.Reporting.Report
    {
        public SMSAlertGroup()
            : this("Segoe UI")
        { }

        public SMSAlertGroup(string font)
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates the items this call restyles.
            ReportInterface.FontHelper.ApplyFont(this.Items, font);
        }

        private void table1_ItemDataBound(object sender, System.EventArgs e)
        {

        }
    }
}
