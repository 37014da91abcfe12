using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Management;
using System.Resources;
using System.Text;
using System.Threading;
using System.Windows.Forms;


namespace TELLERAUpgradeExe
{
    /// <summary>
    /// Pre-install form. Detects Synergy or Notion, then migrates settings and archives, backs up
    /// and upgrades the database and uninstalls the old product on worker threads, reporting
    /// through AppendUi.
    /// </summary>
    public class TELLERAUpgrade : Form
    {
        private readonly List<string> serviceList = new List<string>();
        private readonly List<string> synergyFiles = new List<string>();
        private readonly List<string> notionFiles = new List<string>();
        private readonly List<string> telleraFiles = new List<string>();
        private List<string> oldSetupFiles = new List<string>();
        private readonly List<string> oldLeftoverInstallFiles = new List<string>();
        private string dbConnection = "";
        private readonly string logFile = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\TelleraLog\\log.txt";
        private readonly string logFileDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\TelleraLog";
		private readonly string logCompleted = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\TelleraLog\\OnCompletelog.txt";

		private bool isSynergy;
		private bool isNotion;
		private bool isTellera;
		private bool isNewInstall;
		private bool hasOPC;
        private string installType;
        private string dbName;
        private bool hadErrors;
        private bool hadCompleted;
		private ResourceManager res;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.RichTextBox textBox1;
            

        public TELLERAUpgrade()
        {
            // Looks up message texts by key from the TELLERAUpgradeExe.MessageStrings resources in
            // this assembly.
            res = new ResourceManager("TELLERAUpgradeExe.MessageStrings", typeof (TELLERAUpgrade).Assembly);
            InitializeComponent();
            textBox1.ReadOnly = true;
            textBox1.BackColor = SystemColors.Window;
            if (!Directory.Exists(logFileDir))
            {
                Directory.CreateDirectory(logFileDir);
            }
        }

        /// <summary>
        /// Builds the name and path lists, detects the install type from files, then hands off to
        /// RunUpgrade on a pool thread so the Shown handler returns and the window stays
        /// responsive.
        /// </summary>
        private void RunChecks()
        {
            serviceList.Add("SynergyServer");
            serviceList.Add("SynergyServerW706");
            serviceList.Add("Notion Pro Server");
            serviceList.Add("Notion Pro Server W606");
            serviceList.Add("TELLERA Server A");
            serviceList.Add("TELLERA Server B");
            serviceList.Add("TELLERA Compliant Server A");
            serviceList.Add("TELLERA Compliant Server B");
            serviceList.Add("TELLERA W900A");
            serviceList.Add("TELLERA W900B");
            serviceList.Add("TELLERA W906A Compliant");
            serviceList.Add("TELLERA W906B Compliant");

            synergyFiles.Add(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) +
                             "\\SynergyDataService\\Setup.xml");
            synergyFiles.Add(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) +
                             "\\SynergySR2Service\\Setup.xml");
            synergyFiles.Add(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) +
                             "\\SynergyArchiveService\\Setup.xml");

            notionFiles.Add(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) +
                            "\\NotionProDataService\\Setup.xml");
            notionFiles.Add(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) +
                            "\\NotionProArchiveService\\Setup.xml");

            telleraFiles.Add(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) +
                         "\\ObviVan\\Setup.xml");
            telleraFiles.Add(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) +
                         "\\EMSSR2Service\\Setup.xml");
            telleraFiles.Add(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) +
                         "\\TELLERAArchiveService\\Setup.xml");

            // Registry.GetValue returns null when the key is missing and "" when only the value is
            // missing, so this entry may be null or empty.
            oldLeftoverInstallFiles.Add((string) Microsoft.Win32.Registry.GetValue(
                @"HKEY_LOCAL_MACHINE\SOFTWARE\The ZALVERO Group Ltd\htdocs\Install", "InstallPath", ""));

            // Script paths are built from the current working directory, not the executable's
            // folder.
            string scriptLocation = Directory.GetCurrentDirectory() + @"\bin\TELLERAUpgradeExe\ScriptDatabaseUpgrade.sql";
            string oldScriptLocation = Directory.GetCurrentDirectory() + @"\bin\TELLERAUpgradeExe\PreTelleraScriptDatabaseUpgrade.sql";

            AppendUi.UpdateTextBox(res.GetString("CheckingInstallType"), EventLogEntryType.Information);

            // Only the first Setup.xml of each list decides detection; the other paths are used
            // later when moving and deleting.
            isSynergy = File.Exists(synergyFiles[0]);
            isNotion = File.Exists(notionFiles[0]);
            isTellera = File.Exists(telleraFiles[0]);
            isNewInstall = false;
            hasOPC = false;

            // RunUpgradeCallback ends this asynchronous call through the delegate passed as state.
            UpgradeDelegate upgradeDelegate = RunUpgrade;
            upgradeDelegate.BeginInvoke(scriptLocation, oldScriptLocation, RunUpgradeCallback, upgradeDelegate);
        }

		/// <summary>
		/// Tasks to do for upgrade
		/// </summary>
		/// <param name="scriptLocation">Database script</param>
		/// <param name="installType">Install type</param>
		/// <param name="dbName">Name of database</param>
		/// <param name="oldScriptLocation">Old database script</param>
		private void RunTasks(string scriptLocation, string installType, string dbName,
            string oldScriptLocation)
        {
            bool runComplete = false;
            bool hasBackupSucceeded = false;
        
			// An empty connection string, or null when the settings could not be copied, skips the
			// archive move, backup, uninstall and every database step; only the progress bar and
			// closing still run.
			dbConnection = UpgradeLib.ModifyXmlAsync(oldSetupFiles, telleraFiles);

			if (!string.IsNullOrEmpty(dbConnection))
			{	
                UpgradeLib.MoveArchiveFiles(installType);
                hasBackupSucceeded = UpgradeLib.BackupDatabase(dbConnection, dbName);
            }

			// if we had a db connection and one that is not null, it was a success!
			if (dbConnection != "" & hasBackupSucceeded)
			{
				runComplete = true;
			}

			// if all done, uninstall and proceed to cleaning up rest of tasks
			if (runComplete)
			{
                // Uninstall and deletions happen only after a successful backup, so the old
                // product is never removed without one.
                UpgradeLib.UninstallProgram(installType);
			    UpgradeLib.DeleteNetshUrls();
			    UpgradeLib.DeletedOldFolders(oldSetupFiles, oldLeftoverInstallFiles);
			    UpgradeLib.DeleteUsers(dbConnection, dbName);

				// we can error, even with the if statements opening the db connection above and ensuring
				// it is not null, the fact of the matter is, there is a small chance that could be wrong
				// if the SQL user no longer works with the current setup due to customer changes
				// this should not be the case OFTEN, but we should error very sensibly and prompt the
				// customer to at least email us or re-try, and close out the setup (it is incomplete!)
                if (hasBackupSucceeded)
				{	
                    // The pre-TELLERA script always runs before the current script, on the same
                    // connection and database.
                    UpgradeLib.UpdateDatabase(dbConnection, dbName, oldScriptLocation);
                    UpgradeLib.UpdateDatabase(dbConnection, dbName, scriptLocation);
				}
				else
				{
					AppendUi.UpdateTextBox(string.Format(res.GetString("UnknownError"), 
                        Environment.NewLine, "Error 2375"),	EventLogEntryType.Error);					
				}
             
                UpgradeLib.UpdateInstallVersion(dbConnection, dbName);
                UpgradeLib.RenameDatabase(dbConnection, dbName);
            }

			// SuccessAudit makes AppendProgressBar fill the bar to its maximum instead of
			// stepping.
			AppendUi.UpdateProgressBar(100, EventLogEntryType.SuccessAudit);

			// if we get an error, show the retry prompt to let the user read the log
			if (hadErrors)
			{
				AppendUi.UpdateTextBox(string.Format(res.GetString("FinishedWithErrors"), 
                                                    Environment.NewLine, logFile), 
                                        EventLogEntryType.Error);

				// Retry closes the form at once; Cancel falls through to the ten-second countdown,
				// which also closes it.
				if (MessageBox.Show(res.GetString("Retry"), @"Retry", MessageBoxButtons.RetryCancel, MessageBoxIcon.Information) == DialogResult.Retry)
				{
					CloseGracefully();
				}
			}

            // set the bool to say we fully completed
            hadCompleted = true;

			// give the user some time to realise what is going on before closing
			for (int i = 10; i > 0; i--)
			{
				AppendUi.UpdateTextBox(string.Format(res.GetString("ClosingIn"), i), EventLogEntryType.Information);
				Thread.Sleep(1000);
			}
			CloseGracefully();
		}

		/// <summary>
		/// Tasks completed - ends the asynchronous call
		/// </summary>
		private void RunTasksCallback(IAsyncResult result)
		{
			RunTasksDelegate r = result.AsyncState as RunTasksDelegate;
			if (r != null)
				r.EndInvoke(result);
		}

        /// <summary>
        /// Resolves the install type, falling back to a WMI product search when files are
        /// inconclusive. Starts RunTasks only when neither TELLERA, a new install nor OPC was flagged.
        /// </summary>
        private void RunUpgrade(string scriptLocation, string oldScriptLocation)
        {
            AppendUi.UpdateProgressBar(1, EventLogEntryType.Information);

            // Runs when no Synergy or Notion file was found, or when an TELLERA file exists.
            if ((!isSynergy && !isNotion) || (isTellera))
            {
                AppendUi.UpdateTextBox(res.GetString("WarningNoInstallFound"), EventLogEntryType.Warning);
                RunCheckInstalledServices(serviceList);
            }

            // An Error entry sets hadErrors in AppendOutput, so the run ends with the retry
            // prompt.
            if ((isSynergy) && (isNotion))
            {
                AppendUi.UpdateTextBox(res.GetString("NotionAndSynergyError"), EventLogEntryType.Error);
            }

            if ((isSynergy) && (!isNotion))
            {
                installType = "Synergy";
                dbName = "webLogger";
                oldSetupFiles = synergyFiles;
                AppendUi.UpdateTextBox(string.Format(res.GetString("InstallDetected"), installType), EventLogEntryType.SuccessAudit);
            }

            if ((!isSynergy) && (isNotion))
            {
                installType = "Notion";
                dbName = "notionPro";
                oldSetupFiles = notionFiles;
                AppendUi.UpdateTextBox(string.Format(res.GetString("InstallDetected"), installType), EventLogEntryType.SuccessAudit);
                // A single name is searched here; any match flags the OPC server without touching
                // the other flags.
                hasOPC = CheckInstalledServices(new List<string> { "NotionOPCServer" }).Count > 0;
            }

            // RunTasks runs on a further pool thread; RunTasksCallback ends that call.
            if ((!isTellera) && (!isNewInstall) && (!hasOPC))
            {
                RunTasksDelegate runTasksDelegate = RunTasks;
                runTasksDelegate.BeginInvoke(scriptLocation, installType, dbName, oldScriptLocation,
                    RunTasksCallback, runTasksDelegate);
                return;
            }

            if (isTellera)
            {
                AppendUi.UpdateTextBox(res.GetString("TelleraInstalled"), EventLogEntryType.Warning);
            }
        }

        /// <summary>
        /// A null list means only the single service name is searched.
        /// </summary>
        private void RunCheckInstalledServices(List<string> services, string service = "")
        {
            AppendUi.UpdateProgressBar(2, EventLogEntryType.Information);

            var svc = new List<string>();
            var serviceResults = new List<string>();

            if (services != null)
            {
                svc = services;
            }
            else
            {
                svc.Add(service);
            }

            serviceResults = CheckInstalledServices(svc);

            foreach (var s in serviceResults)
            {
                // When exactly one product matched, all flags are cleared first, so that one
                // result alone decides the install type.
                if (serviceResults.Count == 1)
                {
                    isTellera = false;
                    isNotion = false;
                    isSynergy = false;
                    isNewInstall = false;
                }
                // The WMI search uses LIKE '%name%', so it returns full product names. Only exact
                // matches hit the labels below; any other name falls to default and counts as a
                // new install.
                switch (s)
                {
                        case "SynergyServer":
                        case "SynergyServerW706":
                            isSynergy = true;
                            break;

                        case "Notion Pro Server":
                        case "Notion Pro Server W606":
                            isNotion = true;
                            break;

                        case "TELLERA Server A":
                        case "TELLERA Server B":
                        case "TELLERA Compliant Server A":
                        case "TELLERA Compliant Server B":
                        case "TELLERA W900A":
                        case "TELLERA W900B":
                        case "TELLERA W906A Compliant":
                        case "TELLERA W906B Compliant":
                            isTellera = true;
                            AppendUi.UpdateTextBox(res.GetString("TelleraInstalled"), EventLogEntryType.Warning);
                            break;
                        default:
                            isNewInstall = true;
                            AppendUi.UpdateTextBox(res.GetString("NewInstall"), EventLogEntryType.SuccessAudit);
                            break;
                } 
            }
        }

        /// <summary>
        /// Takes a list of service names and determines if they are installed, populating a return
        /// list with their names - which will be empty if none
        /// </summary>
        /// <param name="services"></param>
        /// <returns></returns>
        public static List<string> CheckInstalledServices(List<string> services)
        {
            var installedServices = new List<string>();
            string n = "";
            // The list must not be empty, because the step divides by its count. For example,
            // twelve names give a step of 80 / 12 = 6, about 72 points in total.
            int step = 80 / services.Count;

            foreach (var service in services)
            {
                var processed = false;
                // The query repeats until its results enumerate without an exception. The bar
                // advances by one step on every pass.
                while (processed == false)
                {
                    // Backslashes and single quotes are escaped so the name stays inside the WQL
                    // string literal.
                    string safeService = (service ?? "").Replace("\\", "\\\\").Replace("'", "\\'");
                    var searcher = new ManagementObjectSearcher(
                           string.Format("SELECT * FROM Win32_Product where Name LIKE '%{0}%'", safeService));

                    ManagementObjectCollection managementObjectCollection = searcher.Get();

                    if (managementObjectCollection != null)
                    {
                        try
                        {
                            foreach (var o in managementObjectCollection)
                            {
                                var managementObject = (ManagementObject)o;

                                // A non-string Name still adds n: the previous product's name, or
                                // "" for the first.
                                if (managementObject["Name"] is string)
                                {
                                    n = managementObject["Name"].ToString();
                                }
                                installedServices.Add(n);
                            }
                            processed = true;
                        }
                        catch (Exception)
                        {
                        }
                    }
                    AppendUi.UpdateProgressBar(step, EventLogEntryType.Information);
                }
            }
            return installedServices;
        }

        /// <summary>
        /// Callback to ensure closes correctly regardless if actually ended up 
        /// invoking and to ensure things are logged happily and tidily.
        /// </summary>
        /// <param name="result"></param>
        private void RunUpgradeCallback(IAsyncResult result)
        {
            UpgradeDelegate r = result.AsyncState as UpgradeDelegate;
            if (r != null)
                r.EndInvoke(result);
        }

        private void CloseGracefully()
        {
            // RunTasks calls this from a pool thread; Close must run on the UI thread, so the call
            // is re-posted there.
            if (InvokeRequired)
            {
                BeginInvoke(new CloseDelegate(CloseGracefully));
                return;
            }
            Close();
        }

        private void DiagnosticServer_MessageAvailable(object sender, DiagnosticEventArgs e)
        {
            AppendOutput(e);
        }

        private void DiagnosticServer_ProgressbarUpdate(object sender, DiagnosticEventArgs e)
        {
            AppendProgressBar(e);
        }


        /// <summary>
        /// Updates the form View class as lines are read in.  Due to how each
        /// outputs line by line, slows down the whole App.
        /// </summary>
        /// <param name="ev"></param>
        private void AppendOutput(DiagnosticEventArgs ev)
        {
            try
            {
                // AppendUi raises events on worker threads; the call is re-posted to the UI thread
                // before touching controls.
                if (InvokeRequired)
                {
                    BeginInvoke(new AppendOutputDelegate(AppendOutput), new object[] { ev });
                }
                else
                {
                    int start = textBox1.TextLength;

                    Color color = Color.Gray;
                    FontStyle fontStyle = FontStyle.Regular;
                    switch (ev.Level)
                    {
                        case EventLogEntryType.Error:
                            color = Color.Red;
                            fontStyle = FontStyle.Bold;
                            // This is the only place hadErrors is set, and it happens on the UI
                            // thread after the post.
                            hadErrors = true;
							break;
						case EventLogEntryType.Warning:
							color = Color.DarkOrange;
							fontStyle = FontStyle.Bold;
							break;
						case EventLogEntryType.SuccessAudit:
                            color = Color.Green;
                            fontStyle = FontStyle.Bold;
                            break;
                    }

                    textBox1.AppendText(ev.Message + "\n");
                    // Selects only the message, not the added newline, so the colour and font
                    // apply to that line alone.
                    textBox1.Select(start, ev.Message.Length);
                    textBox1.SelectionColor = color;
                    textBox1.SelectionFont = new Font(textBox1.Font, fontStyle);
                    textBox1.SelectionLength = 0;

                    // log anything that comes in to a txt file - hooray for logs
                    using (StreamWriter stream = File.AppendText(logFile))
                    {
                        // Each entry reads "time date: message" and is appended, so earlier runs
                        // stay in the file.
                        stream.Write(DateTime.Now.ToLongTimeString() + " " + DateTime.Now.ToLongDateString()
                                     + ": " + ev.Message + Environment.NewLine);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Similar to AppendOutput above, but keeps within scope of the progress bar, and updates that instead
        /// </summary>
        /// <param name="e"></param>
        private void AppendProgressBar(DiagnosticEventArgs e)
        {
            try
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new AppendOutputDelegate(AppendProgressBar), new object[] { e });
                }
                else
                {
                    var value = e.Message;
                    // The message carries the step size as text. A value that is not a 16-bit
                    // integer throws and is swallowed, leaving the bar unchanged.
                    progressBar1.Step = (short)Int16.Parse(value);
                    progressBar1.PerformStep();

                    // This stops it from jumping back to zero by getting between max, which is 100%
                    if (e.Level != EventLogEntryType.SuccessAudit)
                    {
                        // Non-final updates that reach the maximum wrap to 20, so the bar never
                        // reads full before success.
                        if (progressBar1.Value >= progressBar1.Maximum)
                            progressBar1.Value = 20;
                    }
                    // this should always only go if we have actually succeeded at all the tasks
                    else
                    {
                        progressBar1.Value = progressBar1.Maximum;
                    }
                }
            }
            catch (Exception)
            {
                // we don't need to let them know
            }
        }

        private void TELLERAUpgrade_Load(object sender, EventArgs e)
        {
            AppendUi.MessageAvailable += DiagnosticServer_MessageAvailable;
            AppendUi.ProgressbarUpdate += DiagnosticServer_ProgressbarUpdate;

            // Removing the marker at start means its presence after a run always comes from this
            // run's FormClosing.
            if (File.Exists(logCompleted))
            {
                File.Delete(logCompleted);
            }
        }

        /// <summary>
        /// Clean up the up the Delegates to not hold up the class in memory
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TELLERAUpgrade_FormClosing(object sender, FormClosingEventArgs e)
        {
            AppendUi.MessageAvailable -= DiagnosticServer_MessageAvailable;
            AppendUi.ProgressbarUpdate -= DiagnosticServer_ProgressbarUpdate;

            // log exit if any errors, if the form is closed early
            if (hadErrors || !hadCompleted)
            {
                // An empty marker file is left when errors occurred or the form closed before
                // RunTasks finished.
                File.Create(logCompleted);
            }
        }

        /// <summary>
        /// When the form will be shown, read in and initiate all the needed steps
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TELLERAUpgrade_Shown(object sender, EventArgs e)
        {
            RunChecks();
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TELLERAUpgrade));
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.textBox1 = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Location = new System.Drawing.Point(12, 144);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(485, 23);
            this.progressBar1.TabIndex = 0;
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox1.Location = new System.Drawing.Point(12, 12);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(485, 126);
            this.textBox1.TabIndex = 1;
            this.textBox1.Text = "";
            // 
            // TELLERAUpgrade
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(509, 179);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.progressBar1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "TELLERAUpgrade";
            this.Text = "TELLERA Pre Install Upgrade";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TELLERAUpgrade_FormClosing);
            this.Load += new System.EventHandler(this.TELLERAUpgrade_Load);
            this.Shown += new System.EventHandler(this.TELLERAUpgrade_Shown);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Also used for AppendProgressBar, since both handlers share this signature.
        /// </summary>
        private delegate void AppendOutputDelegate(DiagnosticEventArgs ev);
        private delegate void AppendProgressDelegate(DiagnosticEventArgs ev);
        private delegate void UpgradeDelegate(string scriptLocation, string oldScriptLocation);
        private delegate void RunTasksDelegate(string scriptLocation, string installType, string dbName, string oldScriptLocation);
        private delegate void CloseDelegate();
    }
}
