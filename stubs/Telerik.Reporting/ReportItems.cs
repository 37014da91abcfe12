// A plain stand-in for the Telerik Reporting renderer (Telerik.Reporting), written from the calling code in the
// report parts: the report definition objects the report designs build. They hold what the designs set;
// ReportProcessor (Processing.cs) walks them. Real work here: the item collections with their name indexer;
// Table.cs has Table.Body.SetCellContent and the ItemDataBound event.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Telerik.Reporting.Drawing;
using Telerik.Reporting.Drawing.Shapes;

// The report parts name these namespaces in using directives but use none of their types; each holds one
// internal marker type so that the namespace exists.
namespace Telerik.Reporting.Barcodes { internal static class NamespaceMarker { } }
namespace Telerik.Reporting.Styles { internal static class NamespaceMarker { } }
namespace Telerik.Reporting.Drawing.DataVisualization { internal static class NamespaceMarker { } }

namespace Telerik.Reporting
{
    [Flags]
    public enum AnchoringStyles
    {
        None = 0,
        Top = 1,
        Bottom = 2,
        Left = 4,
        Right = 8
    }

    public enum DockingStyle
    {
        None,
        Top
    }

    public enum PageBreak
    {
        None,
        Before,
        After,
        BeforeAndAfter
    }

    public interface IAction
    {
    }

    /// <summary>Base of every definition object: a name, a style and child items.</summary>
    public abstract class ReportItemBase
    {
        protected ReportItemBase()
        {
            Items = new ItemCollection();
            Style = new Style();
            Visible = true;
        }

        public string Name { get; set; }
        public string StyleName { get; set; }
        public Style Style { get; private set; }
        public bool Visible { get; set; }
        public ItemCollection Items { get; private set; }
        /// <summary>An interactive action (drill-down, navigation); the designs only clear it.</summary>
        public IAction Action { get; set; }

        /// <summary>The child items, found by name with the string indexer.</summary>
        public class ItemCollection : Collection<ReportItemBase>
        {
            /// <summary>The child item with this name, or null.</summary>
            public ReportItemBase this[string name]
            {
                get { return this.FirstOrDefault(i => i.Name == name); }
            }

            public void AddRange(ReportItemBase[] items)
            {
                foreach (ReportItemBase item in items)
                    Add(item);
            }
        }
    }

    /// <summary>An item placed in a section: location, size and data bindings.</summary>
    public abstract class ReportItem : ReportItemBase
    {
        protected ReportItem()
        {
            Bindings = new BindingCollection();
        }

        public PointU Location { get; set; }
        public SizeU Size { get; set; }
        public AnchoringStyles Anchoring { get; set; }
        public DockingStyle Docking { get; set; }
        public bool KeepTogether { get; set; }
        public BindingCollection Bindings { get; private set; }

        public Unit Width
        {
            get { return Size.Width; }
            set { Size = new SizeU(value, Size.Height); }
        }

        public Unit Height
        {
            get { return Size.Height; }
            set { Size = new SizeU(Size.Width, value); }
        }
    }

    /// <summary>Sets an item property from an expression when the item is processed.</summary>
    public class Binding
    {
        public Binding(string propertyPath, string expression)
        {
            PropertyPath = propertyPath;
            Expression = expression;
        }

        public string PropertyPath { get; set; }
        public string Expression { get; set; }
    }

    public class BindingCollection : Collection<Binding>
    {
    }

    public abstract class TextItemBase : ReportItem
    {
        protected TextItemBase()
        {
            Value = string.Empty;
            Multiline = true;
        }

        /// <summary>Literal text, or an expression starting with '='.</summary>
        public string Value { get; set; }
        public bool Multiline { get; set; }
        public bool CanGrow { get; set; }
        public bool CanShrink { get; set; }
        public bool TextWrap { get; set; }
    }

    public class TextBox : TextItemBase
    {
    }

    /// <summary>Text with HTML markup; the renderer writes it without its tags.</summary>
    public class HtmlTextBox : TextItemBase
    {
    }

    public class PictureBox : ReportItem
    {
        public object Value { get; set; }
        public string MimeType { get; set; }
    }

    public class Shape : ReportItem
    {
        public IShapeType ShapeType { get; set; }
    }

    public class Panel : ReportItem
    {
    }

    public class SubReport : ReportItem
    {
        public ReportSource ReportSource { get; set; }
    }

    /// <summary>A band of a report: headers, footers and the detail section.</summary>
    public abstract class SectionBase : ReportItemBase
    {
        public Unit Height { get; set; }
        public PageBreak PageBreak { get; set; }
        public bool KeepTogether { get; set; }
    }

    public class DetailSection : SectionBase { }
    public class PageHeaderSection : SectionBase { }
    public class PageFooterSection : SectionBase { }
    public class ReportHeaderSection : SectionBase { }
    public class ReportFooterSection : SectionBase { }

    public class GroupHeaderSection : SectionBase
    {
        public bool PrintOnEveryPage { get; set; }
    }

    public class GroupFooterSection : SectionBase { }

    /// <summary>A grouping expression; null (or empty) marks the detail group, one instance per data row.</summary>
    public class Grouping
    {
        public Grouping(string expression)
        {
            Expression = expression;
        }

        public string Expression { get; set; }
    }

    public class GroupingCollection : Collection<Grouping>
    {
    }

    /// <summary>A report group: header and footer sections around the rows that share the grouping value.</summary>
    public class Group
    {
        public Group()
        {
            Groupings = new GroupingCollection();
        }

        public string Name { get; set; }
        public GroupHeaderSection GroupHeader { get; set; }
        public GroupFooterSection GroupFooter { get; set; }
        public GroupingCollection Groupings { get; private set; }
    }

    public class GroupCollection : Collection<Group>
    {
        public void AddRange(Group[] groups)
        {
            foreach (Group group in groups)
                Add(group);
        }
    }

    public class ReportParameter
    {
        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class ReportParameterCollection : Collection<ReportParameter>
    {
        public ReportParameter this[string name]
        {
            get { return this.FirstOrDefault(p => p.Name == name); }
        }
    }

    public class PageSettings
    {
        public PageSettings()
        {
            PaperKind = System.Drawing.Printing.PaperKind.A4;
            Margins = new MarginsU(Unit.Cm(1), Unit.Cm(1), Unit.Cm(1), Unit.Cm(1));
        }

        public bool Landscape { get; set; }
        public MarginsU Margins { get; set; }
        public System.Drawing.Printing.PaperKind PaperKind { get; set; }
    }

    /// <summary>What an InstanceReportSource can hold: a Report or a ReportBook.</summary>
    public interface IReportDocument
    {
    }

    /// <summary>A report definition: sections in Items, groups, parameters and its data source.</summary>
    public class Report : ReportItemBase, IReportDocument, ISupportInitialize
    {
        public Report()
        {
            Groups = new GroupCollection();
            ReportParameters = new ReportParameterCollection();
            PageSettings = new PageSettings();
            StyleSheet = new StyleSheet();
        }

        public GroupCollection Groups { get; private set; }
        public ReportParameterCollection ReportParameters { get; private set; }
        public PageSettings PageSettings { get; private set; }
        public StyleSheet StyleSheet { get; private set; }
        public Unit Width { get; set; }
        public object DataSource { get; set; }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>Several reports rendered one after another into one document.</summary>
    public class ReportBook : IReportDocument
    {
        public ReportBook()
        {
            Reports = new List<Report>();
        }

        public IList<Report> Reports { get; private set; }
    }

    public abstract class ReportSource
    {
    }

    public class InstanceReportSource : ReportSource
    {
        public IReportDocument ReportDocument { get; set; }
    }

    /// <summary>Rows got by calling DataMember of the DataSource type with the Parameters, matched by name.</summary>
    public class ObjectDataSource
    {
        public ObjectDataSource()
        {
            Parameters = new ObjectDataSourceParameterCollection();
            CalculatedFields = new CalculatedFieldCollection();
        }

        /// <summary>A Type whose DataMember is called, or an object whose DataMember is called or read.</summary>
        public object DataSource { get; set; }
        public string DataMember { get; set; }
        public ObjectDataSourceParameterCollection Parameters { get; private set; }
        public CalculatedFieldCollection CalculatedFields { get; private set; }
    }

    public class ObjectDataSourceParameter
    {
        public ObjectDataSourceParameter(string name, Type type, object value)
        {
            Name = name;
            Type = type;
            Value = value;
        }

        public string Name { get; set; }
        public Type Type { get; set; }
        public object Value { get; set; }
    }

    public class ObjectDataSourceParameterCollection : Collection<ObjectDataSourceParameter>
    {
    }

    /// <summary>A field computed from an expression over the other fields of the row.</summary>
    public class CalculatedField
    {
        public CalculatedField(string name, Type dataType, string expression)
        {
            Name = name;
            DataType = dataType;
            Expression = expression;
        }

        public string Name { get; set; }
        public Type DataType { get; set; }
        public string Expression { get; set; }
    }

    public class CalculatedFieldCollection : Collection<CalculatedField>
    {
    }
}
