/*
 * Runs the manual (offline) activation dialog. The user enters a numeric licence ID and an access
 * code, and the shared CClientLicence object turns them into request text shown in textBox4. The
 * user copies that text or opens the configured web address, then pastes the response into
 * textBox3, and Install hands it back to the licence object to load and save. Controls are
 * unlocked step by step: copy, paste, web and response stay disabled until a request exists, and
 * Install is enabled only while the response box has text. The Load handler creates the licence
 * object if none is set, so it must run before any handler or licence property that reads it
 * without a null check.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace ZALVERO.PPV
{
    //---------------------------
    public class CActivateManuallyForm : Form
    //---------------------------
    {
        /// <summary>
        /// Single licence object that every handler and property works through; it is created in
        /// the Load handler only when still null.
        /// </summary>
        private CClientLicence m_clientLicense;
        /// <summary>
        /// Lookup for localized texts; some keys are literals, others come from
        /// StringResolver.GetString.
        /// </summary>
        private ResourceManager m_rmLocalRes;
        private IContainer components;
        private Button buttonInstall;
        private Button buttonPasteActivationResponseFromClipBoard;
        private Label label1;
        private TextBox textBox1;
        private TextBox textBox3;
        private GroupBox groupBox1;
        private Button buttonRequestInstallationLicense;
        private TextBox textBox2;
        private Label label4;
        private Button buttonRequestInstallationWeb;
        private GroupBox groupBox3;
        private Button buttonCopyRequestInstallationLicenseFileToClipBoard;
        private TextBox textBox4;
        private Label label8;
        private Label label10;
        private GroupBox groupBox5;
        private Label label5;
        private Label label9;

        public CActivateManuallyForm()
        {
            // Designer setup must come first, because initializeWindow writes the Text of controls
            // that InitializeComponent creates.
            InitializeComponent();

            // initialize the dialog window
            initializeWindow();
        }

        //--------------------------
        private void initializeWindow()
        //--------------------------
        {
            // load the resources
            m_rmLocalRes = new ResourceManager("ZALVERO.PPV.CMyScreen", typeof(CActivateManuallyForm).Assembly);

            //----------
            // localization
            this.Text = m_rmLocalRes.GetString("ID_Activate_Manual_Activation");

            // Overwrites the designer texts with localized ones, so the literal placeholders set
            // in InitializeComponent are never what the user sees.
            label1.Text = m_rmLocalRes.GetString("ID_Access_Control_Code"); // Access Control Code
            groupBox1.Text = m_rmLocalRes.GetString("ID_User_Information"); //User Information
            groupBox3.Text = m_rmLocalRes.GetString("ID_Product_Activation_Request"); // Activation Request
            groupBox5.Text = m_rmLocalRes.GetString("ID_Quarantined_STB");
            buttonRequestInstallationLicense.Text = m_rmLocalRes.GetString("ID_Create_Request");

            label4.Text = m_rmLocalRes.GetString("ID_Access_Control_Id"); //Access Control ID
            label8.Text = m_rmLocalRes.GetString(StringResolver.GetString(16209));
            buttonRequestInstallationWeb.Text = m_rmLocalRes.GetString("ID_Open_URL"); // Open URL
            label9.Text = m_rmLocalRes.GetString(StringResolver.GetString(16242));
            buttonCopyRequestInstallationLicenseFileToClipBoard.Text = m_rmLocalRes.GetString("ID_Copy"); //Copy
            label10.Text = m_rmLocalRes.GetString(StringResolver.GetString(16230));
            buttonInstall.Text = m_rmLocalRes.GetString(StringResolver.GetString(16322));
            buttonPasteActivationResponseFromClipBoard.Text = m_rmLocalRes.GetString("ID_Paste"); //Paste
        }

        #region public methods

        /// <summary>
        /// Is Additional Users Licence (Club Licence)
        /// </summary>
        public bool IsAdditionalUsersLicence
        {
            // Null-guarded, so it reports false before the Load handler has created the licence
            // object; true only when IsDemoOption is set.
            get { return (null != m_clientLicense) && m_clientLicense.IsDemoOption; }
        }

        /// <summary>
        /// Is AddOn Licence
        /// </summary>
        public bool IsAddOnLicence
        {
            // Reads the licence directly, so it depends on the Load handler having run first.
            get { return m_clientLicense.IsAddOnLicence; }
        }

        /// <summary>
        /// Expiry Warning Days
        /// </summary>
        private int ExpiryWarningDays
        {
            // With IsAdditionalUsersLicence false this is 0 whatever TriggerValue holds; when
            // true, a TriggerValue of 14 gives 14.
            get { return IsAdditionalUsersLicence ? m_clientLicense.TriggerValue : 0; }
        }

        /// <summary>
        /// Return OEM Device Licence type
        /// </summary>
        public bool IsOEMLicence
        {
            get { return m_clientLicense.ISOEMLicence; }
        }

        /// <summary>
        /// Return LicenceId
        /// </summary>
        public int GetLicenceId()
        {
            // LicenceIdentifier is a different member from LicenseID, which the Load handler uses
            // to prefill the ID box.
            return m_clientLicense.LicenceIdentifier;
        }

        #endregion

        #region local event handlers

        //---------------------------
        private void buttonInstall_Click(object sender, System.EventArgs e)
        //---------------------------
        {
            // Filled through the ref argument with the licence file name, which is then passed to
            // both Load and SaveLicenseData.
            string fileName = "";
            string sErrMsg;

            // The pasted response text goes to the licence object; a true result means it produced
            // a licence file to load.
            if (m_clientLicense.ProcessActivateInstallationLicenseFileResponse(textBox3.Text, ref fileName))
            {
                // Reloads from the file the response produced and then writes the licence data
                // back; if the save fails, an error is shown and the dialog stays open.
                m_clientLicense.Load(fileName);
                if (!m_clientLicense.SaveLicenseData(fileName))
                {
                    MessageBox.Show("Unknown Application Error, Please Contact Support" + m_clientLicense.LastError.ErrorString, "Installation License Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                MessageBox.Show(StringResolver.GetString(16083), "Installation License Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // Clears the session code, which the request step also resets, and then closes
                // with DialogResult OK so the caller can tell activation succeeded.
                m_clientLicense.ResetSessionCode();
                DialogResult = DialogResult.OK;

                Close();
            }
            else
            {
                // If ExtendedErrorNumber matches a defined LICENCEERROR member, that member's name
                // is appended to a resource key prefix and the localized text is shown. Any other
                // number falls to the else branch, which shows the raw ErrorString.
                bool bGeneratedError = Enum.IsDefined(typeof(CClientLicence.LICENCEERROR), m_clientLicense.LastError.ExtendedErrorNumber);
                if (bGeneratedError)
                {
                    MessageBox.Show(m_rmLocalRes.GetString(StringResolver.GetString(16157)) + System.Environment.NewLine + System.Environment.NewLine +
                    m_rmLocalRes.GetString(StringResolver.GetString(16140) + ((CClientLicence.LICENCEERROR)m_clientLicense.LastError.ExtendedErrorNumber).ToString()),
                    m_rmLocalRes.GetString(StringResolver.GetString(16137)), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    sErrMsg = "Unknown Application Error, Please Contact Support" + m_clientLicense.LastError.ErrorString;
                    MessageBox.Show(sErrMsg, "Installation License Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        //----------------------------------
        private void buttonRequestInstallationLicense_Click(object sender, System.EventArgs e)
        //----------------------------------
        {
            int iLicenceID = 0;

            // Resets before validating, so even a rejected attempt clears the session code.
            m_clientLicense.ResetSessionCode();
            // Checks run in order: ID present, ID numeric, code present. Each failure shows a
            // message, focuses the offending box and returns. Only an exactly empty string is
            // caught here; whitespace-only text goes on to TryParse.
            if ("" == textBox1.Text)
            {
                MessageBox.Show(StringResolver.GetString(16056), StringResolver.GetString(16137), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                textBox1.Focus();
                return;
            }

            // Rejects non-numeric text and values outside the int range, e.g. "abc" or
            // "99999999999".
            if (!int.TryParse(textBox1.Text, out iLicenceID))
            {
                MessageBox.Show(StringResolver.GetString(16029), StringResolver.GetString(16137), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                textBox1.Focus();
                return;
            }

            if ("" == textBox2.Text)
            {
                MessageBox.Show(StringResolver.GetString(15988), StringResolver.GetString(16137), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                textBox2.Focus();
                return;
            }
            
            // The generated request fills the read-only textBox4, and only now are copy, paste,
            // web, the response box and labels 5 and 9 enabled.
            String sReq = m_clientLicense.GetActivationInstallationLicenseFileRequest(iLicenceID, textBox2.Text);
            textBox4.Text = sReq;
            buttonCopyRequestInstallationLicenseFileToClipBoard.Enabled = true;
            buttonPasteActivationResponseFromClipBoard.Enabled = true;
            buttonRequestInstallationWeb.Enabled = true;
            textBox3.Enabled = true;
            label5.Enabled = true;
            label9.Enabled = true;
        }

        //----------------------------------
        private void buttonRequestInstallationWeb_Click(object sender, System.EventArgs e)
        //----------------------------------
        {
            // Opens the ManualActivationUrl setting through the shell; label5 displays the same
            // setting.
            Process.Start(ZALVERO.PPV.Properties.Settings.Default.ManualActivationUrl);
        }

        //-------
        private void buttonCopyRequestInstallationLicenseFileToClipBoard_Click(object sender, System.EventArgs e)
        //-------
        {
            // Copies without keeping the data after the application exits, retrying up to 100
            // times 10 ms apart if the clipboard is busy.
            Clipboard.SetDataObject(textBox4.Text, false, 100, 10);
        }

        //-------
        private void buttonPasteActivationResponseFromClipBoard_Click(object sender, System.EventArgs e)
        //-------
        {
            // Replacing the text raises TextChanged, which re-evaluates whether Install is
            // enabled.
            textBox3.Text = System.Windows.Forms.Clipboard.GetText();
        }

        //-------
        private void textBox3_TextChanged(object sender, System.EventArgs e)
        //-------
        {
            // Install is enabled exactly while the response box is not empty; whitespace alone
            // counts as text.
            if ("" != textBox3.Text)
            {
                buttonInstall.Enabled = true;
            }
            else
            {
                buttonInstall.Enabled = false;
            }
        }

        //-----------
        private void CActivateManuallyForm_Load(object sender, System.EventArgs e)
        //-----------
        {
            // get client licence details
            if (m_clientLicense == null)
            {
                // The busy window is shown and forced to paint with Update, because the licence
                // constructor that follows runs synchronously on the UI thread.
                CDialogModeless licenseMessage = new CDialogModeless(this.Text, m_rmLocalRes.GetString("ID_Collecting_Licence_Details"));
                licenseMessage.Show();
                licenseMessage.Update();

                m_clientLicense = new CClientLicence(false, 7, 405808);

                // pop down the busy dialog
                licenseMessage.Close();
            }
            // A positive LicenseID is prefilled and focus jumps to the code box; zero or below
            // leaves the ID box empty and focused.
            if (0 < m_clientLicense.LicenseID)
            {
                textBox1.Text = m_clientLicense.LicenseID.ToString();
                textBox2.Focus();
            }
            else
            {
                textBox1.Focus();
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
        /// Builds the layout. Install, Paste, Copy, Open URL, the response box and labels 5 and 9
        /// start disabled, textBox2 masks the access code, and textBox4 is read-only.
        /// </summary>
        private void InitializeComponent()
        {
            buttonInstall = new Button();
            buttonPasteActivationResponseFromClipBoard = new Button();
            label1 = new Label();
            textBox1 = new TextBox();
            textBox3 = new TextBox();
            groupBox1 = new GroupBox();
            buttonRequestInstallationLicense = new Button();
            textBox2 = new TextBox();
            label4 = new Label();
            buttonRequestInstallationWeb = new Button();
            groupBox3 = new GroupBox();
            label5 = new Label();
            label9 = new Label();
            buttonCopyRequestInstallationLicenseFileToClipBoard = new Button();
            textBox4 = new TextBox();
            label8 = new Label();
            label10 = new Label();
            groupBox5 = new GroupBox();
            groupBox1.SuspendLayout();
            groupBox3.SuspendLayout();
            groupBox5.SuspendLayout();
            this.SuspendLayout();

            buttonInstall.Enabled = false;
            buttonInstall.Location = new Point(433, 184);
            buttonInstall.Name = StringResolver.GetString(15952);
            buttonInstall.Size = new Size(75, 23);
            buttonInstall.TabIndex = 12;
            buttonInstall.Text = StringResolver.GetString(16322);
            buttonInstall.UseVisualStyleBackColor = true;
            buttonInstall.Click += new EventHandler(buttonInstall_Click);

            buttonPasteActivationResponseFromClipBoard.Enabled = false;
            buttonPasteActivationResponseFromClipBoard.Location = new Point(352, 184);
            buttonPasteActivationResponseFromClipBoard.Name = StringResolver.GetString(15937);
            buttonPasteActivationResponseFromClipBoard.Size = new Size(75, 23);
            buttonPasteActivationResponseFromClipBoard.TabIndex = 11;
            buttonPasteActivationResponseFromClipBoard.Text = "ID_Paste";
            buttonPasteActivationResponseFromClipBoard.UseVisualStyleBackColor = true;
            buttonPasteActivationResponseFromClipBoard.Click += new EventHandler(buttonPasteActivationResponseFromClipBoard_Click);

            label1.AutoSize = true;
            label1.Location = new Point(10, 50);
            label1.Name = StringResolver.GetString(15925);
            label1.Size = new Size(56, 13);
            label1.TabIndex = 15;
            label1.Text = StringResolver.GetString(15913);

            textBox1.Location = new Point(72, 19);
            textBox1.Name = StringResolver.GetString(15907);
            textBox1.Size = new Size(122, 20);
            textBox1.TabIndex = 14;

            textBox3.Enabled = false;
            textBox3.Location = new Point(6, 33);
            textBox3.Multiline = true;
            textBox3.Name = StringResolver.GetString(15890);
            textBox3.ScrollBars = ScrollBars.Both;
            textBox3.Size = new Size(502, 145);
            textBox3.TabIndex = 10;
            textBox3.TextChanged += new EventHandler(textBox3_TextChanged);

            groupBox1.Controls.Add(buttonRequestInstallationLicense);
            groupBox1.Controls.Add(textBox2);
            groupBox1.Controls.Add(label1);
            groupBox1.Controls.Add(textBox1);
            groupBox1.Controls.Add(label4);
            groupBox1.Location = new Point(11, 11);
            groupBox1.Name = StringResolver.GetString(15864);
            groupBox1.Size = new Size(518, 109);
            groupBox1.TabIndex = 15;
            groupBox1.TabStop = false;
            groupBox1.Text = StringResolver.GetString(15854);

            buttonRequestInstallationLicense.Location = new Point(72, 74);
            buttonRequestInstallationLicense.Name = StringResolver.GetString(15780);
            buttonRequestInstallationLicense.Size = new Size(122, 23);
            buttonRequestInstallationLicense.TabIndex = 17;
            buttonRequestInstallationLicense.Text = StringResolver.GetString(15762);
            buttonRequestInstallationLicense.UseVisualStyleBackColor = true;
            buttonRequestInstallationLicense.Click += new EventHandler(buttonRequestInstallationLicense_Click);

            textBox2.Location = new Point(72, 47);
            textBox2.Name = StringResolver.GetString(15741);
            textBox2.PasswordChar = '●';
            textBox2.Size = new Size(122, 20);
            textBox2.TabIndex = 16;

            label4.AutoSize = true;
            label4.Location = new Point(10, 22);
            label4.Name = StringResolver.GetString(15725);
            label4.Size = new Size(61, 13);
            label4.TabIndex = 13;
            label4.Text = StringResolver.GetString(15712);

            buttonRequestInstallationWeb.Enabled = false;
            buttonRequestInstallationWeb.Location = new Point(346, 180);
            buttonRequestInstallationWeb.Name = StringResolver.GetString(15700);
            buttonRequestInstallationWeb.Size = new Size(164, 23);
            buttonRequestInstallationWeb.TabIndex = 14;
            buttonRequestInstallationWeb.Text = StringResolver.GetString(15683);
            buttonRequestInstallationWeb.UseVisualStyleBackColor = true;
            buttonRequestInstallationWeb.Click += new EventHandler(buttonRequestInstallationWeb_Click);

            groupBox3.Controls.Add(label5);
            groupBox3.Controls.Add(label9);
            groupBox3.Controls.Add(buttonRequestInstallationWeb);
            groupBox3.Controls.Add(buttonCopyRequestInstallationLicenseFileToClipBoard);
            groupBox3.Controls.Add(textBox4);
            groupBox3.Controls.Add(label8);
            groupBox3.Location = new Point(11, 126);
            groupBox3.Name = StringResolver.GetString(15658);
            groupBox3.Size = new Size(516, 260);
            groupBox3.TabIndex = 16;
            groupBox3.TabStop = false;
            groupBox3.Text = StringResolver.GetString(15640);

            label5.AutoSize = true;
            label5.Enabled = false;
            label5.Location = new Point(10, 235);
            label5.Name = StringResolver.GetString(15561);
            label5.Size = new Size(340, 13);
            label5.TabIndex = 16;
            label5.Text = ZALVERO.PPV.Properties.Settings.Default.ManualActivationUrl;

            label9.AutoSize = true;
            label9.Enabled = false;
            label9.Location = new Point(10, 210);
            label9.Name = StringResolver.GetString(15536);
            label9.Size = new Size(133, 13);
            label9.TabIndex = 15;
            label9.Text = StringResolver.GetString(15521);

            buttonCopyRequestInstallationLicenseFileToClipBoard.Enabled = false;
            buttonCopyRequestInstallationLicenseFileToClipBoard.Location = new Point(267, 180);
            buttonCopyRequestInstallationLicenseFileToClipBoard.Name = StringResolver.GetString(15499);
            buttonCopyRequestInstallationLicenseFileToClipBoard.Size = new Size(73, 23);
            buttonCopyRequestInstallationLicenseFileToClipBoard.TabIndex = 13;
            buttonCopyRequestInstallationLicenseFileToClipBoard.Text = "ID_Copy";
            buttonCopyRequestInstallationLicenseFileToClipBoard.UseVisualStyleBackColor = true;
            buttonCopyRequestInstallationLicenseFileToClipBoard.Click += new EventHandler(buttonCopyRequestInstallationLicenseFileToClipBoard_Click);

            textBox4.Location = new Point(6, 37);
            textBox4.Multiline = true;
            textBox4.Name = StringResolver.GetString(15484);
            textBox4.ReadOnly = true;
            textBox4.ScrollBars = ScrollBars.Both;
            textBox4.Size = new Size(504, 137);
            textBox4.TabIndex = 12;

            label8.AutoSize = true;
            label8.Location = new Point(7, 21);
            label8.Name = StringResolver.GetString(15463);
            label8.Size = new Size(100, 13);
            label8.TabIndex = 11;
            label8.Text = StringResolver.GetString(15442);

            label10.AutoSize = true;
            label10.Location = new Point(7, 17);
            label10.Name = StringResolver.GetString(15422);
            label10.Size = new Size(85, 13);
            label10.TabIndex = 9;
            label10.Text = StringResolver.GetString(15400);

            groupBox5.Controls.Add(buttonInstall);
            groupBox5.Controls.Add(buttonPasteActivationResponseFromClipBoard);
            groupBox5.Controls.Add(textBox3);
            groupBox5.Controls.Add(label10);
            groupBox5.Location = new Point(12, 392);
            groupBox5.Name = StringResolver.GetString(15387);
            groupBox5.Size = new Size(514, 216);
            groupBox5.TabIndex = 17;
            groupBox5.TabStop = false;
            groupBox5.Text = StringResolver.GetString(15369);

            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(540, 620);
            this.Controls.Add(groupBox1);
            this.Controls.Add(groupBox3);
            this.Controls.Add(groupBox5);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            this.Name = StringResolver.GetString(15281);
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            this.Text = StringResolver.GetString(15263);
            Load += new EventHandler(CActivateManuallyForm_Load);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            groupBox5.ResumeLayout(false);
            groupBox5.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
