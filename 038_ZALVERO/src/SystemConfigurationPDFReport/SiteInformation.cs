/*
 * Builds a landscape A4 Telerik report page. A bold site-name line sits above a bordered
 * two-column table: each row has a fixed label on the left and an empty value box on the right.
 * The value boxes and the site name are internal or public, so other code can fill them in. The
 * chosen font is applied once the layout has been built.
 */
namespace ZALVERO.SystemConfigurationPDFReport
{
    using Telerik.Reporting;
    using Telerik.Reporting.Drawing;
    using System.Drawing;

    public class SiteInformation : Telerik.Reporting.Report
    {
        /// <summary>
        /// Passes "Segoe UI", the same font name the layout already sets on every item.
        /// </summary>
        public SiteInformation()
            : this("Segoe UI")
        {
        }

        public SiteInformation(string font)
        {
            //
            // Required for telerik Reporting designer support
            //
            this.InitializeComponent();

            // Must run after InitializeComponent, because the items it receives only exist once
            // that method has created them.
            ZALVERO.ReportInterface.FontHelper.ApplyFont(this.Items, font);
        }

        private void InitializeComponent()
        {
            Telerik.Reporting.TableGroup tableGroup1 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup2 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup6 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup7 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup8 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup9 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup10 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup11 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.Drawing.StyleRule styleRule1 = new Telerik.Reporting.Drawing.StyleRule();
            this.detail = new Telerik.Reporting.DetailSection();
            this.table1 = new Telerik.Reporting.Table();
            this.textBoxHD_Location = new Telerik.Reporting.TextBox();
            this.textBoxLocation = new Telerik.Reporting.TextBox();
            this.textBoxHD_Address = new Telerik.Reporting.TextBox();
            this.textBoxAddress = new Telerik.Reporting.TextBox();
            this.textBoxHD_PostCode = new Telerik.Reporting.TextBox();
            this.textBoxPostCode = new Telerik.Reporting.TextBox();
            this.textBoxHD_SiteImagePath = new Telerik.Reporting.TextBox();
            this.textBoxSiteImagePath = new Telerik.Reporting.TextBox();
            this.textBoxHD_TimeZone = new Telerik.Reporting.TextBox();
            this.textBoxTimeZone = new Telerik.Reporting.TextBox();
            this.textBoxSiteName = new Telerik.Reporting.TextBox();
            this.panelZoneInfo = new Telerik.Reporting.Panel();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // detail
            // 
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Cm(8);
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.table1,
            this.textBoxSiteName,
            this.panelZoneInfo});
            this.detail.Name = "detail";
            this.detail.PageBreak = Telerik.Reporting.PageBreak.None;
            this.detail.Style.Font.Name = "Segoe UI";
            // 
            // table1
            // 
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(7.4870824813842773)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(4.9999990463256836)));
            this.table1.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.59999978542327881)));
            this.table1.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.59999978542327881)));
            this.table1.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.59999978542327881)));
            this.table1.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.59999978542327881)));
            this.table1.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.49999994039535522)));
            this.table1.Body.SetCellContent(0, 0, this.textBoxHD_Location);
            this.table1.Body.SetCellContent(0, 1, this.textBoxLocation);
            this.table1.Body.SetCellContent(1, 0, this.textBoxHD_Address);
            this.table1.Body.SetCellContent(1, 1, this.textBoxAddress);
            this.table1.Body.SetCellContent(2, 0, this.textBoxHD_PostCode);
            this.table1.Body.SetCellContent(2, 1, this.textBoxPostCode);
            this.table1.Body.SetCellContent(3, 0, this.textBoxHD_SiteImagePath);
            this.table1.Body.SetCellContent(3, 1, this.textBoxSiteImagePath);
            this.table1.Body.SetCellContent(4, 0, this.textBoxHD_TimeZone);
            this.table1.Body.SetCellContent(4, 1, this.textBoxTimeZone);
            tableGroup1.Name = "tableGroup";
            tableGroup2.Name = "tableGroup1";
            this.table1.ColumnGroups.Add(tableGroup1);
            this.table1.ColumnGroups.Add(tableGroup2);
            this.table1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBoxHD_Location,
            this.textBoxLocation,
            this.textBoxHD_Address,
            this.textBoxAddress,
            this.textBoxHD_PostCode,
            this.textBoxPostCode,
            this.textBoxHD_SiteImagePath,
            this.textBoxSiteImagePath,
            this.textBoxHD_TimeZone,
            this.textBoxTimeZone});
            this.table1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.00010012308484874666), Telerik.Reporting.Drawing.Unit.Cm(1.18791663646698));
            this.table1.Name = "table1";
            tableGroup7.Name = "group4";
            tableGroup8.Name = "group1";
            tableGroup9.Name = "group5";
            tableGroup10.Name = "group6";
            tableGroup11.Name = "group";
            tableGroup6.ChildGroups.Add(tableGroup7);
            tableGroup6.ChildGroups.Add(tableGroup8);
            tableGroup6.ChildGroups.Add(tableGroup9);
            tableGroup6.ChildGroups.Add(tableGroup10);
            tableGroup6.ChildGroups.Add(tableGroup11);
            tableGroup6.Groupings.Add(new Telerik.Reporting.Grouping(null));
            tableGroup6.Name = "detailTableGroup";
            this.table1.RowGroups.Add(tableGroup6);
            this.table1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(12.487081527709961), Telerik.Reporting.Drawing.Unit.Cm(2.899998903274536));
            this.table1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.table1.Style.Font.Name = "Segoe UI";
            // 
            // textBoxHD_Location
            // 
            this.textBoxHD_Location.Name = "textBoxHD_Location";
            this.textBoxHD_Location.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(7.487082004547119), Telerik.Reporting.Drawing.Unit.Cm(0.5999999642372131));
            this.textBoxHD_Location.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Location.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBoxHD_Location.Style.Font.Name = "Segoe UI";
            this.textBoxHD_Location.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Location.StyleName = "";
            this.textBoxHD_Location.Value = "Location";
            // 
            // textBoxLocation
            // 
            this.textBoxLocation.Name = "textBoxLocation";
            this.textBoxLocation.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.999998569488525), Telerik.Reporting.Drawing.Unit.Cm(0.5999999642372131));
            this.textBoxLocation.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxLocation.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBoxLocation.Style.Font.Name = "Segoe UI";
            this.textBoxLocation.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxLocation.StyleName = "";
            // 
            // textBoxHD_Address
            // 
            this.textBoxHD_Address.Name = "textBoxHD_Address";
            this.textBoxHD_Address.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(7.4870824813842773), Telerik.Reporting.Drawing.Unit.Cm(0.60000008344650269));
            this.textBoxHD_Address.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Address.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBoxHD_Address.Style.Font.Name = "Segoe UI";
            this.textBoxHD_Address.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Address.StyleName = "";
            this.textBoxHD_Address.Value = "Address";
            // 
            // textBoxAddress
            // 
            this.textBoxAddress.Name = "textBoxAddress";
            this.textBoxAddress.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.9999990463256836), Telerik.Reporting.Drawing.Unit.Cm(0.60000008344650269));
            this.textBoxAddress.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxAddress.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBoxAddress.Style.Font.Name = "Segoe UI";
            this.textBoxAddress.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxAddress.StyleName = "";
            // 
            // textBoxHD_PostCode
            // 
            this.textBoxHD_PostCode.Multiline = true;
            this.textBoxHD_PostCode.Name = "textBoxHD_PostCode";
            this.textBoxHD_PostCode.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(7.4870824813842773), Telerik.Reporting.Drawing.Unit.Cm(0.60000002384185791));
            this.textBoxHD_PostCode.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_PostCode.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBoxHD_PostCode.Style.Font.Name = "Segoe UI";
            this.textBoxHD_PostCode.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_PostCode.StyleName = "";
            this.textBoxHD_PostCode.Value = "Post Code";
            // 
            // textBoxPostCode
            // 
            this.textBoxPostCode.Multiline = true;
            this.textBoxPostCode.Name = "textBoxPostCode";
            this.textBoxPostCode.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.999998569488525), Telerik.Reporting.Drawing.Unit.Cm(0.60000002384185791));
            this.textBoxPostCode.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxPostCode.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBoxPostCode.Style.Font.Name = "Segoe UI";
            this.textBoxPostCode.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxPostCode.StyleName = "";
            // 
            // textBoxHD_SiteImagePath
            // 
            this.textBoxHD_SiteImagePath.Name = "textBoxHD_SiteImagePath";
            this.textBoxHD_SiteImagePath.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(7.487082004547119), Telerik.Reporting.Drawing.Unit.Cm(0.5999999642372131));
            this.textBoxHD_SiteImagePath.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_SiteImagePath.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBoxHD_SiteImagePath.Style.Font.Name = "Segoe UI";
            this.textBoxHD_SiteImagePath.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_SiteImagePath.StyleName = "";
            this.textBoxHD_SiteImagePath.Value = "Site Image Path";
            // 
            // textBoxSiteImagePath
            // 
            this.textBoxSiteImagePath.Multiline = true;
            this.textBoxSiteImagePath.Name = "textBoxSiteImagePath";
            this.textBoxSiteImagePath.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.999998569488525), Telerik.Reporting.Drawing.Unit.Cm(0.5999999642372131));
            this.textBoxSiteImagePath.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxSiteImagePath.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBoxSiteImagePath.Style.Font.Name = "Segoe UI";
            this.textBoxSiteImagePath.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxSiteImagePath.StyleName = "";
            // 
            // textBoxHD_TimeZone
            // 
            this.textBoxHD_TimeZone.Name = "textBoxHD_TimeZone";
            this.textBoxHD_TimeZone.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(7.4870824813842773), Telerik.Reporting.Drawing.Unit.Cm(0.5D));
            this.textBoxHD_TimeZone.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_TimeZone.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBoxHD_TimeZone.Style.Font.Name = "Segoe UI";
            this.textBoxHD_TimeZone.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_TimeZone.StyleName = "";
            this.textBoxHD_TimeZone.Value = "Time Zone";
            // 
            // textBoxTimeZone
            // 
            this.textBoxTimeZone.Name = "textBoxTimeZone";
            this.textBoxTimeZone.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.9999990463256836), Telerik.Reporting.Drawing.Unit.Cm(0.5D));
            this.textBoxTimeZone.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxTimeZone.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBoxTimeZone.Style.Font.Name = "Segoe UI";
            this.textBoxTimeZone.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxTimeZone.StyleName = "";
            // 
            // textBoxSiteName
            // 
            this.textBoxSiteName.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.00010012308484874666), Telerik.Reporting.Drawing.Unit.Cm(0.49999994039535522));
            this.textBoxSiteName.Name = "textBoxSiteName";
            this.textBoxSiteName.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(12.499900817871094), Telerik.Reporting.Drawing.Unit.Cm(0.50000005960464478));
            this.textBoxSiteName.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBoxSiteName.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.None;
            this.textBoxSiteName.Style.Font.Bold = true;
            this.textBoxSiteName.Style.Font.Name = "Segoe UI";
            this.textBoxSiteName.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12);
            this.textBoxSiteName.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxSiteName.Value = "";
            // 
            // panelZoneInfo
            // 
            this.panelZoneInfo.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.00010012308484874666), Telerik.Reporting.Drawing.Unit.Cm(4.199999809265137));
            this.panelZoneInfo.Name = "panelZoneInfo";
            this.panelZoneInfo.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(24.999797821044922), Telerik.Reporting.Drawing.Unit.Cm(0.9999998807907104));
            this.panelZoneInfo.Style.Font.Name = "Segoe UI";
            // 
            // SiteInformation
            // 
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.detail});
            this.Name = "SiteInformation";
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
        #region Designer generated code

        private Telerik.Reporting.DetailSection detail;
        private Telerik.Reporting.Table table1;
        internal Telerik.Reporting.TextBox textBoxHD_Location;
        internal Telerik.Reporting.TextBox textBoxLocation;
        internal Telerik.Reporting.TextBox textBoxHD_Address;
        internal Telerik.Reporting.TextBox textBoxAddress;
        internal Telerik.Reporting.TextBox textBoxHD_PostCode;
        internal Telerik.Reporting.TextBox textBoxPostCode;
        internal Telerik.Reporting.TextBox textBoxHD_SiteImagePath;
        internal Telerik.Reporting.TextBox textBoxSiteImagePath;
        internal Telerik.Reporting.TextBox textBoxHD_TimeZone;
        internal Telerik.Reporting.TextBox textBoxTimeZone;
        public Telerik.Reporting.TextBox textBoxSiteName;
        /// <summary>
        /// Starts empty at 4.2 cm, just below the table (1.19 + 2.9 ≈ 4.09 cm), and spans the
        /// report's full 25 cm width.
        /// </summary>
        internal Telerik.Reporting.Panel panelZoneInfo;
        #endregion
    }
}
