/*
 * Collects an administrator username and password in a modal dialog whose captions come from the
 * localized string table. The OK button closes the dialog with DialogResult.OK only when both
 * fields hold non-whitespace text; callers then read the values through Password and Username.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Resources;

namespace TELLERAConfig
{
	public class CDialogAdminLogin : Form
	{
		private ResourceManager LocRM;
		/// <summary>
		/// Passed to string.Format with the ALInstructions text to fill its placeholder.
		/// </summary>
		private string product = "TELLERA";

		private TextBox textBoxInstructions;
		private Label labelUsername;
		private Label labelPassword;
		private TextBox textBoxUsername;
		private TextBox textBoxPassword;
		private Button buttonOK;
		private Button buttonCancel;
		private IContainer components = null;

		public CDialogAdminLogin()
		{
			LocRM = new ResourceManager("TELLERAConfig.WebLoggerConfigStrings", typeof(CDialogAdminLogin).Assembly);
			// Must run before the lines below, since it creates the controls they set text on.
			InitializeComponent();
			// Take the components that we just initialised and add the localised text
			buttonOK.Text = LocRM.GetString("OK");
			buttonCancel.Text = LocRM.GetString("Cancel");
			labelPassword.Text = LocRM.GetString("ALPassword");
			labelUsername.Text = LocRM.GetString("ALUsername");
			Text = LocRM.GetString("ALAdminLogin");

			textBoxInstructions.Text = string.Format(LocRM.GetString("ALInstructions"), product);
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			// Whitespace-only input counts as empty; the dialog stays open and DialogResult is
			// left unchanged.
			if (String.IsNullOrWhiteSpace(textBoxPassword.Text) || String.IsNullOrWhiteSpace(textBoxUsername.Text))
			{
				MessageBox.Show(LocRM.GetString("ALNoUserOrPwdWarn"), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			else
			{
				DialogResult = DialogResult.OK;
				Close();
			}            
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Returns the text exactly as typed, untrimmed.
		/// </summary>
		public string Password
		{
			get { return textBoxPassword.Text; }
		}
		public string Username
		{
			get { return textBoxUsername.Text; }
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
			ComponentResourceManager resources = new ComponentResourceManager(typeof(CDialogAdminLogin));
			this.textBoxInstructions = new TextBox();
			this.labelUsername = new Label();
			this.labelPassword = new Label();
			this.textBoxUsername = new TextBox();
			this.textBoxPassword = new TextBox();
			this.buttonOK = new Button();
			this.buttonCancel = new Button();
			this.SuspendLayout();
			// 
			// textBoxInstructions
			// 
			this.textBoxInstructions.Location = new Point(12, 12);
			this.textBoxInstructions.Multiline = true;
			this.textBoxInstructions.Name = "textBoxInstructions";
			this.textBoxInstructions.ReadOnly = true;
			this.textBoxInstructions.Size = new Size(248, 37);
			this.textBoxInstructions.TabIndex = 4;
			// 
			// labelUsername
			// 
			this.labelUsername.AutoSize = true;
			this.labelUsername.Location = new Point(12, 67);
			this.labelUsername.Name = "labelUsername";
			this.labelUsername.Size = new Size(55, 13);
			this.labelUsername.TabIndex = 1;
			this.labelUsername.Text = "Username";
			// 
			// labelPassword
			// 
			this.labelPassword.AutoSize = true;
			this.labelPassword.Location = new Point(12, 92);
			this.labelPassword.Name = "labelPassword";
			this.labelPassword.Size = new Size(48, 13);
			this.labelPassword.TabIndex = 2;
			this.labelPassword.Text = "Pasword";
			// 
			// textBoxUsername
			// 
			this.textBoxUsername.Location = new Point(100, 64);
			this.textBoxUsername.Name = "textBoxUsername";
			this.textBoxUsername.Size = new Size(160, 20);
			this.textBoxUsername.TabIndex = 0;
			// 
			// textBoxPassword
			// 
			this.textBoxPassword.Location = new Point(100, 89);
			this.textBoxPassword.Name = "textBoxPassword";
			this.textBoxPassword.PasswordChar = '*';
			this.textBoxPassword.Size = new Size(160, 20);
			this.textBoxPassword.TabIndex = 1;
			this.textBoxPassword.UseSystemPasswordChar = true;
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new Point(185, 145);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new Size(75, 23);
			this.buttonOK.TabIndex = 3;
			this.buttonOK.Text = "button1";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new Point(100, 145);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new Size(75, 23);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "button1";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
			// 
			// CDialogAdminLogin
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new Size(272, 180);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.textBoxPassword);
			this.Controls.Add(this.textBoxUsername);
			this.Controls.Add(this.labelPassword);
			this.Controls.Add(this.labelUsername);
			this.Controls.Add(this.textBoxInstructions);
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			this.Name = "CDialogAdminLogin";
			this.Text = "DialogAdminLogin";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
