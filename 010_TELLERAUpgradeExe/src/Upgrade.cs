/*
 * Performs the steps of an in-place upgrade from older installations. It rewrites service settings
 * XML so the connection strings point at renamed catalogs, copies archive image backups,
 * uninstalls old products through WMI, removes HTTP URL reservations and deletes old folders. It
 * also backs up, scripts, renames and stamps SQL Server databases. Most public methods in
 * UpgradeLib are self-contained steps that report through AppendUi text and progress calls, so the
 * caller sets their order. The only shared state is the two port fields: ModifyXml fills them from
 * the settings files and DeleteNetshUrls reads them, so ModifyXml must run first.
 */
using Microsoft.Deployment.WindowsInstaller;
using Microsoft.Deployment.WindowsInstaller.Linq;
using Microsoft.Deployment.WindowsInstaller.Linq.Entities;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Reflection;
using System.Resources;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using FileAttributes = System.IO.FileAttributes;

namespace TELLERAUpgradeExe
{
    /// <summary>
    /// Stateless apart from the resource manager and the two port fields, so every step can be
    /// called from any thread that AppendUi accepts. Most steps advance the progress bar by 5 when
    /// they finish, but a step that returns early on an error may skip that advance.
    /// </summary>
    public static class UpgradeLib
    {
        // Get resources
        static ResourceManager res = new ResourceManager("TELLERAUpgradeExe.MessageStrings", Assembly.GetExecutingAssembly());

        // Port variables
        static string WCFPort;
        /// <summary>
        /// Both port fields hold raw element text captured by ModifyXml and stay null until it
        /// runs. When several settings files contain the same element, the last file processed
        /// wins. DeleteNetshUrls parses them and skips any value that is not a valid integer.
        /// </summary>
        static string ArchiveServicePort;

        #region XML Editing
        /// <summary>
        /// This function calls ModifyXml and reports its progress
        /// </summary>
        public static string ModifyXmlAsync(List<string> fileLocations, List<string> outputFiles)
        {
            // Runs ModifyXml on the calling thread, wrapped in start and finish messages. The
            // progress bar advances by 5 only when the result is non-null.
            AppendUi.UpdateTextBox(res.GetString("StartCopySettings"), EventLogEntryType.Information);

            try
            {
                // The value returned is the pre-rewrite connection text from the settings, not a
                // port, despite the variable name. Callers can use it to reach the old database.
                string tmpWCFPort = ModifyXml(fileLocations, outputFiles);
                // Null means ModifyXml has already reported an exception, so no second error
                // message is shown here.
                if (tmpWCFPort == null)
                {
                    return null;
                }
                
                AppendUi.UpdateTextBox(res.GetString("FinishedSuccessfully"), EventLogEntryType.SuccessAudit);
                AppendUi.UpdateProgressBar(5, EventLogEntryType.Information);

                return tmpWCFPort;
            }
            catch (Exception e)
            {
                AppendUi.UpdateTextBox(string.Format(res.GetString("UnknownError"), Environment.NewLine, e), EventLogEntryType.Error);
            }

            // Reached only when ModifyXml itself throws. ModifyXml reports its own exceptions and
            // returns null, so callers must treat null as failure.
            return null;
        }

        /// <summary>
        /// This function takes the location of a XML file then reads and updates it
        /// The function is based on how records are set up in the unsecured database
        /// </summary>
        public static string ModifyXml(List<string> fileLocations, List<string> outputFiles)
        {
            string originalDBConnection;
            List<string> newOutputFiles = new List<string>();

            try
            {
                originalDBConnection = "";
                newOutputFiles = new List<string>();

                // When the lists differ in length, only the first and third output paths are kept.
                // The loop below then runs only if fileLocations has exactly two entries. For
                // example, 2 inputs and 3 outputs pair input 0 with output 0 and input 1 with
                // output 2. If the counts still differ after this step, no file is touched and an
                // empty string is returned.
                if(fileLocations.Count != outputFiles.Count)
                {
                    // outputFiles must hold at least three entries in this branch; otherwise the
                    // index throws and the catch below returns null.
                    newOutputFiles.Add(outputFiles[0]);
                    newOutputFiles.Add(outputFiles[2]);
                }
                else
                {
                    newOutputFiles = outputFiles;
                }

                if (fileLocations.Count == newOutputFiles.Count)
                {
                    for(int i = 0; i < fileLocations.Count; i++)
                    {
                        AppendUi.UpdateTextBox(string.Format("Modifying {0}", fileLocations[i]), EventLogEntryType.Information);

                        // A missing input file is skipped silently, and the output at the same
                        // index is then not written.
                        if (File.Exists(fileLocations[i]))
                        {
                            XmlDocument xDoc = new XmlDocument();
                            xDoc.Load(fileLocations[i]);
                            XmlNode xRoot = xDoc.DocumentElement;

                            // ToList takes a snapshot because the SynergyDBConnection case inserts
                            // and removes children of xRoot. Enumerating the live ChildNodes list
                            // while it changes would skip nodes or fail.
                            foreach (XmlNode node in xRoot.ChildNodes.Cast<XmlNode>().ToList())
                            {
                                switch (node.Name)
                                {
                                    // Matching is on the exact element name and covers only direct
                                    // children of the root; nested elements are not visited.
                                    case "DBConnection":
                                        originalDBConnection = node.InnerText;
                                        // FirstChild.Value requires the element to hold text. An
                                        // empty element makes FirstChild null, and the resulting
                                        // exception ends the whole run with a null return.
                                        node.InnerText = ModifyXmlDbConnection(node.FirstChild.Value, "TELLERA");
                                        break;
                                    // This element is renamed rather than edited: a new element is
                                    // created, filled with the same content, given the rewritten
                                    // connection text and put in the old element's place.
                                    case "SynergyDBConnection":
                                        originalDBConnection = node.InnerText;
                                        // CreateElement makes the new element with no namespace.
                                        // Copying InnerXml first brings across any markup, which
                                        // the InnerText assignment below then replaces with the
                                        // single rewritten string.
                                        XmlElement tmpNode = xDoc.CreateElement("EMSDBConnection");
                                        tmpNode.InnerXml = node.InnerXml;
                                        tmpNode.InnerText = ModifyXmlDbConnection(node.FirstChild.Value, "TELLERA");
                                        // Strips any xmlns attribute so the saved element carries
                                        // no namespace declaration of its own.
                                        tmpNode.RemoveAttribute("xmlns");
                                        xRoot.InsertBefore(tmpNode, node);
                                        // The new element is inserted before the old one is
                                        // removed, so it keeps the same position among its
                                        // siblings.
                                        xRoot.RemoveChild(node);
                                        break;
                                    case "ServiceName":
                                        node.InnerText = "EMSSR2Service";
                                        break;
                                    case "ArchiveDBConnection":
                                        node.InnerText = ModifyXmlDbConnection(node.FirstChild.Value, "TELLERAArchive");
                                        break;
                                    // Port values are only read here and written back unchanged,
                                    // so the saved file keeps them as they were.
                                    case "ArchiveServicePort":
                                        ArchiveServicePort = node.InnerText;
                                        break;
                                    case "WCFPort":
                                        WCFPort = node.InnerText;
                                        break;
                                    default:
                                        break;
                                }
                            }

                            // This test checks the output path itself, while the create call
                            // builds its parent folder. CreateDirectory does nothing when the
                            // folder already exists, so repeating it is harmless.
                            if (Directory.Exists(newOutputFiles[i]) != true)
                            {
                                AppendUi.UpdateTextBox(string.Format(res.GetString("CreatingDirectory"), newOutputFiles[i]), EventLogEntryType.Information);
                                Directory.CreateDirectory(Directory.GetParent(newOutputFiles[i]).FullName);
                            }

                            AppendUi.UpdateTextBox(string.Format("Saving modified {0} to {1}", fileLocations[i], newOutputFiles[i]), EventLogEntryType.Information);
                            // Save overwrites any existing file at the output path with the
                            // rewritten document.
                            xDoc.Save(newOutputFiles[i]);
                        }
                    }
                }

                // Returns the connection text as read from the last DBConnection or
                // SynergyDBConnection element, before it was rewritten. Returns an empty string if
                // no such element exists, and null if any exception was caught below.
                return originalDBConnection;
            }
            catch (Exception e)
            {
                AppendUi.UpdateTextBox(string.Format(res.GetString("UnknownError"), Environment.NewLine, e), EventLogEntryType.Error);
            }

            return null;
        }

        /// <summary>
        /// Overwrites the second ';'-separated segment, whatever its key, e.g. "Data
        /// Source=S;Initial Catalog=Old;Integrated Security=True" with change "TELLERA" becomes "Data
        /// Source=S;Initial Catalog=TELLERA;Integrated Security=True". A value with no ';' throws
        /// IndexOutOfRangeException.
        /// </summary>
        private static string ModifyXmlDbConnection(string value, string change)
        {
            string[] newConnection = value.Split(';');
            // Only index 1 is replaced. All other segments, including empty ones left by a
            // trailing ';', are rejoined unchanged.
            newConnection[1] = "Initial Catalog=" + change;
            return String.Join(";", newConnection);
        }
        #endregion

        #region Archive Files
        public static void MoveArchiveFiles(string installType)
        {
            string oldArchivePath = "";
            string oldArchiveImagePath = "";
            // The destination root is fixed under the common application data folder, no matter
            // which old install type is being migrated.
            string newArchiveImagePath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\TELLERAArchiveService\\ImageBackup";

            AppendUi.UpdateTextBox(string.Format(res.GetString("StartCopyArchive"), newArchiveImagePath), EventLogEntryType.Information);

            // An empty installType skips all copying but still posts the finish message and the
            // progress step. An unrecognised non-empty value leaves oldArchivePath empty, so
            // Directory.Exists fails and nothing is copied either.
            if (installType != "")
            {
                if (installType == "Synergy")
                {
                    oldArchivePath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\SynergyArchiveService";
                    oldArchiveImagePath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\SynergyArchiveService\\ImageBackup";
                }

                if (installType == "Notion")
                {
                    oldArchivePath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\NotionProArchiveService";
                    oldArchiveImagePath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\NotionProArchiveService\\ImageBackup";
                }

                if (Directory.Exists(oldArchivePath))
                {
                    // Grants the current user full control on the old folders before they are
                    // read, so the file enumeration and copies below can open them.
                    SetFolderPermissions(oldArchivePath);
                    if (Directory.Exists(oldArchiveImagePath))
                    {
                        SetFolderPermissions(oldArchiveImagePath);
                    }

                    // The new folder gets the permission grant only when this method creates it;
                    // an existing destination is used as it stands.
                    if (!Directory.Exists(newArchiveImagePath))
                    {
                        AppendUi.UpdateTextBox(string.Format(res.GetString("CreatingDirectory"), newArchiveImagePath), EventLogEntryType.Information);
                        Directory.CreateDirectory(newArchiveImagePath);
                        SetFolderPermissions(newArchiveImagePath);
                    }

                    // IsDirectoryEmpty looks only at the top level. A folder holding just empty
                    // subfolders counts as non-empty, but GetFiles then finds nothing to copy.
                    if (Directory.Exists(oldArchiveImagePath) && !IsDirectoryEmpty(new DirectoryInfo(oldArchiveImagePath)))
                    {
                        foreach (string fileName in Directory.GetFiles(oldArchiveImagePath, "*.*", SearchOption.AllDirectories))
                        {
                            AppendUi.UpdateTextBox(string.Format(res.GetString("CopyFile"), oldArchiveImagePath, newArchiveImagePath), EventLogEntryType.Information);
                            // The destination path is made by swapping the old root prefix for the
                            // new one. For example, <old>\2019\a.jpg becomes <new>\2019\a.jpg, and
                            // the matching subfolder is created first.
                            Directory.CreateDirectory(Path.GetDirectoryName(fileName.Replace(oldArchiveImagePath, newArchiveImagePath)));
                            // Files are copied, not moved, so the old archive stays intact.
                            // File.Copy without the overwrite flag throws if the target already
                            // exists, and no handler here catches that, so the exception reaches
                            // the caller.
                            File.Copy(fileName, fileName.Replace(oldArchiveImagePath, newArchiveImagePath));
                        }
                    }
                }
            }
            // Posted on every path, including when nothing was copied.
            AppendUi.UpdateTextBox(string.Format(res.GetString("FinishedCopyArchive")), EventLogEntryType.Information);
            AppendUi.UpdateProgressBar(5, EventLogEntryType.Information);
        }

        /// <summary>
        /// Adds two Allow rules for the current user name. Both rules apply to the folder itself
        /// because PropagationFlags is None; one also flows to subfolders and the other to files.
        /// Rules are only added, never removed, and SetAccessControl writes the combined list back
        /// to the folder.
        /// </summary>
        public static void SetFolderPermissions(string folderPath)
        {
            string user = Environment.UserName;

            DirectoryInfo directoryInfo = new DirectoryInfo(folderPath);
            DirectorySecurity directorySecurity = directoryInfo.GetAccessControl();

            directorySecurity.AddAccessRule(new FileSystemAccessRule(user, FileSystemRights.FullControl, InheritanceFlags.ContainerInherit, PropagationFlags.None, AccessControlType.Allow));
            directorySecurity.AddAccessRule(new FileSystemAccessRule(user, FileSystemRights.FullControl, InheritanceFlags.ObjectInherit, PropagationFlags.None, AccessControlType.Allow));

            directoryInfo.SetAccessControl(directorySecurity);
        }

        /// <summary>
        /// Counts only immediate files and subfolders. It throws if the directory does not exist,
        /// which is why callers check Directory.Exists first.
        /// </summary>
        public static bool IsDirectoryEmpty(DirectoryInfo directory)
        {
            FileInfo[] files = directory.GetFiles();
            DirectoryInfo[] subDirectories = directory.GetDirectories();

            return (files.Length == 0 && subDirectories.Length == 0);
        }
        #endregion

        #region Program Uninstall
        /// <summary>
        /// This function hien a partial program name and removes it completely
        /// </summary>
        public static void UninstallProgram(string ProgramName)
        {
            // Initialize list
            List<object> deleteItems = new List<object>();

            try
            {
                AppendUi.UpdateTextBox(string.Format(res.GetString("StartUninstall"), ProgramName), EventLogEntryType.Warning);

                // Create query using the Managment Scope
                ManagementObjectSearcher objSearcher = new ManagementObjectSearcher("SELECT * FROM Win32_Product WHERE Name Like '%" + EscapeWqlValue(ProgramName) + "%'");

                // Win32_Product is queried with LIKE and % on both sides, so any product whose
                // name contains ProgramName is a candidate. EscapeWqlValue keeps quotes in
                // ProgramName from ending the WQL string literal.
                foreach (ManagementObject program in objSearcher.Get())
                {
                    Console.WriteLine(program["Name"].ToString());
                    deleteItems.Add(program);
                }

                // Create query using the Managment Scope
                objSearcher = new ManagementObjectSearcher("SELECT * FROM Win32_Product WHERE Name Like '%ZALVEROBaseUtility%'");

                // A second fixed query adds a utility product to the candidate list. A product
                // matching both queries appears in deleteItems twice.
                foreach (ManagementObject program in objSearcher.Get())
                {
                    Console.WriteLine(program["Name"].ToString());
                    deleteItems.Add(program);
                }

                // Loop through found programs and send them to be uninstalled
                foreach (ManagementObject program in deleteItems)
                {
                    // The wildcard search only gathers candidates. Only products whose name
                    // exactly equals one of the case labels below are actually uninstalled; all
                    // others are ignored.
                    if (program["Name"] is string)
                    {
                        string programName = program["Name"].ToString();
                        // http://stackoverflow.com/questions/4613516/why-isnt-switch-statement-working-with-strings
                        switch (programName)
                        {
                            case "SynergyServer":
                            case "SynergyServerW706":
                            case "SynergySR2Service":
                            case "SynergyManagementTools":
                            case "SynergyRemoteManagementTools":
                            case "Notion Pro Server":
                            case "Notion Pro Server W606":
                            case "NotionProBackupArchiveTool":
                            case "ZALVEROBaseUtility":
                                UninstallObject(program);
                                break;
                            default:
                                break;
                        }
                    }
                }

                AppendUi.UpdateTextBox(res.GetString("FinishedSuccessfully"), EventLogEntryType.SuccessAudit);
            }
            catch (Exception ex)
            {
                // Any failure while querying WMI ends the whole step. Products already uninstalled
                // by that point stay uninstalled.
                AppendUi.UpdateTextBox(string.Format(res.GetString("UninstallError"), ex), EventLogEntryType.Error);
            }
        }

        static string EscapeWqlValue(string value)
        {
            // Escapes backslashes first, so the backslashes added for quotes are not doubled
            // again. For example, O'Brien becomes O\'Brien and a\b becomes a\\b. Null is treated
            // as an empty string, which turns the LIKE pattern into '%%' and matches every
            // product.
            return (value ?? "").Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>
        /// This function uninstalls the program given a ManagementObject item
        /// </summary>
        static bool UninstallObject(ManagementObject program)
        {
            AppendUi.UpdateTextBox(string.Format(res.GetString("StartUninstall"), program["Name"].ToString()), EventLogEntryType.Information);

            try
            {
                // Invokes the WMI Uninstall method synchronously. Its returned status code is not
                // inspected, so true here only means no exception was raised.
                program.InvokeMethod("Uninstall", null);
                AppendUi.UpdateProgressBar(5, EventLogEntryType.Information);
                return true;
            }
            catch (Exception ex)
            {
                AppendUi.UpdateTextBox(string.Format(res.GetString("UninstallError"), ex), EventLogEntryType.Error);
            }

            return false;
        }
        #endregion

        /// <summary>
        /// Reads the ports that ModifyXml captured. If ModifyXml has not run, or a value does not
        /// parse, that reservation is skipped without any message.
        /// </summary>
        public static void DeleteNetshUrls()
        {
            AppendUi.UpdateTextBox(res.GetString("StartDeleteNetsh"), EventLogEntryType.Information);

            // Get WCF URL
            int tmpWCFPort;
            if (Int32.TryParse(WCFPort, out tmpWCFPort))
            {
                StartCustomProcess(string.Format("/C netsh http delete urlacl url=http://+:{0}/Design_Time_Addresses/ZALVERO.WCFService/SynergyWCFService/", tmpWCFPort));
            }

            // Get SynergyArchiveService URL
            int tmpArchiveServicePort;
            if (Int32.TryParse(ArchiveServicePort, out tmpArchiveServicePort))
            {
                StartCustomProcess(string.Format("/C netsh http delete urlacl url=http://+:{0}/SynergyArchiveService/", tmpArchiveServicePort));
            }

            AppendUi.UpdateTextBox(res.GetString("FinishedSuccessfully"), EventLogEntryType.SuccessAudit);
            AppendUi.UpdateProgressBar(5, EventLogEntryType.Information);
        }

        /// <summary>
        /// Runs cmd.exe hidden with the given /C command line. Start returns at once; this method
        /// does not wait for netsh to finish or read its exit code, so the reservation may still
        /// exist when the next step begins.
        /// </summary>
        static void StartCustomProcess(string procArguments)
        {
            // Create a process and set its info to tell Windows its an .exe
            // http://stackoverflow.com/questions/7719259/issue-in-runas-cmdhere-users-experience-a-strange-cmd-window-then-cmd-no
            Process subProcess = new Process
            {
                StartInfo =
                {
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    FileName = @"cmd.exe",
                    Verb = "runas",
                    Arguments = procArguments
                }
            };

            subProcess.Start();
        }

        #region Folder Removal
        /// <summary>
        /// This function deletes the old program folders.
        /// This function is run in a new thread and will delete old directories no matter what.
        /// </summary>
        public static void DeletedOldFolders(List<string> oldFiles, List<string> oldLeftoverFiles)
        {
            // The loop ends when both folder lists are handled without an IO or access error, or
            // when the user answers No to the error dialog. Any other exception type leaves the
            // method and skips the final progress step.
            bool deleted = false;

            // Continueously loop until folder is deleted or user gives up
            while (deleted == false)
            {
                try
                {
                    // Delete main program file folders
                    foreach(var file in oldFiles)
                    {
                        // Each entry in oldFiles is a file path, and the folder that contains it
                        // is removed as a whole. The same folder can appear several times; later
                        // entries just find it already gone.
                        string directory = Path.GetDirectoryName(file);

                        // Delete directories
                        if (Directory.Exists(directory))
                        {
                            // The folder's own name, not its full path, decides whether it is one
                            // of the two archive service folders that are left in place.
                            DirectoryInfo tmpDirInfo = new DirectoryInfo(directory);   // Needed for next if statement

                            // Don't delete Archive Service, just disabled it
                            if ((tmpDirInfo.Name == "SynergyArchiveService" || tmpDirInfo.Name == "NotionProArchiveService") == false)
                            {
                                AppendUi.UpdateTextBox(string.Format(res.GetString("StartDelete"), directory), EventLogEntryType.Information);
                                // Recursive delete. A retry after an error starts again from the
                                // first list entry, and folders already removed are skipped by the
                                // Exists check.
                                Directory.Delete(directory, true);
                            }
                        }
                    }

                    // Delete leftover folders
                    foreach (var lefoverFolder in oldLeftoverFiles)
                    {
                        // Delete directories
                        if (Directory.Exists(lefoverFolder))
                        {
                            // http://stackoverflow.com/questions/1701457/directory-delete-doesnt-work-access-denied-error-but-under-windows-explorer-it
                            foreach (string fileName in Directory.GetFiles(lefoverFolder, "*.*", SearchOption.AllDirectories))
                            {
                                // Directory.Delete fails on read-only files, so each file in the
                                // tree is made writable and deleted before the tree itself is
                                // removed.
                                FileAttributes attributes = File.GetAttributes(fileName);

                                // Clears only the ReadOnly bit and keeps attributes such as Hidden
                                // or System as they are.
                                attributes = attributes & ~FileAttributes.ReadOnly;
                                File.SetAttributes(fileName, attributes);
                                File.Delete(fileName);
                            }

                            AppendUi.UpdateTextBox(string.Format(res.GetString("StartDelete"), lefoverFolder), EventLogEntryType.Information);
                            Directory.Delete(lefoverFolder, true);
                        }
                    }

                    // if every folder was processed without error, the loop has completed successfully
                    deleted = true;
                }
                // Only catch expected errors. If not an expected error break out of loop.
                catch (IOException ex)
                {
                    // Yes retries the whole pass. No marks the loop done even though some folders
                    // may remain, and the method returns normally.
                    if (MessageBox.Show(string.Format(res.GetString("ErrorContinue"), Environment.NewLine, Environment.NewLine + Environment.NewLine, ex), "Error", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
                    {
                        deleted = false;
                    }
                    else
                    {
                        deleted = true;
                    }
                }
                catch (UnauthorizedAccessException ex)
                {
                    if (MessageBox.Show(string.Format(res.GetString("ErrorContinue"), Environment.NewLine, Environment.NewLine + Environment.NewLine, ex), "Error", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
                    {
                        deleted = false;
                    }
                    else
                    {
                        deleted = true;
                    }
                }
            }
            AppendUi.UpdateProgressBar(5, EventLogEntryType.Information);
        }
        #endregion

        /// <summary>
        /// Wraps a name in brackets for use as a T-SQL identifier, doubling any closing bracket.
        /// For example, my]db becomes [my]]db]; null becomes [].
        /// </summary>
        static string QuoteSqlIdentifier(string name)
        {
            return "[" + (name ?? "").Replace("]", "]]") + "]";
        }

        #region Database Backup
        /// <summary>
        /// Loops until the backup succeeds, returning true, or until the user answers No after a
        /// SqlException, returning false. Other exception types go to the caller. Each attempt
        /// opens a fresh connection.
        /// </summary>
        public static bool BackupDatabase(string dbConnection, string dbName)
        {
            bool dbBackupFinished = false;
            AppendUi.UpdateTextBox(res.GetString("StartDatabaseBackup"), EventLogEntryType.Information);

            while (dbBackupFinished == false)
            {
                try
                {
                    SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(dbConnection);
                    // BeginExecuteNonQuery in this SqlClient requires asynchronous processing to
                    // be enabled in the connection string; without it the begin call throws.
                    builder.AsynchronousProcessing = true;

                    // Connect to database
                    using (SqlConnection cn = new SqlConnection(builder.ConnectionString))
                    {
                        // Open connection
                        cn.Open();

                        using (SqlCommand cmd = new SqlCommand())
                        {
                            // Find backup directory from SQL Server from registry
                            // https://sqlserverplanet.com/tsql/xp_instance_regread
                            cmd.Connection = cn;
                            // Reads the instance's default backup directory from its registry
                            // settings. The 'no_output' argument suppresses the procedure's own
                            // result set, so the final SELECT is the scalar that is returned.
                            cmd.CommandText = "DECLARE @path NVARCHAR(4000) EXECUTE [master].dbo.xp_instance_regread N'HKEY_LOCAL_MACHINE', N'SOFTWARE\\Microsoft\\MSSQLServer\\MSSQLServer', N'BackupDirectory', @path OUTPUT, 'no_output'; select @path;";
                            object dialogResult = cmd.ExecuteScalar();
                            // Create backup command with backup directory
                            cmd.CommandText = string.Format("USE {0};  BACKUP DATABASE {0} TO DISK = @backupFile", QuoteSqlIdentifier(dbName));
                            // Produces e.g. "<BackupDirectory>\TELLERABeforeTELLERA.bak" for dbName "TELLERA".
                            // The path goes in as a parameter, but the database name goes through
                            // QuoteSqlIdentifier because identifiers cannot be parameterised.
                            cmd.Parameters.AddWithValue("@backupFile", string.Format("{0}\\{1}BeforeTELLERA.bak", dialogResult, dbName));

                            // Start backup asynchronously
                            IAsyncResult result = cmd.BeginExecuteNonQuery();

                            // Polls every 250 ms, moving the progress bar by 1 per tick, so a long
                            // backup moves the bar in proportion to its run time.
                            while (!result.IsCompleted)
                            {
                                Thread.Sleep(250);
                                AppendUi.UpdateProgressBar(1, EventLogEntryType.Information);
                            }

                            // EndExecuteNonQuery raises any error from the backup itself, which
                            // the SqlException handler below then catches like a connection
                            // failure.
                            cmd.EndExecuteNonQuery(result);
                            AppendUi.UpdateTextBox(res.GetString("FinishedSuccessfully"), EventLogEntryType.SuccessAudit);
                            return true;
                        }
                    }
                }
                // Only catch expected errors. If not an expected error break out of loop.
                catch (SqlException ex)
                {
                    // The dialog shows the connection string and database name along with the
                    // exception, so the user can see which target failed before choosing whether
                    // to retry.
                    DialogResult continueResult = MessageBox.Show(string.Format(res.GetString("ErrorContinue"), Environment.NewLine, Environment.NewLine + dbConnection + Environment.NewLine + dbName + Environment.NewLine, ex), "Error", MessageBoxButtons.YesNo, MessageBoxIcon.Error);

                    if (continueResult == System.Windows.Forms.DialogResult.Yes)
                    {
                        dbBackupFinished = false;
                    }
                    if (continueResult == System.Windows.Forms.DialogResult.No)
                    {
                        return false;
                    }
                }
            }

            AppendUi.UpdateTextBox(res.GetString("FinishedError"), EventLogEntryType.Error);
            return false;
        }
        #endregion

        #region Database Update
        // http://stackoverflow.com/questions/8108578/execute-a-big-sql-file-using-sqlconnection
        public static void UpdateDatabase(string dbConnection, string dbName, string path)
        {
            AppendUi.UpdateTextBox(string.Format(res.GetString("StartDbUpdate"), dbName), EventLogEntryType.Information);
            AppendUi.UpdateTextBox(path, EventLogEntryType.Information);

            string line;
            string query = "";
            int progressBarInertiaCount = 0;
            int progressBarCountDistibutor = 0;
            bool indent = false;
            // The file is read once here only to count lines for progress scaling and is read
            // again by the StreamReader below.
            int totalCount = File.ReadAllLines(path).Length;

            // Sets how many GO separators make one progress update. For example, 2,500 lines give
            // 25, so the bar moves by 25 after every 25th GO; 80 lines give 1, one unit per GO.
            progressBarCountDistibutor = totalCount > 100 ? (totalCount / 100) : 1;

            // Create connection
            SqlConnection con = new SqlConnection(dbConnection);

            try
            {
                // Open connection
                con.Open();

                using (SqlCommand cmd = new SqlCommand("", con))
                {
                    // The following code uses a StreamReader to read and parse the RDBMS specific text into command text blocks.
                    using (System.IO.StreamReader reader = new System.IO.StreamReader(path))
                    {
                        try
                        {
                            while (!reader.EndOfStream)
                            {
                                // Lines are trimmed, so a separator is recognised even when
                                // indented. Only a line that is exactly GO, in upper case, ends a
                                // batch.
                                line = reader.ReadLine().Trim();
                                // Used previously for temporary script file. Still used for current SQL scripts
                                if (line == "GO")
                                {
                                    // A GO with nothing collected before it, such as two GOs in a
                                    // row, runs nothing but still counts toward progress.
                                    if (query != string.Empty)
                                    {
                                        // Current scripts require {0} to be replaced to 'TELLERA' dynamically
                                        if (query.Contains("{0}"))
                                        {
                                            // A batch containing {0} goes through string.Format
                                            // with dbName. Any literal brace in such a batch must
                                            // therefore be doubled, or Format throws.
                                            query = string.Format(query, dbName);
                                        }

                                        cmd.CommandText = query;
                                        cmd.ExecuteNonQuery();
                                        query = string.Empty;
                                    }
                                    // The progress counter moves with GO separators, while the
                                    // scale was set from the line count, so how far the bar moves
                                    // depends on how densely the script uses GO.
                                    progressBarInertiaCount++;

                                    // Update progress bar when prior is true
                                    if (progressBarInertiaCount >= progressBarCountDistibutor)
                                    {
                                        // The count resets before the update, so the bar moves by
                                        // progressBarCountDistibutor units per batch of that many
                                        // separators.
                                        progressBarInertiaCount = 0;
                                        AppendUi.UpdateProgressBar(progressBarCountDistibutor, EventLogEntryType.Information);
                                    }
                                }
                                else
                                {
                                    // http://stackoverflow.com/questions/10268069/c-sharp-parsing-comments
                                    // http://stackoverflow.com/questions/274002/nested-top-level-etc-multi-line-comment-removal
                                    // Remove entire lines
                                    if (indent == false && line.StartsWith("/*") == false && line.StartsWith("--") == false)
                                    {
                                        query += line + Environment.NewLine;
                                    }
                                }

                                // Block out multiline comments
                                if (line.Contains("/*"))
                                {
                                    int commentStart = line.IndexOf("/*");
                                    int quoteCount = line.Substring(0, commentStart).Split('\'').Length - 1;
                                    int quoteCount2 = line.Substring(0, commentStart).Split('\"').Length - 1;

                                    // Only comment if quote count is even as sign it is not in a string
                                    if (quoteCount % 2 == 0 && quoteCount2 % 2 == 0)
                                    {
                                        if (line.Contains("*/") == false)
                                        {
                                            indent = true;
                                        }
                                        else if (line.LastIndexOf("/*") > line.LastIndexOf("*/"))
                                        {
                                            // The opening line itself was already handled above,
                                            // so the block state takes effect from the next line
                                            // on.
                                            indent = true;
                                        }
                                    }
                                }
                                else if (line.Contains("*/"))
                                {
                                    indent = false;
                                }
                            }

                            // Runs whatever follows the last GO, so a script does not need a
                            // trailing separator.
                            if (query.Trim() != string.Empty)
                            {
                                if (query.Contains("{0}"))
                                {
                                    query = string.Format(query, dbName);
                                }

                                cmd.CommandText = query;
                                cmd.ExecuteNonQuery();
                                query = string.Empty;
                            }

                            AppendUi.UpdateTextBox(res.GetString("FinishedSuccessfully"), EventLogEntryType.SuccessAudit);
                        }
                        // Only catch expected errors. If not an expected error break out of loop.
                        catch (SqlException ex)
                        {
                            // A failed batch stops the script. Batches already executed are not
                            // rolled back, since each one runs outside a transaction here.
                            AppendUi.UpdateTextBox(string.Format(res.GetString("UnknownError"), Environment.NewLine, ex), EventLogEntryType.Error);
                            return;
                        }
                        catch (IOException ex)
                        {
                            // Any SqlException raised while opening the connection is outside
                            // these handlers and reaches the caller; the finally block still
                            // disposes the connection.
                            AppendUi.UpdateTextBox("IO Error - " + ex + Environment.NewLine + path, EventLogEntryType.Information);
                            return;
                        }
                    }
                }
            }
            finally
            {
                if (con != null)
                {
                    con.Dispose();
                }
            }
        }
        #endregion

        #region database rename
        /// <summary>
        /// Maps the two recognised old names to their second names. Any other dbName leaves both
        /// names empty, so the ALTER statements below fail and the SqlException handler reports it.
        /// </summary>
        public static void RenameDatabase(string dbConnection, string dbName)
        {
            string oldDbName = "";
            string newDbName = "";

            // The first query renames oldDbName to the main catalog name and the second renames
            // newDbName to the archive catalog name. Each renamed database ends in MULTI_USER mode
            // so normal connections work again.
            switch (dbName)
            {
                case "webLogger":
                    oldDbName = "webLogger";
                    newDbName = "ZALVEROSynergyArchive";
                    break;
                case "notionPro":
                    oldDbName = "notionPro";
                    newDbName = "ZALVERONotionProArchive";
                    break;
                default:
                    break;
            }

            AppendUi.UpdateTextBox(string.Format(res.GetString("StartRename"), oldDbName), EventLogEntryType.Information);

            try
            {
                // The SINGLE_USER is needed here because there could be an open transaction elsewhere
                string singleUserQuery = "USE master; ALTER DATABASE {0} SET SINGLE_USER WITH ROLLBACK IMMEDIATE; ALTER DATABASE {0} Modify Name = TELLERA; ALTER DATABASE TELLERA SET MULTI_USER;";
                // WITH ROLLBACK IMMEDIATE disconnects other sessions and rolls back their work, so
                // the rename can get exclusive access without waiting.
                string singleUserQuery2 = "USE master; ALTER DATABASE {0} SET SINGLE_USER WITH ROLLBACK IMMEDIATE; ALTER DATABASE {0} Modify Name = TELLERAArchive; ALTER DATABASE TELLERAArchive SET MULTI_USER;";

                using (SqlConnection con = new SqlConnection(dbConnection))
                {
                    // Create query to update database to MULTI_USER mode
                    con.Open();

                    using (SqlCommand cmd = new SqlCommand("", con))
                    {
                        // Rename database
                        cmd.CommandText = string.Format(singleUserQuery, oldDbName);
                        // Names are put into the statement by string.Format without bracket
                        // quoting, so they must be valid plain identifiers.
                        cmd.ExecuteNonQuery();
                        // Runs only if the first rename succeeded; a SqlException there skips this
                        // statement and goes straight to the handler.
                        cmd.CommandText = string.Format(singleUserQuery2, newDbName);
                        cmd.ExecuteNonQuery();
                    }
                }

                AppendUi.UpdateTextBox(res.GetString("FinishedSuccessfully"), EventLogEntryType.SuccessAudit);
            }
            // Only catch expected errors. If not an expected error break out of loop.
            catch (SqlException ex)
            {
                AppendUi.UpdateTextBox(string.Format(res.GetString("UnknownError"), Environment.NewLine, ex), EventLogEntryType.Error);
            }
        }
        #endregion

        #region Delete users
        // http://stackoverflow.com/questions/2631011/how-to-drop-a-sql-server-user-with-a-dependent-schema
        public static void DeleteUsers(string dbConnection, string dbName)
        {
            AppendUi.UpdateTextBox(res.GetString("RemoveManagementUser"), EventLogEntryType.Information);

            try
            {
                using (SqlConnection conn = new SqlConnection(dbConnection))
                {
                    // The USE targets the database given as dbName, while the existence test looks
                    // at server-level logins. DROP USER runs only when no server login named
                    // Management exists.
                    string dropUser = string.Format("USE {0}; IF NOT EXISTS(SELECT name FROM sys.server_principals WHERE name = 'Management') BEGIN DROP USER Management END", QuoteSqlIdentifier(dbName));

                    conn.Open();

                    using (SqlCommand cmd = new SqlCommand(dropUser, conn))
                    {
                        // A SqlException, for example when the user owns a schema or does not
                        // exist, is reported but does not stop the upgrade.
                        cmd.ExecuteNonQuery();
                        AppendUi.UpdateTextBox(res.GetString("FinishedSuccessfully"), EventLogEntryType.Information);
                    }
                }
            }
            // Only catch expected errors. If not an expected error break out of loop.
            catch (SqlException ex)
            {
                AppendUi.UpdateTextBox(string.Format(res.GetString("UnknownError"), Environment.NewLine, ex), EventLogEntryType.Error);
            }
        }
        #endregion

        #region Update Software Version
        /// <summary>
        /// Picks an installer package from paths relative to the working directory, reads its
        /// SOFTWARE_VERSION property and writes that value into the databaseProperties table of
        /// dbName.
        /// </summary>
        public static void UpdateInstallVersion(string dbConnection, string dbName)
        {
            string sv = "";
            string installerPath = "";

            // Every later existing file overwrites the earlier choice, so priority runs from last
            // to first: ..\TELLERA W906B Compliant.msi wins over all others. Paths resolve against the
            // current working directory.
            if (File.Exists(Path.GetFullPath(@"bin\TELLERA W900A.msi")))
            {
                installerPath = Path.GetFullPath(@"bin\TELLERA W900A.msi");
            }
            if (File.Exists(Path.GetFullPath(@"bin\TELLERA W900B.msi")))
            {
                installerPath = Path.GetFullPath(@"bin\TELLERA W900B.msi");
            }
            if (File.Exists(Path.GetFullPath(@"..\TELLERA W900A.msi")))
            {
                installerPath = Path.GetFullPath(@"..\TELLERA W900A.msi");
            }
            if (File.Exists(Path.GetFullPath(@"..\TELLERA W900B.msi")))
            {
                installerPath = Path.GetFullPath(@"..\TELLERA W900B.msi");
            }

            if (File.Exists(Path.GetFullPath(@"bin\TELLERA W906A Compliant.msi")))
            {
                installerPath = Path.GetFullPath(@"bin\TELLERA W906A Compliant.msi");
            }
            if (File.Exists(Path.GetFullPath(@"bin\TELLERA W906B Compliant.msi")))
            {
                installerPath = Path.GetFullPath(@"bin\TELLERA W906B Compliant.msi");
            }
            if (File.Exists(Path.GetFullPath(@"..\TELLERA W906A Compliant.msi")))
            {
                installerPath = Path.GetFullPath(@"..\TELLERA W906A Compliant.msi");
            }
            if (File.Exists(Path.GetFullPath(@"..\TELLERA W906B Compliant.msi")))
            {
                installerPath = Path.GetFullPath(@"..\TELLERA W906B Compliant.msi");
            }

            // Find software version of install
            // 900A
            // 900B
            // 906A_W7
            // 906A_W10
            // 906B_W7
            // 906B_W10
            string updateProperty = "USE " + QuoteSqlIdentifier(dbName) + "; UPDATE dbo.databaseProperties SET softwareVersion = @softwareVersion;";
            // Opens the installer package read-only through the DTF query layer. An empty
            // installerPath, when no candidate file exists, makes this constructor fail outside
            // the SqlException handler, and the exception reaches the caller.
            using (QDatabase db = new QDatabase(installerPath, DatabaseOpenMode.ReadOnly))
            {
                // Scans the whole Property table. If the property appears more than once, the last
                // row read wins.
                foreach (Property_ property in db.Properties.Select(p => p))
                {
                    // When the package has no such property, sv stays empty and the database
                    // update is skipped without any message.
                    if (property.Property == "SOFTWARE_VERSION")
                    {
                        sv = property.Value;
                    }
                }
            }

            try
            {
                // Open connection to database
                if (sv != null && sv != "")
                {
                    using (SqlConnection con = new SqlConnection(dbConnection))
                    {
                        // Open connection
                        con.Open();

                        // The UPDATE has no WHERE clause, so every row in databaseProperties gets
                        // the version. The value goes in as a parameter, while the database name
                        // goes through QuoteSqlIdentifier.
                        using (SqlCommand cmd = new SqlCommand(updateProperty, con))
                        {
                            cmd.Parameters.AddWithValue("@softwareVersion", sv);
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
            }
            // Only catch expected errors. If not an expected error break out of loop.
            catch (SqlException ex)
            {
                AppendUi.UpdateTextBox(string.Format(res.GetString("UnknownError"), Environment.NewLine, ex), EventLogEntryType.Error);
                return;
            }
        }
        #endregion
    }









    /// <summary>
    /// A plain typed record of the settings values found in the XML files: connection string,
    /// locale, timing values, ports and counts. It has no behaviour and no validation.
    /// </summary>
    public class XmlData
    {
        public string DBConnection
        {
            get;
            set;
        }
        public string Locale
        {
            get;
            set;
        }
        public int StartDelay
        {
            get;
            set;
        }
        public int Port
        {
            get;
            set;
        }
        public int MaxNotificationHours
        {
            get;
            set;
        }
        public string ReportsFolder
        {
            get;
            set;
        }
        public int DRGPRSTime
        {
            get;
            set;
        }
        public int WCFPort
        {
            get;
            set;
        }
        public int CR3FailCount
        {
            get;
            set;
        }
    }
}
