/*
 * Lists the completed backup jobs from the service's job log and restores a chosen one over the
 * database. The constructor logs in as admin when needed and fetches and filters the log only if
 * the client is logged in. It fills the grid in the same order as Backups, so a row index selects
 * its entry. The restore runs synchronously on the UI thread behind a wait message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using ZALVERO.ArchiveCommandClient.TELLERAArchiveService;

namespace ZALVERO.ArchiveCommandClient
{
    /// <summary>
    /// Database Backup and Restore: lists the finished backups (not archives) of the job log and
    /// restores the chosen one over the database. The service needs an admin login, asked for
    /// here when an admin password exists; BackupRun tells the caller whether the client is
    /// logged in, so that the archive menu can be enabled.
    /// </summary>
    public class CDialogRestoreBackup : Form
    {
        private CArchiveCommandClient ArchiveCommandClient;
        private ResourceManager LocRM;
        /// <summary>
        /// Starts empty so that the grid loop and the Restore button's Count test still work when
        /// there was no login.
        /// </summary>
        private List<CJobLogEntry> Backups = new List<CJobLogEntry>();
        private DataGridView dataGridViewBackups;
        private Button buttonRestore;
        private Button buttonOk;

        public CDialogRestoreBackup(CArchiveCommandClient ArchiveCommandClient, bool adminPasswordExists)
        {
            LocRM = new ResourceManager("ZALVERO.ArchiveCommandClient.ArchiveCOmmandClientStrings", typeof(CDialogRestoreBackup).Assembly);
            this.ArchiveCommandClient = ArchiveCommandClient;
            ArchiveCommandClient.evConnectionTimeout += Close;
            InitializeComponent();

            Text = LocRM.GetString("DRBBackupRestore");
            buttonRestore.Text = LocRM.GetString("DAJRestore");
            buttonOk.Text = LocRM.GetString("OK");
            dataGridViewBackups.Columns.Add("ColumnDateTime", LocRM.GetString("DRBDateTime"));
            dataGridViewBackups.Columns.Add("ColumnFilenameOrResult", LocRM.GetString("DRBFilenameOrResult"));
            Icon = Properties.Resources.tellera_icon;

            // Login is tried only when the client is not already logged in and an admin password
            // exists. BackupRun then reports the outcome in either case.
            if (!ArchiveCommandClient.LoggedIn && adminPasswordExists)
            {
                ArchiveCommandClient.AdminLogin();
            }
            BackupRun = ArchiveCommandClient.LoggedIn;
            if (BackupRun)
            {
                // Keeps backups, not archives, whose status is Complete, which is the same value
                // as Success.
                Backups = ArchiveCommandClient.GetJobLog().Where(j => !j.Archive && j.JobStatus == JOBSTATUS.Complete).ToList();
            }
            foreach (CJobLogEntry Entry in Backups)
            {
                dataGridViewBackups.Rows.Add(new object[] { Entry.JobTime, Entry.ArchiveFileName });
            }
            buttonRestore.Enabled = Backups.Count > 0;
        }

        /// <summary>
        /// True when the client is logged in to the archive service.
        /// </summary>
        public bool BackupRun { get; private set; }

        private void buttonRestore_Click(object sender, EventArgs e)
        {
            if (dataGridViewBackups.SelectedRows.Count != 1)
            {
                return;
            }
            // Rows were added in Backups order, so the selected row's index picks its entry.
            CJobLogEntry Entry = Backups[dataGridViewBackups.SelectedRows[0].Index];
            if (MessageBox.Show(LocRM.GetString("DAJOverWriteWarn"), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
            {
                return;
            }
            // Show, Update and DoEvents let the wait message paint before RestoreBackup blocks the
            // UI thread. The finally block closes the message even if the restore throws.
            var ModelessDialog = new ZALVERO.PPV.CDialogModeless(Text, LocRM.GetString("DRBMayTakeMinsPleaseWait"));
            ModelessDialog.Show();
            ModelessDialog.Update();
            Application.DoEvents();
            try
            {
                ArchiveCommandClient.RestoreBackup(Entry.ArchiveFileName);
            }
            finally
            {
                ModelessDialog.Close();
            }
        }

        private void CDialogRestoreBackup_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Undoes the timeout subscription made in the constructor.
            ArchiveCommandClient.evConnectionTimeout -= Close;
        }

        private void InitializeComponent()
        {
            dataGridViewBackups = new DataGridView
            {
                Name = "dataGridViewBackups",
                Location = new System.Drawing.Point(12, 12),
                Size = new System.Drawing.Size(420, 200),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                ReadOnly = true,
                MultiSelect = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                RowHeadersVisible = false
            };
            buttonRestore = new Button { Name = "buttonRestore", Location = new System.Drawing.Point(12, 220), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            buttonOk = new Button { Name = "buttonOk", Location = new System.Drawing.Point(357, 220), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            buttonRestore.Click += buttonRestore_Click;
            buttonOk.Click += (s, e) => Close();
            FormClosing += CDialogRestoreBackup_FormClosing;
            ClientSize = new System.Drawing.Size(444, 255);
            Controls.AddRange(new Control[] { dataGridViewBackups, buttonRestore, buttonOk });
            Name = "CDialogRestoreBackup";
        }
    }
}
