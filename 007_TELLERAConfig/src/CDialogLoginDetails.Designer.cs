using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TELLERAConfig
{
    partial class CDialogLoginDetails
    {
        private IContainer components = null;
        private Button buttonAccept;
        private TextBox textBoxConfirmPss;
        private Label labelConfrimPss;
        private TextBox textBoxPassword;
        private TextBox textBoxUsername;
        private Label labelPassword;
        private Label labelUsername;
        private CheckBox checkBoxWinAccount;
        private TextBox textBoxComment;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CDialogLoginDetails));
            this.buttonAccept = new Button();
            this.textBoxConfirmPss = new TextBox();
            this.labelConfrimPss = new Label();
            this.textBoxPassword = new TextBox();
            this.textBoxUsername = new TextBox();
            this.labelPassword = new Label();
            this.labelUsername = new Label();
            this.checkBoxWinAccount = new CheckBox();
            this.textBoxComment = new TextBox();
            this.SuspendLayout();
            // 
            // buttonAccept
            // 
            this.buttonAccept.Location = new Point(363, 154);
            this.buttonAccept.Name = "buttonAccept";
            this.buttonAccept.Size = new Size(75, 23);
            this.buttonAccept.TabIndex = 13;
            this.buttonAccept.Text = "button1";
            this.buttonAccept.UseVisualStyleBackColor = true;
            this.buttonAccept.Click += new EventHandler(this.buttonAccept_Click);
            // 
            // textBoxConfirmPss
            // 
            this.textBoxConfirmPss.Location = new Point(124, 116);
            this.textBoxConfirmPss.Name = "textBoxConfirmPss";
            this.textBoxConfirmPss.PasswordChar = '*';
            this.textBoxConfirmPss.Size = new Size(226, 20);
            this.textBoxConfirmPss.TabIndex = 12;
            // 
            // labelConfrimPss
            // 
            this.labelConfrimPss.AutoSize = true;
            this.labelConfrimPss.Location = new Point(13, 119);
            this.labelConfrimPss.Name = "labelConfrimPss";
            this.labelConfrimPss.Size = new Size(91, 13);
            this.labelConfrimPss.TabIndex = 11;
            this.labelConfrimPss.Text = "Confirm Password";
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new Point(124, 82);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Size = new Size(226, 20);
            this.textBoxPassword.TabIndex = 10;
            // 
            // textBoxUsername
            // 
            this.textBoxUsername.Location = new Point(124, 51);
            this.textBoxUsername.Name = "textBoxUsername";
            this.textBoxUsername.Size = new Size(226, 20);
            this.textBoxUsername.TabIndex = 9;
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new Point(13, 85);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new Size(53, 13);
            this.labelPassword.TabIndex = 8;
            this.labelPassword.Text = "Password";
            // 
            // labelUsername
            // 
            this.labelUsername.AutoSize = true;
            this.labelUsername.Location = new Point(13, 54);
            this.labelUsername.Name = "labelUsername";
            this.labelUsername.Size = new Size(35, 13);
            this.labelUsername.TabIndex = 7;
            this.labelUsername.Text = "label1";
            // 
            // checkBoxWinAccount
            // 
            this.checkBoxWinAccount.AutoSize = true;
            this.checkBoxWinAccount.Location = new Point(124, 154);
            this.checkBoxWinAccount.Name = "checkBoxWinAccount";
            this.checkBoxWinAccount.RightToLeft = RightToLeft.No;
            this.checkBoxWinAccount.Size = new Size(80, 17);
            this.checkBoxWinAccount.TabIndex = 14;
            this.checkBoxWinAccount.Text = "checkBox1";
            this.checkBoxWinAccount.UseVisualStyleBackColor = true;
            // 
            // textBoxComment
            // 
            this.textBoxComment.Location = new Point(0, 2);
            this.textBoxComment.Multiline = true;
            this.textBoxComment.Name = "textBoxComment";
            this.textBoxComment.ReadOnly = true;
            this.textBoxComment.Size = new Size(448, 34);
            this.textBoxComment.TabIndex = 15;
            // 
            // CDialogLoginDetails
            // 
            this.AcceptButton = this.buttonAccept;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(450, 189);
            this.Controls.Add(this.textBoxComment);
            this.Controls.Add(this.checkBoxWinAccount);
            this.Controls.Add(this.buttonAccept);
            this.Controls.Add(this.textBoxConfirmPss);
            this.Controls.Add(this.labelConfrimPss);
            this.Controls.Add(this.textBoxPassword);
            this.Controls.Add(this.textBoxUsername);
            this.Controls.Add(this.labelPassword);
            this.Controls.Add(this.labelUsername);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CDialogLoginDetails";
            this.RightToLeft = RightToLeft.No;
            this.Text = "DialogLoginAccount";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
