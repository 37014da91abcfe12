using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using TELLERAConfig;
using System.Resources;

namespace TELLERAConfig
{
	/// <summary>
	/// Adds a hardware service to a logger service, or edits one when the constructor is given an
	/// existing service.
	/// </summary>
	public class CDialogAddEditHWService : Form
	{
		#region Variables
		private ResourceManager LocRM;

		private string dbConnection;
		private CHWService hwService;
		/// <summary>
		/// Stays 0 in add mode. In edit mode it holds the edited service's id, which the
		/// duplicate-name check receives.
		/// </summary>
		private int HWServiceId = 0;
		private int LoggerServiceId;

		private Button buttonAddEdit;
		private CheckBox checkBoxAcceptLegacy;
		private Label labelName;
		private TextBox textBoxName;
		private IContainer components = null;
		#endregion

		#region Constructors
		public CDialogAddEditHWService(string dbConnection)
		{
			LocRM = new ResourceManager("TELLERAConfig.WebLoggerConfigStrings", typeof(CDialogHWservices).Assembly);
			this.dbConnection = dbConnection;
			InitializeComponent();
			// Take the components that we just initialised and add the localised text
			checkBoxAcceptLegacy.Text = LocRM.GetString("AcceptLegacy");
			labelName.Text = LocRM.GetString("ServiceName");
		}

        /// <summary>
        /// Chains to the first constructor so the controls exist and are localised before they are
        /// filled.
        /// </summary>
        public CDialogAddEditHWService(string dbConnection, CHWService hwService, int loggerServiceId) : this(dbConnection)
        {
			LoggerServiceId = loggerServiceId;
			// A null service selects add mode.
			if (hwService != null)
			{
                HWServiceId = hwService.idHardwareServices;
                this.hwService = hwService;
				textBoxName.Text = this.hwService.hardwareServiceName;
				checkBoxAcceptLegacy.Checked = this.hwService.acceptLegacy;
				buttonAddEdit.Text = LocRM.GetString("Update");
				Text = LocRM.GetString("UpdateHWService");
			}
			else
			{
				buttonAddEdit.Text = LocRM.GetString("Add");
				Text = LocRM.GetString("AddHWService");
			}
		}
		#endregion

		private void buttonAddEdit_Click(object sender, EventArgs e)
		{
            string newHardwareServiceName = textBoxName.Text;
            // Whitespace-only names are rejected. Any other name is saved exactly as typed,
            // without trimming.
            if (String.IsNullOrWhiteSpace(newHardwareServiceName))
            {
                MessageBox.Show(LocRM.GetString("ServiceNameEmpty"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // Check that the hardware service name is not already in use. If it already exists, check for other entries with the same name, ignoring
            // the case when another HardwareService object exists in db with the same name as this one
            bool hardwareServiceNameExists = (DataAccess.CheckHWServiceNameExists(dbConnection, newHardwareServiceName, HWServiceId));

            if (hardwareServiceNameExists)
            {
                MessageBox.Show(LocRM.GetString("ServiceNameErr"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // If the service name is valid, write the service to db
            CHWService hwService = new CHWService();
            hwService.acceptLegacy = checkBoxAcceptLegacy.Checked;
            hwService.hardwareServiceName = newHardwareServiceName;
            hwService.idDbLoggerService = LoggerServiceId;

            // Copying the id turns the save into an update of that row instead of a new insert.
            if (this.hwService != null)
            {
                // If this method is being used to update the hardware service, we need to set its primary key (which is the hardwareServiceId).
                // Otherwise it is ignored
                hwService.idHardwareServices = this.hwService.idHardwareServices;
            }

            // The method InsertOrUpdateHWService will set the hardwareServiceId for us either way, so don't worry about it here
            hwService.idHardwareServices = DataAccess.InsertOrUpdateHWService(dbConnection, hwService);
            MessageBox.Show(LocRM.GetString("HWServicesUpdated"), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            Close();
        }

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.buttonAddEdit = new Button();
			this.checkBoxAcceptLegacy = new CheckBox();
			this.labelName = new Label();
			this.textBoxName = new TextBox();
			this.SuspendLayout();
			// 
			// buttonAddEdit
			// 
			this.buttonAddEdit.Location = new Point(234, 79);
			this.buttonAddEdit.Name = "buttonAddEdit";
			this.buttonAddEdit.Size = new Size(75, 23);
			this.buttonAddEdit.TabIndex = 11;
			this.buttonAddEdit.UseVisualStyleBackColor = true;
			this.buttonAddEdit.Click += new EventHandler(this.buttonAddEdit_Click);
			// 
			// checkBoxAcceptLegacy
			// 
			this.checkBoxAcceptLegacy.AutoSize = true;
			this.checkBoxAcceptLegacy.Location = new Point(15, 52);
			this.checkBoxAcceptLegacy.Name = "checkBoxAcceptLegacy";
			this.checkBoxAcceptLegacy.Size = new Size(80, 17);
			this.checkBoxAcceptLegacy.TabIndex = 10;
			this.checkBoxAcceptLegacy.Text = "checkBox1";
			this.checkBoxAcceptLegacy.UseVisualStyleBackColor = true;
			// 
			// labelName
			// 
			this.labelName.AutoSize = true;
			this.labelName.Location = new Point(12, 24);
			this.labelName.Name = "labelName";
			this.labelName.Size = new Size(35, 13);
			this.labelName.TabIndex = 7;
			this.labelName.Text = "label1";
			// 
			// textBoxName
			// 
			this.textBoxName.Location = new Point(88, 19);
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new Size(233, 20);
			this.textBoxName.TabIndex = 6;
			// 
			// CDialogAddEditHWService
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(336, 116);
			this.Controls.Add(this.buttonAddEdit);
			this.Controls.Add(this.checkBoxAcceptLegacy);
			this.Controls.Add(this.labelName);
			this.Controls.Add(this.textBoxName);
			this.Name = "CDialogAddEditHWService";
			this.Text = "CDialogAddEditHWService";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
    }
}
