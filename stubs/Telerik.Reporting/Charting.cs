// A plain stand-in for the Telerik Reporting renderer (the Chart item, Telerik.Reporting.Charting and
// Telerik.Reporting.Charting.Styles), written from the calling code in the report parts. The chart holds its
// series, items and axis settings as the reports set them; the renderer draws no graph but writes the axis
// titles and the series values as text.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using Telerik.Reporting.Charting;
using Telerik.Reporting.Charting.Styles;

namespace Telerik.Reporting
{
    /// <summary>
    /// Chart settings are held as a tree of plain objects that each owner creates in its
    /// constructor and exposes with a private setter, so reports change them in place rather than
    /// replacing them; ChartDimensions.Margins is the exception and stays null until set. Series
    /// keep their points as ChartSeriesItem objects, and only the two-argument item constructor
    /// sets HasXValue, which tells the renderer whether an X value was given. Apart from that flag,
    /// the types only store what callers set and derive nothing.
    /// </summary>
    public class Chart : ReportItem
    {
        public Chart()
        {
            Appearance = new ChartAppearance();
            ChartTitle = new ChartTitle();
            Legend = new ChartLegend();
            PlotArea = new ChartPlotArea();
            Series = new ChartSeriesCollection();
        }

        public ChartAppearance Appearance { get; private set; }
        public ChartTitle ChartTitle { get; private set; }
        public ChartLegend Legend { get; private set; }
        public ChartPlotArea PlotArea { get; private set; }
        public ChartSeriesCollection Series { get; private set; }
        public ChartSeriesType DefaultType { get; set; }
        public bool AutoLayout { get; set; }
        public float BitmapResolution { get; set; }
        public System.Drawing.Imaging.ImageFormat ImageFormat { get; set; }
        public bool IntelligentLabelsEnabled { get; set; }
    }
}

namespace Telerik.Reporting.Charting
{
    public enum ChartSeriesType
    {
        Line,
        Point
    }

    public enum ChartYAxisType
    {
        Primary,
        Secondary
    }

    public enum ChartAxisVisibility
    {
        Auto,
        True
    }

    public enum ChartSeriesLegendDisplayMode
    {
        SeriesName,
        Nothing
    }

    public class ChartException : Exception
    {
        public ChartException(string message) : base(message) { }
    }

    public class ChartBorder
    {
        public Color Color { get; set; }
        public bool Visible { get; set; }
    }

    public class ChartAppearance
    {
        public ChartAppearance()
        {
            Border = new ChartBorder();
        }

        public ChartBorder Border { get; private set; }
    }

    public class VisibleAppearance
    {
        public bool Visible { get; set; }
    }

    public class ChartTitle
    {
        public ChartTitle()
        {
            Appearance = new VisibleAppearance();
        }

        public VisibleAppearance Appearance { get; private set; }
        public bool Visible { get; set; }
    }

    public class ItemMarkerAppearance
    {
        public ItemMarkerAppearance()
        {
            Border = new ChartBorder();
        }

        public ChartBorder Border { get; private set; }
    }

    public class LegendAppearance
    {
        public LegendAppearance()
        {
            ItemMarkerAppearance = new ItemMarkerAppearance();
        }

        public ItemMarkerAppearance ItemMarkerAppearance { get; private set; }
    }

    public class ChartLegend
    {
        public ChartLegend()
        {
            Appearance = new LegendAppearance();
        }

        public LegendAppearance Appearance { get; private set; }
    }

    public class TextProperties
    {
        public Color Color { get; set; }
    }

    public class TextAppearance
    {
        public TextAppearance()
        {
            TextProperties = new TextProperties();
        }

        public TextProperties TextProperties { get; private set; }
    }

    public class TextBlock
    {
        public TextBlock()
        {
            Appearance = new TextAppearance();
            Text = string.Empty;
        }

        public TextAppearance Appearance { get; private set; }
        public string Text { get; set; }
    }

    public class ChartDimensions
    {
        public ChartMargins Margins { get; set; }
    }

    public class FillStyle
    {
        public FillType FillType { get; set; }
        public Color MainColor { get; set; }
        public Color SecondColor { get; set; }
    }

    public class PlotAreaAppearance
    {
        public PlotAreaAppearance()
        {
            Border = new ChartBorder();
            Dimensions = new ChartDimensions();
            FillStyle = new FillStyle();
        }

        public ChartBorder Border { get; private set; }
        public ChartDimensions Dimensions { get; private set; }
        public FillStyle FillStyle { get; private set; }
    }

    public class ChartDataTable
    {
        public ChartDataTable()
        {
            Appearance = new ChartAppearance();
        }

        public ChartAppearance Appearance { get; private set; }
    }

    public class ChartEmptySeriesMessage
    {
        public ChartEmptySeriesMessage()
        {
            Appearance = new VisibleAppearance();
        }

        public VisibleAppearance Appearance { get; private set; }
        public bool Visible { get; set; }
    }

    /// <summary>A shaded band of the plot area between two X and/or Y values.</summary>
    public class ChartMarkedZone
    {
        public double ValueStartX { get; set; }
        public double ValueEndX { get; set; }
        public double ValueStartY { get; set; }
        public double ValueEndY { get; set; }
    }

    public class ChartPlotArea
    {
        public ChartPlotArea()
        {
            Appearance = new PlotAreaAppearance();
            DataTable = new ChartDataTable();
            EmptySeriesMessage = new ChartEmptySeriesMessage();
            XAxis = new ChartXAxis();
            YAxis = new ChartYAxis();
            YAxis2 = new ChartYAxis();
            MarkedZones = new Collection<ChartMarkedZone>();
        }

        public PlotAreaAppearance Appearance { get; private set; }
        public ChartDataTable DataTable { get; private set; }
        public ChartEmptySeriesMessage EmptySeriesMessage { get; private set; }
        public ChartXAxis XAxis { get; private set; }
        public ChartYAxis YAxis { get; private set; }
        public ChartYAxis YAxis2 { get; private set; }
        public Collection<ChartMarkedZone> MarkedZones { get; private set; }
    }

    public class TickAppearance
    {
        public Color Color { get; set; }
        public bool Visible { get; set; }
    }

    public class AxisAppearance
    {
        public AxisAppearance()
        {
            MajorGridLines = new TickAppearance();
            MajorTick = new TickAppearance();
            MinorTick = new TickAppearance();
            TextAppearance = new TextAppearance();
        }

        public TickAppearance MajorGridLines { get; private set; }
        public TickAppearance MajorTick { get; private set; }
        public TickAppearance MinorTick { get; private set; }
        public TextAppearance TextAppearance { get; private set; }
        /// <summary>How axis values print; the renderer uses it for the X values of series items.</summary>
        public ChartValueFormat ValueFormat { get; set; }
        public string CustomFormat { get; set; }
    }

    public class AxisLabelAppearance
    {
        public float RotationAngle { get; set; }
        public bool Visible { get; set; }
    }

    public class ChartAxisLabel
    {
        public ChartAxisLabel()
        {
            Appearance = new AxisLabelAppearance();
            TextBlock = new TextBlock();
        }

        public AxisLabelAppearance Appearance { get; private set; }
        public TextBlock TextBlock { get; private set; }
        public bool Visible { get; set; }
    }

    /// <summary>A label on an axis.</summary>
    public class ChartAxisItem
    {
        public ChartAxisItem(string text)
        {
            TextBlock = new TextBlock();
            TextBlock.Text = text;
        }

        public TextBlock TextBlock { get; private set; }
    }

    public abstract class ChartAxis
    {
        protected ChartAxis()
        {
            Appearance = new AxisAppearance();
            AxisLabel = new ChartAxisLabel();
            Items = new Collection<ChartAxisItem>();
            AutoScale = true;
        }

        public AxisAppearance Appearance { get; private set; }
        public ChartAxisLabel AxisLabel { get; private set; }
        public Collection<ChartAxisItem> Items { get; private set; }
        public bool AutoScale { get; set; }
        public bool IsZeroBased { get; set; }
        public double MinValue { get; set; }
        public double MaxValue { get; set; }
        public double Step { get; set; }
        public ChartAxisVisibility Visible { get; set; }

        public void AddItem(string text)
        {
            Items.Add(new ChartAxisItem(text));
        }
    }

    public class ChartXAxis : ChartAxis
    {
        public ChartAxisLayoutMode LayoutMode { get; set; }
        public int LabelStep { get; set; }
    }

    public class ScaleBreakLine
    {
        public Color Color { get; set; }
    }

    public class ScaleBreaks
    {
        public ScaleBreaks()
        {
            Line = new ScaleBreakLine();
        }

        public ScaleBreakLine Line { get; private set; }
    }

    public class ChartYAxis : ChartAxis
    {
        public ChartYAxis()
        {
            ScaleBreaks = new ScaleBreaks();
        }

        public ScaleBreaks ScaleBreaks { get; private set; }
    }

    public class LineSeriesAppearance
    {
        public Color Color { get; set; }
        public float Width { get; set; }
    }

    public class SeriesAppearance
    {
        public SeriesAppearance()
        {
            LineSeriesAppearance = new LineSeriesAppearance();
        }

        public LineSeriesAppearance LineSeriesAppearance { get; private set; }
        public ChartSeriesLegendDisplayMode LegendDisplayMode { get; set; }
        public bool ShowLabels { get; set; }
        public bool ShowLabelConnectors { get; set; }
    }

    public class LabelConnectorStyle
    {
        public Color Color { get; set; }
        public LineCap StartCap { get; set; }
        public LineCap EndCap { get; set; }
    }

    public class LabelAppearance
    {
        public LabelAppearance()
        {
            LabelConnectorStyle = new LabelConnectorStyle();
        }

        public LabelConnectorStyle LabelConnectorStyle { get; private set; }
        public int Distance { get; set; }
    }

    public class SeriesItemLabel
    {
        public SeriesItemLabel()
        {
            TextBlock = new TextBlock();
            Appearance = new LabelAppearance();
            Visible = true;
        }

        public TextBlock TextBlock { get; private set; }
        public LabelAppearance Appearance { get; private set; }
        public bool Visible { get; set; }
    }

    /// <summary>One point of a series: a Y value, with an X value where the chart plots against X.</summary>
    public class ChartSeriesItem
    {
        public ChartSeriesItem(double y)
        {
            YValue = y;
            Label = new SeriesItemLabel();
        }

        public ChartSeriesItem(double x, double y) : this(y)
        {
            XValue = x;
            HasXValue = true;
        }

        public double XValue { get; set; }
        public double YValue { get; set; }
        public SeriesItemLabel Label { get; private set; }
        internal bool HasXValue { get; private set; }
    }

    public class ChartSeries
    {
        public ChartSeries()
        {
            Appearance = new SeriesAppearance();
            Items = new Collection<ChartSeriesItem>();
        }

        public ChartSeries(string name, ChartSeriesType type) : this()
        {
            Name = name;
            Type = type;
        }

        public string Name { get; set; }
        public ChartSeriesType Type { get; set; }
        public SeriesAppearance Appearance { get; private set; }
        public ChartYAxisType YAxisType { get; set; }
        public Collection<ChartSeriesItem> Items { get; private set; }

        public void AddItem(ChartSeriesItem item)
        {
            Items.Add(item);
        }

        public void AddItem(double value)
        {
            Items.Add(new ChartSeriesItem(value));
        }

        public void Clear()
        {
            Items.Clear();
        }
    }

    public class ChartSeriesCollection : Collection<ChartSeries>
    {
    }
}

namespace Telerik.Reporting.Charting.Styles
{
    public enum UnitType
    {
        Pixel,
        Percentage
    }

    public struct Unit
    {
        public Unit(double value, UnitType type) : this()
        {
            Value = value;
            Type = type;
        }

        public double Value { get; private set; }
        public UnitType Type { get; private set; }
    }

    public class ChartMargins
    {
        public Unit Top { get; set; }
        public Unit Bottom { get; set; }
        public Unit Left { get; set; }
        public Unit Right { get; set; }
    }

    public enum ChartValueFormat
    {
        General,
        ShortDate,
        ShortTime,
        DateTime
    }

    public enum ChartAxisLayoutMode
    {
        Normal
    }

    public enum FillType
    {
        Solid
    }
}
