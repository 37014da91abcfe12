/*
 * Builds a Telerik chart report for the sensors attached to a report ID and exports it as PDF or
 * RTF. RunReport loads each sensor's parameters and units from the database into SensorDesc
 * objects and adds the key heading. It then calls PlotGraph, which adds one line series, one key
 * row and one min/max/mean row per channel, and collects the labelled extremes into the Extremes
 * field. The report's min/max table is then bound to that Extremes list, so PlotGraph must run
 * before the data source is built. Series colours come from GetPropertyColour, whose UsedColours
 * list lives on the instance and is cleared at the end of a successful run.
 */
using ZALVERO.ReportInterface;
using ZALVERO.SensorDefinitions;
using ServiceLogging;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security;
using Telerik.Reporting;
using Telerik.Reporting.Charting;
using Telerik.Reporting.Charting.Styles;
using Telerik.Reporting.Drawing;
using Telerik.Reporting.Drawing.Shapes;
using Telerik.Reporting.Processing;
using Unit = Telerik.Reporting.Drawing.Unit;

namespace ZALVERO.GovIndSchReport
{
    /// <summary>
    /// Per-run state sits in fields shared by RunReport and PlotGraph. PlotGraph rebuilds the axis
    /// lists and Extremes on every call, while UsedColours carries over until RunReport clears it.
    /// </summary>
    public class CGovIndSchReport : CTelerikReport, IReportInterface
    {
        const float ABSOLUTEZERO = -273.15f;
        protected const string TEMPERATURE = "Temperature";
        /// <summary>
        /// The four aggregate queries share one pattern. {0} is the one-based channel number that
        /// forms the column name, {1} the sensor serial number, and {2} and {3} bound a half-open
        /// time range. Each returns the slice MAX, then the slice MIN, both rounded to one decimal,
        /// then the earliest capture time in the slice with minutes and seconds stripped. Here
        /// slices are six-hour blocks of a day, so a first reading at 07:23:45 gives 07:00:00.
        /// </summary>
        protected const string ANNUAL_QUERY = "SELECT ROUND(MAX(channel{0}_Data), 1),  ROUND(MIN(channel{0}_Data), 1), dateadd(MINUTE, -DATEPART(MINUTE, MIN(captureTime)), dateadd(SECOND, -DATEPART(SECOND, MIN(captureTime)), MIN(captureTime))) as captureTime FROM dbo.sensordata WHERE Sensor_sensorSerialNo = {1} AND captureTime >= '{2}' AND captureTime < '{3}' GROUP BY DATEPART(YEAR, captureTime), DATEPART(MONTH, captureTime),DATEPART(DAY, captureTime), (DATEPART(HOUR, captureTime)/6) ORDER BY captureTime";
        /// <summary>
        /// Same shape as the annual query but with two-hour slices (hour/2), so readings from 08:00
        /// to 09:59 share one row stamped at the hour of their earliest reading.
        /// </summary>
        protected const string QUARTER_QUERY = "SELECT ROUND(MAX(channel{0}_Data), 1),  ROUND(MIN(channel{0}_Data), 1), dateadd(MINUTE, -DATEPART(MINUTE, MIN(captureTime)), dateadd(SECOND, -DATEPART(SECOND, MIN(captureTime)), MIN(captureTime))) as captureTime FROM dbo.sensordata WHERE Sensor_sensorSerialNo = {1} AND captureTime >= '{2}' AND captureTime < '{3}' GROUP BY DATEPART(YEAR, captureTime), DATEPART(MONTH, captureTime),DATEPART(DAY, captureTime), (DATEPART(HOUR, captureTime)/2) ORDER BY captureTime";
        /// <summary>
        /// Uses thirty-minute slices, and the stamp drops the minutes modulo 30: an earliest
        /// reading at 10:47:12 is stamped 10:30:00.
        /// </summary>
        protected const string MONTH_QUERY = "SELECT ROUND(MAX(channel{0}_Data), 1),  ROUND(MIN(channel{0}_Data), 1), dateadd(MINUTE, -(DATEPART(MINUTE, MIN(captureTime)) % 30), dateadd(SECOND, -DATEPART(SECOND, MIN(captureTime)), MIN(captureTime))) as captureTime FROM dbo.sensordata WHERE Sensor_sensorSerialNo = {1} AND captureTime >= '{2}' AND captureTime < '{3}' GROUP BY DATEPART(YEAR, captureTime), DATEPART(MONTH, captureTime), DATEPART(DAY, captureTime), DATEPART(HOUR, captureTime), (DATEPART(MINUTE, captureTime)/30) ORDER BY captureTime";
        /// <summary>
        /// Uses ten-minute slices: an earliest reading at 10:47:12 becomes 10:40:00, since 47 % 10
        /// = 7 minutes are removed.
        /// </summary>
        protected const string WEEK_QUERY = "SELECT ROUND(MAX(channel{0}_Data), 1),  ROUND(MIN(channel{0}_Data), 1), dateadd(MINUTE, -(DATEPART(MINUTE, MIN(captureTime)) % 10), dateadd(SECOND, -DATEPART(SECOND, MIN(captureTime)), MIN(captureTime))) as captureTime FROM dbo.sensordata WHERE Sensor_sensorSerialNo = {1} AND captureTime >= '{2}' AND captureTime < '{3}' GROUP BY DATEPART(YEAR, captureTime), DATEPART(MONTH, captureTime), DATEPART(DAY, captureTime), DATEPART(HOUR, captureTime), (DATEPART(MINUTE, captureTime)/10) ORDER BY captureTime";
        /// <summary>
        /// Returns every raw reading of one channel in the range, oldest first, for short periods
        /// where nothing is aggregated.
        /// </summary>
        protected const string DAY_QUERY = "SELECT channel{0}_Data, captureTime FROM dbo.sensordata WHERE Sensor_sensorSerialNo = {1} AND captureTime >= '{2}' AND captureTime < '{3}' ORDER BY captureTime;";
        /// <summary>
        /// Returns a single row of MIN, MAX and AVG over the whole range. When no readings match,
        /// all three are NULL, which PlotGraph shows as the translated "NA".
        /// </summary>
        protected const string MINMAX_QUERY = "SELECT ROUND(MIN(channel{0}_Data), 1), ROUND(MAX(channel{0}_Data), 1), ROUND(AVG(channel{0}_Data), 1) FROM dbo.sensordata WHERE Sensor_sensorSerialNo = {1} AND captureTime >= '{2}' AND captureTime < '{3}'";

        /// <summary>
        /// Filled in the constructor and used as the fallback palette once a parameter's default
        /// colour is taken. Its order is the order in which reflection returns the Color
        /// properties.
        /// </summary>
        protected List<Color> AllowedColours = new List<Color>();
        /// <summary>
        /// Holds the parameter names already bound to the primary or secondary Y axis. PlotGraph
        /// fills these so that later channels measuring the same parameter reuse the same axis.
        /// </summary>
        protected List<string> PrimAxisProps;
        protected List<string> SecAxisProps;
        /// <summary>
        /// Colours already handed out to series in the current run; GetPropertyColour creates the
        /// list on first use.
        /// </summary>
        protected List<Color> UsedColours;
        /// <summary>
        /// Labelled minimum and maximum points gathered by PlotGraph; RunReport passes this list to
        /// the min/max table's data source.
        /// </summary>
        private List<CExtreme> Extremes;
        /// <summary>
        /// When true, RunReport exports PDF; otherwise it exports RTF.
        /// </summary>
        private readonly bool PDFOutput;

        protected CGovIndSchReport(bool PDFOutput)
        {
            // Reflects over Color's public static colour properties and keeps those whose R+G+B
            // sum is below 670. White sums to 765 and is dropped, while Black sums to 0 and is
            // kept.
            Array.ForEach(typeof(Color).GetProperties(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.DeclaredOnly), info =>
            { 
                Color pc = Color.FromName(info.Name);
                if (pc.B + pc.G + pc.R < 670)
                    //Mostly white colours are left out, as they do not translate into graph legibility
                    AllowedColours.Add(pc);
            });
            this.PDFOutput = PDFOutput;
        }

        protected override void SetTranslationResources(CTranslateHelper translationHelper)
        {
            // Registers the resource set in which TranslationHelper.Translate looks up this
            // report's keys, such as "GraphParameter", "Min" and "DateFormat".
            translationHelper.SetTranslationResource(typeof(CGovIndSchReport), "ZALVERO.GovIndSchReport.GovIndSchReportStrings");
        }

        /// <summary>
        /// For each channel of each sensor, adds a chart series, a key row of a shape and text
        /// boxes, and a min/max/mean row, then sizes the chart area from the number of key rows. It
        /// first reads the period's min, max and mean with MINMAX_QUERY. It then plots either raw
        /// readings (periods under 48 hours) or per-slice max and min pairs, labelling points that
        /// equal the period min or max and recording them in Extremes. SQL and other exceptions are
        /// recorded and rethrown for RunReport to handle.
        /// </summary>
        protected void PlotGraph(List<SensorDesc> SensorDescs, ref ReportGovIndSch report)
        {
            PrimAxisProps = new List<string>();
            SecAxisProps = new List<string>();
            // row is the vertical position of the next key row; it starts 1 cm down and moves 0.5
            // cm per channel.
            Unit row = Unit.Cm(1);
            double max, min;
            // iSensor feeds the label spacing in ChanLabelOffset. It is incremented before it is
            // used, so the first sensor gets 2.
            int iOffset, iSensor = 1;
            TimeSpan tsReportPeriod = dtEnd - dtStart;
            Extremes = new List<CExtreme>();
            string sQuery, sStart, sEnd;
            try
            {
                // Periods under 48 hours use exact second-precision bounds and time-of-day axis
                // labels. Longer periods use the floored bounds from SQLDateFlooredStart and
                // SQLDateFlooredEnd and date axis labels.
                if (tsReportPeriod < TimeSpan.FromHours(48))
                {
                    //Minute data report                    
                    report.chartSensor.PlotArea.XAxis.Appearance.ValueFormat = ChartValueFormat.ShortTime;
                    // The invariant yyyy-MM-ddTHH:mm:ss form is the ISO 8601 layout, which SQL
                    // Server reads the same way whatever the machine's culture.
                    sStart = dtStart.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
                    sEnd = dtEnd.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
                }
                else
                {
                    //DailyReport
                    report.chartSensor.PlotArea.XAxis.Appearance.ValueFormat = ChartValueFormat.ShortDate;
                    sStart = SQLDateFlooredStart;
                    sEnd = SQLDateFlooredEnd;
                }
                foreach (SensorDesc sensorDesc in SensorDescs)
                {
                    iSensor++;
                    for (int i = 0; i < sensorDesc.eChanTypes.Length; i++) //foreach channel
                    {
                        // Series names join the sensor name and the zero-based channel index, so
                        // two channels of one sensor get distinct names.
                        ChartSeries chartSeries = new ChartSeries(sensorDesc.sName + i.ToString(CultureInfo.InvariantCulture), ChartSeriesType.Line);
                        chartSeries.Appearance.LegendDisplayMode = ChartSeriesLegendDisplayMode.Nothing;
                        chartSeries.Appearance.ShowLabels = true;
                        chartSeries.Appearance.ShowLabelConnectors = true;
                        chartSeries.Appearance.LineSeriesAppearance.Width = 0.75F;
                        // The colour goes through the shared UsedColours bookkeeping, so the same
                        // parameter on a second sensor gets a different shade.
                        chartSeries.Appearance.LineSeriesAppearance.Color = GetPropertyColour(sensorDesc.sParameters[i]);
                        // A parameter already on an axis reuses that axis. A new parameter goes to
                        // the secondary axis only when the primary already holds more parameters;
                        // otherwise it goes to the primary. For example, new parameters
                        // Temperature, Humidity and Light go primary, secondary, primary, and each
                        // appends its label text to its axis.
                        if (PrimAxisProps.Contains(sensorDesc.sParameters[i]))
                            chartSeries.YAxisType = ChartYAxisType.Primary;
                        else if (SecAxisProps.Contains(sensorDesc.sParameters[i]))
                            chartSeries.YAxisType = ChartYAxisType.Secondary;
                        else if (PrimAxisProps.Count > SecAxisProps.Count)
                        {
                            SecAxisProps.Add(sensorDesc.sParameters[i]);
                            chartSeries.YAxisType = ChartYAxisType.Secondary;
                            report.chartSensor.PlotArea.YAxis2.Visible = ChartAxisVisibility.True;
                            report.chartSensor.PlotArea.YAxis2.AxisLabel.TextBlock.Text += string.Format(TranslationHelper.Translate("GraphParameter"), TranslationHelper.Translate(sensorDesc.sParameters[i].Replace(' ', '_')), sensorDesc.sUnits[i]);
                            report.chartSensor.PlotArea.YAxis2.AxisLabel.Visible = true;
                            report.chartSensor.PlotArea.YAxis2.AutoScale = false;
                            // The axis range is fixed from zero to AxisMax in ten steps; for
                            // example, Light gives 0 to 500 in steps of 50. An unknown parameter
                            // gives NaN for both the maximum and the step.
                            report.chartSensor.PlotArea.YAxis2.MaxValue = AxisMax(sensorDesc.sParameters[i]);
                            report.chartSensor.PlotArea.YAxis2.MinValue = 0;
                            report.chartSensor.PlotArea.YAxis2.Step = report.chartSensor.PlotArea.YAxis2.MaxValue / 10;
                        }
                        else
                        {
                            PrimAxisProps.Add(sensorDesc.sParameters[i]);
                            chartSeries.YAxisType = ChartYAxisType.Primary;
                            report.chartSensor.PlotArea.YAxis.Visible = ChartAxisVisibility.True;
                            report.chartSensor.PlotArea.YAxis.AxisLabel.TextBlock.Text += string.Format(TranslationHelper.Translate("GraphParameter"), TranslationHelper.Translate(sensorDesc.sParameters[i].Replace(' ', '_')), sensorDesc.sUnits[i]);
                            report.chartSensor.PlotArea.YAxis.AxisLabel.Visible = true;
                            report.chartSensor.PlotArea.YAxis.AutoScale = false;
                            report.chartSensor.PlotArea.YAxis.MaxValue = AxisMax(sensorDesc.sParameters[i]);
                            report.chartSensor.PlotArea.YAxis.MinValue = 0;
                            report.chartSensor.PlotArea.YAxis.Step = report.chartSensor.PlotArea.YAxis.MaxValue / 10;
                        }
                        report.chartSensor.Series.Add(chartSeries);
                        //Create the Legend Keys
                        Shape shpKey = new Shape();
                        // The legend key is a 0.3 cm four-sided shape filled with the series
                        // colour and drawn with a zero-width border.
                        shpKey.ShapeType = new PolygonShape(4, 45, 0);
                        shpKey.Size = new SizeU(Unit.Cm(0.3), Unit.Cm(0.3));
                        shpKey.Style.BackgroundColor = chartSeries.Appearance.LineSeriesAppearance.Color;
                        shpKey.Style.BorderStyle.Default = BorderType.Solid;
                        shpKey.Style.BorderWidth.Default = Unit.Cm(0);
                        shpKey.Location = new PointU(Unit.Cm(1.3), row);

                        report.detail.Items.Add(shpKey);
                        TextBox tbSensorName = new TextBox();
                        TextBox tbParameter = new TextBox();
                        tbSensorName.Size = new SizeU(Unit.Cm(8), Unit.Cm(0.5));
                        // Key row columns run left to right with 0.1 cm gaps. The key sits at 1.3
                        // cm, the sensor name at 1.7 cm (8 cm wide) and the parameter at 9.8 cm (4
                        // cm wide), followed by min, max and mean at 13.9, 16.3 and 18.7 cm.
                        tbSensorName.Location = new PointU(shpKey.Location.X + shpKey.Size.Width + Unit.Cm(0.1), row);
                        tbSensorName.Style.BorderStyle.Default = BorderType.Solid;
                        tbSensorName.Value = string.Format(TranslationHelper.Translate("AxisSensor"), sensorDesc.sName);
                        tbParameter.Size = new SizeU(Unit.Cm(4), Unit.Cm(0.5));
                        tbParameter.Location = new PointU(tbSensorName.Location.X + tbSensorName.Size.Width + Unit.Cm(0.1), row);
                        tbParameter.Style.BorderStyle.Default = BorderType.Solid;
                        tbParameter.Value = string.Format(TranslationHelper.Translate("AxisParam"), TranslationHelper.Translate(sensorDesc.sParameters[i].Replace(' ', '_')), sensorDesc.sUnits[i]);
                        report.detail.Items.Add(tbSensorName);
                        report.detail.Items.Add(tbParameter);

                        // Gets the label distance for this parameter and sensor position, so that
                        // extreme labels of different series sit at different distances from their
                        // lines.
                        iOffset = ChanLabelOffset(sensorDesc.sParameters[i], iSensor);

                        // One connection serves every query for this channel; it is opened and
                        // closed around each command in turn.
                        using (SqlConnection SqlCon = new SqlConnection(dbConnection))
                        {
                            #region Min/Max/Average Table
                            // Channel index i maps to column channel{i+1}_Data, so index 0 reads
                            // channel1_Data.
                            sQuery = string.Format(MINMAX_QUERY,
                            (i + 1).ToString(CultureInfo.InvariantCulture),
                            sensorDesc.iSensorDBSN.ToString(CultureInfo.InvariantCulture),
                            sStart,
                            sEnd);
                            using (SqlCommand SqlCom = new SqlCommand(sQuery, SqlCon))
                            {
                                // The timeout, in seconds, grows by one for each day of the
                                // period: a 30-day report waits 150 seconds.
                                SqlCom.CommandTimeout = (int)(dtEnd - dtStart).TotalDays + 120;
                                Unit Offset = tbParameter.Location.X + tbParameter.Size.Width + Unit.Cm(0.1); //Keeps extra columns inline
                                SqlCon.Open();
                                using (SqlDataReader dtReader = SqlCom.ExecuteReader())
                                {
                                    // The aggregate query always returns exactly one row, so a
                                    // single Read is enough. NULL columns mean there were no
                                    // readings in the range.
                                    dtReader.Read();
                                    string sMin = dtReader.IsDBNull(0) ? TranslationHelper.Translate("NA") : dtReader.GetDouble(0).ToString("f1");
                                    string sMax = dtReader.IsDBNull(1) ? TranslationHelper.Translate("NA") : dtReader.GetDouble(1).ToString("f1");
                                    string sMean = dtReader.IsDBNull(2) ? TranslationHelper.Translate("NA") : dtReader.GetDouble(2).ToString("f1");
                                    // min is NaN for parameters where UseMin is false (Light and
                                    // UV), and NaN never equals a reading, so those series get no
                                    // minimum labels. max is NaN only when there is no data.
                                    min = UseMin(sensorDesc.sParameters[i]) ? dtReader.IsDBNull(0) ? double.NaN : dtReader.GetDouble(0) : double.NaN;
                                    max = dtReader.IsDBNull(1) ? double.NaN : dtReader.GetDouble(1);
                                    TextBox tbMin = new TextBox();
                                    TextBox tbMax = new TextBox();
                                    TextBox tbMean = new TextBox();
                                    tbMin.Size = new SizeU(Unit.Cm(2.3), Unit.Cm(0.5));
                                    tbMin.Location = new PointU(Offset, row);
                                    tbMin.Style.BorderStyle.Default = BorderType.Solid;
                                    tbMin.Value = string.Format(TranslationHelper.Translate("Min"), sMin);
                                    Offset += tbMin.Size.Width + Unit.Cm(0.1);
                                    tbMax.Size = new SizeU(Unit.Cm(2.3), Unit.Cm(0.5));
                                    tbMax.Location = new PointU(Offset, row);
                                    tbMax.Style.BorderStyle.Default = BorderType.Solid;
                                    tbMax.Value = string.Format(TranslationHelper.Translate("Max"), sMax);
                                    Offset += tbMax.Size.Width + Unit.Cm(0.1);
                                    tbMean.Size = new SizeU(Unit.Cm(2.3), Unit.Cm(0.5));
                                    tbMean.Location = new PointU(Offset, row);
                                    tbMean.Style.BorderStyle.Default = BorderType.Solid;
                                    tbMean.Value = string.Format(TranslationHelper.Translate("Mean"), sMean);
                                    Offset += tbMax.Size.Width + Unit.Cm(0.1);
                                    report.detail.Items.Add(tbMin);
                                    report.detail.Items.Add(tbMax);
                                    report.detail.Items.Add(tbMean);
                                }

                                // Closing here lets the same connection be opened again for the
                                // readings query below.
                                SqlCon.Close();
                            }
                            #endregion
                            // These hold the time before which another min or max label is
                            // suppressed; starting at MinValue lets the first match be labelled.
                            DateTime dtMaxLabel = DateTime.MinValue;
                            DateTime dtMinLabel = DateTime.MinValue;
                            if (tsReportPeriod < TimeSpan.FromHours(48))
                            {
                                //Daily minute data
                                sQuery = string.Format(DAY_QUERY,
                                (i + 1).ToString(CultureInfo.InvariantCulture),
                                sensorDesc.iSensorDBSN.ToString(CultureInfo.InvariantCulture),
                                sStart,
                                sEnd);
                                using (SqlCommand SqlCom = new SqlCommand(sQuery, SqlCon))
                                {
                                    SqlCon.Open();
                                    using (SqlDataReader dtReader = SqlCom.ExecuteReader())
                                    {
                                        while (dtReader.Read())
                                        {
                                            if (!dtReader.IsDBNull(0))
                                            {
                                                // Stored capture times are converted from UTC to the
                                                // site's time zone before plotting; X values are OLE
                                                // Automation dates.
                                                DateTime dtReading = TimeZoneInfo.ConvertTimeFromUtc(dtReader.GetDateTime(1), tziSite);
                                                // Rounding to one decimal, away from zero, lets raw
                                                // readings compare equal to the one-decimal min and
                                                // max from the aggregate query.
                                                double dValue = Math.Round(dtReader.GetFloat(0), 1, MidpointRounding.AwayFromZero);
                                                chartSeries.AddItem(new ChartSeriesItem(dtReading.ToOADate(), dValue));
                                                SeriesItemLabel lbl = chartSeries.Items.Last().Label;
                                                // A reading equal to the period minimum is labelled
                                                // only if it comes after dtMinLabel. Each label
                                                // pushes dtMinLabel 30 minutes on, so a flat run of
                                                // identical minimum readings gets one label per half
                                                // hour. The minimum test comes first, so in a series
                                                // whose min equals its max, points are labelled as
                                                // minima.
                                                if (dValue == min && dtMinLabel < dtReading)
                                                {//Label as minimum
                                                    lbl.TextBlock.Text = min.ToString("f1");
                                                    lbl.TextBlock.Appearance.TextProperties.Color = GetLabelColour(sensorDesc.sParameters[i], false);
                                                    lbl.Appearance.LabelConnectorStyle.Color = Color.Black;
                                                    lbl.Appearance.LabelConnectorStyle.StartCap = LineCap.Flat;
                                                    lbl.Appearance.Distance = iOffset;
                                                    CExtreme extreme = CreateExtreme(lbl.TextBlock.Appearance.TextProperties.Color, sensorDesc, i, min, dtReading);
                                                    extreme.Value = string.Format(TranslationHelper.Translate("Min"), min.ToString("f1"));
                                                    Extremes.Add(extreme);
                                                    dtMinLabel = dtReading.AddMinutes(30);
                                                }
                                                else if (dValue == max && dtMaxLabel < dtReading)
                                                {//Label as maximum                                            
                                                    lbl.TextBlock.Text = max.ToString("f1");
                                                    lbl.TextBlock.Appearance.TextProperties.Color = GetLabelColour(sensorDesc.sParameters[i], true);
                                                    lbl.Appearance.LabelConnectorStyle.Color = Color.Black;
                                                    lbl.Appearance.LabelConnectorStyle.EndCap = LineCap.Flat;
                                                    lbl.Appearance.Distance = iOffset;
                                                    CExtreme extreme = CreateExtreme(lbl.TextBlock.Appearance.TextProperties.Color, sensorDesc, i, max, dtReading);
                                                    extreme.Value = string.Format(TranslationHelper.Translate("Max"), max.ToString("f1"));
                                                    Extremes.Add(extreme);
                                                    dtMaxLabel = dtReading.AddMinutes(30);
                                                }
                                                else
                                                    lbl.Visible = false;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                //Mins maxs for averages
                                int iCommandTimeout = 120;
                                TimeSpan tsOffset;
                                // Slice size follows the period length. Under 14 days uses
                                // ten-minute slices and under 42 days thirty-minute slices. Under
                                // 180 days uses two-hour slices with a 240-second timeout;
                                // anything longer uses six-hour slices with 600 seconds. tsOffset
                                // is half a slice, for example 1 hour for two-hour slices.
                                if (tsReportPeriod < TimeSpan.FromDays(14))
                                {
                                    sQuery = string.Format(WEEK_QUERY,
                                    (i + 1).ToString(CultureInfo.InvariantCulture),
                                    sensorDesc.iSensorDBSN.ToString(CultureInfo.InvariantCulture),
                                    sStart,
                                    sEnd);
                                    tsOffset = TimeSpan.FromMinutes(5);
                                }
                                else if (tsReportPeriod < TimeSpan.FromDays(42))
                                {
                                    sQuery = string.Format(MONTH_QUERY,
                                    (i + 1).ToString(CultureInfo.InvariantCulture),
                                    sensorDesc.iSensorDBSN.ToString(CultureInfo.InvariantCulture),
                                    sStart,
                                    sEnd);
                                    tsOffset = TimeSpan.FromMinutes(15);
                                }
                                else if (tsReportPeriod < TimeSpan.FromDays(180))
                                {
                                    iCommandTimeout = 240;
                                    sQuery = string.Format(QUARTER_QUERY,
                                    (i + 1).ToString(CultureInfo.InvariantCulture),
                                    sensorDesc.iSensorDBSN.ToString(CultureInfo.InvariantCulture),
                                    sStart,
                                    sEnd);
                                    tsOffset = TimeSpan.FromHours(1);
                                }
                                else
                                {
                                    iCommandTimeout = 600;
                                    sQuery = string.Format(ANNUAL_QUERY,
                                    (i + 1).ToString(CultureInfo.InvariantCulture),
                                    sensorDesc.iSensorDBSN.ToString(CultureInfo.InvariantCulture),
                                    sStart,
                                    sEnd);
                                    tsOffset = TimeSpan.FromHours(3);
                                }
                                using (SqlCommand SqlCom = new SqlCommand(sQuery, SqlCon))
                                {
                                    SqlCon.Open();
                                    SqlCom.CommandTimeout = iCommandTimeout;
                                    using (SqlDataReader dtReader = SqlCom.ExecuteReader())
                                    {
                                        while (dtReader.Read())
                                        {
                                            if (!dtReader.IsDBNull(0))
                                            {
                                                // Column 2 is the slice stamp in UTC, shown here in
                                                // site time.
                                                DateTime dtReading = TimeZoneInfo.ConvertTimeFromUtc(dtReader.GetDateTime(2), tziSite);
                                                // Column 1 of the aggregate queries is the slice MIN
                                                // and column 0 the slice MAX, so dMag holds the
                                                // minimum and dMin the maximum.
                                                double dMag = dtReader.GetDouble(1);
                                                double dMin = dtReader.GetDouble(0);
                                                // Each slice adds two points: the maximum at the
                                                // slice stamp and the minimum half a slice later,
                                                // giving a zigzag that shows the slice's range.
                                                // lblMax and lblMin are the labels of these two
                                                // points.
                                                chartSeries.AddItem(new ChartSeriesItem(dtReading.ToOADate(), dMin));
                                                SeriesItemLabel lblMax = chartSeries.Items.Last().Label;
                                                chartSeries.AddItem(new ChartSeriesItem(dtReading.Add(tsOffset).ToOADate(), dMag));
                                                SeriesItemLabel lblMin = chartSeries.Items.Last().Label;
                                                // A slice minimum equal to the period minimum labels
                                                // the second point and hides the first. The
                                                // suppression window here is 90 minutes.
                                                if (dMag == min && dtMinLabel < dtReading)
                                                { // Write Minimum
                                                    lblMin.TextBlock.Text = min.ToString("f1");
                                                    lblMin.TextBlock.Appearance.TextProperties.Color = GetLabelColour(sensorDesc.sParameters[i], false);
                                                    lblMin.Appearance.LabelConnectorStyle.Color = Color.Black;
                                                    lblMin.Appearance.LabelConnectorStyle.StartCap = LineCap.Flat;
                                                    lblMin.Appearance.Distance = iOffset;
                                                    lblMax.Visible = false;
                                                    // The search for the exact time spans the whole
                                                    // slice (twice tsOffset), starting at the stamp read
                                                    // straight from the reader, because stored times are
                                                    // UTC. For example, a 10:00 stamp with two-hour
                                                    // slices searches 10:00 to 12:00.
                                                    CExtreme extreme = CreateExtreme(dbConnection, lblMin.TextBlock.Appearance.TextProperties.Color, sensorDesc, i, min, dtReader.GetDateTime(2), tsOffset + tsOffset);
                                                    extreme.Value = string.Format(TranslationHelper.Translate("Min"), min.ToString("f1"));
                                                    Extremes.Add(extreme);
                                                    dtMinLabel = dtReading.AddMinutes(90);
                                                }
                                                else if (dMin == max && dtMaxLabel < dtReading)
                                                { //Writing maximum only if it does not match minimum
                                                    lblMax.TextBlock.Text = max.ToString("f1");
                                                    lblMax.TextBlock.Appearance.TextProperties.Color = GetLabelColour(sensorDesc.sParameters[i], true);
                                                    lblMax.Appearance.LabelConnectorStyle.Color = Color.Black;
                                                    lblMax.Appearance.LabelConnectorStyle.EndCap = LineCap.Flat;
                                                    lblMax.Appearance.Distance = iOffset;
                                                    lblMin.Visible = false;
                                                    CExtreme extreme = CreateExtreme(dbConnection, lblMax.TextBlock.Appearance.TextProperties.Color, sensorDesc, i, max, dtReader.GetDateTime(2), tsOffset + tsOffset);
                                                    extreme.Value = string.Format(TranslationHelper.Translate("Max"), max.ToString("f1"));
                                                    Extremes.Add(extreme);
                                                    dtMaxLabel = dtReading.AddMinutes(90);
                                                }
                                                else
                                                    lblMax.Visible = lblMin.Visible = false;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Each channel adds 0.5 cm: the 0.3 cm key height plus 0.2 cm of spacing.
                        row = row + shpKey.Size.Height + Unit.Cm(0.2);//Height of labels, spaces and chart
                    }
                }

                #region Strechable Area behind Main Chart             
                // With a single sensor only 0.05 cm is added below the key rows; otherwise 0.3 cm
                // is added.
                bool bNoKey = SensorDescs.Count < 2;
                Shape shpChartBackground = new Shape();
                row = row + (bNoKey ? Unit.Cm(0.05) : Unit.Cm(0.3));
                // The chart and group header share 13 cm with the key. For example, two channels
                // from two sensors give row 1 + 2 × 0.5 + 0.3 = 2.3 cm, leaving a 10.7 cm chart.
                // Past 3.3 cm (five channels reach 3.8 cm), the chart keeps the full 13 cm and the
                // header is followed by a page break.
                if (row.Value <= 3.3)
                {//5Columns, SensorNames, Colours, Parameters, up to 7 rows
                    report.Groups.FirstOrDefault().GroupHeader.Height = Unit.Cm(13) - row;
                    report.chartSensor.Height = Unit.Cm(13) - row;
                }
                else
                {
                    report.Groups.FirstOrDefault().GroupHeader.PageBreak = PageBreak.After;
                    report.Groups.FirstOrDefault().GroupHeader.Height = Unit.Cm(13);
                    report.chartSensor.Height = Unit.Cm(13);
                }
                shpChartBackground.Location = new PointU(Unit.Cm(0), Unit.Cm(0.1));
                // The framed area spans the chart width and reaches down to the final row value,
                // covering the key rows.
                shpChartBackground.Size = new SizeU(report.chartSensor.Width, row);
                shpChartBackground.Style.BackgroundColor = shpChartBackground.Style.Color = Color.Transparent;
                shpChartBackground.Style.BorderStyle.Default = BorderType.Double;
                shpChartBackground.Style.BorderWidth.Default = new Unit(1);
                report.detail.Items.Add(shpChartBackground);
                #endregion
                report.detail.Style.Padding.Bottom = Unit.Cm(0.6);
            }
            catch (SqlException ex)
            {
                // Both handlers record the message with id 6518 and rethrow, so RunReport's catch
                // blocks decide the outcome.
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 6518);
                throw;
            }
            catch (Exception ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 6518);
                throw;
            }
        }

        /// <summary>
        /// Returns the parameter's default colour if it is unused, otherwise the first unused
        /// colour from AllowedColours, and records the choice. For example, the first Temperature
        /// gets OrangeRed and the second gets Maroon, because the default changes once OrangeRed is
        /// taken. A third gets the first unused allowed colour. If every allowed colour is taken,
        /// the default is returned again without being recorded.
        /// </summary>
        protected Color GetPropertyColour(string sProperty)
        {
            // GetDefaultPropertyColour reads UsedColours, so the list must exist before that call.
            if (UsedColours == null)
                UsedColours = new List<Color>();
            Color sDefault = GetDefaultPropertyColour(sProperty);
            if (UsedColours.Contains(sDefault))
            {
                foreach (Color c in AllowedColours)
                {
                    if (!UsedColours.Contains(c))
                    {
                        UsedColours.Add(c);
                        return c;
                    }
                }
            }
            else
            {
                UsedColours.Add(sDefault);
                return sDefault;
            }
            return GetDefaultPropertyColour(sProperty);//All else fails revert to default
        }

        /// <summary>
        /// Picks the main colour for a parameter, or a second shade once the main one is in
        /// UsedColours. Unknown parameters are logged and get Brown. UsedColours must be non-null
        /// when this is called.
        /// </summary>
        protected Color GetDefaultPropertyColour(string sProperty)
        {
            switch (sProperty)
            {
                case TEMPERATURE:
                    if (!UsedColours.Contains(Color.OrangeRed))
                        return Color.OrangeRed;
                    else
                        return Color.Maroon;//Brown is too close to orange red                    
                case "Humidity":
                case "Absolute Humidity":
                    if (!UsedColours.Contains(Color.Blue))
                        return Color.Blue;
                    else
                        return Color.MidnightBlue;
                case "Light":
                    if (!UsedColours.Contains(Color.Yellow))
                        return Color.Yellow;
                    else
                        return Color.PaleGoldenrod;
                case "UV":
                    if (!UsedColours.Contains(Color.Violet))
                        return Color.Violet;
                    else
                        return Color.DarkViolet;
                default:
                    CLogIF.WriteEventLogEntry("Unexpected Sensor Property: " + sProperty, EventLogEntryType.Error, 6506);
                    return Color.Brown;
            }
        }

        /// <summary>
        /// Returns the fixed upper bound of the Y axis for each parameter; unknown parameters are
        /// logged and yield NaN.
        /// </summary>
        private double AxisMax(string sProperty)
        {
            switch (sProperty)
            {
                case TEMPERATURE:
                    return 100; //Fahrenheit is close enough and can always exceed this range                   
                case "Humidity":
                case "Absolute Humidity":
                    return 100;
                case "Light":
                    return 500;
                case "UV":
                    return 250;
                default:
                    CLogIF.WriteEventLogEntry("Unexpected Sensor Property: " + sProperty, EventLogEntryType.Error, 6507);
                    return double.NaN;
            }
        }

        /// <summary>
        /// Label distance grows with the sensor position, and its sign depends on the parameter.
        /// With iSensor 2, Temperature gives -45, Humidity 15, Light 20 and UV -60. Unknown
        /// parameters are logged and use the Humidity formula.
        /// </summary>
        private int ChanLabelOffset(string sProperty, int iSensor)
        {
            switch (sProperty)
            {
                case TEMPERATURE:
                    return -15 * iSensor - 15;
                case "Humidity":
                case "Absolute Humidity":
                    return 15 * iSensor - 15;
                case "Light":
                    return 20 * iSensor - 20;
                case "UV":
                    return -20 * iSensor - 20; ;
                default:
                    CLogIF.WriteEventLogEntry("Unexpected Sensor Property: " + sProperty, EventLogEntryType.Error, 6507);
                    return 15 * iSensor - 15;
            }
        }

        /// <summary>
        /// Builds a table entry for an extreme found in an aggregated slice. It looks up the first
        /// raw capture time in [dtSlice, dtSlice + tsSlice) whose value, rounded to one decimal,
        /// equals dValue, and stores that time in site time as the entry's date. dtSlice must be in
        /// the stored UTC time. A SqlException is logged with id 6508, and the entry is then
        /// returned without a date.
        /// </summary>
        private CExtreme CreateExtreme(string sDBConnection, Color colour, SensorDesc sensorDesc, int iIndex, double dValue, DateTime dtSlice, TimeSpan tsSlice)
        {
            CExtreme extreme = new CExtreme();
            extreme.Colour = colour.Name;
            extreme.Parameter = string.Format(
                TranslationHelper.Translate("AxisParam"),
                TranslationHelper.Translate(sensorDesc.sParameters[iIndex].Replace(' ', '_')),
                sensorDesc.sUnits[iIndex]);
            extreme.Sensor = sensorDesc.sName;
            try
            {
                using (SqlConnection sqlConnection = new SqlConnection(sDBConnection))
                {
                    using (SqlCommand sqlCommand = new SqlCommand(
                              "SELECT TOP 1 captureTime FROM dbo.sensordata " +
                              "WHERE Sensor_sensorSerialNo = " + sensorDesc.iSensorDBSN.ToString(CultureInfo.InvariantCulture) + " " +
                              "AND captureTime >= '" + dtSlice.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "' " +
                              "AND captureTime < '" + dtSlice.Add(tsSlice).ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "' " +
                              "AND  ROUND(channel" + (iIndex + 1).ToString(CultureInfo.InvariantCulture) + "_Data, 1) =  " + dValue.ToString("f1", CultureInfo.InvariantCulture) + " " +
                              "ORDER BY captureTime;", sqlConnection)
                        )
                    {
                        sqlConnection.Open();
                        // If no row matches, ExecuteScalar returns null and the cast throws
                        // NullReferenceException. That is not a SqlException, so it passes to
                        // PlotGraph's general handler.
                        extreme.Date = TimeZoneInfo.ConvertTimeFromUtc((DateTime)sqlCommand.ExecuteScalar(), tziSite).ToString(TranslationHelper.Translate("DateFormat"));
                    }
                }
            }
            catch (SqlException ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 6508);
            }
            return extreme;
        }

        /// <summary>
        /// In this raw-reading variant the reading's own site-time stamp is already exact, so no
        /// query is needed.
        /// </summary>
        private CExtreme CreateExtreme(Color colour, SensorDesc sensorDesc, int iIndex, double dValue, DateTime dt)
        {
            CExtreme extreme = new CExtreme();
            extreme.Colour = colour.Name;
            extreme.Parameter = string.Format(
                TranslationHelper.Translate("AxisParam"),
                TranslationHelper.Translate(sensorDesc.sParameters[iIndex].Replace(' ', '_')),
                sensorDesc.sUnits[iIndex]);
            extreme.Sensor = sensorDesc.sName;
            extreme.Date = dt.ToString(TranslationHelper.Translate("DateFormat"));
            return extreme;
        }

        /// <summary>
        /// Sets the text colour of extreme labels. Maxima and minima differ for Temperature and the
        /// humidity parameters; Light, UV and unknown parameters use black.
        /// </summary>
        private Color GetLabelColour(string sProperty, bool bMaxVal)
        {
            switch (sProperty)
            {
                case TEMPERATURE:
                    return bMaxVal ? Color.Red : Color.MidnightBlue;
                case "Humidity":
                case "Absolute Humidity":
                    return bMaxVal ? Color.Green : Color.Brown;
                case "Light":
                case "UV":
                    return Color.Black;
                default:
                    CLogIF.WriteEventLogEntry("Unexpected Sensor Property: " + sProperty, EventLogEntryType.Error, 6509);
                    return Color.Black;
            }
        }

        /// <summary>
        /// Decides whether the period minimum is labelled: false for Light and UV, and true for the
        /// rest, including unknown parameters, which are also logged.
        /// </summary>
        private bool UseMin(string sProperty)
        {
            switch (sProperty)
            {
                case TEMPERATURE:
                case "Humidity":
                case "Absolute Humidity":
                    return true;
                case "Light":
                case "UV":
                    return false;
                default:
                    CLogIF.WriteEventLogEntry("Unexpected Sensor Property: " + sProperty, EventLogEntryType.Error, 6510);
                    return true;
            }
        }

        /// <summary>
        /// Runs the whole report for iReportID. After the base checks and Initialise, it fills the
        /// header text, loads the SensorDesc entries, plots the chart, binds the extremes table and
        /// exports, then emails and saves the result. It returns true only when the export was
        /// emailed or saved; every exception is logged with id 6505 and turned into false.
        /// </summary>
        public override bool RunReport(string sDBConnection, int iReportID)
        {
            if (!base.RunReport(sDBConnection, iReportID))
                return false;
            bool Emailed;
            RenderingResult rrResult;
            List<SensorDesc> sensorDescs = new List<SensorDesc>();
            try
            {
                Initialise(sDBConnection, iReportID, TranslationHelper.Translate("HDTitle"));
                // Periods longer than 356 days are clipped to one calendar year from dtStart: 1
                // March to 20 April of the next year becomes 1 March to 1 March.
                if (dtEnd - dtStart > TimeSpan.FromDays(356))
                    dtEnd = dtStart.AddYears(1);
                ReportGovIndSch report = new ReportGovIndSch(FontHelper.GetSupportedFont(TranslationHelper.Language));

                report.TextBoxTitle.Value = sReportName;
                //Logos
                report.pictureBoxLogo.Value = IsCustomerLogoExisting ? CustomerLogo : ReportLogo;//First image is customer, second is Reporteye
                report.pictureBoxFooterLogo.Value = ReportFooterLogo;
                report.textBoxWebSite.Value = Website;
                // Stored bounds are in UTC; header dates are shown in the site's time zone with
                // month names from the current culture.
                DateTime dtLocalStart = TimeZoneInfo.ConvertTimeFromUtc(dtStart, tziSite);
                DateTime dtLocalEnd = TimeZoneInfo.ConvertTimeFromUtc(dtEnd, tziSite);
                report.textBoxDate.Value = string.Format(
                    TranslationHelper.Translate("HDReportDate"),
                    TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, tziSite).ToString("dd MMMM yyyy"));
                report.textBoxRepPeriod.Value = string.Format(
                    TranslationHelper.Translate("HDReportPeriod"),
                    dtLocalStart.ToString("dd MMMM yyyy"),
                    dtLocalEnd.ToString("dd MMMM yyyy"));
                report.textBoxSite.Value = string.Format(
                    TranslationHelper.Translate("HDSite"),
                    sSite);

                // A second connection is needed because the sensor reader on SqlCon stays open
                // while the units query runs for each row. A connection without multiple active
                // result sets allows only one open reader.
                using (SqlConnection SqlCon = new SqlConnection(sDBConnection))
                using (SqlConnection SqlCon2 = new SqlConnection(sDBConnection))
                using (SqlCommand SqlCom2 = new SqlCommand(string.Empty, SqlCon2))
                {
                    ZALVERO.SensorDefinitions.SensorDefs sensorDefinitions = new ZALVERO.SensorDefinitions.SensorDefs();
                    using (SqlCommand SqlCom = new SqlCommand(
                        "SELECT SN.sensorSerialNo, SN.sensorName, SN.idSensorType " +
                        "FROM dbo.sensor SN JOIN dbo.reportSettings RS ON SN.sensorSerialNo = RS.sensorSerialNo " +
                        "WHERE RS.idReport = " + iReportID.ToString(CultureInfo.InvariantCulture) + DataAccess.ReportOrderArguments(dbConnection, iReportID),
                        SqlCon))
                    {
                        SqlCon.Open();
                        using (SqlDataReader dtReader = SqlCom.ExecuteReader())
                        {
                            while (dtReader.Read())
                            {
                                SensorDesc sensorDesc = new SensorDesc();
                                sensorDesc.iSensorDBSN = dtReader.GetInt32(0);
                                sensorDesc.sName = dtReader.GetString(1);
                                sensorDesc.iTypeCode = dtReader.GetInt32(2);
                                // The sensor definition for the type code fixes the number of
                                // output channels, and so the length of all three per-channel
                                // arrays.
                                sensorDesc.eChanTypes = new ChannelType[sensorDefinitions[sensorDesc.iTypeCode].iNumberOfOutputChannels];
                                sensorDesc.sParameters = new string[sensorDefinitions[sensorDesc.iTypeCode].iNumberOfOutputChannels];
                                sensorDesc.sUnits = new string[sensorDefinitions[sensorDesc.iTypeCode].iNumberOfOutputChannels];
                                foreach (Channel channel in sensorDefinitions[sensorDesc.iTypeCode].Values.Where(x => x.sensorChannelNo > 0 && !x.Compensation && !x.controlChannel))
                                {//Exclude compensation channels (which are stored as 0) and channels which are not implemented
                                    sensorDesc.eChanTypes[channel.OutChannelIndex] = channel.type;
                                }
                                // A channel with its own 'Units' calibration entry uses its
                                // alternateValue in place of the default units. Otherwise
                                // column 3 is NULL.
                                SqlCom2.CommandText =
                                    "IF EXISTS (SELECT * FROM dbo.calibrationdata CD JOIN dbo.calibrationdescription CDS ON CD.idCalibrationDescription = CDS.idCalibrationDescription WHERE Sensor_sensorSerialNo = " + sensorDesc.iSensorDBSN.ToString(CultureInfo.InvariantCulture) + " AND CDS.description = 'Units') " +
                                    "SELECT  channelNumber, propertyName, defaultUnits, CD.alternateValue " +
                                    "FROM sensorproperties JOIN sensortypeproperties ON idSensorProperties = sensorProperties_idSensorProperties " +
                                    "JOIN dbo.calibrationdescription CDS ON CDS.description = 'Units' " +
                                    "LEFT JOIN dbo.calibrationdata CD ON CD.idCalibrationDescription = CDS.idCalibrationDescription AND CD.channelNo = channelNumber " +
                                    " AND CD.Sensor_sensorSerialNo = " + sensorDesc.iSensorDBSN.ToString(CultureInfo.InvariantCulture) + " " +
                                    "WHERE sensorType_idSensorType = " + sensorDesc.iTypeCode.ToString(CultureInfo.InvariantCulture) +
                                    " AND compensationChannel = 0; " +
                                    "ELSE SELECT channelNumber, propertyName, defaultUnits, NULL " +
                                    "FROM sensorproperties JOIN sensortypeproperties ON idSensorProperties = sensorProperties_idSensorProperties " +
                                    "WHERE sensorType_idSensorType = " + sensorDesc.iTypeCode.ToString(CultureInfo.InvariantCulture) +
                                    " AND compensationChannel = 0;";
                                SqlCon2.Open();
                                using (SqlDataReader SDrCom2 = SqlCom2.ExecuteReader())
                                {
                                    while (SDrCom2.Read())
                                    {
                                        // channelNumber is one-based, so channel 1 fills index 0.
                                        // A number above the channel count throws, and the run
                                        // ends through the general catch with false.
                                        string sProp = SDrCom2.GetString(1);
                                        int iChan = SDrCom2.GetInt32(0) - 1;
                                        sensorDesc.sParameters[iChan] = sProp;
                                        // Units are chosen in this order: the sensor's own
                                        // alternate value, then the property's default units, then
                                        // an empty string.
                                        if (SDrCom2.IsDBNull(3))
                                        {
                                            if (SDrCom2.IsDBNull(2))
                                                sensorDesc.sUnits[iChan] = string.Empty;
                                            else
                                                sensorDesc.sUnits[iChan] = SDrCom2.GetString(2);
                                        }
                                        else
                                            sensorDesc.sUnits[iChan] = SDrCom2.GetString(3);                                        
                                    }
                                }
                                SqlCon2.Close();
                                sensorDescs.Add(sensorDesc);
                            }
                        }
                        SqlCon.Close();

                        TextBox tbSeriesKey = new TextBox();
                        tbSeriesKey.Size = new SizeU(Unit.Cm(5), Unit.Cm(0.5));
                        tbSeriesKey.Location = new PointU(Unit.Cm(1.3), Unit.Cm(0.4));
                        tbSeriesKey.Value = TranslationHelper.Translate("SeriesKey");
                        tbSeriesKey.Style.Font.Bold = true;
                        report.detail.Items.Add(tbSeriesKey);
                        // PlotGraph fills Extremes, which is bound to the table just below, so
                        // this call must stay before the data source is built.
                        PlotGraph(sensorDescs, ref report);
                        report.textBoxHD_Sensor.Value = TranslationHelper.Translate("HDRSensor");
                        report.textBoxHD_Parameter.Value = TranslationHelper.Translate("HDRParameter");
                        report.textBoxHD_DateTime.Value = TranslationHelper.Translate("HDRDateTime");
                        report.textBoxHD_Value.Value = TranslationHelper.Translate("HDRValue");

                        // The table gets its rows by calling CData.GetTable with the Extremes list
                        // as its parameter.
                        ObjectDataSource ODStable = new ObjectDataSource();//DB Object
                        ODStable.DataSource = typeof(CData);
                        ODStable.DataMember = "GetTable";
                        ODStable.Parameters.Add(new ObjectDataSourceParameter("Extremes", typeof(List<CExtreme>), Extremes));
                        report.tableMinMax.DataSource = ODStable;

                        rrResult = ExportToType(report, PDFOutput ? "PDF" : "RTF");
                        // Emailed ends up true if either emailing or saving succeeded; saving is
                        // attempted even when emailing worked.
                        Emailed = EmailReport(rrResult, sReportFileName, sDBConnection, iReportID);
                        if (TelerikSaveReport(rrResult, sReportFileName, sUser))
                            Emailed = true;
                        if (!Emailed)
                        {
                            CLogIF.WriteEventLogEntry("No File locations or Email addresses found for idReport: " + iReportID.ToString(CultureInfo.InvariantCulture) + " in reportDestinations.", EventLogEntryType.Warning, 6505);
                            return false;
                        }
                    }
                    // Resets the colour bookkeeping so that a later run on this instance starts
                    // again from the default colours.
                    UsedColours.Clear();
                    return true;
                }
            }
            catch (Telerik.Reporting.Charting.ChartException ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 6505);
                return false;
            }
            catch (IOException ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 6505);
                return false;
            }
            catch (SecurityException ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 6505);
                return false;
            }
            catch (SqlException ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 6505);
                return false;
            }
            catch (Exception ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 6505);
                return false;
            }
        }

        /// <summary>
        /// Carries per-sensor data into PlotGraph. iSensorDBSN is the serial number used in every
        /// sensordata query. The three arrays run in parallel, indexed by zero-based output
        /// channel, so index i reads column channel{i+1}_Data. PlotGraph uses only the length of
        /// eChanTypes, to count the channels.
        /// </summary>
        protected class SensorDesc
        {
            public int iSensorDBSN;
            public string sName;
            public int iTypeCode;
            internal ChannelType[] eChanTypes;
            public string[] sParameters;
            public string[] sUnits;
        }
    }
}
