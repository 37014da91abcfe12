/*
 * Lays out a Telerik report as a detail section, a report footer and three tables: table1, table2
 * and tableAlarm. Each table has header and value text boxes whose names carry suffixes 1 to 4.
 * Both constructors end in the same path. The font constructor first runs the designer's
 * InitializeComponent, which assigns the fields declared here. It then passes the report's Items
 * and a font name to ReportInterface.FontHelper.ApplyFont. The parameterless constructor reaches
 * that path by supplying "Segoe UI". The fields marked internal can be reached from other code in
 * the same assembly, while the private ones are used only inside this partial class.
 */
namespace ZALVERO.ValSummarySigReport
{
    #region Using directives

    using Telerik.Reporting;

    #endregion

    /// <summary>
    /// Defines the layout, style, and behavior of a report.
    /// </summary>
    public partial class ReportQuadChanSensor : Telerik.Reporting.Report
    {
        /// <summary>
        /// The detail and report-footer sections are private because nothing outside the class
        /// needs them. The declarations give no sign of which section holds the tables.
        /// </summary>
        private Telerik.Reporting.DetailSection detail;
        private Telerik.Reporting.ReportFooterSection reportFooterSection1;
        /// <summary>
        /// table1 and the text boxes with suffixes 1 and 2, such as textBoxHD_Min1 and
        /// textBoxHD_Min2, are internal. Other classes in the assembly can therefore change them
        /// directly, for example to set their text or visibility. Changing one of these fields from
        /// internal to private would break any such caller at compile time.
        /// </summary>
        internal Telerik.Reporting.Table table1;
        private Telerik.Reporting.TextBox textBox8;
        private Telerik.Reporting.TextBox textBox12;
        private Telerik.Reporting.TextBox textBox13;
        private Telerik.Reporting.TextBox textBox16;
        private Telerik.Reporting.TextBox textBox2;
        private Telerik.Reporting.TextBox textBox4;
        private Telerik.Reporting.TextBox textBox5;
        private Telerik.Reporting.TextBox textBox1;
        private Telerik.Reporting.TextBox textBox3;
        private Telerik.Reporting.TextBox textBox6;
        /// <summary>
        /// The fields named with HD_ and the ChannelParam and SensorType fields are internal. The
        /// similar private fields, such as textBoxBelowLowLow3, cannot be reached from outside this
        /// class.
        /// </summary>
        internal Telerik.Reporting.TextBox textBoxHD_SensorName;
        internal Telerik.Reporting.TextBox textBoxHD_ID;
        internal Telerik.Reporting.TextBox textBoxHD_Min1;
        internal Telerik.Reporting.TextBox textBoxHD_Max1;
        internal Telerik.Reporting.TextBox textBoxHD_Mean1;
        internal Telerik.Reporting.TextBox textBoxHD_Spread1;
        internal Telerik.Reporting.TextBox textBoxChannelParam1;
        internal Telerik.Reporting.TextBox textBoxHD_Min2;
        internal Telerik.Reporting.TextBox textBoxHD_Max2;
        internal Telerik.Reporting.TextBox textBoxHD_Mean2;
        internal Telerik.Reporting.TextBox textBoxHD_Spread2;
        internal Telerik.Reporting.TextBox textBoxChannelParam2;
        internal Telerik.Reporting.TextBox textBoxSensorType;
        private Telerik.Reporting.TextBox textBox20;
        private Telerik.Reporting.TextBox textBox21;
        internal Telerik.Reporting.TextBox textBoxHD_BelowLow1;
        internal Telerik.Reporting.TextBox textBoxHD_BelowLow2;
        /// <summary>
        /// table2 and its internal fields follow the same pattern as table1, but with suffixes 3
        /// and 4 and with textBoxHD_SensorName2, textBoxHD_ID2 and textBoxSensorType2 in place of
        /// the unsuffixed names. A caller that fills both tables must use the matching suffix for
        /// each one.
        /// </summary>
        internal Telerik.Reporting.Table table2;
        private Telerik.Reporting.TextBox textBox19;
        private Telerik.Reporting.TextBox textBox24;
        private Telerik.Reporting.TextBox textBox28;
        private Telerik.Reporting.TextBox textBox29;
        private Telerik.Reporting.TextBox textBox30;
        private Telerik.Reporting.TextBox textBox31;
        private Telerik.Reporting.TextBox textBoxBelowLow4;
        private Telerik.Reporting.TextBox textBox25;
        private Telerik.Reporting.TextBox textBoxAboveHighHigh3;
        private Telerik.Reporting.TextBox textBoxAboveHigh3;
        private Telerik.Reporting.TextBox textBoxBelowLowLow3;
        internal Telerik.Reporting.TextBox textBoxHD_SensorName2;
        internal Telerik.Reporting.TextBox textBoxHD_ID2;
        internal Telerik.Reporting.TextBox textBoxHD_Min3;
        internal Telerik.Reporting.TextBox textBoxHD_Max3;
        internal Telerik.Reporting.TextBox textBoxHD_Mean3;
        internal Telerik.Reporting.TextBox textBoxHD_Spread3;
        internal Telerik.Reporting.TextBox textBoxHD_Opt3;
        internal Telerik.Reporting.TextBox textBoxHD_AboveHighHigh3;
        internal Telerik.Reporting.TextBox textBoxHD_AboveHigh3;
        internal Telerik.Reporting.TextBox textBoxHD_BelowLowLow3;
        internal Telerik.Reporting.TextBox textBoxHD_BelowLow4;
        internal Telerik.Reporting.TextBox textBoxChannelParam3;
        internal Telerik.Reporting.TextBox textBoxSensorType2;
        private Telerik.Reporting.TextBox textBox37;
        private Telerik.Reporting.TextBox textBox39;
        private Telerik.Reporting.TextBox textBox41;
        private Telerik.Reporting.TextBox textBox43;
        private Telerik.Reporting.TextBox textBox45;
        private Telerik.Reporting.TextBox textBoxBelowLow3;
        private Telerik.Reporting.TextBox textBox49;
        private Telerik.Reporting.TextBox textBox51;
        private Telerik.Reporting.TextBox textBox53;
        internal Telerik.Reporting.TextBox textBoxHD_BelowLow3;
        internal Telerik.Reporting.TextBox textBoxHD_Min4;
        internal Telerik.Reporting.TextBox textBoxHD_Max4;
        internal Telerik.Reporting.TextBox textBoxHD_Mean4;
        internal Telerik.Reporting.TextBox textBoxHD_Spread4;
        internal Telerik.Reporting.TextBox textBoxHD_Opt4;
        internal Telerik.Reporting.TextBox textBoxHD_AboveHighHigh4;
        internal Telerik.Reporting.TextBox textBoxHD_AboveHigh4;
        internal Telerik.Reporting.TextBox textBoxHD_BelowLowLow4;
        internal Telerik.Reporting.TextBox textBoxChannelParam4;
        /// <summary>
        /// tableAlarm uses its own set of fields, with HighHigh, High, LowLow and Low boxes for
        /// suffixes 1 to 4 and ChannelParam boxes ending in _AlarmLimits. It shares no text box
        /// with table1 or table2, so values written into those tables do not appear here unless
        /// they are set again.
        /// </summary>
        internal Telerik.Reporting.Table tableAlarm;
        private Telerik.Reporting.TextBox textBoxHighHigh1;
        private Telerik.Reporting.TextBox textBoxHigh1;
        private Telerik.Reporting.TextBox textBoxLowLow1;
        private Telerik.Reporting.TextBox textBoxLow1;
        private Telerik.Reporting.TextBox textBoxSensorID;
        internal Telerik.Reporting.TextBox textBoxSensorName_AlarmLimits;
        private Telerik.Reporting.TextBox textBoxHighHigh2;
        private Telerik.Reporting.TextBox textBoxHigh2;
        private Telerik.Reporting.TextBox textBoxLowLow2;
        private Telerik.Reporting.TextBox textBoxLow2;
        private Telerik.Reporting.TextBox textBoxHighHigh3;
        private Telerik.Reporting.TextBox textBoxHigh3;
        private Telerik.Reporting.TextBox textBoxLowLow3;
        private Telerik.Reporting.TextBox textBoxLow3;
        internal Telerik.Reporting.TextBox textBoxHD_SensorName_AlarmLimits;
        internal Telerik.Reporting.TextBox textBoxHD_SensorID;
        internal Telerik.Reporting.TextBox textBoxHD_HighHigh1;
        internal Telerik.Reporting.TextBox textBoxHD_High1;
        internal Telerik.Reporting.TextBox textBoxHD_LowLow1;
        internal Telerik.Reporting.TextBox textBoxHD_Low1;
        internal Telerik.Reporting.TextBox textBoxChannelParam1_AlarmLimits;
        internal Telerik.Reporting.TextBox textBoxHD_HighHigh2;
        internal Telerik.Reporting.TextBox textBoxHD_High2;
        internal Telerik.Reporting.TextBox textBoxHD_LowLow2;
        internal Telerik.Reporting.TextBox textBoxHD_Low2;
        internal Telerik.Reporting.TextBox textBoxChannelParam2_AlarmLimits;
        internal Telerik.Reporting.TextBox textBoxHD_HighHigh3;
        internal Telerik.Reporting.TextBox textBoxHD_High3;
        internal Telerik.Reporting.TextBox textBoxHD_LowLow3;
        internal Telerik.Reporting.TextBox textBoxHD_Low3;
        internal Telerik.Reporting.TextBox textBoxChannelParam3_AlarmLimits;
        internal Telerik.Reporting.TextBox textBoxSensorType_AlarmLimits;
        private Telerik.Reporting.TextBox textBox9;
        private Telerik.Reporting.TextBox textBox11;
        private Telerik.Reporting.TextBox textBox15;
        private Telerik.Reporting.TextBox textBox18;
        internal Telerik.Reporting.TextBox textBoxHD_Opt1;
        internal Telerik.Reporting.TextBox textBoxHD_AboveHighHigh1;
        internal Telerik.Reporting.TextBox textBoxHD_AboveHigh1;
        internal Telerik.Reporting.TextBox textBoxHD_BelowLowLow1;
        private Telerik.Reporting.TextBox textBox14;
        private Telerik.Reporting.TextBox textBox22;
        private Telerik.Reporting.TextBox textBox17;
        private Telerik.Reporting.TextBox textBox26;
        internal Telerik.Reporting.TextBox textBoxHD_Opt2;
        internal Telerik.Reporting.TextBox textBoxHD_AboveHighHigh2;
        internal Telerik.Reporting.TextBox textBoxHD_AboveHigh2;
        internal Telerik.Reporting.TextBox textBoxHD_BelowLowLow2;
        private Telerik.Reporting.TextBox textBoxHighHigh4;
        private Telerik.Reporting.TextBox textBoxHigh4;
        private Telerik.Reporting.TextBox textBoxLowLow4;
        private Telerik.Reporting.TextBox textBoxLow4;
        internal Telerik.Reporting.TextBox textBoxHD_HighHigh4;
        internal Telerik.Reporting.TextBox textBoxHD_High4;
        internal Telerik.Reporting.TextBox textBoxHD_LowLow4;
        internal Telerik.Reporting.TextBox textBoxHD_Low4;
        internal Telerik.Reporting.TextBox textBoxChannelParam4_AlarmLimits;

        /// <summary>
        /// Chains to the font constructor with "Segoe UI", so a report built without arguments goes
        /// through the same initialization and font steps as one given an explicit font.
        /// </summary>
        public ReportQuadChanSensor()
            : this("Segoe UI")
        {
        }

        /// <summary>
        /// The font string is passed through unchanged, with no check of its own here for null or
        /// empty input. Whatever ApplyFont does with such a value decides the outcome.
        /// </summary>
        public ReportQuadChanSensor(string font)
        {
            //
            // Required for telerik Reporting designer support
            //
            this.InitializeComponent();

            // Comes after InitializeComponent because, until that call assigns them, the fields
            // above still hold null under C#'s default field values. This call receives
            // this.Items, the report's top-level item collection, and the font name. Any further
            // effect on nested text boxes depends on how ApplyFont handles that collection.
            ReportInterface.FontHelper.ApplyFont(this.Items, font);
        }
    }
}
