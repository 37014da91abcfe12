/*
 * Builds the sites, sub-sites and grid-sensor section of a system-configuration PDF report with
 * Telerik Reporting. GetSiteInformation reads top-level sites (rows whose subsite column is null)
 * and, for each one, its direct sub-sites into a dictionary keyed by site id.
 * BuildSiteGridsSensorsReport then creates one SitesGridsSensors document per top-level site.
 * FillSiteInformation renders each site or sub-site as a SiteInformation document and, only when
 * the site has grid-sensor rows, nests a GridSensor table bound through an ObjectDataSource. Each
 * nested document reaches its parent panel wrapped in a SubReport over an InstanceReportSource.
 * Labels come from the passed ResourceManager, and fonts come from FontHelper for the current
 * translation language.
 */
using ZALVERO.ReportInterface;
using ServiceLogging;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Resources;
using Telerik.Reporting;

namespace ZALVERO.SystemConfigurationPDFReport
{
    /// <summary>
    /// Objectdatasource for SiteGridsSensors report
    /// </summary>
    public class SiteGridsSensorsData : CTelerikReport
    {
        /// <summary>
        /// Nothing is registered with the translation helper here, because every label in this
        /// class is read from the LocRM argument each method receives.
        /// </summary>
        protected override void SetTranslationResources(CTranslateHelper translationHelper)
        {
        }

        /// <summary>
        /// Building SiteGridsSensors report
        /// </summary>
        /// <param name="sDBConnection"></param>
        /// <param name="report"></param>
        /// <param name="LocRM"></param>
        public void BuildSiteGridsSensorsReport(string sDBConnection, SystemConfigurationPDFReport report, System.Resources.ResourceManager LocRM)
        {
            Dictionary<int, SiteInfo> siteInfos = new Dictionary<int, SiteInfo>();

            // GetSiteInformation returns an empty dictionary on a SqlException, so in that case
            // the loop below adds nothing to the report's panel.
            siteInfos = GetSiteInformation(sDBConnection, LocRM);

            SubReport sub = null;
            InstanceReportSource sub1 = null;
            SitesGridsSensors SitesGridsSensorsInfo = null;

            // Each top-level site gets its own SitesGridsSensors document, added to the main
            // report in dictionary enumeration order. Sub-sites are not iterated here because they
            // appear only inside their parent's SubSiteInfos.
            foreach (KeyValuePair<int, SiteInfo> siteInfo in siteInfos)
            {
                SitesGridsSensorsInfo = new SitesGridsSensors(FontHelper.GetSupportedFont(TranslationHelper.Language));

                SitesGridsSensorsInfo.textBoxSiteInformation.Value = LocRM.GetString("SiteInformation");

                // Passing "Site" selects the SiteName label prefix in FillSiteInformation. That
                // call also runs the grid query for this site's id.
                SubReport siteInformation = FillSiteInformation(sDBConnection, siteInfo.Value, LocRM, "Site");

                SitesGridsSensorsInfo.panelSiteInformation.Items.Add(siteInformation);

                // SubSiteInfos is always assigned by GetSiteInformation, possibly as an empty
                // dictionary, so Count is safe here. Each sub-site gets its own SiteInformation
                // block with its own grid section.
                if (siteInfo.Value.SubSiteInfos.Count>0)
                {
                    foreach (KeyValuePair<int, SiteInfo> site in siteInfo.Value.SubSiteInfos)
                    {
                        SubReport subSiteInformation = FillSiteInformation(sDBConnection, site.Value, LocRM, "Sub-Site");

                        SitesGridsSensorsInfo.panelSubSiteInfo.Items.Add(subSiteInformation);

                    }
                }

             
                // A report document can only be placed in a panel through a SubReport, which
                // renders the SitesGridsSensors instance supplied by the InstanceReportSource.
                sub = new SubReport();
                sub1 = new InstanceReportSource();
                sub1.ReportDocument = SitesGridsSensorsInfo;
                sub.Anchoring = AnchoringStyles.Left;
                sub.ReportSource = sub1;

                report.panelSiteGridsSensors.Items.Add(sub);
            }
        }

        /// <summary>
        /// Returns a SubReport holding one filled SiteInformation document. siteType is compared
        /// exactly with "Site", so any other value, such as "Sub-Site", uses the SubSiteName label.
        /// </summary>
        protected SubReport FillSiteInformation(string sDBConnection, SiteInfo siteInfo, System.Resources.ResourceManager LocRM, string siteType)
        {
            SiteInformation siteInformation = new SiteInformation(FontHelper.GetSupportedFont(TranslationHelper.Language));
            InstanceReportSource sub1 = null;

            siteInformation.textBoxHD_Location.Value = LocRM.GetString("Location");
            siteInformation.textBoxHD_Address.Value = LocRM.GetString("Address");
            siteInformation.textBoxHD_PostCode.Value = LocRM.GetString("PostCode");
            siteInformation.textBoxHD_SiteImagePath.Value = LocRM.GetString("SiteImagePath");
            siteInformation.textBoxHD_TimeZone.Value = LocRM.GetString("TimeZone");

            if (siteType.Equals("Site"))
            {
                // The localized label is concatenated directly with the name, so any separator
                // must come from the resource text itself. A null SiteName adds nothing after the
                // label.
                siteInformation.textBoxSiteName.Value = LocRM.GetString("SiteName") + siteInfo.SiteName;
            }
            else
            {
                siteInformation.textBoxSiteName.Value = LocRM.GetString("SubSiteName") + siteInfo.SiteName;
            }
            siteInformation.textBoxLocation.Value = siteInfo.Location;
            siteInformation.textBoxAddress.Value = siteInfo.Address;
            siteInformation.textBoxPostCode.Value = siteInfo.PostCode;
            siteInformation.textBoxSiteImagePath.Value = siteInfo.SiteImagePath;
            siteInformation.textBoxTimeZone.Value = siteInfo.TimeZone;


            // Selects the distinct grids linked to this site through gridsensor. Only the presence
            // of rows is checked below; the table's actual rows come from
            // CGridSensorData.GetTable.
            string query = "SELECT distinct g.idGrid, g.gridName FROM [dbo].[gridsensor] AS gs LEFT JOIN dbo.sites AS si ON gs.idSites = si.idSites LEFT JOIN [dbo].[grid] AS g ON gs.idGrid = g.idGrid where si.idSites = @idSites";

            using (SqlConnection conn = new SqlConnection(sDBConnection))
            {
                using (SqlCommand cmd = new SqlCommand(query, conn))
                {
                    // The id is sent as a parameter rather than spliced into the SQL text. A site
                    // whose idSites column was null keeps the default IdSites of 0.
                    cmd.Parameters.AddWithValue("@idSites", siteInfo.IdSites);
                    conn.Open();

                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        // When the site has no grid-sensor rows, no GridSensor table is created
                        // and panelZoneInfo stays empty.
                        if (reader.HasRows)
                        {
                            GridSensor gridSensor = new GridSensor(FontHelper.GetSupportedFont(TranslationHelper.Language));

                            // Telerik calls the GetTable member of CGridSensorData when the table
                            // is processed. It passes the three parameters below, matched by name,
                            // so their names must match that method's parameter names.
                            ObjectDataSource ods = new ObjectDataSource();
                            ods.DataSource = typeof(ZALVERO.GridSensorData.CGridSensorData);
                            ods.DataMember = "GetTable";

                            ods.Parameters.Add(new ObjectDataSourceParameter("sDBConnection", typeof(string), sDBConnection));
                            ods.Parameters.Add(new ObjectDataSourceParameter("siteID", typeof(int), siteInfo.IdSites));
                            ods.Parameters.Add(new ObjectDataSourceParameter("LocRM", typeof(ResourceManager), LocRM));

                            gridSensor.tableGridSensors.DataSource = ods;

                            gridSensor.textBoxHD_ZoneInfo.Value = LocRM.GetString("ZoneInfo");
                            gridSensor.textBoxHD_GridName.Value = LocRM.GetString("HDZoneName");
                            gridSensor.textBoxHD_Sensors.Value = LocRM.GetString("HDSensors");

                            SubReport sub = null;
                            InstanceReportSource sub2 = null;
                            sub = new SubReport();
                            sub2 = new InstanceReportSource();
                            sub2.ReportDocument = gridSensor;
                            sub.Anchoring = AnchoringStyles.Left;
                            sub.ReportSource = sub2;

                            siteInformation.panelZoneInfo.Items.Add(sub);
                        }
                    }
                }
            }

            // The SiteInformation document is wrapped the same way as the grid table, letting the
            // caller add the result directly to either panelSiteInformation or panelSubSiteInfo.
            SubReport subSite = new SubReport();
            sub1 = new InstanceReportSource();
            sub1.ReportDocument = siteInformation;
            subSite.Anchoring = AnchoringStyles.Left;
            subSite.ReportSource = sub1;

            return subSite;
        }

        protected SubReport FillGridSensorInfo(SiteInfo siteInfo, System.Resources.ResourceManager LocRM)
        {
            return null;
        }

        /// <summary>
        /// find all sites and sub-sites
        /// </summary>
        /// <param name="sDBConnection"></param>
        /// <param name="LocRM"></param>
        protected Dictionary<int, SiteInfo> GetSiteInformation(string sDBConnection, System.Resources.ResourceManager LocRM)
        {
            // Returns top-level sites keyed by id, each holding its direct children. Only one
            // level is read, because the sub-site query runs only for top-level ids, so children
            // of sub-sites are never loaded.
            Dictionary<int, SiteInfo> siteInformation = new Dictionary<int, SiteInfo>();

            string strYes = LocRM.GetString("Yes");
            string strNo = LocRM.GetString("No");

            try
            {
                //get sites information
                string query = "SELECT [idSites], [siteName],[location],[address],[postCode],[siteImagePath],[timeZone] FROM [dbo].[sites] where subsite is null";

                using (SqlConnection conn = new SqlConnection(sDBConnection))
                {
                    using (SqlCommand cmd = new SqlCommand(query, conn))
                    {
                        conn.Open();

                        using (SqlDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                SiteInfo site = new SiteInfo();
                                // Each column is read only when it is not DBNull. A null column
                                // leaves the property at its default, which is 0 for IdSites and
                                // null for the strings.
                                if (!reader.IsDBNull(0))
                                {
                                    site.IdSites = reader.GetInt32(0);
                                }

                                if (!reader.IsDBNull(1))
                                {
                                    site.SiteName = reader.GetString(1);
                                }

                                if (!reader.IsDBNull(2))
                                {
                                    site.Location = reader.GetString(2);
                                }

                                if (!reader.IsDBNull(3))
                                {
                                    site.Address = reader.GetString(3);
                                }

                                if (!reader.IsDBNull(4))
                                {
                                    site.PostCode = reader.GetString(4);
                                }

                                if (!reader.IsDBNull(5))
                                {
                                    site.SiteImagePath = reader.GetString(5);
                                }

                                if (!reader.IsDBNull(6))
                                {
                                    site.TimeZone = reader.GetString(6);
                                }

                                //get sub-sites information

                                Dictionary<int, SiteInfo> subSites = new Dictionary<int, SiteInfo>();

                                // Children are the rows whose subSite column equals this parent's
                                // idSites. This is the counterpart of the subsite-is-null filter
                                // used for top-level sites.
                                string queryS = "SELECT [idSites], [siteName],[location],[address],[postCode],[siteImagePath],[timeZone] FROM [dbo].[sites] where subSite = @subSite";

                                // A second connection is opened because the outer reader still
                                // holds conn busy. A single SqlConnection cannot run another
                                // command while a reader is open on it unless multiple active
                                // result sets are enabled.
                                using (SqlConnection connS = new SqlConnection(sDBConnection))
                                {
                                    using (SqlCommand cmdS = new SqlCommand(queryS, connS))
                                    {
                                        cmdS.Parameters.AddWithValue("@subSite", reader.GetInt32(0));
                                        connS.Open();

                                        using (SqlDataReader readerS = cmdS.ExecuteReader())
                                        {
                                            while (readerS.Read())
                                            {
                                                SiteInfo siteS = new SiteInfo();
                                                if (!readerS.IsDBNull(0))
                                                {
                                                    siteS.IdSites = readerS.GetInt32(0);
                                                }

                                                if (!readerS.IsDBNull(1))
                                                {
                                                    siteS.SiteName = readerS.GetString(1);
                                                }

                                                if (!readerS.IsDBNull(2))
                                                {
                                                    siteS.Location = readerS.GetString(2);
                                                }

                                                if (!readerS.IsDBNull(3))
                                                {
                                                    siteS.Address = readerS.GetString(3);
                                                }

                                                if (!readerS.IsDBNull(4))
                                                {
                                                    siteS.PostCode = readerS.GetString(4);
                                                }

                                                if (!readerS.IsDBNull(5))
                                                {
                                                    siteS.SiteImagePath = readerS.GetString(5);
                                                }

                                                if (!readerS.IsDBNull(6))
                                                {
                                                    siteS.TimeZone = readerS.GetString(6);
                                                }

                                                // Dictionary.Add throws ArgumentException on a
                                                // duplicate key. The catch below handles only
                                                // SqlException, so such an exception leaves this
                                                // method.
                                                subSites.Add(siteS.IdSites, siteS);
                                            }
                                        }
                                    }
                                    // The sub-site dictionary is assigned even when it is empty,
                                    // which keeps SubSiteInfos non-null on every returned
                                    // top-level site.
                                    site.SubSiteInfos = subSites;
                                    siteInformation.Add(site.IdSites, site);
                                }
                            }
                        }
                    }
                }
                return siteInformation;
            }
            catch (SqlException e)
            {
                // The error is logged with a fixed event id, and any sites already collected are
                // discarded in favour of an empty result.
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 45019);
                return new Dictionary<int, SiteInfo>();
            }

        }

        /// <summary>
        /// Holds one row of the sites table. SubSiteInfos is filled only on top-level entries;
        /// sub-site entries leave it null.
        /// </summary>
        protected class SiteInfo
        {
            public int IdSites { get; set; }
            public string SiteName { get; set; }
            public string Location { get; set; }
            public string Address { get; set; }
            public string PostCode { get; set; }
            public string SiteImagePath { get; set; }
            public string TimeZone { get; set; }
            public Dictionary<int, SiteInfo> SubSiteInfos { get; set; }
        }

        /// <summary>
        /// Plain holder for a grid's id, its name and a single string of sensor names.
        /// </summary>
        protected class GridInfo
        {
            public int GridID { get; set; }
            public string GridName { get; set; }
            public string SensorNames { get; set; }

        }
    }
}
