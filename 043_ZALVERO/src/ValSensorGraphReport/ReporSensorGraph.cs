namespace ZALVERO.ValSensorGraphReport {
    /// <summary>
    /// Report layout: a landscape A4 page with a repeating page header and footer, and one line
    /// chart in the group header. The detail section is given no items. Internal fields let other
    /// code in the assembly fill in texts and chart data.
    /// </summary>
    public class ReporSensorGraph : Telerik.Reporting.Report {
        private Telerik.Reporting.GroupHeaderSection labelsGroupHeaderSection;
        
        private Telerik.Reporting.GroupFooterSection labelsGroupFooterSection;
        
        internal Telerik.Reporting.DetailSection detail;
        
        private Telerik.Reporting.TextBox textBoxPage;
        
        internal Telerik.Reporting.TextBox textBoxComment;
        
        internal Telerik.Reporting.TextBox textBoxApprBy;
        
        internal Telerik.Reporting.TextBox textBoxPerfBy;
        
        private Telerik.Reporting.ReportHeaderSection reportHeader;
        
        internal Telerik.Reporting.PictureBox pictureBoxFooterLogo;
        
        internal Telerik.Reporting.TextBox textBoxWebSite;
        
        private Telerik.Reporting.PageHeaderSection pageHeaderSection1;
        
        internal Telerik.Reporting.TextBox textBoxDateStamp;
        
        internal Telerik.Reporting.TextBox textBoxHD_Title;
        
        internal Telerik.Reporting.TextBox textBoxSiteGroup;
        
        internal Telerik.Reporting.TextBox textBoxUser;
        
        internal Telerik.Reporting.TextBox textBoxHD_User;
        
        internal Telerik.Reporting.TextBox textBoxHD_SiteGroup;
        
        internal Telerik.Reporting.TextBox textBoxTitle;
        
        internal Telerik.Reporting.TextBox textBoxRepPeriod;
        
        internal Telerik.Reporting.PictureBox pictureBoxLogo;
        
        private Telerik.Reporting.Shape shapeaSeperatorLine;
        
        /// <summary>
        /// Draws line series. The Y axis has a fixed maximum of 100 in steps of 10, and the X axis
        /// starts at 1. When there is no series, the chart shows its empty-series message.
        /// </summary>
        internal Telerik.Reporting.Chart chartSensor;
        
        /// <summary>
        /// Uses the same font that the designer sets on each item.
        /// </summary>
        public ReporSensorGraph() : 
                this("Segoe UI") {
        }
        
        public ReporSensorGraph(string font) {
            // Must run first. Until it runs, Items is empty and the font call below has nothing to
            // reach.
            this.InitializeComponent();
            ZALVERO.ReportInterface.FontHelper.ApplyFont(this.Items, font);
        }
        
        /// <summary>
        /// Builds all sections between BeginInit and EndInit. The page footer is a local, so it is
        /// reachable only through Items.
        /// </summary>
        void InitializeComponent() {
            Telerik.Reporting.PageFooterSection pageFooter;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReporSensorGraph));
            Telerik.Reporting.Charting.Styles.ChartMargins chartMargins1 = new Telerik.Reporting.Charting.Styles.ChartMargins();
            Telerik.Reporting.Group labelsGroup = new Telerik.Reporting.Group();
            Telerik.Reporting.Drawing.StyleRule styleRule1 = new Telerik.Reporting.Drawing.StyleRule();
            Telerik.Reporting.Drawing.StyleRule styleRule2 = new Telerik.Reporting.Drawing.StyleRule();
            Telerik.Reporting.Drawing.StyleRule styleRule3 = new Telerik.Reporting.Drawing.StyleRule();
            Telerik.Reporting.Drawing.StyleRule styleRule4 = new Telerik.Reporting.Drawing.StyleRule();
            this.textBoxPage = new Telerik.Reporting.TextBox();
            this.pictureBoxFooterLogo = new Telerik.Reporting.PictureBox();
            this.textBoxWebSite = new Telerik.Reporting.TextBox();
            this.textBoxComment = new Telerik.Reporting.TextBox();
            this.textBoxApprBy = new Telerik.Reporting.TextBox();
            this.textBoxPerfBy = new Telerik.Reporting.TextBox();
            this.shapeaSeperatorLine = new Telerik.Reporting.Shape();
            this.labelsGroupFooterSection = new Telerik.Reporting.GroupFooterSection();
            this.labelsGroupHeaderSection = new Telerik.Reporting.GroupHeaderSection();
            this.chartSensor = new Telerik.Reporting.Chart();
            this.reportHeader = new Telerik.Reporting.ReportHeaderSection();
            this.detail = new Telerik.Reporting.DetailSection();
            this.pageHeaderSection1 = new Telerik.Reporting.PageHeaderSection();
            this.textBoxDateStamp = new Telerik.Reporting.TextBox();
            this.textBoxHD_Title = new Telerik.Reporting.TextBox();
            this.textBoxSiteGroup = new Telerik.Reporting.TextBox();
            this.textBoxUser = new Telerik.Reporting.TextBox();
            this.textBoxHD_User = new Telerik.Reporting.TextBox();
            this.textBoxHD_SiteGroup = new Telerik.Reporting.TextBox();
            this.textBoxTitle = new Telerik.Reporting.TextBox();
            this.textBoxRepPeriod = new Telerik.Reporting.TextBox();
            this.pictureBoxLogo = new Telerik.Reporting.PictureBox();
            pageFooter = new Telerik.Reporting.PageFooterSection();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // pageFooter
            // 
            pageFooter.Height = Telerik.Reporting.Drawing.Unit.Cm(3.0204007625579834D);
            pageFooter.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            textBoxPage,
            pictureBoxFooterLogo,
            textBoxWebSite,
            textBoxComment,
            textBoxApprBy,
            textBoxPerfBy,
            shapeaSeperatorLine});
            pageFooter.Name = "pageFooter";
            // 
            // textBoxPage
            // 
            this.textBoxPage.Anchoring = ((Telerik.Reporting.AnchoringStyles)((Telerik.Reporting.AnchoringStyles.Bottom | Telerik.Reporting.AnchoringStyles.Left)));
            this.textBoxPage.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(11.300000190734863D), Telerik.Reporting.Drawing.Unit.Cm(1.8204008340835571D));
            this.textBoxPage.Name = "textBoxPage";
            this.textBoxPage.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.4998970031738281D), Telerik.Reporting.Drawing.Unit.Cm(0.89999997615814209D));
            this.textBoxPage.Style.Color = System.Drawing.Color.Gray;
            this.textBoxPage.Style.Font.Name = "Segoe UI";
            this.textBoxPage.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBoxPage.Value = "=PageNumber + \' of \' + PageCount";
            // 
            // pictureBoxFooterLogo
            // 
            this.pictureBoxFooterLogo.Anchoring = ((Telerik.Reporting.AnchoringStyles)((Telerik.Reporting.AnchoringStyles.Bottom | Telerik.Reporting.AnchoringStyles.Left)));
            this.pictureBoxFooterLogo.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0), Telerik.Reporting.Drawing.Unit.Cm(1.8204008340835571D));
            this.pictureBoxFooterLogo.MimeType = "image/png";
            this.pictureBoxFooterLogo.Name = "pictureBoxFooterLogo";
            this.pictureBoxFooterLogo.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.5999999046325684D), Telerik.Reporting.Drawing.Unit.Cm(1.2000000476837158D));
            this.pictureBoxFooterLogo.Value = ((object)(resources.GetObject("pictureBoxFooterLogo.Value")));
            // 
            // textBoxWebSite
            // 
            this.textBoxWebSite.Anchoring = ((Telerik.Reporting.AnchoringStyles)((Telerik.Reporting.AnchoringStyles.Bottom | Telerik.Reporting.AnchoringStyles.Right)));
            this.textBoxWebSite.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(21.297206878662109D), Telerik.Reporting.Drawing.Unit.Cm(1.8204008340835571D));
            this.textBoxWebSite.Name = "textBoxWebSite";
            this.textBoxWebSite.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.7999038696289062D), Telerik.Reporting.Drawing.Unit.Cm(0.89999997615814209D));
            this.textBoxWebSite.Style.Color = System.Drawing.Color.Gray;
            this.textBoxWebSite.Style.Font.Name = "Segoe UI";
            this.textBoxWebSite.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBoxWebSite.Value = "www.vendor-site.example";
            // 
            // textBoxComment
            // 
            this.textBoxComment.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(8.6000003814697266D), Telerik.Reporting.Drawing.Unit.Cm(0.10000000149011612D));
            this.textBoxComment.Name = "textBoxComment";
            this.textBoxComment.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(17.5D), Telerik.Reporting.Drawing.Unit.Cm(1.3999999761581421D));
            this.textBoxComment.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxComment.Style.Font.Name = "Segoe UI";
            this.textBoxComment.Value = "Comment:";
            // 
            // textBoxApprBy
            // 
            this.textBoxApprBy.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0.80000001192092896D));
            this.textBoxApprBy.Name = "textBoxApprBy";
            this.textBoxApprBy.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(8.6000003814697266D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907105D));
            this.textBoxApprBy.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxApprBy.Style.Font.Name = "Segoe UI";
            this.textBoxApprBy.Value = "Approved by:";
            // 
            // textBoxPerfBy
            // 
            this.textBoxPerfBy.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0.10000000149011612D));
            this.textBoxPerfBy.Name = "textBoxPerfBy";
            this.textBoxPerfBy.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(8.6000003814697266D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907105D));
            this.textBoxPerfBy.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxPerfBy.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxPerfBy.Style.Font.Name = "Segoe UI";
            this.textBoxPerfBy.Value = "Performed by:";
            // 
            // shapeaSeperatorLine
            // 
            this.shapeaSeperatorLine.Anchoring = Telerik.Reporting.AnchoringStyles.Bottom;
            this.shapeaSeperatorLine.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(1.5002007484436035D));
            this.shapeaSeperatorLine.Name = "shapeaSeperatorLine";
            this.shapeaSeperatorLine.ShapeType = new Telerik.Reporting.Drawing.Shapes.LineShape(Telerik.Reporting.Drawing.Shapes.LineDirection.EW);
            this.shapeaSeperatorLine.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(26.09700965881348D), Telerik.Reporting.Drawing.Unit.Cm(0.31999999284744263D));
            this.shapeaSeperatorLine.Style.BorderColor.Default = System.Drawing.Color.Gray;
            this.shapeaSeperatorLine.Style.Color = System.Drawing.Color.Gray;
            this.shapeaSeperatorLine.Style.LineColor = System.Drawing.Color.Gray;
            this.shapeaSeperatorLine.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            //
            // labelsGroupFooterSection
            // 
            this.labelsGroupFooterSection.Height = Telerik.Reporting.Drawing.Unit.Cm(0D);
            this.labelsGroupFooterSection.Name = "labelsGroupFooterSection";
            this.labelsGroupFooterSection.Style.Visible = false;
            // 
            // labelsGroupHeaderSection
            // 
            this.labelsGroupHeaderSection.Height = Telerik.Reporting.Drawing.Unit.Cm(11.399999618530273D);
            this.labelsGroupHeaderSection.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.chartSensor});
            this.labelsGroupHeaderSection.KeepTogether = false;
            this.labelsGroupHeaderSection.Name = "labelsGroupHeaderSection";
            this.labelsGroupHeaderSection.PageBreak = Telerik.Reporting.PageBreak.None;
            this.labelsGroupHeaderSection.PrintOnEveryPage = false;
            // 
            // chartSensor
            // 
            this.chartSensor.Appearance.Border.Color = System.Drawing.Color.Black;
            this.chartSensor.Appearance.Border.Visible = false;
            this.chartSensor.AutoLayout = true;
            this.chartSensor.BitmapResolution = 300F;
            this.chartSensor.ChartTitle.Appearance.Visible = false;
            this.chartSensor.ChartTitle.Visible = false;
            this.chartSensor.DefaultType = Telerik.Reporting.Charting.ChartSeriesType.Line;
            this.chartSensor.ImageFormat = System.Drawing.Imaging.ImageFormat.Emf;
            this.chartSensor.IntelligentLabelsEnabled = true;
            this.chartSensor.Legend.Appearance.ItemMarkerAppearance.Border.Color = System.Drawing.Color.Black;
            this.chartSensor.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            this.chartSensor.Name = "chartSensor";
            this.chartSensor.PlotArea.Appearance.Border.Color = System.Drawing.Color.Black;
            chartMargins1.Bottom = new Telerik.Reporting.Charting.Styles.Unit(6D, Telerik.Reporting.Charting.Styles.UnitType.Percentage);
            chartMargins1.Left = new Telerik.Reporting.Charting.Styles.Unit(7D, Telerik.Reporting.Charting.Styles.UnitType.Percentage);
            chartMargins1.Right = new Telerik.Reporting.Charting.Styles.Unit(7D, Telerik.Reporting.Charting.Styles.UnitType.Percentage);
            chartMargins1.Top = new Telerik.Reporting.Charting.Styles.Unit(1.5D, Telerik.Reporting.Charting.Styles.UnitType.Percentage);
            this.chartSensor.PlotArea.Appearance.Dimensions.Margins = chartMargins1;
            this.chartSensor.PlotArea.Appearance.FillStyle.FillType = Telerik.Reporting.Charting.Styles.FillType.Solid;
            this.chartSensor.PlotArea.Appearance.FillStyle.MainColor = System.Drawing.Color.White;
            this.chartSensor.PlotArea.Appearance.FillStyle.SecondColor = System.Drawing.Color.White;
            this.chartSensor.PlotArea.DataTable.Appearance.Border.Color = System.Drawing.Color.Black;
            this.chartSensor.PlotArea.EmptySeriesMessage.Appearance.Visible = true;
            this.chartSensor.PlotArea.EmptySeriesMessage.Visible = true;
            this.chartSensor.PlotArea.XAxis.Appearance.MajorGridLines.Color = System.Drawing.Color.Gray;
            this.chartSensor.PlotArea.XAxis.Appearance.MajorTick.Color = System.Drawing.Color.Black;
            this.chartSensor.PlotArea.XAxis.Appearance.TextAppearance.TextProperties.Color = System.Drawing.Color.Black;
            this.chartSensor.PlotArea.XAxis.AxisLabel.Appearance.RotationAngle = 45F;
            this.chartSensor.PlotArea.XAxis.AxisLabel.TextBlock.Appearance.TextProperties.Color = System.Drawing.Color.Black;
            this.chartSensor.PlotArea.XAxis.AxisLabel.TextBlock.Text = "";
            this.chartSensor.PlotArea.XAxis.IsZeroBased = false;
            this.chartSensor.PlotArea.XAxis.LayoutMode = Telerik.Reporting.Charting.Styles.ChartAxisLayoutMode.Normal;
            this.chartSensor.PlotArea.XAxis.MinValue = 1;
            this.chartSensor.PlotArea.YAxis.Appearance.MajorGridLines.Color = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.chartSensor.PlotArea.YAxis.Appearance.MajorTick.Color = System.Drawing.Color.Black;
            this.chartSensor.PlotArea.YAxis.Appearance.MinorTick.Color = System.Drawing.Color.Black;
            this.chartSensor.PlotArea.YAxis.Appearance.MinorTick.Visible = false;
            this.chartSensor.PlotArea.YAxis.Appearance.TextAppearance.TextProperties.Color = System.Drawing.Color.Black;
            this.chartSensor.PlotArea.YAxis.AxisLabel.Appearance.Visible = true;
            this.chartSensor.PlotArea.YAxis.AxisLabel.TextBlock.Appearance.TextProperties.Color = System.Drawing.Color.Black;
            this.chartSensor.PlotArea.YAxis.AxisLabel.TextBlock.Text = "";
            this.chartSensor.PlotArea.YAxis.AxisLabel.Visible = true;
            this.chartSensor.PlotArea.YAxis.MaxValue = 100;
            this.chartSensor.PlotArea.YAxis.ScaleBreaks.Line.Color = System.Drawing.Color.Black;
            this.chartSensor.PlotArea.YAxis.Step = 10;
            this.chartSensor.PlotArea.YAxis2.Appearance.MinorTick.Visible = false;
            this.chartSensor.PlotArea.YAxis2.Appearance.TextAppearance.TextProperties.Color = System.Drawing.Color.Black;
            this.chartSensor.PlotArea.YAxis2.AxisLabel.TextBlock.Appearance.TextProperties.Color = System.Drawing.Color.Black;
            this.chartSensor.PlotArea.YAxis2.AxisLabel.TextBlock.Text = "";
            this.chartSensor.PlotArea.YAxis2.ScaleBreaks.Line.Color = System.Drawing.Color.Black;
            this.chartSensor.Size = new Telerik.Reporting.Drawing.SizeU(
                Telerik.Reporting.Drawing.Unit.Cm(26.097110748291016D), 
                Telerik.Reporting.Drawing.Unit.Cm(11.399999618530273D));
            // 
            // reportHeader
            // 
            this.reportHeader.Height = Telerik.Reporting.Drawing.Unit.Cm(0D);
            this.reportHeader.Name = "reportHeader";
            // 
            // detail
            // 
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Cm(0.60000002384185791D);
            this.detail.KeepTogether = true;
            this.detail.Name = "detail";
            this.detail.PageBreak = Telerik.Reporting.PageBreak.None;
            // 
            // pageHeaderSection1
            // 
            this.pageHeaderSection1.Height = Telerik.Reporting.Drawing.Unit.Cm(2.930000066757202D);
            this.pageHeaderSection1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBoxDateStamp,
            this.textBoxHD_Title,
            this.textBoxSiteGroup,
            this.textBoxUser,
            this.textBoxHD_User,
            this.textBoxHD_SiteGroup,
            this.textBoxTitle,
            this.textBoxRepPeriod,
            this.pictureBoxLogo});
            this.pageHeaderSection1.Name = "pageHeaderSection1";
            // 
            // textBoxDateStamp
            // 
            this.textBoxDateStamp.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(20.097108840942383D), Telerik.Reporting.Drawing.Unit.Cm(1.7996993064880371D));
            this.textBoxDateStamp.Multiline = false;
            this.textBoxDateStamp.Name = "textBoxDateStamp";
            this.textBoxDateStamp.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(6.0000009536743164D), Telerik.Reporting.Drawing.Unit.Cm(0.60010021924972534D));
            this.textBoxDateStamp.Style.Font.Bold = true;
            this.textBoxDateStamp.Style.Font.Name = "Segoe UI";
            this.textBoxDateStamp.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBoxDateStamp.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxDateStamp.Value = "textBox2";
            // 
            // textBoxHD_Title
            // 
            this.textBoxHD_Title.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            this.textBoxHD_Title.Multiline = false;
            this.textBoxHD_Title.Name = "textBoxHD_Title";
            this.textBoxHD_Title.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.0999000072479248D), Telerik.Reporting.Drawing.Unit.Cm(0.60010021924972534D));
            this.textBoxHD_Title.Style.Font.Name = "Segoe UI";
            this.textBoxHD_Title.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(14D);
            this.textBoxHD_Title.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxHD_Title.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Title.Value = "textBox2";
            // 
            // textBoxSiteGroup
            // 
            this.textBoxSiteGroup.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(3.1001999378204346D), Telerik.Reporting.Drawing.Unit.Cm(0.6010003089904785D));
            this.textBoxSiteGroup.Multiline = false;
            this.textBoxSiteGroup.Name = "textBoxSiteGroup";
            this.textBoxSiteGroup.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16.099699020385742D), Telerik.Reporting.Drawing.Unit.Cm(0.60000008344650269D));
            this.textBoxSiteGroup.Style.Font.Bold = true;
            this.textBoxSiteGroup.Style.Font.Name = "Segoe UI";
            this.textBoxSiteGroup.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textBoxSiteGroup.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxSiteGroup.Value = "textBox2";
            // 
            // textBoxUser
            // 
            this.textBoxUser.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(3.100099802017212D), Telerik.Reporting.Drawing.Unit.Cm(1.201200246810913D));
            this.textBoxUser.Multiline = false;
            this.textBoxUser.Name = "textBoxUser";
            this.textBoxUser.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16.09980010986328D), Telerik.Reporting.Drawing.Unit.Cm(0.60000008344650269D));
            this.textBoxUser.Style.Font.Bold = true;
            this.textBoxUser.Style.Font.Name = "Segoe UI";
            this.textBoxUser.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textBoxUser.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxUser.Value = "textBox2";
            // 
            // textBoxHD_User
            // 
            this.textBoxHD_User.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(1.2009000778198242D));
            this.textBoxHD_User.Multiline = false;
            this.textBoxHD_User.Name = "textBoxHD_User";
            this.textBoxHD_User.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.1000001430511475D), Telerik.Reporting.Drawing.Unit.Cm(0.59969997406005859D));
            this.textBoxHD_User.Style.Font.Name = "Segoe UI";
            this.textBoxHD_User.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textBoxHD_User.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_User.Value = "textBox2";
            // 
            // textBoxHD_SiteGroup
            // 
            this.textBoxHD_SiteGroup.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0.6010003089904785D));
            this.textBoxHD_SiteGroup.Multiline = false;
            this.textBoxHD_SiteGroup.Name = "textBoxHD_SiteGroup";
            this.textBoxHD_SiteGroup.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.1000001430511475D), Telerik.Reporting.Drawing.Unit.Cm(0.59969997406005859D));
            this.textBoxHD_SiteGroup.Style.Font.Name = "Segoe UI";
            this.textBoxHD_SiteGroup.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textBoxHD_SiteGroup.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_SiteGroup.Value = "textBox2";
            // 
            // textBoxTitle
            // 
            this.textBoxTitle.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(3.10010027885437D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            this.textBoxTitle.Multiline = false;
            this.textBoxTitle.Name = "textBoxTitle";
            this.textBoxTitle.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16.09980010986328D), Telerik.Reporting.Drawing.Unit.Cm(0.60000008344650269D));
            this.textBoxTitle.Style.Font.Bold = true;
            this.textBoxTitle.Style.Font.Name = "Segoe UI";
            this.textBoxTitle.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(14D);
            this.textBoxTitle.Value = "textBox1";
            // 
            // textBoxRepPeriod
            // 
            this.textBoxRepPeriod.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.00010012308484874666D), Telerik.Reporting.Drawing.Unit.Cm(1.8014000654220581D));
            this.textBoxRepPeriod.Multiline = false;
            this.textBoxRepPeriod.Name = "textBoxRepPeriod";
            this.textBoxRepPeriod.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(15.899999618530273D), Telerik.Reporting.Drawing.Unit.Cm(0.60000002384185791D));
            this.textBoxRepPeriod.Style.Font.Bold = true;
            this.textBoxRepPeriod.Style.Font.Name = "Segoe UI";
            this.textBoxRepPeriod.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxRepPeriod.TextWrap = false;
            this.textBoxRepPeriod.Value = "Report Period: 1 Jan 2013 - 1 Jan 2014";
            // 
            // pictureBoxLogo
            // 
            this.pictureBoxLogo.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(21.497108459472656D), Telerik.Reporting.Drawing.Unit.Cm(0.0010002215858548880D));
            this.pictureBoxLogo.MimeType = "image/png";
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.5999016761779785D), Telerik.Reporting.Drawing.Unit.Cm(1.2000001668930054D));
            this.pictureBoxLogo.Value = ((object)(resources.GetObject("pictureBoxLogo.Value")));
            this.DataSource = null;
            labelsGroup.GroupFooter = this.labelsGroupFooterSection;
            labelsGroup.GroupHeader = this.labelsGroupHeaderSection;
            labelsGroup.Name = "labelsGroup";
            this.Groups.AddRange(new Telerik.Reporting.Group[] {
                        labelsGroup});
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.labelsGroupHeaderSection,
            this.labelsGroupFooterSection,
            pageFooter,
            this.reportHeader,
            this.detail,
            this.pageHeaderSection1});
            this.Name = "ReporSensorGraph";
            this.PageSettings.Landscape = true;
            this.PageSettings.Margins = new Telerik.Reporting.Drawing.MarginsU(Telerik.Reporting.Drawing.Unit.Mm(17D), Telerik.Reporting.Drawing.Unit.Mm(17D), Telerik.Reporting.Drawing.Unit.Mm(10D), Telerik.Reporting.Drawing.Unit.Mm(6D));
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.A4;
            this.Style.BackgroundColor = System.Drawing.Color.White;
            this.Style.Font.Name = "Segoe UI";
            styleRule1.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.StyleSelector("Title")});
            styleRule1.Style.Color = System.Drawing.Color.Black;
            styleRule1.Style.Font.Bold = true;
            styleRule1.Style.Font.Italic = false;
            styleRule1.Style.Font.Name = "Segoe UI";
            styleRule1.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(18D);
            styleRule1.Style.Font.Strikeout = false;
            styleRule1.Style.Font.Underline = false;
            styleRule2.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.StyleSelector("Caption")});
            styleRule2.Style.Color = System.Drawing.Color.Black;
            styleRule2.Style.Font.Name = "Segoe UI";
            styleRule2.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            styleRule2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            styleRule3.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.StyleSelector("Data")});
            styleRule3.Style.Font.Name = "Segoe UI";
            styleRule3.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            styleRule3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            styleRule4.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.StyleSelector("PageInfo")});
            styleRule4.Style.Font.Name = "Segoe UI";
            styleRule4.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            styleRule4.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.StyleSheet.AddRange(new Telerik.Reporting.Drawing.StyleRule[] {
            styleRule1,
            styleRule2,
            styleRule3,
            styleRule4});
            this.Width = Telerik.Reporting.Drawing.Unit.Cm(26.097110748291016D);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
