/*
 * Lets the user pick a control device type and, for CR2 or CR2BAC, enter a serial number in a
 * masked box. The caller reads ControlDevice and CR2SerialNumber after the dialog closes; Accept
 * sets DialogResult.OK and Cancel sets DialogResult.Cancel before closing.
 */
using System;
using System.Data;
using System.Text;
using System.Linq;
using System.Windows.Forms;
using System.Resources;

namespace TELLERAConfig
{
    /// <summary>
    /// Class that provides a dialog for selecting a control device that can be used to turn the heat
    /// exchanger on and off.
    /// </summary>
    public partial class CDialogControlDevice : Form
    {
        // Resource Manager for loading Strings for the local language.
        ResourceManager LocRM = new ResourceManager("TELLERAConfig.WebLoggerConfigStrings", typeof(CDialogControlDevice).Assembly);

        #region --- Construction/Destruction ---
        /// <summary>
        /// The constructor fills the list of control device types.
        /// </summary>
        public CDialogControlDevice()
        {
            InitializeComponent();

            buttonAccept.Text = LocRM.GetString("Accept");
            buttonCancel.Text = LocRM.GetString("Cancel");
            labelDevice.Text = LocRM.GetString("Device");
            labelCR2EnterCR2SN.Text = LocRM.GetString("SCDEnterCR2SN");
            Text = LocRM.GetString("SelectControlDevice");

            // Enum.GetValues lists an aliased value once per name, so Distinct leaves one entry
            // per underlying value.
            foreach (ZALVERO.WebLogDatabaseTypes.CONTROLDEVICETYPE controlDeviceType in Enum.GetValues(typeof(ZALVERO.WebLogDatabaseTypes.CONTROLDEVICETYPE)).Cast<ZALVERO.WebLogDatabaseTypes.CONTROLDEVICETYPE>().Distinct())
                comboBoxCtrlDev.Items.Add(controlDeviceType);

            comboBoxCtrlDev.SelectedItem = ZALVERO.WebLogDatabaseTypes.CONTROLDEVICETYPE.ILOGIC2;

            // SelectionChangeCommitted fires only on user changes, not on the programmatic
            // selection above, so the initial enabled state of the serial box is set here.
            maskedTextBoxCR2SN.Enabled = false;
        }
        #endregion

        internal ZALVERO.WebLogDatabaseTypes.CONTROLDEVICETYPE ControlDevice { get { return (ZALVERO.WebLogDatabaseTypes.CONTROLDEVICETYPE) comboBoxCtrlDev.SelectedItem; } }

        /// <summary>
        /// Gives the masked box's text only when CR2 or CR2BAC is selected, otherwise null.
        /// </summary>
        internal string CR2SerialNumber { get { return ControlDevice == ZALVERO.WebLogDatabaseTypes.CONTROLDEVICETYPE.CR2 || ControlDevice == ZALVERO.WebLogDatabaseTypes.CONTROLDEVICETYPE.CR2BAC ? maskedTextBoxCR2SN.Text : null; } }

        #region --- Event Handlers ---
        private void buttonAccept_Click(object sender, EventArgs e)
        {
            // The DialogResult set here is what ShowDialog returns to the caller.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void comboBoxCtrlDev_SelectionChangeCommitted(object sender, EventArgs e)
        {
            maskedTextBoxCR2SN.Enabled = ControlDevice == ZALVERO.WebLogDatabaseTypes.CONTROLDEVICETYPE.CR2 || ControlDevice == ZALVERO.WebLogDatabaseTypes.CONTROLDEVICETYPE.CR2BAC;
        }
        #endregion
    }
}
