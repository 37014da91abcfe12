/*
 * Dialog that inserts one new row into dbo.sites. The constructor sets localized captions, builds
 * the time zone list and calls InitData to fill the company and parent-site combos. Accept checks
 * that a site name is given, looks up the chosen company's id, builds an INSERT that only names
 * the columns the user filled in, and closes with DialogResult.OK. "Create parent" opens a nested
 * instance of this dialog; if it returns OK, only the site list is reloaded and the last site read
 * is chosen as the parent. Accept resolves the time zone and parent site through the timeZones and
 * Sites dictionaries.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Resources;

namespace TELLERAConfig
{
    public partial class CDialogNewSite : Form
    {
        private ResourceManager LocRM;
        private string sDBConnection;
        /// <summary>
        /// Maps each site name to its idSites. It is rebuilt on each InitData call, alongside the
        /// parent combo, so Accept can turn the combo text into the subSite id.
        /// </summary>
        private Dictionary<string, int> Sites;
        private string sSite;
        /// <summary>
        /// Maps the display name shown in comboBoxTimeZone to TimeZoneInfo.Id, and the Id is what
        /// gets stored in the timeZone column.
        /// </summary>
        private Dictionary<string, string> timeZones;

        public CDialogNewSite(string sDBConnection)
        {
            LocRM = new ResourceManager("TELLERAConfig.WebLoggerConfigStrings", typeof(CDialogCompanyDetails).Assembly);
            this.sDBConnection = sDBConnection;

            // Must run before the caption assignments below, because the controls do not exist
            // until it creates them.
            InitializeComponent();

            buttonAccept.Text = LocRM.GetString("Accept");
            buttonCancel.Text = LocRM.GetString("Cancel");
            buttonCreateParent.Text = LocRM.GetString("CreateParent");
            checkBoxIsSubSite.Text = LocRM.GetString("IsSubSite");
            groupBoxSubSite.Text = LocRM.GetString("SubSite");
            labelAddress.Text = LocRM.GetString("Address");
            labelCompany.Text = LocRM.GetString("CompanyName");
            labelLocation.Text = LocRM.GetString("Location");
            labelPostCode.Text = LocRM.GetString("PostCode");
            labelSiteName.Text = LocRM.GetString("SiteName");
            labelTimeZone.Text = LocRM.GetString("TimeZone");
            Text = LocRM.GetString("CreateSite");

            timeZones = new Dictionary<string, string>();

            foreach (TimeZoneInfo timeZone in TimeZoneInfo.GetSystemTimeZones())
            {
                // Where two system time zones share a display name (abbreviations on Linux), the
                // first one is offered.
                if (timeZones.ContainsKey(timeZone.DisplayName))
                    continue;
                comboBoxTimeZone.Items.Add(timeZone.DisplayName);
                timeZones.Add(timeZone.DisplayName, timeZone.Id);
            }

            InitData(false);
        }

        private void InitData(bool bSitesOnly)
        {
            comboBoxTimeZone.SelectedItem = TimeZoneInfo.Local.DisplayName;

            using (SqlConnection SQLConnection = new SqlConnection(sDBConnection))
            {
                SqlCommand cmdQuery = new SqlCommand("SELECT companyName FROM dbo.company", SQLConnection);

                SQLConnection.Open();

                // When bSitesOnly is true, as after creating a parent, the company list and its
                // current selection are left as they are.
                if (!bSitesOnly)
                {
                    SqlDataReader oReader = cmdQuery.ExecuteReader();
                    comboBoxCompany.Items.Clear();

                    while (oReader.Read())
                    {
                        comboBoxCompany.Items.Add(oReader.GetString(0));
                    }

                    // The first reader has to be closed before the same connection runs the sites
                    // query.
                    oReader.Close();

                    if (comboBoxCompany.Items.Count > 0)
                        comboBoxCompany.SelectedIndex = 0;
                }

                // The same command object is reused, with only its text swapped.
                cmdQuery.CommandText = "SELECT idSites, siteName FROM dbo.sites";
                SqlDataReader oReader2 = cmdQuery.ExecuteReader();
                Sites = new Dictionary<string, int>();
                comboBoxParentSite.Items.Clear();
                
                while (oReader2.Read())
                {
                    sSite = oReader2.GetString(1);
                    comboBoxParentSite.Items.Add(sSite);
                    // Parent sites are later found by name, so if two sites share a name the
                    // later one is kept.
                    Sites[sSite] = oReader2.GetInt32(0);
                }

                oReader2.Close();

                if (comboBoxParentSite.Items.Count > 0)
                    comboBoxParentSite.SelectedIndex = 0;
            }
        }

        private void buttonAccept_Click(object sender, EventArgs e)
        {
            if (textBoxSiteName.Text == string.Empty)
            {
                MessageBox.Show(LocRM.GetString("SiteErr"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            using (SqlConnection SQLConnection = new SqlConnection(sDBConnection))
            {
                // This command is used twice. First it runs the company lookup as a scalar, then
                // it collects the INSERT parameters and its text is replaced by the INSERT.
                SqlCommand cmdQuery = new SqlCommand("SELECT TOP 1 idCompany FROM dbo.company WHERE companyName = @companyName", SQLConnection);
                cmdQuery.Parameters.AddWithValue("@companyName", comboBoxCompany.Text);

                SQLConnection.Open();

                string sQueryStart = "INSERT INTO dbo.sites (siteName, idCompany, timeZone";
                string sQueryEnd = " VALUES (@siteName, @idCompany, @timeZone";
                cmdQuery.Parameters.AddWithValue("@siteName", textBoxSiteName.Text);
                // ExecuteScalar gives null when no company row matches the selected name.
                object oIdCompany = cmdQuery.ExecuteScalar();
                if (oIdCompany == null)
                {
                    MessageBox.Show(labelCompany.Text, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                cmdQuery.Parameters.AddWithValue("@idCompany", oIdCompany.ToString());
                cmdQuery.Parameters.AddWithValue("@timeZone", timeZones[comboBoxTimeZone.Text]);

                // subSite is written only when the box is checked and the parent name is found in
                // Sites. Otherwise the column is left out of the INSERT.
                if (checkBoxIsSubSite.Checked && Sites.ContainsKey(comboBoxParentSite.Text))
                {
                    sQueryStart += ", subSite";
                    sQueryEnd += ", @subSite";
                    cmdQuery.Parameters.AddWithValue("@subSite", Sites[comboBoxParentSite.Text]);
                } // if (checkBoxIsSubSite.Checked)

                // Each optional field adds its column to both halves of the query at the same
                // time. With only a location given, the query is "INSERT INTO dbo.sites (siteName,
                // idCompany, timeZone, location) VALUES (@siteName, @idCompany, @timeZone,
                // @location)".
                if (textBoxLocation.Text != string.Empty)
                {
                    sQueryStart += ", location";
                    sQueryEnd += ", @location";
                    cmdQuery.Parameters.AddWithValue("@location", textBoxLocation.Text);
                } // if (textBoxLocation.Text != string.Empty)

                if (textBoxAddress.Text != string.Empty)
                {
                    sQueryStart += ", address";
                    sQueryEnd += ", @address";
                    // The multiline address is joined into one line, so "1 High St" and "Town" on
                    // two lines are stored as "1 High St, Town".
                    cmdQuery.Parameters.AddWithValue("@address", textBoxAddress.Text.Replace(Environment.NewLine, ", "));
                } // if (textBoxAddress.Text != string.Empty)

                if (textBoxPostcode.Text != string.Empty)
                {
                    sQueryStart += ", postCode";
                    sQueryEnd += ", @postCode";
                    cmdQuery.Parameters.AddWithValue("@postCode", textBoxPostcode.Text);
                } // if (textBoxPostcode.Text != string.Empty)

                cmdQuery.CommandText = sQueryStart + ")" + sQueryEnd + ")";
                
                cmdQuery.ExecuteNonQuery();
                SQLConnection.Close();
            }

            // buttonCreateParent_Click checks for this OK result when this dialog is opened as a
            // nested parent-site dialog.
            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }

        private void checkBoxIsSubSite_CheckedChanged(object sender, EventArgs e)
        {
            // The parent combo stays disabled when no sites exist, even if the box is checked.
            comboBoxParentSite.Enabled = checkBoxIsSubSite.Checked && (comboBoxParentSite.Items.Count > 0);
        }

        private void buttonCreateParent_Click(object sender, EventArgs e)
        {
            // The nested dialog is a separate instance with its own connection and lists.
            CDialogNewSite createNewSite = new CDialogNewSite(sDBConnection);

            if (createNewSite.ShowDialog() == DialogResult.OK)
            {
                // Reloads only the sites, so the new parent appears. InitData also sets the time
                // zone combo back to the local zone.
                InitData(true);
                if (comboBoxParentSite.Items.Count > 0)
                    comboBoxParentSite.SelectedIndex = comboBoxParentSite.Items.Count - 1;
                // Setting Checked raises CheckedChanged if it was unchecked, which enables the
                // parent combo.
                checkBoxIsSubSite.Checked = true;
            }
        }

        private void textBoxAddress_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Typing stops at 96 characters: once the length is 96, a letter is dropped but
            // backspace, a control character, still gets through.
            if ((textBoxAddress.Text.Length > 95) && !char.IsControl(e.KeyChar))
                e.Handled = true;
        }
    }
} // namespace TELLERAConfig
