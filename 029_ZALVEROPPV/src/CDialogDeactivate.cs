/*
 * Dialog that lets the user deactivate either the current installation or a licence entered by
 * number. OK validates an entered number before closing with DialogResult.OK; the caller then
 * reads LicenceCode, which is null for the current installation. Control texts come from the
 * assembly's resources, replacing the designer placeholders.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace ZALVERO.PPV
{
    public class CDialogDeactivate : Form
    {
        ResourceManager                            m_oResourceManager;
        private System.ComponentModel.IContainer   components  = null;
        private Label                              labelLicence;
        private MaskedTextBox                      textBoxLicence;
        private RadioButton                        radioButtonEnterLicenceId;
        private RadioButton                        radioButtonCurrentInstallation;
        private Button                             buttonOK;
        private Button                             buttonCancel;
        private GroupBox                           groupBoxDeactivateOptions;

        public CDialogDeactivate()
        {
            m_oResourceManager = new ResourceManager("ZALVERO.PPV.Resources", typeof(CDialogDeactivate).Assembly);
            InitializeComponent();
            buttonOK.Text                          = m_oResourceManager.GetString("OK");
            buttonCancel.Text                      = m_oResourceManager.GetString("CANCEL");
            this.Text                              = m_oResourceManager.GetString("LICENCETITLE");
            radioButtonEnterLicenceId.Text         = m_oResourceManager.GetString("ENTERLICENCEID");
            radioButtonCurrentInstallation.Text    = m_oResourceManager.GetString("CURINSTALLATION");
            // Setting this fires the shared CheckedChanged handler, which disables the number box,
            // so the dialog opens with entry turned off.
            radioButtonCurrentInstallation.Checked = true;
            groupBoxDeactivateOptions.Text         = m_oResourceManager.GetString("DEACTIVATEOPTIONS");
            labelLicence.Text                      = m_oResourceManager.GetString("LICENCEID");
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
           DialogResult = DialogResult.Cancel;
           Close();
        }    

        private void buttonOK_Click(object sender, EventArgs e)
        {
           // Validation only applies when a number is to be entered. Text shorter than six
           // characters is rejected first ("12345" fails, "123456" passes); TryParse then rejects
           // anything that is not an int. The eight-digit mask caps values at 99,999,999, well
           // inside int range.
           if (!radioButtonCurrentInstallation.Checked)
           {
              int iLen = textBoxLicence.Text.Length;
              if (iLen < 6)
              {
                  MessageBox.Show(m_oResourceManager.GetString("LICENCETOOSHORT"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                  return;
              }
              int iResult;
              if (!int.TryParse(textBoxLicence.Text, out iResult))
              {
                 MessageBox.Show(m_oResourceManager.GetString("INVALIDLICENCE"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                 return;
              }
           }
           DialogResult = DialogResult.OK;
           Close();
        }

        /// <summary>
        /// Wired to both radio buttons; the box is enabled exactly when number entry is chosen.
        /// </summary>
        private void radioButtonxxx_CheckedChanged(object sender, EventArgs e)
        {
           textBoxLicence.Enabled = radioButtonEnterLicenceId.Checked;
        }

        /// <summary>
        /// Null tells CDeactivate to use the default license file. int.Parse relies on the text
        /// having passed the OK button's checks.
        /// </summary>
        public int? LicenceCode
        {
            get
            {
               return radioButtonCurrentInstallation.Checked
                     ? null
                     : (int?)int.Parse(textBoxLicence.Text);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; placeholder texts here are overwritten in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelLicence = new System.Windows.Forms.Label();
            this.textBoxLicence = new System.Windows.Forms.MaskedTextBox();
            this.radioButtonEnterLicenceId = new System.Windows.Forms.RadioButton();
            this.radioButtonCurrentInstallation = new System.Windows.Forms.RadioButton();
            this.groupBoxDeactivateOptions = new System.Windows.Forms.GroupBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBoxDeactivateOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelLicence
            // 
            this.labelLicence.AutoSize = true;
            this.labelLicence.Location = new System.Drawing.Point(15, 109);
            this.labelLicence.Name = "labelLicence";
            this.labelLicence.Size = new System.Drawing.Size(35, 13);
            this.labelLicence.TabIndex = 1;
            this.labelLicence.Text = "label1";
            // 
            // textBoxLicence
            // 
            this.textBoxLicence.Location = new System.Drawing.Point(113, 109);
            this.textBoxLicence.Mask = "99999999";
            this.textBoxLicence.Name = "textBoxLicence";
            this.textBoxLicence.Size = new System.Drawing.Size(74, 20);
            this.textBoxLicence.TabIndex = 3;
            // 
            // radioButtonEnterLicenceId
            // 
            this.radioButtonEnterLicenceId.AutoSize = true;
            this.radioButtonEnterLicenceId.Location = new System.Drawing.Point(6, 19);
            this.radioButtonEnterLicenceId.Name = "radioButtonEnterLicenceId";
            this.radioButtonEnterLicenceId.Size = new System.Drawing.Size(85, 17);
            this.radioButtonEnterLicenceId.TabIndex = 4;
            this.radioButtonEnterLicenceId.TabStop = true;
            this.radioButtonEnterLicenceId.Text = "radioButton1";
            this.radioButtonEnterLicenceId.UseVisualStyleBackColor = true;
            this.radioButtonEnterLicenceId.CheckedChanged += new System.EventHandler(this.radioButtonxxx_CheckedChanged);
            // 
            // radioButtonCurrentInstallation
            // 
            this.radioButtonCurrentInstallation.AutoSize = true;
            this.radioButtonCurrentInstallation.Location = new System.Drawing.Point(6, 43);
            this.radioButtonCurrentInstallation.Name = "radioButtonCurrentInstallation";
            this.radioButtonCurrentInstallation.Size = new System.Drawing.Size(85, 17);
            this.radioButtonCurrentInstallation.TabIndex = 5;
            this.radioButtonCurrentInstallation.TabStop = true;
            this.radioButtonCurrentInstallation.Text = "radioButton2";
            this.radioButtonCurrentInstallation.UseVisualStyleBackColor = true;
            this.radioButtonCurrentInstallation.CheckedChanged += new System.EventHandler(this.radioButtonxxx_CheckedChanged);
            // 
            // groupBoxDeactivateOptions
            // 
            this.groupBoxDeactivateOptions.Controls.Add(this.radioButtonEnterLicenceId);
            this.groupBoxDeactivateOptions.Controls.Add(this.radioButtonCurrentInstallation);
            this.groupBoxDeactivateOptions.Location = new System.Drawing.Point(12, 12);
            this.groupBoxDeactivateOptions.Name = "groupBoxDeactivateOptions";
            this.groupBoxDeactivateOptions.Size = new System.Drawing.Size(197, 72);
            this.groupBoxDeactivateOptions.TabIndex = 6;
            this.groupBoxDeactivateOptions.TabStop = false;
            this.groupBoxDeactivateOptions.Text = "groupBox2";
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(221, 78);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 7;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(221, 104);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 8;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // CDialogDeactivate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(308, 149);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupBoxDeactivateOptions);
            this.Controls.Add(this.textBoxLicence);
            this.Controls.Add(this.labelLicence);
            this.Name = "CDialogDeactivate";
            this.ShowIcon = false;
            this.Text = "CDialogDeactivate";
            this.groupBoxDeactivateOptions.ResumeLayout(false);
            this.groupBoxDeactivateOptions.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
