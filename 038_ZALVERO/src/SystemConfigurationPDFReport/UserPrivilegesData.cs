/*
 * Turns every user in the users table into a grid of the sites and zones that user can reach, for
 * the system configuration report. GetUsers reads the id and name of each user, and
 * BuildUserPrivilegesReport makes one SitesGrids report per user. Each grid's table gets an object
 * data source that calls CSiteGridData.GetTable with the connection string, the resource manager
 * and that user's id, so the grid rows are fetched at render time rather than here. All user grids
 * are nested inside one Privileges report, and that report is added as a single subreport to the
 * main report's panelUserPrivileges.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

using Telerik.Reporting;

using ZALVERO.ReportInterface;

namespace ZALVERO.SystemConfigurationPDFReport
{
    /// <summary>
    /// Builds the user privileges section of the system configuration report: one grid per user
    /// with the sites and zones the user can reach through any of their groups.
    /// </summary>
    public class UserPrivilegesData : CTelerikReport
    {
        #region Base Class Implementation

        /// <summary>
        /// Left empty because the text of this section comes from the LocRM passed to
        /// BuildUserPrivilegesReport, not from the translation helper.
        /// </summary>
        protected override void SetTranslationResources(CTranslateHelper translationHelper)
        {
            //No resource manager... no translations available.
        }
        #endregion Base Class Implementation

        public void BuildUserPrivilegesReport(string sDBConnection, SystemConfigurationPDFReport report, System.Resources.ResourceManager LocRM)
        {
            // An empty list (no users, or a logged SQL error) yields no subreport at all.
            List<KeyValuePair<int, string>> users = GetUsers(sDBConnection);
            if (users.Count == 0)
            {
                return;
            }

            // The font is picked from TranslationHelper.Language, and each per-user grid below
            // uses the same choice, so the whole section renders in one font.
            Privileges privilegesReport = new Privileges(FontHelper.GetSupportedFont(TranslationHelper.Language));
            privilegesReport.textBoxHD_GroupName.Value = LocRM.GetString("TitleUserPrivileges");

            foreach (KeyValuePair<int, string> user in users)
            {
                SitesGrids sitesGridsReport = new SitesGrids(FontHelper.GetSupportedFont(TranslationHelper.Language));

                // As for the group privileges, CSiteGridData.GetTable is called when the report
                // renders, with these parameters matched by name.
                Telerik.Reporting.ObjectDataSource dataSourceSiteGridDetails = new Telerik.Reporting.ObjectDataSource();
                dataSourceSiteGridDetails.DataSource = typeof(ZALVERO.SiteGridData.CSiteGridData);
                dataSourceSiteGridDetails.DataMember = "GetTable";
                dataSourceSiteGridDetails.Parameters.Add(new Telerik.Reporting.ObjectDataSourceParameter("sDBConnection", typeof(System.String), sDBConnection));
                dataSourceSiteGridDetails.Parameters.Add(new Telerik.Reporting.ObjectDataSourceParameter("LocRM", typeof(System.Resources.ResourceManager), LocRM));
                // The user id is the only parameter that differs between grids, so each grid's
                // rows depend on which user it was built for.
                dataSourceSiteGridDetails.Parameters.Add(new Telerik.Reporting.ObjectDataSourceParameter("idUser", typeof(int), user.Key));
                sitesGridsReport.tableSiteGrids.DataSource = dataSourceSiteGridDetails;

                sitesGridsReport.textBoxHD_SiteName.Value = LocRM.GetString("SiteInformation");
                sitesGridsReport.textBoxHD_ZoneName.Value = LocRM.GetString("ZoneInfo");
                // The resource text and the name are joined with no separator, so any spacing has
                // to be inside the resource string, e.g. "User: " plus "admin" gives "User:
                // admin".
                sitesGridsReport.textBoxHD_GroupName.Value = LocRM.GetString("UserName") + user.Value;

                SubReport userSubReport = new Telerik.Reporting.SubReport();
                InstanceReportSource userReportSource = new Telerik.Reporting.InstanceReportSource();
                userReportSource.ReportDocument = sitesGridsReport;
                userSubReport.Anchoring = Telerik.Reporting.AnchoringStyles.Bottom;
                userSubReport.ReportSource = userReportSource;
                // Grids are added in the order GetUsers returns them, which is sorted by userName,
                // so users appear alphabetically.
                privilegesReport.panelSiteGrid.Items.Add(userSubReport);
            }

            SubReport subReportPrivileges = new Telerik.Reporting.SubReport();
            InstanceReportSource instanceReportSource_Privileges = new Telerik.Reporting.InstanceReportSource();
            instanceReportSource_Privileges.ReportDocument = privilegesReport;
            subReportPrivileges.Anchoring = Telerik.Reporting.AnchoringStyles.Bottom;
            subReportPrivileges.ReportSource = instanceReportSource_Privileges;
            // The Privileges report is attached only after the loop, and only when at least one
            // user exists, because of the early return above.
            report.panelUserPrivileges.Items.Add(subReportPrivileges);
        }

        /// <summary>
        /// Returns the id and name of every user, by name. On SqlException it logs event 45023 and
        /// returns an empty list.
        /// </summary>
        protected List<KeyValuePair<int, string>> GetUsers(string sDBConnection)
        {
            // The list is declared outside the try block so that the catch handler can clear it.
            List<KeyValuePair<int, string>> users = new List<KeyValuePair<int, string>>();
            try
            {
                using (SqlConnection connection = new SqlConnection(sDBConnection))
                {
                    using (SqlCommand query = new SqlCommand("SELECT [idUser],[userName] FROM [dbo].[users] ORDER BY [userName]", connection))
                    {
                        connection.Open();
                        using (SqlDataReader reader = query.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // The id column is read as a non-null Int32, while a NULL userName
                                // is turned into an empty string.
                                users.Add(new KeyValuePair<int, string>(reader.GetInt32(0), reader.IsDBNull(1) ? string.Empty : reader.GetString(1)));
                            }
                        }
                    }
                }
            }
            catch (SqlException ex)
            {
                ServiceLogging.CLogIF.WriteEventLogEntry(ex.Message, System.Diagnostics.EventLogEntryType.Error, 45023);
                // Clearing the list drops any rows read before the error, so the caller gets no
                // users at all rather than a partial list.
                users.Clear();
            }
            return users;
        }
    }
}
