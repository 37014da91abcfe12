/*
 * Builds in code a landscape A4 report whose detail section holds one table: a date column and
 * four channel columns. Each column has a bold 1.2 cm header cell over a 0.5 cm value cell bound
 * to a field of the table's rows. Headers start empty so the caller can fill in their text, and
 * the constructor then restyles every item with the chosen font.
 */
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace ZALVERO.ValSingleSensorDataPDFReport
{
    /// <summary>
    /// The readings table of the single sensor report: a date/time column and four channel
    /// columns. The caller names the columns through textBoxHD_Date and the table's
    /// textBoxHD_Ch1..4 items and binds table1 to CData.GetTable.
    /// </summary>
    public class ReportSensorDataTable : Telerik.Reporting.Report
    {
        private Telerik.Reporting.DetailSection detail;
        internal Telerik.Reporting.Table table1;
        internal Telerik.Reporting.TextBox textBoxHD_Date;
        private Telerik.Reporting.TextBox textBoxDate;

        public ReportSensorDataTable() : this("Segoe UI")
        { }

        public ReportSensorDataTable(string font)
        {
            InitializeComponent();

            // Applied after InitializeComponent so the font passed in overrides the "Segoe UI"
            // names set on each item.
            ZALVERO.ReportInterface.FontHelper.ApplyFont(Items, font);
        }

        /// <summary>
        /// Every cell gets a solid border, 8 pt centred text and the "Segoe UI" font; header sets
        /// only boldness, and value is either literal text or a "=Fields.X" expression.
        /// </summary>
        private static TextBox Cell(string name, double width, double height, bool header, string value)
        {
            TextBox textBox = new TextBox();
            textBox.Name = name;
            textBox.Size = new SizeU(Unit.Cm(width), Unit.Cm(height));
            textBox.Style.BorderStyle.Default = BorderType.Solid;
            textBox.Style.Font.Bold = header;
            textBox.Style.Font.Name = "Segoe UI";
            textBox.Style.Font.Size = Unit.Point(8D);
            textBox.Style.TextAlign = HorizontalAlign.Center;
            textBox.Style.VerticalAlign = VerticalAlign.Middle;
            textBox.Value = value;
            return textBox;
        }

        /// <summary>
        /// The table and the report are both 4 + 4 × 5.5 = 26 cm wide.
        /// </summary>
        private void InitializeComponent()
        {
            const double dateWidth = 4D;
            const double channelWidth = 5.5D;
            this.detail = new Telerik.Reporting.DetailSection();
            this.table1 = new Telerik.Reporting.Table();
            this.textBoxHD_Date = Cell("textBoxHD_Date", dateWidth, 1.2D, true, "");
            this.textBoxDate = Cell("textBoxDate", dateWidth, 0.5D, false, "=Fields.Date");
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();

            this.table1.Body.Columns.Add(new TableBodyColumn(Unit.Cm(dateWidth)));
            this.table1.Body.Rows.Add(new TableBodyRow(Unit.Cm(0.5D)));
            this.table1.Body.SetCellContent(0, 0, this.textBoxDate);
            TableGroup dateGroup = new TableGroup();
            dateGroup.Name = "tableGroupDate";
            dateGroup.ReportItem = this.textBoxHD_Date;
            this.table1.ColumnGroups.Add(dateGroup);
            this.table1.Items.AddRange(new ReportItemBase[] { this.textBoxDate, this.textBoxHD_Date });

            // One column per channel: header textBoxHD_ChN over the value =Fields.ChN.
            for (int channel = 1; channel <= 4; channel++)
            {
                string n = channel.ToString(System.Globalization.CultureInfo.InvariantCulture);
                TextBox header = Cell("textBoxHD_Ch" + n, channelWidth, 1.2D, true, "");
                TextBox value = Cell("textBoxCh" + n, channelWidth, 0.5D, false, "=Fields.Ch" + n);
                this.table1.Body.Columns.Add(new TableBodyColumn(Unit.Cm(channelWidth)));
                this.table1.Body.SetCellContent(0, channel, value);
                TableGroup group = new TableGroup();
                group.Name = "tableGroupCh" + n;
                group.ReportItem = header;
                this.table1.ColumnGroups.Add(group);
                this.table1.Items.AddRange(new ReportItemBase[] { value, header });
            }

            this.table1.ColumnHeadersPrintOnEveryPage = true;
            this.table1.Location = new PointU(Unit.Cm(0D), Unit.Cm(0D));
            this.table1.Name = "table1";
            TableGroup detailTableGroup = new TableGroup();
            detailTableGroup.Groupings.Add(new Telerik.Reporting.Grouping(((string)(null))));
            detailTableGroup.Name = "detailTableGroup";
            this.table1.RowGroups.Add(detailTableGroup);
            this.table1.Size = new SizeU(Unit.Cm(dateWidth + 4 * channelWidth), Unit.Cm(1.7D));
            // 
            // detail
            // 
            this.detail.Height = Unit.Cm(1.8D);
            this.detail.Items.AddRange(new ReportItemBase[] { this.table1 });
            this.detail.KeepTogether = false;
            this.detail.Name = "detail";
            // 
            // ReportSensorDataTable
            // 
            this.Items.AddRange(new ReportItemBase[] { this.detail });
            this.Name = "ReportSensorDataTable";
            this.PageSettings.Landscape = true;
            this.PageSettings.Margins = new MarginsU(Unit.Mm(17D), Unit.Mm(17D), Unit.Mm(12D), Unit.Mm(6D));
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.A4;
            this.Style.BackgroundColor = System.Drawing.Color.White;
            this.Width = Unit.Cm(dateWidth + 4 * channelWidth);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
