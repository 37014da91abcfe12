/*
 * Main window of a configuration tool for a SQL Server database. It keeps a connection string,
 * built from the server box, the database box and a login, and enables every database menu item
 * and button only while that string is non-empty. Each job follows the same order:
 * DisableGUI(false) locks the window and shows the wait cursor, the work runs on the UI thread,
 * and EnableGUI in a finally block restores the controls from the current connection and from
 * whether the root folder exists. SetConnection either lists a server's user databases or tests
 * the named database and adopts it. The import set-up reads a sensor list written by the
 * layout-to-XML step, which matches layout sensors to database sensors by name, and the sensor
 * definitions loaded at start-up supply each type's channels.
 */
using ZALVERO.ArchiveCommandClient;
using ZALVERO.WebLogDatabaseTypes;
using LogFile;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using DBIniFunctions;
using TELLERAUtils;

namespace TELLERAConfig
{
	/// <summary>
	/// The main window: the controls, the state the other pieces share, start-up, connection,
	/// the enabling of the menus and the handlers of the Database, Synergy Tools, Import / Export
	/// and Help menus that the other pieces do not hold.
	/// </summary>
	public partial class CDialogWebLoggerConfig : Form
	{
		#region Controls

		private IContainer components = null;
		private TextBox textBoxRootPath;
		private Label labelRootPath;
		private Button buttonExit;
		private Button buttonRLImport;
		private ComboBox comboBoxSQLServer;
		private Label labelSQLServer;
		private Label labelDatabaseName;
		private ComboBox comboBoxDatabase;
		private Button buttonSensorModel;
		private Button buttonNewDB;
		private Label labelStatus;
		private ProgressBar progressBar;
		private Button buttonHWServices;
		private FolderBrowserDialog folderBrowserDialogRootPath;
		private Button buttonR8toXML;
		private SaveFileDialog saveFileDialogSensorList;
		private Button buttonRLData;
		private OpenFileDialog openFileDialogSensorList;
		private FolderBrowserDialog folderBrowserDialog;
		private MenuStrip menuStrip;
		private ToolStripMenuItem databaseToolStripMenuItem;
		private ToolStripMenuItem newDatabaseToolStripMenuItem;
		private ToolStripMenuItem zalveRoMaintenanceToolStripMenuItem;
		private ToolStripMenuItem upgradeToolStripMenuItem;
		private ToolStripMenuItem manualConnectionToolStripMenuItem;
		private ToolStripMenuItem synergyToolsToolStripMenuItem;
		private ToolStripMenuItem sensorModelsToolStripMenuItem;
		private ToolStripMenuItem hWServicesToolStripMenuItem;
		private ToolStripMenuItem createCFGFileToolStripMenuItem;
		private ToolStripMenuItem reportsFolderToolStripMenuItem;
		private ToolStripMenuItem gPRSGUIDToolStripMenuItem;
		private ToolStripMenuItem logosToolStripMenuItem;
		private ToolStripMenuItem loadReportsLogoToolStripMenuItem;
		private ToolStripMenuItem selFrameToolStripMenuItem;
		private ToolStripMenuItem activeDirectoryToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem mktToolStripMenuItem;
		private ToolStripMenuItem counterSignatureToolStripMenuItem;
		private ToolStripMenuItem importExportToolStripMenuItem;
		private ToolStripMenuItem rL8ToXMLToolStripMenuItem;
		private ToolStripMenuItem rL8ImportToolStripMenuItem;
		private ToolStripMenuItem rL8UpdateToolStripMenuItem;
		private ToolStripMenuItem rL8ImportAuditToolStripMenuItem;
		private ToolStripMenuItem archiveToolStripMenuItem;
		private ToolStripMenuItem adminLoginToolStripMenuItem;
		private ToolStripMenuItem restoreBackupToolStripMenuItem;
		private ToolStripMenuItem scheduleToolStripMenuItem;
		private ToolStripMenuItem archiveJobLogToolStripMenuItem;
		private ToolStripMenuItem serviceConnectionToolStripMenuItem;
		private ToolStripMenuItem upgradeArchivesToolStripMenuItem;
		private ToolStripMenuItem licenceToolStripMenuItem;
		private ToolStripMenuItem activateOnlineToolStripMenuItem;
		private ToolStripMenuItem activateManuallyToolStripMenuItem;
		private ToolStripMenuItem deactivateOnlineToolStripMenuItem;
		private ToolStripMenuItem helpToolStripMenuItem;
		private ToolStripMenuItem viewLogFileToolStripMenuItem;
		private ToolStripMenuItem clearLogToolStripMenuItem;
		private ToolStripMenuItem aboutToolStripMenuItem;
		private OpenFileDialog openFileDialogExportZip;
		private Button buttonRL8AuditImport;
		private OpenFileDialog openFileDialogLogo;
		private Label labelCaseSensitive;
		private Button btnDbConnect;
		private Button btnDbSearch;

		#endregion

		#region Shared state

		/// <summary>
		/// Every label, menu text and message is looked up here by key; ResourceManager.GetString
		/// returns null for a key it does not find.
		/// </summary>
		private readonly ResourceManager LocRM = new ResourceManager("TELLERAConfig.WebLoggerConfigStrings", typeof(CDialogWebLoggerConfig).Assembly);

		/// <summary>Connection string of the selected database; empty while none is connected.</summary>
		private string dbConnection = string.Empty;

		/// <summary>
		/// Loaded from the file chosen in the import set-up, keyed by the layout's ID number; set
		/// back to null whenever the root path is edited.
		/// </summary>
		private CSensorList SensorList;
		/// <summary>Channels of each sensor type of SensorDefs.XML, keyed by type code.</summary>
		private Dictionary<int, List<CHANNEL>> SensorDefs;
		/// <summary>
		/// Maps each network ID of the import to the site, device group and time zone chosen for
		/// it. It is null until the group step runs, and it is reset when a group dialog is
		/// cancelled or the root path is edited.
		/// </summary>
		private CRLogNetToControlDevice RLogNetToControlDevice;
		/// <summary>
		/// Reset to null together with the sensor list whenever the root path text is edited.
		/// </summary>
		private CRLAddressBook RLAddressBook;
		private CArchiveCommandClient ArchiveCommandClient;

		private int dataImportsCount;
		private int dataImportsCountLimit;
		private bool firstTimeConErr = true;
		private bool firstAuditRangeErr = true;
		/// <summary>
		/// While true, textBoxRootPath_TextChanged returns at once, so setting the box from code
		/// neither saves the setting nor drops the loaded lists.
		/// </summary>
		private bool bTextChangeOverride;

		/// <summary>
		/// The import set-up sets these three to the Audit folder, the Data folder and
		/// Layout\Layout.xml under the root path.
		/// </summary>
		private string auditPath = string.Empty;
		private string dataPath = string.Empty;
		private string layoutFile = string.Empty;
		private readonly string product = "TELLERA";
		/// <summary>Name the product is installed under; the version lookup searches for it.</summary>
		private readonly string installName = "TELLERA";

		/// <summary>Login given for the selected SQL Server, kept for switching database.</summary>
		private string sqlUsername;
		/// <summary>
		/// buttonNewDB_Click reuses this with sqlUsername to build its server connection; both are
		/// ignored while sqlIntegratedSecurity is true.
		/// </summary>
		private string sqlPassword;
		/// <summary>
		/// Starts true, so creating a database before any connection has been tried uses Windows
		/// authentication.
		/// </summary>
		private bool sqlIntegratedSecurity = true;

		/// <summary>Schedule and job log need a logged-in archive service connection.</summary>
		private bool EnableArchiveMenu
		{
			// Only the schedule item is read, because the setter always writes both items
			// together.
			get { return scheduleToolStripMenuItem.Enabled; }
			set
			{
				scheduleToolStripMenuItem.Enabled = value;
				archiveJobLogToolStripMenuItem.Enabled = value;
			}
		}

		#endregion

		/// <summary>
		/// Windows shell function that reports whether a path is a UNC path or lies on a mapped
		/// network drive.
		/// </summary>
		[DllImport("shlwapi.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.Bool)]
		private static extern bool PathIsNetworkPath(string pszPath);

		/// <summary>
		/// Builds the designer controls, then replaces their texts with localised strings. The
		/// status and case-sensitivity labels start empty.
		/// </summary>
		public CDialogWebLoggerConfig()
		{
			InitializeComponent();

			Icon = Properties.Resources.emsicon;
			Text = LocRM.GetString("WebLoggerConfig");
			labelRootPath.Text = LocRM.GetString("RootDataPath");
			labelSQLServer.Text = LocRM.GetString("SQLServer");
			labelDatabaseName.Text = LocRM.GetString("DatabaseName");
			labelStatus.Text = string.Empty;
			labelCaseSensitive.Text = string.Empty;
			btnDbConnect.Text = LocRM.GetString("btnDBConnection");
			btnDbSearch.Text = LocRM.GetString("SQLServer") + "...";
			buttonHWServices.Text = LocRM.GetString("HWServices");
			buttonNewDB.Text = LocRM.GetString("NewDatabase");
			hWServicesToolStripMenuItem.Text = LocRM.GetString("HWServices");
			newDatabaseToolStripMenuItem.Text = LocRM.GetString("NewDatabase");
			createCFGFileToolStripMenuItem.Text = LocRM.GetString("CreateCfg");
			viewLogFileToolStripMenuItem.Text = LocRM.GetString("ViewLogFile");
			clearLogToolStripMenuItem.Text = LocRM.GetString("ClearLog");
			aboutToolStripMenuItem.Text = LocRM.GetString("ABAbout");
			activateOnlineToolStripMenuItem.Text = LocRM.GetString("LicActivateOnline");
			activateManuallyToolStripMenuItem.Text = LocRM.GetString("LicActivateManually");
			deactivateOnlineToolStripMenuItem.Text = LocRM.GetString("LicDeactivateOnline");
			// Each PerformStep in the import set-up then moves the bar by one.
			progressBar.Step = 1;

			// The root path is shown without saving it again.
			bTextChangeOverride = true;
			textBoxRootPath.Text = Properties.Settings.Default.RootPath;
			bTextChangeOverride = false;
		}

		#region Form events

		private void CDialogWebLoggerConfig_Load(object sender, EventArgs e)
		{
			// Starts the log's error and warning counts from zero for this session.
			CLogFile.ClearCounts();
			CLogFile.WriteEntry(Text + " started.");

			try
			{
				// Only a missing file or invalid XML or schema is caught. The window then opens
				// with an empty map: the import set-up logs every sensor as an unknown type, and
				// the layout-to-XML step gives each sensor one channel. Other exceptions leave
				// Load.
				SensorDefs = LoadSensorDefs(ServicePaths.DataPaths.AppData);
			}
			catch (Exception ex) when (ex is FileNotFoundException || ex is XmlException || ex is System.Xml.Schema.XmlSchemaException)
			{
				SensorDefs = new Dictionary<int, List<CHANNEL>>();
				CLogFile.WriteWarning(LocRM.GetString("SensorDefinitionsMissing") + " " + ex.Message);
			}

			// This machine's server is offered first; a scan for others runs on request.
			if (comboBoxSQLServer.Items.Count == 0)
				comboBoxSQLServer.Items.Add(System.Net.Dns.GetHostName());

			counterSignatureToolStripMenuItem.Visible = false;
			// No database is connected yet, so only the connection controls, the root path box and
			// the menu bar stay enabled.
			DisableGUI(true);
		}

		private void CDialogWebLoggerConfig_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Leaving while logged into the archive service drops this database from it.
			if (e.CloseReason == CloseReason.UserClosing && EnableArchiveMenu &&
				MessageBox.Show(LocRM.GetString("CloseWarn"), LocRM.GetString("Error"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
				e.Cancel = true;
		}

		private void CDialogWebLoggerConfig_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Persists RootPath, which the TextChanged handler writes into the settings on every
			// edit.
			Properties.Settings.Default.Save();
			CLogFile.WriteEntry(Text + " closed.");
		}

		private void buttonClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void textBoxRootPath_TextChanged(object sender, EventArgs e)
		{
			if (bTextChangeOverride)
				return;
			// Only the stored setting is trimmed. Typing D:\RL\ saves D:\RL, but the box, which
			// the jobs read, keeps the trailing backslash.
			Properties.Settings.Default.RootPath = textBoxRootPath.Text.TrimEnd('\\');
			// A new RadioLog folder needs its sensor list read again.
			SensorList = null;
			RLogNetToControlDevice = null;
			RLAddressBook = null;
			// EnableGUI checks again whether the folder exists, so the import buttons become
			// usable as soon as a valid folder is typed.
			EnableGUI();
		}

		private void textBoxRootPath_DoubleClick(object sender, EventArgs e)
		{
			// The browser starts at the typed folder only when it exists. OK writes the box, which
			// fires TextChanged and saves the path.
			if (Directory.Exists(textBoxRootPath.Text))
				folderBrowserDialogRootPath.SelectedPath = textBoxRootPath.Text;
			folderBrowserDialogRootPath.Description = LocRM.GetString("RootDataPath");
			if (folderBrowserDialogRootPath.ShowDialog() == DialogResult.OK)
				textBoxRootPath.Text = folderBrowserDialogRootPath.SelectedPath;
		}

		#endregion

		#region GUI state

		private IEnumerable<ToolStripItem> DatabaseMenuItems
		{
			get
			{
				// A new array on each call. It includes the New Database and counter signature
				// items, so EnableGUI has to re-enable New Database after its loop.
				return new ToolStripItem[] { newDatabaseToolStripMenuItem, upgradeToolStripMenuItem, sensorModelsToolStripMenuItem,
					hWServicesToolStripMenuItem, createCFGFileToolStripMenuItem, reportsFolderToolStripMenuItem, gPRSGUIDToolStripMenuItem,
					logosToolStripMenuItem, activeDirectoryToolStripMenuItem, mktToolStripMenuItem, counterSignatureToolStripMenuItem,
					rL8ToXMLToolStripMenuItem, rL8ImportToolStripMenuItem, rL8UpdateToolStripMenuItem, rL8ImportAuditToolStripMenuItem,
					restoreBackupToolStripMenuItem, upgradeArchivesToolStripMenuItem, licenceToolStripMenuItem };
			}
		}

		private IEnumerable<Control> DatabaseButtons
		{
			get
			{
				// buttonNewDB is left out because creating a database needs no connection.
				return new Control[] { buttonRLImport, buttonSensorModel, buttonHWServices, buttonR8toXML, buttonRLData, buttonRL8AuditImport };
			}
		}

		/// <summary>
		/// Disables everything that needs the database. With bConnectionOnly the server and
		/// database choice stay usable (the connection is being changed); without it the whole
		/// window waits for a running job.
		/// </summary>
		private void DisableGUI(bool bConnectionOnly)
		{
			foreach (ToolStripItem item in DatabaseMenuItems)
				item.Enabled = false;
			foreach (Control ctl in DatabaseButtons)
				ctl.Enabled = false;

			// With bConnectionOnly true these stay usable so another server or database can be
			// chosen; with false they are locked as well.
			comboBoxSQLServer.Enabled = comboBoxDatabase.Enabled = btnDbConnect.Enabled = btnDbSearch.Enabled = bConnectionOnly;
			manualConnectionToolStripMenuItem.Enabled = bConnectionOnly;
			buttonNewDB.Enabled = newDatabaseToolStripMenuItem.Enabled = bConnectionOnly;
			textBoxRootPath.Enabled = bConnectionOnly;
			// Disabling the strip switches off every menu at once, including Help and the archive
			// items that DatabaseMenuItems does not list.
			menuStrip.Enabled = bConnectionOnly;
			if (!bConnectionOnly)
				Cursor = Cursors.WaitCursor;
			// Lets the disabled state and the cursor paint before the caller's long synchronous
			// work blocks the UI thread.
			Application.DoEvents();
		}

		/// <summary>Enables the window again; the database items only while a database is connected.</summary>
		private void EnableGUI()
		{
			// Connected means a non-empty connection string. SetConnection clears it before each
			// attempt and again on failure.
			bool bConnected = !string.IsNullOrEmpty(dbConnection);
			bool bRootPath = Directory.Exists(textBoxRootPath.Text);

			menuStrip.Enabled = true;
			comboBoxSQLServer.Enabled = comboBoxDatabase.Enabled = btnDbConnect.Enabled = btnDbSearch.Enabled = true;
			manualConnectionToolStripMenuItem.Enabled = true;
			buttonNewDB.Enabled = newDatabaseToolStripMenuItem.Enabled = true;
			textBoxRootPath.Enabled = true;

			foreach (ToolStripItem item in DatabaseMenuItems)
				item.Enabled = bConnected;
			// New Database is in DatabaseMenuItems but needs no database, so it is switched back
			// on after the loop.
			newDatabaseToolStripMenuItem.Enabled = true;

			buttonSensorModel.Enabled = buttonHWServices.Enabled = bConnected;
			// The import and layout buttons need both a database and an existing root folder,
			// while sensor models and hardware services need only the database.
			buttonRLImport.Enabled = buttonR8toXML.Enabled = buttonRLData.Enabled = buttonRL8AuditImport.Enabled = bConnected && bRootPath;
			rL8ToXMLToolStripMenuItem.Enabled = rL8ImportToolStripMenuItem.Enabled = rL8UpdateToolStripMenuItem.Enabled =
				rL8ImportAuditToolStripMenuItem.Enabled = bConnected && bRootPath;

			// Undoes DisableGUI's cursor and clears any status text a job set, so progress text
			// disappears as soon as the job ends.
			Cursor = Cursors.Default;
			labelStatus.Text = string.Empty;
			Application.DoEvents();
		}

		#endregion

		#region Connection

		/// <summary>
		/// Connects to the SQL Server in the server box with the given login, lists its databases
		/// and, when a database is chosen, makes it the one every job works on.
		/// </summary>
		private void SetConnection(string sUsername, string sPassword, bool bIntegratedSecurity)
		{
			// Stored before the attempt, so buttonNewDB_Click uses this login even if the
			// connection then fails.
			sqlUsername = sUsername;
			sqlPassword = sPassword;
			sqlIntegratedSecurity = bIntegratedSecurity;

			SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
			builder.DataSource = comboBoxSQLServer.Text.Trim();
			// With integrated security no user or password goes into the string. A null user or
			// password becomes empty.
			if (bIntegratedSecurity)
				builder.IntegratedSecurity = true;
			else
			{
				builder.UserID = sUsername ?? string.Empty;
				builder.Password = sPassword ?? string.Empty;
			}
			string sServerConnection = builder.ConnectionString;

			// Cleared first, so the listing branch, a failed test or an exception all leave no
			// database connected, and EnableGUI in finally disables the database items.
			dbConnection = string.Empty;
			DisableGUI(true);
			labelStatus.Text = LocRM.GetString("btnDBConnection") + "...";
			Application.DoEvents();

			string sDatabase = comboBoxDatabase.Text.Trim();
			try
			{
				// Without a database chosen, the server's databases are listed to choose from.
				if (sDatabase.Length == 0)
				{
					// database_id above 4 skips SQL Server's four system databases. The list
					// replaces the box's items and returns with dbConnection still empty, so the
					// user picks a name and connects again.
					List<string> databases = new List<string>();
					using (SqlConnection conn = new SqlConnection(sServerConnection))
					using (SqlCommand cmd = new SqlCommand("SELECT name FROM sys.databases WHERE database_id > 4 ORDER BY name", conn))
					{
						conn.Open();
						using (SqlDataReader reader = cmd.ExecuteReader())
							while (reader.Read())
								databases.Add(reader.GetString(0));
					}
					comboBoxDatabase.Items.Clear();
					comboBoxDatabase.Items.AddRange(databases.ToArray());
					labelStatus.Text = string.Empty;
					return;
				}

				builder.InitialCatalog = sDatabase;
				// On a false result the method logs, shows an error and returns with no database
				// connected; finally still runs EnableGUI.
				if (!CDBIniFunctions.TestSQLConnection(builder.ConnectionString))
				{
					CLogFile.WriteError(string.Format(LocRM.GetString("DBOpenErr"), sDatabase));
					MessageBox.Show(LocRM.GetString("InvalidDatabaseConnection"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				// A name typed by hand joins the list once it connects, and only once.
				if (!comboBoxDatabase.Items.Contains(sDatabase))
					comboBoxDatabase.Items.Add(sDatabase);

				dbConnection = builder.ConnectionString;
				CLogFile.WriteEntry("Connected to database " + sDatabase + " on " + builder.DataSource + ".");

				// Runs after dbConnection is set, because DataAccessScalar connects through that
				// field.
				labelCaseSensitive.Text = DatabaseIsCaseSensitive() ? LocRM.GetString("DatabaseCaseSensitive") : string.Empty;
				InitialiseCounterSignOption();
			}
			catch (SqlException e)
			{
				dbConnection = string.Empty;
				CLogFile.WriteError("Connection: " + e.Message);
				MessageBox.Show(string.Format(LocRM.GetString("DBOpenErr"), e.Message), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				EnableGUI();
			}
		}

		/// <summary>A collation that cannot be read counts as not case sensitive.</summary>
		private bool DatabaseIsCaseSensitive()
		{
			try
			{
				// The collation name is searched for "_CS" with a case-sensitive match, e.g.
				// Latin1_General_CS_AS gives true and SQL_Latin1_General_CP1_CI_AS gives false. A
				// NULL result comes back as DBNull, not a string, and so gives false.
				object o = DataAccessScalar("SELECT CONVERT(nvarchar(128), DATABASEPROPERTYEX(DB_NAME(), 'Collation'))");
				return o is string && ((string)o).Contains("_CS");
			}
			catch (SqlException)
			{
				return false;
			}
		}

		private object DataAccessScalar(string sQuery)
		{
			// Opens a new connection on the current dbConnection for each query. ExecuteScalar
			// returns the first column of the first row, or null when there are no rows.
			using (SqlConnection conn = new SqlConnection(dbConnection))
			using (SqlCommand cmd = new SqlCommand(sQuery, conn))
			{
				conn.Open();
				return cmd.ExecuteScalar();
			}
		}

		/// <summary>Fills the server box with the SQL Servers found on the network.</summary>
		private void UpdateSQLServers()
		{
			labelStatus.Text = LocRM.GetString("WaitSQLScan");
			Cursor = Cursors.WaitCursor;
			Application.DoEvents();
			try
			{
				// Each row gives ServerName and InstanceName, and a named instance is joined as
				// SERVER\INSTANCE, e.g. DB01 and SQLEXPRESS give DB01\SQLEXPRESS. A default
				// instance keeps the bare server name.
				DataTable servers = DataAccess.GetSqlDatabases();
				foreach (DataRow row in servers.Rows)
				{
					string sServer = row["ServerName"].ToString();
					if (row["InstanceName"] != null && !string.IsNullOrEmpty(row["InstanceName"].ToString()))
						sServer += "\\" + row["InstanceName"].ToString();
					// Names already in the box are skipped, so a repeated scan adds only servers
					// not seen before.
					if (!comboBoxSQLServer.Items.Contains(sServer))
						comboBoxSQLServer.Items.Add(sServer);
				}
			}
			catch (Exception e) when (e is AggregateException || e is NotImplementedException || e is InvalidOperationException)
			{
				CLogFile.WriteWarning("SQL Server scan: " + e.Message);
			}
			finally
			{
				// Restores the cursor set above and clears the scan message.
				EnableGUI();
			}
		}

		#endregion

		#region Helpers

		/// <summary>A value of HKLM\SOFTWARE\&lt;key&gt;, or null when it is not set.</summary>
		private static string GetPathFromSoftwareRegistryKey(string sKey, string sValue)
		{
			// OpenSubKey gives null for a missing key, and the as cast gives null for a missing or
			// non-string value. In a 32-bit process on 64-bit Windows the 32-bit registry view is
			// read.
			using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\" + sKey))
				return key == null ? null : key.GetValue(sValue) as string;
		}

		/// <summary>
		/// The name SQL Server knows a service account by. The built-in service accounts reach a
		/// server on another machine as the machine's own domain account (DOMAIN\MACHINE$).
		/// </summary>
		private string DomainUserToSql(string sDomainUser)
		{
			if (string.IsNullOrEmpty(sDomainUser))
				return sDomainUser;
			// Keeps only the machine part of the server box, so DB01\SQLEXPRESS and DB01,1433 both
			// give DB01.
			string sServer = comboBoxSQLServer.Text.Split('\\', ',')[0].Trim();
			bool bLocalServer = sServer == "." || sServer.Equals("localhost", StringComparison.OrdinalIgnoreCase) ||
				sServer.Equals("(local)", StringComparison.OrdinalIgnoreCase) || sServer.Equals(Environment.MachineName, StringComparison.OrdinalIgnoreCase);
			// For a remote server and an account ServiceUtils.IsBuiltInServiceUser accepts, domain
			// CORP and machine HOST01 give CORP\HOST01$.
			if (!bLocalServer && ServiceUtils.IsBuiltInServiceUser(sDomainUser))
				return Environment.UserDomainName + "\\" + Environment.MachineName + "$";
			// A local server, or any other account, returns the name unchanged; null or empty
			// input was returned as it stood above.
			return sDomainUser;
		}

		/// <summary>Reads the channels of each sensor type of SensorDefs.XML, checked against SensorDefs.xsd.</summary>
		internal static Dictionary<int, List<CHANNEL>> LoadSensorDefs(string sAppData)
		{
			// sAppData must end with a path separator, because the file names are appended
			// directly. Only the XML is checked here; a missing xsd throws FileNotFoundException
			// from File.Open.
			if (!File.Exists(sAppData + "SensorDefs.XML"))
				throw new FileNotFoundException("Missing SensorDefs.XML file.");
			Dictionary<int, List<CHANNEL>> defs = new Dictionary<int, List<CHANNEL>>();
			XmlReaderSettings settings = new XmlReaderSettings();
			using (FileStream fs = File.Open(sAppData + "SensorDefs.xsd", FileMode.Open, FileAccess.Read, FileShare.Read))
				settings.Schemas.Add(System.Xml.Schema.XmlSchema.Read(fs, CDBIniFunctions.XMLValidationCallBack));
			// With a ValidationEventHandler attached, validation errors go to that callback
			// instead of being thrown, so whether loading stops depends on
			// CDBIniFunctions.XMLValidationCallBack.
			settings.ValidationType = ValidationType.Schema;
			settings.ValidationEventHandler += CDBIniFunctions.XMLValidationCallBack;

			XmlDocument doc = new XmlDocument();
			using (XmlReader xr = XmlReader.Create(sAppData + "SensorDefs.XML", settings))
				doc.Load(xr);
			XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
			// XPath has no default namespace, so the root element's namespace is bound to the
			// prefix sd for every query below.
			ns.AddNamespace("sd", doc.DocumentElement.NamespaceURI);
			foreach (XmlNode sensor in doc.DocumentElement.SelectNodes("sd:Sensor", ns))
			{
				// The type code is parsed with the invariant culture; text that is not a number
				// throws FormatException.
				int iType = int.Parse(sensor.SelectSingleNode("sd:TypeCode", ns).InnerText, CultureInfo.InvariantCulture);
				List<CHANNEL> channels = new List<CHANNEL>();
				foreach (XmlNode node in sensor.SelectNodes("sd:Channel", ns))
				{
					CHANNEL chan = new CHANNEL();
					// XmlConvert.ToBoolean accepts true, false, 1 and 0.
					chan.bCompensation = XmlConvert.ToBoolean(node.Attributes["Compensation"].Value);
					chan.bControlChannel = XmlConvert.ToBoolean(node.Attributes["ControlChannel"].Value);
					chan.iOutChannelNo = int.Parse(node.SelectSingleNode("sd:OutputChannel", ns).InnerText, CultureInfo.InvariantCulture);
					XmlNode type = node.SelectSingleNode("sd:Type", ns);
					// A CalcOverride attribute on Type, when present, is used as the channel type
					// instead of the element's text.
					chan.sChanType = type.Attributes["CalcOverride"] != null ? type.Attributes["CalcOverride"].Value : type.InnerText;
					channels.Add(chan);
				}
				// When a type code repeats, the channels of its first sensor are kept and later
				// ones are dropped.
				if (!defs.ContainsKey(iType))
					defs.Add(iType, channels);
			}
			return defs;
		}

		/// <summary>Shows a summary of the run by the log's error and warning counts.</summary>
		private void ShowImportResult(string sTitle)
		{
			// Errors take precedence over warnings. The counts cover everything logged since the
			// last ClearCounts, which the import set-up calls when it starts.
			if (CLogFile.Errors > 0)
				MessageBox.Show(LocRM.GetString("ImportErrors"), sTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
			else if (CLogFile.Warnings > 0)
				MessageBox.Show(LocRM.GetString("ImportWarnings"), sTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			else
				MessageBox.Show(LocRM.GetString("ImportSuccess"), sTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		#endregion

		#region Database menu

		/// <summary>
		/// Creates the database named in the database box on the connected server from the schema
		/// script, then its data service port, sensor models, management login and the company.
		/// </summary>
		private void buttonNewDB_Click(object sender, EventArgs e)
		{
			string sDatabase = comboBoxDatabase.Text.Trim();
			if (comboBoxSQLServer.Text.Trim().Length == 0 || sDatabase.Length == 0)
			{
				MessageBox.Show(LocRM.GetString("DBNotSelected"), LocRM.GetString("NewDatabase"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// Built from the login kept by the last SetConnection rather than from a new prompt.
			SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
			builder.DataSource = comboBoxSQLServer.Text.Trim();
			if (sqlIntegratedSecurity)
				builder.IntegratedSecurity = true;
			else
			{
				builder.UserID = sqlUsername ?? string.Empty;
				builder.Password = sqlPassword ?? string.Empty;
			}
			string sServerConnection = builder.ConnectionString;

			DisableGUI(false);
			try
			{
				// When the script is not in the app data folder the user is asked for one.
				// Cancelling returns, and finally re-enables the window.
				string sScript = ServicePaths.DataPaths.AppData + "ZALVERO.sql";
				if (!File.Exists(sScript))
				{
					MessageBox.Show(LocRM.GetString("DBUFileNotFound"), LocRM.GetString("NewDatabase"), MessageBoxButtons.OK, MessageBoxIcon.Information);
					openFileDialogExportZip.Filter = "SQL (*.sql)|*.sql";
					openFileDialogExportZip.Title = LocRM.GetString("NewDatabase");
					if (openFileDialogExportZip.ShowDialog() != DialogResult.OK)
						return;
					sScript = openFileDialogExportZip.FileName;
				}

				using (SqlConnection conn = new SqlConnection(sServerConnection))
				using (SqlCommand cmd = new SqlCommand("SELECT COUNT(*) FROM sys.databases WHERE name = @name", conn))
				{
					cmd.Parameters.AddWithValue("@name", sDatabase);
					conn.Open();
					// COUNT(*) is an int, so the cast holds. An existing database needs OK on the
					// first warning and Yes on the second; refusing either logs the cancellation
					// and changes nothing.
					if ((int)cmd.ExecuteScalar() > 0)
					{
						if (MessageBox.Show(string.Format(LocRM.GetString("DatabaseExistsWarning"), sDatabase), LocRM.GetString("NewDatabase"),
								MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK ||
							MessageBox.Show(string.Format(LocRM.GetString("DatabaseOverwriteWarning"), sDatabase), LocRM.GetString("NewDatabase"),
								MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
						{
							CLogFile.WriteEntry("New database cancelled by user.");
							return;
						}
						// Closing brackets are doubled inside the quoted name, so a]b becomes
						// [a]]b]. The old database is dropped before the new one is created.
						cmd.CommandText = "DROP DATABASE [" + sDatabase.Replace("]", "]]") + "]";
						cmd.ExecuteNonQuery();
					}
					cmd.CommandText = "CREATE DATABASE [" + sDatabase.Replace("]", "]]") + "]";
					cmd.ExecuteNonQuery();
				}

				builder.InitialCatalog = sDatabase;
				// dbConnection points at the new database before the script runs. A false from
				// RunScriptFile returns with it still set, so EnableGUI enables the database
				// items.
				dbConnection = builder.ConnectionString;
				if (!CDBIniFunctions.RunScriptFile(dbConnection, sScript))
					return;

				// Runs only after the script has succeeded, because these inserts need its tables.
				DataAccess.InsertDBLoggerService(dbConnection, null, null);
				CDBIniFunctions.SensorModels(dbConnection, ServicePaths.DataPaths.AppData, CDBIniFunctions.XMLValidationCallBack);
				CLogFile.WriteEntry("Database " + sDatabase + " created.");

				// The company dialog is modal and its result is not checked.
				using (CDialogCompanyDetails companyDetails = new CDialogCompanyDetails(dbConnection))
					companyDetails.ShowDialog(this);

				if (!comboBoxDatabase.Items.Contains(sDatabase))
					comboBoxDatabase.Items.Add(sDatabase);
				MessageBox.Show(LocRM.GetString("DatabaseCreated"), LocRM.GetString("NewDatabase"), MessageBoxButtons.OK, MessageBoxIcon.Information);

				// Needs the management login settings.
				DataAccess.CreateManagementUser(dbConnection);
			}
			catch (SqlException ex)
			{
				CLogFile.WriteError("New Database: " + ex.Message);
				MessageBox.Show(ex.Message, LocRM.GetString("NewDatabase"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				EnableGUI();
			}
		}

		private void buttonHWServices_Click(object sender, EventArgs e)
		{
			// The button is only enabled while a database is connected, so dbConnection is
			// non-empty here.
			using (CDialogHWservices dlg = new CDialogHWservices(dbConnection))
				dlg.ShowDialog(this);
		}

		private void buttonSensorModel_Click(object sender, EventArgs e)
		{
			// Both definition files are checked before the window is locked, so a missing file
			// costs no wait.
			if (!File.Exists(ServicePaths.DataPaths.AppData + "SensorDefs.XML") || !File.Exists(ServicePaths.DataPaths.AppData + "SensorDefs.xsd"))
			{
				CLogFile.WriteError("Sensor Models: SensorDefs.XML or SensorDefs.xsd not found.");
				MessageBox.Show(LocRM.GetString("SensorDefinitionsMissing"), buttonSensorModel.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			DisableGUI(false);
			try
			{
				CDBIniFunctions.SensorModels(dbConnection, ServicePaths.DataPaths.AppData, CDBIniFunctions.XMLValidationCallBack);
				// Reloaded after the tables are written, so the channel counts used by the imports
				// match them.
				SensorDefs = LoadSensorDefs(ServicePaths.DataPaths.AppData);
				CLogFile.WriteEntry("Sensor models loaded.");
			}
			finally
			{
				EnableGUI();
			}
			// Reached only when no exception was thrown; otherwise the exception propagates once
			// finally has run.
			MessageBox.Show(LocRM.GetString("SensorModelTablesCreated"), buttonSensorModel.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// Writes the data service's configuration file, Setup.xml in its app data folder, with the
		/// connected database, keeping the other entries of an existing file.
		/// </summary>
		private void CreateCfgFile()
		{
			if (string.IsNullOrEmpty(dbConnection))
			{
				MessageBox.Show(LocRM.GetString("DBNotSelected"), LocRM.GetString("CreateCfg"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// CommonApplicationData is the all-users application data folder.
			string sFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\ObviVan\\";
			string sFile = sFolder + "Setup.xml";
			XmlDocument xSetup = new XmlDocument();
			// An existing file keeps its other elements; only DBConnection is replaced, or
			// appended when absent.
			if (File.Exists(sFile))
				xSetup.Load(sFile);
			else
			{
				Directory.CreateDirectory(sFolder);
				xSetup.AppendChild(xSetup.CreateXmlDeclaration("1.0", "utf-8", null));
				xSetup.AppendChild(xSetup.CreateElement("Setup"));
			}
			// Matches only a DBConnection child of the root that has no namespace.
			XmlNode node = xSetup.DocumentElement.SelectSingleNode("DBConnection");
			if (node == null)
				node = xSetup.DocumentElement.AppendChild(xSetup.CreateElement("DBConnection"));
			// The full connection string is written, including user and password when a SQL login
			// is in use.
			node.InnerText = dbConnection;
			xSetup.Save(sFile);
			CLogFile.WriteEntry("Configuration file " + sFile + " written.");
			MessageBox.Show(sFile, LocRM.GetString("CreateCfg"), MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		#endregion

		#region Import / Export menu

		/// <summary>
		/// Writes the sensor list the data and audit imports read: the sensors of the RadioLog
		/// layout (Layout\Layout.xml) matched by name to the database's sensors.
		/// </summary>
		private void buttonR8toXML_Click(object sender, EventArgs e)
		{
			// Built from the box text, which may still end in a backslash.
			string sLayout = textBoxRootPath.Text + "\\Layout\\Layout.xml";
			DisableGUI(false);
			try
			{
				labelStatus.Text = LocRM.GetString("R8toXML");
				Application.DoEvents();
				CSensorList list = new CSensorList();
				XmlDocument layout = new XmlDocument();
				layout.Load(sLayout);

				using (SqlConnection conn = new SqlConnection(dbConnection))
				using (SqlCommand cmd = new SqlCommand("SELECT TOP 1 sensorSerialNo, HardwareSerialNo FROM dbo.sensor WHERE sensorName = @sensorName", conn))
				{
					conn.Open();
					// local-name() ignores namespaces, so layouts with or without one match the
					// same way.
					foreach (XmlNode common in layout.SelectNodes("//*[local-name()='Common']"))
					{
						XmlNode id = common.SelectSingleNode("*[local-name()='IdNumber']");
						XmlNode name = common.SelectSingleNode("*[local-name()='Name']");
						XmlNode type = common.SelectSingleNode("*[local-name()='SensorSortCode']");
						// A Common node that lacks any of the three fields is skipped without a
						// log entry.
						if (id == null || name == null || type == null)
							continue;
						int iRLogID = int.Parse(id.InnerText, CultureInfo.InvariantCulture);
						int iType = int.Parse(type.InnerText, CultureInfo.InvariantCulture);
						// The same command runs for each sensor, so the previous name parameter is
						// removed first.
						cmd.Parameters.Clear();
						cmd.Parameters.AddWithValue("@sensorName", name.InnerText);
						// Each reader is disposed before the next query, because the connection
						// can have only one open reader at a time.
						using (SqlDataReader reader = cmd.ExecuteReader())
						{
							if (!reader.Read())
							{
								CLogFile.WriteWarning("RL8 to XML: sensor " + name.InnerText + " not found in database; not listed.");
								continue;
							}
							CSensorDesc desc = new CSensorDesc();
							// The first column is read as an int, the serial number as text, and a
							// NULL serial number as empty.
							desc.dbSensorID = reader.GetInt32(0);
							desc.serialNumber = reader.IsDBNull(1) ? string.Empty : reader.GetValue(1).ToString();
							desc.name = name.InnerText;
							desc.RLogType = iType;
							// A type missing from the definitions counts as one channel, e.g. a
							// type with four Channel entries gives 4.
							desc.channels = SensorDefs != null && SensorDefs.ContainsKey(iType) ? SensorDefs[iType].Count : 1;
							// When a layout ID repeats, the first sensor is kept.
							if (!list.ContainsKey(iRLogID))
								list.Add(iRLogID, desc);
						}
					}
					// The audit import reads the primary site from the list: the first sensor's site,
					// or the database's first site while the sensors are on no grid yet.
					if (list.Count > 0)
						list.sPrimarySite = DataAccess.SiteFromSensor(dbConnection, list.First().Value.dbSensorID);
					if (String.IsNullOrWhiteSpace(list.sPrimarySite))
					{
						// The name parameter is still attached but unused here. With no sites, the
						// as cast leaves the primary site null.
						cmd.CommandText = "SELECT TOP 1 siteName FROM dbo.sites ORDER BY idSites";
						list.sPrimarySite = cmd.ExecuteScalar() as string;
					}
				}

				saveFileDialogSensorList.Title = LocRM.GetString("SaveSensorList");
				saveFileDialogSensorList.InitialDirectory = ServicePaths.DataPaths.AppData;
				// The save dialog comes after the database work; cancelling writes nothing, but
				// finally still runs.
				if (saveFileDialogSensorList.ShowDialog() != DialogResult.OK)
				{
					CLogFile.WriteEntry("RL8 to XML cancelled by user.");
					return;
				}
				list.Save(saveFileDialogSensorList.FileName);
				CLogFile.WriteEntry("Sensor list " + saveFileDialogSensorList.FileName + " written with " + list.Count.ToString(CultureInfo.InvariantCulture) + " sensors.");
			}
			catch (Exception ex) when (ex is IOException || ex is XmlException || ex is SqlException || ex is FormatException)
			{
				CLogFile.WriteError("RL8 to XML: " + ex.Message);
				MessageBox.Show(ex.Message, buttonR8toXML.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				EnableGUI();
			}
		}

		/// <summary>
		/// Imports a RadioLog 8 set-up: the sensor list, a device group for each RadioLog network,
		/// then the grids of each site, each sensor's calibration and alarms, and the SMS and
		/// e-mail alert groups.
		/// </summary>
		private void buttonRLImportSetup_Click(object sender, EventArgs e)
		{
			// Checked again here, because the folder may have gone since EnableGUI last looked.
			if (!Directory.Exists(textBoxRootPath.Text))
			{
				MessageBox.Show(string.Format(LocRM.GetString("CantFindFolder"), textBoxRootPath.Text), LocRM.GetString("RLImportSetup"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			if (MessageBox.Show(LocRM.GetString("OverwriteWarn"), LocRM.GetString("RLImportSetup"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
				return;

			DisableGUI(false);
			// Clears the counts so ShowImportResult reports this run only.
			CLogFile.ClearCounts();
			try
			{
				openFileDialogSensorList.InitialDirectory = ServicePaths.DataPaths.AppData;
				openFileDialogSensorList.Title = LocRM.GetString("OpenSensorList");
				if (openFileDialogSensorList.ShowDialog() == DialogResult.Cancel)
				{
					CLogFile.WriteEntry("Import Setup cancelled by user.");
					return;
				}
				SensorList = CSensorList.Load(openFileDialogSensorList.FileName);
				auditPath = textBoxRootPath.Text + "\\Audit";
				dataPath = textBoxRootPath.Text + "\\Data";
				layoutFile = textBoxRootPath.Text + "\\Layout\\Layout.xml";

				CONTROLDEVICETYPE eControlDevice;
				string sCR2Serial;
				using (CDialogControlDevice dlgDevice = new CDialogControlDevice())
				{
					if (dlgDevice.ShowDialog(this) != DialogResult.OK)
					{
						CLogFile.WriteEntry("Import Setup cancelled by user.");
						return;
					}
					eControlDevice = dlgDevice.ControlDevice;
					sCR2Serial = dlgDevice.CR2SerialNumber;
				}

				RLogNetToControlDevice = new CRLogNetToControlDevice(eControlDevice);
				// One group dialog is shown for each distinct network ID, derived from the sensor
				// IDs by CSensorList.RLogNetID, in ascending order.
				foreach (int iNetID in SensorList.Keys.Select(k => CSensorList.RLogNetID(k)).Distinct().OrderBy(n => n))
				{
					using (CDialogNewSRGroup dlgGroup = new CDialogNewSRGroup(dbConnection, eControlDevice, iNetID, sCR2Serial))
					{
						if (dlgGroup.ShowDialog(this) != DialogResult.OK)
						{
							CLogFile.WriteEntry("Import Setup cancelled by user.");
							// Cancelling any group dialog discards the map built so far, so no
							// later step uses a partial map.
							RLogNetToControlDevice = null;
							return;
						}
						CONTROLDEVICEGROUP group = new CONTROLDEVICEGROUP();
						group.iSiteID = dlgGroup.SiteID;
						group.iSRGroupID = dlgGroup.SRGroupID;
						group.timeZoneInfo = DataAccess.SiteTimeZone(dbConnection, dlgGroup.SiteNmae);
						RLogNetToControlDevice.Add(iNetID, group);
						// When the list names no primary site, the first group's site is used.
						if (String.IsNullOrWhiteSpace(SensorList.sPrimarySite))
							SensorList.sPrimarySite = dlgGroup.SiteNmae;
					}
				}

				// Grids are imported once for each distinct site, even when several networks share
				// it.
				foreach (int iSiteID in RLogNetToControlDevice.Values.Select(g => g.iSiteID).Distinct())
				{
					labelStatus.Text = LocRM.GetString("ImportGrids");
					Application.DoEvents();
					ImprotGrids(iSiteID);
				}

				foreach (int iRLogID in SensorList.Keys.ToList())
				{
					labelStatus.Text = LocRM.GetString("ImportSensor") + " " + SensorList[iRLogID].name;
					// The bar wraps to 1 on reaching its maximum, so it cycles through long lists
					// rather than showing a fraction; with Maximum 100 the hundredth step resets
					// it to 1.
					progressBar.PerformStep();
					if (progressBar.Value >= progressBar.Maximum)
						progressBar.Value = 1;
					Application.DoEvents();
					// A sensor whose type has no definition is logged as an error and skipped, so
					// the summary then reports errors.
					if (!SensorDefs.ContainsKey(SensorList[iRLogID].RLogType))
					{
						CLogFile.WriteError("Sensor " + SensorList[iRLogID].name + ": RadioLog type " + SensorList[iRLogID].RLogType.ToString(CultureInfo.InvariantCulture) + " is not in SensorDefs.XML; ignoring sensor.");
						continue;
					}
					ImportCal(iRLogID);
					ImportAlarms(iRLogID);
				}

				// The site of the first entry the map yields receives the SMS and e-mail alert
				// groups.
				int iPrimarySite = RLogNetToControlDevice.Values.First().iSiteID;
				labelStatus.Text = LocRM.GetString("ImportSMS");
				Application.DoEvents();
				ImportSMS(iPrimarySite);
				labelStatus.Text = LocRM.GetString("ImportEmail");
				Application.DoEvents();
				ImportEmail(iPrimarySite);

				// The bar is shown full once every step has run.
				progressBar.Value = progressBar.Maximum;
				ShowImportResult(LocRM.GetString("RLImportSetup"));
			}
			catch (Exception ex) when (ex is IOException || ex is ArgumentException || ex is SqlException || ex is XmlException || ex is TimeZoneNotFoundException || ex is InvalidTimeZoneException)
			{
				CLogFile.WriteError("RadioLog Import Setup: " + ex.Message);
				MessageBox.Show(ex.Message, LocRM.GetString("RLImportSetup"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				EnableGUI();
			}
		}

		#endregion

		#region Help menu

		private void buttonViewLog_Click(object sender, EventArgs e)
		{
			if (!File.Exists(CLogFile.Filename))
			{
				MessageBox.Show(LocRM.GetString("NoLog"), LocRM.GetString("ViewLogFile"), MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			// The extract is the end of the log, the entries of the latest runs.
			string[] lines = File.ReadAllLines(CLogFile.Filename);
			string sExtract = string.Join(Environment.NewLine, lines.Skip(Math.Max(0, lines.Length - 30)));
			MessageBox.Show(sExtract, LocRM.GetString("ViewLogFile"), MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private void buttonClearLog_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show(LocRM.GetString("ClearLogWarn"), LocRM.GetString("ClearLog"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				return;
			if (File.Exists(CLogFile.Filename))
				File.WriteAllText(CLogFile.Filename, string.Empty);
			CLogFile.ClearCounts();
		}

		private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendLine(string.Format(LocRM.GetString("ABVersion"), Assembly.GetExecutingAssembly().GetName().Version));
			// The data service executable is looked for in the folder of this program; its version
			// is added only when the file is there.
			string sDataService = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "ObviVan.exe");
			if (File.Exists(sDataService))
				sb.AppendLine(string.Format(LocRM.GetString("ABDataSvcVer"), AssemblyName.GetAssemblyName(sDataService).Version));
			// Database details appear only while connected. A SqlException adds an error line
			// after whatever was already appended.
			if (!string.IsNullOrEmpty(dbConnection))
			{
				try
				{
					DBVersion dbVersion = DataAccess.GetDBVersion(dbConnection);
					sb.AppendLine(string.Format(LocRM.GetString("ABDBInfo"), dbVersion.Major.ToString(CultureInfo.InvariantCulture) + "." + dbVersion.Minor.ToString(CultureInfo.InvariantCulture)));
					sb.AppendLine();
					sb.AppendLine(LocRM.GetString("ABDescription"));
					using (SqlConnection conn = new SqlConnection(dbConnection))
					using (SqlCommand cmd = new SqlCommand("SELECT siteName FROM dbo.sites ORDER BY siteName", conn))
					{
						conn.Open();
						using (SqlDataReader reader = cmd.ExecuteReader())
							while (reader.Read())
								sb.AppendLine("  " + reader.GetString(0));
					}
				}
				catch (SqlException ex)
				{
					sb.AppendLine(string.Format(LocRM.GetString("DBOpenErr"), ex.Message));
				}
			}
			MessageBox.Show(sb.ToString(), LocRM.GetString("ABAbout"), MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		#endregion
	}
}
