/*
 * Lets the user pick or create a control-device group for a chosen site and, on Accept, adds that
 * group and its control devices to the SQL database in a way that depends on the device type
 * passed in. Loading the form fills name-to-ID dictionaries for hardware services and sites from
 * the database, and a group-to-site map from DataAccess. The combo boxes show those names, and the
 * inserts look IDs up by the combo text, so the text must match a loaded key. The create buttons
 * open other dialogs and then call InitData again to reload. After OK, callers read the chosen
 * site and group through the public properties.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using LogFile;
using ZALVERO.WebLogDatabaseTypes;


namespace TELLERAConfig
{
/// <summary>
/// CDialogNewSRGroup
/// 
/// </summary>
    public partial class CDialogNewSRGroup : Form
    {
        
        /// <summary>
        /// Maps each group name to its site ID. It is not readonly because InitData replaces it on
        /// every reload, and Accept adds a newly created group to it so later checks see that
        /// group.
        /// </summary>
        Dictionary<string, int> controlDeviceGroupSites;
        readonly CONTROLDEVICETYPE eControlDevice;
        /// <summary>
        /// Hardware service name to ID, filled by InitData. Accept uses it both to validate the
        /// typed service and to supply the ID that is inserted.
        /// </summary>
        readonly Dictionary<string, int> HardwareServices;
        readonly int iRLogNetID;
        /// <summary>
        /// Supplies every caption and message in the dialog, so all visible text comes from this
        /// resource set rather than from the designer.
        /// </summary>
        readonly ResourceManager LocRM = new ResourceManager("TELLERAConfig.WebLoggerConfigStrings", typeof(CDialogNewSRGroup).Assembly);

        /// <summary>
        /// Only the GPRS and CR2 branch of Accept reads this. A blank or whitespace value is stored
        /// as NULL.
        /// </summary>
        readonly string sCR2SerialNumber;
        readonly string sDBConnection;
        /// <summary>
        /// Site name to ID. The dropdown-list site combo can only show these names, so
        /// Sites[comboBoxSite.Text] resolves whenever a site is selected.
        /// </summary>
        readonly Dictionary<string, int> Sites;

        /// <summary>
        /// Constructor class
        /// </summary>
        /// <param name="sDBConnection"></param>
        /// <param name="eControlDevice"></param>
        /// <param name="iRLogNetID"></param>
        /// <param name="sCR2SerialNumber"></param>
        public CDialogNewSRGroup(string sDBConnection, CONTROLDEVICETYPE eControlDevice, int iRLogNetID,
            string sCR2SerialNumber)
        {
            // The fields must be set before InitializeComponent, because the designer wires events
            // whose handlers read eControlDevice and the dictionaries.
            this.sDBConnection = sDBConnection;
            this.eControlDevice = eControlDevice;
            this.iRLogNetID = iRLogNetID;
            controlDeviceGroupSites = new Dictionary<string, int>();
            HardwareServices = new Dictionary<string, int>();
            Sites = new Dictionary<string, int>();
            this.sCR2SerialNumber = sCR2SerialNumber;
            InitializeComponent();

            buttonAccept.Text = LocRM.GetString("Accept");
            buttonCancel.Text = LocRM.GetString("Cancel");
            buttonHWSCreate.Text = LocRM.GetString("Create");
            buttonSiteCreate.Text = LocRM.GetString("Create");
            groupBoxHWService.Text = LocRM.GetString("HardwareService");
            groupBoxSite.Text = LocRM.GetString("SiteName");
            groupBoxSR.Text = LocRM.GetString("SRGroup");
            labelGroupInterval.Text = LocRM.GetString("DNSGGroupInterval");
            labelGroupName.Text = LocRM.GetString("DNSGEnterName");
            // The instruction text is formatted with the net ID in invariant form. For example, ID
            // 7 is inserted as "7".
            textBoxInstructions.Text = string.Format(LocRM.GetString("DNSGInstructions"),
                iRLogNetID.ToString(CultureInfo.InvariantCulture));
            Text = LocRM.GetString("DNSGNewSRGroup");
        }
        #region UI callbacks

        private void CDialogNewSRGroup_Load(object sender, EventArgs e)
        {
            // Data is loaded first, so the enable rules below apply to combo boxes that are
            // already filled.
            InitData();

            // With UNSPECIFIED the group box stays disabled, and Accept skips all database work.
            groupBoxSR.Enabled = eControlDevice != CONTROLDEVICETYPE.UNSPECIFIED;
            // Only GPRS and CR2_SR1 devices store a hardware service ID. CR2 inserts NULL, and
            // CR2_SR2 passes null.
            groupBoxHWService.Enabled = eControlDevice == CONTROLDEVICETYPE.GPRS ||
                                        eControlDevice == CONTROLDEVICETYPE.CR2_SR1;
        } //CDialogNewSRGroup_Load

        private void InitData()
        {
            // The group-to-site map is fetched again here, so a reload picks up groups created
            // elsewhere.
            controlDeviceGroupSites = DataAccess.ControlDeviceGroupSites(sDBConnection);
            // InitData is called again by the create buttons, and clearing here keeps reloads from
            // adding duplicate services.
            comboBoxHWService.Items.Clear();
            // The loop repeats until at least one hardware service exists. Each time the list is
            // still empty, the hardware-services dialog is shown, and then the tables are read
            // again.
            while (comboBoxHWService.Items.Count == 0)
            {
                using (var conn = new SqlConnection(sDBConnection))
                using (var sqlCmd =
                    new SqlCommand("SELECT idHardwareServices, hardwareServiceName FROM dbo.hardwareservices",
                        conn))
                {
                    conn.Open();
                    using (var sqlReader = sqlCmd.ExecuteReader())
                    {
                        // The dictionary is cleared inside the reader block, so each pass of the
                        // loop rebuilds it from the current rows.
                        HardwareServices.Clear();
                        while (sqlReader.Read())
                        {
                            comboBoxHWService.Items.Add(sqlReader.GetString(1)); // hardwareServiceName
                            // Dictionary.Add throws if two services share a name; of two sites
                            // that share a name the later one is kept.
                            HardwareServices.Add(sqlReader.GetString(1), sqlReader.GetInt32(0));
                        }
                    }
                    // The same command and connection are reused. The first reader has already
                    // been disposed, which lets a second reader open on this connection.
                    sqlCmd.CommandText = "SELECT idSites, siteName FROM dbo.sites";
                    using (var sqlReader = sqlCmd.ExecuteReader())
                    {
                        Sites.Clear();
                        comboBoxSite.Items.Clear();
                        while (sqlReader.Read())
                        {
                            comboBoxSite.Items.Add(sqlReader.GetString(1)); // siteName
                            Sites[sqlReader.GetString(1)] = sqlReader.GetInt32(0);
                        }
                    }
                }
                // The first site is selected, and only that site's groups are loaded into the
                // group combo.
                if (comboBoxSite.Items.Count > 0)
                {
                    comboBoxSite.SelectedIndex = 0;
                    LoadGroupCombo(Sites[comboBoxSite.Text]);
                }
                // This is reached only when the services table is empty. The dialog lets the user
                // add rows before the next pass.
                if (comboBoxHWService.Items.Count == 0)
                {
                    var frmHWS = new CDialogHWservices(sDBConnection);
                    frmHWS.ShowDialog();
                }
            } //while

            #region Select first item
            // Index 0 is valid here, because the loop exits only with at least one item.
            comboBoxHWService.SelectedIndex = 0;
            // For other device types, the first service whose name contains the type name
            // (case-insensitive) replaces the default. For example, GPRS picks the first name
            // containing "GPRS". If none matches, the first item stays selected.
            if (eControlDevice != CONTROLDEVICETYPE.CR2 && eControlDevice != CONTROLDEVICETYPE.UNSPECIFIED)
            {
                var sType = eControlDevice.ToString().ToUpper(CultureInfo.InvariantCulture);
                foreach (string s in comboBoxHWService.Items)
                    if (s.ToUpper(CultureInfo.InvariantCulture).Contains(sType))
                    {
                        comboBoxHWService.SelectedItem = s;
                        break;
                    }
            }
            #endregion
        }//InitData

        /// <summary>
        /// The group combo is refilled with only the groups mapped to this site, and the first one
        /// is selected. With no groups, the text stays empty, and Accept reports an error until a
        /// name is typed.
        /// </summary>
        void LoadGroupCombo(int idSite)
        {
            comboBoxSRGroup.Text = string.Empty;
            comboBoxSRGroup.Items.Clear();

            foreach (var kvp in from kvp in controlDeviceGroupSites where kvp.Value == idSite select kvp)
                comboBoxSRGroup.Items.Add(kvp.Key);
            if (comboBoxSRGroup.Items.Count > 0) comboBoxSRGroup.SelectedIndex = 0;
        }//LoadGroupCombo

        private void comboBoxSRGroup_TextChanged(object sender, EventArgs e)
        {
            // The state before the change is recorded, so the default interval is set only when
            // the control goes from disabled to enabled.
            var optionChanged = numericUpDownInterval.Enabled;

            // An interval is editable only for CR2_SR1 and CR2_SR2, and only while the text names
            // a group not in the list, which means a new group is being created.
            numericUpDownInterval.Enabled = (eControlDevice == CONTROLDEVICETYPE.CR2_SR1 ||
                                             eControlDevice == CONTROLDEVICETYPE.CR2_SR2)
                                            && !comboBoxSRGroup.Items.Contains(comboBoxSRGroup.Text);
            // Example: with CR2_SR2, typing a new name enables the control and sets it to 90.
            // Further typing keeps it enabled and leaves any value the user has set.
            if (!optionChanged && numericUpDownInterval.Enabled) numericUpDownInterval.Value = 90;
        } //comboBoxSRGroup_TextChanged

        /// <summary>
        /// User clicked OK
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonAccept_Click(object sender, EventArgs e)
        {
            var added = false;
            try
            {
                // With UNSPECIFIED, nothing is validated or written, and the dialog still closes
                // with OK.
                if (eControlDevice != CONTROLDEVICETYPE.UNSPECIFIED)
                {
                    #region prepare new group/select existent group
                    if (comboBoxSRGroup.Text == string.Empty)
                    {
                        MessageBox.Show(LocRM.GetString("DNSGSelectSRGroupError"), Text, MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                        return;
                    }
                    // The typed service must match a loaded name exactly, because its ID is looked
                    // up by that text in the inserts below.
                    if (groupBoxHWService.Enabled && !HardwareServices.ContainsKey(comboBoxHWService.Text))
                    {
                        MessageBox.Show(LocRM.GetString("HardwareService"), Text, MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                        return;
                    }
                    // A name not in the map means a new group. The interval must be nonzero when
                    // it applies, and it is written as NULL when the control is disabled.
                    if (!controlDeviceGroupSites.Keys.Contains(comboBoxSRGroup.Text))
                    {
                        if (numericUpDownInterval.Enabled && numericUpDownInterval.Value == 0)
                        {
                            MessageBox.Show(LocRM.GetString("DNSGSetIntevalError"), Text, MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                            return;
                        }
                        using (var conn = new SqlConnection(sDBConnection))
                        {
                            var sqlCmd = new SqlCommand(
                                string.Format("INSERT INTO dbo.controlDeviceGroups (groupName, interval) " +
                                              " VALUES (N'{0}', {1})", DataAccess.EscapeQuotationMarks(comboBoxSRGroup.Text),
                                    numericUpDownInterval.Enabled
                                        ? numericUpDownInterval.Value.ToString(CultureInfo.InvariantCulture)
                                        : "NULL"), conn);
                            conn.Open();
                            sqlCmd.ExecuteNonQuery();
                        }
                        // The new group is recorded against the selected site, so a later attempt
                        // in this session takes the existing-group path.
                        controlDeviceGroupSites[comboBoxSRGroup.Text] = Sites[comboBoxSite.Text];
                    }
                    else if (controlDeviceGroupSites.Count(kvp => kvp.Key == comboBoxSRGroup.Text && kvp.Value != Sites[comboBoxSite.Text]) > 0)
                    {
                        // Group names are keys, so at most one entry matches. An existing group
                        // that belongs to a different site is rejected.
                        MessageBox.Show(String.Format(LocRM.GetString("DNSGDuplicateGroupError"), comboBoxSRGroup.Text), Text,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                        return;
                    }
                    #endregion
                    // The group's ID is read by name. This works for both new and existing groups,
                    // since a new one was inserted just above.
                    var sSelectID = "SELECT idGroup FROM dbo.controlDeviceGroups WHERE groupName = N'" +
                                     DataAccess.EscapeQuotationMarks(comboBoxSRGroup.Text) + "'";
                    byte[] msg;
                    int controlDeviceGroupID;
                    using (var conn = new SqlConnection(sDBConnection))
                    using (var sqlCmd = new SqlCommand(sSelectID, conn))
                    {
                        conn.Open();
                        // The cast expects exactly the group's integer ID. If no row matched,
                        // ExecuteScalar returns null and the cast throws.
                        controlDeviceGroupID = (int)sqlCmd.ExecuteScalar();

                        if (eControlDevice == CONTROLDEVICETYPE.CR2_SR1)
                        {
                            // The file is looked for under the configured root path. A missing
                            // file is logged and then thrown out of this handler.
                            if (!System.IO.File.Exists(Properties.Settings.Default.RootPath + "\\net.def"))
                            {
                                CLogFile.WriteError("Net definitions file net.def not found.");
                                throw new System.IO.FileNotFoundException(string.Format(LocRM.GetString("CantFindFile"), "net.def"));
                            }
                            msg = System.IO.File.ReadAllBytes(Properties.Settings.Default.RootPath + "\\net.def");

                            // The file is scanned in 154-byte records. Each record whose byte at
                            // offset 88 is 1 and whose byte at offset 84 equals the net ID adds
                            // one device, so several records can add several devices. Because a
                            // byte is compared, only IDs 0 to 255 can match.
                            for (var i = 0; i < msg.Length; i += 154)
                                if (msg[i + 88] == 1 && msg[i + 84] == iRLogNetID)
                                {
                                    // The address text starts at offset 65, and its length is the
                                    // byte at offset 64. It must parse as an IP address, or the
                                    // whole handler throws.
                                    var ipAdr = Encoding.ASCII.GetString(msg, i + 65, msg[i + 64]).Trim();
                                    IPAddress dummy;
                                    if (!IPAddress.TryParse(ipAdr, out dummy))
                                    {
                                        CLogFile.WriteError("Invalid SR2 IP address " + ipAdr);
                                        throw new ArgumentException(string.Format(LocRM.GetString("InvalidSR2IP"), ipAdr));
                                    }
                                    // The port is read as a 16-bit value at offset 80, with the
                                    // machine's byte order.
                                    var instPort = BitConverter.ToUInt16(msg, i + 80);
                                    // The device name is "SR" followed by the IP. Placeholder {5}
                                    // holds the numeric device type.
                                    sqlCmd.CommandText = string.Format("INSERT INTO dbo.controldevice "+
                                        "(controlDeviceName, controlDeviceType, cdIpAddress, cdListeningPortNo, idGroup,idSites, idHardwareServices) " +
                                        "VALUES (N'SR{0}', {5}, '{0}', {1}, {2}, {3}, {4})",
                                        ipAdr, instPort.ToString(CultureInfo.InvariantCulture),
                                        controlDeviceGroupID.ToString(CultureInfo.InvariantCulture),
                                        Sites[comboBoxSite.Text].ToString(CultureInfo.InvariantCulture),
                                        HardwareServices[comboBoxHWService.Text].ToString(CultureInfo.InvariantCulture),
                                        ((int)eControlDevice).ToString(CultureInfo.InvariantCulture));
                                    
                                    sqlCmd.ExecuteNonQuery();
                                    added = true;
                                }
                        }//if sr1
                        else if (eControlDevice == CONTROLDEVICETYPE.GPRS || eControlDevice == CONTROLDEVICETYPE.CR2)
                        {
                            // The address column gets a fixed value: "USB" for GPRS and "GPRS" for
                            // CR2. The port is 0, and the serial number is passed as a parameter.
                            sqlCmd.CommandText = string.Format("INSERT INTO dbo.controldevice " +
                                "(controlDeviceName, controlDeviceType, cdIpAddress, cdListeningPortNo, idGroup, idSites, idHardwareServices, controlDeviceSerialNo) " +
                                "VALUES ('{0}', {4}, '{5}', 0, {1}, {2}, {3}, @serialNo)",
                                DataAccess.EscapeQuotationMarks(string.Format(LocRM.GetString("CR2controlDeviceName"), comboBoxSRGroup.Text, eControlDevice.ToString())),
                                controlDeviceGroupID.ToString(CultureInfo.InvariantCulture),
                                Sites[comboBoxSite.Text].ToString(CultureInfo.InvariantCulture),
                                eControlDevice == CONTROLDEVICETYPE.CR2 ? "NULL" : HardwareServices[comboBoxHWService.Text].ToString(CultureInfo.InvariantCulture),
                                ((int)eControlDevice).ToString(CultureInfo.InvariantCulture),
                                eControlDevice == CONTROLDEVICETYPE.GPRS ? "USB" : "GPRS");
                            sqlCmd.Parameters.AddWithValue("@serialNo",
                                string.IsNullOrWhiteSpace(sCR2SerialNumber) ? (object)DBNull.Value : sCR2SerialNumber);
                            sqlCmd.ExecuteNonQuery();
                            added = true;
                        }
                        else if (eControlDevice == CONTROLDEVICETYPE.CR2_SR2)
                        {
                            // If the user cancels the address prompt, the handler returns and this
                            // dialog stays open. A group inserted above remains in the database
                            // and in the map.
                            var ipDlg = new DialogIpAddress(); 
                            if (ipDlg.ShowDialog() != DialogResult.OK) return;
                            var ipAdr = ipDlg.IpAddress;
                            var instPort = ipDlg.Port;

                            // The address and port come from the prompt. The last three arguments
                            // are passed as null.
                            DataAccess.InsertControlDevice(sDBConnection,
                                string.Format(LocRM.GetString("CR2controlDeviceName"), comboBoxSRGroup.Text, eControlDevice.ToString()),
                                (int)eControlDevice, ipAdr.ToString(), instPort, controlDeviceGroupID
                                , Sites[comboBoxSite.Text], null, null, null);

                            added = true;
                        }
                     // This is reached with CR2_SR1 when no record in net.def matched, and for
                     // device types that no branch handles.
                     if (!added)
                        {
                            CLogFile.WriteError(string.Format("Active address not found for Net ID: {0} in net.def file.", iRLogNetID.ToString(CultureInfo.InvariantCulture)));
                        }
                    }
                }
                // OK is set even when no device was added. That case is only logged.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (System.IO.FileNotFoundException x)
            {
                // Only these two exception types are caught. The not-found error is rethrown as it
                // is, and other exceptions leave the handler uncaught.
                throw x;
            }
            catch (System.UnauthorizedAccessException x)
            {
                CLogFile.WriteError("New SR Group exception: " + x.Message);
                throw x;
            }
        }//buttonAccept_Click

        private void buttonHWSCreate_Click(object sender, EventArgs e)
        {
            // The new service is prefilled with the typed name, so the create dialog opens with
            // what the user entered.
            var oHwService = new CHWService();
            oHwService.hardwareServiceName = comboBoxHWService.Text;
            var loggerID = DataAccess.GetDBLoggerServiceId(sDBConnection);
            var frmHWS = new CDialogAddEditHWService(sDBConnection, oHwService, loggerID);
            frmHWS.ShowDialog();
            // The data is reloaded so that a newly created service appears in the combo and in the
            // dictionary.
            InitData();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void comboBoxHWService_TextChanged(object sender, EventArgs e)
        {
            // Create is enabled only when the typed text is not an existing service name.
            if (comboBoxHWService.Items.Contains(comboBoxHWService.Text))
            {
                buttonHWSCreate.Enabled = false;
            }
            else
            {
                buttonHWSCreate.Enabled = true;
            }
        }

        private void buttonSiteCreate_Click(object sender, EventArgs e)
        {
            var frm = new CDialogNewSite(sDBConnection);
            frm.ShowDialog();

            // The reload resets the site selection to the first item, and then the last site is
            // selected.
            InitData();
            // Setting SelectedIndex in code does not raise SelectionChangeCommitted, so the group
            // list keeps the groups that InitData loaded for the first site.
            if (comboBoxSite.Items.Count > 0)
                comboBoxSite.SelectedIndex = comboBoxSite.Items.Count - 1;

        }

        public string SiteNmae
        {
            get { return comboBoxSite.Text; }
        }

        public int SiteID
        {
            // The ID is looked up by the displayed name. If no site is selected, the text is empty
            // and the lookup throws.
            get { return Sites[comboBoxSite.Text]; }
        }

        public string SRGroup
        {
            get { return comboBoxSRGroup.Text; }
        }

        public int SRGroupID
        {
            get
            {
                // UNSPECIFIED never creates or selects a group, so -1 stands for no group.
                if (eControlDevice == CONTROLDEVICETYPE.UNSPECIFIED) return -1;
                using (var conn = new SqlConnection(sDBConnection))
                {
                    const string sSelectID =
                        "SELECT TOP 1 idGroup FROM dbo.controlDeviceGroups WHERE groupName = @groupName";

                    using (var sqlCmd = new SqlCommand(sSelectID, conn))
                    {
                        sqlCmd.Parameters.AddWithValue("@groupName", comboBoxSRGroup.Text);
                        conn.Open();

                        // The first row's ID is queried by the exact group name. The cast fails if
                        // no group has that name.
                        return (int)sqlCmd.ExecuteScalar();

                    }
                }
            }
        }

        private void comboBoxSite_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // The group list is reloaded only when the user commits a site choice, and the group
            // combo is cleared first.
            LoadGroupCombo(Sites[comboBoxSite.Text]);
        }

        #endregion
    } //CDialogNewSRGroup
}
