/*
 * Turns raw sensor channel readings into engineering values using calibration rows that are stored
 * per sensor and per channel in a SQL Server database. The constructor loads the calibration
 * description table once into CalDescs, which maps upper-cased description names to their ids.
 * Most Calcs methods then call CalData to fetch that channel's id-to-value pairs, look up named
 * entries through CalDescs, and fall back to local defaults for optional entries. They pass the
 * numbers to an overload in the ChannelCalcs base class and round the result to a DECIMALPLACES
 * entry if one exists. In most methods, a missing required entry or an arithmetic failure is
 * logged with a method-specific event id and returned as double.NaN.
 */
using ServiceLogging;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using ZALVERO.WebLogDatabaseTypes;

namespace ZALVERO.SensorDecode
{
    public class ChannelCalibration : ChannelCalculations.ChannelCalcs
    {
        /// <summary>
        /// A raw reading of plus or minus this value is treated as a broken thermocouple by
        /// CalcsPrecisionThermocouple, which returns before any calibration data is read.
        /// </summary>
        private const int BROKEN_THERMOCOUPLE_CODE = 8192;
        /// <summary>
        /// Default load resistance that CalcsThermistor passes to the base calculation when the
        /// channel has no LOADRESK calibration entry.
        /// </summary>
        public const double THERM_LOAD_RES = 30.9;

        /// <summary>
        /// Set by the constructor. CalcsThermistor and CalcsPrecisionThermocouple take a parameter
        /// with the same name, which hides this field inside those methods.
        /// </summary>
        private int adcResolution;
        /// <summary>
        /// Connection string used by the constructor, by CalData and by the broken-thermocouple
        /// status query. Each of these opens its own short-lived connection.
        /// </summary>
        protected string dbConnection;

        /// <summary>
        /// Reads every description row before any calculation can run, because each Calcs method
        /// indexes CalDescs by name. Connection or query failures are not caught here, so they
        /// reach the caller and construction fails. Two descriptions that become equal after
        /// upper-casing make Dictionary.Add throw ArgumentException.
        /// </summary>
        public ChannelCalibration(string dbConnection, int adcResolution)
        {
            this.dbConnection = dbConnection;
            this.adcResolution = adcResolution;

            CalDescs = new Dictionary<string, int>();
            using (SqlConnection conn = new SqlConnection(dbConnection))
            using (SqlCommand command = new SqlCommand("SELECT idCalibrationDescription, description FROM dbo.calibrationdescription", conn))
            {
                conn.Open();
                using (SqlDataReader rdr = command.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        // Column 1 is the description text and column 0 is its id. Upper-casing
                        // with the invariant culture lets the literal keys used below match
                        // however the description was stored.
                        CalDescs.Add(rdr.GetString(1).ToUpper(CultureInfo.InvariantCulture), rdr.GetInt32(0));
                    }
                }
            }
        }

        /// <summary>
        /// Current clamp conversion with defaults of gain 0.05, offset 0 and 3 decimal places, used
        /// when the channel has no matching rows. With no calibration rows at all, the reading is
        /// still converted with those defaults instead of becoming NaN.
        /// </summary>
        public double CalcsCurrentClamp(double raw, int sensorDBSN, int channelNo)
        {
            double gain = 0.05;
            double offset = 0;
            int decimalPlaces = 3;
            try
            {
                Dictionary<int, double> calPoints = CalData(sensorDBSN, channelNo);
                // CalDescs["OFFSET"] throws KeyNotFoundException if the description table lacks
                // that name, and the handler below turns that into NaN with event 6009. A channel
                // that merely lacks the row keeps the default.
                if(calPoints.ContainsKey(CalDescs["OFFSET"]))
                    offset = calPoints[CalDescs["OFFSET"]];
                if(calPoints.ContainsKey(CalDescs["GAIN"]))
                    gain = calPoints[CalDescs["GAIN"]];
                if (calPoints.ContainsKey(CalDescs["DECIMALPLACES"]))
                    decimalPlaces = (int)calPoints[CalDescs["DECIMALPLACES"]];
                // Rounding uses DECIMALPLACES truncated to int. For example, a stored 2.9 gives 2
                // places.
                return Math.Round(CalcsLinear(raw, offset, gain), decimalPlaces);
            }
            catch (System.Collections.Generic.KeyNotFoundException ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 6009);
                return double.NaN;
            }
        }

        /// <summary>
        /// Differential pressure with temperature compensation. It uses gain, offset and a
        /// reference temperature (default 20), plus eleven temperature-point zero offsets that
        /// default to 0 when absent.
        /// </summary>
        public double CalcslDifferentialPressure(double raw, double temperature, int sensorDBSN, int channelNo)
        {
            double gain = 1.0;
            double offset = 0.0;
            double refTemp = 20.0;
            //+ 11 Reference temperature offsets
            double[] TempOffsets = new double[11];

            try
            {
                int counter;

                Dictionary<int, double> calPoints = CalData(sensorDBSN, channelNo);
                if (calPoints.ContainsKey(CalDescs["OFFSET"]))
                    offset = calPoints[CalDescs["OFFSET"]];
                if (calPoints.ContainsKey(CalDescs["GAIN"]))
                    gain = calPoints[CalDescs["GAIN"]];
                if (calPoints.ContainsKey(CalDescs["REFTEMPERATURE"]))
                    refTemp = calPoints[CalDescs["REFTEMPERATURE"]];
                // Assumes the eleven zero-offset descriptions have consecutive ids starting at
                // ZEROOFFSET_10C. For example, if that id were 40, ids 40 to 50 fill slots 0 to
                // 10, and any id with no row leaves its slot at 0.
                for (counter = CalDescs["ZEROOFFSET_10C"]; counter < TempOffsets.Length + CalDescs["ZEROOFFSET_10C"]; counter++)
                {
                    if (calPoints.ContainsKey(counter))
                        TempOffsets[counter - CalDescs["ZEROOFFSET_10C"]] = calPoints[counter];
                }

                // Calls the base overload that takes the offset array. Without a DECIMALPLACES
                // entry the result is rounded to 1 place.
                double value = CalcslDifferentialPressure(raw, temperature, gain, offset, refTemp, TempOffsets);
                if (calPoints.ContainsKey(CalDescs["DECIMALPLACES"]))
                    return Math.Round(value, (int)calPoints[CalDescs["DECIMALPLACES"]]);
                else
                    return Math.Round(value, 1);

            }
            catch (ArithmeticException ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 6010);
                return double.NaN;
            }
            catch (KeyNotFoundException ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 6010);
                return double.NaN;
            }
        }

        /// <summary>
        /// Three-point humidity conversion. Readings whose floor is outside 0 to 4094 return NaN
        /// before any database access, so both -0.5 and 4095.0 give NaN. All six high, mid and low
        /// calibration and raw entries are required.
        /// </summary>
        public double CalcsHumidity(double raw, int sensorDBSN, int channelNo)
        {
            double value = double.NaN;
            double high3Cal;
            double mid3Cal;
            double low3Cal;
            double high3Raw;
            double mid3Raw;
            double low3Raw;
            //No need to calc the value if Raw is too high or too low. return Nan
            if (Math.Floor(raw) < 0 || Math.Floor(raw) >= 4095)
                return double.NaN;
                
            //get cal data:
            try
            {
                Dictionary<int, double> calPoints = CalData(sensorDBSN, channelNo);

                // These indexers have no fallback. A channel missing any of the six rows throws
                // KeyNotFoundException, which is logged as event 6011 and returned as NaN.
                high3Cal = calPoints[CalDescs["HIGHCALIBRATION"]];
                high3Raw = calPoints[CalDescs["HIGHRAW"]];
                mid3Cal = calPoints[CalDescs["MIDCALIBRATION"]];
                mid3Raw = calPoints[CalDescs["MIDRAW"]];
                low3Cal = calPoints[CalDescs["LOWCALIBRATION"]];
                low3Raw = calPoints[CalDescs["LOWRAW"]];


                value = CalcsHumidity(raw, high3Cal, mid3Cal, low3Cal, high3Raw, mid3Raw, low3Raw);
                if (calPoints.ContainsKey(CalDescs["DECIMALPLACES"]))
                    value = Math.Round(value, (int)calPoints[CalDescs["DECIMALPLACES"]]);
                else
                    value = Math.Round(value, 1);
                // Checked after rounding. Values from -10 to 110 are accepted, and anything
                // outside that band is written to the debug log as corrupt and returned as NaN.
                if (value < -10 || value > 110)
                {
                    CLogIF.WriteDebugLine("Corrupt Humidity value: " + value.ToString(CultureInfo.InvariantCulture)
                                          + " Sensor DB SN: " + sensorDBSN.ToString(CultureInfo.InvariantCulture));
                    return double.NaN;
                }
                else 
                {
                    // Accepted values are clamped to 0 to 100. For example, 104.3 becomes 100 and
                    // -3.2 becomes 0.
                    value = value < 0 ? 0 : (value > 100 ? 100 : value);
                }
                return value;
            }
            catch (ArithmeticException ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 6011);
                return double.NaN;
            }
            catch (KeyNotFoundException ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 6011);
                return double.NaN;
            }
        }


        /// <summary>
        /// General linear conversion with defaults of gain 1, offset 0 and 3 decimal places.
        /// CalcsNotionLinear, CalcsLux and CalcsUV all go through this method, so changes here
        /// affect them too.
        /// </summary>
        public double CalcsLinear(double raw, int sensorDBSN, int channelNo)
        {
            double gain = 1.0;
            double offset = 0.0;
            int decimalPlaces = 3;
            try
            {
                Dictionary<int, double> calPoints = CalData(sensorDBSN, channelNo);
                if (calPoints.ContainsKey(CalDescs["OFFSET"]))
                    offset = calPoints[CalDescs["OFFSET"]];
                if (calPoints.ContainsKey(CalDescs["GAIN"]))
                    gain = calPoints[CalDescs["GAIN"]];
                if (calPoints.ContainsKey(CalDescs["DECIMALPLACES"]))
                    decimalPlaces = (int)calPoints[CalDescs["DECIMALPLACES"]];
                return Math.Round(CalcsLinear(raw, offset, gain), decimalPlaces);
            }
            catch (KeyNotFoundException ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 6012);
                return double.NaN;
            }
        }

        /// <summary>
        /// Linear calculation for a NOTION. Its calibration data is held against the next channel number.
        /// </summary>
        /// <param name="raw"></param>
        /// <param name="sensorDBSN"></param>
        /// <param name="channelNo">Channel number 1-4</param>
        /// <returns>The Engineering value</returns>
        public double CalcsNotionLinear(double raw, int sensorDBSN, int channelNo)
        {
            // Shifts the channel by one, so a request for channel 2 uses the calibration rows
            // stored for channel 3.
            return CalcsLinear(raw, sensorDBSN, channelNo + 1);
        }

        /// <summary>
        /// This is a special calcs function for lux where values below 10 must be set
        /// to 0
        /// </summary>
        /// <param name="raw"></param>
        /// <param name="sensorDBSN"></param>
        /// <param name="channelNo"></param>
        /// <returns></returns>
        public double CalcsLux(double raw, int sensorDBSN, int channelNo)
        {
            double val = CalcsLinear(raw, sensorDBSN, channelNo);
            // A NaN from CalcsLinear is not less than 10, so NaN is passed through unchanged
            // rather than becoming 0.
            return val < 10 ? 0 : val;
        }

        /// <summary>
        /// This is a special calcs function for UV where values below 0  
        /// are set to 0. 
        /// </summary>
        /// <param name="raw"></param>
        /// <param name="sensorDBSN"></param>
        /// <param name="channelNo"></param>
        /// <returns></returns>
        public double CalcsUV(double raw, int sensorDBSN, int channelNo)
        {
            double val = CalcsLinear(raw, sensorDBSN, channelNo);
            // As with lux, a NaN result fails the comparison and is returned as NaN. Only real
            // negative values are raised to 0.
            return val < 0 ? 0 : val;
        }

        /// <summary>
        /// PT100 conversion from three calibration points, which are required, plus the polynomial
        /// coefficients and a reference resistance. The coefficients and the resistance (default
        /// 1.43) are optional and can be overridden per channel.
        /// </summary>
        public double CalcsPT100(double raw, int sensorDBSN, int channelNo)
        {
            double value = double.NaN;
            double high3Cal;
            double mid3Cal;
            double low3Cal;
            double high3Raw;
            double mid3Raw;
            double low3Raw;
            double coefA = 0.00390803;   // from ASM_PT100UserManual_Rev_1.pdf with A & B digits swopped
            double coefB = -0.0000005775;
            double coefC = -0.000000000004183;
            double refRsk = 1.43;
            try
            {
                Dictionary<int, double> calPoints = CalData(sensorDBSN, channelNo);

                high3Cal = calPoints[CalDescs["HIGHCALIBRATION"]];
                high3Raw = calPoints[CalDescs["HIGHRAW"]];

                mid3Cal = calPoints[CalDescs["MIDCALIBRATION"]];
                mid3Raw = calPoints[CalDescs["MIDRAW"]];

                low3Cal = calPoints[CalDescs["LOWCALIBRATION"]];
                low3Raw = calPoints[CalDescs["LOWRAW"]];

                // REFRESK and COEFA/B/C are optional. Each falls back to the local default above
                // when its row is missing.
                if (calPoints.ContainsKey(CalDescs["REFRESK"]))
                    refRsk = calPoints[CalDescs["REFRESK"]];
                if (calPoints.ContainsKey(CalDescs["COEFA"]))
                    coefA = calPoints[CalDescs["COEFA"]];
                if (calPoints.ContainsKey(CalDescs["COEFB"]))
                    coefB = calPoints[CalDescs["COEFB"]];
                if (calPoints.ContainsKey(CalDescs["COEFC"]))
                    coefC = calPoints[CalDescs["COEFC"]];


                // Errors from the base calculation or from missing required rows are logged as
                // event 6016 and returned as NaN. Otherwise the result is rounded to DECIMALPLACES
                // or to 1 place.
                value = CalcsPT100(raw, high3Cal, mid3Cal, low3Cal, high3Raw, mid3Raw, low3Raw, coefA, coefB, coefC, refRsk);
                if (calPoints.ContainsKey(CalDescs["DECIMALPLACES"]))
                    return Math.Round(value, (int)calPoints[CalDescs["DECIMALPLACES"]]);
                else
                    return Math.Round(value, 1);
            }
            catch (ArithmeticException ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 6016);
                return double.NaN;
            }
            catch (KeyNotFoundException ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 6016);
                return double.NaN;
            }
        }

        /// <summary>
        /// Thermistor conversion from three required calibration points and a load resistance. The
        /// caller supplies the ADC resolution and a range limit (default 0.95), and both go
        /// straight to the base overload unchanged.
        /// </summary>
        public double CalcsThermistor(double raw, int sensorDBSN, int channelNo, int adcResolution, double rangeLimit = 0.95)
        {
            double value = double.NaN;
            double high3Cal;
            double mid3Cal;
            double low3Cal;
            double high3Raw;
            double mid3Raw;
            double low3Raw;
            double loadRes = THERM_LOAD_RES;

            try
            {
                Dictionary<int, double> calPoints = CalData(sensorDBSN, channelNo);

                high3Cal = calPoints[CalDescs["HIGHCALIBRATION"]];
                high3Raw = calPoints[CalDescs["HIGHRAW"]];

                mid3Cal = calPoints[CalDescs["MIDCALIBRATION"]];
                mid3Raw = calPoints[CalDescs["MIDRAW"]];

                low3Cal = calPoints[CalDescs["LOWCALIBRATION"]];
                low3Raw = calPoints[CalDescs["LOWRAW"]];

                // LOADRESK replaces the THERM_LOAD_RES default only for channels that store it.
                if (calPoints.ContainsKey(CalDescs["LOADRESK"]))
                    loadRes = calPoints[CalDescs["LOADRESK"]];

                value = CalcsThermistor(raw, adcResolution, high3Cal, mid3Cal, low3Cal, high3Raw, mid3Raw, low3Raw, loadRes, rangeLimit);
                if (calPoints.ContainsKey(CalDescs["DECIMALPLACES"]))
                    return Math.Round(value, (int)calPoints[CalDescs["DECIMALPLACES"]]);
                else 
                    return Math.Round(value, 1);
            }
            catch (ArithmeticException ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 6019);
                return double.NaN;
            }
            catch (KeyNotFoundException ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 6019);
                return double.NaN;
            }
        }

        /// <summary>
        /// Calculate the Engineering value for Counter channel.
        /// </summary>
        /// <param name="raw">The raw ADC value (pulse count).</param>
        /// <param name="sensorDBSN">THe sensor data base serial ademain id no.</param>
        /// <param name="channelNo">The measurement channel no.</param>
        /// <returns>The engineeering value (pulse count).
        /// double.NaN if calculation failed</returns>
        public double CalcsCounter(double[] raw, int sensorDBSN, int channelNo)
        {
            // Only raw[0] is read, so the caller must pass an array with at least one element.
            // Unlike the other conversions, the default rounding here is to a whole number.
            double value = double.NaN;
            double gain = 1.0;
            double offset = 0.0;
            try
            {
                // A NaN first element returns NaN without touching the database.
                if (Double.IsNaN(raw[0]))
                    return double.NaN;

                Dictionary<int, double> calPoints = CalData(sensorDBSN, channelNo);
                if (calPoints.ContainsKey(CalDescs["OFFSET"]))
                    offset = calPoints[CalDescs["OFFSET"]];
                if (calPoints.ContainsKey(CalDescs["GAIN"]))
                    gain = calPoints[CalDescs["GAIN"]];

                value = raw[0];

                // The offset is added before the gain is applied. For example, a count of 100 with
                // offset 5 and gain 2 gives 210, not 205.
                value += offset;
                value *= gain;
                // Math.Round without a place count uses banker's rounding, so 2.5 becomes 2 and
                // 3.5 becomes 4.
                if (calPoints.ContainsKey(CalDescs["DECIMALPLACES"]))
                    return Math.Round(value, (int)calPoints[CalDescs["DECIMALPLACES"]]);
                else
                    return Math.Round(value);

            }
            catch (ArgumentException ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 6020);
                return double.NaN;
            }
            catch (ArithmeticException ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 6020);
                return double.NaN;
            }
            catch (KeyNotFoundException ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 6020);
                return double.NaN;
            }
        }

        /// <summary>
        /// PT1000 conversion. The three calibration points are required and the coefficients are
        /// optional. The reference resistance stays at 100 because no database entry overrides it
        /// here. Resolution defaults to 4096 and is passed to the base calculation.
        /// </summary>
        public double CalcsPT1000(double raw, int sensorDBSN, int channelNo, int resolution = 4096)
        {
            double value = double.NaN;
            double high3Cal;
            double mid3Cal;
            double low3Cal;
            double high3Raw;
            double mid3Raw;
            double low3Raw;
            double coefA = 0.00390803;
            double coefB = -0.0000005775;
            double coefC = -0.000000000004183;
            double refRsk = 100;
            try
            {
                Dictionary<int, double> calPoints = CalData(sensorDBSN, channelNo);

                high3Cal = calPoints[CalDescs["HIGHCALIBRATION"]];
                high3Raw = calPoints[CalDescs["HIGHRAW"]];

                mid3Cal = calPoints[CalDescs["MIDCALIBRATION"]];
                mid3Raw = calPoints[CalDescs["MIDRAW"]];

                low3Cal = calPoints[CalDescs["LOWCALIBRATION"]];
                low3Raw = calPoints[CalDescs["LOWRAW"]];

                if (calPoints.ContainsKey(CalDescs["COEFA"]))
                    coefA = calPoints[CalDescs["COEFA"]];
                if (calPoints.ContainsKey(CalDescs["COEFB"]))
                    coefB = calPoints[CalDescs["COEFB"]];
                if (calPoints.ContainsKey(CalDescs["COEFC"]))
                    coefC = calPoints[CalDescs["COEFC"]];

                // The plausibility limit depends on resolution. Above 4096, results below -205 are
                // rejected. At exactly 4096, results below -100 are rejected. Below 4096, no limit
                // applies. For example, -150 is rejected at 4096 but kept at 65536.
                value = CalcsPT1000(raw, high3Cal, mid3Cal, low3Cal, high3Raw, mid3Raw, low3Raw, coefA, coefB, coefC, refRsk, resolution);
                //Check if the calc is sensible. This is a fudge for runs where the PT100 resolution is set to 12bit, but 
                // 16bit cals were recorded
                if (value < -205 && resolution > 4096)
                {
                    CLogIF.WriteDebugLine("Corrupt PT1000 value: " + value.ToString(CultureInfo.InvariantCulture)
                                               + " DB SN: " + sensorDBSN.ToString(CultureInfo.InvariantCulture));
                    return double.NaN;
                }
                else if (value < -100 && resolution == 4096)
                {
                    CLogIF.WriteDebugLine("Corrupt PT1000 value: " + value.ToString(CultureInfo.InvariantCulture)
                                               + " DB SN: " + sensorDBSN.ToString(CultureInfo.InvariantCulture));
                    return double.NaN;
                }
                if (calPoints.ContainsKey(CalDescs["DECIMALPLACES"]))
                    return Math.Round(value, (int)calPoints[CalDescs["DECIMALPLACES"]]);
                else
                    return Math.Round(value, 1);
            }
            catch (ArgumentException ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 6022);
                return double.NaN;
            }
            catch (ArithmeticException ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 6022);
                return double.NaN;
            }
            catch (KeyNotFoundException ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 6022);
                return double.NaN;
            }
        }

        /// <summary>
        /// Thermocouple conversion using gain, offset and a thermocouple type, which defaults to
        /// MIX_TC. This method catches ArithmeticException, ArgumentException and
        /// IndexOutOfRangeException, but not KeyNotFoundException, so a missing description name
        /// reaches the caller.
        /// </summary>
        public double CalcsThermocouple(double raw, int sensorDBSN, int channelNo)
        {
            double gain = 1.0;
            double offset = 0.0;
            THERMOCOUPLETYPE eType = THERMOCOUPLETYPE.MIX_TC;
            try
            {
                Dictionary<int, double> calPoints = CalData(sensorDBSN, channelNo);
                if (calPoints.ContainsKey(CalDescs["OFFSET"]))
                    offset = calPoints[CalDescs["OFFSET"]];
                if (calPoints.ContainsKey(CalDescs["GAIN"]))
                    gain = calPoints[CalDescs["GAIN"]];
                if (calPoints.ContainsKey(CalDescs["THERMOCOUPLETYPE"]))
                {

                    // The stored value is a double and is truncated to int before the enum check,
                    // so 2.7 is tested as 2. The ArgumentOutOfRangeException thrown here is an
                    // ArgumentException, so it is logged as event 6050 and returned as NaN.
                    if (!Enum.IsDefined(typeof(THERMOCOUPLETYPE), (int)calPoints[CalDescs["THERMOCOUPLETYPE"]]))
                        throw new ArgumentOutOfRangeException("Invalid Thermocouple type in database calibration data.");
                    eType = (THERMOCOUPLETYPE)(int)calPoints[CalDescs["THERMOCOUPLETYPE"]];
                }

                double value = CalcsThermocouple(raw, eType, gain, offset);
                if (calPoints.ContainsKey(CalDescs["DECIMALPLACES"]))
                    return Math.Round(value, (int)calPoints[CalDescs["DECIMALPLACES"]]);
                else
                    return Math.Round(value, 1);
            }
            catch (ArithmeticException ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 6050);
                return double.NaN;
            }
            catch (ArgumentException ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 6050);
                return double.NaN;
            }
            catch (IndexOutOfRangeException ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 6050);
                return double.NaN;
            }
        }

        /// <summary>
        /// Precision thermocouple conversion using a cold-junction temperature. The nine
        /// calibration values below serve as defaults, and each can be overridden by a calibration
        /// row for the channel.
        /// </summary>
        public double CalcsPrecisionThermocouple(THERMOCOUPLETYPE eType, double raw, double dColdJunction, int sensorDBSN, int channelNo, int adcResolution)
        {
			double countAtZero = 0;
			double countAtMicroV = 2621;
			double uvCal = 4000;
			double highCalTemp = 75.0;
			double midCalTemp = 0.0;
			double lowCalTemp = -35;
			double highMeasuredTemp = 75;
			double midMeasuredTemp = 0;
			double lowMeasuredTemp = -35;
            // This is what was happening all this while and if there is a broken TC then it will force a read of the sensors status
            // and thus render the logger unstopable until the sensor is replaced.
            if (raw == (double)BROKEN_THERMOCOUPLE_CODE || raw == -(double)BROKEN_THERMOCOUPLE_CODE)
            {
                // This status read runs outside the try block, so database exceptions from it
                // reach the caller. A NULL status is passed on as an empty string.
                string status;
                using (SqlConnection conn = new SqlConnection(dbConnection))
                using (SqlCommand command = new SqlCommand("SELECT sensorStatus FROM dbo.sensor WHERE sensorSerialNo = @sensorSerialNo", conn))
                {
                    command.Parameters.AddWithValue("@sensorSerialNo", sensorDBSN);
                    conn.Open();
                    using (SqlDataReader rdr = command.ExecuteReader())
                    {
                        rdr.Read();
                        if (rdr.IsDBNull(0) == true)
                            status = string.Empty;
                        else
                            status = rdr.GetString(0);
                    }
                }

                // The current status is handed with the BrokenTC tag to
                // CommonDataAccess.WriteSensorStatus. The method then returns NaN whatever that
                // call does.
                CommonDataAccess.WriteSensorStatus(dbConnection, sensorDBSN, "BrokenTC", 1, status);

                return double.NaN;
            }
            try
            {
                Dictionary<int, double> calPoints = CalData(sensorDBSN, channelNo);

                // Every entry here is optional, so a channel with no calibration rows is still
                // converted using the defaults above.
                if (calPoints.ContainsKey(CalDescs["COUNTATZERO"]))
                    countAtZero = calPoints[CalDescs["COUNTATZERO"]];
                if (calPoints.ContainsKey(CalDescs["COUNTATµV"]))
                    countAtMicroV = calPoints[CalDescs["COUNTATµV"]];
                if (calPoints.ContainsKey(CalDescs["µVCALIBRATION"]))
                    uvCal = calPoints[CalDescs["µVCALIBRATION"]];
                if (calPoints.ContainsKey(CalDescs["HIGHCALIBRATION"]))
                    highCalTemp = calPoints[CalDescs["HIGHCALIBRATION"]];
                if (calPoints.ContainsKey(CalDescs["MIDCALIBRATION"]))
                    midCalTemp = calPoints[CalDescs["MIDCALIBRATION"]];
                if (calPoints.ContainsKey(CalDescs["LOWCALIBRATION"]))
                    lowCalTemp = calPoints[CalDescs["LOWCALIBRATION"]];
                if (calPoints.ContainsKey(CalDescs["MEASUREDHIGH"]))
                    highMeasuredTemp = calPoints[CalDescs["MEASUREDHIGH"]];
                if (calPoints.ContainsKey(CalDescs["MEASUREDMID"]))
                    midMeasuredTemp = calPoints[CalDescs["MEASUREDMID"]];
                if (calPoints.ContainsKey(CalDescs["MEASUREDLOW"]))
                    lowMeasuredTemp = calPoints[CalDescs["MEASUREDLOW"]];

                // The base CalcPrecisionType receives the thermocouple type, the ADC resolution
                // parameter and the count, microvolt and three-point temperature values.
                double retVal = CalcPrecisionType(eType, adcResolution, raw, dColdJunction, countAtZero, countAtMicroV,
                    highMeasuredTemp, highCalTemp, midMeasuredTemp, midCalTemp,
                    lowMeasuredTemp, lowCalTemp, uvCal);
                if (calPoints.ContainsKey(CalDescs["DECIMALPLACES"]))
                    return Math.Round(retVal, (int)calPoints[CalDescs["DECIMALPLACES"]]);
                else
                    return Math.Round(retVal, 1);
            }
            catch (ArithmeticException ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 6056);
                return double.NaN;
            }
            catch (KeyNotFoundException ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 6056);
                return double.NaN;
            }
        }

        /// <summary>
        /// Rounds a value the caller has already computed, using the DECIMALPLACES entry of the
        /// next channel to match CalcsNotionLinear, and defaults to 1 place. There is no try block,
        /// so database errors and a missing DECIMALPLACES description reach the caller.
        /// </summary>
        public double NotionDecimalPlaces(double value, int sensorDBSN, int channelNo)
        {
            int decimalPlaces = 1;

            Dictionary<int, double> calPoints = CalData(sensorDBSN, channelNo + 1);
            if (calPoints.ContainsKey(CalDescs["DECIMALPLACES"]))
                decimalPlaces = (int)calPoints[CalDescs["DECIMALPLACES"]];
            return Math.Round(value, decimalPlaces);
        }

        /// <summary>
        /// Filled only by the constructor. It maps upper-cased description text to
        /// idCalibrationDescription and is the key space used for the dictionaries returned by
        /// CalData.
        /// </summary>
        public Dictionary<string, int> CalDescs { get; private set; }

        /// <summary>
        /// Runs a fresh parameterised query on every call, with no caching. Each conversion
        /// therefore costs one database round trip, or two for a broken thermocouple.
        /// </summary>
        public Dictionary<int, double> CalData(int sensorDBSN, int channelNo)
        {
            Dictionary<int, double> _dict = new Dictionary<int, double>();
            using (SqlConnection conn = new SqlConnection(dbConnection))
            using (SqlCommand command = new SqlCommand("SELECT idCalibrationDescription, value FROM dbo.calibrationdata WHERE Sensor_sensorSerialNo = @sensorSerialNo"
                + " AND channelNo = @channelNo"
                , conn))
            {
                command.Parameters.AddWithValue("@sensorSerialNo", sensorDBSN);
                command.Parameters.AddWithValue("@channelNo", channelNo);
                conn.Open();
                using (SqlDataReader rdr = command.ExecuteReader())
                {
                    //Check if the query returned any records
                    if (!rdr.HasRows)
                    {
                        // No rows is logged as event 6040 and returns an empty dictionary. Callers
                        // then fall back to their defaults or throw KeyNotFoundException on
                        // required entries.
                        CLogIF.WriteEventLogEntry(string.Format("Could not find Calibration data for Sensor SN {0}, Sensor channel {1}",
                                        sensorDBSN.ToString(CultureInfo.InvariantCulture),
                                        channelNo.ToString(CultureInfo.InvariantCulture)), EventLogEntryType.Error, 6040);
                        return _dict;
                    }
                    while (rdr.Read())
                    {
                        // Rows with a NULL value are skipped, so they behave exactly like a
                        // missing row.
                        if (rdr.IsDBNull(1) == false)
                        {
                            // For a repeated description id, the first row the reader returns is
                            // kept and later ones are only written to the debug log. Values are
                            // read with GetFloat and widened to double.
                            int calId = rdr.GetInt32(0);
                            if (_dict.ContainsKey(calId))
                                CLogIF.WriteDebugLine("Duplicate channel idCalibrationDescription: "
                                    + calId.ToString(CultureInfo.InvariantCulture)
                                    + " in cal' data for Sensor DB SN: "
                                    + sensorDBSN.ToString(CultureInfo.InvariantCulture));
                            else
                                _dict.Add(calId, (double)rdr.GetFloat(1));
                        }
                    }
                }
                return _dict;
            }
        }
    }
}
