/*
 * Shows a caller-supplied image, title and message and asks the user to confirm. Accept sets
 * DialogResult to OK and closes the form. The Cancel button and Escape end the dialog with Cancel
 * through the designer's DialogResult and CancelButton settings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

namespace TELLERAConfig
{
    public class DialogLoadReportsLogo : Form
    {
        private ResourceManager locRM;
        private PictureBox pictureBoxReportLogo;
        private Button buttonAccept;
        private Button buttonCancel;
        private Label labelMessage;
        private IContainer components = null;

        public DialogLoadReportsLogo(Image logo, string title, string message)
        {
            locRM = new ResourceManager("TELLERAConfig.WebLoggerConfigStrings", Assembly.GetExecutingAssembly());
            InitializeComponent();
            // The picture box is 176 by 42 pixels in the default size mode, so a larger logo is
            // clipped rather than scaled.
            pictureBoxReportLogo.Image = logo;
            buttonAccept.Text = locRM.GetString("Accept");
            buttonCancel.Text = locRM.GetString("Cancel");
            Text = title;
            labelMessage.Text = message;
        }

        #region Private Events

        /// <summary>
        /// This explicit OK is needed because, unlike the Cancel button, the accept button has no
        /// DialogResult set in the designer.
        /// </summary>
        private void buttonAccept_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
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
            this.pictureBoxReportLogo = new PictureBox();
            this.buttonAccept = new Button();
            this.buttonCancel = new Button();
            this.labelMessage = new Label();
            ((ISupportInitialize)(this.pictureBoxReportLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxReportLogo
            // 
            this.pictureBoxReportLogo.Location = new Point(55, 12);
            this.pictureBoxReportLogo.Name = "pictureBoxReportLogo";
            this.pictureBoxReportLogo.Size = new Size(176, 42);
            this.pictureBoxReportLogo.TabIndex = 0;
            this.pictureBoxReportLogo.TabStop = false;
            // 
            // buttonAccept
            // 
            this.buttonAccept.Location = new Point(122, 148);
            this.buttonAccept.Name = "buttonAccept";
            this.buttonAccept.Size = new Size(75, 23);
            this.buttonAccept.TabIndex = 1;
            this.buttonAccept.Text = "a";
            this.buttonAccept.UseVisualStyleBackColor = true;
            this.buttonAccept.Click += new EventHandler(this.buttonAccept_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(203, 148);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "c";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // labelMessage
            // 
            this.labelMessage.Location = new Point(12, 67);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new Size(266, 67);
            this.labelMessage.TabIndex = 3;
            this.labelMessage.Text = "label1";
            // 
            // DialogLoadReportsLogo
            // 
            this.AcceptButton = this.buttonAccept;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(290, 183);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonAccept);
            this.Controls.Add(this.pictureBoxReportLogo);
            this.MaximizeBox = false;
            this.Name = "DialogLoadReportsLogo";
            this.ShowIcon = false;
            this.Text = "DialogLoadReportsLogo";
            ((ISupportInitialize)(this.pictureBoxReportLogo)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
