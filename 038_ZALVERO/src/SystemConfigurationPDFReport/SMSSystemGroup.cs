/*
 * Builds a landscape A4 Telerik report with a centered title, a three-column table bound to
 * GroupName, SMSTextDescription and SystemEvents, and a one-column Contacts table below it. The
 * parameterless constructor passes "Segoe UI" to the font constructor. That constructor lays out
 * every item in InitializeComponent and then applies the chosen font through FontHelper. Both
 * tables repeat their headers on every page.
 */
using ZALVERO.ReportInterface;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ZALVERO.SystemConfigurationPDFReport
{
    public class SMSSystemGroup : Telerik.Reporting.Report
    {
        private Telerik.Reporting.DetailSection detail;
        public Telerik.Reporting.TextBox textBoxHD_Title;
        public Telerik.Reporting.Table tableSMSSystemGroup;
        private Telerik.Reporting.TextBox textBoxGroupName;
        private Telerik.Reporting.TextBox textBoxSMSTextDescription;
        private Telerik.Reporting.TextBox textBoxSystemEvents;
        internal Telerik.Reporting.TextBox textBoxHD_GroupName;
        internal Telerik.Reporting.TextBox textBoxHD_SMSTextDescription;
        internal Telerik.Reporting.TextBox textBoxHD_SystemEvents;
        public Telerik.Reporting.Table tableContacts;
        internal Telerik.Reporting.TextBox textBoxContacts;
        internal Telerik.Reporting.TextBox textBoxHD_Contacts;
        public SMSSystemGroup()
            : this("Segoe UI")
        {
        }

        public SMSSystemGroup(string font)
        {
            //
            // Required for telerik Reporting designer support
            //
            InitializeComponent();
            // This call must follow InitializeComponent, since the items it restyles only exist
            // afterwards; otherwise the designer's hard-coded "Segoe UI" would remain on every
            // item.
            FontHelper.ApplyFont(Items, font);
        }

        #region Component Designer generated code
        private void table1_ItemDataBound(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Required method for telerik Reporting designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.Reporting.TableGroup tableGroup = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group2 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group3 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup detailTableGroup = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.Grouping grouping1 = new Telerik.Reporting.Grouping(null);
            Telerik.Reporting.TableGroup group1 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup detailTableGroup1 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.Grouping grouping2 = new Telerik.Reporting.Grouping(null);
            Telerik.Reporting.Drawing.StyleRule styleRule1 = new Telerik.Reporting.Drawing.StyleRule();
            this.textBoxHD_GroupName = new Telerik.Reporting.TextBox();
            this.textBoxHD_SMSTextDescription = new Telerik.Reporting.TextBox();
            this.textBoxHD_SystemEvents = new Telerik.Reporting.TextBox();
            this.textBoxHD_Contacts  = new Telerik.Reporting.TextBox();
            this.detail = new Telerik.Reporting.DetailSection();
            this.textBoxHD_Title = new Telerik.Reporting.TextBox();
            this.tableSMSSystemGroup = new Telerik.Reporting.Table();
            this.textBoxGroupName = new Telerik.Reporting.TextBox();
            this.textBoxSMSTextDescription = new Telerik.Reporting.TextBox();
            this.textBoxSystemEvents = new Telerik.Reporting.TextBox();
            this.tableContacts = new Telerik.Reporting.Table();
            this.textBoxContacts = new Telerik.Reporting.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // textBoxHD_GroupName
            // 
            this.textBoxHD_GroupName.Name = "textBoxHD_GroupName";
            this.textBoxHD_GroupName.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(8.736034393310547D), Telerik.Reporting.Drawing.Unit.Cm(1.0000005960464478D));
            this.textBoxHD_GroupName.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_GroupName.Style.Font.Bold = true;
            this.textBoxHD_GroupName.Style.Font.Name = "Segoe UI";
            this.textBoxHD_GroupName.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // textBoxHD_SMSTextDescription
            // 
            this.textBoxHD_SMSTextDescription.Name = "textBoxHD_SMSTextDescription";
            this.textBoxHD_SMSTextDescription.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(7.529786586761475D), Telerik.Reporting.Drawing.Unit.Cm(1.0000005960464478D));
            this.textBoxHD_SMSTextDescription.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_SMSTextDescription.Style.Font.Bold = true;
            this.textBoxHD_SMSTextDescription.Style.Font.Name = "Segoe UI";
            this.textBoxHD_SMSTextDescription.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_SMSTextDescription.StyleName = "";
            // 
            // textBoxHD_SystemEvents
            // 
            this.textBoxHD_SystemEvents.Name = "textBoxHD_SystemEvents";
            this.textBoxHD_SystemEvents.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(8.720416069030762D), Telerik.Reporting.Drawing.Unit.Cm(1.0000005960464478D));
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
            this.textBoxHD_Title,
            this.tableSMSSystemGroup,
            this.tableContacts});
            this.detail.Name = "detail";
            this.detail.Style.Font.Name = "Segoe UI";
            // 
            // textBoxHD_Title
            // 
            this.textBoxHD_Title.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0.4999999403953552D));
            this.textBoxHD_Title.Name = "textBoxHD_Title";
            this.textBoxHD_Title.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(25D), Telerik.Reporting.Drawing.Unit.Cm(0.59990018606185913D));
            this.textBoxHD_Title.Style.Font.Bold = true;
            this.textBoxHD_Title.Style.Font.Name = "Segoe UI";
            this.textBoxHD_Title.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textBoxHD_Title.Style.Font.Underline = true;
            this.textBoxHD_Title.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxHD_Title.Value = "SMS System Group ";
            // 
            // tableSMSSystemGroup
            // 
            this.tableSMSSystemGroup.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(8.7360324859619141D)));
            this.tableSMSSystemGroup.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(7.5297861099243164D)));
            this.tableSMSSystemGroup.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(8.7204151153564453D)));
            this.tableSMSSystemGroup.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907105D)));
            this.tableSMSSystemGroup.Body.SetCellContent(0, 0, this.textBoxGroupName);
            this.tableSMSSystemGroup.Body.SetCellContent(0, 1, this.textBoxSMSTextDescription);
            this.tableSMSSystemGroup.Body.SetCellContent(0, 2, this.textBoxSystemEvents);
            tableGroup.Name = "tableGroup";
            tableGroup.ReportItem = this.textBoxHD_GroupName;
            group2.Name = "group2";
            group2.ReportItem = this.textBoxHD_SMSTextDescription;
            group3.Name = "group3";
            group3.ReportItem = this.textBoxHD_SystemEvents;
            this.tableSMSSystemGroup.ColumnGroups.Add(tableGroup);
            this.tableSMSSystemGroup.ColumnGroups.Add(group2);
            this.tableSMSSystemGroup.ColumnGroups.Add(group3);
            this.tableSMSSystemGroup.ColumnHeadersPrintOnEveryPage = true;
            this.tableSMSSystemGroup.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBoxGroupName,
            this.textBoxSMSTextDescription,
            this.textBoxSystemEvents,
            this.textBoxHD_GroupName,
            this.textBoxHD_SMSTextDescription,
            this.textBoxHD_SystemEvents});
            this.tableSMSSystemGroup.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(1.2998995780944824D));
            this.tableSMSSystemGroup.Name = "tableSMSSystemGroup";
            group.Name = "group";
            detailTableGroup.ChildGroups.Add(group);
            detailTableGroup.Groupings.Add(grouping1);
            detailTableGroup.Name = "detailTableGroup";
            this.tableSMSSystemGroup.RowGroups.Add(detailTableGroup);
            this.tableSMSSystemGroup.RowHeadersPrintOnEveryPage = true;
            this.tableSMSSystemGroup.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(24.986234664916992D), Telerik.Reporting.Drawing.Unit.Cm(1.7000006437301636D));
            this.tableSMSSystemGroup.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.tableSMSSystemGroup.Style.Font.Name = "Segoe UI";
            this.tableSMSSystemGroup.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.tableSMSSystemGroup.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.tableSMSSystemGroup.ItemDataBound += new System.EventHandler(this.table1_ItemDataBound);
            // 
            // textBoxGroupName
            // 
            this.textBoxGroupName.Name = "textBoxGroupName";
            this.textBoxGroupName.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(8.736034393310547D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907105D));
            this.textBoxGroupName.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxGroupName.Style.Font.Name = "Segoe UI";
            this.textBoxGroupName.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxGroupName.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxGroupName.Value = "=Fields.GroupName";
            // 
            // textBoxSMSTextDescription
            // 
            this.textBoxSMSTextDescription.Name = "textBoxSMSTextDescription";
            this.textBoxSMSTextDescription.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(7.529786586761475D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907105D));
            this.textBoxSMSTextDescription.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxSMSTextDescription.Style.Font.Name = "Segoe UI";
            this.textBoxSMSTextDescription.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxSMSTextDescription.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxSMSTextDescription.StyleName = "";
            this.textBoxSMSTextDescription.Value = "=Fields.SMSTextDescription";
            // 
            // textBoxSystemEvents
            // 
            this.textBoxSystemEvents.Name = "textBoxSystemEvents";
            this.textBoxSystemEvents.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(8.720416069030762D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907105D));
            this.textBoxSystemEvents.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxSystemEvents.Style.Font.Name = "Segoe UI";
            this.textBoxSystemEvents.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxSystemEvents.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxSystemEvents.StyleName = "";
            this.textBoxSystemEvents.Value = "=Fields.SystemEvents";
            // 
            // tableContacts
            // 
            this.tableContacts.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(8.720417976379395D)));
            this.tableContacts.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907105D)));
            this.tableContacts.Body.SetCellContent(0, 0, this.textBoxContacts);
            group1.Name = "group1";
            group1.ReportItem = this.textBoxHD_Contacts;
            this.tableContacts.ColumnGroups.Add(group1);
            this.tableContacts.ColumnHeadersPrintOnEveryPage = true;
            this.tableContacts.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBoxContacts,
            this.textBoxHD_Contacts});
            this.tableContacts.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(3.3999998569488525D));
            this.tableContacts.Name = "tableContacts";
            detailTableGroup1.Groupings.Add(grouping2);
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
            this.textBoxContacts.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(8.720417976379395D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907105D));
            this.textBoxContacts.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxContacts.Style.Font.Name = "Segoe UI";
            this.textBoxContacts.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxContacts.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBoxContacts.Value = "=Fields.Contacts";
            // 
            // SMSSystemGroup
            // 
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.detail
            });
            this.Name = "SMSSystemGroup";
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
        #endregion
    }
}
