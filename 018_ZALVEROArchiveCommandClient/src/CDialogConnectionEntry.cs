/*
 * Small modal form for a host name and port. The constructor fills the fields and clamps the port,
 * and OK closes the form only when a host name is given. The caller reads HostName and Port after
 * ShowDialog returns OK.
 */
using System;
using System.Resources;
using System.Windows.Forms;

namespace ZALVERO.ArchiveCommandClient
{
    /// <summary>
    /// Asks for the host name and port of a service; HostName and Port are read after ShowDialog
    /// returns OK.
    /// </summary>
    public class CDialogConnectionEntry : Form
    {
        private ResourceManager LocRM;
        private Label labelHostName;
        private Label labelPortNumber;
        private TextBox textBoxHostName;
        private NumericUpDown numericUpDownPort;
        private Button buttonOK;
        private Button buttonCancel;

        public CDialogConnectionEntry(string sService, string sHost, int iPort)
        {
            LocRM = new ResourceManager("ZALVERO.ArchiveCommandClient.ArchiveCOmmandClientStrings", typeof(CDialogConnectionEntry).Assembly);
            InitializeComponent();
            Text = LocRM.GetString("CEConnectionEntry") + " - " + sService;
            labelHostName.Text = LocRM.GetString("CEHostName");
            labelPortNumber.Text = LocRM.GetString("CEPortNumber");
            buttonOK.Text = LocRM.GetString("OK");
            buttonCancel.Text = LocRM.GetString("Cancel");
            textBoxHostName.Text = sHost;
            // Clamped to 1..65535 because NumericUpDown throws when Value is set outside Minimum
            // and Maximum; for example, 0 becomes 1 and 70000 becomes 65535.
            numericUpDownPort.Value = Math.Max(numericUpDownPort.Minimum, Math.Min(numericUpDownPort.Maximum, iPort));
            Icon = Properties.Resources.tellera_icon;
        }

        public string HostName
        {
            // Trimmed, so surrounding spaces never reach the caller.
            get { return textBoxHostName.Text.Trim(); }
        }

        public int Port
        {
            get { return (int)numericUpDownPort.Value; }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // A blank or whitespace-only host keeps the dialog open with no message. Pressing
            // Enter also reaches this check, because buttonOK is the AcceptButton.
            if (string.IsNullOrWhiteSpace(textBoxHostName.Text))
            {
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            labelHostName = new Label { Location = new System.Drawing.Point(12, 15), AutoSize = true };
            textBoxHostName = new TextBox { Location = new System.Drawing.Point(100, 12), Width = 180, TabIndex = 0 };
            labelPortNumber = new Label { Location = new System.Drawing.Point(12, 44), AutoSize = true };
            numericUpDownPort = new NumericUpDown { Location = new System.Drawing.Point(100, 41), Width = 80, Minimum = 1, Maximum = 65535, TabIndex = 1 };
            buttonOK = new Button { Location = new System.Drawing.Point(124, 76), TabIndex = 2 };
            buttonCancel = new Button { Location = new System.Drawing.Point(205, 76), DialogResult = DialogResult.Cancel, TabIndex = 3 };
            buttonOK.Click += buttonOK_Click;
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            ClientSize = new System.Drawing.Size(292, 111);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Controls.AddRange(new Control[] { labelHostName, textBoxHostName, labelPortNumber, numericUpDownPort, buttonOK, buttonCancel });
        }
    }
}
