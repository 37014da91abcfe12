namespace ZALVERO.ValCalibrationSigReport
{
    partial class ReportValSigCalibration
    {
        #region Component Designer generated code
        /// <summary>Required designer variable.</summary>
        private Telerik.Reporting.PageHeaderSection pageHeaderSection1;
        /// <summary>Required designer variable.</summary>
        private Telerik.Reporting.DetailSection detail;
        /// <summary>Required designer variable.</summary>
        private Telerik.Reporting.PageFooterSection pageFooterSection1;
        /// <summary>Required designer variable.</summary>
        private Telerik.Reporting.ReportHeaderSection reportHeaderSection1;
        /// <summary>Required designer variable.</summary>
        internal Telerik.Reporting.TextBox textBoxTitle;
        /// <summary>Required designer variable.</summary>
        internal Telerik.Reporting.TextBox textBoxDateStamp;
        /// <summary>Required designer variable.</summary>
        internal Telerik.Reporting.TextBox textBoxUser;
        /// <summary>Required designer variable.</summary>
        internal Telerik.Reporting.TextBox textBoxHD_Title;
        /// <summary>Required designer variable.</summary>
        internal Telerik.Reporting.TextBox textBoxHD_User;
        /// <summary>Required designer variable.</summary>
        internal Telerik.Reporting.PictureBox pictureBoxLogo;
        /// <summary>Required designer variable.</summary>
        private Telerik.Reporting.TextBox textBoxIsCalDue;
        /// <summary>Required designer variable.</summary>
        private Telerik.Reporting.TextBox textBox4;
        /// <summary>Required designer variable.</summary>
        private Telerik.Reporting.TextBox textBox6;
        /// <summary>Required designer variable.</summary>
        private Telerik.Reporting.TextBox textBox7;
        /// <summary>Required designer variable.</summary>
        private Telerik.Reporting.TextBox textBox8;
        /// <summary>Required designer variable.</summary>
        private Telerik.Reporting.TextBox textBox9;
        /// <summary>Required designer variable.</summary>
        private Telerik.Reporting.TextBox textBoxPage;
        /// <summary>Required designer variable.</summary>
        private Telerik.Reporting.Shape shape1;
        /// <summary>Required designer variable.</summary>
        internal Telerik.Reporting.Table tableInServiceSensors;
        /// <summary>Required designer variable.</summary>
        internal Telerik.Reporting.Table tableOutOfServiceSensors;
        /// <summary>Required designer variable.</summary>
        internal Telerik.Reporting.TextBox textBoxHD_IsCalDue;
        /// <summary>Required designer variable.</summary>
        internal Telerik.Reporting.TextBox textBoxHD_IsSensorName;
        /// <summary>Required designer variable.</summary>
        internal Telerik.Reporting.TextBox textBoxHD_IsSerialNo;
        /// <summary>Required designer variable.</summary>
        internal Telerik.Reporting.TextBox textBoxHD_OsCalDue;
        /// <summary>Required designer variable.</summary>
        internal Telerik.Reporting.TextBox textBoxHD_OsSensorName;
        /// <summary>Required designer variable.</summary>
        internal Telerik.Reporting.TextBox textBoxHD_OsSerialNo;
        /// <summary>Required designer variable.</summary>
        internal Telerik.Reporting.TextBox textBoxInServiceSensors;
        /// <summary>Required designer variable.</summary>
        internal Telerik.Reporting.TextBox textBoxOutOfServiceSensors;
        /// <summary>Required designer variable.</summary>
        private Telerik.Reporting.TextBox textBoxNoInServiceSensors;
        /// <summary>Required designer variable.</summary>
        private Telerik.Reporting.TextBox textBoxNoOutOfServiceSensors;
        /// <summary>Required designer variable.</summary>
        internal Telerik.Reporting.TextBox textBoxSiteGroup;
        /// <summary>Required designer variable.</summary>
        internal Telerik.Reporting.TextBox textBoxHD_SiteGroup;
        private Telerik.Reporting.Shape shapeSeperatorLine;
        internal Telerik.Reporting.TextBox textBoxComment;
        internal Telerik.Reporting.TextBox textBoxApprBy;
        internal Telerik.Reporting.TextBox textBoxPerfBy;
        internal Telerik.Reporting.TextBox textBoxRepPeriod;
        internal Telerik.Reporting.PictureBox pictureBoxFooterLogo;
        internal Telerik.Reporting.TextBox textBoxWebSite;
        /// <summary>
        /// Required method for telerik Reporting designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportValSigCalibration));
            Telerik.Reporting.TableGroup tableGroup = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group1 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group2 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group6 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup1 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group3 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group4 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group5 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup2 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.Drawing.StyleRule styleRule1 = new Telerik.Reporting.Drawing.StyleRule();
            this.textBoxHD_IsCalDue = new Telerik.Reporting.TextBox();
            this.textBoxHD_IsSensorName = new Telerik.Reporting.TextBox();
            this.textBoxHD_IsSerialNo = new Telerik.Reporting.TextBox();
            this.textBoxInServiceSensors = new Telerik.Reporting.TextBox();
            this.textBoxHD_OsCalDue = new Telerik.Reporting.TextBox();
            this.textBoxHD_OsSensorName = new Telerik.Reporting.TextBox();
            this.textBoxHD_OsSerialNo = new Telerik.Reporting.TextBox();
            this.textBoxOutOfServiceSensors = new Telerik.Reporting.TextBox();
            this.pageHeaderSection1 = new Telerik.Reporting.PageHeaderSection();
            this.textBoxTitle = new Telerik.Reporting.TextBox();
            this.textBoxDateStamp = new Telerik.Reporting.TextBox();
            this.textBoxUser = new Telerik.Reporting.TextBox();
            this.textBoxHD_Title = new Telerik.Reporting.TextBox();
            this.textBoxHD_User = new Telerik.Reporting.TextBox();
            this.textBoxSiteGroup = new Telerik.Reporting.TextBox();
            this.textBoxHD_SiteGroup = new Telerik.Reporting.TextBox();
            this.textBoxRepPeriod = new Telerik.Reporting.TextBox();
            this.pictureBoxLogo = new Telerik.Reporting.PictureBox();
            this.detail = new Telerik.Reporting.DetailSection();
            this.textBoxNoInServiceSensors = new Telerik.Reporting.TextBox();
            this.tableInServiceSensors = new Telerik.Reporting.Table();
            this.textBoxIsCalDue = new Telerik.Reporting.TextBox();
            this.textBox4 = new Telerik.Reporting.TextBox();
            this.textBox6 = new Telerik.Reporting.TextBox();
            this.tableOutOfServiceSensors = new Telerik.Reporting.Table();
            this.textBox7 = new Telerik.Reporting.TextBox();
            this.textBox8 = new Telerik.Reporting.TextBox();
            this.textBox9 = new Telerik.Reporting.TextBox();
            this.textBoxNoOutOfServiceSensors = new Telerik.Reporting.TextBox();
            this.shape1 = new Telerik.Reporting.Shape();
            this.pageFooterSection1 = new Telerik.Reporting.PageFooterSection();
            this.pictureBoxFooterLogo = new Telerik.Reporting.PictureBox();
            this.textBoxWebSite = new Telerik.Reporting.TextBox();
            this.textBoxPage = new Telerik.Reporting.TextBox();
            this.shapeSeperatorLine = new Telerik.Reporting.Shape();
            this.textBoxComment = new Telerik.Reporting.TextBox();
            this.textBoxApprBy = new Telerik.Reporting.TextBox();
            this.textBoxPerfBy = new Telerik.Reporting.TextBox();
            this.reportHeaderSection1 = new Telerik.Reporting.ReportHeaderSection();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // textBoxHD_IsCalDue
            // 
            this.textBoxHD_IsCalDue.Name = "textBoxHD_IsCalDue";
            this.textBoxHD_IsCalDue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(5.0000009536743164D), Telerik.Reporting.Drawing.Unit.Cm(0.60000002384185791D));
            this.textBoxHD_IsCalDue.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_IsCalDue.Style.Font.Bold = true;
            this.textBoxHD_IsCalDue.Style.Font.Name = "Segoe UI";
            this.textBoxHD_IsCalDue.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            // 
            // textBoxHD_IsSensorName
            // 
            this.textBoxHD_IsSensorName.Name = "textBoxHD_IsSensorName";
            this.textBoxHD_IsSensorName.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(17.000001907348633D), Telerik.Reporting.Drawing.Unit.Cm(0.60000002384185791D));
            this.textBoxHD_IsSensorName.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_IsSensorName.Style.Font.Bold = true;
            this.textBoxHD_IsSensorName.Style.Font.Name = "Segoe UI";
            this.textBoxHD_IsSensorName.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            // 
            // textBoxHD_IsSerialNo
            // 
            this.textBoxHD_IsSerialNo.Name = "textBoxHD_IsSerialNo";
            this.textBoxHD_IsSerialNo.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.9999997615814209D), Telerik.Reporting.Drawing.Unit.Cm(0.60000002384185791D));
            this.textBoxHD_IsSerialNo.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_IsSerialNo.Style.Font.Bold = true;
            this.textBoxHD_IsSerialNo.Style.Font.Name = "Segoe UI";
            this.textBoxHD_IsSerialNo.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            // 
            // textBoxInServiceSensors
            // 
            this.textBoxInServiceSensors.Name = "textBoxInServiceSensors";
            this.textBoxInServiceSensors.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(26.000001907348633D), Telerik.Reporting.Drawing.Unit.Cm(0.60000002384185791D));
            this.textBoxInServiceSensors.Style.BackgroundColor = System.Drawing.Color.Silver;
            this.textBoxInServiceSensors.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxInServiceSensors.Style.Font.Name = "Segoe UI";
            this.textBoxInServiceSensors.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textBoxInServiceSensors.StyleName = "";
            // 
            // textBoxHD_OsCalDue
            // 
            this.textBoxHD_OsCalDue.Name = "textBoxHD_OsCalDue";
            this.textBoxHD_OsCalDue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(5D), Telerik.Reporting.Drawing.Unit.Cm(0.60000002384185791D));
            this.textBoxHD_OsCalDue.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_OsCalDue.Style.Font.Bold = true;
            this.textBoxHD_OsCalDue.Style.Font.Name = "Segoe UI";
            this.textBoxHD_OsCalDue.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            // 
            // textBoxHD_OsSensorName
            // 
            this.textBoxHD_OsSensorName.Name = "textBoxHD_OsSensorName";
            this.textBoxHD_OsSensorName.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(17D), Telerik.Reporting.Drawing.Unit.Cm(0.60000002384185791D));
            this.textBoxHD_OsSensorName.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_OsSensorName.Style.Font.Bold = true;
            this.textBoxHD_OsSensorName.Style.Font.Name = "Segoe UI";
            this.textBoxHD_OsSensorName.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            // 
            // textBoxHD_OsSerialNo
            // 
            this.textBoxHD_OsSerialNo.Name = "textBoxHD_OsSerialNo";
            this.textBoxHD_OsSerialNo.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4D), Telerik.Reporting.Drawing.Unit.Cm(0.60000002384185791D));
            this.textBoxHD_OsSerialNo.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_OsSerialNo.Style.Font.Bold = true;
            this.textBoxHD_OsSerialNo.Style.Font.Name = "Segoe UI";
            this.textBoxHD_OsSerialNo.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            // 
            // textBoxOutOfServiceSensors
            // 
            this.textBoxOutOfServiceSensors.Name = "textBoxOutOfServiceSensors";
            this.textBoxOutOfServiceSensors.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(26D), Telerik.Reporting.Drawing.Unit.Cm(0.60000002384185791D));
            this.textBoxOutOfServiceSensors.Style.BackgroundColor = System.Drawing.Color.Silver;
            this.textBoxOutOfServiceSensors.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxOutOfServiceSensors.Style.Font.Bold = true;
            this.textBoxOutOfServiceSensors.Style.Font.Name = "Segoe UI";
            this.textBoxOutOfServiceSensors.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBoxOutOfServiceSensors.StyleName = "";
            // 
            // pageHeaderSection1
            // 
            this.pageHeaderSection1.Height = Telerik.Reporting.Drawing.Unit.Cm(2.5D);
            this.pageHeaderSection1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBoxTitle,
            this.textBoxDateStamp,
            this.textBoxUser,
            this.textBoxHD_Title,
            this.textBoxHD_User,
            this.textBoxSiteGroup,
            this.textBoxHD_SiteGroup,
            this.textBoxRepPeriod,
            this.pictureBoxLogo});
            this.pageHeaderSection1.Name = "pageHeaderSection1";
            // 
            // textBoxTitle
            // 
            this.textBoxTitle.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(3.1218669414520264D), Telerik.Reporting.Drawing.Unit.Cm(0.00010012308484874666D));
            this.textBoxTitle.Multiline = false;
            this.textBoxTitle.Name = "textBoxTitle";
            this.textBoxTitle.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16.199800491333008D), Telerik.Reporting.Drawing.Unit.Cm(0.6000000834465027D));
            this.textBoxTitle.Style.Font.Bold = true;
            this.textBoxTitle.Style.Font.Name = "Segoe UI";
            this.textBoxTitle.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(14D);
            this.textBoxTitle.Value = "textBox1";
            // 
            // textBoxDateStamp
            // 
            this.textBoxDateStamp.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(20D), Telerik.Reporting.Drawing.Unit.Cm(1.8004000186920166D));
            this.textBoxDateStamp.Multiline = false;
            this.textBoxDateStamp.Name = "textBoxDateStamp";
            this.textBoxDateStamp.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(5.999574661254883D), Telerik.Reporting.Drawing.Unit.Cm(0.6001002192497253D));
            this.textBoxDateStamp.Style.Font.Bold = true;
            this.textBoxDateStamp.Style.Font.Name = "Segoe UI";
            this.textBoxDateStamp.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBoxDateStamp.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxDateStamp.Value = "textBox2";
            // 
            // textBoxUser
            // 
            this.textBoxUser.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(3.1218669414520264D), Telerik.Reporting.Drawing.Unit.Cm(1.2003002166748047D));
            this.textBoxUser.Multiline = false;
            this.textBoxUser.Name = "textBoxUser";
            this.textBoxUser.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16.199800491333008D), Telerik.Reporting.Drawing.Unit.Cm(0.6000000834465027D));
            this.textBoxUser.Style.Font.Bold = true;
            this.textBoxUser.Style.Font.Name = "Segoe UI";
            this.textBoxUser.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textBoxUser.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxUser.Value = "textBox2";
            // 
            // textBoxHD_Title
            // 
            this.textBoxHD_Title.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0.00010012308484874666D));
            this.textBoxHD_Title.Multiline = false;
            this.textBoxHD_Title.Name = "textBoxHD_Title";
            this.textBoxHD_Title.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.0999000072479248D), Telerik.Reporting.Drawing.Unit.Cm(0.6001002192497253D));
            this.textBoxHD_Title.Style.Font.Name = "Segoe UI";
            this.textBoxHD_Title.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(14D);
            this.textBoxHD_Title.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBoxHD_Title.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Title.Value = "textBox2";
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
            // textBoxSiteGroup
            // 
            this.textBoxSiteGroup.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(3.1001002788543701D), Telerik.Reporting.Drawing.Unit.Cm(0.6001002192497253D));
            this.textBoxSiteGroup.Multiline = false;
            this.textBoxSiteGroup.Name = "textBoxSiteGroup";
            this.textBoxSiteGroup.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16.221569061279297D), Telerik.Reporting.Drawing.Unit.Cm(0.6000000834465027D));
            this.textBoxSiteGroup.Style.Font.Bold = true;
            this.textBoxSiteGroup.Style.Font.Name = "Segoe UI";
            this.textBoxSiteGroup.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textBoxSiteGroup.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxSiteGroup.Value = "textBox2";
            // 
            // textBoxHD_SiteGroup
            // 
            this.textBoxHD_SiteGroup.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0.6001002192497253D));
            this.textBoxHD_SiteGroup.Multiline = false;
            this.textBoxHD_SiteGroup.Name = "textBoxHD_SiteGroup";
            this.textBoxHD_SiteGroup.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.1000001430511475D), Telerik.Reporting.Drawing.Unit.Cm(0.5996999144554138D));
            this.textBoxHD_SiteGroup.Style.Font.Name = "Segoe UI";
            this.textBoxHD_SiteGroup.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textBoxHD_SiteGroup.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_SiteGroup.Value = "textBox2";
            // 
            // textBoxRepPeriod
            // 
            this.textBoxRepPeriod.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(1.8005001544952393D));
            this.textBoxRepPeriod.Name = "textBoxRepPeriod";
            this.textBoxRepPeriod.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(14.199999809265137D), Telerik.Reporting.Drawing.Unit.Cm(0.60000002384185791D));
            this.textBoxRepPeriod.Style.Font.Bold = true;
            this.textBoxRepPeriod.Style.Font.Name = "Segoe UI";
            this.textBoxRepPeriod.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxRepPeriod.Value = "textBox1";
            // 
            // pictureBoxLogo
            // 
            this.pictureBoxLogo.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(21.399999618530273D), Telerik.Reporting.Drawing.Unit.Cm(0.00010012308484874666D));
            this.pictureBoxLogo.MimeType = "image/png";
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.5999016761779785D), Telerik.Reporting.Drawing.Unit.Cm(1.2000001668930054D));
            this.pictureBoxLogo.Value = ((object)(resources.GetObject("pictureBoxLogo.Value")));
            // 
            // detail
            // 
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Cm(6.3000006675720215D);
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBoxNoInServiceSensors,
            this.tableInServiceSensors,
            this.tableOutOfServiceSensors,
            this.textBoxNoOutOfServiceSensors,
            this.shape1});
            this.detail.KeepTogether = false;
            this.detail.Name = "detail";
            // 
            // textBoxNoInServiceSensors
            // 
            this.textBoxNoInServiceSensors.KeepTogether = false;
            this.textBoxNoInServiceSensors.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0.00010012308484874666D));
            this.textBoxNoInServiceSensors.Name = "textBoxNoInServiceSensors";
            this.textBoxNoInServiceSensors.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(26D), Telerik.Reporting.Drawing.Unit.Cm(0.60000002384185791D));
            this.textBoxNoInServiceSensors.Style.Font.Bold = true;
            this.textBoxNoInServiceSensors.Style.Font.Italic = false;
            this.textBoxNoInServiceSensors.Style.Font.Name = "Segoe UI";
            this.textBoxNoInServiceSensors.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textBoxNoInServiceSensors.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxNoInServiceSensors.Value = "";
            // 
            // tableInServiceSensors
            // 
            this.tableInServiceSensors.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(5.0000014305114746D)));
            this.tableInServiceSensors.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(17.000001907348633D)));
            this.tableInServiceSensors.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(3.9999990463256836D)));
            this.tableInServiceSensors.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.59999990463256836D)));
            this.tableInServiceSensors.Body.SetCellContent(0, 0, this.textBoxIsCalDue);
            this.tableInServiceSensors.Body.SetCellContent(0, 1, this.textBox4);
            this.tableInServiceSensors.Body.SetCellContent(0, 2, this.textBox6);
            group1.Name = "group1";
            group1.ReportItem = this.textBoxHD_IsCalDue;
            group2.Name = "group2";
            group2.ReportItem = this.textBoxHD_IsSensorName;
            group6.Name = "group6";
            group6.ReportItem = this.textBoxHD_IsSerialNo;
            tableGroup.ChildGroups.Add(group1);
            tableGroup.ChildGroups.Add(group2);
            tableGroup.ChildGroups.Add(group6);
            tableGroup.Name = "tableGroup";
            tableGroup.ReportItem = this.textBoxInServiceSensors;
            this.tableInServiceSensors.ColumnGroups.Add(tableGroup);
            this.tableInServiceSensors.ColumnHeadersPrintOnEveryPage = true;
            this.tableInServiceSensors.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBoxIsCalDue,
            this.textBox4,
            this.textBox6,
            this.textBoxInServiceSensors,
            this.textBoxHD_IsCalDue,
            this.textBoxHD_IsSensorName,
            this.textBoxHD_IsSerialNo});
            this.tableInServiceSensors.KeepTogether = false;
            this.tableInServiceSensors.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0.6003004908561707D));
            this.tableInServiceSensors.Name = "tableInServiceSensors";
            tableGroup1.Groupings.Add(new Telerik.Reporting.Grouping(null));
            tableGroup1.Name = "detailTableGroup";
            this.tableInServiceSensors.RowGroups.Add(tableGroup1);
            this.tableInServiceSensors.RowHeadersPrintOnEveryPage = true;
            this.tableInServiceSensors.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(26.000001907348633D), Telerik.Reporting.Drawing.Unit.Cm(1.7999999523162842D));
            this.tableInServiceSensors.ItemDataBound += new System.EventHandler(this.tableInServiceSensors_ItemDataBound);
            // 
            // textBoxIsCalDue
            // 
            this.textBoxIsCalDue.KeepTogether = false;
            this.textBoxIsCalDue.Name = "textBoxIsCalDue";
            this.textBoxIsCalDue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(5.0000009536743164D), Telerik.Reporting.Drawing.Unit.Cm(0.60000002384185791D));
            this.textBoxIsCalDue.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxIsCalDue.Style.Font.Name = "Segoe UI";
            this.textBoxIsCalDue.Value = "=Fields.calDue";
            // 
            // textBox4
            // 
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(17.000001907348633D), Telerik.Reporting.Drawing.Unit.Cm(0.60000002384185791D));
            this.textBox4.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox4.Style.Font.Name = "Segoe UI";
            this.textBox4.Value = "=Fields.sensorName";
            // 
            // textBox6
            // 
            this.textBox6.Name = "textBox6";
            this.textBox6.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.9999995231628418D), Telerik.Reporting.Drawing.Unit.Cm(0.60000002384185791D));
            this.textBox6.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox6.Style.Font.Name = "Segoe UI";
            this.textBox6.Value = "=Fields.serialNumber";
            // 
            // tableOutOfServiceSensors
            // 
            this.tableOutOfServiceSensors.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(5D)));
            this.tableOutOfServiceSensors.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(17D)));
            this.tableOutOfServiceSensors.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(4D)));
            this.tableOutOfServiceSensors.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.59999990463256836D)));
            this.tableOutOfServiceSensors.Body.SetCellContent(0, 0, this.textBox7);
            this.tableOutOfServiceSensors.Body.SetCellContent(0, 1, this.textBox8);
            this.tableOutOfServiceSensors.Body.SetCellContent(0, 2, this.textBox9);
            group3.Name = "group3";
            group3.ReportItem = this.textBoxHD_OsCalDue;
            group4.Name = "group4";
            group4.ReportItem = this.textBoxHD_OsSensorName;
            group5.Name = "group5";
            group5.ReportItem = this.textBoxHD_OsSerialNo;
            group.ChildGroups.Add(group3);
            group.ChildGroups.Add(group4);
            group.ChildGroups.Add(group5);
            group.Name = "group";
            group.ReportItem = this.textBoxOutOfServiceSensors;
            this.tableOutOfServiceSensors.ColumnGroups.Add(group);
            this.tableOutOfServiceSensors.ColumnHeadersPrintOnEveryPage = true;
            this.tableOutOfServiceSensors.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox7,
            this.textBox8,
            this.textBox9,
            this.textBoxOutOfServiceSensors,
            this.textBoxHD_OsCalDue,
            this.textBoxHD_OsSensorName,
            this.textBoxHD_OsSerialNo});
            this.tableOutOfServiceSensors.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(4.1001996994018555D));
            this.tableOutOfServiceSensors.Name = "tableOutOfServiceSensors";
            tableGroup2.Groupings.Add(new Telerik.Reporting.Grouping(null));
            tableGroup2.Name = "detailTableGroup";
            this.tableOutOfServiceSensors.RowGroups.Add(tableGroup2);
            this.tableOutOfServiceSensors.RowHeadersPrintOnEveryPage = true;
            this.tableOutOfServiceSensors.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(26D), Telerik.Reporting.Drawing.Unit.Cm(1.7999999523162842D));
            this.tableOutOfServiceSensors.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.tableOutOfServiceSensors.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.tableOutOfServiceSensors.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.tableOutOfServiceSensors.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.tableOutOfServiceSensors.ItemDataBound += new System.EventHandler(this.tableOutOfServiceSensors_ItemDataBound);
            // 
            // textBox7
            // 
            this.textBox7.Name = "textBox7";
            this.textBox7.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(5D), Telerik.Reporting.Drawing.Unit.Cm(0.60000002384185791D));
            this.textBox7.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox7.Style.Font.Name = "Segoe UI";
            this.textBox7.Value = "=Fields.calDue";
            // 
            // textBox8
            // 
            this.textBox8.Name = "textBox8";
            this.textBox8.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(17D), Telerik.Reporting.Drawing.Unit.Cm(0.60000002384185791D));
            this.textBox8.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox8.Style.Font.Name = "Segoe UI";
            this.textBox8.Value = "=Fields.sensorName";
            // 
            // textBox9
            // 
            this.textBox9.Name = "textBox9";
            this.textBox9.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4D), Telerik.Reporting.Drawing.Unit.Cm(0.60000002384185791D));
            this.textBox9.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox9.Style.Font.Name = "Segoe UI";
            this.textBox9.Value = "=Fields.serialNumber";
            // 
            // textBoxNoOutOfServiceSensors
            // 
            this.textBoxNoOutOfServiceSensors.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(3.499999761581421D));
            this.textBoxNoOutOfServiceSensors.Name = "textBoxNoOutOfServiceSensors";
            this.textBoxNoOutOfServiceSensors.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(26D), Telerik.Reporting.Drawing.Unit.Cm(0.60000002384185791D));
            this.textBoxNoOutOfServiceSensors.Style.Font.Bold = true;
            this.textBoxNoOutOfServiceSensors.Style.Font.Italic = false;
            this.textBoxNoOutOfServiceSensors.Style.Font.Name = "Segoe UI";
            this.textBoxNoOutOfServiceSensors.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textBoxNoOutOfServiceSensors.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxNoOutOfServiceSensors.Value = "";
            // 
            // shape1
            // 
            this.shape1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(2.700000047683716D));
            this.shape1.Name = "shape1";
            this.shape1.ShapeType = new Telerik.Reporting.Drawing.Shapes.LineShape(Telerik.Reporting.Drawing.Shapes.LineDirection.EW);
            this.shape1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(26D), Telerik.Reporting.Drawing.Unit.Cm(0.40000000596046448D));
            // 
            // pageFooterSection1
            // 
            this.pageFooterSection1.Height = Telerik.Reporting.Drawing.Unit.Cm(3.4000000953674316D);
            this.pageFooterSection1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.pictureBoxFooterLogo,
            this.textBoxWebSite,
            this.textBoxPage,
            this.shapeSeperatorLine,
            this.textBoxComment,
            this.textBoxApprBy,
            this.textBoxPerfBy});
            this.pageFooterSection1.Name = "pageFooterSection1";
            // 
            // pictureBoxFooterLogo
            // 
            this.pictureBoxFooterLogo.Anchoring = Telerik.Reporting.AnchoringStyles.Bottom;
            this.pictureBoxFooterLogo.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.05000000074505806D), Telerik.Reporting.Drawing.Unit.Cm(2.18999981880188D));
            this.pictureBoxFooterLogo.MimeType = "image/png";
            this.pictureBoxFooterLogo.Name = "pictureBoxFooterLogo";
            this.pictureBoxFooterLogo.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.5999999046325684D), Telerik.Reporting.Drawing.Unit.Cm(1.2000000476837158D));
            // 
            // textBoxWebSite
            // 
            this.textBoxWebSite.Anchoring = ((Telerik.Reporting.AnchoringStyles)((Telerik.Reporting.AnchoringStyles.Bottom | Telerik.Reporting.AnchoringStyles.Right)));
            this.textBoxWebSite.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(21.200000762939453D), Telerik.Reporting.Drawing.Unit.Cm(2.18999981880188D));
            this.textBoxWebSite.Name = "textBoxWebSite";
            this.textBoxWebSite.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.7999038696289062D), Telerik.Reporting.Drawing.Unit.Cm(0.89999997615814209D));
            this.textBoxWebSite.Style.Color = System.Drawing.Color.Gray;
            this.textBoxWebSite.Style.Font.Name = "Segoe UI";
            this.textBoxWebSite.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBoxWebSite.Value = "www.vendor.example";
            // 
            // textBoxPage
            // 
            this.textBoxPage.Anchoring = ((Telerik.Reporting.AnchoringStyles)((Telerik.Reporting.AnchoringStyles.Bottom | Telerik.Reporting.AnchoringStyles.Left)));
            this.textBoxPage.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(11.300000190734863D), Telerik.Reporting.Drawing.Unit.Cm(2.18999981880188D));
            this.textBoxPage.Name = "textBoxPage";
            this.textBoxPage.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.4998970031738281D), Telerik.Reporting.Drawing.Unit.Cm(0.89999997615814209D));
            this.textBoxPage.Style.Color = System.Drawing.Color.Gray;
            this.textBoxPage.Style.Font.Name = "Segoe UI";
            this.textBoxPage.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBoxPage.Value = "=PageNumber + \' of \' + PageCount";
            // 
            // shapeSeperatorLine
            // 
            this.shapeSeperatorLine.Anchoring = Telerik.Reporting.AnchoringStyles.Bottom;
            this.shapeSeperatorLine.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(1.8699997663497925D));
            this.shapeSeperatorLine.Name = "shapeSeperatorLine";
            this.shapeSeperatorLine.ShapeType = new Telerik.Reporting.Drawing.Shapes.LineShape(Telerik.Reporting.Drawing.Shapes.LineDirection.EW);
            this.shapeSeperatorLine.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(26D), Telerik.Reporting.Drawing.Unit.Cm(0.31999999284744263D));
            this.shapeSeperatorLine.Style.Color = System.Drawing.Color.DimGray;
            this.shapeSeperatorLine.Style.LineColor = System.Drawing.Color.DimGray;
            // 
            // textBoxComment
            // 
            this.textBoxComment.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(8.5D), Telerik.Reporting.Drawing.Unit.Cm(0.46999999880790710D));
            this.textBoxComment.Name = "textBoxComment";
            this.textBoxComment.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(17.5D), Telerik.Reporting.Drawing.Unit.Cm(1.3999999761581421D));
            this.textBoxComment.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxComment.Style.Font.Name = "Segoe UI";
            this.textBoxComment.Value = "textBox2";
            // 
            // textBoxApprBy
            // 
            this.textBoxApprBy.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(1.1702007055282593D));
            this.textBoxApprBy.Name = "textBoxApprBy";
            this.textBoxApprBy.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(8.5D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907105D));
            this.textBoxApprBy.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxApprBy.Style.Font.Name = "Segoe UI";
            this.textBoxApprBy.Value = "textBox2";
            // 
            // textBoxPerfBy
            // 
            this.textBoxPerfBy.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0.47000035643577576D));
            this.textBoxPerfBy.Name = "textBoxPerfBy";
            this.textBoxPerfBy.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(8.5D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907105D));
            this.textBoxPerfBy.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxPerfBy.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxPerfBy.Style.Font.Name = "Segoe UI";
            this.textBoxPerfBy.Value = "textBox2";
            // 
            // reportHeaderSection1
            // 
            this.reportHeaderSection1.Height = Telerik.Reporting.Drawing.Unit.Cm(0.13229161500930786D);
            this.reportHeaderSection1.Name = "reportHeaderSection1";
            // 
            // ReportValSigCalibration
            // 
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.pageHeaderSection1,
            this.detail,
            this.pageFooterSection1,
            this.reportHeaderSection1});
            this.Name = "ReportValCalibration";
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
    }
}
