/*
 * Builds a landscape A4 Telerik report whose page header holds title, site group, user, period and
 * date labels with a logo, whose single group header holds one line chart, and whose page footer
 * holds performed-by, approved-by and comment boxes, page text, a website label and a second logo.
 * Label texts, axis captions and images are loaded from the class's resources. The public
 * constructors build the layout first and then restyle every item with one font.
 */
using System;
using System.Drawing;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;
using ZALVERO.ReportInterface;
using Telerik.Reporting.Charting.Styles;
using System.Drawing.Imaging;
using Telerik.Reporting.Charting;

using System.Collections.Generic;

using ZALVERO.WebLogDatabaseTypes;

namespace ZALVERO.ValSensorGraphReport
{
    public class ReporSensorGraph : Telerik.Reporting.Report
    {
        internal Telerik.Reporting.DetailSection detail;
        private Telerik.Reporting.TextBox textBoxPage;
        internal Telerik.Reporting.TextBox textBoxComment;
        internal Telerik.Reporting.TextBox textBoxApprBy;
        internal Telerik.Reporting.TextBox textBoxPerfBy;
        private Telerik.Reporting.ReportHeaderSection reportHeader;
        private Telerik.Reporting.PageHeaderSection pageHeaderSection1;
        internal Telerik.Reporting.TextBox textBoxDateStamp;
        internal Telerik.Reporting.TextBox textBoxTitle;
        internal Telerik.Reporting.TextBox textBoxHD_SiteGroup;
        internal Telerik.Reporting.TextBox textBoxHD_User;
        internal Telerik.Reporting.TextBox textBoxUser;
        internal Telerik.Reporting.TextBox textBoxSiteGroup;
        internal Telerik.Reporting.TextBox textBoxHD_Title;
        internal Telerik.Reporting.TextBox textBoxSensorName;
        internal Telerik.Reporting.PictureBox pictureBoxLogo;
        internal Telerik.Reporting.TextBox textBoxRepPeriod;
        internal Telerik.Reporting.PictureBox pictureBoxFooterLogo;
        internal Telerik.Reporting.TextBox textBoxWebSite;
        private Telerik.Reporting.Shape shapeSeperatorLine;
        private Telerik.Reporting.GroupHeaderSection groupHeaderSection;
        /// <summary>
        /// The Y axis runs up to 100 in steps of 10; the X axis starts at 1 and is not zero-based.
        /// </summary>
        internal Telerik.Reporting.Chart chartSensor;
        private Telerik.Reporting.GroupFooterSection groupFooterSection;

        public ReporSensorGraph()
            : this("Segoe UI")
        {
        }
        public ReporSensorGraph(string font)
        {
            InitializeComponent();
            // This must run after InitializeComponent, which hardcodes Segoe UI on each item and
            // would overwrite an earlier font change.
            FontHelper.ApplyFont(Items, font);
        }

        private void InitializeComponent()
        {
            Telerik.Reporting.PageFooterSection pageFooter;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReporSensorGraph));
            Telerik.Reporting.Charting.Styles.ChartMargins chartMargins = new Telerik.Reporting.Charting.Styles.ChartMargins();
            Telerik.Reporting.Group group = new Telerik.Reporting.Group();
            Telerik.Reporting.Drawing.StyleRule titleStyleRule = new Telerik.Reporting.Drawing.StyleRule();
            Telerik.Reporting.Drawing.StyleRule captionStyleRule = new Telerik.Reporting.Drawing.StyleRule();
            Telerik.Reporting.Drawing.StyleRule dataStyleRule = new Telerik.Reporting.Drawing.StyleRule();
            Telerik.Reporting.Drawing.StyleRule pageInfoStyleRule = new Telerik.Reporting.Drawing.StyleRule();
            textBoxPage = new Telerik.Reporting.TextBox();
            pictureBoxFooterLogo = new Telerik.Reporting.PictureBox();
            textBoxWebSite = new Telerik.Reporting.TextBox();
            textBoxComment = new Telerik.Reporting.TextBox();
            textBoxApprBy = new Telerik.Reporting.TextBox();
            textBoxPerfBy = new Telerik.Reporting.TextBox();
            shapeSeperatorLine = new Telerik.Reporting.Shape();
            groupFooterSection = new Telerik.Reporting.GroupFooterSection();
            groupHeaderSection = new Telerik.Reporting.GroupHeaderSection();
            chartSensor = new Telerik.Reporting.Chart();
            reportHeader = new Telerik.Reporting.ReportHeaderSection();
            textBoxSensorName = new Telerik.Reporting.TextBox();
            pictureBoxLogo = new Telerik.Reporting.PictureBox();
            detail = new Telerik.Reporting.DetailSection();
            pageHeaderSection1 = new Telerik.Reporting.PageHeaderSection();
            textBoxDateStamp = new Telerik.Reporting.TextBox();
            textBoxTitle = new Telerik.Reporting.TextBox();
            textBoxHD_SiteGroup = new Telerik.Reporting.TextBox();
            textBoxHD_User = new Telerik.Reporting.TextBox();
            textBoxUser = new Telerik.Reporting.TextBox();
            textBoxSiteGroup = new Telerik.Reporting.TextBox();
            textBoxHD_Title = new Telerik.Reporting.TextBox();
            textBoxRepPeriod = new Telerik.Reporting.TextBox();
            pageFooter = new Telerik.Reporting.PageFooterSection();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            // 
            // pageFooter
            // 
            pageFooter.Height = Telerik.Reporting.Drawing.Unit.Cm(3.049999237060547D);
            pageFooter.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
                textBoxPage,
                pictureBoxFooterLogo,
                textBoxWebSite,
                textBoxComment,
                textBoxApprBy,
                textBoxPerfBy,
                shapeSeperatorLine});
            pageFooter.Name = "pageFooter";
            // 
            // textBoxPage
            // 
            textBoxPage.Anchoring = Telerik.Reporting.AnchoringStyles.Bottom | Telerik.Reporting.AnchoringStyles.Left;
            textBoxPage.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(11.100000381469727D), Telerik.Reporting.Drawing.Unit.Cm(1.850000023841858D));
            textBoxPage.Name = "textBoxPage";
            textBoxPage.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.499897003173828D), Telerik.Reporting.Drawing.Unit.Cm(0.8999999761581421D));
            textBoxPage.Style.Color = System.Drawing.Color.Gray;
            textBoxPage.Style.Font.Name = "Segoe UI";
            textBoxPage.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            resources.ApplyResources(textBoxPage, "textBoxPage");
            // 
            // pictureBoxFooterLogo
            // 
            pictureBoxFooterLogo.Anchoring = Telerik.Reporting.AnchoringStyles.Bottom | Telerik.Reporting.AnchoringStyles.Left;
            pictureBoxFooterLogo.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(1.850000023841858D));
            pictureBoxFooterLogo.MimeType = "image/png";
            pictureBoxFooterLogo.Name = "pictureBoxFooterLogo";
            pictureBoxFooterLogo.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.599999904632568D), Telerik.Reporting.Drawing.Unit.Cm(1.2000000476837158D));
            pictureBoxFooterLogo.Value = resources.GetObject("pictureBoxFooterLogo.Value");
            // 
            // textBoxWebSite
            // 
            textBoxWebSite.Anchoring = Telerik.Reporting.AnchoringStyles.Bottom | Telerik.Reporting.AnchoringStyles.Right;
            textBoxWebSite.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(21.200000762939453D), Telerik.Reporting.Drawing.Unit.Cm(1.850000023841858D));
            textBoxWebSite.Name = "textBoxWebSite";
            textBoxWebSite.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.799903869628906D), Telerik.Reporting.Drawing.Unit.Cm(0.8999999761581421D));
            textBoxWebSite.Style.Color = System.Drawing.Color.Gray;
            textBoxWebSite.Style.Font.Name = "Segoe UI";
            textBoxWebSite.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            resources.ApplyResources(textBoxWebSite, "textBoxWebSite");
            // 
            // textBoxComment
            // 
            textBoxComment.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(8.59000015258789D), Telerik.Reporting.Drawing.Unit.Cm(0.10000000149011612D));
            textBoxComment.Name = "textBoxComment";
            textBoxComment.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(17.40999984741211D), Telerik.Reporting.Drawing.Unit.Cm(1.399999976158142D));
            textBoxComment.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Double;
            textBoxComment.Style.Font.Name = "Segoe UI";
            resources.ApplyResources(textBoxComment, "textBoxComment");
            // 
            // textBoxApprBy
            // 
            textBoxApprBy.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0.8001998662948608D));
            textBoxApprBy.Name = "textBoxApprBy";
            textBoxApprBy.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(8.587443351745605D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            textBoxApprBy.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Double;
            textBoxApprBy.Style.Font.Name = "Segoe UI";
            resources.ApplyResources(textBoxApprBy, "textBoxApprBy");
            // 
            // textBoxPerfBy
            // 
            textBoxPerfBy.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0.10000000149011612D));
            textBoxPerfBy.Name = "textBoxPerfBy";
            textBoxPerfBy.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(8.587543487548828D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            textBoxPerfBy.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Double;
            textBoxPerfBy.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Double;
            textBoxPerfBy.Style.Font.Name = "Segoe UI";
            resources.ApplyResources(textBoxPerfBy, "textBoxPerfBy");
            // 
            // shapeSeperatorLine
            // 
            shapeSeperatorLine.Anchoring = Telerik.Reporting.AnchoringStyles.Bottom;
            shapeSeperatorLine.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(1.5299999713897705D));
            shapeSeperatorLine.Name = "shapeSeperatorLine";
            shapeSeperatorLine.ShapeType = new Telerik.Reporting.Drawing.Shapes.LineShape(Telerik.Reporting.Drawing.Shapes.LineDirection.EW);
            shapeSeperatorLine.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(26D), Telerik.Reporting.Drawing.Unit.Cm(0.3199999928474426D));
            shapeSeperatorLine.Style.Color = System.Drawing.Color.DimGray;
            shapeSeperatorLine.Style.LineColor = System.Drawing.Color.DimGray;
            // 
            // groupFooterSection
            // 
            groupFooterSection.Height = Telerik.Reporting.Drawing.Unit.Cm(0.13229155540466309D);
            groupFooterSection.Name = "groupFooterSection";
            // 
            // groupHeaderSection
            // 
            groupHeaderSection.Height = Telerik.Reporting.Drawing.Unit.Cm(11.399998664855957D);
            groupHeaderSection.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
                chartSensor});
            groupHeaderSection.Name = "groupHeaderSection";
            // 
            // chartSensor
            // 
            chartSensor.Appearance.Border.Color = System.Drawing.Color.Black;
            chartSensor.Appearance.Border.Visible = false;
            chartSensor.AutoLayout = true;
            chartSensor.BitmapResolution = 300F;
            chartSensor.ChartTitle.Appearance.Visible = false;
            chartSensor.ChartTitle.Visible = false;
            chartSensor.DefaultType = Telerik.Reporting.Charting.ChartSeriesType.Line;
            chartSensor.Docking = Telerik.Reporting.DockingStyle.Top;
            chartSensor.ImageFormat = System.Drawing.Imaging.ImageFormat.Emf;
            chartSensor.IntelligentLabelsEnabled = true;
            chartSensor.Legend.Appearance.ItemMarkerAppearance.Border.Color = System.Drawing.Color.Black;
            chartSensor.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            chartSensor.Name = "chartSensor";
            chartSensor.PlotArea.Appearance.Border.Color = System.Drawing.Color.Black;
            chartMargins.Bottom = new Telerik.Reporting.Charting.Styles.Unit(6D, Telerik.Reporting.Charting.Styles.UnitType.Percentage);
            chartMargins.Left = new Telerik.Reporting.Charting.Styles.Unit(7D, Telerik.Reporting.Charting.Styles.UnitType.Percentage);
            chartMargins.Right = new Telerik.Reporting.Charting.Styles.Unit(7D, Telerik.Reporting.Charting.Styles.UnitType.Percentage);
            chartMargins.Top = new Telerik.Reporting.Charting.Styles.Unit(1.5D, Telerik.Reporting.Charting.Styles.UnitType.Percentage);
            chartSensor.PlotArea.Appearance.Dimensions.Margins = chartMargins;
            chartSensor.PlotArea.Appearance.FillStyle.FillType = Telerik.Reporting.Charting.Styles.FillType.Solid;
            chartSensor.PlotArea.Appearance.FillStyle.MainColor = System.Drawing.Color.White;
            chartSensor.PlotArea.Appearance.FillStyle.SecondColor = System.Drawing.Color.White;
            chartSensor.PlotArea.DataTable.Appearance.Border.Color = System.Drawing.Color.Black;
            chartSensor.PlotArea.EmptySeriesMessage.Appearance.Visible = true;
            chartSensor.PlotArea.EmptySeriesMessage.Visible = true;
            chartSensor.PlotArea.XAxis.Appearance.MajorGridLines.Color = System.Drawing.Color.Gray;
            chartSensor.PlotArea.XAxis.Appearance.MajorTick.Color = System.Drawing.Color.Black;
            chartSensor.PlotArea.XAxis.Appearance.TextAppearance.TextProperties.Color = System.Drawing.Color.Black;
            chartSensor.PlotArea.XAxis.AxisLabel.Appearance.RotationAngle = 45F;
            chartSensor.PlotArea.XAxis.AxisLabel.TextBlock.Appearance.TextProperties.Color = System.Drawing.Color.Black;
            chartSensor.PlotArea.XAxis.AxisLabel.TextBlock.Text = resources.GetString("chartSensor.PlotArea.XAxis.AxisLabel.TextBlock.Text");
            chartSensor.PlotArea.XAxis.IsZeroBased = false;
            chartSensor.PlotArea.XAxis.LayoutMode = Telerik.Reporting.Charting.Styles.ChartAxisLayoutMode.Normal;
            chartSensor.PlotArea.XAxis.MinValue = 1D;
            chartSensor.PlotArea.YAxis.Appearance.MajorGridLines.Color = System.Drawing.Color.FromArgb(64, 64, 64);
            chartSensor.PlotArea.YAxis.Appearance.MajorTick.Color = System.Drawing.Color.Black;
            chartSensor.PlotArea.YAxis.Appearance.MinorTick.Color = System.Drawing.Color.Black;
            chartSensor.PlotArea.YAxis.Appearance.MinorTick.Visible = false;
            chartSensor.PlotArea.YAxis.Appearance.TextAppearance.TextProperties.Color = System.Drawing.Color.Black;
            chartSensor.PlotArea.YAxis.AxisLabel.Appearance.Visible = true;
            chartSensor.PlotArea.YAxis.AxisLabel.TextBlock.Appearance.TextProperties.Color = System.Drawing.Color.Black;
            chartSensor.PlotArea.YAxis.AxisLabel.TextBlock.Text = resources.GetString("chartSensor.PlotArea.YAxis.AxisLabel.TextBlock.Text");
            chartSensor.PlotArea.YAxis.AxisLabel.Visible = true;
            chartSensor.PlotArea.YAxis.MaxValue = 100D;
            chartSensor.PlotArea.YAxis.ScaleBreaks.Line.Color = System.Drawing.Color.Black;
            chartSensor.PlotArea.YAxis.Step = 10D;
            chartSensor.PlotArea.YAxis2.Appearance.MinorTick.Visible = false;
            chartSensor.PlotArea.YAxis2.Appearance.TextAppearance.TextProperties.Color = System.Drawing.Color.Black;
            chartSensor.PlotArea.YAxis2.AxisLabel.TextBlock.Appearance.TextProperties.Color = System.Drawing.Color.Black;
            chartSensor.PlotArea.YAxis2.AxisLabel.TextBlock.Text = resources.GetString("chartSensor.PlotArea.YAxis2.AxisLabel.TextBlock.Text");
            chartSensor.PlotArea.YAxis2.ScaleBreaks.Line.Color = System.Drawing.Color.Black;
            chartSensor.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(26D), Telerik.Reporting.Drawing.Unit.Cm(11.399999618530273D));
            // 
            // reportHeader
            // 
            reportHeader.Height = Telerik.Reporting.Drawing.Unit.Cm(0.5000002384185791D);
            reportHeader.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
                textBoxSensorName});
            reportHeader.Name = "reportHeader";
            // 
            // textBoxSensorName
            // 
            textBoxSensorName.Docking = Telerik.Reporting.DockingStyle.Top;
            textBoxSensorName.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            textBoxSensorName.Multiline = false;
            textBoxSensorName.Name = "textBoxSensorName";
            textBoxSensorName.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(26D), Telerik.Reporting.Drawing.Unit.Cm(0.4997994899749756D));
            textBoxSensorName.Style.Font.Bold = true;
            textBoxSensorName.Style.Font.Name = "Segoe UI";
            resources.ApplyResources(textBoxSensorName, "textBoxSensorName");
            // 
            // pictureBoxLogo
            // 
            pictureBoxLogo.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(21.400100708007812D), Telerik.Reporting.Drawing.Unit.Cm(0.00029996552621014416D));
            pictureBoxLogo.MimeType = "image/png";
            pictureBoxLogo.Name = "pictureBoxLogo";
            pictureBoxLogo.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.5999016761779785D), Telerik.Reporting.Drawing.Unit.Cm(1.2000001668930054D));
            pictureBoxLogo.Value = resources.GetObject("pictureBoxLogo.Value");
            // 
            // detail
            // 
            detail.Height = Telerik.Reporting.Drawing.Unit.Cm(1.1000010967254639D);
            detail.Name = "detail";
            detail.PageBreak = Telerik.Reporting.PageBreak.None;
            // 
            // pageHeaderSection1
            // 
            pageHeaderSection1.Height = Telerik.Reporting.Drawing.Unit.Cm(2.5D);
            pageHeaderSection1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
                textBoxDateStamp,
                textBoxTitle,
                textBoxHD_SiteGroup,
                textBoxHD_User,
                textBoxUser,
                textBoxSiteGroup,
                textBoxHD_Title,
                textBoxRepPeriod,
                pictureBoxLogo});
            pageHeaderSection1.Name = "pageHeaderSection1";
            // 
            // textBoxDateStamp
            // 
            textBoxDateStamp.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(19.999900817871094D), Telerik.Reporting.Drawing.Unit.Cm(1.7998002767562866D));
            textBoxDateStamp.Multiline = false;
            textBoxDateStamp.Name = "textBoxDateStamp";
            textBoxDateStamp.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(6D), Telerik.Reporting.Drawing.Unit.Cm(0.6000000238418579D));
            textBoxDateStamp.Style.Font.Bold = true;
            textBoxDateStamp.Style.Font.Name = "Segoe UI";
            textBoxDateStamp.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            textBoxDateStamp.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            resources.ApplyResources(textBoxDateStamp, "textBoxDateStamp");
            // 
            // textBoxTitle
            // 
            textBoxTitle.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(3.1001999378204346D), Telerik.Reporting.Drawing.Unit.Cm(9.992122068069875E-05D));
            textBoxTitle.Multiline = false;
            textBoxTitle.Name = "textBoxTitle";
            textBoxTitle.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16.09980010986328D), Telerik.Reporting.Drawing.Unit.Cm(0.6000000834465027D));
            textBoxTitle.Style.Font.Bold = true;
            textBoxTitle.Style.Font.Name = "Segoe UI";
            textBoxTitle.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(14D);
            resources.ApplyResources(textBoxTitle, "textBoxTitle");
            // 
            // textBoxHD_SiteGroup
            // 
            textBoxHD_SiteGroup.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0.6002998352050781D));
            textBoxHD_SiteGroup.Multiline = false;
            textBoxHD_SiteGroup.Name = "textBoxHD_SiteGroup";
            textBoxHD_SiteGroup.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.1000001430511475D), Telerik.Reporting.Drawing.Unit.Cm(0.5996999144554138D));
            textBoxHD_SiteGroup.Style.Font.Name = "Segoe UI";
            textBoxHD_SiteGroup.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            textBoxHD_SiteGroup.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            resources.ApplyResources(textBoxHD_SiteGroup, "textBoxHD_SiteGroup");
            // 
            // textBoxHD_User
            // 
            textBoxHD_User.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(1.2001996040344238D));
            textBoxHD_User.Multiline = false;
            textBoxHD_User.Name = "textBoxHD_User";
            textBoxHD_User.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.1000001430511475D), Telerik.Reporting.Drawing.Unit.Cm(0.5996999144554138D));
            textBoxHD_User.Style.Font.Name = "Segoe UI";
            textBoxHD_User.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            textBoxHD_User.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            resources.ApplyResources(textBoxHD_User, "textBoxHD_User");
            // 
            // textBoxUser
            // 
            textBoxUser.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(3.100301742553711D), Telerik.Reporting.Drawing.Unit.Cm(1.2005000114440918D));
            textBoxUser.Multiline = false;
            textBoxUser.Name = "textBoxUser";
            textBoxUser.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16.099699020385742D), Telerik.Reporting.Drawing.Unit.Cm(0.6000000834465027D));
            textBoxUser.Style.Font.Bold = true;
            textBoxUser.Style.Font.Name = "Segoe UI";
            textBoxUser.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            textBoxUser.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            resources.ApplyResources(textBoxUser, "textBoxUser");
            // 
            // textBoxSiteGroup
            // 
            textBoxSiteGroup.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(3.1001999378204346D), Telerik.Reporting.Drawing.Unit.Cm(0.6003000736236572D));
            textBoxSiteGroup.Multiline = false;
            textBoxSiteGroup.Name = "textBoxSiteGroup";
            textBoxSiteGroup.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16.09980010986328D), Telerik.Reporting.Drawing.Unit.Cm(0.6000000834465027D));
            textBoxSiteGroup.Style.Font.Bold = true;
            textBoxSiteGroup.Style.Font.Name = "Segoe UI";
            textBoxSiteGroup.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            textBoxSiteGroup.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            resources.ApplyResources(textBoxSiteGroup, "textBoxSiteGroup");
            // 
            // textBoxHD_Title
            // 
            textBoxHD_Title.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(9.992122068069875E-05D));
            textBoxHD_Title.Multiline = false;
            textBoxHD_Title.Name = "textBoxHD_Title";
            textBoxHD_Title.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.099900007247925D), Telerik.Reporting.Drawing.Unit.Cm(0.6001002192497253D));
            textBoxHD_Title.Style.Font.Name = "Segoe UI";
            textBoxHD_Title.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(14D);
            textBoxHD_Title.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            textBoxHD_Title.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            resources.ApplyResources(textBoxHD_Title, "textBoxHD_Title");
            // 
            // textBoxRepPeriod
            // 
            textBoxRepPeriod.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.00010012308484874666D), Telerik.Reporting.Drawing.Unit.Cm(1.8006999492645264D));
            textBoxRepPeriod.Multiline = false;
            textBoxRepPeriod.Name = "textBoxRepPeriod";
            textBoxRepPeriod.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16D), Telerik.Reporting.Drawing.Unit.Cm(0.6000000238418579D));
            textBoxRepPeriod.Style.Font.Bold = true;
            textBoxRepPeriod.Style.Font.Name = "Segoe UI";
            textBoxRepPeriod.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBoxRepPeriod.TextWrap = false;
            resources.ApplyResources(textBoxRepPeriod, "textBoxRepPeriod");
            // 
            // ReporSensorGraph
            // 
            DataSource = null;
            group.GroupFooter = groupFooterSection;
            group.GroupHeader = groupHeaderSection;
            group.Name = "group";
            Groups.AddRange(new Telerik.Reporting.Group[] {
                group});
            Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
                groupHeaderSection,
                groupFooterSection,
                pageFooter,
                reportHeader,
                detail,
                pageHeaderSection1});
            Name = "ReporSensorGraph";
            PageSettings.Landscape = true;
            PageSettings.Margins = new Telerik.Reporting.Drawing.MarginsU(Telerik.Reporting.Drawing.Unit.Mm(17D), Telerik.Reporting.Drawing.Unit.Mm(17D), Telerik.Reporting.Drawing.Unit.Mm(10D), Telerik.Reporting.Drawing.Unit.Mm(6D));
            PageSettings.PaperKind = System.Drawing.Printing.PaperKind.A4;
            Style.BackgroundColor = System.Drawing.Color.White;
            Style.Font.Name = "Segoe UI";
            titleStyleRule.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
                new Telerik.Reporting.Drawing.StyleSelector("Title")});
            titleStyleRule.Style.Color = System.Drawing.Color.Black;
            titleStyleRule.Style.Font.Bold = true;
            titleStyleRule.Style.Font.Italic = false;
            titleStyleRule.Style.Font.Name = "Segoe UI";
            titleStyleRule.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(18D);
            titleStyleRule.Style.Font.Strikeout = false;
            titleStyleRule.Style.Font.Underline = false;
            captionStyleRule.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
                new Telerik.Reporting.Drawing.StyleSelector("Caption")});
            captionStyleRule.Style.Color = System.Drawing.Color.Black;
            captionStyleRule.Style.Font.Name = "Segoe UI";
            captionStyleRule.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            captionStyleRule.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            dataStyleRule.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
                new Telerik.Reporting.Drawing.StyleSelector("Data")});
            dataStyleRule.Style.Font.Name = "Segoe UI";
            dataStyleRule.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            dataStyleRule.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            pageInfoStyleRule.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
                new Telerik.Reporting.Drawing.StyleSelector("PageInfo")});
            pageInfoStyleRule.Style.Font.Name = "Segoe UI";
            pageInfoStyleRule.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            pageInfoStyleRule.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            StyleSheet.AddRange(new Telerik.Reporting.Drawing.StyleRule[] {
                titleStyleRule,
                captionStyleRule,
                dataStyleRule,
                pageInfoStyleRule});
            Width = Telerik.Reporting.Drawing.Unit.Cm(26D);
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
        }
    }
}
