namespace ZALVERO.SystemConfigurationPDFReport
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Printing;
    using Telerik.Reporting;
    using Telerik.Reporting.Drawing;

    /// <summary>
    /// Summary description for Users.
    /// </summary>
    partial class Users
    {
        private DetailSection detail;
        private TextBox textBoxUserName;
        internal TextBox textBoxHD_UserName;
        private TextBox textBoxTelephoneNo;
        internal TextBox textBoxHD_TelephoneNo;
        private TextBox textBoxEmail;
        internal TextBox textBoxHD_Email;
        private TextBox textBoxIsAdmin;
        internal TextBox textBoxHD_IsAdmin;
        private TextBox textBoxUserGroups;
        internal TextBox textBoxHD_UserGroups;
        private TextBox textBoxExternalContact;
        internal TextBox textBoxHD_ExternalContact;
        private TextBox textBoxIsCalTech;
        internal TextBox textBoxHD_IsCalTech;
        public Table tableUsers;
        public TextBox textHD_Title;
        private TextBox textBoxFullName;
        internal TextBox textBoxHD_FullName;
        private TextBox textBoxIsRetired;
        internal TextBox textBoxHD_IsRetired;

        #region Component Designer generated code
        /// <summary>
        /// Required method for telerik Reporting designer support
        /// - do not modify
        /// the contents of this method with the code editor.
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
            Telerik.Reporting.TableGroup detailTableGroup = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.Drawing.StyleRule styleRule2 = new Telerik.Reporting.Drawing.StyleRule();
            this.textBoxHD_UserName = new Telerik.Reporting.TextBox();
            this.textBoxHD_TelephoneNo = new Telerik.Reporting.TextBox();
            this.textBoxHD_Email = new Telerik.Reporting.TextBox();
            this.textBoxHD_IsAdmin = new Telerik.Reporting.TextBox();
            this.textBoxHD_UserGroups = new Telerik.Reporting.TextBox();
            this.textBoxHD_ExternalContact = new Telerik.Reporting.TextBox();
            this.textBoxHD_IsCalTech = new Telerik.Reporting.TextBox();
            this.textBoxHD_FullName = new Telerik.Reporting.TextBox();
            this.textBoxHD_IsRetired = new Telerik.Reporting.TextBox();
            this.detail = new Telerik.Reporting.DetailSection();
            this.tableUsers = new Telerik.Reporting.Table();
            this.textBoxUserName = new Telerik.Reporting.TextBox();
            this.textBoxTelephoneNo = new Telerik.Reporting.TextBox();
            this.textBoxEmail = new Telerik.Reporting.TextBox();
            this.textBoxIsAdmin = new Telerik.Reporting.TextBox();
            this.textBoxUserGroups = new Telerik.Reporting.TextBox();
            this.textBoxExternalContact = new Telerik.Reporting.TextBox();
            this.textBoxIsCalTech = new Telerik.Reporting.TextBox();
            this.textBoxFullName = new Telerik.Reporting.TextBox();
            this.textBoxIsRetired = new Telerik.Reporting.TextBox();
            this.textHD_Title = new Telerik.Reporting.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // textBoxHD_UserName
            // 
            this.textBoxHD_UserName.Name = "textBoxHD_UserName";
            this.textBoxHD_UserName.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.735414981842041D), Telerik.Reporting.Drawing.Unit.Cm(1.0000004768371582D));
            this.textBoxHD_UserName.Style.BorderStyle.Default = BorderType.Solid;
            this.textBoxHD_UserName.Style.Font.Bold = true;
            this.textBoxHD_UserName.Style.Font.Name = "Segoe UI";
            this.textBoxHD_UserName.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // textBoxHD_TelephoneNo
            // 
            this.textBoxHD_TelephoneNo.Name = "textBoxHD_TelephoneNo";
            this.textBoxHD_TelephoneNo.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.394713878631592D), Telerik.Reporting.Drawing.Unit.Cm(1.0000003576278687D));
            this.textBoxHD_TelephoneNo.Style.BorderStyle.Default = BorderType.Solid;
            this.textBoxHD_TelephoneNo.Style.Font.Bold = true;
            this.textBoxHD_TelephoneNo.Style.Font.Name = "Segoe UI";
            this.textBoxHD_TelephoneNo.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // textBoxHD_Email
            // 
            this.textBoxHD_Email.Name = "textBoxHD_Email";
            this.textBoxHD_Email.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(5.079373359680176D), Telerik.Reporting.Drawing.Unit.Cm(1.0000004768371582D));
            this.textBoxHD_Email.Style.BorderStyle.Default = BorderType.Solid;
            this.textBoxHD_Email.Style.Font.Bold = true;
            this.textBoxHD_Email.Style.Font.Name = "Segoe UI";
            this.textBoxHD_Email.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // textBoxHD_IsAdmin
            // 
            this.textBoxHD_IsAdmin.Name = "textBoxHD_IsAdmin";
            this.textBoxHD_IsAdmin.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.8295851945877075D), Telerik.Reporting.Drawing.Unit.Cm(1.0000004768371582D));
            this.textBoxHD_IsAdmin.Style.BorderStyle.Default = BorderType.Solid;
            this.textBoxHD_IsAdmin.Style.Font.Bold = true;
            this.textBoxHD_IsAdmin.Style.Font.Name = "Segoe UI";
            this.textBoxHD_IsAdmin.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_IsAdmin.StyleName = "";
            // 
            // textBoxHD_UserGroups
            // 
            this.textBoxHD_UserGroups.Name = "textBoxHD_UserGroups";
            this.textBoxHD_UserGroups.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.7116661071777344D), Telerik.Reporting.Drawing.Unit.Cm(1.0000004768371582D));
            this.textBoxHD_UserGroups.Style.BorderStyle.Default = BorderType.Solid;
            this.textBoxHD_UserGroups.Style.Font.Bold = true;
            this.textBoxHD_UserGroups.Style.Font.Name = "Segoe UI";
            this.textBoxHD_UserGroups.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_UserGroups.StyleName = "";
            // 
            // textBoxHD_ExternalContact
            // 
            this.textBoxHD_ExternalContact.Name = "textBoxHD_ExternalContact";
            this.textBoxHD_ExternalContact.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.7502094507217407D), Telerik.Reporting.Drawing.Unit.Cm(1.0000004768371582D));
            this.textBoxHD_ExternalContact.Style.BorderStyle.Default = BorderType.Solid;
            this.textBoxHD_ExternalContact.Style.Font.Bold = true;
            this.textBoxHD_ExternalContact.Style.Font.Name = "Segoe UI";
            this.textBoxHD_ExternalContact.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_ExternalContact.StyleName = "";
            // 
            // textBoxHD_IsCalTech
            // 
            this.textBoxHD_IsCalTech.Name = "textBoxHD_IsCalTech";
            this.textBoxHD_IsCalTech.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.0139589309692383D), Telerik.Reporting.Drawing.Unit.Cm(1.0000004768371582D));
            this.textBoxHD_IsCalTech.Style.BorderStyle.Default = BorderType.Solid;
            this.textBoxHD_IsCalTech.Style.Font.Bold = true;
            this.textBoxHD_IsCalTech.Style.Font.Name = "Segoe UI";
            this.textBoxHD_IsCalTech.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_IsCalTech.StyleName = "";
            // 
            // textBoxHD_FullName
            // 
            this.textBoxHD_FullName.Name = "textBoxHD_FullName";
            this.textBoxHD_FullName.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.299999952316284D), Telerik.Reporting.Drawing.Unit.Cm(1.0000003576278687D));
            this.textBoxHD_FullName.Style.BorderStyle.Default = BorderType.Solid;
            this.textBoxHD_FullName.Style.Font.Bold = true;
            this.textBoxHD_FullName.Style.Font.Name = "Segoe UI";
            this.textBoxHD_FullName.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_FullName.StyleName = "";
            // 
            // textBoxHD_IsRetired
            // 
            this.textBoxHD_IsRetired.Name = "textBoxHD_IsRetired";
            this.textBoxHD_IsRetired.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.1470847129821777D), Telerik.Reporting.Drawing.Unit.Cm(1.0000004768371582D));
            this.textBoxHD_IsRetired.Style.BorderStyle.Default = BorderType.Solid;
            this.textBoxHD_IsRetired.Style.Font.Bold = true;
            this.textBoxHD_IsRetired.Style.Font.Name = "Segoe UI";
            this.textBoxHD_IsRetired.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_IsRetired.StyleName = "";
            // 
            // detail
            // 
            this.detail.Action = null;
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Cm(4D);
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.tableUsers,
            this.textHD_Title});
            this.detail.Name = "detail";
            this.detail.PageBreak = Telerik.Reporting.PageBreak.After;
            this.detail.Style.Font.Name = "Segoe UI";
            // 
            // tableUsers
            // 
            this.tableUsers.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(3.735417127609253D)));
            this.tableUsers.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(3.3947157859802246D)));
            this.tableUsers.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(5.079372882843018D)));
            this.tableUsers.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.8295854330062866D)));
            this.tableUsers.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(2.7116668224334717D)));
            this.tableUsers.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.7502089738845825D)));
            this.tableUsers.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(2.0139589309692383D)));
            this.tableUsers.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(2.299999475479126D)));
            this.tableUsers.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(2.147085189819336D)));
            this.tableUsers.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.7000000476837158D)));
            this.tableUsers.Body.SetCellContent(0, 0, this.textBoxUserName);
            this.tableUsers.Body.SetCellContent(0, 1, this.textBoxTelephoneNo);
            this.tableUsers.Body.SetCellContent(0, 2, this.textBoxEmail);
            this.tableUsers.Body.SetCellContent(0, 3, this.textBoxIsAdmin);
            this.tableUsers.Body.SetCellContent(0, 4, this.textBoxUserGroups);
            this.tableUsers.Body.SetCellContent(0, 5, this.textBoxExternalContact);
            this.tableUsers.Body.SetCellContent(0, 6, this.textBoxIsCalTech);
            this.tableUsers.Body.SetCellContent(0, 7, this.textBoxFullName);
            this.tableUsers.Body.SetCellContent(0, 8, this.textBoxIsRetired);
            tableGroup.Name = "tableGroup";
            tableGroup.ReportItem = this.textBoxHD_UserName;
            tableGroup1.Name = "tableGroup1";
            tableGroup1.ReportItem = this.textBoxHD_TelephoneNo;
            tableGroup2.Name = "tableGroup2";
            tableGroup2.ReportItem = this.textBoxHD_Email;
            group.Name = "group";
            group.ReportItem = this.textBoxHD_IsAdmin;
            group1.Name = "group1";
            group1.ReportItem = this.textBoxHD_UserGroups;
            group2.Name = "group2";
            group2.ReportItem = this.textBoxHD_ExternalContact;
            group3.Name = "group3";
            group3.ReportItem = this.textBoxHD_IsCalTech;
            group4.Name = "group4";
            group4.ReportItem = this.textBoxHD_FullName;
            group5.Name = "group5";
            group5.ReportItem = this.textBoxHD_IsRetired;
            this.tableUsers.ColumnGroups.Add(tableGroup);
            this.tableUsers.ColumnGroups.Add(tableGroup1);
            this.tableUsers.ColumnGroups.Add(tableGroup2);
            this.tableUsers.ColumnGroups.Add(group);
            this.tableUsers.ColumnGroups.Add(group1);
            this.tableUsers.ColumnGroups.Add(group2);
            this.tableUsers.ColumnGroups.Add(group3);
            this.tableUsers.ColumnGroups.Add(group4);
            this.tableUsers.ColumnGroups.Add(group5);
            this.tableUsers.ColumnHeadersPrintOnEveryPage = true;
            this.tableUsers.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBoxUserName,
            this.textBoxTelephoneNo,
            this.textBoxEmail,
            this.textBoxIsAdmin,
            this.textBoxUserGroups,
            this.textBoxExternalContact,
            this.textBoxIsCalTech,
            this.textBoxFullName,
            this.textBoxIsRetired,
            this.textBoxHD_UserName,
            this.textBoxHD_TelephoneNo,
            this.textBoxHD_Email,
            this.textBoxHD_IsAdmin,
            this.textBoxHD_UserGroups,
            this.textBoxHD_ExternalContact,
            this.textBoxHD_IsCalTech,
            this.textBoxHD_FullName,
            this.textBoxHD_IsRetired});
            this.tableUsers.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.0001000221527647227D), Telerik.Reporting.Drawing.Unit.Cm(1.2999000549316406D));
            this.tableUsers.Name = "tableUsers";
            detailTableGroup.Groupings.Add(new Telerik.Reporting.Grouping(null));
            detailTableGroup.Name = "detailTableGroup";
            this.tableUsers.RowGroups.Add(detailTableGroup);
            this.tableUsers.RowHeadersPrintOnEveryPage = true;
            this.tableUsers.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(24.962011337280273D), Telerik.Reporting.Drawing.Unit.Cm(1.7000004053115845D));
            this.tableUsers.Style.BorderStyle.Default = BorderType.Solid;
            this.tableUsers.Style.Font.Name = "Segoe UI";
            this.tableUsers.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.tableUsers.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.tableUsers.ItemDataBound += new System.EventHandler(this.table1_ItemDataBound);
            // 
            // textBoxUserName
            // 
            this.textBoxUserName.Name = "textBoxUserName";
            this.textBoxUserName.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.735414981842041D), Telerik.Reporting.Drawing.Unit.Cm(0.7000000476837158D));
            this.textBoxUserName.Style.BorderStyle.Default = BorderType.Solid;
            this.textBoxUserName.Style.Font.Name = "Segoe UI";
            this.textBoxUserName.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxUserName.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxUserName.Value = "=Fields.UserName";
            // 
            // textBoxTelephoneNo
            // 
            this.textBoxTelephoneNo.Name = "textBoxTelephoneNo";
            this.textBoxTelephoneNo.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.394713878631592D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxTelephoneNo.Style.BorderStyle.Default = BorderType.Solid;
            this.textBoxTelephoneNo.Style.Font.Name = "Segoe UI";
            this.textBoxTelephoneNo.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxTelephoneNo.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxTelephoneNo.Value = "=Fields.TelephoneNo";
            // 
            // textBoxEmail
            // 
            this.textBoxEmail.Name = "textBoxEmail";
            this.textBoxEmail.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(5.079373359680176D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxEmail.Style.BorderStyle.Default = BorderType.Solid;
            this.textBoxEmail.Style.Font.Name = "Segoe UI";
            this.textBoxEmail.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxEmail.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxEmail.Value = "=Fields.Email";
            // 
            // textBoxIsAdmin
            // 
            this.textBoxIsAdmin.Name = "textBoxIsAdmin";
            this.textBoxIsAdmin.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.8295851945877075D), Telerik.Reporting.Drawing.Unit.Cm(0.7000000476837158D));
            this.textBoxIsAdmin.Style.BorderStyle.Default = BorderType.Solid;
            this.textBoxIsAdmin.Style.Font.Name = "Segoe UI";
            this.textBoxIsAdmin.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxIsAdmin.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxIsAdmin.StyleName = "";
            this.textBoxIsAdmin.Value = "=Fields.IsAdmin";
            // 
            // textBoxUserGroups
            // 
            this.textBoxUserGroups.Name = "textBoxUserGroups";
            this.textBoxUserGroups.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.7116661071777344D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxUserGroups.Style.BorderStyle.Default = BorderType.Solid;
            this.textBoxUserGroups.Style.Font.Name = "Segoe UI";
            this.textBoxUserGroups.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxUserGroups.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxUserGroups.StyleName = "";
            this.textBoxUserGroups.Value = "=Fields.UserGroups";
            // 
            // textBoxExternalContact
            // 
            this.textBoxExternalContact.Name = "textBoxExternalContact";
            this.textBoxExternalContact.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.7502094507217407D), Telerik.Reporting.Drawing.Unit.Cm(0.7000000476837158D));
            this.textBoxExternalContact.Style.BorderStyle.Default = BorderType.Solid;
            this.textBoxExternalContact.Style.Font.Name = "Segoe UI";
            this.textBoxExternalContact.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxExternalContact.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxExternalContact.StyleName = "";
            this.textBoxExternalContact.Value = "=Fields.ExternalContact";
            // 
            // textBoxIsCalTech
            // 
            this.textBoxIsCalTech.Name = "textBoxIsCalTech";
            this.textBoxIsCalTech.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.0139589309692383D), Telerik.Reporting.Drawing.Unit.Cm(0.7000000476837158D));
            this.textBoxIsCalTech.Style.BorderStyle.Default = BorderType.Solid;
            this.textBoxIsCalTech.Style.Font.Name = "Segoe UI";
            this.textBoxIsCalTech.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxIsCalTech.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxIsCalTech.StyleName = "";
            this.textBoxIsCalTech.Value = "=Fields.IsCalTech";
            // 
            // textBoxFullName
            // 
            this.textBoxFullName.Name = "textBoxFullName";
            this.textBoxFullName.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.299999952316284D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxFullName.Style.BorderStyle.Default = BorderType.Solid;
            this.textBoxFullName.Style.Font.Name = "Segoe UI";
            this.textBoxFullName.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxFullName.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxFullName.StyleName = "";
            this.textBoxFullName.Value = "=Fields.FullName";
            // 
            // textBoxIsRetired
            // 
            this.textBoxIsRetired.CanGrow = true;
            this.textBoxIsRetired.Name = "textBoxIsRetired";
            this.textBoxIsRetired.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.1470847129821777D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxIsRetired.Style.BorderStyle.Default = BorderType.Solid;
            this.textBoxIsRetired.Style.Font.Name = "Segoe UI";
            this.textBoxIsRetired.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxIsRetired.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxIsRetired.StyleName = "";
            this.textBoxIsRetired.Value = "=Fields.IsRetired";
            // 
            // textHD_Title
            // 
            this.textHD_Title.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0.4999999403953552D));
            this.textHD_Title.Name = "textHD_Title";
            this.textHD_Title.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(25D), Telerik.Reporting.Drawing.Unit.Cm(0.5999001860618591D));
            this.textHD_Title.Style.Font.Bold = true;
            this.textHD_Title.Style.Font.Name = "Segoe UI";
            this.textHD_Title.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textHD_Title.Style.Font.Underline = true;
            this.textHD_Title.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textHD_Title.Value = "Users Details";
            // 
            // Users
            // 
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.detail});
            this.Name = "Users";
            this.PageSettings.Landscape = true;
            this.PageSettings.Margins = new Telerik.Reporting.Drawing.MarginsU(Telerik.Reporting.Drawing.Unit.Mm(17D), Telerik.Reporting.Drawing.Unit.Mm(17D), Telerik.Reporting.Drawing.Unit.Mm(12D), Telerik.Reporting.Drawing.Unit.Mm(6D));
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.A4;
            this.Style.BackgroundColor = System.Drawing.Color.White;
            styleRule2.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.TextItemBase)),
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.HtmlTextBox))});
            styleRule2.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Point(2D);
            styleRule2.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Point(2D);
            this.StyleSheet.AddRange(new Telerik.Reporting.Drawing.StyleRule[] {
            styleRule2});
            this.Width = Telerik.Reporting.Drawing.Unit.Cm(25D);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        #endregion
    }
}
