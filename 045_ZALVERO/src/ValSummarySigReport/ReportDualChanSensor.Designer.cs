namespace ZALVERO.ValSummarySigReport
{
    partial class ReportDualChanSensor
    {
        #region Component Designer generated code

        /// <summary>
        /// Required method for telerik Reporting designer support - do not modify
        /// the contents of this method with the code editor.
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
            this.textBox9 = new Telerik.Reporting.TextBox();
            this.textBox10 = new Telerik.Reporting.TextBox();
            this.textBoxAboveHighHigh1 = new Telerik.Reporting.TextBox();
            this.textBoxAboveHigh1 = new Telerik.Reporting.TextBox();
            this.textBoxBelowLowLow1 = new Telerik.Reporting.TextBox();
            this.textBoxBelowLow1 = new Telerik.Reporting.TextBox();
            this.textBoxAboveHighHigh2 = new Telerik.Reporting.TextBox();
            this.textBoxAboveHigh2 = new Telerik.Reporting.TextBox();
            this.textBoxBelowLowLow2 = new Telerik.Reporting.TextBox();
            this.textBoxBelowLow2 = new Telerik.Reporting.TextBox();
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
            this.reportFooterSection1 = new Telerik.Reporting.ReportFooterSection();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // textBoxHD_SensorName
            // 
            this.textBoxHD_SensorName.Name = "textBoxHD_SensorName";
            this.textBoxHD_SensorName.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.299999713897705D), Telerik.Reporting.Drawing.Unit.Cm(1.399999976158142D));
            this.textBoxHD_SensorName.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_SensorName.Style.Font.Bold = true;
            this.textBoxHD_SensorName.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_SensorName.StyleName = "";
            this.textBoxHD_SensorName.Value = "";
            // 
            // textBoxHD_ID
            // 
            this.textBoxHD_ID.Name = "textBoxHD_ID";
            this.textBoxHD_ID.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D), Telerik.Reporting.Drawing.Unit.Cm(1.399999976158142D));
            this.textBoxHD_ID.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_ID.Style.Font.Bold = true;
            this.textBoxHD_ID.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_ID.StyleName = "";
            this.textBoxHD_ID.Value = "";
            // 
            // textBoxHD_Min1
            // 
            this.textBoxHD_Min1.Name = "textBoxHD_Min1";
            this.textBoxHD_Min1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxHD_Min1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Min1.Style.Font.Bold = true;
            this.textBoxHD_Min1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Min1.StyleName = "";
            // 
            // textBoxHD_Max1
            // 
            this.textBoxHD_Max1.Name = "textBoxHD_Max1";
            this.textBoxHD_Max1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxHD_Max1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Max1.Style.Font.Bold = true;
            this.textBoxHD_Max1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // textBoxHD_Mean1
            // 
            this.textBoxHD_Mean1.Name = "textBoxHD_Mean1";
            this.textBoxHD_Mean1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxHD_Mean1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Mean1.Style.Font.Bold = true;
            this.textBoxHD_Mean1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Mean1.StyleName = "";
            // 
            // textBoxHD_Spread1
            // 
            this.textBoxHD_Spread1.Name = "textBoxHD_Spread1";
            this.textBoxHD_Spread1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxHD_Spread1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Spread1.Style.Font.Bold = true;
            this.textBoxHD_Spread1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Spread1.StyleName = "";
            // 
            // textBoxHD_Opt1
            // 
            this.textBoxHD_Opt1.Name = "textBoxHD_Opt1";
            this.textBoxHD_Opt1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxHD_Opt1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Opt1.Style.Font.Bold = true;
            this.textBoxHD_Opt1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Opt1.StyleName = "";
            // 
            // textBoxHD_AboveHighHigh1
            // 
            this.textBoxHD_AboveHighHigh1.Name = "textBoxHD_AboveHighHigh1";
            this.textBoxHD_AboveHighHigh1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxHD_AboveHighHigh1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_AboveHighHigh1.Style.Font.Bold = true;
            this.textBoxHD_AboveHighHigh1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_AboveHighHigh1.StyleName = "";
            // 
            // textBoxHD_AboveHigh1
            // 
            this.textBoxHD_AboveHigh1.Name = "textBoxHD_AboveHigh1";
            this.textBoxHD_AboveHigh1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxHD_AboveHigh1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_AboveHigh1.Style.Font.Bold = true;
            this.textBoxHD_AboveHigh1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_AboveHigh1.StyleName = "";
            // 
            // textBoxHD_BelowLowLow1
            // 
            this.textBoxHD_BelowLowLow1.Name = "textBoxHD_BelowLowLow1";
            this.textBoxHD_BelowLowLow1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxHD_BelowLowLow1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_BelowLowLow1.Style.Font.Bold = true;
            this.textBoxHD_BelowLowLow1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_BelowLowLow1.StyleName = "";
            // 
            // textBoxHD_BelowLow1
            // 
            this.textBoxHD_BelowLow1.Name = "textBoxHD_BelowLow1";
            this.textBoxHD_BelowLow1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxHD_BelowLow1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_BelowLow1.Style.Font.Bold = true;
            this.textBoxHD_BelowLow1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_BelowLow1.StyleName = "";
            // 
            // textBoxChannelParam1
            // 
            this.textBoxChannelParam1.Name = "textBoxChannelParam1";
            this.textBoxChannelParam1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(9.90000057220459D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxChannelParam1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxChannelParam1.Style.Font.Bold = true;
            this.textBoxChannelParam1.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxChannelParam1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxChannelParam1.StyleName = "";
            this.textBoxChannelParam1.Value = "";
            // 
            // textBoxHD_Min2
            // 
            this.textBoxHD_Min2.Name = "textBoxHD_Min2";
            this.textBoxHD_Min2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxHD_Min2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Min2.Style.Font.Bold = true;
            this.textBoxHD_Min2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Min2.StyleName = "";
            // 
            // textBoxHD_Max2
            // 
            this.textBoxHD_Max2.Name = "textBoxHD_Max2";
            this.textBoxHD_Max2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxHD_Max2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Max2.Style.Font.Bold = true;
            this.textBoxHD_Max2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Max2.StyleName = "";
            // 
            // textBoxHD_Mean2
            // 
            this.textBoxHD_Mean2.Name = "textBoxHD_Mean2";
            this.textBoxHD_Mean2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxHD_Mean2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Mean2.Style.Font.Bold = true;
            this.textBoxHD_Mean2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Mean2.StyleName = "";
            // 
            // textBoxHD_Spread2
            // 
            this.textBoxHD_Spread2.Name = "textBoxHD_Spread2";
            this.textBoxHD_Spread2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxHD_Spread2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Spread2.Style.Font.Bold = true;
            this.textBoxHD_Spread2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Spread2.StyleName = "";
            // 
            // textBoxHD_Opt2
            // 
            this.textBoxHD_Opt2.Name = "textBoxHD_Opt2";
            this.textBoxHD_Opt2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxHD_Opt2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Opt2.Style.Font.Bold = true;
            this.textBoxHD_Opt2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Opt2.StyleName = "";
            // 
            // textBoxHD_AboveHighHigh2
            // 
            this.textBoxHD_AboveHighHigh2.Name = "textBoxHD_AboveHighHigh2";
            this.textBoxHD_AboveHighHigh2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxHD_AboveHighHigh2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_AboveHighHigh2.Style.Font.Bold = true;
            this.textBoxHD_AboveHighHigh2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_AboveHighHigh2.StyleName = "";
            // 
            // textBoxHD_AboveHigh2
            // 
            this.textBoxHD_AboveHigh2.Name = "textBoxHD_AboveHigh2";
            this.textBoxHD_AboveHigh2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxHD_AboveHigh2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_AboveHigh2.Style.Font.Bold = true;
            this.textBoxHD_AboveHigh2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_AboveHigh2.StyleName = "";
            // 
            // textBoxHD_BelowLowLow2
            // 
            this.textBoxHD_BelowLowLow2.Name = "textBoxHD_BelowLowLow2";
            this.textBoxHD_BelowLowLow2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxHD_BelowLowLow2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_BelowLowLow2.Style.Font.Bold = true;
            this.textBoxHD_BelowLowLow2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_BelowLowLow2.StyleName = "";
            // 
            // textBoxHD_BelowLow2
            // 
            this.textBoxHD_BelowLow2.Name = "textBoxHD_BelowLow2";
            this.textBoxHD_BelowLow2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxHD_BelowLow2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_BelowLow2.Style.Font.Bold = true;
            this.textBoxHD_BelowLow2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_BelowLow2.StyleName = "";
            // 
            // textBoxChannelParam2
            // 
            this.textBoxChannelParam2.Name = "textBoxChannelParam2";
            this.textBoxChannelParam2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(9.900001525878906D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxChannelParam2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxChannelParam2.Style.Font.Bold = true;
            this.textBoxChannelParam2.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxChannelParam2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxChannelParam2.StyleName = "";
            this.textBoxChannelParam2.Value = "";
            // 
            // textBoxSensorType
            // 
            this.textBoxSensorType.Name = "textBoxSensorType";
            this.textBoxSensorType.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(24.80000114440918D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxSensorType.Style.BackgroundColor = System.Drawing.Color.Silver;
            this.textBoxSensorType.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxSensorType.Style.Font.Bold = true;
            this.textBoxSensorType.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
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
            this.textBoxChannelParam1_AlarmLimits.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxChannelParam1_AlarmLimits.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxChannelParam1_AlarmLimits.StyleName = "";
            // 
            // textBoxHD_HighHigh2
            // 
            this.textBoxHD_HighHigh2.Name = "textBoxHD_HighHigh2";
            this.textBoxHD_HighHigh2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858D), Telerik.Reporting.Drawing.Unit.Cm(0.6085416674613953D));
            this.textBoxHD_HighHigh2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_HighHigh2.Style.Font.Bold = true;
            this.textBoxHD_HighHigh2.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBoxHD_HighHigh2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_HighHigh2.StyleName = "";
            // 
            // textBoxHD_High2
            // 
            this.textBoxHD_High2.Name = "textBoxHD_High2";
            this.textBoxHD_High2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858D), Telerik.Reporting.Drawing.Unit.Cm(0.6085416674613953D));
            this.textBoxHD_High2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_High2.Style.Font.Bold = true;
            this.textBoxHD_High2.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBoxHD_High2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_High2.StyleName = "";
            // 
            // textBoxHD_LowLow2
            // 
            this.textBoxHD_LowLow2.Name = "textBoxHD_LowLow2";
            this.textBoxHD_LowLow2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858D), Telerik.Reporting.Drawing.Unit.Cm(0.6085416674613953D));
            this.textBoxHD_LowLow2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_LowLow2.Style.Font.Bold = true;
            this.textBoxHD_LowLow2.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBoxHD_LowLow2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_LowLow2.StyleName = "";
            // 
            // textBoxHD_Low2
            // 
            this.textBoxHD_Low2.Name = "textBoxHD_Low2";
            this.textBoxHD_Low2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858D), Telerik.Reporting.Drawing.Unit.Cm(0.6085416674613953D));
            this.textBoxHD_Low2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Low2.Style.Font.Bold = true;
            this.textBoxHD_Low2.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBoxHD_Low2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Low2.StyleName = "";
            // 
            // textBoxChannelParam2_AlarmLimits
            // 
            this.textBoxChannelParam2_AlarmLimits.Name = "textBoxChannelParam2_AlarmLimits";
            this.textBoxChannelParam2_AlarmLimits.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.400000095367432D), Telerik.Reporting.Drawing.Unit.Cm(1D));
            this.textBoxChannelParam2_AlarmLimits.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxChannelParam2_AlarmLimits.Style.Font.Bold = true;
            this.textBoxChannelParam2_AlarmLimits.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBoxChannelParam2_AlarmLimits.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxChannelParam2_AlarmLimits.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxChannelParam2_AlarmLimits.StyleName = "";
            // 
            // textBoxSensorType_AlarmLimits
            // 
            this.textBoxSensorType_AlarmLimits.Name = "textBoxSensorType_AlarmLimits";
            this.textBoxSensorType_AlarmLimits.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(14.200000762939453D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxSensorType_AlarmLimits.Style.BackgroundColor = System.Drawing.Color.Silver;
            this.textBoxSensorType_AlarmLimits.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxSensorType_AlarmLimits.Style.Font.Bold = true;
            this.textBoxSensorType_AlarmLimits.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxSensorType_AlarmLimits.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxSensorType_AlarmLimits.StyleName = "";
            // 
            // detail
            // 
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Cm(6.099999904632568D);
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.table1,
            this.tableAlarm});
            this.detail.Name = "detail";
            // 
            // table1
            // 
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(4.299997329711914D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(0.7000010013580322D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475D)));
            this.table1.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D)));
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
            this.table1.Body.SetCellContent(0, 6, this.textBox9);
            this.table1.Body.SetCellContent(0, 15, this.textBox10);
            this.table1.Body.SetCellContent(0, 7, this.textBoxAboveHighHigh1);
            this.table1.Body.SetCellContent(0, 8, this.textBoxAboveHigh1);
            this.table1.Body.SetCellContent(0, 9, this.textBoxBelowLowLow1);
            this.table1.Body.SetCellContent(0, 10, this.textBoxBelowLow1);
            this.table1.Body.SetCellContent(0, 16, this.textBoxAboveHighHigh2);
            this.table1.Body.SetCellContent(0, 17, this.textBoxAboveHigh2);
            this.table1.Body.SetCellContent(0, 18, this.textBoxBelowLowLow2);
            this.table1.Body.SetCellContent(0, 19, this.textBoxBelowLow2);
            tableGroup2.Name = "group";
            tableGroup2.ReportItem = this.textBoxHD_SensorName;
            tableGroup3.Name = "group3";
            tableGroup3.ReportItem = this.textBoxHD_ID;
            tableGroup5.Name = "group1";
            tableGroup5.ReportItem = this.textBoxHD_Min1;
            tableGroup6.Name = "tableGroup1";
            tableGroup6.ReportItem = this.textBoxHD_Max1;
            tableGroup7.Name = "group6";
            tableGroup7.ReportItem = this.textBoxHD_Mean1;
            tableGroup8.Name = "group5";
            tableGroup8.ReportItem = this.textBoxHD_Spread1;
            tableGroup9.Name = "columnGroup1";
            tableGroup9.ReportItem = this.textBoxHD_Opt1;
            tableGroup10.Name = "group12";
            tableGroup10.ReportItem = this.textBoxHD_AboveHighHigh1;
            tableGroup11.Name = "group10";
            tableGroup11.ReportItem = this.textBoxHD_AboveHigh1;
            tableGroup12.Name = "group14";
            tableGroup12.ReportItem = this.textBoxHD_BelowLowLow1;
            tableGroup13.Name = "group16";
            tableGroup13.ReportItem = this.textBoxHD_BelowLow1;
            tableGroup4.ChildGroups.Add(tableGroup5);
            tableGroup4.ChildGroups.Add(tableGroup6);
            tableGroup4.ChildGroups.Add(tableGroup7);
            tableGroup4.ChildGroups.Add(tableGroup8);
            tableGroup4.ChildGroups.Add(tableGroup9);
            tableGroup4.ChildGroups.Add(tableGroup10);
            tableGroup4.ChildGroups.Add(tableGroup11);
            tableGroup4.ChildGroups.Add(tableGroup12);
            tableGroup4.ChildGroups.Add(tableGroup13);
            tableGroup4.Name = "channel";
            tableGroup4.ReportItem = this.textBoxChannelParam1;
            tableGroup15.Name = "group2";
            tableGroup15.ReportItem = this.textBoxHD_Min2;
            tableGroup16.Name = "group4";
            tableGroup16.ReportItem = this.textBoxHD_Max2;
            tableGroup17.Name = "group8";
            tableGroup17.ReportItem = this.textBoxHD_Mean2;
            tableGroup18.Name = "group7";
            tableGroup18.ReportItem = this.textBoxHD_Spread2;
            tableGroup19.Name = "columnGroup2";
            tableGroup19.ReportItem = this.textBoxHD_Opt2;
            tableGroup20.Name = "group21";
            tableGroup20.ReportItem = this.textBoxHD_AboveHighHigh2;
            tableGroup21.Name = "group22";
            tableGroup21.ReportItem = this.textBoxHD_AboveHigh2;
            tableGroup22.Name = "group23";
            tableGroup22.ReportItem = this.textBoxHD_BelowLowLow2;
            tableGroup23.Name = "group24";
            tableGroup23.ReportItem = this.textBoxHD_BelowLow2;
            tableGroup14.ChildGroups.Add(tableGroup15);
            tableGroup14.ChildGroups.Add(tableGroup16);
            tableGroup14.ChildGroups.Add(tableGroup17);
            tableGroup14.ChildGroups.Add(tableGroup18);
            tableGroup14.ChildGroups.Add(tableGroup19);
            tableGroup14.ChildGroups.Add(tableGroup20);
            tableGroup14.ChildGroups.Add(tableGroup21);
            tableGroup14.ChildGroups.Add(tableGroup22);
            tableGroup14.ChildGroups.Add(tableGroup23);
            tableGroup14.Name = "columnGroup";
            tableGroup14.ReportItem = this.textBoxChannelParam2;
            tableGroup1.ChildGroups.Add(tableGroup2);
            tableGroup1.ChildGroups.Add(tableGroup3);
            tableGroup1.ChildGroups.Add(tableGroup4);
            tableGroup1.ChildGroups.Add(tableGroup14);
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
            this.textBox9,
            this.textBox10,
            this.textBoxAboveHighHigh1,
            this.textBoxAboveHigh1,
            this.textBoxBelowLowLow1,
            this.textBoxBelowLow1,
            this.textBoxAboveHighHigh2,
            this.textBoxAboveHigh2,
            this.textBoxBelowLowLow2,
            this.textBoxBelowLow2,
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
            this.table1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(9.9921220680698753E-05D), Telerik.Reporting.Drawing.Unit.Cm(0.0001000221527647227D));
            this.table1.Name = "table1";
            tableGroup24.Groupings.Add(new Telerik.Reporting.Grouping(null));
            tableGroup24.Name = "detailTableGroup";
            this.table1.RowGroups.Add(tableGroup24);
            this.table1.RowHeadersPrintOnEveryPage = true;
            this.table1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(24.800003051757812D), Telerik.Reporting.Drawing.Unit.Cm(2.79999995231628D));
            this.table1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.table1.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.table1.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Justify;
            this.table1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // textBox8
            // 
            this.textBox8.Name = "textBox8";
            this.textBox8.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBox8.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox8.Style.Font.Bold = false;
            this.textBox8.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox8.Value = "=Fields.Max1";
            // 
            // textBox12
            // 
            this.textBox12.Name = "textBox12";
            this.textBox12.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBox12.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox12.Style.Font.Bold = false;
            this.textBox12.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox12.StyleName = "";
            this.textBox12.Value = "=Fields.Min1";
            // 
            // textBox13
            // 
            this.textBox13.Name = "textBox13";
            this.textBox13.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.299999713897705D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBox13.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox13.Style.Font.Bold = false;
            this.textBox13.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox13.StyleName = "";
            this.textBox13.Value = "=Fields.SensorName";
            // 
            // textBox16
            // 
            this.textBox16.Name = "textBox16";
            this.textBox16.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBox16.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox16.Style.Font.Bold = false;
            this.textBox16.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox16.StyleName = "";
            this.textBox16.Value = "=Fields.ID";
            // 
            // textBox2
            // 
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBox2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox2.Style.Font.Bold = false;
            this.textBox2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox2.StyleName = "";
            this.textBox2.Value = "=Fields.Spread1";
            // 
            // textBox4
            // 
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBox4.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox4.Style.Font.Bold = false;
            this.textBox4.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox4.StyleName = "";
            this.textBox4.Value = "=Fields.Mean1";
            // 
            // textBox5
            // 
            this.textBox5.Name = "textBox5";
            this.textBox5.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBox5.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox5.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox5.StyleName = "";
            this.textBox5.Value = "=Fields.Min2";
            // 
            // textBox1
            // 
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBox1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox1.Style.Font.Bold = false;
            this.textBox1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox1.Value = "=Fields.Max2";
            // 
            // textBox3
            // 
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBox3.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox3.Style.Font.Bold = false;
            this.textBox3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox3.StyleName = "";
            this.textBox3.Value = "=Fields.Mean2";
            // 
            // textBox6
            // 
            this.textBox6.Name = "textBox6";
            this.textBox6.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBox6.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox6.Style.Font.Bold = false;
            this.textBox6.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox6.StyleName = "";
            this.textBox6.Value = "=Fields.Spread2";
            // 
            // textBox9
            // 
            this.textBox9.Name = "textBox9";
            this.textBox9.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBox9.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox9.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox9.StyleName = "";
            this.textBox9.Value = "=Fields.Opt1";
            // 
            // textBox10
            // 
            this.textBox10.Name = "textBox10";
            this.textBox10.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBox10.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox10.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox10.StyleName = "";
            this.textBox10.Value = "=Fields.Opt2";
            // 
            // textBoxAboveHighHigh1
            // 
            this.textBoxAboveHighHigh1.Name = "textBoxAboveHighHigh1";
            this.textBoxAboveHighHigh1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxAboveHighHigh1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxAboveHighHigh1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxAboveHighHigh1.StyleName = "";
            this.textBoxAboveHighHigh1.Value = "=Fields.AboveHighHigh1";
            // 
            // textBoxAboveHigh1
            // 
            this.textBoxAboveHigh1.Name = "textBoxAboveHigh1";
            this.textBoxAboveHigh1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxAboveHigh1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxAboveHigh1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxAboveHigh1.StyleName = "";
            this.textBoxAboveHigh1.Value = "=Fields.AboveHigh1";
            // 
            // textBoxBelowLowLow1
            // 
            this.textBoxBelowLowLow1.Name = "textBoxBelowLowLow1";
            this.textBoxBelowLowLow1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxBelowLowLow1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxBelowLowLow1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxBelowLowLow1.StyleName = "";
            this.textBoxBelowLowLow1.Value = "=Fields.BelowLowLow1";
            // 
            // textBoxBelowLow1
            // 
            this.textBoxBelowLow1.Name = "textBoxBelowLow1";
            this.textBoxBelowLow1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxBelowLow1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxBelowLow1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxBelowLow1.StyleName = "";
            this.textBoxBelowLow1.Value = "=Fields.BelowLow1";
            // 
            // textBoxAboveHighHigh2
            // 
            this.textBoxAboveHighHigh2.Name = "textBoxAboveHighHigh2";
            this.textBoxAboveHighHigh2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxAboveHighHigh2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxAboveHighHigh2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxAboveHighHigh2.StyleName = "";
            this.textBoxAboveHighHigh2.Value = "=Fields.AboveHighHigh2";
            // 
            // textBoxAboveHigh2
            // 
            this.textBoxAboveHigh2.Name = "textBoxAboveHigh2";
            this.textBoxAboveHigh2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxAboveHigh2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxAboveHigh2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxAboveHigh2.StyleName = "";
            this.textBoxAboveHigh2.Value = "=Fields.AboveHigh2";
            // 
            // textBoxBelowLowLow2
            // 
            this.textBoxBelowLowLow2.Name = "textBoxBelowLowLow2";
            this.textBoxBelowLowLow2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxBelowLowLow2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxBelowLowLow2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxBelowLowLow2.StyleName = "";
            this.textBoxBelowLowLow2.Value = "=Fields.BelowLowLow2";
            // 
            // textBoxBelowLow2
            // 
            this.textBoxBelowLow2.Name = "textBoxBelowLow2";
            this.textBoxBelowLow2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxBelowLow2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxBelowLow2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxBelowLow2.StyleName = "";
            this.textBoxBelowLow2.Value = "=Fields.BelowLow2";
            // 
            // tableAlarm
            // 
            this.tableAlarm.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(4.300001621246338D)));
            this.tableAlarm.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.0999996662139893D)));
            this.tableAlarm.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.0999996662139893D)));
            this.tableAlarm.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.0999996662139893D)));
            this.tableAlarm.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.0999996662139893D)));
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
            this.tableAlarm.Body.SetCellContent(0, 6, this.textBoxHighHigh2);
            this.tableAlarm.Body.SetCellContent(0, 7, this.textBoxHigh2);
            this.tableAlarm.Body.SetCellContent(0, 8, this.textBoxLowLow2);
            this.tableAlarm.Body.SetCellContent(0, 9, this.textBoxLow2);
            tableGroup26.Name = "group17";
            tableGroup26.ReportItem = this.textBoxHD_SensorName_AlarmLimits;
            tableGroup27.Name = "group27";
            tableGroup27.ReportItem = this.textBoxHD_SensorID;
            tableGroup29.Name = "group18";
            tableGroup29.ReportItem = this.textBoxHD_HighHigh1;
            tableGroup30.Name = "group19";
            tableGroup30.ReportItem = this.textBoxHD_High1;
            tableGroup31.Name = "group20";
            tableGroup31.ReportItem = this.textBoxHD_LowLow1;
            tableGroup32.Name = "group25";
            tableGroup32.ReportItem = this.textBoxHD_Low1;
            tableGroup28.ChildGroups.Add(tableGroup29);
            tableGroup28.ChildGroups.Add(tableGroup30);
            tableGroup28.ChildGroups.Add(tableGroup31);
            tableGroup28.ChildGroups.Add(tableGroup32);
            tableGroup28.Name = "group29";
            tableGroup28.ReportItem = this.textBoxChannelParam1_AlarmLimits;
            tableGroup34.Name = "group15";
            tableGroup34.ReportItem = this.textBoxHD_HighHigh2;
            tableGroup35.Name = "group26";
            tableGroup35.ReportItem = this.textBoxHD_High2;
            tableGroup36.Name = "group28";
            tableGroup36.ReportItem = this.textBoxHD_LowLow2;
            tableGroup37.Name = "group30";
            tableGroup37.ReportItem = this.textBoxHD_Low2;
            tableGroup33.ChildGroups.Add(tableGroup34);
            tableGroup33.ChildGroups.Add(tableGroup35);
            tableGroup33.ChildGroups.Add(tableGroup36);
            tableGroup33.ChildGroups.Add(tableGroup37);
            tableGroup33.Name = "group31";
            tableGroup33.ReportItem = this.textBoxChannelParam2_AlarmLimits;
            tableGroup25.ChildGroups.Add(tableGroup26);
            tableGroup25.ChildGroups.Add(tableGroup27);
            tableGroup25.ChildGroups.Add(tableGroup28);
            tableGroup25.ChildGroups.Add(tableGroup33);
            tableGroup25.Name = "group13";
            tableGroup25.ReportItem = this.textBoxSensorType_AlarmLimits;
            this.tableAlarm.ColumnGroups.Add(tableGroup25);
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
            this.textBoxHD_Low2});
            this.tableAlarm.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(3.2000000476837158D));
            this.tableAlarm.Name = "tableAlarm";
            tableGroup38.Groupings.Add(new Telerik.Reporting.Grouping(null));
            tableGroup38.Name = "detailTableGroup1";
            this.tableAlarm.RowGroups.Add(tableGroup38);
            this.tableAlarm.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(14.20000171661377D), Telerik.Reporting.Drawing.Unit.Cm(2.758333444595337D));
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
            // textBoxHighHigh2
            // 
            this.textBoxHighHigh2.Name = "textBoxHighHigh2";
            this.textBoxHighHigh2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858D), Telerik.Reporting.Drawing.Unit.Cm(0.4497916102409363D));
            this.textBoxHighHigh2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHighHigh2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHighHigh2.StyleName = "";
            this.textBoxHighHigh2.Value = "=Fields.HighHigh2";
            // 
            // textBoxHigh2
            // 
            this.textBoxHigh2.Name = "textBoxHigh2";
            this.textBoxHigh2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858D), Telerik.Reporting.Drawing.Unit.Cm(0.4497916102409363D));
            this.textBoxHigh2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHigh2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHigh2.StyleName = "";
            this.textBoxHigh2.Value = "=Fields.High2";
            // 
            // textBoxLowLow2
            // 
            this.textBoxLowLow2.Name = "textBoxLowLow2";
            this.textBoxLowLow2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858D), Telerik.Reporting.Drawing.Unit.Cm(0.4497916102409363D));
            this.textBoxLowLow2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxLowLow2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxLowLow2.StyleName = "";
            this.textBoxLowLow2.Value = "=Fields.LowLow2";
            // 
            // textBoxLow2
            // 
            this.textBoxLow2.Name = "textBoxLow2";
            this.textBoxLow2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858D), Telerik.Reporting.Drawing.Unit.Cm(0.4497916102409363D));
            this.textBoxLow2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxLow2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxLow2.StyleName = "";
            this.textBoxLow2.Value = "=Fields.Low2";
            // 
            // reportFooterSection1
            // 
            this.reportFooterSection1.Height = Telerik.Reporting.Drawing.Unit.Cm(0.30000001192092896D);
            this.reportFooterSection1.Name = "reportFooterSection1";
            // 
            // ReportDualChanSensor
            // 
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.detail,
            this.reportFooterSection1});
            this.Name = "ReportDualChanSensor";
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

        #endregion

        private Telerik.Reporting.DetailSection detail;
        internal Telerik.Reporting.Table table1;
        private Telerik.Reporting.TextBox textBox8;
        private Telerik.Reporting.TextBox textBox12;
        private Telerik.Reporting.TextBox textBox13;
        private Telerik.Reporting.TextBox textBox16;
        private Telerik.Reporting.TextBox textBox2;
        private Telerik.Reporting.TextBox textBox4;
        internal Telerik.Reporting.TextBox textBoxHD_SensorName;
        internal Telerik.Reporting.TextBox textBoxHD_ID;
        internal Telerik.Reporting.TextBox textBoxHD_Min1;
        internal Telerik.Reporting.TextBox textBoxHD_Max1;
        internal Telerik.Reporting.TextBox textBoxHD_Mean1;
        internal Telerik.Reporting.TextBox textBoxHD_Spread1;
        internal Telerik.Reporting.TextBox textBoxChannelParam1;
        internal Telerik.Reporting.TextBox textBoxSensorType;
        private Telerik.Reporting.TextBox textBox5;
        internal Telerik.Reporting.TextBox textBoxChannelParam2;
        internal Telerik.Reporting.TextBox textBoxHD_Min2;
        internal Telerik.Reporting.TextBox textBoxHD_Max2;
        internal Telerik.Reporting.TextBox textBoxHD_Mean2;
        internal Telerik.Reporting.TextBox textBoxHD_Spread2;
        private Telerik.Reporting.TextBox textBox1;
        private Telerik.Reporting.TextBox textBox3;
        private Telerik.Reporting.TextBox textBox6;
        private Telerik.Reporting.ReportFooterSection reportFooterSection1;
        private Telerik.Reporting.TextBox textBox9;
        private Telerik.Reporting.TextBox textBox10;
        internal Telerik.Reporting.TextBox textBoxHD_Opt1;
        internal Telerik.Reporting.TextBox textBoxHD_Opt2;
        private Telerik.Reporting.TextBox textBoxBelowLowLow1;
        private Telerik.Reporting.TextBox textBoxAboveHighHigh1;
        private Telerik.Reporting.TextBox textBoxBelowLow1;
        private Telerik.Reporting.TextBox textBoxAboveHigh1;
        private Telerik.Reporting.TextBox textBoxBelowLowLow2;
        private Telerik.Reporting.TextBox textBoxAboveHighHigh2;
        private Telerik.Reporting.TextBox textBoxBelowLow2;
        internal Telerik.Reporting.TextBox textBoxHD_BelowLowLow1;
        internal Telerik.Reporting.TextBox textBoxHD_AboveHighHigh1;
        internal Telerik.Reporting.TextBox textBoxHD_BelowLow1;
        internal Telerik.Reporting.TextBox textBoxHD_AboveHigh1;
        internal Telerik.Reporting.TextBox textBoxHD_BelowLowLow2;
        internal Telerik.Reporting.TextBox textBoxHD_AboveHighHigh2;
        internal Telerik.Reporting.TextBox textBoxHD_BelowLow2;
        internal Telerik.Reporting.Table tableAlarm;
        internal Telerik.Reporting.TextBox textBoxSensorType_AlarmLimits;
        internal Telerik.Reporting.TextBox textBoxChannelParam1_AlarmLimits;
        internal Telerik.Reporting.TextBox textBoxChannelParam2_AlarmLimits;
        internal Telerik.Reporting.TextBox textBoxHD_SensorName_AlarmLimits;
        internal Telerik.Reporting.TextBox textBoxSensorName_AlarmLimits;
        private Telerik.Reporting.TextBox textBoxLowLow1;
        private Telerik.Reporting.TextBox textBoxHighHigh1;
        private Telerik.Reporting.TextBox textBoxLow1;
        private Telerik.Reporting.TextBox textBoxHigh1;
        private Telerik.Reporting.TextBox textBoxSensorID;
        internal Telerik.Reporting.TextBox textBoxHD_LowLow1;
        internal Telerik.Reporting.TextBox textBoxHD_SensorID;
        internal Telerik.Reporting.TextBox textBoxHD_HighHigh1;
        internal Telerik.Reporting.TextBox textBoxHD_Low1;
        internal Telerik.Reporting.TextBox textBoxHD_High1;
        private Telerik.Reporting.TextBox textBoxLowLow2;
        private Telerik.Reporting.TextBox textBoxHighHigh2;
        private Telerik.Reporting.TextBox textBoxLow2;
        private Telerik.Reporting.TextBox textBoxHigh2;
        internal Telerik.Reporting.TextBox textBoxHD_LowLow2;
        internal Telerik.Reporting.TextBox textBoxHD_HighHigh2;
        internal Telerik.Reporting.TextBox textBoxHD_Low2;
        internal Telerik.Reporting.TextBox textBoxHD_High2;
        private Telerik.Reporting.TextBox textBoxAboveHigh2;
        internal Telerik.Reporting.TextBox textBoxHD_AboveHigh2;
    }
}
