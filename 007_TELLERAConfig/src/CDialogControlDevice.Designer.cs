namespace TELLERAConfig
{
    partial class CDialogControlDevice
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CDialogControlDevice));
            this.comboBoxCtrlDev = new System.Windows.Forms.ComboBox();
            this.labelDevice = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonAccept = new System.Windows.Forms.Button();
            this.labelCR2EnterCR2SN = new System.Windows.Forms.Label();
            this.maskedTextBoxCR2SN = new System.Windows.Forms.MaskedTextBox();
            this.SuspendLayout();
            // 
            // comboBoxCtrlDev
            // 
            this.comboBoxCtrlDev.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCtrlDev.FormattingEnabled = true;
            this.comboBoxCtrlDev.Location = new System.Drawing.Point(69, 26);
            this.comboBoxCtrlDev.Name = "comboBoxCtrlDev";
            this.comboBoxCtrlDev.Size = new System.Drawing.Size(115, 21);
            this.comboBoxCtrlDev.TabIndex = 0;
            this.comboBoxCtrlDev.SelectionChangeCommitted += new System.EventHandler(this.comboBoxCtrlDev_SelectionChangeCommitted);
            // 
            // labelDevice
            // 
            this.labelDevice.AutoSize = true;
            this.labelDevice.Location = new System.Drawing.Point(12, 29);
            this.labelDevice.Name = "labelDevice";
            this.labelDevice.Size = new System.Drawing.Size(35, 13);
            this.labelDevice.TabIndex = 1;
            this.labelDevice.Text = "label1";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(111, 129);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "button1";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonAccept
            // 
            this.buttonAccept.Location = new System.Drawing.Point(192, 129);
            this.buttonAccept.Name = "buttonAccept";
            this.buttonAccept.Size = new System.Drawing.Size(75, 23);
            this.buttonAccept.TabIndex = 3;
            this.buttonAccept.Text = "button1";
            this.buttonAccept.UseVisualStyleBackColor = true;
            this.buttonAccept.Click += new System.EventHandler(this.buttonAccept_Click);
            // 
            // labelCR2EnterCR2SN
            // 
            this.labelCR2EnterCR2SN.AutoSize = true;
            this.labelCR2EnterCR2SN.Location = new System.Drawing.Point(15, 76);
            this.labelCR2EnterCR2SN.Name = "labelCR2EnterCR2SN";
            this.labelCR2EnterCR2SN.Size = new System.Drawing.Size(35, 13);
            this.labelCR2EnterCR2SN.TabIndex = 4;
            this.labelCR2EnterCR2SN.Text = "label1";
            // 
            // maskedTextBoxCR2SN
            // 
            this.maskedTextBoxCR2SN.Location = new System.Drawing.Point(69, 93);
            this.maskedTextBoxCR2SN.Mask = "00##-000##";
            this.maskedTextBoxCR2SN.Name = "maskedTextBoxCR2SN";
            this.maskedTextBoxCR2SN.Size = new System.Drawing.Size(69, 20);
            this.maskedTextBoxCR2SN.TabIndex = 6;
            // 
            // CDialogControlDevice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(279, 164);
            this.Controls.Add(this.maskedTextBoxCR2SN);
            this.Controls.Add(this.labelCR2EnterCR2SN);
            this.Controls.Add(this.buttonAccept);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.labelDevice);
            this.Controls.Add(this.comboBoxCtrlDev);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CDialogControlDevice";
            this.Text = "DialogControlDevice";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox comboBoxCtrlDev;
        private System.Windows.Forms.Label labelDevice;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonAccept;
        private System.Windows.Forms.Label labelCR2EnterCR2SN;
        private System.Windows.Forms.MaskedTextBox maskedTextBoxCR2SN;
    }
}
