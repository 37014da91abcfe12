/*
 * Lists the hardware services that DataAccess returns for the logger service, and opens the add
 * and edit dialog for a new or selected one. LoadServices fills the services list and the list box
 * in the same order, so a list box index picks its service. Each dialog is followed by a reload,
 * so the list is read again after any change.
 */
namespace TELLERAConfig
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;

    /// <summary>
    /// Lists the hardware (control) services of the database's data service and opens the add and
    /// edit dialog for them.
    /// </summary>
    public class CDialogHWservices : Form
    {
        private readonly ResourceManager LocRM = new ResourceManager("TELLERAConfig.WebLoggerConfigStrings", typeof(CDialogHWservices).Assembly);
        private readonly string dbConnection;
        private List<CHWService> services = new List<CHWService>();

        internal ListBox listBoxServices;
        internal Button buttonNew;
        internal Button buttonEdit;
        private Button buttonClose;

        public CDialogHWservices(string dbConnection)
        {
            // InitializeComponent must run before the captions are set and the list is loaded,
            // since it creates the controls they use.
            this.dbConnection = dbConnection;
            InitializeComponent();
            Text = LocRM.GetString("HWServices");
            buttonNew.Text = LocRM.GetString("New");
            buttonEdit.Text = LocRM.GetString("Edit");
            buttonClose.Text = LocRM.GetString("Close");
            LoadServices();
        }

        /// <summary>
        /// Read from DataAccess again on every use, so each load and each dialog gets the current
        /// logger service id rather than a kept one.
        /// </summary>
        private int LoggerServiceId
        {
            get { return DataAccess.GetDBLoggerServiceId(dbConnection); }
        }

        private void LoadServices()
        {
            // buttonEdit_Click maps SelectedIndex straight into services, so both must keep this
            // same order.
            services = DataAccess.GetExistingHWServices(dbConnection, LoggerServiceId);
            listBoxServices.Items.Clear();
            foreach (CHWService service in services)
                listBoxServices.Items.Add(service.hardwareServiceName);
            // With no services, Edit is disabled; otherwise the first one is selected so Edit has
            // a target.
            buttonEdit.Enabled = listBoxServices.Items.Count > 0;
            if (listBoxServices.Items.Count > 0)
                listBoxServices.SelectedIndex = 0;
        }

        private void buttonNew_Click(object sender, EventArgs e)
        {
            // A null service opens the dialog with no existing entry; the list reloads after it
            // closes, whatever its result.
            using (CDialogAddEditHWService dlg = new CDialogAddEditHWService(dbConnection, null, LoggerServiceId))
                dlg.ShowDialog(this);
            LoadServices();
        }

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            // Double-clicking the list also lands here, even on an empty list where SelectedIndex
            // is -1.
            if (listBoxServices.SelectedIndex < 0)
                return;
            using (CDialogAddEditHWService dlg = new CDialogAddEditHWService(dbConnection, services[listBoxServices.SelectedIndex], LoggerServiceId))
                dlg.ShowDialog(this);
            LoadServices();
        }

        private void InitializeComponent()
        {
            listBoxServices = new ListBox { Location = new Point(12, 12), Size = new Size(220, 160) };
            listBoxServices.DoubleClick += buttonEdit_Click;
            buttonNew = new Button { Location = new Point(244, 12), Size = new Size(100, 23) };
            buttonNew.Click += buttonNew_Click;
            buttonEdit = new Button { Location = new Point(244, 41), Size = new Size(100, 23) };
            buttonEdit.Click += buttonEdit_Click;
            buttonClose = new Button { Location = new Point(244, 149), Size = new Size(100, 23), DialogResult = DialogResult.Cancel };
            CancelButton = buttonClose;
            ClientSize = new Size(356, 184);
            Controls.AddRange(new Control[] { listBoxServices, buttonNew, buttonEdit, buttonClose });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "CDialogHWservices";
        }
    }
}
