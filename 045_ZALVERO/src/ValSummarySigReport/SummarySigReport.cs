/*
 * Produces the summary signature PDF for one report id and sends it to the report's destinations.
 * RunReport first defers to the base class, then fills the header, footer and sign-off texts of a
 * ReportValSummarySig from translated resources and this object's fields. It then asks
 * GetTypeSensors for the report's sensors grouped by type. For each type it builds an
 * ObjectDataSource over CData.GetTable, picks a page layout by the type's channel count and
 * appends that page as a subreport. The finished report is exported once to PDF, then emailed and
 * saved, and the outcome is logged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using ServiceLogging;
using Telerik.Reporting;
using Telerik.Reporting.Processing;
using ZALVERO.ReportInterface;
using ZALVERO.SummaryReport;

namespace ZALVERO.ValSummarySigReport
{
    /// <summary>
    /// The summary report: one page per sensor type with the period's statistics, alarm limits
    /// and time out of range of each of the report's sensors of that type.
    /// </summary>
    [Export(typeof(IReportInterface))]
    [ExportMetadata("ReportName", "Summary Signature Report")]
    public class SummarySigReport : CBaseSummaryReport, IReportInterface
    {
        /// <summary>
        /// Returns true when the PDF reached at least one destination, by email or by save. Returns
        /// false when the base check fails, when no destination took it, or when any exception is
        /// thrown.
        /// </summary>
        public override bool RunReport(string sDBConnection, int iReportID)
        {
            // Nothing is read or rendered when the base run refuses the report.
            if (!base.RunReport(sDBConnection, iReportID))
            {
                return false;
            }
            this.iReportID = iReportID;

            try
            {
                ReportResourceManager resources = TranslationHelper.GetTranslationResource(typeof(CBaseSummaryReport), TranslationResourceName);
                Initialise(sDBConnection, iReportID, resources.GetString("Title"));

                ReportValSummarySig report = new ReportValSummarySig(FontHelper.GetSupportedFont(TranslationHelper.Language));
                report.textBoxTitle.Value = sReportName;
                report.pictureBoxLogo.Value = IsCustomerLogoExisting ? CustomerLogo : ReportLogo;
                report.pictureBoxFooterLogo.Value = ReportFooterLogo;
                report.textBoxWebSite.Value = Website;
                report.textBoxHD_Title.Value = resources.GetString("HDTitle") + ": ";
                report.textBoxHD_User.Value = resources.GetString("HDUser") + ": ";
                // Null, empty or whitespace-only user names fall back to the translated Unknown
                // text.
                report.textBoxUser.Value = string.IsNullOrWhiteSpace(sUser) ? resources.GetString("Unknown") : sUser;
                // A site name takes precedence; only when it is blank are the group label and
                // group value shown in the same two boxes.
                if (String.IsNullOrWhiteSpace(sSite))
                {
                    report.textBoxHD_SiteGroup.Value = resources.GetString("HDGroup") + ": ";
                    report.textBoxSiteGroup.Value = group;
                }
                else
                {
                    report.textBoxHD_SiteGroup.Value = resources.GetString("HDSite") + ": ";
                    report.textBoxSiteGroup.Value = sSite;
                }
                string format = resources.GetString("RepDateTime");
                // Start and end are treated as UTC and shown in the site's zone with the
                // RepDateTime pattern, passed to the TimeSpan text as arguments 0 and 1.
                report.textBoxTimeSpan.Value = string.Format(resources.GetString("TimeSpan"),
                    TimeZoneInfo.ConvertTimeFromUtc(dtStart, tziSite).ToString(format), TimeZoneInfo.ConvertTimeFromUtc(dtEnd, tziSite).ToString(format));
                // The report date is the moment of running, also shown in the site's zone.
                report.textBoxDateStamp.Value = resources.GetString("ReportDate") + ": " + TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, tziSite).ToString(format);
                report.textBoxApprBy.Value = resources.GetString("BXApprovedBy");
                report.textBoxComment.Value = resources.GetString("BXComments");
                report.textBoxPerfBy.Value = resources.GetString("BXPerformedBy");

                // One page per sensor type, chosen by its channel count, bound to the type's
                // sensors.
                foreach (CTypeSensors typeSensors in GetTypeSensors(sDBConnection, iReportID))
                {
                    // Each type gets its own data source, which Telerik fills by creating CData
                    // and calling GetTable with these parameters matched by name, so any parameter
                    // renamed here must still match the method.
                    ObjectDataSource dataSource = new ObjectDataSource();
                    dataSource.DataSource = typeof(CData);
                    dataSource.DataMember = "GetTable";
                    dataSource.Parameters.Add(new ObjectDataSourceParameter("sDBConnection", typeof(string), sDBConnection));
                    // The type's serial numbers are copied into a plain List<int>, the declared
                    // parameter type, in report order.
                    dataSource.Parameters.Add(new ObjectDataSourceParameter("SensorDBSNs", typeof(List<int>), new List<int>(typeSensors)));
                    dataSource.Parameters.Add(new ObjectDataSourceParameter("dtStart", typeof(DateTime), dtStart));
                    dataSource.Parameters.Add(new ObjectDataSourceParameter("dtEnd", typeof(DateTime), dtEnd));
                    dataSource.Parameters.Add(new ObjectDataSourceParameter("tziSite", typeof(TimeZoneInfo), tziSite));
                    dataSource.Parameters.Add(new ObjectDataSourceParameter("idSite", typeof(int), iIDSite));
                    dataSource.Parameters.Add(new ObjectDataSourceParameter("LocRM", typeof(ResourceManager), resources));

                    Report page;
                    // For example, a type with two channels gets DualChannelSensor. A type with no
                    // channels or more than four is skipped by continue, so it gets no page and no
                    // log entry.
                    switch (typeSensors.Channels.Count)
                    {
                        case 1: page = SingleChannelSensor(dataSource, typeSensors.SensorTypeName, typeSensors.Channels); break;
                        case 2: page = DualChannelSensor(dataSource, typeSensors.SensorTypeName, typeSensors.Channels); break;
                        case 3: page = TripleChannelSensor(dataSource, typeSensors.SensorTypeName, typeSensors.Channels); break;
                        case 4: page = QuadChannelSensor(dataSource, typeSensors.SensorTypeName, typeSensors.Channels); break;
                        default: continue;
                    }

                    // Subreports are appended to detail in the order GetTypeSensors returns the
                    // types.
                    SubReport subReport = new SubReport();
                    subReport.ReportSource = new InstanceReportSource { ReportDocument = page };
                    report.detail.Items.Add(subReport);
                }

                // Rendered once and reused for both destinations.
                RenderingResult result = ExportToPDF(report);
                bool success = EmailReport(result, sReportFileName, sDBConnection, iReportID);
                // Saving runs even when email succeeded, and either one is enough: email false and
                // save true gives true.
                if (TelerikSaveReport(result, sReportFileName, sUser))
                {
                    success = true;
                }
                if (!success)
                {
                    CLogIF.WriteEventLogEntry("No File locations or Email addresses found for idReport: " + iReportID.ToString(CultureInfo.InvariantCulture) + " in reportDestinations.", EventLogEntryType.Warning, 62005);
                }
                return success;
            }
            catch (Exception ex)
            {
                // Any exception, whether from the database or from rendering, is logged under the
                // same id and reported as false.
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 62005);
                return false;
            }
        }

        /// <summary>
        /// The report's sensors grouped by sensor type, in report order, each group with the
        /// type's channels in channel order.
        /// </summary>
        private List<CTypeSensors> GetTypeSensors(string sDBConnection, int iReportID)
        {
            // byType finds a type's group by idSensorType, while types keeps the groups in
            // first-seen order. For rows typed A, B, A with serials 1, 2, 3, the result is [A: 1,
            // 3], [B: 2].
            Dictionary<int, CTypeSensors> byType = new Dictionary<int, CTypeSensors>();
            List<CTypeSensors> types = new List<CTypeSensors>();
            using (SqlConnection connection = new SqlConnection(sDBConnection))
            {
                connection.Open();
                using (SqlCommand command = new SqlCommand(
                    "SELECT SN.sensorSerialNo, SN.idSensorType, ST.SensorTypeDescription FROM dbo.reportSettings RS " +
                    "JOIN dbo.sensor SN ON RS.sensorSerialNo = SN.sensorSerialNo JOIN dbo.sensortype ST ON ST.idSensorType = SN.idSensorType " +
                    "WHERE RS.idReport = @idReport ORDER BY RS.sensorOrder, SN.sensorName", connection))
                {
                    command.Parameters.AddWithValue("@idReport", iReportID);
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            CTypeSensors typeSensors;
                            if (!byType.TryGetValue(reader.GetInt32(1), out typeSensors))
                            {
                                typeSensors = new CTypeSensors { SensorTypeName = reader.GetString(2) };
                                byType.Add(reader.GetInt32(1), typeSensors);
                                types.Add(typeSensors);
                            }
                            typeSensors.Add(reader.GetInt32(0));
                        }
                    }
                }

                // The first reader is disposed before these commands run on the same connection,
                // which a SqlConnection without multiple active result sets needs.
                foreach (KeyValuePair<int, CTypeSensors> type in byType)
                {
                    // Ordering by channelNumber keeps Channels in channel order, so the first
                    // entry is the lowest-numbered channel.
                    using (SqlCommand command = new SqlCommand(
                        "SELECT CT.channelTypeName, SP.propertyName FROM dbo.sensortypeproperties STP " +
                        "JOIN dbo.channelType CT ON STP.idChannelType = CT.idChannelType " +
                        "JOIN dbo.sensorproperties SP ON STP.sensorProperties_idSensorProperties = SP.idSensorProperties " +
                        "WHERE STP.sensorType_idSensorType = @idSensorType ORDER BY STP.channelNumber", connection))
                    {
                        command.Parameters.AddWithValue("@idSensorType", type.Key);
                        using (SqlDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                type.Value.Channels.Add(new TYPECHANNEL(reader.GetString(0), reader.GetString(1)));
                            }
                        }
                    }
                }
            }
            // A type with no rows in sensortypeproperties comes back with zero channels.
            return types;
        }
    }
}
