// A plain stand-in for the Telerik Reporting renderer (Telerik.Reporting.Drawing), written from the calling
// code in the report parts: measures, sizes and the style bag the report designs set. Only Unit does real work
// (conversion and arithmetic); the rest holds what the reports set so the renderer can read it.
using System;
using System.Collections.ObjectModel;
using System.Globalization;

namespace Telerik.Reporting.Drawing
{
    /// <summary>
    /// Lengths are converted through typographic points. Each unit type has a points-per-unit
    /// factor (pixels count as 0.75). The operators convert the right operand into the left
    /// operand's unit, while comparison, equality and hashing compare point values, so Unit.Inch(1)
    /// + Unit.Point(36) gives 1.5in, and new Unit(96) equals Unit.Inch(1) because both come to 72
    /// points. ToString writes the value in the invariant culture with a unit suffix. The remaining
    /// types only hold what callers set.
    /// </summary>
    public enum UnitType
    {
        Pixel,
        Point,
        Inch,
        Mm,
        Cm
    }

    /// <summary>A length with its unit. Arithmetic gives the result in the unit of the left operand.</summary>
    public struct Unit : IComparable<Unit>
    {
        private readonly double value;
        private readonly UnitType type;

        /// <summary>A length in pixels (96 per inch).</summary>
        public Unit(double value) : this(value, UnitType.Pixel) { }

        public Unit(double value, UnitType type)
        {
            this.value = value;
            this.type = type;
        }

        public double Value { get { return value; } }
        public UnitType Type { get { return type; } }

        public static Unit Cm(double value) { return new Unit(value, UnitType.Cm); }
        public static Unit Mm(double value) { return new Unit(value, UnitType.Mm); }
        public static Unit Point(double value) { return new Unit(value, UnitType.Point); }
        public static Unit Inch(double value) { return new Unit(value, UnitType.Inch); }

        private static double PointsPer(UnitType type)
        {
            switch (type)
            {
                case UnitType.Point: return 1.0;
                case UnitType.Inch: return 72.0;
                case UnitType.Mm: return 72.0 / 25.4;
                case UnitType.Cm: return 72.0 / 2.54;
                default: return 72.0 / 96.0;
            }
        }

        /// <summary>The length in typographic points (1/72 inch); the renderer lays out in points.</summary>
        internal double Points { get { return value * PointsPer(type); } }

        internal Unit To(UnitType target)
        {
            return new Unit(Points / PointsPer(target), target);
        }

        /// <summary>The sum, in this length's unit.</summary>
        public Unit Add(Unit other) { return this + other; }

        public static Unit operator +(Unit a, Unit b) { return new Unit(a.value + b.To(a.type).value, a.type); }
        public static Unit operator -(Unit a, Unit b) { return new Unit(a.value - b.To(a.type).value, a.type); }
        public static bool operator <(Unit a, Unit b) { return a.Points < b.Points; }
        public static bool operator >(Unit a, Unit b) { return a.Points > b.Points; }
        public static bool operator <=(Unit a, Unit b) { return a.Points <= b.Points; }
        public static bool operator >=(Unit a, Unit b) { return a.Points >= b.Points; }
        public static bool operator ==(Unit a, Unit b) { return a.Points == b.Points; }
        public static bool operator !=(Unit a, Unit b) { return a.Points != b.Points; }

        public int CompareTo(Unit other) { return Points.CompareTo(other.Points); }
        public override bool Equals(object obj) { return obj is Unit && this == (Unit)obj; }
        public override int GetHashCode() { return Points.GetHashCode(); }

        public override string ToString()
        {
            string suffix;
            switch (type)
            {
                case UnitType.Point: suffix = "pt"; break;
                case UnitType.Inch: suffix = "in"; break;
                case UnitType.Mm: suffix = "mm"; break;
                case UnitType.Cm: suffix = "cm"; break;
                default: suffix = "px"; break;
            }
            return value.ToString(CultureInfo.InvariantCulture) + suffix;
        }
    }

    public struct SizeU
    {
        public SizeU(Unit width, Unit height) : this()
        {
            Width = width;
            Height = height;
        }

        public Unit Width { get; set; }
        public Unit Height { get; set; }
    }

    public struct PointU
    {
        public PointU(Unit x, Unit y) : this()
        {
            X = x;
            Y = y;
        }

        public Unit X { get; set; }
        public Unit Y { get; set; }
    }

    public struct MarginsU
    {
        public MarginsU(Unit left, Unit right, Unit top, Unit bottom) : this()
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }

        public Unit Left { get; set; }
        public Unit Right { get; set; }
        public Unit Top { get; set; }
        public Unit Bottom { get; set; }
    }

    public enum BorderType
    {
        None,
        Solid,
        Dotted,
        Double,
        Inset
    }

    public enum HorizontalAlign
    {
        Left,
        Center,
        Right,
        Justify
    }

    public enum VerticalAlign
    {
        Top,
        Middle
    }

    /// <summary>The style of a report item. The renderer reads Font.Size, Font.Bold and Visible.</summary>
    public class Style
    {
        public Style()
        {
            Font = new StyleFont();
            BorderStyle = new BorderStyles();
            BorderWidth = new BorderWidths();
            BorderColor = new BorderColors();
            Padding = new StylePadding();
            Visible = true;
        }

        public StyleFont Font { get; private set; }
        public BorderStyles BorderStyle { get; private set; }
        public BorderWidths BorderWidth { get; private set; }
        public BorderColors BorderColor { get; private set; }
        public StylePadding Padding { get; private set; }
        public System.Drawing.Color BackgroundColor { get; set; }
        public System.Drawing.Color Color { get; set; }
        public System.Drawing.Color LineColor { get; set; }
        public Unit LineWidth { get; set; }
        public HorizontalAlign TextAlign { get; set; }
        public VerticalAlign VerticalAlign { get; set; }
        public bool Visible { get; set; }
    }

    public class StyleFont
    {
        public StyleFont()
        {
            Name = "Arial";
            Size = Unit.Point(10);
        }

        public string Name { get; set; }
        public Unit Size { get; set; }
        public bool Bold { get; set; }
        public bool Italic { get; set; }
        public bool Underline { get; set; }
        public bool Strikeout { get; set; }
    }

    public class BorderStyles
    {
        public BorderType Default { get; set; }
        public BorderType Left { get; set; }
        public BorderType Right { get; set; }
        public BorderType Top { get; set; }
        public BorderType Bottom { get; set; }
    }

    public class BorderWidths
    {
        public Unit Default { get; set; }
        public Unit Right { get; set; }
    }

    public class BorderColors
    {
        public System.Drawing.Color Default { get; set; }
    }

    public class StylePadding
    {
        public Unit Left { get; set; }
        public Unit Right { get; set; }
        public Unit Bottom { get; set; }
    }

    public interface ISelector
    {
    }

    /// <summary>Selects the items of a type; the stand-in keeps it in the style sheet but applies no style rules.</summary>
    public class TypeSelector : ISelector
    {
        public TypeSelector(Type type)
        {
            Type = type;
        }

        public Type Type { get; private set; }
    }

    public class StyleSelector : ISelector
    {
        public StyleSelector(string styleName)
        {
            StyleName = styleName;
        }

        public string StyleName { get; private set; }
    }

    public class StyleRule
    {
        public StyleRule()
        {
            Selectors = new SelectorCollection();
            Style = new Style();
        }

        public SelectorCollection Selectors { get; private set; }
        public Style Style { get; private set; }
    }

    public class SelectorCollection : Collection<ISelector>
    {
        public void AddRange(ISelector[] selectors)
        {
            foreach (ISelector selector in selectors)
                Add(selector);
        }
    }

    public class StyleSheet : Collection<StyleRule>
    {
        public void AddRange(StyleRule[] rules)
        {
            foreach (StyleRule rule in rules)
                Add(rule);
        }
    }
}

namespace Telerik.Reporting.Drawing.Shapes
{
    public enum LineDirection
    {
        EW
    }

    public interface IShapeType
    {
    }

    public class LineShape : IShapeType
    {
        /// <summary>
        /// The direction is dropped and not kept, unlike the library's LineShape, which stores it
        /// in its Direction property.
        /// </summary>
        public LineShape(LineDirection direction)
        {
        }
    }

    public class PolygonShape : IShapeType
    {
        /// <summary>
        /// All three arguments are ignored, unlike the library's PolygonShape, which keeps them as
        /// its Sides, StartAngle and BendFactor.
        /// </summary>
        public PolygonShape(int sides, double startAngle, int bendFactor)
        {
        }
    }
}
