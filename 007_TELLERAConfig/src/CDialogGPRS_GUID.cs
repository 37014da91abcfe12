/*
 * Shows and edits the GPRS GUID stored against a company. The constructor only stores the
 * connection string and localises the texts; the database is read in the Shown handler, which
 * loads every named company with its GUID, picks one (asking through CDialogSelectCompany when
 * there are several) and shows its GUID. The chosen name is kept in sCompany, which Accept uses as
 * the key of a parameterised UPDATE that either clears the GUID or stores a newly entered one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Resources;

using LogFile;

namespace TELLERAConfig
{
    /// <summary>
    /// Dialog to provide a location to view and edit the GPRS GUID that all GPRS devices registered
    /// to the company must have.
    /// </summary>
    public partial class CDialogGPRS_GUID : Form
    {
        // The GPRS GUID for the company if it has one specified in the database.
        Guid guidGPRS;

        // Resource Manager for localised strings
        ResourceManager LocRM;

        /// <summary>
        /// sCompany stays null until Shown picks a company, for example when the company table has
        /// no named rows; Accept then sends it as DBNull.
        /// </summary>
        string sDBConnection;
        string sCompany;

        #region --- Construction/Destruction ---
        /// <summary>
        /// The class requires the database connection.
        /// </summary>
        /// <param name="sDBConnection">The MS SQL connection string.</param>
        public CDialogGPRS_GUID(string sDBConnection)
        {
            this.sDBConnection = sDBConnection;

            LocRM = new ResourceManager("TELLERAConfig.WebLoggerConfigStrings", typeof(CDialogGPRS_GUID).Assembly);
            
            InitializeComponent();

            buttonAccept.Text = LocRM.GetString("Accept");
            buttonCancel.Text = LocRM.GetString("Cancel");
            labelGuid.Text = LocRM.GetString("DGGGuid");
            Text = LocRM.GetString("DGGGPRS_GUID");

            Icon = Properties.Resources.emsicon;
        }
        #endregion
        #region --- Event Handlers ---
        /// <summary>
        /// Runs once the form is visible, so the selection dialog opens over it and Close can end
        /// this dialog if that selection is cancelled.
        /// </summary>
        private void CDialogGPRS_GUID_Shown(object sender, EventArgs e)
        {
            Dictionary<string, Guid> GPRSGuids = new Dictionary<string, Guid>();

            try
            {

                // Read all the companies together with their GPRS GUID, if they have one

                using (SqlConnection SqlCon = new SqlConnection(sDBConnection))
                using (SqlCommand SqlCmd = new SqlCommand("SELECT companyName, GPRSGuid FROM dbo.company;", SqlCon))
                {
                    SqlCon.Open();

                    using (SqlDataReader rdr = SqlCmd.ExecuteReader())
                        while (rdr.Read())
                        {
                            // Rows without a company name are skipped; a missing or unparsable
                            // GUID is recorded as Guid.Empty.
                            if (rdr.IsDBNull(0))
                                continue;

                            Guid g;

                            if (rdr.IsDBNull(1))
                                g = Guid.Empty;
                            else if (!Guid.TryParse(rdr.GetString(1), out g))
                                g = Guid.Empty;
                           
                            // Dictionary.Add throws ArgumentException if two rows share a company
                            // name.
                            GPRSGuids.Add(rdr.GetString(0), g);
                        }
                }

                // With no companies nothing is selected and the box stays empty.
                if (GPRSGuids.Count == 0)
                    return;

                // with more than one company the user has to select the company
                if (GPRSGuids.Count > 1)
                {
                    CDialogSelectCompany dlg = new CDialogSelectCompany(GPRSGuids.Keys.ToList());

                    // Any result other than OK ends here, before a company or GUID is chosen.
                    if (dlg.ShowDialog() != DialogResult.OK)
                    {
                        // closing will exit the dialog
                        Close();
                        return;
                    }

                    sCompany = dlg.Company;
                }
                else
                {
                    sCompany = GPRSGuids.First().Key;
                }

                guidGPRS = GPRSGuids[sCompany];
               
                // Guid.Empty shows as an empty box, so accepting it unchanged asks whether to
                // clear the stored GUID.
                textBoxGUID.Text = guidGPRS == Guid.Empty ? string.Empty : guidGPRS.ToString();
            }
            catch (SqlException se)
            {
                CLogFile.WriteError("CDialogGPRS_GUID Initialise: " + se.Message);
                MessageBox.Show(se.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Three outcomes: blank text asks before clearing, text that parses as a GUID is stored,
        /// and anything else is shown back in an error message while the dialog stays open.
        /// </summary>
        private void buttonAccept_Click(object sender, EventArgs e)
        {
            Guid GPRSGuid;

            // if the box is empty then we could be about to delete a GUID
            if (string.IsNullOrWhiteSpace(textBoxGUID.Text))
            {
                // No leaves the dialog open with nothing written; Yes sets the column to NULL for
                // the chosen company.
                if (MessageBox.Show(LocRM.GetString("DGGGuidEmpty"), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Hand) == DialogResult.Yes)
                {
                    try
                    {
                        using (SqlConnection SqlCon = new SqlConnection(sDBConnection))
                        using (SqlCommand SqlCmd = new SqlCommand("UPDATE dbo.company SET GPRSGuid = NULL WHERE companyName = @company;", SqlCon))
                        {
                            SqlCmd.Parameters.AddWithValue("@company", (object)sCompany ?? DBNull.Value);

                            SqlCon.Open();

                            SqlCmd.ExecuteNonQuery();
                        }
                    }
                    catch (SqlException se)
                    {
                        CLogFile.WriteError("CDialogGPRS_GUID Accept: " + se.Message);
                        MessageBox.Show(se.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }

                    // The dialog closes after the update even if it failed, once the error has
                    // been shown.
                    Close();
                }
            }
            else if (Guid.TryParse(textBoxGUID.Text.Trim(), out GPRSGuid))
            {
                try
                {
                    using (SqlConnection SqlCon = new SqlConnection(sDBConnection))
                    using (SqlCommand SqlCmd = new SqlCommand("UPDATE dbo.company SET GPRSGuid = @guid WHERE companyName = @company;", SqlCon))
                    {
                        // TryParse accepts the trimmed text in any standard GUID format, e.g. with
                        // braces, and the value is stored in the hyphenated 36-character form
                        // produced by ToString().
                        SqlCmd.Parameters.AddWithValue("@guid", GPRSGuid.ToString());
                        SqlCmd.Parameters.AddWithValue("@company", (object)sCompany ?? DBNull.Value);

                        SqlCon.Open();

                        SqlCmd.ExecuteNonQuery();
                    }
                }
                catch (SqlException se)
                {
                    CLogFile.WriteError("CDialogGPRS_GUID Accept: " + se.Message);
                    MessageBox.Show(se.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }

                // As with clearing, Close runs whether or not the update succeeded.
                Close();
            }
            else
                MessageBox.Show(string.Format(LocRM.GetString("DGGIsNotGuid"), textBoxGUID.Text), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Closes without writing anything.
            Close();
        }
        #endregion
    }
}
