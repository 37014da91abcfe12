namespace TELLERAConfig
{
    public partial class CDialogWebLoggerConfig : System.Windows.Forms.Form
    {
        private void InitializeComponent()
        {
            this.textBoxRootPath = new System.Windows.Forms.TextBox();
            this.labelRootPath = new System.Windows.Forms.Label();
            this.buttonExit = new System.Windows.Forms.Button();
            this.buttonRLImport = new System.Windows.Forms.Button();
            this.comboBoxSQLServer = new System.Windows.Forms.ComboBox();
            this.labelSQLServer = new System.Windows.Forms.Label();
            this.labelDatabaseName = new System.Windows.Forms.Label();
            this.comboBoxDatabase = new System.Windows.Forms.ComboBox();
            this.buttonSensorModel = new System.Windows.Forms.Button();
            this.buttonNewDB = new System.Windows.Forms.Button();
            this.labelStatus = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.buttonHWServices = new System.Windows.Forms.Button();
            this.folderBrowserDialogRootPath = new System.Windows.Forms.FolderBrowserDialog();
            this.buttonR8toXML = new System.Windows.Forms.Button();
            this.saveFileDialogSensorList = new System.Windows.Forms.SaveFileDialog();
            this.buttonRLData = new System.Windows.Forms.Button();
            this.openFileDialogSensorList = new System.Windows.Forms.OpenFileDialog();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.databaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newDatabaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zalveRoMaintenanceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.upgradeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.manualConnectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.synergyToolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sensorModelsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hWServicesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.createCFGFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reportsFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gPRSGUIDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadReportsLogoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selFrameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.activeDirectoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mktToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.counterSignatureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importExportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rL8ToXMLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rL8ImportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rL8UpdateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rL8ImportAuditToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.archiveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.adminLoginToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.restoreBackupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scheduleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.archiveJobLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.serviceConnectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.upgradeArchivesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.licenceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.activateOnlineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.activateManuallyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deactivateOnlineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewLogFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialogExportZip = new System.Windows.Forms.OpenFileDialog();
            this.buttonRL8AuditImport = new System.Windows.Forms.Button();
            this.openFileDialogLogo = new System.Windows.Forms.OpenFileDialog();
            this.labelCaseSensitive = new System.Windows.Forms.Label();
            this.btnDbConnect = new System.Windows.Forms.Button();
            this.btnDbSearch = new System.Windows.Forms.Button();
            this.menuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBoxRootPath
            // 
            this.textBoxRootPath.Location = new System.Drawing.Point(12, 60);
            this.textBoxRootPath.Name = "textBoxRootPath";
            this.textBoxRootPath.Size = new System.Drawing.Size(448, 20);
            this.textBoxRootPath.TabIndex = 0;
            this.textBoxRootPath.TextChanged += new System.EventHandler(this.textBoxRootPath_TextChanged);
            this.textBoxRootPath.DoubleClick += new System.EventHandler(this.textBoxRootPath_DoubleClick);
            // 
            // labelRootPath
            // 
            this.labelRootPath.AutoSize = true;
            this.labelRootPath.Location = new System.Drawing.Point(9, 44);
            this.labelRootPath.Name = "labelRootPath";
            this.labelRootPath.Size = new System.Drawing.Size(35, 13);
            this.labelRootPath.TabIndex = 1;
            this.labelRootPath.Text = "label1";
            // 
            // buttonExit
            // 
            this.buttonExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonExit.Location = new System.Drawing.Point(385, 306);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(75, 23);
            this.buttonExit.TabIndex = 2;
            this.buttonExit.Text = "Exit";
            this.buttonExit.UseVisualStyleBackColor = true;
            this.buttonExit.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonRLImport
            // 
            this.buttonRLImport.Location = new System.Drawing.Point(352, 129);
            this.buttonRLImport.Name = "buttonRLImport";
            this.buttonRLImport.Size = new System.Drawing.Size(108, 23);
            this.buttonRLImport.TabIndex = 3;
            this.buttonRLImport.Text = "RL8 Import";
            this.buttonRLImport.UseVisualStyleBackColor = true;
            this.buttonRLImport.Click += new System.EventHandler(this.buttonRLImportSetup_Click);
            // 
            // comboBoxSQLServer
            // 
            this.comboBoxSQLServer.CausesValidation = false;
            this.comboBoxSQLServer.FormattingEnabled = true;
            this.comboBoxSQLServer.Location = new System.Drawing.Point(12, 116);
            this.comboBoxSQLServer.Name = "comboBoxSQLServer";
            this.comboBoxSQLServer.Size = new System.Drawing.Size(154, 21);
            this.comboBoxSQLServer.TabIndex = 6;
            this.comboBoxSQLServer.SelectedIndexChanged += new System.EventHandler(this.comboBoxSQLServer_SelectedIndexChanged);
            // 
            // labelSQLServer
            // 
            this.labelSQLServer.AutoSize = true;
            this.labelSQLServer.Location = new System.Drawing.Point(9, 100);
            this.labelSQLServer.Name = "labelSQLServer";
            this.labelSQLServer.Size = new System.Drawing.Size(35, 13);
            this.labelSQLServer.TabIndex = 7;
            this.labelSQLServer.Text = "label1";
            // 
            // labelDatabaseName
            // 
            this.labelDatabaseName.AutoSize = true;
            this.labelDatabaseName.Location = new System.Drawing.Point(9, 140);
            this.labelDatabaseName.Name = "labelDatabaseName";
            this.labelDatabaseName.Size = new System.Drawing.Size(9, 13);
            this.labelDatabaseName.TabIndex = 8;
            this.labelDatabaseName.Text = "l";
            // 
            // comboBoxDatabase
            // 
            this.comboBoxDatabase.FormattingEnabled = true;
            this.comboBoxDatabase.Location = new System.Drawing.Point(12, 156);
            this.comboBoxDatabase.Name = "comboBoxDatabase";
            this.comboBoxDatabase.Size = new System.Drawing.Size(154, 21);
            this.comboBoxDatabase.TabIndex = 9;
            this.comboBoxDatabase.SelectedIndexChanged += new System.EventHandler(this.comboBoxDatabase_SelectedIndexChanged);
            // 
            // buttonSensorModel
            // 
            this.buttonSensorModel.Location = new System.Drawing.Point(254, 129);
            this.buttonSensorModel.Name = "buttonSensorModel";
            this.buttonSensorModel.Size = new System.Drawing.Size(92, 23);
            this.buttonSensorModel.TabIndex = 10;
            this.buttonSensorModel.Text = "Model Sensors";
            this.buttonSensorModel.UseVisualStyleBackColor = true;
            this.buttonSensorModel.Click += new System.EventHandler(this.buttonSensorModel_Click);
            // 
            // buttonNewDB
            // 
            this.buttonNewDB.Location = new System.Drawing.Point(254, 100);
            this.buttonNewDB.Name = "buttonNewDB";
            this.buttonNewDB.Size = new System.Drawing.Size(92, 23);
            this.buttonNewDB.TabIndex = 11;
            this.buttonNewDB.Text = "New Database";
            this.buttonNewDB.UseVisualStyleBackColor = true;
            this.buttonNewDB.Click += new System.EventHandler(this.buttonNewDB_Click);
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Location = new System.Drawing.Point(12, 279);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(35, 13);
            this.labelStatus.TabIndex = 16;
            this.labelStatus.Text = "label1";
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(12, 306);
            this.progressBar.Maximum = 150;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(292, 23);
            this.progressBar.Step = 1;
            this.progressBar.TabIndex = 17;
            // 
            // buttonHWServices
            // 
            this.buttonHWServices.Location = new System.Drawing.Point(254, 158);
            this.buttonHWServices.Name = "buttonHWServices";
            this.buttonHWServices.Size = new System.Drawing.Size(92, 23);
            this.buttonHWServices.TabIndex = 18;
            this.buttonHWServices.Text = "HW Services";
            this.buttonHWServices.UseVisualStyleBackColor = true;
            this.buttonHWServices.Click += new System.EventHandler(this.buttonHWServices_Click);
            // 
            // folderBrowserDialogRootPath
            // 
            this.folderBrowserDialogRootPath.RootFolder = System.Environment.SpecialFolder.MyComputer;
            // 
            // buttonR8toXML
            // 
            this.buttonR8toXML.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonR8toXML.Location = new System.Drawing.Point(352, 100);
            this.buttonR8toXML.Name = "buttonR8toXML";
            this.buttonR8toXML.Size = new System.Drawing.Size(108, 23);
            this.buttonR8toXML.TabIndex = 22;
            this.buttonR8toXML.Text = "RL8 to XML";
            this.buttonR8toXML.UseVisualStyleBackColor = true;
            this.buttonR8toXML.Click += new System.EventHandler(this.buttonR8toXML_Click);
            // 
            // saveFileDialogSensorList
            // 
            this.saveFileDialogSensorList.DefaultExt = "SZSL";
            this.saveFileDialogSensorList.Filter = "Sensor List (*.SZSL) | *.SZSL";
            // 
            // buttonRLData
            // 
            this.buttonRLData.Location = new System.Drawing.Point(352, 158);
            this.buttonRLData.Name = "buttonRLData";
            this.buttonRLData.Size = new System.Drawing.Size(108, 23);
            this.buttonRLData.TabIndex = 24;
            this.buttonRLData.Text = "RL8 Update";
            this.buttonRLData.UseVisualStyleBackColor = true;
            this.buttonRLData.Click += new System.EventHandler(this.buttonRLDataImport_Click);
            // 
            // openFileDialogSensorList
            // 
            this.openFileDialogSensorList.DefaultExt = "SZSL";
            this.openFileDialogSensorList.Filter = "Sensor List (*.SZSL) | *.SZSL";
            // 
            // folderBrowserDialog
            // 
            this.folderBrowserDialog.RootFolder = System.Environment.SpecialFolder.MyComputer;
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.databaseToolStripMenuItem,
            this.synergyToolsToolStripMenuItem,
            this.importExportToolStripMenuItem,
            this.archiveToolStripMenuItem,
            this.licenceToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(472, 24);
            this.menuStrip.TabIndex = 30;
            this.menuStrip.Text = "menuStrip1";
            // 
            // databaseToolStripMenuItem
            // 
            this.databaseToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newDatabaseToolStripMenuItem,
            this.zalveRoMaintenanceToolStripMenuItem,
            this.manualConnectionToolStripMenuItem});
            this.databaseToolStripMenuItem.Name = "databaseToolStripMenuItem";
            this.databaseToolStripMenuItem.Size = new System.Drawing.Size(67, 20);
            this.databaseToolStripMenuItem.Text = "Database";
            // 
            // newDatabaseToolStripMenuItem
            // 
            this.newDatabaseToolStripMenuItem.Name = "newDatabaseToolStripMenuItem";
            this.newDatabaseToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.newDatabaseToolStripMenuItem.Text = "New Database";
            this.newDatabaseToolStripMenuItem.Click += new System.EventHandler(this.buttonNewDB_Click);
            // 
            // zalveRoMaintenanceToolStripMenuItem
            // 
            this.zalveRoMaintenanceToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.upgradeToolStripMenuItem});
            this.zalveRoMaintenanceToolStripMenuItem.Name = "zalveRoMaintenanceToolStripMenuItem";
            this.zalveRoMaintenanceToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.zalveRoMaintenanceToolStripMenuItem.Text = "Selmetra Maintenance";
            // 
            // upgradeToolStripMenuItem
            // 
            this.upgradeToolStripMenuItem.Name = "upgradeToolStripMenuItem";
            this.upgradeToolStripMenuItem.Size = new System.Drawing.Size(119, 22);
            this.upgradeToolStripMenuItem.Text = "Upgrade";
            this.upgradeToolStripMenuItem.Click += new System.EventHandler(this.upgradeToolStripMenuItem_Click);
            // 
            // manualConnectionToolStripMenuItem
            // 
            this.manualConnectionToolStripMenuItem.Name = "manualConnectionToolStripMenuItem";
            this.manualConnectionToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.manualConnectionToolStripMenuItem.Text = "Manual Connection";
            this.manualConnectionToolStripMenuItem.Click += new System.EventHandler(this.manualConnectionToolStripMenuItem_Click);
            // 
            // synergyToolsToolStripMenuItem
            // 
            this.synergyToolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sensorModelsToolStripMenuItem,
            this.hWServicesToolStripMenuItem,
            this.createCFGFileToolStripMenuItem,
            this.reportsFolderToolStripMenuItem,
            this.gPRSGUIDToolStripMenuItem,
            this.logosToolStripMenuItem,
            this.activeDirectoryToolStripMenuItem,
            this.toolStripSeparator1,
            this.mktToolStripMenuItem,
            this.counterSignatureToolStripMenuItem});
            this.synergyToolsToolStripMenuItem.Name = "synergyToolsToolStripMenuItem";
            this.synergyToolsToolStripMenuItem.Size = new System.Drawing.Size(91, 20);
            this.synergyToolsToolStripMenuItem.Text = "Synergy Tools";
            // 
            // sensorModelsToolStripMenuItem
            // 
            this.sensorModelsToolStripMenuItem.Name = "sensorModelsToolStripMenuItem";
            this.sensorModelsToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.sensorModelsToolStripMenuItem.Text = "Sensor Models";
            this.sensorModelsToolStripMenuItem.Click += new System.EventHandler(this.buttonSensorModel_Click);
            // 
            // hWServicesToolStripMenuItem
            // 
            this.hWServicesToolStripMenuItem.Name = "hWServicesToolStripMenuItem";
            this.hWServicesToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.hWServicesToolStripMenuItem.Text = "HW Services";
            this.hWServicesToolStripMenuItem.Click += new System.EventHandler(this.buttonHWServices_Click);
            // 
            // createCFGFileToolStripMenuItem
            // 
            this.createCFGFileToolStripMenuItem.Name = "createCFGFileToolStripMenuItem";
            this.createCFGFileToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.createCFGFileToolStripMenuItem.Text = "Create CFG File";
            this.createCFGFileToolStripMenuItem.Click += new System.EventHandler(this.buttonCreateCfg_Click);
            // 
            // reportsFolderToolStripMenuItem
            // 
            this.reportsFolderToolStripMenuItem.Name = "reportsFolderToolStripMenuItem";
            this.reportsFolderToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.reportsFolderToolStripMenuItem.Text = "Reports Folder";
            this.reportsFolderToolStripMenuItem.Click += new System.EventHandler(this.reportsFolderToolStripMenuItem_Click);
            // 
            // gPRSGUIDToolStripMenuItem
            // 
            this.gPRSGUIDToolStripMenuItem.Name = "gPRSGUIDToolStripMenuItem";
            this.gPRSGUIDToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.gPRSGUIDToolStripMenuItem.Text = "GPRS GUID";
            this.gPRSGUIDToolStripMenuItem.Click += new System.EventHandler(this.gPRSGUIDToolStripMenuItem_Click);
            // 
            // logosToolStripMenuItem
            // 
            this.logosToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadReportsLogoToolStripMenuItem,
            this.selFrameToolStripMenuItem});
            this.logosToolStripMenuItem.Name = "logosToolStripMenuItem";
            this.logosToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.logosToolStripMenuItem.Text = "Logs";
            // 
            // loadReportsLogoToolStripMenuItem
            // 
            this.loadReportsLogoToolStripMenuItem.Name = "loadReportsLogoToolStripMenuItem";
            this.loadReportsLogoToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.loadReportsLogoToolStripMenuItem.Text = "Load Reorts Logo";
            this.loadReportsLogoToolStripMenuItem.Click += new System.EventHandler(this.loadReportsLogoToolStripMenuItem_Click);
            // 
            // selFrameToolStripMenuItem
            // 
            this.selFrameToolStripMenuItem.Name = "selFrameToolStripMenuItem";
            this.selFrameToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.selFrameToolStripMenuItem.Text = "Sel Frame";
            this.selFrameToolStripMenuItem.Click += new System.EventHandler(this.selFrameToolStripMenuItem_Click);
            // 
            // activeDirectoryToolStripMenuItem
            // 
            this.activeDirectoryToolStripMenuItem.Name = "activeDirectoryToolStripMenuItem";
            this.activeDirectoryToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.activeDirectoryToolStripMenuItem.Text = "ActiveDirectory";
            this.activeDirectoryToolStripMenuItem.Click += new System.EventHandler(this.activeDirectoryToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(165, 6);
            // 
            // mktToolStripMenuItem
            // 
            this.mktToolStripMenuItem.Name = "mktToolStripMenuItem";
            this.mktToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.mktToolStripMenuItem.Text = "mktEnableDisable";
            this.mktToolStripMenuItem.Click += new System.EventHandler(this.mktToolStripMenuItem_Click);
            // 
            // counterSignatureToolStripMenuItem
            // 
            this.counterSignatureToolStripMenuItem.Name = "counterSignatureToolStripMenuItem";
            this.counterSignatureToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.counterSignatureToolStripMenuItem.Text = "CounterSignature";
            this.counterSignatureToolStripMenuItem.Click += new System.EventHandler(this.counterSignatureToolStripMenuItem_Click);
            // 
            // importExportToolStripMenuItem
            // 
            this.importExportToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.rL8ToXMLToolStripMenuItem,
            this.rL8ImportToolStripMenuItem,
            this.rL8UpdateToolStripMenuItem,
            this.rL8ImportAuditToolStripMenuItem});
            this.importExportToolStripMenuItem.Name = "importExportToolStripMenuItem";
            this.importExportToolStripMenuItem.Size = new System.Drawing.Size(100, 20);
            this.importExportToolStripMenuItem.Text = "Import / Export";
            // 
            // rL8ToXMLToolStripMenuItem
            // 
            this.rL8ToXMLToolStripMenuItem.Name = "rL8ToXMLToolStripMenuItem";
            this.rL8ToXMLToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.rL8ToXMLToolStripMenuItem.Text = "RL8 to XML";
            this.rL8ToXMLToolStripMenuItem.Click += new System.EventHandler(this.buttonR8toXML_Click);
            // 
            // rL8ImportToolStripMenuItem
            // 
            this.rL8ImportToolStripMenuItem.Name = "rL8ImportToolStripMenuItem";
            this.rL8ImportToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.rL8ImportToolStripMenuItem.Text = "RL8 Import";
            this.rL8ImportToolStripMenuItem.Click += new System.EventHandler(this.buttonRLImportSetup_Click);
            // 
            // rL8UpdateToolStripMenuItem
            // 
            this.rL8UpdateToolStripMenuItem.Name = "rL8UpdateToolStripMenuItem";
            this.rL8UpdateToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.rL8UpdateToolStripMenuItem.Text = "RL8 Update";
            this.rL8UpdateToolStripMenuItem.Click += new System.EventHandler(this.buttonRLDataImport_Click);
            // 
            // rL8ImportAuditToolStripMenuItem
            // 
            this.rL8ImportAuditToolStripMenuItem.Name = "rL8ImportAuditToolStripMenuItem";
            this.rL8ImportAuditToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.rL8ImportAuditToolStripMenuItem.Text = "RL8 Import Audit";
            this.rL8ImportAuditToolStripMenuItem.Click += new System.EventHandler(this.buttonRL8AuditImport_Click);
            // 
            // archiveToolStripMenuItem
            // 
            this.archiveToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.adminLoginToolStripMenuItem,
            this.restoreBackupToolStripMenuItem,
            this.scheduleToolStripMenuItem,
            this.archiveJobLogToolStripMenuItem,
            this.serviceConnectionToolStripMenuItem,
            this.upgradeArchivesToolStripMenuItem});
            this.archiveToolStripMenuItem.Name = "archiveToolStripMenuItem";
            this.archiveToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
            this.archiveToolStripMenuItem.Text = "Archive";
            // 
            // adminLoginToolStripMenuItem
            // 
            this.adminLoginToolStripMenuItem.Name = "adminLoginToolStripMenuItem";
            this.adminLoginToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.adminLoginToolStripMenuItem.Text = "Admin Login";
            this.adminLoginToolStripMenuItem.Click += new System.EventHandler(this.adminLoginToolStripMenuItem_Click);
            // 
            // restoreBackupToolStripMenuItem
            // 
            this.restoreBackupToolStripMenuItem.Name = "restoreBackupToolStripMenuItem";
            this.restoreBackupToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.restoreBackupToolStripMenuItem.Text = "Restore Backup";
            this.restoreBackupToolStripMenuItem.Click += new System.EventHandler(this.restoreBackupToolStripMenuItem_Click);
            // 
            // scheduleToolStripMenuItem
            // 
            this.scheduleToolStripMenuItem.Enabled = false;
            this.scheduleToolStripMenuItem.Name = "scheduleToolStripMenuItem";
            this.scheduleToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.scheduleToolStripMenuItem.Text = "Schedule";
            this.scheduleToolStripMenuItem.Click += new System.EventHandler(this.scheduleToolStripMenuItem_Click);
            // 
            // archiveJobLogToolStripMenuItem
            // 
            this.archiveJobLogToolStripMenuItem.Enabled = false;
            this.archiveJobLogToolStripMenuItem.Name = "archiveJobLogToolStripMenuItem";
            this.archiveJobLogToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.archiveJobLogToolStripMenuItem.Text = "Archive Job Log";
            this.archiveJobLogToolStripMenuItem.Click += new System.EventHandler(this.archiveJobLogToolStripMenuItem_Click);
            // 
            // serviceConnectionToolStripMenuItem
            // 
            this.serviceConnectionToolStripMenuItem.Name = "serviceConnectionToolStripMenuItem";
            this.serviceConnectionToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.serviceConnectionToolStripMenuItem.Text = "Service Connection";
            this.serviceConnectionToolStripMenuItem.Click += new System.EventHandler(this.serviceConnectionToolStripMenuItem_Click);
            // 
            // upgradeArchivesToolStripMenuItem
            // 
            this.upgradeArchivesToolStripMenuItem.Name = "upgradeArchivesToolStripMenuItem";
            this.upgradeArchivesToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.upgradeArchivesToolStripMenuItem.Text = "Upgrade Archives";
            this.upgradeArchivesToolStripMenuItem.ToolTipText = "Upgrade Archives to TELLERA Standard";
            this.upgradeArchivesToolStripMenuItem.Click += new System.EventHandler(this.upgradeArchivesToolStripMenuItem_Click);
            // 
            // licenceToolStripMenuItem
            // 
            this.licenceToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.activateOnlineToolStripMenuItem,
            this.activateManuallyToolStripMenuItem,
            this.deactivateOnlineToolStripMenuItem});
            this.licenceToolStripMenuItem.Name = "licenceToolStripMenuItem";
            this.licenceToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
            this.licenceToolStripMenuItem.Text = "Licence";
            // 
            // activateOnlineToolStripMenuItem
            // 
            this.activateOnlineToolStripMenuItem.Name = "activateOnlineToolStripMenuItem";
            this.activateOnlineToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
            this.activateOnlineToolStripMenuItem.Text = "Activate Online";
            this.activateOnlineToolStripMenuItem.Click += new System.EventHandler(this.activateOnlineToolStripMenuItem_Click);
            // 
            // activateManuallyToolStripMenuItem
            // 
            this.activateManuallyToolStripMenuItem.Name = "activateManuallyToolStripMenuItem";
            this.activateManuallyToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
            this.activateManuallyToolStripMenuItem.Text = "Ativate Manually";
            this.activateManuallyToolStripMenuItem.Click += new System.EventHandler(this.activateManuallyToolStripMenuItem_Click);
            // 
            // deactivateOnlineToolStripMenuItem
            // 
            this.deactivateOnlineToolStripMenuItem.Name = "deactivateOnlineToolStripMenuItem";
            this.deactivateOnlineToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
            this.deactivateOnlineToolStripMenuItem.Text = "Deactivate Online";
            this.deactivateOnlineToolStripMenuItem.Click += new System.EventHandler(this.deactivateOnlineToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewLogFileToolStripMenuItem,
            this.clearLogToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // viewLogFileToolStripMenuItem
            // 
            this.viewLogFileToolStripMenuItem.Name = "viewLogFileToolStripMenuItem";
            this.viewLogFileToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.viewLogFileToolStripMenuItem.Text = "View Log File";
            this.viewLogFileToolStripMenuItem.Click += new System.EventHandler(this.buttonViewLog_Click);
            // 
            // clearLogToolStripMenuItem
            // 
            this.clearLogToolStripMenuItem.Name = "clearLogToolStripMenuItem";
            this.clearLogToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.clearLogToolStripMenuItem.Text = "Clear Log";
            this.clearLogToolStripMenuItem.Click += new System.EventHandler(this.buttonClearLog_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // openFileDialogExportZip
            // 
            this.openFileDialogExportZip.DefaultExt = "zip";
            this.openFileDialogExportZip.FileName = "SynergyExp.zip";
            this.openFileDialogExportZip.Filter = "Zip (*.zip) | *.zip";
            // 
            // buttonRL8AuditImport
            // 
            this.buttonRL8AuditImport.Location = new System.Drawing.Point(352, 187);
            this.buttonRL8AuditImport.Name = "buttonRL8AuditImport";
            this.buttonRL8AuditImport.Size = new System.Drawing.Size(108, 23);
            this.buttonRL8AuditImport.TabIndex = 31;
            this.buttonRL8AuditImport.Text = "RL8Audit Import";
            this.buttonRL8AuditImport.UseVisualStyleBackColor = true;
            this.buttonRL8AuditImport.Click += new System.EventHandler(this.buttonRL8AuditImport_Click);
            // 
            // openFileDialogLogo
            // 
            this.openFileDialogLogo.Filter = "Image (BMP GIF JPG PNG TIF) |*.bmp;*.gif;*.jpg;*.jpeg;*.png;*.tif;*.tiff";
            // 
            // labelCaseSensitive
            // 
            this.labelCaseSensitive.AutoSize = true;
            this.labelCaseSensitive.Location = new System.Drawing.Point(15, 184);
            this.labelCaseSensitive.Name = "labelCaseSensitive";
            this.labelCaseSensitive.Size = new System.Drawing.Size(35, 13);
            this.labelCaseSensitive.TabIndex = 32;
            this.labelCaseSensitive.Text = "label1";
            // 
            // btnDbConnect
            // 
            this.btnDbConnect.Location = new System.Drawing.Point(172, 155);
            this.btnDbConnect.Name = "btnDbConnect";
            this.btnDbConnect.Size = new System.Drawing.Size(56, 23);
            this.btnDbConnect.TabIndex = 33;
            this.btnDbConnect.Text = "btnDbConnect";
            this.btnDbConnect.UseVisualStyleBackColor = true;
            this.btnDbConnect.Click += new System.EventHandler(this.btnDbConnect_Click);
            // 
            // btnDbSearch
            // 
            this.btnDbSearch.Location = new System.Drawing.Point(172, 115);
            this.btnDbSearch.Name = "btnDbSearch";
            this.btnDbSearch.Size = new System.Drawing.Size(56, 23);
            this.btnDbSearch.TabIndex = 34;
            this.btnDbSearch.Text = "btnDbSearch";
            this.btnDbSearch.UseVisualStyleBackColor = true;
            this.btnDbSearch.Click += new System.EventHandler(this.btnDbSearch_Click);
            // 
            // CDialogWebLoggerConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonExit;
            this.ClientSize = new System.Drawing.Size(472, 341);
            this.Controls.Add(this.btnDbSearch);
            this.Controls.Add(this.btnDbConnect);
            this.Controls.Add(this.labelCaseSensitive);
            this.Controls.Add(this.buttonRL8AuditImport);
            this.Controls.Add(this.buttonRLData);
            this.Controls.Add(this.buttonR8toXML);
            this.Controls.Add(this.buttonHWServices);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.buttonNewDB);
            this.Controls.Add(this.buttonSensorModel);
            this.Controls.Add(this.comboBoxDatabase);
            this.Controls.Add(this.labelDatabaseName);
            this.Controls.Add(this.labelSQLServer);
            this.Controls.Add(this.comboBoxSQLServer);
            this.Controls.Add(this.buttonRLImport);
            this.Controls.Add(this.buttonExit);
            this.Controls.Add(this.labelRootPath);
            this.Controls.Add(this.textBoxRootPath);
            this.Controls.Add(this.menuStrip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MainMenuStrip = this.menuStrip;
            this.MaximizeBox = false;
            this.Name = "CDialogWebLoggerConfig";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CDialogWebLoggerConfig_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CDialogWebLoggerConfig_FormClosed);
            this.Load += new System.EventHandler(this.CDialogWebLoggerConfig_Load);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
