namespace ZALVERO.ValSummarySigReport
{
    partial class ReportTripleChanSensor 
    {
        #region Component Designer generated code        
        /// <summary>
        /// Required method for telerik Reporting designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.Reporting.TableGroup tableGroup5 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup9 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup13 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup14 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup6 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup7 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup8 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup10 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup11 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup12 = new Telerik.Reporting.TableGroup();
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
            this.textBoxHD_HighHigh3 = new Telerik.Reporting.TextBox();
            this.textBoxHD_High3 = new Telerik.Reporting.TextBox();
            this.textBoxHD_LowLow3 = new Telerik.Reporting.TextBox();
            this.textBoxHD_Low3 = new Telerik.Reporting.TextBox();
            this.textBoxChannelParam3_AlarmLimits = new Telerik.Reporting.TextBox();
            this.textBoxSensorType_AlarmLimits = new Telerik.Reporting.TextBox();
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
            this.textBoxSensorType2 = new Telerik.Reporting.TextBox();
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
            this.textBoxBelowLow1 = new Telerik.Reporting.TextBox();
            this.textBoxBelowLow2 = new Telerik.Reporting.TextBox();
            this.textBoxBelowLowLow1 = new Telerik.Reporting.TextBox();
            this.textBoxAboveHigh1 = new Telerik.Reporting.TextBox();
            this.textBoxAboveHighHigh1 = new Telerik.Reporting.TextBox();
            this.textBox24 = new Telerik.Reporting.TextBox();
            this.textBoxBelowLowLow2 = new Telerik.Reporting.TextBox();
            this.textBoxAboveHigh2 = new Telerik.Reporting.TextBox();
            this.textBoxAboveHighHigh2 = new Telerik.Reporting.TextBox();
            this.textBox22 = new Telerik.Reporting.TextBox();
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
            this.table2 = new Telerik.Reporting.Table();
            this.textBox20 = new Telerik.Reporting.TextBox();
            this.textBox21 = new Telerik.Reporting.TextBox();
            this.textBox28 = new Telerik.Reporting.TextBox();
            this.textBox29 = new Telerik.Reporting.TextBox();
            this.textBox30 = new Telerik.Reporting.TextBox();
            this.textBox31 = new Telerik.Reporting.TextBox();
            this.textBoxBelowLow3 = new Telerik.Reporting.TextBox();
            this.textBox10 = new Telerik.Reporting.TextBox();
            this.textBoxAboveHighHigh3 = new Telerik.Reporting.TextBox();
            this.textBoxAboveHigh3 = new Telerik.Reporting.TextBox();
            this.textBoxBelowLowLow3 = new Telerik.Reporting.TextBox();
            this.pageFooterSection1 = new Telerik.Reporting.PageFooterSection();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // textBoxHD_SensorName
            // 
            this.textBoxHD_SensorName.Name = "textBoxHD_SensorName";
            this.textBoxHD_SensorName.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.299999713897705), Telerik.Reporting.Drawing.Unit.Cm(1.3999998569488525));
            this.textBoxHD_SensorName.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_SensorName.Style.Font.Bold = true;
            this.textBoxHD_SensorName.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_SensorName.StyleName = "";
            this.textBoxHD_SensorName.    Value = "";


            // 
            // textBoxHD_ID
            // 
            this.textBoxHD_ID.Name = "textBoxHD_ID";
            this.textBoxHD_ID.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071), Telerik.Reporting.Drawing.Unit.Cm(1.399999976158142));
            this.textBoxHD_ID.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_ID.Style.Font.Bold = true;
            this.textBoxHD_ID.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_ID.StyleName = "";
            this.textBoxHD_ID.    Value = "";
            // 
            // textBoxHD_Min1
            // 
            this.textBoxHD_Min1.Name = "textBoxHD_Min1";
            this.textBoxHD_Min1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.6999997496604919));
            this.textBoxHD_Min1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Min1.Style.Font.Bold = true;
            this.textBoxHD_Min1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Min1.StyleName = "";
            // 
            // textBoxHD_Max1
            // 
            this.textBoxHD_Max1.Name = "textBoxHD_Max1";
            this.textBoxHD_Max1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.6999997496604919));
            this.textBoxHD_Max1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Max1.Style.Font.Bold = true;
            this.textBoxHD_Max1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // textBoxHD_Mean1
            // 
            this.textBoxHD_Mean1.Name = "textBoxHD_Mean1";
            this.textBoxHD_Mean1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.6999997496604919));
            this.textBoxHD_Mean1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Mean1.Style.Font.Bold = true;
            this.textBoxHD_Mean1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Mean1.StyleName = "";
            // 
            // textBoxHD_Spread1
            // 
            this.textBoxHD_Spread1.Name = "textBoxHD_Spread1";
            this.textBoxHD_Spread1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.6999997496604919));
            this.textBoxHD_Spread1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Spread1.Style.Font.Bold = true;
            this.textBoxHD_Spread1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Spread1.StyleName = "";
            // 
            // textBoxHD_Opt1
            // 
            this.textBoxHD_Opt1.Name = "textBoxHD_Opt1";
            this.textBoxHD_Opt1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.6999998092651367));
            this.textBoxHD_Opt1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Opt1.Style.Font.Bold = true;
            this.textBoxHD_Opt1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Opt1.StyleName = "";
            // 
            // textBoxHD_AboveHighHigh1
            // 
            this.textBoxHD_AboveHighHigh1.Name = "textBoxHD_AboveHighHigh1";
            this.textBoxHD_AboveHighHigh1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.6999998092651367));
            this.textBoxHD_AboveHighHigh1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_AboveHighHigh1.Style.Font.Bold = true;
            this.textBoxHD_AboveHighHigh1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_AboveHighHigh1.StyleName = "";
            // 
            // textBoxHD_AboveHigh1
            // 
            this.textBoxHD_AboveHigh1.Name = "textBoxHD_AboveHigh1";
            this.textBoxHD_AboveHigh1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475), Telerik.Reporting.Drawing.Unit.Cm(0.6999998092651367));
            this.textBoxHD_AboveHigh1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_AboveHigh1.Style.Font.Bold = true;
            this.textBoxHD_AboveHigh1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_AboveHigh1.StyleName = "";
            // 
            // textBoxHD_BelowLowLow1
            // 
            this.textBoxHD_BelowLowLow1.Name = "textBoxHD_BelowLowLow1";
            this.textBoxHD_BelowLowLow1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.6999998092651367));
            this.textBoxHD_BelowLowLow1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_BelowLowLow1.Style.Font.Bold = true;
            this.textBoxHD_BelowLowLow1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_BelowLowLow1.StyleName = "";
            // 
            // textBoxHD_BelowLow1
            // 
            this.textBoxHD_BelowLow1.Name = "textBoxHD_BelowLow1";
            this.textBoxHD_BelowLow1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.6999997496604919));
            this.textBoxHD_BelowLow1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_BelowLow1.Style.Font.Bold = true;
            this.textBoxHD_BelowLow1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_BelowLow1.StyleName = "";
            // 
            // textBoxChannelParam1
            // 
            this.textBoxChannelParam1.Name = "textBoxChannelParam1";
            this.textBoxChannelParam1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(9.900001525878906), Telerik.Reporting.Drawing.Unit.Cm(0.7000001072883606));
            this.textBoxChannelParam1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxChannelParam1.Style.Font.Bold = true;
            this.textBoxChannelParam1.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxChannelParam1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxChannelParam1.StyleName = "";
            this.textBoxChannelParam1.    Value = "";
            // 
            // textBoxHD_Min2
            // 
            this.textBoxHD_Min2.Name = "textBoxHD_Min2";
            this.textBoxHD_Min2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.6999997496604919));
            this.textBoxHD_Min2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Min2.Style.Font.Bold = true;
            this.textBoxHD_Min2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Min2.StyleName = "";
            // 
            // textBoxHD_Max2
            // 
            this.textBoxHD_Max2.Name = "textBoxHD_Max2";
            this.textBoxHD_Max2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.6999997496604919));
            this.textBoxHD_Max2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Max2.Style.Font.Bold = true;
            this.textBoxHD_Max2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Max2.StyleName = "";
            // 
            // textBoxHD_Mean2
            // 
            this.textBoxHD_Mean2.Name = "textBoxHD_Mean2";
            this.textBoxHD_Mean2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475), Telerik.Reporting.Drawing.Unit.Cm(0.6999997496604919));
            this.textBoxHD_Mean2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Mean2.Style.Font.Bold = true;
            this.textBoxHD_Mean2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Mean2.StyleName = "";
            // 
            // textBoxHD_Spread2
            // 
            this.textBoxHD_Spread2.Name = "textBoxHD_Spread2";
            this.textBoxHD_Spread2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.6999997496604919));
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
            this.textBoxHD_BelowLow2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.6999997496604919));
            this.textBoxHD_BelowLow2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_BelowLow2.Style.Font.Bold = true;
            this.textBoxHD_BelowLow2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_BelowLow2.StyleName = "";
            // 
            // textBoxChannelParam2
            // 
            this.textBoxChannelParam2.Name = "textBoxChannelParam2";
            this.textBoxChannelParam2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(9.90000057220459), Telerik.Reporting.Drawing.Unit.Cm(0.7000000476837158));
            this.textBoxChannelParam2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxChannelParam2.Style.Font.Bold = true;
            this.textBoxChannelParam2.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxChannelParam2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxChannelParam2.StyleName = "";
            this.textBoxChannelParam2.    Value = "";



            // 
            // textBoxSensorType
            // 
            this.textBoxSensorType.Name = "textBoxSensorType";
            this.textBoxSensorType.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(24.799999237060547), Telerik.Reporting.Drawing.Unit.Cm(0.7000000476837158));
            this.textBoxSensorType.Style.BackgroundColor = System.Drawing.Color.Silver;
            this.textBoxSensorType.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxSensorType.Style.Font.Bold = true;
            this.textBoxSensorType.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxSensorType.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxSensorType.StyleName = "";
            this.textBoxSensorType.    Value = "";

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
            this.textBoxHD_HighHigh1.    Value = "";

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
            this.textBoxHD_High1.    Value = "";



            // 
            // textBoxHD_LowLow1
            // 
            this.textBoxHD_LowLow1.Name = "textBoxHD_LowLow1";
            this.textBoxHD_LowLow1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.6085416674613953));
            this.textBoxHD_LowLow1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_LowLow1.Style.Font.Bold = true;
            this.textBoxHD_LowLow1.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBoxHD_LowLow1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_LowLow1.    Value = "";

            // 
            // textBoxHD_Low1
            // 
            this.textBoxHD_Low1.Name = "textBoxHD_Low1";
            this.textBoxHD_Low1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.6085416674613953));
            this.textBoxHD_Low1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Low1.Style.Font.Bold = true;
            this.textBoxHD_Low1.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBoxHD_Low1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Low1.    Value = "";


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
            // textBoxSensorType_AlarmLimits
            // 
            this.textBoxSensorType_AlarmLimits.Name = "textBoxSensorType_AlarmLimits";
            this.textBoxSensorType_AlarmLimits.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(18.600000381469727), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071));
            this.textBoxSensorType_AlarmLimits.Style.BackgroundColor = System.Drawing.Color.Silver;
            this.textBoxSensorType_AlarmLimits.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxSensorType_AlarmLimits.Style.Font.Bold = true;
            this.textBoxSensorType_AlarmLimits.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxSensorType_AlarmLimits.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxSensorType_AlarmLimits.StyleName = "";
            // 
            // textBoxHD_SensorName2
            // 
            this.textBoxHD_SensorName2.Name = "textBoxHD_SensorName2";
            this.textBoxHD_SensorName2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.299999713897705), Telerik.Reporting.Drawing.Unit.Cm(1.3999998569488525));
            this.textBoxHD_SensorName2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_SensorName2.Style.Font.Bold = true;
            this.textBoxHD_SensorName2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_SensorName2.StyleName = "";
            this.textBoxHD_SensorName2.    Value = "";

            // 
            // textBoxHD_ID2
            // 
            this.textBoxHD_ID2.Name = "textBoxHD_ID2";
            this.textBoxHD_ID2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071), Telerik.Reporting.Drawing.Unit.Cm(1.399999976158142));
            this.textBoxHD_ID2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_ID2.Style.Font.Bold = true;
            this.textBoxHD_ID2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_ID2.StyleName = "";
            this.textBoxHD_ID2.    Value = "";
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
            this.textBoxChannelParam3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(9.899999618530273), Telerik.Reporting.Drawing.Unit.Cm(0.7000001072883606));
            this.textBoxChannelParam3.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxChannelParam3.Style.Font.Bold = true;
            this.textBoxChannelParam3.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxChannelParam3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxChannelParam3.StyleName = "";
            // 
            // textBoxSensorType2
            // 
            this.textBoxSensorType2.Name = "textBoxSensorType2";
            this.textBoxSensorType2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(14.899998664855957), Telerik.Reporting.Drawing.Unit.Cm(0.7000001072883606));
            this.textBoxSensorType2.Style.BackgroundColor = System.Drawing.Color.Silver;
            this.textBoxSensorType2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxSensorType2.Style.Font.Bold = true;
            this.textBoxSensorType2.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxSensorType2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxSensorType2.StyleName = "";
            this.textBoxSensorType2.    Value = "";

            // 
            // detail
            // 
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Cm(9.000000953674316);
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.table1,
            this.tableAlarm,
            this.table2});
            this.detail.Name = "detail";

            // 
            // table1
            // 
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(4.3000006675720215)));

            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(0.6999984383583069)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858)));
            this.table1.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.7000000476837158)));

            this.table1.Body.SetCellContent(0, 3, this.textBox8); //3
            this.table1.Body.SetCellContent(0, 2, this.textBox12);//2
            this.table1.Body.SetCellContent(0, 0, this.textBox13);//0
            this.table1.Body.SetCellContent(0, 1, this.textBox16);//1
            this.table1.Body.SetCellContent(0, 5, this.textBox2);//5
            this.table1.Body.SetCellContent(0, 4, this.textBox4);//4
            this.table1.Body.SetCellContent(0, 11, this.textBox5);//11
            this.table1.Body.SetCellContent(0, 12, this.textBox1);//12
            this.table1.Body.SetCellContent(0, 13, this.textBox3);//13
            this.table1.Body.SetCellContent(0, 14, this.textBox6);//14
            this.table1.Body.SetCellContent(0, 10, this.textBoxBelowLow1);//10
            this.table1.Body.SetCellContent(0, 19, this.textBoxBelowLow2);//19
            this.table1.Body.SetCellContent(0, 9, this.textBoxBelowLowLow1);//9
            this.table1.Body.SetCellContent(0, 8, this.textBoxAboveHigh1);//8
            this.table1.Body.SetCellContent(0, 7, this.textBoxAboveHighHigh1);//7
            this.table1.Body.SetCellContent(0, 6, this.textBox24);//6
            this.table1.Body.SetCellContent(0, 18, this.textBoxBelowLowLow2);//18
            this.table1.Body.SetCellContent(0, 17, this.textBoxAboveHigh2);//17
            this.table1.Body.SetCellContent(0, 16, this.textBoxAboveHighHigh2);//16
            this.table1.Body.SetCellContent(0, 15, this.textBox22);//15


            tableGroup5.ReportItem = this.textBoxHD_SensorName;
            tableGroup5.Name = "group";
            tableGroup6.ChildGroups.Add(tableGroup5);
            tableGroup6.Name = "group11";
            tableGroup7.ReportItem = this.textBoxHD_ID;
            tableGroup7.Name = "group3";
            tableGroup8.ChildGroups.Add(tableGroup7);
            tableGroup8.Name = "group12";
            tableGroup9.ReportItem = this.textBoxHD_Min1;
            tableGroup9.Name = "group1";
            tableGroup10.ReportItem = this.textBoxHD_Max1;
            tableGroup10.Name = "tableGroup1";
            tableGroup11.ReportItem = this.textBoxHD_Mean1;
            tableGroup11.Name = "group6";
            tableGroup12.ReportItem = this.textBoxHD_Spread1;
            tableGroup12.Name = "group5";
            tableGroup13.ReportItem = this.textBoxHD_Opt1;
            tableGroup13.Name = "group23";
            tableGroup14.ReportItem = this.textBoxHD_AboveHighHigh1;
            tableGroup14.Name = "group22";
            tableGroup15.ReportItem = this.textBoxHD_AboveHigh1;
            tableGroup15.Name = "group21";
            tableGroup16.ReportItem = this.textBoxHD_BelowLowLow1;
            tableGroup16.Name = "group9";
            tableGroup17.ReportItem = this.textBoxHD_BelowLow1;
            tableGroup17.Name = "columnGroup2";
            tableGroup18.ChildGroups.Add(tableGroup9);
            tableGroup18.ChildGroups.Add(tableGroup10);
            tableGroup18.ChildGroups.Add(tableGroup11);
            tableGroup18.ChildGroups.Add(tableGroup12);
            tableGroup18.ChildGroups.Add(tableGroup13);
            tableGroup18.ChildGroups.Add(tableGroup14);
            tableGroup18.ChildGroups.Add(tableGroup15);
            tableGroup18.ChildGroups.Add(tableGroup16);
            tableGroup18.ChildGroups.Add(tableGroup17);
            tableGroup18.Name = "channel";
            tableGroup18.ReportItem = this.textBoxChannelParam1;
            tableGroup19.ChildGroups.Add(tableGroup18);
            tableGroup19.Name = "group13";
            tableGroup20.ReportItem = this.textBoxHD_Min2;
            tableGroup20.Name = "group2";
            tableGroup21.ReportItem = this.textBoxHD_Max2;
            tableGroup21.Name = "group4";
            tableGroup22.ReportItem = this.textBoxHD_Mean2;
            tableGroup22.Name = "group8";
            tableGroup23.ReportItem = this.textBoxHD_Spread2;
            tableGroup23.Name = "group7";
            tableGroup24.ReportItem = this.textBoxHD_Opt2;
            tableGroup24.Name = "group34";
            tableGroup25.ReportItem = this.textBoxHD_AboveHighHigh2;
            tableGroup25.Name = "group33";
            tableGroup26.ReportItem = this.textBoxHD_AboveHigh2;
            tableGroup26.Name = "group32";
            tableGroup27.ReportItem = this.textBoxHD_BelowLowLow2;
            tableGroup27.Name = "group24";
            tableGroup28.ReportItem = this.textBoxHD_BelowLow2;
            tableGroup28.Name = "columnGroup3";
            tableGroup29.ChildGroups.Add(tableGroup20);
            tableGroup29.ChildGroups.Add(tableGroup21);
            tableGroup29.ChildGroups.Add(tableGroup22);
            tableGroup29.ChildGroups.Add(tableGroup23);
            tableGroup29.ChildGroups.Add(tableGroup24);
            tableGroup29.ChildGroups.Add(tableGroup25);
            tableGroup29.ChildGroups.Add(tableGroup26);
            tableGroup29.ChildGroups.Add(tableGroup27);
            tableGroup29.ChildGroups.Add(tableGroup28);
            tableGroup29.Name = "columnGroup";
            tableGroup29.ReportItem = this.textBoxChannelParam2;
            tableGroup30.ChildGroups.Add(tableGroup29);
            tableGroup30.Name = "group14";
            tableGroup31.ChildGroups.Add(tableGroup6);
            tableGroup31.ChildGroups.Add(tableGroup8);
            tableGroup31.ChildGroups.Add(tableGroup19);
            tableGroup31.ChildGroups.Add(tableGroup30);
            tableGroup31.Name = "channelType";
            tableGroup31.ReportItem = this.textBoxSensorType;
            this.table1.ColumnGroups.Add(tableGroup31);
            this.table1.ColumnHeadersPrintOnEveryPage = true;
            this.table1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] { this.textBox8, this.textBox12, this.textBox13, this.textBox16, this.textBox2, this.textBox4, this.textBox5, this.textBox1, this.textBox3, this.textBox6, this.textBoxBelowLow1, this.textBoxBelowLow2, this.textBoxBelowLowLow1, this.textBoxAboveHigh1, this.textBoxAboveHighHigh1, this.textBox24, this.textBoxBelowLowLow2, this.textBoxAboveHigh2, this.textBoxAboveHighHigh2, this.textBox22, this.textBoxSensorType, this.textBoxHD_SensorName, this.textBoxHD_ID, this.textBoxChannelParam1, this.textBoxHD_Min1, this.textBoxHD_Max1, this.textBoxHD_Mean1, this.textBoxHD_Spread1, this.textBoxHD_Opt1, this.textBoxHD_AboveHighHigh1, this.textBoxHD_AboveHigh1, this.textBoxHD_BelowLowLow1, this.textBoxHD_BelowLow1, this.textBoxChannelParam2, this.textBoxHD_Min2, this.textBoxHD_Max2, this.textBoxHD_Mean2, this.textBoxHD_Spread2, this.textBoxHD_Opt2, this.textBoxHD_AboveHighHigh2, this.textBoxHD_AboveHigh2, this.textBoxHD_BelowLowLow2, this.textBoxHD_BelowLow2 });
            this.table1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.00010012308484874666), Telerik.Reporting.Drawing.Unit.Cm(0.0001000221527647227));
            this.table1.Name = "table1";
            tableGroup32.Groupings.Add(new Telerik.Reporting.Grouping(null));
            tableGroup32.Name = "detailTableGroup";
            this.table1.RowGroups.Add(tableGroup32);
            this.table1.RowHeadersPrintOnEveryPage = true;
            this.table1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(24.799999237060547), Telerik.Reporting.Drawing.Unit.Cm(2.799999952316284));
            this.table1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.table1.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.table1.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.table1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // textBox8
            // 
            this.textBox8.Name = "textBox8";
            this.textBox8.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.7000000476837158));
            this.textBox8.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox8.Style.Font.Bold = false;
            this.textBox8.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox8.    Value = "=Fields.Max1";
            // 
            // textBox12
            // 
            this.textBox12.Name = "textBox12";
            this.textBox12.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.7000000476837158));
            this.textBox12.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox12.Style.Font.Bold = false;
            this.textBox12.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox12.StyleName = "";
            this.textBox12.    Value = "=Fields.Min1";
            // 
            // textBox13
            // 
            this.textBox13.Name = "textBox13";
            this.textBox13.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.299999713897705), Telerik.Reporting.Drawing.Unit.Cm(0.7000000476837158));
            this.textBox13.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox13.Style.Font.Bold = false;
            this.textBox13.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox13.StyleName = "";
            this.textBox13.    Value = "=Fields.SensorName";


            // 
            // textBox16
            // 
            this.textBox16.Name = "textBox16";
            this.textBox16.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071));
            this.textBox16.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox16.Style.Font.Bold = false;
            this.textBox16.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox16.StyleName = "";
            this.textBox16.    Value = "=Fields.ID";

            // 
            // textBox2
            // 
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.7000000476837158));
            this.textBox2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox2.Style.Font.Bold = false;
            this.textBox2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox2.StyleName = "";
            this.textBox2.    Value = "=Fields.Spread1";
            // 
            // textBox4
            // 
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.7000000476837158));
            this.textBox4.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox4.Style.Font.Bold = false;
            this.textBox4.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox4.StyleName = "";
            this.textBox4.    Value = "=Fields.Mean1";
            // 
            // textBox5
            // 
            this.textBox5.Name = "textBox5";
            this.textBox5.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.7000000476837158));
            this.textBox5.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox5.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox5.StyleName = "";
            this.textBox5.    Value = "=Fields.Min2";
            // 
            // textBox1
            // 
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.7000000476837158));
            this.textBox1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox1.Style.Font.Bold = false;
            this.textBox1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox1.    Value = "=Fields.Max2";
            // 
            // textBox3
            // 
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475), Telerik.Reporting.Drawing.Unit.Cm(0.7000000476837158));
            this.textBox3.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox3.Style.Font.Bold = false;
            this.textBox3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox3.StyleName = "";
            this.textBox3.    Value = "=Fields.Mean2";
            // 
            // textBox6
            // 
            this.textBox6.Name = "textBox6";
            this.textBox6.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.7000000476837158));
            this.textBox6.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox6.Style.Font.Bold = false;
            this.textBox6.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox6.StyleName = "";
            this.textBox6.    Value = "=Fields.Spread2";
            // 
            // textBoxBelowLow1
            // 
            this.textBoxBelowLow1.Name = "textBoxBelowLow1";
            this.textBoxBelowLow1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.7000000476837158));
            this.textBoxBelowLow1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxBelowLow1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxBelowLow1.StyleName = "";
            this.textBoxBelowLow1.    Value = "=Fields.BelowLow1";
            // 
            // textBoxBelowLow2
            // 
            this.textBoxBelowLow2.Name = "textBoxBelowLow2";
            this.textBoxBelowLow2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.7000000476837158));
            this.textBoxBelowLow2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxBelowLow2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxBelowLow2.StyleName = "";
            this.textBoxBelowLow2.    Value = "=Fields.BelowLow2";

            // 
            // textBoxBelowLowLow1
            // 
            this.textBoxBelowLowLow1.Name = "textBoxBelowLowLow1";
            this.textBoxBelowLowLow1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.7000001072883606));
            this.textBoxBelowLowLow1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxBelowLowLow1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxBelowLowLow1.StyleName = "";
            this.textBoxBelowLowLow1.    Value = "=Fields.BelowLowLow1";
            // 
            // textBoxAboveHigh1
            // 
            this.textBoxAboveHigh1.Name = "textBoxAboveHigh1";
            this.textBoxAboveHigh1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475), Telerik.Reporting.Drawing.Unit.Cm(0.7000001072883606));
            this.textBoxAboveHigh1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxAboveHigh1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxAboveHigh1.StyleName = "";
            this.textBoxAboveHigh1.    Value = "=Fields.AboveHigh1";
            // 
            // textBoxAboveHighHigh1
            // 
            this.textBoxAboveHighHigh1.Name = "textBoxAboveHighHigh1";
            this.textBoxAboveHighHigh1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.7000001072883606));
            this.textBoxAboveHighHigh1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxAboveHighHigh1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxAboveHighHigh1.StyleName = "";
            this.textBoxAboveHighHigh1.    Value = "=Fields.AboveHighHigh1";
            // 
            // textBox24
            // 
            this.textBox24.Name = "textBox24";
            this.textBox24.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.7000001072883606));
            this.textBox24.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox24.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox24.StyleName = "";
            this.textBox24.    Value = "=Fields.Opt1";
            // 
            // textBoxBelowLowLow2
            // 
            this.textBoxBelowLowLow2.Name = "textBoxBelowLowLow2";
            this.textBoxBelowLowLow2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.7000000476837158));
            this.textBoxBelowLowLow2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxBelowLowLow2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxBelowLowLow2.StyleName = "";
            this.textBoxBelowLowLow2.    Value = "=Fields.BelowLowLow2";
            // 
            // textBoxAboveHigh2
            // 
            this.textBoxAboveHigh2.Name = "textBoxAboveHigh2";
            this.textBoxAboveHigh2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.7000000476837158));
            this.textBoxAboveHigh2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxAboveHigh2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxAboveHigh2.StyleName = "";
            this.textBoxAboveHigh2.    Value = "=Fields.AboveHigh2";
            // 
            // textBoxAboveHighHigh2
            // 
            this.textBoxAboveHighHigh2.Name = "textBoxAboveHighHigh2";
            this.textBoxAboveHighHigh2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.7000000476837158));
            this.textBoxAboveHighHigh2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxAboveHighHigh2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxAboveHighHigh2.StyleName = "";
            this.textBoxAboveHighHigh2.    Value = "=Fields.AboveHighHigh2";
            // 
            // textBox22
            // 
            this.textBox22.Name = "textBox22";
            this.textBox22.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.7000000476837158));
            this.textBox22.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox22.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox22.StyleName = "";
            this.textBox22.    Value = "=Fields.Opt2";
            // 
            // tableAlarm
            // 
            this.tableAlarm.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(4.300001621246338)));
            this.tableAlarm.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.0999997854232788)));
            this.tableAlarm.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.0999997854232788)));
            this.tableAlarm.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.0999997854232788)));
            this.tableAlarm.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.0999997854232788)));
            this.tableAlarm.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.0999997854232788)));
            this.tableAlarm.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.0999997854232788)));
            this.tableAlarm.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.0999997854232788)));
            this.tableAlarm.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.0999997854232788)));
            this.tableAlarm.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.0999997854232788)));
            this.tableAlarm.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858)));
            this.tableAlarm.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858)));
            this.tableAlarm.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858)));
            this.tableAlarm.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858)));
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


            tableGroup33.ReportItem = this.textBoxHD_SensorName_AlarmLimits;
            tableGroup33.Name = "group17";
            tableGroup34.ReportItem = this.textBoxHD_SensorID;
            tableGroup34.Name = "group27";
            tableGroup35.ReportItem = this.textBoxHD_HighHigh1;
            tableGroup35.Name = "group18";
            tableGroup36.ReportItem = this.textBoxHD_High1;
            tableGroup36.Name = "group19";
            tableGroup37.ReportItem = this.textBoxHD_LowLow1;
            tableGroup37.Name = "group20";
            tableGroup38.ReportItem = this.textBoxHD_Low1;
            tableGroup38.Name = "group25";
            tableGroup39.ChildGroups.Add(tableGroup35);
            tableGroup39.ChildGroups.Add(tableGroup36);
            tableGroup39.ChildGroups.Add(tableGroup37);
            tableGroup39.ChildGroups.Add(tableGroup38);
            tableGroup39.Name = "group29";
            tableGroup39.ReportItem = this.textBoxChannelParam1_AlarmLimits;
            tableGroup40.ReportItem = this.textBoxHD_HighHigh2;
            tableGroup40.Name = "group15";
            tableGroup41.ReportItem = this.textBoxHD_High2;
            tableGroup41.Name = "group26";
            tableGroup42.ReportItem = this.textBoxHD_LowLow2;
            tableGroup42.Name = "group28";
            tableGroup43.ReportItem = this.textBoxHD_Low2;
            tableGroup43.Name = "group30";
            tableGroup44.ChildGroups.Add(tableGroup40);
            tableGroup44.ChildGroups.Add(tableGroup41);
            tableGroup44.ChildGroups.Add(tableGroup42);
            tableGroup44.ChildGroups.Add(tableGroup43);
            tableGroup44.Name = "group31";
            tableGroup44.ReportItem = this.textBoxChannelParam2_AlarmLimits;
            tableGroup45.ReportItem = this.textBoxHD_HighHigh3;
            tableGroup45.Name = "group39";
            tableGroup46.ReportItem = this.textBoxHD_High3;
            tableGroup46.Name = "group45";
            tableGroup47.ReportItem = this.textBoxHD_LowLow3;
            tableGroup47.Name = "group71";
            tableGroup48.ReportItem = this.textBoxHD_Low3;
            tableGroup48.Name = "group73";
            tableGroup49.ChildGroups.Add(tableGroup45);
            tableGroup49.ChildGroups.Add(tableGroup46);
            tableGroup49.ChildGroups.Add(tableGroup47);
            tableGroup49.ChildGroups.Add(tableGroup48);
            tableGroup49.Name = "group42";
            tableGroup49.ReportItem = this.textBoxChannelParam3_AlarmLimits;
            tableGroup50.ChildGroups.Add(tableGroup33);
            tableGroup50.ChildGroups.Add(tableGroup34);
            tableGroup50.ChildGroups.Add(tableGroup39);
            tableGroup50.ChildGroups.Add(tableGroup44);
            tableGroup50.ChildGroups.Add(tableGroup49);
            tableGroup50.Name = "group13";
            tableGroup50.ReportItem = this.textBoxSensorType_AlarmLimits;
            this.tableAlarm.ColumnGroups.Add(tableGroup50);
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
            this.textBoxHD_Low3});


            this.tableAlarm.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.00010012308484874666), Telerik.Reporting.Drawing.Unit.Cm(6.200000286102295));
            this.tableAlarm.Name = "tableAlarm";
            tableGroup51.Groupings.Add(new Telerik.Reporting.Grouping(null));
            tableGroup51.Name = "detailTableGroup1";
            this.tableAlarm.RowGroups.Add(tableGroup51);
            this.tableAlarm.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(18.600000381469727), Telerik.Reporting.Drawing.Unit.Cm(2.758333206176758));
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
            this.textBoxHighHigh1.    Value = "=Fields.HighHigh1";
            // 
            // textBoxHigh1
            // 
            this.textBoxHigh1.Name = "textBoxHigh1";
            this.textBoxHigh1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.4497915804386139));
            this.textBoxHigh1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHigh1.Style.Font.Bold = false;
            this.textBoxHigh1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHigh1.StyleName = "";
            this.textBoxHigh1.    Value = "=Fields.High1";
            // 
            // textBoxLowLow1
            // 
            this.textBoxLowLow1.Name = "textBoxLowLow1";
            this.textBoxLowLow1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.4497915804386139));
            this.textBoxLowLow1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxLowLow1.Style.Font.Bold = false;
            this.textBoxLowLow1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxLowLow1.StyleName = "";
            this.textBoxLowLow1.    Value = "=Fields.LowLow1";
            // 
            // textBoxLow1
            // 
            this.textBoxLow1.Name = "textBoxLow1";
            this.textBoxLow1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.4497915804386139));
            this.textBoxLow1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxLow1.Style.Font.Bold = false;
            this.textBoxLow1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxLow1.StyleName = "";
            this.textBoxLow1.    Value = "=Fields.Low1";
            // 
            // textBoxSensorID
            // 
            this.textBoxSensorID.Name = "textBoxSensorID";
            this.textBoxSensorID.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475), Telerik.Reporting.Drawing.Unit.Cm(0.4497915804386139));
            this.textBoxSensorID.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxSensorID.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxSensorID.StyleName = "";
            this.textBoxSensorID.    Value = "=Fields.SensorID";
            // 
            // textBoxSensorName_AlarmLimits
            // 
            this.textBoxSensorName_AlarmLimits.Name = "textBoxSensorName_AlarmLimits";
            this.textBoxSensorName_AlarmLimits.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.299999713897705), Telerik.Reporting.Drawing.Unit.Cm(0.4497915804386139));
            this.textBoxSensorName_AlarmLimits.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxSensorName_AlarmLimits.Style.Font.Bold = false;
            this.textBoxSensorName_AlarmLimits.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxSensorName_AlarmLimits.StyleName = "";
            this.textBoxSensorName_AlarmLimits.    Value = "=Fields.SensorName";
            // 
            // textBoxHighHigh2
            // 
            this.textBoxHighHigh2.Name = "textBoxHighHigh2";
            this.textBoxHighHigh2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.4497916102409363));
            this.textBoxHighHigh2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHighHigh2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHighHigh2.StyleName = "";
            this.textBoxHighHigh2.    Value = "=Fields.HighHigh2";
            // 
            // textBoxHigh2
            // 
            this.textBoxHigh2.Name = "textBoxHigh2";
            this.textBoxHigh2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.4497916102409363));
            this.textBoxHigh2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHigh2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHigh2.StyleName = "";
            this.textBoxHigh2.    Value = "=Fields.High2";
            // 
            // textBoxLowLow2
            // 
            this.textBoxLowLow2.Name = "textBoxLowLow2";
            this.textBoxLowLow2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.4497916102409363));
            this.textBoxLowLow2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxLowLow2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxLowLow2.StyleName = "";
            this.textBoxLowLow2.    Value = "=Fields.LowLow2";
            // 
            // textBoxLow2
            // 
            this.textBoxLow2.Name = "textBoxLow2";
            this.textBoxLow2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.4497916102409363));
            this.textBoxLow2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxLow2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxLow2.StyleName = "";
            this.textBoxLow2.    Value = "=Fields.Low2";

            // 
            // textBoxHighHigh3
            // 
            this.textBoxHighHigh3.Name = "textBoxHighHigh3";
            this.textBoxHighHigh3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.4497916102409363));
            this.textBoxHighHigh3.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHighHigh3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHighHigh3.StyleName = "";
            this.textBoxHighHigh3.    Value = "=Fields.HighHigh3";
            // 
            // textBoxHigh3
            // 
            this.textBoxHigh3.Name = "textBoxHigh3";
            this.textBoxHigh3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.4497916102409363));
            this.textBoxHigh3.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHigh3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHigh3.StyleName = "";
            this.textBoxHigh3.    Value = "=Fields.High3";
            // 
            // textBoxLowLow3
            // 
            this.textBoxLowLow3.Name = "textBoxLowLow3";
            this.textBoxLowLow3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.4497916102409363));
            this.textBoxLowLow3.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxLowLow3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxLowLow3.StyleName = "";
            this.textBoxLowLow3.    Value = "=Fields.LowLow3";
            // 
            // textBoxLow3
            // 
            this.textBoxLow3.Name = "textBoxLow3";
            this.textBoxLow3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.4497916102409363));
            this.textBoxLow3.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxLow3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxLow3.StyleName = "";
            this.textBoxLow3.    Value = "=Fields.Low3";

            // 
            // table2
            // 
            this.table2.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(4.3000006675720215)));
            this.table2.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(0.6999987363815308)));

            this.table2.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.0999997854232788)));
            this.table2.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.0999997854232788)));
            this.table2.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.0999997854232788)));
            this.table2.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.0999997854232788)));
            this.table2.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.0999997854232788)));
            this.table2.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.0999997854232788)));
            this.table2.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858)));
            this.table2.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858)));
            this.table2.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.0999997854232788)));
            this.table2.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.7000001072883606)));



            this.table2.Body.SetCellContent(0, 0, this.textBox20);
            this.table2.Body.SetCellContent(0, 1, this.textBox21);
            this.table2.Body.SetCellContent(0, 2, this.textBox28);
            this.table2.Body.SetCellContent(0, 3, this.textBox29);
            this.table2.Body.SetCellContent(0, 4, this.textBox30);
            this.table2.Body.SetCellContent(0, 5, this.textBox31);
            this.table2.Body.SetCellContent(0, 10, this.textBoxBelowLow3);
            this.table2.Body.SetCellContent(0, 6, this.textBox10);
            this.table2.Body.SetCellContent(0, 7, this.textBoxAboveHighHigh3);
            this.table2.Body.SetCellContent(0, 8, this.textBoxAboveHigh3);
            this.table2.Body.SetCellContent(0, 9, this.textBoxBelowLowLow3);


            tableGroup52.ReportItem = this.textBoxHD_SensorName2;
            tableGroup52.Name = "group";
            tableGroup53.ChildGroups.Add(tableGroup52);
            tableGroup53.Name = "group11";
            tableGroup54.ReportItem = this.textBoxHD_ID2;
            tableGroup54.Name = "group3";
            tableGroup55.ChildGroups.Add(tableGroup54);
            tableGroup55.Name = "group12";
            tableGroup56.ReportItem = this.textBoxHD_Min3;
            tableGroup56.Name = "group16";
            tableGroup57.ReportItem = this.textBoxHD_Max3;
            tableGroup57.Name = "group17";
            tableGroup58.ReportItem = this.textBoxHD_Mean3;
            tableGroup58.Name = "group10";
            tableGroup59.ReportItem = this.textBoxHD_Spread3;
            tableGroup59.Name = "group19";
            tableGroup60.ReportItem = this.textBoxHD_Opt3;
            tableGroup60.Name = "group48";
            tableGroup61.ReportItem = this.textBoxHD_AboveHighHigh3;
            tableGroup61.Name = "group55";
            tableGroup62.ReportItem = this.textBoxHD_AboveHigh3;
            tableGroup62.Name = "group56";
            tableGroup63.ReportItem = this.textBoxHD_BelowLowLow3;
            tableGroup63.Name = "group57";
            tableGroup64.ReportItem = this.textBoxHD_BelowLow3;
            tableGroup64.Name = "columnGroup4";
            tableGroup65.ChildGroups.Add(tableGroup56);
            tableGroup65.ChildGroups.Add(tableGroup57);
            tableGroup65.ChildGroups.Add(tableGroup58);
            tableGroup65.ChildGroups.Add(tableGroup59);
            tableGroup65.ChildGroups.Add(tableGroup60);
            tableGroup65.ChildGroups.Add(tableGroup61);
            tableGroup65.ChildGroups.Add(tableGroup62);
            tableGroup65.ChildGroups.Add(tableGroup63);
            tableGroup65.ChildGroups.Add(tableGroup64);
            tableGroup65.Name = "group15";
            tableGroup65.ReportItem = this.textBoxChannelParam3;
            tableGroup66.ChildGroups.Add(tableGroup65);
            tableGroup66.Name = "columnGroup1";
            tableGroup67.ChildGroups.Add(tableGroup53);
            tableGroup67.ChildGroups.Add(tableGroup55);
            tableGroup67.ChildGroups.Add(tableGroup66);
            tableGroup67.Name = "channelType";
            tableGroup67.ReportItem = this.textBoxSensorType2;
            this.table2.ColumnGroups.Add(tableGroup67);
            this.table2.ColumnHeadersPrintOnEveryPage = true;
            this.table2.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox20,
            this.textBox21,
            this.textBox28,
            this.textBox29,
            this.textBox30,
            this.textBox31,
            this.textBoxBelowLow3,
            this.textBox10,
            this.textBoxAboveHighHigh3,
            this.textBoxAboveHigh3,
            this.textBoxBelowLowLow3,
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
            this.textBoxHD_BelowLow3});
            this.table2.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0d), Telerik.Reporting.Drawing.Unit.Cm(3d));
            this.table2.Name = "table2";
            tableGroup68.Groupings.Add(new Telerik.Reporting.Grouping(null));
            tableGroup68.Name = "detailTableGroup";
            this.table2.RowGroups.Add(tableGroup68);
            this.table2.RowHeadersPrintOnEveryPage = true;
            this.table2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(14.899998664855957), Telerik.Reporting.Drawing.Unit.Cm(2.799999952316284));
            this.table2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.table2.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.table2.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.table2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // textBox20
            // 
            this.textBox20.Name = "textBox20";
            this.textBox20.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.299999713897705), Telerik.Reporting.Drawing.Unit.Cm(0.7000000476837158));
            this.textBox20.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox20.Style.Font.Bold = false;
            this.textBox20.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox20.StyleName = "";
            this.textBox20.    Value = "=Fields.SensorName";
            // 
            // textBox21
            // 
            this.textBox21.Name = "textBox21";
            this.textBox21.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071));
            this.textBox21.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox21.Style.Font.Bold = false;
            this.textBox21.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox21.StyleName = "";
            this.textBox21.    Value = "=Fields.ID";
            // 
            // textBox28
            // 
            this.textBox28.Name = "textBox28";
            this.textBox28.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.7000000476837158));
            this.textBox28.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox28.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox28.StyleName = "";
            this.textBox28.    Value = "=Fields.Min3";
            // 
            // textBox29
            // 
            this.textBox29.Name = "textBox29";
            this.textBox29.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.7000000476837158));
            this.textBox29.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox29.Style.Font.Bold = false;
            this.textBox29.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox29.    Value = "=Fields.Max3";
            // 
            // textBox30
            // 
            this.textBox30.Name = "textBox30";
            this.textBox30.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.7000000476837158));
            this.textBox30.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox30.Style.Font.Bold = false;
            this.textBox30.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox30.StyleName = "";
            this.textBox30.    Value = "=Fields.Mean3";
            // 
            // textBox31
            // 
            this.textBox31.Name = "textBox31";
            this.textBox31.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475), Telerik.Reporting.Drawing.Unit.Cm(0.7000000476837158));
            this.textBox31.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox31.Style.Font.Bold = false;
            this.textBox31.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox31.StyleName = "";
            this.textBox31.    Value = "=Fields.Spread3";

            // 
            // textBoxBelowLow3
            // 
            this.textBoxBelowLow3.Name = "textBoxBelowLow3";
            this.textBoxBelowLow3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.7000000476837158));
            this.textBoxBelowLow3.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxBelowLow3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxBelowLow3.StyleName = "";
            this.textBoxBelowLow3.    Value = "=Fields.BelowLow3";



            // 
            // textBox10
            // 
            this.textBox10.Name = "textBox10";
            this.textBox10.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.1000001430511475), Telerik.Reporting.Drawing.Unit.Cm(0.7000001072883606));
            this.textBox10.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox10.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox10.StyleName = "";
            this.textBox10.    Value = "=Fields.Opt3";
            // 
            // textBoxAboveHighHigh3
            // 
            this.textBoxAboveHighHigh3.Name = "textBoxAboveHighHigh3";
            this.textBoxAboveHighHigh3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.7000001072883606));
            this.textBoxAboveHighHigh3.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxAboveHighHigh3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxAboveHighHigh3.StyleName = "";
            this.textBoxAboveHighHigh3.    Value = "=Fields.AboveHighHigh3";
            // 
            // textBoxAboveHigh3
            // 
            this.textBoxAboveHigh3.Name = "textBoxAboveHigh3";
            this.textBoxAboveHigh3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.7000001072883606));
            this.textBoxAboveHigh3.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxAboveHigh3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxAboveHigh3.StyleName = "";
            this.textBoxAboveHigh3.    Value = "=Fields.AboveHigh3";
            // 
            // textBoxBelowLowLow3
            // 
            this.textBoxBelowLowLow3.Name = "textBoxBelowLowLow3";
            this.textBoxBelowLowLow3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.100000023841858), Telerik.Reporting.Drawing.Unit.Cm(0.7000001072883606));
            this.textBoxBelowLowLow3.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxBelowLowLow3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxBelowLowLow3.StyleName = "";
            this.textBoxBelowLowLow3.    Value = "=Fields.BelowLowLow3";

            // 
            // pageFooterSection1
            // 
            this.pageFooterSection1.Height = Telerik.Reporting.Drawing.Unit.Cm(0.29999974370002747);

            this.pageFooterSection1.Name = "pageFooterSection1";
            // 
            // Report1
            // 
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.detail,
            this.pageFooterSection1});
            this.Name = "Report1";
            this.PageSettings.Landscape = true;
            this.PageSettings.Margins = new Telerik.Reporting.Drawing.MarginsU(Telerik.Reporting.Drawing.Unit.Mm(25.399999618530273), Telerik.Reporting.Drawing.Unit.Mm(25.399999618530273), Telerik.Reporting.Drawing.Unit.Mm(25.399999618530273), Telerik.Reporting.Drawing.Unit.Mm(25.399999618530273));

            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.A4;
            this.Style.BackgroundColor = System.Drawing.Color.White;
            styleRule1.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.TextItemBase)),
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.HtmlTextBox))});
            styleRule1.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Point(2D);
            styleRule1.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Point(2D);
            this.StyleSheet.AddRange(new Telerik.Reporting.Drawing.StyleRule[] {
            styleRule1});
            this.Width = Telerik.Reporting.Drawing.Unit.Cm(26.000003814697266);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

 

        Telerik.Reporting.DetailSection detail;
        internal Telerik.Reporting.Table table1;
        private Telerik.Reporting.TextBox textBox8;
        private Telerik.Reporting.TextBox textBox12;
        private Telerik.Reporting.TextBox textBox13;
        private Telerik.Reporting.TextBox textBox16;
        private Telerik.Reporting.TextBox textBox2;
        private Telerik.Reporting.TextBox textBox4;
        private Telerik.Reporting.TextBox textBox5;
        private Telerik.Reporting.TextBox textBox1;
        private Telerik.Reporting.TextBox textBox3;
        private Telerik.Reporting.TextBox textBox6;
        private Telerik.Reporting.TextBox textBoxBelowLow1;
        private Telerik.Reporting.TextBox textBoxBelowLow2;
        internal Telerik.Reporting.TextBox textBoxHD_SensorName;
        internal Telerik.Reporting.TextBox textBoxHD_ID;
        internal Telerik.Reporting.TextBox textBoxHD_Min1;
        internal Telerik.Reporting.TextBox textBoxHD_Max1;
        internal Telerik.Reporting.TextBox textBoxHD_Mean1;
        internal Telerik.Reporting.TextBox textBoxHD_Spread1;
        internal Telerik.Reporting.TextBox textBoxHD_BelowLow1;
        internal Telerik.Reporting.TextBox textBoxHD_Min2;
        internal Telerik.Reporting.TextBox textBoxHD_Max2;
        internal Telerik.Reporting.TextBox textBoxHD_Mean2;
        internal Telerik.Reporting.TextBox textBoxHD_Spread2;
        internal Telerik.Reporting.TextBox textBoxHD_BelowLow2;
        internal Telerik.Reporting.TextBox textBoxSensorType;

        private Telerik.Reporting.PageFooterSection pageFooterSection1;
        internal Telerik.Reporting.Table tableAlarm;
        private Telerik.Reporting.TextBox textBoxHighHigh1;
        private Telerik.Reporting.TextBox textBoxHigh1;
        private Telerik.Reporting.TextBox textBoxLowLow1;
        private Telerik.Reporting.TextBox textBoxLow1;
        private Telerik.Reporting.TextBox textBoxSensorID;
        internal Telerik.Reporting.TextBox textBoxSensorName_AlarmLimits;
        private Telerik.Reporting.TextBox textBoxHighHigh2;
        private Telerik.Reporting.TextBox textBoxHigh2;
        private Telerik.Reporting.TextBox textBoxLowLow2;
        private Telerik.Reporting.TextBox textBoxLow2;
        internal Telerik.Reporting.TextBox textBoxHD_SensorName_AlarmLimits;
        internal Telerik.Reporting.TextBox textBoxHD_SensorID;
        internal Telerik.Reporting.TextBox textBoxHD_HighHigh1;
        internal Telerik.Reporting.TextBox textBoxHD_High1;
        internal Telerik.Reporting.TextBox textBoxHD_LowLow1;
        internal Telerik.Reporting.TextBox textBoxHD_Low1;
        internal Telerik.Reporting.TextBox textBoxChannelParam1_AlarmLimits;
        internal Telerik.Reporting.TextBox textBoxHD_HighHigh2;
        internal Telerik.Reporting.TextBox textBoxHD_High2;
        internal Telerik.Reporting.TextBox textBoxHD_LowLow2;
        internal Telerik.Reporting.TextBox textBoxHD_Low2;
        internal Telerik.Reporting.TextBox textBoxChannelParam2_AlarmLimits;
        internal Telerik.Reporting.TextBox textBoxSensorType_AlarmLimits;
        internal Telerik.Reporting.Table table2;
        private Telerik.Reporting.TextBox textBox20;
        private Telerik.Reporting.TextBox textBox21;
        private Telerik.Reporting.TextBox textBox28;
        private Telerik.Reporting.TextBox textBox29;
        private Telerik.Reporting.TextBox textBox30;
        private Telerik.Reporting.TextBox textBox31;
        private Telerik.Reporting.TextBox textBoxBelowLow3;
        internal Telerik.Reporting.TextBox textBoxHD_SensorName2;
        internal Telerik.Reporting.TextBox textBoxHD_ID2;
        internal Telerik.Reporting.TextBox textBoxHD_Min3;
        internal Telerik.Reporting.TextBox textBoxHD_Max3;
        internal Telerik.Reporting.TextBox textBoxHD_Mean3;
        internal Telerik.Reporting.TextBox textBoxHD_Spread3;



        internal Telerik.Reporting.TextBox textBoxHD_BelowLow3;
        internal Telerik.Reporting.TextBox textBoxChannelParam3;
        internal Telerik.Reporting.TextBox textBoxSensorType2;
        private Telerik.Reporting.TextBox textBoxHighHigh3;
        private Telerik.Reporting.TextBox textBoxHigh3;
        private Telerik.Reporting.TextBox textBoxLowLow3;
        private Telerik.Reporting.TextBox textBoxLow3;
        internal Telerik.Reporting.TextBox textBoxHD_HighHigh3;
        internal Telerik.Reporting.TextBox textBoxHD_High3;
        internal Telerik.Reporting.TextBox textBoxHD_LowLow3;
        internal Telerik.Reporting.TextBox textBoxHD_Low3;
        internal Telerik.Reporting.TextBox textBoxChannelParam3_AlarmLimits;
        internal Telerik.Reporting.TextBox textBoxChannelParam1;
        internal Telerik.Reporting.TextBox textBoxChannelParam2;
        private Telerik.Reporting.TextBox textBox10;
        private Telerik.Reporting.TextBox textBoxAboveHighHigh3;
        private Telerik.Reporting.TextBox textBoxAboveHigh3;
        private Telerik.Reporting.TextBox textBoxBelowLowLow3;
        internal Telerik.Reporting.TextBox textBoxHD_Opt3;
        internal Telerik.Reporting.TextBox textBoxHD_AboveHighHigh3;
        internal Telerik.Reporting.TextBox textBoxHD_AboveHigh3;
        internal Telerik.Reporting.TextBox textBoxHD_BelowLowLow3;
        private Telerik.Reporting.TextBox textBoxBelowLowLow1;
        private Telerik.Reporting.TextBox textBoxAboveHigh1;
        private Telerik.Reporting.TextBox textBoxAboveHighHigh1;
        private Telerik.Reporting.TextBox textBox24;
        internal Telerik.Reporting.TextBox textBoxHD_Opt1;
        internal Telerik.Reporting.TextBox textBoxHD_AboveHighHigh1;
        internal Telerik.Reporting.TextBox textBoxHD_AboveHigh1;
        internal Telerik.Reporting.TextBox textBoxHD_BelowLowLow1;
        private Telerik.Reporting.TextBox textBoxBelowLowLow2;
        private Telerik.Reporting.TextBox textBoxAboveHigh2;
        private Telerik.Reporting.TextBox textBoxAboveHighHigh2;
        private Telerik.Reporting.TextBox textBox22;
        internal Telerik.Reporting.TextBox textBoxHD_Opt2;
        internal Telerik.Reporting.TextBox textBoxHD_AboveHighHigh2;
        internal Telerik.Reporting.TextBox textBoxHD_AboveHigh2;
        internal Telerik.Reporting.TextBox textBoxHD_BelowLowLow2;
        #endregion
    }
}
