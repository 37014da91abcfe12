/*
 * Fills a checked list with the server's other databases that report needing an upgrade, all
 * checked at the start. Clicking Update upgrades the checked ones in list order and removes each
 * from the list once it succeeds. It stops at the first failure and reports it, so the failed
 * database and those after it stay listed and checked for another try. InstallName is passed as
 * given to every upgrade call.
 */
namespace TELLERAConfig
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.IO;
    using System.Resources;
    using System.Windows.Forms;
    using LogFile;

    /// <summary>
    /// Lists the other databases on the server whose version is older than the connected
    /// database's, and upgrades the chosen ones with the upgrade scripts.
    /// </summary>
    public class CDialogUpgradeArchives : Form
    {
        private readonly ResourceManager LocRM = new ResourceManager("TELLERAConfig.WebLoggerConfigStrings", typeof(CDialogUpgradeArchives).Assembly);
        private readonly string dbConnection;

        public CheckedListBox toUpgradeDBList;
        private Button buttonUpgrade;
        private Button buttonClose;

        /// <summary>Product install name, for the version written after the upgrade.</summary>
        public string InstallName { get; set; }

        public CDialogUpgradeArchives(string dbConnection)
        {
            this.dbConnection = dbConnection;
            InitializeComponent();
            Text = LocRM.GetString("UpgradeArchiveHeading");
            buttonUpgrade.Text = LocRM.GetString("Update");
            buttonClose.Text = LocRM.GetString("Close");
            // The database queries run here, during construction, so opening the dialog waits for
            // the server to answer.
            foreach (string sName in ArchivesToUpgrade())
                toUpgradeDBList.Items.Add(sName, true);
        }

        /// <summary>
        /// The names come back in name order. A SqlException while listing databases is logged and
        /// gives an empty list, so the dialog opens with nothing to upgrade.
        /// </summary>
        private List<string> ArchivesToUpgrade()
        {
            List<string> names = new List<string>();
            List<string> candidates = new List<string>();
            try
            {
                // IDs 1 to 4 are SQL Server's system databases, and DB_NAME() excludes the
                // database this connection points at.
                using (SqlConnection connection = new SqlConnection(dbConnection))
                using (SqlCommand command = new SqlCommand("SELECT name FROM sys.databases WHERE database_id > 4 AND name <> DB_NAME() ORDER BY name", connection))
                {
                    // The reader is drained and the connection closed before the per-database
                    // version checks begin.
                    connection.Open();
                    using (SqlDataReader reader = command.ExecuteReader())
                        while (reader.Read())
                            candidates.Add(reader.GetString(0));
                }
                foreach (string sName in candidates)
                {
                    // A database without the product's tables or its version is not an archive and is left out.
                    try
                    {
                        if (DataAccess.GetUpgradeRequiredStatus(dbConnection, sName).NeedsUpgrade)
                            names.Add(sName);
                    }
                    catch (Exception e) when (e is SqlException || e is System.Data.SqlTypes.SqlNullValueException)
                    {
                    }
                }
            }
            catch (SqlException e)
            {
                CLogFile.WriteError("Upgrade Archives: " + e.Message);
            }
            return names;
        }

        private void buttonUpgrade_Click(object sender, EventArgs e)
        {
            // CheckedItems is copied first because removing an item from the list changes
            // CheckedItems, which would break enumerating it directly.
            foreach (string sName in toUpgradeDBList.CheckedItems.Cast<string>().ToList())
            {
                try
                {
                    DataAccess.UpgradeArchiveDatabase(dbConnection, sName, InstallName);
                    // An item is removed only after its upgrade succeeds.
                    toUpgradeDBList.Items.Remove(sName);
                    CLogFile.WriteEntry("Archive " + sName + " upgraded.");
                }
                catch (Exception ex) when (ex is SqlException || ex is IOException || ex is FormatException)
                {
                    CLogFile.WriteError("Upgrade Archive " + sName + ": " + ex.Message);
                    MessageBox.Show(String.Format(LocRM.GetString("UpgradeArchives"), ex.Message), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Returning here skips the remaining databases and the success message.
                    // Exception types not listed in the filter propagate to the caller.
                    return;
                }
            }
            // This message also appears when nothing was checked.
            MessageBox.Show(LocRM.GetString("UpgradeArchivesSuccess"), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void InitializeComponent()
        {
            toUpgradeDBList = new CheckedListBox { Location = new Point(12, 12), Size = new Size(220, 160), CheckOnClick = true };
            buttonUpgrade = new Button { Location = new Point(244, 12), Size = new Size(100, 23) };
            buttonUpgrade.Click += buttonUpgrade_Click;
            buttonClose = new Button { Location = new Point(244, 149), Size = new Size(100, 23), DialogResult = DialogResult.Cancel };
            CancelButton = buttonClose;
            ClientSize = new Size(356, 184);
            Controls.AddRange(new Control[] { toUpgradeDBList, buttonUpgrade, buttonClose });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "CDialogUpgradeArchives";
        }
    }
}
