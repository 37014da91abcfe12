/*
 * Builds a landscape A4 report section: a bold, underlined "DB Logger Service" title above a
 * bordered three-column table whose body cells bind DBLoggerPortName, DBLoggerPortNo and
 * DataListenPortNo. A row group with a null grouping repeats the single body row once per data
 * record, while the header row prints on every page. The parameterless constructor defaults the
 * font to "Segoe UI", and the other constructor applies it after building the layout.
 */
using System.ComponentModel;

using System.Drawing;
using System;
using ZALVERO.ReportInterface;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;
using Telerik.Reporting.Processing;

namespace ZALVERO.SystemConfigurationPDFReport
{
    /// <summary>
    /// Report section listing the DB logger service ports.
    /// </summary>
    public class DBLoggerService : Telerik.Reporting.Report
    {
        
        Telerik.Reporting.DetailSection detail;
        public Telerik.Reporting.Table tableDBLoggerService;
        private Telerik.Reporting.TextBox textBoxDBLoggerPortName;
        private Telerik.Reporting.TextBox textBoxDBLoggerPortNo;
        private Telerik.Reporting.TextBox textBoxDataListenPortNo;
        internal Telerik.Reporting.TextBox textBoxHD_DBLoggerPortName;
        internal Telerik.Reporting.TextBox textBoxHD_DBLoggerPortNo;
        internal Telerik.Reporting.TextBox textBoxHD_DataListenPortNo;
        public Telerik.Reporting.TextBox textBoxHD_Title;
       
        public DBLoggerService() : this("Segoe UI")
        {
        }

        public DBLoggerService(string font)
        {
            //
            // Required for telerik Reporting designer support
            //
            InitializeComponent();

            // Items is filled only inside InitializeComponent, so the font is applied after it.
            FontHelper.ApplyFont(this.Items, font);
        }

        private void table1_ItemDataBound(object sender, EventArgs e)
        {
            
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for telerik Reporting designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.Reporting.TableGroup tableGroup = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup1 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup detailTableGroup = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.Drawing.StyleRule styleRule16 = new Telerik.Reporting.Drawing.StyleRule();
            this.textBoxHD_DBLoggerPortName = new Telerik.Reporting.TextBox();
            this.textBoxHD_DBLoggerPortNo = new Telerik.Reporting.TextBox();
            this.textBoxHD_DataListenPortNo = new Telerik.Reporting.TextBox();
            this.detail = new Telerik.Reporting.DetailSection();
            this.tableDBLoggerService = new Telerik.Reporting.Table();
            this.textBoxDBLoggerPortName = new Telerik.Reporting.TextBox();
            this.textBoxDBLoggerPortNo = new Telerik.Reporting.TextBox();
            this.textBoxDataListenPortNo = new Telerik.Reporting.TextBox();
            this.textBoxHD_Title = new Telerik.Reporting.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();

            // 
            // textBoxHD_DBLoggerPortName
            // 
            this.textBoxHD_DBLoggerPortName.Name = "textBoxHD_DBLoggerPortName";
            this.textBoxHD_DBLoggerPortName.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(6.7590065f), Telerik.Reporting.Drawing.Unit.Cm(0.735416829f));
            this.textBoxHD_DBLoggerPortName.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_DBLoggerPortName.Style.Font.Bold = true;
            this.textBoxHD_DBLoggerPortName.Style.Font.Name = "Segoe UI";
            this.textBoxHD_DBLoggerPortName.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // textBoxHD_DBLoggerPortNo
            // 
            this.textBoxHD_DBLoggerPortNo.Name = "textBoxHD_DBLoggerPortNo";
            this.textBoxHD_DBLoggerPortNo.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(6.887208938598633), Telerik.Reporting.Drawing.Unit.Cm(0.735416829586029));
            this.textBoxHD_DBLoggerPortNo.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_DBLoggerPortNo.Style.Font.Bold = true;
            this.textBoxHD_DBLoggerPortNo.Style.Font.Name = "Segoe UI";
            this.textBoxHD_DBLoggerPortNo.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // textBoxHD_DataListenPortNo
            // 
            this.textBoxHD_DataListenPortNo.Name = "textBoxHD_DataListenPortNo";
            this.textBoxHD_DataListenPortNo.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(7.882570266723633), Telerik.Reporting.Drawing.Unit.Cm(0.735416829586029));
            this.textBoxHD_DataListenPortNo.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_DataListenPortNo.Style.Font.Bold = true;
            this.textBoxHD_DataListenPortNo.Style.Font.Name = "Segoe UI";
            this.textBoxHD_DataListenPortNo.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_DataListenPortNo.StyleName = "";
            // 
            // detail
            // 
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Cm(4D);
            this.detail.Name = "detail";
            this.detail.Style.Font.Name = "Segoe UI";
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.tableDBLoggerService,
            this.textBoxHD_Title});
            // 
            // tableDBLoggerService
            // 
            this.tableDBLoggerService.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(6.7590069770813f)));
            this.tableDBLoggerService.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(6.88720798f)));
            this.tableDBLoggerService.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(7.882570266723633)));
            tableGroup.Name = "tableGroup";
            tableGroup.ReportItem = this.textBoxHD_DBLoggerPortName;
            tableGroup1.Name = "tableGroup1";
            tableGroup1.ReportItem = this.textBoxHD_DBLoggerPortNo;
            group.Name = "group";
            group.ReportItem = this.textBoxHD_DataListenPortNo;
            this.tableDBLoggerService.ColumnGroups.Add(tableGroup);
            this.tableDBLoggerService.ColumnGroups.Add(tableGroup1);
            this.tableDBLoggerService.ColumnGroups.Add(group);
            this.tableDBLoggerService.ColumnHeadersPrintOnEveryPage = true;
            this.tableDBLoggerService.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBoxDBLoggerPortName,
            this.textBoxDBLoggerPortNo,
            this.textBoxDataListenPortNo,
            this.textBoxHD_DBLoggerPortName,
            this.textBoxHD_DBLoggerPortNo,
            this.textBoxHD_DataListenPortNo});
            this.tableDBLoggerService.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.70000010728836060D)));
            this.tableDBLoggerService.Body.SetCellContent(0, 0, this.textBoxDBLoggerPortName);
            this.tableDBLoggerService.Body.SetCellContent(0, 1, this.textBoxDBLoggerPortNo);
            this.tableDBLoggerService.Body.SetCellContent(0, 2, this.textBoxDataListenPortNo);
            detailTableGroup.Groupings.Add(new Telerik.Reporting.Grouping(null));
            detailTableGroup.Name = "detailTableGroup";
            this.tableDBLoggerService.RowGroups.Add(detailTableGroup);
            this.tableDBLoggerService.RowHeadersPrintOnEveryPage = true;
            this.tableDBLoggerService.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.00010012308484874666D), Telerik.Reporting.Drawing.Unit.Cm(1.5644829273223877));
            this.tableDBLoggerService.Name = "tableDBLoggerService";
            this.tableDBLoggerService.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(21.528785705566406), Telerik.Reporting.Drawing.Unit.Cm(1.4354169368743896));
            this.tableDBLoggerService.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.tableDBLoggerService.Style.Font.Name = "Segoe UI";
            this.tableDBLoggerService.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.tableDBLoggerService.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.tableDBLoggerService.ItemDataBound += new EventHandler(table1_ItemDataBound);
            // 
            // textBoxDBLoggerPortName
            // 
            this.textBoxDBLoggerPortName.Name = "textBoxDBLoggerPortName";
            this.textBoxDBLoggerPortName.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(6.7590065f), Telerik.Reporting.Drawing.Unit.Cm(0.70000010728836060D));
            this.textBoxDBLoggerPortName.Value = "=Fields.DBLoggerPortName";
            this.textBoxDBLoggerPortName.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxDBLoggerPortName.Style.Font.Name = "Segoe UI";
            this.textBoxDBLoggerPortName.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // textBoxDBLoggerPortNo
            // 
            this.textBoxDBLoggerPortNo.Name = "textBoxDBLoggerPortNo";
            this.textBoxDBLoggerPortNo.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(6.887208938598633), Telerik.Reporting.Drawing.Unit.Cm(0.70000010728836060D));
            this.textBoxDBLoggerPortNo.Value = "=Fields.DBLoggerPortNo";
            this.textBoxDBLoggerPortNo.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxDBLoggerPortNo.Style.Font.Name = "Segoe UI";
            this.textBoxDBLoggerPortNo.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // textBoxDataListenPortNo
            // 
            this.textBoxDataListenPortNo.Name = "textBoxDataListenPortNo";
            this.textBoxDataListenPortNo.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(7.882570266723633), Telerik.Reporting.Drawing.Unit.Cm(0.70000010728836060D));
            this.textBoxDataListenPortNo.Value = "=Fields.DataListenPortNo";
            this.textBoxDataListenPortNo.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxDataListenPortNo.Style.Font.Name = "Segoe UI";
            this.textBoxDataListenPortNo.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxDataListenPortNo.StyleName = "";
            // 
            // textBoxHD_Title
            // 
            this.textBoxHD_Title.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0.49999993F));
            this.textBoxHD_Title.Name = "textBoxHD_Title";
            this.textBoxHD_Title.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(25D), Telerik.Reporting.Drawing.Unit.Cm(0.5999001860618591D));
            this.textBoxHD_Title.Value = "DB Logger Service";
            this.textBoxHD_Title.Style.Font.Bold = true;
            this.textBoxHD_Title.Style.Font.Name = "Segoe UI";
            this.textBoxHD_Title.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textBoxHD_Title.Style.Font.Underline = true;
            this.textBoxHD_Title.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            
            // 
            // DBLoggerService
            // 
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.detail});
            this.Name = "DBLoggerService";
            this.PageSettings.Landscape = true;
            this.PageSettings.Margins = new Telerik.Reporting.Drawing.MarginsU(Telerik.Reporting.Drawing.Unit.Mm(17D), Telerik.Reporting.Drawing.Unit.Mm(17D), Telerik.Reporting.Drawing.Unit.Mm(12D), Telerik.Reporting.Drawing.Unit.Mm(6D));
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.A4;
            this.Style.BackgroundColor = System.Drawing.Color.White;
            styleRule16.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.TextItemBase)),
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.HtmlTextBox))});
            styleRule16.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Point(2D);
            styleRule16.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Point(2D);
            this.StyleSheet.AddRange(new Telerik.Reporting.Drawing.StyleRule[] {
            styleRule16});
            this.Width = Telerik.Reporting.Drawing.Unit.Cm(25D);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
        #endregion
    }
}
