/*
 * Lists the sites a user can reach through user groups, each with a text list of that user's grids
 * at the site. GetTable first selects distinct combinations of site id, site name and user group
 * for idUser. For each site id it then opens a second connection and reads the grids joined
 * through the same user's groups at that site. Grids are written as a newline, the id, a colon and
 * the name for each grid, and the last comma is trimmed. A SqlException is written to the event
 * log and results in an empty list.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using ZALVERO.WebLogDatabaseTypes;
using System.Resources;

namespace ZALVERO.SiteGridData
{
    internal class SiteGridTableData
    {
        public string SiteName { get; set; }
        public string GridName { get; set; }
    }

    [System.ComponentModel.DataObject]
    internal class CSiteGridData
    {
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select)]
        public IList<SiteGridTableData> GetTable(string sDBConnection, 
                                                System.Resources.ResourceManager LocRM,
                                                int idUser)
        {
            string selectSql = string.Empty;

            IList<SiteGridTableData> dataList = new List<SiteGridTableData>();
                        
            try
            {
                // DISTINCT also covers idUserGroup, so a site reached through two of the user's
                // groups comes back twice. Both rows get the same GridName, because the grid query
                // below does not filter by group.
                selectSql = string.Format("SELECT DISTINCT s.idSites, s.siteName, ugg.idUserGroup FROM [dbo].[users] u " +
                                          "JOIN [dbo].[userUserGroups] uug ON u.idUser = uug.idUser " +
                                          "JOIN [dbo].[userGroupGrids] ugg ON ugg.idUserGroup = uug.idUserGroup " +
                                          "JOIN [dbo].[sites] s ON s.idSites = ugg.idSite " +
                                          "WHERE u.idUser = {0}", idUser.ToString(System.Globalization.CultureInfo.InvariantCulture));

                using (SqlConnection sqlConn = new SqlConnection(sDBConnection))
                {
                    using (SqlCommand cmd = new SqlCommand(selectSql, sqlConn))
                    {
                        sqlConn.Open();

                        using (SqlDataReader dRdr = cmd.ExecuteReader())
                        {
                            while (dRdr.Read())
                            {
                                SiteGridTableData row = new SiteGridTableData();
                                if (!dRdr.IsDBNull(1))
                                {
                                    row.SiteName = dRdr.GetString(1);
                                }
                                // A NULL site id skips the grid query and leaves GridName null.
                                if (!dRdr.IsDBNull(0))
                                {
                                    string gridNames = "";

                                    //select Grids
                                    using (SqlConnection sqlConn1 = new SqlConnection(sDBConnection))
                                    {
                                        sqlConn1.Open();

                                        // This query has no DISTINCT, so a grid linked to the site
                                        // through two of the user's groups appears twice in the
                                        // text.
                                        string gridSelectSql = "SELECT g.idGrid, g.gridName FROM [dbo].[userGroupGrids] ugg " +
                                        "JOIN [dbo].[userUserGroups] uug ON uug.idUserGroup = ugg.idUserGroup " +
                                        "JOIN [dbo].[grid] g ON g.idGrid = ugg.idGrid " +
                                        "JOIN [dbo].[users] u ON u.idUser = uug.idUser " +
                                        "WHERE u.idUser = {0} and idSite = {1}"; 

                                        string userid = idUser.ToString(System.Globalization.CultureInfo.InvariantCulture);
                                        int siteId = dRdr.GetInt32(0);

                                        // Both placeholders receive invariant-culture digits; for
                                        // example, user 5 and site 9 give "WHERE u.idUser = 5 and
                                        // idSite = 9".
                                        using (SqlCommand cmd1 = new SqlCommand(string.Format(gridSelectSql, userid, siteId.ToString(System.Globalization.CultureInfo.InvariantCulture)), sqlConn1))
                                        {

                                            using (SqlDataReader dRdr1 = cmd1.ExecuteReader())
                                            {
                                                while (dRdr1.Read())
                                                {
                                                    if (!dRdr1.IsDBNull(0))
                                                    {
                                                        // Example: grids 3 "North" and 7 "South" build "\n3:
                                                        // North,\n7: South,", which is trimmed below to
                                                        // "\n3: North,\n7: South".
                                                        gridNames = gridNames + "\n" + dRdr1.GetInt32(0) + ": " + dRdr1.GetString(1) + ",";
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // Drop the trailing comma; an empty grid list is kept as it is.
                                    row.GridName = gridNames.Length > 0 ? gridNames.Remove(gridNames.Length - 1) : gridNames;
                                }

                                dataList.Add(row);
                            }
                        }
                    }
                }

                return dataList;
            }
            catch (SqlException sqle)
            {
                // Only SqlException is handled, and rows read before it are discarded.
                ServiceLogging.CLogIF.WriteEventLogEntry(sqle.Message, System.Diagnostics.EventLogEntryType.Error, (int)APPLICATIONTAGS.PDF_DESIGN_RETRIEVE_SITE_GRID);
                return new List<SiteGridTableData>();
            }
        }
    }
}
