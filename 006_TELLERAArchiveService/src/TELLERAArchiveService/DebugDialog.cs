/*
 * Creates a CEMSArchive when the form is built, keeps it in a static field, and disposes it when
 * the form closes.
 */
using TELLERAArchiveService;
using System.Windows.Forms;

namespace TELLERAArchiveService
{
    public partial class DebugDialog : Form
    {
        private static CEMSArchive TELLERAArchive;

        public DebugDialog()
        {
            InitializeComponent();
            TELLERAArchive = CEMSArchive.Create();
        }

        private void DebugDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (TELLERAArchive != null)
                TELLERAArchive.Dispose();
        }
    }
}
