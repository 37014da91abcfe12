// A plain stand-in for the Telerik Reporting renderer (Telerik.Reporting.Processing), written from the calling
// code in the report parts. ReportProcessor.RenderReport walks the report (or each report of a ReportBook):
// its sections, groups and items, binds every ObjectDataSource by calling its DataMember with its Parameters,
// evaluates the item values ("=Fields.X", "=PageNumber + ' of ' + PageCount", calculated fields and the report's
// own static functions) and writes the resulting texts, in reading order, into a simple document: "PDF" through
// PDFsharp, "RTF" as plain RTF. Charts give their series values as text. There is no layout engine: each group
// of items at the same height becomes one line, placed at the items' horizontal positions. A picture box whose
// value is an image takes its place in that line as a picture, scaled to fit its box; shapes are left out.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Telerik.Reporting.Charting;
using Telerik.Reporting.Charting.Styles;

namespace Telerik.Reporting.Processing
{
    public class RenderingResult
    {
        internal RenderingResult(byte[] documentBytes, string extension)
        {
            DocumentBytes = documentBytes;
            Extension = extension;
        }

        public byte[] DocumentBytes { get; private set; }

        /// <summary>The file extension of the format, without the dot: "pdf" or "rtf".</summary>
        public string Extension { get; private set; }
    }

    /// <summary>A table as processed with its data: the header rows and one row per body row written.</summary>
    public class Table
    {
        internal Table()
        {
            Rows = new List<TableRow>();
        }

        public IList<TableRow> Rows { get; private set; }
    }

    public class TableRow
    {
        internal TableRow() { }
    }

    public class ReportProcessor
    {
        /// <summary>Renders an InstanceReportSource holding a Report or a ReportBook. deviceInfo is accepted and
        /// not read. An unknown format throws ArgumentException.</summary>
        public RenderingResult RenderReport(string format, ReportSource reportSource, Hashtable deviceInfo)
        {
            // Telerik's ReportProcessor also renders a TypeReportSource, a UriReportSource and the
            // other ReportSource kinds. This stub accepts only an InstanceReportSource and throws
            // ArgumentException for any other.
            InstanceReportSource source = reportSource as InstanceReportSource;
            if (source == null || source.ReportDocument == null)
                throw new ArgumentException("The report source holds no report document.", "reportSource");

            // Telerik renders many more formats than these two, among them XLSX, DOCX, CSV and
            // IMAGE. This stub accepts only "PDF" and "RTF", in any letter case.
            string fmt = (format ?? string.Empty).ToUpperInvariant();
            if (fmt != "PDF" && fmt != "RTF")
                throw new ArgumentException("The rendering format '" + format + "' is not supported.", "format");

            List<Report> reports = new List<Report>();
            ReportBook book = source.ReportDocument as ReportBook;
            if (book != null)
                reports.AddRange(book.Reports);
            else
                reports.Add((Report)source.ReportDocument);

            // Processing binds the data and raises ItemDataBound; the texts are evaluated only once every
            // report is processed, so values set by the event handlers show wherever the item stands.
            List<DocumentPart> parts = reports.Select(r => new ReportWalker().Walk(r)).ToList();
            foreach (DocumentPart part in parts)
                part.Evaluate();

            if (fmt == "PDF")
                return new RenderingResult(PdfDocumentWriter.Write(parts), "pdf");
            return new RenderingResult(RtfDocumentWriter.Write(parts), "rtf");
        }
    }

    /// <summary>The lines of one report: page header and footer (repeated on each page) and the body.</summary>
    internal class DocumentPart
    {
        internal DocumentPart(PageSettings pageSettings)
        {
            PageSettings = pageSettings;
            Header = new List<Line>();
            Body = new List<Line>();
            Footer = new List<Line>();
        }

        internal PageSettings PageSettings { get; private set; }
        internal List<Line> Header { get; private set; }
        internal List<Line> Body { get; private set; }
        internal List<Line> Footer { get; private set; }

        internal void Evaluate()
        {
            foreach (Line line in Header.Concat(Body).Concat(Footer))
                foreach (Cell cell in line.Cells)
                    cell.Evaluate();
        }
    }

    internal class Line
    {
        internal Line()
        {
            Cells = new List<Cell>();
        }

        internal List<Cell> Cells { get; private set; }
        internal bool IsPageBreak { get; set; }

        internal static Line PageBreak()
        {
            return new Line { IsPageBreak = true };
        }

        internal static Line Literal(string text, double x)
        {
            Line line = new Line();
            line.Cells.Add(new Cell(text, x));
            return line;
        }

        /// <summary>Height in points: the tallest cell, by its font size and number of text lines, or its picture.</summary>
        internal double Height
        {
            get
            {
                double height = 0;
                foreach (Cell cell in Cells)
                    height = Math.Max(height, cell.Png != null ? cell.PictureHeight : cell.FontSize * 1.25 * Math.Max(1, cell.TextLines.Length));
                return Math.Max(height, 2);
            }
        }
    }

    /// <summary>One text, or one picture, at a horizontal position; the text of an item is evaluated late (see
    /// RenderReport), and so is a picture box's value.</summary>
    internal class Cell
    {
        private readonly TextItemBase item;
        private readonly Scope scope;
        private readonly PictureBox picture;

        internal Cell(TextItemBase item, Scope scope, double x)
        {
            this.item = item;
            this.scope = scope;
            X = x;
            FontSize = 10;
        }

        internal Cell(PictureBox picture, double x)
        {
            this.picture = picture;
            X = x;
            FontSize = 10;
        }

        internal Cell(string text, double x)
        {
            Text = text;
            X = x;
            FontSize = 8;
        }

        internal double X { get; private set; }
        internal string Text { get; private set; }
        internal double FontSize { get; private set; }
        internal bool Bold { get; private set; }

        /// <summary>The picture as PNG (null for a text, or a picture box whose value is no image), its size in
        /// pixels, and its drawn size in points: the image scaled to fit the item's box, keeping its proportions.</summary>
        internal byte[] Png { get; private set; }
        internal Size PictureSize { get; private set; }
        internal double PictureWidth { get; private set; }
        internal double PictureHeight { get; private set; }

        internal string[] TextLines
        {
            get { return (Text ?? string.Empty).Replace("\r\n", "\n").Split('\n'); }
        }

        internal void Evaluate()
        {
            Image image = picture == null ? null : picture.Value as Image;
            if (image != null)
            {
                double scale = Math.Min(picture.Size.Width.Points / image.Width, picture.Size.Height.Points / image.Height);
                PictureSize = image.Size;
                PictureWidth = image.Width * scale;
                PictureHeight = image.Height * scale;
                using (MemoryStream stream = new MemoryStream())
                {
                    image.Save(stream, ImageFormat.Png);
                    Png = stream.ToArray();
                }
            }
            if (item == null)
                return;

            try
            {
                foreach (Binding binding in item.Bindings)
                    ApplyBinding(binding);
            }
            catch (Exception e)
            {
                Text = ErrorText(e);
                return;
            }

            FontSize = item.Style.Font.Size.Points > 0 ? item.Style.Font.Size.Points : 10;
            Bold = item.Style.Font.Bold;

            if (!item.Visible || !item.Style.Visible)
            {
                Text = string.Empty;
                return;
            }

            try
            {
                string text = ExpressionEvaluator.ToText(ExpressionEvaluator.EvaluateValue(item.Value, scope));
                Text = item is HtmlTextBox ? HtmlToText(text) : text;
            }
            catch (Exception e)
            {
                Text = ErrorText(e);
            }
        }

        private void ApplyBinding(Binding binding)
        {
            object value = ExpressionEvaluator.EvaluateValue(binding.Expression, scope);
            object target = item;
            string[] path = binding.PropertyPath.Split('.');
            for (int i = 0; i < path.Length - 1; i++)
                target = target.GetType().GetProperty(path[i]).GetValue(target, null);
            PropertyInfo property = target.GetType().GetProperty(path[path.Length - 1]);
            property.SetValue(target, ExpressionEvaluator.ConvertTo(value, property.PropertyType), null);
        }

        private string ErrorText(Exception e)
        {
            while (e is TargetInvocationException && e.InnerException != null)
                e = e.InnerException;
            return "#ERROR: An error has occurred while processing " + item.GetType().Name + " '" + item.Name + "': " + e.Message;
        }

        private static string HtmlToText(string html)
        {
            string text = Regex.Replace(html, @"<\s*br\s*/?\s*>|</\s*p\s*>|</\s*div\s*>", "\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, "<[^>]*>", string.Empty);
            return System.Net.WebUtility.HtmlDecode(text).TrimEnd('\n');
        }
    }

    /// <summary>The data context of an item: the current data row of the innermost data-bound item.</summary>
    internal class Scope
    {
        internal Scope(Report report, object row, bool hasRow, CalculatedFieldCollection calculatedFields)
        {
            Report = report;
            Row = row;
            HasRow = hasRow;
            CalculatedFields = calculatedFields;
        }

        internal Report Report { get; private set; }
        internal object Row { get; private set; }
        internal bool HasRow { get; private set; }
        internal CalculatedFieldCollection CalculatedFields { get; private set; }

        internal Scope WithoutRow()
        {
            return new Scope(Report, null, false, null);
        }
    }

    /// <summary>Turns report definitions into lines, binding data on the way.</summary>
    internal class ReportWalker
    {
        private const double SameLineTolerance = 2.0;

        internal DocumentPart Walk(Report report)
        {
            DocumentPart part = new DocumentPart(report.PageSettings);
            Scope noRow = new Scope(report, null, false, null);
            foreach (PageHeaderSection section in report.Items.OfType<PageHeaderSection>())
                EmitSection(section, 0, noRow, part.Header, false);
            EmitReportBody(report, 0, part.Body);
            foreach (PageFooterSection section in report.Items.OfType<PageFooterSection>())
                EmitSection(section, 0, noRow, part.Footer, false);
            return part;
        }

        /// <summary>Report header, groups with the detail section per data row, report footer.</summary>
        private void EmitReportBody(Report report, double x, List<Line> target)
        {
            List<Scope> rows;
            try
            {
                rows = Bind(report.DataSource, new Scope(report, null, false, null), report);
            }
            catch (Exception e)
            {
                target.Add(Line.Literal(DataErrorText("Report", report.Name, e), x));
                return;
            }

            Scope first = rows.FirstOrDefault() ?? new Scope(report, null, false, null);
            foreach (ReportHeaderSection section in report.Items.OfType<ReportHeaderSection>())
                EmitSection(section, x, first, target, true);
            EmitGroups(report, 0, rows, x, target);
            foreach (ReportFooterSection section in report.Items.OfType<ReportFooterSection>())
                EmitSection(section, x, first, target, true);
        }

        private void EmitGroups(Report report, int level, List<Scope> rows, double x, List<Line> target)
        {
            if (level == report.Groups.Count)
            {
                foreach (Scope row in rows)
                    foreach (DetailSection section in report.Items.OfType<DetailSection>())
                        EmitSection(section, x, row, target, true);
                return;
            }

            Group group = report.Groups[level];
            foreach (List<Scope> partition in Partition(group.Groupings, rows))
            {
                Scope first = partition.FirstOrDefault() ?? new Scope(report, null, false, null);
                if (group.GroupHeader != null)
                    EmitSection(group.GroupHeader, x, first, target, true);
                EmitGroups(report, level + 1, partition, x, target);
                if (group.GroupFooter != null)
                    EmitSection(group.GroupFooter, x, first, target, true);
            }
        }

        /// <summary>Splits rows by the values of the grouping expressions, keeping the order of first appearance.
        /// No groupings (or only the detail grouping) keeps all rows together.</summary>
        private static List<List<Scope>> Partition(GroupingCollection groupings, List<Scope> rows)
        {
            List<Grouping> keyed = groupings.Where(g => !string.IsNullOrEmpty(g.Expression)).ToList();
            List<List<Scope>> partitions = new List<List<Scope>>();
            if (keyed.Count == 0)
            {
                partitions.Add(rows);
                return partitions;
            }

            Dictionary<string, List<Scope>> byKey = new Dictionary<string, List<Scope>>();
            foreach (Scope row in rows)
            {
                string key = string.Join("\u0000", keyed.Select(g => ExpressionEvaluator.ToText(ExpressionEvaluator.EvaluateValue(g.Expression, row))));
                List<Scope> partition;
                if (!byKey.TryGetValue(key, out partition))
                {
                    partition = new List<Scope>();
                    byKey.Add(key, partition);
                    partitions.Add(partition);
                }
                partition.Add(row);
            }
            return partitions;
        }

        private void EmitSection(SectionBase section, double x, Scope scope, List<Line> target, bool honourPageBreaks)
        {
            if (!section.Visible)
                return;
            if (honourPageBreaks && (section.PageBreak == PageBreak.Before || section.PageBreak == PageBreak.BeforeAndAfter))
                target.Add(Line.PageBreak());
            EmitItems(section.Items, x, scope, target);
            if (honourPageBreaks && (section.PageBreak == PageBreak.After || section.PageBreak == PageBreak.BeforeAndAfter))
                target.Add(Line.PageBreak());
        }

        /// <summary>Items in reading order (top to bottom, left to right); text items and picture boxes at the same
        /// height share a line, tables, sub-reports, charts and panels give their own lines.</summary>
        private void EmitItems(IEnumerable<ReportItemBase> items, double x0, Scope scope, List<Line> target)
        {
            var ordered = items.OfType<ReportItem>()
                .Select((item, index) => new { item, index })
                .OrderBy(e => e.item.Location.Y.Points).ThenBy(e => e.item.Location.X.Points).ThenBy(e => e.index)
                .Select(e => e.item);

            Line current = null;
            double currentY = 0;
            foreach (ReportItem item in ordered)
            {
                if (!item.Visible)
                    continue;

                double x = x0 + item.Location.X.Points;
                double y = item.Location.Y.Points;

                TextItemBase text = item as TextItemBase;
                if (text != null || item is PictureBox)
                {
                    if (current == null || Math.Abs(y - currentY) > SameLineTolerance)
                    {
                        current = new Line();
                        currentY = y;
                        target.Add(current);
                    }
                    current.Cells.Add(text != null ? new Cell(text, scope, x) : new Cell((PictureBox)item, x));
                    continue;
                }

                current = null;
                if (item is Reporting.Table)
                    EmitTable((Reporting.Table)item, x, scope, target);
                else if (item is SubReport)
                    EmitSubReport((SubReport)item, x, target);
                else if (item is Chart)
                    EmitChart((Chart)item, x, target);
                else if (item is Panel)
                    EmitItems(item.Items, x, scope, target);
            }
        }

        private void EmitSubReport(SubReport subReport, double x, List<Line> target)
        {
            InstanceReportSource source = subReport.ReportSource as InstanceReportSource;
            Report report = source == null ? null : source.ReportDocument as Report;
            if (report != null)
                EmitReportBody(report, x, target);
        }

        private void EmitTable(Reporting.Table table, double x0, Scope parent, List<Line> target)
        {
            List<Scope> rows;
            try
            {
                // A table without a data source shows its rows once, in the data context around it.
                rows = table.DataSource == null ? new List<Scope> { parent } : Bind(table.DataSource, parent, parent.Report);
            }
            catch (Exception e)
            {
                target.Add(Line.Literal(DataErrorText("Table", table.Name, e), x0));
                return;
            }

            Table processed = new Table();
            if (rows.Count == 0 && !string.IsNullOrEmpty(table.NoDataMessage))
            {
                target.Add(Line.Literal(table.NoDataMessage, x0));
                table.OnItemDataBound(processed);
                return;
            }

            TableLayout layout = new TableLayout(table, x0);
            Scope headerScope = rows.FirstOrDefault() ?? parent.WithoutRow();

            // Column headers: one line per level of the column group tree.
            for (int level = 0; level < layout.ColumnHeaderLevels.Count; level++)
            {
                Line line = new Line();
                foreach (KeyValuePair<TableGroup, double> header in layout.ColumnHeaderLevels[level])
                    AddCellItem(line, header.Key.ReportItem, header.Value, headerScope);
                if (line.Cells.Count > 0)
                {
                    target.Add(line);
                    processed.Rows.Add(new TableRow());
                }
            }

            int written = target.Count;
            EmitRowGroups(table, layout, table.RowGroups, rows, parent, new List<TableGroup>(), target);
            for (int i = written; i < target.Count; i++)
                processed.Rows.Add(new TableRow());

            table.OnItemDataBound(processed);
        }

        private void EmitRowGroups(Reporting.Table table, TableLayout layout, IEnumerable<TableGroup> groups, List<Scope> rows, Scope parent, List<TableGroup> pendingHeaders, List<Line> target)
        {
            foreach (TableGroup group in groups)
            {
                bool detail = group.Groupings.Count > 0 && group.Groupings.All(g => string.IsNullOrEmpty(g.Expression));
                IEnumerable<List<Scope>> instances = detail
                    ? rows.Select(r => new List<Scope> { r })
                    : Partition(group.Groupings, rows);

                foreach (List<Scope> instance in instances)
                {
                    List<TableGroup> headers = new List<TableGroup>(pendingHeaders);
                    if (group.ReportItem != null)
                        headers.Add(group);

                    if (group.ChildGroups.Count > 0)
                    {
                        EmitRowGroups(table, layout, group.ChildGroups, instance, parent, headers, target);
                        continue;
                    }

                    Scope scope = instance.FirstOrDefault() ?? parent.WithoutRow();
                    Line line = new Line();
                    foreach (TableGroup header in headers)
                        AddCellItem(line, header.ReportItem, layout.RowHeaderX[header], scope);
                    int bodyRow = layout.BodyRowOf(group);
                    for (int column = 0; column < layout.ColumnX.Count; column++)
                    {
                        TableCell cell = bodyRow < 0 ? null : table.Body.GetCell(bodyRow, column);
                        if (cell != null)
                            AddCellItem(line, cell.Item, layout.ColumnX[column], scope);
                    }
                    target.Add(line);
                }
            }
        }

        private static void AddCellItem(Line line, ReportItem item, double x, Scope scope)
        {
            TextItemBase text = item as TextItemBase;
            if (text != null)
                line.Cells.Add(new Cell(text, scope, x));
        }

        /// <summary>Axis titles, axis labels and the values of each series, a few per line.</summary>
        private static void EmitChart(Chart chart, double x, List<Line> target)
        {
            const int perLine = 6;
            ChartPlotArea plot = chart.PlotArea;
            foreach (ChartAxis axis in new ChartAxis[] { plot.XAxis, plot.YAxis, plot.YAxis2 })
                if (!string.IsNullOrEmpty(axis.AxisLabel.TextBlock.Text))
                    target.Add(Line.Literal(axis.AxisLabel.TextBlock.Text, x));

            List<string> labels = plot.XAxis.Items.Select(i => i.TextBlock.Text).ToList();
            for (int i = 0; i < labels.Count; i += perLine)
                target.Add(Line.Literal(string.Join("; ", labels.Skip(i).Take(perLine)), x));

            foreach (ChartSeries series in chart.Series)
            {
                target.Add(Line.Literal((series.Name ?? string.Empty) + ":", x));
                List<string> values = series.Items.Select(item => item.HasXValue
                    ? FormatX(plot.XAxis, item.XValue) + " " + item.YValue.ToString("G", CultureInfo.CurrentCulture)
                    : item.YValue.ToString("G", CultureInfo.CurrentCulture)).ToList();
                for (int i = 0; i < values.Count; i += perLine)
                    target.Add(Line.Literal(string.Join("; ", values.Skip(i).Take(perLine)), x));
            }
        }

        private static string FormatX(ChartXAxis axis, double x)
        {
            string format;
            switch (axis.Appearance.ValueFormat)
            {
                case ChartValueFormat.ShortDate: format = "d"; break;
                case ChartValueFormat.ShortTime: format = "t"; break;
                case ChartValueFormat.DateTime: format = "g"; break;
                default: return x.ToString("G", CultureInfo.CurrentCulture);
            }
            if (!string.IsNullOrEmpty(axis.Appearance.CustomFormat))
                format = axis.Appearance.CustomFormat;
            return DateTime.FromOADate(x).ToString(format, CultureInfo.CurrentCulture);
        }

        private static string DataErrorText(string kind, string name, Exception e)
        {
            while (e is TargetInvocationException && e.InnerException != null)
                e = e.InnerException;
            return "#ERROR: An error has occurred while processing " + kind + " '" + name + "': " + e.Message;
        }

        /// <summary>The rows of a data source, each as a scope. An ObjectDataSource's DataMember is called on its
        /// DataSource (a Type, or an object) with the Parameters matched to the method's parameters by name.</summary>
        private static List<Scope> Bind(object dataSource, Scope parent, Report report)
        {
            if (dataSource == null)
                return new List<Scope> { parent.Report == report ? parent : new Scope(report, null, false, null) };

            CalculatedFieldCollection calculated = null;
            object data = dataSource;
            ObjectDataSource objectDataSource = dataSource as ObjectDataSource;
            if (objectDataSource != null)
            {
                calculated = objectDataSource.CalculatedFields;
                data = Invoke(objectDataSource);
            }

            return Rows(data).Select(row => new Scope(report, row, true, calculated)).ToList();
        }

        private static object Invoke(ObjectDataSource source)
        {
            Type type = source.DataSource as Type ?? (source.DataSource == null ? null : source.DataSource.GetType());
            object instance = source.DataSource is Type ? null : source.DataSource;
            if (type == null)
                return null;
            if (string.IsNullOrEmpty(source.DataMember))
                return instance ?? Activator.CreateInstance(type);

            Dictionary<string, ObjectDataSourceParameter> parameters = new Dictionary<string, ObjectDataSourceParameter>(StringComparer.OrdinalIgnoreCase);
            foreach (ObjectDataSourceParameter parameter in source.Parameters)
                parameters[parameter.Name] = parameter;

            MethodInfo method = type.GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance)
                .Where(m => m.Name == source.DataMember)
                .Where(m => m.GetParameters().All(p => parameters.ContainsKey(p.Name) || p.IsOptional))
                .OrderByDescending(m => m.GetParameters().Count(p => parameters.ContainsKey(p.Name)))
                .FirstOrDefault();
            if (method != null)
            {
                object[] args = method.GetParameters()
                    .Select(p => parameters.ContainsKey(p.Name) ? ExpressionEvaluator.ConvertTo(parameters[p.Name].Value, p.ParameterType) : p.DefaultValue)
                    .ToArray();
                if (!method.IsStatic && instance == null)
                    instance = Activator.CreateInstance(type);
                return method.Invoke(method.IsStatic ? null : instance, args);
            }

            PropertyInfo property = type.GetProperty(source.DataMember);
            if (property != null)
                return property.GetValue(property.GetGetMethod().IsStatic ? null : (instance ?? Activator.CreateInstance(type)), null);

            throw new MissingMethodException(type.FullName, source.DataMember);
        }

        private static IEnumerable<object> Rows(object data)
        {
            if (data == null)
                return Enumerable.Empty<object>();
            DataSet set = data as DataSet;
            if (set != null)
                data = set.Tables.Count > 0 ? set.Tables[0] : null;
            DataTable dataTable = data as DataTable;
            if (dataTable != null)
                data = dataTable.DefaultView;
            if (data == null)
                return Enumerable.Empty<object>();
            if (data is IEnumerable && !(data is string))
                return ((IEnumerable)data).Cast<object>().ToList();
            return new[] { data };
        }
    }

    /// <summary>Horizontal positions of a table's columns and headers, and which body row each leaf row group
    /// stands for (leaves in order, one body row each).</summary>
    internal class TableLayout
    {
        private readonly Dictionary<TableGroup, int> bodyRows = new Dictionary<TableGroup, int>();

        internal TableLayout(Reporting.Table table, double x0)
        {
            RowHeaderX = new Dictionary<TableGroup, double>();
            ColumnX = new List<double>();
            ColumnHeaderLevels = new List<List<KeyValuePair<TableGroup, double>>>();

            // Row header columns stand left of the body, one per level of the row group tree that has headers.
            List<double> levelWidths = new List<double>();
            MeasureRowHeaders(table.RowGroups, 0, levelWidths);
            List<double> levelX = new List<double>();
            double x = x0;
            foreach (double width in levelWidths)
            {
                levelX.Add(x);
                x += width;
            }
            PlaceRowHeaders(table.RowGroups, 0, levelX);

            foreach (TableBodyColumn column in table.Body.Columns)
            {
                ColumnX.Add(x);
                x += column.Width.Points;
            }

            int leaf = 0;
            PlaceColumnHeaders(table.ColumnGroups, 0, ref leaf);
            int row = 0;
            NumberRowLeaves(table.RowGroups, ref row);
        }

        internal Dictionary<TableGroup, double> RowHeaderX { get; private set; }
        internal List<double> ColumnX { get; private set; }
        internal List<List<KeyValuePair<TableGroup, double>>> ColumnHeaderLevels { get; private set; }

        internal int BodyRowOf(TableGroup leaf)
        {
            int row;
            return bodyRows.TryGetValue(leaf, out row) ? row : -1;
        }

        private static void MeasureRowHeaders(IEnumerable<TableGroup> groups, int level, List<double> widths)
        {
            foreach (TableGroup group in groups)
            {
                if (group.ReportItem != null)
                {
                    while (widths.Count <= level)
                        widths.Add(0);
                    widths[level] = Math.Max(widths[level], group.ReportItem.Size.Width.Points);
                }
                MeasureRowHeaders(group.ChildGroups, level + 1, widths);
            }
        }

        private void PlaceRowHeaders(IEnumerable<TableGroup> groups, int level, List<double> levelX)
        {
            foreach (TableGroup group in groups)
            {
                if (group.ReportItem != null)
                    RowHeaderX[group] = levelX[level];
                PlaceRowHeaders(group.ChildGroups, level + 1, levelX);
            }
        }

        private void PlaceColumnHeaders(IEnumerable<TableGroup> groups, int level, ref int leaf)
        {
            foreach (TableGroup group in groups)
            {
                if (group.ReportItem != null)
                {
                    while (ColumnHeaderLevels.Count <= level)
                        ColumnHeaderLevels.Add(new List<KeyValuePair<TableGroup, double>>());
                    double x = leaf < ColumnX.Count ? ColumnX[leaf] : (ColumnX.Count > 0 ? ColumnX[ColumnX.Count - 1] : 0);
                    ColumnHeaderLevels[level].Add(new KeyValuePair<TableGroup, double>(group, x));
                }
                if (group.ChildGroups.Count == 0)
                    leaf++;
                else
                    PlaceColumnHeaders(group.ChildGroups, level + 1, ref leaf);
            }
        }

        private void NumberRowLeaves(IEnumerable<TableGroup> groups, ref int row)
        {
            foreach (TableGroup group in groups)
            {
                if (group.ChildGroups.Count == 0)
                    bodyRows[group] = row++;
                else
                    NumberRowLeaves(group.ChildGroups, ref row);
            }
        }
    }
}
