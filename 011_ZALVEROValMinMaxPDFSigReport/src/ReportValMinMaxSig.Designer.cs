namespace ZALVERO.ValMinMaxPDFSigReport
{
    partial class ReportValMinMaxSig
    {
        #region Component Designer generated code
        /// <summary>
        /// Required method for telerik Reporting designer support - 
        /// do not modify the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportValMinMaxSig));
            Telerik.Reporting.Drawing.StyleRule styleRule1 = new Telerik.Reporting.Drawing.StyleRule();
            this.detail = new Telerik.Reporting.DetailSection();
            this.pageFooterSection1 = new Telerik.Reporting.PageFooterSection();
            this.pictureBoxFooterLogo = new Telerik.Reporting.PictureBox();
            this.textBoxWebSite = new Telerik.Reporting.TextBox();
            this.textBoxPage = new Telerik.Reporting.TextBox();
            this.textBoxPerfBy = new Telerik.Reporting.TextBox();
            this.textBoxApprBy = new Telerik.Reporting.TextBox();
            this.textBoxComment = new Telerik.Reporting.TextBox();
            this.shapeSeperatorLine = new Telerik.Reporting.Shape();
            this.pageHeaderSection1 = new Telerik.Reporting.PageHeaderSection();
            this.textBoxUser = new Telerik.Reporting.TextBox();
            this.textBoxTitle = new Telerik.Reporting.TextBox();
            this.textBoxHD_User = new Telerik.Reporting.TextBox();
            this.textBoxDateStamp = new Telerik.Reporting.TextBox();
            this.textBoxHD_Title = new Telerik.Reporting.TextBox();
            this.textBoxHD_SiteGroup = new Telerik.Reporting.TextBox();
            this.textBoxSiteGroup = new Telerik.Reporting.TextBox();
            this.textBoxRepPeriod = new Telerik.Reporting.TextBox();
            this.pictureBoxLogo = new Telerik.Reporting.PictureBox();
            this.reportHeaderSection1 = new Telerik.Reporting.ReportHeaderSection();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // detail
            // 
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Cm(1.1000000238418579);
            this.detail.Name = "detail";
            // 
            // pageFooterSection1
            // 
            this.pageFooterSection1.Height = Telerik.Reporting.Drawing.Unit.Cm(3.0204002857208252D);
            this.pageFooterSection1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.pictureBoxFooterLogo,
            this.textBoxWebSite,
            this.textBoxPage,
            this.textBoxPerfBy,
            this.textBoxApprBy,
            this.textBoxComment,
            this.shapeSeperatorLine});
            this.pageFooterSection1.Name = "pageFooterSection1";
            // 
            // pictureBoxFooterLogo
            // 
            this.pictureBoxFooterLogo.Anchoring = ((Telerik.Reporting.AnchoringStyles)((Telerik.Reporting.AnchoringStyles.Left | Telerik.Reporting.AnchoringStyles.Bottom)));
            this.pictureBoxFooterLogo.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.0001001230848487467D), Telerik.Reporting.Drawing.Unit.Cm(1.8204002380371094D));
            this.pictureBoxFooterLogo.MimeType = "image/png";
            this.pictureBoxFooterLogo.Name = "pictureBoxFooterLogo";
            this.pictureBoxFooterLogo.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.5999999046325684D), Telerik.Reporting.Drawing.Unit.Cm(1.2000000476837158D));
            this.pictureBoxFooterLogo.Value = ((object)(resources.GetObject("pictureBoxFooterLogo.Value")));
            // 
            // textBoxWebSite
            // 
            this.textBoxWebSite.Anchoring = ((Telerik.Reporting.AnchoringStyles)((Telerik.Reporting.AnchoringStyles.Right | Telerik.Reporting.AnchoringStyles.Bottom)));
            this.textBoxWebSite.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(13.800000190734863D), Telerik.Reporting.Drawing.Unit.Cm(1.8204002380371094D));
            this.textBoxWebSite.Name = "textBoxWebSite";
            this.textBoxWebSite.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.7999038696289063D), Telerik.Reporting.Drawing.Unit.Cm(0.89999997615814209D));
            this.textBoxWebSite.Style.Color = System.Drawing.Color.Gray;
            this.textBoxWebSite.Style.Font.Name = "Segoe UI";
            this.textBoxWebSite.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxWebSite.Value = "www.reportvendor.example";
            // 
            // textBoxPage
            // 
            this.textBoxPage.Anchoring = ((Telerik.Reporting.AnchoringStyles)((Telerik.Reporting.AnchoringStyles.Left | Telerik.Reporting.AnchoringStyles.Bottom)));
            this.textBoxPage.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(9.6000003814697266D), Telerik.Reporting.Drawing.Unit.Cm(1.8204002380371094D));
            this.textBoxPage.Name = "textBoxPage";
            this.textBoxPage.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.4998970031738281D), Telerik.Reporting.Drawing.Unit.Cm(0.89999997615814209D));
            this.textBoxPage.Style.Color = System.Drawing.Color.Gray;
            this.textBoxPage.Style.Font.Name = "Segoe UI";
            this.textBoxPage.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxPage.Value = "=PageNumber + \' of \' + PageCount";
            // 
            // textBoxPerfBy
            // 
            this.textBoxPerfBy.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0.10000000149011612D));
            this.textBoxPerfBy.Name = "textBoxPerfBy";
            this.textBoxPerfBy.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(6.7999997138977051D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907105D));
            this.textBoxPerfBy.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxPerfBy.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxPerfBy.Style.Font.Name = "Segoe UI";
            this.textBoxPerfBy.Value = "textBox2";
            // 
            // textBoxApprBy
            // 
            this.textBoxApprBy.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0.80000001192092896D));
            this.textBoxApprBy.Name = "textBoxApprBy";
            this.textBoxApprBy.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(6.7999997138977051D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907105D));
            this.textBoxApprBy.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxApprBy.Style.Font.Name = "Segoe UI";
            this.textBoxApprBy.Value = "textBox2";
            // 
            // textBoxComment
            // 
            this.textBoxComment.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(6.8000001907348633D), Telerik.Reporting.Drawing.Unit.Cm(0.10000000149011612D));
            this.textBoxComment.Name = "textBoxComment";
            this.textBoxComment.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(11.799699783325195D), Telerik.Reporting.Drawing.Unit.Cm(1.3999999761581421D));
            this.textBoxComment.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxComment.Style.Font.Name = "Segoe UI";
            this.textBoxComment.Value = "textBox2";
            // 
            // shapeSeperatorLine
            // 
            this.shapeSeperatorLine.Anchoring = Telerik.Reporting.AnchoringStyles.Bottom;
            this.shapeSeperatorLine.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.0001001230848487467D), Telerik.Reporting.Drawing.Unit.Cm(1.5002001523971558D));
            this.shapeSeperatorLine.Name = "shapeSeperatorLine";
            this.shapeSeperatorLine.ShapeType = new Telerik.Reporting.Drawing.Shapes.LineShape(Telerik.Reporting.Drawing.Shapes.LineDirection.EW);
            this.shapeSeperatorLine.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(18.600000381469727D), Telerik.Reporting.Drawing.Unit.Cm(0.31999999284744263D));
            this.shapeSeperatorLine.Style.Color = System.Drawing.Color.DimGray;
            this.shapeSeperatorLine.Style.LineColor = System.Drawing.Color.DimGray;
            // 
            // pageHeaderSection1
            // 
            this.pageHeaderSection1.Height = Telerik.Reporting.Drawing.Unit.Cm(2.8000001907348633D);
            this.pageHeaderSection1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBoxUser,
            this.textBoxTitle,
            this.textBoxHD_User,
            this.textBoxDateStamp,
            this.textBoxHD_Title,
            this.textBoxHD_SiteGroup,
            this.textBoxSiteGroup,
            this.textBoxRepPeriod,
            this.pictureBoxLogo});
            this.pageHeaderSection1.Name = "pageHeaderSection1";
            // 
            // textBoxUser
            // 
            this.textBoxUser.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(2.7002000808715821D), Telerik.Reporting.Drawing.Unit.Cm(1.2004996538162231D));
            this.textBoxUser.Multiline = false;
            this.textBoxUser.Name = "textBoxUser";
            this.textBoxUser.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(9.8995990753173828D), Telerik.Reporting.Drawing.Unit.Cm(0.60000002384185791D));
            this.textBoxUser.Style.Font.Bold = true;
            this.textBoxUser.Style.Font.Name = "Segoe UI";
            this.textBoxUser.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textBoxUser.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxUser.Value = "textBox2";
            // 
            // textBoxTitle
            // 
            this.textBoxTitle.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(2.7002000808715821D), Telerik.Reporting.Drawing.Unit.Cm(9.9921220680698752E-05D));
            this.textBoxTitle.Multiline = false;
            this.textBoxTitle.Name = "textBoxTitle";
            this.textBoxTitle.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(9.8995990753173828D), Telerik.Reporting.Drawing.Unit.Cm(0.60000002384185791D));
            this.textBoxTitle.Style.Font.Bold = true;
            this.textBoxTitle.Style.Font.Name = "Segoe UI";
            this.textBoxTitle.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(14D);
            this.textBoxTitle.Value = "textBox1";
            // 
            // textBoxHD_User
            // 
            this.textBoxHD_User.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(1.2001994848251343D));
            this.textBoxHD_User.Multiline = false;
            this.textBoxHD_User.Name = "textBoxHD_User";
            this.textBoxHD_User.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.7000000476837158D), Telerik.Reporting.Drawing.Unit.Cm(0.60000002384185791D));
            this.textBoxHD_User.Style.Font.Name = "Segoe UI";
            this.textBoxHD_User.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textBoxHD_User.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_User.Value = "textBox2";
            // 
            // textBoxDateStamp
            // 
            this.textBoxDateStamp.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(12.600000381469727D), Telerik.Reporting.Drawing.Unit.Cm(1.8003994226455688D));
            this.textBoxDateStamp.Multiline = false;
            this.textBoxDateStamp.Name = "textBoxDateStamp";
            this.textBoxDateStamp.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(6D), Telerik.Reporting.Drawing.Unit.Cm(0.60000002384185791D));
            this.textBoxDateStamp.Style.Font.Bold = true;
            this.textBoxDateStamp.Style.Font.Name = "Segoe UI";
            this.textBoxDateStamp.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBoxDateStamp.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxDateStamp.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxDateStamp.Value = "textBox2";
            // 
            // textBoxHD_Title
            // 
            this.textBoxHD_Title.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(9.9921220680698752E-05D));
            this.textBoxHD_Title.Multiline = false;
            this.textBoxHD_Title.Name = "textBoxHD_Title";
            this.textBoxHD_Title.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.7000000476837158D), Telerik.Reporting.Drawing.Unit.Cm(0.60000002384185791D));
            this.textBoxHD_Title.Style.Font.Name = "Segoe UI";
            this.textBoxHD_Title.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(14D);
            this.textBoxHD_Title.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxHD_Title.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Title.Value = "textBox2";
            // 
            // textBoxHD_SiteGroup
            // 
            this.textBoxHD_SiteGroup.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.0001001230848487467D), Telerik.Reporting.Drawing.Unit.Cm(0.60029965639114380D));
            this.textBoxHD_SiteGroup.Multiline = false;
            this.textBoxHD_SiteGroup.Name = "textBoxHD_SiteGroup";
            this.textBoxHD_SiteGroup.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.6998999118804932D), Telerik.Reporting.Drawing.Unit.Cm(0.59969991445541382D));
            this.textBoxHD_SiteGroup.Style.Font.Name = "Segoe UI";
            this.textBoxHD_SiteGroup.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textBoxHD_SiteGroup.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_SiteGroup.Value = "textBox2";
            // 
            // textBoxSiteGroup
            // 
            this.textBoxSiteGroup.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(2.7002000808715821D), Telerik.Reporting.Drawing.Unit.Cm(0.60029965639114380D));
            this.textBoxSiteGroup.Multiline = false;
            this.textBoxSiteGroup.Name = "textBoxSiteGroup";
            this.textBoxSiteGroup.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(9.8995990753173828D), Telerik.Reporting.Drawing.Unit.Cm(0.60000002384185791D));
            this.textBoxSiteGroup.Style.Font.Bold = true;
            this.textBoxSiteGroup.Style.Font.Name = "Segoe UI";
            this.textBoxSiteGroup.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textBoxSiteGroup.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxSiteGroup.Value = "textBox2";
            // 
            // textBoxRepPeriod
            // 
            this.textBoxRepPeriod.Docking = Telerik.Reporting.DockingStyle.None;
            this.textBoxRepPeriod.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.0001001230848487467D), Telerik.Reporting.Drawing.Unit.Cm(1.8003991842269897D));
            this.textBoxRepPeriod.Multiline = true;
            this.textBoxRepPeriod.Name = "textBoxRepPeriod";
            this.textBoxRepPeriod.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(12.599699020385742D), Telerik.Reporting.Drawing.Unit.Cm(0.60000002384185791D));
            this.textBoxRepPeriod.Style.Font.Bold = false;
            this.textBoxRepPeriod.Style.Font.Name = "Segoe UI";
            this.textBoxRepPeriod.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxRepPeriod.Value = "Report Period: 12 Jan 2013 15:33:33 - 1 Jan 2014 16:33:55";
            // 
            // pictureBoxLogo
            // 
            this.pictureBoxLogo.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(13.999998092651367D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            this.pictureBoxLogo.MimeType = "image/png";
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.5999016761779785D), Telerik.Reporting.Drawing.Unit.Cm(1.2000001668930054D));
            this.pictureBoxLogo.Value = ((object)(resources.GetObject("pictureBoxLogo.Value")));
            // 
            // reportHeaderSection1
            // 
            this.reportHeaderSection1.Height = Telerik.Reporting.Drawing.Unit.Cm(0.13229165971279144D);
            this.reportHeaderSection1.Name = "reportHeaderSection1";
            // 
            // ReportValMinMaxSig
            // 
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.detail,
            this.pageFooterSection1,
            this.pageHeaderSection1,
            this.reportHeaderSection1});
            this.Name = "ReportValMinMaxPDFSig";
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

        private Telerik.Reporting.PageFooterSection pageFooterSection1;
        private Telerik.Reporting.PageHeaderSection pageHeaderSection1;
        private Telerik.Reporting.ReportHeaderSection reportHeaderSection1;
        private Telerik.Reporting.TextBox textBoxPage;
        internal Telerik.Reporting.TextBox textBoxPerfBy;
        internal Telerik.Reporting.TextBox textBoxApprBy;
        internal Telerik.Reporting.TextBox textBoxComment;
        private Telerik.Reporting.Shape shapeSeperatorLine;
        internal Telerik.Reporting.TextBox textBoxUser;
        internal Telerik.Reporting.TextBox textBoxTitle;
        internal Telerik.Reporting.TextBox textBoxHD_User;
        internal Telerik.Reporting.TextBox textBoxDateStamp;
        internal Telerik.Reporting.TextBox textBoxHD_Title;
        internal Telerik.Reporting.DetailSection detail;
        internal Telerik.Reporting.TextBox textBoxHD_SiteGroup;
        internal Telerik.Reporting.TextBox textBoxSiteGroup;
        internal Telerik.Reporting.PictureBox pictureBoxLogo;
        internal Telerik.Reporting.TextBox textBoxRepPeriod;
        internal Telerik.Reporting.PictureBox pictureBoxFooterLogo;
        internal Telerik.Reporting.TextBox textBoxWebSite;
    }
}
