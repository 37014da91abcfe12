/*
 * Modal login dialog for the archive service's administrator. It replaces the designer's
 * placeholder texts with localized strings, refuses OK until both fields hold non-whitespace text,
 * and exposes the typed values through Username and Password. CArchiveCommandClient.AdminLogin
 * shows it and reads those properties only when ShowDialog does not return Cancel.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Data;
using System.Resources;
using System.Windows.Forms;

namespace ZALVERO.ArchiveCommandClient
{
	/// <summary>
	/// Dialog asking for the administrator credentials of the archive service.
	/// </summary>
	public class CDialogAdminLogin : System.Windows.Forms.Form
	{
		#region Windows Members
		private ResourceManager LocRM;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox textBoxInstructions;
		private System.Windows.Forms.Label labelUsername;
		private System.Windows.Forms.Label labelPassword;
		private System.Windows.Forms.TextBox textBoxUsername;
		private System.Windows.Forms.TextBox textBoxPassword;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		/// <summary>
		/// Passed as the first argument to the ALInstructions format string.
		/// </summary>
		private string product = "TELLERA";
		#endregion

		#region Constructors

		public CDialogAdminLogin()
		{
			this.LocRM = new ResourceManager ("ZALVERO.ArchiveCommandClient.ArchiveCOmmandClientStrings", typeof (ZALVERO.ArchiveCommandClient.CDialogAdminLogin).Assembly);
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Runs after InitializeComponent because the controls exist only from then on, and the
			// designer gives them placeholder texts such as "button1".
			buttonOK.Text = LocRM.GetString("OK");
			buttonCancel.Text = LocRM.GetString("Cancel");
			labelPassword.Text = LocRM.GetString("ALPassword");
			labelUsername.Text = LocRM.GetString("ALUsername");
			this.Text = LocRM.GetString("ALAdminLogin");
			textBoxInstructions.Text = String.Format(LocRM.GetString("ALInstructions"), this.product);
			// Replaces the icon that InitializeComponent loaded from the form's resources.
			this.Icon = ZALVERO.ArchiveCommandClient.Properties.Resources.tellera_icon;
		}
		#endregion

		#region Event Handlers

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// On a blank field the dialog stays open, because DialogResult is left unset.
			if (string.IsNullOrWhiteSpace(textBoxPassword.Text) || string.IsNullOrWhiteSpace(textBoxUsername.Text))
			{
				MessageBox.Show(this.LocRM.GetString("ALNoUserOrPwdWarn"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			// The designer also gives this button DialogResult.Cancel and makes it the
			// CancelButton, so Esc closes the dialog the same way.
			this.DialogResult = DialogResult.Cancel;
		}

		#endregion
		#region Public Properties
		/// <summary>
		/// Returns the text as typed; the whitespace check in buttonOK_Click does not trim it.
		/// </summary>
		public string Password
		{
			get { return textBoxPassword.Text; }
		}

		public string Username
		{
			get { return textBoxUsername.Text; }
		}

		#endregion

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor. This
		/// member is required for the designer to initialize the form.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CDialogAdminLogin));
			this.textBoxInstructions = new System.Windows.Forms.TextBox();
			this.labelUsername = new System.Windows.Forms.Label();
			this.labelPassword = new System.Windows.Forms.Label();
			this.textBoxUsername = new System.Windows.Forms.TextBox();
			this.textBoxPassword = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// textBoxInstructions
			// 
			this.textBoxInstructions.Location = new System.Drawing.Point(12, 12);
			this.textBoxInstructions.Multiline = true;
			this.textBoxInstructions.Name = "textBoxInstructions";
			this.textBoxInstructions.ReadOnly = true;
			this.textBoxInstructions.Size = new System.Drawing.Size(248, 51);
			this.textBoxInstructions.TabIndex = 4;
			// 
			// labelUsername
			// 
			this.labelUsername.AutoSize = true;
			this.labelUsername.Location = new System.Drawing.Point(12, 86);
			this.labelUsername.Name = "labelUsername";
			this.labelUsername.Size = new System.Drawing.Size(55, 13);
			this.labelUsername.TabIndex = 1;
			this.labelUsername.Text = "Username";
			// 
			// labelPassword
			// 
			this.labelPassword.AutoSize = true;
			this.labelPassword.Location = new System.Drawing.Point(12, 111);
			this.labelPassword.Name = "labelPassword";
			this.labelPassword.Size = new System.Drawing.Size(48, 13);
			this.labelPassword.TabIndex = 2;
			this.labelPassword.Text = "Pasword";
			// 
			// textBoxUsername
			// 
			this.textBoxUsername.Location = new System.Drawing.Point(100, 83);
			this.textBoxUsername.Name = "textBoxUsername";
			this.textBoxUsername.Size = new System.Drawing.Size(160, 20);
			this.textBoxUsername.TabIndex = 0;
			// 
			// textBoxPassword
			// 
			this.textBoxPassword.Location = new System.Drawing.Point(100, 108);
			this.textBoxPassword.Name = "textBoxPassword";
			this.textBoxPassword.PasswordChar = '*';
			this.textBoxPassword.Size = new System.Drawing.Size(160, 20);
			this.textBoxPassword.TabIndex = 1;
			this.textBoxPassword.UseSystemPasswordChar = true;
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(185, 164);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 3;
			this.buttonOK.Text = "button1";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(100, 164);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "button1";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// CDialogAdminLogin
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(272, 199);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.textBoxPassword);
			this.Controls.Add(this.textBoxUsername);
			this.Controls.Add(this.labelPassword);
			this.Controls.Add(this.labelUsername);
			this.Controls.Add(this.textBoxInstructions);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CDialogAdminLogin";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "DialogAdminLogin";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

	}
}
