/*
 * Defines a landscape A4 Telerik report whose detail section holds a "Group Name" caption and a
 * two-column table showing SiteName and GridName per data record, under a bold header row repeated
 * on every page.
 */
using System;
using ZALVERO.ReportInterface;

namespace ZALVERO.SystemConfigurationPDFReport
{
    public class SitesGrids : Telerik.Reporting.Report
    {
        private Telerik.Reporting.DetailSection detail;
        public Telerik.Reporting.Table tableSiteGrids;
        private Telerik.Reporting.TextBox textBoxSiteName;
        private Telerik.Reporting.TextBox textBoxGridName;
        internal Telerik.Reporting.TextBox textBoxHD_SiteName;
        internal Telerik.Reporting.TextBox textBoxHD_ZoneName;
        public Telerik.Reporting.TextBox textBoxHD_GroupName;

        public SitesGrids() : this("Segoe UI")
        {
        }

        public SitesGrids(string font)
        {
            // Runs before the font call so Items already holds the detail section.
            InitializeComponent();
            FontHelper.ApplyFont(this.Items, font);
        }
        
        private void table1_ItemDataBound(object sender, EventArgs e)
        {

        }

        private void InitializeComponent()
        {
            Telerik.Reporting.TableGroup siteColumnGroup = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup zoneColumnGroup = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup detailRowGroup = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.Drawing.StyleRule paddingRule = new Telerik.Reporting.Drawing.StyleRule();
            this.textBoxHD_SiteName = new Telerik.Reporting.TextBox();
            this.textBoxHD_ZoneName = new Telerik.Reporting.TextBox();
            this.detail = new Telerik.Reporting.DetailSection();
            this.tableSiteGrids = new Telerik.Reporting.Table();
            this.textBoxSiteName = new Telerik.Reporting.TextBox();
            this.textBoxGridName = new Telerik.Reporting.TextBox();
            this.textBoxHD_GroupName = new Telerik.Reporting.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // textBoxHD_SiteName
            // 
            this.textBoxHD_SiteName.Name = "textBoxHD_SiteName";
            this.textBoxHD_SiteName.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(9.722341537475586), Telerik.Reporting.Drawing.Unit.Cm(0.735416829586029));
            this.textBoxHD_SiteName.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxHD_SiteName.Style.Font.Bold = true;
            this.textBoxHD_SiteName.Style.Font.Name = "Segoe UI";
            this.textBoxHD_SiteName.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // textBoxHD_ZoneName
            // 
            this.textBoxHD_ZoneName.Name = "textBoxHD_ZoneName";
            this.textBoxHD_ZoneName.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(12.496376991271973), Telerik.Reporting.Drawing.Unit.Cm(0.735416829586029));
            this.textBoxHD_ZoneName.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxHD_ZoneName.Style.Font.Bold = true;
            this.textBoxHD_ZoneName.Style.Font.Name = "Segoe UI";
            this.textBoxHD_ZoneName.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // detail
            // 
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Cm(5.199999809265137);
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.tableSiteGrids,
            this.textBoxHD_GroupName});
            this.detail.Name = "detail";
            this.detail.Style.Font.Name = "Segoe UI";
            // 
            // tableSiteGrids
            // 
            this.tableSiteGrids.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(9.722341537475586)));
            this.tableSiteGrids.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(12.496377944946289)));
            this.tableSiteGrids.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.7000001072883606)));
            this.tableSiteGrids.Body.SetCellContent(0, 0, this.textBoxSiteName);
            this.tableSiteGrids.Body.SetCellContent(0, 1, this.textBoxGridName);
            siteColumnGroup.Name = "tableGroup";
            siteColumnGroup.ReportItem = this.textBoxHD_SiteName;
            zoneColumnGroup.Name = "tableGroup1";
            zoneColumnGroup.ReportItem = this.textBoxHD_ZoneName;
            this.tableSiteGrids.ColumnGroups.Add(siteColumnGroup);
            this.tableSiteGrids.ColumnGroups.Add(zoneColumnGroup);
            this.tableSiteGrids.ColumnHeadersPrintOnEveryPage = true;
            this.tableSiteGrids.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBoxSiteName,
            this.textBoxGridName,
            this.textBoxHD_SiteName,
            this.textBoxHD_ZoneName});
            this.tableSiteGrids.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.0001000221527647227), Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858));
            this.tableSiteGrids.Name = "tableSiteGrids";
            detailRowGroup.Groupings.Add(new Telerik.Reporting.Grouping(null));
            detailRowGroup.Name = "detailTableGroup";
            this.tableSiteGrids.RowGroups.Add(detailRowGroup);
            this.tableSiteGrids.RowHeadersPrintOnEveryPage = true;
            this.tableSiteGrids.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(22.218719482421875), Telerik.Reporting.Drawing.Unit.Cm(1.4354169368743896));
            this.tableSiteGrids.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Double;
            this.tableSiteGrids.Style.Font.Name = "Segoe UI";
            this.tableSiteGrids.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.tableSiteGrids.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.tableSiteGrids.ItemDataBound += new System.EventHandler(this.table1_ItemDataBound);
            // 
            // textBoxSiteName
            // 
            this.textBoxSiteName.Name = "textBoxSiteName";
            this.textBoxSiteName.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(9.722341537475586), Telerik.Reporting.Drawing.Unit.Cm(0.7000001072883606));
            this.textBoxSiteName.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxSiteName.Style.Font.Name = "Segoe UI";
            this.textBoxSiteName.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxSiteName.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxSiteName.Value = "=Fields.SiteName";
            // 
            // textBoxGridName
            // 
            this.textBoxGridName.Name = "textBoxGridName";
            this.textBoxGridName.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(12.496376991271973), Telerik.Reporting.Drawing.Unit.Cm(0.7000001072883606));
            this.textBoxGridName.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxGridName.Style.Font.Name = "Segoe UI";
            this.textBoxGridName.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxGridName.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxGridName.Value = "=Fields.GridName";
            // 
            // textBoxHD_GroupName
            // 
            this.textBoxHD_GroupName.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0.4999999403953552));
            this.textBoxHD_GroupName.Name = "textBoxHD_GroupName";
            this.textBoxHD_GroupName.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(12.499699592590332), Telerik.Reporting.Drawing.Unit.Cm(0.5000000596046448));
            this.textBoxHD_GroupName.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBoxHD_GroupName.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_GroupName.Style.Font.Bold = true;
            this.textBoxHD_GroupName.Style.Font.Name = "Segoe UI";
            this.textBoxHD_GroupName.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBoxHD_GroupName.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_GroupName.Value = "Group Name";
            // 
            // SitesGrids
            // 
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.detail});
            this.Name = "SitesGrids";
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
