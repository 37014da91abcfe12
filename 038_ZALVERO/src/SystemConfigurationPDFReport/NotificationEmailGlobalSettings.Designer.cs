using System;
using System.ComponentModel;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace ZALVERO.SystemConfigurationPDFReport
{
    partial class NotificationEmailGlobalSettings
    {
        /// <summary>
        /// Required method for telerik Reporting designer support - 
        /// do not modify the contents of this method with the code 
        /// editor.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.Reporting.TableGroup tableGroup = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup1 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup2 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group1 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group2 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group3 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group4 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group5 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group6 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup detailTableGroup = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.Drawing.StyleRule styleRule1 = new Telerik.Reporting.Drawing.StyleRule();
            this.textBoxHD_SMTPServer = new Telerik.Reporting.TextBox();
            this.textBoxHD_FromAddress = new Telerik.Reporting.TextBox();
            this.textBoxHD_BCCAddress = new Telerik.Reporting.TextBox();
            this.textBoxHD_SMTPUsername = new Telerik.Reporting.TextBox();
            this.textBoxHD_HeartbeatEnable = new Telerik.Reporting.TextBox();
            this.textBoxHD_ReceiveIMAP = new Telerik.Reporting.TextBox();
            this.textBoxHD_ReceiveOverSSL = new Telerik.Reporting.TextBox();
            this.textBoxHD_ReceiveServer = new Telerik.Reporting.TextBox();
            this.textBoxHD_ReceiveUsername = new Telerik.Reporting.TextBox();
            this.textBoxHD_SMTPOverSSL = new Telerik.Reporting.TextBox();
            this.detail = new Telerik.Reporting.DetailSection();
            this.tableNotificationEmailGlobalSettings = new Telerik.Reporting.Table();
            this.textBoxSMTPServer = new Telerik.Reporting.TextBox();
            this.textBoxFromAddress = new Telerik.Reporting.TextBox();
            this.textBoxBCCAddress = new Telerik.Reporting.TextBox();
            this.textBoxSMTPUsername = new Telerik.Reporting.TextBox();
            this.textBoxHeartbeatEnable = new Telerik.Reporting.TextBox();
            this.textBoxReceiveIMAP = new Telerik.Reporting.TextBox();
            this.textBoxReceiveOverSSL = new Telerik.Reporting.TextBox();
            this.textBoxReceiveServer = new Telerik.Reporting.TextBox();
            this.textBoxReceiveUsername = new Telerik.Reporting.TextBox();
            this.textBoxSMTPOverSSL = new Telerik.Reporting.TextBox();
            this.textBoxHD_Title = new Telerik.Reporting.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // textBoxHD_SMTPServer
            // 
            this.textBoxHD_SMTPServer.Name = "textBoxHD_SMTPServer";
            this.textBoxHD_SMTPServer.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.2272899150848389D), Telerik.Reporting.Drawing.Unit.Cm(1.0000005960464478D));
            this.textBoxHD_SMTPServer.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_SMTPServer.Style.Font.Bold = true;
            this.textBoxHD_SMTPServer.Style.Font.Name = "Segoe UI";
            this.textBoxHD_SMTPServer.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // textBoxHD_FromAddress
            // 
            this.textBoxHD_FromAddress.Name = "textBoxHD_FromAddress";
            this.textBoxHD_FromAddress.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.453044414520264D), Telerik.Reporting.Drawing.Unit.Cm(1.0000005960464478D));
            this.textBoxHD_FromAddress.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_FromAddress.Style.Font.Bold = true;
            this.textBoxHD_FromAddress.Style.Font.Name = "Segoe UI";
            this.textBoxHD_FromAddress.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // textBoxHD_BCCAddress
            // 
            this.textBoxHD_BCCAddress.Name = "textBoxHD_BCCAddress";
            this.textBoxHD_BCCAddress.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.5977137088775635D), Telerik.Reporting.Drawing.Unit.Cm(1.0000005960464478D));
            this.textBoxHD_BCCAddress.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_BCCAddress.Style.Font.Bold = true;
            this.textBoxHD_BCCAddress.Style.Font.Name = "Segoe UI";
            this.textBoxHD_BCCAddress.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // textBoxHD_SMTPUsername
            // 
            this.textBoxHD_SMTPUsername.Name = "textBoxHD_SMTPUsername";
            this.textBoxHD_SMTPUsername.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.6233367919921875D), Telerik.Reporting.Drawing.Unit.Cm(1.0000005960464478D));
            this.textBoxHD_SMTPUsername.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_SMTPUsername.Style.Font.Bold = true;
            this.textBoxHD_SMTPUsername.Style.Font.Name = "Segoe UI";
            this.textBoxHD_SMTPUsername.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_SMTPUsername.StyleName = "";
            // 
            // textBoxHD_HeartbeatEnable
            // 
            this.textBoxHD_HeartbeatEnable.Name = "textBoxHD_HeartbeatEnable";
            this.textBoxHD_HeartbeatEnable.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.8650012016296387D), Telerik.Reporting.Drawing.Unit.Cm(1.0000005960464478D));
            this.textBoxHD_HeartbeatEnable.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_HeartbeatEnable.Style.Font.Bold = true;
            this.textBoxHD_HeartbeatEnable.Style.Font.Name = "Segoe UI";
            this.textBoxHD_HeartbeatEnable.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_HeartbeatEnable.StyleName = "";
            // 
            // textBoxHD_ReceiveIMAP
            // 
            this.textBoxHD_ReceiveIMAP.Name = "textBoxHD_ReceiveIMAP";
            this.textBoxHD_ReceiveIMAP.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2D), Telerik.Reporting.Drawing.Unit.Cm(1.0000005960464478D));
            this.textBoxHD_ReceiveIMAP.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_ReceiveIMAP.Style.Font.Bold = true;
            this.textBoxHD_ReceiveIMAP.Style.Font.Name = "Segoe UI";
            this.textBoxHD_ReceiveIMAP.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_ReceiveIMAP.StyleName = "";
            // 
            // textBoxHD_ReceiveOverSSL
            // 
            this.textBoxHD_ReceiveOverSSL.Name = "textBoxHD_ReceiveOverSSL";
            this.textBoxHD_ReceiveOverSSL.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2D), Telerik.Reporting.Drawing.Unit.Cm(1D));
            this.textBoxHD_ReceiveOverSSL.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_ReceiveOverSSL.Style.Font.Bold = true;
            this.textBoxHD_ReceiveOverSSL.Style.Font.Name = "Segoe UI";
            this.textBoxHD_ReceiveOverSSL.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_ReceiveOverSSL.StyleName = "";
            // 
            // textBoxHD_ReceiveServer
            // 
            this.textBoxHD_ReceiveServer.Name = "textBoxHD_ReceiveServer";
            this.textBoxHD_ReceiveServer.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2D), Telerik.Reporting.Drawing.Unit.Cm(1D));
            this.textBoxHD_ReceiveServer.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_ReceiveServer.Style.Font.Bold = true;
            this.textBoxHD_ReceiveServer.Style.Font.Name = "Segoe UI";
            this.textBoxHD_ReceiveServer.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_ReceiveServer.StyleName = "";
            // 
            // textBoxHD_ReceiveUsername
            // 
            this.textBoxHD_ReceiveUsername.Name = "textBoxHD_ReceiveUsername";
            this.textBoxHD_ReceiveUsername.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.2381253242492676D), Telerik.Reporting.Drawing.Unit.Cm(1.0000005960464478D));
            this.textBoxHD_ReceiveUsername.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_ReceiveUsername.Style.Font.Bold = true;
            this.textBoxHD_ReceiveUsername.Style.Font.Name = "Segoe UI";
            this.textBoxHD_ReceiveUsername.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_ReceiveUsername.StyleName = "";
            // 
            // textBoxHD_SMTPOverSSL
            // 
            this.textBoxHD_SMTPOverSSL.Name = "textBoxHD_SMTPOverSSL";
            this.textBoxHD_SMTPOverSSL.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2D), Telerik.Reporting.Drawing.Unit.Cm(1D));
            this.textBoxHD_SMTPOverSSL.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_SMTPOverSSL.Style.Font.Bold = true;
            this.textBoxHD_SMTPOverSSL.Style.Font.Name = "Segoe UI";
            this.textBoxHD_SMTPOverSSL.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_SMTPOverSSL.StyleName = "";
            // 
            // detail
            // 
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Cm(4D);
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.tableNotificationEmailGlobalSettings,
            this.textBoxHD_Title});
            this.detail.Name = "detail";
            this.detail.Style.Font.Name = "Segoe UI";
            // 
            // tableNotificationEmailGlobalSettings
            // 
            this.tableNotificationEmailGlobalSettings.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(2.2272903919219971D)));
            this.tableNotificationEmailGlobalSettings.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(4.453044414520264D)));
            this.tableNotificationEmailGlobalSettings.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(3.5977118015289307D)));
            this.tableNotificationEmailGlobalSettings.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(2.6233365535736084D)));
            this.tableNotificationEmailGlobalSettings.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.8650014400482178D)));
            this.tableNotificationEmailGlobalSettings.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.999999761581421D)));
            this.tableNotificationEmailGlobalSettings.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.999999761581421D)));
            this.tableNotificationEmailGlobalSettings.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.999999761581421D)));
            this.tableNotificationEmailGlobalSettings.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(2.2381246089935303D)));
            this.tableNotificationEmailGlobalSettings.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.999999761581421D)));
            this.tableNotificationEmailGlobalSettings.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D)));
            this.tableNotificationEmailGlobalSettings.Body.SetCellContent(0, 0, this.textBoxSMTPServer);
            this.tableNotificationEmailGlobalSettings.Body.SetCellContent(0, 1, this.textBoxFromAddress);
            this.tableNotificationEmailGlobalSettings.Body.SetCellContent(0, 2, this.textBoxBCCAddress);
            this.tableNotificationEmailGlobalSettings.Body.SetCellContent(0, 3, this.textBoxSMTPUsername);
            this.tableNotificationEmailGlobalSettings.Body.SetCellContent(0, 4, this.textBoxHeartbeatEnable);
            this.tableNotificationEmailGlobalSettings.Body.SetCellContent(0, 5, this.textBoxReceiveIMAP);
            this.tableNotificationEmailGlobalSettings.Body.SetCellContent(0, 6, this.textBoxReceiveOverSSL);
            this.tableNotificationEmailGlobalSettings.Body.SetCellContent(0, 7, this.textBoxReceiveServer);
            this.tableNotificationEmailGlobalSettings.Body.SetCellContent(0, 8, this.textBoxReceiveUsername);
            this.tableNotificationEmailGlobalSettings.Body.SetCellContent(0, 9, this.textBoxSMTPOverSSL);
            tableGroup.Name = "tableGroup";
            tableGroup.ReportItem = this.textBoxHD_SMTPServer;
            tableGroup1.Name = "tableGroup1";
            tableGroup1.ReportItem = this.textBoxHD_FromAddress;
            tableGroup2.Name = "tableGroup2";
            tableGroup2.ReportItem = this.textBoxHD_BCCAddress;
            group.Name = "group";
            group.ReportItem = this.textBoxHD_SMTPUsername;
            group1.Name = "group1";
            group1.ReportItem = this.textBoxHD_HeartbeatEnable;
            group2.Name = "group2";
            group2.ReportItem = this.textBoxHD_ReceiveIMAP;
            group3.Name = "group3";
            group3.ReportItem = this.textBoxHD_ReceiveOverSSL;
            group4.Name = "group4";
            group4.ReportItem = this.textBoxHD_ReceiveServer;
            group5.Name = "group5";
            group5.ReportItem = this.textBoxHD_ReceiveUsername;
            group6.Name = "group6";
            group6.ReportItem = this.textBoxHD_SMTPOverSSL;
            this.tableNotificationEmailGlobalSettings.ColumnGroups.Add(tableGroup);
            this.tableNotificationEmailGlobalSettings.ColumnGroups.Add(tableGroup1);
            this.tableNotificationEmailGlobalSettings.ColumnGroups.Add(tableGroup2);
            this.tableNotificationEmailGlobalSettings.ColumnGroups.Add(group);
            this.tableNotificationEmailGlobalSettings.ColumnGroups.Add(group1);
            this.tableNotificationEmailGlobalSettings.ColumnGroups.Add(group2);
            this.tableNotificationEmailGlobalSettings.ColumnGroups.Add(group3);
            this.tableNotificationEmailGlobalSettings.ColumnGroups.Add(group4);
            this.tableNotificationEmailGlobalSettings.ColumnGroups.Add(group5);
            this.tableNotificationEmailGlobalSettings.ColumnGroups.Add(group6);
            this.tableNotificationEmailGlobalSettings.ColumnHeadersPrintOnEveryPage = true;
            this.tableNotificationEmailGlobalSettings.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBoxSMTPServer,
            this.textBoxFromAddress,
            this.textBoxBCCAddress,
            this.textBoxSMTPUsername,
            this.textBoxHeartbeatEnable,
            this.textBoxReceiveIMAP,
            this.textBoxReceiveOverSSL,
            this.textBoxReceiveServer,
            this.textBoxReceiveUsername,
            this.textBoxSMTPOverSSL,
            this.textBoxHD_SMTPServer,
            this.textBoxHD_FromAddress,
            this.textBoxHD_BCCAddress,
            this.textBoxHD_SMTPUsername,
            this.textBoxHD_HeartbeatEnable,
            this.textBoxHD_ReceiveIMAP,
            this.textBoxHD_ReceiveOverSSL,
            this.textBoxHD_ReceiveServer,
            this.textBoxHD_ReceiveUsername,
            this.textBoxHD_SMTPOverSSL});
            this.tableNotificationEmailGlobalSettings.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.0001000221527647227D), Telerik.Reporting.Drawing.Unit.Cm(1.2999999523162842D));
            this.tableNotificationEmailGlobalSettings.Name = "tableNotificationEmailGlobalSettings";
            detailTableGroup.Groupings.Add(new Telerik.Reporting.Grouping(null));
            detailTableGroup.Name = "detailTableGroup";
            this.tableNotificationEmailGlobalSettings.RowGroups.Add(detailTableGroup);
            this.tableNotificationEmailGlobalSettings.RowHeadersPrintOnEveryPage = true;
            this.tableNotificationEmailGlobalSettings.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(25.00450897216797D), Telerik.Reporting.Drawing.Unit.Cm(1.700000524520874D));
            this.tableNotificationEmailGlobalSettings.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.tableNotificationEmailGlobalSettings.Style.Font.Name = "Segoe UI";
            this.tableNotificationEmailGlobalSettings.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.tableNotificationEmailGlobalSettings.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.tableNotificationEmailGlobalSettings.ItemDataBound += new System.EventHandler(this.table1_ItemDataBound);
            // 
            // textBoxSMTPServer
            // 
            this.textBoxSMTPServer.Name = "textBoxSMTPServer";
            this.textBoxSMTPServer.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.2272899150848389D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxSMTPServer.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxSMTPServer.Style.Font.Name = "Segoe UI";
            this.textBoxSMTPServer.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxSMTPServer.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxSMTPServer.Value = "=Fields.SMTPServer";
            // 
            // textBoxFromAddress
            // 
            this.textBoxFromAddress.Name = "textBoxFromAddress";
            this.textBoxFromAddress.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.453044414520264D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxFromAddress.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxFromAddress.Style.Font.Name = "Segoe UI";
            this.textBoxFromAddress.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxFromAddress.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxFromAddress.Value = "=Fields.FromAddress";
            // 
            // textBoxBCCAddress
            // 
            this.textBoxBCCAddress.Name = "textBoxBCCAddress";
            this.textBoxBCCAddress.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.5977137088775635D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxBCCAddress.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxBCCAddress.Style.Font.Name = "Segoe UI";
            this.textBoxBCCAddress.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxBCCAddress.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxBCCAddress.Value = "=Fields.BCCAddress";
            // 
            // textBoxSMTPUsername
            // 
            this.textBoxSMTPUsername.Name = "textBoxSMTPUsername";
            this.textBoxSMTPUsername.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.6233367919921875D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxSMTPUsername.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxSMTPUsername.Style.Font.Name = "Segoe UI";
            this.textBoxSMTPUsername.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxSMTPUsername.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxSMTPUsername.StyleName = "";
            this.textBoxSMTPUsername.Value = "=Fields.SMTPUsername";
            // 
            // textBoxHeartbeatEnable
            // 
            this.textBoxHeartbeatEnable.Name = "textBoxHeartbeatEnable";
            this.textBoxHeartbeatEnable.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.8650012016296387D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxHeartbeatEnable.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHeartbeatEnable.Style.Font.Name = "Segoe UI";
            this.textBoxHeartbeatEnable.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxHeartbeatEnable.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHeartbeatEnable.StyleName = "";
            this.textBoxHeartbeatEnable.Value = "=Fields.HeartbeatEnable";
            // 
            // textBoxReceiveIMAP
            // 
            this.textBoxReceiveIMAP.Name = "textBoxReceiveIMAP";
            this.textBoxReceiveIMAP.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxReceiveIMAP.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxReceiveIMAP.Style.Font.Name = "Segoe UI";
            this.textBoxReceiveIMAP.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxReceiveIMAP.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxReceiveIMAP.StyleName = "";
            this.textBoxReceiveIMAP.Value = "=Fields.ReceiveIMAP";
            // 
            // textBoxReceiveOverSSL
            // 
            this.textBoxReceiveOverSSL.Name = "textBoxReceiveOverSSL";
            this.textBoxReceiveOverSSL.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxReceiveOverSSL.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxReceiveOverSSL.Style.Font.Name = "Segoe UI";
            this.textBoxReceiveOverSSL.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxReceiveOverSSL.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxReceiveOverSSL.StyleName = "";
            this.textBoxReceiveOverSSL.Value = "=Fields.ReceiveOverSSL";
            // 
            // textBoxReceiveServer
            // 
            this.textBoxReceiveServer.Name = "textBoxReceiveServer";
            this.textBoxReceiveServer.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxReceiveServer.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxReceiveServer.Style.Font.Name = "Segoe UI";
            this.textBoxReceiveServer.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxReceiveServer.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxReceiveServer.StyleName = "";
            this.textBoxReceiveServer.Value = "=Fields.ReceiveServer";
            // 
            // textBoxReceiveUsername
            // 
            this.textBoxReceiveUsername.Name = "textBoxReceiveUsername";
            this.textBoxReceiveUsername.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.2381253242492676D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxReceiveUsername.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxReceiveUsername.Style.Font.Name = "Segoe UI";
            this.textBoxReceiveUsername.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxReceiveUsername.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxReceiveUsername.StyleName = "";
            this.textBoxReceiveUsername.Value = "=Fields.ReceiveUsername";
            // 
            // textBoxSMTPOverSSL
            // 
            this.textBoxSMTPOverSSL.Name = "textBoxSMTPOverSSL";
            this.textBoxSMTPOverSSL.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxSMTPOverSSL.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxSMTPOverSSL.Style.Font.Name = "Segoe UI";
            this.textBoxSMTPOverSSL.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxSMTPOverSSL.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxSMTPOverSSL.StyleName = "";
            this.textBoxSMTPOverSSL.Value = "=Fields.SMTPOverSSL";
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
            this.textBoxHD_Title.Value = "Email Alert Global Settings ";
            // 
            // NotificationEmailGlobalSettings
            // 
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.detail});
            this.Name = "NotificationEmailGlobalSettings";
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
            this.Width = Telerik.Reporting.Drawing.Unit.Cm(25.004608154296875D);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        private Telerik.Reporting.DetailSection detail;
        public Telerik.Reporting.Table tableNotificationEmailGlobalSettings;
        private Telerik.Reporting.TextBox textBoxSMTPServer;
        private Telerik.Reporting.TextBox textBoxFromAddress;
        private Telerik.Reporting.TextBox textBoxBCCAddress;
        private Telerik.Reporting.TextBox textBoxSMTPUsername;
        private Telerik.Reporting.TextBox textBoxHeartbeatEnable;
        internal Telerik.Reporting.TextBox textBoxHD_SMTPServer;
        internal Telerik.Reporting.TextBox textBoxHD_FromAddress;
        internal Telerik.Reporting.TextBox textBoxHD_BCCAddress;
        internal Telerik.Reporting.TextBox textBoxHD_SMTPUsername;
        internal Telerik.Reporting.TextBox textBoxHD_HeartbeatEnable;
        public Telerik.Reporting.TextBox textBoxHD_Title;
        private Telerik.Reporting.TextBox textBoxReceiveIMAP;
        private Telerik.Reporting.TextBox textBoxReceiveOverSSL;
        private Telerik.Reporting.TextBox textBoxReceiveServer;
        private Telerik.Reporting.TextBox textBoxReceiveUsername;
        private Telerik.Reporting.TextBox textBoxSMTPOverSSL;
        internal Telerik.Reporting.TextBox textBoxHD_ReceiveIMAP;
        internal Telerik.Reporting.TextBox textBoxHD_ReceiveOverSSL;
        internal Telerik.Reporting.TextBox textBoxHD_ReceiveServer;
        internal Telerik.Reporting.TextBox textBoxHD_ReceiveUsername;
        internal Telerik.Reporting.TextBox textBoxHD_SMTPOverSSL;
    }
}
