/*
 * Builds one sensor graph PDF report for a report ID and hands it on for email and saving. The two
 * exported report classes differ only in ShowSignature, which shows or hides the performed-by,
 * approved-by and comment boxes. RunReport first needs the base checks to pass. It then fills the
 * header, reads the report's sensors and, for each sensor, its channel titles and units. Last, it
 * plots the graphs, exports to PDF, emails and saves. An exception thrown after the base checks is
 * logged with event id 63005 and makes the method return false.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;

using ZALVERO.ReportInterface;
using ZALVERO.SensorDefinitions;
using ZALVERO.ValSensorGraphReport;
using ServiceLogging;
using Telerik.Reporting;
using Telerik.Reporting.Charting;
using Telerik.Reporting.Drawing;
using Telerik.Reporting.Processing;
using Telerik.Reporting.Styles;
using System.Diagnostics;
using System.Globalization;
using System.ComponentModel.Composition;

namespace ZALVERO.ValSensorGraphSigReport
{
    /// <summary>
    /// The signature report implementation for Sensor Graph.
    /// </summary>
    [Export(typeof(IReportInterface))]
    [ExportMetadata("ReportName", "Sensor Graph Signature Report")]
    public class SensorGraphSigReport : SensorGraphBase
    {
        /// <summary>
        /// Show Signature and comments.
        /// </summary>
        public override bool ShowSignature
        {
            // True makes RunReport show the performed-by, approved-by and comment text boxes on
            // the rendered report.
            get { return true; }
        }
    }

    /// <summary>
    /// The default implementation for Sensor Graph.
    /// </summary>
    [Export(typeof(IReportInterface))]
    [ExportMetadata("ReportName", "Sensor Graph Report")]
    public class SensorGraphReport : SensorGraphBase
    {
        /// <summary>
        /// Show Signature and comments.
        /// </summary>
        public override bool ShowSignature
        {
            // False hides the signature and comment boxes; the rest of the report is the same as
            // the signature variant.
            get { return false; }
        }
    }

    /// <summary>
    /// Base representation for signature based Sensor Graph representations.
    /// </summary>
    public abstract class SensorGraphBase : CBaseSensorGraphReport, IReportInterface
    {
        /// <summary>
        /// Whether to add an entry for Signature and Comment.
        /// </summary>
        public abstract bool ShowSignature { get; }

        /// <summary>
        /// The required overide method.
        /// </summary>
        /// <param name="translationHelper">The translation helper.</param>
        protected override void SetTranslationResources(CTranslateHelper translationHelper)
        {
            // The Translate and TranslateUnitType calls in RunReport resolve keys such as HDTitle
            // and HDSeriesKey through this resource set, registered against SensorGraphBase.
            translationHelper.SetTranslationResource(typeof(SensorGraphBase), new string[] { "ZALVERO.ValSensorGraphSigReport.SensorGraphReportStrings" });
        }

        /// <summary>
        /// Creates a Sensor Graph report object uses it to generate a PDF version for archive and/or email and/or report storage.
        /// </summary>
        /// <param name="dbConnection">SQL connection string.</param>
        /// <param name="reportID">Report ID.</param>
        /// <returns>Success or failure.</returns>
        public override bool RunReport(string dbConnection, int reportID)
        {
            bool success;
            RenderingResult renderResult;
            ReporSensorGraph report;
            SensorDefs sensors;

            // This call sits outside the try block, so its exceptions are not caught here; a false
            // result stops the run before anything is built.
            if (!base.RunReport(dbConnection, reportID))
            {
                return false;
            }
            List<SensorDesc> SenDesc = new List<SensorDesc>();
            try
            {
                // Initialise runs before the inherited fields read below, such as dtStart, dtEnd,
                // tziSite, sSite, group and sUser.
                base.Initialise(dbConnection, reportID, base.TranslationHelper.Translate("HDTitle"));
                // A span longer than 356 days gets its end reset to exactly one calendar year
                // after the start; for example, a 1 Jan start with an end on 1 Mar of the next
                // year becomes 1 Jan of the next year.
                if ((dtEnd - dtStart) > TimeSpan.FromDays(356))
                {
                    dtEnd = dtStart.AddYears(1);
                }
                report = new ReporSensorGraph(FontHelper.GetSupportedFont(this.TranslationHelper.Language));
                //Populate the header and footer of the report
                report.textBoxHD_Title.Value = base.TranslationHelper.Translate("HDTitle") + ":";
                report.textBoxTitle.Value = sReportName;
                // The customer logo takes precedence; the default report logo is used only when
                // none exists.
                report.pictureBoxLogo.Value = IsCustomerLogoExisting ? CustomerLogo : ReportLogo;
                report.pictureBoxFooterLogo.Value = ReportFooterLogo;
                report.textBoxWebSite.Value = Website;

                // dtStart and dtEnd are taken as UTC and converted to the site time zone only for
                // the period text.
                DateTime dtTimeStampStart = TimeZoneInfo.ConvertTimeFromUtc(dtStart, tziSite);
                DateTime dtTimeStampEnd = TimeZoneInfo.ConvertTimeFromUtc(dtEnd, tziSite);
                report.textBoxDateStamp.Value = base.TranslationHelper.Translate("HDReportDate") + ": " + TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, tziSite).ToString("dd/MMM/yyyy HH:mm:ss");
                report.textBoxRepPeriod.Value = string.Format(TranslationHelper.Translate("ReportPeriodFormat"), dtTimeStampStart.ToString(
                    "dd/MMM/yyyy HH:mm:ss"), dtTimeStampEnd.ToString("dd/MMM/yyyy HH:mm:ss"));
                // A null, empty or whitespace site name makes the header show the group label and
                // group name instead of the site.
                if (string.IsNullOrWhiteSpace(sSite))
                {
                    report.textBoxHD_SiteGroup.Value = base.TranslationHelper.Translate("HDGroup") + ": ";
                    report.textBoxSiteGroup.Value = group;
                }
                else
                {
                    report.textBoxHD_SiteGroup.Value = base.TranslationHelper.Translate("HDSite") + ": ";
                    report.textBoxSiteGroup.Value = sSite;
                }
                report.textBoxHD_User.Value = base.TranslationHelper.Translate("HDUserName") + ":";
                report.textBoxUser.Value = sUser;

                // Separate connections are needed because the sensor reader keeps cnConnection
                // busy while the per-sensor property query runs on cnConn2.
                using(SqlConnection cnConnection =  new SqlConnection(dbConnection))
                using(SqlConnection cnConn2 = new SqlConnection(dbConnection))
                using (SqlConnection cnConn3 = new SqlConnection(dbConnection))
                using (SqlCommand cmCommand1 = new SqlCommand("", cnConn2))
                {
                    sensors = new SensorDefs();
                    // Rows come back ordered by sensorOrder, then by name, and SenDesc keeps that
                    // order for plotting.
                    using (SqlCommand cmCommand = new SqlCommand("SELECT SN.sensorSerialNo, SN.sensorName, SN.idSensorType FROM dbo.sensor SN JOIN dbo.reportSettings RS ON SN.sensorSerialNo = RS.sensorSerialNo WHERE RS.idReport = " + reportID.ToString(CultureInfo.InvariantCulture) + " ORDER BY RS.sensorOrder, SN.sensorName", cnConnection))
                    {
                        cnConnection.Open();
                        using(SqlCommand cmTitles = new SqlCommand("", cnConn3))
                        {
                            using (SqlDataReader drReportSettings = cmCommand.ExecuteReader())
                            {
                                while (drReportSettings.Read())
                                {
                                    SensorDesc SenDescRead = new SensorDesc();
                                    SenDescRead.iSensorDBSN = drReportSettings.GetInt32(0);
                                    SenDescRead.sName = drReportSettings.GetString(1);
                                    SenDescRead.iTypeCode = drReportSettings.GetInt32(2);

                                    // All four arrays are sized by the sensor type's output
                                    // channel count, so every channel index used below must fall
                                    // below that count.
                                    SenDescRead.eChanTypes = new ChannelType[sensors[SenDescRead.iTypeCode].iNumberOfOutputChannels];
                                    SenDescRead.sParameters = new string[sensors[SenDescRead.iTypeCode].iNumberOfOutputChannels];
                                    SenDescRead.sUnits = new string[sensors[SenDescRead.iTypeCode].iNumberOfOutputChannels];
                                    SenDescRead.ChannelProperties = new string[sensors[SenDescRead.iTypeCode].iNumberOfOutputChannels];
                                    // Calculation units are fetched per sensor by its serial
                                    // number through a separate helper call.
                                    SenDescRead.CalculationUnits = DataReportHelper.GetChannelUnits(dbConnection, drReportSettings.GetInt32(0));
                                    // Channel types are placed at each channel's OutChannelIndex,
                                    // skipping channel number 0 and compensation and control
                                    // channels; slots left unfilled keep the enum's default value.
                                    foreach (Channel rChan in sensors[SenDescRead.iTypeCode].Values.Where(x => x.sensorChannelNo > 0 && !x.Compensation && !x.controlChannel))
                                    {
                                        SenDescRead.eChanTypes[rChan.OutChannelIndex] = rChan.type;
                                    }

                                    cmCommand1.CommandText = string.Format("SELECT channelNumber, propertyName, defaultUnits FROM sensorproperties JOIN sensortypeproperties ON idSensorProperties = sensorProperties_idSensorProperties WHERE sensorType_idSensorType = {0} AND compensationChannel = 0;", SenDescRead.iTypeCode.ToString(CultureInfo.InvariantCulture));
                                    // cnConn2 and cnConn3 are opened before each sensor's property
                                    // query and closed after it, so they are never left open
                                    // between sensors.
                                    cnConn2.Open();
                                    cnConn3.Open();
                                    using (SqlDataReader drTitles = cmCommand1.ExecuteReader())
                                    {
                                        // Titles and units are stored at the output index of the
                                        // channel matching channelNumber, or in row order when no
                                        // output channel matches. If a type has
                                        // more non-compensation property rows than output
                                        // channels, the index runs past the arrays and the report
                                        // fails.
                                        int outChanIndex = 0;
                                        while (drTitles.Read())
                                        {
                                            int iChanNo = drTitles.GetInt32(0);
                                            // The index comes from a matching non-compensation,
                                            // non-control output channel, or else from the row
                                            // count. For example, channelNumber 3 that matches a
                                            // channel with OutChannelIndex 1 gives 1; with no
                                            // match on the third row, it gives 2, since
                                            // outChanIndex counts every row.
                                            int iIndex = sensors[SenDescRead.iTypeCode].Values.Where(x => x.outChannelNo == iChanNo && !x.Compensation && !x.controlChannel).Select(x => x.OutChannelIndex).DefaultIfEmpty(outChanIndex).First();
                                            string sPropertyName = drTitles.GetString(1);
                                            SenDescRead.ChannelProperties[iIndex] = sPropertyName;
                                            // A NULL defaultUnits column becomes an empty string,
                                            // so the comparison and fallback below never see null.
                                            string sDefaultUnits = drTitles.IsDBNull(2) ? string.Empty : drTitles.GetString(2);

                                             string typeTitle = DataAccess.GetChannelParameterTitle(dbConnection, SenDescRead.iSensorDBSN, iChanNo, sPropertyName);
                                             string actualTitle = DataAccess.GetChannelParameterUnits(dbConnection, SenDescRead.iSensorDBSN, iChanNo, sDefaultUnits);

                                             // A per-sensor title wins unless it is blank or
                                             // equals the property name; otherwise the translated
                                             // property name is used, so a property with no custom
                                             // title shows its translated name.
                                             SenDescRead.sParameters[iIndex] = string.IsNullOrWhiteSpace(typeTitle) || typeTitle.Equals(sPropertyName) ? base.TranslationHelper.TranslateUnitType(sPropertyName) : typeTitle;
                                             // Units follow the same rule but are not translated:
                                             // custom units are used unless blank or equal to the
                                             // default units.
                                             SenDescRead.sUnits[iIndex] = string.IsNullOrWhiteSpace(actualTitle) || actualTitle.Equals(sDefaultUnits) ? sDefaultUnits : actualTitle;
                                            outChanIndex++;

                                        }
                                    }
                                    cnConn2.Close();
                                    cnConn3.Close();
                                    SenDesc.Add(SenDescRead);
                                }
                            }
                            cnConnection.Close();

                            // The series key heading goes at 1.3 cm by 0.4 cm in the detail
                            // section, and it is added before PlotGraph adds the graph items.
                            TextBox title = new TextBox();
                            title.Size = new SizeU(Unit.Cm(5), Unit.Cm(0.5));
                            title.Location = new PointU(Unit.Cm(1.3), Unit.Cm(0.4));
                            title.Value = base.TranslationHelper.Translate("HDSeriesKey");
                            title.Style.Font.Bold = true;
                            report.detail.Items.Add(title);

                            // PlotGraph gets the descriptions of every sensor in query order and
                            // works on the report passed by reference.
                            PlotGraph(SenDesc, ref report, true);

                            // Visibility is set after plotting and before export, so the rendered
                            // PDF reflects ShowSignature.
                            report.textBoxPerfBy.Visible = ShowSignature;
                            report.textBoxApprBy.Visible = ShowSignature;
                            report.textBoxComment.Visible = ShowSignature;

                            //Export to PDF
                            renderResult = ExportToPDF(report);
                            // Send email if configured
                            success = EmailReport(renderResult, sReportFileName, dbConnection, reportID);
                            // Save the report
                            if (TelerikSaveReport(renderResult, sReportFileName, sUser))
                                success = true;
                            // Success is the email result, overridden to true if the save
                            // succeeds, so the run fails here only when both emailing and saving
                            // fail.
                            if (!success)
                            {
                                CLogIF.WriteEventLogEntry("No File locations or Email addresses found for idReport: " + reportID.ToString(CultureInfo.InvariantCulture) + " in reportDestinations.", EventLogEntryType.Warning, 63005);
                                return false;
                            }
                        }
                    }
                }
                // This clear is reached only when the report is delivered; the early return above
                // and every exception skip it.
                UsedColours.Clear();
            }
            catch (ChartException e)
            {
                // Each catch logs only the exception message with event id 63005 and returns
                // false; the using blocks have already disposed the connections and commands.
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 63005);
                return false;
            }

            catch (System.IO.IOException e)
            {
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 63005);
                return false;
            }

            catch (System.Security.SecurityException e)
            {
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 63005);
                return false;
            }

            catch (SqlException e)
            {
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 63005);
                return false;
            }
            catch (Exception e)
            {
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 63005);
                return false;
            }
            // True means the report was rendered and at least one destination, email or save,
            // succeeded.
            return true;
        }
    }
}
