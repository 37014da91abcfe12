using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.DirectoryServices.ActiveDirectory;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Resources;

namespace TELLERAConfig
{
	/// <summary>
	/// Edits the directory-domain sign-in settings stored at dbConnection.
	/// </summary>
	public class DialogActiveDirectory : Form
	{
		private ResourceManager LocRM;
		private string dbConnection;

		private CheckBox checkBoxAdEnabled;
		private GroupBox groupBoxAd;
		private TextBox textBoxDomain;
		private Label labelDomain;
		private Button buttonCancel;
		private Button buttonAccept;
		private IContainer components = null;

		#region Methods

		public DialogActiveDirectory(string dbConnection)
        {
			LocRM = new ResourceManager("TELLERAConfig.WebLoggerConfigStrings", typeof(DialogActiveDirectory).Assembly);
			this.dbConnection = dbConnection;
			InitializeComponent();
			// Take the components that we just initialised and add the localised text
			checkBoxAdEnabled.Text = LocRM.GetString("AD_Enabled");
			buttonAccept.Text = LocRM.GetString("Accept");
			buttonCancel.Text = LocRM.GetString("Cancel");
			labelDomain.Text = LocRM.GetString("AD_Domain");

			this.Text = LocRM.GetString("AD_ActiveDirectory");
		}

		#endregion

		private void DialogActiveDirectory_Load(object sender, EventArgs e)
		{
			// Load the window settings from the database
			DataAccess.ActiveDirectory ad = DataAccess.GetActiveDirectory(dbConnection);
			// Both are set because CheckedChanged does not fire when the stored value equals the
			// default unchecked state.
			checkBoxAdEnabled.Checked = groupBoxAd.Enabled = ad.enabled;
			// With no stored domain, the box is prefilled from the machine's current domain. It
			// stays empty when that lookup fails.
			if (String.IsNullOrWhiteSpace(ad.domain))
			{
				try
				{
					textBoxDomain.Text = Domain.GetCurrentDomain().Name ?? String.Empty;
				}
				catch (ActiveDirectoryObjectNotFoundException)
				{
					// Thrown when the machine is not in a domain; the user types one.
					textBoxDomain.Text = String.Empty;
				}
				catch (ActiveDirectoryOperationException)
				{
					textBoxDomain.Text = string.Empty;
					// The domain is de configured not to contact the domain controller, ignore that exception.
					MessageBox.Show(LocRM.GetString("AD_NoDomainController"), LocRM.GetString("AD_Error"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
			else
			{
				textBoxDomain.Text = ad.domain;
			}
		}

		private void buttonAccept_Click(object sender, EventArgs e)
		{
			// All the valid cases should be
			// 1) A valid domain and the "Enabled" checkbox flagged. This will save the details to db and we can return.
			// 2) An empty domain and the "Enabled" checkbox unflagged. This means the user was not using authentication, so we shouldn't do anything and return.
			if (!String.IsNullOrWhiteSpace(textBoxDomain.Text))
			{
				// The name needs at least two labels, the label before the last one has two or
				// more characters, and the last one has 2 to 11 letters. For example,
				// "corp.example.com" passes, while "localhost" and "a.com" fail. An invalid name
				// keeps the dialog open.
				if (!Regex.IsMatch(textBoxDomain.Text, @"^(?!:\/\/)([a-zA-Z0-9-_]+\.)*[a-zA-Z0-9][a-zA-Z0-9-_]+\.[a-zA-Z]{2,11}?$"))
				{
					MessageBox.Show(LocRM.GetString("AD_DomainInvalid"), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				else
				{
					// Update the current active directory settings
					DataAccess.SetActiveDirectory(dbConnection, checkBoxAdEnabled.Checked, textBoxDomain.Text);
					Close();
				}
			}
			else if (!checkBoxAdEnabled.Checked)
			{
				// If no domain has been specified and checkbox is unflagged, consider this disabled AD
				DataAccess.DisableActiveDirectory(dbConnection);
				Close();
			}
			else
			{
				// An empty domain with sign-in enabled is rejected and the dialog stays open.
				MessageBox.Show(LocRM.GetString("AD_NoDominMsg"), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// We don't want to show the controls involved with the actual configuration if the CheckBox is unflagged.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void checkBoxAdEnabled_CheckedChanged(object sender, EventArgs e)
		{
			groupBoxAd.Enabled = checkBoxAdEnabled.Checked;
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
			this.checkBoxAdEnabled = new CheckBox();
			this.groupBoxAd = new GroupBox();
			this.labelDomain = new Label();
			this.textBoxDomain = new TextBox();
			this.buttonCancel = new Button();
			this.buttonAccept = new Button();
			this.groupBoxAd.SuspendLayout();
			this.SuspendLayout();
			// 
			// checkBoxAdEnabled
			// 
			this.checkBoxAdEnabled.AutoSize = true;
			this.checkBoxAdEnabled.Location = new Point(12, 12);
			this.checkBoxAdEnabled.Name = "checkBoxAdEnabled";
			this.checkBoxAdEnabled.Size = new Size(80, 17);
			this.checkBoxAdEnabled.TabIndex = 0;
			this.checkBoxAdEnabled.Text = "checkBox1";
			this.checkBoxAdEnabled.UseVisualStyleBackColor = true;
			this.checkBoxAdEnabled.CheckedChanged += new EventHandler(this.checkBoxAdEnabled_CheckedChanged);
			// 
			// groupBoxAd
			// 
			this.groupBoxAd.Controls.Add(this.textBoxDomain);
			this.groupBoxAd.Controls.Add(this.labelDomain);
			this.groupBoxAd.Location = new Point(-1, 35);
			this.groupBoxAd.Name = "groupBoxAd";
			this.groupBoxAd.Size = new Size(286, 165);
			this.groupBoxAd.TabIndex = 1;
			this.groupBoxAd.TabStop = false;
			// 
			// labelDomain
			// 
			this.labelDomain.AutoSize = true;
			this.labelDomain.Location = new Point(10, 22);
			this.labelDomain.Name = "labelDomain";
			this.labelDomain.Size = new Size(45, 13);
			this.labelDomain.TabIndex = 0;
			this.labelDomain.Text = "duma1n";
			// 
			// textBoxDomain
			// 
			this.textBoxDomain.Location = new Point(61, 19);
			this.textBoxDomain.Name = "textBoxDomain";
			this.textBoxDomain.Size = new Size(212, 20);
			this.textBoxDomain.TabIndex = 1;
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new Point(197, 206);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new Size(75, 23);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "button1";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
			// 
			// buttonAccept
			// 
			this.buttonAccept.Location = new Point(115, 207);
			this.buttonAccept.Name = "buttonAccept";
			this.buttonAccept.Size = new Size(75, 23);
			this.buttonAccept.TabIndex = 3;
			this.buttonAccept.Text = "button2";
			this.buttonAccept.UseVisualStyleBackColor = true;
			this.buttonAccept.Click += new EventHandler(this.buttonAccept_Click);
			// 
			// DialogActiveDirectory
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(284, 238);
			this.Controls.Add(this.buttonAccept);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.groupBoxAd);
			this.Controls.Add(this.checkBoxAdEnabled);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Name = "DialogActiveDirectory";
			this.Text = "DialogActiveDirectory";
			this.Load += new EventHandler(this.DialogActiveDirectory_Load);
			this.groupBoxAd.ResumeLayout(false);
			this.groupBoxAd.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
