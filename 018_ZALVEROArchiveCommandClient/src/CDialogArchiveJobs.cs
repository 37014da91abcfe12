/*
 * Shows the archive service's job log in a read-only grid and lets the user restore the archive
 * file of a completed job, either directly or behind a "please wait" dialog. The constructor
 * localizes all captions, fetches the log once from the client and fills the grid. Selection
 * changes enable the two restore buttons, and Restore reads the selected row's hidden status cell
 * to decide between calling RestoreArchive and showing a warning. Close is subscribed to the
 * client's connection-timeout event on construction and unsubscribed when the form closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Resources;
using ZALVERO.ArchiveCommandClient.TELLERAArchiveService;

namespace ZALVERO.ArchiveCommandClient
{
    public partial class CDialogArchiveJobs : Form
    {
        CArchiveCommandClient ArchiveCommandClient;
        ResourceManager LocRM;
        List<CJobLogEntry> JobLog;

        public CDialogArchiveJobs(CArchiveCommandClient ArchiveCommandClient)
        {

            LocRM = new ResourceManager("ZALVERO.ArchiveCommandClient.ArchiveCOmmandClientStrings", typeof(CDialogArchiveJobs).Assembly);

            this.ArchiveCommandClient = ArchiveCommandClient;
            // A connection timeout closes this dialog; FormClosing removes the handler again,
            // which works with a fresh delegate because delegates compare equal by target and
            // method.
            ArchiveCommandClient.evConnectionTimeout += new CArchiveCommandClient.ConnectionTimeoutDelegate(this.Close);

            // Must run before the caption assignments below, because the controls are created
            // here.
            InitializeComponent();

            Text = LocRM.GetString("ArchiveJobLog");
            buttonOk.Text = LocRM.GetString("OK");
            buttonRestore.Text = toolStripMenuItemRestore.Text = LocRM.GetString("DAJRestore");
            buttonRestoreAndWait.Text = restoreWaitToolStripMenuItem.Text = LocRM.GetString("DAJRestoreWait");
            ColumnArchive.HeaderText = LocRM.GetString("DASArchive");
            ColumnArchiveRestored.HeaderText = LocRM.GetString("DAJArchiveRestored");
            ColumnFilenameOrResult.HeaderText = LocRM.GetString("DAJFilenameOrResult");
            ColumnName.HeaderText = LocRM.GetString("DAJJobName");
            ColumnOverlap.HeaderText = LocRM.GetString("DASOverlap");
            ColumnRunDateTime.HeaderText = LocRM.GetString("DAJRunDateTime");
            toolStripMenuItemRestore.Text = LocRM.GetString("DAJRestore");


            // JobLog has to be set before RefreshGridView, which iterates it; the grid is not
            // refreshed again later.
            JobLog = ArchiveCommandClient.GetJobLog();
            RefreshGridView();

            Icon = Properties.Resources.tellera_icon;
        }//End CDialogArchiveJobs Constructor


        private void RefreshGridView()
        {

            dataGridViewArchiveJobs.Rows.Clear();
            foreach (CJobLogEntry JobLogEntry in JobLog)
            {

                // DateTime.MinValue means no overlap and leaves the cell empty.
                string Overlap = ((JobLogEntry.ArchiveOverlap == DateTime.MinValue) ? string.Empty : IntervalFromDate(JobLogEntry.ArchiveOverlap));
                // When the entry has no file name, the status text is shown in its place.
                string FilenameOrResult = (string.IsNullOrWhiteSpace(JobLogEntry.ArchiveFileName) ? JobLogEntry.JobStatus.ToString() : JobLogEntry.ArchiveFileName);

                // Values follow the grid's column order; the last one fills the hidden
                // ColumnStatus as a JOBSTATUS, which Restore casts back.
                dataGridViewArchiveJobs.Rows.Add(new object[] { JobLogEntry.ArchiveJobName, JobLogEntry.Archive, JobLogEntry.JobTime, Overlap, FilenameOrResult, JobLogEntry.ArchiveRestored, JobLogEntry.JobStatus });
            }//End foreach(CJobLogEntry JobLogEntry in JobLog)

        }//End RefreshGridView




        /// <summary>
        /// Reads the date as an offset from 1900-01-01: 1900-03-01 gives 2 months, 1900-01-15 (14
        /// days) gives 2 weeks, 1900-01-04 gives 3 days.
        /// </summary>
        private string IntervalFromDate(DateTime dateTime)
        {

            TimeSpan intervalTimeSpan = dateTime - new DateTime(1900, 1, 1);

            // The month test comes first, so 1900-02-01 (31 days) is reported as 1 month, not in
            // days.
            if ((dateTime.Month > 1) && (dateTime.Day == 1))
            {

                return (string.Format(LocRM.GetString("DASMonths"), dateTime.Month - 1));


            }
            //End if this is a monthly entry
            else if ((intervalTimeSpan.TotalDays % 7) == 0)
            {
                
                return (string.Format(LocRM.GetString("DASWeeks"), intervalTimeSpan.TotalDays / 7));

            }
            //End if this is a week based entry
            else
            {
                return (string.Format(LocRM.GetString("DASDays"), intervalTimeSpan.TotalDays));
            }//End else (not monthly or weekly entry)

        }//End IntervalFromDate


        private void buttonRestore_Click(object sender, EventArgs e)
        {
            Restore(false);

        }//End buttonRestore_Click


        private void buttonRestoreAndWait_Click(object sender, EventArgs e)
        {

            Restore(true);
            
        }//End buttonRestoreAndWait_Click



        private void Restore(bool bWait)
        {

            ZALVERO.PPV.CDialogModeless ModelessDialog = null;

            // With MultiSelect off, this only excludes the case of no selected row.
            if(dataGridViewArchiveJobs.SelectedRows.Count == 1)
            {

                DataGridViewRow selectedRow = dataGridViewArchiveJobs.SelectedRows[0];

                // The cast relies on RefreshGridView having stored the enum value itself in this
                // cell.
                var vct = (JOBSTATUS)selectedRow.Cells[ColumnStatus.Name].Value;
                if (vct == JOBSTATUS.Complete)
                {

                    if (bWait == true)
                    {
                        // Update and DoEvents let the wait dialog paint before the blocking
                        // RestoreArchive call below.
                        ModelessDialog = new ZALVERO.PPV.CDialogModeless(Text, LocRM.GetString("PleaseWait"));
                        ModelessDialog.Show();
                        ModelessDialog.Update();
                        Application.DoEvents();
                       
                    }//End if(bWait == true)
                    
                    // Non-archive rows restore nothing; only the wait dialog is closed.
                    if((bool)selectedRow.Cells[ColumnArchive.Name].Value == true)
                    {

                        string FolderName = selectedRow.Cells[ColumnFilenameOrResult.Name].Value.ToString();
                        // Strips the last extension to form the target folder, e.g. "Job.zip"
                        // becomes "Job".
                        FolderName = FolderName.Remove(FolderName.LastIndexOf('.'));


                       if (ArchiveCommandClient.RestoreArchive(selectedRow.Cells[ColumnFilenameOrResult.Name].Value.ToString(), FolderName, bWait) == true)
                        {

                            // Success is only announced in wait mode, while a failure is reported
                            // in both modes.
                            if (bWait == true)
                            {
                                MessageBox.Show(LocRM.GetString("ACCRestored"), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }//End if(bWait == true)

                        }
                        //End if the restore worked
                        else
                        {
                            MessageBox.Show(LocRM.GetString("ACCRestoreFail"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        }//End else (restore failed)

                    }//End if the selected entry is an archive


                    // Closes the wait dialog after both the success and failure paths.
                    if (ModelessDialog != null)
                    {
                        ModelessDialog.Close();

                    }//End if(ModelessDialog != null)


                }//End if(selectedRow.Cells[ColumnStatus.Name].Value == JOBSTATUS.Complete)
                //End if we can restore
                else
                {

                    // Any status other than Complete or Active is reported as a failed job.
                    if (vct == JOBSTATUS.Active)
                    {
                        MessageBox.Show(LocRM.GetString("ACCServiceBusy"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    }//End if the service is busy
                    else
                    {
                        MessageBox.Show(LocRM.GetString("ACCRestoreFailedJob"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    }//End else (failed job)



                }//End else the job is busy or failed


            }//End if(dataGridViewArchiveJobs.SelectedRows.Count == 1)


        }//End Restore



        private void buttonOk_Click(object sender, EventArgs e)
        {
            Close();

        }//End buttonOk_Click



        private void dataGridViewArchiveJobs_SelectionChanged(object sender, EventArgs e)
        {
            // Enabled only for one selected row whose Archive cell is true; the job status is
            // checked later, in Restore.
            buttonRestore.Enabled = buttonRestoreAndWait.Enabled = ((dataGridViewArchiveJobs.SelectedRows.Count == 1) && (bool)dataGridViewArchiveJobs.SelectedRows[0].Cells[ColumnArchive.Name].Value);
        }


        private void CDialogArchiveJobs_FormClosing(object sender, FormClosingEventArgs e)
        {
            ArchiveCommandClient.evConnectionTimeout -= new CArchiveCommandClient.ConnectionTimeoutDelegate(this.Close);
        }//End CDialogArchiveJobs_FormClosing




        /// <summary>
        /// Helper class with the JobLogEntry + a Restored property
        /// </summary>
        class CJobEntryStatus : CJobLogEntry
        {
            public bool Restored { get; set; }

        }//End class CJobEntryStatus

    }//End CDialogArchiveJobs
}
