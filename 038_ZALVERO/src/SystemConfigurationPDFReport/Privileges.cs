/*
 * Lays out one landscape A4 section per user group: a centered heading box above a panel that is
 * empty at design time. A page break follows the detail, so whatever comes after an instance
 * starts on a new page.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data.SqlClient;

using Telerik.Reporting;
using Telerik.Reporting.Drawing;

using ZALVERO.ReportInterface;

namespace ZALVERO.SystemConfigurationPDFReport
{
    /// <summary>
    /// Report section holding the privileges of one user group.
    /// </summary>
    public class Privileges : Telerik.Reporting.Report
    {
        public Privileges()
            : this("Segoe UI")
        {
        }

        public Privileges(string font)
        {
            InitializeComponent();
            FontHelper.ApplyFont(this.Items, font);
        }
        #region Private functions
        private void table1_ItemDataBound(object sender, EventArgs e)
        {
        }
        #endregion

        private void InitializeComponent()
        {
            Telerik.Reporting.Drawing.StyleRule styleRule1 = new Telerik.Reporting.Drawing.StyleRule();
            this.detail = new Telerik.Reporting.DetailSection();
            this.panelSiteGrid = new Telerik.Reporting.Panel();
            this.textBoxHD_GroupName = new Telerik.Reporting.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();

            //
            // detail
            //
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Cm(3.1999998092651367D);
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.panelSiteGrid,
            this.textBoxHD_GroupName});
            this.detail.Name = "detail";
            this.detail.PageBreak = Telerik.Reporting.PageBreak.After;
            this.detail.Style.Font.Name = "Segoe UI";
            //
            // panelSiteGrid
            //
            this.panelSiteGrid.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(1.084791660308838D));
            this.panelSiteGrid.Name = "panelSiteGrid";
            this.panelSiteGrid.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(24.999799728393555D), Telerik.Reporting.Drawing.Unit.Cm(0.9999999403953552D));
            this.panelSiteGrid.Style.Font.Name = "Segoe UI";
            //
            // textBoxHD_GroupName
            //
            this.textBoxHD_GroupName.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(6.200000286102295D), Telerik.Reporting.Drawing.Unit.Cm(0.4999999403953552D));
            this.textBoxHD_GroupName.Name = "textBoxHD_GroupName";
            this.textBoxHD_GroupName.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(12.499699592590332D), Telerik.Reporting.Drawing.Unit.Cm(0.5000000596046448D));
            this.textBoxHD_GroupName.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBoxHD_GroupName.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBoxHD_GroupName.Style.Font.Bold = true;
            this.textBoxHD_GroupName.Style.Font.Name = "Segoe UI";
            this.textBoxHD_GroupName.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textBoxHD_GroupName.Style.Font.Underline = true;
            this.textBoxHD_GroupName.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxHD_GroupName.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_GroupName.Value = "Group Name";
            //
            // Privileges
            //
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.detail});
            this.Name = "Previlages";
            this.PageSettings.Landscape = true;
            this.PageSettings.Margins = new Telerik.Reporting.Drawing.MarginsU(Telerik.Reporting.Drawing.Unit.Mm(17D), Telerik.Reporting.Drawing.Unit.Mm(17D), Telerik.Reporting.Drawing.Unit.Mm(12D), Telerik.Reporting.Drawing.Unit.Mm(6D));
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.A4;
            this.Style.BackgroundColor = System.Drawing.Color.White;
            styleRule1.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.TextItemBase)),
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.HtmlTextBox))});
            styleRule1.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Point(2D);
            styleRule1.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Point(2D);
            this.StyleSheet.AddRange(new Telerik.Reporting.Drawing.StyleRule[] {
            styleRule1});
            this.Width = Telerik.Reporting.Drawing.Unit.Cm(25D);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        #region Data members
        private Telerik.Reporting.DetailSection detail;
        /// <summary>
        /// PrivilegesData appends one SubReport per group member here at run time.
        /// </summary>
        internal Telerik.Reporting.Panel panelSiteGrid;
        public Telerik.Reporting.TextBox textBoxHD_GroupName;
        #endregion
    }
}
