/*
 * Builds the printed users report in code: an A4 portrait page with a page header (title, user,
 * period, date stamp, logo), a report header with a site line, a detail section with two tables,
 * and a page footer with signature boxes, page count and logo. InitializeComponent lays out the
 * fixed items and calls Table twice. Table calls Cell for each header and value box and returns
 * the header boxes, which are copied into the named fields. The constructor then hands all items
 * to FontHelper.ApplyFont with the chosen font.
 */
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

using ZALVERO.ReportInterface;

namespace ZALVERO.ValUsersSigReport
{
    /// <summary>
    /// Layout of the users report: the validation header and footer, a table of every user
    /// (table1) and a table of every role with its users (table2). The caller sets the header
    /// texts and binds the tables to UsersRepData.CData.GetTable and UserRoleRepData.CRoleData.GetRoleTable.
    /// </summary>
    public class ReportUsers : Telerik.Reporting.Report
    {
        /// <summary>
        /// Delegates with "Segoe UI", the same font name that the layout code and Cell write on
        /// each item.
        /// </summary>
        public ReportUsers()
            : this("Segoe UI")
        {
        }

        /// <summary>
        /// The font string goes to FontHelper.ApplyFont as given; this constructor does not check
        /// it for null or empty.
        /// </summary>
        public ReportUsers(string font)
        {
            //
            // Required for telerik Reporting designer support
            //
            InitializeComponent();

            // Must run after InitializeComponent, because that method sets "Segoe UI" on each
            // item. If called earlier, the designer values would overwrite the chosen font.
            FontHelper.ApplyFont(Items, font);
        }

        /// <summary>
        /// A table with one header text box over each =Fields.X column, at the given height of
        /// the detail section; headers returns the header boxes in field order.
        /// </summary>
        private static Telerik.Reporting.Table Table(string[] fields, double[] widths, double top, out TextBox[] headers)
        {
            Telerik.Reporting.Table table = new Telerik.Reporting.Table();
            // widths must have at least as many entries as fields, or widths[i] throws
            // IndexOutOfRangeException inside the loop.
            headers = new TextBox[fields.Length];
            double width = 0D;
            // The table has a single 0.5 cm body row; the detail group added below repeats it once
            // per data record, while the header boxes sit in the column groups above it.
            table.Body.Rows.Add(new TableBodyRow(Unit.Cm(0.5D)));
            for (int i = 0; i < fields.Length; i++)
            {
                // Header boxes are 0.7 cm tall, bold and empty, so their text must be set later
                // through the header fields. Item names come from the field, e.g. "Status" gives
                // textBoxHDStatus and textBoxStatus, so a repeated field would give repeated
                // names.
                headers[i] = Cell("textBoxHD" + fields[i], widths[i], 0.7D, true, "");
                // The =Fields expression binds the cell to the data column of the same name, so
                // each entry of fields must match a column of the bound data.
                TextBox value = Cell("textBox" + fields[i], widths[i], 0.5D, false, "=Fields." + fields[i]);
                table.Body.Columns.Add(new TableBodyColumn(Unit.Cm(widths[i])));
                table.Body.SetCellContent(0, i, value);
                // One column group per field, whose ReportItem is the header shown above column i.
                TableGroup group = new TableGroup();
                group.Name = "tableGroup" + fields[i];
                group.ReportItem = headers[i];
                table.ColumnGroups.Add(group);
                // Both boxes are also registered in table.Items, in addition to being placed in a
                // cell or group.
                table.Items.AddRange(new ReportItemBase[] { value, headers[i] });
                // The running total becomes the table width. For table1 it is
                // 2.6+3.6+2.5+2.0+2.7+2.6+2.6 = 18.6 cm, and for table2 it is 4.6+14.0 = 18.6 cm,
                // so both equal the report Width.
                width += widths[i];
            }
            TableGroup detailTableGroup = new TableGroup();
            // A grouping with a null expression groups nothing, which makes this the detail group:
            // one body row per record.
            detailTableGroup.Groupings.Add(new Telerik.Reporting.Grouping(((string)(null))));
            detailTableGroup.Name = "detailTableGroup";
            table.RowGroups.Add(detailTableGroup);
            // When a table runs onto further pages, its header row is printed again on each of
            // them.
            table.ColumnHeadersPrintOnEveryPage = true;
            table.Location = new PointU(Unit.Cm(0D), Unit.Cm(top));
            // The height of 1.2 cm is the 0.7 cm header plus the 0.5 cm body row. With top 0 and
            // 2.0, the two tables fill 0–1.2 cm and 2.0–3.2 cm, which matches the 3.2 cm detail
            // height.
            table.Size = new SizeU(Unit.Cm(width), Unit.Cm(1.2D));
            return table;
        }

        /// <summary>
        /// Every cell gets a solid border, 8 pt Segoe UI, middle alignment and CanGrow, so long
        /// text enlarges the row rather than being cut off. Only bold differs between header and
        /// value cells.
        /// </summary>
        private static TextBox Cell(string name, double width, double height, bool header, string value)
        {
            TextBox textBox = new TextBox();
            textBox.Name = name;
            textBox.Size = new SizeU(Unit.Cm(width), Unit.Cm(height));
            textBox.Style.BorderStyle.Default = BorderType.Solid;
            textBox.Style.Font.Bold = header;
            textBox.Style.Font.Name = "Segoe UI";
            textBox.Style.Font.Size = Unit.Point(8D);
            textBox.Style.VerticalAlign = VerticalAlign.Middle;
            textBox.CanGrow = true;
            textBox.Value = value;
            return textBox;
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for telerik Reporting designer support - 
        /// do not modify the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportUsers));
            Telerik.Reporting.Drawing.StyleRule styleRule1 = new Telerik.Reporting.Drawing.StyleRule();
            this.pageHeaderSection1 = new Telerik.Reporting.PageHeaderSection();
            this.textBoxHD_Title = new Telerik.Reporting.TextBox();
            this.textBoxDateStamp = new Telerik.Reporting.TextBox();
            this.textBoxHD_User = new Telerik.Reporting.TextBox();
            this.textBoxTitle = new Telerik.Reporting.TextBox();
            this.textBoxUser = new Telerik.Reporting.TextBox();
            this.textBoxRepPeriod = new Telerik.Reporting.TextBox();
            this.pictureBoxLogo = new Telerik.Reporting.PictureBox();
            this.detail = new Telerik.Reporting.DetailSection();
            this.pageFooterSection1 = new Telerik.Reporting.PageFooterSection();
            this.shapeSeperatorLine = new Telerik.Reporting.Shape();
            this.textBoxComment = new Telerik.Reporting.TextBox();
            this.textBoxApprBy = new Telerik.Reporting.TextBox();
            this.textBoxPerfBy = new Telerik.Reporting.TextBox();
            this.textBoxPage = new Telerik.Reporting.TextBox();
            this.textBoxWebSite = new Telerik.Reporting.TextBox();
            this.pictureBoxFooterLogo = new Telerik.Reporting.PictureBox();
            this.reportHeaderSection1 = new Telerik.Reporting.ReportHeaderSection();
            this.textBoxHD_SiteGroup = new Telerik.Reporting.TextBox();
            this.textBoxSiteGroup = new Telerik.Reporting.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // pageHeaderSection1
            // 
            this.pageHeaderSection1.Height = Telerik.Reporting.Drawing.Unit.Cm(1.9000000953674316D);
            this.pageHeaderSection1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBoxHD_Title,
            this.textBoxDateStamp,
            this.textBoxHD_User,
            this.textBoxTitle,
            this.textBoxUser,
            this.textBoxRepPeriod,
            this.pictureBoxLogo});
            this.pageHeaderSection1.Name = "pageHeaderSection1";
            // 
            // textBoxHD_Title
            // 
            this.textBoxHD_Title.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.00010012308484874666D), Telerik.Reporting.Drawing.Unit.Cm(9.992122068069875E-05D));
            this.textBoxHD_Title.Multiline = false;
            this.textBoxHD_Title.Name = "textBoxHD_Title";
            this.textBoxHD_Title.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.700000047683716D), Telerik.Reporting.Drawing.Unit.Cm(0.6000000238418579D));
            this.textBoxHD_Title.Style.Font.Name = "Segoe UI";
            this.textBoxHD_Title.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(11D);
            this.textBoxHD_Title.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxHD_Title.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Title.Value = "textBox2";
            // 
            // textBoxDateStamp
            // 
            this.textBoxDateStamp.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(13.100000381469727D), Telerik.Reporting.Drawing.Unit.Cm(1.2004996538162231D));
            this.textBoxDateStamp.Multiline = false;
            this.textBoxDateStamp.Name = "textBoxDateStamp";
            this.textBoxDateStamp.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(5.5D), Telerik.Reporting.Drawing.Unit.Cm(0.6000000238418579D));
            this.textBoxDateStamp.Style.Font.Bold = true;
            this.textBoxDateStamp.Style.Font.Name = "Segoe UI";
            this.textBoxDateStamp.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBoxDateStamp.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBoxDateStamp.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxDateStamp.Value = "textBox2";
            // 
            // textBoxHD_User
            // 
            this.textBoxHD_User.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.00010012308484874666D), Telerik.Reporting.Drawing.Unit.Cm(0.6002996563911438D));
            this.textBoxHD_User.Multiline = false;
            this.textBoxHD_User.Name = "textBoxHD_User";
            this.textBoxHD_User.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.700000047683716D), Telerik.Reporting.Drawing.Unit.Cm(0.6000000238418579D));
            this.textBoxHD_User.Style.Font.Name = "Segoe UI";
            this.textBoxHD_User.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(11D);
            this.textBoxHD_User.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_User.Value = "textBox2";
            // 
            // textBoxTitle
            // 
            this.textBoxTitle.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(2.7003002166748047D), Telerik.Reporting.Drawing.Unit.Cm(9.992122068069875E-05D));
            this.textBoxTitle.Multiline = false;
            this.textBoxTitle.Name = "textBoxTitle";
            this.textBoxTitle.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(10.899499893188477D), Telerik.Reporting.Drawing.Unit.Cm(0.6000000238418579D));
            this.textBoxTitle.Style.Font.Bold = true;
            this.textBoxTitle.Style.Font.Name = "Segoe UI";
            this.textBoxTitle.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(11D);
            this.textBoxTitle.Value = "textBox1";
            // 
            // textBoxUser
            // 
            this.textBoxUser.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(2.7003002166748047D), Telerik.Reporting.Drawing.Unit.Cm(0.6002996563911438D));
            this.textBoxUser.Multiline = false;
            this.textBoxUser.Name = "textBoxUser";
            this.textBoxUser.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(10.899499893188477D), Telerik.Reporting.Drawing.Unit.Cm(0.6000000238418579D));
            this.textBoxUser.Style.Font.Bold = true;
            this.textBoxUser.Style.Font.Name = "Segoe UI";
            this.textBoxUser.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(11D);
            this.textBoxUser.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxUser.Value = "textBox2";
            // 
            // textBoxRepPeriod
            // 
            this.textBoxRepPeriod.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.00010012308484874666D), Telerik.Reporting.Drawing.Unit.Cm(1.2004996538162231D));
            this.textBoxRepPeriod.Name = "textBoxRepPeriod";
            this.textBoxRepPeriod.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(10.5D), Telerik.Reporting.Drawing.Unit.Cm(0.6000000238418579D));
            this.textBoxRepPeriod.Style.Font.Bold = false;
            this.textBoxRepPeriod.Style.Font.Name = "Segoe UI";
            this.textBoxRepPeriod.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxRepPeriod.Value = "Report Period: 1 Jan 2013 - 1 Jan 2014";
            // 
            // pictureBoxLogo
            // 
            this.pictureBoxLogo.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(14.00009822845459D), Telerik.Reporting.Drawing.Unit.Cm(0.00029956179787404835D));
            this.pictureBoxLogo.MimeType = "image/png";
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.5999016761779785D), Telerik.Reporting.Drawing.Unit.Cm(1.2000001668930054D));
            this.pictureBoxLogo.Value = ((object)(resources.GetObject("pictureBoxLogo.Value")));
            // 
            // detail
            // 
            TextBox[] headers;
            this.table1 = Table(new[] { "UserName", "FullName", "CreationDate", "Status", "PasswordChangeDate", "LockedOutDate", "RetiredDate" },
                                new[] { 2.6D, 3.6D, 2.5D, 2.0D, 2.7D, 2.6D, 2.6D }, 0D, out headers);
            this.table1.Name = "table1";
            this.textBoxHD_UserName = headers[0];
            this.textBoxHD_FullName = headers[1];
            this.textBoxHD_Created = headers[2];
            this.textBoxHD_Status = headers[3];
            this.textBoxHP_PswChg = headers[4];
            this.textBoxHD_LockedOut = headers[5];
            this.textBoxHD_Retired = headers[6];
            this.table2 = Table(new[] { "RoleName", "Users" }, new[] { 4.6D, 14.0D }, 2.0D, out headers);
            this.table2.Name = "table2";
            this.textBoxHD_Role = headers[0];
            this.textBoxHD_RoleUser = headers[1];
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Cm(3.2D);
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.table1,
            this.table2});
            this.detail.KeepTogether = false;
            this.detail.Name = "detail";
            // 
            // pageFooterSection1
            // 
            this.pageFooterSection1.Height = Telerik.Reporting.Drawing.Unit.Cm(3.0994017124176025D);
            this.pageFooterSection1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.shapeSeperatorLine,
            this.textBoxComment,
            this.textBoxApprBy,
            this.textBoxPerfBy,
            this.textBoxPage,
            this.textBoxWebSite,
            this.pictureBoxFooterLogo});
            this.pageFooterSection1.Name = "pageFooterSection1";
            // 
            // shapeSeperatorLine
            // 
            this.shapeSeperatorLine.Anchoring = Telerik.Reporting.AnchoringStyles.Bottom;
            this.shapeSeperatorLine.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(1.4994016885757446D));
            this.shapeSeperatorLine.Name = "shapeSeperatorLine";
            this.shapeSeperatorLine.ShapeType = new Telerik.Reporting.Drawing.Shapes.LineShape(Telerik.Reporting.Drawing.Shapes.LineDirection.EW);
            this.shapeSeperatorLine.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(18.599998474121094D), Telerik.Reporting.Drawing.Unit.Cm(0.39979955554008484D));
            this.shapeSeperatorLine.Style.Color = System.Drawing.Color.DimGray;
            this.shapeSeperatorLine.Style.LineColor = System.Drawing.Color.DimGray;
            // 
            // textBoxComment
            // 
            this.textBoxComment.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(6.800000190734863D), Telerik.Reporting.Drawing.Unit.Cm(0.10000000149011612D));
            this.textBoxComment.Name = "textBoxComment";
            this.textBoxComment.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(11.799699783325195D), Telerik.Reporting.Drawing.Unit.Cm(1.399201512336731D));
            this.textBoxComment.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxComment.Style.Font.Name = "Segoe UI";
            this.textBoxComment.Value = "Comment:";
            // 
            // textBoxApprBy
            // 
            this.textBoxApprBy.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0.7997004389762878D));
            this.textBoxApprBy.Name = "textBoxApprBy";
            this.textBoxApprBy.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(6.799999713897705D), Telerik.Reporting.Drawing.Unit.Cm(0.6995010375976562D));
            this.textBoxApprBy.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxApprBy.Style.Font.Name = "Segoe UI";
            this.textBoxApprBy.Value = "Approved by:";
            // 
            // textBoxPerfBy
            // 
            this.textBoxPerfBy.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0.10000000149011612D));
            this.textBoxPerfBy.Name = "textBoxPerfBy";
            this.textBoxPerfBy.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(6.799999713897705D), Telerik.Reporting.Drawing.Unit.Cm(0.6995003819465637D));
            this.textBoxPerfBy.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxPerfBy.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxPerfBy.Style.Font.Name = "Segoe UI";
            this.textBoxPerfBy.Value = "Performed by:";
            // 
            // textBoxPage
            // 
            this.textBoxPage.Anchoring = ((Telerik.Reporting.AnchoringStyles)((Telerik.Reporting.AnchoringStyles.Bottom | Telerik.Reporting.AnchoringStyles.Left)));
            this.textBoxPage.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(9.600000381469727D), Telerik.Reporting.Drawing.Unit.Cm(1.8994019031524658D));
            this.textBoxPage.Name = "textBoxPage";
            this.textBoxPage.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.499897003173828D), Telerik.Reporting.Drawing.Unit.Cm(0.8999999761581421D));
            this.textBoxPage.Style.Color = System.Drawing.Color.Gray;
            this.textBoxPage.Style.Font.Name = "Segoe UI";
            this.textBoxPage.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBoxPage.Value = "=PageNumber + \' of \' + PageCount";
            // 
            // textBoxWebSite
            // 
            this.textBoxWebSite.Anchoring = ((Telerik.Reporting.AnchoringStyles)((Telerik.Reporting.AnchoringStyles.Bottom | Telerik.Reporting.AnchoringStyles.Right)));
            this.textBoxWebSite.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(13.799797058105469D), Telerik.Reporting.Drawing.Unit.Cm(1.8994019031524658D));
            this.textBoxWebSite.Name = "textBoxWebSite";
            this.textBoxWebSite.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.799903869628906D), Telerik.Reporting.Drawing.Unit.Cm(0.8999999761581421D));
            this.textBoxWebSite.Style.Color = System.Drawing.Color.Gray;
            this.textBoxWebSite.Style.Font.Name = "Segoe UI";
            this.textBoxWebSite.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBoxWebSite.Value = "www.metrology-group.example";
            // 
            // pictureBoxFooterLogo
            // 
            this.pictureBoxFooterLogo.Anchoring = ((Telerik.Reporting.AnchoringStyles)((Telerik.Reporting.AnchoringStyles.Bottom | Telerik.Reporting.AnchoringStyles.Left)));
            this.pictureBoxFooterLogo.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.00010012308484874666D), Telerik.Reporting.Drawing.Unit.Cm(1.8994019031524658D));
            this.pictureBoxFooterLogo.MimeType = "image/png";
            this.pictureBoxFooterLogo.Name = "pictureBoxFooterLogo";
            this.pictureBoxFooterLogo.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.599999904632568D), Telerik.Reporting.Drawing.Unit.Cm(1.2000000476837158D));
            this.pictureBoxFooterLogo.Value = ((object)(resources.GetObject("pictureBoxFooterLogo.Value")));
            // 
            // reportHeaderSection1
            // 
            this.reportHeaderSection1.Height = Telerik.Reporting.Drawing.Unit.Cm(0.6000000238418579D);
            this.reportHeaderSection1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBoxHD_SiteGroup,
            this.textBoxSiteGroup});
            this.reportHeaderSection1.Name = "reportHeaderSection1";
            // 
            // textBoxHD_SiteGroup
            // 
            this.textBoxHD_SiteGroup.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            this.textBoxHD_SiteGroup.Name = "textBoxHD_SiteGroup";
            this.textBoxHD_SiteGroup.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.7D), Telerik.Reporting.Drawing.Unit.Cm(0.5D));
            this.textBoxHD_SiteGroup.Style.Font.Name = "Segoe UI";
            this.textBoxHD_SiteGroup.Value = "Site:";
            // 
            // textBoxSiteGroup
            // 
            this.textBoxSiteGroup.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(2.7003002166748047D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            this.textBoxSiteGroup.Name = "textBoxSiteGroup";
            this.textBoxSiteGroup.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(10.899499893188477D), Telerik.Reporting.Drawing.Unit.Cm(0.5D));
            this.textBoxSiteGroup.Style.Font.Name = "Segoe UI";
            this.textBoxSiteGroup.Value = "";
            // 
            // ReportUsers
            // 
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.pageHeaderSection1,
            this.detail,
            this.pageFooterSection1,
            this.reportHeaderSection1});
            this.Name = "ReportUsers";
            this.PageSettings.Landscape = false;
            this.PageSettings.Margins = new Telerik.Reporting.Drawing.MarginsU(Telerik.Reporting.Drawing.Unit.Mm(12D), Telerik.Reporting.Drawing.Unit.Mm(12D), Telerik.Reporting.Drawing.Unit.Mm(12D), Telerik.Reporting.Drawing.Unit.Mm(6D));
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.A4;
            this.Style.BackgroundColor = System.Drawing.Color.White;
            this.Style.Font.Name = "Segoe UI";
            styleRule1.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.TextItemBase)),
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.HtmlTextBox))});
            styleRule1.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Point(2D);
            styleRule1.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Point(2D);
            this.StyleSheet.AddRange(new Telerik.Reporting.Drawing.StyleRule[] {
            styleRule1});
            this.Width = Telerik.Reporting.Drawing.Unit.Cm(18.600000381469727D);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
        #endregion

        private Telerik.Reporting.PageHeaderSection pageHeaderSection1;
        private Telerik.Reporting.PageFooterSection pageFooterSection1;
        private Telerik.Reporting.ReportHeaderSection reportHeaderSection1;
        private Telerik.Reporting.Shape shapeSeperatorLine;
        /// <summary>
        /// Internal so code in this assembly can fill in the text. The designer values such as
        /// "textBox2" are placeholders.
        /// </summary>
        internal Telerik.Reporting.TextBox textBoxComment;
        internal Telerik.Reporting.TextBox textBoxApprBy;
        internal Telerik.Reporting.TextBox textBoxPerfBy;
        private Telerik.Reporting.TextBox textBoxPage;
        internal Telerik.Reporting.DetailSection detail;
        internal Telerik.Reporting.TextBox textBoxHD_Title;
        internal Telerik.Reporting.TextBox textBoxDateStamp;
        internal Telerik.Reporting.TextBox textBoxHD_User;
        internal Telerik.Reporting.TextBox textBoxTitle;
        internal Telerik.Reporting.TextBox textBoxUser;
        internal Telerik.Reporting.TextBox textBoxHD_SiteGroup;
        internal Telerik.Reporting.TextBox textBoxSiteGroup;
        /// <summary>
        /// Both tables are internal and created empty of data, so code in this assembly must bind
        /// their DataSource before rendering.
        /// </summary>
        internal Telerik.Reporting.Table table1;
        internal Telerik.Reporting.Table table2;
        /// <summary>
        /// These boxes are taken from the Table out array by index, so the field list order decides
        /// which box each field gets: e.g. headers[4] is the PasswordChangeDate header, stored in
        /// textBoxHP_PswChg.
        /// </summary>
        internal Telerik.Reporting.TextBox textBoxHD_UserName;
        internal Telerik.Reporting.TextBox textBoxHD_FullName;
        internal Telerik.Reporting.TextBox textBoxHD_Created;
        internal Telerik.Reporting.TextBox textBoxHD_Status;
        internal Telerik.Reporting.TextBox textBoxHP_PswChg;
        internal Telerik.Reporting.TextBox textBoxHD_LockedOut;
        internal Telerik.Reporting.TextBox textBoxHD_Retired;
        internal Telerik.Reporting.TextBox textBoxHD_Role;
        internal Telerik.Reporting.TextBox textBoxHD_RoleUser;
        internal Telerik.Reporting.PictureBox pictureBoxLogo;
        internal Telerik.Reporting.TextBox textBoxRepPeriod;
        internal Telerik.Reporting.TextBox textBoxWebSite;
        internal Telerik.Reporting.PictureBox pictureBoxFooterLogo;
    }
}
