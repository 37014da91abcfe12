/*
 * Defines the landscape report layout, built by the designer method and then restyled with one
 * font. Its internal fields let the report runner in this assembly set the title, logos and header
 * labels, show or hide the signature boxes, and pass the detail section to its building method
 * before the PDF export.
 */
namespace ZALVERO.ValExtendedExcepSigReport
{
    using Telerik.Reporting;
    using Telerik.Reporting.Drawing;
    using System.Data.SqlClient;
    using System.Resources;
    using ReportInterface;
    using ServiceLogging;

    /// <summary>
    /// Landscape exception report layout with optional signature boxes.
    /// </summary>
    public partial class ReportValExtendedExceptionSig: Telerik.Reporting.Report
    {
        /// <summary>
        /// The detail section is handed to BuildReport, which fills the report body.
        /// </summary>
        internal DetailSection detail;
        private PageFooterSection pageFooterSection1;
        private ReportHeaderSection reportHeaderSection1;
        private TextBox textBoxPage;
        internal TextBox textBoxTitle;
        private GroupHeaderSection groupHeaderSection1;
        private GroupFooterSection groupFooterSection1;
        private PageHeaderSection pageHeaderSection1;
        internal TextBox textBoxDateStamp;
        internal TextBox textBoxHD_User;
        internal TextBox textBoxUser;
        internal TextBox textBoxHD_Title;
        internal TextBox textBoxPerfBy;
        internal TextBox textBoxApprBy;
        internal TextBox textBoxComment;
        private Shape shapeSeperatorLine;
        internal TextBox textBoxHD_SiteGroup;
        internal TextBox textBoxSiteGroup;
        internal PictureBox pictureBoxLogo;
        internal TextBox textBoxTimeSpan;
        internal PictureBox pictureBoxFooterLogo;
        internal TextBox textBoxWebSite;
        /// <summary>
        /// Falls back to Segoe UI, the font the designer sets, so both constructors give the same
        /// layout.
        /// </summary>
        public ReportValExtendedExceptionSig()
            : this("Segoe UI")
        {
            
        }

        public ReportValExtendedExceptionSig(string font)
        {
            // Required for telerik Reporting designer support
            InitializeComponent();

            // Must come after InitializeComponent, because that method adds the sections to Items;
            // before it there would be nothing to restyle.
            ReportInterface.FontHelper.ApplyFont(this.Items, font);
        }

    }
}
