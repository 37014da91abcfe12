using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Printing;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace ZALVERO.ValSummarySigReport
{
    public partial class ReportQuadChanSensor : Telerik.Reporting.Report
    {
        /// <summary>
        /// Designer-built layout for three tables: channels 1-2, channels 3-4, and alarm limits per
        /// channel.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.Reporting.TableGroup tableGroup1 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup2 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup3 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup4 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup5 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup6 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup7 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup8 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup9 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup10 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup11 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup12 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup13 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup14 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup15 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup16 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup17 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup18 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup19 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup20 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup21 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup22 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup23 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup24 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup25 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup26 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup27 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup28 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup29 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup30 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup31 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup32 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup33 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup34 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup35 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup36 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup37 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup38 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup39 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup40 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup41 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup42 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup43 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup44 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup45 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup46 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup47 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup48 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup49 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup50 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup51 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup52 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup53 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup54 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup55 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup56 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup57 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup58 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup59 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup60 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup61 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup62 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup63 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup64 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup65 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup66 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup67 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup68 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup69 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup70 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup71 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup72 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup73 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup74 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup75 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup76 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup77 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup78 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup79 = new Telerik.Reporting.TableGroup();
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
            this.textBoxHD_Min2 = new Telerik.Reporting.TextBox();
            this.textBoxHD_Max2 = new Telerik.Reporting.TextBox();
            this.textBoxHD_Mean2 = new Telerik.Reporting.TextBox();
            this.textBoxHD_Spread2 = new Telerik.Reporting.TextBox();
            this.textBoxHD_Opt2 = new Telerik.Reporting.TextBox();
            this.textBoxHD_AboveHighHigh2 = new Telerik.Reporting.TextBox();
            this.textBoxHD_AboveHigh2 = new Telerik.Reporting.TextBox();
            this.textBoxHD_BelowLowLow2 = new Telerik.Reporting.TextBox();
            this.textBoxHD_BelowLow2 = new Telerik.Reporting.TextBox();
            this.textBoxChannelParam2 = new Telerik.Reporting.TextBox();
            this.textBoxSensorType = new Telerik.Reporting.TextBox();
            this.textBoxHD_SensorName2 = new Telerik.Reporting.TextBox();
            this.textBoxHD_ID2 = new Telerik.Reporting.TextBox();
            this.textBoxHD_Min3 = new Telerik.Reporting.TextBox();
            this.textBoxHD_Max3 = new Telerik.Reporting.TextBox();
            this.textBoxHD_Mean3 = new Telerik.Reporting.TextBox();
            this.textBoxHD_Spread3 = new Telerik.Reporting.TextBox();
            this.textBoxHD_Opt3 = new Telerik.Reporting.TextBox();
            this.textBoxHD_AboveHighHigh3 = new Telerik.Reporting.TextBox();
            this.textBoxHD_AboveHigh3 = new Telerik.Reporting.TextBox();
            this.textBoxHD_BelowLowLow3 = new Telerik.Reporting.TextBox();
            this.textBoxHD_BelowLow3 = new Telerik.Reporting.TextBox();
            this.textBoxChannelParam3 = new Telerik.Reporting.TextBox();
            this.textBoxHD_Min4 = new Telerik.Reporting.TextBox();
            this.textBoxHD_Max4 = new Telerik.Reporting.TextBox();
            this.textBoxHD_Mean4 = new Telerik.Reporting.TextBox();
            this.textBoxHD_Spread4 = new Telerik.Reporting.TextBox();
            this.textBoxHD_Opt4 = new Telerik.Reporting.TextBox();
            this.textBoxHD_AboveHighHigh4 = new Telerik.Reporting.TextBox();
            this.textBoxHD_AboveHigh4 = new Telerik.Reporting.TextBox();
            this.textBoxHD_BelowLowLow4 = new Telerik.Reporting.TextBox();
            this.textBoxHD_BelowLow4 = new Telerik.Reporting.TextBox();
            this.textBoxChannelParam4 = new Telerik.Reporting.TextBox();
            this.textBoxSensorType2 = new Telerik.Reporting.TextBox();
            this.textBoxHD_SensorName_AlarmLimits = new Telerik.Reporting.TextBox();
            this.textBoxHD_SensorID = new Telerik.Reporting.TextBox();
            this.textBoxHD_HighHigh1 = new Telerik.Reporting.TextBox();
            this.textBoxHD_High1 = new Telerik.Reporting.TextBox();
            this.textBoxHD_LowLow1 = new Telerik.Reporting.TextBox();
            this.textBoxHD_Low1 = new Telerik.Reporting.TextBox();
            this.textBoxChannelParam1_AlarmLimits = new Telerik.Reporting.TextBox();
            this.textBoxHD_HighHigh2 = new Telerik.Reporting.TextBox();
            this.textBoxHD_High2 = new Telerik.Reporting.TextBox();
            this.textBoxHD_LowLow2 = new Telerik.Reporting.TextBox();
            this.textBoxHD_Low2 = new Telerik.Reporting.TextBox();
            this.textBoxChannelParam2_AlarmLimits = new Telerik.Reporting.TextBox();
            this.textBoxHD_HighHigh3 = new Telerik.Reporting.TextBox();
            this.textBoxHD_High3 = new Telerik.Reporting.TextBox();
            this.textBoxHD_LowLow3 = new Telerik.Reporting.TextBox();
            this.textBoxHD_Low3 = new Telerik.Reporting.TextBox();
            this.textBoxChannelParam3_AlarmLimits = new Telerik.Reporting.TextBox();
            this.textBoxHD_HighHigh4 = new Telerik.Reporting.TextBox();
            this.textBoxHD_High4 = new Telerik.Reporting.TextBox();
            this.textBoxHD_LowLow4 = new Telerik.Reporting.TextBox();
            this.textBoxHD_Low4 = new Telerik.Reporting.TextBox();
            this.textBoxChannelParam4_AlarmLimits = new Telerik.Reporting.TextBox();
            this.textBoxSensorType_AlarmLimits = new Telerik.Reporting.TextBox();
            this.detail = new Telerik.Reporting.DetailSection();
            this.table1 = new Telerik.Reporting.Table();
            this.textBox8 = new Telerik.Reporting.TextBox();
            this.textBox12 = new Telerik.Reporting.TextBox();
            this.textBox13 = new Telerik.Reporting.TextBox();
            this.textBox16 = new Telerik.Reporting.TextBox();
            this.textBox2 = new Telerik.Reporting.TextBox();
            this.textBox4 = new Telerik.Reporting.TextBox();
            this.textBox5 = new Telerik.Reporting.TextBox();
            this.textBox1 = new Telerik.Reporting.TextBox();
            this.textBox3 = new Telerik.Reporting.TextBox();
            this.textBox6 = new Telerik.Reporting.TextBox();
            this.textBox20 = new Telerik.Reporting.TextBox();
            this.textBox21 = new Telerik.Reporting.TextBox();
            this.textBox9 = new Telerik.Reporting.TextBox();
            this.textBox11 = new Telerik.Reporting.TextBox();
            this.textBox15 = new Telerik.Reporting.TextBox();
            this.textBox18 = new Telerik.Reporting.TextBox();
            this.textBox14 = new Telerik.Reporting.TextBox();
            this.textBox22 = new Telerik.Reporting.TextBox();
            this.textBox17 = new Telerik.Reporting.TextBox();
            this.textBox26 = new Telerik.Reporting.TextBox();
            this.table2 = new Telerik.Reporting.Table();
            this.textBox19 = new Telerik.Reporting.TextBox();
            this.textBox24 = new Telerik.Reporting.TextBox();
            this.textBox28 = new Telerik.Reporting.TextBox();
            this.textBox29 = new Telerik.Reporting.TextBox();
            this.textBox30 = new Telerik.Reporting.TextBox();
            this.textBox31 = new Telerik.Reporting.TextBox();
            this.textBoxBelowLow4 = new Telerik.Reporting.TextBox();
            this.textBox25 = new Telerik.Reporting.TextBox();
            this.textBoxAboveHighHigh3 = new Telerik.Reporting.TextBox();
            this.textBoxAboveHigh3 = new Telerik.Reporting.TextBox();
            this.textBoxBelowLowLow3 = new Telerik.Reporting.TextBox();
            this.textBox37 = new Telerik.Reporting.TextBox();
            this.textBox39 = new Telerik.Reporting.TextBox();
            this.textBox41 = new Telerik.Reporting.TextBox();
            this.textBox43 = new Telerik.Reporting.TextBox();
            this.textBox45 = new Telerik.Reporting.TextBox();
            this.textBoxBelowLow3 = new Telerik.Reporting.TextBox();
            this.textBox49 = new Telerik.Reporting.TextBox();
            this.textBox51 = new Telerik.Reporting.TextBox();
            this.textBox53 = new Telerik.Reporting.TextBox();
            this.tableAlarm = new Telerik.Reporting.Table();
            this.textBoxHighHigh1 = new Telerik.Reporting.TextBox();
            this.textBoxHigh1 = new Telerik.Reporting.TextBox();
            this.textBoxLowLow1 = new Telerik.Reporting.TextBox();
            this.textBoxLow1 = new Telerik.Reporting.TextBox();
            this.textBoxSensorID = new Telerik.Reporting.TextBox();
            this.textBoxSensorName_AlarmLimits = new Telerik.Reporting.TextBox();
            this.textBoxHighHigh2 = new Telerik.Reporting.TextBox();
            this.textBoxHigh2 = new Telerik.Reporting.TextBox();
            this.textBoxLowLow2 = new Telerik.Reporting.TextBox();
            this.textBoxLow2 = new Telerik.Reporting.TextBox();
            this.textBoxHighHigh3 = new Telerik.Reporting.TextBox();
            this.textBoxHigh3 = new Telerik.Reporting.TextBox();
            this.textBoxLowLow3 = new Telerik.Reporting.TextBox();
            this.textBoxLow3 = new Telerik.Reporting.TextBox();
            this.textBoxHighHigh4 = new Telerik.Reporting.TextBox();
            this.textBoxHigh4 = new Telerik.Reporting.TextBox();
            this.textBoxLowLow4 = new Telerik.Reporting.TextBox();
            this.textBoxLow4 = new Telerik.Reporting.TextBox();
            this.reportFooterSection1 = new Telerik.Reporting.ReportFooterSection();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // textBoxHD_SensorName
            // 
            this.textBoxHD_SensorName.Name = "textBoxHD_SensorName";
            this.textBoxHD_SensorName.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.299999713897705), Telerik.Reporting.Drawing.Unit.Cm(1.399999737739563));
            this.textBoxHD_SensorName.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_SensorName.Style.Font.Bold = true;
            this.textBoxHD_SensorName.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_SensorName.StyleName = "";
            this.textBoxHD_SensorName.Value = "";
            // 
            // textBoxHD_ID
            // 
            this.textBoxHD_ID.Name = "textBoxHD_ID";
            this.textBoxHD_ID.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071), Telerik.Reporting.Drawing.Unit.Cm(1.399999976158142));
            this.textBoxHD_ID.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_ID.Style.Font.Bold = true;
            this.textBoxHD_ID.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_ID.StyleName = "";
            this.textBoxHD_ID.Value = "";
            // 
            // textBoxHD_Min1
            // 
            this.textBoxHD_Min1.Name = "textBoxHD_Min1";
            this.textBoxHD_Min1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.0499999523162842), Telerik.Reporting.Drawing.Unit.Cm(0.6999996900558472));
            this.textBoxHD_Min1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Min1.Style.Font.Bold = true;
            this.textBoxHD_Min1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Min1.StyleName = "";
            // 
            // textBoxHD_Max1
            // 
            this.textBoxHD_Max1.Name = "textBoxHD_Max1";
            this.textBoxHD_Max1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.0499999523162842), Telerik.Reporting.Drawing.Unit.Cm(0.6999996900558472));
            this.textBoxHD_Max1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Max1.Style.Font.Bold = true;
            this.textBoxHD_Max1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // textBoxHD_Mean1
            // 
            this.textBoxHD_Mean1.Name = "textBoxHD_Mean1";
            this.textBoxHD_Mean1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.0500000715255737), Telerik.Reporting.Drawing.Unit.Cm(0.6999996900558472));
            this.textBoxHD_Mean1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Mean1.Style.Font.Bold = true;
            this.textBoxHD_Mean1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Mean1.StyleName = "";
            // 
            // textBoxHD_Spread1
            // 
            this.textBoxHD_Spread1.Name = "textBoxHD_Spread1";
            this.textBoxHD_Spread1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.6999996900558472));
            this.textBoxHD_Spread1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Spread1.Style.Font.Bold = true;
            this.textBoxHD_Spread1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Spread1.StyleName = "";
            // 
            // textBoxHD_Opt1
            // 
            this.textBoxHD_Opt1.Name = "textBoxHD_Opt1";
            this.textBoxHD_Opt1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.6999996900558472));
            this.textBoxHD_Opt1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Opt1.Style.Font.Bold = true;
            this.textBoxHD_Opt1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Opt1.StyleName = "";
            // 
            // textBoxHD_AboveHighHigh1
            // 
            this.textBoxHD_AboveHighHigh1.Name = "textBoxHD_AboveHighHigh1";
            this.textBoxHD_AboveHighHigh1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.6999996900558472));
            this.textBoxHD_AboveHighHigh1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_AboveHighHigh1.Style.Font.Bold = true;
            this.textBoxHD_AboveHighHigh1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_AboveHighHigh1.StyleName = "";
            // 
            // textBoxHD_AboveHigh1
            // 
            this.textBoxHD_AboveHigh1.Name = "textBoxHD_AboveHigh1";
            this.textBoxHD_AboveHigh1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.6999996900558472));
            this.textBoxHD_AboveHigh1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_AboveHigh1.Style.Font.Bold = true;
            this.textBoxHD_AboveHigh1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_AboveHigh1.StyleName = "";
            // 
            // textBoxHD_BelowLowLow1
            // 
            this.textBoxHD_BelowLowLow1.Name = "textBoxHD_BelowLowLow1";
            this.textBoxHD_BelowLowLow1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.6999996900558472));
            this.textBoxHD_BelowLowLow1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_BelowLowLow1.Style.Font.Bold = true;
            this.textBoxHD_BelowLowLow1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_BelowLowLow1.StyleName = "";
            // 
            // textBoxHD_BelowLow1
            // 
            this.textBoxHD_BelowLow1.Name = "textBoxHD_BelowLow1";
            this.textBoxHD_BelowLow1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(0.9999999403953552), Telerik.Reporting.Drawing.Unit.Cm(0.6999996900558472));
            this.textBoxHD_BelowLow1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_BelowLow1.Style.Font.Bold = true;
            this.textBoxHD_BelowLow1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_BelowLow1.StyleName = "";
            // 
            // textBoxChannelParam1
            // 
            this.textBoxChannelParam1.Name = "textBoxChannelParam1";
            this.textBoxChannelParam1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(9.649999618530273), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071));
            this.textBoxChannelParam1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxChannelParam1.Style.Font.Bold = true;
            this.textBoxChannelParam1.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxChannelParam1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxChannelParam1.StyleName = "";
            this.textBoxChannelParam1.Value = "";
            // 
            // textBoxHD_Min2
            // 
            this.textBoxHD_Min2.Name = "textBoxHD_Min2";
            this.textBoxHD_Min2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.0499999523162842), Telerik.Reporting.Drawing.Unit.Cm(0.6999996900558472));
            this.textBoxHD_Min2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Min2.Style.Font.Bold = true;
            this.textBoxHD_Min2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Min2.StyleName = "";
            // 
            // textBoxHD_Max2
            // 
            this.textBoxHD_Max2.Name = "textBoxHD_Max2";
            this.textBoxHD_Max2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.0499999523162842), Telerik.Reporting.Drawing.Unit.Cm(0.6999996900558472));
            this.textBoxHD_Max2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Max2.Style.Font.Bold = true;
            this.textBoxHD_Max2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Max2.StyleName = "";
            // 
            // textBoxHD_Mean2
            // 
            this.textBoxHD_Mean2.Name = "textBoxHD_Mean2";
            this.textBoxHD_Mean2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.0499999523162842), Telerik.Reporting.Drawing.Unit.Cm(0.6999996900558472));
            this.textBoxHD_Mean2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Mean2.Style.Font.Bold = true;
            this.textBoxHD_Mean2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Mean2.StyleName = "";
            // 
            // textBoxHD_Spread2
            // 
            this.textBoxHD_Spread2.Name = "textBoxHD_Spread2";
            this.textBoxHD_Spread2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475), Telerik.Reporting.Drawing.Unit.Cm(0.6999996900558472));
            this.textBoxHD_Spread2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Spread2.Style.Font.Bold = true;
            this.textBoxHD_Spread2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Spread2.StyleName = "";
            // 
            // textBoxHD_Opt2
            // 
            this.textBoxHD_Opt2.Name = "textBoxHD_Opt2";
            this.textBoxHD_Opt2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.6999996900558472));
            this.textBoxHD_Opt2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Opt2.Style.Font.Bold = true;
            this.textBoxHD_Opt2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Opt2.StyleName = "";
            // 
            // textBoxHD_AboveHighHigh2
            // 
            this.textBoxHD_AboveHighHigh2.Name = "textBoxHD_AboveHighHigh2";
            this.textBoxHD_AboveHighHigh2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.6999996900558472));
            this.textBoxHD_AboveHighHigh2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_AboveHighHigh2.Style.Font.Bold = true;
            this.textBoxHD_AboveHighHigh2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_AboveHighHigh2.StyleName = "";
            // 
            // textBoxHD_AboveHigh2
            // 
            this.textBoxHD_AboveHigh2.Name = "textBoxHD_AboveHigh2";
            this.textBoxHD_AboveHigh2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.6999996900558472));
            this.textBoxHD_AboveHigh2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_AboveHigh2.Style.Font.Bold = true;
            this.textBoxHD_AboveHigh2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_AboveHigh2.StyleName = "";
            // 
            // textBoxHD_BelowLowLow2
            // 
            this.textBoxHD_BelowLowLow2.Name = "textBoxHD_BelowLowLow2";
            this.textBoxHD_BelowLowLow2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.6999996900558472));
            this.textBoxHD_BelowLowLow2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_BelowLowLow2.Style.Font.Bold = true;
            this.textBoxHD_BelowLowLow2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_BelowLowLow2.StyleName = "";
            // 
            // textBoxHD_BelowLow2
            // 
            this.textBoxHD_BelowLow2.Name = "textBoxHD_BelowLow2";
            this.textBoxHD_BelowLow2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1D), Telerik.Reporting.Drawing.Unit.Cm(0.6999996900558472));
            this.textBoxHD_BelowLow2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_BelowLow2.Style.Font.Bold = true;
            this.textBoxHD_BelowLow2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_BelowLow2.StyleName = "";
            // 
            // textBoxChannelParam2
            // 
            this.textBoxChannelParam2.Name = "textBoxChannelParam2";
            this.textBoxChannelParam2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(9.649999618530273), Telerik.Reporting.Drawing.Unit.Cm(0.7000000476837158));
            this.textBoxChannelParam2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxChannelParam2.Style.Font.Bold = true;
            this.textBoxChannelParam2.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxChannelParam2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxChannelParam2.StyleName = "";
            this.textBoxChannelParam2.Value = "";
            // 
            // textBoxSensorType
            // 
            this.textBoxSensorType.Name = "textBoxSensorType";
            this.textBoxSensorType.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(24.299999237060547), Telerik.Reporting.Drawing.Unit.Cm(0.7000000476837158));
            this.textBoxSensorType.Style.BackgroundColor = System.Drawing.Color.Silver;
            this.textBoxSensorType.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxSensorType.Style.Font.Bold = true;
            this.textBoxSensorType.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxSensorType.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxSensorType.StyleName = "";
            this.textBoxSensorType.Value = "";
            // 
            // textBoxHD_SensorName2
            // 
            this.textBoxHD_SensorName2.Name = "textBoxHD_SensorName2";
            this.textBoxHD_SensorName2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.299999713897705), Telerik.Reporting.Drawing.Unit.Cm(1.3999998569488525));
            this.textBoxHD_SensorName2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_SensorName2.Style.Font.Bold = true;
            this.textBoxHD_SensorName2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_SensorName2.StyleName = "";
            this.textBoxHD_SensorName2.Value = "";
            // 
            // textBoxHD_ID2
            // 
            this.textBoxHD_ID2.Name = "textBoxHD_ID2";
            this.textBoxHD_ID2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071), Telerik.Reporting.Drawing.Unit.Cm(1.399999976158142));
            this.textBoxHD_ID2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_ID2.Style.Font.Bold = true;
            this.textBoxHD_ID2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_ID2.StyleName = "";
            this.textBoxHD_ID2.Value = "";
            // 
            // textBoxHD_Min3
            // 
            this.textBoxHD_Min3.Name = "textBoxHD_Min3";
            this.textBoxHD_Min3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.6999997496604919));
            this.textBoxHD_Min3.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Min3.Style.Font.Bold = true;
            this.textBoxHD_Min3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Min3.StyleName = "";
            // 
            // textBoxHD_Max3
            // 
            this.textBoxHD_Max3.Name = "textBoxHD_Max3";
            this.textBoxHD_Max3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.6999997496604919));
            this.textBoxHD_Max3.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Max3.Style.Font.Bold = true;
            this.textBoxHD_Max3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Max3.StyleName = "";
            // 
            // textBoxHD_Mean3
            // 
            this.textBoxHD_Mean3.Name = "textBoxHD_Mean3";
            this.textBoxHD_Mean3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.6999997496604919));
            this.textBoxHD_Mean3.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Mean3.Style.Font.Bold = true;
            this.textBoxHD_Mean3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Mean3.StyleName = "";
            // 
            // textBoxHD_Spread3
            // 
            this.textBoxHD_Spread3.Name = "textBoxHD_Spread3";
            this.textBoxHD_Spread3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475), Telerik.Reporting.Drawing.Unit.Cm(0.6999997496604919));
            this.textBoxHD_Spread3.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Spread3.Style.Font.Bold = true;
            this.textBoxHD_Spread3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Spread3.StyleName = "";
            // 
            // textBoxHD_Opt3
            // 
            this.textBoxHD_Opt3.Name = "textBoxHD_Opt3";
            this.textBoxHD_Opt3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475), Telerik.Reporting.Drawing.Unit.Cm(0.6999997496604919));
            this.textBoxHD_Opt3.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Opt3.Style.Font.Bold = true;
            this.textBoxHD_Opt3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Opt3.StyleName = "";
            // 
            // textBoxHD_AboveHighHigh3
            // 
            this.textBoxHD_AboveHighHigh3.Name = "textBoxHD_AboveHighHigh3";
            this.textBoxHD_AboveHighHigh3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.6999997496604919));
            this.textBoxHD_AboveHighHigh3.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_AboveHighHigh3.Style.Font.Bold = true;
            this.textBoxHD_AboveHighHigh3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_AboveHighHigh3.StyleName = "";
            // 
            // textBoxHD_AboveHigh3
            // 
            this.textBoxHD_AboveHigh3.Name = "textBoxHD_AboveHigh3";
            this.textBoxHD_AboveHigh3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.6999997496604919));
            this.textBoxHD_AboveHigh3.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_AboveHigh3.Style.Font.Bold = true;
            this.textBoxHD_AboveHigh3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_AboveHigh3.StyleName = "";
            // 
            // textBoxHD_BelowLowLow3
            // 
            this.textBoxHD_BelowLowLow3.Name = "textBoxHD_BelowLowLow3";
            this.textBoxHD_BelowLowLow3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.6999997496604919));
            this.textBoxHD_BelowLowLow3.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_BelowLowLow3.Style.Font.Bold = true;
            this.textBoxHD_BelowLowLow3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_BelowLowLow3.StyleName = "";
            // 
            // textBoxHD_BelowLow3
            // 
            this.textBoxHD_BelowLow3.Name = "textBoxHD_BelowLow3";
            this.textBoxHD_BelowLow3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.6999997496604919));
            this.textBoxHD_BelowLow3.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_BelowLow3.Style.Font.Bold = true;
            this.textBoxHD_BelowLow3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_BelowLow3.StyleName = "";
            // 
            // textBoxChannelParam3
            // 
            this.textBoxChannelParam3.Name = "textBoxChannelParam3";
            this.textBoxChannelParam3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(9.899998664855957), Telerik.Reporting.Drawing.Unit.Cm(0.7000001072883606));
            this.textBoxChannelParam3.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxChannelParam3.Style.Font.Bold = true;
            this.textBoxChannelParam3.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxChannelParam3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxChannelParam3.StyleName = "";
            // 
            // textBoxHD_Min4
            // 
            this.textBoxHD_Min4.Name = "textBoxHD_Min4";
            this.textBoxHD_Min4.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.6999997496604919));
            this.textBoxHD_Min4.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Min4.Style.Font.Bold = true;
            this.textBoxHD_Min4.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Min4.StyleName = "";
            // 
            // textBoxHD_Max4
            // 
            this.textBoxHD_Max4.Name = "textBoxHD_Max4";
            this.textBoxHD_Max4.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475), Telerik.Reporting.Drawing.Unit.Cm(0.6999997496604919));
            this.textBoxHD_Max4.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Max4.Style.Font.Bold = true;
            this.textBoxHD_Max4.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Max4.StyleName = "";
            // 
            // textBoxHD_Mean4
            // 
            this.textBoxHD_Mean4.Name = "textBoxHD_Mean4";
            this.textBoxHD_Mean4.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.6999997496604919));
            this.textBoxHD_Mean4.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Mean4.Style.Font.Bold = true;
            this.textBoxHD_Mean4.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Mean4.StyleName = "";
            // 
            // textBoxHD_Spread4
            // 
            this.textBoxHD_Spread4.Name = "textBoxHD_Spread4";
            this.textBoxHD_Spread4.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.6999997496604919));
            this.textBoxHD_Spread4.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Spread4.Style.Font.Bold = true;
            this.textBoxHD_Spread4.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Spread4.StyleName = "";
            // 
            // textBoxHD_Opt4
            // 
            this.textBoxHD_Opt4.Name = "textBoxHD_Opt4";
            this.textBoxHD_Opt4.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.6999997496604919));
            this.textBoxHD_Opt4.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Opt4.Style.Font.Bold = true;
            this.textBoxHD_Opt4.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Opt4.StyleName = "";
            // 
            // textBoxHD_AboveHighHigh4
            // 
            this.textBoxHD_AboveHighHigh4.Name = "textBoxHD_AboveHighHigh4";
            this.textBoxHD_AboveHighHigh4.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.6999997496604919));
            this.textBoxHD_AboveHighHigh4.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_AboveHighHigh4.Style.Font.Bold = true;
            this.textBoxHD_AboveHighHigh4.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_AboveHighHigh4.StyleName = "";
            // 
            // textBoxHD_AboveHigh4
            // 
            this.textBoxHD_AboveHigh4.Name = "textBoxHD_AboveHigh4";
            this.textBoxHD_AboveHigh4.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.6999997496604919));
            this.textBoxHD_AboveHigh4.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_AboveHigh4.Style.Font.Bold = true;
            this.textBoxHD_AboveHigh4.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_AboveHigh4.StyleName = "";
            // 
            // textBoxHD_BelowLowLow4
            // 
            this.textBoxHD_BelowLowLow4.Name = "textBoxHD_BelowLowLow4";
            this.textBoxHD_BelowLowLow4.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.6999997496604919));
            this.textBoxHD_BelowLowLow4.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_BelowLowLow4.Style.Font.Bold = true;
            this.textBoxHD_BelowLowLow4.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_BelowLowLow4.StyleName = "";
            // 
            // textBoxHD_BelowLow4
            // 
            this.textBoxHD_BelowLow4.Name = "textBoxHD_BelowLow4";
            this.textBoxHD_BelowLow4.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.6999997496604919));
            this.textBoxHD_BelowLow4.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_BelowLow4.Style.Font.Bold = true;
            this.textBoxHD_BelowLow4.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_BelowLow4.StyleName = "";
            // 
            // textBoxChannelParam4
            // 
            this.textBoxChannelParam4.Name = "textBoxChannelParam4";
            this.textBoxChannelParam4.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(9.90000057220459), Telerik.Reporting.Drawing.Unit.Cm(0.7000001072883606));
            this.textBoxChannelParam4.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxChannelParam4.Style.Font.Bold = true;
            this.textBoxChannelParam4.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxChannelParam4.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxChannelParam4.StyleName = "";
            // 
            // textBoxSensorType2
            // 
            this.textBoxSensorType2.Name = "textBoxSensorType2";
            this.textBoxSensorType2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(24.79999351501465), Telerik.Reporting.Drawing.Unit.Cm(0.7000001072883606));
            this.textBoxSensorType2.Style.BackgroundColor = System.Drawing.Color.Silver;
            this.textBoxSensorType2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxSensorType2.Style.Font.Bold = true;
            this.textBoxSensorType2.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxSensorType2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxSensorType2.StyleName = "";
            this.textBoxSensorType2.Value = "";
            // 
            // textBoxHD_SensorName_AlarmLimits
            // 
            this.textBoxHD_SensorName_AlarmLimits.Name = "textBoxHD_SensorName_AlarmLimits";
            this.textBoxHD_SensorName_AlarmLimits.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.299999237060547), Telerik.Reporting.Drawing.Unit.Cm(1.60854172706604));
            this.textBoxHD_SensorName_AlarmLimits.Style.Font.Bold = true;
            this.textBoxHD_SensorName_AlarmLimits.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBoxHD_SensorName_AlarmLimits.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_SensorName_AlarmLimits.StyleName = "";
            // 
            // textBoxHD_SensorID
            // 
            this.textBoxHD_SensorID.Name = "textBoxHD_SensorID";
            this.textBoxHD_SensorID.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(1.60854172706604));
            this.textBoxHD_SensorID.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_SensorID.Style.Font.Bold = true;
            this.textBoxHD_SensorID.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBoxHD_SensorID.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_SensorID.StyleName = "";
            // 
            // textBoxHD_HighHigh1
            // 
            this.textBoxHD_HighHigh1.Name = "textBoxHD_HighHigh1";
            this.textBoxHD_HighHigh1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.6085416674613953));
            this.textBoxHD_HighHigh1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_HighHigh1.Style.Font.Bold = true;
            this.textBoxHD_HighHigh1.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBoxHD_HighHigh1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_HighHigh1.Value = "";
            // 
            // textBoxHD_High1
            // 
            this.textBoxHD_High1.Name = "textBoxHD_High1";
            this.textBoxHD_High1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.6085416674613953));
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
            this.textBoxHD_LowLow1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.6085416674613953));
            this.textBoxHD_LowLow1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_LowLow1.Style.Font.Bold = true;
            this.textBoxHD_LowLow1.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBoxHD_LowLow1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_LowLow1.Value = "";
            // 
            // textBoxHD_Low1
            // 
            this.textBoxHD_Low1.Name = "textBoxHD_Low1";
            this.textBoxHD_Low1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.6085416674613953));
            this.textBoxHD_Low1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Low1.Style.Font.Bold = true;
            this.textBoxHD_Low1.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBoxHD_Low1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Low1.Value = "";
            // 
            // textBoxChannelParam1_AlarmLimits
            // 
            this.textBoxChannelParam1_AlarmLimits.Name = "textBoxChannelParam1_AlarmLimits";
            this.textBoxChannelParam1_AlarmLimits.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.400000095367432), Telerik.Reporting.Drawing.Unit.Cm(1D));
            this.textBoxChannelParam1_AlarmLimits.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxChannelParam1_AlarmLimits.Style.Font.Bold = true;
            this.textBoxChannelParam1_AlarmLimits.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBoxChannelParam1_AlarmLimits.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxChannelParam1_AlarmLimits.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxChannelParam1_AlarmLimits.StyleName = "";
            // 
            // textBoxHD_HighHigh2
            // 
            this.textBoxHD_HighHigh2.Name = "textBoxHD_HighHigh2";
            this.textBoxHD_HighHigh2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.6085416674613953));
            this.textBoxHD_HighHigh2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_HighHigh2.Style.Font.Bold = true;
            this.textBoxHD_HighHigh2.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBoxHD_HighHigh2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_HighHigh2.StyleName = "";
            // 
            // textBoxHD_High2
            // 
            this.textBoxHD_High2.Name = "textBoxHD_High2";
            this.textBoxHD_High2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.6085416674613953));
            this.textBoxHD_High2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_High2.Style.Font.Bold = true;
            this.textBoxHD_High2.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBoxHD_High2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_High2.StyleName = "";
            // 
            // textBoxHD_LowLow2
            // 
            this.textBoxHD_LowLow2.Name = "textBoxHD_LowLow2";
            this.textBoxHD_LowLow2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.6085416674613953));
            this.textBoxHD_LowLow2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_LowLow2.Style.Font.Bold = true;
            this.textBoxHD_LowLow2.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBoxHD_LowLow2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_LowLow2.StyleName = "";
            // 
            // textBoxHD_Low2
            // 
            this.textBoxHD_Low2.Name = "textBoxHD_Low2";
            this.textBoxHD_Low2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.6085416674613953));
            this.textBoxHD_Low2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Low2.Style.Font.Bold = true;
            this.textBoxHD_Low2.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBoxHD_Low2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Low2.StyleName = "";
            // 
            // textBoxChannelParam2_AlarmLimits
            // 
            this.textBoxChannelParam2_AlarmLimits.Name = "textBoxChannelParam2_AlarmLimits";
            this.textBoxChannelParam2_AlarmLimits.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.400000095367432), Telerik.Reporting.Drawing.Unit.Cm(1D));
            this.textBoxChannelParam2_AlarmLimits.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxChannelParam2_AlarmLimits.Style.Font.Bold = true;
            this.textBoxChannelParam2_AlarmLimits.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBoxChannelParam2_AlarmLimits.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxChannelParam2_AlarmLimits.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxChannelParam2_AlarmLimits.StyleName = "";
            // 
            // textBoxHD_HighHigh3
            // 
            this.textBoxHD_HighHigh3.Name = "textBoxHD_HighHigh3";
            this.textBoxHD_HighHigh3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.6085416674613953));
            this.textBoxHD_HighHigh3.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_HighHigh3.Style.Font.Bold = true;
            this.textBoxHD_HighHigh3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_HighHigh3.StyleName = "";
            // 
            // textBoxHD_High3
            // 
            this.textBoxHD_High3.Name = "textBoxHD_High3";
            this.textBoxHD_High3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.6085416674613953));
            this.textBoxHD_High3.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_High3.Style.Font.Bold = true;
            this.textBoxHD_High3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_High3.StyleName = "";
            // 
            // textBoxHD_LowLow3
            // 
            this.textBoxHD_LowLow3.Name = "textBoxHD_LowLow3";
            this.textBoxHD_LowLow3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.6085416674613953));
            this.textBoxHD_LowLow3.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_LowLow3.Style.Font.Bold = true;
            this.textBoxHD_LowLow3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_LowLow3.StyleName = "";
            // 
            // textBoxHD_Low3
            // 
            this.textBoxHD_Low3.Name = "textBoxHD_Low3";
            this.textBoxHD_Low3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.6085416674613953));
            this.textBoxHD_Low3.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Low3.Style.Font.Bold = true;
            this.textBoxHD_Low3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Low3.StyleName = "";
            // 
            // textBoxChannelParam3_AlarmLimits
            // 
            this.textBoxChannelParam3_AlarmLimits.Name = "textBoxChannelParam3_AlarmLimits";
            this.textBoxChannelParam3_AlarmLimits.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.400000095367432), Telerik.Reporting.Drawing.Unit.Cm(1D));
            this.textBoxChannelParam3_AlarmLimits.Style.Font.Bold = true;
            this.textBoxChannelParam3_AlarmLimits.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxChannelParam3_AlarmLimits.StyleName = "";
            // 
            // textBoxHD_HighHigh4
            // 
            this.textBoxHD_HighHigh4.Name = "textBoxHD_HighHigh4";
            this.textBoxHD_HighHigh4.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475), Telerik.Reporting.Drawing.Unit.Cm(0.6085416674613953));
            this.textBoxHD_HighHigh4.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_HighHigh4.Style.Font.Bold = true;
            this.textBoxHD_HighHigh4.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_HighHigh4.StyleName = "";
            // 
            // textBoxHD_High4
            // 
            this.textBoxHD_High4.Name = "textBoxHD_High4";
            this.textBoxHD_High4.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475), Telerik.Reporting.Drawing.Unit.Cm(0.6085416674613953));
            this.textBoxHD_High4.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_High4.Style.Font.Bold = true;
            this.textBoxHD_High4.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_High4.StyleName = "";
            // 
            // textBoxHD_LowLow4
            // 
            this.textBoxHD_LowLow4.Name = "textBoxHD_LowLow4";
            this.textBoxHD_LowLow4.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475), Telerik.Reporting.Drawing.Unit.Cm(0.6085416674613953));
            this.textBoxHD_LowLow4.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_LowLow4.Style.Font.Bold = true;
            this.textBoxHD_LowLow4.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_LowLow4.StyleName = "";
            // 
            // textBoxHD_Low4
            // 
            this.textBoxHD_Low4.Name = "textBoxHD_Low4";
            this.textBoxHD_Low4.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.6085416674613953));
            this.textBoxHD_Low4.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Low4.Style.Font.Bold = true;
            this.textBoxHD_Low4.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Low4.StyleName = "";
            // 
            // textBoxChannelParam4_AlarmLimits
            // 
            this.textBoxChannelParam4_AlarmLimits.Name = "textBoxChannelParam4_AlarmLimits";
            this.textBoxChannelParam4_AlarmLimits.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.40000057220459), Telerik.Reporting.Drawing.Unit.Cm(1D));
            this.textBoxChannelParam4_AlarmLimits.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxChannelParam4_AlarmLimits.Style.Font.Bold = true;
            this.textBoxChannelParam4_AlarmLimits.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxChannelParam4_AlarmLimits.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxChannelParam4_AlarmLimits.StyleName = "";
            // 
            // textBoxSensorType_AlarmLimits
            // 
            this.textBoxSensorType_AlarmLimits.Name = "textBoxSensorType_AlarmLimits";
            this.textBoxSensorType_AlarmLimits.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(23.000001907348633), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071));
            this.textBoxSensorType_AlarmLimits.Style.BackgroundColor = System.Drawing.Color.Silver;
            this.textBoxSensorType_AlarmLimits.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxSensorType_AlarmLimits.Style.Font.Bold = true;
            this.textBoxSensorType_AlarmLimits.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxSensorType_AlarmLimits.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxSensorType_AlarmLimits.StyleName = "";
            // 
            // detail
            // 
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Cm(9.100000381469727);
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.table1,
            this.table2,
            this.tableAlarm});
            this.detail.Name = "detail";
            // 
            // table1
            // 
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(4.30000114440918)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(0.6999995112419128)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.0499999523162842)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.0499999523162842)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.0499999523162842)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.0999997854232788)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(0.9999996423721313)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.0499999523162842)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.0499999523162842)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.0499999523162842)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.0999997854232788)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(0.9999996423721313)));
            this.table1.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.7000000476837158)));
            this.table1.Body.SetCellContent(0, 3, this.textBox8);
            this.table1.Body.SetCellContent(0, 2, this.textBox12);
            this.table1.Body.SetCellContent(0, 0, this.textBox13);
            this.table1.Body.SetCellContent(0, 1, this.textBox16);
            this.table1.Body.SetCellContent(0, 5, this.textBox2);
            this.table1.Body.SetCellContent(0, 4, this.textBox4);
            this.table1.Body.SetCellContent(0, 11, this.textBox5);
            this.table1.Body.SetCellContent(0, 12, this.textBox1);
            this.table1.Body.SetCellContent(0, 13, this.textBox3);
            this.table1.Body.SetCellContent(0, 14, this.textBox6);
            this.table1.Body.SetCellContent(0, 10, this.textBox20);
            this.table1.Body.SetCellContent(0, 19, this.textBox21);
            this.table1.Body.SetCellContent(0, 9, this.textBox9);
            this.table1.Body.SetCellContent(0, 8, this.textBox11);
            this.table1.Body.SetCellContent(0, 7, this.textBox15);
            this.table1.Body.SetCellContent(0, 6, this.textBox18);
            this.table1.Body.SetCellContent(0, 18, this.textBox14);
            this.table1.Body.SetCellContent(0, 17, this.textBox22);
            this.table1.Body.SetCellContent(0, 16, this.textBox17);
            this.table1.Body.SetCellContent(0, 15, this.textBox26);
            tableGroup3.Name = "group";
            tableGroup3.ReportItem = this.textBoxHD_SensorName;
            tableGroup2.ChildGroups.Add(tableGroup3);
            tableGroup2.Name = "group11";
            tableGroup5.Name = "group3";
            tableGroup5.ReportItem = this.textBoxHD_ID;
            tableGroup4.ChildGroups.Add(tableGroup5);
            tableGroup4.Name = "group12";
            tableGroup8.Name = "group1";
            tableGroup8.ReportItem = this.textBoxHD_Min1;
            tableGroup9.Name = "tableGroup1";
            tableGroup9.ReportItem = this.textBoxHD_Max1;
            tableGroup10.Name = "group6";
            tableGroup10.ReportItem = this.textBoxHD_Mean1;
            tableGroup11.Name = "group5";
            tableGroup11.ReportItem = this.textBoxHD_Spread1;
            tableGroup12.Name = "group40";
            tableGroup12.ReportItem = this.textBoxHD_Opt1;
            tableGroup13.Name = "group23";
            tableGroup13.ReportItem = this.textBoxHD_AboveHighHigh1;
            tableGroup14.Name = "group21";
            tableGroup14.ReportItem = this.textBoxHD_AboveHigh1;
            tableGroup15.Name = "group9";
            tableGroup15.ReportItem = this.textBoxHD_BelowLowLow1;
            tableGroup16.Name = "columnGroup2";
            tableGroup16.ReportItem = this.textBoxHD_BelowLow1;
            tableGroup7.ChildGroups.Add(tableGroup8);
            tableGroup7.ChildGroups.Add(tableGroup9);
            tableGroup7.ChildGroups.Add(tableGroup10);
            tableGroup7.ChildGroups.Add(tableGroup11);
            tableGroup7.ChildGroups.Add(tableGroup12);
            tableGroup7.ChildGroups.Add(tableGroup13);
            tableGroup7.ChildGroups.Add(tableGroup14);
            tableGroup7.ChildGroups.Add(tableGroup15);
            tableGroup7.ChildGroups.Add(tableGroup16);
            tableGroup7.Name = "channel";
            tableGroup7.ReportItem = this.textBoxChannelParam1;
            tableGroup6.ChildGroups.Add(tableGroup7);
            tableGroup6.Name = "group13";
            tableGroup19.Name = "group2";
            tableGroup19.ReportItem = this.textBoxHD_Min2;
            tableGroup20.Name = "group4";
            tableGroup20.ReportItem = this.textBoxHD_Max2;
            tableGroup21.Name = "group8";
            tableGroup21.ReportItem = this.textBoxHD_Mean2;
            tableGroup22.Name = "group7";
            tableGroup22.ReportItem = this.textBoxHD_Spread2;
            tableGroup23.Name = "group46";
            tableGroup23.ReportItem = this.textBoxHD_Opt2;
            tableGroup24.Name = "group44";
            tableGroup24.ReportItem = this.textBoxHD_AboveHighHigh2;
            tableGroup25.Name = "group43";
            tableGroup25.ReportItem = this.textBoxHD_AboveHigh2;
            tableGroup26.Name = "group41";
            tableGroup26.ReportItem = this.textBoxHD_BelowLowLow2;
            tableGroup27.Name = "columnGroup3";
            tableGroup27.ReportItem = this.textBoxHD_BelowLow2;
            tableGroup18.ChildGroups.Add(tableGroup19);
            tableGroup18.ChildGroups.Add(tableGroup20);
            tableGroup18.ChildGroups.Add(tableGroup21);
            tableGroup18.ChildGroups.Add(tableGroup22);
            tableGroup18.ChildGroups.Add(tableGroup23);
            tableGroup18.ChildGroups.Add(tableGroup24);
            tableGroup18.ChildGroups.Add(tableGroup25);
            tableGroup18.ChildGroups.Add(tableGroup26);
            tableGroup18.ChildGroups.Add(tableGroup27);
            tableGroup18.Name = "columnGroup";
            tableGroup18.ReportItem = this.textBoxChannelParam2;
            tableGroup17.ChildGroups.Add(tableGroup18);
            tableGroup17.Name = "group14";
            tableGroup1.ChildGroups.Add(tableGroup2);
            tableGroup1.ChildGroups.Add(tableGroup4);
            tableGroup1.ChildGroups.Add(tableGroup6);
            tableGroup1.ChildGroups.Add(tableGroup17);
            tableGroup1.Name = "channelType";
            tableGroup1.ReportItem = this.textBoxSensorType;
            this.table1.ColumnGroups.Add(tableGroup1);
            this.table1.ColumnHeadersPrintOnEveryPage = true;
            this.table1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox8,
            this.textBox12,
            this.textBox13,
            this.textBox16,
            this.textBox2,
            this.textBox4,
            this.textBox5,
            this.textBox1,
            this.textBox3,
            this.textBox6,
            this.textBox20,
            this.textBox21,
            this.textBox9,
            this.textBox11,
            this.textBox15,
            this.textBox18,
            this.textBox14,
            this.textBox22,
            this.textBox17,
            this.textBox26,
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
            this.textBoxHD_BelowLow1,
            this.textBoxChannelParam2,
            this.textBoxHD_Min2,
            this.textBoxHD_Max2,
            this.textBoxHD_Mean2,
            this.textBoxHD_Spread2,
            this.textBoxHD_Opt2,
            this.textBoxHD_AboveHighHigh2,
            this.textBoxHD_AboveHigh2,
            this.textBoxHD_BelowLowLow2,
            this.textBoxHD_BelowLow2});
            this.table1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.0001000221527647227), Telerik.Reporting.Drawing.Unit.Cm(0.0001000221527647227));
            this.table1.Name = "table1";
            tableGroup28.Groupings.Add(new Telerik.Reporting.Grouping(null));
            tableGroup28.Name = "detailTableGroup";
            this.table1.RowGroups.Add(tableGroup28);
            this.table1.RowHeadersPrintOnEveryPage = true;
            this.table1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(24.299999237060547), Telerik.Reporting.Drawing.Unit.Cm(2.799999713897705));
            this.table1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.table1.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.table1.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.table1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // textBox8
            // 
            this.textBox8.Name = "textBox8";
            this.textBox8.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.0499999523162842), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071));
            this.textBox8.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox8.Style.Font.Bold = false;
            this.textBox8.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox8.Value = "=Fields.Max1";
            // 
            // textBox12
            // 
            this.textBox12.Name = "textBox12";
            this.textBox12.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.0499999523162842), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071));
            this.textBox12.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox12.Style.Font.Bold = false;
            this.textBox12.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox12.StyleName = "";
            this.textBox12.Value = "=Fields.Min1";
            // 
            // textBox13
            // 
            this.textBox13.Name = "textBox13";
            this.textBox13.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.299999713897705), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071));
            this.textBox13.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox13.Style.Font.Bold = false;
            this.textBox13.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox13.StyleName = "";
            this.textBox13.Value = "=Fields.SensorName";
            // 
            // textBox16
            // 
            this.textBox16.Name = "textBox16";
            this.textBox16.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071));
            this.textBox16.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox16.Style.Font.Bold = false;
            this.textBox16.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox16.StyleName = "";
            this.textBox16.Value = "=Fields.ID";
            // 
            // textBox2
            // 
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071));
            this.textBox2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox2.Style.Font.Bold = false;
            this.textBox2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox2.StyleName = "";
            this.textBox2.Value = "=Fields.Spread1";
            // 
            // textBox4
            // 
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.0500000715255737), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071));
            this.textBox4.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox4.Style.Font.Bold = false;
            this.textBox4.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox4.StyleName = "";
            this.textBox4.Value = "=Fields.Mean1";
            // 
            // textBox5
            // 
            this.textBox5.Name = "textBox5";
            this.textBox5.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.0499999523162842), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071));
            this.textBox5.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox5.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox5.StyleName = "";
            this.textBox5.Value = "=Fields.Min2";
            // 
            // textBox1
            // 
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.0499999523162842), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071));
            this.textBox1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox1.Style.Font.Bold = false;
            this.textBox1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox1.Value = "=Fields.Max2";
            // 
            // textBox3
            // 
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.0499999523162842), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071));
            this.textBox3.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox3.Style.Font.Bold = false;
            this.textBox3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox3.StyleName = "";
            this.textBox3.Value = "=Fields.Mean2";
            // 
            // textBox6
            // 
            this.textBox6.Name = "textBox6";
            this.textBox6.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071));
            this.textBox6.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox6.Style.Font.Bold = false;
            this.textBox6.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox6.StyleName = "";
            this.textBox6.Value = "=Fields.Spread2";
            // 
            // textBox20
            // 
            this.textBox20.Name = "textBox20";
            this.textBox20.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(0.9999999403953552), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071));
            this.textBox20.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox20.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox20.StyleName = "";
            this.textBox20.Value = "=Fields.BelowLow1";
            // 
            // textBox21
            // 
            this.textBox21.Name = "textBox21";
            this.textBox21.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071));
            this.textBox21.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox21.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox21.StyleName = "";
            this.textBox21.Value = "=Fields.BelowLow2";
            // 
            // textBox9
            // 
            this.textBox9.Name = "textBox9";
            this.textBox9.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071));
            this.textBox9.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox9.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox9.StyleName = "";
            this.textBox9.Value = "=Fields.BelowLowLow1";
            // 
            // textBox11
            // 
            this.textBox11.Name = "textBox11";
            this.textBox11.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071));
            this.textBox11.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox11.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox11.StyleName = "";
            this.textBox11.Value = "=Fields.AboveHigh1";
            // 
            // textBox15
            // 
            this.textBox15.Name = "textBox15";
            this.textBox15.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071));
            this.textBox15.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox15.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox15.StyleName = "";
            this.textBox15.Value = "=Fields.AboveHighHigh1";
            // 
            // textBox18
            // 
            this.textBox18.Name = "textBox18";
            this.textBox18.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071));
            this.textBox18.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox18.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox18.StyleName = "";
            this.textBox18.Value = "=Fields.Opt1";
            // 
            // textBox14
            // 
            this.textBox14.Name = "textBox14";
            this.textBox14.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.7000000476837158));
            this.textBox14.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox14.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox14.StyleName = "";
            this.textBox14.Value = "=Fields.BelowLowLow2";
            // 
            // textBox22
            // 
            this.textBox22.Name = "textBox22";
            this.textBox22.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.7000000476837158));
            this.textBox22.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox22.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox22.StyleName = "";
            this.textBox22.Value = "=Fields.AboveHigh2";
            // 
            // textBox17
            // 
            this.textBox17.Name = "textBox17";
            this.textBox17.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.7000000476837158));
            this.textBox17.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox17.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox17.StyleName = "";
            this.textBox17.Value = "=Fields.AboveHighHigh2";
            // 
            // textBox26
            // 
            this.textBox26.Name = "textBox26";
            this.textBox26.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.7000000476837158));
            this.textBox26.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox26.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox26.StyleName = "";
            this.textBox26.Value = "=Fields.Opt2";
            // 
            // table2
            // 
            this.table2.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(4.299997329711914)));
            this.table2.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(0.6999987959861755)));
            this.table2.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858)));
            this.table2.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858)));
            this.table2.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858)));
            this.table2.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858)));
            this.table2.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858)));
            this.table2.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858)));
            this.table2.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858)));
            this.table2.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858)));
            this.table2.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858)));
            this.table2.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.100000262260437)));
            this.table2.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475)));
            this.table2.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475)));
            this.table2.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475)));
            this.table2.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858)));
            this.table2.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858)));
            this.table2.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858)));
            this.table2.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475)));
            this.table2.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858)));
            this.table2.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.7000001072883606)));
            this.table2.Body.SetCellContent(0, 0, this.textBox19);
            this.table2.Body.SetCellContent(0, 1, this.textBox24);
            this.table2.Body.SetCellContent(0, 2, this.textBox28);
            this.table2.Body.SetCellContent(0, 3, this.textBox29);
            this.table2.Body.SetCellContent(0, 4, this.textBox30);
            this.table2.Body.SetCellContent(0, 5, this.textBox31);
            this.table2.Body.SetCellContent(0, 19, this.textBoxBelowLow4);
            this.table2.Body.SetCellContent(0, 6, this.textBox25);
            this.table2.Body.SetCellContent(0, 7, this.textBoxAboveHighHigh3);
            this.table2.Body.SetCellContent(0, 8, this.textBoxAboveHigh3);
            this.table2.Body.SetCellContent(0, 9, this.textBoxBelowLowLow3);
            this.table2.Body.SetCellContent(0, 18, this.textBox37);
            this.table2.Body.SetCellContent(0, 14, this.textBox39);
            this.table2.Body.SetCellContent(0, 13, this.textBox41);
            this.table2.Body.SetCellContent(0, 12, this.textBox43);
            this.table2.Body.SetCellContent(0, 11, this.textBox45);
            this.table2.Body.SetCellContent(0, 10, this.textBoxBelowLow3);
            this.table2.Body.SetCellContent(0, 17, this.textBox49);
            this.table2.Body.SetCellContent(0, 16, this.textBox51);
            this.table2.Body.SetCellContent(0, 15, this.textBox53);
            tableGroup31.Name = "group";
            tableGroup31.ReportItem = this.textBoxHD_SensorName2;
            tableGroup30.ChildGroups.Add(tableGroup31);
            tableGroup30.Name = "group11";
            tableGroup33.Name = "group3";
            tableGroup33.ReportItem = this.textBoxHD_ID2;
            tableGroup32.ChildGroups.Add(tableGroup33);
            tableGroup32.Name = "group12";
            tableGroup36.Name = "group16";
            tableGroup36.ReportItem = this.textBoxHD_Min3;
            tableGroup37.Name = "group17";
            tableGroup37.ReportItem = this.textBoxHD_Max3;
            tableGroup38.Name = "group10";
            tableGroup38.ReportItem = this.textBoxHD_Mean3;
            tableGroup39.Name = "group19";
            tableGroup39.ReportItem = this.textBoxHD_Spread3;
            tableGroup40.Name = "group48";
            tableGroup40.ReportItem = this.textBoxHD_Opt3;
            tableGroup41.Name = "group55";
            tableGroup41.ReportItem = this.textBoxHD_AboveHighHigh3;
            tableGroup42.Name = "group56";
            tableGroup42.ReportItem = this.textBoxHD_AboveHigh3;
            tableGroup43.Name = "group57";
            tableGroup43.ReportItem = this.textBoxHD_BelowLowLow3;
            tableGroup44.Name = "group35";
            tableGroup44.ReportItem = this.textBoxHD_BelowLow3;
            tableGroup35.ChildGroups.Add(tableGroup36);
            tableGroup35.ChildGroups.Add(tableGroup37);
            tableGroup35.ChildGroups.Add(tableGroup38);
            tableGroup35.ChildGroups.Add(tableGroup39);
            tableGroup35.ChildGroups.Add(tableGroup40);
            tableGroup35.ChildGroups.Add(tableGroup41);
            tableGroup35.ChildGroups.Add(tableGroup42);
            tableGroup35.ChildGroups.Add(tableGroup43);
            tableGroup35.ChildGroups.Add(tableGroup44);
            tableGroup35.Name = "group15";
            tableGroup35.ReportItem = this.textBoxChannelParam3;
            tableGroup46.Name = "group34";
            tableGroup46.ReportItem = this.textBoxHD_Min4;
            tableGroup47.Name = "group33";
            tableGroup47.ReportItem = this.textBoxHD_Max4;
            tableGroup48.Name = "group32";
            tableGroup48.ReportItem = this.textBoxHD_Mean4;
            tableGroup49.Name = "group24";
            tableGroup49.ReportItem = this.textBoxHD_Spread4;
            tableGroup50.Name = "group38";
            tableGroup50.ReportItem = this.textBoxHD_Opt4;
            tableGroup51.Name = "group37";
            tableGroup51.ReportItem = this.textBoxHD_AboveHighHigh4;
            tableGroup52.Name = "group36";
            tableGroup52.ReportItem = this.textBoxHD_AboveHigh4;
            tableGroup53.Name = "group22";
            tableGroup53.ReportItem = this.textBoxHD_BelowLowLow4;
            tableGroup54.Name = "columnGroup4";
            tableGroup54.ReportItem = this.textBoxHD_BelowLow4;
            tableGroup45.ChildGroups.Add(tableGroup46);
            tableGroup45.ChildGroups.Add(tableGroup47);
            tableGroup45.ChildGroups.Add(tableGroup48);
            tableGroup45.ChildGroups.Add(tableGroup49);
            tableGroup45.ChildGroups.Add(tableGroup50);
            tableGroup45.ChildGroups.Add(tableGroup51);
            tableGroup45.ChildGroups.Add(tableGroup52);
            tableGroup45.ChildGroups.Add(tableGroup53);
            tableGroup45.ChildGroups.Add(tableGroup54);
            tableGroup45.Name = "group51";
            tableGroup45.ReportItem = this.textBoxChannelParam4;
            tableGroup34.ChildGroups.Add(tableGroup35);
            tableGroup34.ChildGroups.Add(tableGroup45);
            tableGroup34.Name = "columnGroup1";
            tableGroup29.ChildGroups.Add(tableGroup30);
            tableGroup29.ChildGroups.Add(tableGroup32);
            tableGroup29.ChildGroups.Add(tableGroup34);
            tableGroup29.Name = "channelType";
            tableGroup29.ReportItem = this.textBoxSensorType2;
            this.table2.ColumnGroups.Add(tableGroup29);
            this.table2.ColumnHeadersPrintOnEveryPage = true;
            this.table2.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox19,
            this.textBox24,
            this.textBox28,
            this.textBox29,
            this.textBox30,
            this.textBox31,
            this.textBoxBelowLow4,
            this.textBox25,
            this.textBoxAboveHighHigh3,
            this.textBoxAboveHigh3,
            this.textBoxBelowLowLow3,
            this.textBox37,
            this.textBox39,
            this.textBox41,
            this.textBox43,
            this.textBox45,
            this.textBoxBelowLow3,
            this.textBox49,
            this.textBox51,
            this.textBox53,
            this.textBoxSensorType2,
            this.textBoxHD_SensorName2,
            this.textBoxHD_ID2,
            this.textBoxChannelParam3,
            this.textBoxHD_Min3,
            this.textBoxHD_Max3,
            this.textBoxHD_Mean3,
            this.textBoxHD_Spread3,
            this.textBoxHD_Opt3,
            this.textBoxHD_AboveHighHigh3,
            this.textBoxHD_AboveHigh3,
            this.textBoxHD_BelowLowLow3,
            this.textBoxHD_BelowLow3,
            this.textBoxChannelParam4,
            this.textBoxHD_Min4,
            this.textBoxHD_Max4,
            this.textBoxHD_Mean4,
            this.textBoxHD_Spread4,
            this.textBoxHD_Opt4,
            this.textBoxHD_AboveHighHigh4,
            this.textBoxHD_AboveHigh4,
            this.textBoxHD_BelowLowLow4,
            this.textBoxHD_BelowLow4});
            this.table2.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(3.200000047683716));
            this.table2.Name = "table2";
            tableGroup55.Groupings.Add(new Telerik.Reporting.Grouping(null));
            tableGroup55.Name = "detailTableGroup";
            this.table2.RowGroups.Add(tableGroup55);
            this.table2.RowHeadersPrintOnEveryPage = true;
            this.table2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(24.79999542236328), Telerik.Reporting.Drawing.Unit.Cm(2.799999952316284));
            this.table2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.table2.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.table2.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.table2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // textBox19
            // 
            this.textBox19.Name = "textBox19";
            this.textBox19.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.299999713897705), Telerik.Reporting.Drawing.Unit.Cm(0.7000000476837158));
            this.textBox19.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox19.Style.Font.Bold = false;
            this.textBox19.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox19.StyleName = "";
            this.textBox19.Value = "=Fields.SensorName";
            // 
            // textBox24
            // 
            this.textBox24.Name = "textBox24";
            this.textBox24.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071));
            this.textBox24.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox24.Style.Font.Bold = false;
            this.textBox24.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox24.StyleName = "";
            this.textBox24.Value = "=Fields.ID";
            // 
            // textBox28
            // 
            this.textBox28.Name = "textBox28";
            this.textBox28.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.7000000476837158));
            this.textBox28.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox28.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox28.StyleName = "";
            this.textBox28.Value = "=Fields.Min3";
            // 
            // textBox29
            // 
            this.textBox29.Name = "textBox29";
            this.textBox29.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.7000000476837158));
            this.textBox29.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox29.Style.Font.Bold = false;
            this.textBox29.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox29.Value = "=Fields.Max3";
            // 
            // textBox30
            // 
            this.textBox30.Name = "textBox30";
            this.textBox30.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.7000000476837158));
            this.textBox30.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox30.Style.Font.Bold = false;
            this.textBox30.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox30.StyleName = "";
            this.textBox30.Value = "=Fields.Mean3";
            // 
            // textBox31
            // 
            this.textBox31.Name = "textBox31";
            this.textBox31.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475), Telerik.Reporting.Drawing.Unit.Cm(0.7000000476837158));
            this.textBox31.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox31.Style.Font.Bold = false;
            this.textBox31.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox31.StyleName = "";
            this.textBox31.Value = "=Fields.Spread3";
            // 
            // textBoxBelowLow4
            // 
            this.textBoxBelowLow4.Name = "textBoxBelowLow4";
            this.textBoxBelowLow4.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.7000000476837158));
            this.textBoxBelowLow4.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxBelowLow4.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxBelowLow4.StyleName = "";
            this.textBoxBelowLow4.Value = "=Fields.BelowLow4";
            // 
            // textBox25
            // 
            this.textBox25.Name = "textBox25";
            this.textBox25.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475), Telerik.Reporting.Drawing.Unit.Cm(0.7000001072883606));
            this.textBox25.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox25.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox25.StyleName = "";
            this.textBox25.Value = "=Fields.Opt3";
            // 
            // textBoxAboveHighHigh3
            // 
            this.textBoxAboveHighHigh3.Name = "textBoxAboveHighHigh3";
            this.textBoxAboveHighHigh3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.7000001072883606));
            this.textBoxAboveHighHigh3.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxAboveHighHigh3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxAboveHighHigh3.StyleName = "";
            this.textBoxAboveHighHigh3.Value = "=Fields.AboveHighHigh3";
            // 
            // textBoxAboveHigh3
            // 
            this.textBoxAboveHigh3.Name = "textBoxAboveHigh3";
            this.textBoxAboveHigh3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.7000001072883606));
            this.textBoxAboveHigh3.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxAboveHigh3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxAboveHigh3.StyleName = "";
            this.textBoxAboveHigh3.Value = "=Fields.AboveHigh3";
            // 
            // textBoxBelowLowLow3
            // 
            this.textBoxBelowLowLow3.Name = "textBoxBelowLowLow3";
            this.textBoxBelowLowLow3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.7000001072883606));
            this.textBoxBelowLowLow3.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxBelowLowLow3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxBelowLowLow3.StyleName = "";
            this.textBoxBelowLowLow3.Value = "=Fields.BelowLowLow3";
            // 
            // textBox37
            // 
            this.textBox37.Name = "textBox37";
            this.textBox37.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.7000001072883606));
            this.textBox37.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox37.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox37.StyleName = "";
            this.textBox37.Value = "=Fields.BelowLowLow4";
            // 
            // textBox39
            // 
            this.textBox39.Name = "textBox39";
            this.textBox39.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.7000001072883606));
            this.textBox39.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox39.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox39.StyleName = "";
            this.textBox39.Value = "=Fields.Spread4";
            // 
            // textBox41
            // 
            this.textBox41.Name = "textBox41";
            this.textBox41.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.7000001072883606));
            this.textBox41.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox41.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox41.StyleName = "";
            this.textBox41.Value = "=Fields.Mean4";
            // 
            // textBox43
            // 
            this.textBox43.Name = "textBox43";
            this.textBox43.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475), Telerik.Reporting.Drawing.Unit.Cm(0.7000001072883606));
            this.textBox43.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox43.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox43.StyleName = "";
            this.textBox43.Value = "=Fields.Max4";
            // 
            // textBox45
            // 
            this.textBox45.Name = "textBox45";
            this.textBox45.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.7000001072883606));
            this.textBox45.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox45.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox45.StyleName = "";
            this.textBox45.Value = "=Fields.Min4";
            // 
            // textBoxBelowLow3
            // 
            this.textBoxBelowLow3.Name = "textBoxBelowLow3";
            this.textBoxBelowLow3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.7000001072883606));
            this.textBoxBelowLow3.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxBelowLow3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxBelowLow3.StyleName = "";
            this.textBoxBelowLow3.Value = "=Fields.BelowLow3";
            // 
            // textBox49
            // 
            this.textBox49.Name = "textBox49";
            this.textBox49.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.7000001072883606));
            this.textBox49.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox49.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox49.StyleName = "";
            this.textBox49.Value = "=Fields.AboveHigh4";
            // 
            // textBox51
            // 
            this.textBox51.Name = "textBox51";
            this.textBox51.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.7000001072883606));
            this.textBox51.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox51.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox51.StyleName = "";
            this.textBox51.Value = "=Fields.AboveHighHigh4";
            // 
            // textBox53
            // 
            this.textBox53.Name = "textBox53";
            this.textBox53.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.7000001072883606));
            this.textBox53.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox53.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox53.StyleName = "";
            this.textBox53.Value = "=Fields.Opt4";
            // 
            // tableAlarm
            // 
            this.tableAlarm.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(4.299999713897705)));
            this.tableAlarm.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475)));
            this.tableAlarm.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475)));
            this.tableAlarm.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475)));
            this.tableAlarm.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475)));
            this.tableAlarm.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475)));
            this.tableAlarm.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475)));
            this.tableAlarm.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475)));
            this.tableAlarm.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475)));
            this.tableAlarm.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475)));
            this.tableAlarm.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475)));
            this.tableAlarm.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475)));
            this.tableAlarm.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475)));
            this.tableAlarm.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475)));
            this.tableAlarm.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475)));
            this.tableAlarm.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475)));
            this.tableAlarm.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475)));
            this.tableAlarm.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475)));
            this.tableAlarm.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.4497916102409363)));
            this.tableAlarm.Body.SetCellContent(0, 2, this.textBoxHighHigh1);
            this.tableAlarm.Body.SetCellContent(0, 3, this.textBoxHigh1);
            this.tableAlarm.Body.SetCellContent(0, 4, this.textBoxLowLow1);
            this.tableAlarm.Body.SetCellContent(0, 5, this.textBoxLow1);
            this.tableAlarm.Body.SetCellContent(0, 1, this.textBoxSensorID);
            this.tableAlarm.Body.SetCellContent(0, 0, this.textBoxSensorName_AlarmLimits);
            this.tableAlarm.Body.SetCellContent(0, 6, this.textBoxHighHigh2);
            this.tableAlarm.Body.SetCellContent(0, 7, this.textBoxHigh2);
            this.tableAlarm.Body.SetCellContent(0, 8, this.textBoxLowLow2);
            this.tableAlarm.Body.SetCellContent(0, 9, this.textBoxLow2);
            this.tableAlarm.Body.SetCellContent(0, 10, this.textBoxHighHigh3);
            this.tableAlarm.Body.SetCellContent(0, 11, this.textBoxHigh3);
            this.tableAlarm.Body.SetCellContent(0, 12, this.textBoxLowLow3);
            this.tableAlarm.Body.SetCellContent(0, 13, this.textBoxLow3);
            this.tableAlarm.Body.SetCellContent(0, 14, this.textBoxHighHigh4);
            this.tableAlarm.Body.SetCellContent(0, 15, this.textBoxHigh4);
            this.tableAlarm.Body.SetCellContent(0, 16, this.textBoxLowLow4);
            this.tableAlarm.Body.SetCellContent(0, 17, this.textBoxLow4);
            tableGroup57.Name = "group17";
            tableGroup57.ReportItem = this.textBoxHD_SensorName_AlarmLimits;
            tableGroup58.Name = "group27";
            tableGroup58.ReportItem = this.textBoxHD_SensorID;
            tableGroup60.Name = "group18";
            tableGroup60.ReportItem = this.textBoxHD_HighHigh1;
            tableGroup61.Name = "group19";
            tableGroup61.ReportItem = this.textBoxHD_High1;
            tableGroup62.Name = "group20";
            tableGroup62.ReportItem = this.textBoxHD_LowLow1;
            tableGroup63.Name = "group25";
            tableGroup63.ReportItem = this.textBoxHD_Low1;
            tableGroup59.ChildGroups.Add(tableGroup60);
            tableGroup59.ChildGroups.Add(tableGroup61);
            tableGroup59.ChildGroups.Add(tableGroup62);
            tableGroup59.ChildGroups.Add(tableGroup63);
            tableGroup59.Name = "group29";
            tableGroup59.ReportItem = this.textBoxChannelParam1_AlarmLimits;
            tableGroup65.Name = "group15";
            tableGroup65.ReportItem = this.textBoxHD_HighHigh2;
            tableGroup66.Name = "group26";
            tableGroup66.ReportItem = this.textBoxHD_High2;
            tableGroup67.Name = "group28";
            tableGroup67.ReportItem = this.textBoxHD_LowLow2;
            tableGroup68.Name = "group30";
            tableGroup68.ReportItem = this.textBoxHD_Low2;
            tableGroup64.ChildGroups.Add(tableGroup65);
            tableGroup64.ChildGroups.Add(tableGroup66);
            tableGroup64.ChildGroups.Add(tableGroup67);
            tableGroup64.ChildGroups.Add(tableGroup68);
            tableGroup64.Name = "group31";
            tableGroup64.ReportItem = this.textBoxChannelParam2_AlarmLimits;
            tableGroup70.Name = "group39";
            tableGroup70.ReportItem = this.textBoxHD_HighHigh3;
            tableGroup71.Name = "group45";
            tableGroup71.ReportItem = this.textBoxHD_High3;
            tableGroup72.Name = "group71";
            tableGroup72.ReportItem = this.textBoxHD_LowLow3;
            tableGroup73.Name = "group73";
            tableGroup73.ReportItem = this.textBoxHD_Low3;
            tableGroup69.ChildGroups.Add(tableGroup70);
            tableGroup69.ChildGroups.Add(tableGroup71);
            tableGroup69.ChildGroups.Add(tableGroup72);
            tableGroup69.ChildGroups.Add(tableGroup73);
            tableGroup69.Name = "group42";
            tableGroup69.ReportItem = this.textBoxChannelParam3_AlarmLimits;
            tableGroup75.Name = "group60";
            tableGroup75.ReportItem = this.textBoxHD_HighHigh4;
            tableGroup76.Name = "group61";
            tableGroup76.ReportItem = this.textBoxHD_High4;
            tableGroup77.Name = "group62";
            tableGroup77.ReportItem = this.textBoxHD_LowLow4;
            tableGroup78.Name = "group63";
            tableGroup78.ReportItem = this.textBoxHD_Low4;
            tableGroup74.ChildGroups.Add(tableGroup75);
            tableGroup74.ChildGroups.Add(tableGroup76);
            tableGroup74.ChildGroups.Add(tableGroup77);
            tableGroup74.ChildGroups.Add(tableGroup78);
            tableGroup74.Name = "group49";
            tableGroup74.ReportItem = this.textBoxChannelParam4_AlarmLimits;
            tableGroup56.ChildGroups.Add(tableGroup57);
            tableGroup56.ChildGroups.Add(tableGroup58);
            tableGroup56.ChildGroups.Add(tableGroup59);
            tableGroup56.ChildGroups.Add(tableGroup64);
            tableGroup56.ChildGroups.Add(tableGroup69);
            tableGroup56.ChildGroups.Add(tableGroup74);
            tableGroup56.Name = "group13";
            tableGroup56.ReportItem = this.textBoxSensorType_AlarmLimits;
            this.tableAlarm.ColumnGroups.Add(tableGroup56);
            this.tableAlarm.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBoxHighHigh1,
            this.textBoxHigh1,
            this.textBoxLowLow1,
            this.textBoxLow1,
            this.textBoxSensorID,
            this.textBoxSensorName_AlarmLimits,
            this.textBoxHighHigh2,
            this.textBoxHigh2,
            this.textBoxLowLow2,
            this.textBoxLow2,
            this.textBoxHighHigh3,
            this.textBoxHigh3,
            this.textBoxLowLow3,
            this.textBoxLow3,
            this.textBoxHighHigh4,
            this.textBoxHigh4,
            this.textBoxLowLow4,
            this.textBoxLow4,
            this.textBoxSensorType_AlarmLimits,
            this.textBoxHD_SensorName_AlarmLimits,
            this.textBoxHD_SensorID,
            this.textBoxChannelParam1_AlarmLimits,
            this.textBoxHD_HighHigh1,
            this.textBoxHD_High1,
            this.textBoxHD_LowLow1,
            this.textBoxHD_Low1,
            this.textBoxChannelParam2_AlarmLimits,
            this.textBoxHD_HighHigh2,
            this.textBoxHD_High2,
            this.textBoxHD_LowLow2,
            this.textBoxHD_Low2,
            this.textBoxChannelParam3_AlarmLimits,
            this.textBoxHD_HighHigh3,
            this.textBoxHD_High3,
            this.textBoxHD_LowLow3,
            this.textBoxHD_Low3,
            this.textBoxChannelParam4_AlarmLimits,
            this.textBoxHD_HighHigh4,
            this.textBoxHD_High4,
            this.textBoxHD_LowLow4,
            this.textBoxHD_Low4});
            this.tableAlarm.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(6.299999713897705));
            this.tableAlarm.Name = "tableAlarm";
            tableGroup79.Groupings.Add(new Telerik.Reporting.Grouping(null));
            tableGroup79.Name = "detailTableGroup1";
            this.tableAlarm.RowGroups.Add(tableGroup79);
            this.tableAlarm.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(23D), Telerik.Reporting.Drawing.Unit.Cm(2.758333206176758));
            this.tableAlarm.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.tableAlarm.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            // 
            // textBoxHighHigh1
            // 
            this.textBoxHighHigh1.Name = "textBoxHighHigh1";
            this.textBoxHighHigh1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.4497915804386139));
            this.textBoxHighHigh1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHighHigh1.Style.Font.Bold = false;
            this.textBoxHighHigh1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHighHigh1.StyleName = "";
            this.textBoxHighHigh1.Value = "=Fields.HighHigh1";
            // 
            // textBoxHigh1
            // 
            this.textBoxHigh1.Name = "textBoxHigh1";
            this.textBoxHigh1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.4497915804386139));
            this.textBoxHigh1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHigh1.Style.Font.Bold = false;
            this.textBoxHigh1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHigh1.StyleName = "";
            this.textBoxHigh1.Value = "=Fields.High1";
            // 
            // textBoxLowLow1
            // 
            this.textBoxLowLow1.Name = "textBoxLowLow1";
            this.textBoxLowLow1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.4497915804386139));
            this.textBoxLowLow1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxLowLow1.Style.Font.Bold = false;
            this.textBoxLowLow1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxLowLow1.StyleName = "";
            this.textBoxLowLow1.Value = "=Fields.LowLow1";
            // 
            // textBoxLow1
            // 
            this.textBoxLow1.Name = "textBoxLow1";
            this.textBoxLow1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.4497915804386139));
            this.textBoxLow1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxLow1.Style.Font.Bold = false;
            this.textBoxLow1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxLow1.StyleName = "";
            this.textBoxLow1.Value = "=Fields.Low1";
            // 
            // textBoxSensorID
            // 
            this.textBoxSensorID.Name = "textBoxSensorID";
            this.textBoxSensorID.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475), Telerik.Reporting.Drawing.Unit.Cm(0.4497915804386139));
            this.textBoxSensorID.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxSensorID.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxSensorID.StyleName = "";
            this.textBoxSensorID.Value = "=Fields.SensorID";
            // 
            // textBoxSensorName_AlarmLimits
            // 
            this.textBoxSensorName_AlarmLimits.Name = "textBoxSensorName_AlarmLimits";
            this.textBoxSensorName_AlarmLimits.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.299999713897705), Telerik.Reporting.Drawing.Unit.Cm(0.4497915804386139));
            this.textBoxSensorName_AlarmLimits.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxSensorName_AlarmLimits.Style.Font.Bold = false;
            this.textBoxSensorName_AlarmLimits.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxSensorName_AlarmLimits.StyleName = "";
            this.textBoxSensorName_AlarmLimits.Value = "=Fields.SensorName";
            // 
            // textBoxHighHigh2
            // 
            this.textBoxHighHigh2.Name = "textBoxHighHigh2";
            this.textBoxHighHigh2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.4497916102409363));
            this.textBoxHighHigh2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHighHigh2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHighHigh2.StyleName = "";
            this.textBoxHighHigh2.Value = "=Fields.HighHigh2";
            // 
            // textBoxHigh2
            // 
            this.textBoxHigh2.Name = "textBoxHigh2";
            this.textBoxHigh2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.4497916102409363));
            this.textBoxHigh2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHigh2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHigh2.StyleName = "";
            this.textBoxHigh2.Value = "=Fields.High2";
            // 
            // textBoxLowLow2
            // 
            this.textBoxLowLow2.Name = "textBoxLowLow2";
            this.textBoxLowLow2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.4497916102409363));
            this.textBoxLowLow2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxLowLow2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxLowLow2.StyleName = "";
            this.textBoxLowLow2.Value = "=Fields.LowLow2";
            // 
            // textBoxLow2
            // 
            this.textBoxLow2.Name = "textBoxLow2";
            this.textBoxLow2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.4497916102409363));
            this.textBoxLow2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxLow2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxLow2.StyleName = "";
            this.textBoxLow2.Value = "=Fields.Low2";
            // 
            // textBoxHighHigh3
            // 
            this.textBoxHighHigh3.Name = "textBoxHighHigh3";
            this.textBoxHighHigh3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.4497916102409363));
            this.textBoxHighHigh3.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHighHigh3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHighHigh3.StyleName = "";
            this.textBoxHighHigh3.Value = "=Fields.HighHigh3";
            // 
            // textBoxHigh3
            // 
            this.textBoxHigh3.Name = "textBoxHigh3";
            this.textBoxHigh3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.4497916102409363));
            this.textBoxHigh3.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHigh3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHigh3.StyleName = "";
            this.textBoxHigh3.Value = "=Fields.High3";
            // 
            // textBoxLowLow3
            // 
            this.textBoxLowLow3.Name = "textBoxLowLow3";
            this.textBoxLowLow3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.4497916102409363));
            this.textBoxLowLow3.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxLowLow3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxLowLow3.StyleName = "";
            this.textBoxLowLow3.Value = "=Fields.LowLow3";
            // 
            // textBoxLow3
            // 
            this.textBoxLow3.Name = "textBoxLow3";
            this.textBoxLow3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.4497916102409363));
            this.textBoxLow3.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxLow3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxLow3.StyleName = "";
            this.textBoxLow3.Value = "=Fields.Low3";
            // 
            // textBoxHighHigh4
            // 
            this.textBoxHighHigh4.Name = "textBoxHighHigh4";
            this.textBoxHighHigh4.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.4497915804386139));
            this.textBoxHighHigh4.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHighHigh4.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHighHigh4.StyleName = "";
            this.textBoxHighHigh4.Value = "=Fields.HighHigh4";
            // 
            // textBoxHigh4
            // 
            this.textBoxHigh4.Name = "textBoxHigh4";
            this.textBoxHigh4.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.4497916102409363));
            this.textBoxHigh4.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHigh4.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHigh4.StyleName = "";
            this.textBoxHigh4.Value = "=Fields.High4";
            // 
            // textBoxLowLow4
            // 
            this.textBoxLowLow4.Name = "textBoxLowLow4";
            this.textBoxLowLow4.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475), Telerik.Reporting.Drawing.Unit.Cm(0.4497916102409363));
            this.textBoxLowLow4.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxLowLow4.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxLowLow4.StyleName = "";
            this.textBoxLowLow4.Value = "=Fields.LowLow4";
            // 
            // textBoxLow4
            // 
            this.textBoxLow4.Name = "textBoxLow4";
            this.textBoxLow4.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475), Telerik.Reporting.Drawing.Unit.Cm(0.4497916102409363));
            this.textBoxLow4.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxLow4.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxLow4.StyleName = "";
            this.textBoxLow4.Value = "=Fields.Low4";
            // 
            // reportFooterSection1
            // 
            this.reportFooterSection1.Height = Telerik.Reporting.Drawing.Unit.Cm(0.30000045895576477);
            this.reportFooterSection1.Name = "reportFooterSection1";
            // 
            // ReportQuadChanSensor
            // 
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.detail,
            this.reportFooterSection1});
            this.Name = "ReportQuadChanSensor";
            this.PageSettings.Landscape = true;
            this.PageSettings.Margins = new Telerik.Reporting.Drawing.MarginsU(Telerik.Reporting.Drawing.Unit.Mm(17D), Telerik.Reporting.Drawing.Unit.Mm(17D), Telerik.Reporting.Drawing.Unit.Mm(12D), Telerik.Reporting.Drawing.Unit.Mm(6D));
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
            this.Width = Telerik.Reporting.Drawing.Unit.Cm(26D);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
    }
}
