/*
 * Runs the online activation dialog. The user enters a numeric licence ID, an access code and an
 * optional installation name. The parameterless constructor validates the licence itself with
 * IsValidLicense, while the string constructor switches to checking one product add-on option with
 * CheckOption. After that check passes, OK stores the installation name, calls ActivateOnline and
 * closes with DialogResult OK on success; every failure shows a message and leaves the dialog
 * open. As in the manual dialog, the Load handler creates the shared licence object if none is
 * set, and Enter pressed in the form or the ID box runs the same OK path.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace ZALVERO.PPV
{
    //---------------------------
    public class CActivateOnlineForm : Form
    //---------------------------
    {
        /// <summary>
        /// True only after the add-on constructor; it picks CheckOption over IsValidLicense in the
        /// OK handler.
        /// </summary>
        private bool m_bInstallationUpdateRequired;
        /// <summary>
        /// Meaningful only when the flag above is true; otherwise it keeps the enum's default
        /// value.
        /// </summary>
        private CClientLicence.OptionID m_ProductAddOn;
        private CClientLicence m_clientLicense;
        private ResourceManager m_rmLocalRes;
        private IContainer components;
        internal Button okButton;
        internal Button cancelButton;
        internal Label licenceIdLabel;
        internal TextBox licenceIdTextBox;
        internal Label passwordLabel;
        internal MaskedTextBox passwordTextBox;
        internal Label instructionLabel;
        internal Label installationNameLabel;
        private Label installationNameHintLabel;
        internal TextBox installationNameTextBox;
        internal GroupBox inputGroupBox;

        public CActivateOnlineForm()
        {
            InitializeComponent();

            // initialize the dialog window
            initializeWindow();

            m_bInstallationUpdateRequired = false;
        }


        public CActivateOnlineForm(string sProductWCode)
        {
            InitializeComponent();

            // initialize the dialog window
            initializeWindow();

            m_bInstallationUpdateRequired = true;
            // Enum.Parse accepts a member name or numeric text; an unknown name throws
            // ArgumentException and a null string throws ArgumentNullException, both before the
            // form is shown.
            m_ProductAddOn = (CClientLicence.OptionID)Enum.Parse(typeof(CClientLicence.OptionID), sProductWCode);
        }

        //--------------------------
        private void initializeWindow()
        //--------------------------
        {
            // load the resources
            m_rmLocalRes = new ResourceManager("ZALVERO.PPV.CMyScreen", typeof(CActivateOnlineForm).Assembly);

            //----------
            // localization
            this.Text = m_rmLocalRes.GetString("ID_Activate_Online_Activation");
            // Both the OK button and the manual dialog's Install button take their text from the
            // same resolved key.
            okButton.Text = m_rmLocalRes.GetString(StringResolver.GetString(16322));

            cancelButton.Text = m_rmLocalRes.GetString("ID_Cancel");

            instructionLabel.Text = m_rmLocalRes.GetString("ID_Activation_Information_Details");
            licenceIdLabel.Text = m_rmLocalRes.GetString("ID_Access_Control_Id");// Access Control Id
            passwordLabel.Text = m_rmLocalRes.GetString("ID_Access_Control_Code"); // Access Control Code
            installationNameLabel.Text = m_rmLocalRes.GetString("ID_Installation_Name_Optional");
            installationNameHintLabel.Text = m_rmLocalRes.GetString("ID_Alphanumeric_XX_Characters");
        }

        #region public methods
        /// <summary>
        /// Is Additional Users Licence (Club Licence)
        /// </summary>
        public bool IsAdditionalUsersLicence
        {
            // Null-guarded, so it reports false before the Load handler has created the licence
            // object.
            get { return (null != m_clientLicense) && m_clientLicense.IsDemoOption; }
        }

        /// <summary>
        /// Is AddOn Licence
        /// </summary>
        public bool IsAddOnLicence
        {
            // No null check here or in IsOEMLicence, so both depend on the Load handler having
            // run.
            get { return m_clientLicense.IsAddOnLicence; }
        }

        /// <summary>
        /// Return OEM Device Licence type
        /// </summary>
        public bool IsOEMLicence
        {
            get { return m_clientLicense.ISOEMLicence; }
        }

        /// <summary>
        /// Expiry Warning Days
        /// </summary>
        private int ExpiryWarningDays
        {
            // Returns 0 unless IsAdditionalUsersLicence is true; then a TriggerValue of 30 gives
            // 30.
            get { return IsAdditionalUsersLicence ? m_clientLicense.TriggerValue : 0; }
        }

        /// <summary>
        /// Return LicenceId
        /// </summary>
        public int GetLicenceId()
        {
            return m_clientLicense.LicenceIdentifier;
        }

        #endregion

        #region local event handlers
        //-----------------------------
        private void buttonCancel_Click(object sender, System.EventArgs e)
        //-----------------------------
        {
            // Closes without setting DialogResult in code; cancelButton's own DialogResult of
            // Cancel is what the caller sees.
            Close();            
        }

        //------------------------------
        private void buttonOk_Click(object sender, System.EventArgs e)
        //------------------------------
        {
            // Receives the parsed ID, but the error analysis below reuses it as a TryParse target;
            // that does not matter because both of those branches return.
            int iLicenceId = 0;
            string sAccessControlCode;
            string sErrMsg;

            // check for a valid license ID
            if (string.IsNullOrWhiteSpace(licenceIdTextBox.Text))
            {
                MessageBox.Show(m_rmLocalRes.GetString("ID_Access_Control_ID_Missing"), m_rmLocalRes.GetString(StringResolver.GetString(16137)), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                licenceIdTextBox.Focus();
                return;
            }

            // licenceIdTextBox allows 10 characters, so an input such as "9999999999" fits but
            // overflows int and is rejected here.
            if (!int.TryParse(licenceIdTextBox.Text, out iLicenceId))
            {
                MessageBox.Show(m_rmLocalRes.GetString("ID_Access_Control_ID_Error"), m_rmLocalRes.GetString(StringResolver.GetString(16137)), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                licenceIdTextBox.Focus();
                return;
            }

            // IsNullOrWhiteSpace rejects whitespace-only input, which the manual dialog's plain
            // empty-string test lets through.
            if (string.IsNullOrWhiteSpace(passwordTextBox.Text))
            {
                MessageBox.Show(m_rmLocalRes.GetString("ID_Access_Control_Code_Missing_02"), m_rmLocalRes.GetString(StringResolver.GetString(16137)), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                passwordTextBox.Focus();
                return;
            }

            sAccessControlCode = passwordTextBox.Text;

            if (m_bInstallationUpdateRequired)
            {
                // On failure sErrMsg is either a numeric code or a resource key. A number is
                // inserted into the generic web-error text; a key is looked up and its {0} is
                // filled with the add-on option's name.
                if (false == m_clientLicense.CheckOption(iLicenceId, m_ProductAddOn, sAccessControlCode, out sErrMsg))
                {
                    // Analyse Error
                    if (int.TryParse(sErrMsg, out iLicenceId))
                    {
                        MessageBox.Show(String.Format(m_rmLocalRes.GetString("ID_Error_Response_02_Web"), sErrMsg), m_rmLocalRes.GetString(StringResolver.GetString(16137)), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        MessageBox.Show(String.Format(m_rmLocalRes.GetString(sErrMsg), m_ProductAddOn.ToString()), m_rmLocalRes.GetString(StringResolver.GetString(16137)), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    return;
                }
            }
            else
            {
                // check the licence ID and access control code
                if (false == m_clientLicense.IsValidLicense(iLicenceId, sAccessControlCode, out sErrMsg))
                {
                    // Analyse Error
                    if (int.TryParse(sErrMsg, out iLicenceId))
                    {
                        MessageBox.Show(String.Format(m_rmLocalRes.GetString("ID_Error_Response_02_Web"), sErrMsg), m_rmLocalRes.GetString(StringResolver.GetString(16137)), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        // The licence check has no option name to show, so {0} in the looked-up
                        // message is filled with an empty string.
                        MessageBox.Show(String.Format(m_rmLocalRes.GetString(sErrMsg), ""), m_rmLocalRes.GetString(StringResolver.GetString(16137)), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    return;
                }
            }

            // save the installation name
            m_clientLicense.InstallationName = installationNameTextBox.Text;

            // On failure, a defined LICENCEERROR number is shown through a localized text keyed by
            // the member's name, and any other number through LastError.ToString(); the dialog
            // stays open either way.
            if (m_clientLicense.ActivateOnline(iLicenceId, sAccessControlCode))
            {
                MessageBox.Show(m_rmLocalRes.GetString(StringResolver.GetString(15138)), m_rmLocalRes.GetString(StringResolver.GetString(16137)), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                bool bGeneratedError = Enum.IsDefined(typeof(CClientLicence.LICENCEERROR), m_clientLicense.LastError.ExtendedErrorNumber);
                if (bGeneratedError)
                {
                    MessageBox.Show(m_rmLocalRes.GetString(StringResolver.GetString(16157)) + System.Environment.NewLine + System.Environment.NewLine +
                                    m_rmLocalRes.GetString(StringResolver.GetString(16140) + ((CClientLicence.LICENCEERROR)m_clientLicense.LastError.ExtendedErrorNumber).ToString()),
                                    m_rmLocalRes.GetString(StringResolver.GetString(16137)), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    MessageBox.Show(m_rmLocalRes.GetString(StringResolver.GetString(16157)) + System.Environment.NewLine + System.Environment.NewLine +
                                    m_clientLicense.LastError.ToString(),
                                    m_rmLocalRes.GetString(StringResolver.GetString(16137)), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                return;
            }

            // going to tidy up and exit - set the OK button
            DialogResult = DialogResult.OK;
            
            Close();
        }

        //-------
        private void CActivateOnlineForm_Load(object sender, System.EventArgs e)
        //-------
        {
            // get client licence details
            if (m_clientLicense == null)
            {
                // The busy window is painted with Update before the licence constructor runs
                // synchronously on the UI thread.
                CDialogModeless licenseMessage = new CDialogModeless(this.Text, m_rmLocalRes.GetString("ID_Collecting_Licence_Details"));
                licenseMessage.Show();
                licenseMessage.Update();

                m_clientLicense = new CClientLicence(false, 7, 405808);

                // pop down the busy dialog
                licenseMessage.Close();
            }

            // A positive LicenseID prefills the ID box and moves focus to the code box; otherwise
            // the ID box gets focus.
            if (0 < m_clientLicense.LicenseID)
            {
                licenceIdTextBox.Text = m_clientLicense.LicenseID.ToString();
                passwordTextBox.Focus();
            }
            else
            {
                licenceIdTextBox.Focus();
            }
        }

        //--------------
        private void CActivateOnlineForm_KeyPress(object sender,
            System.Windows.Forms.KeyPressEventArgs e)
        //--------------
        {
            // Keys.Enter has the value 13, the carriage-return character that Enter produces in
            // KeyPress.
            if ((char)(int)(System.Windows.Forms.Keys.Enter) == e.KeyChar)
            {
                buttonOk_Click(sender, e);
            }
        }

        //-------------------------
        private void licenceIdTextBox_KeyPress(object sender,
            System.Windows.Forms.KeyPressEventArgs e)
        //-------------------------
        {
            // Pressing Enter in the ID box submits straight away, running the full validation in
            // the OK handler.
            if ((char)(int)(System.Windows.Forms.Keys.Enter) == e.KeyChar)
            {
                buttonOk_Click(sender, e);
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. okButton and cancelButton are registered as AcceptButton and
        /// CancelButton, the ID box is limited to 10 characters, the code box masks input with '*',
        /// and the installation name is limited to 50 characters.
        /// </summary>
        private void InitializeComponent()
        {
            okButton = new Button();
            cancelButton = new Button();
            licenceIdLabel = new Label();
            licenceIdTextBox = new TextBox();
            passwordLabel = new Label();
            passwordTextBox = new MaskedTextBox();
            instructionLabel = new Label();
            installationNameLabel = new Label();
            installationNameHintLabel = new Label();
            installationNameTextBox = new TextBox();
            inputGroupBox = new GroupBox();
            inputGroupBox.SuspendLayout();
            this.SuspendLayout();

            okButton.Location = new Point(257, 185);
            okButton.Name = StringResolver.GetString(15952);
            okButton.Size = new Size(75, 23);
            okButton.TabIndex = 16;
            okButton.Text = StringResolver.GetString(15113);
            okButton.UseVisualStyleBackColor = true;
            okButton.Click += new EventHandler(buttonOk_Click);

            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(338, 185);
            cancelButton.Name = StringResolver.GetString(15107);
            cancelButton.Size = new Size(75, 23);
            cancelButton.TabIndex = 17;
            cancelButton.Text = StringResolver.GetString(15080);
            cancelButton.UseVisualStyleBackColor = true;
            cancelButton.Click += new EventHandler(buttonCancel_Click);

            licenceIdLabel.AutoSize = true;
            licenceIdLabel.Location = new Point(45, 85);
            licenceIdLabel.Name = StringResolver.GetString(15725);
            licenceIdLabel.Size = new Size(61, 13);
            licenceIdLabel.TabIndex = 6;
            licenceIdLabel.Text = StringResolver.GetString(15712);

            licenceIdTextBox.Location = new Point(112, 81);
            licenceIdTextBox.MaxLength = 10;
            licenceIdTextBox.Name = StringResolver.GetString(15907);
            licenceIdTextBox.Size = new Size(129, 20);
            licenceIdTextBox.TabIndex = 0;
            licenceIdTextBox.KeyPress += new KeyPressEventHandler(licenceIdTextBox_KeyPress);

            passwordLabel.AutoSize = true;
            passwordLabel.Location = new Point(50, 111);
            passwordLabel.Name = StringResolver.GetString(15925);
            passwordLabel.Size = new Size(56, 13);
            passwordLabel.TabIndex = 8;
            passwordLabel.Text = StringResolver.GetString(15913);

            passwordTextBox.Location = new Point(112, 108);
            passwordTextBox.Name = StringResolver.GetString(15741);
            passwordTextBox.PasswordChar = '*';
            passwordTextBox.Size = new Size(129, 20);
            passwordTextBox.TabIndex = 1;

            instructionLabel.Location = new Point(6, 16);
            instructionLabel.Name = StringResolver.GetString(15072);
            instructionLabel.Size = new Size(389, 54);
            instructionLabel.TabIndex = 10;

            installationNameLabel.AutoSize = true;
            installationNameLabel.Location = new Point(15, 137);
            installationNameLabel.Name = StringResolver.GetString(15056);
            installationNameLabel.Size = new Size(91, 13);
            installationNameLabel.TabIndex = 15;
            installationNameLabel.Text = StringResolver.GetString(15036);

            installationNameHintLabel.AutoSize = true;
            installationNameHintLabel.Location = new Point(242, 137);
            installationNameHintLabel.Name = StringResolver.GetString(15017);
            installationNameHintLabel.Size = new Size(145, 13);
            installationNameHintLabel.TabIndex = 16;
            installationNameHintLabel.Text = StringResolver.GetString(15007);

            installationNameTextBox.Location = new Point(112, 134);
            installationNameTextBox.MaxLength = 50;
            installationNameTextBox.Name = StringResolver.GetString(14972);
            installationNameTextBox.Size = new Size(129, 20);
            installationNameTextBox.TabIndex = 17;

            inputGroupBox.Controls.Add(installationNameTextBox);
            inputGroupBox.Controls.Add(installationNameHintLabel);
            inputGroupBox.Controls.Add(installationNameLabel);
            inputGroupBox.Controls.Add(instructionLabel);
            inputGroupBox.Controls.Add(passwordTextBox);
            inputGroupBox.Controls.Add(passwordLabel);
            inputGroupBox.Controls.Add(licenceIdTextBox);
            inputGroupBox.Controls.Add(licenceIdLabel);
            inputGroupBox.Location = new Point(12, 12);
            inputGroupBox.Name = StringResolver.GetString(14948);
            inputGroupBox.Size = new Size(401, 167);
            inputGroupBox.TabIndex = 18;
            inputGroupBox.TabStop = false;

            AcceptButton = okButton;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            CancelButton = cancelButton;
            ClientSize = new Size(425, 217);
            this.Controls.Add(inputGroupBox);
            this.Controls.Add(cancelButton);
            this.Controls.Add(okButton);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            this.Name = StringResolver.GetString(14933);
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            this.Text = StringResolver.GetString(14913);
            Load += new EventHandler(CActivateOnlineForm_Load);
            this.KeyPress += new KeyPressEventHandler(CActivateOnlineForm_KeyPress);
            inputGroupBox.ResumeLayout(false);
            inputGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
