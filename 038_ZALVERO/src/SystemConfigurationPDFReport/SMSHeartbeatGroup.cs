/*
 * Defines the Telerik layout of one SMS heartbeat group on landscape A4 pages. It has a title, a
 * two-column table bound to GroupName and SMSTextDescription, and a one-column contacts table
 * bound to Contacts.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;
using ZALVERO.ReportInterface;
using System.Drawing.Printing;

namespace ZALVERO.SystemConfigurationPDFReport
{
    public class SMSHeartbeatGroup : Telerik.Reporting.Report
    {
        private DetailSection detail;
        public Table tableSMSHeartbeatGroup;
        private TextBox textBoxGroupName;
        internal TextBox textBoxHD_GroupName;
        public TextBox textBoxHD_Title;
        private TextBox textBoxSMSTextDescription;
        internal TextBox textBoxHD_SMSTextDescription;
        public Table tableContacts;
        internal TextBox textBoxContacts, textBoxHD_Contacts;

        public SMSHeartbeatGroup()
            : this("Segoe UI")
        {
            
        }

        /// <summary>
        /// InitializeComponent must run first so that ApplyFont finds the created items. The
        /// parameterless constructor passes "Segoe UI".
        /// </summary>
        public SMSHeartbeatGroup(string font)
        {
            InitializeComponent();
            ReportInterface.FontHelper.ApplyFont(this.Items, font);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.Reporting.TableGroup tableGroup = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group2 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group3 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group1 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group4 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.Drawing.StyleRule styleRule2 = new Telerik.Reporting.Drawing.StyleRule();
            this.textBoxHD_GroupName = new Telerik.Reporting.TextBox();
            this.textBoxHD_SMSTextDescription = new Telerik.Reporting.TextBox();
            this.textBoxHD_Contacts = new Telerik.Reporting.TextBox();
            this.detail = new Telerik.Reporting.DetailSection();
            this.tableSMSHeartbeatGroup = new Telerik.Reporting.Table();
            this.textBoxGroupName = new Telerik.Reporting.TextBox();
            this.textBoxSMSTextDescription = new Telerik.Reporting.TextBox();
            this.textBoxHD_Title = new Telerik.Reporting.TextBox();
            this.tableContacts = new Telerik.Reporting.Table();
            this.textBoxContacts = new Telerik.Reporting.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // textBoxHD_GroupName
            // 
            this.textBoxHD_GroupName.Name = "textBoxHD_GroupName";
            this.textBoxHD_GroupName.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(8.788954734802246D), Telerik.Reporting.Drawing.Unit.Cm(1.0000005960464478D));
            this.textBoxHD_GroupName.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_GroupName.Style.Font.Bold = true;
            this.textBoxHD_GroupName.Style.Font.Name = "Segoe UI";
            this.textBoxHD_GroupName.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // textBoxHD_SMSTextDescription
            // 
            this.textBoxHD_SMSTextDescription.Name = "textBoxHD_SMSTextDescription";
            this.textBoxHD_SMSTextDescription.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(10.651871681213379D), Telerik.Reporting.Drawing.Unit.Cm(1.0000005960464478D));
            this.textBoxHD_SMSTextDescription.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_SMSTextDescription.Style.Font.Bold = true;
            this.textBoxHD_SMSTextDescription.Style.Font.Name = "Segoe UI";
            this.textBoxHD_SMSTextDescription.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_SMSTextDescription.StyleName = "";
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
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Cm(6.0000004768371582D);
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.tableSMSHeartbeatGroup,
            this.textBoxHD_Title,
            this.tableContacts});
            this.detail.Name = "detail";
            this.detail.Style.Font.Name = "Segoe UI";
            // 
            // tableSMSHeartbeatGroup
            // 
            this.tableSMSHeartbeatGroup.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(8.788955688476562D)));
            this.tableSMSHeartbeatGroup.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(10.651872634887695D)));
            this.tableSMSHeartbeatGroup.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D)));
            this.tableSMSHeartbeatGroup.Body.SetCellContent(0, 0, this.textBoxGroupName);
            this.tableSMSHeartbeatGroup.Body.SetCellContent(0, 1, this.textBoxSMSTextDescription);
            tableGroup.Name = "tableGroup";
            tableGroup.ReportItem = this.textBoxHD_GroupName;
            group2.Name = "group2";
            group2.ReportItem = this.textBoxHD_SMSTextDescription;
            this.tableSMSHeartbeatGroup.ColumnGroups.Add(tableGroup);
            this.tableSMSHeartbeatGroup.ColumnGroups.Add(group2);
            this.tableSMSHeartbeatGroup.ColumnHeadersPrintOnEveryPage = true;
            this.tableSMSHeartbeatGroup.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBoxGroupName,
            this.textBoxSMSTextDescription,
            this.textBoxHD_GroupName,
            this.textBoxHD_SMSTextDescription});
            this.tableSMSHeartbeatGroup.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(1.2998995780944824D));
            this.tableSMSHeartbeatGroup.Name = "tableSMSHeartbeatGroup";
            group.Name = "group";
            group3.ChildGroups.Add(group);
            group3.Groupings.Add(new Telerik.Reporting.Grouping(null));
            group3.Name = "detailTableGroup";
            this.tableSMSHeartbeatGroup.RowGroups.Add(group3);
            this.tableSMSHeartbeatGroup.RowHeadersPrintOnEveryPage = true;
            this.tableSMSHeartbeatGroup.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(19.440826416015625D), Telerik.Reporting.Drawing.Unit.Cm(1.7000006437301636D));
            this.tableSMSHeartbeatGroup.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.tableSMSHeartbeatGroup.Style.Font.Name = "Segoe UI";
            this.tableSMSHeartbeatGroup.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.tableSMSHeartbeatGroup.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.tableSMSHeartbeatGroup.ItemDataBound += new System.EventHandler(this.table1_ItemDataBound);
            // 
            // textBoxGroupName
            // 
            this.textBoxGroupName.Name = "textBoxGroupName";
            this.textBoxGroupName.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(8.788954734802246D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxGroupName.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxGroupName.Style.Font.Name = "Segoe UI";
            this.textBoxGroupName.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxGroupName.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxGroupName.Value = "=Fields.GroupName";
            // 
            // textBoxSMSTextDescription
            // 
            this.textBoxSMSTextDescription.Name = "textBoxSMSTextDescription";
            this.textBoxSMSTextDescription.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(10.651871681213379D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.textBoxSMSTextDescription.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxSMSTextDescription.Style.Font.Name = "Segoe UI";
            this.textBoxSMSTextDescription.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxSMSTextDescription.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxSMSTextDescription.StyleName = "";
            this.textBoxSMSTextDescription.Value = "=Fields.SMSTextDescription";
            // 
            // textBoxHD_Title
            // 
            this.textBoxHD_Title.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0.4999999403953552D));
            this.textBoxHD_Title.Name = "textBoxHD_Title";
            this.textBoxHD_Title.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(25D), Telerik.Reporting.Drawing.Unit.Cm(0.5999001860618591D));
            this.textBoxHD_Title.Style.Font.Bold = true;
            this.textBoxHD_Title.Style.Font.Name = "Segoe UI";
            this.textBoxHD_Title.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textBoxHD_Title.Style.Font.Underline = true;
            this.textBoxHD_Title.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxHD_Title.Value = "SMS Heartbeat Group ";
            // 
            // tableContacts
            // 
            this.tableContacts.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(8.720417976379395D)));
            this.tableContacts.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D)));
            this.tableContacts.Body.SetCellContent(0, 0, this.textBoxContacts);
            group1.Name = "group1";
            group1.ReportItem = this.textBoxHD_Contacts;
            this.tableContacts.ColumnGroups.Add(group1);
            this.tableContacts.ColumnHeadersPrintOnEveryPage = true;
            this.tableContacts.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBoxContacts,
            this.textBoxHD_Contacts});
            this.tableContacts.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.00010012308484874666D), Telerik.Reporting.Drawing.Unit.Cm(3.299999952316284D));
            this.tableContacts.Name = "tableContacts";
            group4.Groupings.Add(new Telerik.Reporting.Grouping(null));
            group4.Name = "detailTableGroup";
            this.tableContacts.RowGroups.Add(group4);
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
            // SMSHeartbeatGroup
            // 
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.detail});
            this.Name = "SMSHeartbeatGroup";
            this.PageSettings.Landscape = true;
            this.PageSettings.Margins = new Telerik.Reporting.Drawing.MarginsU(Telerik.Reporting.Drawing.Unit.Mm(17D), Telerik.Reporting.Drawing.Unit.Mm(17D), Telerik.Reporting.Drawing.Unit.Mm(12D), Telerik.Reporting.Drawing.Unit.Mm(6D));
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.A4;
            this.Style.BackgroundColor = System.Drawing.Color.White;
            styleRule2.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.TextItemBase)),
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.HtmlTextBox))});
            styleRule2.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Point(2D);
            styleRule2.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Point(2D);
            this.StyleSheet.AddRange(new Telerik.Reporting.Drawing.StyleRule[] {
            styleRule2});
            this.Width = Telerik.Reporting.Drawing.Unit.Cm(25D);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
        #endregion

        /// <summary>
        /// Attached to the ItemDataBound event of both tables; its body is empty.
        /// </summary>
        private void table1_ItemDataBound(object sender, EventArgs e)
        {

        }
    }
}
