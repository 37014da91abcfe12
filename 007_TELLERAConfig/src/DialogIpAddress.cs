/*
 * Asks for an IP address through a masked box and for a port from 1024 to 65535, defaulting to
 * 10992, and exposes both as internal properties. The dialog result starts as Cancel and becomes
 * OK only when the accept handler parses the typed address. An address that will not parse shows a
 * localized message and keeps the dialog open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

namespace TELLERAConfig
{
    public class DialogIpAddress : Form
    {
        private ResourceManager locRM;
        private IPAddress ipAddress;
        private Label labelIpAddress;
        private Label labelPort;
        private NumericUpDown numericUpDownPort;
        private MaskedTextBox maskedTextBoxIpAddress;
        private Button buttonAccept;
        private IContainer components = null;

        public DialogIpAddress()
        {
            locRM = new ResourceManager("TELLERAConfig.WebLoggerConfigStrings", Assembly.GetExecutingAssembly());
            // Exceptions thrown while building the controls or reading the strings are caught
            // here. The message is only stored in a local and is neither shown nor rethrown.
            try
            {
                InitializeComponent();
                maskedTextBoxIpAddress.ValidatingType = typeof(IPAddress);

                buttonAccept.Text = locRM.GetString("Accept");
                labelPort.Text = locRM.GetString("PortNumber");
                labelIpAddress.Text = locRM.GetString("IpAddress");
                Text = locRM.GetString("IpAddress");
                // The preset to Cancel means that closing the window any way other than a
                // successful accept reports Cancel.
                DialogResult = DialogResult.Cancel;
            }
            catch (Exception ex)
            {
                string exception = ex.Message;
            }
        }

        internal int Port { get { return (int)numericUpDownPort.Value; } }

        /// <summary>
        /// Holds the last value TryParse produced: null before any accept and after a failed parse.
        /// </summary>
        internal IPAddress IpAddress { get { return ipAddress; } }

        #region Private Events

        private void buttonAccept_Click(object sender, EventArgs e)
        {
            string text = new string(maskedTextBoxIpAddress.Text.Where(c => !char.IsWhiteSpace(c)).ToArray());
            if (!IPAddress.TryParse(text, out ipAddress))
            {
                // The localized text is used as a format string, with the stripped address as its
                // argument.
                string message = string.Format(locRM.GetString("InvalidIpAddrMsg"), text);
                MessageBox.Show(message, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelIpAddress = new Label();
            this.labelPort = new Label();
            this.numericUpDownPort = new NumericUpDown();
            this.maskedTextBoxIpAddress = new MaskedTextBox();
            this.buttonAccept = new Button();
            ((ISupportInitialize)(this.numericUpDownPort)).BeginInit();
            this.SuspendLayout();
            // 
            // labelIpAddress
            // 
            this.labelIpAddress.AutoSize = true;
            this.labelIpAddress.Location = new Point(13, 13);
            this.labelIpAddress.Name = "labelIpAddress";
            this.labelIpAddress.Size = new Size(26, 13);
            this.labelIpAddress.TabIndex = 0;
            this.labelIpAddress.Text = "Add";
            // 
            // labelPort
            // 
            this.labelPort.AutoSize = true;
            this.labelPort.Location = new Point(13, 42);
            this.labelPort.Name = "labelPort";
            this.labelPort.Size = new Size(16, 13);
            this.labelPort.TabIndex = 1;
            this.labelPort.Text = "pt";
            // 
            // numericUpDownPort
            // 
            this.numericUpDownPort.Location = new Point(117, 40);
            this.numericUpDownPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numericUpDownPort.Minimum = new decimal(new int[] { 1024, 0, 0, 0 });
            this.numericUpDownPort.Name = "numericUpDownPort";
            this.numericUpDownPort.Size = new Size(91, 20);
            this.numericUpDownPort.TabIndex = 2;
            this.numericUpDownPort.Value = new decimal(new int[] { 10992, 0, 0, 0 });
            // 
            // maskedTextBoxIpAddress
            // 
            this.maskedTextBoxIpAddress.Location = new Point(117, 10);
            this.maskedTextBoxIpAddress.Mask = "###.###.###.###";
            this.maskedTextBoxIpAddress.Name = "maskedTextBoxIpAddress";
            this.maskedTextBoxIpAddress.Size = new Size(91, 20);
            this.maskedTextBoxIpAddress.TabIndex = 1;
            // 
            // buttonAccept
            // 
            this.buttonAccept.Location = new Point(133, 78);
            this.buttonAccept.Name = "buttonAccept";
            this.buttonAccept.Size = new Size(75, 23);
            this.buttonAccept.TabIndex = 3;
            this.buttonAccept.Text = "button1";
            this.buttonAccept.UseVisualStyleBackColor = true;
            this.buttonAccept.Click += new EventHandler(this.buttonAccept_Click);
            // 
            // DialogIpAddress
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(226, 113);
            this.Controls.Add(this.buttonAccept);
            this.Controls.Add(this.maskedTextBoxIpAddress);
            this.Controls.Add(this.numericUpDownPort);
            this.Controls.Add(this.labelPort);
            this.Controls.Add(this.labelIpAddress);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogIpAddress";
            this.ShowIcon = false;
            this.Text = "DialogIpAddress";
            ((ISupportInitialize)(this.numericUpDownPort)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
