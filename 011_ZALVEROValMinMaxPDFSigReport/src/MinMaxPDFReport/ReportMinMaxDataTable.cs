using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace ZALVERO.MinMaxPDFReport
{
    /// <summary>
    /// One table of the min/max report: a date/time column and twelve value columns, three (min,
    /// max, average) per channel. The caller names the columns through textBoxHD_SN1..12 and binds
    /// table1 to ZALVERO.ValMinMaxPDFReport.CData.GetTable.
    /// </summary>
    public partial class ReportMinMaxDataTable : Telerik.Reporting.Report
    {
        public ReportMinMaxDataTable() : this("Segoe UI")
        { }

        public ReportMinMaxDataTable(string font)
        {
            InitializeComponent();

            // Applied after InitializeComponent so the font passed in overrides the "Segoe UI"
            // names the designer sets on each item.
            ZALVERO.ReportInterface.FontHelper.ApplyFont(Items, font);
        }
    }
}
