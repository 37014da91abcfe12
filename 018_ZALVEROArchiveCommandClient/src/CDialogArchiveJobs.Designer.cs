namespace ZALVERO.ArchiveCommandClient
{
    partial class CDialogArchiveJobs
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CDialogArchiveJobs));
            this.dataGridViewArchiveJobs = new System.Windows.Forms.DataGridView();
            this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnArchive = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnRunDateTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnOverlap = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnFilenameOrResult = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnArchiveRestored = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStripArchiveJob = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemRestore = new System.Windows.Forms.ToolStripMenuItem();
            this.restoreWaitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonRestore = new System.Windows.Forms.Button();
            this.buttonRestoreAndWait = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewArchiveJobs)).BeginInit();
            this.contextMenuStripArchiveJob.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridViewArchiveJobs
            // 
            this.dataGridViewArchiveJobs.AllowUserToAddRows = false;
            this.dataGridViewArchiveJobs.AllowUserToDeleteRows = false;
            this.dataGridViewArchiveJobs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewArchiveJobs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewArchiveJobs.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnName,
            this.ColumnArchive,
            this.ColumnRunDateTime,
            this.ColumnOverlap,
            this.ColumnFilenameOrResult,
            this.ColumnArchiveRestored,
            this.ColumnStatus});
            this.dataGridViewArchiveJobs.ContextMenuStrip = this.contextMenuStripArchiveJob;
            this.dataGridViewArchiveJobs.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewArchiveJobs.MultiSelect = false;
            this.dataGridViewArchiveJobs.Name = "dataGridViewArchiveJobs";
            this.dataGridViewArchiveJobs.ReadOnly = true;
            this.dataGridViewArchiveJobs.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewArchiveJobs.Size = new System.Drawing.Size(838, 324);
            this.dataGridViewArchiveJobs.TabIndex = 0;
            this.dataGridViewArchiveJobs.SelectionChanged += new System.EventHandler(this.dataGridViewArchiveJobs_SelectionChanged);
            // 
            // ColumnName
            // 
            this.ColumnName.HeaderText = "Cname";
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.ReadOnly = true;
            this.ColumnName.Width = 170;
            // 
            // ColumnArchive
            // 
            this.ColumnArchive.HeaderText = "CoArchive";
            this.ColumnArchive.Name = "ColumnArchive";
            this.ColumnArchive.ReadOnly = true;
            this.ColumnArchive.Width = 60;
            // 
            // ColumnRunDateTime
            // 
            this.ColumnRunDateTime.HeaderText = "CoRunDateTime";
            this.ColumnRunDateTime.Name = "ColumnRunDateTime";
            this.ColumnRunDateTime.ReadOnly = true;
            this.ColumnRunDateTime.Width = 130;
            // 
            // ColumnOverlap
            // 
            this.ColumnOverlap.HeaderText = "COverlap";
            this.ColumnOverlap.Name = "ColumnOverlap";
            this.ColumnOverlap.ReadOnly = true;
            this.ColumnOverlap.Width = 60;
            // 
            // ColumnFilenameOrResult
            // 
            this.ColumnFilenameOrResult.HeaderText = "CFile Name or res";
            this.ColumnFilenameOrResult.Name = "ColumnFilenameOrResult";
            this.ColumnFilenameOrResult.ReadOnly = true;
            this.ColumnFilenameOrResult.Width = 250;
            // 
            // ColumnArchiveRestored
            // 
            this.ColumnArchiveRestored.HeaderText = "CArchiveRestored";
            this.ColumnArchiveRestored.Name = "ColumnArchiveRestored";
            this.ColumnArchiveRestored.ReadOnly = true;
            // 
            // ColumnStatus
            // 
            this.ColumnStatus.HeaderText = "ColumnStatus";
            this.ColumnStatus.Name = "ColumnStatus";
            this.ColumnStatus.ReadOnly = true;
            this.ColumnStatus.Visible = false;
            // 
            // contextMenuStripArchiveJob
            // 
            this.contextMenuStripArchiveJob.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemRestore,
            this.restoreWaitToolStripMenuItem});
            this.contextMenuStripArchiveJob.Name = "contextMenuStripArchiveJob";
            this.contextMenuStripArchiveJob.Size = new System.Drawing.Size(138, 48);
            // 
            // toolStripMenuItemRestore
            // 
            this.toolStripMenuItemRestore.Name = "toolStripMenuItemRestore";
            this.toolStripMenuItemRestore.Size = new System.Drawing.Size(137, 22);
            this.toolStripMenuItemRestore.Text = "toRestore";
            this.toolStripMenuItemRestore.Click += new System.EventHandler(this.buttonRestore_Click);
            // 
            // restoreWaitToolStripMenuItem
            // 
            this.restoreWaitToolStripMenuItem.Name = "restoreWaitToolStripMenuItem";
            this.restoreWaitToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.restoreWaitToolStripMenuItem.Text = "RestoreWait";
            this.restoreWaitToolStripMenuItem.Click += new System.EventHandler(this.buttonRestoreAndWait_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.Location = new System.Drawing.Point(751, 343);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 1;
            this.buttonOk.Text = "bok";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonRestore
            // 
            this.buttonRestore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonRestore.Enabled = false;
            this.buttonRestore.Location = new System.Drawing.Point(12, 343);
            this.buttonRestore.Name = "buttonRestore";
            this.buttonRestore.Size = new System.Drawing.Size(96, 23);
            this.buttonRestore.TabIndex = 2;
            this.buttonRestore.Text = "bRestore";
            this.buttonRestore.UseVisualStyleBackColor = true;
            this.buttonRestore.Click += new System.EventHandler(this.buttonRestore_Click);
            // 
            // buttonRestoreAndWait
            // 
            this.buttonRestoreAndWait.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonRestoreAndWait.Enabled = false;
            this.buttonRestoreAndWait.Location = new System.Drawing.Point(114, 343);
            this.buttonRestoreAndWait.Name = "buttonRestoreAndWait";
            this.buttonRestoreAndWait.Size = new System.Drawing.Size(75, 23);
            this.buttonRestoreAndWait.TabIndex = 3;
            this.buttonRestoreAndWait.Text = "bRestoreWait";
            this.buttonRestoreAndWait.UseVisualStyleBackColor = true;
            this.buttonRestoreAndWait.Click += new System.EventHandler(this.buttonRestoreAndWait_Click);
            // 
            // CDialogArchiveJobs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(838, 378);
            this.Controls.Add(this.buttonRestoreAndWait);
            this.Controls.Add(this.buttonRestore);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.dataGridViewArchiveJobs);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CDialogArchiveJobs";
            this.Text = "DialogArchiveJobs";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CDialogArchiveJobs_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewArchiveJobs)).EndInit();
            this.contextMenuStripArchiveJob.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataGridView dataGridViewArchiveJobs;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripArchiveJob;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRestore;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonRestore;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnName;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnArchive;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnRunDateTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnOverlap;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnFilenameOrResult;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnArchiveRestored;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnStatus;
        private System.Windows.Forms.Button buttonRestoreAndWait;
        private System.Windows.Forms.ToolStripMenuItem restoreWaitToolStripMenuItem;
    }
}
