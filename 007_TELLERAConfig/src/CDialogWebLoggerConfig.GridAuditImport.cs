/*
 * Imports grid layouts and audit history for one site into the SQL database. ImprotGrids reads
 * grid definitions and then sensor memberships from the layout XML. For MS1000 control devices it
 * also reads hanind.ini and the binary net.def to find the IP address of the control device for
 * each grid. It then writes grids, grid fields, admin links, sensor links and optional local-alarm
 * logical groups over one shared connection and command. The ImportAudit overloads parse audit CSV
 * records into activity log entries and notes, using GetNotes and AlarmLog. CompareAuditFiles
 * orders the audit file paths.
 */
namespace TELLERAConfig
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml;
    using System.Xml.XPath;
    using System.Windows.Forms;
    using System.ServiceProcess;
    using System.Resources;
    using System.Data.SqlClient;
    using System.Net;
    using System.IO;
    using System.Runtime.InteropServices;
    using Properties;
    using System.Management;
    using System.Text;
    using System.Collections.Concurrent;
    using System.Threading;
    using ZALVERO.WebLogDatabaseTypes;

    public partial class CDialogWebLoggerConfig : Form
    {
        /// <summary>
        /// Runs in two passes over the layout file. The first pass builds an in-memory table of new
        /// grids, keyed by name. The second pass writes each grid to the database when its first
        /// member sensor appears. Returns false if any grid already existed or any IP, net.def or
        /// control device lookup failed, and true otherwise. A missing ini or net.def file is
        /// rethrown to the caller. SQL and XML errors are shown to the user and return false.
        /// </summary>
        private bool ImprotGrids(int iSiteID)
        {
            // Holds the ids of admin users. Each grid created later gets one userGroupGrids row
            // per id in this list.
            List<int> userIdList = new List<int>();
            bool hasSR2 = false;
            // Starts true and is cleared by every skipped grid or failed lookup, so it ends up as
            // the method's result.
            bool createLocalAlarmLogicalGroup = true;
            byte[] netDefinitionBuffer = new byte[4];
            byte[] dwDefinitions = null;
            int srDefinitionIndex, n;
            // Holds one net.def record index per MS1000 card, with four cards. An alarm channel
            // picks its card with (channel - 1) / 4.
            int[] iSr2MS1000ChannelDef = new int[4];
            int iGridID;
            int iGridIndex = 0;
            int gridChannel, j;
            // A SortedList, so the second pass walks grids in name order, not file order. Each
            // grid's iGridIndex still records its position in the file.
            SortedList<string, CRLogGrid> gridDefinition = new SortedList<string, CRLogGrid>();
            string sTmp;
            string[] ms1000defIniEntries;
            string[] arrDefIniList = new string[4];
            string[] gridChildValueArray;
            // Reused here as the line buffer for hanind.ini, and later as the name of the
            // local-alarm logical group.
            string sSerial = string.Empty;

            try
            {
                // Only MS1000 control devices need the ini and net.def files. For other devices
                // dwDefinitions stays null.
                if (RLogNetToControlDevice.ControlDevice == CONTROLDEVICETYPE.MS1000)
                {
                    if (!File.Exists(Settings.Default.RootPath + "\\hanind.ini"))
                    {
                        LogFile.CLogFile.WriteError("hanind.ini file not found.");
                        throw new FileNotFoundException(string.Format(LocRM.GetString("CantFindFile"), "hanind.ini"));
                    }
                    using (StreamReader defIni = File.OpenText(Settings.Default.RootPath + "\\hanind.ini"))
                    {
                        // Skips every line up to and including the first one containing
                        // "ManualEdit". Only the lines after it are scanned. If no such line
                        // exists, or it is the last line, nothing is parsed and hasSR2 stays
                        // false.
                        while (!sSerial.Contains("ManualEdit") && !defIni.EndOfStream)
                            sSerial = defIni.ReadLine();
                        if (!defIni.EndOfStream)
                        {
                            // Splitting on CR and LF separately leaves empty strings between the
                            // two characters of each line break. Those match no prefix below and
                            // are passed over.
                            ms1000defIniEntries = defIni.ReadToEnd().Split(new char[] { '\x0d', '\x0a' });
                            foreach (string arrIni in ms1000defIniEntries)
                            {
                                if (arrIni.StartsWith("MS1000HostSmartReceiverID"))
                                {
                                    // Example: "MS1000HostSmartReceiverID=3" gives 2. All four
                                    // cards are then mapped to index 2, and the break ignores
                                    // every later ini entry.
                                    srDefinitionIndex = int.Parse(arrIni.Substring(arrIni.IndexOf('=') + 1).Trim()) - 1;
                                    for (j = 0; j < iSr2MS1000ChannelDef.Length; j++)
                                        iSr2MS1000ChannelDef[j] = srDefinitionIndex;
                                    hasSR2 = true;
                                    break;
                                }
                                else
                                    if (arrIni.StartsWith("SR2sDriveMS1000s"))
                                {
                                    // A positive value turns on the per-card mapping. Because this
                                    // entry does not break the loop, a later entry can still
                                    // change hasSR2.
                                    hasSR2 = int.Parse(arrIni.Substring(arrIni.IndexOf('=') + 1).Trim()) > 0;
                                }
                                else
                                    if (arrIni.StartsWith("MS1000Card"))
                                {
                                    // Takes the single character after "MS1000Card" as the card
                                    // number. Example: "MS1000Card2=5" stores 4 in slot 1.
                                    srDefinitionIndex = int.Parse(arrIni.Substring("MS1000Card".Length, 1)) - 1;
                                    iSr2MS1000ChannelDef[srDefinitionIndex] = int.Parse(arrIni.Substring(arrIni.IndexOf('=') + 1).Trim()) - 1;
                                }
                            }
                        }
                    }
                    if (!File.Exists(Settings.Default.RootPath + "\\net.def"))
                    {
                        LogFile.CLogFile.WriteError("Net definitions file net.def not found.");
                        throw new FileNotFoundException(string.Format(LocRM.GetString("CantFindFile"), "net.def"));
                    }
                    // The whole net.def file is kept as raw bytes. The code below reads it as
                    // 154-byte records, where each text field is preceded by a byte giving its
                    // length.
                    dwDefinitions = File.ReadAllBytes(Settings.Default.RootPath + "\\net.def");
                }

                // One open connection and one command serve every statement below. CommandText is
                // replaced before each use, and parameters are cleared after each use so the next
                // statement starts with an empty collection.
                using (SqlConnection sqlConn = new SqlConnection(dbConnection))
                using (SqlCommand checkGridCmd = new SqlCommand("SELECT idUser FROM dbo.users WHERE admin = 'Y'", sqlConn))
                {
                    sqlConn.Open();
                    using (SqlDataReader userListReader = checkGridCmd.ExecuteReader())
                    {
                        while (userListReader.Read())
                            userIdList.Add(userListReader.GetInt32(0));
                    }
                    XmlDocument grid = new XmlDocument();
                    grid.Load(layoutFile);
                    XPathNavigator nav = grid.CreateNavigator();
                    nav.MoveToRoot();
                    // Moves from the document root to the first GridDefinitions element.
                    // ReadSubtree then limits the reader to that element alone.
                    nav.MoveToFollowing("GridDefinitions", nav.NamespaceURI);
                    using (XmlReader gridTypeDefinition = nav.ReadSubtree())
                    {
                        gridTypeDefinition.MoveToContent();
                        while (gridTypeDefinition.ReadToFollowing("Grid"))
                        {
                            // Reads each grid's Name. ReadElementContentAsString leaves the reader
                            // on the next sibling element.
                            gridTypeDefinition.ReadToFollowing("Name");
                            sTmp = gridTypeDefinition.ReadElementContentAsString();
                            checkGridCmd.CommandText = "SELECT COUNT(idGrid) FROM dbo.grid WHERE gridName = @gridName AND grid_idSites = '" +
                                iSiteID.ToString(System.Globalization.CultureInfo.InvariantCulture) + "'";
                            checkGridCmd.Parameters.AddWithValue("@gridName", sTmp);
                            // Only a grid whose name already exists for this site is skipped. Its
                            // later elements are not consumed, so the next ReadToFollowing("Grid")
                            // simply searches on from here.
                            bool gridExists = (int)checkGridCmd.ExecuteScalar() > 0;
                            checkGridCmd.Parameters.Clear();
                            if (gridExists)
                            {
                                LogFile.CLogFile.WriteWarning("Grid Import: grid : " + sTmp + " already exists on this site in database, ignoring.");
                                createLocalAlarmLogicalGroup = false;
                            }
                            else
                            {
                                CRLogGrid gridXMLData = new CRLogGrid();
                                // The index counts only grids that are not yet in the database. It
                                // selects this grid's column in each sensor's SensorGridLine.
                                // Example: if the first grid already exists, the second grid gets
                                // index 0.
                                gridXMLData.iGridIndex = iGridIndex++;
                                // Reads the element that directly follows Name as the number of
                                // grid columns.
                                gridXMLData.iColumns = gridTypeDefinition.ReadElementContentAsInt();
                                if (RLogNetToControlDevice.HasLocalAlarmCapability)
                                {
                                    gridTypeDefinition.ReadToFollowing("MSAlarmChannel");
                                    gridXMLData.iAlarmChannel = gridTypeDefinition.ReadElementContentAsInt();
                                }
                                else
                                {
                                    gridTypeDefinition.ReadToFollowing("ColumnTitle");
                                }
                                // A positive alarm channel is resolved to the IP address of the
                                // control device. Any other value becomes -1, and later checks for
                                // -1 to leave out the local-alarm rows.
                                if (gridXMLData.iAlarmChannel > 0)
                                {
                                    if (RLogNetToControlDevice.ControlDevice == CONTROLDEVICETYPE.MS1000 && hasSR2)
                                    {
                                        try
                                        {
                                            // Worked example: channel 6 uses card slot (6 - 1) / 4
                                            // = 1. If that slot holds 2, the text starts at byte 2
                                            // * 154 + 65 = 373, and its length is the byte at 372.
                                            gridChannel = iSr2MS1000ChannelDef[(gridXMLData.iAlarmChannel - 1) / 4] * 154 + 65;
                                            gridXMLData.ipSR2 = IPAddress.Parse(Encoding.ASCII.GetString(dwDefinitions, gridChannel, dwDefinitions[gridChannel - 1]));
                                        }
                                        catch (ArgumentException argExc)
                                        {
                                            LogFile.CLogFile.WriteError("Grid Import: " + argExc.Message);
                                            LogFile.CLogFile.WriteError("Grid Import: error decoding SR2 IP address for MS1000 alarm channel: " + gridXMLData.iAlarmChannel.ToString(System.Globalization.CultureInfo.InvariantCulture) + " ignoring alarm.");
                                            // Setting the channel to -1 keeps the grid but stops
                                            // the local-alarm logical group rows from being
                                            // written for it.
                                            gridXMLData.iAlarmChannel = -1;
                                            createLocalAlarmLogicalGroup = false;
                                        }
                                        catch (FormatException frmtExc)
                                        {
                                            LogFile.CLogFile.WriteError("Grid Import: " + frmtExc.Message);
                                            LogFile.CLogFile.WriteError("Grid Import: error decoding SR2 IP address for MS1000 alarm channel: " + gridXMLData.iAlarmChannel.ToString(System.Globalization.CultureInfo.InvariantCulture) + " ignoring alarm.");
                                            gridXMLData.iAlarmChannel = -1;
                                            createLocalAlarmLogicalGroup = false;
                                        }
                                    }
                                    else
                                    {
                                        try
                                        {
                                            // Here the channel itself selects the net.def record.
                                            // Example: channel 3 reads the text at byte 2 * 154 +
                                            // 65 = 373.
                                            gridChannel = (gridXMLData.iAlarmChannel - 1) * 154 + 65;
                                            gridXMLData.ipSR2 = IPAddress.Parse(Encoding.ASCII.GetString(dwDefinitions, gridChannel, dwDefinitions[gridChannel - 1]));
                                        }
                                        catch (ArgumentException argExc)
                                        {
                                            LogFile.CLogFile.WriteError("Grid Import: " + argExc.Message);
                                            LogFile.CLogFile.WriteError("Grid Import: error decoding SR2 IP address for SR2 alarm: " + gridXMLData.iAlarmChannel.ToString(System.Globalization.CultureInfo.InvariantCulture) + " ignoring alarm.");
                                            gridXMLData.iAlarmChannel = -1;
                                            createLocalAlarmLogicalGroup = false;
                                        }
                                        catch (FormatException frmtExc)
                                        {
                                            LogFile.CLogFile.WriteError("Grid Import: " + frmtExc.Message);
                                            LogFile.CLogFile.WriteError("Grid Import: error decoding SR2 IP address for SR2 alarm: " + gridXMLData.iAlarmChannel.ToString(System.Globalization.CultureInfo.InvariantCulture) + " ignoring alarm.");
                                            gridXMLData.iAlarmChannel = -1;
                                            createLocalAlarmLogicalGroup = false;
                                        }
                                        // After a successful decode the channel is stored as 0.
                                        // This keeps it non-negative, so the alarm rows are still
                                        // written, but with srChannelID 0. A failed decode leaves
                                        // it at -1.
                                        if (gridXMLData.iAlarmChannel > 0)
                                            gridXMLData.iAlarmChannel = 0;
                                    }
                                }
                                else
                                {
                                    gridXMLData.iAlarmChannel = -1;
                                }
                                // Column titles are comma-separated. Empty titles are kept as
                                // empty strings, which later produce unnamed field rows.
                                gridXMLData.sColumns = gridTypeDefinition.ReadElementContentAsString().Split(new char[] { ',' });
                                // Only the first definition with a given name is stored. Later
                                // ones are logged and dropped, although each of them still used up
                                // an iGridIndex value.
                                if (!gridDefinition.ContainsKey(sTmp))
                                    gridDefinition.Add(sTmp, gridXMLData);
                                else
                                    LogFile.CLogFile.WriteWarning("Duplicate RadioLog Grid: " + sTmp + " found, merging to single grid.");
                            }
                        }
                    }

                    // The navigator moves from GridDefinitions to the following SensorDefinitions
                    // element. Each grid below opens a fresh ReadSubtree from this same position,
                    // so the sensor list is scanned once per grid.
                    nav.MoveToFollowing("SensorDefinitions", nav.NamespaceURI);
                    foreach (KeyValuePair<string, CRLogGrid> gridType in gridDefinition)
                    {
                        using (XmlReader gridTypeDefinition = nav.ReadSubtree())
                        {
                            while (gridTypeDefinition.ReadToFollowing("IdNumber"))
                            {
                                // IdNumber is the key into SensorList. Sensors that are not in
                                // SensorList are skipped without reading the rest of their
                                // element.
                                iGridID = gridTypeDefinition.ReadElementContentAsInt();
                                if (!SensorList.ContainsKey(iGridID))
                                    continue;
                                gridTypeDefinition.ReadToFollowing("SensorGridLine");
                                gridChildValueArray = gridTypeDefinition.ReadElementContentAsString().Split(new char[] { ',' });
                                // The value at this grid's iGridIndex is "-1" when the sensor is
                                // not on the grid. Example: a line of "0,-1,2" excludes the sensor
                                // from the grid with index 1.
                                if (gridChildValueArray[gridType.Value.iGridIndex].Equals("-1"))
                                    continue;
                                // While iIdGrid is negative, the grid has not been written. The
                                // first member sensor writes it, so a grid with no member sensors
                                // never reaches the database.
                                if (gridType.Value.iIdGrid < 0) // add grid to database and get ID
                                {
                                    if (RLogNetToControlDevice.IsConnectableDevice)
                                    {
                                        if (RLogNetToControlDevice.ControlDevice == CONTROLDEVICETYPE.MS1000)
                                        {
                                            // A grid without an IP address from its alarm channel
                                            // falls back to searching net.def by the sensor's
                                            // network id.
                                            if (gridType.Value.ipSR2 == null)
                                            {
                                                try
                                                {
                                                    // Walks net.def in 154-byte steps. A record matches
                                                    // when its byte at offset 88 is 1 and its byte at
                                                    // offset 84 equals CSensorList.RLogNetID for this
                                                    // sensor. The IP text is read from offset 65, with
                                                    // its length at offset 64.
                                                    for (j = 0; j < dwDefinitions.Length; j += 154)
                                                    {
                                                        if (dwDefinitions[j + 88] == 1 && dwDefinitions[j + 84] == CSensorList.RLogNetID(iGridID))
                                                        {
                                                            gridType.Value.ipSR2 = IPAddress.Parse(Encoding.ASCII.GetString(dwDefinitions, j + 65, dwDefinitions[j + 64]));
                                                            break;
                                                        }
                                                    }
                                                    if (gridType.Value.ipSR2 == null)
                                                    {
                                                        LogFile.CLogFile.WriteError("Grid Import: Cannot find SR2 in net.def for Grid: " + gridType.Key);
                                                        createLocalAlarmLogicalGroup = false;
                                                        gridTypeDefinition.ReadToFollowing("Specifications"); // skip the rest of specifications element
                                                        // The grid stays unwritten, so the next member
                                                        // sensor repeats this search.
                                                        continue;
                                                    }
                                                }
                                                catch (System.ArgumentException argExc)
                                                {
                                                    LogFile.CLogFile.WriteError("Grid Import: " + argExc.Message);
                                                    LogFile.CLogFile.WriteError("Grid Import: error decoding SR2 IP address for Sensor: " + SensorList[iGridID].dbSensorID.ToString(System.Globalization.CultureInfo.InvariantCulture) + " on Grid: " + gridType.Key);
                                                    createLocalAlarmLogicalGroup = false;
                                                    continue;
                                                }
                                                catch (System.FormatException frmtExc)
                                                {
                                                    LogFile.CLogFile.WriteError("Grid Import: " + frmtExc.Message);
                                                    LogFile.CLogFile.WriteWarning("Grid Import: error decoding SR2 IP address for Sensor: " + SensorList[iGridID].dbSensorID.ToString(System.Globalization.CultureInfo.InvariantCulture) + " on Grid: " + gridType.Key);
                                                    createLocalAlarmLogicalGroup = false;
                                                    continue;
                                                }
                                            }
                                            // The IP address found for the grid is reused as the
                                            // cdIpAddress to match in the controldevice table.
                                            sTmp = gridType.Value.ipSR2.ToString();
                                        }
                                        else
                                        {
                                            // For other connectable devices, the cdIpAddress to
                                            // match is a fixed text chosen by device type.
                                            sTmp = this.GetDefaultIpText(RLogNetToControlDevice.ControlDevice);
                                        }
                                        checkGridCmd.CommandText = "SELECT TOP 1 idControlDevice FROM controldevice WHERE cdIpAddress = '" + sTmp
                                            + "' AND  idSites = '" + iSiteID.ToString(System.Globalization.CultureInfo.InvariantCulture) + "'";
                                        using (SqlDataReader cdResultsReader = checkGridCmd.ExecuteReader())
                                        {
                                            // Without a controldevice row for this address and
                                            // site, the grid is not written. iIdGrid stays
                                            // negative, so the next member sensor tries again.
                                            if (!cdResultsReader.Read())
                                            {
                                                LogFile.CLogFile.WriteWarning("Grid Import: Cannot find controldevice record with IP address: " + sTmp + ". Ignoring Grid: " + gridType.Key);
                                                cdResultsReader.Close();
                                                createLocalAlarmLogicalGroup = false;
                                                gridTypeDefinition.ReadToFollowing("Specifications"); // skip the rest of specifications element
                                                continue;
                                            }
                                            // n holds the idControlDevice. It is used only for the
                                            // local-alarm control device row below.
                                            n = cdResultsReader.GetInt32(0);
                                        }
                                    }
                                    else
                                    {
                                        // Devices that are not connectable have no controldevice
                                        // row, so -1 is stored as the idControlDevice if a local
                                        // alarm row is written.
                                        n = -1;
                                    }
                                    // The insert and the identity query run in one batch, so
                                    // ExecuteScalar returns the new idGrid.
                                    checkGridCmd.CommandText = "INSERT INTO dbo.grid (gridName, grid_idSites) VALUES ( @gridName, '"
                                        + iSiteID.ToString(System.Globalization.CultureInfo.InvariantCulture) + "'); SELECT CAST(scope_identity() AS int)";
                                    checkGridCmd.Parameters.AddWithValue("@gridName", gridType.Key);
                                    gridType.Value.iIdGrid = (int)checkGridCmd.ExecuteScalar();
                                    checkGridCmd.Parameters.Clear();
                                    sTmp = gridType.Value.iIdGrid.ToString(System.Globalization.CultureInfo.InvariantCulture);
                                    // Gives every admin user found at the start access to the new
                                    // grid.
                                    foreach (int usrId in userIdList)
                                    {
                                        checkGridCmd.CommandText = "INSERT INTO dbo.userGroupGrids (idSite, idUserGroup, idGrid) VALUES ('" +
                                                iSiteID.ToString(System.Globalization.CultureInfo.InvariantCulture) + "', '" + usrId.ToString(System.Globalization.CultureInfo.InvariantCulture) + "', '" + sTmp + "')";
                                        checkGridCmd.ExecuteNonQuery();
                                    }
                                    // Writes exactly iColumns field rows, numbered from 1.
                                    // Example: iColumns 4 with titles "A,,C" gives rows 1 "A", 2
                                    // unnamed, 3 "C" and 4 unnamed.
                                    for (j = 0; j < gridType.Value.iColumns; j++)
                                    {
                                        if (j < gridType.Value.sColumns.Length && !gridType.Value.sColumns[j].Equals(string.Empty))
                                        {
                                            checkGridCmd.CommandText = "INSERT INTO dbo.gridFields (fieldName, fieldSequenceNo, Grid_idGrid) VALUES (@fieldName, '" +
                                            (j + 1).ToString(System.Globalization.CultureInfo.InvariantCulture) +
                                            "', '" + sTmp + "')";
                                            checkGridCmd.Parameters.AddWithValue("@fieldName", gridType.Value.sColumns[j]);
                                        }
                                        else
                                        {
                                            checkGridCmd.CommandText = "INSERT INTO dbo.gridFields (fieldSequenceNo, Grid_idGrid) VALUES (N'" + (j + 1).ToString(System.Globalization.CultureInfo.InvariantCulture) +
                                            "', '" + sTmp + "')";
                                        }
                                        checkGridCmd.ExecuteNonQuery();
                                        checkGridCmd.Parameters.Clear();
                                    }
                                    // Writes the logical group and control device rows only once
                                    // per grid, when the grid is created and its channel was not
                                    // set to -1.
                                    if (RLogNetToControlDevice.HasLocalAlarmCapability && !(gridType.Value.iAlarmChannel < 0))
                                    {
                                        // The group name is the grid name, an underscore, the site
                                        // id and a localized suffix. An existing group with that
                                        // name is reused instead of creating a duplicate.
                                        sSerial = gridType.Key + "_" + iSiteID.ToString(System.Globalization.CultureInfo.InvariantCulture) + LocRM.GetString("ImportedLocalAlarm");
                                        checkGridCmd.Parameters.AddWithValue("@logicalGroupName", sSerial);
                                        checkGridCmd.CommandText = "SELECT COUNT(0) FROM dbo.logicalgroups WHERE logicalGroupName = @logicalGroupName";
                                        if ((int)checkGridCmd.ExecuteScalar() == 0)
                                        {
                                            checkGridCmd.CommandText = "INSERT INTO dbo.logicalgroups (logicalGroupName) VALUES (@logicalGroupName); SELECT CAST(scope_identity() AS int)";
                                            gridType.Value.iIdLogicalGroups = (int)checkGridCmd.ExecuteScalar();
                                        }
                                        else
                                        {
                                            checkGridCmd.CommandText = "SELECT TOP 1 idLogicalGroups FROM dbo.logicalgroups WHERE logicalGroupName = @logicalGroupName";
                                            gridType.Value.iIdLogicalGroups = (int)checkGridCmd.ExecuteScalar();
                                        }
                                        checkGridCmd.Parameters.Clear();
                                        checkGridCmd.CommandText = "INSERT INTO dbo.logicalgroupscontroldevice (idLogicalGroups, idControlDevice, srAlarmEnabled, srChannelID)" +
                                            string.Format(" VALUES ({0}, {1}, 'TRUE', {2})",
                                            gridType.Value.iIdLogicalGroups.ToString(System.Globalization.CultureInfo.InvariantCulture),
                                            n.ToString(System.Globalization.CultureInfo.InvariantCulture),
                                            gridType.Value.iAlarmChannel.ToString(System.Globalization.CultureInfo.InvariantCulture));
                                        checkGridCmd.ExecuteNonQuery();
                                    }
                                }
                                // Every member sensor gets a gridsensor row, whether it created
                                // the grid or joined one created earlier in this loop.
                                checkGridCmd.CommandText = string.Format("INSERT INTO dbo.gridsensor (idGrid, sensorSerialNo, idSites, deleted) VALUES ({0}, {1}, {2}, 'FALSE')",
                                    gridType.Value.iIdGrid.ToString(System.Globalization.CultureInfo.InvariantCulture),
                                    SensorList[iGridID].dbSensorID.ToString(System.Globalization.CultureInfo.InvariantCulture),
                                    iSiteID.ToString(System.Globalization.CultureInfo.InvariantCulture));
                                checkGridCmd.ExecuteNonQuery();
                                // Each member sensor of a grid with a local alarm is also linked
                                // to that grid's logical group for this site.
                                if (RLogNetToControlDevice.HasLocalAlarmCapability && !(gridType.Value.iAlarmChannel < 0))
                                {
                                    checkGridCmd.CommandText = "INSERT INTO dbo.logicalgroupssites (idLogicalGroups, idSites, idGrid, sensorSerialNo)" +
                                        string.Format(" VALUES ({0}, {1}, {2}, {3})", gridType.Value.iIdLogicalGroups.ToString(System.Globalization.CultureInfo.InvariantCulture),
                                        iSiteID.ToString(System.Globalization.CultureInfo.InvariantCulture),
                                        gridType.Value.iIdGrid.ToString(System.Globalization.CultureInfo.InvariantCulture),
                                        SensorList[iGridID].dbSensorID.ToString(System.Globalization.CultureInfo.InvariantCulture));
                                    checkGridCmd.ExecuteNonQuery();
                                }
                            }
                        }
                    }
                    // Only on the user's Yes, the grid named Zone1 is removed, together with its
                    // userGroupGrids and marqueeGrid rows. This happens only if no gridsensor row
                    // refers to it.
                    if (MessageBox.Show(LocRM.GetString("IGDeleteZone1"), LocRM.GetString("ImportGrids"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                    {
                        checkGridCmd.CommandText = @"DECLARE @GridID AS INT; SELECT @GridID = idGrid FROM dbo.grid WHERE gridName = 'Zone1'; IF @GridID IS NOT NULL AND NOT EXISTS (SELECT 1 FROM dbo.gridsensor WHERE idGrid = @GridID) BEGIN DELETE FROM dbo.userGroupGrids WHERE idGrid = @GridID; DELETE FROM dbo.marqueeGrid WHERE idGrid = @GridID; DELETE FROM dbo.grid WHERE idGrid = @GridID; END";
                        checkGridCmd.ExecuteNonQuery();
                    }
                }
                return createLocalAlarmLogicalGroup;
            }
            catch (FileNotFoundException exc)
            {
                // A missing hanind.ini or net.def is not shown here. It goes back to the caller,
                // which has already had the file name logged.
                throw exc;
            }
            catch (SqlException sqlExc)
            {
                // No transaction is used, so rows written before the error remain in the database.
                LogFile.CLogFile.WriteError("Import Grids: " + sqlExc.Message);
                MessageBox.Show(sqlExc.Message, LocRM.GetString("ImportGrids"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (XmlException exc)
            {
                LogFile.CLogFile.WriteError("Import Grids: " + exc.Message);
                MessageBox.Show(exc.Message, LocRM.GetString("ImportGrids"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Returns the fixed cdIpAddress text used for a device without an IP address: "GPRS" for
        /// PPPGateway and "USB" for LeakfinderST. Any other device type throws ArgumentException.
        /// </summary>
        private string GetDefaultIpText(ZALVERO.WebLogDatabaseTypes.CONTROLDEVICETYPE controlDeviceType)
        {
            switch (controlDeviceType)
            {
                case ZALVERO.WebLogDatabaseTypes.CONTROLDEVICETYPE.PPPGateway: return "GPRS";
                case ZALVERO.WebLogDatabaseTypes.CONTROLDEVICETYPE.LeakfinderST: return "USB";
                default:
                    throw new ArgumentException("Unexpected GetIpText argument: " + controlDeviceType.ToString());
            }
        }

        /// <summary>
        /// Holds one note attached to an audit entry, with its text, time and user. GetNotes
        /// creates these and ImportAudit writes each one as an activity log note.
        /// </summary>
        private class AuditNote
        {
            public readonly string note;
            public readonly System.DateTime date;
            public readonly string user;

            public AuditNote(string note, System.DateTime date, string user)
            {
                this.note = note;
                this.date = date;
                this.user = user;
            }
        }

        #region audit logs read/write methods

        /// <summary>
        /// Orders audit file paths for import. Only the file name (Path.GetFileName) is used,
        /// upper-cased, with everything from "AL.CSV" onward removed; the rest must parse as an
        /// integer. The number modulo 10000 is compared first and the quotient only breaks ties.
        /// For example, "120023AL.CSV" gives 120023, compared on 23 and then on 12. A null path
        /// sorts before any non-null path.
        /// </summary>
        private int CompareAuditFiles(string sFile1, string sFile2)
        {
            // The null checks come first, because every step below needs a string.
            if (sFile1 == null)
                return sFile2 == null ? 0 : -1;
            else if (sFile2 == null)
                return 1;
            sFile1 = sFile1.ToUpper(System.Globalization.CultureInfo.InvariantCulture);
            sFile2 = sFile2.ToUpper(System.Globalization.CultureInfo.InvariantCulture);
            sFile1 = Path.GetFileName(sFile1);
            sFile2 = Path.GetFileName(sFile2);
            // If the name has no "AL.CSV", IndexOf returns -1, and Remove then throws
            // ArgumentOutOfRangeException before the format check runs.
            sFile1 = sFile1.Remove(sFile1.IndexOf("AL.CSV"));
            sFile2 = sFile2.Remove(sFile2.IndexOf("AL.CSV"));
            int iFileNo1, iFileNo2;
            // Both names must parse. Otherwise sorting stops with a localized FormatException.
            if (!int.TryParse(sFile1, out iFileNo1) || !int.TryParse(sFile2, out iFileNo2))
            {
                LogFile.CLogFile.WriteError("Audit files cannot be sorted; they have an incorrect naming format.");
                throw new FormatException(LocRM.GetString("AuditFileFormatErr"));
            }
            int iDecade1 = iFileNo1 % 10000;
            int iDecade2 = iFileNo2 % 10000;
            iFileNo1 = iFileNo1 / 10000;
            iFileNo2 = iFileNo2 / 10000;
            int iResult = iDecade1.CompareTo(iDecade2);
            if (iResult == 0)
                return iFileNo1.CompareTo(iFileNo2);
            else
                return iResult;
        }

        /// <summary>
        /// Entry point for an import thread. The finally block decrements the shared
        /// dataImportsCount even when the import throws. Interlocked is used because several import
        /// threads may finish at the same time.
        /// </summary>
        private void ImportAudit(string filename, System.DateTime startDate, System.DateTime endDate, ConcurrentBag<Thread> importThreads)
        {
            try
            {
                ImportAudit(filename, startDate, endDate);
            }
            finally
            {
                importThreads.TakeWhile(t => t == Thread.CurrentThread);
                Interlocked.Decrement(ref dataImportsCount);
            }
        }

        /// <summary>
        /// Reads one audit file and writes its entries that fall inside the date range to the
        /// activity log. Returns false if any entry had a bad date or any AlarmLog call failed.
        /// Entries are processed in file order, and the range checks can stop the file early.
        /// </summary>
        private bool ImportAudit(string filename, System.DateTime startDate, System.DateTime endDate)
        {
            try
            {
                bool success = true;
                bool beforeRangeLogged = false;
                // Can be null. A null value is passed on unchanged as the site of every activity
                // log entry.
                int? siteId = DataAccess.SiteIdFromName(dbConnection, SensorList.sPrimarySite);     // get primary sitename
                // Records end with a comma followed by CR LF. Splitting on that pair keeps bare
                // CRs inside a record, which GetNotes later uses to separate notes.
                string[] lines = File.ReadAllText(filename, Encoding.Default).Split(new string[] { ",\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                System.DateTime entryDateTime;
                string[] tokenArray;
                List<AuditNote> itemNotes;
                int newLogId;
                foreach (string line in lines)
                {
                    try
                    {
                        if (line.StartsWith("Alarm raised at"))      // ignore this entry
                        {
                            continue;
                        }
                        // Fields used: 0 is the date, 1 and 2 are message parts (1 is the sensor
                        // name for alarms), 3 is the message type, and 6 holds the notes.
                        tokenArray = line.Split(',');
                        if (tokenArray.Length < 4)
                        {
                            continue;
                        }
                        if (!System.DateTime.TryParse(tokenArray[0], out entryDateTime))
                        {
                            LogFile.CLogFile.WriteWarning("Invalid date time in file: " + filename);
                            success = false;
                            continue;
                        }
                        // TryParse gives an unspecified kind, so ConvertTimeToUtc treats the time
                        // as local before comparing it with the range.
                        entryDateTime = System.TimeZoneInfo.ConvertTimeToUtc(entryDateTime);
                        if (entryDateTime < startDate)
                        {
                            // firstAuditRangeErr is shared across files, so only the first
                            // out-of-range entry shows the warning. The message box runs on its
                            // own thread so the import continues without waiting for the user.
                            if (firstAuditRangeErr)
                            {
                                firstAuditRangeErr = false;
                                new Thread(() => { MessageBox.Show(LocRM.GetString("AuditEntriesRangeWarning"), LocRM.GetString("ImportAudit"), MessageBoxButtons.OK, MessageBoxIcon.Warning); }).Start();
                            }
                            // Logs the warning once per file, not once per entry.
                            if (!beforeRangeLogged)
                            {
                                LogFile.CLogFile.WriteWarning("Audit entries before " + startDate.ToString("G") + " in audit file: "
                                    + filename + " ignored.");
                                beforeRangeLogged = true;
                            }

                            // Example: with a start date of the 15th, an entry on the 20th of the
                            // month before is skipped, while one on the 10th of that month stops
                            // the whole file.
                            if (entryDateTime < startDate.AddMonths(-1))
                                return success;     // once we reach this time we can ignore all remaining audit in file set
                            continue;               // otherwise just ignore this entry
                        }
                        else
                            if (entryDateTime > endDate)
                        {
                            if (firstAuditRangeErr)
                            {
                                firstAuditRangeErr = false;
                                new Thread(() => { MessageBox.Show(LocRM.GetString("AuditEntriesRangeWarning"), LocRM.GetString("ImportAudit"), MessageBoxButtons.OK, MessageBoxIcon.Warning); }).Start();
                            }
                            LogFile.CLogFile.WriteWarning("Audit entries after " + endDate.ToString("G") + " in audit file: "
                                + filename + " ignored.");
                            return success;             // we're now onto audit logs after the range we're interested in
                        }
                        // Notes are parsed before the message type is checked, so even the ignored
                        // "Time" entries go through GetNotes.
                        itemNotes = GetNotes(tokenArray, entryDateTime);
                        switch (tokenArray[3])      // message type
                        {
                            case "Time":
                                continue;       // old start message, just misleads users. ignore it
                            case "Run":
                            case "Close":
                            case "PassFail":
                            case "Data file created":
                            case "Edit":
                            case "Unable to log":
                            case "InService":
                            case "NoService":
                            case "Logger Download":
                                // Data file created, Edit and Logger Download map to ManualEdit.
                                // Run maps to Run, and Close maps to Completed. PassFail, Unable
                                // to log, InService and NoService stay Misc.
                                ACTIVITYTYPE activity = ACTIVITYTYPE.Misc;
                                if (tokenArray[3] == "Data file created" || tokenArray[3] == "Edit" || tokenArray[3] == "Logger Download")
                                    activity = ACTIVITYTYPE.ManualEdit;
                                else
                                    if (tokenArray[3] == "Run")
                                    activity = ACTIVITYTYPE.Run;
                                else
                                        if (tokenArray[3] == "Close")
                                    activity = ACTIVITYTYPE.Completed;
                                // Each written activity returns its new id, and the entry's notes
                                // are attached to that id.
                                newLogId = DataAccess.WriteActivityLog(dbConnection, tokenArray[1] + " " + tokenArray[2],
                                    entryDateTime, LocRM.GetString("AutomatedImport"), (int)activity, siteId, null, null);
                                foreach (AuditNote note in itemNotes)
                                    DataAccess.WriteActivityLogNote(dbConnection, note.note, note.date, note.user, newLogId);
                                break;
                            case "SR Comms failed":
                            case "SR Comms restored":
                                // Comms entries add the message type to the text so that failure
                                // and restore can be told apart.
                                newLogId = DataAccess.WriteActivityLog(dbConnection, tokenArray[1] + " " + tokenArray[2] + " " + tokenArray[3],
                                    entryDateTime, LocRM.GetString("AutomatedImport"), (int)ACTIVITYTYPE.SmartReceiver, siteId, null, null);
                                foreach (AuditNote note in itemNotes)
                                    DataAccess.WriteActivityLogNote(dbConnection, note.note, note.date, note.user, newLogId);
                                break;
                            case "SerialChange":
                                string message = string.Empty;
                                // With no sensor name, the message is built from fields 2 and 3
                                // instead, and the entry is also logged as unknown.
                                if (string.IsNullOrWhiteSpace(tokenArray[1]))
                                {
                                    LogFile.CLogFile.WriteWarning("Unknown Audit entry: " + line);
                                    message += tokenArray[2] + " " + tokenArray[3];
                                }
                                else
                                {
                                    message += tokenArray[1] + " " + tokenArray[2];
                                }
                                newLogId = DataAccess.WriteActivityLog(dbConnection, message,
                                    entryDateTime, LocRM.GetString("AutomatedImport"), (int)ACTIVITYTYPE.ManualEdit, siteId, null, null);
                                foreach (AuditNote note in itemNotes)
                                    DataAccess.WriteActivityLogNote(dbConnection, note.note, note.date, note.user, newLogId);
                                break;

                            default:    // unknown or alarm
                                // An unnamed entry is written as Misc under the primary site name.
                                // A named entry goes to AlarmLog for the first sensor with that
                                // exact name. If no sensor matches, the entry is dropped and
                                // success is unchanged.
                                if (string.IsNullOrWhiteSpace(tokenArray[1]))
                                {
                                    LogFile.CLogFile.WriteWarning("Unknown Audit entry: " + line);
                                    newLogId = DataAccess.WriteActivityLog(dbConnection, SensorList.sPrimarySite + " " + tokenArray[2] + " " + tokenArray[3],
                                        entryDateTime, LocRM.GetString("AutomatedImport"), (int)ACTIVITYTYPE.Misc, siteId, null, null);
                                    foreach (AuditNote note in itemNotes)
                                        DataAccess.WriteActivityLogNote(dbConnection, note.note, note.date, note.user, newLogId);
                                }
                                else
                                {
                                    string sensor = tokenArray[1];
                                    foreach (CSensorDesc sensorDesc in SensorList.Values)
                                    {
                                        if (sensorDesc.name == sensor)
                                        {
                                            if (!AlarmLog(sensorDesc, entryDateTime, tokenArray, itemNotes))
                                                success = false;
                                            break;
                                        }
                                    }
                                }
                                break;
                        }
                    }
                    catch (ArgumentException arSE)
                    {
                        LogFile.CLogFile.WriteError("Import Audit file: " + filename + " : " + arSE.Message);
                    }
                }
                return success;
            }
            catch (ArgumentException arSe)
            {
                LogFile.CLogFile.WriteError("Import Audit file: " + filename + " : " + arSe.Message);
                MessageBox.Show(arSe.Message, LocRM.GetString("ImportAudit"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Splits field 6 of an audit record into notes. A record with fewer than seven fields has
        /// no notes, and an empty list is returned.
        /// </summary>
        private List<AuditNote> GetNotes(string[] tokens, System.DateTime logEntry)
        {
            if (tokens.Length < 7)
                return new List<AuditNote>();
            List<AuditNote> notes = new List<AuditNote>();
            // Notes are separated by "\r \r" or "_ \r". Blank pieces are dropped.
            IEnumerable<string> userNotes = tokens[6].Split(new string[] { "\r \r", "_ \r" }, StringSplitOptions.RemoveEmptyEntries).Where(s => !String.IsNullOrWhiteSpace(s));
            foreach (string str in userNotes)
            {
                // Only the parsed copy is trimmed of whitespace and leading underscores. Notes
                // that do not match the "Added" form keep their original untrimmed text.
                string note = str.Trim().TrimStart('_');
                // Expects the form "Added <date> (<user>) :-\r<text>". "Added " is 6 characters,
                // so the date runs from index 6 up to the "(". Example: with "(" at 20, the date
                // is characters 6 to 19.
                if (note.StartsWith("Added") && note.IndexOf('(') > 6 && note.IndexOf(')') > 7)
                {
                    string entryDateTimestr = note.Substring(6, note.IndexOf('(') - 6).Trim();
                    System.DateTime noteDate;
                    // If the date does not parse, the note takes the time of its audit entry.
                    if (!System.DateTime.TryParse(entryDateTimestr, out noteDate))
                        noteDate = logEntry;
                    int index = note.IndexOf('(') + 1;
                    int lengthOfUserStr = note.IndexOf(')') - index;
                    // The text starts 5 characters after ") :-\r", which is just past that marker.
                    string msg = note.Substring(note.IndexOf(") :-\r") + 5);
                    // Empty parentheses give a user length of 0, so the note is credited to
                    // "Automated Import".
                    if (lengthOfUserStr > 0)
                        notes.Add(new AuditNote(msg, noteDate, note.Substring(index, lengthOfUserStr)));
                    else
                        notes.Add(new AuditNote(msg, noteDate, "Automated Import"));
                }
                else
                {
                    notes.Add(new AuditNote(str, logEntry, "Automated Import"));
                }
            }
            return notes;
        }
        #endregion
    }
}
