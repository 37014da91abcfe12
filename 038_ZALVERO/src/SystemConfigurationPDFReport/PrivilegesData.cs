/*
 * Builds the user group privileges part of the system configuration report from the database.
 * GetUserGroupsDetails reads every non-personal user group and the ids of its members.
 * BuildPrivilegesReport then makes one Privileges report per group and, inside its panel, one
 * SitesGrids subreport per member, whose table is bound to CSiteGridData.GetTable for that user.
 * Each group report is nested into the caller's panelUserGroupPrevilages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;

using Telerik.Reporting;
using Telerik.Reporting.Drawing;

using ZALVERO.ReportInterface;
using System.Data;

namespace ZALVERO.SystemConfigurationPDFReport
{
    /// <summary>
    /// Builds the user group privileges section of the system configuration report.
    /// </summary>
    public class PrivilegesData : CTelerikReport
    {
        #region Base Class Implementation

        protected override void SetTranslationResources(CTranslateHelper translationHelper)
        {
            //No resource manager... no translations available.
        }
        #endregion Base Class Implementation

        /// <summary>
        /// Adds nothing to the report when the lookup returns an empty dictionary. The font for
        /// each nested report comes from the current translation language, and LocRM supplies every
        /// heading text.
        /// </summary>
        public void BuildPrivilegesReport(string sDBConnection, SystemConfigurationPDFReport report, System.Resources.ResourceManager LocRM)
        {
            Dictionary<int, UserGroupsInfo> usergroupsUsersDictforPrevilages = GetUserGroupsDetails(sDBConnection,LocRM);

            SubReport subReportPrivileges = null;
            InstanceReportSource instanceReportSource_Privileges = null;
            Privileges privilegesReport = null;
           
            foreach (KeyValuePair<int, UserGroupsInfo> group in usergroupsUsersDictforPrevilages)
            {              
                // A new Privileges instance per group gives each subreport its own panel and
                // heading; sharing one instance would pile every group's site grids into the same
                // panel.
                privilegesReport = new Privileges(FontHelper.GetSupportedFont(TranslationHelper.Language));
                // This heading is the same localized title for every group; the group's own name
                // appears in each member's grid heading instead.
                privilegesReport.textBoxHD_GroupName.Value = LocRM.GetString("TitleUserGroupPrivileges");
                // A group with no members still gets its section, with an empty panel.
                foreach (int userId in group.Value.Users)
                {

                    SitesGrids sitesGridsReport = new SitesGrids(FontHelper.GetSupportedFont(TranslationHelper.Language));

                    // Telerik calls GetTable on the CSiteGridData type and matches the three
                    // parameters below by name. Each member's table is therefore filled for that
                    // user's id, with the shared connection string and resource manager.
                    Telerik.Reporting.ObjectDataSource dataSourceSiteGridDetails = new Telerik.Reporting.ObjectDataSource();
                    dataSourceSiteGridDetails.DataSource = typeof(ZALVERO.SiteGridData.CSiteGridData);
                    dataSourceSiteGridDetails.DataMember = "GetTable";
                    dataSourceSiteGridDetails.Parameters.Add(new Telerik.Reporting.ObjectDataSourceParameter("sDBConnection", typeof(System.String), sDBConnection));
                    dataSourceSiteGridDetails.Parameters.Add(new Telerik.Reporting.ObjectDataSourceParameter("LocRM", typeof(System.Resources.ResourceManager), LocRM));
                    dataSourceSiteGridDetails.Parameters.Add(new Telerik.Reporting.ObjectDataSourceParameter("idUser", typeof(int), userId));
                    sitesGridsReport.tableSiteGrids.DataSource = dataSourceSiteGridDetails;

                    sitesGridsReport.textBoxHD_SiteName.Value = LocRM.GetString("SiteInformation");
                    sitesGridsReport.textBoxHD_ZoneName.Value = LocRM.GetString("ZoneInfo");
                    // If the resource string is "Group: " and the name is "Operators", this shows
                    // "Group: Operators". A group whose name was null in the database shows only
                    // the label, because concatenating null adds nothing.
                    sitesGridsReport.textBoxHD_GroupName.Value = LocRM.GetString("UserGroupName") + group.Value.GroupName;

                    SubReport grpSubReportPrivileges = null;
                    InstanceReportSource grpInstanceReportSource_Privileges = null;             
                    grpSubReportPrivileges = new Telerik.Reporting.SubReport();
                    grpInstanceReportSource_Privileges = new Telerik.Reporting.InstanceReportSource();
                    grpInstanceReportSource_Privileges.ReportDocument = sitesGridsReport;
                    grpSubReportPrivileges.Anchoring = Telerik.Reporting.AnchoringStyles.Bottom;
                    grpSubReportPrivileges.ReportSource = grpInstanceReportSource_Privileges;
                    privilegesReport.panelSiteGrid.Items.Add(grpSubReportPrivileges);
                }
                             
                subReportPrivileges = new Telerik.Reporting.SubReport();
                instanceReportSource_Privileges = new Telerik.Reporting.InstanceReportSource();
                instanceReportSource_Privileges.ReportDocument = privilegesReport;
                subReportPrivileges.Anchoring = Telerik.Reporting.AnchoringStyles.Bottom;
                subReportPrivileges.ReportSource = instanceReportSource_Privileges;
                report.panelUserGroupPrevilages.Items.Add(subReportPrivileges);
            }
        }

        /// <summary>
        /// Holds one row of the usergroups query plus its member ids; the dictionary key repeats
        /// IdUserGroups.
        /// </summary>
        protected class UserGroupsInfo
        {
            public int IdUserGroups { get; set; }
            public string GroupName { get; set; }
            public List<int> Users { get; set; }
        }

        protected class SiteGridInfo
        {
            public string SiteName { get; set; }
            public string GridName { get; set; }
        }

        /// <summary>
        /// Maps group id to group info for groups whose personalGroup is 0. Only SqlException is
        /// caught, so any other exception reaches the caller, such as the ArgumentException that
        /// Dictionary.Add throws for a repeated idUserGroup.
        /// </summary>
        protected Dictionary<int, UserGroupsInfo> GetUserGroupsDetails(string sDBConnection, System.Resources.ResourceManager LocRM)
        {
            try
            {
                string queryUserGroups = @"SELECT [idUserGroup],[groupName] FROM [dbo].[usergroups] WHERE personalGroup = 0";
                Dictionary<int, UserGroupsInfo> groupUserDict = new Dictionary<int, UserGroupsInfo>();
                using (SqlConnection connection = new SqlConnection(sDBConnection))
                {
                    using (SqlCommand query = new SqlCommand(queryUserGroups, connection))
                    {
                        connection.Open();
                        using (SqlDataReader reader = query.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                UserGroupsInfo userGroupsInfoObj = new UserGroupsInfo();
                                if (!reader.IsDBNull(0))
                                {
                                    userGroupsInfoObj.IdUserGroups = reader.GetInt32(0);
                                }
                                if (!reader.IsDBNull(1))
                                {
                                    userGroupsInfoObj.GroupName = reader.GetString(1);
                                }
                                // The joins keep only memberships whose group and user rows both
                                // exist, and repeat the personalGroup = 0 filter. userName is
                                // selected but only idUser is read.
                                string queryUsers = "  SELECT uug.idUser, userName from dbo.userUserGroups uug JOIN dbo.userGroups ug on ug.idUserGroup = uug.idUserGroup JOIN dbo.users u on u.idUser = uug.idUser where ug.idUserGroup = @idUserGroup AND ug.personalGroup = 0";
                                List<int> users = new List<int>();
                                // A second connection is needed because the outer reader still
                                // holds the first one open, and a connection without multiple
                                // active result sets allows only one open reader.
                                using (SqlConnection getUserGroupsConnection = new SqlConnection(sDBConnection))
                                {
                                    using (SqlCommand queryGetUserGroup = new SqlCommand(queryUsers, getUserGroupsConnection))
                                    {
                                        queryGetUserGroup.Parameters.Add("@idUserGroup", SqlDbType.Int).Value = reader.GetInt32(0);
                                        getUserGroupsConnection.Open();
                                        using (SqlDataReader readers = queryGetUserGroup.ExecuteReader())
                                        {
                                            while (readers.Read())
                                            {
                                                // Null user ids are skipped, so Users can hold fewer
                                                // ids than the query returns rows.
                                                if (!readers.IsDBNull(0))
                                                {
                                                    users.Add(readers.GetInt32(0));
                                                }
                                            }
                                        }
                                    }
                                }
                                userGroupsInfoObj.Users = users;
                                groupUserDict.Add(reader.GetInt32(0), userGroupsInfoObj);
                            }
                        }
                    }
                }
                return groupUserDict;
            }
            catch (SqlException ex)
            {
                // Logs the message as an error event and returns an empty dictionary, so
                // BuildPrivilegesReport adds no group sections.
                ServiceLogging.CLogIF.WriteEventLogEntry(ex.Message, System.Diagnostics.EventLogEntryType.Error, 45016);
                return new Dictionary<int, UserGroupsInfo>();
            }
        }
    }
}
