/*
 * Builds a landscape A4 Telerik report that shows user records in a nine-column table under a
 * title. Each constructor first builds the layout, then applies a font, which is Segoe UI by
 * default.
 */
namespace ZALVERO.SystemConfigurationPDFReport
{
    using System;
    using Telerik.Reporting;
    using Telerik.Reporting.Drawing;
    using ZALVERO.ReportInterface;



    /// <summary>
    /// Summary description for Users.
    /// </summary>
    public partial class Users : Telerik.Reporting.Report
    {
        public Users() : this("Segoe UI")
        { 
        }
        public Users(string font):base()
        {
            //
            // Required for telerik Reporting designer support
            //
            InitializeComponent();
            // This runs after InitializeComponent, which is what fills Items, so FontHelper
            // receives the finished layout.
            FontHelper.ApplyFont(Items, font);
        }

        /// <summary>
        /// The layout attaches this handler to the table's ItemDataBound event. Its body is empty,
        /// so each row binds with no further changes.
        /// </summary>
        private void table1_ItemDataBound(object sender, EventArgs e)
        {
        }
    }
}
