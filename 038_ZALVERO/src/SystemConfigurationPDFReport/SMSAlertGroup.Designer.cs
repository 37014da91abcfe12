namespace ZALVERO.SystemConfigurationPDFReport
{
    partial class SMSAlertGroup
    {
        #region Component Designer generated code
        /// <summary>
        /// Required method for telerik Reporting designer support - 
        /// do not modify the contents of this method with the code editor.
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
            Telerik.Reporting.Drawing.StyleRule styleRule1 = new Telerik.Reporting.Drawing.StyleRule();
            this.textBoxHD_SMSSiteName = new Telerik.Reporting.TextBox();
            this.textBoxHD_AcknowledgeTimeout = new Telerik.Reporting.TextBox();
            this.textBoxHD_ConfirmAcknowledge = new Telerik.Reporting.TextBox();
            this.textBoxHD_RoundRobinEnable = new Telerik.Reporting.TextBox();
            this.textBoxHD_RoundRobinTimeout = new Telerik.Reporting.TextBox();
            this.textBoxHD_SMSResetAlarm = new Telerik.Reporting.TextBox();
            this.textBoxHD_MaximumRoundRobins = new Telerik.Reporting.TextBox();
            this.detail = new Telerik.Reporting.DetailSection();
            this.textBoxHD_Contacts = new Telerik.Reporting.TextBox();
            this.textBoxContacts = new Telerik.Reporting.TextBox();
            this.textBoxAlarmTypes = new Telerik.Reporting.TextBox();
            this.textBoxHD_AlarmTypes = new Telerik.Reporting.TextBox();
            this.textBoxSensors = new Telerik.Reporting.TextBox();
            this.textBoxHD_Sensors = new Telerik.Reporting.TextBox();
            this.textBoxGroupName = new Telerik.Reporting.TextBox();
            this.tableEmailAlertGroup = new Telerik.Reporting.Table();
            this.textBoxSiteName = new Telerik.Reporting.TextBox();
            this.textBoxAcknowledgeTimeout = new Telerik.Reporting.TextBox();
            this.textBoxConfirmAcknowledge = new Telerik.Reporting.TextBox();
            this.textBoxRoundRobinEnable = new Telerik.Reporting.TextBox();
            this.textBoxRoundRobinTimeout = new Telerik.Reporting.TextBox();
            this.textBoxSMSResetAlarm = new Telerik.Reporting.TextBox();
            this.textBoxMaximumRoundRobins = new Telerik.Reporting.TextBox();
            this.textBoxHD_Message = new Telerik.Reporting.TextBox();
            this.textBoxMessage = new Telerik.Reporting.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // textBoxHD_SMSSiteName
            // 
            this.textBoxHD_SMSSiteName.Name = "textBoxHD_SMSSiteName";
            this.textBoxHD_SMSSiteName.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(6.209888458251953D), Telerik.Reporting.Drawing.Unit.Cm(1.0000005960464478D));
            this.textBoxHD_SMSSiteName.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_SMSSiteName.Style.Font.Bold = true;
            this.textBoxHD_SMSSiteName.Style.Font.Name = "Segoe UI";
            this.textBoxHD_SMSSiteName.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_SMSSiteName.StyleName = "";
            this.textBoxHD_SMSSiteName.Value = "SMS Site Name";
            // 
            // textBoxHD_AcknowledgeTimeout
            // 
            this.textBoxHD_AcknowledgeTimeout.Name = "textBoxHD_AcknowledgeTimeout";
            this.textBoxHD_AcknowledgeTimeout.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.85793399810791D), Telerik.Reporting.Drawing.Unit.Cm(1.0000005960464478D));
            this.textBoxHD_AcknowledgeTimeout.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_AcknowledgeTimeout.Style.Font.Bold = true;
            this.textBoxHD_AcknowledgeTimeout.Style.Font.Name = "Segoe UI";
            this.textBoxHD_AcknowledgeTimeout.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_AcknowledgeTimeout.StyleName = "";
            this.textBoxHD_AcknowledgeTimeout.Value = "Acknowledge Timeout";
            // 
            // textBoxHD_ConfirmAcknowledge
            // 
            this.textBoxHD_ConfirmAcknowledge.Name = "textBoxHD_ConfirmAcknowledge";
            this.textBoxHD_ConfirmAcknowledge.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.689518451690674D), Telerik.Reporting.Drawing.Unit.Cm(1.0000005960464478D));
            this.textBoxHD_ConfirmAcknowledge.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_ConfirmAcknowledge.Style.Font.Bold = true;
            this.textBoxHD_ConfirmAcknowledge.Style.Font.Name = "Segoe UI";
            this.textBoxHD_ConfirmAcknowledge.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_ConfirmAcknowledge.StyleName = "";
            this.textBoxHD_ConfirmAcknowledge.Value = "Confirm Acknowledge";
            // 
            // textBoxHD_RoundRobinEnable
            // 
            this.textBoxHD_RoundRobinEnable.Name = "textBoxHD_RoundRobinEnable";
            this.textBoxHD_RoundRobinEnable.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.148616313934326D), Telerik.Reporting.Drawing.Unit.Cm(1.0000005960464478D));
            this.textBoxHD_RoundRobinEnable.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_RoundRobinEnable.Style.Font.Bold = true;
            this.textBoxHD_RoundRobinEnable.Style.Font.Name = "Segoe UI";
            this.textBoxHD_RoundRobinEnable.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_RoundRobinEnable.StyleName = "";
            this.textBoxHD_RoundRobinEnable.Value = "Round Robin Enable";
            // 
            // textBoxHD_RoundRobinTimeout
            // 
            this.textBoxHD_RoundRobinTimeout.Name = "textBoxHD_RoundRobinTimeout";
            this.textBoxHD_RoundRobinTimeout.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.425841808319092D), Telerik.Reporting.Drawing.Unit.Cm(1.0000005960464478D));
            this.textBoxHD_RoundRobinTimeout.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_RoundRobinTimeout.Style.Font.Bold = true;
            this.textBoxHD_RoundRobinTimeout.Style.Font.Name = "Segoe UI";
            this.textBoxHD_RoundRobinTimeout.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_RoundRobinTimeout.StyleName = "";
            this.textBoxHD_RoundRobinTimeout.Value = "Round Robin Timeout";
            // 
            // textBoxHD_SMSResetAlarm
            // 
            this.textBoxHD_SMSResetAlarm.Name = "textBoxHD_SMSResetAlarm";
            this.textBoxHD_SMSResetAlarm.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.986582040786743D), Telerik.Reporting.Drawing.Unit.Cm(1.0000005960464478D));
            this.textBoxHD_SMSResetAlarm.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_SMSResetAlarm.Style.Font.Bold = true;
            this.textBoxHD_SMSResetAlarm.Style.Font.Name = "Segoe UI";
            this.textBoxHD_SMSResetAlarm.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_SMSResetAlarm.StyleName = "";
            this.textBoxHD_SMSResetAlarm.Value = "SMS Reset Alarm";
            // 
            // textBoxHD_MaximumRoundRobins
            // 
            this.textBoxHD_MaximumRoundRobins.Name = "textBoxHD_MaximumRoundRobins";
            this.textBoxHD_MaximumRoundRobins.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.084791660308838D), Telerik.Reporting.Drawing.Unit.Cm(1.0000005960464478D));
            this.textBoxHD_MaximumRoundRobins.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_MaximumRoundRobins.Style.Font.Bold = true;
            this.textBoxHD_MaximumRoundRobins.Style.Font.Name = "Segoe UI";
            this.textBoxHD_MaximumRoundRobins.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_MaximumRoundRobins.StyleName = "";
            this.textBoxHD_MaximumRoundRobins.Value = "Maximum Round Robins";
            // 
            // detail
            // 
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Cm(12.699999809265137D);
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBoxHD_Contacts,
            this.textBoxContacts,
            this.textBoxAlarmTypes,
            this.textBoxHD_AlarmTypes,
            this.textBoxSensors,
            this.textBoxHD_Sensors,
            this.textBoxGroupName,
            this.tableEmailAlertGroup,
            this.textBoxHD_Message,
            this.textBoxMessage});
            this.detail.Name = "detail";
            this.detail.Style.Font.Name = "Segoe UI";
            // 
            // textBoxHD_Contacts
            // 
            this.textBoxHD_Contacts.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(8D), Telerik.Reporting.Drawing.Unit.Cm(3.0956249237060547D));
            this.textBoxHD_Contacts.Name = "textBoxHD_Contacts";
            this.textBoxHD_Contacts.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(7.5D), Telerik.Reporting.Drawing.Unit.Cm(0.59999996423721313D));
            this.textBoxHD_Contacts.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Contacts.Style.Font.Bold = true;
            this.textBoxHD_Contacts.Style.Font.Name = "Segoe UI";
            this.textBoxHD_Contacts.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textBoxHD_Contacts.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Contacts.Value = "Contacts";
            // 
            // textBoxContacts
            // 
            this.textBoxContacts.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(8D), Telerik.Reporting.Drawing.Unit.Cm(3.7041666507720947D));
            this.textBoxContacts.Name = "textBoxContacts";
            this.textBoxContacts.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(7.5D), Telerik.Reporting.Drawing.Unit.Cm(6.0000014305114746D));
            this.textBoxContacts.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxContacts.Style.Font.Name = "Segoe UI";
            this.textBoxContacts.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxContacts.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxContacts.Value = "";
            // 
            // textBoxAlarmTypes
            // 
            this.textBoxAlarmTypes.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(15.956089973449707D), Telerik.Reporting.Drawing.Unit.Cm(3.7041666507720947D));
            this.textBoxAlarmTypes.Name = "textBoxAlarmTypes";
            this.textBoxAlarmTypes.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(7.5D), Telerik.Reporting.Drawing.Unit.Cm(5.9998011589050293D));
            this.textBoxAlarmTypes.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxAlarmTypes.Style.Font.Name = "Segoe UI";
            this.textBoxAlarmTypes.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxAlarmTypes.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxAlarmTypes.Value = "";
            // 
            // textBoxHD_AlarmTypes
            // 
            this.textBoxHD_AlarmTypes.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(15.956089973449707D), Telerik.Reporting.Drawing.Unit.Cm(3.0956249237060547D));
            this.textBoxHD_AlarmTypes.Name = "textBoxHD_AlarmTypes";
            this.textBoxHD_AlarmTypes.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(7.5D), Telerik.Reporting.Drawing.Unit.Cm(0.59999996423721313D));
            this.textBoxHD_AlarmTypes.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_AlarmTypes.Style.Font.Bold = true;
            this.textBoxHD_AlarmTypes.Style.Font.Name = "Segoe UI";
            this.textBoxHD_AlarmTypes.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textBoxHD_AlarmTypes.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_AlarmTypes.Value = "Alarm Types";
            // 
            // textBoxSensors
            // 
            this.textBoxSensors.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.052916664630174637D), Telerik.Reporting.Drawing.Unit.Cm(3.7041666507720947D));
            this.textBoxSensors.Name = "textBoxSensors";
            this.textBoxSensors.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(7.5D), Telerik.Reporting.Drawing.Unit.Cm(5.999800205230713D));
            this.textBoxSensors.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxSensors.Style.Font.Name = "Segoe UI";
            this.textBoxSensors.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxSensors.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxSensors.Value = "";
            // 
            // textBoxHD_Sensors
            // 
            this.textBoxHD_Sensors.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.052916664630174637D), Telerik.Reporting.Drawing.Unit.Cm(3.0956249237060547D));
            this.textBoxHD_Sensors.Name = "textBoxHD_Sensors";
            this.textBoxHD_Sensors.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(7.5D), Telerik.Reporting.Drawing.Unit.Cm(0.59999996423721313D));
            this.textBoxHD_Sensors.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Sensors.Style.Font.Bold = true;
            this.textBoxHD_Sensors.Style.Font.Name = "Segoe UI";
            this.textBoxHD_Sensors.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textBoxHD_Sensors.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Sensors.Value = "Sensors";
            // 
            // textBoxGroupName
            // 
            this.textBoxGroupName.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.052916664630174637D), Telerik.Reporting.Drawing.Unit.Cm(0.29104167222976685D));
            this.textBoxGroupName.Name = "textBoxGroupName";
            this.textBoxGroupName.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(24.872417449951172D), Telerik.Reporting.Drawing.Unit.Cm(0.59990018606185913D));
            this.textBoxGroupName.Style.Font.Bold = true;
            this.textBoxGroupName.Style.Font.Name = "Segoe UI";
            this.textBoxGroupName.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textBoxGroupName.Style.Font.Underline = true;
            this.textBoxGroupName.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxGroupName.Value = "";
            // 
            // tableEmailAlertGroup
            // 
            this.tableEmailAlertGroup.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(6.209888935089111D)));
            this.tableEmailAlertGroup.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(2.8579335212707519D)));
            this.tableEmailAlertGroup.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(2.689518451690674D)));
            this.tableEmailAlertGroup.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(3.1486175060272217D)));
            this.tableEmailAlertGroup.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(2.425842046737671D)));
            this.tableEmailAlertGroup.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(2.9865822792053223D)));
            this.tableEmailAlertGroup.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(3.084791660308838D)));
            this.tableEmailAlertGroup.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D)));
            this.tableEmailAlertGroup.Body.SetCellContent(0, 0, this.textBoxSiteName);
            this.tableEmailAlertGroup.Body.SetCellContent(0, 1, this.textBoxAcknowledgeTimeout);
            this.tableEmailAlertGroup.Body.SetCellContent(0, 2, this.textBoxConfirmAcknowledge);
            this.tableEmailAlertGroup.Body.SetCellContent(0, 3, this.textBoxRoundRobinEnable);
            this.tableEmailAlertGroup.Body.SetCellContent(0, 4, this.textBoxRoundRobinTimeout);
            this.tableEmailAlertGroup.Body.SetCellContent(0, 5, this.textBoxSMSResetAlarm);
            this.tableEmailAlertGroup.Body.SetCellContent(0, 6, this.textBoxMaximumRoundRobins);
            tableGroup1.Name = "group";
            tableGroup1.ReportItem = this.textBoxHD_SMSSiteName;
            tableGroup2.Name = "group1";
            tableGroup2.ReportItem = this.textBoxHD_AcknowledgeTimeout;
            tableGroup3.Name = "group2";
            tableGroup3.ReportItem = this.textBoxHD_ConfirmAcknowledge;
            tableGroup4.Name = "group3";
            tableGroup4.ReportItem = this.textBoxHD_RoundRobinEnable;
            tableGroup5.Name = "group4";
            tableGroup5.ReportItem = this.textBoxHD_RoundRobinTimeout;
            tableGroup6.Name = "group5";
            tableGroup6.ReportItem = this.textBoxHD_SMSResetAlarm;
            tableGroup7.Name = "group6";
            tableGroup7.ReportItem = this.textBoxHD_MaximumRoundRobins;
            this.tableEmailAlertGroup.ColumnGroups.Add(tableGroup1);
            this.tableEmailAlertGroup.ColumnGroups.Add(tableGroup2);
            this.tableEmailAlertGroup.ColumnGroups.Add(tableGroup3);
            this.tableEmailAlertGroup.ColumnGroups.Add(tableGroup4);
            this.tableEmailAlertGroup.ColumnGroups.Add(tableGroup5);
            this.tableEmailAlertGroup.ColumnGroups.Add(tableGroup6);
            this.tableEmailAlertGroup.ColumnGroups.Add(tableGroup7);
            this.tableEmailAlertGroup.ColumnHeadersPrintOnEveryPage = true;
            this.tableEmailAlertGroup.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBoxSiteName,
            this.textBoxAcknowledgeTimeout,
            this.textBoxConfirmAcknowledge,
            this.textBoxRoundRobinEnable,
            this.textBoxRoundRobinTimeout,
            this.textBoxSMSResetAlarm,
            this.textBoxMaximumRoundRobins,
            this.textBoxHD_SMSSiteName,
            this.textBoxHD_AcknowledgeTimeout,
            this.textBoxHD_ConfirmAcknowledge,
            this.textBoxHD_RoundRobinEnable,
            this.textBoxHD_RoundRobinTimeout,
            this.textBoxHD_SMSResetAlarm,
            this.textBoxHD_MaximumRoundRobins});
            this.tableEmailAlertGroup.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.052916664630174637D), Telerik.Reporting.Drawing.Unit.Cm(1.1112499237060547D));
            this.tableEmailAlertGroup.Name = "tableEmailAlertGroup";
            tableGroup8.Groupings.Add(new Telerik.Reporting.Grouping(null));
            tableGroup8.Name = "detailTableGroup";
            this.tableEmailAlertGroup.RowGroups.Add(tableGroup8);
            this.tableEmailAlertGroup.RowHeadersPrintOnEveryPage = true;
            this.tableEmailAlertGroup.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(23.403173446655273D), Telerik.Reporting.Drawing.Unit.Cm(1.7000006437301636D));
            this.tableEmailAlertGroup.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.tableEmailAlertGroup.Style.Font.Name = "Segoe UI";
            this.tableEmailAlertGroup.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.tableEmailAlertGroup.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.tableEmailAlertGroup.ItemDataBound += new System.EventHandler(this.table1_ItemDataBound);
            // 
            // textBoxSiteName
            // 
            this.textBoxSiteName.Name = "textBoxSiteName";
            this.textBoxSiteName.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(6.209888458251953D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxSiteName.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxSiteName.Style.Font.Name = "Segoe UI";
            this.textBoxSiteName.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxSiteName.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxSiteName.StyleName = "";
            this.textBoxSiteName.Value = "";
            // 
            // textBoxAcknowledgeTimeout
            // 
            this.textBoxAcknowledgeTimeout.Name = "textBoxAcknowledgeTimeout";
            this.textBoxAcknowledgeTimeout.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.85793399810791D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxAcknowledgeTimeout.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxAcknowledgeTimeout.Style.Font.Name = "Segoe UI";
            this.textBoxAcknowledgeTimeout.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxAcknowledgeTimeout.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxAcknowledgeTimeout.StyleName = "";
            this.textBoxAcknowledgeTimeout.Value = "";
            // 
            // textBoxConfirmAcknowledge
            // 
            this.textBoxConfirmAcknowledge.Name = "textBoxConfirmAcknowledge";
            this.textBoxConfirmAcknowledge.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.689518451690674D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxConfirmAcknowledge.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxConfirmAcknowledge.Style.Font.Name = "Segoe UI";
            this.textBoxConfirmAcknowledge.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxConfirmAcknowledge.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxConfirmAcknowledge.StyleName = "";
            this.textBoxConfirmAcknowledge.Value = "";
            // 
            // textBoxRoundRobinEnable
            // 
            this.textBoxRoundRobinEnable.Name = "textBoxRoundRobinEnable";
            this.textBoxRoundRobinEnable.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.148616313934326D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxRoundRobinEnable.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxRoundRobinEnable.Style.Font.Name = "Segoe UI";
            this.textBoxRoundRobinEnable.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxRoundRobinEnable.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxRoundRobinEnable.StyleName = "";
            this.textBoxRoundRobinEnable.Value = "";
            // 
            // textBoxRoundRobinTimeout
            // 
            this.textBoxRoundRobinTimeout.Name = "textBoxRoundRobinTimeout";
            this.textBoxRoundRobinTimeout.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.425841808319092D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxRoundRobinTimeout.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxRoundRobinTimeout.Style.Font.Name = "Segoe UI";
            this.textBoxRoundRobinTimeout.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxRoundRobinTimeout.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxRoundRobinTimeout.StyleName = "";
            this.textBoxRoundRobinTimeout.Value = "";
            // 
            // textBoxSMSResetAlarm
            // 
            this.textBoxSMSResetAlarm.Name = "textBoxSMSResetAlarm";
            this.textBoxSMSResetAlarm.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.986582040786743D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxSMSResetAlarm.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxSMSResetAlarm.Style.Font.Name = "Segoe UI";
            this.textBoxSMSResetAlarm.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxSMSResetAlarm.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxSMSResetAlarm.StyleName = "";
            this.textBoxSMSResetAlarm.Value = "";
            // 
            // textBoxMaximumRoundRobins
            // 
            this.textBoxMaximumRoundRobins.Name = "textBoxMaximumRoundRobins";
            this.textBoxMaximumRoundRobins.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.084791660308838D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxMaximumRoundRobins.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxMaximumRoundRobins.Style.Font.Name = "Segoe UI";
            this.textBoxMaximumRoundRobins.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxMaximumRoundRobins.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxMaximumRoundRobins.StyleName = "";
            // 
            // textBoxHD_Message
            // 
            this.textBoxHD_Message.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.099999949336051941D), Telerik.Reporting.Drawing.Unit.Cm(10.100000381469727D));
            this.textBoxHD_Message.Name = "textBoxHD_Message";
            this.textBoxHD_Message.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(23.456090927124023D), Telerik.Reporting.Drawing.Unit.Cm(0.59990018606185913D));
            this.textBoxHD_Message.Style.Font.Bold = true;
            this.textBoxHD_Message.Style.Font.Name = "Segoe UI";
            this.textBoxHD_Message.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textBoxHD_Message.Style.Font.Underline = true;
            this.textBoxHD_Message.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxHD_Message.Value = "User Defined SMS Message for Channel Alarms";
            // 
            // textBoxMessage
            // 
            this.textBoxMessage.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.15291661024093628D), Telerik.Reporting.Drawing.Unit.Cm(10.700100898742676D));
            this.textBoxMessage.Name = "textBoxMessage";
            this.textBoxMessage.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(23.403173446655273D), Telerik.Reporting.Drawing.Unit.Cm(1.7998983860015869D));
            this.textBoxMessage.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxMessage.Style.Font.Name = "Segoe UI";
            this.textBoxMessage.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxMessage.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxMessage.Value = "";
            // 
            // SMSAlertGroup
            // 
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.detail});
            this.Name = "SMSAlertGroup";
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
        #endregion

        private Telerik.Reporting.DetailSection detail;
        internal Telerik.Reporting.TextBox textBoxHD_Contacts;
        internal Telerik.Reporting.TextBox textBoxContacts;
        internal Telerik.Reporting.TextBox textBoxAlarmTypes;
        internal Telerik.Reporting.TextBox textBoxHD_AlarmTypes;
        internal Telerik.Reporting.TextBox textBoxSensors;
        internal Telerik.Reporting.TextBox textBoxHD_Sensors;
        public Telerik.Reporting.TextBox textBoxGroupName;
        public Telerik.Reporting.Table tableEmailAlertGroup;
        internal Telerik.Reporting.TextBox textBoxSiteName;
        internal Telerik.Reporting.TextBox textBoxAcknowledgeTimeout;
        internal Telerik.Reporting.TextBox textBoxConfirmAcknowledge;
        internal Telerik.Reporting.TextBox textBoxRoundRobinEnable;
        internal Telerik.Reporting.TextBox textBoxRoundRobinTimeout;
        internal Telerik.Reporting.TextBox textBoxSMSResetAlarm;
        internal Telerik.Reporting.TextBox textBoxMaximumRoundRobins;
        internal Telerik.Reporting.TextBox textBoxHD_SMSSiteName;
        internal Telerik.Reporting.TextBox textBoxHD_AcknowledgeTimeout;
        internal Telerik.Reporting.TextBox textBoxHD_ConfirmAcknowledge;
        internal Telerik.Reporting.TextBox textBoxHD_RoundRobinEnable;
        internal Telerik.Reporting.TextBox textBoxHD_RoundRobinTimeout;
        internal Telerik.Reporting.TextBox textBoxHD_SMSResetAlarm;
        private Telerik.Reporting.TextBox textBoxHD_MaximumRoundRobins;
        internal Telerik.Reporting.TextBox textBoxHD_Message;
        internal Telerik.Reporting.TextBox textBoxMessage;
    }
}
