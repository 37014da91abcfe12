/*
 * Defines a Telerik report that lays out two bordered tables in one detail section of a landscape
 * A4 page. The first table shows one row per data record: sensor name, ID, min, max, mean, spread,
 * opt and four alarm-count fields. The second table, placed 3.2 cm below, shows the same sensor
 * name, an ID and four alarm limits. InitializeComponent builds every item, then the constructor
 * applies the chosen font to the report's items.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace ZALVERO.ValSummarySigReport
{
    public partial class ReportSingleChanSensor : Telerik.Reporting.Report
    {
        private Telerik.Reporting.DetailSection detail;
        /// <summary>
        /// Column-header cells for table1; most are left with empty or unset text here, and being
        /// internal they can be filled from elsewhere in the assembly.
        /// </summary>
        internal Telerik.Reporting.TextBox textBoxHD_SensorName;
        internal Telerik.Reporting.TextBox textBoxHD_ID;
        internal Telerik.Reporting.TextBox textBoxHD_Min1;
        internal Telerik.Reporting.TextBox textBoxHD_Max1;
        internal Telerik.Reporting.TextBox textBoxHD_Mean1;
        internal Telerik.Reporting.TextBox textBoxHD_Spread1;
        internal Telerik.Reporting.TextBox textBoxChannelParam1;
        internal Telerik.Reporting.TextBox textBoxSensorType;
        /// <summary>
        /// Eleven body columns bound to fields by "=Fields." expressions; its single row group has
        /// a null grouping, so the body row repeats once per data record.
        /// </summary>
        internal Telerik.Reporting.Table table1;
        private Telerik.Reporting.ReportFooterSection reportFooterSection1;
        internal Telerik.Reporting.TextBox textBoxHD_Opt1;
        private Telerik.Reporting.TextBox textBox14;
        private Telerik.Reporting.TextBox textBox1;
        private Telerik.Reporting.TextBox textBox5;
        private Telerik.Reporting.TextBox textBox6;
        private Telerik.Reporting.TextBox textBox7;
        private Telerik.Reporting.TextBox textBox9;
        private Telerik.Reporting.TextBox textBox10;
        private Telerik.Reporting.TextBox textBoxAboveHighHigh1;
        private Telerik.Reporting.TextBox textBoxAboveHigh1;
        private Telerik.Reporting.TextBox textBoxBelowLowLow1;
        private Telerik.Reporting.TextBox textBoxBelowLow1;
        internal Telerik.Reporting.TextBox textBoxHD_AboveHighHigh1;
        internal Telerik.Reporting.TextBox textBoxHD_BelowLowLow1;
        internal Telerik.Reporting.TextBox textBoxHD_AboveHigh1;
        internal Telerik.Reporting.TextBox textBoxHD_BelowLow1;
        /// <summary>
        /// Six body columns: name in column 0, SensorID in column 1, then HighHigh1, High1, LowLow1
        /// and Low1 in columns 2 to 5.
        /// </summary>
        internal Telerik.Reporting.Table tableAlarm;
        private Telerik.Reporting.TextBox textBoxHighHigh1;
        private Telerik.Reporting.TextBox textBoxHigh1;
        private Telerik.Reporting.TextBox textBoxLowLow1;
        private Telerik.Reporting.TextBox textBoxLow1;
        private Telerik.Reporting.TextBox textBoxSensorID;
        internal Telerik.Reporting.TextBox textBoxSensorName_AlarmLimits;
        internal Telerik.Reporting.TextBox textBoxHD_SensorName_AlarmLimits;
        internal Telerik.Reporting.TextBox textBoxHD_SensorID;
        internal Telerik.Reporting.TextBox textBoxHD_HighHigh1;
        internal Telerik.Reporting.TextBox textBoxHD_High1;
        internal Telerik.Reporting.TextBox textBoxHD_LowLow1;
        internal Telerik.Reporting.TextBox textBoxHD_Low1;
        internal Telerik.Reporting.TextBox textBoxChannelParam1_AlarmLimits;
        internal Telerik.Reporting.TextBox textBoxSensorType_AlarmLimits;
        /// <summary>
        /// Chains with "Segoe UI", the same name the designer sets as the report's default font.
        /// </summary>
        public ReportSingleChanSensor() : this("Segoe UI")
        {
        }

        public ReportSingleChanSensor(string font)
        {
            //
            // Required for telerik Reporting designer support
            //
            InitializeComponent();

            // Runs after InitializeComponent, because this.Items only holds the detail and footer
            // sections once that method has added them.
            ZALVERO.ReportInterface.FontHelper.ApplyFont(this.Items, font);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for telerik Reporting designer support
        /// - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.Reporting.TableGroup tableGroup4 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group1 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup1 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group6 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group5 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup columnGroup = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup5 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group2 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group7 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group9 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group10 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup2 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group12 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup3 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group15 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group16 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group17 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group28 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group18 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group20 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup8 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.Drawing.StyleRule styleRule1 = new Telerik.Reporting.Drawing.StyleRule();
            this.textBoxHD_SensorName = new Telerik.Reporting.TextBox();
            this.textBoxHD_ID = new Telerik.Reporting.TextBox();
            this.textBoxHD_Min1 = new Telerik.Reporting.TextBox();
            this.textBoxHD_Max1 = new Telerik.Reporting.TextBox();
            this.textBoxHD_Mean1 = new Telerik.Reporting.TextBox();
            this.textBoxHD_Spread1 = new Telerik.Reporting.TextBox();
            this.textBoxHD_Opt1 = new Telerik.Reporting.TextBox();
            this.textBoxHD_AboveHighHigh1 = new Telerik.Reporting.TextBox();
            this.textBoxHD_AboveHigh1 = new Telerik.Reporting.TextBox();
            this.textBoxHD_BelowLowLow1 = new Telerik.Reporting.TextBox();
            this.textBoxHD_BelowLow1 = new Telerik.Reporting.TextBox();
            this.textBoxChannelParam1 = new Telerik.Reporting.TextBox();
            this.textBoxSensorType = new Telerik.Reporting.TextBox();
            this.textBoxHD_SensorName_AlarmLimits = new Telerik.Reporting.TextBox();
            this.textBoxHD_SensorID = new Telerik.Reporting.TextBox();
            this.textBoxHD_HighHigh1 = new Telerik.Reporting.TextBox();
            this.textBoxHD_High1 = new Telerik.Reporting.TextBox();
            this.textBoxHD_LowLow1 = new Telerik.Reporting.TextBox();
            this.textBoxHD_Low1 = new Telerik.Reporting.TextBox();
            this.textBoxChannelParam1_AlarmLimits = new Telerik.Reporting.TextBox();
            this.textBoxSensorType_AlarmLimits = new Telerik.Reporting.TextBox();
            this.detail = new Telerik.Reporting.DetailSection();
            this.table1 = new Telerik.Reporting.Table();
            this.textBox14 = new Telerik.Reporting.TextBox();
            this.textBox1 = new Telerik.Reporting.TextBox();
            this.textBox5 = new Telerik.Reporting.TextBox();
            this.textBox6 = new Telerik.Reporting.TextBox();
            this.textBox7 = new Telerik.Reporting.TextBox();
            this.textBox9 = new Telerik.Reporting.TextBox();
            this.textBox10 = new Telerik.Reporting.TextBox();
            this.textBoxAboveHighHigh1 = new Telerik.Reporting.TextBox();
            this.textBoxAboveHigh1 = new Telerik.Reporting.TextBox();
            this.textBoxBelowLowLow1 = new Telerik.Reporting.TextBox();
            this.textBoxBelowLow1 = new Telerik.Reporting.TextBox();
            this.tableAlarm = new Telerik.Reporting.Table();
            this.textBoxHighHigh1 = new Telerik.Reporting.TextBox();
            this.textBoxHigh1 = new Telerik.Reporting.TextBox();
            this.textBoxLowLow1 = new Telerik.Reporting.TextBox();
            this.textBoxLow1 = new Telerik.Reporting.TextBox();
            this.textBoxSensorID = new Telerik.Reporting.TextBox();
            this.textBoxSensorName_AlarmLimits = new Telerik.Reporting.TextBox();
            this.reportFooterSection1 = new Telerik.Reporting.ReportFooterSection();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // textBoxHD_SensorName
            // 
            this.textBoxHD_SensorName.Name = "textBoxHD_SensorName";
            this.textBoxHD_SensorName.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.299999713897705D), Telerik.Reporting.Drawing.Unit.Cm(1.399999976158142D));
            this.textBoxHD_SensorName.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_SensorName.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_SensorName.StyleName = "";
            this.textBoxHD_SensorName.Value = "";
            // 
            // textBoxHD_ID
            // 
            this.textBoxHD_ID.Name = "textBoxHD_ID";
            this.textBoxHD_ID.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D), Telerik.Reporting.Drawing.Unit.Cm(1.399999976158142D));
            this.textBoxHD_ID.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_ID.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_ID.StyleName = "";
            this.textBoxHD_ID.Value = "";
            // 
            // textBoxHD_Min1
            // 
            this.textBoxHD_Min1.Name = "textBoxHD_Min1";
            this.textBoxHD_Min1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxHD_Min1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Min1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Min1.StyleName = "";
            // 
            // textBoxHD_Max1
            // 
            this.textBoxHD_Max1.Name = "textBoxHD_Max1";
            this.textBoxHD_Max1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxHD_Max1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Max1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // textBoxHD_Mean1
            // 
            this.textBoxHD_Mean1.Name = "textBoxHD_Mean1";
            this.textBoxHD_Mean1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxHD_Mean1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Mean1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Mean1.StyleName = "";
            // 
            // textBoxHD_Spread1
            // 
            this.textBoxHD_Spread1.Name = "textBoxHD_Spread1";
            this.textBoxHD_Spread1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxHD_Spread1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Spread1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Spread1.StyleName = "";
            // 
            // textBoxHD_Opt1
            // 
            this.textBoxHD_Opt1.Name = "textBoxHD_Opt1";
            this.textBoxHD_Opt1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxHD_Opt1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Opt1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Opt1.StyleName = "";
            // 
            // textBoxHD_AboveHighHigh1
            // 
            this.textBoxHD_AboveHighHigh1.Name = "textBoxHD_AboveHighHigh1";
            this.textBoxHD_AboveHighHigh1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxHD_AboveHighHigh1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_AboveHighHigh1.Style.Font.Bold = false;
            this.textBoxHD_AboveHighHigh1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_AboveHighHigh1.StyleName = "";
            // 
            // textBoxHD_AboveHigh1
            // 
            this.textBoxHD_AboveHigh1.Name = "textBoxHD_AboveHigh1";
            this.textBoxHD_AboveHigh1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxHD_AboveHigh1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_AboveHigh1.Style.Font.Bold = false;
            this.textBoxHD_AboveHigh1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_AboveHigh1.StyleName = "";
            // 
            // textBoxHD_BelowLowLow1
            // 
            this.textBoxHD_BelowLowLow1.Name = "textBoxHD_BelowLowLow1";
            this.textBoxHD_BelowLowLow1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxHD_BelowLowLow1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_BelowLowLow1.Style.Font.Bold = false;
            this.textBoxHD_BelowLowLow1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_BelowLowLow1.StyleName = "";
            // 
            // textBoxHD_BelowLow1
            // 
            this.textBoxHD_BelowLow1.Name = "textBoxHD_BelowLow1";
            this.textBoxHD_BelowLow1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxHD_BelowLow1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_BelowLow1.Style.Font.Bold = false;
            this.textBoxHD_BelowLow1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_BelowLow1.StyleName = "";
            // 
            // textBoxChannelParam1
            // 
            this.textBoxChannelParam1.Name = "textBoxChannelParam1";
            this.textBoxChannelParam1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(9.899999618530273D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxChannelParam1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxChannelParam1.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxChannelParam1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxChannelParam1.StyleName = "";
            this.textBoxChannelParam1.Value = "";
            // 
            // textBoxSensorType
            // 
            this.textBoxSensorType.Name = "textBoxSensorType";
            this.textBoxSensorType.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(14.89999771118164D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxSensorType.Style.BackgroundColor = System.Drawing.Color.Silver;
            this.textBoxSensorType.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxSensorType.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxSensorType.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxSensorType.StyleName = "";
            this.textBoxSensorType.Value = "";
            // 
            // textBoxHD_SensorName_AlarmLimits
            // 
            this.textBoxHD_SensorName_AlarmLimits.Name = "textBoxHD_SensorName_AlarmLimits";
            this.textBoxHD_SensorName_AlarmLimits.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.299999237060547D), Telerik.Reporting.Drawing.Unit.Cm(1.60854172706604D));
            this.textBoxHD_SensorName_AlarmLimits.Style.Font.Bold = true;
            this.textBoxHD_SensorName_AlarmLimits.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBoxHD_SensorName_AlarmLimits.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_SensorName_AlarmLimits.StyleName = "";
            // 
            // textBoxHD_SensorID
            // 
            this.textBoxHD_SensorID.Name = "textBoxHD_SensorID";
            this.textBoxHD_SensorID.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858D), Telerik.Reporting.Drawing.Unit.Cm(1.60854172706604D));
            this.textBoxHD_SensorID.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_SensorID.Style.Font.Bold = true;
            this.textBoxHD_SensorID.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBoxHD_SensorID.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_SensorID.StyleName = "";
            // 
            // textBoxHD_HighHigh1
            // 
            this.textBoxHD_HighHigh1.Name = "textBoxHD_HighHigh1";
            this.textBoxHD_HighHigh1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858D), Telerik.Reporting.Drawing.Unit.Cm(0.6085416674613953D));
            this.textBoxHD_HighHigh1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_HighHigh1.Style.Font.Bold = true;
            this.textBoxHD_HighHigh1.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBoxHD_HighHigh1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_HighHigh1.Value = "";
            // 
            // textBoxHD_High1
            // 
            this.textBoxHD_High1.Name = "textBoxHD_High1";
            this.textBoxHD_High1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858D), Telerik.Reporting.Drawing.Unit.Cm(0.6085416674613953D));
            this.textBoxHD_High1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_High1.Style.Font.Bold = true;
            this.textBoxHD_High1.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBoxHD_High1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_High1.StyleName = "";
            this.textBoxHD_High1.Value = "";
            // 
            // textBoxHD_LowLow1
            // 
            this.textBoxHD_LowLow1.Name = "textBoxHD_LowLow1";
            this.textBoxHD_LowLow1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858D), Telerik.Reporting.Drawing.Unit.Cm(0.6085416674613953D));
            this.textBoxHD_LowLow1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_LowLow1.Style.Font.Bold = true;
            this.textBoxHD_LowLow1.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBoxHD_LowLow1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_LowLow1.Value = "";
            // 
            // textBoxHD_Low1
            // 
            this.textBoxHD_Low1.Name = "textBoxHD_Low1";
            this.textBoxHD_Low1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858D), Telerik.Reporting.Drawing.Unit.Cm(0.6085416674613953D));
            this.textBoxHD_Low1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Low1.Style.Font.Bold = true;
            this.textBoxHD_Low1.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBoxHD_Low1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Low1.Value = "";
            // 
            // textBoxChannelParam1_AlarmLimits
            // 
            this.textBoxChannelParam1_AlarmLimits.Name = "textBoxChannelParam1_AlarmLimits";
            this.textBoxChannelParam1_AlarmLimits.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.400000095367432D), Telerik.Reporting.Drawing.Unit.Cm(1D));
            this.textBoxChannelParam1_AlarmLimits.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxChannelParam1_AlarmLimits.Style.Font.Bold = true;
            this.textBoxChannelParam1_AlarmLimits.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBoxChannelParam1_AlarmLimits.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxChannelParam1_AlarmLimits.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxChannelParam1_AlarmLimits.StyleName = "";
            // 
            // textBoxSensorType_AlarmLimits
            // 
            this.textBoxSensorType_AlarmLimits.Name = "textBoxSensorType_AlarmLimits";
            this.textBoxSensorType_AlarmLimits.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(9.80000114440918D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxSensorType_AlarmLimits.Style.BackgroundColor = System.Drawing.Color.Silver;
            this.textBoxSensorType_AlarmLimits.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxSensorType_AlarmLimits.Style.Font.Bold = true;
            this.textBoxSensorType_AlarmLimits.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxSensorType_AlarmLimits.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxSensorType_AlarmLimits.StyleName = "";
            // 
            // detail
            // 
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Cm(7.1999993324279785D);
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.table1,
            this.tableAlarm});
            this.detail.Name = "detail";
            // 
            // table1
            // 
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(4.299997329711914D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(0.7000001072883606D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.0999999046325684D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.0999999046325684D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.0999999046325684D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.0999999046325684D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.0999999046325684D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.0999999046325684D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.0999999046325684D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.0999999046325684D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.0999999046325684D)));
            this.table1.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D)));
            this.table1.Body.SetCellContent(0, 0, this.textBox14);
            this.table1.Body.SetCellContent(0, 1, this.textBox1);
            this.table1.Body.SetCellContent(0, 2, this.textBox5);
            this.table1.Body.SetCellContent(0, 3, this.textBox6);
            this.table1.Body.SetCellContent(0, 4, this.textBox7);
            this.table1.Body.SetCellContent(0, 5, this.textBox9);
            this.table1.Body.SetCellContent(0, 6, this.textBox10);
            this.table1.Body.SetCellContent(0, 7, this.textBoxAboveHighHigh1);
            this.table1.Body.SetCellContent(0, 8, this.textBoxAboveHigh1);
            this.table1.Body.SetCellContent(0, 9, this.textBoxBelowLowLow1);
            this.table1.Body.SetCellContent(0, 10, this.textBoxBelowLow1);
            tableGroup4.Name = "group";
            tableGroup4.ReportItem = this.textBoxHD_SensorName;
            group.Name = "group3";
            group.ReportItem = this.textBoxHD_ID;
            group1.Name = "group1";
            group1.ReportItem = this.textBoxHD_Min1;
            tableGroup1.Name = "tableGroup1";
            tableGroup1.ReportItem = this.textBoxHD_Max1;
            group6.Name = "group6";
            group6.ReportItem = this.textBoxHD_Mean1;
            group5.Name = "group5";
            group5.ReportItem = this.textBoxHD_Spread1;
            columnGroup.Name = "columnGroup";
            columnGroup.ReportItem = this.textBoxHD_Opt1;
            group7.Name = "group7";
            group7.ReportItem = this.textBoxHD_AboveHighHigh1;
            group9.Name = "group10";
            group9.ReportItem = this.textBoxHD_AboveHigh1;
            group10.Name = "group13";
            group10.ReportItem = this.textBoxHD_BelowLowLow1;
            group12.Name = "group16";
            group12.ReportItem = this.textBoxHD_BelowLow1;
            group2.ChildGroups.Add(group1);
            group2.ChildGroups.Add(tableGroup1);
            group2.ChildGroups.Add(group6);
            group2.ChildGroups.Add(group5);
            group2.ChildGroups.Add(columnGroup);
            group2.ChildGroups.Add(group7);
            group2.ChildGroups.Add(group9);
            group2.ChildGroups.Add(group10);
            group2.ChildGroups.Add(group12);
            group2.Name = "channel";
            group2.ReportItem = this.textBoxChannelParam1;
            tableGroup5.ChildGroups.Add(tableGroup4);
            tableGroup5.ChildGroups.Add(group);
            tableGroup5.ChildGroups.Add(group2);
            tableGroup5.Name = "channelType";
            tableGroup5.ReportItem = this.textBoxSensorType;
            this.table1.ColumnGroups.Add(tableGroup5);
            this.table1.ColumnHeadersPrintOnEveryPage = true;
            this.table1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox14,
            this.textBox1,
            this.textBox5,
            this.textBox6,
            this.textBox7,
            this.textBox9,
            this.textBox10,
            this.textBoxAboveHighHigh1,
            this.textBoxAboveHigh1,
            this.textBoxBelowLowLow1,
            this.textBoxBelowLow1,
            this.textBoxSensorType,
            this.textBoxHD_SensorName,
            this.textBoxHD_ID,
            this.textBoxChannelParam1,
            this.textBoxHD_Min1,
            this.textBoxHD_Max1,
            this.textBoxHD_Mean1,
            this.textBoxHD_Spread1,
            this.textBoxHD_Opt1,
            this.textBoxHD_AboveHighHigh1,
            this.textBoxHD_AboveHigh1,
            this.textBoxHD_BelowLowLow1,
            this.textBoxHD_BelowLow1});
            this.table1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.00010012308484874666D), Telerik.Reporting.Drawing.Unit.Cm(0.00010012308484874666D));
            this.table1.Name = "table1";
            tableGroup3.Groupings.Add(new Telerik.Reporting.Grouping(null));
            tableGroup3.Name = "rowGroup";
            this.table1.RowGroups.Add(tableGroup3);
            this.table1.RowHeadersPrintOnEveryPage = true;
            this.table1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(14.899999618530273D), Telerik.Reporting.Drawing.Unit.Cm(2.799999952316284D));
            this.table1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.table1.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.table1.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.table1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // textBox14
            // 
            this.textBox14.Name = "textBox14";
            this.textBox14.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.299999237060547D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBox14.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox14.Style.Font.Bold = false;
            this.textBox14.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox14.StyleName = "";
            this.textBox14.Value = "=Fields.SensorName";
            // 
            // textBox1
            // 
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(0.7000003457069397D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBox1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox1.Style.Font.Bold = false;
            this.textBox1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox1.StyleName = "";
            this.textBox1.Value = "=Fields.ID";
            // 
            // textBox5
            // 
            this.textBox5.Name = "textBox5";
            this.textBox5.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000262260437D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBox5.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox5.Style.Font.Bold = false;
            this.textBox5.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox5.StyleName = "";
            this.textBox5.Value = "=Fields.Min1";
            // 
            // textBox6
            // 
            this.textBox6.Name = "textBox6";
            this.textBox6.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000262260437D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBox6.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox6.Style.Font.Bold = false;
            this.textBox6.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox6.Value = "=Fields.Max1";
            // 
            // textBox7
            // 
            this.textBox7.Name = "textBox7";
            this.textBox7.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000262260437D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBox7.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox7.Style.Font.Bold = false;
            this.textBox7.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox7.StyleName = "";
            this.textBox7.Value = "=Fields.Mean1";
            // 
            // textBox9
            // 
            this.textBox9.Name = "textBox9";
            this.textBox9.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000262260437D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBox9.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox9.Style.Font.Bold = false;
            this.textBox9.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox9.StyleName = "";
            this.textBox9.Value = "=Fields.Spread1";
            // 
            // textBox10
            // 
            this.textBox10.Name = "textBox10";
            this.textBox10.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000262260437D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBox10.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox10.Style.Font.Bold = false;
            this.textBox10.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox10.StyleName = "";
            this.textBox10.Value = "=Fields.Opt1";
            // 
            // textBoxAboveHighHigh1
            // 
            this.textBoxAboveHighHigh1.Name = "textBoxAboveHighHigh1";
            this.textBoxAboveHighHigh1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxAboveHighHigh1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxAboveHighHigh1.Style.Font.Bold = false;
            this.textBoxAboveHighHigh1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxAboveHighHigh1.StyleName = "";
            this.textBoxAboveHighHigh1.Value = "=Fields.AboveHighHigh1";
            // 
            // textBoxAboveHigh1
            // 
            this.textBoxAboveHigh1.Name = "textBoxAboveHigh1";
            this.textBoxAboveHigh1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxAboveHigh1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxAboveHigh1.Style.Font.Bold = false;
            this.textBoxAboveHigh1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxAboveHigh1.StyleName = "";
            this.textBoxAboveHigh1.Value = "=Fields.AboveHigh1";
            // 
            // textBoxBelowLowLow1
            // 
            this.textBoxBelowLowLow1.Name = "textBoxBelowLowLow1";
            this.textBoxBelowLowLow1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxBelowLowLow1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxBelowLowLow1.Style.Font.Bold = false;
            this.textBoxBelowLowLow1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxBelowLowLow1.StyleName = "";
            this.textBoxBelowLowLow1.Value = "=Fields.BelowLowLow1";
            // 
            // textBoxBelowLow1
            // 
            this.textBoxBelowLow1.Name = "textBoxBelowLow1";
            this.textBoxBelowLow1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxBelowLow1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxBelowLow1.Style.Font.Bold = false;
            this.textBoxBelowLow1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxBelowLow1.StyleName = "";
            this.textBoxBelowLow1.Value = "=Fields.BelowLow1";
            // 
            // tableAlarm
            // 
            this.tableAlarm.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(4.300002574920654D)));
            this.tableAlarm.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.0999996662139893D)));
            this.tableAlarm.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.0999996662139893D)));
            this.tableAlarm.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.0999996662139893D)));
            this.tableAlarm.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.0999996662139893D)));
            this.tableAlarm.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.0999996662139893D)));
            this.tableAlarm.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.4497916102409363D)));
            this.tableAlarm.Body.SetCellContent(0, 2, this.textBoxHighHigh1);
            this.tableAlarm.Body.SetCellContent(0, 3, this.textBoxHigh1);
            this.tableAlarm.Body.SetCellContent(0, 4, this.textBoxLowLow1);
            this.tableAlarm.Body.SetCellContent(0, 5, this.textBoxLow1);
            this.tableAlarm.Body.SetCellContent(0, 1, this.textBoxSensorID);
            this.tableAlarm.Body.SetCellContent(0, 0, this.textBoxSensorName_AlarmLimits);
            group15.Name = "group17";
            group15.ReportItem = this.textBoxHD_SensorName_AlarmLimits;
            group16.Name = "group27";
            group16.ReportItem = this.textBoxHD_SensorID;
            group28.Name = "group18";
            group28.ReportItem = this.textBoxHD_HighHigh1;
            group17.Name = "group19";
            group17.ReportItem = this.textBoxHD_High1;
            group18.Name = "group20";
            group18.ReportItem = this.textBoxHD_LowLow1;
            group20.Name = "group25";
            group20.ReportItem = this.textBoxHD_Low1;
            tableGroup.ChildGroups.Add(group28);
            tableGroup.ChildGroups.Add(group17);
            tableGroup.ChildGroups.Add(group18);
            tableGroup.ChildGroups.Add(group20);
            tableGroup.Name = "group29";
            tableGroup.ReportItem = this.textBoxChannelParam1_AlarmLimits;
            tableGroup8.ChildGroups.Add(group15);
            tableGroup8.ChildGroups.Add(group16);
            tableGroup8.ChildGroups.Add(tableGroup);
            tableGroup8.Name = "group13";
            tableGroup8.ReportItem = this.textBoxSensorType_AlarmLimits;
            this.tableAlarm.ColumnGroups.Add(tableGroup8);
            this.tableAlarm.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBoxHighHigh1,
            this.textBoxHigh1,
            this.textBoxLowLow1,
            this.textBoxLow1,
            this.textBoxSensorID,
            this.textBoxSensorName_AlarmLimits,
            this.textBoxSensorType_AlarmLimits,
            this.textBoxHD_SensorName_AlarmLimits,
            this.textBoxHD_SensorID,
            this.textBoxChannelParam1_AlarmLimits,
            this.textBoxHD_HighHigh1,
            this.textBoxHD_High1,
            this.textBoxHD_LowLow1,
            this.textBoxHD_Low1});
            this.tableAlarm.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.00010012308484874666D), Telerik.Reporting.Drawing.Unit.Cm(3.200000047683716D));
            this.tableAlarm.Name = "tableAlarm";
            tableGroup2.Groupings.Add(new Telerik.Reporting.Grouping(null));
            tableGroup2.Name = "detailTableGroup1";
            this.tableAlarm.RowGroups.Add(tableGroup2);
            this.tableAlarm.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(9.80000114440918D), Telerik.Reporting.Drawing.Unit.Cm(2.758333444595337D));
            this.tableAlarm.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.tableAlarm.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            // 
            // textBoxHighHigh1
            // 
            this.textBoxHighHigh1.Name = "textBoxHighHigh1";
            this.textBoxHighHigh1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858D), Telerik.Reporting.Drawing.Unit.Cm(0.4497915804386139D));
            this.textBoxHighHigh1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHighHigh1.Style.Font.Bold = false;
            this.textBoxHighHigh1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHighHigh1.StyleName = "";
            this.textBoxHighHigh1.Value = "=Fields.HighHigh1";
            // 
            // textBoxHigh1
            // 
            this.textBoxHigh1.Name = "textBoxHigh1";
            this.textBoxHigh1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858D), Telerik.Reporting.Drawing.Unit.Cm(0.4497915804386139D));
            this.textBoxHigh1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHigh1.Style.Font.Bold = false;
            this.textBoxHigh1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHigh1.StyleName = "";
            this.textBoxHigh1.Value = "=Fields.High1";
            // 
            // textBoxLowLow1
            // 
            this.textBoxLowLow1.Name = "textBoxLowLow1";
            this.textBoxLowLow1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858D), Telerik.Reporting.Drawing.Unit.Cm(0.4497915804386139D));
            this.textBoxLowLow1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxLowLow1.Style.Font.Bold = false;
            this.textBoxLowLow1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxLowLow1.StyleName = "";
            this.textBoxLowLow1.Value = "=Fields.LowLow1";
            // 
            // textBoxLow1
            // 
            this.textBoxLow1.Name = "textBoxLow1";
            this.textBoxLow1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858D), Telerik.Reporting.Drawing.Unit.Cm(0.4497915804386139D));
            this.textBoxLow1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxLow1.Style.Font.Bold = false;
            this.textBoxLow1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxLow1.StyleName = "";
            this.textBoxLow1.Value = "=Fields.Low1";
            // 
            // textBoxSensorID
            // 
            this.textBoxSensorID.Name = "textBoxSensorID";
            this.textBoxSensorID.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475D), Telerik.Reporting.Drawing.Unit.Cm(0.4497915804386139D));
            this.textBoxSensorID.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxSensorID.Style.Font.Bold = false;
            this.textBoxSensorID.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxSensorID.StyleName = "";
            this.textBoxSensorID.Value = "=Fields.SensorID";
            // 
            // textBoxSensorName_AlarmLimits
            // 
            this.textBoxSensorName_AlarmLimits.Name = "textBoxSensorName_AlarmLimits";
            this.textBoxSensorName_AlarmLimits.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.299999713897705D), Telerik.Reporting.Drawing.Unit.Cm(0.4497915804386139D));
            this.textBoxSensorName_AlarmLimits.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxSensorName_AlarmLimits.Style.Font.Bold = false;
            this.textBoxSensorName_AlarmLimits.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxSensorName_AlarmLimits.StyleName = "";
            this.textBoxSensorName_AlarmLimits.Value = "=Fields.SensorName";
            // 
            // reportFooterSection1
            // 
            this.reportFooterSection1.Height = Telerik.Reporting.Drawing.Unit.Cm(0.30000001192092896D);
            this.reportFooterSection1.Name = "reportFooterSection1";
            // 
            // ReportSingleChanSensor
            // 
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.detail,
            this.reportFooterSection1});
            this.Name = "ReportSingleChanSensor";
            this.PageSettings.Landscape = true;
            this.PageSettings.Margins = new Telerik.Reporting.Drawing.MarginsU(Telerik.Reporting.Drawing.Unit.Mm(17D), Telerik.Reporting.Drawing.Unit.Mm(17D), Telerik.Reporting.Drawing.Unit.Mm(0D), Telerik.Reporting.Drawing.Unit.Mm(0D));
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.A4;
            this.Style.BackgroundColor = System.Drawing.Color.White;
            this.Style.Font.Bold = true;
            this.Style.Font.Name = "Segoe UI";
            styleRule1.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.TextItemBase)),
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.HtmlTextBox))});
            styleRule1.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Point(2D);
            styleRule1.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Point(2D);
            this.StyleSheet.AddRange(new Telerik.Reporting.Drawing.StyleRule[] {
            styleRule1});
            this.Width = Telerik.Reporting.Drawing.Unit.Cm(26D);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
        #endregion
    }
}
