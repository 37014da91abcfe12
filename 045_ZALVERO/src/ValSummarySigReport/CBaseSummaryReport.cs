/*
 * Builds Telerik sub-reports that summarize the sensors of one sensor type, with one builder each
 * for sensors of one, two, three or four channels. Each builder looks up the translated string
 * table registered by SetTranslationResources, creates the matching layout with a font suited to
 * the current language, and fills every heading text box from that table. It then binds the same
 * ObjectDataSource to each of the layout's tables, so the statistics and alarm-limit tables read
 * the same data. Channel headings come from a TYPECHANNEL list: TypeName serves as a resource key,
 * and PropName decides how the optional column is labeled. Each builder indexes the list directly,
 * so the list must hold at least as many entries as the builder has channels.
 */
using ZALVERO.ReportInterface;
using System.Collections.Generic;
using System.Resources;
using Telerik.Reporting;

namespace ZALVERO.ValSummarySigReport
{
    /// <summary>
    /// Base class for the summary reports. It carries the shared label-filling builders and the
    /// translation registration, so derived reports only choose a builder and supply the data
    /// source and channel list.
    /// </summary>
    public class CBaseSummaryReport : CTelerikReport
    {
        protected int iReportID;

        /// <summary>
        /// Compared with TYPECHANNEL.PropName using ordinal, case-sensitive string equality, so
        /// only the exact spelling "Temperature" selects the MKT branch in the builders.
        /// </summary>
        private const string TEMPERATURE = "Temperature";

        protected string TranslationResourceName
        {
            // One name serves both registration and lookup. If it changes, SetTranslationResources
            // and all four builders follow together, but the embedded resource with that name must
            // still exist.
            get { return "ZALVERO.ValSummarySigReport.ValSummarySigReportStrings"; }
        }

        /// <summary>
        /// Registers the translation resources used by the summary reports
        /// </summary>
        /// <param name="translationHelper"></param>
        protected override void SetTranslationResources(CTranslateHelper translationHelper)
        {
            // Registers the resource under typeof(CBaseSummaryReport) rather than the runtime
            // type. Every builder looks the table up under the same type and name, so derived
            // reports share one table and the lookup matches this registration.
            translationHelper.SetTranslationResource(typeof(CBaseSummaryReport), TranslationResourceName);
        }

        /// <summary>
        /// Helper class to store a channel attribute: a string describing the type name and
        /// its associate property name
        /// </summary>
        protected struct TYPECHANNEL
        {
            // Auto properties : see https://docs.microsoft.com/en-us/dotnet/csharp/programming-guide/classes-and-structs/auto-implemented-properties
            public string TypeName { get; private set; }
            /// <summary>
            /// Both properties have private setters, so they can only be set inside the struct,
            /// here by the constructor. A default-constructed TYPECHANNEL has both properties null,
            /// and the builders would then pass a null resource key and compare a null PropName.
            /// </summary>
            public string PropName { get; private set; }

            /// <summary>
            /// Creates a channel attribute from its type name and property name
            /// </summary>
            /// <param name="sTypeName"></param>
            /// <param name="sPropName"></param>
            public TYPECHANNEL(string sTypeName, string sPropName)
            {
                // A struct constructor must assign every auto property before it returns, so both
                // assignments are needed for this code to compile.
                TypeName = sTypeName;
                PropName = sPropName;
            }
        }

        /// <summary>
        /// Helper class to group a #SensorType object with its #Channel objects contained
        /// in a list.  This derived class adds a string holding the sensor type name 
        /// fetched directly from the #SensorType object name, which allows a comparison 
        /// when processing the report list of #Sensor objects
        /// </summary>
        protected class CTypeSensors : List<int>
        {
            /// <summary>
            /// Type name kept beside the list of ints that the class inherits. It gives callers a
            /// string to match against when they walk the report's sensor list.
            /// </summary>
            public string SensorTypeName;
            /// <summary>
            /// Initialized at construction, so a new instance has an empty, non-null channel list
            /// that callers can add to straight away.
            /// </summary>
            public List<TYPECHANNEL> Channels = new List<TYPECHANNEL>();
        }

        /// <summary>
        /// Provides a single channel sensor report based on the table collection provided with the
        /// associated dataset when the report element was added to the report list
        /// </summary>
        /// <param name="objectDataSource"></param>
        /// <param name="sSensorTypeNme"></param>
        /// <param name="Channels"></param>
        protected ReportSingleChanSensor SingleChannelSensor(ObjectDataSource objectDataSource,
                                                             string sSensorTypeNme,
                                                             List<TYPECHANNEL> Channels)
        {
            // Fetches the table under the same type and name used in SetTranslationResources.
            // Every label below comes from this one table, so all text follows
            // TranslationHelper.Language.
            ReportResourceManager resources = TranslationHelper.GetTranslationResource(typeof(CBaseSummaryReport), TranslationResourceName);
            //
            // Fill in the labels for the report items, depending on the language chosen
            //
            ReportSingleChanSensor rSingleChanSensor = new ReportSingleChanSensor(FontHelper.GetSupportedFont(TranslationHelper.Language));
            // On the second page, on the table will be #SensorType and its #Channels
            bool mktEnabled = DataAccess.GetMktEnabled(dbConnection);
            // The resource string is used as a composite format, and the sensor type name fills
            // its placeholder. For example, a format "Summary: {0}" with type name "T1" gives
            // "Summary: T1".
            rSingleChanSensor.textBoxSensorType.Value = string.Format(resources.GetString("SumSenTyp"), sSensorTypeNme);
            // The channel's TypeName is itself a resource key, so each channel type needs an entry
            // in the table. Throws ArgumentOutOfRangeException when Channels is empty.
            rSingleChanSensor.textBoxChannelParam1.Value = resources.GetString(Channels[0].TypeName);
            rSingleChanSensor.textBoxHD_SensorName.Value = resources.GetString("SensorName");
            rSingleChanSensor.textBoxHD_ID.Value = resources.GetString("ID");
            // Column headings for the statistics table. The suffix 1 marks the first, and here
            // only, channel block.
            rSingleChanSensor.textBoxHD_Max1.Value = resources.GetString("Max");
            rSingleChanSensor.textBoxHD_Min1.Value = resources.GetString("Min");
            rSingleChanSensor.textBoxHD_Mean1.Value = resources.GetString("Mean");
            rSingleChanSensor.textBoxHD_Spread1.Value = resources.GetString("Spread");
            // Headings for the counts of readings beyond each alarm threshold, one per threshold
            // band.
            rSingleChanSensor.textBoxHD_AboveHighHigh1.Value = resources.GetString("AboveHighHigh");
            rSingleChanSensor.textBoxHD_AboveHigh1.Value = resources.GetString("AboveHigh");
            rSingleChanSensor.textBoxHD_BelowLowLow1.Value = resources.GetString("BelowLowLow");
            rSingleChanSensor.textBoxHD_BelowLow1.Value = resources.GetString("BelowLow");
            // This table is for alarm limits -> highhigh, high, low, lowlow for all associated channels in sensor
            rSingleChanSensor.textBoxSensorType_AlarmLimits.Value = string.Format(resources.GetString("AlarmLimits"), sSensorTypeNme);
            // The alarm-limits table repeats the channel heading so that it can be read on its
            // own, apart from the statistics table.
            rSingleChanSensor.textBoxChannelParam1_AlarmLimits.Value = resources.GetString(Channels[0].TypeName);
            rSingleChanSensor.textBoxHD_SensorName_AlarmLimits.Value = resources.GetString("SensorName");
            rSingleChanSensor.textBoxHD_SensorID.Value = resources.GetString("ID");
            // Threshold headings for the alarm-limits table, one per limit the channel carries.
            rSingleChanSensor.textBoxHD_HighHigh1.Value = resources.GetString("HighHigh");
            rSingleChanSensor.textBoxHD_High1.Value = resources.GetString("High");
            rSingleChanSensor.textBoxHD_LowLow1.Value = resources.GetString("LowLow");
            rSingleChanSensor.textBoxHD_Low1.Value = resources.GetString("Low");
            //
            if (Channels[0].PropName == TEMPERATURE)
            {
                // Chooses the optional column label. PropName "Temperature" with MKT enabled gives
                // "MKT". Any other PropName, such as "Humidity", gives "NA" whatever the MKT
                // setting. With "Temperature" and MKT disabled, nothing is assigned, so the text
                // box keeps the value set by the layout.
                if (mktEnabled)
                    rSingleChanSensor.textBoxHD_Opt1.Value = resources.GetString("MKT");
            }
            else
                rSingleChanSensor.textBoxHD_Opt1.Value = resources.GetString("NA");
            //
            rSingleChanSensor.table1.DataSource = objectDataSource;
            // Both tables share one data source. The rows and their field bindings come from the
            // layout's table definitions, not from this method.
            rSingleChanSensor.tableAlarm.DataSource = objectDataSource;
            // The returned report is fully labeled and bound, ready for the caller to place in the
            // summary.
            return rSingleChanSensor;
        }

        /// <summary>
        /// Provides a double channel sensor report based on the table collection provided with the
        /// associated dataset when the report element was added to the report list
        /// </summary>
        /// <param name="objectDataSource"></param>
        /// <param name="sSensorTypeNme"></param>
        /// <param name="Channels"></param>
        protected ReportDualChanSensor DualChannelSensor(ObjectDataSource objectDataSource,
                                                         string sSensorTypeNme,
                                                         List<TYPECHANNEL> Channels)
        {
            // Same lookup as the other builders. It must use the same type and name as the
            // registration, or the labels cannot be resolved.
            ReportResourceManager resources = TranslationHelper.GetTranslationResource(typeof(CBaseSummaryReport), TranslationResourceName);
            //
            // Fill in the labels for the report items, depending on the language chosen
            //
            ReportDualChanSensor rDualChanSensor = new ReportDualChanSensor(FontHelper.GetSupportedFont(TranslationHelper.Language));
            // On the second page, on the table will be #SensorType and its #Channels
            bool mktEnabled = DataAccess.GetMktEnabled(dbConnection);
            // The placeholder in the format receives the sensor type name, as in the
            // single-channel builder.
            rDualChanSensor.textBoxSensorType.Value = string.Format(resources.GetString("SumSenTyp"), sSensorTypeNme);
            rDualChanSensor.textBoxChannelParam1.Value = resources.GetString(Channels[0].TypeName);
            // Requires at least two channels. Channels[1] throws ArgumentOutOfRangeException on a
            // one-entry list, and column order follows list order.
            rDualChanSensor.textBoxChannelParam2.Value = resources.GetString(Channels[1].TypeName);
            rDualChanSensor.textBoxHD_SensorName.Value = resources.GetString("SensorName");
            rDualChanSensor.textBoxHD_ID.Value = resources.GetString("ID");
            rDualChanSensor.textBoxHD_Max1.Value = resources.GetString("Max");
            rDualChanSensor.textBoxHD_Min1.Value = resources.GetString("Min");
            rDualChanSensor.textBoxHD_Mean1.Value = resources.GetString("Mean");
            rDualChanSensor.textBoxHD_Spread1.Value = resources.GetString("Spread");
            rDualChanSensor.textBoxHD_BelowLowLow1.Value = resources.GetString("BelowLowLow");
            rDualChanSensor.textBoxHD_AboveHighHigh1.Value = resources.GetString("AboveHighHigh");
            rDualChanSensor.textBoxHD_BelowLow1.Value = resources.GetString("BelowLow");
            rDualChanSensor.textBoxHD_AboveHigh1.Value = resources.GetString("AboveHigh");
            // The second channel's block repeats the same headings as the first, so both blocks
            // show identical column titles in the chosen language.
            rDualChanSensor.textBoxHD_Max2.Value = resources.GetString("Max");
            rDualChanSensor.textBoxHD_Min2.Value = resources.GetString("Min");
            rDualChanSensor.textBoxHD_Mean2.Value = resources.GetString("Mean");
            rDualChanSensor.textBoxHD_Spread2.Value = resources.GetString("Spread");
            rDualChanSensor.textBoxHD_BelowLowLow2.Value = resources.GetString("BelowLowLow");
            rDualChanSensor.textBoxHD_AboveHighHigh2.Value = resources.GetString("AboveHighHigh");
            rDualChanSensor.textBoxHD_BelowLow2.Value = resources.GetString("BelowLow");
            rDualChanSensor.textBoxHD_AboveHigh2.Value = resources.GetString("AboveHigh");
            // This table is for alarm limits -> highhigh, high, low, lowlow for all associated channels in sensor
            rDualChanSensor.textBoxSensorType_AlarmLimits.Value = string.Format(resources.GetString("AlarmLimits"), sSensorTypeNme);
            // The channel order in the alarm-limits headings matches the statistics table, so
            // column 1 and column 2 refer to the same channels in both tables.
            rDualChanSensor.textBoxChannelParam1_AlarmLimits.Value = resources.GetString(Channels[0].TypeName);
            rDualChanSensor.textBoxChannelParam2_AlarmLimits.Value = resources.GetString(Channels[1].TypeName);
            rDualChanSensor.textBoxHD_SensorName_AlarmLimits.Value = resources.GetString("SensorName");
            rDualChanSensor.textBoxHD_SensorID.Value = resources.GetString("ID");
            rDualChanSensor.textBoxHD_LowLow1.Value = resources.GetString("LowLow");
            rDualChanSensor.textBoxHD_HighHigh1.Value = resources.GetString("HighHigh");
            rDualChanSensor.textBoxHD_Low1.Value = resources.GetString("Low");
            rDualChanSensor.textBoxHD_High1.Value = resources.GetString("High");
            //
            rDualChanSensor.textBoxHD_LowLow2.Value = resources.GetString("LowLow");
            rDualChanSensor.textBoxHD_HighHigh2.Value = resources.GetString("HighHigh");
            rDualChanSensor.textBoxHD_Low2.Value = resources.GetString("Low");
            rDualChanSensor.textBoxHD_High2.Value = resources.GetString("High");
            //
            if (Channels[0].PropName == TEMPERATURE)
            {
                // Decided for the first channel alone. If channel 1 is "Temperature" and channel 2
                // is not, with MKT enabled, Opt1 shows "MKT" and Opt2 shows "NA".
                if (mktEnabled)
                    rDualChanSensor.textBoxHD_Opt1.Value = resources.GetString("MKT");
            }
            else
                rDualChanSensor.textBoxHD_Opt1.Value = resources.GetString("NA");
            //
            if (Channels[1].PropName == TEMPERATURE)
            {
                // Same rule for the second channel, using the single MKT setting fetched earlier
                // in this call.
                if (mktEnabled)
                    rDualChanSensor.textBoxHD_Opt2.Value = resources.GetString("MKT");
            }
            else
                rDualChanSensor.textBoxHD_Opt2.Value = resources.GetString("NA");
            //
            rDualChanSensor.table1.DataSource = objectDataSource;
            // Both tables read the same ObjectDataSource instance.
            rDualChanSensor.tableAlarm.DataSource = objectDataSource;
            return rDualChanSensor;
        }

        /// <summary>
        /// Provides a triple channel sensor report based on the table collection 
        /// provided with the associated dataset when the report element was added 
        /// to the report list
        /// </summary>
        /// <param name="objectDataSource"></param>
        /// <param name="sSensorTypeNme"></param>
        /// <param name="Channels"></param>
        protected ReportTripleChanSensor TripleChannelSensor(ObjectDataSource objectDataSource,
                                                             string sSensorTypeNme,
                                                             List<TYPECHANNEL> Channels)
        {
            // Fetches the translated table for the triple-channel layout, under the same type and
            // name as the registration.
            ReportResourceManager resources = TranslationHelper.GetTranslationResource(typeof(CBaseSummaryReport), TranslationResourceName);
            //
            // Fill in the labels for the report items, depending on the language chosen
            //
            ReportTripleChanSensor rTripleChanSensor = new ReportTripleChanSensor(FontHelper.GetSupportedFont(TranslationHelper.Language));
            // On the second page, on the table will be #SensorType and its #Channels
            bool mktEnabled = DataAccess.GetMktEnabled(dbConnection);
            rTripleChanSensor.textBoxSensorType.Value = string.Format(resources.GetString("SumSenTyp"), sSensorTypeNme);
            // This layout spreads its statistics over two tables, so the second one gets its own
            // title from the "SumSenTypContd" format, filled with the same sensor type name.
            rTripleChanSensor.textBoxSensorType2.Value = string.Format(resources.GetString("SumSenTypContd"), sSensorTypeNme);
            rTripleChanSensor.textBoxChannelParam1.Value = resources.GetString(Channels[0].TypeName);
            rTripleChanSensor.textBoxChannelParam2.Value = resources.GetString(Channels[1].TypeName);
            // Requires at least three channels. Their list order fixes the order of the column
            // headings.
            rTripleChanSensor.textBoxChannelParam3.Value = resources.GetString(Channels[2].TypeName);
            rTripleChanSensor.textBoxHD_SensorName.Value = resources.GetString("SensorName");
            // The second statistics table repeats the sensor name and ID headings, so each of its
            // rows can still be identified.
            rTripleChanSensor.textBoxHD_SensorName2.Value = resources.GetString("SensorName");
            rTripleChanSensor.textBoxHD_ID.Value = resources.GetString("ID");
            rTripleChanSensor.textBoxHD_ID2.Value = resources.GetString("ID");
            rTripleChanSensor.textBoxHD_Max1.Value = resources.GetString("Max"); ;
            rTripleChanSensor.textBoxHD_Min1.Value = resources.GetString("Min");
            rTripleChanSensor.textBoxHD_Mean1.Value = resources.GetString("Mean"); ;
            rTripleChanSensor.textBoxHD_Spread1.Value = resources.GetString("Spread"); ;
            rTripleChanSensor.textBoxHD_AboveHighHigh1.Value = resources.GetString("AboveHighHigh");
            rTripleChanSensor.textBoxHD_AboveHigh1.Value = resources.GetString("AboveHigh");
            rTripleChanSensor.textBoxHD_BelowLowLow1.Value = resources.GetString("BelowLowLow");
            rTripleChanSensor.textBoxHD_BelowLow1.Value = resources.GetString("BelowLow");
            rTripleChanSensor.textBoxHD_Max2.Value = resources.GetString("Max"); ;
            rTripleChanSensor.textBoxHD_Min2.Value = resources.GetString("Min");
            rTripleChanSensor.textBoxHD_Mean2.Value = resources.GetString("Mean"); ;
            rTripleChanSensor.textBoxHD_Spread2.Value = resources.GetString("Spread"); ;
            rTripleChanSensor.textBoxHD_AboveHighHigh2.Value = resources.GetString("AboveHighHigh");
            rTripleChanSensor.textBoxHD_AboveHigh2.Value = resources.GetString("AboveHigh");
            rTripleChanSensor.textBoxHD_BelowLowLow2.Value = resources.GetString("BelowLowLow");
            rTripleChanSensor.textBoxHD_BelowLow2.Value = resources.GetString("BelowLow");
            // The third channel's block uses the same heading keys as the first two.
            rTripleChanSensor.textBoxHD_Max3.Value = resources.GetString("Max"); ;
            rTripleChanSensor.textBoxHD_Min3.Value = resources.GetString("Min");
            rTripleChanSensor.textBoxHD_Mean3.Value = resources.GetString("Mean"); ;
            rTripleChanSensor.textBoxHD_Spread3.Value = resources.GetString("Spread"); ;
            rTripleChanSensor.textBoxHD_AboveHighHigh3.Value = resources.GetString("AboveHighHigh");
            rTripleChanSensor.textBoxHD_AboveHigh3.Value = resources.GetString("AboveHigh");
            rTripleChanSensor.textBoxHD_BelowLowLow3.Value = resources.GetString("BelowLowLow");
            rTripleChanSensor.textBoxHD_BelowLow3.Value = resources.GetString("BelowLow");
            //
            if (Channels[0].PropName == TEMPERATURE)
            {
                // Each channel's optional column is decided on its own. For PropNames
                // "Temperature", "Humidity", "Temperature" with MKT enabled, the labels become
                // "MKT", "NA", "MKT".
                if (mktEnabled)
                    rTripleChanSensor.textBoxHD_Opt1.Value = resources.GetString("MKT");
            }
            else
                rTripleChanSensor.textBoxHD_Opt1.Value = resources.GetString("NA");
            //
            if (Channels[1].PropName == TEMPERATURE)
            {
                if (mktEnabled)
                    rTripleChanSensor.textBoxHD_Opt2.Value = resources.GetString("MKT");
            }
            else
                rTripleChanSensor.textBoxHD_Opt2.Value = resources.GetString("NA");
            //
            if (Channels[2].PropName == TEMPERATURE)
            {
                // For the third channel, "Temperature" with MKT disabled leaves Opt3 with the
                // value set by the layout.
                if (mktEnabled)
                    rTripleChanSensor.textBoxHD_Opt3.Value = resources.GetString("MKT");
            }
            else
                rTripleChanSensor.textBoxHD_Opt3.Value = resources.GetString("NA");
            //
            // This table is for alarm limits -> highhigh, high, low, lowlow for all associated channels in sensor
            rTripleChanSensor.textBoxSensorType_AlarmLimits.Value = string.Format(resources.GetString("AlarmLimits"), sSensorTypeNme);
            // The alarm-limits table keeps all three channels in one table and in the same order
            // as the statistics headings.
            rTripleChanSensor.textBoxChannelParam1_AlarmLimits.Value = resources.GetString(Channels[0].TypeName);
            rTripleChanSensor.textBoxChannelParam2_AlarmLimits.Value = resources.GetString(Channels[1].TypeName);
            rTripleChanSensor.textBoxChannelParam3_AlarmLimits.Value = resources.GetString(Channels[2].TypeName);
            rTripleChanSensor.textBoxHD_SensorName_AlarmLimits.Value = resources.GetString("SensorName");
            rTripleChanSensor.textBoxHD_SensorID.Value = resources.GetString("ID"); ;
            // Four threshold headings per channel, repeated for channels 1 to 3.
            rTripleChanSensor.textBoxHD_HighHigh1.Value = resources.GetString("HighHigh");
            rTripleChanSensor.textBoxHD_High1.Value = resources.GetString("High");
            rTripleChanSensor.textBoxHD_LowLow1.Value = resources.GetString("LowLow");
            rTripleChanSensor.textBoxHD_Low1.Value = resources.GetString("Low");
            rTripleChanSensor.textBoxHD_HighHigh2.Value = resources.GetString("HighHigh");
            rTripleChanSensor.textBoxHD_High2.Value = resources.GetString("High");
            rTripleChanSensor.textBoxHD_LowLow2.Value = resources.GetString("LowLow");
            rTripleChanSensor.textBoxHD_Low2.Value = resources.GetString("Low");
            rTripleChanSensor.textBoxHD_HighHigh3.Value = resources.GetString("HighHigh");
            rTripleChanSensor.textBoxHD_High3.Value = resources.GetString("High");
            rTripleChanSensor.textBoxHD_LowLow3.Value = resources.GetString("LowLow");
            rTripleChanSensor.textBoxHD_Low3.Value = resources.GetString("Low");
            //
            rTripleChanSensor.table1.DataSource = objectDataSource;
            // table2 must get the same data source as table1, or the continued statistics would
            // have no rows to show.
            rTripleChanSensor.table2.DataSource = objectDataSource;
            rTripleChanSensor.tableAlarm.DataSource = objectDataSource;
            return rTripleChanSensor;
        }

        /// <summary>
        /// Provides a quad channel sensor report based on the table collection provided with the
        /// associated dataset when the report element was added to the report list
        /// </summary>
        /// <param name="objectDataSource"></param>
        /// <param name="sSensorTypeNme"></param>
        /// <param name="Channels"></param>
        protected ReportQuadChanSensor QuadChannelSensor(ObjectDataSource objectDataSource,
                                                             string sSensorTypeNme,
                                                             List<TYPECHANNEL> Channels)
        {
            // Same lookup as the other builders. The layout's constructor receives a font chosen
            // for the current language, written here with its fully qualified class name.
            ReportResourceManager resources = TranslationHelper.GetTranslationResource(typeof(CBaseSummaryReport), TranslationResourceName);
            //
            // Fill in the labels for the report items, depending on the language chosen
            //
            ReportQuadChanSensor rQuadChanSensor = new ReportQuadChanSensor(ZALVERO.ReportInterface.FontHelper.GetSupportedFont(TranslationHelper.Language));
            // On the second page, on the table will be #SensorType and its #Channels
            bool mktEnabled = DataAccess.GetMktEnabled(dbConnection);
            rQuadChanSensor.textBoxSensorType.Value = string.Format(resources.GetString("SumSenTyp"), sSensorTypeNme);
            // As in the triple layout, the statistics are split across two tables, with a
            // continuation title for the second one.
            rQuadChanSensor.textBoxSensorType2.Value = string.Format(resources.GetString("SumSenTypContd"), sSensorTypeNme);
            rQuadChanSensor.textBoxChannelParam1.Value = resources.GetString(Channels[0].TypeName);
            rQuadChanSensor.textBoxChannelParam2.Value = resources.GetString(Channels[1].TypeName);
            rQuadChanSensor.textBoxChannelParam3.Value = resources.GetString(Channels[2].TypeName);
            // Requires at least four channels. Any entries after the fourth are never read.
            rQuadChanSensor.textBoxChannelParam4.Value = resources.GetString(Channels[3].TypeName);
            rQuadChanSensor.textBoxHD_SensorName.Value = resources.GetString("SensorName");
            rQuadChanSensor.textBoxHD_SensorName2.Value = resources.GetString("SensorName");
            rQuadChanSensor.textBoxHD_ID.Value = resources.GetString("ID");
            rQuadChanSensor.textBoxHD_ID2.Value = resources.GetString("ID");
            rQuadChanSensor.textBoxHD_Max1.Value = resources.GetString("Max");
            rQuadChanSensor.textBoxHD_Min1.Value = resources.GetString("Min");
            rQuadChanSensor.textBoxHD_Mean1.Value = resources.GetString("Mean");
            rQuadChanSensor.textBoxHD_Spread1.Value = resources.GetString("Spread");
            rQuadChanSensor.textBoxHD_AboveHighHigh1.Value = resources.GetString("AboveHighHigh");
            rQuadChanSensor.textBoxHD_AboveHigh1.Value = resources.GetString("AboveHigh");
            rQuadChanSensor.textBoxHD_BelowLowLow1.Value = resources.GetString("BelowLowLow");
            rQuadChanSensor.textBoxHD_BelowLow1.Value = resources.GetString("BelowLow");
            rQuadChanSensor.textBoxHD_Max2.Value = resources.GetString("Max");
            rQuadChanSensor.textBoxHD_Min2.Value = resources.GetString("Min");
            rQuadChanSensor.textBoxHD_Mean2.Value = resources.GetString("Mean");
            rQuadChanSensor.textBoxHD_Spread2.Value = resources.GetString("Spread");
            rQuadChanSensor.textBoxHD_AboveHighHigh2.Value = resources.GetString("AboveHighHigh");
            rQuadChanSensor.textBoxHD_AboveHigh2.Value = resources.GetString("AboveHigh");
            rQuadChanSensor.textBoxHD_BelowLowLow2.Value = resources.GetString("BelowLowLow");
            rQuadChanSensor.textBoxHD_BelowLow2.Value = resources.GetString("BelowLow");
            rQuadChanSensor.textBoxHD_Max3.Value = resources.GetString("Max");
            rQuadChanSensor.textBoxHD_Min3.Value = resources.GetString("Min");
            rQuadChanSensor.textBoxHD_Mean3.Value = resources.GetString("Mean");
            rQuadChanSensor.textBoxHD_Spread3.Value = resources.GetString("Spread");
            rQuadChanSensor.textBoxHD_AboveHighHigh3.Value = resources.GetString("AboveHighHigh");
            rQuadChanSensor.textBoxHD_AboveHigh3.Value = resources.GetString("AboveHigh");
            rQuadChanSensor.textBoxHD_BelowLowLow3.Value = resources.GetString("BelowLowLow");
            rQuadChanSensor.textBoxHD_BelowLow3.Value = resources.GetString("BelowLow");
            // The fourth channel's headings complete the statistics block, with the same keys as
            // the other channels.
            rQuadChanSensor.textBoxHD_Max4.Value = resources.GetString("Max");
            rQuadChanSensor.textBoxHD_Min4.Value = resources.GetString("Min");
            rQuadChanSensor.textBoxHD_Mean4.Value = resources.GetString("Mean");
            rQuadChanSensor.textBoxHD_Spread4.Value = resources.GetString("Spread");
            rQuadChanSensor.textBoxHD_AboveHighHigh4.Value = resources.GetString("AboveHighHigh");
            rQuadChanSensor.textBoxHD_AboveHigh4.Value = resources.GetString("AboveHigh");
            rQuadChanSensor.textBoxHD_BelowLowLow4.Value = resources.GetString("BelowLowLow");
            rQuadChanSensor.textBoxHD_BelowLow4.Value = resources.GetString("BelowLow");
            //
            if (Channels[0].PropName == TEMPERATURE)
            {
                // Applied to each of the four channels in turn. Only an exact "Temperature"
                // PropName together with MKT enabled yields "MKT", and any other PropName yields
                // "NA".
                if (mktEnabled)
                    rQuadChanSensor.textBoxHD_Opt1.Value = resources.GetString("MKT");
            }
            else
                rQuadChanSensor.textBoxHD_Opt1.Value = resources.GetString("NA");
            //
            if (Channels[1].PropName == TEMPERATURE)
            {
                if (mktEnabled)
                    rQuadChanSensor.textBoxHD_Opt2.Value = resources.GetString("MKT");
            }
            else
                rQuadChanSensor.textBoxHD_Opt2.Value = resources.GetString("NA");
            //
            if (Channels[2].PropName == TEMPERATURE)
            {
                if (mktEnabled)
                    rQuadChanSensor.textBoxHD_Opt3.Value = resources.GetString("MKT");
            }
            else
                rQuadChanSensor.textBoxHD_Opt3.Value = resources.GetString("NA");
            //
            if (Channels[3].PropName == TEMPERATURE)
            {
                // Last of the four checks. With MKT disabled, a temperature channel leaves Opt4 as
                // the layout set it.
                if (mktEnabled)
                    rQuadChanSensor.textBoxHD_Opt4.Value = resources.GetString("MKT");
            }
            else
                rQuadChanSensor.textBoxHD_Opt4.Value = resources.GetString("NA");
            // This table is for alarm limits -> highhigh, high, low, lowlow for all associated channels in sensor
            rQuadChanSensor.textBoxSensorType_AlarmLimits.Value = string.Format(resources.GetString("AlarmLimits"), sSensorTypeNme);
            // The alarm-limits table lists all four channels in list order, matching the
            // statistics columns.
            rQuadChanSensor.textBoxChannelParam1_AlarmLimits.Value = resources.GetString(Channels[0].TypeName);
            rQuadChanSensor.textBoxChannelParam2_AlarmLimits.Value = resources.GetString(Channels[1].TypeName);
            rQuadChanSensor.textBoxChannelParam3_AlarmLimits.Value = resources.GetString(Channels[2].TypeName);
            rQuadChanSensor.textBoxChannelParam4_AlarmLimits.Value = resources.GetString(Channels[3].TypeName);
            rQuadChanSensor.textBoxHD_SensorName_AlarmLimits.Value = resources.GetString("SensorName");
            rQuadChanSensor.textBoxHD_SensorID.Value = resources.GetString("ID"); ;
            rQuadChanSensor.textBoxHD_HighHigh1.Value = resources.GetString("HighHigh");
            rQuadChanSensor.textBoxHD_High1.Value = resources.GetString("High");
            rQuadChanSensor.textBoxHD_LowLow1.Value = resources.GetString("LowLow");
            rQuadChanSensor.textBoxHD_Low1.Value = resources.GetString("Low");
            rQuadChanSensor.textBoxHD_HighHigh2.Value = resources.GetString("HighHigh");
            rQuadChanSensor.textBoxHD_High2.Value = resources.GetString("High");
            rQuadChanSensor.textBoxHD_LowLow2.Value = resources.GetString("LowLow");
            rQuadChanSensor.textBoxHD_Low2.Value = resources.GetString("Low");
            rQuadChanSensor.textBoxHD_HighHigh3.Value = resources.GetString("HighHigh");
            rQuadChanSensor.textBoxHD_High3.Value = resources.GetString("High");
            rQuadChanSensor.textBoxHD_LowLow3.Value = resources.GetString("LowLow");
            rQuadChanSensor.textBoxHD_Low3.Value = resources.GetString("Low");
            // Threshold headings for the fourth channel complete the sixteen alarm-limit headings.
            rQuadChanSensor.textBoxHD_HighHigh4.Value = resources.GetString("HighHigh");
            rQuadChanSensor.textBoxHD_High4.Value = resources.GetString("High");
            rQuadChanSensor.textBoxHD_LowLow4.Value = resources.GetString("LowLow");
            rQuadChanSensor.textBoxHD_Low4.Value = resources.GetString("Low");
            // All three tables are bound to the one ObjectDataSource passed in.
            rQuadChanSensor.table1.DataSource = objectDataSource;
            rQuadChanSensor.table2.DataSource = objectDataSource;
            rQuadChanSensor.tableAlarm.DataSource = objectDataSource;
            // The returned report is fully labeled and bound, with no further calls needed before
            // the caller uses it.
            return rQuadChanSensor;
        }
    }
}
