/*
 * Defines a landscape A4 Telerik report whose detail section is kept together and followed by a
 * page break, and holds a bold underlined title with empty text and two empty panels.
 */
using System;
using ZALVERO.ReportInterface;

namespace ZALVERO.SystemConfigurationPDFReport
{
    public class SitesGridsSensors : Telerik.Reporting.Report
    {
        public Telerik.Reporting.TextBox textBoxSiteInformation;
        internal Telerik.Reporting.Panel panelSiteInformation;
        internal Telerik.Reporting.Panel panelSubSiteInfo;
        internal Telerik.Reporting.DetailSection detail;

        public SitesGridsSensors() : this("Segoe UI")
        {
        }

        public SitesGridsSensors(string font )
        {
            // Builds the items before the font call uses this.Items.
            InitializeComponent();
            FontHelper.ApplyFont(this.Items, font);
        }
        
        private void table1_ItemDataBound(object sender, EventArgs e)
        {

        }

        private void InitializeComponent()
        {
            Telerik.Reporting.Drawing.StyleRule paddingRule = new Telerik.Reporting.Drawing.StyleRule();
            this.detail = new Telerik.Reporting.DetailSection();
            this.textBoxSiteInformation = new Telerik.Reporting.TextBox();
            this.panelSiteInformation = new Telerik.Reporting.Panel();
            this.panelSubSiteInfo = new Telerik.Reporting.Panel();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // detail
            // 
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Cm(4D);
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBoxSiteInformation,
            this.panelSiteInformation,
            this.panelSubSiteInfo});
            this.detail.KeepTogether = true;
            this.detail.Name = "detail";
            this.detail.PageBreak = Telerik.Reporting.PageBreak.After;
            this.detail.Style.Font.Name = "Segoe UI";
            // 
            // textBoxSiteInformation
            // 
            this.textBoxSiteInformation.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0.20000000298023224));
            this.textBoxSiteInformation.Name = "textBoxSiteInformation";
            this.textBoxSiteInformation.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(24.999900817871094), Telerik.Reporting.Drawing.Unit.Cm(0.5999001860618591));
            this.textBoxSiteInformation.Style.Font.Bold = true;
            this.textBoxSiteInformation.Style.Font.Name = "Segoe UI";
            this.textBoxSiteInformation.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textBoxSiteInformation.Style.Font.Underline = true;
            this.textBoxSiteInformation.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxSiteInformation.Value = "";
            // 
            // panelSiteInformation
            // 
            this.panelSiteInformation.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0.9000000357627869));
            this.panelSiteInformation.Name = "panelSiteInformation";
            this.panelSiteInformation.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(24.99989891052246), Telerik.Reporting.Drawing.Unit.Cm(1.0000007152557373));
            this.panelSiteInformation.Style.Font.Name = "Segoe UI";
            // 
            // panelSubSiteInfo
            // 
            this.panelSubSiteInfo.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(9.992122068069875E-05), Telerik.Reporting.Drawing.Unit.Cm(2D));
            this.panelSubSiteInfo.Name = "panelSubSiteInfo";
            this.panelSubSiteInfo.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(24.999799728393555), Telerik.Reporting.Drawing.Unit.Cm(0.9999999403953552));
            this.panelSubSiteInfo.Style.Font.Name = "Segoe UI";
            // 
            // SitesGridsSensors
            // 
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.detail});
            this.Name = "SitesGridsSensors";
            this.PageSettings.Landscape = true;
            this.PageSettings.Margins = new Telerik.Reporting.Drawing.MarginsU(Telerik.Reporting.Drawing.Unit.Mm(17D), Telerik.Reporting.Drawing.Unit.Mm(17D), Telerik.Reporting.Drawing.Unit.Mm(12D), Telerik.Reporting.Drawing.Unit.Mm(6D));
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.A4;
            this.Style.BackgroundColor = System.Drawing.Color.White;
            paddingRule.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.TextItemBase)),
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.HtmlTextBox))});
            paddingRule.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Point(2D);
            paddingRule.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Point(2D);
            this.StyleSheet.AddRange(new Telerik.Reporting.Drawing.StyleRule[] {
            paddingRule});
            this.Width = Telerik.Reporting.Drawing.Unit.Cm(25D);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
