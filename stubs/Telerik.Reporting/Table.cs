// A plain stand-in for the Telerik Reporting renderer (Telerik.Reporting.Table), written from the calling code in
// the report parts: a grid of body cells (SetCellContent) with column groups (header cells) and row groups
// (static, detail or grouped rows), bound to its own DataSource. ReportProcessor walks it row by row and raises
// ItemDataBound with the processed table (Processing.Table) once its rows are bound.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting
{
    public class Table : ReportItem
    {
        public Table()
        {
            Body = new TableBody();
            ColumnGroups = new TableGroupCollection();
            RowGroups = new TableGroupCollection();
            NoDataStyle = new Style();
        }

        public TableBody Body { get; private set; }
        public TableGroupCollection ColumnGroups { get; private set; }
        public TableGroupCollection RowGroups { get; private set; }
        public object DataSource { get; set; }
        public string NoDataMessage { get; set; }
        public Style NoDataStyle { get; private set; }
        public bool ColumnHeadersPrintOnEveryPage { get; set; }
        public bool RowHeadersPrintOnEveryPage { get; set; }

        /// <summary>Raised once the table is bound to its data; the sender is the Processing.Table.</summary>
        public event EventHandler ItemDataBound;

        internal void OnItemDataBound(Processing.Table processed)
        {
            EventHandler handler = ItemDataBound;
            if (handler != null)
                handler(processed, EventArgs.Empty);
        }
    }

    public class TableBody
    {
        private readonly Dictionary<long, TableCell> cells = new Dictionary<long, TableCell>();

        public TableBody()
        {
            Columns = new Collection<TableBodyColumn>();
            Rows = new Collection<TableBodyRow>();
        }

        public Collection<TableBodyColumn> Columns { get; private set; }
        public Collection<TableBodyRow> Rows { get; private set; }

        public void SetCellContent(int rowIndex, int columnIndex, ReportItem item)
        {
            SetCellContent(rowIndex, columnIndex, item, 1, 1);
        }

        public void SetCellContent(int rowIndex, int columnIndex, ReportItem item, int rowSpan, int columnSpan)
        {
            cells[Key(rowIndex, columnIndex)] = new TableCell(item);
        }

        /// <summary>The cell whose content starts at this row and column, or null.</summary>
        internal TableCell GetCell(int rowIndex, int columnIndex)
        {
            TableCell cell;
            return cells.TryGetValue(Key(rowIndex, columnIndex), out cell) ? cell : null;
        }

        private static long Key(int row, int column)
        {
            return ((long)row << 32) | (uint)column;
        }
    }

    internal class TableCell
    {
        internal TableCell(ReportItem item)
        {
            Item = item;
        }

        internal ReportItem Item { get; private set; }
    }

    public class TableBodyColumn
    {
        public TableBodyColumn(Unit width)
        {
            Width = width;
        }

        public Unit Width { get; set; }
    }

    public class TableBodyRow
    {
        public TableBodyRow(Unit height)
        {
            Height = height;
        }

        public Unit Height { get; set; }
    }

    /// <summary>A column or row group: its header cell (ReportItem), child groups and groupings. A group with
    /// no child groups stands for one body column or row, in order.</summary>
    public class TableGroup
    {
        public TableGroup()
        {
            ChildGroups = new TableGroupCollection();
            Groupings = new GroupingCollection();
        }

        public TableGroup(params Grouping[] groupings) : this()
        {
            foreach (Grouping grouping in groupings)
                Groupings.Add(grouping);
        }

        public string Name { get; set; }
        public ReportItem ReportItem { get; set; }
        public TableGroupCollection ChildGroups { get; private set; }
        public GroupingCollection Groupings { get; private set; }
    }

    public class TableGroupCollection : Collection<TableGroup>
    {
    }
}
