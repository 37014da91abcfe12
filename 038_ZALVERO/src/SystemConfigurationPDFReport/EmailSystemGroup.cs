/*
 * Builds a landscape A4 Telerik report with a title, a three-column table of GroupName,
 * EmailSubject and SystemEvents fields, and a one-column Contacts table. Each table repeats one
 * row per data record under headers that print on every page.
 */
using ZALVERO.ReportInterface;
using System;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace ZALVERO.SystemConfigurationPDFReport
{
    public class EmailSystemGroup : Telerik.Reporting.Report
    {
        private DetailSection detail;
        private TextBox textBoxGroupName;
        private TextBox textBoxEmailSubject;
        private TextBox textBoxSystemEvents;
        internal TextBox textBoxHD_GroupName;
        internal TextBox textBoxHD_EmailSubject;
        internal TextBox textBoxHD_SystemEvents;
        public TextBox textBoxHD_Title;
        public Table tableEmailSystemGroup;
        public Table tableContacts;
        internal TextBox textBoxContacts;
        internal TextBox textBoxHD_Contacts;

        public EmailSystemGroup() : this("Segoe UI")
        {

        }

        public EmailSystemGroup(string font)
        {
            //
            // Required for telerik Reporting designer support
            //
            InitializeComponent();
            // This must follow InitializeComponent, because Items holds no detail section to
            // restyle until then.
            FontHelper.ApplyFont(Items, font);
        }

        /// <summary>
        /// Both tables raise this handler on ItemDataBound, and it changes nothing.
        /// </summary>
        private void table1_ItemDataBound(object sender, EventArgs e)
        {

        }

        private void InitializeComponent()
        {
            TableGroup tableGroup1 = new TableGroup();
            TableGroup tableGroup2 = new TableGroup();
            TableGroup tableGroup3 = new TableGroup();
            TableGroup detailTableGroup = new TableGroup();
            TableGroup tableGroup4 = new TableGroup();
            TableGroup detailTableGroup1 = new TableGroup();
            Telerik.Reporting.Drawing.StyleRule styleRule1 = new Telerik.Reporting.Drawing.StyleRule();
            this.textBoxHD_GroupName = new Telerik.Reporting.TextBox();
            this.textBoxHD_EmailSubject = new Telerik.Reporting.TextBox();
            this.textBoxHD_SystemEvents = new Telerik.Reporting.TextBox();
            this.textBoxHD_Contacts = new Telerik.Reporting.TextBox();
            this.detail = new Telerik.Reporting.DetailSection();
            this.tableEmailSystemGroup = new Telerik.Reporting.Table();
            this.textBoxGroupName = new Telerik.Reporting.TextBox();
            this.textBoxEmailSubject = new Telerik.Reporting.TextBox();
            this.textBoxSystemEvents = new Telerik.Reporting.TextBox();
            this.textBoxHD_Title = new Telerik.Reporting.TextBox();
            this.tableContacts = new Telerik.Reporting.Table();
            this.textBoxContacts = new Telerik.Reporting.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // textBoxHD_GroupName
            // 
            this.textBoxHD_GroupName.Name = "textBoxHD_GroupName";
            this.textBoxHD_GroupName.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(8.736029624938965D), Telerik.Reporting.Drawing.Unit.Cm(1.0000005960464478D));
            this.textBoxHD_GroupName.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_GroupName.Style.Font.Bold = true;
            this.textBoxHD_GroupName.Style.Font.Name = "Segoe UI";
            this.textBoxHD_GroupName.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // textBoxHD_EmailSubject
            // 
            this.textBoxHD_EmailSubject.Name = "textBoxHD_EmailSubject";
            this.textBoxHD_EmailSubject.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(8.020829200744629D), Telerik.Reporting.Drawing.Unit.Cm(1.0000005960464478D));
            this.textBoxHD_EmailSubject.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_EmailSubject.Style.Font.Bold = true;
            this.textBoxHD_EmailSubject.Style.Font.Name = "Segoe UI";
            this.textBoxHD_EmailSubject.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_EmailSubject.StyleName = "";
            // 
            // textBoxHD_SystemEvents
            // 
            this.textBoxHD_SystemEvents.Name = "textBoxHD_SystemEvents";
            this.textBoxHD_SystemEvents.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(8.244169235229492D), Telerik.Reporting.Drawing.Unit.Cm(1.0000005960464478D));
            this.textBoxHD_SystemEvents.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_SystemEvents.Style.Font.Bold = true;
            this.textBoxHD_SystemEvents.Style.Font.Name = "Segoe UI";
            this.textBoxHD_SystemEvents.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_SystemEvents.StyleName = "";
            // 
            // textBoxHD_Contacts
            // 
            this.textBoxHD_Contacts.Name = "textBoxHD_Contacts";
            this.textBoxHD_Contacts.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(8.720417976379395D), Telerik.Reporting.Drawing.Unit.Cm(1.0000005960464478D));
            this.textBoxHD_Contacts.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Contacts.Style.Font.Bold = true;
            this.textBoxHD_Contacts.Style.Font.Name = "Segoe UI";
            this.textBoxHD_Contacts.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Contacts.Value = "Contacts";
            // 
            // detail
            // 
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Cm(6.000000476837158D);
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.tableEmailSystemGroup,
            this.textBoxHD_Title,
            this.tableContacts});
            this.detail.Name = "detail";
            this.detail.Style.Font.Name = "Segoe UI";
            // 
            // tableEmailSystemGroup
            // 
            this.tableEmailSystemGroup.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(8.736029624938965D)));
            this.tableEmailSystemGroup.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(8.020827293395996D)));
            this.tableEmailSystemGroup.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(8.244169235229492D)));
            this.tableEmailSystemGroup.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D)));
            this.tableEmailSystemGroup.Body.SetCellContent(0, 0, this.textBoxGroupName);
            this.tableEmailSystemGroup.Body.SetCellContent(0, 1, this.textBoxEmailSubject);
            this.tableEmailSystemGroup.Body.SetCellContent(0, 2, this.textBoxSystemEvents);
            tableGroup1.Name = "tableGroup";
            tableGroup1.ReportItem = this.textBoxHD_GroupName;
            tableGroup2.Name = "group";
            tableGroup2.ReportItem = this.textBoxHD_EmailSubject;
            tableGroup3.Name = "group1";
            tableGroup3.ReportItem = this.textBoxHD_SystemEvents;
            this.tableEmailSystemGroup.ColumnGroups.Add(tableGroup1);
            this.tableEmailSystemGroup.ColumnGroups.Add(tableGroup2);
            this.tableEmailSystemGroup.ColumnGroups.Add(tableGroup3);
            this.tableEmailSystemGroup.ColumnHeadersPrintOnEveryPage = true;
            this.tableEmailSystemGroup.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBoxGroupName,
            this.textBoxEmailSubject,
            this.textBoxSystemEvents,
            this.textBoxHD_GroupName,
            this.textBoxHD_EmailSubject,
            this.textBoxHD_SystemEvents});
            this.tableEmailSystemGroup.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(1.2998995780944824D));
            this.tableEmailSystemGroup.Name = "tableEmailSystemGroup";
            detailTableGroup.Groupings.Add(new Telerik.Reporting.Grouping(null));
            detailTableGroup.Name = "detailTableGroup";
            this.tableEmailSystemGroup.RowGroups.Add(detailTableGroup);
            this.tableEmailSystemGroup.RowHeadersPrintOnEveryPage = true;
            this.tableEmailSystemGroup.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(25.001028060913086D), Telerik.Reporting.Drawing.Unit.Cm(1.700000524520874D));
            this.tableEmailSystemGroup.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.tableEmailSystemGroup.Style.Font.Name = "Segoe UI";
            this.tableEmailSystemGroup.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.tableEmailSystemGroup.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.tableEmailSystemGroup.ItemDataBound += new System.EventHandler(this.table1_ItemDataBound);
            // 
            // textBoxGroupName
            // 
            this.textBoxGroupName.Name = "textBoxGroupName";
            this.textBoxGroupName.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(8.736029624938965D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxGroupName.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxGroupName.Style.Font.Name = "Segoe UI";
            this.textBoxGroupName.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxGroupName.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxGroupName.Value = "=Fields.GroupName";
            // 
            // textBoxEmailSubject
            // 
            this.textBoxEmailSubject.Name = "textBoxEmailSubject";
            this.textBoxEmailSubject.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(8.020829200744629D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxEmailSubject.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxEmailSubject.Style.Font.Name = "Segoe UI";
            this.textBoxEmailSubject.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxEmailSubject.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxEmailSubject.StyleName = "";
            this.textBoxEmailSubject.Value = "=Fields.EmailSubject";
            // 
            // textBoxSystemEvents
            // 
            this.textBoxSystemEvents.Name = "textBoxSystemEvents";
            this.textBoxSystemEvents.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(8.244169235229492D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxSystemEvents.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxSystemEvents.Style.Font.Name = "Segoe UI";
            this.textBoxSystemEvents.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxSystemEvents.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxSystemEvents.StyleName = "";
            this.textBoxSystemEvents.Value = "=Fields.SystemEvents";
            // 
            // textBoxHD_Title
            // 
            this.textBoxHD_Title.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0.49999985098838806D));
            this.textBoxHD_Title.Name = "textBoxHD_Title";
            this.textBoxHD_Title.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(25.009078979492188D), Telerik.Reporting.Drawing.Unit.Cm(0.5999001860618591D));
            this.textBoxHD_Title.Style.Font.Bold = true;
            this.textBoxHD_Title.Style.Font.Name = "Segoe UI";
            this.textBoxHD_Title.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textBoxHD_Title.Style.Font.Underline = true;
            this.textBoxHD_Title.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxHD_Title.Value = "Email System Group";
            // 
            // tableContacts
            // 
            this.tableContacts.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(8.720417976379395D)));
            this.tableContacts.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D)));
            this.tableContacts.Body.SetCellContent(0, 0, this.textBoxContacts);
            tableGroup4.Name = "group1";
            tableGroup4.ReportItem = this.textBoxHD_Contacts;
            this.tableContacts.ColumnGroups.Add(tableGroup4);
            this.tableContacts.ColumnHeadersPrintOnEveryPage = true;
            this.tableContacts.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBoxContacts,
            this.textBoxHD_Contacts});
            this.tableContacts.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.00010012308484874666D), Telerik.Reporting.Drawing.Unit.Cm(3.299999952316284D));
            this.tableContacts.Name = "tableContacts";
            detailTableGroup1.Groupings.Add(new Telerik.Reporting.Grouping(null));
            detailTableGroup1.Name = "detailTableGroup";
            this.tableContacts.RowGroups.Add(detailTableGroup1);
            this.tableContacts.RowHeadersPrintOnEveryPage = true;
            this.tableContacts.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(8.720417976379395D), Telerik.Reporting.Drawing.Unit.Cm(1.7000006437301636D));
            this.tableContacts.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.tableContacts.Style.Font.Name = "Segoe UI";
            this.tableContacts.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.tableContacts.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.tableContacts.ItemDataBound += new System.EventHandler(this.table1_ItemDataBound);
            // 
            // textBoxContacts
            // 
            this.textBoxContacts.Name = "textBoxContacts";
            this.textBoxContacts.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(8.720417976379395D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxContacts.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxContacts.Style.Font.Name = "Segoe UI";
            this.textBoxContacts.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxContacts.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxContacts.Value = "=Fields.Contacts";
            // 
            // EmailSystemGroup
            // 
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.detail});
            this.Name = "EmailSystemGroup";
            this.PageSettings.Landscape = true;
            this.PageSettings.Margins = new Telerik.Reporting.Drawing.MarginsU(Telerik.Reporting.Drawing.Unit.Mm(17D), Telerik.Reporting.Drawing.Unit.Mm(17D), Telerik.Reporting.Drawing.Unit.Mm(12D), Telerik.Reporting.Drawing.Unit.Mm(6D));
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.A4;
            this.Style.BackgroundColor = System.Drawing.Color.White;
            styleRule1.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.TextItemBase)),
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.HtmlTextBox))});
            styleRule1.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Point(2D);
            styleRule1.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Point(2D);
            this.StyleSheet.AddRange(new Telerik.Reporting.Drawing.StyleRule[] {
            styleRule1});
            this.Width = Telerik.Reporting.Drawing.Unit.Cm(25.100000381469727D);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
    }
}
