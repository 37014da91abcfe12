/*
 * Builds the rows of a sensor summary report, one CTableData for each requested sensor serial
 * number, from SQL Server tables read over a single connection. For each sensor, GetTable reads
 * the channel parameters through DataAccess and runs one aggregate query. That query gives the
 * minimum, maximum, mean and spread of the four channel columns within a start-inclusive,
 * end-exclusive time window. When DataAccess.GetMktEnabled returns true, it also computes a mean
 * kinetic temperature for each temperature channel from that channel's calibration constant. For
 * each configured channel it then reads the alarm and range limits and calls a stored procedure
 * for the time spent beyond them. Each number is formatted by CReport.GetDisplayValue with that
 * channel's parameters, and missing values become the localized "NA" or "NotSet" strings.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Resources;
using ZALVERO.ReportInterface;
using ZALVERO.WebLogDatabaseTypes;
using ServiceLogging;

namespace ZALVERO.SummaryReport
{
    /// <summary>
    /// Data class used to create a Dataset for the Telerik Report
    /// </summary>
    [DataObject]
    public class CData
    {
        private const string TEMPERATURE = "Temperature";
        /// <summary>
        /// Subtracting this from a Celsius reading gives kelvin, and adding it to a kelvin result
        /// gives Celsius again: 25 - (-273.15) = 298.15, and 298.15 + (-273.15) = 25. The MKT query
        /// below relies on both directions.
        /// </summary>
        private const float ABSOLUTEZERO = -273.15f; // Celsius

        /// <summary>
        /// Using the SqlConnection that has been passed in, get the sensor data for each sensor SN that was passed in from the start to end date times.
        /// </summary>
        /// <param name="sDBConnection">Connection to the database.</param>
        /// <param name="SensorDBSNs">Physical database SN for the sensor.</param>
        /// <param name="dtStart">Start date and time of data to get.</param>
        /// <param name="dtEnd">End date and time of data to get.</param>
        /// <param name="tziSite">Time zone information for the site.</param>
        /// <param name="idSite">ID for a Site: idSite in the Site table.</param>
        /// <param name="LocRM">Resource from a SiteLocalization to get strings.</param>
        /// <returns>List of CTableData records.</returns>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public IList<CTableData> GetTable(string sDBConnection, List<int> SensorDBSNs,
            System.DateTime dtStart, System.DateTime dtEnd, System.TimeZoneInfo tziSite, int idSite, ResourceManager LocRM)
        {
            // Reset for each sensor and set only when the aggregate query returns a row. It
            // chooses between filling real statistics and filling every statistic with "NA".
            bool bDataFound;
            // Read once, before the try block, so a failure here is not logged by the SqlException
            // handler below. The value decides for every sensor in this call whether the mean
            // kinetic temperature fields are computed.
            bool bDisplayHiDualChannelValues = DataAccess.GetMktEnabled(sDBConnection);
            // Counts the sensors handled so far and drives the periodic reconnect inside the loop.
            int iLoopCount = 0;
            // Holds the physical_ID of the most recent sensor row read. It is only reassigned when
            // a row is found, so it is not reset between sensors.
            int iSensorID = 0;
            // Gets one entry for each serial number in SensorDBSNs, in input order, including
            // repeated serial numbers. An empty input list gives an empty result.
            List<CTableData> listOfSensors = new List<CTableData>();

            try
            {
                // The empty text only lets the command be built before the loop, and each query
                // assigns CommandText before it runs. The same variable later holds the sensor
                // name that is copied into the row.
                string sSql = string.Empty;

                // One connection serves the whole call, and the using block closes it even when an
                // exception leaves the loop.
                using (SqlConnection conn = new SqlConnection(sDBConnection))
                {
                    // This command is reused for the statistics, temperature-channel, calibration
                    // and MKT queries. Parameters added to it stay attached for every later
                    // sensor.
                    using (SqlCommand cmd = new SqlCommand(sSql, conn))
                    {
                        // 60 seconds for every started 90 days of data, at most 600 seconds.
                        int timeOut = (int)((dtEnd - dtStart).TotalDays / 90D + 1D) * 60;
                        // Worked values: 100 days gives (int)(1.11 + 1) = 2, so 120 seconds. A
                        // zero-length range gives 60 seconds. 900 days gives 11, so 660 seconds,
                        // which is capped to 600.
                        if (timeOut > 600)
                            timeOut = 600;
                        // Only this shared command gets the scaled timeout. The alarm and
                        // percentage commands created further down keep the SqlCommand default of
                        // 30 seconds.
                        cmd.CommandTimeout = timeOut;

                        conn.Open();

                        // Each serial number is handled independently: statistics, optional MKT,
                        // then per-channel alarm data, before its row is added.
                        foreach (int iSensorDBSN in SensorDBSNs)
                        {
                            // Collects the channel numbers in the order DataAccess returns them.
                            // These numbers, not the fixed four, decide which alarm queries run
                            // for this sensor.
                            List<int> listChannel = new List<int>();
                            bDataFound = false;
                            iLoopCount = iLoopCount + 1;
                            // The reconnect happens on the 20th, 40th, 60th and later sensors.
                            // Closing returns the connection to the pool before the same
                            // connection string is opened again.
                            if (iLoopCount % 20 == 0)
                            {
                                conn.Close();
                                // Sleep(0) gives up the rest of the thread's time slice before the
                                // reopen; it does not wait for any fixed time.
                                Thread.Sleep(0); // allow other threads to intercept connection while previous SENSOR is being run
                                conn.Open();
                            }
                            // The channel parameters are used both to decide the column layout
                            // and, later, to format every value for each channel.
                            List<ZALVERO.ReportInterface.DataAccess.ChannelParameters> listChannelParams = 
                                DataAccess.GetChannelParamsFromSensorDBSN(sDBConnection, iSensorDBSN, idSite);

                            bool bDoubleChannelUsed = false;
                            bool bCh2Hidden = false;
                            bool bCh3Hidden = false;
                            // The two flags only record whether channels 2 and 3 appear in the
                            // parameter list; they do not read any hidden setting.
                            foreach (DataAccess.ChannelParameters ch in listChannelParams)
                            {
                                int channelNumber = ch.channelNumber;
                                if (channelNumber == 2)
                                    bCh2Hidden = true;
                                else if (channelNumber == 3)
                                    bCh3Hidden = true;
                                listChannel.Add(ch.channelNumber);
                            }

                            // True exactly when channel 3 is listed and channel 2 is not. Example:
                            // channels {1, 3} give true, {1, 2, 3} gives false and {1, 2} gives
                            // false.
                            bDoubleChannelUsed = (!bCh2Hidden && bCh3Hidden);

                            // Summary statistics for all four channels.
                            cmd.CommandText =
                                "SELECT SN.physical_ID, " +
                                "sensorName, " +
                                "MIN(channel1_Data), " +
                                "MAX(channel1_Data), " +
                                "AVG(channel1_Data), " +
                                "MAX(channel1_Data) - MIN(channel1_Data), " +
                                "MIN(channel2_Data), " +
                                "MAX(channel2_Data), " +
                                "AVG(channel2_Data), " +
                                "MAX(channel2_Data) - MIN(channel2_Data), " +
                                "MIN(channel3_Data), " +
                                "MAX(channel3_Data), " +
                                "AVG(channel3_Data), " +
                                "MAX(channel3_Data) - MIN(channel3_Data), " +
                                "MIN(channel4_Data), " +
                                "MAX(channel4_Data), " +
                                "AVG(channel4_Data), " +
                                "MAX(channel4_Data) - MIN(channel4_Data) " +
                                "FROM dbo.sensordata SD JOIN dbo.sensor SN ON SD.Sensor_sensorSerialNo = SN.sensorSerialNo " +
                                "WHERE Sensor_sensorSerialNo = " + iSensorDBSN.ToString(CultureInfo.InvariantCulture) + " " +
                                "AND captureTime >= '" + dtStart.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "' " +
                                "AND captureTime < '" + dtEnd.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "' " +
                                "GROUP BY sensorName, SN.physical_ID;";

                            // The row is created before the query so that both the found and
                            // not-found paths below fill the same object.
                            CTableData data = new CTableData();

                            using (SqlDataReader reader = cmd.ExecuteReader())
                            {
                                // The aggregates are grouped by sensor, so the reader has no row
                                // at all when no readings fall in the window. It then falls
                                // through to the missing-data path.
                                if (reader.Read())
                                {
                                    iSensorID = reader.GetInt32(0);
                                    data.ID = iSensorID;
                                    sSql = reader.GetString(1);
                                    data.SensorName = sSql;
                                    data.SensorName_AlarmLimits = sSql;
                                    data.SensorID = iSensorID;

                                    // FirstOrDefault yields the type's default value when no
                                    // parameters exist for channel 1, and GetDisplayValue receives
                                    // that default.
                                    DataAccess.ChannelParameters chParams = listChannelParams.Where(p => p.channelNumber == 1).FirstOrDefault();

                                    // Columns 0 and 1 are physical_ID and sensorName. Channel n
                                    // then occupies columns 2 + 4(n-1) through 5 + 4(n-1) as min,
                                    // max, mean and spread, so channel 1 uses columns 2 to 5. A
                                    // NULL aggregate, meaning the channel had no values, shows
                                    // "NA".
                                    data.Min1 = reader.IsDBNull(2) ? LocRM.GetString("NA") : CReport.GetDisplayValue(reader.GetFloat(2), chParams);
                                    data.Max1 = reader.IsDBNull(3) ? LocRM.GetString("NA") : CReport.GetDisplayValue(reader.GetFloat(3), chParams);
                                    // The mean is read with GetDouble and narrowed to float, while
                                    // min, max and spread are read directly as float.
                                    data.Mean1 = reader.IsDBNull(4) ? LocRM.GetString("NA") : CReport.GetDisplayValue((float)reader.GetDouble(4), chParams);
                                    // Only the spread calls GetDisplayValue with the extra
                                    // arguments 1 and true.
                                    data.Spread1 = reader.IsDBNull(5) ? LocRM.GetString("NA") : CReport.GetDisplayValue(reader.GetFloat(5), chParams, 1, true);

                                    // In this layout the channel 2 fields take columns 10 to 13,
                                    // which are the channel 3 statistics. They are passed through
                                    // the channel 3 parameters, the same as the channel 3 fields
                                    // below.
                                    if (bDoubleChannelUsed)
                                    {
                                        // In this context, the third channel is relocated into the second channel.
                                        chParams = listChannelParams.Where(p => p.channelNumber == 3).FirstOrDefault();
                                        data.Min2 = reader.IsDBNull(10) ? LocRM.GetString("NA") : CReport.GetDisplayValue(reader.GetFloat(10), chParams);
                                        data.Max2 = reader.IsDBNull(11) ? LocRM.GetString("NA") : CReport.GetDisplayValue(reader.GetFloat(11), chParams);
                                        data.Mean2 = reader.IsDBNull(12) ? LocRM.GetString("NA") : CReport.GetDisplayValue((float)reader.GetDouble(12), chParams);
                                        data.Spread2 = reader.IsDBNull(13) ? LocRM.GetString("NA") : CReport.GetDisplayValue(reader.GetFloat(13), chParams, 1, true);
                                    }
                                    else
                                    {
                                        // In the ordinary layout channel 2 reads its own columns 6
                                        // to 9, following the 2 + 4(n-1) pattern.
                                        chParams = listChannelParams.Where(p => p.channelNumber == 2).FirstOrDefault();
                                        data.Min2 = reader.IsDBNull(6) ? LocRM.GetString("NA") : CReport.GetDisplayValue(reader.GetFloat(6), chParams);
                                        data.Max2 = reader.IsDBNull(7) ? LocRM.GetString("NA") : CReport.GetDisplayValue(reader.GetFloat(7), chParams);
                                        data.Mean2 = reader.IsDBNull(8) ? LocRM.GetString("NA") : CReport.GetDisplayValue((float)reader.GetDouble(8), chParams);
                                        data.Spread2 = reader.IsDBNull(9) ? LocRM.GetString("NA") : CReport.GetDisplayValue(reader.GetFloat(9), chParams, 1, true);
                                    }

                                    // Channel 3 always reads columns 10 to 13. In the relocated
                                    // layout those same values therefore also appear in the
                                    // channel 2 fields.
                                    chParams = listChannelParams.Where(p => p.channelNumber == 3).FirstOrDefault();
                                    data.Min3 = reader.IsDBNull(10) ? LocRM.GetString("NA") : CReport.GetDisplayValue(reader.GetFloat(10), chParams);
                                    data.Max3 = reader.IsDBNull(11) ? LocRM.GetString("NA") : CReport.GetDisplayValue(reader.GetFloat(11), chParams);
                                    data.Mean3 = reader.IsDBNull(12) ? LocRM.GetString("NA") : CReport.GetDisplayValue((float)reader.GetDouble(12), chParams);
                                    data.Spread3 = reader.IsDBNull(13) ? LocRM.GetString("NA") : CReport.GetDisplayValue(reader.GetFloat(13), chParams, 1, true);

                                    // Channel 4 reads columns 14 to 17, the last four of the
                                    // select list.
                                    chParams = listChannelParams.Where(p => p.channelNumber == 4).FirstOrDefault();
                                    data.Min4 = reader.IsDBNull(14) ? LocRM.GetString("NA") : CReport.GetDisplayValue(reader.GetFloat(14), chParams);
                                    data.Max4 = reader.IsDBNull(15) ? LocRM.GetString("NA") : CReport.GetDisplayValue(reader.GetFloat(15), chParams);
                                    data.Mean4 = reader.IsDBNull(16) ? LocRM.GetString("NA") : CReport.GetDisplayValue((float)reader.GetDouble(16), chParams);
                                    data.Spread4 = reader.IsDBNull(17) ? LocRM.GetString("NA") : CReport.GetDisplayValue(reader.GetFloat(17), chParams, 1, true);

                                    // Set only after every statistic has been assigned, so the
                                    // flag marks a fully populated statistics row.
                                    bDataFound = true;
                                }
                            }

                            if (bDataFound)
                            {
                                // Mean kinetic temperature, when enabled
                                if (bDisplayHiDualChannelValues)
                                {
                                    // All four MKT fields start as "NA", so a channel that is not
                                    // a temperature channel, or whose MKT query returns NULL,
                                    // keeps "NA".
                                    data.Opt1 = data.Opt2 = data.Opt3 = data.Opt4 = LocRM.GetString("NA");

                                    // Collects the channels whose sensor type links them to the
                                    // 'Temperature' property and that are not compensation
                                    // channels. Only these get an MKT value.
                                    List<int> listTempChannel = new List<int>();
                                    cmd.CommandText =
                                        "SELECT STP.channelNumber " +
                                        "FROM dbo.sensorproperties SP JOIN dbo.sensortypeproperties STP ON SP.idSensorProperties = STP.sensorProperties_idSensorProperties " +
                                        "JOIN dbo.sensor S ON STP.sensorType_idSensorType = S.idSensorType " +
                                        "WHERE sensorSerialNo = " + iSensorDBSN.ToString(CultureInfo.InvariantCulture) + " " +
                                        "AND STP.compensationChannel = 0 " +
                                        "AND SP.propertyName = 'Temperature';";
                                    using (SqlDataReader reader = cmd.ExecuteReader())
                                    {
                                        while (reader.Read())
                                        {
                                            listTempChannel.Add(reader.GetInt32(0));
                                        }
                                    }

                                    foreach (int iChan in listTempChannel)
                                    {
                                        // This value is used when no 'DeltaH_Over_R' calibration
                                        // row exists for this sensor and channel.
                                        double dDeltaH_Over_R = 10000f;

                                        cmd.CommandText =
                                            "SELECT CD.value " +
                                            "FROM dbo.calibrationdata CD JOIN dbo.calibrationdescription CDS ON CD.idCalibrationDescription = CDS.idCalibrationDescription " +
                                            "WHERE CD.Sensor_sensorSerialNo = " + iSensorDBSN.ToString(CultureInfo.InvariantCulture) + " " +
                                            "AND CD.channelNo = " + iChan.ToString(CultureInfo.InvariantCulture) + " " +
                                            "AND CDS.description = 'DeltaH_Over_R';";

                                        // ExecuteScalar returns null when there is no row and
                                        // DBNull when the stored value is NULL. Both cases keep
                                        // the default, and otherwise the value is unboxed as
                                        // float.
                                        object oretval = cmd.ExecuteScalar();
                                        if (oretval != null && !(oretval is DBNull))
                                            dDeltaH_Over_R = (float)oretval;


                                        // The parameters are added on the first temperature
                                        // channel of the call and then stay on the shared command.
                                        // Later channels and sensors only update the two changing
                                        // values, and the dates never change within a call.
                                        if (!cmd.Parameters.Contains("@dDeltaH_Over_R"))
                                        {
                                            cmd.Parameters.Add("@dDeltaH_Over_R", SqlDbType.Real);
                                            cmd.Parameters.Add("@ABSOLUTEZERO", SqlDbType.Real).Value = ABSOLUTEZERO;
                                            cmd.Parameters.Add("@iSensorDBSN", SqlDbType.Int);
                                            cmd.Parameters.Add("@dtStart", SqlDbType.DateTime2).Value = dtStart;
                                            cmd.Parameters.Add("@dtEnd", SqlDbType.DateTime2).Value = dtEnd;
                                        }

                                        // The parameter holds -DeltaH_Over_R, so the query divides
                                        // by the negated constant as the mean kinetic temperature
                                        // formula requires.
                                        cmd.Parameters["@dDeltaH_Over_R"].Value = -dDeltaH_Over_R;
                                        cmd.Parameters["@iSensorDBSN"].Value = iSensorDBSN;

                                        // Computes MKT = (-H / ln(mean(exp(-H / T)))) - 273.15,
                                        // with T = reading + 273.15 in kelvin. For a constant 25
                                        // °C and H = 10000: exp(-10000/298.15) averages to itself,
                                        // ln gives -33.54, -10000 / -33.54 = 298.15 K, which
                                        // returns 25 °C. The same start-inclusive, end-exclusive
                                        // window as the statistics is used.
                                        cmd.CommandText =
                                            "SELECT (@dDeltaH_Over_R / LOG(AVG(EXP(@dDeltaH_Over_R / (channel" + iChan.ToString(CultureInfo.InvariantCulture) + "_Data - @ABSOLUTEZERO))))) + @ABSOLUTEZERO " +
                                            "FROM dbo.sensordata WHERE Sensor_sensorSerialNo = @iSensorDBSN " +
                                            " AND captureTime >= @dtStart AND captureTime < @dtEnd;";

                                        // The result is NULL when every reading of this channel in
                                        // the window is NULL, because AVG then yields NULL and so
                                        // do LOG and the division.
                                        oretval = cmd.ExecuteScalar();

                                        // The parameters are looked up by the temperature
                                        // channel's own number, so the MKT value is formatted like
                                        // that channel's other values.
                                        ZALVERO.ReportInterface.DataAccess.ChannelParameters chParams = listChannelParams.Where(p => p.channelNumber == iChan).FirstOrDefault();

                                        if (oretval != null && !(oretval is DBNull))
                                        {
                                            // The scalar comes back as a double and is narrowed to
                                            // float for GetDisplayValue.
                                            float fOpt2 = (float)(double)cmd.ExecuteScalar();

                                            // Channel numbers 1 to 4 map to Opt1 to Opt4.
                                            switch (iChan)
                                            {
                                                case 1:
                                                    data.Opt1 = CReport.GetDisplayValue(fOpt2, chParams);
                                                    break;
                                                case 2:
                                                    data.Opt2 = CReport.GetDisplayValue(fOpt2, chParams);
                                                    break;
                                                case 3:
                                                    data.Opt3 = CReport.GetDisplayValue(fOpt2, chParams);
                                                    break;
                                                case 4:
                                                    data.Opt4 = CReport.GetDisplayValue(fOpt2, chParams);
                                                    break;
                                                default:
                                                    // This exception is not a SqlException, so it leaves
                                                    // GetTable without being logged by the handler
                                                    // below.
                                                    throw new ArgumentOutOfRangeException("Only channel values 1 to 4 allowed.");
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // For missing sensor data:
                                cmd.CommandText =
                                    "SELECT physical_ID, sensorName " +
                                    "FROM dbo.sensor " +
                                    "WHERE sensorSerialNo = " + iSensorDBSN.ToString(CultureInfo.InvariantCulture) + ";";

                                // This lookup uses only the sensor table, so a known sensor with
                                // no readings in the window still gets its ID and name on the
                                // report.
                                using (SqlDataReader reader = cmd.ExecuteReader())
                                {
                                    // physical_ID becomes both ID and SensorID, as in the
                                    // statistics path.
                                    if (reader.Read())
                                    {
                                        iSensorID = reader.GetInt32(0);
                                        data.ID = iSensorID;
                                        data.SensorID = iSensorID;
                                        sSql = reader.GetString(1);
                                        data.SensorName = sSql;
                                        data.SensorName_AlarmLimits = sSql;
                                    }
                                    else
                                    {
                                        // When the serial number has no sensor row, the name shows
                                        // "NA", and ID and SensorID stay as the new CTableData
                                        // holds them.
                                        sSql = LocRM.GetString("NA");
                                        data.SensorName = sSql;
                                        data.SensorName_AlarmLimits = sSql;
                                    }
                                }

                                // Every statistic and MKT field becomes "NA" whatever the MKT
                                // setting is. This differs from the found path, where the Opt
                                // fields are only assigned when MKT is enabled.
                                data.Min1 = data.Max1 = data.Mean1 = data.Spread1 = data.Opt1 = LocRM.GetString("NA");
                                data.Min2 = data.Max2 = data.Mean2 = data.Spread2 = data.Opt2 = LocRM.GetString("NA");
                                data.Min3 = data.Max3 = data.Mean3 = data.Spread3 = data.Opt3 = LocRM.GetString("NA");
                                data.Min4 = data.Max4 = data.Mean4 = data.Spread4 = data.Opt4 = LocRM.GetString("NA");
                            }

                            // Runs for the found and not-found paths alike, once per configured
                            // channel, so alarm limits and time-out-of-range appear even when a
                            // sensor has no statistics.
                            foreach (int channel in listChannel)
                            {
                                // These parameters format the limits of this channel, in the same
                                // way as its statistics.
                                ZALVERO.ReportInterface.DataAccess.ChannelParameters chParams = listChannelParams.Where(p => p.channelNumber == channel).FirstOrDefault();

                                // Alarm Ranges Query:
                                string sSQLAlarms =
                                    "SELECT highAlarm, lowAlarm, highRange, lowRange " +
                                    "FROM dbo.Alarm WHERE Sensor_sensorSerialNo = @sensorSerialNo AND channelNumber = @channel ";

                                // The limits stay null unless a non-null value is read. null is
                                // what later produces "NotSet" and DBNull for the stored
                                // procedure.
                                float? highAlarm = null, lowAlarm = null, highRange = null, lowRange = null;

                                // A separate command with bound parameters runs on the same
                                // connection. The earlier reader on the shared command has already
                                // been disposed, so the connection is free.
                                using (SqlCommand readCmd = new SqlCommand(sSQLAlarms, conn))
                                {
                                    readCmd.CommandType = CommandType.Text;
                                    readCmd.Parameters.Add("@sensorSerialNo", SqlDbType.Int).Value = iSensorDBSN;
                                    readCmd.Parameters.Add("@channel", SqlDbType.Int).Value = channel;

                                    using (SqlDataReader reader = readCmd.ExecuteReader())
                                    {
                                        // When several alarm rows match, each column keeps the
                                        // last non-null value read; with no rows all four limits
                                        // stay null.
                                        while (reader.Read())
                                        {
                                            if (!reader.IsDBNull(0))
                                                highAlarm = reader.GetFloat(0);
                                            if (!reader.IsDBNull(1))
                                                lowAlarm = reader.GetFloat(1);
                                            if (!reader.IsDBNull(2))
                                                highRange = reader.GetFloat(2);
                                            if (!reader.IsDBNull(3))
                                                lowRange = reader.GetFloat(3);
                                        }
                                    }
                                }

                                // "NA" remains for any percentage whose column is NULL or whose
                                // limit is not set.
                                string sLowLow = LocRM.GetString("NA");
                                string sHighHigh = LocRM.GetString("NA");
                                string sLow = LocRM.GetString("NA");
                                string sHigh = LocRM.GetString("NA");

                                // The procedure receives the same window, channel and sensor as
                                // the statistics, plus the four limits or DBNull for those that
                                // are not set.
                                using (SqlCommand cmd4 = new SqlCommand("dbo.GetPercentageTimeOutOfRange", conn))
                                {
                                    cmd4.CommandType = CommandType.StoredProcedure;

                                    cmd4.Parameters.Add("@startTime", SqlDbType.DateTime2).Value = dtStart;
                                    cmd4.Parameters.Add("@endTime", SqlDbType.DateTime2).Value = dtEnd;
                                    // The stored procedure receives the alarm and range limits as
                                    // stored; GetDisplayValue converts them for display below.
                                    cmd4.Parameters.Add("@lowLevel", SqlDbType.Float).Value = lowAlarm != null ? (object)lowAlarm : DBNull.Value;
                                    cmd4.Parameters.Add("@highLevel", SqlDbType.Float).Value = highAlarm != null ? (object)highAlarm : DBNull.Value;
                                    cmd4.Parameters.Add("@lowRange", SqlDbType.Float).Value = lowRange != null ? (object)lowRange : DBNull.Value;
                                    cmd4.Parameters.Add("@highRange", SqlDbType.Float).Value = highRange != null ? (object)highRange : DBNull.Value;
                                    // Channel and sensor are passed as integers, in the same way
                                    // as in the alarm query.
                                    cmd4.Parameters.Add("@channel", SqlDbType.Int).Value = channel;
                                    cmd4.Parameters.Add("@sensorSerialNo", SqlDbType.Int).Value = iSensorDBSN;

                                    // The result columns are read as low alarm, high alarm, low
                                    // range and high range percentages, in that order.
                                    using (SqlDataReader reader = cmd4.ExecuteReader())
                                    {
                                        while (reader.Read())
                                        {
                                            // A percentage is shown only when its limit was set.
                                            // Column 0 pairs with the low alarm and ends up in the
                                            // BelowLowLow field.
                                            if (!reader.IsDBNull(0) && lowAlarm != null)
                                                sLowLow = reader.GetDecimal(0).ToString();
                                            if (!reader.IsDBNull(1) && highAlarm != null)
                                                sHighHigh = reader.GetDecimal(1).ToString();
                                            if (!reader.IsDBNull(2) && lowRange != null)
                                                sLow = reader.GetDecimal(2).ToString();
                                            if (!reader.IsDBNull(3) && highRange != null)
                                                sHigh = reader.GetDecimal(3).ToString();
                                        }
                                    }
                                }

                                // Alarm limits fill the LowLow and HighHigh fields and range
                                // limits fill the Low and High fields, each with its matching
                                // percentage.
                                switch (channel)
                                {
                                    case 1:
                                        data.BelowLowLow1 = sLowLow;
                                        data.AboveHighHigh1 = sHighHigh;
                                        data.BelowLow1 = sLow;
                                        data.AboveHigh1 = sHigh;
                                        data.SensorName_AlarmLimits = sSql;
                                        // An unset limit shows "NotSet", while an unset percentage
                                        // shows "NA". The two strings tell a missing limit apart
                                        // from a missing measurement.
                                        data.LowLow1 = lowAlarm == null ? LocRM.GetString("NotSet") : CReport.GetDisplayValue(lowAlarm.Value, chParams);
                                        data.HighHigh1 = highAlarm == null ? LocRM.GetString("NotSet") : CReport.GetDisplayValue(highAlarm.Value, chParams);
                                        data.Low1 = lowRange == null ? LocRM.GetString("NotSet") : CReport.GetDisplayValue(lowRange.Value, chParams);
                                        data.High1 = highRange == null ? LocRM.GetString("NotSet") : CReport.GetDisplayValue(highRange.Value, chParams);
                                        break;
                                    case 2:
                                        data.BelowLowLow2 = sLowLow;
                                        data.AboveHighHigh2 = sHighHigh;
                                        data.BelowLow2 = sLow;
                                        data.AboveHigh2 = sHigh;
                                        data.LowLow2 = lowAlarm == null ? LocRM.GetString("NotSet") : CReport.GetDisplayValue(lowAlarm.Value, chParams);
                                        data.HighHigh2 = highAlarm == null ? LocRM.GetString("NotSet") : CReport.GetDisplayValue(highAlarm.Value, chParams);
                                        data.Low2 = lowRange == null ? LocRM.GetString("NotSet") : CReport.GetDisplayValue(lowRange.Value, chParams);
                                        data.High2 = highRange == null ? LocRM.GetString("NotSet") : CReport.GetDisplayValue(highRange.Value, chParams);
                                        break;
                                    case 3:
                                        data.BelowLowLow3 = sLowLow;
                                        data.AboveHighHigh3 = sHighHigh;
                                        data.BelowLow3 = sLow;
                                        data.AboveHigh3 = sHigh;
                                        data.LowLow3 = lowAlarm == null ? LocRM.GetString("NotSet") : CReport.GetDisplayValue(lowAlarm.Value, chParams);
                                        data.HighHigh3 = highAlarm == null ? LocRM.GetString("NotSet") : CReport.GetDisplayValue(highAlarm.Value, chParams);
                                        data.Low3 = lowRange == null ? LocRM.GetString("NotSet") : CReport.GetDisplayValue(lowRange.Value, chParams);
                                        data.High3 = highRange == null ? LocRM.GetString("NotSet") : CReport.GetDisplayValue(highRange.Value, chParams);
                                        break;
                                    case 4:
                                        data.BelowLowLow4 = sLowLow;
                                        data.AboveHighHigh4 = sHighHigh;
                                        data.BelowLow4 = sLow;
                                        data.AboveHigh4 = sHigh;
                                        data.LowLow4 = lowAlarm == null ? LocRM.GetString("NotSet") : CReport.GetDisplayValue(lowAlarm.Value, chParams);
                                        data.HighHigh4 = highAlarm == null ? LocRM.GetString("NotSet") : CReport.GetDisplayValue(highAlarm.Value, chParams);
                                        data.Low4 = lowRange == null ? LocRM.GetString("NotSet") : CReport.GetDisplayValue(lowRange.Value, chParams);
                                        data.High4 = highRange == null ? LocRM.GetString("NotSet") : CReport.GetDisplayValue(highRange.Value, chParams);
                                        break;
                                    default:
                                        // A configured channel outside 1 to 4 ends the whole call
                                        // here, and like the MKT switch this exception is not
                                        // logged.
                                        throw new ArgumentOutOfRangeException("Only channel values 1 to 4 allowed.");
                                }
                            }

                            // The row is added only after its statistics, MKT and alarm data are
                            // all filled; an exception before this point returns no partial list.
                            listOfSensors.Add(data);
                        }
                    }
                }
            }
            catch (SqlException sqlEx)
            {
                // Only SqlException is caught. It is logged and passed on, so the report shows
                // the error in place of the table rather than a table missing sensors.
                CLogIF.WriteEventLogEntry(sqlEx.Message, EventLogEntryType.Error, EventLog.eROID.TELERIK_REPORT_ERROR_PROCESSING_DATA);
                // The bare throw keeps the original stack trace. By this point the using blocks
                // have already closed the readers, commands and connection.
                throw;
            }

            // The list is returned only when every sensor was processed without an exception.
            return listOfSensors;
        }
    }
}
