/*
 * Collects a company name and the details of its first site, then writes them to SQL Server when
 * the dialog closes. The constructor localises the labels and fills the time-zone list, keeping a
 * map from each shown display name back to its zone Id. Any close, through Accept or otherwise,
 * first passes the FormClosing checks, which can cancel it. Only a close that goes through reaches
 * FormClosed, which inserts the company, then the site with its time zone and optional fields,
 * then a grid row named Zone1 for that site.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Resources;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;

namespace TELLERAConfig
{
    /// <summary>
    /// Class to provide a dialog to add a company and its first site.
    /// </summary>
    public partial class CDialogCompanyDetails : Form
    {
        // Resource Manager for loading Strings for the local language.
        ResourceManager LocRM = new ResourceManager("TELLERAConfig.WebLoggerConfigStrings", typeof(CDialogCompanyDetails).Assembly);

        /// <summary>
        /// Maps each offered display name to its TimeZoneInfo.Id; filled in the constructor and
        /// read in FormClosed so the Id, not the display text, is stored.
        /// </summary>
        Dictionary<string, string> timeZones;

        string sDBConnection;

        #region --- Construction/Destruction ---
        /// <summary>
        /// Constructor that takes the database connection string used to store the company and site details.
        /// </summary>
        /// <param name="sDBConnection">The MS SQL connection string.</param>
        public CDialogCompanyDetails(string sDBConnection)
        {
            this.sDBConnection = sDBConnection;

            InitializeComponent();

            buttonAccept.Text = LocRM.GetString("Accept");
            labelAddress.Text = LocRM.GetString("Address");
            labelCompany.Text = LocRM.GetString("CompanyName");
            labelLocation.Text = LocRM.GetString("Location");
            labelPostCode.Text = LocRM.GetString("PostCode");
            labelSiteName.Text = LocRM.GetString("SiteName");
            labelTimeZone.Text = LocRM.GetString("TimeZone");
            Text = LocRM.GetString("CompanyDetails");

            timeZones = new Dictionary<string, string>();

            // Where two system zones share a display name (abbreviations on Linux), the first one
            // is offered.
            foreach (TimeZoneInfo tzi in TimeZoneInfo.GetSystemTimeZones())
            {
                if (timeZones.ContainsKey(tzi.DisplayName))
                    continue;
                comboBoxTimeZone.Items.Add(tzi.DisplayName);
                timeZones.Add(tzi.DisplayName, tzi.Id);
            }

            comboBoxTimeZone.SelectedItem = TimeZoneInfo.Local.DisplayName;

            Icon = Properties.Resources.emsicon;
        }


        #endregion

        private void buttonAccept_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, which may cancel it, and then FormClosed, which does the
            // database insert.
            Close();
        }

        private void CDialogCompanyDetails_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (textBoxCompany.Text == string.Empty)
            {
                // Yes substitutes a default company name and lets the close go on; No keeps the
                // dialog open. The site check below runs either way.
                if (MessageBox.Show(LocRM.GetString("CompanyErr"), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    textBoxCompany.Text = LocRM.GetString("DCDDefault");
                else
                    e.Cancel = true;
            }

            // A site name has no default, so the close is cancelled whenever it is empty.
            if (textBoxSiteName.Text == string.Empty)
            {
                MessageBox.Show(LocRM.GetString("SiteErr"), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                e.Cancel = true;
            }
        }

        private void CDialogCompanyDetails_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                string sCompanyID;

                using (SqlConnection SqlCon = new SqlConnection(sDBConnection))
                {
                    // The batch returns the new company identity through scope_identity, cast to
                    // int so ExecuteScalar yields a boxed int.
                    var SqlCmd = new SqlCommand("INSERT INTO dbo.company (companyName)  VALUES ( '" + DataAccess.EscapeQuotationMarks(textBoxCompany.Text) + "'); SELECT CAST(scope_identity() AS int)", SqlCon);

                    SqlCon.Open();

                    // The id is formatted with the invariant culture because it is embedded as
                    // text in the site insert below, which reuses this command and its open
                    // connection.
                    sCompanyID = ((int)SqlCmd.ExecuteScalar()).ToString(CultureInfo.InvariantCulture);

                    string sCommand = "DECLARE @ID TABLE ( idSites int ); INSERT INTO dbo.sites (siteName, idCompany, timeZone";
                    // sValues is left without its closing quote; each optional field below starts
                    // with "', '" and the final "')" closes the last value. E.g. site A, company
                    // id 7, zone Id UTC and only postcode X1 give columns (siteName, idCompany,
                    // timeZone, postCode) with VALUES ('A', '7', 'UTC', 'X1').
                    string sValues = " OUTPUT inserted.idSites INTO @ID VALUES ('" + DataAccess.EscapeQuotationMarks(textBoxSiteName.Text) + "', '" + sCompanyID + "', '" + timeZones[comboBoxTimeZone.Text];

                    if (textBoxLocation.Text != string.Empty)
                    {
                        sCommand += ", location";
                        sValues += "', '" + DataAccess.EscapeQuotationMarks(textBoxLocation.Text);
                    }

                    if (textBoxAddress.Text != string.Empty)
                    {
                        sCommand += ", address";
                        // Multiline address lines are joined with ", " so the stored address is
                        // one line.
                        sValues += "', '" + DataAccess.EscapeQuotationMarks(textBoxAddress.Text.Replace(Environment.NewLine, ", "));
                    }

                    if (textBoxPostcode.Text != string.Empty)
                    {
                        sCommand += ", postCode";
                        sValues += "', '" + DataAccess.EscapeQuotationMarks(textBoxPostcode.Text);
                    }

                    // The OUTPUT clause captures the new site id in the @ID table variable so the
                    // Zone1 grid row is linked to it within the same batch.
                    SqlCmd.CommandText = sCommand + ")" + sValues + "'); INSERT INTO dbo.grid (gridName, grid_idSites) SELECT 'Zone1', idSites FROM @ID;";

                    SqlCmd.ExecuteNonQuery();
                }

            }
            catch (SqlException se)
            {
                LogFile.CLogFile.WriteError("Company Details: " + se.Message);
                MessageBox.Show(se.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// E.g. at 96 characters a typed letter is dropped but Backspace still goes through.
        /// </summary>
        private void textBoxAddress_KeyPress(object sender, KeyPressEventArgs e)
        {
            // limit length but allow for control characters (backspace etc)
            if (textBoxAddress.Text.Length > 95 && !Char.IsControl(e.KeyChar))
                e.Handled = true;
        }
    }
}
