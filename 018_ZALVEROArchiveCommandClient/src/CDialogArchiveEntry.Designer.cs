namespace ZALVERO.ArchiveCommandClient
{
    partial class CDialogArchiveEntry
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CDialogArchiveEntry));
            this.dateTimePickerNestRun = new System.Windows.Forms.DateTimePicker();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.labelName = new System.Windows.Forms.Label();
            this.labelNextRun = new System.Windows.Forms.Label();
            this.checkBoxArchive = new System.Windows.Forms.CheckBox();
            this.labelDays = new System.Windows.Forms.Label();
            this.labelWeeks = new System.Windows.Forms.Label();
            this.labelMonths = new System.Windows.Forms.Label();
            this.checkBoxInteval = new System.Windows.Forms.CheckBox();
            this.checkBoxOverlap = new System.Windows.Forms.CheckBox();
            this.maskedTextBoxIntDays = new System.Windows.Forms.MaskedTextBox();
            this.maskedTextBoxIntWeeks = new System.Windows.Forms.MaskedTextBox();
            this.maskedTextBoxIntMonths = new System.Windows.Forms.MaskedTextBox();
            this.maskedTextBoxOverlapMonths = new System.Windows.Forms.MaskedTextBox();
            this.maskedTextBoxOverlapWeeks = new System.Windows.Forms.MaskedTextBox();
            this.maskedTextBoxOverlapDays = new System.Windows.Forms.MaskedTextBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonAccept = new System.Windows.Forms.Button();
            this.checkBoxOverwriteFile = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // dateTimePickerNestRun
            // 
            this.dateTimePickerNestRun.CustomFormat = "dd MMMM yyyy HH:mm";
            this.dateTimePickerNestRun.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerNestRun.Location = new System.Drawing.Point(157, 53);
            this.dateTimePickerNestRun.Name = "dateTimePickerNestRun";
            this.dateTimePickerNestRun.Size = new System.Drawing.Size(185, 20);
            this.dateTimePickerNestRun.TabIndex = 0;
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(157, 27);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(185, 20);
            this.textBoxName.TabIndex = 1;
            this.textBoxName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxName_KeyPress);
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(12, 30);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(13, 13);
            this.labelName.TabIndex = 2;
            this.labelName.Text = "n";
            // 
            // labelNextRun
            // 
            this.labelNextRun.AutoSize = true;
            this.labelNextRun.Location = new System.Drawing.Point(12, 59);
            this.labelNextRun.Name = "labelNextRun";
            this.labelNextRun.Size = new System.Drawing.Size(16, 13);
            this.labelNextRun.TabIndex = 3;
            this.labelNextRun.Text = "nr";
            // 
            // checkBoxArchive
            // 
            this.checkBoxArchive.AutoSize = true;
            this.checkBoxArchive.Location = new System.Drawing.Point(157, 79);
            this.checkBoxArchive.Name = "checkBoxArchive";
            this.checkBoxArchive.Size = new System.Drawing.Size(32, 17);
            this.checkBoxArchive.TabIndex = 4;
            this.checkBoxArchive.Text = "a";
            this.checkBoxArchive.UseVisualStyleBackColor = true;
            this.checkBoxArchive.CheckedChanged += new System.EventHandler(this.checkBoxArchive_CheckedChanged);
            // 
            // labelDays
            // 
            this.labelDays.AutoSize = true;
            this.labelDays.Location = new System.Drawing.Point(151, 141);
            this.labelDays.Name = "labelDays";
            this.labelDays.Size = new System.Drawing.Size(30, 13);
            this.labelDays.TabIndex = 5;
            this.labelDays.Text = "day  ";
            // 
            // labelWeeks
            // 
            this.labelWeeks.AutoSize = true;
            this.labelWeeks.Location = new System.Drawing.Point(196, 141);
            this.labelWeeks.Name = "labelWeeks";
            this.labelWeeks.Size = new System.Drawing.Size(36, 13);
            this.labelWeeks.TabIndex = 6;
            this.labelWeeks.Text = "week ";
            // 
            // labelMonths
            // 
            this.labelMonths.AutoSize = true;
            this.labelMonths.Location = new System.Drawing.Point(244, 141);
            this.labelMonths.Name = "labelMonths";
            this.labelMonths.Size = new System.Drawing.Size(36, 13);
            this.labelMonths.TabIndex = 7;
            this.labelMonths.Text = "month";
            // 
            // checkBoxInteval
            // 
            this.checkBoxInteval.AutoSize = true;
            this.checkBoxInteval.Location = new System.Drawing.Point(44, 162);
            this.checkBoxInteval.Name = "checkBoxInteval";
            this.checkBoxInteval.Size = new System.Drawing.Size(60, 17);
            this.checkBoxInteval.TabIndex = 9;
            this.checkBoxInteval.Text = "interval";
            this.checkBoxInteval.UseVisualStyleBackColor = true;
            this.checkBoxInteval.CheckedChanged += new System.EventHandler(this.checkBoxInteval_CheckedChanged);
            // 
            // checkBoxOverlap
            // 
            this.checkBoxOverlap.AutoSize = true;
            this.checkBoxOverlap.Enabled = false;
            this.checkBoxOverlap.Location = new System.Drawing.Point(44, 188);
            this.checkBoxOverlap.Name = "checkBoxOverlap";
            this.checkBoxOverlap.Size = new System.Drawing.Size(61, 17);
            this.checkBoxOverlap.TabIndex = 10;
            this.checkBoxOverlap.Text = "overlap";
            this.checkBoxOverlap.UseVisualStyleBackColor = true;
            this.checkBoxOverlap.CheckedChanged += new System.EventHandler(this.checkBoxOverlap_CheckedChanged);
            // 
            // maskedTextBoxIntDays
            // 
            this.maskedTextBoxIntDays.Enabled = false;
            this.maskedTextBoxIntDays.Location = new System.Drawing.Point(151, 159);
            this.maskedTextBoxIntDays.Mask = "00";
            this.maskedTextBoxIntDays.Name = "maskedTextBoxIntDays";
            this.maskedTextBoxIntDays.Size = new System.Drawing.Size(30, 20);
            this.maskedTextBoxIntDays.TabIndex = 13;
            this.maskedTextBoxIntDays.Text = "00";
            this.maskedTextBoxIntDays.TextChanged += new System.EventHandler(this.maskedTextBoxIntDays_TextChanged);
            // 
            // maskedTextBoxIntWeeks
            // 
            this.maskedTextBoxIntWeeks.Enabled = false;
            this.maskedTextBoxIntWeeks.Location = new System.Drawing.Point(199, 160);
            this.maskedTextBoxIntWeeks.Mask = "00";
            this.maskedTextBoxIntWeeks.Name = "maskedTextBoxIntWeeks";
            this.maskedTextBoxIntWeeks.Size = new System.Drawing.Size(30, 20);
            this.maskedTextBoxIntWeeks.TabIndex = 14;
            this.maskedTextBoxIntWeeks.Text = "00";
            this.maskedTextBoxIntWeeks.TextChanged += new System.EventHandler(this.maskedTextBoxIntWeeks_TextChanged);
            // 
            // maskedTextBoxIntMonths
            // 
            this.maskedTextBoxIntMonths.Enabled = false;
            this.maskedTextBoxIntMonths.Location = new System.Drawing.Point(247, 160);
            this.maskedTextBoxIntMonths.Mask = "00";
            this.maskedTextBoxIntMonths.Name = "maskedTextBoxIntMonths";
            this.maskedTextBoxIntMonths.Size = new System.Drawing.Size(30, 20);
            this.maskedTextBoxIntMonths.TabIndex = 15;
            this.maskedTextBoxIntMonths.Text = "00";
            this.maskedTextBoxIntMonths.TextChanged += new System.EventHandler(this.maskedTextBoxIntMonths_TextChanged);
            // 
            // maskedTextBoxOverlapMonths
            // 
            this.maskedTextBoxOverlapMonths.Enabled = false;
            this.maskedTextBoxOverlapMonths.Location = new System.Drawing.Point(247, 186);
            this.maskedTextBoxOverlapMonths.Mask = "00";
            this.maskedTextBoxOverlapMonths.Name = "maskedTextBoxOverlapMonths";
            this.maskedTextBoxOverlapMonths.Size = new System.Drawing.Size(30, 20);
            this.maskedTextBoxOverlapMonths.TabIndex = 19;
            this.maskedTextBoxOverlapMonths.Text = "00";
            this.maskedTextBoxOverlapMonths.TextChanged += new System.EventHandler(this.maskedTextBoxOverlapMonths_TextChanged);
            // 
            // maskedTextBoxOverlapWeeks
            // 
            this.maskedTextBoxOverlapWeeks.Enabled = false;
            this.maskedTextBoxOverlapWeeks.Location = new System.Drawing.Point(199, 186);
            this.maskedTextBoxOverlapWeeks.Mask = "00";
            this.maskedTextBoxOverlapWeeks.Name = "maskedTextBoxOverlapWeeks";
            this.maskedTextBoxOverlapWeeks.Size = new System.Drawing.Size(30, 20);
            this.maskedTextBoxOverlapWeeks.TabIndex = 18;
            this.maskedTextBoxOverlapWeeks.Text = "00";
            this.maskedTextBoxOverlapWeeks.TextChanged += new System.EventHandler(this.maskedTextBoxOverlapWeeks_TextChanged);
            // 
            // maskedTextBoxOverlapDays
            // 
            this.maskedTextBoxOverlapDays.Enabled = false;
            this.maskedTextBoxOverlapDays.Location = new System.Drawing.Point(151, 185);
            this.maskedTextBoxOverlapDays.Mask = "00";
            this.maskedTextBoxOverlapDays.Name = "maskedTextBoxOverlapDays";
            this.maskedTextBoxOverlapDays.Size = new System.Drawing.Size(30, 20);
            this.maskedTextBoxOverlapDays.TabIndex = 17;
            this.maskedTextBoxOverlapDays.Text = "00";
            this.maskedTextBoxOverlapDays.TextChanged += new System.EventHandler(this.maskedTextBoxOverlapDays_TextChanged);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(269, 246);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 21;
            this.buttonCancel.Text = "button1";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonAccept
            // 
            this.buttonAccept.Location = new System.Drawing.Point(188, 246);
            this.buttonAccept.Name = "buttonAccept";
            this.buttonAccept.Size = new System.Drawing.Size(75, 23);
            this.buttonAccept.TabIndex = 22;
            this.buttonAccept.Text = "button1";
            this.buttonAccept.UseVisualStyleBackColor = true;
            this.buttonAccept.Click += new System.EventHandler(this.buttonAccept_Click);
            // 
            // checkBoxOverwriteFile
            // 
            this.checkBoxOverwriteFile.AutoSize = true;
            this.checkBoxOverwriteFile.Location = new System.Drawing.Point(157, 103);
            this.checkBoxOverwriteFile.Name = "checkBoxOverwriteFile";
            this.checkBoxOverwriteFile.Size = new System.Drawing.Size(80, 17);
            this.checkBoxOverwriteFile.TabIndex = 23;
            this.checkBoxOverwriteFile.Text = "checkBox1";
            this.checkBoxOverwriteFile.UseVisualStyleBackColor = true;
            // 
            // CDialogArchiveEntry
            // 
            this.AcceptButton = this.buttonAccept;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(356, 281);
            this.Controls.Add(this.checkBoxOverwriteFile);
            this.Controls.Add(this.buttonAccept);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.maskedTextBoxOverlapMonths);
            this.Controls.Add(this.maskedTextBoxOverlapWeeks);
            this.Controls.Add(this.maskedTextBoxOverlapDays);
            this.Controls.Add(this.maskedTextBoxIntMonths);
            this.Controls.Add(this.maskedTextBoxIntWeeks);
            this.Controls.Add(this.maskedTextBoxIntDays);
            this.Controls.Add(this.checkBoxOverlap);
            this.Controls.Add(this.checkBoxInteval);
            this.Controls.Add(this.labelMonths);
            this.Controls.Add(this.labelWeeks);
            this.Controls.Add(this.labelDays);
            this.Controls.Add(this.checkBoxArchive);
            this.Controls.Add(this.labelNextRun);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.dateTimePickerNestRun);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "CDialogArchiveEntry";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "DialogArchiveEntry";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CDialogArchiveEntry_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DateTimePicker dateTimePickerNestRun;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.Label labelNextRun;
        private System.Windows.Forms.CheckBox checkBoxArchive;
        private System.Windows.Forms.Label labelDays;
        private System.Windows.Forms.Label labelWeeks;
        private System.Windows.Forms.Label labelMonths;
        private System.Windows.Forms.CheckBox checkBoxInteval;
        private System.Windows.Forms.CheckBox checkBoxOverlap;
        private System.Windows.Forms.MaskedTextBox maskedTextBoxIntDays;
        private System.Windows.Forms.MaskedTextBox maskedTextBoxIntWeeks;
        private System.Windows.Forms.MaskedTextBox maskedTextBoxIntMonths;
        private System.Windows.Forms.MaskedTextBox maskedTextBoxOverlapMonths;
        private System.Windows.Forms.MaskedTextBox maskedTextBoxOverlapWeeks;
        private System.Windows.Forms.MaskedTextBox maskedTextBoxOverlapDays;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonAccept;
        private System.Windows.Forms.CheckBox checkBoxOverwriteFile;
    }
}
