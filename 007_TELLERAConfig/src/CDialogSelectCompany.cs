using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TELLERAConfig
{
    /// <summary>
    /// CDialogSelectCompany
    /// Used with manual DB creation
    /// </summary>
    public partial class CDialogSelectCompany : Form
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="Companies">List of companies</param>
        public CDialogSelectCompany(List<string> Companies)
        {
            InitializeComponent();
            comboBoxCompany.Items.AddRange(Companies.ToArray());
            // Preset so that closing the window by any route other than Accept reports Cancel.
            DialogResult = DialogResult.Cancel;
        }  //CDialogSelectCompany

        private void buttonAccept_Click(object sender, EventArgs e)
        {
            if (comboBoxCompany.SelectedItem == null)
                return;
            DialogResult = DialogResult.OK;
            Close();
        } //buttonAccept_Click

        /// <summary>
        ///     Name of the company
        /// </summary>
        public string Company
        {
            // Read after OK, which Accept gives only once a company is chosen.
            get { return comboBoxCompany.SelectedItem.ToString(); }
        }// Company

    }//CDialogSelectCompany
}
