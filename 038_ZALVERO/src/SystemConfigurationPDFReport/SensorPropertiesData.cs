/*
 * Builds the per-sensor section of a site configuration PDF in two passes. First, one query reads
 * every sensor linked to a grid of the given site, and for each row further queries add channel
 * titles, units and notes into a SensorDesc. Second, each collected SensorDesc becomes a
 * SensorProperties report: its labels come from the ResourceManager, and it gets calibration,
 * alarm level, advanced alarm and filter subreports whose tables load their rows later through
 * ObjectDataSource GetTable calls. Nothing is added to the target report until reading finishes,
 * so a SqlException during the queries leaves it untouched and is only logged.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Resources;
using ZALVERO.ReportInterface;
using static ZALVERO.ReportInterface.DataAccess;
using ZALVERO.SensorDefinitions;
using ServiceLogging;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace ZALVERO.SystemConfigurationPDFReport
{
    #region Class
    /// <summary>
    /// Derives from CTelerikReport, but its output is the SubReport items that
    /// BuildSensorPropertiesDataReport adds to the SystemConfigurationPDFReport passed in, not a
    /// layout of its own.
    /// </summary>
    public class SensorPropertiesData : CTelerikReport
    {
        /// <summary>
        /// Holds one row of the sensor query plus the per-channel text derived for it. Fields whose
        /// column is null keep their defaults: 0, false, null, or DateTime.MinValue for the date.
        /// </summary>
        protected class SensorDesc
        {

            public int SensorSerialNo;
            public string SensorName;
            public string SiteName;
            public string GridName;
            public int iTypeCode;
            /// <summary>
            /// Sized to the type's output channel count. Only channels that pass the filter in the
            /// read loop get a value; the other slots keep the enum's default.
            /// </summary>
            internal ChannelType[] eChanTypes;
            /// <summary>
            /// Indexed by channel number minus one. Holds the alternate 'Title' value from
            /// calibration data when one is set, otherwise the channel's property name.
            /// </summary>
            public string[] sParameters;
            /// <summary>
            /// Indexed like sParameters. Holds the alternate 'Units' value, or the units from
            /// CReport.GetUnits, with null turned into an empty string.
            /// </summary>
            public string[] sUnits;
            public string HardwareSerialNo;
            public int LoggingInterval;
            public int SendInterval;
            public int Physical_ID;
            public int InputType;
            public bool SensorOutOfService;
            public DateTime CalibrationDueDate;
            /// <summary>
            /// Comma-joined units of all channels in the order the channel parameters are returned,
            /// for example "°C,%RH" for two channels.
            /// </summary>
            public string Units;
            public string Location;
            public string Notes;

            /// <summary>
            /// Keyed by "channelNumber_propertyName", for example "2_Temperature". The number of
            /// entries sets how many calibration, alarm level and filter panels the sensor page
            /// gets.
            /// </summary>
            public Dictionary<string, List<CalibrationData>> calibrationdata;
        }

        /// <summary>
        /// A description/value pair stored in the lists held in SensorDesc.calibrationdata.
        /// </summary>
        protected class CalibrationData
        {
            public string Description { get; set; }
            public string value { get; set; }
        }

        /// <summary>
        /// Created on first use inside BuildSensorPropertiesDataReport and kept on the instance, so
        /// later builds reuse the same definitions.
        /// </summary>
        private SensorDefs sensorDefs;
        #region Constructor
        /// <summary>
        /// Fills FamilyType with display names for input type codes 0 to 9. The report looks these
        /// up by SensorDesc.InputType.
        /// </summary>
        public SensorPropertiesData()
        {

            FamilyType = new Dictionary<int, string>();
            FamilyType.Add(0, "Selmetra Radio");
            FamilyType.Add(1, "iSense");
            FamilyType.Add(2, "ActiMesh");
            FamilyType.Add(3, "IceSpy");
            FamilyType.Add(4, "Manual Input");
            FamilyType.Add(5, "Logger");
            FamilyType.Add(6, "Legacy / Scout");
            FamilyType.Add(7, "TME Bluetooth");
            FamilyType.Add(8, "Selsium");
            FamilyType.Add(9, "ML_RL_2000");
        }
        #endregion

        #region Member Variables

        /// <summary>
        /// Read with the indexer, so an InputType outside the keys 0 to 9 throws
        /// KeyNotFoundException when the page is built.
        /// </summary>
        Dictionary<int, string> FamilyType;
        #endregion

        #region Translation

        /// <summary>
        /// Adds nothing. All text in this section comes from the ResourceManager passed to
        /// BuildSensorPropertiesDataReport.
        /// </summary>
        protected override void SetTranslationResources(CTranslateHelper translationHelper)
        {

        }

        #endregion

        /// <summary>
        /// idSite filters the main sensor query. The channel parameter lookup and the alarm level
        /// data source use the iIDSite member instead. Rows are read in full into sensorlist before
        /// any report item is created.
        /// </summary>
        public void BuildSensorPropertiesDataReport(string dbConnection, SystemConfigurationPDFReport report, ResourceManager LocRM, int idSite)
        {

            List<SensorDesc> sensorlist = new List<SensorDesc>();

            string commandText;
            // Looked up once and reused for every sensor's out-of-service field.
            string loc_Yes = LocRM.GetString("Yes");
            string loc_No = LocRM.GetString("No");

            try
            {
                // The column order is what the ordinal reads below depend on: 0 is the serial
                // number, 3 to 8 are the hardware serial number through out-of-service, and 10 to
                // 13 are location, grid, site and due date. A sensor linked to several grids of
                // the site returns one row per link, and so gets one page per grid.
                commandText = "SELECT " +
                "SN.sensorSerialNo, " +
                "SN.sensorName, " +
                "SN.idSensorType, " +
                "SN.HardwareSerialNo, " +
                "SN.loggingInterval, " +
                "SN.sendInterval, " +
                "SN.physical_ID, " +
                "SN.inputType, " +
                "SN.sensorOutOfService, " +
                "SN.units, " +
                "SN.location, " +
                "G.gridName, " +
                "S.siteName, " +
                "SN.calibrationDueDate " +
                "FROM " +
                "dbo.sensor" +
                " SN " +
                " JOIN dbo.gridsensor" +
                " GS ON SN.sensorSerialNo = GS.sensorSerialNo" +
                " JOIN dbo.grid" +
                " G ON GS.idGrid = G.idGrid" +
                " JOIN dbo.sites" +
                " S ON S.idSites = GS.idSites" +
                " WHERE " +
                "s.idSites = @idSite";

                using (SqlConnection conn = new SqlConnection(dbConnection))
                {
                    using (SqlCommand cmd = new SqlCommand(commandText, conn))
                    {
                        // Passed as a parameter, not concatenated into the SQL text.
                        cmd.Parameters.AddWithValue("@idSite", idSite);
                        conn.Open();
                        // Lazy creation. The type code of each row indexes into these definitions.
                        if (sensorDefs == null)
                        {
                            sensorDefs = new SensorDefs();
                        }
                        // This reader keeps conn busy while it is open. A SqlConnection can't run
                        // another command with an open reader unless multiple active result sets
                        // are enabled, so each nested query below opens its own connection.
                        using (SqlDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                SensorDesc desc = new SensorDesc();

                                desc.SensorSerialNo = reader.GetInt32(0);

                                desc.SensorName = reader.GetString(1);

                                desc.iTypeCode = reader.GetInt32(2);
                                // All three per-channel arrays take their length from the sensor
                                // type's output channel count. A type code missing from sensorDefs
                                // fails here.
                                desc.eChanTypes = new ChannelType[sensorDefs[desc.iTypeCode].iNumberOfOutputChannels];
                                desc.sParameters = new string[sensorDefs[desc.iTypeCode].iNumberOfOutputChannels];
                                desc.sUnits = new string[sensorDefs[desc.iTypeCode].iNumberOfOutputChannels];
                                desc.calibrationdata = new Dictionary<string, List<CalibrationData>>();

                                // Skips channel number 0, compensation channels and control
                                // channels. Each remaining channel writes its type at its
                                // OutChannelIndex, which must be below the output channel count.
                                foreach (Channel channel in sensorDefs[
                                        desc.iTypeCode].Values.Where(x =>
                                        x.sensorChannelNo > 0 &&
                                        !x.Compensation &&
                                        !x.controlChannel))
                                {
                                    desc.eChanTypes[channel.OutChannelIndex] =
                                        channel.type;
                                }

                                if (!reader.IsDBNull(0))
                                {
                                    // Declared once per sensor, so units from every channel build
                                    // up in this one string.
                                    string strunits = string.Empty;

                                    // One ChannelParameters per channel property of the sensor's
                                    // type. Each one yields a title, a unit and a calibrationdata
                                    // key.
                                    foreach (ChannelParameters parameter in
                                        ZALVERO.ReportInterface.DataAccess.GetChannelParamsFromType(dbConnection,
                                            desc.iTypeCode, iIDSite))
                                    {

                                        List<CalibrationData> data = new List<CalibrationData>();

                                        // Channel numbers start at 1 and the arrays start at 0.
                                        // For example, channelNumber 1 goes to index 0, and a
                                        // channel number above the output channel count throws
                                        // IndexOutOfRangeException.
                                        int chann = parameter.channelNumber;
                                        chann--;
                                        // Opened per channel because the outer reader still holds
                                        // conn.
                                        using (SqlConnection connection = new SqlConnection(dbConnection))
                                        {
                                            connection.Open();

                                            using (SqlCommand cmd2 = new SqlCommand("", connection))
                                            {
                                                // Set once and shared by the Title and Units
                                                // queries, which differ only in the description they
                                                // match.
                                                cmd2.Parameters.AddWithValue("@serialNo", desc.SensorSerialNo);
                                                cmd2.Parameters.AddWithValue("@channelNo", parameter.channelNumber);

                                                //Title (PropertyName)

                                                cmd2.CommandText =
                                                    "SELECT alternateValue FROM dbo.calibrationdata CD JOIN dbo.calibrationdescription CDS ON CD.idCalibrationDescription = CDS.idCalibrationDescription WHERE Sensor_sensorSerialNo = @serialNo AND CD.channelNo = @channelNo AND CDS.description = 'Title';";

                                                // ExecuteScalar returns null when no row matches and
                                                // DBNull when the stored value is null. Either case,
                                                // or a blank string, falls back to the channel's
                                                // property name.
                                                object objectValue = (object)cmd2.ExecuteScalar();

                                                if (objectValue == null ||
                                                    objectValue is DBNull ||
                                                    string.IsNullOrWhiteSpace((string)objectValue))
                                                {
                                                    desc.sParameters[chann] = parameter.propertyName;
                                                }
                                                else
                                                {
                                                    desc.sParameters[chann] = (string)objectValue;
                                                }

                                                //Units

                                                cmd2.CommandText =
                                                    "SELECT alternateValue FROM dbo.calibrationdata CD JOIN dbo.calibrationdescription CDS ON CD.idCalibrationDescription = CDS.idCalibrationDescription WHERE Sensor_sensorSerialNo = @serialNo AND CD.channelNo = @channelNo AND CDS.description = 'Units';";

                                                objectValue = (object)cmd2.ExecuteScalar();

                                                if (objectValue == null ||
                                                    objectValue is DBNull ||
                                                    string.IsNullOrWhiteSpace((string)objectValue))
                                                {
                                                    // The default units for the parameter. A null result
                                                    // still adds a lone comma to strunits, while sUnits
                                                    // gets an empty string.
                                                    string valuetext = CReport.GetUnits(parameter);
                                                    strunits = strunits + valuetext + ",";
                                                    desc.sUnits[chann] = valuetext == null ? string.Empty : valuetext;
                                                }
                                                else
                                                {
                                                    desc.sUnits[chann] = (string)objectValue;
                                                    strunits = strunits + (string)objectValue + ",";
                                                }

                                                // Recomputed after every channel and drops the
                                                // trailing comma. For example, after "°C," the value
                                                // is "°C"; after "°C,%RH," it is "°C,%RH".
                                                desc.Units = strunits.Remove(strunits.Length - 1);


                                            }
                                        }
                                        // Dictionary.Add throws ArgumentException if two
                                        // parameters share channel number and property name. Only
                                        // SqlException is caught below, so that exception would
                                        // leave the method.
                                        desc.calibrationdata.Add(parameter.channelNumber + "_" + parameter.propertyName, data);

                                    }
                                }

                                // Each note row overwrites Notes, so the last non-null row read
                                // wins. Without an ORDER BY, the server decides which row that is.
                                using (SqlConnection conn1 = new SqlConnection(dbConnection))
                                {
                                    using (SqlCommand cmd1 = new SqlCommand("SELECT [noteDescription] from [dbo].[sensornotes] where sensorSerialNo = @serialNo", conn1))
                                    {
                                        cmd1.Parameters.AddWithValue("@serialNo", desc.SensorSerialNo);
                                        conn1.Open();
                                        using (SqlDataReader reader1 = cmd1.ExecuteReader())
                                        {
                                            while (reader1.Read())
                                            {
                                                if (!reader1.IsDBNull(0))
                                                {
                                                    desc.Notes = reader1.GetString(0);
                                                }

                                            }
                                        }

                                    }
                                }

                                // Columns 3 through 13 are read only when non-null. Otherwise the
                                // SensorDesc defaults stay.
                                if (!reader.IsDBNull(3))
                                {
                                    desc.HardwareSerialNo = reader.GetString(3);
                                }

                                if (!reader.IsDBNull(4))
                                {
                                    desc.LoggingInterval = reader.GetInt32(4);
                                }

                                if (!reader.IsDBNull(5))
                                {
                                    desc.SendInterval = reader.GetInt32(5);
                                }

                                if (!reader.IsDBNull(6))
                                {
                                    desc.Physical_ID = reader.GetInt32(6);
                                }

                                if (!reader.IsDBNull(7))
                                {
                                    desc.InputType = reader.GetInt32(7);
                                }

                                if (!reader.IsDBNull(8))
                                {
                                    desc.SensorOutOfService = reader.GetBoolean(8);
                                }

                                if (!reader.IsDBNull(10))
                                {
                                    desc.Location = reader.GetString(10);
                                }

                                if (!reader.IsDBNull(11))
                                {
                                    desc.GridName = reader.GetString(11);
                                }

                                if (!reader.IsDBNull(12))
                                {
                                    desc.SiteName = reader.GetString(12);
                                }

                                if (!reader.IsDBNull(13))
                                {
                                    // When the column is null, DateTime.MinValue stays and later
                                    // prints as "0001-01-01".
                                    desc.CalibrationDueDate = reader.GetDateTime(13);
                                }

                                sensorlist.Add(desc);

                            }
                        }
                    }
                }

                // Second pass: one SensorProperties report per collected sensor, in the order the
                // main reader returned them.
                SubReport panelsubreport = null;
                InstanceReportSource source = null;
                SensorProperties sensorpropertiesreport = null;

                foreach (SensorDesc prop in sensorlist)
                {
                    // The font depends on the current translation language, so non-Latin scripts
                    // render with a font that supports them.
                    sensorpropertiesreport = new SensorProperties(FontHelper.GetSupportedFont(TranslationHelper.Language));

                    sensorpropertiesreport.textBoxSiteName.Value = LocRM.GetString("SiteName") + prop.SiteName;
                    sensorpropertiesreport.textBoxZone.Value = LocRM.GetString("ZoneName") + prop.GridName;
                    sensorpropertiesreport.textBoxSensor.Value = LocRM.GetString("SensorName") + prop.SensorName;
                    // Prints 0 when the physical ID column was null.
                    sensorpropertiesreport.textBoxID.Value = LocRM.GetString("PhysicalID") + prop.Physical_ID.ToString();
                    sensorpropertiesreport.textBoxHD_General.Value = LocRM.GetString("GeneralInfo");
                    sensorpropertiesreport.textBoxHD_LoggingInterval.Value = LocRM.GetString("LoggingInterval");
                    sensorpropertiesreport.textBoxHD_FamilyType.Value = LocRM.GetString("FamilyType");
                    sensorpropertiesreport.textBoxHD_HardwareSerialNo.Value = LocRM.GetString("HardwareSerialNo");
                    sensorpropertiesreport.textBoxHD_Units.Value = LocRM.GetString("Units");
                    sensorpropertiesreport.textBoxHD_SensorOutofService.Value = LocRM.GetString("SensorOutofService");
                    sensorpropertiesreport.textBoxHD_CalibrationDueDate.Value = LocRM.GetString("CalibrationDueDate");
                    // Input type 3 shows the localized "NA" text instead of the stored logging
                    // interval.
                    sensorpropertiesreport.textBoxLoggingInterval.Value = prop.InputType == 3 ? LocRM.GetString("NA") : prop.LoggingInterval.ToString();
                    // Indexer lookup into the code-to-name map built in the constructor.
                    sensorpropertiesreport.textBoxFamilyType.Value = FamilyType[prop.InputType];
                    sensorpropertiesreport.textBoxHardwareSerialNo.Value = prop.HardwareSerialNo;
                    // Empty when no channel parameters produced units for this sensor.
                    sensorpropertiesreport.textBoxUnits.Value = prop.Units == null ? string.Empty : prop.Units.ToString();
                    sensorpropertiesreport.textBoxSensorOutofService.Value = prop.SensorOutOfService ? loc_Yes : loc_No;
                    sensorpropertiesreport.textBoxLocation.Value = prop.Location;
                    // Fixed ISO-style date format, independent of the report language.
                    sensorpropertiesreport.textBoxCalibrationDueDate.Value = prop.CalibrationDueDate.ToString("yyyy-MM-dd");
                    sensorpropertiesreport.textBoxHD_Notes.Value = LocRM.GetString("Notes");
                    sensorpropertiesreport.textBoxNotes.Value = prop.Notes;

                    #region Calibration

                    Calibration calsubreport = null;
                    // totalheight is passed as the X coordinate and calheight as the Y. Each
                    // calibration panel is 1 by 0.5 inches and sits 1 inch below the previous one:
                    // (0.1, 0.1), then (0.1, 1.1), then (0.1, 2.1).
                    Unit totalheight = Unit.Inch(0.1);
                    Unit calheight = Unit.Inch(0.1);
                    SizeU calsize = new SizeU(Unit.Inch(1), Unit.Inch(.5));

                    // One calibration subreport per calibrationdata key, that is, per channel
                    // property of the sensor.
                    foreach (KeyValuePair<string, List<CalibrationData>> sData in prop.calibrationdata)
                    {
                        calsubreport = new Calibration(FontHelper.GetSupportedFont(TranslationHelper.Language));

                        // The text before the first underscore is the channel number, and the text
                        // after the last underscore is the property name. For "2_Temperature" that
                        // gives "2" and "Temperature".
                        string channel = sData.Key.Substring(0, sData.Key.IndexOf("_", StringComparison.Ordinal));
                        string key = sData.Key.Substring(sData.Key.LastIndexOf('_') + 1);

                        // Telerik loads the data later, at render time, by calling a member named
                        // GetTable on CCalibrationData and matching these parameters to its
                        // arguments by name. Here the serial number and channel are passed as
                        // strings.
                        ObjectDataSource objectDataSource1 = new ObjectDataSource();
                        objectDataSource1.DataSource = typeof(ZALVERO.CalibrationData.CCalibrationData);
                        objectDataSource1.DataMember = "GetTable";
                        objectDataSource1.Parameters.Add(new ObjectDataSourceParameter("sDBConnection", typeof(System.String), dbConnection));
                        objectDataSource1.Parameters.Add(new ObjectDataSourceParameter("sensorSerialNo", typeof(System.String), prop.SensorSerialNo.ToString()));
                        objectDataSource1.Parameters.Add(new ObjectDataSourceParameter("channelNo", typeof(System.String), channel));
                        objectDataSource1.Parameters.Add(new ObjectDataSourceParameter("LocRM", typeof(System.Resources.ResourceManager), LocRM));
                        calsubreport.tableCalibration.DataSource = objectDataSource1;

                        calsubreport.textBoxHD_Sensor.Value = LocRM.GetString("SensorName") + prop.SensorName;
                        calsubreport.textBoxHD_Property.Value = LocRM.GetString("Calibration") + key;

                        SubReport panel = null;
                        InstanceReportSource instancecalsubreport = null;
                        panel = new SubReport();
                        instancecalsubreport = new InstanceReportSource();
                        instancecalsubreport.ReportDocument = calsubreport;
                        panel.Anchoring = AnchoringStyles.Left;
                        panel.Location = new PointU(totalheight, calheight);
                        panel.Size = calsize;
                        // Moves the next calibration panel 1 inch down.
                        calheight = calheight.Add(Unit.Inch(1));
                        panel.ReportSource = instancecalsubreport;
                        sensorpropertiesreport.panelCalibration.Items.Add(panel);

                    }
                    #endregion

                    #region AlarmLevel

                    AlarmLevels alarmlevelsubreport = null;
                    Unit totalheight1 = Unit.Inch(0.1);
                    Unit alarmlevels = Unit.Inch(0.1);
                    SizeU alarmlevelsize = new SizeU(Unit.Inch(1), Unit.Inch(.5));

                    // Walks the same keys again, so each channel property also gets one alarm
                    // level panel.
                    foreach (KeyValuePair<string, List<CalibrationData>> sData in prop.calibrationdata)
                    {
                        alarmlevelsubreport = new AlarmLevels(FontHelper.GetSupportedFont(TranslationHelper.Language));

                        // Parsed to int because this data source declares Int32 parameters. The
                        // prefix always comes from an int channelNumber, so the parse succeeds.
                        int channel = Int32.Parse(sData.Key.Substring(0, sData.Key.IndexOf("_", StringComparison.Ordinal)));
                        string key = sData.Key.Substring(sData.Key.LastIndexOf('_') + 1);

                        // Same deferred pattern as the calibration table, but it also passes the
                        // site id and passes the serial number and channel as Int32 values.
                        ObjectDataSource objectDataSource1 = new ObjectDataSource();
                        objectDataSource1.DataSource = typeof(ZALVERO.AlarmLevelsData.CAlarmLevelsData);
                        objectDataSource1.DataMember = "GetTable";
                        objectDataSource1.Parameters.Add(new ObjectDataSourceParameter("dbConnection", typeof(System.String), dbConnection));
                        objectDataSource1.Parameters.Add(new ObjectDataSourceParameter("sensorSerialNo", typeof(System.Int32), prop.SensorSerialNo));
                        objectDataSource1.Parameters.Add(new ObjectDataSourceParameter("channelNo", typeof(System.Int32), channel));
                        objectDataSource1.Parameters.Add(new ObjectDataSourceParameter("idSite", typeof(System.Int32), iIDSite));
                        objectDataSource1.Parameters.Add(new ObjectDataSourceParameter("LocRM", typeof(System.Resources.ResourceManager), LocRM));
                        alarmlevelsubreport.tableAlarms.DataSource = objectDataSource1;
                        
                        alarmlevelsubreport.textBoxSensor.Value = LocRM.GetString("SensorName") + prop.SensorName;
                        alarmlevelsubreport.textBoxProperty.Value = LocRM.GetString("AlarmLevels") + key;

                        SubReport panelAlarmlevels = null;
                        InstanceReportSource instancealarmlevelsubreport = null;

                        panelAlarmlevels = new SubReport();
                        instancealarmlevelsubreport = new InstanceReportSource();
                        instancealarmlevelsubreport.ReportDocument = alarmlevelsubreport;
                        panelAlarmlevels.Anchoring = AnchoringStyles.Left;
                        // Starts at (0.1, 0.1) and steps 0.5 inch down per panel: 0.1, 0.6, 1.1.
                        panelAlarmlevels.Location = new PointU(totalheight1, alarmlevels);
                        panelAlarmlevels.Size = alarmlevelsize;
                        alarmlevels = alarmlevels.Add(Unit.Inch(0.5));
                        panelAlarmlevels.ReportSource = instancealarmlevelsubreport;
                        sensorpropertiesreport.panelAlarmLevels.Items.Add(panelAlarmlevels);

                    }

                    #endregion

                    #region AlarmAdvanced

                    // Only one advanced alarm subreport per sensor, not one per channel. Its data
                    // source gets the serial number but no channel number.
                    AlarmAdvanced alarmadvanced = new AlarmAdvanced(FontHelper.GetSupportedFont(TranslationHelper.Language));

                    Unit totalheight2 = Unit.Inch(0.1);
                    Unit alarmadvancedheight = Unit.Inch(0.1);
                    SizeU alarmadvancedsize = new SizeU(Unit.Inch(1), Unit.Inch(.5));

                    // GetTable on CAlarmAdvancedData is called with these named parameters when
                    // the report renders.
                    ObjectDataSource objectDataSource2 = new ObjectDataSource();
                    objectDataSource2.DataSource = typeof(ZALVERO.AlarmAdvancedData.CAlarmAdvancedData);
                    objectDataSource2.DataMember = "GetTable";
                    objectDataSource2.Parameters.Add(new ObjectDataSourceParameter("sDBConnection", typeof(System.String), dbConnection));
                    objectDataSource2.Parameters.Add(new ObjectDataSourceParameter("sensorSerialNo", typeof(System.String), prop.SensorSerialNo.ToString()));
                    objectDataSource2.Parameters.Add(new ObjectDataSourceParameter("LocRM", typeof(System.Resources.ResourceManager), LocRM));
                    alarmadvanced.tableAlarmAdvanced.DataSource = objectDataSource2;

                    alarmadvanced.textBoxSensor.Value = LocRM.GetString("SensorName") + prop.SensorName;
                    alarmadvanced.textBoxHD_Property.Value = LocRM.GetString("AlarmAdvanced");

                    SubReport panelAlarmadvanceds = null;
                    InstanceReportSource instancealarmadvancedsubreport = null;

                    panelAlarmadvanceds = new SubReport();
                    instancealarmadvancedsubreport = new InstanceReportSource();
                    instancealarmadvancedsubreport.ReportDocument = alarmadvanced;
                    panelAlarmadvanceds.Anchoring = AnchoringStyles.Left;
                    // Placed at (0.1, 0.1) inside panelAlarmAdvanced with the same 1 by 0.5 inch
                    // size as the other panels.
                    panelAlarmadvanceds.Location = new PointU(totalheight2, alarmadvancedheight);
                    panelAlarmadvanceds.Size = alarmadvancedsize;
                    alarmadvancedheight = alarmadvancedheight.Add(Unit.Inch(0.5));
                    panelAlarmadvanceds.ReportSource = instancealarmadvancedsubreport;
                    sensorpropertiesreport.panelAlarmAdvanced.Items.Add(panelAlarmadvanceds);

                    #endregion

                    #region Filter

                    Filters filtersubreport = null;
                    Unit totalheight3 = Unit.Inch(0.1);
                    Unit filters = Unit.Inch(0.1);
                    SizeU filtersize = new SizeU(Unit.Inch(1), Unit.Inch(.5));

                    // One filter subreport per channel property, keyed the same way as the
                    // calibration panels.
                    foreach (KeyValuePair<string, List<CalibrationData>> sData in prop.calibrationdata)
                    {
                        filtersubreport = new Filters(FontHelper.GetSupportedFont(TranslationHelper.Language));

                        string channel = sData.Key.Substring(0, sData.Key.IndexOf("_", StringComparison.Ordinal));
                        string key = sData.Key.Substring(sData.Key.LastIndexOf('_') + 1);

                        // GetTable on CFiltersData is resolved at render time, with the serial
                        // number and channel passed as strings as in the calibration table.
                        ObjectDataSource objectDataSource1 = new ObjectDataSource();
                        objectDataSource1.DataSource = typeof(ZALVERO.FiltersData.CFiltersData);
                        objectDataSource1.DataMember = "GetTable";
                        objectDataSource1.Parameters.Add(new ObjectDataSourceParameter("sDBConnection", typeof(System.String), dbConnection));
                        objectDataSource1.Parameters.Add(new ObjectDataSourceParameter("sensorSerialNo", typeof(System.String), prop.SensorSerialNo.ToString()));
                        objectDataSource1.Parameters.Add(new ObjectDataSourceParameter("channelNo", typeof(System.String), channel));
                        objectDataSource1.Parameters.Add(new ObjectDataSourceParameter("LocRM", typeof(System.Resources.ResourceManager), LocRM));
                        filtersubreport.tableFilters.DataSource = objectDataSource1;

                        filtersubreport.textBoxSensor.Value = LocRM.GetString("SensorName") + prop.SensorName;
                        filtersubreport.textBoxProperty.Value = LocRM.GetString("Filter") + key;

                        SubReport panelFilter = null;
                        InstanceReportSource instancefiltersubreport = null;

                        panelFilter = new SubReport();
                        instancefiltersubreport = new InstanceReportSource();
                        instancefiltersubreport.ReportDocument = filtersubreport;
                        panelFilter.Anchoring = AnchoringStyles.Left;
                        panelFilter.Location = new PointU(totalheight3, filters);
                        panelFilter.Size = filtersize;
                        // Moves the next filter panel 0.5 inch down, matching the alarm level
                        // spacing.
                        filters = filters.Add(Unit.Inch(0.5));
                        panelFilter.ReportSource = instancefiltersubreport;
                        sensorpropertiesreport.panelFilters.Items.Add(panelFilter);

                    }

                    #endregion

                    // Wraps the finished sensor page in a SubReport through an
                    // InstanceReportSource and appends it to the target report's sensor panel. The
                    // report therefore holds one page per row of the main query.
                    panelsubreport = new SubReport();
                    source = new InstanceReportSource();
                    source.ReportDocument = sensorpropertiesreport;
                    panelsubreport.Anchoring = AnchoringStyles.Left;
                    panelsubreport.ReportSource = source;
                    report.panelSensorProperties.Items.Add(panelsubreport);
                }
            }
            catch (SqlException e)
            {

                // Logs only the exception message to the event log with a fixed event id and
                // returns normally. Exceptions of other types are not caught here.
                CLogIF.WriteEventLogEntry(e.Message,
                    EventLogEntryType.Error, 45017);
            }
        }
    }
    #endregion
}
