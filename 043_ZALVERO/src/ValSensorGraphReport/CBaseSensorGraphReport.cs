/*
 * Builds the sensor-trend part of a Telerik report: for each used channel of each sensor it adds a
 * line series to the chart and a legend row with name, axis title, min, max and mean, plus mean
 * kinetic temperature for temperature channels. Derived reports call PlotGraph with sensor
 * descriptions, and it takes the time range (dtStart, dtEnd), site time zone and connection string
 * from base-class fields. The length of that range decides whether raw samples or one of four
 * min/max bucket queries feed the chart. Colours come from a per-property default, falling back to
 * a list built in the constructor, with UsedColours tracking what this instance has already handed
 * out.
 */
using ZALVERO.ReportInterface;
using ZALVERO.SensorDefinitions;
using ZALVERO.WebLogDatabaseTypes;
using ServiceLogging;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Reflection;
using Telerik.Reporting;
using Telerik.Reporting.Charting;
using Telerik.Reporting.Charting.Styles;
using Telerik.Reporting.Drawing;
using Telerik.Reporting.Drawing.Shapes;
using static ZALVERO.ReportInterface.CReport;
using static ZALVERO.WebLogDatabaseTypes.CommonDataAccess;
using Color = System.Drawing.Color;
using Unit = Telerik.Reporting.Drawing.Unit;

namespace ZALVERO.ValSensorGraphReport
{
    /// <summary>
    /// Abstract base for graph reports; the layout is built in code by PlotGraph on the
    /// ReporSensorGraph passed in.
    /// </summary>
    public abstract class CBaseSensorGraphReport : CTelerikReport
    {
        /// <summary>
        /// Added to Celsius values to reach Kelvin and subtracted back in the mean kinetic
        /// temperature query.
        /// </summary>
        private const float ABSOLUTEZERO = -273.15f;

        protected const string TEMPERATURE = "Temperature";
        /// <summary>
        /// Placeholders: {0} one-based channel number, {1} sensor serial, {2} inclusive start, {3}
        /// exclusive end. Rows are per day and 6-hour block (hour/6), giving max, min and the
        /// block's first capture time with minutes and seconds cleared, e.g. first sample 07:23:41
        /// in the 06–11 block gives 07:00:00.
        /// </summary>
        protected const string ANNUAL_QUERY = "SELECT ROUND(MAX(channel{0}_Data), 1),  ROUND(MIN(channel{0}_Data), 1), dateadd(MINUTE, -DATEPART(MINUTE, MIN(captureTime)), dateadd(SECOND, -DATEPART(SECOND, MIN(captureTime)), MIN(captureTime))) as captureTime FROM dbo.sensordata WHERE Sensor_sensorSerialNo = {1} AND captureTime >= '{2}' AND captureTime < '{3}' GROUP BY DATEPART(YEAR, captureTime), DATEPART(MONTH, captureTime),DATEPART(DAY, captureTime), (DATEPART(HOUR, captureTime)/6) ORDER BY captureTime";
        /// <summary>
        /// Same shape as ANNUAL_QUERY but in 2-hour blocks (hour/2), so up to twelve max/min pairs
        /// per day.
        /// </summary>
        protected const string QUARTER_QUERY = "SELECT ROUND(MAX(channel{0}_Data), 1),  ROUND(MIN(channel{0}_Data), 1), dateadd(MINUTE, -DATEPART(MINUTE, MIN(captureTime)), dateadd(SECOND, -DATEPART(SECOND, MIN(captureTime)), MIN(captureTime))) as captureTime FROM dbo.sensordata WHERE Sensor_sensorSerialNo = {1} AND captureTime >= '{2}' AND captureTime < '{3}' GROUP BY DATEPART(YEAR, captureTime), DATEPART(MONTH, captureTime),DATEPART(DAY, captureTime), (DATEPART(HOUR, captureTime)/2) ORDER BY captureTime";
        /// <summary>
        /// Buckets of 30 minutes; the time is cut back only to the 30-minute boundary, e.g.
        /// 10:47:12 gives 47 % 30 = 17, so 10:47:12 becomes 10:30:00.
        /// </summary>
        protected const string MONTH_QUERY = "SELECT ROUND(MAX(channel{0}_Data), 1),  ROUND(MIN(channel{0}_Data), 1), dateadd(MINUTE, -(DATEPART(MINUTE, MIN(captureTime)) % 30), dateadd(SECOND, -DATEPART(SECOND, MIN(captureTime)), MIN(captureTime))) as captureTime FROM dbo.sensordata WHERE Sensor_sensorSerialNo = {1} AND captureTime >= '{2}' AND captureTime < '{3}' GROUP BY DATEPART(YEAR, captureTime), DATEPART(MONTH, captureTime), DATEPART(DAY, captureTime), DATEPART(HOUR, captureTime), (DATEPART(MINUTE, captureTime)/30) ORDER BY captureTime";
        /// <summary>
        /// Buckets of 10 minutes, cut back the same way, e.g. 10:47:12 becomes 10:40:00.
        /// </summary>
        protected const string WEEK_QUERY = "SELECT ROUND(MAX(channel{0}_Data), 1),  ROUND(MIN(channel{0}_Data), 1), dateadd(MINUTE, -(DATEPART(MINUTE, MIN(captureTime)) % 10), dateadd(SECOND, -DATEPART(SECOND, MIN(captureTime)), MIN(captureTime))) as captureTime FROM dbo.sensordata WHERE Sensor_sensorSerialNo = {1} AND captureTime >= '{2}' AND captureTime < '{3}' GROUP BY DATEPART(YEAR, captureTime), DATEPART(MONTH, captureTime), DATEPART(DAY, captureTime), DATEPART(HOUR, captureTime), (DATEPART(MINUTE, captureTime)/10) ORDER BY captureTime";
        /// <summary>
        /// Unaggregated samples, used only for ranges under 48 hours.
        /// </summary>
        protected const string DAY_QUERY = "SELECT channel{0}_Data, captureTime FROM dbo.sensordata WHERE Sensor_sensorSerialNo = {1} AND captureTime >= '{2}' AND captureTime < '{3}' ORDER BY captureTime;";
        /// <summary>
        /// Always a single row; PlotGraph reads it by ordinal: 0 min, 1 max, 2 mean, 3 first time,
        /// 4 last time, 5 count.
        /// </summary>
        protected const string MINMAX_QUERY = "SELECT ROUND(MIN(channel{0}_Data), 1), ROUND(MAX(channel{0}_Data), 1), ROUND(AVG(channel{0}_Data), 1) , MIN(captureTime) as minTime , MAX(captureTime) as maxTime , COUNT(captureTime) as sampleCount FROM dbo.sensordata WHERE Sensor_sensorSerialNo = {1} AND captureTime >= '{2}' AND captureTime < '{3}'";


        /// <summary>
        /// Arrays are indexed by zero-based channel; eChanTypes.Length drives the loop, so
        /// sParameters and ChannelProperties need at least that many entries. CalculationUnits is
        /// keyed by one-based channel number.
        /// </summary>
        protected class SensorDesc
        {
            public int iSensorDBSN;
            public String sName;
            public int iTypeCode;
            internal ChannelType[] eChanTypes;
            public String[] sParameters;
            public String[] sUnits;
            public string[] ChannelProperties { get; set; }
            public Dictionary<int, CommonDataAccess.ParameterUnits> CalculationUnits { get; set; }

        }
        /// <summary>
        /// Named system colours whose R+G+B sum is below 670, in reflection order; the fallback
        /// pool for GetPropertyColour.
        /// </summary>
        protected List<Color> AllowedColours;
        /// <summary>
        /// Parameter names assigned to the primary and secondary Y axis; recreated at the start of
        /// each PlotGraph call.
        /// </summary>
        protected List<string> PrimAxisProps, SecAxisProps;
        /// <summary>
        /// Colours already handed out by this instance; null until the first GetPropertyColour call
        /// and not cleared by PlotGraph.
        /// </summary>
        protected List<Color> UsedColours;
        /// <summary>
        /// Fills AllowedColours once, so every colour lookup afterwards only scans a list.
        /// </summary>
        protected CBaseSensorGraphReport() : base()
        {
            // Generate all of the allowable colours by reflection
            AllowedColours = new List<Color>();
            // Only static properties declared on Color itself are read, which are the named
            // colours; each is rebuilt by name to get its RGB values.
            foreach (PropertyInfo prop in typeof(Color).GetProperties(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly))
            {
                Color col1 = Color.FromName(prop.Name);
                if (col1.B + col1.G + col1.R < 670)  // Max is 765 - white has no content, so restrict value to be less than 
                                                     // 670, so back can be considered the inital colour and hopefully
                                                     // a good contrast can be obtained with each colour
                {
                    AllowedColours.Add(col1);
                }
            }
        }
        /// <summary>
        /// Determine a colour to use on the basis of the sensor proberty - Default for temperature = red and Humidity = blue
        /// termperatures + other = red, and humidties + colors = blue, all others are from a selected list.
        /// </summary>
        /// <param name="channelProperty"></param>
        /// <returns></returns>
        protected Color GetPropertyColour(string channelProperty)
        {
            // Default color
            Color defaultColor = GetDefaultPropertyColour(channelProperty);
            // First call: the default colour is recorded and returned without any further search.
            if (UsedColours == null)
            {
                UsedColours = new List<Color> { defaultColor }; ;
                return defaultColor;
            }
            // Default colour has been used already 
            if (UsedColours.Contains(defaultColor))
            {
                // Iterate through the allowed colours to find an unused
                foreach (Color col in AllowedColours)
                {
                    // Picks the first allowed colour not yet used, e.g. a second temperature
                    // channel gets the first non-red entry not already taken.
                    if (!UsedColours.Contains(col))
                    {
                        UsedColours.Add(col);
                        return col;
                    }
                }
            }
            else
            {
                UsedColours.Add(defaultColor);
                return defaultColor;
            }
            // Reached only when every allowed colour is already used; the default is then
            // repeated.
            return GetDefaultPropertyColour(channelProperty);
        }

        /// <summary>
        /// Maps a channel property name to a fixed colour. Light and Door share yellow, so the
        /// second of them in one chart falls through to the allowed list.
        /// </summary>
        protected Color GetDefaultPropertyColour(string channelProperty)
        {
            switch (channelProperty)
            {
                case TEMPERATURE:
                case "Current":
                    return Color.Red;
                case "Humidity":
                case "Absolute Humidity":
                    return Color.Blue;
                case "Digital":
                    return Color.Black;
                case "Linear":
                    return Color.Green;
                case "Differential Pressure":
                    return Color.Purple;
                case "Unknown":
                    return Color.DarkGreen;
                case "Light":
                    return Color.Yellow;
                case "UV":
                    return Color.Violet;
                case "Sound":
                    return Color.DarkOrange;
                case "CO2":
                    return Color.DarkMagenta;
                case "Dew Point Margin":
                    return Color.DarkRed;
                case "Pulse Count":
                    return Color.DarkOliveGreen;
                case "Door":
                    return Color.Yellow;
                default:
                    // Unrecognised names are logged and drawn brown rather than failing the
                    // report.
                    CLogIF.WriteEventLogEntry($"Unknown Sensor Property: {channelProperty}", System.Diagnostics.EventLogEntryType.Error, 52006);
                    return Color.Brown;
            }
        }
        /// <summary>
        /// Fixes the X axis to the report's whole time range in site local time, independent of
        /// where the data actually starts or ends.
        /// </summary>
        private void SetupChartSensorXAxis(ChartXAxis XAxis, DateTime dataStart, DateTime dataEnd, int sampleCount)
        {
            XAxis.AutoScale = false;
            // dtStart and dtEnd are treated as UTC here, matching the capture times converted in
            // PlotGraph.
            DateTime SiteStart = TimeZoneInfo.ConvertTimeFromUtc(dtStart, tziSite);
            DateTime SiteEnd = TimeZoneInfo.ConvertTimeFromUtc(dtEnd, tziSite);

            XAxis.IsZeroBased = false;
            XAxis.MinValue = SiteStart.ToOADate();
            XAxis.MaxValue = SiteEnd.ToOADate();
            // Seven equal steps, e.g. a 7-day range gives one gridline per day.
            XAxis.Step = (XAxis.MaxValue - XAxis.MinValue) / 7;
            XAxis.Appearance.ValueFormat = Telerik.Reporting.Charting.Styles.ChartValueFormat.DateTime;
            XAxis.Appearance.CustomFormat = "yyyy-MM-dd HH:mm";
        }
        // Default to user selected titles (Except for where the... If default parameter settings are chosen, just display the channel properties
        protected void PlotGraph(List<SensorDesc> SensorDescs, ref ReporSensorGraph reportSensorGraph, bool useDefaultParamSettings = false)
        {
            // We have room for two at the max
            reportSensorGraph.chartSensor.PlotArea.YAxis.IsZeroBased = false;
            // Both Y axes scale to the data instead of starting at zero; the secondary axis is
            // shown only once a series is assigned to it.
            reportSensorGraph.chartSensor.PlotArea.YAxis2.IsZeroBased = false;

            // A single sensor gets a slightly smaller top offset for the legend and a smaller gap
            // below it.
            bool SSVFlag = SensorDescs.Count < 2;

            SqlCommand comm;
            SqlConnection conn;
            SqlDataReader dataReader;
            int i;
            string queryCommand, dtStartString, dtEndString, primAxisTitle, secAxisTitle;

            // Chooses raw versus bucketed queries further down: under 48 hours, 14 days, 42 days,
            // 180 days, or longer.
            TimeSpan duration = dtEnd - dtStart;
            // Running Y position of the legend rows, advanced by 0.5 cm per plotted channel.
            Unit prevY = SSVFlag ? Unit.Cm(0.8) : Unit.Cm(1);
            try
            {
                PrimAxisProps = new List<string>();
                SecAxisProps = new List<string>();
                // Invariant-culture timestamps so the SQL text holds the same literal whatever the
                // server's culture.
                dtStartString = dtStart.ToString("yyyy-MM-ddTHH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
                dtEndString = dtEnd.ToString("yyyy-MM-ddTHH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
                primAxisTitle = string.Empty;
                secAxisTitle = string.Empty;
                foreach (SensorDesc sensorDesc in SensorDescs)
                {
                    // The inner while skips runs of unused channels; if the last channel is also
                    // NONE the continue below drops it, so only used channels reach the plotting
                    // code.
                    for (i = 0; i < sensorDesc.eChanTypes.Length; ++i)
                    {
                        // Skip the unused channels
                        while (sensorDesc.eChanTypes[i] == ChannelType.NONE && i < (sensorDesc.eChanTypes.Length - 1))
                        {
                            ++i;
                        }
                        if (sensorDesc.eChanTypes[i] == ChannelType.NONE)
                        {
                            continue;
                        }
                        // Index 0 looks up key 1; a missing key throws and is handled by the outer
                        // catch, which stops all further plotting.
                        ParameterUnits calcUnits = sensorDesc.CalculationUnits[i + 1];  // Index off by 1
                        string units = GetUnits(calcUnits);
                        // Series name is the sensor name followed by the zero-based channel index,
                        // which keeps channels of one sensor distinct.
                        ChartSeries chartSeries = new ChartSeries(sensorDesc.sName + i.ToString(System.Globalization.CultureInfo.InvariantCulture), ChartSeriesType.Line);
                        // The title uses the translated channel property when defaults are
                        // requested, otherwise the user's parameter name, with units appended.
                        string tempAxisTitle = (useDefaultParamSettings ? TranslationHelper.TranslateUnitType(sensorDesc.ChannelProperties[i]) : sensorDesc.sParameters[i]) + " " + units;
                        chartSeries.Appearance.LegendDisplayMode = ChartSeriesLegendDisplayMode.SeriesName;
                        chartSeries.Appearance.ShowLabels = false;
                        chartSeries.Appearance.LineSeriesAppearance.Width = 0.75F;
                        chartSeries.Appearance.LineSeriesAppearance.Color = GetPropertyColour(sensorDesc.ChannelProperties[i]);
                        // Axis choice by parameter name: a known name reuses its axis, otherwise
                        // new names alternate, so the first goes primary, the second secondary (1
                        // > 0), the third primary again (1 = 1).
                        if (PrimAxisProps.Contains(sensorDesc.sParameters[i]))
                        {
                            chartSeries.YAxisType = ChartYAxisType.Primary;
                        }
                        else if (SecAxisProps.Contains(sensorDesc.sParameters[i]))
                        {
                            chartSeries.YAxisType = ChartYAxisType.Secondary;
                        }
                        else if (PrimAxisProps.Count > SecAxisProps.Count)
                        {
                            SecAxisProps.Add(sensorDesc.sParameters[i]);
                            chartSeries.YAxisType = ChartYAxisType.Secondary;
                            reportSensorGraph.chartSensor.PlotArea.YAxis2.Visible = ChartAxisVisibility.True;
                            // Substring check keeps a repeated title from being appended twice to
                            // the axis label.
                            if (!secAxisTitle.Contains(tempAxisTitle))
                            {
                                secAxisTitle += tempAxisTitle + " ";
                            }
                            reportSensorGraph.chartSensor.PlotArea.YAxis2.AxisLabel.TextBlock.Text = secAxisTitle;
                            reportSensorGraph.chartSensor.PlotArea.YAxis2.AxisLabel.Visible = true;
                        }
                        else
                        {
                            PrimAxisProps.Add(sensorDesc.sParameters[i]);
                            chartSeries.YAxisType = ChartYAxisType.Primary;
                            if (!primAxisTitle.Contains(tempAxisTitle))
                            {
                                primAxisTitle += tempAxisTitle + " ";
                            }
                            reportSensorGraph.chartSensor.PlotArea.YAxis.AxisLabel.TextBlock.Text = primAxisTitle;
                        }
                        reportSensorGraph.chartSensor.Series.Add(chartSeries);
                        Shape legendShape = new Shape();
                        // Four sides turned 45 degrees gives a diamond marker filled with the
                        // series colour.
                        legendShape.ShapeType = new PolygonShape(4, 45, 0);
                        legendShape.Size = new SizeU(Unit.Cm(0.3), Unit.Cm(0.3));
                        legendShape.Style.BackgroundColor = chartSeries.Appearance.LineSeriesAppearance.Color;
                        legendShape.Style.BorderStyle.Default = BorderType.Solid;
                        legendShape.Style.BorderWidth.Default = Unit.Cm(0);
                        // 0.12 cm down roughly centres the 0.3 cm marker in the 0.5 cm text row.
                        // Row x positions: marker 1.3, name 1.7, title 7.8, then min 11.9, max
                        // 15.0, mean 18.1, MKT 21.2 cm.
                        legendShape.Location = new PointU(Unit.Cm(1.3), prevY + Unit.Cm(0.12));
                        reportSensorGraph.detail.Items.Add(legendShape);
                        TextBox paramName = CreateTextBox(legendShape.Location.X + legendShape.Size.Width + Unit.Cm(0.1), prevY, Unit.Cm(6), sensorDesc.sName);
                        TextBox paramTitle = CreateTextBox(paramName.Location.X + paramName.Size.Width + Unit.Cm(0.1), prevY, Unit.Cm(4), tempAxisTitle);
                        reportSensorGraph.detail.Items.Add(paramName);
                        reportSensorGraph.detail.Items.Add(paramTitle);
                        string queryCommand2;
                        using (conn = new SqlConnection(dbConnection))
                        {
                            // Channel number is i + 1, so index 0 reads channel1_Data.
                            queryCommand2 = string.Format(MINMAX_QUERY, (i + 1).ToString(System.Globalization.CultureInfo.InvariantCulture), sensorDesc.iSensorDBSN.ToString(System.Globalization.CultureInfo.InvariantCulture), dtStartString, dtEndString);
                            using (comm = new SqlCommand(queryCommand2, conn))
                            {

                                // Timeout in seconds grows by one per day of range, e.g. 30 days
                                // gives 150.
                                comm.CommandTimeout = (int)((dtEnd - dtStart).TotalDays) + 120;
                                Unit prevx = paramTitle.Location.X + paramTitle.Size.Width + Unit.Cm(0.1);
                                conn.Open();
                                using (dataReader = comm.ExecuteReader())
                                {
                                    // An aggregate without GROUP BY returns one row even with no
                                    // data; empty ranges then give NULLs, shown as "NA".
                                    dataReader.Read();

                                    string minVal = dataReader.IsDBNull(0)
                                        ? "NA"
                                        : DisplayFormat.Value((float)dataReader.GetDouble(0), calcUnits, 1, false);
                                    string maxVal = dataReader.IsDBNull(1)
                                        ? "NA"
                                        : DisplayFormat.Value((float)dataReader.GetDouble(1), calcUnits, 1, false);
                                    string meanVal = dataReader.IsDBNull(2)
                                        ? "NA"
                                        : DisplayFormat.Value((float)dataReader.GetDouble(2), calcUnits, 1, false);
                                    DateTime minTime = dataReader.IsDBNull(3) ? DateTime.MinValue : dataReader.GetDateTime(3);
                                    DateTime maxTime = dataReader.IsDBNull(4) ? DateTime.MinValue : dataReader.GetDateTime(4);
                                    int sampleCount = dataReader.IsDBNull(4) ? 0 : dataReader.GetInt32(5);
                                    // Axis range is set again for each channel from the same
                                    // report range, so the last call has the same effect as the
                                    // first.
                                    SetupChartSensorXAxis(reportSensorGraph.chartSensor.PlotArea.XAxis, minTime, maxTime, sampleCount);

                                    Unit TextBoxWidth = Unit.Cm(3);
                                    TextBox rangeMin = CreateTextBox(prevx, prevY, TextBoxWidth, string.Format(TranslationHelper.Translate("Min"), minVal));
                                    // prevx is advanced inside the argument list, so each box
                                    // starts 3.1 cm right of the previous one.
                                    TextBox rangeMax = CreateTextBox(prevx += TextBoxWidth + Unit.Cm(0.1), prevY, TextBoxWidth, string.Format(TranslationHelper.Translate("Max"), maxVal));
                                    TextBox rangeMean = CreateTextBox(prevx += TextBoxWidth + Unit.Cm(0.1), prevY, TextBoxWidth, string.Format(TranslationHelper.Translate("Mean"), meanVal));
                                    reportSensorGraph.detail.Items.Add(rangeMin);
                                    reportSensorGraph.detail.Items.Add(rangeMax);
                                    reportSensorGraph.detail.Items.Add(rangeMean);
                                }

                                // Mean Kinetic Temperature
                                if (sensorDesc.sParameters[i] == TEMPERATURE)
                                {
                                    // Default activation energy over gas constant, in Kelvin, when
                                    // no calibration row exists for this channel.
                                    double DeltaH_Over_R = 10000;
                                    // Where the delta H over rusp sensor/channel value does exist, use that
                                    comm.CommandText = $"SELECT CD.value FROM dbo.calibrationdata CD JOIN dbo.calibrationdescription CDS ON CD.idCalibrationDescription = CDS.idCalibrationDescription WHERE CD.Sensor_sensorSerialNo = {sensorDesc.iSensorDBSN.ToString(System.Globalization.CultureInfo.InvariantCulture)} AND CD.channelNo = {(i + 1).ToString(System.Globalization.CultureInfo.InvariantCulture)} AND CDS.description = 'DeltaH_Over_R';";
                                    // The command is reused on the still-open connection after the
                                    // reader above has been disposed.
                                    object deltaHun = comm.ExecuteScalar();
                                    if (!(deltaHun is null) && !(deltaHun is DBNull))
                                    {
                                        DeltaH_Over_R = (float)deltaHun;
                                    }
                                    // Stored negated so the query can use it directly in exp(-ΔH/R
                                    // / T) and in the outer division.
                                    comm.Parameters.Add("@dDeltaH_Over_R", SqlDbType.Real).Value = -DeltaH_Over_R;
                                    comm.Parameters.Add("@ABSOLUTEZERO", SqlDbType.Real).Value = ABSOLUTEZERO;
                                    comm.Parameters.Add("@iSensorDBSN", SqlDbType.Int).Value = sensorDesc.iSensorDBSN;
                                    // Computes MKT = (ΔH/R) / -ln(mean(exp(-ΔH/(R·T)))) with T in
                                    // Kelvin (Celsius minus -273.15), then converts back to
                                    // Celsius. NULL samples are ignored by AVG.
                                    comm.CommandText = $"SELECT (@dDeltaH_Over_R / LOG(AVG(EXP(@dDeltaH_Over_R / (channel{(i + 1).ToString(System.Globalization.CultureInfo.InvariantCulture)}_Data - @ABSOLUTEZERO))))) + @ABSOLUTEZERO FROM dbo.sensordata WHERE Sensor_sensorSerialNo = @iSensorDBSN  AND captureTime >= '{dtStartString}' AND captureTime <'{dtEndString}';";
                                    deltaHun = comm.ExecuteScalar();
                                    string mktValString = deltaHun is null || deltaHun is DBNull
                                        ? "NA"
                                        : DisplayFormat.Value((float)(double)deltaHun, calcUnits, 1, false);
                                    // Places the MKT box after the mean box, keeping the 3 cm
                                    // width plus 0.1 cm gap.
                                    prevx = prevx + Unit.Cm(3.1);
                                    reportSensorGraph.detail.Items.Add(CreateTextBox(prevx, prevY, Unit.Cm(3),
                                        string.Format(TranslationHelper.Translate("MKT"), mktValString)));
                                }
                                // Closed here so the data query below can reopen the same
                                // connection object.
                                conn.Close();
                            }

                            TimeSpan maxAggTime;
                            // Short ranges plot every non-null sample directly.
                            if (duration < TimeSpan.FromHours(48))
                            {
                                queryCommand = string.Format(DAY_QUERY, (i + 1).ToString(System.Globalization.CultureInfo.InvariantCulture), sensorDesc.iSensorDBSN.ToString(System.Globalization.CultureInfo.InvariantCulture), dtStartString, dtEndString);
                                using (comm = new SqlCommand(queryCommand, conn))
                                {

                                    conn.Open();
                                    using (dataReader = comm.ExecuteReader())
                                    {
                                        while (dataReader.Read())
                                        {
                                            if (!dataReader.IsDBNull(0))
                                            {
                                                // Capture times are stored in UTC and shifted to the
                                                // site zone to match the X axis.
                                                var readTime = TimeZoneInfo.ConvertTimeFromUtc(dataReader.GetDateTime(1), tziSite);
                                                chartSeries.AddItem(new ChartSeriesItem(readTime.ToOADate(), UnitConversion(dataReader.GetFloat(0), calcUnits)));
                                            }
                                        }
                                    }
                                    conn.Close();
                                }
                            }
                            else
                            {
                                // Timeout in seconds for the bucket queries; longer ranges scan
                                // more rows and get 240 or 600.
                                int deafultTimeout = 120;
                                if (duration < TimeSpan.FromDays(14))
                                {
                                    queryCommand = string.Format(WEEK_QUERY, (i + 1).ToString(System.Globalization.CultureInfo.InvariantCulture), sensorDesc.iSensorDBSN.ToString(System.Globalization.CultureInfo.InvariantCulture), dtStartString, dtEndString);
                                    // Offset at which each bucket's minimum is drawn after its
                                    // maximum, e.g. annual 6-hour buckets draw the max at 06:00
                                    // and the min at 09:00.
                                    maxAggTime = TimeSpan.FromMinutes(5);
                                }
                                else if (duration < TimeSpan.FromDays(42))
                                {
                                    queryCommand = string.Format(MONTH_QUERY, (i + 1).ToString(System.Globalization.CultureInfo.InvariantCulture), sensorDesc.iSensorDBSN.ToString(System.Globalization.CultureInfo.InvariantCulture), dtStartString, dtEndString);
                                    maxAggTime = TimeSpan.FromMinutes(15);
                                }
                                else if (duration < TimeSpan.FromDays(180))
                                {
                                    deafultTimeout = 240;
                                    queryCommand = string.Format(QUARTER_QUERY, (i + 1).ToString(System.Globalization.CultureInfo.InvariantCulture), sensorDesc.iSensorDBSN.ToString(System.Globalization.CultureInfo.InvariantCulture), dtStartString, dtEndString);
                                    maxAggTime = TimeSpan.FromHours(1);
                                }
                                else
                                {
                                    deafultTimeout = 600;
                                    queryCommand = string.Format(ANNUAL_QUERY, (i + 1).ToString(System.Globalization.CultureInfo.InvariantCulture), sensorDesc.iSensorDBSN.ToString(System.Globalization.CultureInfo.InvariantCulture), dtStartString, dtEndString);
                                    maxAggTime = TimeSpan.FromHours(3);
                                }
                                using (comm = new SqlCommand(queryCommand, conn))
                                {
                                    conn.Open();
                                    // Set after choosing the query so only the bucket queries get
                                    // the longer timeouts.
                                    comm.CommandTimeout = deafultTimeout;
                                    using (dataReader = comm.ExecuteReader())
                                    {
                                        while (dataReader.Read())
                                        {
                                            if (!dataReader.IsDBNull(0))
                                            {
                                                // Column 2 is the bucket start time; columns 0 and 1
                                                // are max and min.
                                                DateTime dateTime = TimeZoneInfo.ConvertTimeFromUtc(dataReader.GetDateTime(2), tziSite);
                                                chartSeries.AddItem(new ChartSeriesItem(dateTime.ToOADate(), UnitConversion((float)dataReader.GetDouble(0), calcUnits)));
                                                // Two points per bucket give a line that zigzags
                                                // between max and min, showing the range inside each
                                                // bucket.
                                                chartSeries.AddItem(new ChartSeriesItem((dateTime.Add(maxAggTime)).ToOADate(), UnitConversion((float)dataReader.GetDouble(1), calcUnits)));
                                            }
                                        }
                                    }
                                    conn.Close();
                                }
                            }
                        }
                        // Each plotted channel adds 0.3 cm plus 0.2 cm, so the next legend row
                        // begins 0.5 cm lower.
                        prevY += legendShape.Size.Height + Unit.Cm(0.2);
                    }
                }
                Shape backgroundShadowTitle = new Shape();
                // Example: one sensor with two channels gives 0.8 + 0.5 + 0.5 + 0.05 = 1.85 cm.
                prevY += SSVFlag ? Unit.Cm(0.05) : Unit.Cm(0.3);
                // Up to 3.3 cm of legend, the chart shrinks to fit beside it, e.g. 13 - 1.85 =
                // 11.15 cm; larger legends keep a full 13 cm chart and force a page break before
                // the group header.
                if (prevY.Value <= 3.3)
                {
                    reportSensorGraph.Groups.FirstOrDefault().GroupHeader.Height = Unit.Cm(13) - prevY;
                    reportSensorGraph.chartSensor.Height = Unit.Cm(13) - prevY;
                }
                else
                {
                    reportSensorGraph.Groups.FirstOrDefault().GroupHeader.PageBreak = Telerik.Reporting.PageBreak.Before;
                    reportSensorGraph.Groups.FirstOrDefault().GroupHeader.Height = Unit.Cm(13);
                    reportSensorGraph.chartSensor.Height = Unit.Cm(13);
                }

                backgroundShadowTitle.Location = new PointU(Unit.Cm(0), Unit.Cm(0.1));
                // Transparent box with a double border drawn around the whole legend block, as
                // tall as the rows placed.
                backgroundShadowTitle.Size = new SizeU(reportSensorGraph.chartSensor.Width, prevY);
                backgroundShadowTitle.Style.BackgroundColor = backgroundShadowTitle.Style.Color = Color.Transparent;
                backgroundShadowTitle.Style.BorderStyle.Default = BorderType.Double;
                backgroundShadowTitle.Style.BorderWidth.Default = new Unit(1);
                reportSensorGraph.detail.Items.Add(backgroundShadowTitle);
            }
            catch (SqlException ex)
            {
                // Errors are logged and swallowed; the report keeps whatever series and legend
                // items were added before the failure.
                CLogIF.WriteEventLogEntry(ex.Message, System.Diagnostics.EventLogEntryType.Error, 38008);
            }
            catch (Exception ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, System.Diagnostics.EventLogEntryType.Error, 38008);
            }
        }

        /// <summary>
        /// Fixed 0.5 cm high, non-wrapping bordered box; legend rows depend on this height for
        /// their spacing.
        /// </summary>
        private TextBox CreateTextBox(Unit x, Unit y, Unit width, string content)
        {
            TextBox relativeHumidityLimits = new TextBox();
            relativeHumidityLimits.Location = new PointU(x, y);
            relativeHumidityLimits.Size = new SizeU(width, Unit.Cm(0.5));
            relativeHumidityLimits.TextWrap = false;
            relativeHumidityLimits.CanGrow = false;
            relativeHumidityLimits.CanShrink = false;
            relativeHumidityLimits.Style.BorderStyle.Default = BorderType.Solid;
            relativeHumidityLimits.Value = content;
            return relativeHumidityLimits;
        }
    }
}
