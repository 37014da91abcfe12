/*
 * Turns raw sensor readings into per-channel values, filters them against database limits and
 * stores them as one row per sample. GetSensorData picks a formula for each channel from the
 * definitions in sensorDefs, using a thermistor reading as the compensation input where a channel
 * type needs one. It then derives the virtual channels from those results. CheckFilters records
 * the last raw values and discards any value outside its stored min/max limits. WriteSensorData
 * inserts the row with a duplicate check and passes the values to the alarms handler. A NaN data
 * value stops WriteSensorData from saving anything, and NegativeInfinity marks a channel that is
 * skipped.
 */
using ZALVERO.ChannelCalculations;
using ZALVERO.SensorDefinitions;
using ServiceLogging;
using ZALVERO.WebLogDatabaseTypes;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.Linq;

namespace ZALVERO.Sensors
{
    /// <summary>
    /// Derived classes can override CalcsReferenceReal and CalcsWoodWatch; in this class both
    /// return NaN.
    /// </summary>
    public class Sensor
    {
        // Constants for the humidity temperature compensation
        private const double K1 = -4.0;
        private const double K2 = 0.0405;
        private const double K3 = -0.0000028;
        private const double T1 = 0.01;
        private const double T2 = 0.00008;
        /// <summary>
        /// In the humidity case, K1 + K2·raw + K3·raw² gives an uncompensated value. T1 and T2
        /// scale a correction taken from the temperature's distance from 25. CountsPerRH and
        /// CountsOffset then turn the sum back into a raw count, rounded to a whole number, before
        /// CalcsHumidity runs.
        /// </summary>
        private const double CountsPerRH = 33.409;
        private const double CountsOffset = 0.0;

        /// <summary>
        /// May be null; WriteSensorData then stores the data but raises no alarm evaluation.
        /// </summary>
        private ZALVERO.AlarmsHandlerLib.CAlarmsHandlerLib alarmsHandlerLib = null;
        public SensorDecode.ChannelCalibration channelCalibration;

        /// <summary>
        /// The connection string used to connect to the webDatabase
        /// </summary>
        protected string dbConnection;
        /// <summary>
        /// Passed to ChannelCalibration and to the thermistor, thermocouple and PT100 style
        /// calculations. PT1000 instead uses the resolution argument of GetSensorData.
        /// </summary>
        private int adcResolution;

        /// <summary>
        /// The collection of sensor definitions
        /// </summary>
        protected SensorDefinitions.SensorDefs sensorDefs;

        /// <summary>
        /// All three arguments are stored as given; the connection string serves the database calls
        /// made here and the one made through the calibration object.
        /// </summary>
        public Sensor(string dbConnection, ZALVERO.AlarmsHandlerLib.CAlarmsHandlerLib alarmsHandlerLib, int adcResolution)
        {
            this.dbConnection = dbConnection;
            this.alarmsHandlerLib = alarmsHandlerLib;
            this.adcResolution = adcResolution;

            sensorDefs = new ZALVERO.SensorDefinitions.SensorDefs();
            channelCalibration = new SensorDecode.ChannelCalibration(dbConnection, adcResolution);
        }

        /// <summary>
        /// Process a collection of raw values from a new set of data from a sensor
        /// </summary>
        public SensorData GetSensorData(double[] dRaw, int iSensorDBSN, int iSensorType, int resolution = 4096)
        {
            // Stays null when the sensor type defines no compensation channel; only the Humidity
            // case checks for that.
            List<Channel> compensationChannels = null;

            double humidity = Double.NaN;
            double tempAmbient = Double.NaN;
            SensorData sensorData = new SensorData();

            try
            {
                // An unknown type throws ArgumentException, which the handler at the end of this
                // method logs before returning an empty SensorData.
                if (!sensorDefs.ContainsKey(iSensorType))
                {
                    throw new ArgumentException("Database Sensor SN " + iSensorDBSN + "Has Unknown Sensor type " + iSensorType);
                }

                // Update the control channel count
                foreach (ZALVERO.SensorDefinitions.Channel channelList in sensorDefs[iSensorType].Values)
                {
                    // Compensation channels are cloned into the local list so that
                    // SetCompensationCalculated is called on those copies, not on the definitions
                    // held in sensorDefs. Each non-compensation control channel grows
                    // controlValues by one slot.
                    if (channelList.Compensation == true)
                    {
                        if (compensationChannels is null) compensationChannels = new List<Channel>();
                        compensationChannels.Add((Channel)channelList.Clone());
                    }
                    else if (channelList.controlChannel)
                    {
                        // Example: two control channels and an initially empty controlValues give
                        // a length of 2, so indices 0 and 1 are valid OutChannelIndex values for
                        // them.
                        Array.Resize(ref sensorData.controlValues, sensorData.controlValues.Length + 1);
                    }
                }

                sensorData.NumberOfChannels = sensorDefs[iSensorType].iNumberOfOutputChannels;

                // Physical channels have a sensorChannelNo above zero; compensation channels are
                // skipped because they only feed other channels' formulas.
                foreach (Channel channelList in sensorDefs[iSensorType].Values.Where(x => x.sensorChannelNo > 0 && x.Compensation == false))
                {
                    // channeltypes is filled by OutChannelIndex, so virtual channels and
                    // WriteSensorData can later find which slot holds which kind of value.
                    sensorData.channeltypes[channelList.OutChannelIndex] = ((Channel)channelList).type;

                    switch ((ChannelType)channelList.type)
                    {
                        case ChannelType.CounterFunction:
                            // The counter calculation receives the whole raw array rather than one
                            // element.
                            sensorData.dataValues[channelList.OutChannelIndex] = channelCalibration.CalcsCounter(dRaw, iSensorDBSN, channelList.outChannelNo);
                            break;
                        case ChannelType.CalcDifferentialPressure:
                            // Requires the sensor type to define a compensation channel; otherwise
                            // the list is null and the NullReferenceException handler returns an
                            // empty SensorData.
                            foreach (ZALVERO.SensorDefinitions.Channel channelComp in compensationChannels)
                            {
                                if (channelComp.type == ChannelType.Thermistor)
                                {
                                    // Apply Compensation in the calculation for this case prior to the use of pressure value
                                    if (channelComp.CompensationCalculated == false)
                                    {
                                        // dRaw is overwritten in place with the converted
                                        // temperature and the clone is flagged, so later channels
                                        // reuse that temperature. The conversion uses the
                                        // arguments of whichever case reaches the thermistor first
                                        // in dictionary order: 10.0 here, 30.9 elsewhere.
                                        dRaw[channelComp.SensorChannelIndex] = channelCalibration.CalcThermistor(adcResolution, dRaw[channelComp.SensorChannelIndex], 10.0, 0.95);
                                        channelComp.SetCompensationCalculated();
                                    }

                                    // Only the first thermistor in the compensation list is used,
                                    // because of the break that follows.
                                    sensorData.dataValues[channelList.OutChannelIndex] = channelCalibration.CalcslDifferentialPressure(dRaw[channelList.SensorChannelIndex], dRaw[channelComp.SensorChannelIndex], iSensorDBSN, channelList.outChannelNo);
                                    break;
                                }
                            }

                            break;

                        case ChannelType.Digital:
                            if (channelList.controlChannel)
                            {
                                // A control channel stores true for any nonzero digital result and
                                // false for zero, in controlValues rather than dataValues.
                                sensorData.controlValues[channelList.OutChannelIndex] = (channelCalibration.CalcsDigital(dRaw[channelList.SensorChannelIndex]) == 0) ? false : true;
                            }
                            else
                            {
                                sensorData.dataValues[channelList.OutChannelIndex] = channelCalibration.CalcsDigital(dRaw[channelList.SensorChannelIndex]);
                            }

                            break;
                        case ChannelType.Humidity:
                            // Without compensation channels, or without a thermistor among them,
                            // the raw count goes to CalcsHumidity unchanged.
                            if (compensationChannels != null)
                            {
                                foreach (ZALVERO.SensorDefinitions.Channel channelComp in compensationChannels)
                                {
                                    if (channelComp.type == ChannelType.Thermistor)
                                    {
                                        // Apply Compensation in the calculation for this case prior to the use of %RH
                                        // Sensor change to add Temp Compensation where Tref = 25C (298K)

                                        humidity = K1 + (K2 * dRaw[channelList.SensorChannelIndex]) + (K3 * Math.Pow(dRaw[channelList.SensorChannelIndex], 2));

                                        if (channelComp.CompensationCalculated == false)
                                        {
                                            // The thermistor raw value is replaced in place by its
                                            // temperature only on the first pass, while the
                                            // thermistor clone is still unflagged.
                                            dRaw[channelComp.SensorChannelIndex] = channelCalibration.CalcThermistor(adcResolution, dRaw[channelComp.SensorChannelIndex], 30.9, 0.95);
                                            channelComp.SetCompensationCalculated();
                                        }

                                        // Holds the converted temperature, which was replaced in
                                        // dRaw either here or by an earlier channel that shares
                                        // the thermistor.
                                        tempAmbient = dRaw[channelComp.SensorChannelIndex];

                                        if (!Double.IsNaN(tempAmbient))
                                        {
                                            // Example: a raw count of 2000 gives humidity = −4 +
                                            // 81 − 11.2 = 65.8. At a temperature of 35 the
                                            // correction is 10 × (0.01 + 0.16) = 1.7, so (1.7 +
                                            // 65.8) × 33.409 = 2255.1 rounds to 2255. That count
                                            // replaces the raw value in dRaw.
                                            dRaw[channelList.SensorChannelIndex] = Math.Round(((((tempAmbient - 25) * (T1 + (T2 * dRaw[channelList.SensorChannelIndex]))) + humidity) * CountsPerRH) + CountsOffset);
                                        }
                                        else
                                        {
                                            // With a NaN temperature, only the polynomial is
                                            // converted back to counts, with no temperature term.
                                            dRaw[channelList.SensorChannelIndex] = Math.Round((humidity * CountsPerRH) + CountsOffset);
                                        }

                                        break;
                                    }
                                }
                            }

                            // Callers see dRaw after these in-place rewrites of the humidity and
                            // thermistor entries.
                            sensorData.dataValues[channelList.OutChannelIndex] = channelCalibration.CalcsHumidity(dRaw[channelList.SensorChannelIndex], iSensorDBSN, channelList.outChannelNo);
                            break;

                        case ChannelType.Linear:
                            sensorData.dataValues[channelList.OutChannelIndex] = channelCalibration.CalcsLinear(dRaw[channelList.SensorChannelIndex], iSensorDBSN, channelList.outChannelNo);
                            break;

                        case ChannelType.Lux:
                            sensorData.dataValues[channelList.OutChannelIndex] = channelCalibration.CalcsLux(dRaw[channelList.SensorChannelIndex], iSensorDBSN, channelList.outChannelNo);
                            break;

                        case ChannelType.PrecisionThermocoupleK:
                            foreach (ZALVERO.SensorDefinitions.Channel channelComp in compensationChannels)
                            {
                                if (channelComp.type == ChannelType.Thermistor)
                                {
                                    // Apply Compensation in the calculation for this case prior to the use of mV value
                                    if (channelComp.CompensationCalculated == false)
                                    {
                                        dRaw[channelComp.SensorChannelIndex] = channelCalibration.CalcThermistor(adcResolution, dRaw[channelComp.SensorChannelIndex], 30.9, 0.95);
                                        channelComp.SetCompensationCalculated();
                                    }

                                    // The thermocouple type constant passed here is K; the T case
                                    // below differs only in that argument.
                                    sensorData.dataValues[channelList.OutChannelIndex] = channelCalibration.CalcsPrecisionThermocouple(ChannelCalcs.THERMOCOUPLETYPE.K, dRaw[channelList.SensorChannelIndex], dRaw[channelComp.SensorChannelIndex], iSensorDBSN, channelList.outChannelNo, adcResolution);
                                    break;
                                }
                            }

                            break;
                        case ChannelType.PrecisionThermocoupleT:
                            foreach (ZALVERO.SensorDefinitions.Channel channelComp in compensationChannels)
                            {
                                if (channelComp.type == ChannelType.Thermistor)
                                {
                                    // Apply Compensation in the calculation for this case prior to the use of mV value
                                    if (channelComp.CompensationCalculated == false)
                                    {
                                        dRaw[channelComp.SensorChannelIndex] = channelCalibration.CalcThermistor(adcResolution, dRaw[channelComp.SensorChannelIndex], 30.9, 0.95);
                                        channelComp.SetCompensationCalculated();
                                    }

                                    sensorData.dataValues[channelList.OutChannelIndex] = channelCalibration.CalcsPrecisionThermocouple(ChannelCalcs.THERMOCOUPLETYPE.T, dRaw[channelList.SensorChannelIndex], dRaw[channelComp.SensorChannelIndex], iSensorDBSN, channelList.outChannelNo, adcResolution);
                                    break;
                                }
                            }

                            break;
                        
                        case ChannelType.PT100:
                            sensorData.dataValues[channelList.OutChannelIndex] = channelCalibration.CalcsPT100(dRaw[channelList.SensorChannelIndex], iSensorDBSN, channelList.outChannelNo);
                            break;
                        case ChannelType.ReferenceReal:
                            // Receives the whole raw array; in this class the result is NaN unless
                            // a derived class overrides it.
                            sensorData.dataValues[channelList.OutChannelIndex] = CalcsReferenceReal(dRaw, iSensorDBSN, channelList.outChannelNo);
                            break;
                        case ChannelType.Thermistor:
                            // Sensor type 60 channel 3 is the only pair that passes 0.992 instead
                            // of 0.95 as the last argument.
                            if ((iSensorType == 60) && (channelList.sensorChannelNo == 3))
                            {
                                sensorData.dataValues[channelList.OutChannelIndex] = channelCalibration.CalcsThermistor(dRaw[channelList.SensorChannelIndex], iSensorDBSN, channelList.outChannelNo, adcResolution, 0.992);
                            }
                            else
                            {
                                sensorData.dataValues[channelList.OutChannelIndex] = channelCalibration.CalcsThermistor(dRaw[channelList.SensorChannelIndex], iSensorDBSN, channelList.outChannelNo, adcResolution, 0.95);
                            }

                            break;
                        case ChannelType.Thermocouple:
                            sensorData.dataValues[channelList.OutChannelIndex] = channelCalibration.CalcsThermocouple(dRaw[channelList.SensorChannelIndex], iSensorDBSN, channelList.outChannelNo);
                            break;
                        case ChannelType.UV:
                            sensorData.dataValues[channelList.OutChannelIndex] = channelCalibration.CalcsUV(dRaw[channelList.SensorChannelIndex], iSensorDBSN, channelList.outChannelNo);
                            break;
                        case ChannelType.CurrentClamp:
                            sensorData.dataValues[channelList.OutChannelIndex] = channelCalibration.CalcsCurrentClamp(dRaw[channelList.SensorChannelIndex], iSensorDBSN, channelList.outChannelNo);
                            break;
                        case ChannelType.WoodWatch:
                            sensorData.dataValues[channelList.OutChannelIndex] = CalcsWoodWatch(dRaw, iSensorDBSN, channelList.outChannelNo);
                            break;

                        case ChannelType.PT1000:
                            // Only this case uses the resolution parameter (default 4096); the
                            // others use the adcResolution field.
                            sensorData.dataValues[channelList.OutChannelIndex] = channelCalibration.CalcsPT1000(dRaw[channelList.SensorChannelIndex], iSensorDBSN, channelList.outChannelNo, resolution);
                            break;
                        default:
                            //leave at doublenan
                            break;
                    }

                    // A NaN result is only logged here; it stays in dataValues.
                    if (Double.IsNaN(sensorData.dataValues[channelList.OutChannelIndex]))
                    {
                        CLogIF.WriteDebugLine(string.Format("NaN value, Sensor DB SN: {0}, channel: {1}, raw: {2}", iSensorDBSN.ToString(CultureInfo.InvariantCulture), channelList.outChannelNo.ToString(CultureInfo.InvariantCulture), dRaw[channelList.SensorChannelIndex].ToString(CultureInfo.InvariantCulture)));
                    }
                }

                // Now calc the virtual channels
                foreach (Channel channelList in sensorDefs[iSensorType].Values.Where(x => x.sensorChannelNo == 0))
                {
                    // Virtual channels (sensorChannelNo 0) run after all physical ones because
                    // they read the finished dataValues and channeltypes.
                    sensorData.channeltypes[channelList.OutChannelIndex] = ((Channel)channelList).type;

                    switch ((ChannelType)channelList.type)
                    {
                        case ChannelType.AbsoluteHumidity_Virtual:
                            sensorData.dataValues[channelList.OutChannelIndex] = CalcsAbsoluteHumidity(sensorData, iSensorDBSN, channelList.outChannelNo);
                            break;
                        case ChannelType.DewPointMargin_Virtual:
                            sensorData.dataValues[channelList.OutChannelIndex] = CalcsDewPointMargin(sensorData, iSensorDBSN, channelList.outChannelNo);
                            break;
                        default:
                            //leave at doublenan
                            break;
                    }
                }

                foreach (Channel channelList in sensorDefs[iSensorType].Values)
                {
                    // A removable channel that produced NaN is set to NegativeInfinity.
                    // CheckFilters and WriteSensorData skip that value instead of letting a NaN
                    // block the whole record.
                    if (channelList.removable == true && Double.IsNaN(sensorData.dataValues[channelList.OutChannelIndex]))
                    {
                        sensorData.dataValues[channelList.OutChannelIndex] = Double.NegativeInfinity;
                    }
                }

                return sensorData;
            }
            catch (ArgumentException exception)
            {
                // Argument and null-reference failures give an empty SensorData instead of an
                // exception.
                CLogIF.WriteEventLogEntry(exception.Message, EventLogEntryType.Error, 6002);
                return new SensorData(); //returning an empty sensorData will result in no actions based on the result
            }
            catch (System.NullReferenceException exception)
            {
                CLogIF.WriteEventLogEntry(exception.Message, EventLogEntryType.Error, 6002);
                return new SensorData(); //returning an empty sensorData will result in no actions based on the result
            }
            catch (SqlException exception)
            {
                CLogIF.WriteEventLogEntry(exception.Message, EventLogEntryType.Error, 6002);
                // SQL failures are logged with event 6002 and then rethrown to the caller.
                throw exception;
            }
        }

        /// <summary>
        /// Check that the class-ified data is within the range set for the sensor (stored in the database)
        /// </summary>
        protected SensorData CheckFilters(SensorData sensorData, double[] channelValues, int sensorDBSN, int sensorType, DateTime sampleTime)
        {
            // Opens one connection for the whole check and reuses a single command, clearing its
            // parameters before each statement.
            float minValue;
            float maxValue;
            bool passedCheck = false;

            using (SqlConnection connection = new SqlConnection(dbConnection))
            using (SqlCommand command = new SqlCommand())
            {
                command.Connection = connection;

                connection.Open();

                // Times are sent as invariant ISO-style strings, with no fractional seconds.
                string captureTime = sampleTime.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);

                // The index bound keeps a definition whose SensorChannelIndex lies past the end of
                // channelValues from being read.
                foreach (Channel channel in sensorDefs[sensorType].Values.Where(x => x.sensorChannelNo > 0 && x.SensorChannelIndex < channelValues.Length && x.Compensation == false))
                {
                    // For "sensor directory", update the "last raw read"
                    if (!Double.IsNaN(channelValues[channel.SensorChannelIndex]))
                    {
                        // Upserts the last raw value per sensor and channel. An existing row is
                        // updated only when the stored captureTime is older, so an out-of-order
                        // sample never overwrites a newer one.
                        command.CommandText = "IF EXISTS (SELECT 1 FROM dbo.lastRawsensorData WHERE sensorSerialNo = @sensorSerialNo AND channelNumber = @channelNumber) " +
                            "UPDATE dbo.lastRawsensorData SET rawValue = @rawValue, captureTime = @captureTime WHERE sensorSerialNo = @sensorSerialNo AND channelNumber = @channelNumber AND captureTime < @captureTime; " +
                            "ELSE " +
                            " INSERT INTO dbo.lastRawsensorData (sensorSerialNo, channelNumber, rawValue, captureTime) VALUES (@sensorSerialNo, @channelNumber, @rawValue, @captureTime);";

                        command.Parameters.Clear();
                        command.Parameters.AddWithValue("@sensorSerialNo", sensorDBSN);
                        command.Parameters.AddWithValue("@channelNumber", channel.outChannelNo);
                        command.Parameters.AddWithValue("@rawValue", channelValues[channel.SensorChannelIndex]);
                        command.Parameters.AddWithValue("@captureTime", captureTime);

                        command.ExecuteNonQuery();
                    }
                }

                // For the "filtering", apply the "new data" to the filter table.
                for (int index = 0; index < sensorData.dataValues.Length; index++)
                {
                    // NegativeInfinity marks a channel that is out of service or removable and
                    // unavailable; it gets no filter lookup and does not count toward passedCheck.
                    if (!Double.IsNegativeInfinity(sensorData.dataValues[index]))    // Don't check out of service data
                    {
                        command.CommandText = "SELECT maxValue, minValue " +
                            "FROM dbo.filter " +
                            "WHERE Sensor_sensorSerialNo = @sensorSerialNo" +
                            " AND channelNumber = @channelNumber";

                        command.Parameters.Clear();
                        command.Parameters.AddWithValue("@sensorSerialNo", sensorDBSN);
                        // Filter rows are keyed by 1-based channel numbers, so dataValues index 0
                        // is channel 1.
                        command.Parameters.AddWithValue("@channelNumber", index + 1);

                        using (SqlDataReader reader = command.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                if (reader.IsDBNull(0))
                                {
                                    maxValue = float.NaN;
                                }
                                else
                                {
                                    maxValue = reader.GetFloat(0);
                                }

                                if (reader.IsDBNull(1))
                                {
                                    minValue = float.NaN;
                                }
                                else
                                {
                                    minValue = reader.GetFloat(1);
                                }

                                // A limit that is null or rounds to zero counts as unset only when
                                // the other limit is also null or zero. Example: min 0 with max 50
                                // keeps min at 0, so −1 is discarded.
                                if (float.IsNaN(minValue) || Math.Round(minValue, 6) == 0)
                                {
                                    if (float.IsNaN(maxValue) || Math.Round(maxValue, 6) == 0)
                                    {
                                        maxValue = minValue = Single.NaN;
                                    }
                                }

                                // A discarded value becomes NaN, and that NaN later makes
                                // WriteSensorData skip the whole record.
                                if ((!float.IsNaN(minValue) && sensorData.dataValues[index] < minValue) ||
                                    (!float.IsNaN(maxValue) && sensorData.dataValues[index] > maxValue))
                                {
                                    //discard
                                    sensorData.dataValues[index] = Double.NaN;
                                }
                                else
                                {
                                    //record
                                    passedCheck = true;
                                }
                            }
                            else //didn't pass the check because we don't have one, record it anyways
                            {
                                // A channel with no filter row is kept and allows saving.
                                passedCheck = true;
                            }
                        }
                    }
                }

                //don't save data
                if (!passedCheck)
                {
                    // Returned when no channel passed, for example when every value was
                    // NegativeInfinity or every checked value fell outside its limits.
                    return new SensorData();
                }
                else
                {
                    return sensorData;
                }
            }
        }

        /// <summary>
        /// Write a set of data to the database
        /// </summary>
        /// <param name="sensorData">The data to write to the database</param>
        /// <param name="sampleTime">The time that this data was captured</param>
        /// <param name="PID">The peripheral id fo the sensor</param>
        /// <param name="sensorDBSN">The database id of the sensor</param>
        /// <param name="inputType">INPUTTYPE that defines the type of data that this sensor supports</param>
        public void WriteSensorData(SensorData sensorData, DateTime sampleTime, int PID, int sensorDBSN, INPUTTYPE inputType, double duplicateIgnoreSeconds = 5.0)
        {
            // Builds a single INSERT that runs only if no row for this sensor lies within a time
            // window, and adds a column for each usable data and control value. After the insert
            // it hands the values to the alarms handler.
            string command1 = string.Empty;
            string buildCheck = String.Empty;
            bool passedCheck = false;
            Dictionary<string, object> parameters = new Dictionary<string, object>();

            // Don't proceed if sensor does not have a channel type setting= the class is null, return
            if (sensorData.channeltypes == null)
            {
                // Data without channel types is dropped silently.
                return;
            }

            // Samples with a time before the fixed cutoff built here are dropped as invalid.
            if (sampleTime < new DateTime(2000, 01, 01))
            {
                return;
            }

            try
            {
                // Becomes false as soon as any channel type is not CounterFunction; an empty
                // channeltypes keeps it true.
                bool onlyControlChannels = true;

                // Sensors with only counter channels get a wider duplicate check that also compares the values
                foreach (ChannelType channelType in sensorData.channeltypes)
                {
                    if (channelType != ChannelType.CounterFunction)
                    {
                        onlyControlChannels = false;
                        break;
                    }
                }

                if (onlyControlChannels)
                {
                    // Counter-only samples are moved back to the previous half hour's :59 or :29
                    // minute. Example: 10:07 minus 8 minutes is 09:59, and 10:34 minus 5 minutes
                    // is 10:29. Minutes 10–29 and 40–59 stay as they are, and seconds are never
                    // changed.
                    if (sampleTime.Minute >= 0 && sampleTime.Minute < 10)
                    {
                        sampleTime = sampleTime.AddMinutes(0 - (sampleTime.Minute + 1));
                    }
                    else if (sampleTime.Minute >= 30 && sampleTime.Minute < 40)
                    {
                        sampleTime = sampleTime.AddMinutes(0 - (sampleTime.Minute - 29));
                    }

                    // The EXISTS clause is left open so that a per-channel "AND channelN_Data = …"
                    // can be appended below. The leading ")" of command1 then closes it, making a
                    // duplicate only a row in the window with the same values.
                    buildCheck = "BEGIN TRANSACTION; IF NOT EXISTS ( SELECT Sensor_sensorSerialNo FROM dbo.sensordata WHERE Sensor_sensorSerialNo = @sensorSerialNo"
                    + " AND (captureTime >= @checkFrom"
                    + " AND captureTime <= @checkTo)";

                    // The counter window runs from 20 minutes before to 10 minutes after the
                    // adjusted time.
                    parameters["@checkFrom"] = sampleTime.AddMinutes(-20.0).ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
                    parameters["@checkTo"] = sampleTime.AddMinutes(10.0).ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);

                    command1 = ") INSERT INTO dbo.sensordata (physical_id, Sensor_sensorSerialNo, captureTime";
                }
                else
                {
                    // Here the EXISTS clause is already closed and the INSERT column list begun,
                    // so command1 starts empty and only collects column names.
                    buildCheck = "BEGIN TRANSACTION; IF NOT EXISTS ( SELECT Sensor_sensorSerialNo FROM dbo.sensordata WHERE Sensor_sensorSerialNo = @sensorSerialNo"
                        + " AND captureTime >= @checkFrom"
                        + " AND captureTime <= @checkTo) "
                        + "INSERT INTO dbo.sensordata (physical_id, Sensor_sensorSerialNo, captureTime";

                    // Example: with the default 5 seconds, a sample at 12:00:00 is rejected if any
                    // row for this sensor lies between 11:59:55 and 12:00:05.
                    parameters["@checkFrom"] = sampleTime.AddSeconds(-duplicateIgnoreSeconds).ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
                    parameters["@checkTo"] = sampleTime.AddSeconds(duplicateIgnoreSeconds).ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
                }

                string command0 = " VALUES (@physicalId, @sensorSerialNo, @captureTime";

                parameters["@physicalId"] = PID;
                parameters["@sensorSerialNo"] = sensorDBSN;
                parameters["@captureTime"] = sampleTime.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);

                // Are there any channels set "out of service"?
                bool[] channelsOutofService = DataAccess.GetChannelsOutOfService(dbConnection, sensorDBSN);

                // Assumes the out-of-service array is at least as long as dataValues; a flagged
                // channel is set to NegativeInfinity and left out of the row.
                for (int index = 0; index < sensorData.dataValues.Length; index++)
                {
                    if (channelsOutofService[index])
                    {
                        sensorData.dataValues[index] = double.NegativeInfinity;
                    }

                    if (!Double.IsNegativeInfinity(sensorData.dataValues[index]))
                    {
                        // A NaN anywhere ends the method without writing anything, so one bad
                        // channel drops the whole sample.
                        if (Double.IsNaN(sensorData.dataValues[index]) || (Single.IsNaN((Single)sensorData.dataValues[index])))
                        {
                            return;         // NaN has to be filtered
                        }
                        else
                        {
                            Single dataValue = (Single)sensorData.dataValues[index];
                            passedCheck = true;

                            // Only indices 0–3 map to columns; a usable value at index 4 or higher
                            // throws ArgumentOutOfRangeException, which is not caught here.
                            // NegativeInfinity values at those indices never reach this switch.
                            switch (index)
                            {
                                case 0:
                                    command1 += ", channel1_Data";
                                    command0 += ", @channel1_Data";
                                    parameters["@channel1_Data"] = dataValue;

                                    if (onlyControlChannels)
                                    {
                                        buildCheck += " AND channel1_Data = @channel1_Data";
                                    }

                                    break;
                                case 1:
                                    command1 += ", channel2_Data";
                                    command0 += ", @channel2_Data";
                                    parameters["@channel2_Data"] = dataValue;

                                    if (onlyControlChannels)
                                    {
                                        buildCheck += " AND channel2_Data = @channel2_Data";
                                    }

                                    break;
                                case 2:
                                    command1 += ", channel3_Data";
                                    command0 += ", @channel3_Data";
                                    parameters["@channel3_Data"] = dataValue;
                                    
                                    if (onlyControlChannels)
                                    {
                                        buildCheck += " AND channel3_Data = @channel3_Data";
                                    }

                                    break;
                                case 3:
                                    command1 += ", channel4_Data";
                                    command0 += ", @channel4_Data";
                                    parameters["@channel4_Data"] = dataValue;

                                    if (onlyControlChannels)
                                    {
                                        buildCheck += " AND channel4_Data = @channel4_Data";
                                    }

                                    break;
                                default:
                                    throw new ArgumentOutOfRangeException("Only four channels of data expected from a Sensor; found: " + sensorData.dataValues.Length);
                            }
                        }
                    }
                }

                // Every control value counts toward passedCheck, so a sensor with control channels
                // is written even when all its data channels are skipped.
                for (int index = 0; index < sensorData.controlValues.Length; index++)
                {
                    passedCheck = true;

                    switch (index)
                    {
                        case 0:
                            command1 += ", channel1_Control";
                            command0 += ", @channel1_Control";
                            // bool.ToString gives "True" or "False", stored upper-cased as "TRUE"
                            // or "FALSE".
                            parameters["@channel1_Control"] = sensorData.controlValues[index].ToString().ToUpper(CultureInfo.InvariantCulture);
                            break;
                        case 1:
                            command1 += ", channel2_Control";
                            command0 += ", @channel2_Control";
                            parameters["@channel2_Control"] = sensorData.controlValues[index].ToString().ToUpper(CultureInfo.InvariantCulture);
                            break;
                        default:
                            throw new ArgumentOutOfRangeException("Only two channels of control data expected from a Sensor; found: " + sensorData.controlValues.Length);
                    }
                }

                //don't save data if filter discarded it all
                if (passedCheck)
                {
                    // The parts join as check + columns + ")" + values + ")". The transaction
                    // wraps the existence check and the insert in one batch.
                    using (SqlConnection connection = new SqlConnection(dbConnection))
                    using (SqlCommand command = new SqlCommand(buildCheck + command1 + ")" + command0 + "); COMMIT TRANSACTION;", connection))
                    {
                        foreach (KeyValuePair<string, object> parameter in parameters)
                        {
                            command.Parameters.AddWithValue(parameter.Key, parameter.Value);
                        }

                        connection.Open();
                        command.ExecuteNonQuery();
                    }
                    
                    // Alarms for a channel are evaluated at once if it is Digital or DOOR_TIMER,
                    // or if the input type is one of the four listed in IsImmediateAlarmInputType.
                    bool[] triggerAlarmNow = new bool[sensorData.channeltypes.Count()];

                    for (int index = 0; index < triggerAlarmNow.Count(); index++)
                    {
                        // By default, dump the data to the database; besides output state (digital inputs) there is no point in checking alarms unless the alarm handler says so
                        triggerAlarmNow[index] = IsImmediateAlarmChannel(sensorData.channeltypes[index]) || IsImmediateAlarmInputType(inputType);

                        // The database row already holds the sampled value; only the alarms
                        // handler receives the cumulative door-open time in this slot.
                        if (sensorData.channeltypes[index] == ChannelType.DOOR_TIMER)
                        {
                            sensorData.dataValues[index] = sensorData.cumlativeDoorOpenTime;
                        }
                    }

                    // Reached only when a row was attempted; a NaN return or a lack of usable
                    // channels skips alarm handling as well.
                    if (alarmsHandlerLib != null)
                    {
                        alarmsHandlerLib.dataAlarms.NewData(sensorDBSN, sampleTime, sensorData.channeltypes, sensorData.dataValues, triggerAlarmNow);
                    }
                }
            }
            catch (SqlException exception)
            {
                // Logged with event 5006 and rethrown; argument-range exceptions from the switches
                // pass through without logging.
                CLogIF.WriteEventLogEntry(exception.Message, EventLogEntryType.Error, 5006);
                throw exception;
            }
        }

        /// <summary>
        /// This determines if an input type must be evaluated immediately for potential "alarm data" needs to travel to the broker before the alarm server
        /// gets around to polling
        /// </summary>
        private bool IsImmediateAlarmInputType(INPUTTYPE inputType)
        {
            // True for exactly four input types; every other type, including NOINPUTSOROUTPUTS, is
            // false.
            if (inputType == INPUTTYPE.TWOINPUTSTANDARD
                || inputType == INPUTTYPE.ONEINPUT
                || inputType == INPUTTYPE.ONEOUTPUT
                || inputType == INPUTTYPE.TWOINPUTANDONEOUTPUT)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// This specifies which "channel types" require immediate alarm data evaluation
        /// </summary>
        private bool IsImmediateAlarmChannel(ChannelType channelType)
        {
            // Only Digital and DOOR_TIMER channels get immediate evaluation on channel type alone.
            if (channelType == ChannelType.Digital
                || channelType == ChannelType.DOOR_TIMER)
            {
                return true;
            }

            return false;
        }

        #region Calculation Callbacks

        /// <summary>
        /// Can be overridden by the deriverd class to provide correct results
        /// </summary>
        protected virtual double CalcsReferenceReal(double[] dRaw, int iSensorDBSN, int iChanNo)
        {
            // Default result, NaN: the channel stays NaN, and if it is not removable
            // WriteSensorData drops the sample.
            return Double.NaN;
        }

        /// <summary>
        /// Can be overridden by the deriverd class to provide correct results
        /// </summary>
        protected virtual double CalcsWoodWatch(double[] dRaw, int iSensorDBSN, int iChanNo)
        {
            // Default result, NaN, with the same consequence as CalcsReferenceReal.
            return Double.NaN;
        }

        /// <summary>
        /// Calculate AH, in g/m3, from RH, T. Places Value is obtained from calibration values
        /// </summary>
        private double CalcsAbsoluteHumidity(SensorData sensorData, int sensorDBSN, int chanNo)
        {
            // Rounding places come from the channel's DECIMALPLACES calibration entry, defaulting
            // to 1 when the entry is absent or a lookup throws KeyNotFoundException.
            Dictionary<int, double> calData;

            double humidity = Double.NaN;
            double temperature = Double.NaN;
            int iPlaces;

            try
            {
                calData = channelCalibration.CalData(sensorDBSN, chanNo);

                if (calData.ContainsKey(channelCalibration.CalDescs["DECIMALPLACES"]))
                {
                    iPlaces = (int)calData[channelCalibration.CalDescs["DECIMALPLACES"]];
                }
                else
                {
                    iPlaces = 1;
                }
            }
            catch (KeyNotFoundException exception)
            {
                CLogIF.WriteEventLogEntry(exception.Message, EventLogEntryType.Error, 6005);
                iPlaces = 1;
            }

            // When several temperature-type channels exist, the last one in index order wins; a
            // missing humidity or temperature channel passes NaN on to the calculation.
            for (int i = 0; i < sensorData.channeltypes.Length; i++)
            {
                switch (((ChannelType)sensorData.channeltypes[i]))
                {
                    case ChannelType.Thermistor:
                    case ChannelType.Thermocouple:
                    case ChannelType.PT100:
                    case ChannelType.PrecisionThermocoupleK:
                    case ChannelType.PrecisionThermocoupleT:
                        temperature = sensorData.dataValues[i];
                        break;
                    case ChannelType.Humidity:
                        humidity = sensorData.dataValues[i];
                        break;
                }
            }

            // Math.Round with a negative or over-15 places value throws
            // ArgumentOutOfRangeException, so DECIMALPLACES must be 0–15.
            return Math.Round(channelCalibration.CalcsAbsoluteHumidity(humidity, temperature), iPlaces);
        }

        /// <summary>
        /// Calculate the margin above/below DP, in degrees C, from RH, T. Places Value is obtained from calibration values
        /// </summary>
        private double CalcsDewPointMargin(SensorData sensorData, int sensorDBSN, int chanNo)
        {
            // Same places lookup and fallback to 1 as CalcsAbsoluteHumidity.
            Dictionary<int, double> calData;

            double humidity = Double.NaN;
            double temperature = Double.NaN;
            int iPlaces;

            try
            {
                calData = channelCalibration.CalData(sensorDBSN, chanNo);

                if (calData.ContainsKey(channelCalibration.CalDescs["DECIMALPLACES"]))
                {
                    iPlaces = (int)calData[channelCalibration.CalDescs["DECIMALPLACES"]];
                }
                else
                {
                    iPlaces = 1;
                }
            }
            catch (KeyNotFoundException exception)
            {
                CLogIF.WriteEventLogEntry(exception.Message, EventLogEntryType.Error, 6005);
                iPlaces = 1;
            }

            for (int i = 0; i < sensorData.channeltypes.Length; i++)
            {
                switch (((ChannelType)sensorData.channeltypes[i]))
                {
                    case ChannelType.Thermistor:
                    case ChannelType.Thermocouple:
                    case ChannelType.PT100:
                    case ChannelType.PrecisionThermocoupleK:
                    case ChannelType.PrecisionThermocoupleT:
                        temperature = sensorData.dataValues[i];
                        break;
                    case ChannelType.Humidity:
                        humidity = sensorData.dataValues[i];
                        break;
                }
            }

            // Uses the same last-wins choice of humidity and temperature inputs as the absolute
            // humidity calculation.
            return Math.Round(channelCalibration.CalcsDewPointMargin(humidity, temperature), iPlaces);
        }
        #endregion

        #region Gutter Watch Sensor
        public void WriteGutterWatchData(int[] cVals, SensorData sensorData, DateTime sample, int pid, int SRGroupID, String SRGroup)
        {
            // The input must be exactly three values, with the first equal to the PID; otherwise
            // all of them are logged as a two-digit hex string and nothing is written.
            if (cVals.Length != 3 || cVals[0] != pid)
            {
                String bytes = "0x";
                foreach (int val in cVals)
                {
                    bytes += val.ToString("X2", CultureInfo.InvariantCulture);
                }

                CLogIF.WriteDebugLine(String.Format("Invalid GutterWatch data; Sensor PID: {0}; Data: {1}",
                    pid.ToString(CultureInfo.InvariantCulture),
                    bytes));

                return;
            }

            // The second and third values form a 16-bit word, low byte first. Example: {pid, 0x05,
            // 0x00} gives 5.
            int data = ((int)cVals[2] << 8) + cVals[1];
            int bitIndex = 0;

            // index also advances inside the body, so each of the 8 passes reads two bits. With
            // data 5, pass 0 sets channels to 100 and 0, and pass 1 does the same from bits 2 and
            // 3.
            for (int index = 0; index < 16; index++)
            {
                // Write both at the same time
                sensorData.dataValues[0] = ((data & (1 << index++)) != 0) ? 100 : 0;
                sensorData.dataValues[1] = ((data & (1 << index)) != 0) ? 100 : 0;

                // bitIndex counts passes 0–7, and each pass writes under the PID that SkidPid
                // returns for that number.
                int pidSkid = SensorDefs.SkidPid(pid, bitIndex++);

                DataAccess.SensorInfo sensorInfo = DataAccess.GetSensorInfo(dbConnection, pidSkid, SRGroupID, SRGroup);

                // sensorData is reused for every pass; only slots 0 and 1 are rewritten each time,
                // so other slots keep whatever earlier writes left in them.
                if (!sensorInfo.ignore && !sensorInfo.sensorOutOfService)
                {
                    WriteSensorData(sensorData, sample, pidSkid, sensorInfo.sensorDBSN, INPUTTYPE.NOINPUTSOROUTPUTS, 5.0);
                }
            }
        }
        #endregion

        public static DateTime YearMonthFromSerailNumber(string serialNumber)
        {
            // Needs at least 10 characters with '-' at position 4; otherwise logs event 6007 and
            // returns DateTime.MinValue.
            if (serialNumber.Length < 10 || serialNumber[4] != '-')
            {
                CLogIF.WriteEventLogEntry("Invalid Selmetra Serial Number: " + serialNumber, EventLogEntryType.Error, 6007);
                return DateTime.MinValue;
            }

            int month, year;

            // Characters 0–1 are parsed as the month and 2–3 as a two-digit year; a parse failure
            // also returns DateTime.MinValue.
            if (!int.TryParse(serialNumber.Substring(0, 2), out month) || !int.TryParse(serialNumber.Substring(2, 2), out year))
            {
                CLogIF.WriteEventLogEntry("Selmetra Serial Number does not represent month/year: " + serialNumber, EventLogEntryType.Error, 6007);
                return DateTime.MinValue;
            }

            // The year is offset by 2000 and the day is always 1; a month outside 1–12 makes the
            // DateTime constructor throw ArgumentOutOfRangeException.
            return new DateTime(year + 2000, month, 1);
        }
    }
}
