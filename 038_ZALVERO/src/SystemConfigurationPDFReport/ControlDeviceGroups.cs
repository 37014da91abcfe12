/*
 * Builds a landscape A4 report section: a bold, underlined "Control Device Groups" title above a
 * bordered two-column table whose body cells bind the GroupName and Interval fields. The detail
 * row group has a null grouping, so the table repeats its single body row once per data record,
 * and the bold header cells print on every page. The constructor builds the layout first and then
 * applies the requested font.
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
    /// Report section listing the control device groups.
    /// </summary>
    public class ControlDeviceGroups : Telerik.Reporting.Report
    {
        
        Telerik.Reporting.DetailSection detail;
        public Telerik.Reporting.Table tableControlDeviceGroups;
        private Telerik.Reporting.TextBox textBoxGroupName;
        private Telerik.Reporting.TextBox textBoxInterval;
        internal Telerik.Reporting.TextBox textBoxHD_GroupName;
        internal Telerik.Reporting.TextBox textBoxHD_Interval;
        public Telerik.Reporting.TextBox textBoxHD_Title;
       
        public ControlDeviceGroups() : this("Segoe UI")
        {
        }

        public ControlDeviceGroups(string font)
        {
            //
            // Required for telerik Reporting designer support
            //
            InitializeComponent();

            // This must follow InitializeComponent, since Items is empty until that method adds
            // the detail section.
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
            Telerik.Reporting.TableGroup detailTableGroup = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.Drawing.StyleRule styleRule7 = new Telerik.Reporting.Drawing.StyleRule();
            this.textBoxHD_GroupName = new Telerik.Reporting.TextBox();
            this.textBoxHD_Interval = new Telerik.Reporting.TextBox();
            this.detail = new Telerik.Reporting.DetailSection();
            this.tableControlDeviceGroups = new Telerik.Reporting.Table();
            this.textBoxGroupName = new Telerik.Reporting.TextBox();
            this.textBoxInterval = new Telerik.Reporting.TextBox();
            this.textBoxHD_Title = new Telerik.Reporting.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
           
            // 
            // textBoxHD_GroupName
            // 
            this.textBoxHD_GroupName.Name = "textBoxHD_GroupName";
            this.textBoxHD_GroupName.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(8.0819254f), Telerik.Reporting.Drawing.Unit.Cm(0.735416829f));
            this.textBoxHD_GroupName.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_GroupName.Style.Font.Bold = true;
            this.textBoxHD_GroupName.Style.Font.Name = "Segoe UI";
            this.textBoxHD_GroupName.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // textBoxHD_Interval
            // 
            this.textBoxHD_Interval.Name = "textBoxHD_Interval";
            this.textBoxHD_Interval.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(9.2420015f), Telerik.Reporting.Drawing.Unit.Cm(0.735416829f));
            this.textBoxHD_Interval.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Interval.Style.Font.Bold = true;
            this.textBoxHD_Interval.Style.Font.Name = "Segoe UI";
            this.textBoxHD_Interval.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // detail
            // 
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Cm(4D);
            this.detail.Name = "detail";
            this.detail.Style.Font.Name = "Segoe UI";
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.tableControlDeviceGroups,
            this.textBoxHD_Title});
            // 
            // tableControlDeviceGroups
            // 
            this.tableControlDeviceGroups.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(8.0819254f)));
            this.tableControlDeviceGroups.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(9.242000579833984D)));
            tableGroup.Name = "tableGroup";
            tableGroup.ReportItem = this.textBoxHD_GroupName;
            tableGroup1.Name = "tableGroup1";
            tableGroup1.ReportItem = this.textBoxHD_Interval;
            this.tableControlDeviceGroups.ColumnGroups.Add(tableGroup);
            this.tableControlDeviceGroups.ColumnGroups.Add(tableGroup1);
            this.tableControlDeviceGroups.ColumnHeadersPrintOnEveryPage = true;
            this.tableControlDeviceGroups.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBoxGroupName,
            this.textBoxInterval,
            this.textBoxHD_GroupName,
            this.textBoxHD_Interval});
            this.tableControlDeviceGroups.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.70000010728836060D)));
            this.tableControlDeviceGroups.Body.SetCellContent(0, 0, this.textBoxGroupName);
            this.tableControlDeviceGroups.Body.SetCellContent(0, 1, this.textBoxInterval);
            detailTableGroup.Groupings.Add(new Telerik.Reporting.Grouping(null));
            detailTableGroup.Name = "detailTableGroup";
            this.tableControlDeviceGroups.RowGroups.Add(detailTableGroup);
            this.tableControlDeviceGroups.RowHeadersPrintOnEveryPage = true;
            this.tableControlDeviceGroups.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.00010012308484874666D), Telerik.Reporting.Drawing.Unit.Cm(1.56448293f));
            this.tableControlDeviceGroups.Name = "tableControlDeviceGroups";
            this.tableControlDeviceGroups.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(17.3239255f), Telerik.Reporting.Drawing.Unit.Cm(1.4354169368743896));
            this.tableControlDeviceGroups.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.tableControlDeviceGroups.Style.Font.Name = "Segoe UI";
            this.tableControlDeviceGroups.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.tableControlDeviceGroups.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.tableControlDeviceGroups.ItemDataBound += new EventHandler(table1_ItemDataBound);
            // 
            // textBoxGroupName
            // 
            this.textBoxGroupName.Name = "textBoxGroupName";
            this.textBoxGroupName.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(8.0819254f), Telerik.Reporting.Drawing.Unit.Cm(0.70000010728836060D));
            this.textBoxGroupName.Value = "=Fields.GroupName";
            this.textBoxGroupName.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxGroupName.Style.Font.Name = "Segoe UI";
            this.textBoxGroupName.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // textBoxInterval
            // 
            this.textBoxInterval.Name = "textBoxInterval";
            this.textBoxInterval.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(9.2420015f), Telerik.Reporting.Drawing.Unit.Cm(0.70000010728836060D));
            this.textBoxInterval.Value = "=Fields.Interval";
            this.textBoxInterval.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxInterval.Style.Font.Name = "Segoe UI";
            this.textBoxInterval.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // textBoxHD_Title
            // 
            this.textBoxHD_Title.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0.49999993F));
            this.textBoxHD_Title.Name = "textBoxHD_Title";
            this.textBoxHD_Title.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(24.9999f                    ), Telerik.Reporting.Drawing.Unit.Cm(0.5999001860618591D));
            this.textBoxHD_Title.Value = "Control Device Groups";
            this.textBoxHD_Title.Style.Font.Bold = true;
            this.textBoxHD_Title.Style.Font.Name = "Segoe UI";
            this.textBoxHD_Title.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textBoxHD_Title.Style.Font.Underline = true;
            this.textBoxHD_Title.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            
            // 
            // ControlDeviceGroups
            // 
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.detail});
            this.Name = "ControlDeviceGroups";
            this.PageSettings.Landscape = true;
            this.PageSettings.Margins = new Telerik.Reporting.Drawing.MarginsU(Telerik.Reporting.Drawing.Unit.Mm(17D), Telerik.Reporting.Drawing.Unit.Mm(17D), Telerik.Reporting.Drawing.Unit.Mm(12D), Telerik.Reporting.Drawing.Unit.Mm(6D));
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.A4;
            this.Style.BackgroundColor = System.Drawing.Color.White;
            styleRule7.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.TextItemBase)),
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.HtmlTextBox))});
            styleRule7.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Point(2D);
            styleRule7.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Point(2D);
            this.StyleSheet.AddRange(new Telerik.Reporting.Drawing.StyleRule[] {
            styleRule7});
            this.Width = Telerik.Reporting.Drawing.Unit.Cm(25D);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
        #endregion
    }
}
