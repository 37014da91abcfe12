namespace ZALVERO.ValActivityLogSigReport
{
    partial class ReportValActivityLogSig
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
            Telerik.Reporting.TableGroup detailTableGroup = new Telerik.Reporting.TableGroup();
            this.pageHeaderSection1 = new Telerik.Reporting.PageHeaderSection();
            this.reportHeaderSection1 = new Telerik.Reporting.ReportHeaderSection();
            this.detail = new Telerik.Reporting.DetailSection();
            this.pageFooterSection1 = new Telerik.Reporting.PageFooterSection();
            this.table1 = new Telerik.Reporting.Table();
            this.pictureBoxLogo = new Telerik.Reporting.PictureBox();
            this.pictureBoxFooterLogo = new Telerik.Reporting.PictureBox();
            this.shapeSeperatorLine = new Telerik.Reporting.Shape();
            this.textBoxHD_DateTime = new Telerik.Reporting.TextBox();
            this.textBoxHD_Activity = new Telerik.Reporting.TextBox();
            this.textBoxHD_By = new Telerik.Reporting.TextBox();
            this.textBoxHD_Comment = new Telerik.Reporting.TextBox();
            this.textBoxRowDateTime = new Telerik.Reporting.TextBox();
            this.textBoxRowActivity = new Telerik.Reporting.TextBox();
            this.textBoxRowBy = new Telerik.Reporting.TextBox();
            this.textBoxRowComment = new Telerik.Reporting.TextBox();
            this.textBoxHD_Title = new Telerik.Reporting.TextBox();
            this.textBoxTitle = new Telerik.Reporting.TextBox();
            this.textBoxHD_User = new Telerik.Reporting.TextBox();
            this.textBoxUser = new Telerik.Reporting.TextBox();
            this.textBoxTimeSpan = new Telerik.Reporting.TextBox();
            this.textBoxDateStamp = new Telerik.Reporting.TextBox();
            this.textBoxNoActivity = new Telerik.Reporting.TextBox();
            this.textBoxPerfBy = new Telerik.Reporting.TextBox();
            this.textBoxApprBy = new Telerik.Reporting.TextBox();
            this.textBoxComment = new Telerik.Reporting.TextBox();
            this.textBoxPage = new Telerik.Reporting.TextBox();
            this.textBoxWebSite = new Telerik.Reporting.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // textBoxHD_DateTime
            // 
            this.textBoxHD_DateTime.Name = "textBoxHD_DateTime";
            this.textBoxHD_DateTime.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.6D), Telerik.Reporting.Drawing.Unit.Cm(0.8D));
            this.textBoxHD_DateTime.Style.Font.Name = "Segoe UI";
            this.textBoxHD_DateTime.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxHD_DateTime.Style.Font.Bold = true;
            this.textBoxHD_DateTime.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxHD_DateTime.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_DateTime.Value = "DateTime";
            // 
            // textBoxHD_Activity
            // 
            this.textBoxHD_Activity.Name = "textBoxHD_Activity";
            this.textBoxHD_Activity.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(8.4D), Telerik.Reporting.Drawing.Unit.Cm(0.8D));
            this.textBoxHD_Activity.Style.Font.Name = "Segoe UI";
            this.textBoxHD_Activity.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxHD_Activity.Style.Font.Bold = true;
            this.textBoxHD_Activity.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxHD_Activity.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Activity.Value = "Activity";
            // 
            // textBoxHD_By
            // 
            this.textBoxHD_By.Name = "textBoxHD_By";
            this.textBoxHD_By.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.0D), Telerik.Reporting.Drawing.Unit.Cm(0.8D));
            this.textBoxHD_By.Style.Font.Name = "Segoe UI";
            this.textBoxHD_By.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxHD_By.Style.Font.Bold = true;
            this.textBoxHD_By.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxHD_By.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_By.Value = "By";
            // 
            // textBoxHD_Comment
            // 
            this.textBoxHD_Comment.Name = "textBoxHD_Comment";
            this.textBoxHD_Comment.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(10.0D), Telerik.Reporting.Drawing.Unit.Cm(0.8D));
            this.textBoxHD_Comment.Style.Font.Name = "Segoe UI";
            this.textBoxHD_Comment.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxHD_Comment.Style.Font.Bold = true;
            this.textBoxHD_Comment.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxHD_Comment.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Comment.Value = "Comment";
            // 
            // textBoxRowDateTime
            // 
            this.textBoxRowDateTime.Name = "textBoxRowDateTime";
            this.textBoxRowDateTime.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.6D), Telerik.Reporting.Drawing.Unit.Cm(0.6D));
            this.textBoxRowDateTime.Style.Font.Name = "Segoe UI";
            this.textBoxRowDateTime.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxRowDateTime.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxRowDateTime.Value = "=Fields.DateTime";
            // 
            // textBoxRowActivity
            // 
            this.textBoxRowActivity.Name = "textBoxRowActivity";
            this.textBoxRowActivity.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(8.4D), Telerik.Reporting.Drawing.Unit.Cm(0.6D));
            this.textBoxRowActivity.Style.Font.Name = "Segoe UI";
            this.textBoxRowActivity.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxRowActivity.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxRowActivity.Value = "=Fields.Activity";
            // 
            // textBoxRowBy
            // 
            this.textBoxRowBy.Name = "textBoxRowBy";
            this.textBoxRowBy.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.0D), Telerik.Reporting.Drawing.Unit.Cm(0.6D));
            this.textBoxRowBy.Style.Font.Name = "Segoe UI";
            this.textBoxRowBy.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxRowBy.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxRowBy.Value = "=Fields.By";
            // 
            // textBoxRowComment
            // 
            this.textBoxRowComment.Name = "textBoxRowComment";
            this.textBoxRowComment.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(10.0D), Telerik.Reporting.Drawing.Unit.Cm(0.6D));
            this.textBoxRowComment.Style.Font.Name = "Segoe UI";
            this.textBoxRowComment.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxRowComment.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxRowComment.Value = "=Fields.Comment";
            // 
            // textBoxHD_Title
            // 
            this.textBoxHD_Title.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            this.textBoxHD_Title.Name = "textBoxHD_Title";
            this.textBoxHD_Title.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.1D), Telerik.Reporting.Drawing.Unit.Cm(0.6D));
            this.textBoxHD_Title.Style.Font.Name = "Segoe UI";
            this.textBoxHD_Title.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(14D);
            this.textBoxHD_Title.Value = "textBox2";
            // 
            // textBoxTitle
            // 
            this.textBoxTitle.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(3.1D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            this.textBoxTitle.Name = "textBoxTitle";
            this.textBoxTitle.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16.2D), Telerik.Reporting.Drawing.Unit.Cm(0.6D));
            this.textBoxTitle.Style.Font.Name = "Segoe UI";
            this.textBoxTitle.Style.Font.Bold = true;
            this.textBoxTitle.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(14D);
            this.textBoxTitle.Value = "textBox1";
            // 
            // textBoxHD_User
            // 
            this.textBoxHD_User.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0.6D));
            this.textBoxHD_User.Name = "textBoxHD_User";
            this.textBoxHD_User.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.1D), Telerik.Reporting.Drawing.Unit.Cm(0.6D));
            this.textBoxHD_User.Style.Font.Name = "Segoe UI";
            this.textBoxHD_User.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textBoxHD_User.Value = "textBox2";
            // 
            // textBoxUser
            // 
            this.textBoxUser.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(3.1D), Telerik.Reporting.Drawing.Unit.Cm(0.6D));
            this.textBoxUser.Name = "textBoxUser";
            this.textBoxUser.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16.2D), Telerik.Reporting.Drawing.Unit.Cm(0.6D));
            this.textBoxUser.Style.Font.Name = "Segoe UI";
            this.textBoxUser.Style.Font.Bold = true;
            this.textBoxUser.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textBoxUser.Value = "textBox2";
            // 
            // textBoxTimeSpan
            // 
            this.textBoxTimeSpan.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(1.8D));
            this.textBoxTimeSpan.Name = "textBoxTimeSpan";
            this.textBoxTimeSpan.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(14.2D), Telerik.Reporting.Drawing.Unit.Cm(0.6D));
            this.textBoxTimeSpan.Style.Font.Name = "Segoe UI";
            this.textBoxTimeSpan.Style.Font.Bold = true;
            this.textBoxTimeSpan.Value = "textBox1";
            // 
            // textBoxDateStamp
            // 
            this.textBoxDateStamp.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(20D), Telerik.Reporting.Drawing.Unit.Cm(1.8D));
            this.textBoxDateStamp.Name = "textBoxDateStamp";
            this.textBoxDateStamp.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(6D), Telerik.Reporting.Drawing.Unit.Cm(0.6D));
            this.textBoxDateStamp.Style.Font.Name = "Segoe UI";
            this.textBoxDateStamp.Style.Font.Bold = true;
            this.textBoxDateStamp.Value = "textBox2";
            // 
            // textBoxNoActivity
            // 
            this.textBoxNoActivity.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(4.9D), Telerik.Reporting.Drawing.Unit.Cm(0.2D));
            this.textBoxNoActivity.Name = "textBoxNoActivity";
            this.textBoxNoActivity.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16.2D), Telerik.Reporting.Drawing.Unit.Cm(0.6D));
            this.textBoxNoActivity.Style.Font.Name = "Segoe UI";
            this.textBoxNoActivity.Style.Font.Bold = true;
            this.textBoxNoActivity.Style.Font.Italic = true;
            this.textBoxNoActivity.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textBoxNoActivity.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxNoActivity.Value = "";
            // 
            // textBoxPerfBy
            // 
            this.textBoxPerfBy.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0.47D));
            this.textBoxPerfBy.Name = "textBoxPerfBy";
            this.textBoxPerfBy.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(8.5D), Telerik.Reporting.Drawing.Unit.Cm(0.7D));
            this.textBoxPerfBy.Style.Font.Name = "Segoe UI";
            this.textBoxPerfBy.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxPerfBy.Value = "textBox2";
            // 
            // textBoxApprBy
            // 
            this.textBoxApprBy.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(1.17D));
            this.textBoxApprBy.Name = "textBoxApprBy";
            this.textBoxApprBy.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(8.5D), Telerik.Reporting.Drawing.Unit.Cm(0.7D));
            this.textBoxApprBy.Style.Font.Name = "Segoe UI";
            this.textBoxApprBy.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxApprBy.Value = "textBox2";
            // 
            // textBoxComment
            // 
            this.textBoxComment.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(8.5D), Telerik.Reporting.Drawing.Unit.Cm(0.47D));
            this.textBoxComment.Name = "textBoxComment";
            this.textBoxComment.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(17.5D), Telerik.Reporting.Drawing.Unit.Cm(1.4D));
            this.textBoxComment.Style.Font.Name = "Segoe UI";
            this.textBoxComment.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBoxComment.Value = "textBox2";
            // 
            // textBoxPage
            // 
            this.textBoxPage.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(11.3D), Telerik.Reporting.Drawing.Unit.Cm(2.19D));
            this.textBoxPage.Name = "textBoxPage";
            this.textBoxPage.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.5D), Telerik.Reporting.Drawing.Unit.Cm(0.9D));
            this.textBoxPage.Style.Font.Name = "Segoe UI";
            this.textBoxPage.Style.Color = System.Drawing.Color.Gray;
            this.textBoxPage.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBoxPage.Value = "=PageNumber + \' of \' + PageCount";
            // 
            // textBoxWebSite
            // 
            this.textBoxWebSite.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(21.2D), Telerik.Reporting.Drawing.Unit.Cm(2.19D));
            this.textBoxWebSite.Name = "textBoxWebSite";
            this.textBoxWebSite.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.8D), Telerik.Reporting.Drawing.Unit.Cm(0.9D));
            this.textBoxWebSite.Style.Font.Name = "Segoe UI";
            this.textBoxWebSite.Style.Color = System.Drawing.Color.Gray;
            this.textBoxWebSite.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBoxWebSite.Value = "www.vendor-site.example";
            // 
            // table1
            // 
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(3.6D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(8.4D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(4.0D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(10.0D)));
            this.table1.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.6D)));
            this.table1.Body.SetCellContent(0, 0, this.textBoxRowDateTime);
            this.table1.Body.SetCellContent(0, 1, this.textBoxRowActivity);
            this.table1.Body.SetCellContent(0, 2, this.textBoxRowBy);
            this.table1.Body.SetCellContent(0, 3, this.textBoxRowComment);
            tableGroup1.Name = "tableGroup1";
            tableGroup1.ReportItem = this.textBoxHD_DateTime;
            this.table1.ColumnGroups.Add(tableGroup1);
            tableGroup2.Name = "tableGroup2";
            tableGroup2.ReportItem = this.textBoxHD_Activity;
            this.table1.ColumnGroups.Add(tableGroup2);
            tableGroup3.Name = "tableGroup3";
            tableGroup3.ReportItem = this.textBoxHD_By;
            this.table1.ColumnGroups.Add(tableGroup3);
            tableGroup4.Name = "tableGroup4";
            tableGroup4.ReportItem = this.textBoxHD_Comment;
            this.table1.ColumnGroups.Add(tableGroup4);
            this.table1.ColumnHeadersPrintOnEveryPage = true;
            this.table1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBoxRowDateTime,
            this.textBoxRowActivity,
            this.textBoxRowBy,
            this.textBoxRowComment,
            this.textBoxHD_DateTime,
            this.textBoxHD_Activity,
            this.textBoxHD_By,
            this.textBoxHD_Comment});
            this.table1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            this.table1.Name = "table1";
            detailTableGroup.Groupings.Add(new Telerik.Reporting.Grouping(((string)(null))));
            detailTableGroup.Name = "detailTableGroup";
            this.table1.RowGroups.Add(detailTableGroup);
            this.table1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(26D), Telerik.Reporting.Drawing.Unit.Cm(1.4D));
            this.table1.ItemDataBound += new System.EventHandler(this.table1_ItemDataBound);
            // 
            // pictureBoxLogo
            // 
            this.pictureBoxLogo.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(21.4D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            this.pictureBoxLogo.MimeType = "image/png";
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.6D), Telerik.Reporting.Drawing.Unit.Cm(1.2D));
            // 
            // pictureBoxFooterLogo
            // 
            this.pictureBoxFooterLogo.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(2.19D));
            this.pictureBoxFooterLogo.MimeType = "image/png";
            this.pictureBoxFooterLogo.Name = "pictureBoxFooterLogo";
            this.pictureBoxFooterLogo.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.6D), Telerik.Reporting.Drawing.Unit.Cm(1.2D));
            // 
            // shapeSeperatorLine
            // 
            this.shapeSeperatorLine.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(1.87D));
            this.shapeSeperatorLine.Name = "shapeSeperatorLine";
            this.shapeSeperatorLine.ShapeType = new Telerik.Reporting.Drawing.Shapes.LineShape(Telerik.Reporting.Drawing.Shapes.LineDirection.EW);
            this.shapeSeperatorLine.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(26D), Telerik.Reporting.Drawing.Unit.Cm(0.32D));
            this.shapeSeperatorLine.Style.LineColor = System.Drawing.Color.DimGray;
            // 
            // pageHeaderSection1
            // 
            this.pageHeaderSection1.Height = Telerik.Reporting.Drawing.Unit.Cm(2.5D);
            this.pageHeaderSection1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBoxHD_Title,
            this.textBoxTitle,
            this.textBoxHD_User,
            this.textBoxUser,
            this.textBoxTimeSpan,
            this.textBoxDateStamp,
            this.pictureBoxLogo});
            this.pageHeaderSection1.Name = "pageHeaderSection1";
            // 
            // reportHeaderSection1
            // 
            this.reportHeaderSection1.Height = Telerik.Reporting.Drawing.Unit.Cm(0.8D);
            this.reportHeaderSection1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBoxNoActivity});
            this.reportHeaderSection1.Name = "reportHeaderSection1";
            // 
            // detail
            // 
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Cm(1.5D);
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.table1});
            this.detail.KeepTogether = false;
            this.detail.Name = "detail";
            // 
            // pageFooterSection1
            // 
            this.pageFooterSection1.Height = Telerik.Reporting.Drawing.Unit.Cm(3.4D);
            this.pageFooterSection1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBoxPerfBy,
            this.textBoxApprBy,
            this.textBoxComment,
            this.shapeSeperatorLine,
            this.pictureBoxFooterLogo,
            this.textBoxPage,
            this.textBoxWebSite});
            this.pageFooterSection1.Name = "pageFooterSection1";
            // 
            // ReportValActivityLogSig
            // 
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.pageHeaderSection1,
            this.reportHeaderSection1,
            this.detail,
            this.pageFooterSection1});
            this.Name = "ReportValActivityLogSig";
            this.PageSettings.Landscape = true;
            this.PageSettings.Margins = new Telerik.Reporting.Drawing.MarginsU(Telerik.Reporting.Drawing.Unit.Mm(17D), Telerik.Reporting.Drawing.Unit.Mm(17D), Telerik.Reporting.Drawing.Unit.Mm(12D), Telerik.Reporting.Drawing.Unit.Mm(6D));
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.A4;
            Telerik.Reporting.ReportParameter reportParameter1 = new Telerik.Reporting.ReportParameter();
            reportParameter1.Name = "NoActivityText";
            this.ReportParameters.Add(reportParameter1);
            this.Style.BackgroundColor = System.Drawing.Color.White;
            this.Width = Telerik.Reporting.Drawing.Unit.Cm(26D);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
        #endregion

        private Telerik.Reporting.PageHeaderSection pageHeaderSection1;
        private Telerik.Reporting.ReportHeaderSection reportHeaderSection1;
        private Telerik.Reporting.DetailSection detail;
        private Telerik.Reporting.PageFooterSection pageFooterSection1;
        internal Telerik.Reporting.Table table1;
        internal Telerik.Reporting.PictureBox pictureBoxLogo;
        internal Telerik.Reporting.PictureBox pictureBoxFooterLogo;
        private Telerik.Reporting.Shape shapeSeperatorLine;
        internal Telerik.Reporting.TextBox textBoxHD_DateTime;
        internal Telerik.Reporting.TextBox textBoxHD_Activity;
        internal Telerik.Reporting.TextBox textBoxHD_By;
        internal Telerik.Reporting.TextBox textBoxHD_Comment;
        private Telerik.Reporting.TextBox textBoxRowDateTime;
        private Telerik.Reporting.TextBox textBoxRowActivity;
        private Telerik.Reporting.TextBox textBoxRowBy;
        private Telerik.Reporting.TextBox textBoxRowComment;
        internal Telerik.Reporting.TextBox textBoxHD_Title;
        internal Telerik.Reporting.TextBox textBoxTitle;
        internal Telerik.Reporting.TextBox textBoxHD_User;
        internal Telerik.Reporting.TextBox textBoxUser;
        internal Telerik.Reporting.TextBox textBoxTimeSpan;
        internal Telerik.Reporting.TextBox textBoxDateStamp;
        internal Telerik.Reporting.TextBox textBoxNoActivity;
        internal Telerik.Reporting.TextBox textBoxPerfBy;
        internal Telerik.Reporting.TextBox textBoxApprBy;
        internal Telerik.Reporting.TextBox textBoxComment;
        private Telerik.Reporting.TextBox textBoxPage;
        internal Telerik.Reporting.TextBox textBoxWebSite;
    }
}
