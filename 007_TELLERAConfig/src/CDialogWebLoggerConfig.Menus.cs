/*
 * Menu and button handlers of the configuration form, which act on the SQL Server database named
 * by the shared dbConnection string and on the setup XML under common application data. Most
 * database actions first require dbConnection to be non-empty, and the longer ones wrap their work
 * in DisableGUI(false) and EnableGUI inside a try/finally so the form is re-enabled on every exit
 * path. Licence activation and whole-licence deactivation end in PostLicenceProcessing, which
 * adjusts report objects and password rules to match CLicenceData.Validated. The upgrade handler
 * splits a script file into GO-separated batches and runs them on one open connection. The archive
 * menus share one lazily created CArchiveCommandClient whose timeout callback turns the archive
 * menu off.
 */
using Net = System.Net;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Security.Cryptography;
using System.ServiceProcess;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using System.Xml.XPath;
using TELLERA.FeatureService;
using TELLERAUtils;
using DBIniFunctions;
using ZALVERO.ArchiveCommandClient;
using ZALVERO.PPV;
using ZALVERO.WebLogDatabaseTypes;
using LogFile;

namespace TELLERAConfig
{
	public partial class CDialogWebLoggerConfig : Form
	{
		#region LICENCING

        private FeatureService FeatureService { get; set; }
        private LicenseResponse LicenseResponse { get; set; }

        /// <summary>
        /// Activates a licence through CActivateOnlineForm. The result flags are checked in order,
        /// so an additional-users, OEM or add-on licence only shows a message, and only a plain
        /// variant change runs PostLicenceProcessing before reporting it.
        /// </summary>
        private void activateOnlineToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (dbConnection == string.Empty)
			{
				MessageBox.Show(LocRM.GetString("DBNotSelected"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// The finally below re-enables the form even when the dialog is cancelled and the
			// method returns early.
			DisableGUI(false);
			try
			{
				CActivateOnlineForm ActivateOnlineForm = new CActivateOnlineForm();

				if (ActivateOnlineForm.ShowDialog() != DialogResult.OK)
					return;

				if (ActivateOnlineForm.IsAdditionalUsersLicence)
					MessageBox.Show(string.Format (LocRM.GetString("LicUsersAdded"), product), LocRM.GetString("LicAdditionalUsers"));
				else if (ActivateOnlineForm.IsOEMLicence)
					MessageBox.Show(LocRM.GetString("LicOEMChanged"), LocRM.GetString("Licence"));
				else if (ActivateOnlineForm.IsAddOnLicence)
					MessageBox.Show(LocRM.GetString("LicAddOnActivated"), LocRM.GetString("Licence"));
				else
				{
					PostLicenceProcessing();
					MessageBox.Show(string.Format (LocRM.GetString("LicVariantChanged"), product), LocRM.GetString("Licence"));
				}
			}
			finally
			{
				EnableGUI();
			}
		}

		/// <summary>
		/// Same flow as online activation but through CActivateManuallyForm; the form object is
		/// created first, but it is shown only once a database is selected.
		/// </summary>
		private void activateManuallyToolStripMenuItem_Click(object sender, EventArgs e)
		{
			CActivateManuallyForm ActivateManuallyForm = new CActivateManuallyForm();

			List<ppvTableClass> PPVTable = new List<ppvTableClass>();
			List<ppvReturnedData> PPVReturnedData = new List<ppvReturnedData>();

			if (dbConnection == string.Empty)
			{
				MessageBox.Show(LocRM.GetString("DBNotSelected"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			DisableGUI(false);
			try
			{
				if (ActivateManuallyForm.ShowDialog() != DialogResult.OK)
					return;

				if (ActivateManuallyForm.IsAdditionalUsersLicence)
					MessageBox.Show(string.Format (LocRM.GetString("LicUsersAdded"), product), LocRM.GetString("Licence"));
				else if (ActivateManuallyForm.IsOEMLicence)
					MessageBox.Show(LocRM.GetString("LicOEMChanged"), LocRM.GetString("Licence"));
				else if (ActivateManuallyForm.IsAddOnLicence)
					MessageBox.Show(LocRM.GetString("LicAddOnActivated"), LocRM.GetString("Licence"));
				else
				{
					PostLicenceProcessing();
					MessageBox.Show(string.Format (LocRM.GetString("LicVariantChanged"), product), LocRM.GetString("Licence"));
				}
			}
			finally
			{
				EnableGUI();
			}
		}

		/// <summary>
		/// Deactivates either the whole licence (no code entered) or a single OEM or user licence
		/// code online, after a warning that matches the kind of code.
		/// </summary>
		private void deactivateOnlineToolStripMenuItem_Click(object sender, EventArgs e)
		{
			bool OEMLicence = false;
			bool ppvTableIsEmpty = DataAccess.PPVTableIsEmpty(dbConnection);

			if (dbConnection == string.Empty)
			{
				MessageBox.Show(LocRM.GetString("DBNotSelected"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// A "NONE" variant together with an empty PPV table means there is nothing to
			// deactivate, so the user is told and no dialog opens.
			if (CLicenceData.Variant == "NONE" && ppvTableIsEmpty)
			{
				MessageBox.Show(LocRM.GetString("LicNoLicenceFound"), deactivateOnlineToolStripMenuItem.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else
			{
				DisableGUI(false);
				string WarningMsg;
				CDialogDeactivate DeactivateForm = new CDialogDeactivate();

				if (DeactivateForm.ShowDialog() != DialogResult.OK)
					return;

				// The assignment inside the condition records whether the entered code is an OEM
				// code; a null code selects the whole-licence warning instead.
				if (!DeactivateForm.LicenceCode.HasValue)
					WarningMsg = string.Format(LocRM.GetString("LicDeativateWarn"), product);
				else if ((OEMLicence = CLicenceData.IsOEMLicence(DeactivateForm.LicenceCode.Value)))
					WarningMsg = LocRM.GetString("LicOEMDeativateWarn");
				else
					WarningMsg = string.Format (LocRM.GetString("LicUserDeativateWarn"), product);

				if (MessageBox.Show(WarningMsg, deactivateOnlineToolStripMenuItem.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
					return;

				try
				{
					if (CDeactivate.DeactivateLicenceOnline(DeactivateForm.LicenceCode))
					{
						// Only removing the whole licence changes the variant, so only that case
						// re-runs PostLicenceProcessing; single codes leave report and password
						// settings alone.
						if (!DeactivateForm.LicenceCode.HasValue)
							PostLicenceProcessing();
					}
				}
				finally
				{
					EnableGUI();
				}
			}
		}

		/// <summary>
		/// Brings the database in line with the current licence state. A validated licence installs
		/// scripts held in application settings and tightens password rules; otherwise the
		/// validated-only scripts are removed and matching reports are deleted. The scripts run
		/// first, then one batch of SQL built here runs on a new connection; SQL errors are logged
		/// and shown, not rethrown.
		/// </summary>
		private void PostLicenceProcessing()
		{
			string SqlCmdString;

			if (CLicenceData.Validated)
			{
				CDBIniFunctions.RunScript(dbConnection, Properties.Settings.Default.avrpts.Split(new char[] { '\r', '\n' }));
				CDBIniFunctions.RunScript(dbConnection, Properties.Settings.Default.sstrsd.Split(new char[] { '\r', '\n' }));
				// The sstrvd setting is a format string whose {0} receives "1" here and "0" in the
				// unvalidated branch.
				CDBIniFunctions.RunScript(dbConnection, String.Format(Properties.Settings.Default.sstrvd, "1").Split(new char[] { '\r', '\n' }));

				// Each UPDATE only moves a value toward the stricter bound: autoLogOutPeriod 30
				// becomes 15 and minPasswordLength 6 becomes 8, while 10 and 12 stay as they are,
				// and NULL or zero counts are raised to their minimum. The last statement sets
				// passwordNeverExpires = 0 and firstTimeLogin = 1 for every user whose
				// externalContact is 0.
				SqlCmdString =
					"UPDATE dbo.passwordSecuritySettings SET autoLogOutPeriod = 15 WHERE autoLogOutPeriod > 15; " +
					"UPDATE dbo.passwordSecuritySettings SET passwordExpiry = 90 WHERE passwordExpiry IS NULL OR passwordExpiry = 0 OR passwordExpiry > 90; " +
					"UPDATE dbo.passwordSecuritySettings SET retriesAllowed = 3 WHERE retriesAllowed IS NULL OR retriesAllowed > 3; " +
					"UPDATE dbo.passwordSecuritySettings SET retriesPeriod = 30 WHERE retriesPeriod IS NULL OR retriesPeriod > 30; " +
					"UPDATE dbo.passwordSecuritySettings SET lockoutPeriod = 60 WHERE lockoutPeriod IS NULL OR lockoutPeriod > 60; " +
					"UPDATE dbo.passwordSecuritySettings SET minPasswordLength = 8 WHERE minPasswordLength IS NULL OR minPasswordLength < 8; " +
					"UPDATE dbo.passwordSecuritySettings SET minNumbers = 1 WHERE minNumbers IS NULL OR minNumbers = 0; " +
					"UPDATE dbo.passwordSecuritySettings SET minLetters = 1 WHERE minLetters IS NULL OR minLetters = 0; " +
					"UPDATE dbo.passwordSecuritySettings SET minUpperCase = 1 WHERE minUpperCase IS NULL OR minUpperCase = 0; " +
					"UPDATE dbo.users SET passwordNeverExpires = 0, firstTimeLogin = 1 WHERE externalContact = 0;";
			}
			else
			{
				CDBIniFunctions.RunScript(dbConnection, String.Format(Properties.Settings.Default.sstrvd, "0").Split(new char[] { '\r', '\n' }));
				CDBIniFunctions.RunScript(dbConnection, Properties.Settings.Default.rvrpts.Split(new char[] { '\r', '\n' }));

				// Deletes run on child tables first. Settings and destinations are found by
				// joining through customReports to reportTypes, so deleting customReports or
				// reportTypes earlier would leave those joins nothing to match. The localized
				// ValidatedRepSrch string is the LIKE pattern for the report names.
				SqlCmdString = string.Format(
					"DELETE dbo.reportSettings " +
						"FROM " +
							"dbo.reportSettings RS " +
						"JOIN " +
							"dbo.customReports CR ON RS.idReport = CR.idReport " +
						"JOIN " +
							"dbo.reportTypes RT ON CR.idReportType = RT.idReportType " +
						"WHERE " +
							"RT.reportName LIKE '{0}'; " +
					"DELETE dbo.reportDestinations " +
						"FROM " +
							"dbo.reportDestinations RD " +
						"JOIN " +
							"dbo.customReports CR ON RD.idReport = CR.idReport " +
						"JOIN " +
							"dbo.reportTypes RT ON CR.idReportType = RT.idReportType " +
						"WHERE " +
							"RT.reportName LIKE '{0}'; " +
					"DELETE dbo.customReports " +
						"FROM " +
							"dbo.customReports CR " +
						"JOIN " +
							"dbo.reportTypes RT ON CR.idReportType = RT.idReportType " +
						"WHERE " +
							"RT.reportName LIKE '{0}'; " +
					"DELETE dbo.reportTypes " +
						"WHERE " +
							"reportName LIKE '{0}'", LocRM.GetString("ValidatedRepSrch"));
			}

			try
			{
				using (SqlConnection con = new SqlConnection(dbConnection))
				{
					using (SqlCommand cmd = new SqlCommand(SqlCmdString, con))
					{
						con.Open();
						cmd.ExecuteNonQuery();
					}
				}
			}
			catch (SqlException SQLex)
			{
				CLogFile.WriteError ("Licence Processing: " + SQLex.Message);
				MessageBox.Show(SQLex.Message, LocRM.GetString("Licence"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		#endregion LICENCING

		private void reportsFolderToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ReportsFolder();
		}

		/// <summary>
		/// Lets the user choose a reports folder, grants write access on it and stores its
		/// universal path in the ReportsFolder element of Setup.xml, keeping the element order that
		/// schema validation expects.
		/// </summary>
		private void ReportsFolder()
		{
			// true is there is a node with the name ReportsFolder has been found
			// and it's value has been changed; otherwise false
			bool foundAndChanged = false;

			DirectorySecurity dirSecurity;
			FileSystemAccessRule rule;
			SecurityIdentifier userSID;
			string sAppDataPath;

			string sReportsFolder = "";

			if (MessageBox.Show(String.Format(LocRM.GetString("RFWarn"), Environment.NewLine), LocRM.GetString("ReportsFolder"),
				MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
				return;

			sAppDataPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\ObviVan\\Setup.xml";

			// Reads the current ReportsFolder value, if the element exists, only to preselect it
			// in the folder dialog.
			using (XmlReader reader = XmlReader.Create(sAppDataPath))
			{
				if (reader.ReadToDescendant("ReportsFolder"))
					sReportsFolder = reader.ReadElementContentAsString();
			}

			if (System.IO.Directory.Exists(sReportsFolder))
				folderBrowserDialog.SelectedPath = sReportsFolder;

			folderBrowserDialog.Description = LocRM.GetString("ReportsFolderInstruction");
			folderBrowserDialog.ShowNewFolderButton = true;

			bool bValidFolder = false;
			while (!bValidFolder)
			{
				if (folderBrowserDialog.ShowDialog() != DialogResult.OK)
					return;

				// The parent of the user profile folder marks where user profiles live
				// (C:\Users\someone gives C:\Users). Any path containing it, and any network path,
				// is rejected and the dialog reopens.
				string strWarnFolder = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
				strWarnFolder = strWarnFolder.Substring(0, strWarnFolder.LastIndexOf('\\'));

				if (PathIsNetworkPath(folderBrowserDialog.SelectedPath) ||
					folderBrowserDialog.SelectedPath.Contains(strWarnFolder))
					MessageBox.Show(LocRM.GetString("ReportsFolderInstruction"), LocRM.GetString("InvalidFolder"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				else
					bValidFolder = true;
			}

			if (!System.IO.Directory.Exists(folderBrowserDialog.SelectedPath))
				System.IO.Directory.CreateDirectory(folderBrowserDialog.SelectedPath);

			// Mapped drives are turned into their UNC form, so a folder on a mapped network drive
			// is stored as \\server\share\... rather than by drive letter.
			sReportsFolder = CUNCPath.GetUniversalName(folderBrowserDialog.SelectedPath);

			// A UNC path gets the rule granted to Everyone (WorldSid); a local path grants it to
			// the NetworkService account only.
			if (sReportsFolder.StartsWith(@"\\"))
			{
				userSID = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
			}
			else
			{
				userSID = new SecurityIdentifier(WellKnownSidType.NetworkServiceSid, null);
			}

			// The rule adds write, append, attribute and delete rights on the folder itself; with
			// InheritanceFlags.None, files and subfolders created in it do not inherit this rule.
			rule = new FileSystemAccessRule(userSID,
				FileSystemRights.WriteData | FileSystemRights.AppendData | FileSystemRights.WriteExtendedAttributes
					| FileSystemRights.WriteAttributes | FileSystemRights.Delete,
				InheritanceFlags.None,
				PropagationFlags.None,
				AccessControlType.Allow);

			dirSecurity = Directory.GetAccessControl(folderBrowserDialog.SelectedPath);
			dirSecurity.AddAccessRule(rule);
			Directory.SetAccessControl(folderBrowserDialog.SelectedPath, dirSecurity);

			XmlDocument xSetup = new XmlDocument();
			xSetup.Load(sAppDataPath);

			// The loop scans only top-level children. An existing ReportsFolder is overwritten in
			// place; otherwise the new element goes just before the first WCFPort or DRGPRSTime
			// element found, and when neither is present it is appended last.
			XmlNode root = xSetup.DocumentElement;

			// order of elements is important for the MS Scema validator

			foreach (XmlNode Node in root.ChildNodes)
			{
				// iterate through all node found on the next level down
				if (Node.Name == "ReportsFolder")
				{
					// find the objective node/element
					XPathNavigator nav = Node.CreateNavigator();
					nav.SetTypedValue(sReportsFolder);

					foundAndChanged = true;

					// only one node/element needs to be updated in the setup.xml file
					break;
				}
				else if (Node.Name == "WCFPort" || Node.Name == "DRGPRSTime")
				{
					XmlElement newNode = xSetup.CreateElement("ReportsFolder");
					newNode.InnerText = sReportsFolder;
					// Inserting after Node's previous sibling places the new element directly
					// before Node. When Node is the first child, PreviousSibling is null and
					// InsertAfter puts the element at the start, which is still before Node.
					root.InsertAfter(newNode, Node.PreviousSibling);

					foundAndChanged = true;
					break;
				}
			}

			if (!foundAndChanged)
			{
				// node/element was not found and us such needs to be created
				XmlElement newNode = xSetup.CreateElement("ReportsFolder");
				newNode.InnerText = sReportsFolder;
				root.InsertAfter(newNode, root.LastChild);
			}

			// the update/creation of the node/element is now complete and the file can be saved so that it
			// takes effect the next time the service is started of the file is needed
			xSetup.Save(sAppDataPath);
		}

		/// <summary>
		/// Upgrades the selected database by running ScriptDatabaseUpgrade.sql batch by batch, then
		/// records the install version and refreshes user group grids and sensor models. The temp
		/// script is deleted and the completion message shown only when every step succeeded;
		/// directory, file and SQL errors are logged, shown and end the method.
		/// </summary>
		private void upgradeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			bool bSucceeded = false;
			bool bComment = false;
			int LinesOfScript;
			int msgEvery, msgcount;

			SqlConnection con;
			SqlCommand cmd;

			string SqlCmdString = string.Empty;
			string currentDb = string.Empty;
			try
			{
				DisableGUI(false);

				//Execute Script From File
				string UpgradeScript = ServicePaths.DataPaths.AppData + @"ScriptDatabaseUpgrade.sql";
				string ScriptLine;

				// this is all used to double check that we are connect to the desired database
				string SetupFile = GetPathFromSoftwareRegistryKey(@"ObviVan\Install", "ApplicationDataFld") + "Setup.xml";
				string dbConn = string.Empty;
				XmlDocument xSetup = new XmlDocument();
				xSetup.Load(SetupFile);
				XmlNode root = xSetup.DocumentElement;
				foreach (XmlNode Node in root.ChildNodes)
				{
					if (Node.Name == "DBConnection")
					{
						dbConn = Node.InnerText;
						break;
					}
				}

				// Takes the value of the Initial Catalog part, so "Data Source=srv;Initial
				// Catalog=Web" gives "Web"; if no part matches, currentDb stays empty.
				string[] dbConnParts = dbConn.Split(';');
				for (int i = 0; i < dbConnParts.Length; ++i)
				{
					if (dbConnParts[i].Contains("Initial Catalog="))
					{
						currentDb = dbConnParts[i].Replace("Initial Catalog=", "").Replace(";", "");
						break;
					}
				}

                CLogFile.WriteEntry(currentDb + System.IO.Path.GetTempPath() + @"TempUpgradeScript.sql");

                //Create a normal temp script and replace the script place holder
                string tempScript = System.IO.Path.GetTempPath() + @"TempUpgradeScript.sql";
				string orginalScript = System.IO.File.ReadAllText(UpgradeScript);
				// The script is a String.Format template whose {0} becomes the database name, so
				// any literal brace in the script file must be doubled or Format throws a
				// FormatException.
				string updatedScript = String.Format(orginalScript, currentDb);
				System.IO.File.WriteAllText(tempScript, updatedScript);

				LinesOfScript = System.IO.File.ReadAllLines(tempScript).Length;
				// msgEvery is a hundredth of the line count (2500 lines give 25), but it is
				// compared with the number of GO lines seen, so the bar steps once every 25
				// batches. Scripts of 100 lines or fewer step on every GO.
				msgEvery = (LinesOfScript > 100) ? LinesOfScript / 100 : 1;
				msgcount = 0;

				using (con = new SqlConnection(dbConnection))
				{
					con.Open();
					using (cmd = new SqlCommand("", con))
					{
						using (System.IO.StreamReader scriptFile = new System.IO.StreamReader(tempScript))
						{
							// Lines accumulate into SqlCmdString and are sent as one command when
							// a line equal to GO after trimming arrives. Empty batches are
							// skipped, and text after the last GO is never executed.
							while (!scriptFile.EndOfStream)
							{
								ScriptLine = scriptFile.ReadLine().Trim();

								if (ScriptLine == "GO")
								{
									if (SqlCmdString != string.Empty)
									{
										cmd.CommandText = SqlCmdString;
										cmd.ExecuteNonQuery();

										SqlCmdString = string.Empty;
									}

									if (++msgcount >= msgEvery)
									{
										msgcount = 0;

										progressBar.PerformStep();
										// The bar wraps back to 1 when full, so long scripts keep
										// showing movement; it is set to Maximum once the whole
										// script has run.
										if (progressBar.Value >= progressBar.Maximum)
											progressBar.Value = 1;

										// DoEvents lets the form repaint during this long loop on
										// the UI thread.
										Application.DoEvents();
									}
								}
								else if (!bComment && !ScriptLine.StartsWith("/*") && !ScriptLine.StartsWith("--"))
								{
									SqlCmdString += ScriptLine + Environment.NewLine;
								}

								if (ScriptLine.Contains("/*"))
								{
									int idVlStart = ScriptLine.IndexOf("/*");
									int cntSglqts = ScriptLine.Substring(0, idVlStart).Split('\'').Length - 1;
									int cntDblqts = ScriptLine.Substring(0, idVlStart).Split('\"').Length - 1;

									if ((cntSglqts % 2 == 0) && (cntDblqts % 2 == 0))
									{
										if (!ScriptLine.Contains("*/"))
											bComment = true;
										else if (ScriptLine.LastIndexOf("/*") > ScriptLine.LastIndexOf("*/"))
											bComment = true;
									}
								}
								else if (ScriptLine.Contains("*/"))
									bComment = false;
							}

							// Reached only when every batch has run without an exception.
							DataAccess.UpdateInstallVersion(dbConnection, installName);
							progressBar.Value = progressBar.Maximum;
						}
					}
				}
				CDBIniFunctions.UpdateUserGroupGrids(dbConnection);
				CDBIniFunctions.SensorModels(dbConnection, ServicePaths.DataPaths.AppData, CDBIniFunctions.XMLValidationCallBack);

				System.IO.File.Delete(tempScript);
				bSucceeded = true;
			}
			catch (DirectoryNotFoundException ex)
			{
				CLogFile.WriteError("Database Upgrade: " + ex.Message);
				MessageBox.Show(ex.Message, LocRM.GetString("DBUpgrade"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			catch (FileNotFoundException ex)
			{
				CLogFile.WriteError("Database Upgrade: " + ex.Message);
				MessageBox.Show(ex.Message, LocRM.GetString("DBUpgrade"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			catch (SqlException ex)
			{
				LogFile.CLogFile.WriteError("Database Upgrade: " + ex.Message);
				MessageBox.Show(ex.Message, LocRM.GetString("DBUpgrade"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			finally
			{
				EnableGUI();

				// The completion message is skipped on any caught error, since bSucceeded is set
				// only after the temp script is deleted.
				if(bSucceeded)
					MessageBox.Show(LocRM.GetString("UpgradeCompleted"), LocRM.GetString("DBUpgrade"), MessageBoxButtons.OK, MessageBoxIcon.None);
			}
		}

		/// <summary>
		/// Prefills the manual connection dialog from the server box text, writes the chosen server
		/// back and reconnects with the entered credentials.
		/// </summary>
		private void manualConnectionToolStripMenuItem_Click(object sender, EventArgs e)
		{
			int? PortNumber = null;

			// retrieve the current value bottom left and reformat it as a server[\instance] into
			string[] ServerInstance = new string[2];
			// "srv\SQLEXPRESS" splits into server and instance, and "srv,1433" splits into server
			// and port 1433. A second part that is not a number from 1 to 65535 is passed on as
			// the instance instead, and plain "srv" leaves the instance null.
			if (!string.IsNullOrWhiteSpace(comboBoxSQLServer.Text))
			{   
				if (comboBoxSQLServer.Text.Contains('\\'))
				{
					ServerInstance = comboBoxSQLServer.Text.Split('\\');
				}
				else if (comboBoxSQLServer.Text.Contains(','))
				{
					ServerInstance = comboBoxSQLServer.Text.Split(',');

					int nPortTest;
					if ((int.TryParse(ServerInstance[1], out nPortTest)) &&
						(nPortTest > 0 && nPortTest < 65536))
					{
						PortNumber = nPortTest;
					}
				}
				else
					ServerInstance[0] = comboBoxSQLServer.Text;
			}

			// allow the users to/type such values
			CDialogManualConnection CDlgManualSQLServer = new CDialogManualConnection(ServerInstance[0], ServerInstance[1], PortNumber);
			if (CDlgManualSQLServer.ShowDialog() == DialogResult.OK)
			{
				// While this flag is set, handlers that check it, such as btnDbConnect_Click,
				// return at once, so changing the combo box text here does not start a second
				// connection. The finally clears the flag even if SetConnection throws.
				bTextChangeOverride = true;
				try
				{
					string sServerInstance = CDlgManualSQLServer.Server;

					// A port takes precedence over an instance name, giving "srv,1433" or
					// "srv\SQLEXPRESS".
					if (CDlgManualSQLServer.IsPortNumber)
						sServerInstance = sServerInstance + "," + CDlgManualSQLServer.PortNumber;
					else if (!string.IsNullOrWhiteSpace(CDlgManualSQLServer.Instance))
						sServerInstance = sServerInstance + "\\" + CDlgManualSQLServer.Instance;

					// add it to the bottom left list box
					comboBoxSQLServer.Text = sServerInstance;
					comboBoxSQLServer.Items.Add(sServerInstance);

					//  set it as the default
					comboBoxSQLServer.SelectedItem = sServerInstance;

					// Windows authentication is used when no username was given or the Windows
					// account option was ticked.
					SetConnection(CDlgManualSQLServer.Username, CDlgManualSQLServer.Password,
						string.IsNullOrWhiteSpace(CDlgManualSQLServer.Username) || CDlgManualSQLServer.WinAccount);

					// force the UI to update; don't just wait till we have finished executing this EVENT
					comboBoxSQLServer.Update();
				}
				finally
				{
					bTextChangeOverride = false;
				}
			}
		}

		/// <summary>
		/// Returns true when either of two web addresses can be opened through the default proxy
		/// with the current user's credentials. A WebException on the first tries the second, and
		/// any failure of the second, or of the client setup, falls to the outer catch and returns
		/// false.
		/// </summary>
		private bool CheckForInternetConnection()
		{
			try
			{
				using (var client = new Net.WebClient())
				{
					client.Proxy = Net.WebRequest.DefaultWebProxy;
					client.Proxy.Credentials = Net.CredentialCache.DefaultCredentials;
					try
					{
						using (client.OpenRead("http://www.vendor.example/"))
							return true;
					}
					catch (Net.WebException)
					{
						using (client.OpenRead("http://www.google.com"))
							return true;
					}
				}
			}
			catch
			{
				return false;
			}
		}

		#region ZALVERO Archiver


		/// <summary>
		/// Archive handlers create the shared client on first use; the timeout callback passed to
		/// it is how it later disables the archive menu.
		/// </summary>
		private void adminLoginToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (ArchiveCommandClient == null)
				ArchiveCommandClient = new CArchiveCommandClient(ArchiveCommandClientTimeoutCallback);

			// The archive menu stays enabled only if the admin login succeeds.
			EnableArchiveMenu = ArchiveCommandClient.AdminLogin();
		}

		private void serviceConnectionToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (ArchiveCommandClient == null)
				ArchiveCommandClient = new CArchiveCommandClient(ArchiveCommandClientTimeoutCallback);

			EnableArchiveMenu = ArchiveCommandClient.SetServiceConnection(true);
		}

		/// <summary>
		/// Checks whether an admin user has a password before opening the restore dialog.
		/// ExecuteScalar gives null when no admin row exists and DBNull when the first admin's
		/// password is NULL; both of these, and any SQL error, count as no password.
		/// </summary>
		private void restoreBackupToolStripMenuItem_Click(object sender, EventArgs e)
		{
			bool adminPasswordExists = true;

			if (ArchiveCommandClient == null)
				ArchiveCommandClient = new CArchiveCommandClient(ArchiveCommandClientTimeoutCallback);

			try
			{
				using (SqlConnection sqlConnection = new SqlConnection(dbConnection))
				{
					using (SqlCommand sqlCommand = new SqlCommand("SELECT userPassword FROM dbo.users WHERE admin = 'Y' OR admin = 'y';", sqlConnection))
					{
						sqlConnection.Open();

						object val = sqlCommand.ExecuteScalar();   
						if ((val == null) || (val is DBNull))
							adminPasswordExists = false;
					}
				}
			}
			catch (SqlException)
			{
				adminPasswordExists = false;
			}

			CDialogRestoreBackup restoreBackupDlg = new CDialogRestoreBackup(ArchiveCommandClient, adminPasswordExists);
			restoreBackupDlg.Show();
			EnableArchiveMenu = restoreBackupDlg.BackupRun;

			// After the dialog opens, the data service login is converted to its SQL form and the
			// data service user is created in the selected database.
			DataAccess.CreateDataServiceUser(dbConnection, comboBoxDatabase.Text, DomainUserToSql(ServiceUtils.DataServiceLogin()));
		}

		private void scheduleToolStripMenuItem_Click(object sender, EventArgs e)
		{
			CDialogArchSchedule archiveSchedule = new CDialogArchSchedule(this.ArchiveCommandClient);
			archiveSchedule.Show();
		}

		private void archiveJobLogToolStripMenuItem_Click(object sender, EventArgs e)
		{
			CDialogArchiveJobs archiveJobs = new CDialogArchiveJobs(this.ArchiveCommandClient);
			archiveJobs.Show();
		}

		/// <summary>
		/// The client may raise this callback off the UI thread; InvokeRequired then re-enters the
		/// method through Invoke, so EnableArchiveMenu is changed only on the form's thread.
		/// </summary>
		private void ArchiveCommandClientTimeoutCallback()
		{
			if (this.InvokeRequired)
			{
				VoidCtlDelegate d = new VoidCtlDelegate(ArchiveCommandClientTimeoutCallback);
				this.Invoke(d);
			}
			else
			{
				// This means that either the Archive pipe is busy, or we are not connected to the ZALVERO_Archive service,
				//  or we are not an ZALVERO_Web_Logger_Admin user.
				
				EnableArchiveMenu = false;
			}
		}

		private void gPRSGUIDToolStripMenuItem_Click(object sender, EventArgs e)
		{
			CDialogGPRS_GUID GPRS_GUID = new CDialogGPRS_GUID(dbConnection);
			GPRS_GUID.ShowDialog();
			return;
		}

		#endregion ZALVERO Archiver

		/// <summary>
		/// Repeats the file prompt until the user confirms a preview. The image is scaled to fit
		/// 176 by 42 and saved as ReportLogo.png in the application's common data folder, and
		/// Cancel in the file dialog ends the method.
		/// </summary>
		private void loadReportsLogoToolStripMenuItem_Click(object sender, EventArgs e)
		{
		    openFileDialogLogo.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

			bool loaded = false;
		    while (!loaded)
		    {
                if (openFileDialogLogo.ShowDialog() == DialogResult.Cancel)
					return;

                using (Image src = Image.FromFile(openFileDialogLogo.FileName))
		        {
                    using (Image retImage = ScaleImage(src, 176, 42))
		            {
                        DialogLoadReportsLogo dlgLogo = new DialogLoadReportsLogo(retImage, LocRM.GetString("ReportsLogo"), LocRM.GetString("ReportsLogoConfirmMsg"));
                        if (dlgLogo.ShowDialog() == DialogResult.OK)
						{
                            // Only a confirmed preview is saved; a declined one sends the loop
                            // back to the file dialog.
                            string logoPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "ObviVan", "ReportLogo.png");
                            retImage.Save(logoPath);

							loaded = true;
						}
		            }
		        }
		    }
		}

        /// <summary>
        /// Saves the chosen image unscaled under a fixed frame file name in the same common data
        /// folder, overwriting any earlier one.
        /// </summary>
        private void selFrameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            openFileDialogLogo.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            if (openFileDialogLogo.ShowDialog() == DialogResult.Cancel)
                return;

            using (Image retImage = Image.FromFile(openFileDialogLogo.FileName))
            {
                string logoPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "ObviVan", "SelsiumCustFrame.png");
                retImage.Save(logoPath);
            }
        }

		/// <summary>
		/// Both branches disable the GUI and search for SQL Servers again, whether or not the list
		/// is already filled.
		/// </summary>
		private void btnDbSearch_Click(object sender, EventArgs e)
		{
			if (comboBoxSQLServer.Items.Count == 0)
			{
				// search for the SQL Servers
				DisableGUI(true);
				UpdateSQLServers();
			}
			else
			{
				DisableGUI(true);
				UpdateSQLServers();
			}
		}

		private void comboBoxDatabase_SelectedIndexChanged(object sender, EventArgs e)
		{
			DisableGUI(true);
		}

		private void comboBoxSQLServer_SelectedIndexChanged(object sender, EventArgs e)
		{
			DisableGUI(true);
		}

		private void activeDirectoryToolStripMenuItem_Click(object sender, EventArgs e)
		{
			DialogActiveDirectory ADDialog = new DialogActiveDirectory(dbConnection);
			ADDialog.ShowDialog();
		}

		/// <summary>
		/// Toggles the Mkt status stored in the database after a Yes/No confirmation; answering No
		/// leaves it unchanged.
		/// </summary>
		private void mktToolStripMenuItem_Click(object sender, EventArgs e)
		{
			bool isSelSensorCfgEnabled = DataAccess.GetMktStatus(dbConnection);

			if (!isSelSensorCfgEnabled)
			{
				DialogResult results = MessageBox.Show(LocRM.GetString("MktDisableDialog"), LocRM.GetString("MktEnabled"), MessageBoxButtons.YesNo);
				if (results == DialogResult.Yes)
				{
					DataAccess.SetMktStatus(dbConnection, true);
				}
			}
			else if (isSelSensorCfgEnabled)
			{
				DialogResult results = MessageBox.Show(LocRM.GetString("MktEnableDialog"), LocRM.GetString("MktDisabled"), MessageBoxButtons.YesNo);
				if (results == DialogResult.Yes)
				{
					DataAccess.SetMktStatus(dbConnection, false);
				}
			}

			return;
		}

		/// <summary>
		/// Connects to the server in the combo box. A name starting with this machine's host name
		/// uses integrated security with no credentials, while any other server first prompts for
		/// login details. An empty server name clears dbConnection instead.
		/// </summary>
		private void btnDbConnect_Click(object sender, EventArgs e)
		{
			if (bTextChangeOverride)
				return;

			bool bIntegratedSecurity = true;
			string saPassword = null;
			string saUsername = null;

			if (comboBoxSQLServer.Text != string.Empty)
			{
				if (!comboBoxSQLServer.Text.Trim().StartsWith(Net.Dns.GetHostName()))
				{
					// connecting to remote database, assume database is setup as username/password security
					CDialogLoginDetails dlgSaDetails = new CDialogLoginDetails(LocRM.GetString("SQLAdminAccount"), LocRM.GetString("EnterSQLAdminLoginDetails"), true, false);

					// Integrated Security is now an option
					dlgSaDetails.ShowDialog();

					saUsername = dlgSaDetails.Username;
					saPassword = dlgSaDetails.Password;

					// A blank username or the Windows account option falls back to integrated
					// security even for a remote server.
					bIntegratedSecurity = (string.IsNullOrWhiteSpace(saUsername) || dlgSaDetails.WinAccount);
				}

				SetConnection(saUsername, saPassword, bIntegratedSecurity);
			}
			else
			{
				dbConnection = string.Empty;
				DisableGUI(true);
			}
		}

		/// <summary>
		/// Scales to fit inside maxWidth by maxHeight while keeping the aspect ratio, using the
		/// smaller of the two ratios: 352x168 into 176x42 gives ratios 0.5 and 0.25, so 88x42.
		/// Smaller images are enlarged (88x21 becomes 176x42), and sizes are truncated to whole
		/// pixels. An image already exactly the target size is returned as the same object rather
		/// than copied.
		/// </summary>
		public static Image ScaleImage(Image image, int maxWidth, int maxHeight)
		{
			if (image.Height == maxHeight && image.Width == maxWidth)
				return image;

			var ratioX = (double)maxWidth / image.Width;
			var ratioY = (double)maxHeight / image.Height;
			var ratio = Math.Min(ratioX, ratioY);

			var newWidth = (int)(image.Width * ratio);
			var newHeight = (int)(image.Height * ratio);

			var newImage = new Bitmap(newWidth, newHeight);

			using (var graphics = Graphics.FromImage(newImage))
				graphics.DrawImage(image, 0, 0, newWidth, newHeight);

			return newImage;
		}

		/// <summary>
		/// The dialog builds its archive list when it is constructed; with no entries the user is
		/// told and the dialog is not shown.
		/// </summary>
		private void upgradeArchivesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			CDialogUpgradeArchives dlgUpgradeArchives = new CDialogUpgradeArchives(dbConnection);
			if (dlgUpgradeArchives.toUpgradeDBList.Items.Count == 0)
				MessageBox.Show(String.Format(LocRM.GetString("NoArchives")), LocRM.GetString("UpgradeArchives"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
            {
                dlgUpgradeArchives.InstallName = installName;
                dlgUpgradeArchives.ShowDialog();
            }
		}

		/// <summary>
		/// Runs the audit file import with the form disabled; the finally re-enables it even if the
		/// import throws.
		/// </summary>
		private void buttonRL8AuditImport_Click(object sender, EventArgs e)
		{
			DisableGUI(false);
			try
			{
				RLImportAuditFiles();
			}
			finally
			{
				EnableGUI();
			}
		}
    }
}
