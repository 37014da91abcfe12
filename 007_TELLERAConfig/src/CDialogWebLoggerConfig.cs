/*
 * Imports sensor data and audit files, driving each step from the UI thread. RLImportData makes
 * sure a sensor list and its device-group map are loaded through ReadSensorList and asks for a
 * date range. It then pairs XML data files with sensors by file name and type, letting the user
 * pick a file where no name matches. Next it starts one ImportData thread per sensor under a
 * shared concurrency limit, joins them all and reports using the log's error and warning counters.
 * It can finish by running RLImportAuditFiles, which starts one ImportAudit thread per CSV file
 * the same way.
 */
using ZALVERO.IniFile;
using ZALVERO.WebLogDatabaseTypes;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Resources;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace TELLERAConfig {
    public partial class CDialogWebLoggerConfig:Form {
        # region Import Data
        /// <summary>
        /// The sensor list is read lazily: if either the list or the device-group map is missing,
        /// ReadSensorList is run, and a false result (user cancel or a reported error) ends the
        /// import.
        /// </summary>
        private void RLImportData () {
            if (RLogNetToControlDevice == null || SensorList == null)
                if (!ReadSensorList ()) {
                    LogFile.CLogFile.WriteEntry ("Import Data cancelled by user.");
                    return;
                }
            try {
                // Checked again after ReadSensorList, because it can remove every sensor or leave
                // the map null when no sensor had a control device type; the ArgumentException is
                // caught below, logged and shown.
                if (RLogNetToControlDevice == null || SensorList == null ||
                    SensorList.Count == 0 || RLogNetToControlDevice.Count == 0) {
                    LogFile.CLogFile.WriteEntry ("No Device Groups or no Sensors.");
                    throw new ArgumentException (LocRM.GetString ("NoDeviceGroupsOrNoSensors"));
                }

                // Without a primary site, the site of the first sensor in the list is used, and
                // its time zone is passed to the date-range dialog.
                if (String.IsNullOrWhiteSpace (SensorList.sPrimarySite))
                    SensorList.sPrimarySite = DataAccess.SiteFromSensor (dbConnection, SensorList.First ().Value.dbSensorID);

                DialogImportDateRange dirDialog = new DialogImportDateRange (DataAccess.SiteTimeZone (dbConnection, SensorList.sPrimarySite));

                if (dirDialog.ShowDialog () == DialogResult.Cancel) {
                    LogFile.CLogFile.WriteEntry ("Import Data cancelled by user.");
                    return;
                }
                DateTime endDate = dirDialog.EndDate;
                DateTime startDate = dirDialog.StartDate;

                Dictionary<string, int> dataFiles = new Dictionary<string, int> ();

                // Files renamed with an .error suffix by an earlier run no longer end in .XML, so
                // this scan does not return them.
                string[] files = Directory.GetFiles (dataPath, "*.XML");

                int nFiles = 0;
                firstTimeConErr = true;

                 foreach (string file in files) {
                    // Status and progress are updated once every 100 files, e.g. at files 100, 200
                    // and 300. The bar wraps back to 1 when full, so it shows activity rather than
                    // a percentage, and DoEvents keeps the form responsive because this loop runs
                    // on the UI thread.
                    if (++nFiles % 100 == 0) {
                        labelStatus.Text = String.Format(LocRM.GetString("InitDataFileParse"), nFiles);
                        progressBar.PerformStep();
                        if (progressBar.Value >= progressBar.Maximum)
                            progressBar.Value = 1;
                        Application.DoEvents();
                    }
                    try {
                            // Only the first Name element and the SensorSortCode element after
                            // IdNumber are read; the sort code is the RadioLog type that the file
                            // is matched against.
                            using (XmlReader reader = XmlReader.Create(file)) {
                                reader.MoveToContent();
                                reader.ReadToDescendant("Name");
                                String nameAttribute = reader.ReadElementContentAsString();
                                reader.ReadToDescendant("IdNumber");
                                reader.ReadToFollowing("SensorSortCode");
                                int sensorType = reader.ReadElementContentAsInt();

                                bool foundMatch = false;

                            // A file can go only to a sensor with the same RadioLog type, and the
                            // first sensor whose name matches the file name takes it. Files that
                            // match no sensor are kept in dataFiles with their type for the manual
                            // selection below.
                            foreach (KeyValuePair<int, CSensorDesc> kvp in SensorList.Where(x => x.Value.RLogType == sensorType))
                            {
                               if (CompareFileToName(file, kvp.Value.name, sensorType))
                                {
                                        foundMatch = true;
                                        kvp.Value.dataFilename = file;
                                        break;
                                }
                            }

                                if (!foundMatch)
                                    dataFiles.Add(file, sensorType);
                            }
                    }
                    catch (XmlException e) {
                        LogFile.CLogFile.WriteWarning(String.Format("Corrupt XML file: {0}; error: {1}", file, e.Message));
                        // Answering No ends the whole import before any import thread has started.
                        if (MessageBox.Show(String.Format(LocRM.GetString("CorruptXML"), file, e.Message, Environment.NewLine),
                                            LocRM.GetString("RLImportData"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) ==
                                  DialogResult.No) {
                            LogFile.CLogFile.WriteError("User abort after previous warning.");
                            return;
                        }
                        // The file gets an .error suffix so later *.XML scans skip it. If a file
                        // with that .error name already exists, the move fails and is only logged.
                        try {
                            File.Move(file, file + ".error");
                        }
                        catch (IOException ex) {
                            LogFile.CLogFile.WriteWarning(String.Format("Cannot rename corrupt XML file: {0}; error: {1}", file, ex.Message));
                        }
                    }
                }

                // Sensors still without a file are offered the unmatched files of their own type.
                // With no candidates, only a warning is logged, and that warning later changes the
                // final message.
                foreach (KeyValuePair<int, CSensorDesc> kvp in SensorList.Where(kvp => !kvp.Value.HasDataFile))
                {
                    List<string> dataFilesForSensor = new List<string>();
                    foreach (KeyValuePair<string, int> df in dataFiles.Where(f => f.Value == kvp.Value.RLogType))
                        dataFilesForSensor.Add(df.Key);
                    if (dataFilesForSensor.Count == 0)
                        LogFile.CLogFile.WriteWarning("Cannot find data file for Sensor with RadioLog ID: " + kvp.Key.ToString(CultureInfo.InvariantCulture));
                    else {
                        CDialogSelectDatafile dsDialog = new CDialogSelectDatafile( kvp.Value.name, 
                                                                                    CSensorList.PID(kvp.Key),
                                                                                    dataFilesForSensor);
                        var dr = dsDialog.ShowDialog();
                        // Ignore skips this sensor. Cancel asks whether to skip every remaining
                        // sensor: Yes leaves the loop, No goes on to the next sensor.
                        if (dr == DialogResult.Ignore)
                            continue;
                        else if (dr == DialogResult.Cancel) {
                            if (MessageBox.Show(LocRM.GetString("IgnoreAllMissingFilesWarn"),
                                                 LocRM.GetString("RLImportData"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                                 DialogResult.Yes)
                                break;
                        }
                        else {
                            kvp.Value.dataFilename = dsDialog.Filename;
                            // The chosen file is removed from the candidates, so it cannot be
                            // offered to another sensor of the same type.
                            dataFiles.Remove(dsDialog.Filename);
                        }
                    }
                }

                dataImportsCount = 0;
                // The thread limit is five per processor, capped at 50: 4 processors give 20,
                // while 16 processors give 80, which is cut to 50.
                dataImportsCountLimit = (Environment.ProcessorCount) * 5;
                if (dataImportsCountLimit > 50)
                    dataImportsCountLimit = 50;
                else if (dataImportsCountLimit <= 0)
                    dataImportsCountLimit = 5;
                ConcurrentBag<Thread> importThreads = new ConcurrentBag<Thread> ();

                // The counter is raised before waiting. The wait loop ends only once
                // dataImportsCount is lowered outside this method while it sleeps in 200 ms steps
                // with DoEvents.
                foreach (KeyValuePair<int, CSensorDesc> kvp in SensorList.Where(kvp => kvp.Value.HasDataFile)) {
                    labelStatus.Text = String.Format(LocRM.GetString("ImportDataFile"), kvp.Value.dataFilename.Substring(kvp.Value.dataFilename.LastIndexOf('\\') + 1));
                    Application.DoEvents ();
                    Interlocked.Increment(ref dataImportsCount);
                    while (dataImportsCount > dataImportsCountLimit) {
                        Application.DoEvents ();
                        Thread.Sleep (200);
                    }
                    // The foreach variable kvp is a fresh variable in each iteration, so each
                    // thread imports its own sensor. Each thread is added to the bag before it
                    // starts, so the Join loop below sees it.
                    Thread importThread = new Thread (() => {
                        ImportData (kvp.Key, startDate, endDate, importThreads);
                    });
                    importThreads.Add (importThread);
                    importThread.Start ();
                    progressBar.PerformStep ();
                    if (progressBar.Value >= progressBar.Maximum)
                        progressBar.Value = 1;
                    Application.DoEvents ();
                }

                // Join blocks the UI thread with no DoEvents until every import thread has ended.
                foreach (Thread importThread in importThreads) {
                    importThread.Join ();
                }

                // The log counters also include entries written earlier in this run, such as
                // sensors removed in ReadSensorList and files that could not be found. So a clean
                // import can still end with the error or warning message.
                if (LogFile.CLogFile.Errors > 0)
                    MessageBox.Show (LocRM.GetString ("ImportErrors"), LocRM.GetString ("RLImportData"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                else if (LogFile.CLogFile.Warnings > 0)
                    MessageBox.Show (LocRM.GetString ("ImportWarnings"), LocRM.GetString ("RLImportData"),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else
                    MessageBox.Show (LocRM.GetString ("ImportSuccess"), LocRM.GetString ("RLImportData"),
                        MessageBoxButtons.OK, MessageBoxIcon.Information);

                // Audit files are offered for import only when no error has been logged.
                if (LogFile.CLogFile.Errors == 0)
                    if (MessageBox.Show (LocRM.GetString ("ImportAuditQuestion"), buttonRLData.Text,
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                            DialogResult.Yes)
                        RLImportAuditFiles ();
            }
            catch (ArgumentException e) {
                // This handler also reports the no-sensors case thrown above. Exception types not
                // listed here propagate to the caller.
                LogFile.CLogFile.WriteError ("RadioLog Import Data: " + e.Message);
                MessageBox.Show (e.Message, LocRM.GetString ("RLImportData"), MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            catch (FileNotFoundException e) {
                LogFile.CLogFile.WriteError ("RadioLog Import Data: " + e.Message);
                MessageBox.Show (e.Message, LocRM.GetString ("RLImportData"), MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            catch (SqlException e) {
                LogFile.CLogFile.WriteError ("RadioLog Import Data: " + e.Message);
                MessageBox.Show (e.Message, LocRM.GetString ("RLImportData"), MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            catch (XmlException e) {
                LogFile.CLogFile.WriteError ("RadioLog Import Data: " + e.Message);
                MessageBox.Show (e.Message, LocRM.GetString ("RLImportData"), MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }
        # endregion

        # region Import Audit Trail
        /// <summary>
        /// Audit files are imported within the span of sensor data already in the database, as
        /// returned by DataAccess.DataRange. When that call reports no data, nothing is started.
        /// </summary>
        private void RLImportAuditFiles () {
            if (RLogNetToControlDevice == null || SensorList == null)
                if (!ReadSensorList ()) {
                    LogFile.CLogFile.WriteEntry ("Import Audit cancelled by user.");
                    return;
                }

            // auditPath is set by ReadSensorList from the root path text box, so it reflects the
            // root path at the time the sensor list was last read.
            List<String> auditFiles = new List<string> (Directory.GetFiles (auditPath, "*.CSV"));
            ConcurrentBag<Thread> auditThreads = new ConcurrentBag<Thread>();
            
            DateTime startDate;
            DateTime endDate;
            if (!DataAccess.DataRange(dbConnection, out startDate, out endDate)) {
                LogFile.CLogFile.WriteEntry("Import Audit no Sensor Data.");
                MessageBox.Show(LocRM.GetString("ImportAuditNoSensorData"), LocRM.GetString("ImportAudit"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Sorting with CompareAuditFiles fixes the order in which the audit threads start.
            // They still run at the same time.
            auditFiles.Sort (new Comparison<string> (CompareAuditFiles));

            firstAuditRangeErr = true;

            dataImportsCount = 0;
            // Here a computed limit above 50 becomes 25: 10 processors give 50, but 12 processors
            // give 60, which becomes 25.
            dataImportsCountLimit = Environment.ProcessorCount * 5;
            if (dataImportsCountLimit > 50)
                dataImportsCountLimit = 25;
            else if (dataImportsCountLimit <= 0)
                dataImportsCountLimit = 5;
            auditThreads = new ConcurrentBag<Thread> ();
            
            foreach (string sFilename in auditFiles) {
                labelStatus.Text = String.Format (LocRM.GetString ("ImportAuditFile"),
                                       sFilename.Substring (sFilename.LastIndexOf ('\\') + 1));
                Application.DoEvents ();
                Interlocked.Increment(ref dataImportsCount);
                // The throttling matches RLImportData: it increments, then waits until the shared
                // counter is lowered outside this method.
                while (dataImportsCount > dataImportsCountLimit) {
                    Application.DoEvents ();
                    Thread.Sleep (200);
                }
                // sFilename is a fresh variable in each iteration, so each thread gets its own
                // file.
                Thread auditThread = new Thread (() => {
                    ImportAudit (sFilename, startDate, endDate, auditThreads);
                });
                auditThreads.Add (auditThread);
                auditThread.Start ();
                progressBar.PerformStep ();
                if (progressBar.Value >= progressBar.Maximum)
                    progressBar.Value = 1;
                Application.DoEvents ();
            }
            foreach (Thread auditThread in auditThreads)
                auditThread.Join ();

            // After all threads are joined, the bar is shown as full.
            progressBar.Value = progressBar.Maximum;
        }
        #endregion

        # region SensorList

        /// <summary>
        /// Loads a sensor list chosen by the user and builds RLogNetToControlDevice from the
        /// database. Sensors the database cannot place are logged as errors and dropped. It returns
        /// false on cancel or on a handled error, and on an error the fields already set are left
        /// as they are.
        /// </summary>
        private bool ReadSensorList () {
            try {
                // Clearing the map first makes the first database-known sensor decide the control
                // device type for the whole run.
                RLogNetToControlDevice = null;

                openFileDialogSensorList.InitialDirectory = ServicePaths.DataPaths.AppData;
                openFileDialogSensorList.Title = LocRM.GetString ("OpenSensorList");
                if (openFileDialogSensorList.ShowDialog () == DialogResult.Cancel)
                    return false;

                SensorList = CSensorList.Load (openFileDialogSensorList.FileName);

                // The audit, data and layout paths are all taken from the root path text box each
                // time the list is read.
                auditPath = textBoxRootPath.Text + "\\Audit";
                dataPath = textBoxRootPath.Text + "\\Data";
                layoutFile = textBoxRootPath.Text + "\\Layout\\Layout.xml";
                List<int> sensorsToRemove = new List<int> ();

                using (SqlConnection cnn = new SqlConnection (dbConnection)) {
                    using (SqlCommand cmd = new SqlCommand ("", cnn)) {
                        cnn.Open ();

                        foreach (KeyValuePair<int, CSensorDesc> kvp in SensorList) {
                            // One command is reused for every sensor, so its parameters are
                            // cleared and the sensor serial number is bound again.
                            cmd.Parameters.Clear ();
                            cmd.Parameters.AddWithValue ("@sensorSerialNo", kvp.Value.dbSensorID);
                            if (RLogNetToControlDevice == null) {
                                cmd.CommandText = "SELECT TOP 1 CD.controlDeviceType FROM dbo.controldevice CD JOIN dbo.sensor" +
                                                     " SN ON CD.idGroup = SN.controlDeviceGroupId" +
                                                     " WHERE SN.sensorSerialNo = @sensorSerialNo;";
                                object o = cmd.ExecuteScalar ();
                                // No row or a NULL type means this sensor is dropped, and the next
                                // sensor tries again to set the device type.
                                if (o == null || o is DBNull) {
                                    LogFile.CLogFile.WriteError ("Sensor " + kvp.Value.name +
                                                                    " does not exist in database, or is not associated with a Device Group; ignoring sensor data.");
                                    sensorsToRemove.Add (kvp.Key);
                                    continue;
                                }
                                RLogNetToControlDevice = new CRLogNetToControlDevice ((CONTROLDEVICETYPE)o);
                            }

                            cmd.CommandText = "SELECT TOP 1 GS.idSites, SN.controlDeviceGroupId, ST.timeZone FROM dbo.gridsensor GS " +
                                              "JOIN dbo.sensor SN ON GS.sensorSerialNo = SN.sensorSerialNo " +
                                              "JOIN dbo.sites ST ON GS.idSites = ST.idSites" +
                                              " WHERE GS.sensorSerialNo = @sensorSerialNo;";
                            using (SqlDataReader reader = cmd.ExecuteReader ()) {
                                if (reader.Read ()) {
                                    // Several sensors can share one RadioLog net ID, and only the
                                    // first such sensor found in the list sets its site, group and
                                    // time zone. The continue leaves the using block, so the
                                    // reader is still disposed.
                                    if (RLogNetToControlDevice.ContainsKey (CSensorList.RLogNetID (kvp.Key)))
                                        continue;
                                    CONTROLDEVICEGROUP cTemp = new CONTROLDEVICEGROUP ();
                                    cTemp.iSiteID = reader.GetInt32 (0);
                                    cTemp.iSRGroupID = reader.GetInt32 (1);
                                    // FindSystemTimeZoneById throws TimeZoneNotFoundException or
                                    // InvalidTimeZoneException for an unusable stored ID; both are
                                    // handled below by failing the whole read.
                                    cTemp.timeZoneInfo = TimeZoneInfo.FindSystemTimeZoneById (reader.GetString (2));
                                    RLogNetToControlDevice.Add (CSensorList.RLogNetID (kvp.Key), cTemp);
                                }
                                else {
                                    LogFile.CLogFile.WriteError ("Sensor " + kvp.Value.name +
                                                                    " does not exist in database, or is not associated with a Device Group, Grid or Site; ignoring sensor data.");
                                    sensorsToRemove.Add (kvp.Key);
                                }
                            }
                        }
                    }
                }
                // Sensors are removed only after the loop, so the list is not changed while it is
                // being enumerated.
                foreach (int iID in sensorsToRemove)
                    SensorList.Remove (iID);
                return true;
            }
            catch (ArgumentException e) {
                LogFile.CLogFile.WriteError ("Read Sensor List: " + e.Message);
                MessageBox.Show (e.Message, LocRM.GetString ("ReadSensorList"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (InvalidTimeZoneException e) {
                LogFile.CLogFile.WriteError ("Read Sensor List: " + e.Message);
                MessageBox.Show (e.Message, LocRM.GetString ("ReadSensorList"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (SqlException e) {
                LogFile.CLogFile.WriteError ("Read Sensor List: " + e.Message);
                MessageBox.Show (e.Message, LocRM.GetString ("ReadSensorList"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (TimeZoneNotFoundException e) {
                LogFile.CLogFile.WriteError ("Read Sensor List: " + e.Message);
                MessageBox.Show (e.Message, LocRM.GetString ("ReadSensorList"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Compares the filename of a given file to a given Sensor name, ignoring case.
        /// Symbols, punctuation and white space in the sensor name are compared as underscores.
        /// </summary>
        /// <param name="sFile">File name being checked</param>
        /// <param name="sSensorName">Name being checked</param>
        /// <param name="radioLogType">RadioLog type appended to the name</param>
        /// <returns>True if match, false if no match.</returns>
        private bool CompareFileToName(string sFile, string sSensorName, int radioLogType) {
            // Only the file name without its folder is compared, upper-cased with invariant
            // culture on both sides.
            var fileName = Path.GetFileName(sFile).ToUpper(CultureInfo.InvariantCulture);
            string sName = String.Empty;
            foreach (char c in sSensorName.ToArray()) {
                if (char.IsSymbol(c) || char.IsPunctuation(c) || char.IsWhiteSpace(c))
                    sName += "_";
                else
                    sName += char.ToUpper(c, CultureInfo.InvariantCulture).ToString();
            }

            // The match must be exact: sensor "Room 1.A" with type 3 becomes "ROOM_1_A" + "3" +
            // ".XML", which matches the file room_1_a3.xml but not ROOM_1_A3_OLD.XML.
            return fileName == sName + radioLogType.ToString(CultureInfo.InvariantCulture) + ".XML";
        }

        #endregion 
    }
}
