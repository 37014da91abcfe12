/*
 * Collects a username and a password typed twice, plus an optional Windows-account choice, and
 * exposes them through read-only properties that the caller reads after the dialog closes. The
 * accept handler closes the form only when both password boxes match; otherwise it shows a
 * localized mismatch message and the form stays open.
 */
using System;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

namespace TELLERAConfig
{
    public partial class CDialogLoginDetails : Form
    {
        private ResourceManager LocRM;

        /// <summary>
        /// bWinAccCheckBox decides whether the user may toggle the Windows-account box, and
        /// bWinAccChecked sets its starting state; with both defaults the box shows unchecked and
        /// cannot be changed.
        /// </summary>
        public CDialogLoginDetails(string sText, string sComment, bool bWinAccCheckBox = false, bool bWinAccChecked = false)
        {
            LocRM = new ResourceManager("TELLERAConfig.WebLoggerConfigStrings", Assembly.GetExecutingAssembly());
            InitializeComponent();
            buttonAccept.Text = LocRM.GetString("Accept");
            labelConfrimPss.Text = LocRM.GetString("ConfirmPassword");
            labelPassword.Text = LocRM.GetString("Password");
            labelUsername.Text = LocRM.GetString("Username");
            checkBoxWinAccount.Text = LocRM.GetString("WinLogin");
            Text = sText;
            textBoxComment.Text = sComment;
            checkBoxWinAccount.Checked = bWinAccChecked;
            checkBoxWinAccount.Enabled = bWinAccCheckBox;
        }

        public string Password { get { return textBoxPassword.Text; } }
        public string Username { get { return textBoxUsername.Text; } }
        public bool WinAccount { get { return checkBoxWinAccount.Checked; } }

        private void buttonAccept_Click(object sender, EventArgs e)
        {
            // This is a plain string comparison, so two empty boxes count as a match and the
            // dialog closes with an empty password.
            if (textBoxPassword.Text == textBoxConfirmPss.Text)
                Close();
            else
                MessageBox.Show(LocRM.GetString("PssMismatch"), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
    }
}
