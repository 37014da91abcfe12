/*
 * Lists the file names of the given paths, with the first preselected, and maps the three buttons
 * to the OK, Ignore and Cancel results. Filename maps the selected index back into the same list
 * of paths.
 */
namespace TELLERAConfig
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Resources;
    using System.Windows.Forms;

    /// <summary>
    /// Lets the user pick the data file of a sensor whose file was not found by name. OK gives the
    /// chosen file, Ignore skips the sensor, Cancel asks to skip all remaining sensors.
    /// </summary>
    public class CDialogSelectDatafile : Form
    {
        private readonly ResourceManager LocRM = new ResourceManager("TELLERAConfig.WebLoggerConfigStrings", typeof(CDialogSelectDatafile).Assembly);
        private readonly List<string> files;

        internal ListBox listBoxFiles;
        private Label labelSensor;
        private Button buttonOk;
        private Button buttonIgnore;
        private Button buttonIgnoreAll;

        public CDialogSelectDatafile(string sSensorName, int iPID, List<string> dataFiles)
        {
            // The caller's list is kept by reference and indexed by Filename, so its order must
            // not change while the dialog is open.
            files = dataFiles;
            InitializeComponent();
            Text = LocRM.GetString("SelectDatafile");
            labelSensor.Text = String.Format(CultureInfo.InvariantCulture, "{0} ({1})", sSensorName, iPID);
            buttonOk.Text = LocRM.GetString("Ok");
            buttonIgnore.Text = LocRM.GetString("Ignore");
            buttonIgnoreAll.Text = LocRM.GetString("IgnoreAll");
            foreach (string sFile in files)
                listBoxFiles.Items.Add(Path.GetFileName(sFile));
            // With an empty list nothing is selected, and Filename returns null even after OK.
            if (listBoxFiles.Items.Count > 0)
                listBoxFiles.SelectedIndex = 0;
        }

        /// <summary>Full path of the chosen file, as it was handed in.</summary>
        public string Filename
        {
            get { return listBoxFiles.SelectedIndex < 0 ? null : files[listBoxFiles.SelectedIndex]; }
        }

        /// <summary>
        /// Enter triggers OK, and Escape triggers the ignore-all button because it is the
        /// CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            labelSensor = new Label { Location = new Point(12, 9), Size = new Size(300, 20) };
            listBoxFiles = new ListBox { Location = new Point(12, 32), Size = new Size(300, 160) };
            buttonOk = new Button { Location = new Point(75, 200), DialogResult = DialogResult.OK };
            buttonIgnore = new Button { Location = new Point(156, 200), DialogResult = DialogResult.Ignore };
            buttonIgnoreAll = new Button { Location = new Point(237, 200), DialogResult = DialogResult.Cancel };
            AcceptButton = buttonOk;
            CancelButton = buttonIgnoreAll;
            ClientSize = new Size(324, 235);
            Controls.AddRange(new Control[] { labelSensor, listBoxFiles, buttonOk, buttonIgnore, buttonIgnoreAll });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "CDialogSelectDatafile";
        }
    }
}
