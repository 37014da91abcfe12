using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TELLERAConfig
{
    partial class CDialogManualConnection
    {
        private IContainer components = null;
        private Button buttonCancel;
        private Button buttonAccept;
        private Label labelServer;
        private TextBox textBoxComment;
        private TextBox textBoxServer;
        private Label labelInstance;
        private TextBox textBoxInstance;
        private Button buttonLoginDetails;
        private NumericUpDown numericUpDownPortNumber;
        private CheckBox checkBoxPortNumber;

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CDialogManualConnection));
            this.buttonCancel = new Button();
            this.buttonAccept = new Button();
            this.labelServer = new Label();
            this.textBoxComment = new TextBox();
            this.textBoxServer = new TextBox();
            this.labelInstance = new Label();
            this.textBoxInstance = new TextBox();
            this.buttonLoginDetails = new Button();
            this.numericUpDownPortNumber = new NumericUpDown();
            this.checkBoxPortNumber = new CheckBox();
            ((ISupportInitialize)(this.numericUpDownPortNumber)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(203, 181);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 0;
            this.buttonCancel.Text = "button1";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonAccept
            // 
            this.buttonAccept.Location = new Point(284, 181);
            this.buttonAccept.Name = "buttonAccept";
            this.buttonAccept.Size = new Size(75, 23);
            this.buttonAccept.TabIndex = 1;
            this.buttonAccept.Text = "button1";
            this.buttonAccept.UseVisualStyleBackColor = true;
            this.buttonAccept.Click += new EventHandler(this.buttonAccept_Click);
            // 
            // labelServer
            // 
            this.labelServer.AutoSize = true;
            this.labelServer.Location = new Point(12, 50);
            this.labelServer.Name = "labelServer";
            this.labelServer.Size = new Size(35, 13);
            this.labelServer.TabIndex = 2;
            this.labelServer.Text = "label1";
            // 
            // textBoxComment
            // 
            this.textBoxComment.Dock = DockStyle.Top;
            this.textBoxComment.Location = new Point(0, 0);
            this.textBoxComment.Multiline = true;
            this.textBoxComment.Name = "textBoxComment";
            this.textBoxComment.ReadOnly = true;
            this.textBoxComment.Size = new Size(373, 34);
            this.textBoxComment.TabIndex = 3;
            // 
            // textBoxServer
            // 
            this.textBoxServer.Location = new Point(116, 47);
            this.textBoxServer.Name = "textBoxServer";
            this.textBoxServer.Size = new Size(243, 20);
            this.textBoxServer.TabIndex = 4;
            // 
            // labelInstance
            // 
            this.labelInstance.AutoSize = true;
            this.labelInstance.Location = new Point(12, 88);
            this.labelInstance.Name = "labelInstance";
            this.labelInstance.Size = new Size(35, 13);
            this.labelInstance.TabIndex = 5;
            this.labelInstance.Text = "label1";
            // 
            // textBoxInstance
            // 
            this.textBoxInstance.Location = new Point(116, 85);
            this.textBoxInstance.Name = "textBoxInstance";
            this.textBoxInstance.Size = new Size(243, 20);
            this.textBoxInstance.TabIndex = 6;
            // 
            // buttonLoginDetails
            // 
            this.buttonLoginDetails.Location = new Point(15, 181);
            this.buttonLoginDetails.Name = "buttonLoginDetails";
            this.buttonLoginDetails.Size = new Size(117, 23);
            this.buttonLoginDetails.TabIndex = 7;
            this.buttonLoginDetails.Text = "Login Details";
            this.buttonLoginDetails.UseVisualStyleBackColor = true;
            this.buttonLoginDetails.Click += new EventHandler(this.buttonLoginDetails_Click);
            // 
            // numericUpDownPortNumber
            // 
            this.numericUpDownPortNumber.Enabled = false;
            this.numericUpDownPortNumber.Location = new Point(116, 118);
            this.numericUpDownPortNumber.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numericUpDownPortNumber.Name = "numericUpDownPortNumber";
            this.numericUpDownPortNumber.Size = new Size(91, 20);
            this.numericUpDownPortNumber.TabIndex = 8;
            this.numericUpDownPortNumber.Value = new decimal(new int[] { 1433, 0, 0, 0 });
            // 
            // checkBoxPortNumber
            // 
            this.checkBoxPortNumber.AutoSize = true;
            this.checkBoxPortNumber.CheckAlign = ContentAlignment.MiddleRight;
            this.checkBoxPortNumber.Location = new Point(12, 121);
            this.checkBoxPortNumber.Name = "checkBoxPortNumber";
            this.checkBoxPortNumber.Size = new Size(80, 17);
            this.checkBoxPortNumber.TabIndex = 10;
            this.checkBoxPortNumber.Text = "checkBox1";
            this.checkBoxPortNumber.UseVisualStyleBackColor = true;
            this.checkBoxPortNumber.CheckedChanged += new EventHandler(this.checkBoxPortNumber_CheckedChanged);
            // 
            // CDialogManualConnection
            // 
            this.AcceptButton = this.buttonAccept;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(373, 216);
            this.Controls.Add(this.checkBoxPortNumber);
            this.Controls.Add(this.numericUpDownPortNumber);
            this.Controls.Add(this.buttonLoginDetails);
            this.Controls.Add(this.textBoxInstance);
            this.Controls.Add(this.labelInstance);
            this.Controls.Add(this.textBoxServer);
            this.Controls.Add(this.textBoxComment);
            this.Controls.Add(this.labelServer);
            this.Controls.Add(this.buttonAccept);
            this.Controls.Add(this.buttonCancel);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CDialogManualConnection";
            this.Text = "DialogManualConnection";
            this.Shown += new EventHandler(this.CDialogManualConnection_Shown);
            ((ISupportInitialize)(this.numericUpDownPortNumber)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
