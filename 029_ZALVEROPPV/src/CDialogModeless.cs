/*
 * Fixed-size, non-resizable dialog that shows a title and a one-line message with no buttons of
 * its own; CDeactivate shows it as a wait notice and closes it itself once the blocking call
 * returns.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZALVERO.PPV
{
    public class CDialogModeless : Form
    {
        private System.ComponentModel.IContainer components  = null;
        private Label                            labelMsg;

        public CDialogModeless(string sTitle, string sMsg)
        {
            InitializeComponent();
            labelMsg.Text = sMsg;
            this.Text     = sTitle;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.labelMsg = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelMsg
            // 
            this.labelMsg.AutoSize = true;
            this.labelMsg.Location = new System.Drawing.Point(21, 21);
            this.labelMsg.Name = "labelMsg";
            this.labelMsg.Size = new System.Drawing.Size(35, 13);
            this.labelMsg.TabIndex = 0;
            this.labelMsg.Text = "label1";
            // 
            // CDialogModeless
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(217, 65);
            this.Controls.Add(this.labelMsg);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "CDialogModeless";
            this.Text = "CDialogModeless";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
