namespace TELLERAConfig
{
    partial class CDialogNewSRGroup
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

        private void InitializeComponent()
        {
            this.labelGroupName = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonAccept = new System.Windows.Forms.Button();
            this.comboBoxSRGroup = new System.Windows.Forms.ComboBox();
            this.numericUpDownInterval = new System.Windows.Forms.NumericUpDown();
            this.labelGroupInterval = new System.Windows.Forms.Label();
            this.textBoxInstructions = new System.Windows.Forms.TextBox();
            this.comboBoxHWService = new System.Windows.Forms.ComboBox();
            this.groupBoxSR = new System.Windows.Forms.GroupBox();
            this.groupBoxHWService = new System.Windows.Forms.GroupBox();
            this.buttonHWSCreate = new System.Windows.Forms.Button();
            this.comboBoxSite = new System.Windows.Forms.ComboBox();
            this.groupBoxSite = new System.Windows.Forms.GroupBox();
            this.buttonSiteCreate = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterval)).BeginInit();
            this.groupBoxSR.SuspendLayout();
            this.groupBoxHWService.SuspendLayout();
            this.groupBoxSite.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelGroupName
            // 
            this.labelGroupName.AutoSize = true;
            this.labelGroupName.Location = new System.Drawing.Point(6, 24);
            this.labelGroupName.Name = "labelGroupName";
            this.labelGroupName.Size = new System.Drawing.Size(35, 13);
            this.labelGroupName.TabIndex = 1;
            this.labelGroupName.Text = "label1";
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(377, 168);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "button1";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonAccept
            // 
            this.buttonAccept.Location = new System.Drawing.Point(377, 139);
            this.buttonAccept.Name = "buttonAccept";
            this.buttonAccept.Size = new System.Drawing.Size(75, 23);
            this.buttonAccept.TabIndex = 3;
            this.buttonAccept.Text = "button1";
            this.buttonAccept.UseVisualStyleBackColor = true;
            this.buttonAccept.Click += new System.EventHandler(this.buttonAccept_Click);
            // 
            // comboBoxSRGroup
            // 
            this.comboBoxSRGroup.FormattingEnabled = true;
            this.comboBoxSRGroup.Location = new System.Drawing.Point(9, 40);
            this.comboBoxSRGroup.Name = "comboBoxSRGroup";
            this.comboBoxSRGroup.Size = new System.Drawing.Size(121, 21);
            this.comboBoxSRGroup.TabIndex = 4;
            this.comboBoxSRGroup.TextChanged += new System.EventHandler(this.comboBoxSRGroup_TextChanged);
            // 
            // numericUpDownInterval
            // 
            this.numericUpDownInterval.Enabled = false;
            this.numericUpDownInterval.Location = new System.Drawing.Point(9, 80);
            this.numericUpDownInterval.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownInterval.Name = "numericUpDownInterval";
            this.numericUpDownInterval.Size = new System.Drawing.Size(73, 20);
            this.numericUpDownInterval.TabIndex = 5;
            // 
            // labelGroupInterval
            // 
            this.labelGroupInterval.AutoSize = true;
            this.labelGroupInterval.Location = new System.Drawing.Point(6, 64);
            this.labelGroupInterval.Name = "labelGroupInterval";
            this.labelGroupInterval.Size = new System.Drawing.Size(35, 13);
            this.labelGroupInterval.TabIndex = 6;
            this.labelGroupInterval.Text = "label1";
            // 
            // textBoxInstructions
            // 
            this.textBoxInstructions.Location = new System.Drawing.Point(12, 12);
            this.textBoxInstructions.Multiline = true;
            this.textBoxInstructions.Name = "textBoxInstructions";
            this.textBoxInstructions.ReadOnly = true;
            this.textBoxInstructions.Size = new System.Drawing.Size(440, 21);
            this.textBoxInstructions.TabIndex = 7;
            // 
            // comboBoxHWService
            // 
            this.comboBoxHWService.FormattingEnabled = true;
            this.comboBoxHWService.Location = new System.Drawing.Point(6, 16);
            this.comboBoxHWService.Name = "comboBoxHWService";
            this.comboBoxHWService.Size = new System.Drawing.Size(155, 21);
            this.comboBoxHWService.TabIndex = 8;
            this.comboBoxHWService.TextChanged += new System.EventHandler(this.comboBoxHWService_TextChanged);
            // 
            // groupBoxSR
            // 
            this.groupBoxSR.Controls.Add(this.comboBoxSRGroup);
            this.groupBoxSR.Controls.Add(this.labelGroupName);
            this.groupBoxSR.Controls.Add(this.numericUpDownInterval);
            this.groupBoxSR.Controls.Add(this.labelGroupInterval);
            this.groupBoxSR.Location = new System.Drawing.Point(12, 48);
            this.groupBoxSR.Name = "groupBoxSR";
            this.groupBoxSR.Size = new System.Drawing.Size(140, 143);
            this.groupBoxSR.TabIndex = 9;
            this.groupBoxSR.TabStop = false;
            // 
            // groupBoxHWService
            // 
            this.groupBoxHWService.Controls.Add(this.buttonHWSCreate);
            this.groupBoxHWService.Controls.Add(this.comboBoxHWService);
            this.groupBoxHWService.Location = new System.Drawing.Point(158, 114);
            this.groupBoxHWService.Name = "groupBoxHWService";
            this.groupBoxHWService.Size = new System.Drawing.Size(168, 77);
            this.groupBoxHWService.TabIndex = 10;
            this.groupBoxHWService.TabStop = false;
            this.groupBoxHWService.Text = "groupBox1";
            // 
            // buttonHWSCreate
            // 
            this.buttonHWSCreate.Location = new System.Drawing.Point(6, 43);
            this.buttonHWSCreate.Name = "buttonHWSCreate";
            this.buttonHWSCreate.Size = new System.Drawing.Size(75, 23);
            this.buttonHWSCreate.TabIndex = 9;
            this.buttonHWSCreate.Text = "button1";
            this.buttonHWSCreate.UseVisualStyleBackColor = true;
            this.buttonHWSCreate.Click += new System.EventHandler(this.buttonHWSCreate_Click);
            // 
            // comboBoxSite
            // 
            this.comboBoxSite.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSite.FormattingEnabled = true;
            this.comboBoxSite.Location = new System.Drawing.Point(6, 24);
            this.comboBoxSite.Name = "comboBoxSite";
            this.comboBoxSite.Size = new System.Drawing.Size(189, 21);
            this.comboBoxSite.TabIndex = 12;
            this.comboBoxSite.SelectionChangeCommitted += new System.EventHandler(this.comboBoxSite_SelectionChangeCommitted);
            // 
            // groupBoxSite
            // 
            this.groupBoxSite.Controls.Add(this.buttonSiteCreate);
            this.groupBoxSite.Controls.Add(this.comboBoxSite);
            this.groupBoxSite.Location = new System.Drawing.Point(158, 48);
            this.groupBoxSite.Name = "groupBoxSite";
            this.groupBoxSite.Size = new System.Drawing.Size(296, 61);
            this.groupBoxSite.TabIndex = 13;
            this.groupBoxSite.TabStop = false;
            this.groupBoxSite.Text = "groupBox1";
            // 
            // buttonSiteCreate
            // 
            this.buttonSiteCreate.Location = new System.Drawing.Point(211, 24);
            this.buttonSiteCreate.Name = "buttonSiteCreate";
            this.buttonSiteCreate.Size = new System.Drawing.Size(75, 23);
            this.buttonSiteCreate.TabIndex = 13;
            this.buttonSiteCreate.Text = "button1";
            this.buttonSiteCreate.UseVisualStyleBackColor = true;
            this.buttonSiteCreate.Click += new System.EventHandler(this.buttonSiteCreate_Click);
            // 
            // CDialogNewSRGroup
            // 
            this.AcceptButton = this.buttonAccept;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(464, 203);
            this.Controls.Add(this.groupBoxSite);
            this.Controls.Add(this.groupBoxHWService);
            this.Controls.Add(this.groupBoxSR);
            this.Controls.Add(this.textBoxInstructions);
            this.Controls.Add(this.buttonAccept);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "CDialogNewSRGroup";
            this.Load += new System.EventHandler(this.CDialogNewSRGroup_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterval)).EndInit();
            this.groupBoxSR.ResumeLayout(false);
            this.groupBoxSR.PerformLayout();
            this.groupBoxHWService.ResumeLayout(false);
            this.groupBoxSite.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelGroupName;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonAccept;
        private System.Windows.Forms.ComboBox comboBoxSRGroup;
        private System.Windows.Forms.NumericUpDown numericUpDownInterval;
        private System.Windows.Forms.Label labelGroupInterval;
        private System.Windows.Forms.TextBox textBoxInstructions;
        private System.Windows.Forms.ComboBox comboBoxHWService;
        private System.Windows.Forms.GroupBox groupBoxSR;
        private System.Windows.Forms.GroupBox groupBoxHWService;
        private System.Windows.Forms.Button buttonHWSCreate;
        private System.Windows.Forms.ComboBox comboBoxSite;
        private System.Windows.Forms.GroupBox groupBoxSite;
        private System.Windows.Forms.Button buttonSiteCreate;
    }
}
