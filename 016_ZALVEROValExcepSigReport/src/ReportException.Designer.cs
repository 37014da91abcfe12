namespace ZALVERO.ValExcepSigReport
{
    public partial class ReportException
    {
        #region Component Designer generated code
        /// <summary>
        /// Required method for telerik Reporting designer support - 
        /// do not modify the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.Reporting.TableGroup tableGroup = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup1 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup2 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group2 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group3 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group4 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group5 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group6 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup detailTableGroup = new Telerik.Reporting.TableGroup();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportException));
            Telerik.Reporting.Group group1 = new Telerik.Reporting.Group();
            Telerik.Reporting.Drawing.StyleRule styleRule1 = new Telerik.Reporting.Drawing.StyleRule();
            this.textBoxHD_ID = new Telerik.Reporting.TextBox();
            this.textBoxHD_SensorName = new Telerik.Reporting.TextBox();
            this.textBoxHD_AlarmStart = new Telerik.Reporting.TextBox();
            this.textBoxHD_AlarmEnd = new Telerik.Reporting.TextBox();
            this.textBoxHD_Duration = new Telerik.Reporting.TextBox();
            this.textBoxHD_TypeOfAlarm = new Telerik.Reporting.TextBox();
            this.textBoxHD_MinMaxMean = new Telerik.Reporting.TextBox();
            this.textBoxHD_Ack = new Telerik.Reporting.TextBox();
            this.textBoxHD_Comment = new Telerik.Reporting.TextBox();
            this.groupFooterSection1 = new Telerik.Reporting.GroupFooterSection();
            this.groupHeaderSection1 = new Telerik.Reporting.GroupHeaderSection();
            this.detail = new Telerik.Reporting.DetailSection();
            this.table1 = new Telerik.Reporting.Table();
            this.textBoxID = new Telerik.Reporting.TextBox();
            this.textBoxSensorName = new Telerik.Reporting.TextBox();
            this.textBoxAlarmStart = new Telerik.Reporting.TextBox();
            this.textBoxAlarmEnd = new Telerik.Reporting.TextBox();
            this.textBox9 = new Telerik.Reporting.TextBox();
            this.textBoxTypeOfAlarm = new Telerik.Reporting.TextBox();
            this.textBox4 = new Telerik.Reporting.TextBox();
            this.textBox5 = new Telerik.Reporting.TextBox();
            this.textBox6 = new Telerik.Reporting.TextBox();
            this.pageFooterSection1 = new Telerik.Reporting.PageFooterSection();
            this.pictureBoxFooterLogo = new Telerik.Reporting.PictureBox();
            this.textBoxWebSite = new Telerik.Reporting.TextBox();
            this.textBoxPage = new Telerik.Reporting.TextBox();
            this.textBoxPerfBy = new Telerik.Reporting.TextBox();
            this.textBoxApprBy = new Telerik.Reporting.TextBox();
            this.textBoxComment = new Telerik.Reporting.TextBox();
            this.shapeSeperatorLine = new Telerik.Reporting.Shape();
            this.reportHeaderSection1 = new Telerik.Reporting.ReportHeaderSection();
            this.textBoxNoExceptions = new Telerik.Reporting.TextBox();
            this.pictureBoxLogo = new Telerik.Reporting.PictureBox();
            this.textBoxTitle = new Telerik.Reporting.TextBox();
            this.pageHeaderSection1 = new Telerik.Reporting.PageHeaderSection();
            this.textBoxHD_Title = new Telerik.Reporting.TextBox();
            this.textBoxDateStamp = new Telerik.Reporting.TextBox();
            this.textBoxHD_User = new Telerik.Reporting.TextBox();
            this.textBoxHD_SiteGroup = new Telerik.Reporting.TextBox();
            this.textBoxSiteGroup = new Telerik.Reporting.TextBox();
            this.textBoxUser = new Telerik.Reporting.TextBox();
            this.textBoxTimeSpan = new Telerik.Reporting.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // textBoxHD_ID
            // 
            this.textBoxHD_ID.Name = "textBoxHD_ID";
            this.textBoxHD_ID.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.2000000476837158D), Telerik.Reporting.Drawing.Unit.Cm(1D));
            this.textBoxHD_ID.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxHD_ID.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxHD_ID.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxHD_ID.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxHD_ID.Style.Font.Bold = true;
            this.textBoxHD_ID.Style.Font.Name = "Segoe UI";
            this.textBoxHD_ID.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxHD_ID.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_ID.StyleName = "";
            this.textBoxHD_ID.Value = "textBox2";
            // 
            // textBoxHD_SensorName
            // 
            this.textBoxHD_SensorName.Name = "textBoxHD_SensorName";
            this.textBoxHD_SensorName.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.999999523162842D), Telerik.Reporting.Drawing.Unit.Cm(1D));
            this.textBoxHD_SensorName.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxHD_SensorName.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxHD_SensorName.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxHD_SensorName.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxHD_SensorName.Style.Font.Bold = true;
            this.textBoxHD_SensorName.Style.Font.Name = "Segoe UI";
            this.textBoxHD_SensorName.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxHD_SensorName.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_SensorName.StyleName = "";
            this.textBoxHD_SensorName.Value = "textBox3";
            // 
            // textBoxHD_AlarmStart
            // 
            this.textBoxHD_AlarmStart.Name = "textBoxHD_AlarmStart";
            this.textBoxHD_AlarmStart.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.200000047683716D), Telerik.Reporting.Drawing.Unit.Cm(1D));
            this.textBoxHD_AlarmStart.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxHD_AlarmStart.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxHD_AlarmStart.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxHD_AlarmStart.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxHD_AlarmStart.Style.Font.Bold = true;
            this.textBoxHD_AlarmStart.Style.Font.Name = "Segoe UI";
            this.textBoxHD_AlarmStart.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxHD_AlarmStart.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_AlarmStart.StyleName = "";
            this.textBoxHD_AlarmStart.Value = "textBox3";
            // 
            // textBoxHD_AlarmEnd
            // 
            this.textBoxHD_AlarmEnd.Name = "textBoxHD_AlarmEnd";
            this.textBoxHD_AlarmEnd.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.200000047683716D), Telerik.Reporting.Drawing.Unit.Cm(1D));
            this.textBoxHD_AlarmEnd.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxHD_AlarmEnd.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxHD_AlarmEnd.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxHD_AlarmEnd.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxHD_AlarmEnd.Style.Font.Bold = true;
            this.textBoxHD_AlarmEnd.Style.Font.Name = "Segoe UI";
            this.textBoxHD_AlarmEnd.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxHD_AlarmEnd.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_AlarmEnd.StyleName = "";
            this.textBoxHD_AlarmEnd.Value = "textBox3";
            // 
            // textBoxHD_Duration
            // 
            this.textBoxHD_Duration.Name = "textBoxHD_Duration";
            this.textBoxHD_Duration.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.200000047683716D), Telerik.Reporting.Drawing.Unit.Cm(1D));
            this.textBoxHD_Duration.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxHD_Duration.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxHD_Duration.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxHD_Duration.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxHD_Duration.Style.Font.Bold = true;
            this.textBoxHD_Duration.Style.Font.Name = "Segoe UI";
            this.textBoxHD_Duration.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxHD_Duration.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Duration.StyleName = "";
            this.textBoxHD_Duration.Value = "textBox3";
            // 
            // textBoxHD_TypeOfAlarm
            // 
            this.textBoxHD_TypeOfAlarm.Name = "textBoxHD_TypeOfAlarm";
            this.textBoxHD_TypeOfAlarm.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.700000047683716D), Telerik.Reporting.Drawing.Unit.Cm(1D));
            this.textBoxHD_TypeOfAlarm.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxHD_TypeOfAlarm.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxHD_TypeOfAlarm.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxHD_TypeOfAlarm.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxHD_TypeOfAlarm.Style.Font.Bold = true;
            this.textBoxHD_TypeOfAlarm.Style.Font.Name = "Segoe UI";
            this.textBoxHD_TypeOfAlarm.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxHD_TypeOfAlarm.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_TypeOfAlarm.StyleName = "";
            this.textBoxHD_TypeOfAlarm.Value = "textBox3";
            // 
            // textBoxHD_MinMaxMean
            // 
            this.textBoxHD_MinMaxMean.Name = "textBoxHD_MinMaxMean";
            this.textBoxHD_MinMaxMean.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.1000001430511475D), Telerik.Reporting.Drawing.Unit.Cm(1D));
            this.textBoxHD_MinMaxMean.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxHD_MinMaxMean.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxHD_MinMaxMean.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxHD_MinMaxMean.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxHD_MinMaxMean.Style.Font.Bold = true;
            this.textBoxHD_MinMaxMean.Style.Font.Name = "Segoe UI";
            this.textBoxHD_MinMaxMean.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxHD_MinMaxMean.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_MinMaxMean.StyleName = "";
            this.textBoxHD_MinMaxMean.Value = "textBox3";
            // 
            // textBoxHD_Ack
            // 
            this.textBoxHD_Ack.Name = "textBoxHD_Ack";
            this.textBoxHD_Ack.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1D), Telerik.Reporting.Drawing.Unit.Cm(1D));
            this.textBoxHD_Ack.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxHD_Ack.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxHD_Ack.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxHD_Ack.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxHD_Ack.Style.Font.Bold = true;
            this.textBoxHD_Ack.Style.Font.Name = "Segoe UI";
            this.textBoxHD_Ack.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxHD_Ack.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Ack.StyleName = "";
            this.textBoxHD_Ack.Value = "text";
            // 
            // textBoxHD_Comment
            // 
            this.textBoxHD_Comment.Name = "textBoxHD_Comment";
            this.textBoxHD_Comment.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(6.400000095367432D), Telerik.Reporting.Drawing.Unit.Cm(1D));
            this.textBoxHD_Comment.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxHD_Comment.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxHD_Comment.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxHD_Comment.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxHD_Comment.Style.Font.Bold = true;
            this.textBoxHD_Comment.Style.Font.Name = "Segoe UI";
            this.textBoxHD_Comment.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxHD_Comment.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Comment.StyleName = "";
            this.textBoxHD_Comment.Value = "Comment";
            // 
            // groupFooterSection1
            // 
            this.groupFooterSection1.Height = Telerik.Reporting.Drawing.Unit.Cm(0D);
            this.groupFooterSection1.Name = "groupFooterSection1";
            // 
            // groupHeaderSection1
            // 
            this.groupHeaderSection1.Height = Telerik.Reporting.Drawing.Unit.Cm(0.13229165971279144D);
            this.groupHeaderSection1.Name = "groupHeaderSection1";
            this.groupHeaderSection1.PrintOnEveryPage = true;
            // 
            // detail
            // 
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Cm(2.0001001358032227D);
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.table1});
            this.detail.KeepTogether = false;
            this.detail.Name = "detail";
            // 
            // table1
            // 
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.2000000476837158D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(5D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(2.200000047683716D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(2.200000047683716D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(2.200000047683716D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(2.6999998092651367D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(3.1000001430511475D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(6.400000095367432D)));
            this.table1.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(1D)));
            this.table1.Body.SetCellContent(0, 0, this.textBoxID);
            this.table1.Body.SetCellContent(0, 1, this.textBoxSensorName);
            this.table1.Body.SetCellContent(0, 2, this.textBoxAlarmStart);
            this.table1.Body.SetCellContent(0, 3, this.textBoxAlarmEnd);
            this.table1.Body.SetCellContent(0, 4, this.textBox9);
            this.table1.Body.SetCellContent(0, 5, this.textBoxTypeOfAlarm);
            this.table1.Body.SetCellContent(0, 6, this.textBox4);
            this.table1.Body.SetCellContent(0, 7, this.textBox5);
            this.table1.Body.SetCellContent(0, 8, this.textBox6);
            tableGroup.Name = "tableGroup";
            tableGroup.ReportItem = this.textBoxHD_ID;
            tableGroup1.Name = "tableGroup1";
            tableGroup1.ReportItem = this.textBoxHD_SensorName;
            tableGroup2.Name = "tableGroup2";
            tableGroup2.ReportItem = this.textBoxHD_AlarmStart;
            group.Name = "group";
            group.ReportItem = this.textBoxHD_AlarmEnd;
            group2.Name = "group2";
            group2.ReportItem = this.textBoxHD_Duration;
            group3.Name = "group3";
            group3.ReportItem = this.textBoxHD_TypeOfAlarm;
            group4.Name = "group4";
            group4.ReportItem = this.textBoxHD_MinMaxMean;
            group5.Name = "group5";
            group5.ReportItem = this.textBoxHD_Ack;
            group6.Name = "group6";
            group6.ReportItem = this.textBoxHD_Comment;
            this.table1.ColumnGroups.Add(tableGroup);
            this.table1.ColumnGroups.Add(tableGroup1);
            this.table1.ColumnGroups.Add(tableGroup2);
            this.table1.ColumnGroups.Add(group);
            this.table1.ColumnGroups.Add(group2);
            this.table1.ColumnGroups.Add(group3);
            this.table1.ColumnGroups.Add(group4);
            this.table1.ColumnGroups.Add(group5);
            this.table1.ColumnGroups.Add(group6);
            this.table1.ColumnHeadersPrintOnEveryPage = true;
            this.table1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBoxID,
            this.textBoxSensorName,
            this.textBoxAlarmStart,
            this.textBoxAlarmEnd,
            this.textBox9,
            this.textBoxTypeOfAlarm,
            this.textBox4,
            this.textBox5,
            this.textBox6,
            this.textBoxHD_ID,
            this.textBoxHD_SensorName,
            this.textBoxHD_AlarmStart,
            this.textBoxHD_AlarmEnd,
            this.textBoxHD_Duration,
            this.textBoxHD_TypeOfAlarm,
            this.textBoxHD_MinMaxMean,
            this.textBoxHD_Ack,
            this.textBoxHD_Comment});
            this.table1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.00010012308484874666D), Telerik.Reporting.Drawing.Unit.Cm(0.00010012308484874666D));
            this.table1.Name = "table1";
            detailTableGroup.Groupings.Add(new Telerik.Reporting.Grouping(((string)(null))));
            detailTableGroup.Name = "detailTableGroup";
            this.table1.RowGroups.Add(detailTableGroup);
            this.table1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(26D), Telerik.Reporting.Drawing.Unit.Cm(2D));
            this.table1.ItemDataBound += new System.EventHandler(this.table1_ItemDataBound);
            // 
            // textBoxID
            // 
            this.textBoxID.Name = "textBoxID";
            this.textBoxID.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.2000000476837158D), Telerik.Reporting.Drawing.Unit.Cm(1D));
            this.textBoxID.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxID.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxID.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxID.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxID.Style.Font.Name = "Segoe UI";
            this.textBoxID.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxID.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxID.StyleName = "";
            this.textBoxID.Value = "=Fields.ID";
            // 
            // textBoxSensorName
            // 
            this.textBoxSensorName.Name = "textBoxSensorName";
            this.textBoxSensorName.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.999999523162842D), Telerik.Reporting.Drawing.Unit.Cm(1D));
            this.textBoxSensorName.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxSensorName.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxSensorName.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxSensorName.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxSensorName.Style.Font.Name = "Segoe UI";
            this.textBoxSensorName.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxSensorName.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxSensorName.StyleName = "";
            this.textBoxSensorName.Value = "=Fields.SensorName";
            // 
            // textBoxAlarmStart
            // 
            this.textBoxAlarmStart.Name = "textBoxAlarmStart";
            this.textBoxAlarmStart.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.200000047683716D), Telerik.Reporting.Drawing.Unit.Cm(1D));
            this.textBoxAlarmStart.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxAlarmStart.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxAlarmStart.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxAlarmStart.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxAlarmStart.Style.Font.Name = "Segoe UI";
            this.textBoxAlarmStart.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxAlarmStart.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxAlarmStart.StyleName = "";
            this.textBoxAlarmStart.Value = "=Fields.AlarmStart";
            // 
            // textBoxAlarmEnd
            // 
            this.textBoxAlarmEnd.Name = "textBoxAlarmEnd";
            this.textBoxAlarmEnd.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.200000047683716D), Telerik.Reporting.Drawing.Unit.Cm(1D));
            this.textBoxAlarmEnd.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxAlarmEnd.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxAlarmEnd.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxAlarmEnd.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxAlarmEnd.Style.Font.Name = "Segoe UI";
            this.textBoxAlarmEnd.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxAlarmEnd.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxAlarmEnd.StyleName = "";
            this.textBoxAlarmEnd.Value = "=Fields.AlarmEnd";
            // 
            // textBox9
            // 
            this.textBox9.Name = "textBox9";
            this.textBox9.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.200000047683716D), Telerik.Reporting.Drawing.Unit.Cm(1D));
            this.textBox9.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox9.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox9.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox9.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox9.Style.Font.Name = "Segoe UI";
            this.textBox9.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox9.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox9.StyleName = "";
            this.textBox9.Value = "=Fields.Duration";
            // 
            // textBoxTypeOfAlarm
            // 
            this.textBoxTypeOfAlarm.Name = "textBoxTypeOfAlarm";
            this.textBoxTypeOfAlarm.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.700000047683716D), Telerik.Reporting.Drawing.Unit.Cm(1D));
            this.textBoxTypeOfAlarm.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxTypeOfAlarm.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxTypeOfAlarm.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxTypeOfAlarm.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxTypeOfAlarm.Style.Font.Name = "Segoe UI";
            this.textBoxTypeOfAlarm.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxTypeOfAlarm.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxTypeOfAlarm.StyleName = "";
            this.textBoxTypeOfAlarm.Value = "=Fields.TypeOfAlarm";
            // 
            // textBox4
            // 
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.1000001430511475D), Telerik.Reporting.Drawing.Unit.Cm(1D));
            this.textBox4.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox4.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox4.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox4.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox4.Style.Font.Name = "Segoe UI";
            this.textBox4.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox4.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox4.StyleName = "";
            this.textBox4.Value = "=Fields.MinMaxMean";
            // 
            // textBox5
            // 
            this.textBox5.Name = "textBox5";
            this.textBox5.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1D), Telerik.Reporting.Drawing.Unit.Cm(1D));
            this.textBox5.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox5.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox5.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox5.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox5.Style.Font.Name = "Segoe UI";
            this.textBox5.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox5.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox5.StyleName = "";
            this.textBox5.Value = "=Fields.Ack";
            // 
            // textBox6
            // 
            this.textBox6.Name = "textBox6";
            this.textBox6.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(6.400000095367432D), Telerik.Reporting.Drawing.Unit.Cm(1D));
            this.textBox6.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox6.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox6.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox6.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox6.Style.Font.Name = "Segoe UI";
            this.textBox6.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox6.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox6.StyleName = "";
            this.textBox6.Value = "=Fields.Comment";
            // 
            // pageFooterSection1
            // 
            this.pageFooterSection1.Height = Telerik.Reporting.Drawing.Unit.Cm(3.388209819793701D);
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
            this.pictureBoxFooterLogo.Anchoring = ((Telerik.Reporting.AnchoringStyles)((Telerik.Reporting.AnchoringStyles.Bottom | Telerik.Reporting.AnchoringStyles.Left)));
            this.pictureBoxFooterLogo.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.00020024616969749331D), Telerik.Reporting.Drawing.Unit.Cm(2.188209295272827D));
            this.pictureBoxFooterLogo.MimeType = "image/png";
            this.pictureBoxFooterLogo.Name = "pictureBoxFooterLogo";
            this.pictureBoxFooterLogo.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.599999904632568D), Telerik.Reporting.Drawing.Unit.Cm(1.2000000476837158D));
            this.pictureBoxFooterLogo.Value = ((object)(resources.GetObject("pictureBoxFooterLogo.Value")));
            // 
            // textBoxWebSite
            // 
            this.textBoxWebSite.Anchoring = Telerik.Reporting.AnchoringStyles.Bottom | Telerik.Reporting.AnchoringStyles.Right;
            this.textBoxWebSite.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(21.200000762939453D), Telerik.Reporting.Drawing.Unit.Cm(2.188209295272827D));
            this.textBoxWebSite.Name = "textBoxWebSite";
            this.textBoxWebSite.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.799903869628906D), Telerik.Reporting.Drawing.Unit.Cm(0.8999999761581421D));
            this.textBoxWebSite.Style.Color = System.Drawing.Color.Gray;
            this.textBoxWebSite.Style.Font.Name = "Segoe UI";
            this.textBoxWebSite.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBoxWebSite.Value = "www.vendor-site.example";
            // 
            // textBoxPage
            // 
            this.textBoxPage.Anchoring = ((Telerik.Reporting.AnchoringStyles)((Telerik.Reporting.AnchoringStyles.Bottom | Telerik.Reporting.AnchoringStyles.Left)));
            this.textBoxPage.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(11.313653945922852D), Telerik.Reporting.Drawing.Unit.Cm(2.188209295272827D));
            this.textBoxPage.Name = "textBoxPage";
            this.textBoxPage.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.499897003173828D), Telerik.Reporting.Drawing.Unit.Cm(0.8999999761581421D));
            this.textBoxPage.Style.Color = System.Drawing.Color.Gray;
            this.textBoxPage.Style.Font.Name = "Segoe UI";
            this.textBoxPage.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBoxPage.Value = "=PageNumber + \' of \' + PageCount";
            // 
            // textBoxPerfBy
            // 
            this.textBoxPerfBy.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0.4676087200641632D));
            this.textBoxPerfBy.Name = "textBoxPerfBy";
            this.textBoxPerfBy.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(8.5D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxPerfBy.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxPerfBy.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxPerfBy.Style.Font.Name = "Segoe UI";
            this.textBoxPerfBy.Value = "textBox2";
            // 
            // textBoxApprBy
            // 
            this.textBoxApprBy.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(1.167809009552002D));
            this.textBoxApprBy.Name = "textBoxApprBy";
            this.textBoxApprBy.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(8.5D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxApprBy.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxApprBy.Style.Font.Name = "Segoe UI";
            this.textBoxApprBy.Value = "textBox2";
            // 
            // textBoxComment
            // 
            this.textBoxComment.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(8.500201225280762D), Telerik.Reporting.Drawing.Unit.Cm(0.4676087200641632D));
            this.textBoxComment.Name = "textBoxComment";
            this.textBoxComment.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(17.5D), Telerik.Reporting.Drawing.Unit.Cm(1.399999976158142D));
            this.textBoxComment.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxComment.Style.Font.Name = "Segoe UI";
            this.textBoxComment.Value = "textBox2";
            // 
            // shapeSeperatorLine
            // 
            this.shapeSeperatorLine.Anchoring = Telerik.Reporting.AnchoringStyles.Bottom;
            this.shapeSeperatorLine.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.00020024616969749331D), Telerik.Reporting.Drawing.Unit.Cm(1.8680093288421631D));
            this.shapeSeperatorLine.Name = "shapeSeperatorLine";
            this.shapeSeperatorLine.ShapeType = new Telerik.Reporting.Drawing.Shapes.LineShape(Telerik.Reporting.Drawing.Shapes.LineDirection.EW);
            this.shapeSeperatorLine.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(26D), Telerik.Reporting.Drawing.Unit.Cm(0.3199999928474426D));
            this.shapeSeperatorLine.Style.Color = System.Drawing.Color.DimGray;
            this.shapeSeperatorLine.Style.LineColor = System.Drawing.Color.DimGray;
            // 
            // reportHeaderSection1
            // 
            this.reportHeaderSection1.Height = Telerik.Reporting.Drawing.Unit.Cm(0.7999998331069946D);
            this.reportHeaderSection1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBoxNoExceptions});
            this.reportHeaderSection1.Name = "reportHeaderSection1";
            // 
            // textBoxNoExceptions
            // 
            this.textBoxNoExceptions.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(4.900000095367432D), Telerik.Reporting.Drawing.Unit.Cm(0.20000000298023224D));
            this.textBoxNoExceptions.Name = "textBoxNoExceptions";
            this.textBoxNoExceptions.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16.19999885559082D), Telerik.Reporting.Drawing.Unit.Cm(0.599999725818634D));
            this.textBoxNoExceptions.Style.Font.Bold = true;
            this.textBoxNoExceptions.Style.Font.Italic = true;
            this.textBoxNoExceptions.Style.Font.Name = "Segoe UI";
            this.textBoxNoExceptions.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textBoxNoExceptions.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxNoExceptions.Value = "";
            // 
            // pictureBoxLogo
            // 
            this.pictureBoxLogo.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(21.399999618530273D), Telerik.Reporting.Drawing.Unit.Cm(0.00030016739037819207D));
            this.pictureBoxLogo.MimeType = "image/png";
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.5999016761779785D), Telerik.Reporting.Drawing.Unit.Cm(1.2000001668930054D));
            this.pictureBoxLogo.Value = ((object)(resources.GetObject("pictureBoxLogo.Value")));
            // 
            // textBoxTitle
            // 
            this.textBoxTitle.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(3.1002016067504883D), Telerik.Reporting.Drawing.Unit.Cm(0.00010032494901679456D));
            this.textBoxTitle.Multiline = false;
            this.textBoxTitle.Name = "textBoxTitle";
            this.textBoxTitle.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16.199800491333008D), Telerik.Reporting.Drawing.Unit.Cm(0.6000000834465027D));
            this.textBoxTitle.Style.Font.Bold = true;
            this.textBoxTitle.Style.Font.Name = "Segoe UI";
            this.textBoxTitle.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(14D);
            this.textBoxTitle.Value = "textBox1";
            // 
            // pageHeaderSection1
            // 
            this.pageHeaderSection1.Height = Telerik.Reporting.Drawing.Unit.Cm(2.5D);
            this.pageHeaderSection1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBoxTitle,
            this.textBoxHD_Title,
            this.textBoxDateStamp,
            this.textBoxHD_User,
            this.textBoxHD_SiteGroup,
            this.textBoxSiteGroup,
            this.textBoxUser,
            this.textBoxTimeSpan,
            this.pictureBoxLogo});
            this.pageHeaderSection1.Name = "pageHeaderSection1";
            // 
            // textBoxHD_Title
            // 
            this.textBoxHD_Title.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.00010012308484874666D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            this.textBoxHD_Title.Multiline = false;
            this.textBoxHD_Title.Name = "textBoxHD_Title";
            this.textBoxHD_Title.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.099900007247925D), Telerik.Reporting.Drawing.Unit.Cm(0.6001002192497253D));
            this.textBoxHD_Title.Style.Font.Name = "Segoe UI";
            this.textBoxHD_Title.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(14D);
            this.textBoxHD_Title.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxHD_Title.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Title.Value = "textBox2";
            // 
            // textBoxDateStamp
            // 
            this.textBoxDateStamp.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(19.999801635742188D), Telerik.Reporting.Drawing.Unit.Cm(1.8006006479263306D));
            this.textBoxDateStamp.Multiline = false;
            this.textBoxDateStamp.Name = "textBoxDateStamp";
            this.textBoxDateStamp.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(6.000099182128906D), Telerik.Reporting.Drawing.Unit.Cm(0.6001002192497253D));
            this.textBoxDateStamp.Style.Font.Bold = true;
            this.textBoxDateStamp.Style.Font.Name = "Segoe UI";
            this.textBoxDateStamp.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBoxDateStamp.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxDateStamp.Value = "textBox2";
            // 
            // textBoxHD_User
            // 
            this.textBoxHD_User.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(1.2000000476837158D));
            this.textBoxHD_User.Multiline = false;
            this.textBoxHD_User.Name = "textBoxHD_User";
            this.textBoxHD_User.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.1000001430511475D), Telerik.Reporting.Drawing.Unit.Cm(0.5996999144554138D));
            this.textBoxHD_User.Style.Font.Name = "Segoe UI";
            this.textBoxHD_User.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textBoxHD_User.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_User.Value = "textBox2";
            // 
            // textBoxHD_SiteGroup
            // 
            this.textBoxHD_SiteGroup.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0.6003000736236572D));
            this.textBoxHD_SiteGroup.Multiline = false;
            this.textBoxHD_SiteGroup.Name = "textBoxHD_SiteGroup";
            this.textBoxHD_SiteGroup.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.1000001430511475D), Telerik.Reporting.Drawing.Unit.Cm(0.5996999144554138D));
            this.textBoxHD_SiteGroup.Style.Font.Name = "Segoe UI";
            this.textBoxHD_SiteGroup.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textBoxHD_SiteGroup.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_SiteGroup.Value = "textBox2";
            // 
            // textBoxSiteGroup
            // 
            this.textBoxSiteGroup.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(3.1001999378204346D), Telerik.Reporting.Drawing.Unit.Cm(0.6003002524375916D));
            this.textBoxSiteGroup.Multiline = false;
            this.textBoxSiteGroup.Name = "textBoxSiteGroup";
            this.textBoxSiteGroup.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16.199800491333008D), Telerik.Reporting.Drawing.Unit.Cm(0.6000000834465027D));
            this.textBoxSiteGroup.Style.Font.Bold = true;
            this.textBoxSiteGroup.Style.Font.Name = "Segoe UI";
            this.textBoxSiteGroup.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textBoxSiteGroup.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxSiteGroup.Value = "textBox2";
            // 
            // textBoxUser
            // 
            this.textBoxUser.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(3.100203037261963D), Telerik.Reporting.Drawing.Unit.Cm(1.2005003690719604D));
            this.textBoxUser.Multiline = false;
            this.textBoxUser.Name = "textBoxUser";
            this.textBoxUser.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16.199798583984375D), Telerik.Reporting.Drawing.Unit.Cm(0.6000000834465027D));
            this.textBoxUser.Style.Font.Bold = true;
            this.textBoxUser.Style.Font.Name = "Segoe UI";
            this.textBoxUser.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textBoxUser.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxUser.Value = "textBox2";
            // 
            // textBoxTimeSpan
            // 
            this.textBoxTimeSpan.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.00020024616969749331D), Telerik.Reporting.Drawing.Unit.Cm(1.8007007837295532D));
            this.textBoxTimeSpan.Name = "textBoxTimeSpan";
            this.textBoxTimeSpan.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(14.199999809265137D), Telerik.Reporting.Drawing.Unit.Cm(0.6000000238418579D));
            this.textBoxTimeSpan.Style.Font.Bold = true;
            this.textBoxTimeSpan.Style.Font.Name = "Segoe UI";
            this.textBoxTimeSpan.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxTimeSpan.Value = "textBox1";
            // 
            // group1
            // 
            group1.GroupFooter = this.groupFooterSection1;
            group1.GroupHeader = this.groupHeaderSection1;
            group1.Name = "group1";
            this.Groups.Add(group1);
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.groupHeaderSection1,
            this.groupFooterSection1,
            this.detail,
            this.pageFooterSection1,
            this.reportHeaderSection1,
            this.pageHeaderSection1});
            this.Name = "ReportException";
            this.PageSettings.Landscape = true;
            this.PageSettings.Margins = new Telerik.Reporting.Drawing.MarginsU(Telerik.Reporting.Drawing.Unit.Mm(17D), Telerik.Reporting.Drawing.Unit.Mm(17D), Telerik.Reporting.Drawing.Unit.Mm(12D), Telerik.Reporting.Drawing.Unit.Mm(6D));
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.A4;
            Telerik.Reporting.ReportParameter reportParameter1 = new Telerik.Reporting.ReportParameter();
            reportParameter1.Name = "NoExceptionsText";
            this.ReportParameters.Add(reportParameter1);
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
        private Telerik.Reporting.PageFooterSection pageFooterSection1;
        private Telerik.Reporting.ReportHeaderSection reportHeaderSection1;
        private Telerik.Reporting.TextBox textBoxPage;
        internal Telerik.Reporting.TextBox textBoxTitle;
        private Telerik.Reporting.TextBox textBoxID;
        private Telerik.Reporting.TextBox textBoxTypeOfAlarm;
        private Telerik.Reporting.TextBox textBox4;
        private Telerik.Reporting.TextBox textBox5;
        private Telerik.Reporting.TextBox textBox6;
        private Telerik.Reporting.TextBox textBoxAlarmEnd;
        private Telerik.Reporting.TextBox textBoxAlarmStart;
        private Telerik.Reporting.TextBox textBox9;
        private Telerik.Reporting.TextBox textBoxSensorName;
        internal Telerik.Reporting.TextBox textBoxHD_ID;
        internal Telerik.Reporting.TextBox textBoxHD_AlarmStart;
        internal Telerik.Reporting.TextBox textBoxHD_AlarmEnd;
        internal Telerik.Reporting.TextBox textBoxHD_Duration;
        internal Telerik.Reporting.TextBox textBoxHD_TypeOfAlarm;
        internal Telerik.Reporting.TextBox textBoxHD_MinMaxMean;
        internal Telerik.Reporting.TextBox textBoxHD_SensorName;
        internal Telerik.Reporting.TextBox textBoxHD_Ack;
        internal Telerik.Reporting.TextBox textBoxHD_Comment;
        private Telerik.Reporting.GroupHeaderSection groupHeaderSection1;
        private Telerik.Reporting.GroupFooterSection groupFooterSection1;
        internal Telerik.Reporting.TextBox textBoxNoExceptions;
        private Telerik.Reporting.PageHeaderSection pageHeaderSection1;
        internal Telerik.Reporting.TextBox textBoxDateStamp;
        internal Telerik.Reporting.TextBox textBoxHD_User;
        internal Telerik.Reporting.TextBox textBoxUser;
        internal Telerik.Reporting.TextBox textBoxHD_Title;
        internal Telerik.Reporting.Table table1;
        internal Telerik.Reporting.TextBox textBoxPerfBy;
        internal Telerik.Reporting.TextBox textBoxApprBy;
        internal Telerik.Reporting.TextBox textBoxComment;
        private Telerik.Reporting.Shape shapeSeperatorLine;
        internal Telerik.Reporting.TextBox textBoxHD_SiteGroup;
        internal Telerik.Reporting.TextBox textBoxSiteGroup;
        internal Telerik.Reporting.PictureBox pictureBoxLogo;
        internal Telerik.Reporting.TextBox textBoxTimeSpan;
        internal Telerik.Reporting.PictureBox pictureBoxFooterLogo;
        internal Telerik.Reporting.TextBox textBoxWebSite;
    }
}
