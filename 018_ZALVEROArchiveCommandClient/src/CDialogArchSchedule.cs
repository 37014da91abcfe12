/*
 * Shows the archive service's schedule in a read-only grid and lets the user add, edit or start
 * entries. Every change goes through the client and is followed by RefreshGridView.
 * RefreshGridView fetches the whole schedule again, rebuilds the rows in list order and updates
 * the buttons. SelectedEntry relies on that order to map the selected row back to its entry. A
 * connection timeout on the client closes the form, and the form detaches that handler while
 * closing.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.Windows.Forms;
using ZALVERO.ArchiveCommandClient.TELLERAArchiveService;

namespace ZALVERO.ArchiveCommandClient
{
    /// <summary>
    /// The archive service's schedule: lists its entries, edits them with CDialogArchiveEntry and
    /// runs one now, waiting or not.
    /// </summary>
    public class CDialogArchSchedule : Form
    {
        private CArchiveCommandClient ArchiveCommandClient;
        private ResourceManager LocRM;
        /// <summary>
        /// Last list fetched from the service. Row i of the grid shows Schedule[i], so this list is
        /// only replaced together with the rows.
        /// </summary>
        private List<CScheduleEntry> Schedule;
        private DataGridView dataGridViewSchedule;
        private Button buttonNew;
        private Button buttonEdit;
        private Button buttonRunNow;
        private Button buttonRunAndWait;
        private Button buttonOk;

        public CDialogArchSchedule(CArchiveCommandClient ArchiveCommandClient)
        {
            LocRM = new ResourceManager("ZALVERO.ArchiveCommandClient.ArchiveCOmmandClientStrings", typeof(CDialogArchSchedule).Assembly);
            this.ArchiveCommandClient = ArchiveCommandClient;
            // A connection timeout closes the dialog. The handler is removed again in
            // CDialogArchSchedule_FormClosing, so the client keeps no reference to a closed form.
            ArchiveCommandClient.evConnectionTimeout += Close;
            InitializeComponent();

            Text = LocRM.GetString("ArchiveSchedule");
            buttonNew.Text = LocRM.GetString("DASNew");
            buttonEdit.Text = LocRM.GetString("DASEdit");
            buttonRunNow.Text = LocRM.GetString("DASRunNow");
            buttonRunAndWait.Text = LocRM.GetString("DASRunAndWait");
            buttonOk.Text = LocRM.GetString("OK");
            dataGridViewSchedule.Columns.Add("ColumnName", LocRM.GetString("DASName"));
            dataGridViewSchedule.Columns.Add("ColumnType", LocRM.GetString("DASArchive") + "/" + LocRM.GetString("DASBackup"));
            dataGridViewSchedule.Columns.Add("ColumnNextRun", LocRM.GetString("DASNextRun"));
            dataGridViewSchedule.Columns.Add("ColumnInterval", LocRM.GetString("DASInterval"));
            dataGridViewSchedule.Columns.Add("ColumnOverlap", LocRM.GetString("DASOverlap"));
            dataGridViewSchedule.Columns.Add(new DataGridViewCheckBoxColumn { Name = "ColumnOverwrite", HeaderText = LocRM.GetString("DASOverwriteFile") });

            // Fills the grid before the form is shown, which needs the columns added above to
            // exist already.
            RefreshGridView();
            Icon = Properties.Resources.tellera_icon;
        }

        private void RefreshGridView()
        {
            Schedule = ArchiveCommandClient.GetSchedule();
            dataGridViewSchedule.Rows.Clear();
            foreach (CScheduleEntry Entry in Schedule)
            {
                dataGridViewSchedule.Rows.Add(new object[] {
                    Entry.ScheduleName,
                    LocRM.GetString(Entry.Archive ? "DASArchive" : "DASBackup"),
                    Entry.NextScheduledRun == DateTime.MinValue ? string.Empty : Entry.NextScheduledRun.ToString(),
                    Entry.ScheduleInterval == DateTime.MinValue ? string.Empty : IntervalFromDate(Entry.ScheduleInterval),
                    Entry.ArchiveOverlap == DateTime.MinValue ? string.Empty : IntervalFromDate(Entry.ArchiveOverlap),
                    Entry.OverwriteFile });
            }
            // Called directly so that the Edit and Run buttons match the rebuilt rows, and are
            // disabled when no row is selected.
            dataGridViewSchedule_SelectionChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Intervals are dates counted from 1900-01-01, shown as CDialogArchiveJobs shows them.
        /// </summary>
        private string IntervalFromDate(DateTime dateTime)
        {
            // Worked examples: 1900-03-01 has Month 3 and Day 1, giving 2 months; 1900-01-15 is 14
            // days after the base, a multiple of 7, giving 2 weeks; 1900-01-04 gives 3 days. The
            // month test comes first, so 1900-02-01 counts as 1 month rather than 31 days.
            TimeSpan intervalTimeSpan = dateTime - new DateTime(1900, 1, 1);
            if ((dateTime.Month > 1) && (dateTime.Day == 1))
            {
                return string.Format(LocRM.GetString("DASMonths"), dateTime.Month - 1);
            }
            else if ((intervalTimeSpan.TotalDays % 7) == 0)
            {
                return string.Format(LocRM.GetString("DASWeeks"), intervalTimeSpan.TotalDays / 7);
            }
            return string.Format(LocRM.GetString("DASDays"), intervalTimeSpan.TotalDays);
        }

        private CScheduleEntry SelectedEntry
        {
            get
            {
                // The index check keeps a row from reading past Schedule while the grid and the
                // list are out of step. MultiSelect is off, so at most one row counts.
                return (dataGridViewSchedule.SelectedRows.Count == 1 && dataGridViewSchedule.SelectedRows[0].Index < Schedule.Count) ? Schedule[dataGridViewSchedule.SelectedRows[0].Index] : null;
            }
        }

        private void buttonNew_Click(object sender, EventArgs e)
        {
            Edit(new CDialogArchiveEntry(ArchiveCommandClient));
        }

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            if (SelectedEntry != null)
            {
                Edit(new CDialogArchiveEntry(ArchiveCommandClient, SelectedEntry));
            }
        }

        private void Edit(CDialogArchiveEntry EntryDialog)
        {
            // Only an OK result writes the entry. The dialog's ScheduleEntry is sent whole, and
            // the grid is fetched again to show what the service stored.
            if (EntryDialog.ShowDialog(this) == DialogResult.OK)
            {
                ArchiveCommandClient.WriteScheduleEntry(EntryDialog.ScheduleEntry);
                RefreshGridView();
            }
        }

        private void buttonRunNow_Click(object sender, EventArgs e)
        {
            Run(false);
        }

        private void buttonRunAndWait_Click(object sender, EventArgs e)
        {
            Run(true);
        }

        private void Run(bool bWait)
        {
            if (SelectedEntry == null)
            {
                return;
            }
            // With bWait true the call may block until the job ends. The finally block restores
            // the cursor if Archive throws; in that case the grid is not refreshed.
            Cursor = Cursors.WaitCursor;
            try
            {
                ArchiveCommandClient.Archive(SelectedEntry.ScheduleName, bWait);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            // Fetched again so that the next run time the service sets after starting the job is
            // shown.
            RefreshGridView();
        }

        private void dataGridViewSchedule_SelectionChanged(object sender, EventArgs e)
        {
            buttonEdit.Enabled = buttonRunNow.Enabled = buttonRunAndWait.Enabled = SelectedEntry != null;
        }

        private void CDialogArchSchedule_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Pairs with the subscription made in the constructor.
            ArchiveCommandClient.evConnectionTimeout -= Close;
        }

        private void InitializeComponent()
        {
            dataGridViewSchedule = new DataGridView
            {
                Name = "dataGridViewSchedule",
                Location = new System.Drawing.Point(12, 12),
                Size = new System.Drawing.Size(560, 220),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                ReadOnly = true,
                MultiSelect = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                RowHeadersVisible = false
            };
            buttonNew = new Button { Name = "buttonNew", Location = new System.Drawing.Point(12, 240), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            buttonEdit = new Button { Name = "buttonEdit", Location = new System.Drawing.Point(93, 240), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            buttonRunNow = new Button { Name = "buttonRunNow", Location = new System.Drawing.Point(174, 240), Width = 90, Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            buttonRunAndWait = new Button { Name = "buttonRunAndWait", Location = new System.Drawing.Point(270, 240), Width = 90, Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            buttonOk = new Button { Name = "buttonOk", Location = new System.Drawing.Point(497, 240), DialogResult = DialogResult.OK, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            buttonNew.Click += buttonNew_Click;
            buttonEdit.Click += buttonEdit_Click;
            buttonRunNow.Click += buttonRunNow_Click;
            buttonRunAndWait.Click += buttonRunAndWait_Click;
            buttonOk.Click += (s, e) => Close();
            dataGridViewSchedule.SelectionChanged += dataGridViewSchedule_SelectionChanged;
            FormClosing += CDialogArchSchedule_FormClosing;
            ClientSize = new System.Drawing.Size(584, 275);
            Controls.AddRange(new Control[] { dataGridViewSchedule, buttonNew, buttonEdit, buttonRunNow, buttonRunAndWait, buttonOk });
            Name = "CDialogArchSchedule";
        }
    }
}
