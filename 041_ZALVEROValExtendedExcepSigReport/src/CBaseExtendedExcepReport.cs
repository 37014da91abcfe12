/*
 * Builds an alarm-exception report by adding one Telerik sub-report for each sensor linked to a
 * report ID. BuildReport reads the linked sensors into a dictionary keyed by serial number. For
 * each sensor, ExtendedSensorReport creates a captioned ReportExceptionSensorData, PopulateHeader
 * fills its alarm-settings header from further queries, and the document's two tables are bound to
 * CData methods before it is wrapped in a SubReport in the caller's detail section. Inherited
 * fields (site ID, time zone, start and end times, translation helper) are read while the data
 * sources are built, after BuildReport has called Initialise if site and report name were still
 * empty. SQL failures are written to the event log and not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Resources;
using ZALVERO.ReportInterface;
using ZALVERO.WebLogDatabaseTypes;
using ServiceLogging;
using Telerik.Reporting;

namespace ZALVERO.ValExtendedExcepSigReport
{

    /// <summary>
    /// BuildReport is protected, so it is reached from a derived class, which supplies the detail
    /// section to fill; this class adds no fields of its own beyond those of CTelerikReport.
    /// </summary>
    public class CBaseExtendedExcepReport : CTelerikReport
    {
        /// <summary>
        /// Per-sensor values read by BuildReport's first query and carried, as the dictionary
        /// value, into PopulateHeader. The nullable fields stay null when their column is NULL or
        /// not positive.
        /// </summary>
        private class CSensorAlarmHeader
        {
            public string sSensorName;
            /// <summary>
            /// Physical ID; left null for NULL, zero or negative values, which PopulateHeader then
            /// prints as the NA text.
            /// </summary>
            public int? iID;
            /// <summary>
            /// Copied straight from sensorOutOfService; PopulateHeader prints its inverse as the
            /// in-service answer.
            /// </summary>
            public bool bOutOfService;
            /// <summary>
            /// bElapsedEnabled is true only when elapsedTimeWarning is a positive number;
            /// bDigitalEnabled mirrors globalDigitalEnable as read.
            /// </summary>
            public bool bElapsedEnabled, bDigitalEnabled;
            /// <summary>
            /// Set together with bElapsedEnabled, so it is non-null exactly when that flag is true.
            /// </summary>
            public int? iElapsedTime;
        }

        #region Constructor
        public CBaseExtendedExcepReport()
        {
        }
        #endregion Constructor

        #region Protected members
        /// <summary>
        /// Registers the string table under this class's type. BuildReport looks it up with the
        /// same type and resource name, so a change to either string must be made in both places.
        /// </summary>
        protected override void SetTranslationResources(CTranslateHelper translationHelper)
        {
            translationHelper.SetTranslationResource(typeof(CBaseExtendedExcepReport), "ZALVERO.ValExtendedExcepSigReport.ExdendedExceptionReportStrings");
        }

        /// <summary>
        /// Fills detail with one sub-report per sensor attached to iReportID. sDBConnection is used
        /// for the sensor query, passed to PopulateHeader and handed to the CData data source. If
        /// no sensor is linked, or the sensor query fails, detail receives no sub-reports.
        /// </summary>
        protected void BuildReport(string sDBConnection, int iReportID, DetailSection detail)
        {
            // Keyed by sensorSerialNo. A duplicate serial in the query result makes Add throw
            // ArgumentException, which the SqlException handler below does not catch.
            Dictionary<int, CSensorAlarmHeader> dicSensors = new Dictionary<int, CSensorAlarmHeader>();

            // Localised strings for titles, captions and the NA/Yes/No answers. The same manager
            // is passed to every helper here and to CData.GetTable.
            ResourceManager LocRM = TranslationHelper.GetTranslationResource(typeof(CBaseExtendedExcepReport), "ZALVERO.ValExtendedExcepSigReport.ExdendedExceptionReportStrings");

            try
            {
                // Initialise is called only while both inherited site and report name are empty;
                // the localised Title string is passed as the report title.
                if(string.IsNullOrEmpty(sSite) && string.IsNullOrEmpty(sReportName))
                {
                    Initialise(sDBConnection,iReportID,LocRM.GetString("Title"));
                }

                #region Obtain Sensors, Titles, ID and Out-of-Service
                // This connection serves only the sensor list and is closed when the block ends,
                // before any per-sensor work starts.
                using(SqlConnection SQLConn = new SqlConnection(sDBConnection))
                {
                    // Inner joins: a sensor appears only if it has both a reportSettings row for
                    // this report and an advancealarmproperties row. Columns 0 to 5 are read by
                    // position below, so the SELECT order must be kept in step with those
                    // ordinals.
                    string strCmd = "SELECT " +
                                        "SN.sensorSerialNo, " +
                                        "SN.sensorName, " +
                                        "SN.physical_ID, " +
                                        "SN.sensorOutOfService, " +
                                        "AP.elapsedTimeWarning, " +
                                        "AP.globalDigitalEnable " +
                                        "FROM dbo.sensor SN JOIN dbo.reportSettings RS ON SN.sensorSerialNo = RS.sensorSerialNo " +
                                        "JOIN dbo.advancealarmproperties AP ON AP.sensorSerialNo = RS.sensorSerialNo " +
                                        "WHERE RS.idReport = @idReport " +
                                        "ORDER BY RS.sensorOrder;";
                    using(SqlCommand SQLCmd = new SqlCommand(strCmd, SQLConn))
                    {
                        // The report ID is sent as a parameter rather than concatenated into the
                        // SQL text.
                        SQLCmd.Parameters.AddWithValue("@idReport", iReportID);
                        SQLConn.Open();
                        using(SqlDataReader DataReader = SQLCmd.ExecuteReader())
                        {
                            // One dictionary entry is added per returned row; rows arrive in
                            // sensorOrder.
                            while(DataReader.Read())
                            {
                                CSensorAlarmHeader oCSensorAlarmHeader = new CSensorAlarmHeader();
                                oCSensorAlarmHeader.sSensorName = DataReader.GetString(1);
                                // Zero or negative physical IDs are treated like NULL and leave
                                // iID null. For example a physical_ID of 0 gives iID = null, and
                                // the ID line then shows NA.
                                if(!DataReader.IsDBNull(2) && DataReader.GetInt32(2) > 0)
                                {
                                    oCSensorAlarmHeader.iID = DataReader.GetInt32(2);
                                }

                                // GetBoolean has no NULL guard here, so sensorOutOfService is
                                // expected to be non-NULL.
                                oCSensorAlarmHeader.bOutOfService = DataReader.GetBoolean(3);

                                // Same rule as the ID: the elapsed warning counts as enabled only
                                // for a positive value. For example 15 sets bElapsedEnabled and
                                // iElapsedTime = 15, while 0 or NULL leaves both at their
                                // defaults.
                                if(!DataReader.IsDBNull(4) && DataReader.GetInt32(4) > 0)
                                {
                                    oCSensorAlarmHeader.bElapsedEnabled = true;
                                    oCSensorAlarmHeader.iElapsedTime = DataReader.GetInt32(4);
                                }

                                oCSensorAlarmHeader.bDigitalEnabled = DataReader.GetBoolean(5);

                                // The serial number from column 0 becomes the key. It is later
                                // passed as the iSensorDBSN data source parameter and as
                                // @sensorSerialNo in PopulateHeader.
                                dicSensors.Add(DataReader.GetInt32(0), oCSensorAlarmHeader);
                            }
                        }
                    }
                }
                #endregion Obtain Sensors, TItles, ID and Out-og-Service

                #region For Each Sensor Create a Report

                // Each pass builds an independent sub-report document, so sensors share no Telerik
                // objects. Only the connection string, LocRM and the inherited time and site
                // fields are common to all of them.
                foreach(KeyValuePair<int, CSensorAlarmHeader> kvp in dicSensors)
                {                         
                    // Creates the sub-report with its fixed captions already translated; the
                    // per-sensor header cells are filled next.
                    ReportExceptionSensorData ExSenData = ExtendedSensorReport(LocRM);

                    #region Populate Headers
                    // Header values come from separate queries on a new connection. A SqlException
                    // there is logged inside PopulateHeader and the loop continues, so the
                    // sub-report is still added with whatever header values had been set.
                    PopulateHeader(sDBConnection, LocRM, ExSenData, kvp);
                    #endregion Populate Headers

					#region Set Data Sources
                    // The data table is bound to CData.GetTable through an ObjectDataSource.
                    // Telerik invokes that member when the report is processed, not here, and
                    // matches the parameters below to its arguments by name.
                    ObjectDataSource oIReportDataSource1 = new ObjectDataSource()
                    {
                        DataSource = typeof(CData),
                        DataMember = "GetTable",
                    };
                    // These parameter names must match the argument names of CData.GetTable.
                    // dtStart, dtEnd, tziSite and iIDSite are inherited fields whose current
                    // values are captured into the parameters at this point.
                    oIReportDataSource1.Parameters.Add(new ObjectDataSourceParameter("sDBConnection", typeof(string), sDBConnection));
                    oIReportDataSource1.Parameters.Add(new ObjectDataSourceParameter("iSensorDBSN", typeof(int), kvp.Key));
                    oIReportDataSource1.Parameters.Add(new ObjectDataSourceParameter("dtStart", typeof(DateTime), dtStart));
                    oIReportDataSource1.Parameters.Add(new ObjectDataSourceParameter("dtEnd", typeof(DateTime), dtEnd));
                    oIReportDataSource1.Parameters.Add(new ObjectDataSourceParameter("tziSite", typeof(TimeZoneInfo), tziSite));
                    oIReportDataSource1.Parameters.Add(new ObjectDataSourceParameter("idSite", typeof(int), iIDSite));
                    // LocRM is passed to GetTable as well, giving the table rows the same resource
                    // manager as the header captions.
                    oIReportDataSource1.Parameters.Add(new ObjectDataSourceParameter("LocRM", typeof(ResourceManager), LocRM));

                    ExSenData.tableData.DataSource = oIReportDataSource1;

                    // The comment table is bound to CData.GetCommentData, and no parameters are
                    // added to this source.
                    ObjectDataSource oIReportDataSource2 = new ObjectDataSource
                    (
                    )
                    {
                        DataSource = typeof(CData),
                        DataMember = "GetCommentData"
                    };

                    ExSenData.tableComments.DataSource = oIReportDataSource2;
                    #endregion Set Data Sources

                    #region Add Report - Helpers
                    // InstanceReportSource hands the already built document object to the
                    // SubReport, so the values set by PopulateHeader are the ones rendered. Left
                    // anchoring keeps each sub-report at the left edge of the detail section.
                    SubReport oSubReport = new SubReport()
                    {
                        Anchoring = AnchoringStyles.Left,
                        ReportSource = new InstanceReportSource()
                        {
                            ReportDocument = ExSenData
                        }
                    };
                    // Each sensor adds exactly one item to the caller's detail section.
                    detail.Items.Add(oSubReport);
                    #endregion Add Report - Helpers
                }

                #endregion For Each Sensor Create a Report
            }
            catch (SqlException ex)
            {
                // Only SqlException is handled. It is logged with event ID 61003 and not rethrown,
                // so the caller gets a report with no sub-reports, or only those added before the
                // failure.
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 61003);
            }
        }

        private void PopulateHeader(string sDBConnection,ResourceManager LocRM, ReportExceptionSensorData repExSenData, KeyValuePair<int, CSensorAlarmHeader> kvp)
        {
            // Highest channel number (1 to 3) for which a row was shown; channels above it are
            // blanked with NA text after the loop.
            int iCalibrations = 0;

            // Declared here because the same variables are reassigned by each using statement
            // below.
            SqlCommand SQLCmd;
            SqlConnection SQLConn;
            SqlDataReader DataReader;

            // Looked up once and reused for every Yes/No cell.
            string strYes = LocRM.GetString("Yes");
            string strNo = LocRM.GetString("No");

            try
            {
                // Each resource string is used as a format pattern, with the value as its single
                // argument.
                repExSenData.textBoxSensor.Value = string.Format(LocRM.GetString("Sensor"), kvp.Value.sSensorName);
                // A null iID (NULL, zero or negative physical ID) shows the NA text; otherwise the
                // number is shown.
                repExSenData.textBoxID.Value = string.Format(LocRM.GetString("ID"), kvp.Value.iID == null ? LocRM.GetString("NA") : kvp.Value.iID.ToString());
                // Inverted: an out-of-service sensor answers No to in service.
                repExSenData.textBoxInService.Value = string.Format(LocRM.GetString("InService"), kvp.Value.bOutOfService ? strNo : strYes);

                // The connection opened below stays open for all three queries. Each reader is
                // closed by its using block before the next ExecuteReader, because an open reader
                // otherwise blocks further commands on the same connection unless multiple active
                // result sets are enabled.
                using(SQLConn = new SqlConnection(sDBConnection))
                {
                    // This first query only checks whether the sensor has any DecimalPlaces
                    // calibration rows; the rows themselves are never read.
                    using(SQLCmd = new SqlCommand
                    (
                            "SELECT * FROM dbo.calibrationdata cd " +
                            "JOIN dbo.calibrationdescription CDESC ON CD.idCalibrationDescription = CDESC.idCalibrationDescription " +
                            "WHERE Sensor_sensorSerialNo = @sensorSerialNo" +
                            " AND CDESC.description = 'DecimalPlaces';"
                        , SQLConn))
                    {
                        // This parameter stays on SQLCmd and is reused by every later CommandText,
                        // all of which refer to @sensorSerialNo.
                        SQLCmd.Parameters.AddWithValue("@sensorSerialNo", kvp.Key);
                        SQLConn.Open();
                        // Reassigned for each alarm row below; 1 is used when no decimal-places
                        // value is available.
                        int iDecimalPlaces = 0;

                        //Determine the Number of Calibrated / Non-Calibrated Channels
                        using(DataReader = SQLCmd.ExecuteReader())
                        {
                            // When calibration rows exist, the alarm query joins calibrationdata
                            // to fetch each channel's DecimalPlaces value as column 11. Otherwise
                            // a plain alarm query with 11 columns is used. Because the join is an
                            // inner join, a channel that has an alarm row but no DecimalPlaces row
                            // is left out of the results.
                            if(DataReader.HasRows)
                            {
                                // Ordered by channel, though the max-style update of iCalibrations
                                // gives the same result in any order.
                                SQLCmd.CommandText =
                                "SELECT " +
                                    "globalEnable, highAlarm, lowAlarm, alarmAfterMinutes, " +
                                    " globalRangeEnable, highRange, lowRange, rangeAlarmAfterMinutes, " +
                                    " rateOfChange, rateOfChangePeriod, channelNumber, CD.value " +
                                "FROM dbo.alarm AM " +
                                "JOIN dbo.calibrationdata CD ON AM.Sensor_sensorSerialNo = CD.Sensor_sensorSerialNo AND AM.channelNumber = CD.channelNo " +
                                "JOIN dbo.calibrationdescription CDESC ON CD.idCalibrationDescription = CDESC.idCalibrationDescription " +
                                "WHERE AM.Sensor_sensorSerialNo = @sensorSerialNo" +
                                " AND CDESC.description = 'DecimalPlaces' ORDER BY channelNumber;";
                            }
                            else
                            {
                                // No ORDER BY here; rows may come in any order, which the switch
                                // and the iCalibrations update both tolerate.
                                SQLCmd.CommandText =
                                    "SELECT " +
                                        "globalEnable, highAlarm, lowAlarm, alarmAfterMinutes, " +
                                        " globalRangeEnable, highRange, lowRange, rangeAlarmAfterMinutes, " +
                                        " rateOfChange, rateOfChangePeriod, channelNumber " +
                                    "FROM dbo.alarm AM " +
                                    "WHERE AM.Sensor_sensorSerialNo = @sensorSerialNo";
                            }
                        }

                        // Runs whichever alarm query was chosen above; each row describes one
                        // channel.
                        using(DataReader = SQLCmd.ExecuteReader())
                        {
                            while(DataReader.Read())
                            {
                                // Columns 0 and 4 are read without NULL checks, so globalEnable
                                // and globalRangeEnable are expected to be non-NULL.
                                bool bChanEnabled = DataReader.GetBoolean(0);
                                bool bChanRangeEnabled = DataReader.GetBoolean(4);

                                // Set when either the high or the low limit exists; the delay cell
                                // shows a value only in that case.
                                bool bChanRegionalSet = false,
                                    bChanRangeSet = false;

                                // FieldCount tells the two queries apart. The fallback query has
                                // 11 columns and gives 1 decimal place, and so does a NULL value.
                                // Otherwise the float value is truncated to an int, so 2.0 gives 2
                                // and 2.9 also gives 2.
                                iDecimalPlaces = (DataReader.FieldCount <= 11 || DataReader.IsDBNull(11)) ? 1 : (int)DataReader.GetFloat(11);

                                // Units are looked up per channel from column 10 and the inherited
                                // site ID, and are passed to every GetDisplayValue call for this
                                // row.
                                CommonDataAccess.ParameterUnits Units = DataAccess.GetUnitsFromChannel(dbConnection, kvp.Key, DataReader.GetInt32(10), iIDSite);
                                CReport.NeedUnitsCenversion(Units, null);
                                CReport.GetUnits(Units);

                                // Channel numbers other than 1, 2 or 3 match no case and set no
                                // cells, although the units lookup above has already run for them.
                                switch(DataReader.GetInt32(10))
                                {
                                    // Fills the L1, R1 and RC1 cells. A present value is written
                                    // in black; an absent one is written as dim-gray NA text.
                                    case 1:
                                        #region Channel 1 Texts

                                        repExSenData.textBoxL1Enabled.Style.Color = Color.Black;
                                        repExSenData.textBoxL1Enabled.Value = bChanEnabled ? strYes : strNo;

                                        // The high and low limits (columns 1 and 2) are formatted
                                        // by CReport.GetDisplayValue with the channel units and
                                        // iDecimalPlaces.
                                        if(!DataReader.IsDBNull(1))
                                        {
                                            repExSenData.textBoxL1High.Style.Color = Color.Black;
                                            repExSenData.textBoxL1High.Value = CReport.GetDisplayValue(DataReader.GetFloat(1), Units, iDecimalPlaces);
                                            bChanRegionalSet = true;
                                        }
                                        else
                                        {
                                            repExSenData.textBoxL1High.Style.Color = Color.DimGray;
                                            repExSenData.textBoxL1High.Value = LocRM.GetString("NA");
                                        }

                                        if(!DataReader.IsDBNull(2))
                                        {
                                            repExSenData.textBoxL1Low.Style.Color = Color.Black;
                                            repExSenData.textBoxL1Low.Value = CReport.GetDisplayValue(DataReader.GetFloat(2), Units, iDecimalPlaces);
                                            bChanRegionalSet = true;
                                        }
                                        else
                                        {
                                            repExSenData.textBoxL1Low.Style.Color = Color.DimGray;
                                            repExSenData.textBoxL1Low.Value = LocRM.GetString("NA");
                                        }

                                        // The delay is shown only alongside a limit: if neither
                                        // high nor low was set, the delay cell shows NA.
                                        if(!bChanRegionalSet)
                                        {
                                            repExSenData.textBoxL1Delay.Style.Color = Color.DimGray;
                                            repExSenData.textBoxL1Delay.Value = LocRM.GetString("NA");
                                        }
                                        else
                                        {
                                            repExSenData.textBoxL1Delay.Style.Color = Color.Black;
                                            // A NULL alarmAfterMinutes with a limit set prints 0;
                                            // for example, a high limit with a NULL delay shows a
                                            // delay of 0.
                                            repExSenData.textBoxL1Delay.Value = (DataReader.IsDBNull(3) ? 0 : DataReader.GetInt32(3)).ToString();
                                        }

                                        // The R1 cells repeat the same pattern, using the range
                                        // flag from column 4 and columns 5 to 7.
                                        repExSenData.textBoxR1Enabled.Style.Color = Color.Black;
                                        repExSenData.textBoxR1Enabled.Value = bChanRangeEnabled ? strYes : strNo;

                                        if(!DataReader.IsDBNull(5))
                                        {
                                            repExSenData.textBoxR1High.Style.Color = Color.Black;
                                            repExSenData.textBoxR1High.Value = CReport.GetDisplayValue(DataReader.GetFloat(5), Units, iDecimalPlaces);
                                            bChanRangeSet = true;
                                        }
                                        else
                                        {
                                            repExSenData.textBoxR1High.Style.Color = Color.DimGray;
                                            repExSenData.textBoxR1High.Value = LocRM.GetString("NA");
                                        }

                                        if(!DataReader.IsDBNull(6))
                                        {
                                            repExSenData.textBoxR1Low.Style.Color = Color.Black;
                                            repExSenData.textBoxR1Low.Value = CReport.GetDisplayValue(DataReader.GetFloat(6), Units, iDecimalPlaces);
                                            bChanRangeSet = true;
                                        }
                                        else
                                        {
                                            repExSenData.textBoxR1Low.Style.Color = Color.DimGray;
                                            repExSenData.textBoxR1Low.Value = LocRM.GetString("NA");
                                        }

                                        if(!bChanRangeSet)
                                        {
                                            repExSenData.textBoxR1Delay.Style.Color = Color.DimGray;
                                            repExSenData.textBoxR1Delay.Value = LocRM.GetString("NA");
                                        }
                                        else
                                        {
                                            repExSenData.textBoxR1Delay.Style.Color = Color.Black;
                                            repExSenData.textBoxR1Delay.Value = (DataReader.IsDBNull(7) ? 0 : DataReader.GetInt32(7)).ToString();
                                        }

                                        // Rate of change counts as enabled only when both the rate
                                        // (column 8) and the period (column 9) are present. If
                                        // either is NULL, the cell shows No and both values show
                                        // NA.
                                        if(DataReader.IsDBNull(8) || DataReader.IsDBNull(9))
                                        {
                                            repExSenData.textBoxRC1Enable.Style.Color = Color.Black;
                                            repExSenData.textBoxRC1Enable.Value = strNo;

                                            repExSenData.textBoxRC1Period.Style.Color = repExSenData.textBoxRC1Rate.Style.Color = Color.DimGray;
                                            repExSenData.textBoxRC1Period.Value = repExSenData.textBoxRC1Rate.Value = LocRM.GetString("NA");
                                        }
                                        else
                                        {
                                            // The rate is formatted with units and decimals like
                                            // the limits, while the period is printed as a plain
                                            // integer.
                                            repExSenData.textBoxRC1Enable.Value = strYes;
                                            repExSenData.textBoxRC1Enable.Style.Color =
                                                repExSenData.textBoxRC1Period.Style.Color =
                                                repExSenData.textBoxRC1Rate.Style.Color = Color.Black;

                                            repExSenData.textBoxRC1Rate.Value = CReport.GetDisplayValue(DataReader.GetFloat(8), Units, iDecimalPlaces);
                                            repExSenData.textBoxRC1Period.Value = DataReader.GetInt32(9).ToString();
                                        }
                                        // Raises the channel count to at least 1; the same step in
                                        // cases 2 and 3 raises it to at least 2 and 3.
                                        if(iCalibrations < 1)
                                        {
                                            iCalibrations = 1;
                                        }
                                        break;
                                        #endregion Channel 1 Texts
                                    // Same steps as channel 1, writing to the L2, R2 and RC2
                                    // cells.
                                    case 2:
                                        #region Channel 2 Texts

                                        repExSenData.textBoxL2Enabled.Style.Color = Color.Black;
                                        repExSenData.textBoxL2Enabled.Value = bChanEnabled ? strYes : strNo;

                                        if(!DataReader.IsDBNull(1))
                                        {
                                            repExSenData.textBoxL2High.Style.Color = Color.Black;
                                            repExSenData.textBoxL2High.Value = CReport.GetDisplayValue(DataReader.GetFloat(1), Units, iDecimalPlaces);
                                            bChanRegionalSet = true;
                                        }
                                        else
                                        {
                                            repExSenData.textBoxL2High.Style.Color = Color.DimGray;
                                            repExSenData.textBoxL2High.Value = LocRM.GetString("NA");
                                        }

                                        if(!DataReader.IsDBNull(2))
                                        {
                                            repExSenData.textBoxL2Low.Style.Color = Color.Black;
                                            repExSenData.textBoxL2Low.Value = CReport.GetDisplayValue(DataReader.GetFloat(2), Units, iDecimalPlaces);
                                            bChanRegionalSet = true;
                                        }
                                        else
                                        {
                                            repExSenData.textBoxL2Low.Style.Color = Color.DimGray;
                                            repExSenData.textBoxL2Low.Value = LocRM.GetString("NA");
                                        }

                                        if(!bChanRegionalSet)
                                        {
                                            repExSenData.textBoxL2Delay.Style.Color = Color.DimGray;
                                            repExSenData.textBoxL2Delay.Value = LocRM.GetString("NA");
                                        }
                                        else
                                        {
                                            repExSenData.textBoxL2Delay.Style.Color = Color.Black;
                                            repExSenData.textBoxL2Delay.Value = (DataReader.IsDBNull(3) ? 0 : DataReader.GetInt32(3)).ToString();
                                        }

                                        repExSenData.textBoxR2Enabled.Style.Color = Color.Black;
                                        repExSenData.textBoxR2Enabled.Value = bChanRangeEnabled ? strYes : strNo;

                                        if(!DataReader.IsDBNull(5))
                                        {
                                            repExSenData.textBoxR2High.Style.Color = Color.Black;
                                            repExSenData.textBoxR2High.Value = CReport.GetDisplayValue(DataReader.GetFloat(5), Units, iDecimalPlaces);
                                            bChanRangeSet = true;
                                        }
                                        else
                                        {
                                            repExSenData.textBoxR2High.Style.Color = Color.DimGray;
                                            repExSenData.textBoxR2High.Value = LocRM.GetString("NA");
                                        }

                                        if(!DataReader.IsDBNull(6))
                                        {
                                            repExSenData.textBoxR2Low.Style.Color = Color.Black;
                                            repExSenData.textBoxR2Low.Value = CReport.GetDisplayValue(DataReader.GetFloat(6), Units, iDecimalPlaces);
                                            bChanRangeSet = true;
                                        }
                                        else
                                        {
                                            repExSenData.textBoxR2Low.Style.Color = Color.DimGray;
                                            repExSenData.textBoxR2Low.Value = LocRM.GetString("NA");
                                        }

                                        if(!bChanRangeSet)
                                        {
                                            repExSenData.textBoxR2Delay.Style.Color = Color.DimGray;
                                            repExSenData.textBoxR2Delay.Value = LocRM.GetString("NA");
                                        }
                                        else
                                        {
                                            repExSenData.textBoxR2Delay.Style.Color = Color.Black;
                                            repExSenData.textBoxR2Delay.Value = (DataReader.IsDBNull(7) ? 0 : DataReader.GetInt32(7)).ToString();
                                        }

                                        if(DataReader.IsDBNull(8) || DataReader.IsDBNull(9))
                                        {
                                            repExSenData.textBoxRC2Enable.Style.Color = Color.Black;
                                            repExSenData.textBoxRC2Enable.Value = strNo;

                                            repExSenData.textBoxRC2Period.Style.Color = repExSenData.textBoxRC2Rate.Style.Color = Color.DimGray;
                                            repExSenData.textBoxRC2Period.Value = repExSenData.textBoxRC2Rate.Value = LocRM.GetString("NA");
                                        }
                                        else
                                        {
                                            repExSenData.textBoxRC2Enable.Value = strYes;
                                            repExSenData.textBoxRC2Enable.Style.Color =
                                                repExSenData.textBoxRC2Period.Style.Color =
                                                repExSenData.textBoxRC2Rate.Style.Color = Color.Black;

                                            repExSenData.textBoxRC2Rate.Value = CReport.GetDisplayValue(DataReader.GetFloat(8), Units, iDecimalPlaces);
                                            repExSenData.textBoxRC2Period.Value = DataReader.GetInt32(9).ToString();
                                        }
                                        if(iCalibrations < 2)
                                        {
                                            iCalibrations = 2;
                                        }
                                        break;
                                        #endregion Channel 2 Texts
                                    // Same steps as channel 1, writing to the L3, R3 and RC3
                                    // cells.
                                    case 3:
                                        #region Channel 3 Texts

                                        repExSenData.textBoxL3Enabled.Style.Color = Color.Black;
                                        repExSenData.textBoxL3Enabled.Value = bChanEnabled ? strYes : strNo;

                                        if(!DataReader.IsDBNull(1))
                                        {
                                            repExSenData.textBoxL3High.Style.Color = Color.Black;
                                            repExSenData.textBoxL3High.Value = CReport.GetDisplayValue(DataReader.GetFloat(1), Units, iDecimalPlaces);
                                            bChanRegionalSet = true;
                                        }
                                        else
                                        {
                                            repExSenData.textBoxL3High.Style.Color = Color.DimGray;
                                            repExSenData.textBoxL3High.Value = LocRM.GetString("NA");
                                        }

                                        if(!DataReader.IsDBNull(2))
                                        {
                                            repExSenData.textBoxL3Low.Style.Color = Color.Black;
                                            repExSenData.textBoxL3Low.Value = CReport.GetDisplayValue(DataReader.GetFloat(2), Units, iDecimalPlaces);
                                            bChanRegionalSet = true;
                                        }
                                        else
                                        {
                                            repExSenData.textBoxL3Low.Style.Color = Color.DimGray;
                                            repExSenData.textBoxL3Low.Value = LocRM.GetString("NA");
                                        }

                                        if(!bChanRegionalSet)
                                        {
                                            repExSenData.textBoxL3Delay.Style.Color = Color.DimGray;
                                            repExSenData.textBoxL3Delay.Value = LocRM.GetString("NA");
                                        }
                                        else
                                        {
                                            repExSenData.textBoxL3Delay.Style.Color = Color.Black;
                                            repExSenData.textBoxL3Delay.Value = (DataReader.IsDBNull(3) ? 0 : DataReader.GetInt32(3)).ToString();
                                        }

                                        repExSenData.textBoxR3Enabled.Style.Color = Color.Black;
                                        repExSenData.textBoxR3Enabled.Value = bChanRangeEnabled ? strYes : strNo;

                                        if(!DataReader.IsDBNull(5))
                                        {
                                            repExSenData.textBoxR3High.Style.Color = Color.Black;
                                            repExSenData.textBoxR3High.Value = CReport.GetDisplayValue(DataReader.GetFloat(5), Units, iDecimalPlaces);
                                            bChanRangeSet = true;
                                        }
                                        else
                                        {
                                            repExSenData.textBoxR3High.Style.Color = Color.DimGray;
                                            repExSenData.textBoxR3High.Value = LocRM.GetString("NA");
                                        }

                                        if(!DataReader.IsDBNull(6))
                                        {
                                            repExSenData.textBoxR3Low.Style.Color = Color.Black;
                                            repExSenData.textBoxR3Low.Value = CReport.GetDisplayValue(DataReader.GetFloat(6), Units, iDecimalPlaces);
                                            bChanRangeSet = true;
                                        }
                                        else
                                        {
                                            repExSenData.textBoxR3Low.Style.Color = Color.DimGray;
                                            repExSenData.textBoxR3Low.Value = LocRM.GetString("NA");
                                        }

                                        if(!bChanRangeSet)
                                        {
                                            repExSenData.textBoxR3Delay.Style.Color = Color.DimGray;
                                            repExSenData.textBoxR3Delay.Value = LocRM.GetString("NA");
                                        }
                                        else
                                        {
                                            repExSenData.textBoxR3Delay.Style.Color = Color.Black;
                                            repExSenData.textBoxR3Delay.Value = (DataReader.IsDBNull(7) ? 0 : DataReader.GetInt32(7)).ToString();
                                        }

                                        if(DataReader.IsDBNull(8) || DataReader.IsDBNull(9))
                                        {
                                            repExSenData.textBoxRC3Enable.Style.Color = Color.Black;
                                            repExSenData.textBoxRC3Enable.Value = strNo;

                                            repExSenData.textBoxRC3Period.Style.Color = repExSenData.textBoxRC3Rate.Style.Color = Color.DimGray;
                                            repExSenData.textBoxRC3Period.Value = repExSenData.textBoxRC3Rate.Value = LocRM.GetString("NA");
                                        }
                                        else
                                        {
                                            repExSenData.textBoxRC3Enable.Value = strYes;
                                            repExSenData.textBoxRC3Enable.Style.Color =
                                                repExSenData.textBoxRC3Period.Style.Color =
                                                repExSenData.textBoxRC3Rate.Style.Color = Color.Black;

                                            repExSenData.textBoxRC3Rate.Value = CReport.GetDisplayValue(DataReader.GetFloat(8), Units, iDecimalPlaces);
                                            repExSenData.textBoxRC3Period.Value = DataReader.GetInt32(9).ToString();
                                        }
                                        if(iCalibrations < 3)
                                        {
                                            iCalibrations = 3;
                                        }
                                        break;
                                        #endregion Channel 3 Texts
                                }
                            }

                            #region Texts when no Channel Information
                            // Blanks every channel above the highest one shown. Rows for channels
                            // 1 and 2 give iCalibrations = 2, so only channel 3 gets NA text; with
                            // no rows, all three do. A gap, such as rows for channels 1 and 3
                            // only, gives 3 and leaves channel 2's cells as ExtendedSensorReport
                            // created them.
                            if(iCalibrations < 1)
                            {
                                ChanOneNAText(repExSenData, LocRM);
                            }
                            if(iCalibrations < 2)
                            {
                                ChanTwoNAText(repExSenData, LocRM);
                            }
                            if(iCalibrations < 3)
                            {
                                ChanThreeNAText(repExSenData, LocRM);
                            }
                            #endregion Texts when no Channel Information
                        }

                        // Reuses the open connection and the @sensorSerialNo parameter to read the
                        // elapsed and digital settings; TOP 1 keeps a single row if several exist.
                        SQLCmd.CommandText = "SELECT TOP 1 elapsedTimeWarning, globalDigitalEnable FROM dbo.advancealarmproperties WHERE sensorSerialNo = @sensorSerialNo";
                        using(DataReader = SQLCmd.ExecuteReader())
                        {
                            // A row is expected here, because BuildReport listed the sensor only
                            // after its join found an advancealarmproperties row for it.
                            DataReader.Read();
                            // Here NULL alone means disabled. Unlike the check in BuildReport, a
                            // stored value of 0 shows Yes with a delay of 0.
                            if(DataReader.IsDBNull(0))
                            {
                                repExSenData.textBoxEEnabled.Value = strNo;
                                repExSenData.textBoxEDelay.Style.Color = Color.DimGray;
                                repExSenData.textBoxEDelay.Value = LocRM.GetString("NA");
                            }
                            else
                            {
                                repExSenData.textBoxEEnabled.Value = strYes;
                                repExSenData.textBoxEDelay.Style.Color = Color.Black;
                                repExSenData.textBoxEDelay.Value = DataReader.GetInt32(0).ToString();
                            }
                            // globalDigitalEnable is read without a NULL check.
                            repExSenData.textBoxDEnabled.Value = DataReader.GetBoolean(1) ? strYes : strNo;

                            // These cells always show NA; ExtendedSensorReport makes the same
                            // assignment when the document is created.
                            repExSenData.textBoxEHigh.Value = repExSenData.textBoxELow.Value = repExSenData.textBoxDDelay.Value = repExSenData.textBoxDHigh.Value = repExSenData.textBoxDLow.Value = LocRM.GetString("NA");
                        }
                    }
                }
            }
            catch(SqlException ex)
            {
                // Logged with event ID 61008 and not rethrown, so BuildReport still adds this
                // sub-report with the cells that were set before the failure.
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 61008);
            }
        }

        /// <summary>
        /// Sets every channel 1 cell to dim-gray NA. PopulateHeader calls it when no channel row
        /// was shown at all.
        /// </summary>
        private void ChanOneNAText(ReportExceptionSensorData ExSenData, ResourceManager LocRM)
        {
            ExSenData.textBoxL1Enabled.Style.Color = Color.DimGray;
            ExSenData.textBoxL1Enabled.Value = LocRM.GetString("NA");

            ExSenData.textBoxR1Enabled.Style.Color = Color.DimGray;
            ExSenData.textBoxR1Enabled.Value = LocRM.GetString("NA");

            ExSenData.textBoxL1High.Style.Color = Color.DimGray;
            ExSenData.textBoxL1High.Value = LocRM.GetString("NA");

            ExSenData.textBoxL1Low.Style.Color = Color.DimGray;
            ExSenData.textBoxL1Low.Value = LocRM.GetString("NA");

            ExSenData.textBoxL1Delay.Style.Color = Color.DimGray;
            ExSenData.textBoxL1Delay.Value = LocRM.GetString("NA");

            ExSenData.textBoxR1High.Style.Color = Color.DimGray;
            ExSenData.textBoxR1High.Value = LocRM.GetString("NA");

            ExSenData.textBoxR1Low.Style.Color = Color.DimGray;
            ExSenData.textBoxR1Low.Value = LocRM.GetString("NA");

            ExSenData.textBoxR1Delay.Style.Color = Color.DimGray;
            ExSenData.textBoxR1Delay.Value = LocRM.GetString("NA");

            ExSenData.textBoxRC1Enable.Style.Color = ExSenData.textBoxRC1Period.Style.Color = ExSenData.textBoxRC1Rate.Style.Color = Color.DimGray;
            ExSenData.textBoxRC1Enable.Value = ExSenData.textBoxRC1Period.Value = ExSenData.textBoxRC1Rate.Value = LocRM.GetString("NA");
        }

        /// <summary>
        /// Channel 2 counterpart of ChanOneNAText, called when no row for channel 2 or 3 was shown.
        /// </summary>
        private void ChanTwoNAText(ReportExceptionSensorData ExSenData, ResourceManager LocRM)
        {
            ExSenData.textBoxL2Enabled.Style.Color = Color.DimGray;
            ExSenData.textBoxL2Enabled.Value = LocRM.GetString("NA");

            ExSenData.textBoxR2Enabled.Style.Color = Color.DimGray;
            ExSenData.textBoxR2Enabled.Value = LocRM.GetString("NA");

            ExSenData.textBoxL2High.Style.Color = Color.DimGray;
            ExSenData.textBoxL2High.Value = LocRM.GetString("NA");

            ExSenData.textBoxL2Low.Style.Color = Color.DimGray;
            ExSenData.textBoxL2Low.Value = LocRM.GetString("NA");

            ExSenData.textBoxL2Delay.Style.Color = Color.DimGray;
            ExSenData.textBoxL2Delay.Value = LocRM.GetString("NA");

            ExSenData.textBoxR2High.Style.Color = Color.DimGray;
            ExSenData.textBoxR2High.Value = LocRM.GetString("NA");

            ExSenData.textBoxR2Low.Style.Color = Color.DimGray;
            ExSenData.textBoxR2Low.Value = LocRM.GetString("NA");

            ExSenData.textBoxR2Delay.Style.Color = Color.DimGray;
            ExSenData.textBoxR2Delay.Value = LocRM.GetString("NA");

            ExSenData.textBoxRC2Enable.Style.Color = ExSenData.textBoxRC2Period.Style.Color = ExSenData.textBoxRC2Rate.Style.Color = Color.DimGray;
            ExSenData.textBoxRC2Enable.Value = ExSenData.textBoxRC2Period.Value = ExSenData.textBoxRC2Rate.Value = LocRM.GetString("NA");
        }

        /// <summary>
        /// Channel 3 counterpart of ChanOneNAText, called when no channel 3 row was shown.
        /// </summary>
        private void ChanThreeNAText(ReportExceptionSensorData ExSenData, ResourceManager LocRM)
        {
            ExSenData.textBoxL3Enabled.Style.Color = Color.DimGray;
            ExSenData.textBoxL3Enabled.Value = LocRM.GetString("NA");

            ExSenData.textBoxR3Enabled.Style.Color = Color.DimGray;
            ExSenData.textBoxR3Enabled.Value = LocRM.GetString("NA");

            ExSenData.textBoxL3High.Style.Color = Color.DimGray;
            ExSenData.textBoxL3High.Value = LocRM.GetString("NA");

            ExSenData.textBoxL3Low.Style.Color = Color.DimGray;
            ExSenData.textBoxL3Low.Value = LocRM.GetString("NA");

            ExSenData.textBoxL3Delay.Style.Color = Color.DimGray;
            ExSenData.textBoxL3Delay.Value = LocRM.GetString("NA");

            ExSenData.textBoxR3High.Style.Color = Color.DimGray;
            ExSenData.textBoxR3High.Value = LocRM.GetString("NA");

            ExSenData.textBoxR3Low.Style.Color = Color.DimGray;
            ExSenData.textBoxR3Low.Value = LocRM.GetString("NA");

            ExSenData.textBoxR3Delay.Style.Color = Color.DimGray;
            ExSenData.textBoxR3Delay.Value = LocRM.GetString("NA");

            ExSenData.textBoxRC3Enable.Style.Color = ExSenData.textBoxRC3Period.Style.Color = ExSenData.textBoxRC3Rate.Style.Color = Color.DimGray;
            ExSenData.textBoxRC3Enable.Value = ExSenData.textBoxRC3Period.Value = ExSenData.textBoxRC3Rate.Value = LocRM.GetString("NA");
        }

        /// <summary>
        /// Creates a new sub-report document and fills its static captions from LocRM.
        /// PopulateHeader later overwrites the per-sensor cells, and BuildReport binds the tables.
        /// </summary>
        private ReportExceptionSensorData ExtendedSensorReport(ResourceManager LocRM)
        {

            // The constructor receives a font chosen by FontHelper for the language of the
            // inherited TranslationHelper.
            var rep = new ReportExceptionSensorData(FontHelper.GetSupportedFont(TranslationHelper.Language));

            #region Translate table data
            // Text the data table shows when CData.GetTable returns no rows.
            rep.tableData.NoDataMessage = LocRM.GetString("NoExceptions");

            rep.textBoxHDR_Comment.Value = LocRM.GetString("HDR_Comment");
            rep.textBoxHDR_Level1.Value = LocRM.GetString("LevelChannel1");
            rep.textBoxHDR_Level2.Value = LocRM.GetString("LevelChannel2");
            rep.textBoxHDR_Level3.Value = LocRM.GetString("LevelChannel3");
            rep.textBoxHDR_Range1.Value = LocRM.GetString("RangeChannel1");
            rep.textBoxHDR_Range2.Value = LocRM.GetString("RangeChannel2");
            rep.textBoxHDR_Range3.Value = LocRM.GetString("RangeChannel3");
            rep.textBoxHDR_Elapsed.Value = LocRM.GetString("Elapsed");
            rep.textBoxHDR_Digital.Value = LocRM.GetString("Digital");
            rep.textBoxHDR_RateOfChange.Value = LocRM.GetString("RateOfChange");
            rep.textBoxHDR_Chan1.Value = LocRM.GetString("Channel1");
            rep.textBoxHDR_Chan2.Value = LocRM.GetString("Channel2");
            rep.textBoxHDR_Chan3.Value = LocRM.GetString("Channel3");
            // One Enabled caption is used both for the level/range column and for the
            // rate-of-change column.
            rep.textBoxEnabled.Value = rep.textBoxRCEnabled.Value = LocRM.GetString("Enabled");
            rep.textBoxHigh.Value = LocRM.GetString("High");
            rep.textBoxLow.Value = LocRM.GetString("Low");
            rep.textBoxDelay.Value = LocRM.GetString("DelayMins");
            rep.textBoxRCRate.Value = LocRM.GetString("Rate");
            rep.textBoxRCPeriod.Value = LocRM.GetString("PeriodMins");

            rep.textBoxHD_Type.Value = LocRM.GetString("Type");
            rep.textBoxHD_RaiseTime.Value = LocRM.GetString("RaiseTime");
            rep.textBoxHD_AckTime.Value = LocRM.GetString("AcknowledgeTime");
            rep.textBoxHD_RstTime.Value = LocRM.GetString("ResetTime");
            rep.textBoxHD_AckDur.Value = LocRM.GetString("AcknowledgeDuration");
            rep.textBoxHD_RstDur.Value = LocRM.GetString("ResetDuration");
            rep.textBoxHD_MinMaxMean.Value = LocRM.GetString("MinMaxMean");
            rep.textBoxHD_Limit.Value = LocRM.GetString("Limit");
            rep.textBoxHD_OutSpecDur.Value = LocRM.GetString("OutOsSpecDuration");
            rep.textBoxHD_AckBy.Value = LocRM.GetString("AcknowledgedBy");
            rep.textBoxAlarmNote.Value = LocRM.GetString("AlarmNote");

            // Cells that never carry values in this report are preset to NA; PopulateHeader
            // assigns NA to them again.
            rep.textBoxEHigh.Value = rep.textBoxELow.Value = rep.textBoxDDelay.Value = rep.textBoxDHigh.Value = rep.textBoxDLow.Value = LocRM.GetString("NA");
            #endregion Translate table data


            #region Translate comment data
            // A single space keeps an empty comment table from showing any visible message.
            rep.tableComments.NoDataMessage =  " ";
            rep.textBoxHD_Notes.Value = LocRM.GetString("Notes");
            rep.textBoxHD_CommentNote.Value = LocRM.GetString("Note");
            rep.textBoxHD_CommentBy.Value = LocRM.GetString("CommentBy");
            rep.textBoxHD_CommentTime.Value = LocRM.GetString("CommentTime");
            rep.textBoxHD_Comment.Value = LocRM.GetString("Comment");
            #endregion Translate comment data

            return rep;
        }

        #endregion Protected members
    }
}
