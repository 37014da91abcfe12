namespace ZALVERO.ValExtendedExcepSigReport
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using Telerik.Reporting;
    using Telerik.Reporting.Drawing;

    /// <summary>
    /// Summary description for ReportExceptionSensorData.
    /// </summary>
    public partial class ReportExceptionSensorData : Telerik.Reporting.Report
    {
        private DetailSection detail;
        private TextBox textBox22;
        private TextBox textBox25;
        public TextBox textBoxInService;
        public TextBox textBoxHDR_Comment;
        public TextBox textBoxSensor;
        internal Table tableHDRAlarms;
        public TextBox textBoxEnabled;
        public TextBox textBoxL1Enabled;
        public TextBox textBoxHigh;
        public TextBox textBoxLow;
        public TextBox textBoxDelay;
        public TextBox textBoxL3Enabled;
        public TextBox textBoxR1Enabled;
        public TextBox textBoxRCEnabled;
        public TextBox textBoxAlarmNote;
        public TextBox textBoxRC1Enable;
        public TextBox textBoxRCPeriod;
        public TextBox textBoxRCRate;
        public TextBox textBoxEEnabled;
        public TextBox textBoxDEnabled;
        public TextBox textBoxL3High;
        public TextBox textBoxR3High;
        public TextBox textBoxR3Enabled;
        public TextBox textBoxR3Low;
        public TextBox textBoxL3Low;
        public TextBox textBoxL3Delay;
        public TextBox textBoxR3Delay;
        public TextBox textBoxDDelay;
        public TextBox textBoxDLow;
        public TextBox textBoxELow;
        public TextBox textBoxEHigh;
        public TextBox textBoxDHigh;
        public TextBox textBoxRC2Period;
        public TextBox textBoxRC2Rate;
        public TextBox textBoxRC3Rate;
        public TextBox textBoxRC3Period;
        public TextBox textBoxL2Enabled;
        public TextBox textBoxR2Enabled;
        public TextBox textBoxR2High;
        public TextBox textBoxL2High;
        public TextBox textBoxL2Low;
        public TextBox textBoxR2Low;
        public TextBox textBoxL2Delay;
        public TextBox textBoxR2Delay;
        public TextBox textBoxRC2Enable;
        public TextBox textBoxRC3Enable;
        public TextBox textBoxEDelay;
        public TextBox textBoxL1Delay;
        public TextBox textBoxR1Delay;
        public TextBox textBoxRC1Rate;
        public TextBox textBoxRC1Period;
        public TextBox textBoxL1Low;
        public TextBox textBoxR1Low;
        public TextBox textBoxR1High;
        public TextBox textBoxL1High;
        public TextBox textBox1;
        public TextBox textBoxHDR_Level1;
        public TextBox textBoxHDR_Range1;
        public TextBox textBoxHDR_Level2;
        public TextBox textBoxHDR_Range2;
        public TextBox textBoxHDR_Level3;
        public TextBox textBoxHDR_Range3;
        public TextBox textBoxHDR_Elapsed;
        public TextBox textBoxHDR_Digital;
        public TextBox textBoxHDR_RateOfChange;
        public TextBox textBoxHDR_Chan1;
        public TextBox textBoxHDR_Chan2;
        public TextBox textBoxHDR_Chan3;
        public TextBox textBoxID;
        public Table tableComments;
        private TextBox textBox4;
        private TextBox textBox6;
        private TextBox textBox8;
        private TextBox textBox10;
        public TextBox textBoxHD_CommentNote;
        public TextBox textBoxHD_CommentBy;
        public TextBox textBoxHD_CommentTime;
        public TextBox textBoxHD_Comment;
        public Table tableData;
        private TextBox textBox32;
        private TextBox textBox34;
        private TextBox textBox36;
        private TextBox textBox38;
        private TextBox textBox40;
        private TextBox textBox44;
        private TextBox textBox46;
        private TextBox textBox48;
        private TextBox textBox42;
        private TextBox textBox3;
        public TextBox textBoxHD_Type;
        public TextBox textBoxHD_RaiseTime;
        public TextBox textBoxHD_AckTime;
        public TextBox textBoxHD_RstTime;
        public TextBox textBoxHD_AckDur;
        public TextBox textBoxHD_RstDur;
        public TextBox textBoxHD_MinMaxMean;
        public TextBox textBoxHD_OutSpecDur;
        public TextBox textBoxHD_AckBy;
        public TextBox textBoxHD_Notes;
        private GroupHeaderSection groupHeaderSection;
        private GroupFooterSection groupFooterSection;
        private TextBox textBox5;
        public TextBox textBoxHD_Limit;

        #region Component Designer generated code
        /// <summary>
        /// Required method for telerik Reporting designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.Reporting.TableGroup tableGroup6 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup7 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup8 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group20 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup detailTableGroup2 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup1 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup2 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group1 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group11 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group12 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group17 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group18 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group13 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group14 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group15 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group16 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup detailTableGroup = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group2 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group3 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group4 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group10 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group9 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup3 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup4 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group7 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup5 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group5 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group22 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group6 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group8 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group19 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup detailTableGroup1 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.Group group21 = new Telerik.Reporting.Group();
            Telerik.Reporting.Drawing.StyleRule styleRule10 = new Telerik.Reporting.Drawing.StyleRule();
            this.textBoxHD_CommentNote = new Telerik.Reporting.TextBox();
            this.textBoxHD_CommentBy = new Telerik.Reporting.TextBox();
            this.textBoxHD_CommentTime = new Telerik.Reporting.TextBox();
            this.textBoxHD_Comment = new Telerik.Reporting.TextBox();
            this.textBox1 = new Telerik.Reporting.TextBox();
            this.textBoxHDR_Level1 = new Telerik.Reporting.TextBox();
            this.textBoxHDR_Range1 = new Telerik.Reporting.TextBox();
            this.textBoxHDR_Level2 = new Telerik.Reporting.TextBox();
            this.textBoxHDR_Range2 = new Telerik.Reporting.TextBox();
            this.textBoxHDR_Level3 = new Telerik.Reporting.TextBox();
            this.textBoxHDR_Range3 = new Telerik.Reporting.TextBox();
            this.textBoxHDR_Elapsed = new Telerik.Reporting.TextBox();
            this.textBoxHDR_Digital = new Telerik.Reporting.TextBox();
            this.textBoxHDR_RateOfChange = new Telerik.Reporting.TextBox();
            this.textBoxHDR_Chan1 = new Telerik.Reporting.TextBox();
            this.textBoxHDR_Chan2 = new Telerik.Reporting.TextBox();
            this.textBoxHDR_Chan3 = new Telerik.Reporting.TextBox();
            this.textBoxHD_Type = new Telerik.Reporting.TextBox();
            this.textBoxHD_RaiseTime = new Telerik.Reporting.TextBox();
            this.textBoxHD_AckTime = new Telerik.Reporting.TextBox();
            this.textBoxHD_RstTime = new Telerik.Reporting.TextBox();
            this.textBoxHD_AckDur = new Telerik.Reporting.TextBox();
            this.textBoxHD_RstDur = new Telerik.Reporting.TextBox();
            this.textBoxHD_MinMaxMean = new Telerik.Reporting.TextBox();
            this.textBoxHD_Limit = new Telerik.Reporting.TextBox();
            this.textBoxHD_OutSpecDur = new Telerik.Reporting.TextBox();
            this.textBoxHD_AckBy = new Telerik.Reporting.TextBox();
            this.textBoxHD_Notes = new Telerik.Reporting.TextBox();
            this.groupFooterSection = new Telerik.Reporting.GroupFooterSection();
            this.tableComments = new Telerik.Reporting.Table();
            this.textBox4 = new Telerik.Reporting.TextBox();
            this.textBox6 = new Telerik.Reporting.TextBox();
            this.textBox8 = new Telerik.Reporting.TextBox();
            this.textBox10 = new Telerik.Reporting.TextBox();
            this.groupHeaderSection = new Telerik.Reporting.GroupHeaderSection();
            this.detail = new Telerik.Reporting.DetailSection();
            this.textBoxSensor = new Telerik.Reporting.TextBox();
            this.textBoxInService = new Telerik.Reporting.TextBox();
            this.textBoxHDR_Comment = new Telerik.Reporting.TextBox();
            this.tableHDRAlarms = new Telerik.Reporting.Table();
            this.textBoxEnabled = new Telerik.Reporting.TextBox();
            this.textBoxL1Enabled = new Telerik.Reporting.TextBox();
            this.textBoxHigh = new Telerik.Reporting.TextBox();
            this.textBoxLow = new Telerik.Reporting.TextBox();
            this.textBoxDelay = new Telerik.Reporting.TextBox();
            this.textBoxL3Enabled = new Telerik.Reporting.TextBox();
            this.textBoxR1Enabled = new Telerik.Reporting.TextBox();
            this.textBoxRCEnabled = new Telerik.Reporting.TextBox();
            this.textBoxAlarmNote = new Telerik.Reporting.TextBox();
            this.textBoxRC1Enable = new Telerik.Reporting.TextBox();
            this.textBoxRCPeriod = new Telerik.Reporting.TextBox();
            this.textBoxRCRate = new Telerik.Reporting.TextBox();
            this.textBoxEEnabled = new Telerik.Reporting.TextBox();
            this.textBoxDEnabled = new Telerik.Reporting.TextBox();
            this.textBoxL3High = new Telerik.Reporting.TextBox();
            this.textBoxR3High = new Telerik.Reporting.TextBox();
            this.textBoxR3Enabled = new Telerik.Reporting.TextBox();
            this.textBoxR3Low = new Telerik.Reporting.TextBox();
            this.textBoxL3Low = new Telerik.Reporting.TextBox();
            this.textBoxL3Delay = new Telerik.Reporting.TextBox();
            this.textBoxR3Delay = new Telerik.Reporting.TextBox();
            this.textBoxDDelay = new Telerik.Reporting.TextBox();
            this.textBoxDLow = new Telerik.Reporting.TextBox();
            this.textBoxELow = new Telerik.Reporting.TextBox();
            this.textBoxEHigh = new Telerik.Reporting.TextBox();
            this.textBoxDHigh = new Telerik.Reporting.TextBox();
            this.textBoxRC2Period = new Telerik.Reporting.TextBox();
            this.textBoxRC2Rate = new Telerik.Reporting.TextBox();
            this.textBoxRC3Rate = new Telerik.Reporting.TextBox();
            this.textBoxRC3Period = new Telerik.Reporting.TextBox();
            this.textBoxL2Enabled = new Telerik.Reporting.TextBox();
            this.textBoxR2Enabled = new Telerik.Reporting.TextBox();
            this.textBoxR2High = new Telerik.Reporting.TextBox();
            this.textBoxL2High = new Telerik.Reporting.TextBox();
            this.textBoxL2Low = new Telerik.Reporting.TextBox();
            this.textBoxR2Low = new Telerik.Reporting.TextBox();
            this.textBoxL2Delay = new Telerik.Reporting.TextBox();
            this.textBoxR2Delay = new Telerik.Reporting.TextBox();
            this.textBoxRC2Enable = new Telerik.Reporting.TextBox();
            this.textBoxRC3Enable = new Telerik.Reporting.TextBox();
            this.textBoxEDelay = new Telerik.Reporting.TextBox();
            this.textBoxL1Delay = new Telerik.Reporting.TextBox();
            this.textBoxR1Delay = new Telerik.Reporting.TextBox();
            this.textBoxRC1Rate = new Telerik.Reporting.TextBox();
            this.textBoxRC1Period = new Telerik.Reporting.TextBox();
            this.textBoxL1Low = new Telerik.Reporting.TextBox();
            this.textBoxR1Low = new Telerik.Reporting.TextBox();
            this.textBoxR1High = new Telerik.Reporting.TextBox();
            this.textBoxL1High = new Telerik.Reporting.TextBox();
            this.textBoxID = new Telerik.Reporting.TextBox();
            this.tableData = new Telerik.Reporting.Table();
            this.textBox32 = new Telerik.Reporting.TextBox();
            this.textBox34 = new Telerik.Reporting.TextBox();
            this.textBox36 = new Telerik.Reporting.TextBox();
            this.textBox38 = new Telerik.Reporting.TextBox();
            this.textBox40 = new Telerik.Reporting.TextBox();
            this.textBox44 = new Telerik.Reporting.TextBox();
            this.textBox46 = new Telerik.Reporting.TextBox();
            this.textBox48 = new Telerik.Reporting.TextBox();
            this.textBox42 = new Telerik.Reporting.TextBox();
            this.textBox3 = new Telerik.Reporting.TextBox();
            this.textBox5 = new Telerik.Reporting.TextBox();
            this.textBox22 = new Telerik.Reporting.TextBox();
            this.textBox25 = new Telerik.Reporting.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // textBoxHD_CommentNote
            // 
            this.textBoxHD_CommentNote.Name = "textBoxHD_CommentNote";
            this.textBoxHD_CommentNote.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.4005273580551147D), Telerik.Reporting.Drawing.Unit.Cm(0.70000004768371582D));
            this.textBoxHD_CommentNote.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_CommentNote.Style.Font.Bold = true;
            this.textBoxHD_CommentNote.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxHD_CommentNote.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_CommentNote.Value = "N";
            // 
            // textBoxHD_CommentBy
            // 
            this.textBoxHD_CommentBy.Name = "textBoxHD_CommentBy";
            this.textBoxHD_CommentBy.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(5.2000017166137695D), Telerik.Reporting.Drawing.Unit.Cm(0.70000004768371582D));
            this.textBoxHD_CommentBy.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_CommentBy.Style.Font.Bold = true;
            this.textBoxHD_CommentBy.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxHD_CommentBy.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_CommentBy.Value = "CB";
            // 
            // textBoxHD_CommentTime
            // 
            this.textBoxHD_CommentTime.Name = "textBoxHD_CommentTime";
            this.textBoxHD_CommentTime.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.500941276550293D), Telerik.Reporting.Drawing.Unit.Cm(0.70000004768371582D));
            this.textBoxHD_CommentTime.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_CommentTime.Style.Font.Bold = true;
            this.textBoxHD_CommentTime.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxHD_CommentTime.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_CommentTime.Value = "T";
            // 
            // textBoxHD_Comment
            // 
            this.textBoxHD_Comment.Name = "textBoxHD_Comment";
            this.textBoxHD_Comment.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16.8799991607666D), Telerik.Reporting.Drawing.Unit.Cm(0.70000004768371582D));
            this.textBoxHD_Comment.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Comment.Style.Font.Bold = true;
            this.textBoxHD_Comment.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxHD_Comment.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Comment.StyleName = "";
            this.textBoxHD_Comment.Value = "C";
            // 
            // textBox1
            // 
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.299999713897705D), Telerik.Reporting.Drawing.Unit.Cm(0.99999993848800659D));
            this.textBox1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox1.Style.Font.Bold = true;
            this.textBox1.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Cm(0.050000000745058059D);
            this.textBox1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // textBoxHDR_Level1
            // 
            this.textBoxHDR_Level1.Name = "textBoxHDR_Level1";
            this.textBoxHDR_Level1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2D), Telerik.Reporting.Drawing.Unit.Cm(0.99999993848800659D));
            this.textBoxHDR_Level1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHDR_Level1.Style.Font.Bold = true;
            this.textBoxHDR_Level1.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Cm(0.050000000745058059D);
            this.textBoxHDR_Level1.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxHDR_Level1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHDR_Level1.Value = "Level Channel 1";
            // 
            // textBoxHDR_Range1
            // 
            this.textBoxHDR_Range1.Name = "textBoxHDR_Range1";
            this.textBoxHDR_Range1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2D), Telerik.Reporting.Drawing.Unit.Cm(0.99999993848800659D));
            this.textBoxHDR_Range1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHDR_Range1.Style.Font.Bold = true;
            this.textBoxHDR_Range1.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Cm(0.050000000745058059D);
            this.textBoxHDR_Range1.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxHDR_Range1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHDR_Range1.Value = "Range Channel 1";
            // 
            // textBoxHDR_Level2
            // 
            this.textBoxHDR_Level2.Name = "textBoxHDR_Level2";
            this.textBoxHDR_Level2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2D), Telerik.Reporting.Drawing.Unit.Cm(0.99999993848800659D));
            this.textBoxHDR_Level2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHDR_Level2.Style.Font.Bold = true;
            this.textBoxHDR_Level2.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Cm(0.050000000745058059D);
            this.textBoxHDR_Level2.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxHDR_Level2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHDR_Level2.StyleName = "";
            this.textBoxHDR_Level2.Value = "Level Channel 2";
            // 
            // textBoxHDR_Range2
            // 
            this.textBoxHDR_Range2.Name = "textBoxHDR_Range2";
            this.textBoxHDR_Range2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2D), Telerik.Reporting.Drawing.Unit.Cm(0.99999993848800659D));
            this.textBoxHDR_Range2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHDR_Range2.Style.Font.Bold = true;
            this.textBoxHDR_Range2.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Cm(0.050000000745058059D);
            this.textBoxHDR_Range2.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxHDR_Range2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHDR_Range2.StyleName = "";
            this.textBoxHDR_Range2.Value = "Range Channel 2";
            // 
            // textBoxHDR_Level3
            // 
            this.textBoxHDR_Level3.Name = "textBoxHDR_Level3";
            this.textBoxHDR_Level3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2D), Telerik.Reporting.Drawing.Unit.Cm(0.99999993848800659D));
            this.textBoxHDR_Level3.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHDR_Level3.Style.Font.Bold = true;
            this.textBoxHDR_Level3.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Cm(0.050000000745058059D);
            this.textBoxHDR_Level3.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxHDR_Level3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHDR_Level3.StyleName = "";
            this.textBoxHDR_Level3.Value = "Level Channel 3";
            // 
            // textBoxHDR_Range3
            // 
            this.textBoxHDR_Range3.Name = "textBoxHDR_Range3";
            this.textBoxHDR_Range3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2D), Telerik.Reporting.Drawing.Unit.Cm(0.99999993848800659D));
            this.textBoxHDR_Range3.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHDR_Range3.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxHDR_Range3.Style.Font.Bold = true;
            this.textBoxHDR_Range3.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Cm(0.050000000745058059D);
            this.textBoxHDR_Range3.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxHDR_Range3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHDR_Range3.StyleName = "";
            this.textBoxHDR_Range3.Value = "Range Channel 3";
            // 
            // textBoxHDR_Elapsed
            // 
            this.textBoxHDR_Elapsed.Name = "textBoxHDR_Elapsed";
            this.textBoxHDR_Elapsed.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.6000001430511475D), Telerik.Reporting.Drawing.Unit.Cm(0.99999993848800659D));
            this.textBoxHDR_Elapsed.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHDR_Elapsed.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxHDR_Elapsed.Style.Font.Bold = true;
            this.textBoxHDR_Elapsed.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Cm(0.050000000745058059D);
            this.textBoxHDR_Elapsed.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxHDR_Elapsed.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHDR_Elapsed.StyleName = "";
            this.textBoxHDR_Elapsed.Value = "Elapsed";
            // 
            // textBoxHDR_Digital
            // 
            this.textBoxHDR_Digital.Name = "textBoxHDR_Digital";
            this.textBoxHDR_Digital.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.4000004529953003D), Telerik.Reporting.Drawing.Unit.Cm(0.99999993848800659D));
            this.textBoxHDR_Digital.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHDR_Digital.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxHDR_Digital.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(2D);
            this.textBoxHDR_Digital.Style.Font.Bold = true;
            this.textBoxHDR_Digital.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Cm(0.050000000745058059D);
            this.textBoxHDR_Digital.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxHDR_Digital.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHDR_Digital.StyleName = "";
            this.textBoxHDR_Digital.Value = "Digital";
            // 
            // textBoxHDR_RateOfChange
            // 
            this.textBoxHDR_RateOfChange.Name = "textBoxHDR_RateOfChange";
            this.textBoxHDR_RateOfChange.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.6999993324279785D), Telerik.Reporting.Drawing.Unit.Cm(0.99999993848800659D));
            this.textBoxHDR_RateOfChange.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHDR_RateOfChange.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHDR_RateOfChange.Style.Font.Bold = true;
            this.textBoxHDR_RateOfChange.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Cm(0.050000000745058059D);
            this.textBoxHDR_RateOfChange.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxHDR_RateOfChange.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHDR_RateOfChange.StyleName = "";
            this.textBoxHDR_RateOfChange.Value = "Rate of change";
            // 
            // textBoxHDR_Chan1
            // 
            this.textBoxHDR_Chan1.Name = "textBoxHDR_Chan1";
            this.textBoxHDR_Chan1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2D), Telerik.Reporting.Drawing.Unit.Cm(0.99999993848800659D));
            this.textBoxHDR_Chan1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHDR_Chan1.Style.Font.Bold = true;
            this.textBoxHDR_Chan1.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Cm(0.050000000745058059D);
            this.textBoxHDR_Chan1.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxHDR_Chan1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHDR_Chan1.StyleName = "";
            this.textBoxHDR_Chan1.Value = "Channel 1";
            // 
            // textBoxHDR_Chan2
            // 
            this.textBoxHDR_Chan2.Name = "textBoxHDR_Chan2";
            this.textBoxHDR_Chan2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2D), Telerik.Reporting.Drawing.Unit.Cm(0.99999993848800659D));
            this.textBoxHDR_Chan2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHDR_Chan2.Style.Font.Bold = true;
            this.textBoxHDR_Chan2.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Cm(0.050000000745058059D);
            this.textBoxHDR_Chan2.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxHDR_Chan2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHDR_Chan2.StyleName = "";
            this.textBoxHDR_Chan2.Value = "Channel 2";
            // 
            // textBoxHDR_Chan3
            // 
            this.textBoxHDR_Chan3.Name = "textBoxHDR_Chan3";
            this.textBoxHDR_Chan3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2D), Telerik.Reporting.Drawing.Unit.Cm(1D));
            this.textBoxHDR_Chan3.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBoxHDR_Chan3.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHDR_Chan3.Style.Font.Bold = true;
            this.textBoxHDR_Chan3.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Cm(0.050000000745058059D);
            this.textBoxHDR_Chan3.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxHDR_Chan3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHDR_Chan3.StyleName = "";
            this.textBoxHDR_Chan3.Value = "Channel 3";
            // 
            // textBoxHD_Type
            // 
            this.textBoxHD_Type.Name = "textBoxHD_Type";
            this.textBoxHD_Type.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.4000005722045898D), Telerik.Reporting.Drawing.Unit.Cm(0.89999991655349731D));
            this.textBoxHD_Type.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Type.Style.Font.Bold = true;
            this.textBoxHD_Type.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Cm(0.050000000745058059D);
            this.textBoxHD_Type.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxHD_Type.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Type.StyleName = "";
            this.textBoxHD_Type.Value = "Type";
            // 
            // textBoxHD_RaiseTime
            // 
            this.textBoxHD_RaiseTime.Name = "textBoxHD_RaiseTime";
            this.textBoxHD_RaiseTime.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.388333559036255D), Telerik.Reporting.Drawing.Unit.Cm(0.89999991655349731D));
            this.textBoxHD_RaiseTime.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_RaiseTime.Style.Font.Bold = true;
            this.textBoxHD_RaiseTime.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Cm(0.050000000745058059D);
            this.textBoxHD_RaiseTime.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxHD_RaiseTime.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_RaiseTime.StyleName = "";
            this.textBoxHD_RaiseTime.Value = "Raise Time";
            // 
            // textBoxHD_AckTime
            // 
            this.textBoxHD_AckTime.Name = "textBoxHD_AckTime";
            this.textBoxHD_AckTime.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.59999942779541D), Telerik.Reporting.Drawing.Unit.Cm(0.89999991655349731D));
            this.textBoxHD_AckTime.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_AckTime.Style.Font.Bold = true;
            this.textBoxHD_AckTime.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Cm(0.050000000745058059D);
            this.textBoxHD_AckTime.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxHD_AckTime.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_AckTime.Value = "Acknowledge Time";
            // 
            // textBoxHD_RstTime
            // 
            this.textBoxHD_RstTime.Name = "textBoxHD_RstTime";
            this.textBoxHD_RstTime.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.499999761581421D), Telerik.Reporting.Drawing.Unit.Cm(0.89999991655349731D));
            this.textBoxHD_RstTime.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_RstTime.Style.Font.Bold = true;
            this.textBoxHD_RstTime.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Cm(0.050000000745058059D);
            this.textBoxHD_RstTime.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxHD_RstTime.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_RstTime.Value = "Reset Time";
            // 
            // textBoxHD_AckDur
            // 
            this.textBoxHD_AckDur.Name = "textBoxHD_AckDur";
            this.textBoxHD_AckDur.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.59999942779541D), Telerik.Reporting.Drawing.Unit.Cm(0.89999991655349731D));
            this.textBoxHD_AckDur.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_AckDur.Style.Font.Bold = true;
            this.textBoxHD_AckDur.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Cm(0.050000000745058059D);
            this.textBoxHD_AckDur.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxHD_AckDur.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_AckDur.StyleName = "";
            this.textBoxHD_AckDur.Value = "Acknowledge Duration";
            // 
            // textBoxHD_RstDur
            // 
            this.textBoxHD_RstDur.Name = "textBoxHD_RstDur";
            this.textBoxHD_RstDur.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.538125514984131D), Telerik.Reporting.Drawing.Unit.Cm(0.89999991655349731D));
            this.textBoxHD_RstDur.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_RstDur.Style.Font.Bold = true;
            this.textBoxHD_RstDur.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Cm(0.050000000745058059D);
            this.textBoxHD_RstDur.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxHD_RstDur.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_RstDur.Value = "Reset Duration";
            // 
            // textBoxHD_MinMaxMean
            // 
            this.textBoxHD_MinMaxMean.Name = "textBoxHD_MinMaxMean";
            this.textBoxHD_MinMaxMean.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.514793634414673D), Telerik.Reporting.Drawing.Unit.Cm(0.89999997615814209D));
            this.textBoxHD_MinMaxMean.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_MinMaxMean.Style.Font.Bold = true;
            this.textBoxHD_MinMaxMean.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Cm(0.050000000745058059D);
            this.textBoxHD_MinMaxMean.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxHD_MinMaxMean.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_MinMaxMean.StyleName = "";
            this.textBoxHD_MinMaxMean.Value = "Min/Max/Mean";
            // 
            // textBoxHD_Limit
            // 
            this.textBoxHD_Limit.Name = "textBoxHD_Limit";
            this.textBoxHD_Limit.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.497291922569275D), Telerik.Reporting.Drawing.Unit.Cm(0.89999991655349731D));
            this.textBoxHD_Limit.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Limit.Style.Font.Bold = true;
            this.textBoxHD_Limit.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Cm(0.050000000745058059D);
            this.textBoxHD_Limit.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxHD_Limit.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Limit.StyleName = "";
            this.textBoxHD_Limit.Value = "Limit";
            // 
            // textBoxHD_OutSpecDur
            // 
            this.textBoxHD_OutSpecDur.Name = "textBoxHD_OutSpecDur";
            this.textBoxHD_OutSpecDur.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.7377068996429443D), Telerik.Reporting.Drawing.Unit.Cm(0.89999997615814209D));
            this.textBoxHD_OutSpecDur.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_OutSpecDur.Style.Font.Bold = true;
            this.textBoxHD_OutSpecDur.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Cm(0.050000000745058059D);
            this.textBoxHD_OutSpecDur.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxHD_OutSpecDur.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_OutSpecDur.StyleName = "";
            this.textBoxHD_OutSpecDur.Value = "Out of Spec\' Duration (Mins)";
            // 
            // textBoxHD_AckBy
            // 
            this.textBoxHD_AckBy.Name = "textBoxHD_AckBy";
            this.textBoxHD_AckBy.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.865830898284912D), Telerik.Reporting.Drawing.Unit.Cm(0.89999997615814209D));
            this.textBoxHD_AckBy.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_AckBy.Style.Font.Bold = true;
            this.textBoxHD_AckBy.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Cm(0.050000000745058059D);
            this.textBoxHD_AckBy.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxHD_AckBy.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_AckBy.StyleName = "";
            this.textBoxHD_AckBy.Value = "Acknowledged By";
            // 
            // textBoxHD_Notes
            // 
            this.textBoxHD_Notes.Name = "textBoxHD_Notes";
            this.textBoxHD_Notes.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.3470836877822876D), Telerik.Reporting.Drawing.Unit.Cm(0.89999985694885254D));
            this.textBoxHD_Notes.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Notes.Style.Font.Bold = true;
            this.textBoxHD_Notes.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Cm(0.050000000745058059D);
            this.textBoxHD_Notes.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxHD_Notes.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Notes.StyleName = "";
            this.textBoxHD_Notes.Value = "Nte";
            // 
            // groupFooterSection
            // 
            this.groupFooterSection.Height = Telerik.Reporting.Drawing.Unit.Cm(2.0999999046325684D);
            this.groupFooterSection.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.tableComments});
            this.groupFooterSection.Name = "groupFooterSection";
            this.groupFooterSection.PageBreak = Telerik.Reporting.PageBreak.After;
            // 
            // tableComments
            // 
            this.tableComments.Anchoring = ((Telerik.Reporting.AnchoringStyles)((((Telerik.Reporting.AnchoringStyles.Top | Telerik.Reporting.AnchoringStyles.Bottom) 
            | Telerik.Reporting.AnchoringStyles.Left) 
            | Telerik.Reporting.AnchoringStyles.Right)));
            this.tableComments.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.4005272388458252D)));
            this.tableComments.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(5.200001239776611D)));
            this.tableComments.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(2.500941276550293D)));
            this.tableComments.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(16.8799991607666D)));
            this.tableComments.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.70000004768371582D)));
            this.tableComments.Body.SetCellContent(0, 0, this.textBox4);
            this.tableComments.Body.SetCellContent(0, 1, this.textBox6);
            this.tableComments.Body.SetCellContent(0, 2, this.textBox8);
            this.tableComments.Body.SetCellContent(0, 3, this.textBox10);
            tableGroup6.Name = "tableGroup6";
            tableGroup6.ReportItem = this.textBoxHD_CommentNote;
            tableGroup7.Name = "tableGroup7";
            tableGroup7.ReportItem = this.textBoxHD_CommentBy;
            tableGroup8.Name = "tableGroup8";
            tableGroup8.ReportItem = this.textBoxHD_CommentTime;
            group20.Name = "group20";
            group20.ReportItem = this.textBoxHD_Comment;
            this.tableComments.ColumnGroups.Add(tableGroup6);
            this.tableComments.ColumnGroups.Add(tableGroup7);
            this.tableComments.ColumnGroups.Add(tableGroup8);
            this.tableComments.ColumnGroups.Add(group20);
            this.tableComments.ColumnHeadersPrintOnEveryPage = true;
            this.tableComments.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox4,
            this.textBox6,
            this.textBox8,
            this.textBox10,
            this.textBoxHD_CommentNote,
            this.textBoxHD_CommentBy,
            this.textBoxHD_CommentTime,
            this.textBoxHD_Comment});
            this.tableComments.KeepTogether = true;
            this.tableComments.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0.30000001192092896D));
            this.tableComments.Name = "tableComments";
            detailTableGroup2.Groupings.Add(new Telerik.Reporting.Grouping(null));
            detailTableGroup2.Name = "detailTableGroup2";
            this.tableComments.RowGroups.Add(detailTableGroup2);
            this.tableComments.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(25.981470108032227D), Telerik.Reporting.Drawing.Unit.Cm(1.4000000953674316D));
            this.tableComments.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.tableComments.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            // 
            // textBox4
            // 
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.4005272388458252D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D));
            this.textBox4.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox4.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBox4.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBox4.Value = "=Fields.Note";
            // 
            // textBox6
            // 
            this.textBox6.Name = "textBox6";
            this.textBox6.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(5.2000017166137695D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D));
            this.textBox6.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox6.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBox6.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBox6.Value = "=Fields.by";
            // 
            // textBox8
            // 
            this.textBox8.Name = "textBox8";
            this.textBox8.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.500941038131714D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D));
            this.textBox8.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox8.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBox8.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBox8.Value = "=Fields.Time";
            // 
            // textBox10
            // 
            this.textBox10.Name = "textBox10";
            this.textBox10.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16.8799991607666D), Telerik.Reporting.Drawing.Unit.Cm(0.70000004768371582D));
            this.textBox10.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox10.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBox10.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBox10.StyleName = "";
            this.textBox10.Value = "=Fields.Comment";
            // 
            // groupHeaderSection
            // 
            this.groupHeaderSection.Height = Telerik.Reporting.Drawing.Unit.Cm(0D);
            this.groupHeaderSection.Name = "groupHeaderSection";
            // 
            // detail
            // 
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Cm(7.599999904632568D);
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBoxSensor,
            this.textBoxInService,
            this.textBoxHDR_Comment,
            this.tableHDRAlarms,
            this.textBoxID,
            this.tableData});
            this.detail.Name = "detail";
            this.detail.PageBreak = Telerik.Reporting.PageBreak.None;
            this.detail.Style.BackgroundColor = System.Drawing.Color.White;
            // 
            // textBoxSensor
            // 
            this.textBoxSensor.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.00010012308484874666D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            this.textBoxSensor.Name = "textBoxSensor";
            this.textBoxSensor.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(22.999998092651367D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D));
            this.textBoxSensor.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBoxSensor.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxSensor.Style.Font.Bold = true;
            this.textBoxSensor.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textBoxSensor.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxSensor.Value = "Sensor: Canteen ????";
            // 
            // textBoxInService
            // 
            this.textBoxInService.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0.880964457988739D));
            this.textBoxInService.Name = "textBoxInService";
            this.textBoxInService.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.100000858306885D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D));
            this.textBoxInService.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBoxInService.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxInService.Style.Font.Bold = true;
            this.textBoxInService.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxInService.Value = "In Service: yes";
            // 
            // textBoxHDR_Comment
            // 
            this.textBoxHDR_Comment.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(4.700000286102295D), Telerik.Reporting.Drawing.Unit.Cm(0.880964457988739D));
            this.textBoxHDR_Comment.Name = "textBoxHDR_Comment";
            this.textBoxHDR_Comment.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(17.000001907348633D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D));
            this.textBoxHDR_Comment.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxHDR_Comment.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHDR_Comment.Value = "Current Alarm states at time of Report.";
            // 
            // tableHDRAlarms
            // 
            this.tableHDRAlarms.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(2.2999992370605469D)));
            this.tableHDRAlarms.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(2.0000002384185791D)));
            this.tableHDRAlarms.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(2.0000002384185791D)));
            this.tableHDRAlarms.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(2.0000002384185791D)));
            this.tableHDRAlarms.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(2.0000002384185791D)));
            this.tableHDRAlarms.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(2.0000002384185791D)));
            this.tableHDRAlarms.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(2.0000002384185791D)));
            this.tableHDRAlarms.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.5999999046325684D)));
            this.tableHDRAlarms.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.4000000953674316D)));
            this.tableHDRAlarms.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(2.6999988555908203D)));
            this.tableHDRAlarms.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(2.0000002384185791D)));
            this.tableHDRAlarms.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(2.0000002384185791D)));
            this.tableHDRAlarms.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.9999998807907104D)));
            this.tableHDRAlarms.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.70000010728836060D)));
            this.tableHDRAlarms.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.70000010728836060D)));
            this.tableHDRAlarms.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.70000010728836060D)));
            this.tableHDRAlarms.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.70000016689300537D)));
            this.tableHDRAlarms.Body.SetCellContent(0, 0, this.textBoxEnabled);
            this.tableHDRAlarms.Body.SetCellContent(0, 1, this.textBoxL1Enabled);
            this.tableHDRAlarms.Body.SetCellContent(1, 0, this.textBoxHigh);
            this.tableHDRAlarms.Body.SetCellContent(2, 0, this.textBoxLow);
            this.tableHDRAlarms.Body.SetCellContent(3, 0, this.textBoxDelay);
            this.tableHDRAlarms.Body.SetCellContent(0, 5, this.textBoxL3Enabled);
            this.tableHDRAlarms.Body.SetCellContent(0, 2, this.textBoxR1Enabled);
            this.tableHDRAlarms.Body.SetCellContent(0, 9, this.textBoxRCEnabled);
            this.tableHDRAlarms.Body.SetCellContent(0, 10, this.textBoxRC1Enable);
            this.tableHDRAlarms.Body.SetCellContent(2, 9, this.textBoxRCPeriod);
            this.tableHDRAlarms.Body.SetCellContent(1, 9, this.textBoxRCRate);
            this.tableHDRAlarms.Body.SetCellContent(0, 7, this.textBoxEEnabled);
            this.tableHDRAlarms.Body.SetCellContent(0, 8, this.textBoxDEnabled);
            this.tableHDRAlarms.Body.SetCellContent(1, 5, this.textBoxL3High);
            this.tableHDRAlarms.Body.SetCellContent(1, 6, this.textBoxR3High);
            this.tableHDRAlarms.Body.SetCellContent(0, 6, this.textBoxR3Enabled);
            this.tableHDRAlarms.Body.SetCellContent(2, 6, this.textBoxR3Low);
            this.tableHDRAlarms.Body.SetCellContent(2, 5, this.textBoxL3Low);
            this.tableHDRAlarms.Body.SetCellContent(3, 5, this.textBoxL3Delay);
            this.tableHDRAlarms.Body.SetCellContent(3, 6, this.textBoxR3Delay);
            this.tableHDRAlarms.Body.SetCellContent(3, 8, this.textBoxDDelay);
            this.tableHDRAlarms.Body.SetCellContent(2, 8, this.textBoxDLow);
            this.tableHDRAlarms.Body.SetCellContent(2, 7, this.textBoxELow);
            this.tableHDRAlarms.Body.SetCellContent(1, 7, this.textBoxEHigh);
            this.tableHDRAlarms.Body.SetCellContent(1, 8, this.textBoxDHigh);
            this.tableHDRAlarms.Body.SetCellContent(2, 11, this.textBoxRC2Period);
            this.tableHDRAlarms.Body.SetCellContent(1, 11, this.textBoxRC2Rate);
            this.tableHDRAlarms.Body.SetCellContent(1, 12, this.textBoxRC3Rate);
            this.tableHDRAlarms.Body.SetCellContent(2, 12, this.textBoxRC3Period);
            this.tableHDRAlarms.Body.SetCellContent(0, 3, this.textBoxL2Enabled);
            this.tableHDRAlarms.Body.SetCellContent(0, 4, this.textBoxR2Enabled);
            this.tableHDRAlarms.Body.SetCellContent(1, 4, this.textBoxR2High);
            this.tableHDRAlarms.Body.SetCellContent(1, 3, this.textBoxL2High);
            this.tableHDRAlarms.Body.SetCellContent(2, 3, this.textBoxL2Low);
            this.tableHDRAlarms.Body.SetCellContent(2, 4, this.textBoxR2Low);
            this.tableHDRAlarms.Body.SetCellContent(3, 3, this.textBoxL2Delay);
            this.tableHDRAlarms.Body.SetCellContent(3, 4, this.textBoxR2Delay);
            this.tableHDRAlarms.Body.SetCellContent(0, 11, this.textBoxRC2Enable);
            this.tableHDRAlarms.Body.SetCellContent(0, 12, this.textBoxRC3Enable);
            this.tableHDRAlarms.Body.SetCellContent(3, 7, this.textBoxEDelay);
            this.tableHDRAlarms.Body.SetCellContent(3, 1, this.textBoxL1Delay);
            this.tableHDRAlarms.Body.SetCellContent(3, 2, this.textBoxR1Delay);
            this.tableHDRAlarms.Body.SetCellContent(1, 10, this.textBoxRC1Rate);
            this.tableHDRAlarms.Body.SetCellContent(2, 10, this.textBoxRC1Period);
            this.tableHDRAlarms.Body.SetCellContent(2, 1, this.textBoxL1Low);
            this.tableHDRAlarms.Body.SetCellContent(2, 2, this.textBoxR1Low);
            this.tableHDRAlarms.Body.SetCellContent(1, 2, this.textBoxR1High);
            this.tableHDRAlarms.Body.SetCellContent(1, 1, this.textBoxL1High);
            this.tableHDRAlarms.Body.SetCellContent(3, 9, this.textBoxAlarmNote, 1, 4);
            tableGroup.Name = "tableGroup";
            tableGroup.ReportItem = this.textBox1;
            tableGroup1.Name = "tableGroup1";
            tableGroup1.ReportItem = this.textBoxHDR_Level1;
            tableGroup2.Name = "tableGroup2";
            tableGroup2.ReportItem = this.textBoxHDR_Range1;
            group1.Name = "group1";
            group1.ReportItem = this.textBoxHDR_Level2;
            group.Name = "group";
            group.ReportItem = this.textBoxHDR_Range2;
            group11.Name = "group11";
            group11.ReportItem = this.textBoxHDR_Level3;
            group12.Name = "group12";
            group12.ReportItem = this.textBoxHDR_Range3;
            group17.Name = "group17";
            group17.ReportItem = this.textBoxHDR_Elapsed;
            group18.Name = "group18";
            group18.ReportItem = this.textBoxHDR_Digital;
            group13.Name = "group13";
            group13.ReportItem = this.textBoxHDR_RateOfChange;
            group14.Name = "group14";
            group14.ReportItem = this.textBoxHDR_Chan1;
            group15.Name = "group15";
            group15.ReportItem = this.textBoxHDR_Chan2;
            group16.Name = "group16";
            group16.ReportItem = this.textBoxHDR_Chan3;
            this.tableHDRAlarms.ColumnGroups.Add(tableGroup);
            this.tableHDRAlarms.ColumnGroups.Add(tableGroup1);
            this.tableHDRAlarms.ColumnGroups.Add(tableGroup2);
            this.tableHDRAlarms.ColumnGroups.Add(group1);
            this.tableHDRAlarms.ColumnGroups.Add(group);
            this.tableHDRAlarms.ColumnGroups.Add(group11);
            this.tableHDRAlarms.ColumnGroups.Add(group12);
            this.tableHDRAlarms.ColumnGroups.Add(group17);
            this.tableHDRAlarms.ColumnGroups.Add(group18);
            this.tableHDRAlarms.ColumnGroups.Add(group13);
            this.tableHDRAlarms.ColumnGroups.Add(group14);
            this.tableHDRAlarms.ColumnGroups.Add(group15);
            this.tableHDRAlarms.ColumnGroups.Add(group16);
            this.tableHDRAlarms.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBoxEnabled,
            this.textBoxL1Enabled,
            this.textBoxHigh,
            this.textBoxLow,
            this.textBoxDelay,
            this.textBoxL3Enabled,
            this.textBoxR1Enabled,
            this.textBoxRCEnabled,
            this.textBoxRC1Enable,
            this.textBoxRCPeriod,
            this.textBoxRCRate,
            this.textBoxEEnabled,
            this.textBoxDEnabled,
            this.textBoxL3High,
            this.textBoxR3High,
            this.textBoxR3Enabled,
            this.textBoxR3Low,
            this.textBoxL3Low,
            this.textBoxL3Delay,
            this.textBoxR3Delay,
            this.textBoxDDelay,
            this.textBoxDLow,
            this.textBoxELow,
            this.textBoxEHigh,
            this.textBoxDHigh,
            this.textBoxRC2Period,
            this.textBoxRC2Rate,
            this.textBoxRC3Rate,
            this.textBoxRC3Period,
            this.textBoxL2Enabled,
            this.textBoxR2Enabled,
            this.textBoxR2High,
            this.textBoxL2High,
            this.textBoxL2Low,
            this.textBoxR2Low,
            this.textBoxL2Delay,
            this.textBoxR2Delay,
            this.textBoxRC2Enable,
            this.textBoxRC3Enable,
            this.textBoxEDelay,
            this.textBoxL1Delay,
            this.textBoxR1Delay,
            this.textBoxRC1Rate,
            this.textBoxRC1Period,
            this.textBoxL1Low,
            this.textBoxR1Low,
            this.textBoxR1High,
            this.textBoxL1High,
            this.textBox1,
            this.textBoxHDR_Level1,
            this.textBoxHDR_Range1,
            this.textBoxHDR_Level2,
            this.textBoxHDR_Range2,
            this.textBoxHDR_Level3,
            this.textBoxHDR_Range3,
            this.textBoxHDR_Elapsed,
            this.textBoxHDR_Digital,
            this.textBoxHDR_RateOfChange,
            this.textBoxHDR_Chan1,
            this.textBoxHDR_Chan2,
            this.textBoxHDR_Chan3,
            this.textBoxAlarmNote});
            this.tableHDRAlarms.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(1.8000999689102173D));
            this.tableHDRAlarms.Name = "tableHDRAlarms";
            detailTableGroup.Groupings.Add(new Telerik.Reporting.Grouping(null));
            detailTableGroup.Name = "detailTableGroup";
            group2.Name = "group2";
            group3.Name = "group3";
            group4.Name = "group4";
            this.tableHDRAlarms.RowGroups.Add(detailTableGroup);
            this.tableHDRAlarms.RowGroups.Add(group2);
            this.tableHDRAlarms.RowGroups.Add(group3);
            this.tableHDRAlarms.RowGroups.Add(group4);
            this.tableHDRAlarms.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(26D), Telerik.Reporting.Drawing.Unit.Cm(3.7999999523162842D));
            this.tableHDRAlarms.Style.BackgroundColor = System.Drawing.Color.White;
            this.tableHDRAlarms.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            // 
            // textBoxEnabled
            // 
            this.textBoxEnabled.Name = "textBoxEnabled";
            this.textBoxEnabled.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.299999713897705D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D));
            this.textBoxEnabled.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxEnabled.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxEnabled.Value = "Enabled";
            // 
            // textBoxL1Enabled
            // 
            this.textBoxL1Enabled.Name = "textBoxL1Enabled";
            this.textBoxL1Enabled.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D));
            this.textBoxL1Enabled.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxL1Enabled.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxL1Enabled.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            // 
            // textBoxHigh
            // 
            this.textBoxHigh.Name = "textBoxHigh";
            this.textBoxHigh.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.299999713897705D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D));
            this.textBoxHigh.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHigh.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxHigh.StyleName = "";
            this.textBoxHigh.Value = "High";
            // 
            // textBoxLow
            // 
            this.textBoxLow.Name = "textBoxLow";
            this.textBoxLow.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.299999713897705D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D));
            this.textBoxLow.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxLow.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxLow.StyleName = "";
            this.textBoxLow.Value = "Low";
            // 
            // textBoxDelay
            // 
            this.textBoxDelay.Name = "textBoxDelay";
            this.textBoxDelay.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.299999713897705D), Telerik.Reporting.Drawing.Unit.Cm(0.70000004768371582D));
            this.textBoxDelay.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxDelay.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxDelay.StyleName = "";
            this.textBoxDelay.Value = "Delay (Min\'s)";
            // 
            // textBoxL3Enabled
            // 
            this.textBoxL3Enabled.Name = "textBoxL3Enabled";
            this.textBoxL3Enabled.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D));
            this.textBoxL3Enabled.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBoxL3Enabled.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxL3Enabled.Style.Color = System.Drawing.Color.DimGray;
            this.textBoxL3Enabled.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxL3Enabled.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxL3Enabled.StyleName = "";
            // 
            // textBoxR1Enabled
            // 
            this.textBoxR1Enabled.Name = "textBoxR1Enabled";
            this.textBoxR1Enabled.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D));
            this.textBoxR1Enabled.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxR1Enabled.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxR1Enabled.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxR1Enabled.StyleName = "";
            // 
            // textBoxRCEnabled
            // 
            this.textBoxRCEnabled.Name = "textBoxRCEnabled";
            this.textBoxRCEnabled.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.6999993324279785D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D));
            this.textBoxRCEnabled.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxRCEnabled.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxRCEnabled.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxRCEnabled.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxRCEnabled.StyleName = "";
            this.textBoxRCEnabled.Value = "Enabled";
            // 
            // textBoxAlarmNote
            // 
            this.textBoxAlarmNote.Name = "textBoxAlarmNote";
            this.textBoxAlarmNote.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(8.69999885559082D), Telerik.Reporting.Drawing.Unit.Cm(0.70000010728836060D));
            this.textBoxAlarmNote.Style.BackgroundColor = System.Drawing.Color.Gray;
            this.textBoxAlarmNote.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxAlarmNote.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxAlarmNote.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxAlarmNote.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxAlarmNote.StyleName = "";
            // 
            // textBoxRC1Enable
            // 
            this.textBoxRC1Enable.Name = "textBoxRC1Enable";
            this.textBoxRC1Enable.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D));
            this.textBoxRC1Enable.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxRC1Enable.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxRC1Enable.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxRC1Enable.StyleName = "";
            // 
            // textBoxRCPeriod
            // 
            this.textBoxRCPeriod.Name = "textBoxRCPeriod";
            this.textBoxRCPeriod.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.6999993324279785D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D));
            this.textBoxRCPeriod.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxRCPeriod.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxRCPeriod.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxRCPeriod.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxRCPeriod.StyleName = "";
            this.textBoxRCPeriod.Value = "Period (Min\'s)";
            // 
            // textBoxRCRate
            // 
            this.textBoxRCRate.Name = "textBoxRCRate";
            this.textBoxRCRate.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.6999993324279785D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D));
            this.textBoxRCRate.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxRCRate.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxRCRate.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxRCRate.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxRCRate.StyleName = "";
            this.textBoxRCRate.Value = "Rate";
            // 
            // textBoxEEnabled
            // 
            this.textBoxEEnabled.Name = "textBoxEEnabled";
            this.textBoxEEnabled.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.6000001430511475D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D));
            this.textBoxEEnabled.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxEEnabled.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxEEnabled.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxEEnabled.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxEEnabled.StyleName = "";
            // 
            // textBoxDEnabled
            // 
            this.textBoxDEnabled.Name = "textBoxDEnabled";
            this.textBoxDEnabled.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.4000004529953003D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D));
            this.textBoxDEnabled.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxDEnabled.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxDEnabled.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(2D);
            this.textBoxDEnabled.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxDEnabled.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxDEnabled.StyleName = "";
            // 
            // textBoxL3High
            // 
            this.textBoxL3High.Name = "textBoxL3High";
            this.textBoxL3High.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D));
            this.textBoxL3High.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBoxL3High.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxL3High.Style.Color = System.Drawing.Color.DimGray;
            this.textBoxL3High.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxL3High.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxL3High.StyleName = "";
            // 
            // textBoxR3High
            // 
            this.textBoxR3High.Name = "textBoxR3High";
            this.textBoxR3High.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D));
            this.textBoxR3High.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBoxR3High.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxR3High.Style.Color = System.Drawing.Color.DimGray;
            this.textBoxR3High.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxR3High.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxR3High.StyleName = "";
            // 
            // textBoxR3Enabled
            // 
            this.textBoxR3Enabled.Name = "textBoxR3Enabled";
            this.textBoxR3Enabled.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D));
            this.textBoxR3Enabled.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBoxR3Enabled.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxR3Enabled.Style.Color = System.Drawing.Color.DimGray;
            this.textBoxR3Enabled.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxR3Enabled.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxR3Enabled.StyleName = "";
            // 
            // textBoxR3Low
            // 
            this.textBoxR3Low.Name = "textBoxR3Low";
            this.textBoxR3Low.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D));
            this.textBoxR3Low.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBoxR3Low.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxR3Low.Style.Color = System.Drawing.Color.DimGray;
            this.textBoxR3Low.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxR3Low.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxR3Low.StyleName = "";
            // 
            // textBoxL3Low
            // 
            this.textBoxL3Low.Name = "textBoxL3Low";
            this.textBoxL3Low.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D));
            this.textBoxL3Low.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBoxL3Low.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxL3Low.Style.Color = System.Drawing.Color.DimGray;
            this.textBoxL3Low.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxL3Low.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxL3Low.StyleName = "";
            // 
            // textBoxL3Delay
            // 
            this.textBoxL3Delay.Name = "textBoxL3Delay";
            this.textBoxL3Delay.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2D), Telerik.Reporting.Drawing.Unit.Cm(0.70000004768371582D));
            this.textBoxL3Delay.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBoxL3Delay.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxL3Delay.Style.Color = System.Drawing.Color.DimGray;
            this.textBoxL3Delay.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxL3Delay.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxL3Delay.StyleName = "";
            // 
            // textBoxR3Delay
            // 
            this.textBoxR3Delay.Name = "textBoxR3Delay";
            this.textBoxR3Delay.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2D), Telerik.Reporting.Drawing.Unit.Cm(0.70000004768371582D));
            this.textBoxR3Delay.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBoxR3Delay.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxR3Delay.Style.Color = System.Drawing.Color.DimGray;
            this.textBoxR3Delay.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxR3Delay.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxR3Delay.StyleName = "";
            // 
            // textBoxDDelay
            // 
            this.textBoxDDelay.Name = "textBoxDDelay";
            this.textBoxDDelay.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.4000004529953003D), Telerik.Reporting.Drawing.Unit.Cm(0.70000004768371582D));
            this.textBoxDDelay.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBoxDDelay.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxDDelay.Style.Color = System.Drawing.Color.DimGray;
            this.textBoxDDelay.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxDDelay.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxDDelay.StyleName = "";
            // 
            // textBoxDLow
            // 
            this.textBoxDLow.Name = "textBoxDLow";
            this.textBoxDLow.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.4000004529953003D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D));
            this.textBoxDLow.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBoxDLow.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxDLow.Style.Color = System.Drawing.Color.DimGray;
            this.textBoxDLow.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxDLow.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxDLow.StyleName = "";
            // 
            // textBoxELow
            // 
            this.textBoxELow.Name = "textBoxELow";
            this.textBoxELow.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.6000001430511475D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D));
            this.textBoxELow.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBoxELow.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxELow.Style.Color = System.Drawing.Color.DimGray;
            this.textBoxELow.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxELow.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxELow.StyleName = "";
            // 
            // textBoxEHigh
            // 
            this.textBoxEHigh.Name = "textBoxEHigh";
            this.textBoxEHigh.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.6000001430511475D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D));
            this.textBoxEHigh.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBoxEHigh.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxEHigh.Style.Color = System.Drawing.Color.DimGray;
            this.textBoxEHigh.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxEHigh.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxEHigh.StyleName = "";
            // 
            // textBoxDHigh
            // 
            this.textBoxDHigh.Name = "textBoxDHigh";
            this.textBoxDHigh.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.4000004529953003D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D));
            this.textBoxDHigh.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBoxDHigh.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxDHigh.Style.Color = System.Drawing.Color.DimGray;
            this.textBoxDHigh.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxDHigh.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxDHigh.StyleName = "";
            // 
            // textBoxRC2Period
            // 
            this.textBoxRC2Period.Name = "textBoxRC2Period";
            this.textBoxRC2Period.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D));
            this.textBoxRC2Period.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBoxRC2Period.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxRC2Period.Style.Color = System.Drawing.Color.DimGray;
            this.textBoxRC2Period.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxRC2Period.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxRC2Period.StyleName = "";
            // 
            // textBoxRC2Rate
            // 
            this.textBoxRC2Rate.Name = "textBoxRC2Rate";
            this.textBoxRC2Rate.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D));
            this.textBoxRC2Rate.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBoxRC2Rate.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxRC2Rate.Style.Color = System.Drawing.Color.DimGray;
            this.textBoxRC2Rate.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxRC2Rate.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxRC2Rate.StyleName = "";
            // 
            // textBoxRC3Rate
            // 
            this.textBoxRC3Rate.Name = "textBoxRC3Rate";
            this.textBoxRC3Rate.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2D), Telerik.Reporting.Drawing.Unit.Cm(0.70000010728836060D));
            this.textBoxRC3Rate.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBoxRC3Rate.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxRC3Rate.Style.Color = System.Drawing.Color.DimGray;
            this.textBoxRC3Rate.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxRC3Rate.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxRC3Rate.StyleName = "";
            // 
            // textBoxRC3Period
            // 
            this.textBoxRC3Period.Name = "textBoxRC3Period";
            this.textBoxRC3Period.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2D), Telerik.Reporting.Drawing.Unit.Cm(0.70000010728836060D));
            this.textBoxRC3Period.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBoxRC3Period.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxRC3Period.Style.Color = System.Drawing.Color.DimGray;
            this.textBoxRC3Period.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxRC3Period.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxRC3Period.StyleName = "";
            // 
            // textBoxL2Enabled
            // 
            this.textBoxL2Enabled.Name = "textBoxL2Enabled";
            this.textBoxL2Enabled.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D));
            this.textBoxL2Enabled.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBoxL2Enabled.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxL2Enabled.Style.Color = System.Drawing.Color.DimGray;
            this.textBoxL2Enabled.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxL2Enabled.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxL2Enabled.StyleName = "";
            // 
            // textBoxR2Enabled
            // 
            this.textBoxR2Enabled.Name = "textBoxR2Enabled";
            this.textBoxR2Enabled.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D));
            this.textBoxR2Enabled.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBoxR2Enabled.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxR2Enabled.Style.Color = System.Drawing.Color.DimGray;
            this.textBoxR2Enabled.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxR2Enabled.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxR2Enabled.StyleName = "";
            // 
            // textBoxR2High
            // 
            this.textBoxR2High.Name = "textBoxR2High";
            this.textBoxR2High.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D));
            this.textBoxR2High.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBoxR2High.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxR2High.Style.Color = System.Drawing.Color.DimGray;
            this.textBoxR2High.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxR2High.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxR2High.StyleName = "";
            // 
            // textBoxL2High
            // 
            this.textBoxL2High.Name = "textBoxL2High";
            this.textBoxL2High.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D));
            this.textBoxL2High.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBoxL2High.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxL2High.Style.Color = System.Drawing.Color.DimGray;
            this.textBoxL2High.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxL2High.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxL2High.StyleName = "";
            // 
            // textBoxL2Low
            // 
            this.textBoxL2Low.Name = "textBoxL2Low";
            this.textBoxL2Low.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D));
            this.textBoxL2Low.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBoxL2Low.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxL2Low.Style.Color = System.Drawing.Color.DimGray;
            this.textBoxL2Low.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxL2Low.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxL2Low.StyleName = "";
            // 
            // textBoxR2Low
            // 
            this.textBoxR2Low.Name = "textBoxR2Low";
            this.textBoxR2Low.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D));
            this.textBoxR2Low.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBoxR2Low.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxR2Low.Style.Color = System.Drawing.Color.DimGray;
            this.textBoxR2Low.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxR2Low.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxR2Low.StyleName = "";
            // 
            // textBoxL2Delay
            // 
            this.textBoxL2Delay.Name = "textBoxL2Delay";
            this.textBoxL2Delay.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2D), Telerik.Reporting.Drawing.Unit.Cm(0.70000004768371582D));
            this.textBoxL2Delay.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBoxL2Delay.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxL2Delay.Style.Color = System.Drawing.Color.DimGray;
            this.textBoxL2Delay.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxL2Delay.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxL2Delay.StyleName = "";
            // 
            // textBoxR2Delay
            // 
            this.textBoxR2Delay.Name = "textBoxR2Delay";
            this.textBoxR2Delay.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2D), Telerik.Reporting.Drawing.Unit.Cm(0.70000004768371582D));
            this.textBoxR2Delay.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBoxR2Delay.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxR2Delay.Style.Color = System.Drawing.Color.DimGray;
            this.textBoxR2Delay.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxR2Delay.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxR2Delay.StyleName = "";
            // 
            // textBoxRC2Enable
            // 
            this.textBoxRC2Enable.Name = "textBoxRC2Enable";
            this.textBoxRC2Enable.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D));
            this.textBoxRC2Enable.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBoxRC2Enable.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxRC2Enable.Style.Color = System.Drawing.Color.DimGray;
            this.textBoxRC2Enable.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxRC2Enable.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxRC2Enable.StyleName = "";
            // 
            // textBoxRC3Enable
            // 
            this.textBoxRC3Enable.Name = "textBoxRC3Enable";
            this.textBoxRC3Enable.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2D), Telerik.Reporting.Drawing.Unit.Cm(0.70000010728836060D));
            this.textBoxRC3Enable.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBoxRC3Enable.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxRC3Enable.Style.Color = System.Drawing.Color.DimGray;
            this.textBoxRC3Enable.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxRC3Enable.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxRC3Enable.StyleName = "";
            // 
            // textBoxEDelay
            // 
            this.textBoxEDelay.Name = "textBoxEDelay";
            this.textBoxEDelay.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.6000001430511475D), Telerik.Reporting.Drawing.Unit.Cm(0.70000004768371582D));
            this.textBoxEDelay.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBoxEDelay.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxEDelay.Style.Color = System.Drawing.Color.DimGray;
            this.textBoxEDelay.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxEDelay.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxEDelay.StyleName = "";
            // 
            // textBoxL1Delay
            // 
            this.textBoxL1Delay.Name = "textBoxL1Delay";
            this.textBoxL1Delay.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2D), Telerik.Reporting.Drawing.Unit.Cm(0.70000004768371582D));
            this.textBoxL1Delay.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBoxL1Delay.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxL1Delay.Style.Color = System.Drawing.Color.DimGray;
            this.textBoxL1Delay.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxL1Delay.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxL1Delay.StyleName = "";
            // 
            // textBoxR1Delay
            // 
            this.textBoxR1Delay.Name = "textBoxR1Delay";
            this.textBoxR1Delay.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2D), Telerik.Reporting.Drawing.Unit.Cm(0.70000004768371582D));
            this.textBoxR1Delay.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBoxR1Delay.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxR1Delay.Style.Color = System.Drawing.Color.DimGray;
            this.textBoxR1Delay.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxR1Delay.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxR1Delay.StyleName = "";
            // 
            // textBoxRC1Rate
            // 
            this.textBoxRC1Rate.Name = "textBoxRC1Rate";
            this.textBoxRC1Rate.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D));
            this.textBoxRC1Rate.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBoxRC1Rate.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxRC1Rate.Style.Color = System.Drawing.Color.DimGray;
            this.textBoxRC1Rate.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxRC1Rate.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxRC1Rate.StyleName = "";
            // 
            // textBoxRC1Period
            // 
            this.textBoxRC1Period.Name = "textBoxRC1Period";
            this.textBoxRC1Period.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D));
            this.textBoxRC1Period.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBoxRC1Period.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxRC1Period.Style.Color = System.Drawing.Color.DimGray;
            this.textBoxRC1Period.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxRC1Period.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxRC1Period.StyleName = "";
            // 
            // textBoxL1Low
            // 
            this.textBoxL1Low.Name = "textBoxL1Low";
            this.textBoxL1Low.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D));
            this.textBoxL1Low.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBoxL1Low.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxL1Low.Style.Color = System.Drawing.Color.DimGray;
            this.textBoxL1Low.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxL1Low.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxL1Low.StyleName = "";
            // 
            // textBoxR1Low
            // 
            this.textBoxR1Low.Name = "textBoxR1Low";
            this.textBoxR1Low.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D));
            this.textBoxR1Low.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBoxR1Low.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxR1Low.Style.Color = System.Drawing.Color.DimGray;
            this.textBoxR1Low.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxR1Low.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxR1Low.StyleName = "";
            // 
            // textBoxR1High
            // 
            this.textBoxR1High.Name = "textBoxR1High";
            this.textBoxR1High.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D));
            this.textBoxR1High.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBoxR1High.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxR1High.Style.Color = System.Drawing.Color.DimGray;
            this.textBoxR1High.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxR1High.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxR1High.StyleName = "";
            // 
            // textBoxL1High
            // 
            this.textBoxL1High.Name = "textBoxL1High";
            this.textBoxL1High.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D));
            this.textBoxL1High.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBoxL1High.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxL1High.Style.Color = System.Drawing.Color.DimGray;
            this.textBoxL1High.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxL1High.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxL1High.StyleName = "";
            // 
            // textBoxID
            // 
            this.textBoxID.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(23.00029945373535D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            this.textBoxID.Name = "textBoxID";
            this.textBoxID.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D));
            this.textBoxID.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBoxID.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxID.Style.Font.Bold = true;
            this.textBoxID.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textBoxID.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxID.Value = "ID: 1";
            // 
            // tableData
            // 
            this.tableData.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.3999998569488525D)));
            this.tableData.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(2.3883328437805176D)));
            this.tableData.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(2.6000003814697266D)));
            this.tableData.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(2.499998092651367D)));
            this.tableData.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(2.6000003814697266D)));
            this.tableData.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(2.5381252765655518D)));
            this.tableData.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(2.5147931575775146D)));
            this.tableData.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.497291922569275D)));
            this.tableData.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(3.7377078533172607D)));
            this.tableData.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(2.865830898284912D)));
            this.tableData.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.347083330154419D)));
            this.tableData.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D)));
            this.tableData.Body.SetCellContent(0, 2, this.textBox32);
            this.tableData.Body.SetCellContent(0, 3, this.textBox34);
            this.tableData.Body.SetCellContent(0, 5, this.textBox36);
            this.tableData.Body.SetCellContent(0, 6, this.textBox38);
            this.tableData.Body.SetCellContent(0, 8, this.textBox40);
            this.tableData.Body.SetCellContent(0, 9, this.textBox44);
            this.tableData.Body.SetCellContent(0, 1, this.textBox46);
            this.tableData.Body.SetCellContent(0, 0, this.textBox48);
            this.tableData.Body.SetCellContent(0, 4, this.textBox42);
            this.tableData.Body.SetCellContent(0, 10, this.textBox3);
            this.tableData.Body.SetCellContent(0, 7, this.textBox5);
            group10.Name = "group10";
            group10.ReportItem = this.textBoxHD_Type;
            group9.Name = "group9";
            group9.ReportItem = this.textBoxHD_RaiseTime;
            tableGroup3.Name = "tableGroup3";
            tableGroup3.ReportItem = this.textBoxHD_AckTime;
            tableGroup4.Name = "tableGroup4";
            tableGroup4.ReportItem = this.textBoxHD_RstTime;
            group7.Name = "group7";
            group7.ReportItem = this.textBoxHD_AckDur;
            tableGroup5.Name = "tableGroup5";
            tableGroup5.ReportItem = this.textBoxHD_RstDur;
            group5.Name = "group5";
            group5.ReportItem = this.textBoxHD_MinMaxMean;
            group22.Name = "group22";
            group22.ReportItem = this.textBoxHD_Limit;
            group6.Name = "group6";
            group6.ReportItem = this.textBoxHD_OutSpecDur;
            group8.Name = "group8";
            group8.ReportItem = this.textBoxHD_AckBy;
            group19.Name = "group19";
            group19.ReportItem = this.textBoxHD_Notes;
            this.tableData.ColumnGroups.Add(group10);
            this.tableData.ColumnGroups.Add(group9);
            this.tableData.ColumnGroups.Add(tableGroup3);
            this.tableData.ColumnGroups.Add(tableGroup4);
            this.tableData.ColumnGroups.Add(group7);
            this.tableData.ColumnGroups.Add(tableGroup5);
            this.tableData.ColumnGroups.Add(group5);
            this.tableData.ColumnGroups.Add(group22);
            this.tableData.ColumnGroups.Add(group6);
            this.tableData.ColumnGroups.Add(group8);
            this.tableData.ColumnGroups.Add(group19);
            this.tableData.ColumnHeadersPrintOnEveryPage = true;
            this.tableData.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox32,
            this.textBox34,
            this.textBox36,
            this.textBox38,
            this.textBox40,
            this.textBox44,
            this.textBox46,
            this.textBox48,
            this.textBox42,
            this.textBox3,
            this.textBox5,
            this.textBoxHD_Type,
            this.textBoxHD_RaiseTime,
            this.textBoxHD_AckTime,
            this.textBoxHD_RstTime,
            this.textBoxHD_AckDur,
            this.textBoxHD_RstDur,
            this.textBoxHD_MinMaxMean,
            this.textBoxHD_Limit,
            this.textBoxHD_OutSpecDur,
            this.textBoxHD_AckBy,
            this.textBoxHD_Notes});
            this.tableData.KeepTogether = true;
            this.tableData.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(6D));
            this.tableData.Name = "tableData";
            this.tableData.NoDataStyle.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.tableData.NoDataStyle.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            detailTableGroup1.Groupings.Add(new Telerik.Reporting.Grouping(null));
            detailTableGroup1.Name = "detailTableGroup1";
            this.tableData.RowGroups.Add(detailTableGroup1);
            this.tableData.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(25.989164352416992D), Telerik.Reporting.Drawing.Unit.Cm(1.5999999046325684D));
            this.tableData.Style.BackgroundColor = System.Drawing.Color.White;
            this.tableData.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.tableData.ItemDataBound += new System.EventHandler(this.tableData_ItemDataBound);
            // 
            // textBox32
            // 
            this.textBox32.CanGrow = true;
            this.textBox32.Name = "textBox32";
            this.textBox32.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.5999999046325684D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D));
            this.textBox32.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox32.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBox32.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBox32.Value = "=Fields.AckTime";
            // 
            // textBox34
            // 
            this.textBox34.CanGrow = true;
            this.textBox34.Name = "textBox34";
            this.textBox34.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.5D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D));
            this.textBox34.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox34.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBox34.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBox34.Value = "=Fields.ResetTime";
            // 
            // textBox36
            // 
            this.textBox36.CanGrow = true;
            this.textBox36.Name = "textBox36";
            this.textBox36.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.538125514984131D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D));
            this.textBox36.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox36.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBox36.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBox36.Value = "=Fields.ResetDur";
            // 
            // textBox38
            // 
            this.textBox38.CanGrow = true;
            this.textBox38.Name = "textBox38";
            this.textBox38.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.514793634414673D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D));
            this.textBox38.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox38.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBox38.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBox38.StyleName = "";
            this.textBox38.Value = "=Fields.MinMaxMean";
            // 
            // textBox40
            // 
            this.textBox40.CanGrow = true;
            this.textBox40.Name = "textBox40";
            this.textBox40.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.7377068996429443D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D));
            this.textBox40.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox40.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBox40.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBox40.StyleName = "";
            this.textBox40.Value = "=Fields.OutOfSpecTime";
            // 
            // textBox44
            // 
            this.textBox44.CanGrow = true;
            this.textBox44.Name = "textBox44";
            this.textBox44.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.865830898284912D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D));
            this.textBox44.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox44.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBox44.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBox44.StyleName = "";
            this.textBox44.Value = "=Fields.AckBy";
            // 
            // textBox46
            // 
            this.textBox46.CanGrow = true;
            this.textBox46.Name = "textBox46";
            this.textBox46.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.388333559036255D), Telerik.Reporting.Drawing.Unit.Cm(0.70000004768371582D));
            this.textBox46.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox46.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBox46.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBox46.StyleName = "";
            this.textBox46.Value = "=Fields.RaiseTime";
            // 
            // textBox48
            // 
            this.textBox48.CanGrow = true;
            this.textBox48.Name = "textBox48";
            this.textBox48.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.399999976158142D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D));
            this.textBox48.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox48.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBox48.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBox48.StyleName = "";
            this.textBox48.Value = "=Fields.Type";
            // 
            // textBox42
            // 
            this.textBox42.CanGrow = true;
            this.textBox42.Name = "textBox42";
            this.textBox42.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.5999999046325684D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D));
            this.textBox42.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox42.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBox42.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBox42.StyleName = "";
            this.textBox42.Value = "=Fields.AckDur";
            // 
            // textBox3
            // 
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.3470836877822876D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D));
            this.textBox3.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox3.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBox3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBox3.StyleName = "";
            this.textBox3.Value = "=Fields.Notes";
            // 
            // textBox5
            // 
            this.textBox5.Name = "textBox5";
            this.textBox5.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.497291922569275D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D));
            this.textBox5.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox5.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBox5.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBox5.StyleName = "";
            this.textBox5.Value = "=Fields.Threshold";
            // 
            // textBox22
            // 
            this.textBox22.Name = "textBox22";
            this.textBox22.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.5D), Telerik.Reporting.Drawing.Unit.Cm(0.69999992847442627D));
            this.textBox22.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox22.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBox22.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBox22.StyleName = "";
            // 
            // textBox25
            // 
            this.textBox25.Name = "textBox25";
            this.textBox25.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D));
            this.textBox25.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox25.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBox25.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBox25.StyleName = "";
            // 
            // ReportExceptionSensorData
            // 
            group21.GroupFooter = this.groupFooterSection;
            group21.GroupHeader = this.groupHeaderSection;
            group21.Groupings.Add(new Telerik.Reporting.Grouping("CommentDetail"));
            group21.Name = "group21";
            this.Groups.AddRange(new Telerik.Reporting.Group[] {
            group21});
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.groupHeaderSection,
            this.groupFooterSection,
            this.detail});
            this.Name = "ReportExceptionSensorData";
            this.PageSettings.Landscape = true;
            this.PageSettings.Margins = new Telerik.Reporting.Drawing.MarginsU(Telerik.Reporting.Drawing.Unit.Mm(0D), Telerik.Reporting.Drawing.Unit.Mm(0D), Telerik.Reporting.Drawing.Unit.Mm(0D), Telerik.Reporting.Drawing.Unit.Mm(0D));
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.A4;
            this.Style.BackgroundColor = System.Drawing.Color.White;
            this.Style.Font.Name = "Segoe UI";
            styleRule10.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.TextItemBase)),
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.HtmlTextBox))});
            styleRule10.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Point(2D);
            styleRule10.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Point(2D);
            this.StyleSheet.AddRange(new Telerik.Reporting.Drawing.StyleRule[] {
            styleRule10});
            this.Width = Telerik.Reporting.Drawing.Unit.Cm(26D);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion
    }
}
