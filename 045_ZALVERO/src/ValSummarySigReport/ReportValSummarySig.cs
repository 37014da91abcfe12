/*
 * Builds a landscape A4 report: a header with title, site, user, date and time-span fields plus a
 * logo, and a footer with performed-by, approved-by and comment boxes, a separator line, page
 * count, web text and a second logo.
 */
using System.Collections.Generic;

namespace ZALVERO.ValSummarySigReport
{
    public class ReportValSummarySig : Telerik.Reporting.Report
    {
        /// <summary>
        /// Falls back to Segoe UI, the font InitializeComponent already sets.
        /// </summary>
        public ReportValSummarySig() : this("Segoe UI") { }

        public ReportValSummarySig(string font)
        {
            this.InitializeComponent();
            // Items is filled only inside InitializeComponent, so the font step must follow it.
            ReportInterface.FontHelper.ApplyFont(this.Items, font);
        }

        /// <summary>
        /// Creates and places every item, then adds a style rule giving all text items 2 pt left
        /// and right padding.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportValSummarySig));
            Telerik.Reporting.Drawing.StyleRule styleRule15 = new Telerik.Reporting.Drawing.StyleRule();
            this.detail = new Telerik.Reporting.DetailSection();
            this.pageFooterSection1 = new Telerik.Reporting.PageFooterSection();
            this.shapeSeperatorLine = new Telerik.Reporting.Shape();
            this.textBoxComment = new Telerik.Reporting.TextBox();
            this.textBoxApprBy = new Telerik.Reporting.TextBox();
            this.textBoxPerfBy = new Telerik.Reporting.TextBox();
            this.textBoxPage = new Telerik.Reporting.TextBox();
            this.textBoxWebSite = new Telerik.Reporting.TextBox();
            this.pictureBoxFooterLogo = new Telerik.Reporting.PictureBox();
            this.pageHeaderSection1 = new Telerik.Reporting.PageHeaderSection();
            this.textBoxUser = new Telerik.Reporting.TextBox();
            this.textBoxHD_User = new Telerik.Reporting.TextBox();
            this.textBoxDateStamp = new Telerik.Reporting.TextBox();
            this.textBoxHD_Title = new Telerik.Reporting.TextBox();
            this.textBoxTitle = new Telerik.Reporting.TextBox();
            this.textBoxSiteGroup = new Telerik.Reporting.TextBox();
            this.textBoxHD_SiteGroup = new Telerik.Reporting.TextBox();
            this.pictureBoxLogo = new Telerik.Reporting.PictureBox();
            this.textBoxTimeSpan = new Telerik.Reporting.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // detail
            // 
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Cm(2D);
            this.detail.Name = "detail";

            this.pictureBoxLogo.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(21.42123794555664D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            this.pictureBoxLogo.MimeType = "image/png";
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.5999016761779785D), Telerik.Reporting.Drawing.Unit.Cm(1.2000001668930054D));
            this.pictureBoxLogo.Value = resources.GetObject("pictureBoxLogo.Value");
            // 
            // pageFooterSection1
            // 
            this.pageFooterSection1.Height = Telerik.Reporting.Drawing.Unit.Cm(3.0206010341644287D);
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
            this.shapeSeperatorLine.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(1.5004009008407593D));
            this.shapeSeperatorLine.Name = "shapeSeperatorLine";
            this.shapeSeperatorLine.ShapeType = new Telerik.Reporting.Drawing.Shapes.LineShape(Telerik.Reporting.Drawing.Shapes.LineDirection.EW);
            this.shapeSeperatorLine.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(26D), Telerik.Reporting.Drawing.Unit.Cm(0.31999999284744263D));
            this.shapeSeperatorLine.Style.Color = System.Drawing.Color.DimGray;
            this.shapeSeperatorLine.Style.LineColor = System.Drawing.Color.DimGray;
            // 
            // textBoxComment
            // 
            this.textBoxComment.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(8.5D), Telerik.Reporting.Drawing.Unit.Cm(0.10000000149011612D));
            this.textBoxComment.Name = "textBoxComment";
            this.textBoxComment.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(17.5D), Telerik.Reporting.Drawing.Unit.Cm(1.3997998237609863D));
            this.textBoxComment.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxComment.Style.Font.Name = "Segoe UI";
            this.textBoxComment.Value = "textBox2";
            // 
            // textBoxApprBy
            // 
            this.textBoxApprBy.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0.8002006411552429D));
            this.textBoxApprBy.Name = "textBoxApprBy";
            this.textBoxApprBy.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(8.5D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxApprBy.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxApprBy.Style.Font.Name = "Segoe UI";
            this.textBoxApprBy.Value = "textBox2";
            // 
            // textBoxPerfBy
            // 
            this.textBoxPerfBy.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0.10000000149011612D));
            this.textBoxPerfBy.Name = "textBoxPerfBy";
            this.textBoxPerfBy.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(8.5D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxPerfBy.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxPerfBy.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxPerfBy.Style.Font.Name = "Segoe UI";
            this.textBoxPerfBy.Value = "textBox2";
            // 
            // textBoxPage
            // 
            this.textBoxPage.Anchoring = Telerik.Reporting.AnchoringStyles.Bottom | Telerik.Reporting.AnchoringStyles.Left;
            this.textBoxPage.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(11.199999809265137D), Telerik.Reporting.Drawing.Unit.Cm(1.820600986480713D));
            this.textBoxPage.Name = "textBoxPage";
            this.textBoxPage.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.4998970031738281D), Telerik.Reporting.Drawing.Unit.Cm(0.89999997615814209D));
            this.textBoxPage.Style.Color = System.Drawing.Color.Gray;
            this.textBoxPage.Style.Font.Name = "Segoe UI";
            this.textBoxPage.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxPage.Value = "=PageNumber + \' of \' + PageCount";
            // 
            // textBoxWebSite
            // 
            this.textBoxWebSite.Anchoring = Telerik.Reporting.AnchoringStyles.Bottom | Telerik.Reporting.AnchoringStyles.Right;
            this.textBoxWebSite.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(21.22113800048828D), Telerik.Reporting.Drawing.Unit.Cm(1.820600986480713D));
            this.textBoxWebSite.Name = "textBoxWebSite";
            this.textBoxWebSite.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.799903869628906D), Telerik.Reporting.Drawing.Unit.Cm(0.89999997615814209D));
            this.textBoxWebSite.Style.Color = System.Drawing.Color.Gray;
            this.textBoxWebSite.Style.Font.Name = "Segoe UI";
            this.textBoxWebSite.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxWebSite.Value = "www.reportvendor.example";
            // 
            // pictureBoxFooterLogo
            // 
            this.pictureBoxFooterLogo.Anchoring = Telerik.Reporting.AnchoringStyles.Bottom | Telerik.Reporting.AnchoringStyles.Left;
            this.pictureBoxFooterLogo.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(9.992122068069875E-05D), Telerik.Reporting.Drawing.Unit.Cm(1.820600986480713D));
            this.pictureBoxFooterLogo.MimeType = "image/png";
            this.pictureBoxFooterLogo.Name = "pictureBoxFooterLogo";
            this.pictureBoxFooterLogo.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.5999999046325684D), Telerik.Reporting.Drawing.Unit.Cm(1.2000000476837158D));
            this.pictureBoxFooterLogo.Value = ((object)(resources.GetObject("pictureBoxFooterLogo.Value")));
            // 
            // pageHeaderSection1
            // 
            this.pageHeaderSection1.Height = Telerik.Reporting.Drawing.Unit.Cm(2.5D);
            this.pageHeaderSection1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBoxUser,
            this.textBoxHD_User,
            this.textBoxDateStamp,
            this.textBoxHD_Title,
            this.textBoxTitle,
            this.textBoxSiteGroup,
            this.textBoxHD_SiteGroup,
            this.textBoxTimeSpan,
            this.pictureBoxLogo});
            this.pageHeaderSection1.Name = "pageHeaderSection1";
            // 
            // textBoxUser
            // 
            this.textBoxUser.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(3.1001999378204346D), Telerik.Reporting.Drawing.Unit.Cm(1.2005999088287354D));
            this.textBoxUser.Multiline = false;
            this.textBoxUser.Name = "textBoxUser";
            this.textBoxUser.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16.77833366394043D), Telerik.Reporting.Drawing.Unit.Cm(0.60000008344650269D));
            this.textBoxUser.Style.Font.Bold = true;
            this.textBoxUser.Style.Font.Name = "Segoe UI";
            this.textBoxUser.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textBoxUser.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxUser.Value = "textBox2";
            // 
            // textBoxHD_User
            // 
            this.textBoxHD_User.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.00010012308484874666D), Telerik.Reporting.Drawing.Unit.Cm(1.2002997398376465D));
            this.textBoxHD_User.Multiline = false;
            this.textBoxHD_User.Name = "textBoxHD_User";
            this.textBoxHD_User.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.1000001430511475D), Telerik.Reporting.Drawing.Unit.Cm(0.5996999144554138D));
            this.textBoxHD_User.Style.Font.Name = "Segoe UI";
            this.textBoxHD_User.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textBoxHD_User.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_User.Value = "User:";
            // 
            // textBoxDateStamp
            // 
            this.textBoxDateStamp.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(20D), Telerik.Reporting.Drawing.Unit.Cm(1.800800085067749D));
            this.textBoxDateStamp.Multiline = false;
            this.textBoxDateStamp.Name = "textBoxDateStamp";
            this.textBoxDateStamp.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(6D), Telerik.Reporting.Drawing.Unit.Cm(0.60000002384185791D));
            this.textBoxDateStamp.Style.Font.Bold = true;
            this.textBoxDateStamp.Style.Font.Name = "Segoe UI";
            this.textBoxDateStamp.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBoxDateStamp.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxDateStamp.Value = "textBox2";
            // 
            // textBoxHD_Title
            // 
            this.textBoxHD_Title.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.00010012308484874666D), Telerik.Reporting.Drawing.Unit.Cm(9.992122068069875E-05D));
            this.textBoxHD_Title.Multiline = false;
            this.textBoxHD_Title.Name = "textBoxHD_Title";
            this.textBoxHD_Title.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.0999000072479248D), Telerik.Reporting.Drawing.Unit.Cm(0.60010021924972534D));
            this.textBoxHD_Title.Style.Font.Name = "Segoe UI";
            this.textBoxHD_Title.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(14D);
            this.textBoxHD_Title.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxHD_Title.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Title.Value = "Title:";
            // 
            // textBoxTitle
            // 
            this.textBoxTitle.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(3.1003000736236572D), Telerik.Reporting.Drawing.Unit.Cm(0.0002000443055294454D));
            this.textBoxTitle.Multiline = false;
            this.textBoxTitle.Name = "textBoxTitle";
            this.textBoxTitle.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16.799999237060547D), Telerik.Reporting.Drawing.Unit.Cm(0.60000002384185791D));
            this.textBoxTitle.Style.Font.Bold = true;
            this.textBoxTitle.Style.Font.Name = "Segoe UI";
            this.textBoxTitle.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(14D);
            this.textBoxTitle.Value = "textBox1";
            // 
            // textBoxSiteGroup
            // 
            this.textBoxSiteGroup.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(3.1001999378204346D), Telerik.Reporting.Drawing.Unit.Cm(0.60039997100830078D));
            this.textBoxSiteGroup.Multiline = false;
            this.textBoxSiteGroup.Name = "textBoxSiteGroup";
            this.textBoxSiteGroup.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16.778757095336914D), Telerik.Reporting.Drawing.Unit.Cm(0.60000008344650269D));
            this.textBoxSiteGroup.Style.Font.Bold = true;
            this.textBoxSiteGroup.Style.Font.Name = "Segoe UI";
            this.textBoxSiteGroup.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textBoxSiteGroup.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxSiteGroup.Value = "textBox2";
            // 
            // textBoxHD_SiteGroup
            // 
            this.textBoxHD_SiteGroup.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0.60039997100830078D));
            this.textBoxHD_SiteGroup.Multiline = false;
            this.textBoxHD_SiteGroup.Name = "textBoxHD_SiteGroup";
            this.textBoxHD_SiteGroup.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.1000001430511475D), Telerik.Reporting.Drawing.Unit.Cm(0.5996999144554138D));
            this.textBoxHD_SiteGroup.Style.Font.Name = "Segoe UI";
            this.textBoxHD_SiteGroup.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textBoxHD_SiteGroup.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_SiteGroup.Value = "Site:";
            // 
            // textBoxTimeSpan
            // 
            this.textBoxTimeSpan.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(1.8008003234863281D));
            this.textBoxTimeSpan.Name = "textBoxTimeSpan";
            this.textBoxTimeSpan.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16D), Telerik.Reporting.Drawing.Unit.Cm(0.60000002384185791D));
            this.textBoxTimeSpan.Style.Font.Bold = true;
            this.textBoxTimeSpan.Style.Font.Name = "Segoe UI";
            this.textBoxTimeSpan.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxTimeSpan.Value = "textBox1";

            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {this.detail,
            this.pageFooterSection1,
            this.pageHeaderSection1});
            this.Name = "ReportValSummarySig";
            this.PageSettings.Landscape = true;
            this.PageSettings.Margins = new Telerik.Reporting.Drawing.MarginsU(Telerik.Reporting.Drawing.Unit.Mm(17D), Telerik.Reporting.Drawing.Unit.Mm(17D), Telerik.Reporting.Drawing.Unit.Mm(12D), Telerik.Reporting.Drawing.Unit.Mm(6D));
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.A4;
            this.Style.BackgroundColor = System.Drawing.Color.White;
            this.Style.Font.Name = "Segoe UI";
            styleRule15.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.TextItemBase)),
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.HtmlTextBox))});
            styleRule15.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Point(2D);
            styleRule15.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Point(2D);
            this.StyleSheet.AddRange(new Telerik.Reporting.Drawing.StyleRule[] {
            styleRule15});
            this.Width = Telerik.Reporting.Drawing.Unit.Cm(26.021141052246094D);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        private Telerik.Reporting.PageFooterSection pageFooterSection1;
        private Telerik.Reporting.PageHeaderSection pageHeaderSection1;
        /// <summary>
        /// Internal fields can be read and set by other code in the same assembly; private ones
        /// cannot.
        /// </summary>
        internal Telerik.Reporting.TextBox textBoxUser;
        internal Telerik.Reporting.TextBox textBoxHD_User;
        internal Telerik.Reporting.TextBox textBoxDateStamp;
        internal Telerik.Reporting.TextBox textBoxHD_Title;
        internal Telerik.Reporting.TextBox textBoxTitle;
        private Telerik.Reporting.Shape shapeSeperatorLine;
        internal Telerik.Reporting.TextBox textBoxComment;
        internal Telerik.Reporting.TextBox textBoxApprBy;
        internal Telerik.Reporting.TextBox textBoxPerfBy;
        private Telerik.Reporting.TextBox textBoxPage;
        internal Telerik.Reporting.DetailSection detail;
        internal Telerik.Reporting.TextBox textBoxSiteGroup;
        internal Telerik.Reporting.TextBox textBoxHD_SiteGroup;
        internal Telerik.Reporting.PictureBox pictureBoxLogo;
        internal Telerik.Reporting.TextBox textBoxTimeSpan;
        internal Telerik.Reporting.TextBox textBoxWebSite;
        internal Telerik.Reporting.PictureBox pictureBoxFooterLogo;
    }
}
