/*
 * Builds a landscape A4 report with a centered title, a two-column table bound to GroupName and
 * EmailSubject, and a separate one-column table bound to Contacts, all inside one detail section.
 * The constructor first builds every item, then passes them with the chosen font to
 * FontHelper.ApplyFont.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace ZALVERO.SystemConfigurationPDFReport
{
    /// <summary>
    /// Report section listing the email heartbeat groups and their contacts.
    /// </summary>
    public class EmailHeartbeatGroup : Telerik.Reporting.Report
    {
        /// <summary>
        /// Falls back to "Segoe UI", the same font the designer sets on each item.
        /// </summary>
        public EmailHeartbeatGroup() : this("Segoe UI")
        {
        }
        public EmailHeartbeatGroup(string font)
        {
            InitializeComponent();
            ZALVERO.ReportInterface.FontHelper.ApplyFont(this.Items, font);
        }

        private void table1_ItemDataBound(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Neither table gets a data source here, and both repeat their header rows on every page.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.Reporting.TableGroup tableGroup = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group1 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup detailTableGroup = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup detailTableGroup1 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.Drawing.StyleRule styleRule1 = new Telerik.Reporting.Drawing.StyleRule();
            this.textBoxHD_GroupName = new Telerik.Reporting.TextBox();
            this.textBoxHD_EmailSubject = new Telerik.Reporting.TextBox();
            this.textBoxHD_Contacts = new Telerik.Reporting.TextBox();
            this.detail = new Telerik.Reporting.DetailSection();
            this.textBoxHD_Title = new Telerik.Reporting.TextBox();
            this.tableEmailHeartbeatGroup = new Telerik.Reporting.Table();
            this.textBoxGroupName = new Telerik.Reporting.TextBox();
            this.textBoxEmailSubject = new Telerik.Reporting.TextBox();
            this.tableContacts = new Telerik.Reporting.Table();
            this.textBoxContacts = new Telerik.Reporting.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // textBoxHD_GroupName
            // 
            this.textBoxHD_GroupName.Name = "textBoxHD_GroupName";
            this.textBoxHD_GroupName.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(9.9531202316284179D), Telerik.Reporting.Drawing.Unit.Cm(1.0000005960464478D));
            this.textBoxHD_GroupName.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_GroupName.Style.Font.Bold = true;
            this.textBoxHD_GroupName.Style.Font.Name = "Segoe UI";
            this.textBoxHD_GroupName.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // textBoxHD_EmailSubject
            // 
            this.textBoxHD_EmailSubject.Name = "textBoxHD_EmailSubject";
            this.textBoxHD_EmailSubject.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(11.486870765686035D), Telerik.Reporting.Drawing.Unit.Cm(1.0000005960464478D));
            this.textBoxHD_EmailSubject.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_EmailSubject.Style.Font.Bold = true;
            this.textBoxHD_EmailSubject.Style.Font.Name = "Segoe UI";
            this.textBoxHD_EmailSubject.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_EmailSubject.StyleName = "";
            // 
            // textBoxHD_Contacts
            // 
            this.textBoxHD_Contacts.Name = "textBoxHD_Contacts";
            this.textBoxHD_Contacts.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(9.9639596939086914D), Telerik.Reporting.Drawing.Unit.Cm(1.0000005960464478D));
            this.textBoxHD_Contacts.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Contacts.Style.Font.Bold = true;
            this.textBoxHD_Contacts.Style.Font.Name = "Segoe UI";
            this.textBoxHD_Contacts.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Contacts.Value = "Contacts";
            // 
            // detail
            // 
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Cm(6.0000004768371582D);
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBoxHD_Title,
            this.tableEmailHeartbeatGroup,
            this.tableContacts});
            this.detail.Name = "detail";
            this.detail.Style.Font.Name = "Segoe UI";
            // 
            // textBoxHD_Title
            // 
            this.textBoxHD_Title.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0.49999994039535522D));
            this.textBoxHD_Title.Name = "textBoxHD_Title";
            this.textBoxHD_Title.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(25D), Telerik.Reporting.Drawing.Unit.Cm(0.5999001860618591D));
            this.textBoxHD_Title.Style.Font.Bold = true;
            this.textBoxHD_Title.Style.Font.Name = "Segoe UI";
            this.textBoxHD_Title.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textBoxHD_Title.Style.Font.Underline = true;
            this.textBoxHD_Title.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxHD_Title.Value = "Email Heartbeat Group ";
            // 
            // tableEmailHeartbeatGroup
            // 
            this.tableEmailHeartbeatGroup.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(9.9531230926513672D)));
            this.tableEmailHeartbeatGroup.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(11.486870765686035D)));
            this.tableEmailHeartbeatGroup.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907105D)));
            this.tableEmailHeartbeatGroup.Body.SetCellContent(0, 0, this.textBoxGroupName);
            this.tableEmailHeartbeatGroup.Body.SetCellContent(0, 1, this.textBoxEmailSubject);
            tableGroup.Name = "tableGroup";
            tableGroup.ReportItem = this.textBoxHD_GroupName;
            group.Name = "group";
            group.ReportItem = this.textBoxHD_EmailSubject;
            this.tableEmailHeartbeatGroup.ColumnGroups.Add(tableGroup);
            this.tableEmailHeartbeatGroup.ColumnGroups.Add(group);
            this.tableEmailHeartbeatGroup.ColumnHeadersPrintOnEveryPage = true;
            this.tableEmailHeartbeatGroup.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBoxGroupName,
            this.textBoxEmailSubject,
            this.textBoxHD_GroupName,
            this.textBoxHD_EmailSubject});
            this.tableEmailHeartbeatGroup.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(1.2998995780944824D));
            this.tableEmailHeartbeatGroup.Name = "tableEmailHeartbeatGroup";
            detailTableGroup.Groupings.Add(new Telerik.Reporting.Grouping(null));
            detailTableGroup.Name = "detailTableGroup";
            this.tableEmailHeartbeatGroup.RowGroups.Add(detailTableGroup);
            this.tableEmailHeartbeatGroup.RowHeadersPrintOnEveryPage = true;
            this.tableEmailHeartbeatGroup.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(21.439992904663086D), Telerik.Reporting.Drawing.Unit.Cm(1.700000524520874D));
            this.tableEmailHeartbeatGroup.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.tableEmailHeartbeatGroup.Style.Font.Name = "Segoe UI";
            this.tableEmailHeartbeatGroup.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.tableEmailHeartbeatGroup.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.tableEmailHeartbeatGroup.ItemDataBound += new System.EventHandler(this.table1_ItemDataBound);
            // 
            // textBoxGroupName
            // 
            this.textBoxGroupName.Name = "textBoxGroupName";
            this.textBoxGroupName.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(9.9531202316284179D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907105D));
            this.textBoxGroupName.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxGroupName.Style.Font.Name = "Segoe UI";
            this.textBoxGroupName.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxGroupName.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxGroupName.Value = "=Fields.GroupName";
            // 
            // textBoxEmailSubject
            // 
            this.textBoxEmailSubject.Name = "textBoxEmailSubject";
            this.textBoxEmailSubject.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(11.486870765686035D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907105D));
            this.textBoxEmailSubject.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxEmailSubject.Style.Font.Name = "Segoe UI";
            this.textBoxEmailSubject.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxEmailSubject.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxEmailSubject.StyleName = "";
            this.textBoxEmailSubject.Value = "=Fields.EmailSubject";
            // 
            // tableContacts
            // 
            this.tableContacts.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(9.9639596939086914D)));
            this.tableContacts.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907105D)));
            this.tableContacts.Body.SetCellContent(0, 0, this.textBoxContacts);
            group1.Name = "group1";
            group1.ReportItem = this.textBoxHD_Contacts;
            this.tableContacts.ColumnGroups.Add(group1);
            this.tableContacts.ColumnHeadersPrintOnEveryPage = true;
            this.tableContacts.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBoxContacts,
            this.textBoxHD_Contacts});
            this.tableContacts.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.00010012308484874666D), Telerik.Reporting.Drawing.Unit.Cm(3.3999998569488525D));
            this.tableContacts.Name = "tableContacts";
            detailTableGroup1.Groupings.Add(new Telerik.Reporting.Grouping(null));
            detailTableGroup1.Name = "detailTableGroup";
            this.tableContacts.RowGroups.Add(detailTableGroup1);
            this.tableContacts.RowHeadersPrintOnEveryPage = true;
            this.tableContacts.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(9.9639596939086914D), Telerik.Reporting.Drawing.Unit.Cm(1.700000524520874D));
            this.tableContacts.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.tableContacts.Style.Font.Name = "Segoe UI";
            this.tableContacts.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.tableContacts.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.tableContacts.ItemDataBound += new System.EventHandler(this.table1_ItemDataBound);
            // 
            // textBoxContacts
            // 
            this.textBoxContacts.Name = "textBoxContacts";
            this.textBoxContacts.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(9.9639596939086914D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907105D));
            this.textBoxContacts.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxContacts.Style.Font.Name = "Segoe UI";
            this.textBoxContacts.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxContacts.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxContacts.Value = "=Fields.Contacts";
            // 
            // EmailHeartbeatGroup
            // 
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.detail});
            this.Name = "EmailHeartbeatGroup";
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
            this.Width = Telerik.Reporting.Drawing.Unit.Cm(25D);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        public TextBox textBoxHD_Title;
        public Table tableEmailHeartbeatGroup;
        private TextBox textBoxGroupName;
        private TextBox textBoxEmailSubject;
        internal TextBox textBoxHD_GroupName;
        internal TextBox textBoxHD_EmailSubject;
        internal TextBox textBoxContacts;
        internal Telerik.Reporting.TextBox textBoxHD_Contacts;
        private DetailSection detail;
        public Table tableContacts;
    }
}
