using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;
using ZALVERO.ReportInterface;

namespace ZALVERO.SystemConfigurationPDFReport
{
    partial class EmailAlertGroupDetail
    {
        #region Designer generated code
        /// <summary>
        /// Required method for Telerik Reporting designer support
        /// - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.Reporting.TableGroup tableGroup = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup1 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup2 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup3 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup4 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup5 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup6 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.Drawing.StyleRule styleRule1 = new Telerik.Reporting.Drawing.StyleRule();
            this.textBoxHD_EmailSubject = new Telerik.Reporting.TextBox();
            this.textBoxHD_AcknowledgeTimeout = new Telerik.Reporting.TextBox();
            this.textBoxHD_ConfirmAcknowledge = new Telerik.Reporting.TextBox();
            this.textBoxHD_RoundRobinEnable = new Telerik.Reporting.TextBox();
            this.textBoxHD_RoundRobinTimeout = new Telerik.Reporting.TextBox();
            this.textBoxHD_ResetOnAck = new Telerik.Reporting.TextBox();
            this.detail = new Telerik.Reporting.DetailSection();
            this.tableEmailAlertGroup = new Telerik.Reporting.Table();
            this.textBoxEmailSubject = new Telerik.Reporting.TextBox();
            this.textBoxAcknowledgeTimeout = new Telerik.Reporting.TextBox();
            this.textBoxConfirmAcknowledge = new Telerik.Reporting.TextBox();
            this.textBoxRoundRobinEnable = new Telerik.Reporting.TextBox();
            this.textBoxRoundRobinTimeout = new Telerik.Reporting.TextBox();
            this.textBoxResetOnAck = new Telerik.Reporting.TextBox();
            this.textBoxGroupName = new Telerik.Reporting.TextBox();
            this.textBoxHD_Sensors = new Telerik.Reporting.TextBox();
            this.textBoxSensors = new Telerik.Reporting.TextBox();
            this.textBoxHD_AlarmTypes = new Telerik.Reporting.TextBox();
            this.textBoxAlarmTypes = new Telerik.Reporting.TextBox();
            this.textBoxContacts = new Telerik.Reporting.TextBox();
            this.textBoxHD_Contacts = new Telerik.Reporting.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // textBoxHD_EmailSubject
            // 
            this.textBoxHD_EmailSubject.Name = "textBoxHD_EmailSubject";
            this.textBoxHD_EmailSubject.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(6.6067667007446289D), Telerik.Reporting.Drawing.Unit.Cm(1.0000005960464478D));
            this.textBoxHD_EmailSubject.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_EmailSubject.Style.Font.Bold = true;
            this.textBoxHD_EmailSubject.Style.Font.Name = "Segoe UI";
            this.textBoxHD_EmailSubject.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_EmailSubject.StyleName = "";
            this.textBoxHD_EmailSubject.Value = "Email Subject";
            // 
            // textBoxHD_AcknowledgeTimeout
            // 
            this.textBoxHD_AcknowledgeTimeout.Name = "textBoxHD_AcknowledgeTimeout";
            this.textBoxHD_AcknowledgeTimeout.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.2602248191833496D), Telerik.Reporting.Drawing.Unit.Cm(1.0000005960464478D));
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
            this.textBoxHD_RoundRobinEnable.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.94236660003662D), Telerik.Reporting.Drawing.Unit.Cm(1.0000005960464478D));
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
            this.textBoxHD_RoundRobinTimeout.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.7223005294799805D), Telerik.Reporting.Drawing.Unit.Cm(1.0000005960464478D));
            this.textBoxHD_RoundRobinTimeout.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_RoundRobinTimeout.Style.Font.Bold = true;
            this.textBoxHD_RoundRobinTimeout.Style.Font.Name = "Segoe UI";
            this.textBoxHD_RoundRobinTimeout.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_RoundRobinTimeout.StyleName = "";
            this.textBoxHD_RoundRobinTimeout.Value = "Round Robin Timeout";
            // 
            // textBoxHD_ResetOnAck
            // 
            this.textBoxHD_ResetOnAck.Name = "textBoxHD_ResetOnAck";
            this.textBoxHD_ResetOnAck.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.25116562843323D), Telerik.Reporting.Drawing.Unit.Cm(1.0000005960464478D));
            this.textBoxHD_ResetOnAck.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_ResetOnAck.Style.Font.Bold = true;
            this.textBoxHD_ResetOnAck.Style.Font.Name = "Segoe UI";
            this.textBoxHD_ResetOnAck.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_ResetOnAck.StyleName = "";
            this.textBoxHD_ResetOnAck.Value = "Reset On Ack";
            // 
            // detail
            // 
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Cm(12.5D);
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.tableEmailAlertGroup,
            this.textBoxGroupName,
            this.textBoxHD_Sensors,
            this.textBoxSensors,
            this.textBoxHD_AlarmTypes,
            this.textBoxAlarmTypes,
            this.textBoxContacts,
            this.textBoxHD_Contacts});
            this.detail.Name = "detail";
            this.detail.Style.Font.Name = "Segoe UI";
            // 
            // tableEmailAlertGroup
            // 
            this.tableEmailAlertGroup.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(6.6067676544189453D)));
            this.tableEmailAlertGroup.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(4.2602262496948242D)));
            this.tableEmailAlertGroup.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(2.6895174980163574D)));
            this.tableEmailAlertGroup.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(3.9423658847808838D)));
            this.tableEmailAlertGroup.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(3.7222993373870850D)));
            this.tableEmailAlertGroup.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(3.2511656284332275D)));
            this.tableEmailAlertGroup.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907105D)));
            this.tableEmailAlertGroup.Body.SetCellContent(0, 0, this.textBoxEmailSubject);
            this.tableEmailAlertGroup.Body.SetCellContent(0, 1, this.textBoxAcknowledgeTimeout);
            this.tableEmailAlertGroup.Body.SetCellContent(0, 2, this.textBoxConfirmAcknowledge);
            this.tableEmailAlertGroup.Body.SetCellContent(0, 3, this.textBoxRoundRobinEnable);
            this.tableEmailAlertGroup.Body.SetCellContent(0, 4, this.textBoxRoundRobinTimeout);
            this.tableEmailAlertGroup.Body.SetCellContent(0, 5, this.textBoxResetOnAck);
            tableGroup.Name = "group";
            tableGroup.ReportItem = this.textBoxHD_EmailSubject;
            tableGroup1.Name = "group1";
            tableGroup1.ReportItem = this.textBoxHD_AcknowledgeTimeout;
            tableGroup2.Name = "group2";
            tableGroup2.ReportItem = this.textBoxHD_ConfirmAcknowledge;
            tableGroup3.Name = "group3";
            tableGroup3.ReportItem = this.textBoxHD_RoundRobinEnable;
            tableGroup4.Name = "group4";
            tableGroup4.ReportItem = this.textBoxHD_RoundRobinTimeout;
            tableGroup5.Name = "group5";
            tableGroup5.ReportItem = this.textBoxHD_ResetOnAck;
            this.tableEmailAlertGroup.ColumnGroups.Add(tableGroup);
            this.tableEmailAlertGroup.ColumnGroups.Add(tableGroup1);
            this.tableEmailAlertGroup.ColumnGroups.Add(tableGroup2);
            this.tableEmailAlertGroup.ColumnGroups.Add(tableGroup3);
            this.tableEmailAlertGroup.ColumnGroups.Add(tableGroup4);
            this.tableEmailAlertGroup.ColumnGroups.Add(tableGroup5);
            this.tableEmailAlertGroup.ColumnHeadersPrintOnEveryPage = true;
            this.tableEmailAlertGroup.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBoxEmailSubject,
            this.textBoxAcknowledgeTimeout,
            this.textBoxConfirmAcknowledge,
            this.textBoxRoundRobinEnable,
            this.textBoxRoundRobinTimeout,
            this.textBoxResetOnAck,
            this.textBoxHD_EmailSubject,
            this.textBoxHD_AcknowledgeTimeout,
            this.textBoxHD_ConfirmAcknowledge,
            this.textBoxHD_RoundRobinEnable,
            this.textBoxHD_RoundRobinTimeout,
            this.textBoxHD_ResetOnAck});
            this.tableEmailAlertGroup.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.052918281406164169D), Telerik.Reporting.Drawing.Unit.Cm(1.2999999523162842D));
            this.tableEmailAlertGroup.Name = "tableEmailAlertGroup";
            tableGroup6.Groupings.Add(new Telerik.Reporting.Grouping(null));
            tableGroup6.Name = "detailTableGroup";
            this.tableEmailAlertGroup.RowGroups.Add(tableGroup6);
            this.tableEmailAlertGroup.RowHeadersPrintOnEveryPage = true;
            this.tableEmailAlertGroup.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(24.47234153747559D), Telerik.Reporting.Drawing.Unit.Cm(1.700000524520874D));
            this.tableEmailAlertGroup.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.tableEmailAlertGroup.Style.Font.Name = "Segoe UI";
            this.tableEmailAlertGroup.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.tableEmailAlertGroup.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.tableEmailAlertGroup.ItemDataBound += new System.EventHandler(this.table1_ItemDataBound);
            // 
            // textBoxEmailSubject
            // 
            this.textBoxEmailSubject.Name = "textBoxEmailSubject";
            this.textBoxEmailSubject.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(6.6067667007446289D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxEmailSubject.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxEmailSubject.Style.Font.Name = "Segoe UI";
            this.textBoxEmailSubject.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxEmailSubject.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxEmailSubject.StyleName = "";
            this.textBoxEmailSubject.Value = "";
            // 
            // textBoxAcknowledgeTimeout
            // 
            this.textBoxAcknowledgeTimeout.Name = "textBoxAcknowledgeTimeout";
            this.textBoxAcknowledgeTimeout.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.2602248191833496D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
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
            this.textBoxRoundRobinEnable.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.94236660003662D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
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
            this.textBoxRoundRobinTimeout.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.7223005294799805D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxRoundRobinTimeout.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxRoundRobinTimeout.Style.Font.Name = "Segoe UI";
            this.textBoxRoundRobinTimeout.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxRoundRobinTimeout.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxRoundRobinTimeout.StyleName = "";
            this.textBoxRoundRobinTimeout.Value = "";
            // 
            // textBoxResetOnAck
            // 
            this.textBoxResetOnAck.Name = "textBoxResetOnAck";
            this.textBoxResetOnAck.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.25116562843323D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxResetOnAck.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxResetOnAck.Style.Font.Name = "Segoe UI";
            this.textBoxResetOnAck.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxResetOnAck.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxResetOnAck.StyleName = "";
            this.textBoxResetOnAck.Value = "";
            // 
            // textBoxGroupName
            // 
            this.textBoxGroupName.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.052918273955583572D), Telerik.Reporting.Drawing.Unit.Cm(0.49999994039535522D));
            this.textBoxGroupName.Name = "textBoxGroupName";
            this.textBoxGroupName.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(24.8724174499511719D), Telerik.Reporting.Drawing.Unit.Cm(0.59990018606185913D));
            this.textBoxGroupName.Style.Font.Bold = true;
            this.textBoxGroupName.Style.Font.Name = "Segoe UI";
            this.textBoxGroupName.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textBoxGroupName.Style.Font.Underline = true;
            this.textBoxGroupName.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxGroupName.Value = "";
            // 
            // textBoxHD_Sensors
            // 
            this.textBoxHD_Sensors.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.052918281406164169D), Telerik.Reporting.Drawing.Unit.Cm(3.299999952316284D));
            this.textBoxHD_Sensors.Name = "textBoxHD_Sensors";
            this.textBoxHD_Sensors.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(6.9468803405761719D), Telerik.Reporting.Drawing.Unit.Cm(0.59999996423721313D));
            this.textBoxHD_Sensors.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Sensors.Style.Font.Bold = true;
            this.textBoxHD_Sensors.Style.Font.Name = "Segoe UI";
            this.textBoxHD_Sensors.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Sensors.Value = "Sensors";
            // 
            // textBoxSensors
            // 
            this.textBoxSensors.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.052918281406164169D), Telerik.Reporting.Drawing.Unit.Cm(3.9002003669738769D));
            this.textBoxSensors.Name = "textBoxSensors";
            this.textBoxSensors.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(6.9468803405761719D), Telerik.Reporting.Drawing.Unit.Cm(6.9997982978820801D));
            this.textBoxSensors.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxSensors.Style.Font.Name = "Segoe UI";
            this.textBoxSensors.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxSensors.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxSensors.Value = "";
            // 
            // textBoxHD_AlarmTypes
            // 
            this.textBoxHD_AlarmTypes.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(15.30000114440918D), Telerik.Reporting.Drawing.Unit.Cm(3.299999952316284D));
            this.textBoxHD_AlarmTypes.Name = "textBoxHD_AlarmTypes";
            this.textBoxHD_AlarmTypes.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(8.899999618530273D), Telerik.Reporting.Drawing.Unit.Cm(0.59999996423721313D));
            this.textBoxHD_AlarmTypes.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_AlarmTypes.Style.Font.Bold = true;
            this.textBoxHD_AlarmTypes.Style.Font.Name = "Segoe UI";
            this.textBoxHD_AlarmTypes.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_AlarmTypes.Value = "Alarm Types";
            // 
            // textBoxAlarmTypes
            // 
            this.textBoxAlarmTypes.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(15.30000114440918D), Telerik.Reporting.Drawing.Unit.Cm(3.9002003669738769D));
            this.textBoxAlarmTypes.Name = "textBoxAlarmTypes";
            this.textBoxAlarmTypes.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(8.899999618530273D), Telerik.Reporting.Drawing.Unit.Cm(6.9997987747192383D));
            this.textBoxAlarmTypes.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxAlarmTypes.Style.Font.Name = "Segoe UI";
            this.textBoxAlarmTypes.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxAlarmTypes.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxAlarmTypes.Value = "";
            // 
            // textBoxContacts
            // 
            this.textBoxContacts.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(7.199999809265137D), Telerik.Reporting.Drawing.Unit.Cm(3.9000000953674316D));
            this.textBoxContacts.Name = "textBoxContacts";
            this.textBoxContacts.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(7.90000057220459D), Telerik.Reporting.Drawing.Unit.Cm(6.99999904632568D));
            this.textBoxContacts.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxContacts.Style.Font.Name = "Segoe UI";
            this.textBoxContacts.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxContacts.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxContacts.Value = "";
            // 
            // textBoxHD_Contacts
            // 
            this.textBoxHD_Contacts.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(7.199999809265137D), Telerik.Reporting.Drawing.Unit.Cm(3.299999952316284D));
            this.textBoxHD_Contacts.Name = "textBoxHD_Contacts";
            this.textBoxHD_Contacts.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(7.90000057220459D), Telerik.Reporting.Drawing.Unit.Cm(0.59999996423721313D));
            this.textBoxHD_Contacts.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Contacts.Style.Font.Bold = true;
            this.textBoxHD_Contacts.Style.Font.Name = "Segoe UI";
            this.textBoxHD_Contacts.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Contacts.Value = "Contacts";
            // 
            // EmailAlertGroupDetail
            // 
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.detail});
            this.Name = "EmailAlertGroupDetail";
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

        internal Telerik.Reporting.DetailSection detail;
        public Telerik.Reporting.Table tableEmailAlertGroup;
        internal Telerik.Reporting.TextBox textBoxHD_EmailSubject;
        internal Telerik.Reporting.TextBox textBoxHD_AcknowledgeTimeout;
        internal Telerik.Reporting.TextBox textBoxHD_ConfirmAcknowledge;
        internal Telerik.Reporting.TextBox textBoxHD_RoundRobinEnable;
        internal Telerik.Reporting.TextBox textBoxHD_RoundRobinTimeout;
        internal Telerik.Reporting.TextBox textBoxHD_ResetOnAck;
        public Telerik.Reporting.TextBox textBoxGroupName;
        internal Telerik.Reporting.TextBox textBoxEmailSubject;
        internal Telerik.Reporting.TextBox textBoxAcknowledgeTimeout;
        internal Telerik.Reporting.TextBox textBoxConfirmAcknowledge;
        internal Telerik.Reporting.TextBox textBoxRoundRobinEnable;
        internal Telerik.Reporting.TextBox textBoxRoundRobinTimeout;
        internal Telerik.Reporting.TextBox textBoxResetOnAck;
        internal Telerik.Reporting.TextBox textBoxHD_Sensors;
        internal Telerik.Reporting.TextBox textBoxSensors;
        internal Telerik.Reporting.TextBox textBoxHD_AlarmTypes;
        internal Telerik.Reporting.TextBox textBoxAlarmTypes;
        internal Telerik.Reporting.TextBox textBoxContacts;
        internal Telerik.Reporting.TextBox textBoxHD_Contacts;
    }
}
