/*
 * Lays out a one-row settings table under a bold, centered title. A bold header row sits over a
 * data row whose cells show the HeartbeatEnable, HeartbeatTime and IMCSMSUnitBand fields of each
 * bound record. The default constructor passes "Segoe UI" to the font constructor, which builds
 * the layout and then hands the items to FontHelper.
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
    /// Report section listing the global SMS alert settings.
    /// </summary>
    public class NotificationSMSGlobalSettings : Telerik.Reporting.Report
    {
        public NotificationSMSGlobalSettings()
            : this("Segoe UI")
        {
        }

        public NotificationSMSGlobalSettings(string font)
        {
            InitializeComponent();
            // Runs after InitializeComponent so that Items already holds the detail section and
            // its table.
            FontHelper.ApplyFont(this.Items, font);
        }

        #region Private functions
        private void table1_ItemDataBound(object sender, EventArgs e)
        {
        }
        #endregion

        private void InitializeComponent()
        {
            Telerik.Reporting.TableGroup tableGroup1 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup2 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup3 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup4 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.Drawing.StyleRule styleRule1 = new Telerik.Reporting.Drawing.StyleRule();
            this.textBoxHD_HeartbeatEnable = new Telerik.Reporting.TextBox();
            this.textBoxHD_HeartbeatTime = new Telerik.Reporting.TextBox();
            this.textBoxHD_IMCSMSUnitBand = new Telerik.Reporting.TextBox();
            this.detail = new Telerik.Reporting.DetailSection();
            this.tableSMSGlobalSettings = new Telerik.Reporting.Table();
            this.textBoxHeartbeatEnable = new Telerik.Reporting.TextBox();
            this.textBoxHeartbeatTime = new Telerik.Reporting.TextBox();
            this.textBoxIMCSMSUnitBand = new Telerik.Reporting.TextBox();
            this.textBoxHD_Title = new Telerik.Reporting.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();

            //
            // textBoxHD_HeartbeatEnable
            //
            this.textBoxHD_HeartbeatEnable.Name = "textBoxHD_HeartbeatEnable";
            this.textBoxHD_HeartbeatEnable.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(5.753590106964111), Telerik.Reporting.Drawing.Unit.Cm(0.7354167103767395));
            this.textBoxHD_HeartbeatEnable.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_HeartbeatEnable.Style.Font.Bold = true;
            this.textBoxHD_HeartbeatEnable.Style.Font.Name = "Segoe UI";
            this.textBoxHD_HeartbeatEnable.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            //
            // textBoxHD_HeartbeatTime
            //
            this.textBoxHD_HeartbeatTime.Name = "textBoxHD_HeartbeatTime";
            this.textBoxHD_HeartbeatTime.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.505960464477539), Telerik.Reporting.Drawing.Unit.Cm(0.7354167103767395));
            this.textBoxHD_HeartbeatTime.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_HeartbeatTime.Style.Font.Bold = true;
            this.textBoxHD_HeartbeatTime.Style.Font.Name = "Segoe UI";
            this.textBoxHD_HeartbeatTime.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            //
            // textBoxHD_IMCSMSUnitBand
            //
            this.textBoxHD_IMCSMSUnitBand.Name = "textBoxHD_IMCSMSUnitBand";
            this.textBoxHD_IMCSMSUnitBand.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(5.792361736297607), Telerik.Reporting.Drawing.Unit.Cm(0.7354167103767395));
            this.textBoxHD_IMCSMSUnitBand.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_IMCSMSUnitBand.Style.Font.Bold = true;
            this.textBoxHD_IMCSMSUnitBand.Style.Font.Name = "Segoe UI";
            this.textBoxHD_IMCSMSUnitBand.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_IMCSMSUnitBand.StyleName = "";
            //
            // detail
            //
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Cm(4D);
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.tableSMSGlobalSettings,
            this.textBoxHD_Title});
            this.detail.Name = "detail";
            this.detail.Style.Font.Name = "Segoe UI";
            //
            // tableSMSGlobalSettings
            //
            this.tableSMSGlobalSettings.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(5.753590106964111)));
            this.tableSMSGlobalSettings.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(4.505960464477539)));
            this.tableSMSGlobalSettings.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(5.792361736297607)));
            this.tableSMSGlobalSettings.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.7000001072883606)));
            this.tableSMSGlobalSettings.Body.SetCellContent(0, 0, this.textBoxHeartbeatEnable);
            this.tableSMSGlobalSettings.Body.SetCellContent(0, 1, this.textBoxHeartbeatTime);
            this.tableSMSGlobalSettings.Body.SetCellContent(0, 2, this.textBoxIMCSMSUnitBand);
            tableGroup1.Name = "tableGroup";
            tableGroup1.ReportItem = this.textBoxHD_HeartbeatEnable;
            tableGroup2.Name = "tableGroup1";
            tableGroup2.ReportItem = this.textBoxHD_HeartbeatTime;
            tableGroup3.Name = "group";
            tableGroup3.ReportItem = this.textBoxHD_IMCSMSUnitBand;
            this.tableSMSGlobalSettings.ColumnGroups.Add(tableGroup1);
            this.tableSMSGlobalSettings.ColumnGroups.Add(tableGroup2);
            this.tableSMSGlobalSettings.ColumnGroups.Add(tableGroup3);
            this.tableSMSGlobalSettings.ColumnHeadersPrintOnEveryPage = true;
            this.tableSMSGlobalSettings.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBoxHeartbeatEnable,
            this.textBoxHeartbeatTime,
            this.textBoxIMCSMSUnitBand,
            this.textBoxHD_HeartbeatEnable,
            this.textBoxHD_HeartbeatTime,
            this.textBoxHD_IMCSMSUnitBand});
            this.tableSMSGlobalSettings.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.00010012308484874666), Telerik.Reporting.Drawing.Unit.Cm(1.5644829273223877));
            this.tableSMSGlobalSettings.Name = "tableSMSGlobalSettings";
            tableGroup4.Groupings.Add(new Telerik.Reporting.Grouping(null));
            tableGroup4.Name = "detailTableGroup";
            this.tableSMSGlobalSettings.RowGroups.Add(tableGroup4);
            this.tableSMSGlobalSettings.RowHeadersPrintOnEveryPage = true;
            this.tableSMSGlobalSettings.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16.051912307739258), Telerik.Reporting.Drawing.Unit.Cm(1.4354168176651));
            this.tableSMSGlobalSettings.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.tableSMSGlobalSettings.Style.Font.Name = "Segoe UI";
            this.tableSMSGlobalSettings.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.tableSMSGlobalSettings.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.tableSMSGlobalSettings.ItemDataBound += new System.EventHandler(this.table1_ItemDataBound);
            //
            // textBoxHeartbeatEnable
            //
            this.textBoxHeartbeatEnable.Name = "textBoxHeartbeatEnable";
            this.textBoxHeartbeatEnable.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(5.753590106964111), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071));
            this.textBoxHeartbeatEnable.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHeartbeatEnable.Style.Font.Name = "Segoe UI";
            this.textBoxHeartbeatEnable.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHeartbeatEnable.Value = "=Fields.HeartbeatEnable";
            //
            // textBoxHeartbeatTime
            //
            this.textBoxHeartbeatTime.Name = "textBoxHeartbeatTime";
            this.textBoxHeartbeatTime.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.505960464477539), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071));
            this.textBoxHeartbeatTime.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHeartbeatTime.Style.Font.Name = "Segoe UI";
            this.textBoxHeartbeatTime.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHeartbeatTime.Value = "=Fields.HeartbeatTime";
            //
            // textBoxIMCSMSUnitBand
            //
            this.textBoxIMCSMSUnitBand.Name = "textBoxIMCSMSUnitBand";
            this.textBoxIMCSMSUnitBand.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(5.792361736297607), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071));
            this.textBoxIMCSMSUnitBand.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxIMCSMSUnitBand.Style.Font.Name = "Segoe UI";
            this.textBoxIMCSMSUnitBand.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxIMCSMSUnitBand.StyleName = "";
            this.textBoxIMCSMSUnitBand.Value = "=Fields.IMCSMSUnitBand";
            //
            // textBoxHD_Title
            //
            this.textBoxHD_Title.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0.4999999403953552D));
            this.textBoxHD_Title.Name = "textBoxHD_Title";
            this.textBoxHD_Title.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(25D), Telerik.Reporting.Drawing.Unit.Cm(0.5999001860618591D));
            this.textBoxHD_Title.Style.Font.Bold = true;
            this.textBoxHD_Title.Style.Font.Name = "Segoe UI";
            this.textBoxHD_Title.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textBoxHD_Title.Style.Font.Underline = true;
            this.textBoxHD_Title.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxHD_Title.Value = "SMS Alert Global Settings ";
            //
            // NotificationSMSGlobalSettings
            //
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.detail});
            this.Name = "NotificationSMSGlobalSettings";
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
        /// Its three columns, 5.75 + 4.51 + 5.79 cm, add up to the table's 16.05 cm width.
        /// </summary>
        public Telerik.Reporting.Table tableSMSGlobalSettings;
        private TextBox textBoxHeartbeatEnable;
        private TextBox textBoxHeartbeatTime;
        private TextBox textBoxIMCSMSUnitBand;
        internal TextBox textBoxHD_HeartbeatEnable;
        internal TextBox textBoxHD_HeartbeatTime;
        internal TextBox textBoxHD_IMCSMSUnitBand;
        public TextBox textBoxHD_Title;
        #endregion
    }
}
