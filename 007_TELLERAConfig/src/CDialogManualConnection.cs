/*
 * Builds and tests a SQL Server connection from a server name plus either a named instance or a
 * TCP port, with credentials gathered through CDialogLoginDetails. If the form is first shown with
 * a server already filled in, the login dialog opens at once, and the Login Details button reopens
 * it. Accept builds a data source, applies integrated security or a user ID and password, and
 * calls CDBIniFunctions.TestSQLConnection. Only a successful test sets DialogResult to OK and
 * closes the form, after which callers read Server, Instance, PortNumber and the credentials.
 */
using System;
using System.Data.SqlClient;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using DBIniFunctions;

namespace TELLERAConfig
{
    public partial class CDialogManualConnection : Form
    {
        private ResourceManager LocRM;

        public CDialogManualConnection(string server, string instance, int? portNumber)
        {
            LocRM = new ResourceManager("TELLERAConfig.WebLoggerConfigStrings", Assembly.GetExecutingAssembly());
            InitializeComponent();
            Text = LocRM.GetString("ManualConnection");
            buttonAccept.Text = LocRM.GetString("Accept");
            buttonCancel.Text = LocRM.GetString("Cancel");
            buttonLoginDetails.Text = LocRM.GetString("LoginDetails");
            labelInstance.Text = LocRM.GetString("Instance");
            labelServer.Text = LocRM.GetString("Server");
            textBoxComment.Text = LocRM.GetString("EnterSQLConnectionDetails");
            checkBoxPortNumber.Text = LocRM.GetString("PortNumber");
            if (!string.IsNullOrEmpty(instance))
                textBoxInstance.Text = instance;
            if (!string.IsNullOrEmpty(server))
                textBoxServer.Text = server;
            if (portNumber.HasValue)
                numericUpDownPortNumber.Value = portNumber.Value;
            // Setting Checked to true raises checkBoxPortNumber_CheckedChanged, which enables the
            // port field and disables the instance box. A null portNumber leaves the box
            // unchecked, so the port field stays disabled at its designer default of 1433.
            checkBoxPortNumber.Checked = portNumber.HasValue;
        }

        #region Public Properties

        /// <summary>
        /// Instance and port exclude each other: while the port box is checked, Instance reads as
        /// empty. While it is unchecked, PortNumber reads as 1433 whatever the numeric field shows.
        /// </summary>
        public string Instance { get { return (!checkBoxPortNumber.Checked ? textBoxInstance.Text : string.Empty); } }
        public bool IsPortNumber { get { return checkBoxPortNumber.Checked; } }
        public int PortNumber { get { return (checkBoxPortNumber.Checked ? (int)numericUpDownPortNumber.Value : 1433); } }
        public string Server { get { return textBoxServer.Text; } }
        public string Password { get; private set; }
        public string Username { get; private set; }
        public bool WinAccount { get; private set; }

        #endregion

        #region Private Events

        private void CDialogManualConnection_Shown(object sender, EventArgs e)
        {
            // The login prompt opens automatically only when a server name was prefilled, so an
            // empty form waits for the user to press Login Details.
            if (!string.IsNullOrWhiteSpace(textBoxServer.Text))
                LoginDetails();
        }

        private void LoginDetails()
        {
            CDialogLoginDetails dlgLogin = new CDialogLoginDetails(LocRM.GetString("SQLAdminAccount"), LocRM.GetString("EnterSQLAdminLoginDetails"), true, false);
            dlgLogin.ShowDialog();
            Password = dlgLogin.Password;
            Username = dlgLogin.Username;
            // An empty or whitespace username counts as a Windows account even if the box was left
            // unchecked, so the accept handler then switches on integrated security.
            WinAccount = (string.IsNullOrWhiteSpace(Username) || dlgLogin.WinAccount);
        }

        private void buttonAccept_Click(object sender, EventArgs e)
        {
            // Example: server "db01" with port 1500 checked gives "db01,1500". With the box
            // unchecked and instance "SQLEXPRESS" it gives "db01\SQLEXPRESS", and with an empty
            // instance just "db01". InvariantCulture keeps the port text independent of the user's
            // locale.
            string dataSource = Server;
            if (checkBoxPortNumber.Checked)
                dataSource += "," + PortNumber.ToString(CultureInfo.InvariantCulture);
            else if (!string.IsNullOrWhiteSpace(Instance))
                dataSource += "\\" + Instance;
            SqlConnectionStringBuilder sqlConnectionString = new SqlConnectionStringBuilder();
            sqlConnectionString.DataSource = dataSource;
            // If the Windows box was ticked and a username was also typed, the string gets
            // integrated security as well as the user ID and password.
            if (WinAccount)
                sqlConnectionString.IntegratedSecurity = true;
            if (!string.IsNullOrWhiteSpace(Username))
            {
                sqlConnectionString.UserID = Username;
                sqlConnectionString.Password = Password ?? string.Empty;
            }
            // On failure the form stays open with a warning, so the user can edit the fields or
            // the credentials and press Accept again.
            if (CDBIniFunctions.TestSQLConnection(sqlConnectionString.ConnectionString))
            {
                MessageBox.Show(LocRM.GetString("SQLConnected"), Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                MessageBox.Show(LocRM.GetString("SQLConnError"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void buttonLoginDetails_Click(object sender, EventArgs e)
        {
            LoginDetails();
        }

        /// <summary>
        /// Keeps the port field and the instance box mutually exclusive, matching how the Instance
        /// and PortNumber properties read them.
        /// </summary>
        private void checkBoxPortNumber_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxPortNumber.Checked)
            {
                numericUpDownPortNumber.Enabled = true;
                textBoxInstance.Enabled = false;
            }
            else
            {
                numericUpDownPortNumber.Enabled = false;
                textBoxInstance.Enabled = true;
            }
        }

        #endregion
    }
}
