namespace TELLERAConfig
{
    partial class CDialogNewSite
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CDialogNewSite));
            this.labelTimeZone = new System.Windows.Forms.Label();
            this.comboBoxTimeZone = new System.Windows.Forms.ComboBox();
            this.buttonAccept = new System.Windows.Forms.Button();
            this.labelPostCode = new System.Windows.Forms.Label();
            this.labelSiteName = new System.Windows.Forms.Label();
            this.textBoxPostcode = new System.Windows.Forms.TextBox();
            this.textBoxSiteName = new System.Windows.Forms.TextBox();
            this.textBoxLocation = new System.Windows.Forms.TextBox();
            this.labelLocation = new System.Windows.Forms.Label();
            this.labelAddress = new System.Windows.Forms.Label();
            this.textBoxAddress = new System.Windows.Forms.TextBox();
            this.labelCompany = new System.Windows.Forms.Label();
            this.comboBoxCompany = new System.Windows.Forms.ComboBox();
            this.groupBoxSubSite = new System.Windows.Forms.GroupBox();
            this.buttonCreateParent = new System.Windows.Forms.Button();
            this.comboBoxParentSite = new System.Windows.Forms.ComboBox();
            this.checkBoxIsSubSite = new System.Windows.Forms.CheckBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBoxSubSite.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelTimeZone
            // 
            this.labelTimeZone.AutoSize = true;
            this.labelTimeZone.Location = new System.Drawing.Point(15, 163);
            this.labelTimeZone.Name = "labelTimeZone";
            this.labelTimeZone.Size = new System.Drawing.Size(35, 13);
            this.labelTimeZone.TabIndex = 25;
            this.labelTimeZone.Text = "label1";
            // 
            // comboBoxTimeZone
            // 
            this.comboBoxTimeZone.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.comboBoxTimeZone.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxTimeZone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTimeZone.FormattingEnabled = true;
            this.comboBoxTimeZone.Location = new System.Drawing.Point(109, 160);
            this.comboBoxTimeZone.Name = "comboBoxTimeZone";
            this.comboBoxTimeZone.Size = new System.Drawing.Size(222, 21);
            this.comboBoxTimeZone.TabIndex = 24;
            // 
            // buttonAccept
            // 
            this.buttonAccept.Location = new System.Drawing.Point(256, 241);
            this.buttonAccept.Name = "buttonAccept";
            this.buttonAccept.Size = new System.Drawing.Size(75, 23);
            this.buttonAccept.TabIndex = 23;
            this.buttonAccept.Text = "button1";
            this.buttonAccept.UseVisualStyleBackColor = true;
            this.buttonAccept.Click += new System.EventHandler(this.buttonAccept_Click);
            // 
            // labelPostCode
            // 
            this.labelPostCode.AutoSize = true;
            this.labelPostCode.Location = new System.Drawing.Point(12, 137);
            this.labelPostCode.Name = "labelPostCode";
            this.labelPostCode.Size = new System.Drawing.Size(35, 13);
            this.labelPostCode.TabIndex = 22;
            this.labelPostCode.Text = "label1";
            // 
            // labelSiteName
            // 
            this.labelSiteName.AutoSize = true;
            this.labelSiteName.Location = new System.Drawing.Point(12, 36);
            this.labelSiteName.Name = "labelSiteName";
            this.labelSiteName.Size = new System.Drawing.Size(35, 13);
            this.labelSiteName.TabIndex = 21;
            this.labelSiteName.Text = "label1";
            // 
            // textBoxPostcode
            // 
            this.textBoxPostcode.Location = new System.Drawing.Point(109, 134);
            this.textBoxPostcode.Name = "textBoxPostcode";
            this.textBoxPostcode.Size = new System.Drawing.Size(106, 20);
            this.textBoxPostcode.TabIndex = 20;
            // 
            // textBoxSiteName
            // 
            this.textBoxSiteName.Location = new System.Drawing.Point(109, 33);
            this.textBoxSiteName.Name = "textBoxSiteName";
            this.textBoxSiteName.Size = new System.Drawing.Size(222, 20);
            this.textBoxSiteName.TabIndex = 1;
            // 
            // textBoxLocation
            // 
            this.textBoxLocation.Location = new System.Drawing.Point(109, 62);
            this.textBoxLocation.Name = "textBoxLocation";
            this.textBoxLocation.Size = new System.Drawing.Size(222, 20);
            this.textBoxLocation.TabIndex = 18;
            // 
            // labelLocation
            // 
            this.labelLocation.AutoSize = true;
            this.labelLocation.Location = new System.Drawing.Point(12, 65);
            this.labelLocation.Name = "labelLocation";
            this.labelLocation.Size = new System.Drawing.Size(35, 13);
            this.labelLocation.TabIndex = 17;
            this.labelLocation.Text = "label1";
            // 
            // labelAddress
            // 
            this.labelAddress.AutoSize = true;
            this.labelAddress.Location = new System.Drawing.Point(12, 91);
            this.labelAddress.Name = "labelAddress";
            this.labelAddress.Size = new System.Drawing.Size(35, 13);
            this.labelAddress.TabIndex = 16;
            this.labelAddress.Text = "label1";
            // 
            // textBoxAddress
            // 
            this.textBoxAddress.Location = new System.Drawing.Point(109, 88);
            this.textBoxAddress.Multiline = true;
            this.textBoxAddress.Name = "textBoxAddress";
            this.textBoxAddress.Size = new System.Drawing.Size(222, 40);
            this.textBoxAddress.TabIndex = 15;
            this.textBoxAddress.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxAddress_KeyPress);
            // 
            // labelCompany
            // 
            this.labelCompany.AutoSize = true;
            this.labelCompany.Location = new System.Drawing.Point(12, 9);
            this.labelCompany.Name = "labelCompany";
            this.labelCompany.Size = new System.Drawing.Size(35, 13);
            this.labelCompany.TabIndex = 13;
            this.labelCompany.Text = "label1";
            // 
            // comboBoxCompany
            // 
            this.comboBoxCompany.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCompany.FormattingEnabled = true;
            this.comboBoxCompany.Location = new System.Drawing.Point(109, 6);
            this.comboBoxCompany.Name = "comboBoxCompany";
            this.comboBoxCompany.Size = new System.Drawing.Size(222, 21);
            this.comboBoxCompany.TabIndex = 26;
            // 
            // groupBoxSubSite
            // 
            this.groupBoxSubSite.Controls.Add(this.buttonCreateParent);
            this.groupBoxSubSite.Controls.Add(this.comboBoxParentSite);
            this.groupBoxSubSite.Controls.Add(this.checkBoxIsSubSite);
            this.groupBoxSubSite.Location = new System.Drawing.Point(12, 207);
            this.groupBoxSubSite.Name = "groupBoxSubSite";
            this.groupBoxSubSite.Size = new System.Drawing.Size(226, 86);
            this.groupBoxSubSite.TabIndex = 27;
            this.groupBoxSubSite.TabStop = false;
            this.groupBoxSubSite.Text = "groupBox1";
            // 
            // buttonCreateParent
            // 
            this.buttonCreateParent.Location = new System.Drawing.Point(128, 19);
            this.buttonCreateParent.Name = "buttonCreateParent";
            this.buttonCreateParent.Size = new System.Drawing.Size(87, 23);
            this.buttonCreateParent.TabIndex = 2;
            this.buttonCreateParent.Text = "button1";
            this.buttonCreateParent.UseVisualStyleBackColor = true;
            this.buttonCreateParent.Click += new System.EventHandler(this.buttonCreateParent_Click);
            // 
            // comboBoxParentSite
            // 
            this.comboBoxParentSite.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxParentSite.FormattingEnabled = true;
            this.comboBoxParentSite.Location = new System.Drawing.Point(6, 59);
            this.comboBoxParentSite.Name = "comboBoxParentSite";
            this.comboBoxParentSite.Size = new System.Drawing.Size(209, 21);
            this.comboBoxParentSite.TabIndex = 1;
            // 
            // checkBoxIsSubSite
            // 
            this.checkBoxIsSubSite.AutoSize = true;
            this.checkBoxIsSubSite.Location = new System.Drawing.Point(6, 23);
            this.checkBoxIsSubSite.Name = "checkBoxIsSubSite";
            this.checkBoxIsSubSite.Size = new System.Drawing.Size(80, 17);
            this.checkBoxIsSubSite.TabIndex = 0;
            this.checkBoxIsSubSite.Text = "checkBox1";
            this.checkBoxIsSubSite.UseVisualStyleBackColor = true;
            this.checkBoxIsSubSite.CheckedChanged += new System.EventHandler(this.checkBoxIsSubSite_CheckedChanged);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(256, 270);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 28;
            this.buttonCancel.Text = "button2";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // CDialogNewSite
            // 
            this.AcceptButton = this.buttonAccept;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(343, 304);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.groupBoxSubSite);
            this.Controls.Add(this.comboBoxCompany);
            this.Controls.Add(this.labelTimeZone);
            this.Controls.Add(this.comboBoxTimeZone);
            this.Controls.Add(this.buttonAccept);
            this.Controls.Add(this.labelPostCode);
            this.Controls.Add(this.labelSiteName);
            this.Controls.Add(this.textBoxPostcode);
            this.Controls.Add(this.textBoxSiteName);
            this.Controls.Add(this.textBoxLocation);
            this.Controls.Add(this.labelLocation);
            this.Controls.Add(this.labelAddress);
            this.Controls.Add(this.textBoxAddress);
            this.Controls.Add(this.labelCompany);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "CDialogNewSite";
            this.Text = "DialogNewSite";
            this.groupBoxSubSite.ResumeLayout(false);
            this.groupBoxSubSite.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelTimeZone;
        private System.Windows.Forms.ComboBox comboBoxTimeZone;
        private System.Windows.Forms.Button buttonAccept;
        private System.Windows.Forms.Label labelPostCode;
        private System.Windows.Forms.Label labelSiteName;
        private System.Windows.Forms.TextBox textBoxPostcode;
        private System.Windows.Forms.TextBox textBoxSiteName;
        private System.Windows.Forms.TextBox textBoxLocation;
        private System.Windows.Forms.Label labelLocation;
        private System.Windows.Forms.Label labelAddress;
        private System.Windows.Forms.TextBox textBoxAddress;
        private System.Windows.Forms.Label labelCompany;
        private System.Windows.Forms.ComboBox comboBoxCompany;
        private System.Windows.Forms.GroupBox groupBoxSubSite;
        private System.Windows.Forms.ComboBox comboBoxParentSite;
        private System.Windows.Forms.CheckBox checkBoxIsSubSite;
        private System.Windows.Forms.Button buttonCreateParent;
        private System.Windows.Forms.Button buttonCancel;
    }
}
