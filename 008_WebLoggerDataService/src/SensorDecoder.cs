/*
 * Turns packed sensor frames into per-channel raw values and back again, and records and
 * range-checks readings in SQL Server. The constructor must run first: it loads the
 * DownSampleXMLKey name-to-key map that every calibration lookup goes through, so a name missing
 * from that table later surfaces as a KeyNotFoundException inside the converters. ReadSensorData
 * checks a frame, unpacks it with DecodeRawValues, lets the base class compute values, inserts the
 * raw values and then blanks any computed value outside the limits the database holds for its
 * channel. ConvertAllChannels runs the reverse path, sending each engineering value through a
 * per-type inverse helper that reads calibration data for the sensor and channel. Most helpers log
 * failures to the event log and return int.MinValue or NaN instead of throwing.
 */
#pragma warning disable IDE0060 // Remove unused parameter
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;

using ZALVERO.ChannelCalculations;
using ZALVERO.Sensors;
using ZALVERO.SensorDefinitions;
using ServiceLogging;
using ZALVERO.AlarmsHandlerLib;
using ZALVERO.WebLogDatabaseTypes;
using WebLoggerDataService;

/// <summary>
/// Inherits sensorDefs, channelCalibration and GetSensorData from Sensor; this class adds frame
/// decoding, inverse conversion and database logging, and overrides two of the base's per-channel
/// calculations.
/// </summary>
internal sealed class SensorDecoder : Sensor
{
    #region const
    public const double AbsoluteZeroCelsius = -273.15;
    public const int ResolutionBits = 12;
    /// <summary>
    /// Fallback resistance passed to CalcThermistor by getFU06 when calibration data holds none for
    /// the channel.
    /// </summary>
    public const double DefaultResistance = 30.9;
    private const int PREAMBLE_ZERO1 = 0x00;
    private const int PREAMBLE_ZERO2 = 0x0A;
    private const int PREAMBLE_ZERO3 = 0x0A;
    private const int PREAMBLE_ZERO4 = 0x1E;
    private const int PREAMBLE_SONIC2 = 0x02;
    /// <summary>
    /// DetectSensorType treats three consecutive copies of this byte, or of the skid byte below, as
    /// a sonic test frame or a skid frame.
    /// </summary>
    private const int PREAMBLE_SONIC2_TEST = 0xBB;
    private const int PREAMBLE_SKID1 = 0xAA;
    private const int PREAMBLE_CUSTOMENG1 = 0xB0;
    private const int PREAMBLE_SKID2 = 0xD0;
    private const int PREAMBLE_SKINBLUE1 = 0xA0;
    private const int PREAMBLE_MANUAL_E = 0x90;
    /// <summary>
    /// DetectSensorType compares whole entries for the P, C, J and 8 preambles, but for E it
    /// compares only the high nibble of entry 0.
    /// </summary>
    private const int PREAMBLE_MANUAL_P = 0x70;
    private const int PREAMBLE_MANUAL_C = 0xC0;
    private const int PREAMBLE_MANUAL_J = 0xE0;
    private const int PREAMBLE_MANUAL_8 = 0x60;
    private const double SHT_C1 = -4d;
    private const double SHT_C2 = 0.0405;
    private const double SHT_C3 = -2.8e-06;
    private const double SHT_T1 = 0.01;
    private const double SHT_T2 = 8e-05;
    private const double SHT_K1 = 33.409;
    private const double SHT_K2 = 0d;
    private const double RH_DEFAULT_VCC = 2500d;
    private const double RH_DEFAULT_VOUT = 6125d;
    private const double RH_DEFAULT_OFS = 500d;
    private const double RH_DEFAULT_R = 10d;
    private const double RH_DEFAULT_RN = 0d;
    /// <summary>
    /// Inclusive bounds for the duplicated 12-bit compensation reading in CO2PPM and VOC frames; a
    /// reading outside 427..3108 is decoded as NaN.
    /// </summary>
    private const int VALID_RAW_MAX = 3108;
    private const int VALID_RAW_MIN = 427;
    private const int TC_NO_VALUE = 8192;
    private const double TC_STEP_J = 10d;
    private const double TC_START_J = 0d;
    private const double TC_STEP_K = 10d;
    private const double TC_START_K = 0d;
    private const double TC_STEP_T = 5d;
    private const double TC_START_T = -100d;
    private const double TC_RANGE = 12500d;
    /// <summary>
    /// Start and step of temperatureC2TExtended; the table index is (temp - start) / step, so -270
    /// maps to 0 and 0 maps to 54.
    /// </summary>
    private const double TC_STEP_T_EXT = 5d;
    private const double TC_START_T_EXT = -270d;
    /// <summary>
    /// Start and step of temperatureC2KExtended; -100 maps to index 0 and 0 maps to index 10.
    /// </summary>
    private const double TC_STEP_K_EXT = 10d;
    private const double TC_START_K_EXT = -100d;
    #endregion

    #region members
    /// <summary>
    /// Filled once by the constructor with invariant upper-cased names from DownSampleXMLKey, each
    /// mapped to the integer key used in channel calibration dictionaries. Lookups are exact-case,
    /// so the resource names the helpers pass in must already be upper case. An absent name throws
    /// KeyNotFoundException, which the calibration helpers other than getSonicRawValue catch and
    /// log.
    /// </summary>
    internal System.Collections.Generic.Dictionary<string, int> ChannelIndexByName;
    private System.Resources.ResourceManager m_resLibrary;
    /// <summary>
    /// Kept so ReadSensorData can open its own connection per call; no connection is held between
    /// calls.
    /// </summary>
    private string ConnectionString;
    #endregion

    #region constructor/destructor
    /// <summary>
    /// Opens a connection synchronously and reads the whole key table, so construction fails with
    /// the SQL exception if the database cannot be reached.
    /// </summary>
    public SensorDecoder(CAlarmsHandlerLib AlarmsLib, String sConnectionString) :
        base(sConnectionString, AlarmsLib, 12)
    {
        ConnectionString = sConnectionString;

        m_resLibrary = new System.Resources.ResourceManager("ObviVan.Resources.ErrorMsgs", typeof(CXMLDataHandler).Assembly);

        ChannelIndexByName = new System.Collections.Generic.Dictionary<string, int>();

        using (SqlConnection conn = new SqlConnection(ConnectionString))
        using (SqlCommand cmd = new SqlCommand(@"SELECT [inputstringvalue],[inputnumericvalue] FROM DownSampleXMLKey", conn))
        {
            conn.Open();
            SqlDataReader r = cmd.ExecuteReader();
            while (r.Read())
            {
                // Dictionary.Add throws ArgumentException when two rows upper-case to the same
                // name, e.g. "abc" and "ABC", and nothing here catches it. The (int) cast unboxes
                // the column value, so inputnumericvalue must come back as a 32-bit int; a bigint
                // or decimal column would throw InvalidCastException.
                ChannelIndexByName.Add(r["inputstringvalue"].ToString().ToUpper(CultureInfo.InvariantCulture), (int)r["inputnumericvalue"]);
            }
            // The reader is not wrapped in a using block, so it is closed explicitly before the
            // command and connection are disposed.
            r.Close();
        }
    }

    #endregion

    #region public methods

    /// <summary>
    /// Returns the invertAlarms flag of the channel whose output index (bEq2Out true) or sensor
    /// index (false) equals SensorChannelNumber.
    /// </summary>
    internal bool GetInvertAlarmsForChannel(int SensorChannelNumber, int SensorDBSN, bool bEq2Out = true)
    {
        // Channels are scanned in the definition's enumeration order and the first match decides;
        // with no match the result is false. There is no ContainsKey guard on SensorDBSN here as
        // there is in ConvertAllChannels.
        foreach (Channel channel in sensorDefs[SensorDBSN].Values)
        {
            if ((bEq2Out ? channel.OutChannelIndex : channel.SensorChannelIndex) == SensorChannelNumber)
            {
                return channel.invertAlarms;
            }
        }
        return false;
    }

    /// <summary>
    /// Reverses ReadSensorData's path: each non-compensation channel of definition iSensorDBSN
    /// takes its engineering value from dDoubleEngineeringValues at OutChannelIndex and stores a
    /// raw integer at OutChannelIndex or SensorChannelIndex, chosen by bEq2Out. Any slot that no
    /// channel wrote, or whose helper failed, holds int.MinValue.
    /// </summary>
    internal int[] ConvertAllChannels(double[] dDoubleEngineeringValues, int iSensNo, int iSensorDBSN, bool bEq2Out = true)
    {
        // Four slots fix the usable indexes at 0..3; an index of 4 or more throws
        // IndexOutOfRangeException, which none of the handlers below catch, so it reaches the
        // caller.
        int[] rawSamples = new int[4] { int.MinValue, int.MinValue, int.MinValue, int.MinValue };

        try
        {
            // An unknown sensor definition is thrown and at once caught by the ArgumentException
            // handler, so the caller gets all four slots as int.MinValue plus an event log entry
            // 6101.
            if (!sensorDefs.ContainsKey(iSensorDBSN))
                throw new ArgumentException(ResourceStrings.ako(22855) + iSensNo.ToString() + ResourceStrings.ako(22899) + iSensorDBSN.ToString());
            foreach (Channel channel in sensorDefs[iSensorDBSN].Values)
            {
                // Compensation channels are skipped, so their slot stays int.MinValue unless
                // another channel maps to it.
                if (channel.Compensation)
                    continue;
                int toInt = bEq2Out ? channel.OutChannelIndex : channel.SensorChannelIndex;
                // The input index is OutChannelIndex even when bEq2Out is false, so that flag
                // changes only the destination slot. A NaN input leaves the slot at int.MinValue.
                if (double.IsNaN(dDoubleEngineeringValues[channel.OutChannelIndex]))
                    continue;
                // Channel types without a case here fall through the switch and leave their slot
                // at int.MinValue.
                switch (channel.type)
                {
                    case ChannelType.DewPointTemp:
                        // getDewpoint receives the whole array and reads element 0, not this
                        // channel's OutChannelIndex.
                        rawSamples[toInt] = this.getDewpoint(dDoubleEngineeringValues, iSensNo, channel.outChannelNo);
                        break;
                    case ChannelType.DewPointTempRH:
                        // 25 is passed as the reference temperature for every DewPointTempRH
                        // channel.
                        rawSamples[toInt] = this.getDifferentialPressure(dDoubleEngineeringValues[channel.OutChannelIndex], 25d, iSensNo, channel.outChannelNo);
                        break;
                    case ChannelType.ExtendedRelativeHumidity:
                        // Control channels are written as int.MinValue explicitly; other channels
                        // of this type keep the engineering value truncated toward zero, e.g. 57.9
                        // becomes 57 and -3.7 becomes -3.
                        if (channel.controlChannel)
                        {
                            rawSamples[toInt] = int.MinValue;
                        }
                        else
                        {
                            rawSamples[toInt] = (int)dDoubleEngineeringValues[channel.OutChannelIndex];
                        }
                        break;
                    case ChannelType.RelativeHumidity:
                        rawSamples[toInt] = this.getRelativeHumidity(dDoubleEngineeringValues[channel.OutChannelIndex], iSensNo, channel.outChannelNo);
                        break;
                    case ChannelType.Humidity:
                    case ChannelType.PH:
                        rawSamples[toInt] = this.getHumidity(dDoubleEngineeringValues[channel.OutChannelIndex], iSensNo, channel.outChannelNo);
                        break;
                    case ChannelType.VOC:
                        // Uses the extended K table and no calibration data, so the sensor and
                        // channel numbers play no part for this type.
                        rawSamples[toInt] = this.getThermocoupleRawKExtended(dDoubleEngineeringValues[channel.OutChannelIndex]);
                        break;
                    case ChannelType.CO2PPM:
                        // Uses the extended T table and no calibration data.
                        rawSamples[toInt] = this.getThermocoupleRawTExtended(dDoubleEngineeringValues[channel.OutChannelIndex]);
                        break;
                    case ChannelType.DifferentialPressure:
                        rawSamples[toInt] = this.getPT100Raw(dDoubleEngineeringValues[channel.OutChannelIndex], iSensNo, channel.outChannelNo);
                        break;
                    case ChannelType.Pyranometer:
                        rawSamples[toInt] = this.getPT1000Raw(dDoubleEngineeringValues[channel.OutChannelIndex], iSensNo, channel.outChannelNo);
                        break;
                    case ChannelType.PrecipitationIntensity:
                        // Truncated toward zero like the non-control ExtendedRelativeHumidity
                        // case.
                        rawSamples[toInt] = (int)dDoubleEngineeringValues[channel.OutChannelIndex];
                        break;
                    case ChannelType.FLOWRATE:
                        // Definition 60, output channel 3 uses a derating factor of 0.992; every
                        // other FLOWRATE channel uses getFU06's default of 0.95.
                        if (iSensorDBSN == 60 && channel.outChannelNo == 0x03)
                        {
                            rawSamples[toInt] = this.getFU06(dDoubleEngineeringValues[channel.OutChannelIndex], iSensNo, channel.outChannelNo, 0.992);
                        }
                        else
                        {
                            rawSamples[toInt] = this.getFU06(dDoubleEngineeringValues[channel.OutChannelIndex], iSensNo, channel.outChannelNo);
                        }
                        break;
                    case ChannelType.ABSOLUTEHUMIDITY:
                        rawSamples[toInt] = this.getSonicRawValue(dDoubleEngineeringValues[channel.OutChannelIndex], iSensNo, channel.outChannelNo);
                        break;
                    case ChannelType.SPECIFICHUMIDITY:
                        rawSamples[toInt] = this.getHumidity(dDoubleEngineeringValues[channel.OutChannelIndex], iSensNo, channel.outChannelNo);
                        break;
                    case ChannelType.DewpointDeficitCalc:
                        rawSamples[toInt] = this.getLinearRaw(dDoubleEngineeringValues[channel.OutChannelIndex], iSensNo, channel.outChannelNo);
                        break;
                    case ChannelType.PT1000:
                        // RelativeHumidity and PT1000 channel types both go through
                        // getRelativeHumidity.
                        rawSamples[toInt] = this.getRelativeHumidity(dDoubleEngineeringValues[channel.OutChannelIndex], iSensNo, channel.outChannelNo);
                        break;
                    case ChannelType.TTH:
                        // The exception aborts the loop: slots filled by earlier channels keep
                        // their values, later channels are not converted, and the handler returns
                        // the partly filled array.
                        throw new NotImplementedException(ResourceStrings.ako(23192));
                }
            }
            return rawSamples;
        }
        catch (ArgumentException aex)
        {
            // All three handlers log the message under event id 6101 and return rawSamples as it
            // stands, not a fresh array.
            CLogIF.WriteEventLogEntry(aex.Message, EventLogEntryType.Error, 6101);
            return rawSamples;
        }
        catch (NotImplementedException nEx)
        {
            CLogIF.WriteEventLogEntry(nEx.Message, EventLogEntryType.Error, 6101);
            return rawSamples;
        }
        catch (NullReferenceException nlex)
        {
            CLogIF.WriteEventLogEntry(nlex.Message, EventLogEntryType.Error, 6101);
            return rawSamples;
        }
    }

    /// <summary>
    /// Inverts a linear calibration. Offset and gain come from calibration data for the sensor and
    /// channel when present, else 0 and 0.05, and ChannelCalcs.InvCalcsLinear does the arithmetic;
    /// ConvertAllChannels uses it for DewpointDeficitCalc channels.
    /// </summary>
    private int getLinearRaw(double value, int SensNo, int ChanNo)
    {
        double gain = 0.05d;
        double offset = 0d;
        try
        {
            Dictionary<int, double> calData = channelCalibration.CalData(SensNo, ChanNo);
            // ContainsKey guards only the calibration dictionary; the ChannelIndexByName lookup
            // itself throws KeyNotFoundException when the name is not in DownSampleXMLKey, which
            // lands in the handler and yields int.MinValue.
            if (calData.ContainsKey(ChannelIndexByName[ResourceStrings.ako(18717)]))
            {
                offset = calData[ChannelIndexByName[ResourceStrings.ako(18717)]];
            }
            if (calData.ContainsKey(ChannelIndexByName[ResourceStrings.ako(18708)]))
            {
                gain = calData[ChannelIndexByName[ResourceStrings.ako(18708)]];
            }
            // The cast requires channelCalibration to be a ChannelCalcs at run time; an
            // InvalidCastException is not among the handled exceptions.
            return ((ChannelCalcs)channelCalibration).InvCalcsLinear(value, offset, gain);
        }
        catch (KeyNotFoundException knfEx)
        {
            CLogIF.WriteEventLogEntry(knfEx.Message, EventLogEntryType.Error, 6109);
            return int.MinValue;
        }
    }

    /// <summary>
    /// Gathers offset, gain, full scale and eleven coefficients from calibration data and passes
    /// them with the reference temperature to InvCalcslDifferentialPressure. Defaults are offset 0,
    /// gain 1, full scale 20 and all coefficients 0.
    /// </summary>
    private int getDifferentialPressure(double value, double referenceTemp, int SensNo, int ChanNo)
    {
        double gain = 1d;
        double offset = 0d;
        double fullScale = 20d;
        double[] coefficients = new double[11];
        try
        {
            Dictionary<int, double> calData = channelCalibration.CalData(SensNo, ChanNo);
            if (calData.ContainsKey(ChannelIndexByName[ResourceStrings.ako(18717)]))
            {
                offset = calData[ChannelIndexByName[ResourceStrings.ako(18717)]];
            }
            if (calData.ContainsKey(ChannelIndexByName[ResourceStrings.ako(18708)]))
            {
                gain = calData[ChannelIndexByName[ResourceStrings.ako(18708)]];
            }
            if (calData.ContainsKey(ChannelIndexByName[ResourceStrings.ako(23203)]))
            {
                fullScale = calData[ChannelIndexByName[ResourceStrings.ako(23203)]];
            }
            // The first coefficient's key is looked up without a guard, so a missing name fails
            // the whole conversion with int.MinValue. Coefficients occupy consecutive keys: if it
            // resolves to 40, keys 40 through 50 fill coefficients[0..10], and an absent key
            // leaves its entry at 0.
            int firstCoefficient = ChannelIndexByName[ResourceStrings.ako(23250)];
            for (int key = firstCoefficient; key < coefficients.Length + firstCoefficient; key++)
            {
                if (calData.ContainsKey(key))
                {
                    coefficients[key - firstCoefficient] = calData[key];
                }
            }
            return ((ChannelCalcs)channelCalibration).InvCalcslDifferentialPressure(value, referenceTemp, gain, offset, fullScale, coefficients);
        }
        catch (ArithmeticException aex)
        {
            CLogIF.WriteEventLogEntry(aex.Message, EventLogEntryType.Error, 6010);
            return int.MinValue;
        }
        catch (KeyNotFoundException knfex)
        {
            CLogIF.WriteEventLogEntry(knfex.Message, EventLogEntryType.Error, 6010);
            return int.MinValue;
        }
    }

    /// <summary>
    /// Scales the value by the ratio of two calibration entries and clamps it to 12 bits. Both
    /// entries are read without ContainsKey, so a channel lacking either one gives int.MinValue via
    /// KeyNotFoundException.
    /// </summary>
    private int getRelativeHumidity(double value, int SensNo, int ChanNo)
    {
        try
        {
            Dictionary<int, double> calData = channelCalibration.CalData(SensNo, ChanNo);
            double vcc = calData[ChannelIndexByName[ResourceStrings.ako(18818)]];
            // Example: with the divisor entry 2500 and the numerator entry 4095 the factor is
            // 1.638, and a value of 1250 gives 2047.5, which Math.Round's default to-even rounding
            // turns into 2048.
            double factor = calData[ChannelIndexByName[ResourceStrings.ako(18866)]] / vcc;
            int raw = (int)Math.Round(value * factor);
            // Clamping to 0..4095 makes -5 become 0 and 5000 become 4095.
            if (raw < 0)
            {
                return 0;
            }
            else if (raw > 4095)
            {
                return 4095;
            }
            else
            {
                return raw;
            }
        }
        catch (ArithmeticException aex)
        {
            CLogIF.WriteEventLogEntry(aex.Message, EventLogEntryType.Error, 6111);
            return int.MinValue;
        }
        catch (KeyNotFoundException knfex)
        {
            CLogIF.WriteEventLogEntry(knfex.Message, EventLogEntryType.Error, 6111);
            return int.MinValue;
        }
    }

    /// <summary>
    /// The same linear inversion as getLinearRaw, but with a default gain of 1 instead of 0.05 and
    /// event id 6112; ConvertAllChannels routes Humidity, PH and SPECIFICHUMIDITY channels here.
    /// </summary>
    private int getHumidity(double value, int SensNo, int ChanNo)
    {
        double gain = 1d;
        double offset = 0d;
        try
        {
            Dictionary<int, double> calData = channelCalibration.CalData(SensNo, ChanNo);
            if (calData.ContainsKey(ChannelIndexByName[ResourceStrings.ako(18717)]))
            {
                offset = calData[ChannelIndexByName[ResourceStrings.ako(18717)]];
            }
            if (calData.ContainsKey(ChannelIndexByName[ResourceStrings.ako(18708)]))
            {
                gain = calData[ChannelIndexByName[ResourceStrings.ako(18708)]];
            }
            return ((ChannelCalcs)channelCalibration).InvCalcsLinear(value, offset, gain);
        }
        catch (KeyNotFoundException knfex)
        {
            CLogIF.WriteEventLogEntry(knfex.Message, EventLogEntryType.Error, 6112);
            return int.MinValue;
        }
    }

    /// <summary>
    /// Each of A, B and C falls back to the constants declared below unless calibration data
    /// supplies it individually; InverseCalcsPT100 then gives the raw value, which the int cast
    /// truncates toward zero.
    /// </summary>
    private int getPT100Raw(double value, int SensNo, int ChanNo)
    {
        double A = 0.00390803, B = -5.775E-07, C = -4.183E-12;
        try
        {
            Dictionary<int, double> calData = channelCalibration.CalData(SensNo, ChanNo);
            if (calData.ContainsKey(ChannelIndexByName[ResourceStrings.ako(18927)]))
            {
                A = calData[ChannelIndexByName[ResourceStrings.ako(18927)]];
            }
            if (calData.ContainsKey(ChannelIndexByName[ResourceStrings.ako(18921)]))
            {
                B = calData[ChannelIndexByName[ResourceStrings.ako(18921)]];
            }
            if (calData.ContainsKey(ChannelIndexByName[ResourceStrings.ako(18915)]))
            {
                C = calData[ChannelIndexByName[ResourceStrings.ako(18915)]];
            }
            return (int)((ChannelCalcs)channelCalibration).InverseCalcsPT100(value, A, B, C);
        }
        catch (ArithmeticException aex)
        {
            CLogIF.WriteEventLogEntry(aex.Message, EventLogEntryType.Error, 6116);
            return int.MinValue;
        }
        catch (KeyNotFoundException knfex)
        {
            CLogIF.WriteEventLogEntry(knfex.Message, EventLogEntryType.Error, 6116);
            return int.MinValue;
        }
    }

    /// <summary>
    /// Finds the raw sample whose forward conversion by CalcsPT1000 comes within 0.1 of the
    /// requested temperature, by search rather than an inverse formula. A coarse pass evaluates 200
    /// evenly spaced samples to bracket the value, then a fine pass walks the bracket one sample at
    /// a time. The six entries assigned to R0, Rt, R300, A, B and C are required; T0 defaults to
    /// 100 and is multiplied by 1000 when calibration supplies it.
    /// </summary>
    private int getPT1000Raw(double value, int SensNo, int ChanNo)
    {
        double k1A = 0.00390803, k1B = -5.775E-07, k1C = -4.183E-12;
        double R0 = double.NaN, Rt = double.NaN, A = double.NaN, B = double.NaN, C = double.NaN, R300 = double.NaN, T0 = 100d;
        int Ps = 12, Qs = 200;
        try
        {
            Dictionary<int, double> calData = channelCalibration.CalData(SensNo, ChanNo);
            if (calData.ContainsKey(ChannelIndexByName[ResourceStrings.ako(18942)]))
            {
                T0 = calData[ChannelIndexByName[ResourceStrings.ako(18942)]] * 1000d;
            }
            R0 = calData[ChannelIndexByName[ResourceStrings.ako(18818)]];
            Rt = calData[ChannelIndexByName[ResourceStrings.ako(18866)]];
            R300 = calData[ChannelIndexByName[ResourceStrings.ako(18858)]];
            A = calData[ChannelIndexByName[ResourceStrings.ako(18909)]];
            B = calData[ChannelIndexByName[ResourceStrings.ako(18900)]];
            C = calData[ChannelIndexByName[ResourceStrings.ako(18887)]];

            //Resolution - 12 bits, 16 bits if the reference exceeds 4096
            if (Rt > 4096)
            {
                // With 16 bits the search space is 65536 samples and the coarse step becomes 65536
                // / 200 = 327 by integer division.
                Ps = 16;
            }

            // samples starts as the end of the search range; the bracketing loop may narrow it to
            // the end of one coarse interval.
            int samples = (int)Math.Pow(2, Ps);
            int internalSamples = 0;
            double[] sampleIntervals = new double[Qs];

            // samples / Qs * i is (samples / Qs) * i in integer arithmetic: with 12 bits 4096 /
            // 200 = 20, so coarse points sit at 0, 20, ..., 3980, and samples 3981..4095 are never
            // coarse points.
            for (int i = 0; i < Qs; i++)
            {
                double temperature = ((ChannelCalcs)channelCalibration).CalcsPT1000(samples / Qs * i, R0, R300, B, Rt, A, C, k1A, k1B, k1C, T0, (int)Math.Pow(2, Ps));
                sampleIntervals[i] = temperature;
            }
            // The bracket test assumes temperature rises with the sample number. For a value
            // inside coarse interval 7 with 12 bits, the fine range becomes 140..159. If no
            // interval contains the value (NaN coarse points, or a value above the 3980 point),
            // the range stays 0..4095 and the whole space is scanned.
            for (int i = 0; i < sampleIntervals.Length - 1; i++)
            {
                if (value >= sampleIntervals[i] && value <= sampleIntervals[i + 1])
                {
                    internalSamples = i * (samples / Qs);
                    samples = (i + 1) * (samples / Qs);
                }
            }
            // The first sample whose temperature lies strictly within 0.1 of the value is
            // returned, NaN results being skipped. With no hit an ArithmeticException is thrown
            // and caught below, giving int.MinValue and event 6119.
            for (int i = internalSamples; i < samples; i++)
            {
                double temperature = ((ChannelCalcs)channelCalibration).CalcsPT1000(i, R0, R300, B, Rt, A, C, k1A, k1B, k1C, T0, (int)Math.Pow(2, Ps));
                if (!double.IsNaN(temperature) && temperature > value - 0.1 && temperature < value + 0.1)
                {
                    return i;
                }
            }
            throw new ArithmeticException(ResourceStrings.ako(23237) + value.ToString(CultureInfo.InvariantCulture));
        }
        catch (ArithmeticException aex)
        {
            CLogIF.WriteEventLogEntry(aex.Message, EventLogEntryType.Error, 6119);
            return int.MinValue;
        }
        catch (KeyNotFoundException knfex)
        {
            CLogIF.WriteEventLogEntry(knfex.Message, EventLogEntryType.Error, 6119);
            return int.MinValue;
        }
    }

    /// <summary>
    /// Searches 12-bit samples for the one whose CalcThermistor temperature, at the given
    /// resistance and derating factor, is closest to value; resistance is DefaultResistance unless
    /// calibration data supplies one.
    /// </summary>
    private int getFU06(double value, int SensNo, int ChanNo, double deratingFactor = 0.95)
    {
        double resistance = DefaultResistance;
        double TTres = double.MaxValue;
        int maxSample = int.MinValue;
        try
        {
            Dictionary<int, double> calData = channelCalibration.CalData(SensNo, ChanNo);
            if (calData.ContainsKey(ChannelIndexByName[ResourceStrings.ako(18942)]))
            {
                resistance = calData[ChannelIndexByName[ResourceStrings.ako(18942)]];
            }
            int max = (int)Math.Pow(2, 12);
            // The scan starts at 4096 / 20 = 204, so samples 0..203 are never candidates.
            for (int i = max / 20; i < max; i++)
            {
                double TT = ((ChannelCalcs)channelCalibration).CalcThermistor(12, i, resistance, deratingFactor);
                // NaN results are skipped without ending the search. While the distance shrinks
                // the best sample is updated; the first sample whose distance is equal or larger
                // returns the previous best, which assumes the error has a single minimum.
                // Example: distances 3.0, 1.2, 0.4, 0.9 at samples 300..303 return 302.
                if (!double.IsNaN(TT))
                {
                    TT = Math.Abs(TT - value);
                    if (TT < TTres)
                    {
                        TTres = TT;
                        maxSample = i;
                    }
                    else
                    {
                        return maxSample;
                    }
                }
            }
            // Reached only when the distance kept shrinking all the way to 4095 or every result
            // was NaN; the handler turns it into int.MinValue.
            throw new ArithmeticException(ResourceStrings.ako(23237) + value.ToString(CultureInfo.InvariantCulture));
        }
        catch (ArithmeticException arEx)
        {
            CLogIF.WriteEventLogEntry(arEx.Message, EventLogEntryType.Error, 6119);
            return int.MinValue;
        }
        catch (KeyNotFoundException knfEx)
        {
            CLogIF.WriteEventLogEntry(knfEx.Message, EventLogEntryType.Error, 6119);
            return int.MinValue;
        }
    }

    /// <summary>
    /// Reads element 0 of the engineering array whatever the channel, divides by vref (default 1),
    /// subtracts offset (default 0), truncates and clamps to 0..4095. Example: 2000 with vref 0.5
    /// and offset 10 gives 3990.
    /// </summary>
    private int getDewpoint(double[] dDoubleEngineeringValues, int SensNo, int iChanNo)
    {
        double vref = 1d, offset = 0d;
        try
        {
            // A NaN in element 0 returns int.MinValue before any calibration lookup.
            if (double.IsNaN(dDoubleEngineeringValues[0]))
            {
                return int.MinValue;
            }
            Dictionary<int, double> calData = channelCalibration.CalData(SensNo, iChanNo);
            if (calData.ContainsKey(ChannelIndexByName[ResourceStrings.ako(18717)]))
            {
                offset = calData[ChannelIndexByName[ResourceStrings.ako(18717)]];
            }
            if (calData.ContainsKey(ChannelIndexByName[ResourceStrings.ako(18708)]))
            {
                vref = calData[ChannelIndexByName[ResourceStrings.ako(18708)]];
            }
            // A vref of 0 does not throw in double arithmetic; it gives infinity, which the clamp
            // turns into 4095 for a positive input and 0 for a negative one.
            double value = dDoubleEngineeringValues[0] / vref - offset;
            if (value < 0)
            {
                return 0;
            }
            else if (value > 4095)
            {
                return 4095;
            }
            else
            {
                return (int)value;
            }
        }
        catch (ArgumentException aex)
        {
            CLogIF.WriteEventLogEntry(aex.Message, EventLogEntryType.Error, 6120);
            return int.MinValue;
        }
        catch (ArithmeticException arEx)
        {
            CLogIF.WriteEventLogEntry(arEx.Message, EventLogEntryType.Error, 6120);
            return int.MinValue;
        }
        catch (KeyNotFoundException knfex)
        {
            CLogIF.WriteEventLogEntry(knfex.Message, EventLogEntryType.Error, 6120);
            return int.MinValue;
        }
    }

    /// <summary>
    /// Decodes one frame into SensorData and records it. The frame must hold 3 or 6 entries and
    /// DecodeRawValues must not run past it, otherwise an empty SensorData comes back. After the
    /// base class computes values, raw values are inserted per channel and each computed value is
    /// checked against the limits stored for its channel.
    /// </summary>
    internal SensorData ReadSensorData(int[] iRaw, int iSensNo, int iSensorDBSN, DateTime dtSample, int iMaxSample = 4096, bool bPassThrough = false)
    {
        bool bValid = false;
        if (iRaw.Length != 3 && iRaw.Length != 6)
        {
            CLogIF.WriteDebugLine(ResourceStrings.ako(23142) + iSensorDBSN.ToString(CultureInfo.InvariantCulture));
            return new SensorData();
        }
        // Unlike in ConvertAllChannels, this throw is not caught here, so the caller sees the
        // ArgumentException.
        if (!sensorDefs.ContainsKey(iSensorDBSN))
            throw new ArgumentException(ResourceStrings.ako(22855) + iSensNo.ToString() + ResourceStrings.ako(22899) + iSensorDBSN.ToString());

        double[] rawValues;
        try
        {
            // For definition 37 DecodeRawValues clears bits in iRaw before checking its checksum,
            // so the caller's array is changed by this call.
            rawValues = DecodeRawValues(iRaw, iSensorDBSN, bPassThrough);
        }
        catch (IndexOutOfRangeException)
        {
            CLogIF.WriteDebugLine(ResourceStrings.ako(23425) + iSensNo.ToString(CultureInfo.InvariantCulture));
            return new SensorData();
        }
        // iMaxSample goes through to the base class unchanged, and NaN entries from decoding reach
        // it as they are.
        SensorData sensorData = base.GetSensorData(rawValues, iSensNo, iSensorDBSN, iMaxSample);

        using (SqlConnection conn = new SqlConnection(ConnectionString))
        using (SqlCommand cmd = new SqlCommand())
        {
            cmd.Connection = conn;
            conn.Open();
            string sSensNo = iSensNo.ToString(CultureInfo.InvariantCulture);
            string sDate = dtSample.ToString(ResourceStrings.ako(25770), CultureInfo.InvariantCulture);
            // Only channels with a positive sensor channel number, an index inside the decoded
            // array and no compensation flag are written. One command object is reused with new
            // text for each statement on the single open connection.
            foreach (Channel channel in sensorDefs[iSensorDBSN].Values.Where(c => c.sensorChannelNo > 0 && c.SensorChannelIndex < rawValues.Length && !c.Compensation))
            {
                if (double.IsNaN(rawValues[channel.SensorChannelIndex]))
                    continue;
                string sChanNo = channel.outChannelNo.ToString(CultureInfo.InvariantCulture);
                string sRaw = rawValues[channel.SensorChannelIndex].ToString(CultureInfo.InvariantCulture);
                // The statement is concatenated from resource text fragments and the sensor
                // number, output channel number, raw value and formatted sample time; the numbers
                // use the invariant culture, so a raw of 1234.5 appears as 1234.5 whatever the
                // regional settings.
                cmd.CommandText = ResourceStrings.ako(23458) + sSensNo + ResourceStrings.ako(18628) + sChanNo + ResourceStrings.ako(23325) + sRaw + ResourceStrings.ako(23340) + sDate + ResourceStrings.ako(23386) + sSensNo + ResourceStrings.ako(18628) + sChanNo + ResourceStrings.ako(23360) + sDate + ResourceStrings.ako(23405) + sSensNo + ResourceStrings.ako(32607) + sChanNo + ResourceStrings.ako(32607) + sRaw + ResourceStrings.ako(32760) + sDate + ResourceStrings.ako(23744);
                cmd.ExecuteNonQuery();
            }
            for (int i = 0; i < sensorData.dataValues.Length; i++)
            {
                // Limits are queried by position: computed value i uses channel number i + 1.
                cmd.CommandText = ResourceStrings.ako(18575) + iSensNo.ToString(CultureInfo.InvariantCulture) + ResourceStrings.ako(18628) + (i + 1).ToString(CultureInfo.InvariantCulture);
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        // GetFloat does no conversion, so the first two columns must be single
                        // precision (SQL real). NULL becomes NaN, meaning no limit on that side.
                        // Column 0 is the maximum and column 1 the minimum.
                        float max = reader.IsDBNull(0) ? float.NaN : reader.GetFloat(0);
                        float min = reader.IsDBNull(1) ? float.NaN : reader.GetFloat(1);
                        // A minimum and maximum that are both missing or zero to six decimals mean
                        // no limits. A zero minimum alone is kept: with min 0 and max 50, a value
                        // of -1 is rejected; likewise a zero maximum is enforced when the minimum
                        // is non-zero.
                        if (float.IsNaN(min) || Math.Round(min, 6) == 0d)
                        {
                            if (float.IsNaN(max) || Math.Round(max, 6) == 0d)
                            {
                                min = max = float.NaN;
                            }
                        }
                        // && binds tighter than ||, so the test is (min set and value below it) or
                        // (max set and value above it); a NaN value fails both comparisons and
                        // passes.
                        if (!float.IsNaN(min) && sensorData.dataValues[i] < min || !float.IsNaN(max) && sensorData.dataValues[i] > max)
                        {
                            sensorData.dataValues[i] = double.NaN;
                            // continue skips setting bValid, so a rejected value does not count
                            // toward keeping the frame.
                            continue;
                        }
                    }
                    // Reached when the value passes or no limit row exists; one such value is
                    // enough to keep the whole SensorData.
                    bValid = true;
                }
            }
            // If every value was rejected, or there were none, an empty SensorData replaces the
            // computed one; the raw inserts above stay in the database.
            if (!bValid)
            {
                return new SensorData();
            }
        }
        return sensorData;
    }

    /// <summary>
    /// Unpacks a frame into one double per sensor channel. Skid sensors give a single 12-bit value;
    /// definitions 37, 44, 46 and 69 have fixed layouts; bPassThrough copies entries as they are;
    /// the rest follow the type of the channel stored under key 0. Many layouts pack two 12-bit
    /// values into three bytes: for iRaw {0x12, 0x34, 0x56} the default case gives 0x346 = 838 and
    /// 0x125 = 293.
    /// </summary>
    private double[] DecodeRawValues(int[] iRaw, int iSensorDBSN, bool bPassThrough = false)
    {
        if (SensorDefs.IsSkid(iSensorDBSN))
        {
            // Example: iRaw[1] = 0xAB and iRaw[2] = 0xC5 give 0xABC = 2748. This branch returns
            // before sensorDefs is consulted.
            return new double[] { (iRaw[1] << 4) + ((iRaw[2] & 0xF0) >> 4) };
        }
        // The array length is the highest sensorChannelNo; a layout that writes more values than
        // that throws IndexOutOfRangeException, which is logged and rethrown below.
        int maxChannel = 0;
        foreach (Channel channel in sensorDefs[iSensorDBSN].Values)
        {
            if (channel.sensorChannelNo > maxChannel)
            {
                maxChannel = channel.sensorChannelNo;
            }
        }
        double[] values = new double[maxChannel];
        try
        {
            if (iSensorDBSN == 37)
            {
                // The 12-bit received checksum is the low nibble of iRaw[4] with iRaw[5]. That
                // nibble is then cleared in the caller's array so the CRC over the first five
                // entries covers only data, and only the CRC's low 12 bits are compared. On
                // mismatch every channel becomes NaN.
                int checksum = ((iRaw[4] & 0x0F) << 8) + iRaw[5];
                iRaw[4] &= 0xF0;
                if ((calcCheckSum(iRaw, 5) & 0xFFF) == checksum)
                {
                    // The first two values share iRaw[2]: its low nibble completes the first, its
                    // high nibble the second.
                    values[0] = (iRaw[1] << 4) + (iRaw[2] & 0x0F);
                    values[1] = (iRaw[0] << 4) + (iRaw[2] >> 4);
                    values[2] = (iRaw[3] << 4) + (iRaw[4] >> 4);
                }
                else
                {
                    for (int i = 0; i < values.Length; i++)
                    {
                        values[i] = double.NaN;
                    }
                }
                return values;
            }
            if (iSensorDBSN == 44)
            {
                values[0] = (iRaw[1] << 4) + (iRaw[2] & 0x0F);
                // Further values are decoded only when the definition has that many entries, so a
                // one-channel definition needs only the first three entries.
                if (sensorDefs[iSensorDBSN].Count >= 2)
                {
                    values[1] = (iRaw[0] << 4) + (iRaw[2] >> 4);
                }
                if (sensorDefs[iSensorDBSN].Count >= 3)
                {
                    int state = (iRaw[3] << 4) + (iRaw[4] >> 4);
                    // The third value is a two-state flag: 0xAA maps to 170, 0x55 to 0, and any
                    // other 12-bit pattern to NaN.
                    if (state == 0xAA)
                    {
                        values[2] = 170d;
                    }
                    else if (state == 0x55)
                    {
                        values[2] = 0d;
                    }
                    else
                    {
                        values[2] = double.NaN;
                    }
                }
                return values;
            }
            if (iSensorDBSN == 46)
            {
                values[0] = (iRaw[1] << 4) + (iRaw[2] & 0x0F);
                values[1] = (iRaw[0] << 4) + (iRaw[2] >> 4);
                // Bit 4 of iRaw[2] sets the third value to 170 or 0; the same bit is also part of
                // the high nibble used for the second value.
                values[2] = (iRaw[2] & 0x10) == 0x10 ? 170 : 0;
                return values;
            }
            if (iSensorDBSN == 69)
            {
                // Whole entries are reordered: the first value from iRaw[1], the second from
                // iRaw[2], the third from iRaw[0].
                values[0] = iRaw[1];
                values[1] = iRaw[2];
                values[2] = iRaw[0];
                return values;
            }
            if (bPassThrough)
            {
                // Copies the first values.Length entries unchanged; a definition with more
                // channels than the frame has entries throws IndexOutOfRangeException.
                for (int i = 0; i < values.Length; i++)
                {
                    values[i] = iRaw[i];
                }
                return values;
            }
            // The layout follows the type of the definition's entry under key 0; later entries are
            // checked only where a case tests them.
            switch (sensorDefs[iSensorDBSN][0].type)
            {
                case ChannelType.DewPointTemp:
                    // For definition 40 a CRC-16 over the first four entries must equal the
                    // big-endian 16-bit value in iRaw[4] and iRaw[5]. Otherwise, or when either of
                    // the top two bits of iRaw[0] is set, the value is NaN.
                    if (iSensorDBSN == 40 && !isCheckSumOk(iRaw, 4, (iRaw[4] << 8) + iRaw[5]))
                    {
                        values[0] = double.NaN;
                    }
                    else if ((iRaw[0] & 0xC0) != 0)
                    {
                        values[0] = double.NaN;
                    }
                    else
                    {
                        // Big-endian 32-bit value; with the top two bits of iRaw[0] clear it stays
                        // below 2^30, so the int sum cannot turn negative. Example: {0x01, 0x02,
                        // 0x03, 0x04} gives 16909060.
                        values[0] = (iRaw[0] << 24) + (iRaw[1] << 16) + (iRaw[2] << 8) + iRaw[3];
                    }
                    break;
                case ChannelType.ExtendedRelativeHumidity:
                    // Whole entries, not 12-bit packing; the second value is read only when the
                    // second definition entry is also of this type.
                    values[0] = iRaw[1];
                    if (sensorDefs[iSensorDBSN].Count >= 2 && sensorDefs[iSensorDBSN][1].type == ChannelType.ExtendedRelativeHumidity)
                    {
                        values[1] = iRaw[2];
                    }
                    break;
                case ChannelType.PH:
                    // Unlike the default layout, the first value pairs iRaw[0] with the low nibble
                    // of iRaw[2].
                    values[0] = (iRaw[0] << 4) + (iRaw[2] & 0x0F);
                    if (sensorDefs[iSensorDBSN].Count >= 2 && sensorDefs[iSensorDBSN][1].type == ChannelType.SPECIFICHUMIDITY)
                    {
                        values[1] = (iRaw[1] << 4) + (iRaw[2] >> 4);
                    }
                    break;
                case ChannelType.CO2PPM:
                case ChannelType.VOC:
                    // The cast to short makes iRaw[0]:iRaw[2] a signed 16-bit word, the two low
                    // bits are masked off, and integer division by 4 keeps the sign. Example:
                    // 0xFF, 0xFC gives -4 and then -1; 0x01, 0x00 gives 256 / 4 = 64.
                    values[0] = (short)(((iRaw[0] << 8) + iRaw[2]) & 0xFFFC) / 4;
                    // When the second entry is compensation or relative humidity, the frame
                    // carries a 10-bit value and a 12-bit value sent twice for verification.
                    if (sensorDefs[iSensorDBSN][1].Compensation || sensorDefs[iSensorDBSN][1].type == ChannelType.RelativeHumidity)
                    {
                        // Ten bits, iRaw[1] with the low two bits of iRaw[2], then multiplied by 4
                        // by the final shift; e.g. iRaw[1] = 0x10 with low bits 1 gives 65 * 4 =
                        // 260.
                        values[1] = (short)(((iRaw[1] << 2) + (iRaw[2] & 3)) << 2);
                        short first = (short)((iRaw[4] << 4) + (iRaw[5] & 0x0F));
                        short second = (short)((iRaw[3] << 4) + (iRaw[5] >> 4));
                        // The two copies must agree and fall within 427..3108 inclusive; otherwise
                        // the third value is NaN.
                        if (first != second || first > VALID_RAW_MAX || first < VALID_RAW_MIN)
                        {
                            values[2] = double.NaN;
                        }
                        else
                        {
                            values[2] = first;
                        }
                    }
                    else
                    {
                        ChannelType secondType = sensorDefs[iSensorDBSN][1].type;
                        if (secondType == ChannelType.CO2PPM || secondType == ChannelType.VOC)
                        {
                            // The second word is rebuilt from iRaw[1] as high byte, bits 1 and 0
                            // of iRaw[2] as 128 and 64, and the low nibble of iRaw[5] shifted left
                            // by two, then divided by 4 like the first.
                            short second = (short)(iRaw[1] << 8);
                            if ((iRaw[2] & 2) != 0)
                            {
                                second |= 128;
                            }
                            if ((iRaw[2] & 1) != 0)
                            {
                                second |= 64;
                            }
                            second += (short)(((iRaw[5] & 0x0F) << 2) & 0xFFFC);
                            values[1] = second / 4;
                            second = (short)((iRaw[3] << 4) + (iRaw[5] >> 4));
                            // Here verification requires iRaw[3] to equal iRaw[4] byte for byte,
                            // plus the same 427..3108 range on the value built from iRaw[3] and
                            // the high nibble of iRaw[5].
                            if (iRaw[3] != iRaw[4] || second > VALID_RAW_MAX || second < VALID_RAW_MIN)
                            {
                                values[2] = double.NaN;
                            }
                            else
                            {
                                values[2] = second;
                            }
                        }
                    }
                    break;
                case ChannelType.TTH:
                    // Little-endian 16-bit values: {0x34, 0x12} gives 0x1234 = 4660.
                    values[0] = iRaw[0] + (iRaw[1] << 8);
                    if (sensorDefs[iSensorDBSN].Count >= 2 && sensorDefs[iSensorDBSN][1].type == ChannelType.TTH)
                    {
                        values[1] = iRaw[2] + (iRaw[3] << 8);
                    }
                    break;
                default:
                    // Up to four 12-bit values, as many as iNumberOfSensorChannels says; the
                    // fourth pairs iRaw[5] with the low nibble of iRaw[4], whose high nibble
                    // belongs to the third.
                    values[0] = (iRaw[1] << 4) + (iRaw[2] & 0x0F);
                    if (sensorDefs[iSensorDBSN].iNumberOfSensorChannels >= 2)
                    {
                        values[1] = (iRaw[0] << 4) + (iRaw[2] >> 4);
                    }
                    if (sensorDefs[iSensorDBSN].iNumberOfSensorChannels >= 3)
                    {
                        values[2] = (iRaw[3] << 4) + (iRaw[4] >> 4);
                    }
                    if (sensorDefs[iSensorDBSN].iNumberOfSensorChannels >= 4)
                    {
                        values[3] = (iRaw[5] << 4) + (iRaw[4] & 0x0F);
                    }
                    break;
            }
            return values;
        }
        catch (IndexOutOfRangeException ioorEx)
        {
            // Logs the message with the definition number and rethrows, which ReadSensorData turns
            // into an empty SensorData.
            CLogIF.WriteDebugLine(string.Format(CultureInfo.InvariantCulture, ResourceStrings.ako(23804), ioorEx.Message, iSensorDBSN));
            throw;
        }
    }

    /// <summary>
    /// checks the received checksum against the checksum calculated over the data
    /// </summary>
    /// <param name="iArray">holds the raw data</param>
    /// <param name="iLength">the length to check</param>
    /// <param name="iChecksum">checksum</param>
    /// <returns>returns true if the checksums match</returns>
    internal bool isCheckSumOk(int[] iArray, int iLength, int iChecksum)
    {
        // Only the first iLength entries are covered, so the transmitted checksum must lie beyond
        // them.
        return iChecksum == calcCheckSum(iArray, iLength);
    }

    /// <summary>
    /// calculates a CRC-16 checksum over the received data
    /// </summary>
    /// <param name="iSampleArray">the raw byte array to check</param>
    /// <param name="iLength">the length of the array to calculate upon</param>
    /// <returns>crc value as an int</returns>
    internal int calcCheckSum(int[] iSampleArray, int iLength)
    {
        // The reflected polynomial 0xA001 with start value 0xFFFF and no final XOR is the Modbus
        // CRC-16 definition; for the ASCII bytes of "123456789" it yields 0x4B37.
        const int POLYNOMIAL = 0xA001;
        const int INITIALVALUE = 0xFFFF;
        int acc = INITIALVALUE;
        for (int j = 0; j < iLength; j++)
        {
            acc = acc ^ iSampleArray[j];
            for (int i = 0; i < 8; i++)
            {
                // The low bit is taken before the shift, and when it was 1 the polynomial is XORed
                // into the shifted value; this runs eight times per entry.
                int lobit = acc & 0x0001;
                acc >>= 1;
                if (lobit == 1)
                    acc ^= POLYNOMIAL;
            }
        }
        return acc;
    }

    /// <summary>
    /// Decodes the received datestring from the sensor and returns a datestring
    /// </summary>
    /// <param name="dateString">sample from the sensor</param>
    /// <returns>returns the extracted date value</returns>
    public String DecodeDate(int[] dateString)
    {
        try
        {
            // m takes 8 bits from the low nibble of entry 0 and the high nibble of entry 1; d
            // takes 12 bits from the low nibble of entry 1 and all of entry 2.
            int m = ((dateString[0] & 0x0F) << 4) + ((dateString[1] & 0xF0) >> 4);
            int d = ((dateString[1] & 0x0F) << 8) + (dateString[2]);
            // m is rewritten as (m % 12 + 1) * 100 + m / 12 + 6. Example: entries {0x01, 0xE0,
            // 0x2A} give m = 30 and d = 42, so m becomes 7 * 100 + 2 + 6 = 708 and the result is
            // "0708/042".
            m = ((m % 12) + 1) * 100 + (m / 12 + 6);
            // The format strings set minimum widths only, so a d above 999 prints four digits.
            // Fewer than three entries throw IndexOutOfRangeException, which the FormatException
            // handler does not catch.
            return m.ToString("0000", CultureInfo.InvariantCulture) + "/" + d.ToString("000", CultureInfo.InvariantCulture);
        }
        catch (FormatException fex)
        {
            CLogIF.WriteEventLogEntry(fex.Message, EventLogEntryType.Error, 6050);
            return string.Empty;
        }
    }
    /// <summary>
    /// returns the sensor type detected from the sample preamble
    /// </summary>
    /// <param name="samples"></param>
    /// <param name="sensor"></param>
    /// <returns></returns>
    public SensorKind DetectSensorType(int[] samples, INPUTTYPE sensor)
    {
        // None is returned when no pattern matches.
        SensorKind retManType = SensorKind.None;
        try
        {
            // For AD_CUSTOMENG input only the high nibbles of the first three entries are
            // compared: all 0xB gives CustomEngP and all 0xD gives CustomEngJ, so 0xB3, 0xB0, 0xBF
            // still counts as CustomEngP.
            if (sensor is INPUTTYPE.AD_CUSTOMENG)
            {
                if ((samples[0] & 0xF0) == 0xB0 && (samples[1] & 0xF0) == 0xB0 && (samples[2] & 0xF0) == 0xB0)
                {
                    return SensorKind.CustomEngP;
                }
                else
                if ((samples[0] & 0xF0) == 0xD0 && (samples[1] & 0xF0) == 0xD0 && (samples[2] & 0xF0) == 0xD0)
                {
                    return SensorKind.CustomEngJ;
                }
            }
            else
            {
                // The manual patterns need six entries and are tested in order, the first match
                // winning: P and E look at entries 0, 4 and 5, while C, J and 8 require all six
                // entries to equal the preamble.
                if (samples.Length >= 6)
                {
                    if (samples[0] == PREAMBLE_MANUAL_P && samples[4] == PREAMBLE_MANUAL_P && samples[5] == PREAMBLE_MANUAL_P)
                    {
                        return SensorKind.ManualP;
                    }
                    else
                    if ((samples[0] & 0xF0) == PREAMBLE_MANUAL_E && samples[4] == PREAMBLE_MANUAL_E && samples[5] == PREAMBLE_MANUAL_E)
                    {
                        return SensorKind.ManualE;
                    }
                    else
                    if (samples[0] == PREAMBLE_MANUAL_C && samples[1] == PREAMBLE_MANUAL_C && samples[2] == PREAMBLE_MANUAL_C && samples[3] == PREAMBLE_MANUAL_C && samples[4] == PREAMBLE_MANUAL_C && samples[5] == PREAMBLE_MANUAL_C)
                    {
                        return SensorKind.ManualC;
                    }
                    else
                    if (samples[0] == PREAMBLE_MANUAL_J && samples[1] == PREAMBLE_MANUAL_J && samples[2] == PREAMBLE_MANUAL_J && samples[3] == PREAMBLE_MANUAL_J && samples[4] == PREAMBLE_MANUAL_J && samples[5] == PREAMBLE_MANUAL_J)
                    {
                        return SensorKind.ManualJ;
                    }
                    else
                    if (samples[0] == PREAMBLE_MANUAL_8 && samples[1] == PREAMBLE_MANUAL_8 && samples[2] == PREAMBLE_MANUAL_8 && samples[3] == PREAMBLE_MANUAL_8 && samples[4] == PREAMBLE_MANUAL_8 && samples[5] == PREAMBLE_MANUAL_8)
                    {
                        return SensorKind.Manual8;
                    }
                }

                // The sonic test and skid patterns need only three entries and are tested after
                // the manual ones, so a six-entry frame of 0xAA still reaches Skid. Frames shorter
                // than three entries throw IndexOutOfRangeException, which the ArgumentException
                // handler does not catch.
                if (samples[0] == PREAMBLE_SONIC2_TEST && samples[1] == PREAMBLE_SONIC2_TEST && samples[2] == PREAMBLE_SONIC2_TEST)
                {
                    return SensorKind.SonicTest;
                }
                else if (samples[0] == PREAMBLE_SKID1 && samples[1] == PREAMBLE_SKID1 && samples[2] == PREAMBLE_SKID1)
                {
                    return SensorKind.Skid;
                }
            }
            return retManType;
        }
        catch (ArgumentException aex)
        {
            CLogIF.WriteEventLogEntry(aex.Message, EventLogEntryType.Error, 6051);
            return SensorKind.None;
        }
    }

    /// <summary>
    /// Decodes a value whose low 11 bits are a mantissa and whose higher bits are a power-of-ten
    /// exponent, divides it by 100, rounds it and caps it at 4095. Channel 1 reads dRaw[0] and
    /// channel 2 reads dRaw[1]; any other channel logs an ArgumentException under 6021 and returns
    /// NaN.
    /// </summary>
    protected override double CalcsWoodWatch(double[] dRaw, int iSensorDBSN, int iChanNo)
    {
        double dRWOutRaw = double.NaN;
        try
        {
            int iRWOutRaw;
            switch (iChanNo)
            {
                case 1:
                    iRWOutRaw = (int)Math.Round(dRaw[0]);
                    break;
                case 2:
                    iRWOutRaw = (int)Math.Round(dRaw[1]);
                    break;
                default:
                    throw new ArgumentException(ResourceStrings.ako(23607) + iChanNo.ToString() + ResourceStrings.ako(23597));
            }
            // Example: raw 1234 has exponent 0 and gives 12.34, rounded to 12; raw 2 * 2048 + 500
            // = 4596 gives 500 * 100 / 100 = 500. Large enough exponents push the result above
            // 4095, where it is capped.
            dRWOutRaw = (iRWOutRaw & 0x7ff) * Math.Pow(10, iRWOutRaw >> 11) / 100.0d;
            // Math.Round uses to-even rounding, so 12.5 becomes 12.
            return dRWOutRaw > 4095 ? 4095 : Math.Round(dRWOutRaw);
        }
        catch (ArgumentException aex)
        {
            CLogIF.WriteEventLogEntry(aex.Message, EventLogEntryType.Error, 6021);
            return double.NaN;
        }
        catch (ArithmeticException aex)
        {
            CLogIF.WriteEventLogEntry(aex.Message, EventLogEntryType.Error, 6021);
            return double.NaN;
        }
    }

    /// <summary>
    /// calculates a float value from raw data in bytes 
    /// </summary>
    /// <param name="dRaw">array that holds the bytes received</param>
    /// <param name="iSensorDBSN">database sensor id</param>
    /// <param name="iChanNo">channel number of the sensor</param>
    /// <returns>float value as a double, or double.Nan if an error occured</returns>
    protected override double CalcsReferenceReal(double[] dRaw, int iSensorDBSN, int iChanNo)
    {

        // Create 4-byte array to copy data into
        byte[] b = new byte[4];
        try
        {
            // Up to four entries are narrowed to bytes; with fewer than four the remaining bytes
            // stay zero, and entries past the fourth are ignored.
            for (int i = 0; (i < dRaw.Length) && (i < b.Length); i++)
            {
                b[i] = (Byte)dRaw[i];
            }
            // BitConverter reads the bytes in the machine's byte order; on a little-endian machine
            // {0, 0, 0x80, 0x3F} gives 1.0.
            return BitConverter.ToSingle(b, 0);
        }
        catch (ArithmeticException arEx)
        {
            CLogIF.WriteEventLogEntry(arEx.Message, EventLogEntryType.Error, 6018);
            return double.NaN;
        }

    }
    #endregion

    #region sensor calc sonic
    /// <summary>
    /// Temperature-to-Voltage (Celsius) for Thermocouple - Type J, 0 to 1200 in steps of 10
    /// </summary>
    double[] temperatureC2J = new double[] { 0, 507, 1019, 1536, 2058, 2585, 3115, 3649, 4186, 4725, 5268, 5812, 6359, 6907, 7457, 8008, 8560, 9113, 9667, 10222, 10777, 11332, 11887, 12442, 12998, 13553, 14108, 14663, 15217, 15771, 16325, 16879, 17432, 17984, 18537, 19089, 19640, 20192, 20743, 21295, 21846, 22397, 22949, 23501, 24054, 24607, 25161, 25716, 26272, 26829, 27388, 27949, 28511, 29075, 29642, 30210, 30782, 31356, 31933, 32513, 33096, 33683, 34273, 34867, 35464, 36066, 36671, 37280, 37893, 38510, 39130, 39754, 40382, 41013, 41647, 42283, 42922, 43563, 44207, 44852, 45498, 46144, 46790, 47434, 48076, 48716, 49354, 49989, 50621, 51249, 51875, 52496, 53115, 53729, 54341, 54948, 55553, 56155, 56753, 57349, 57942, 58533, 59121, 59708, 60293, 60876, 61459, 62039, 62619, 63199, 63777, 64355, 64933, 65510, 66087, 66664, 67240, 67815, 68390, 68964, 69536 };
    /// <summary>
    /// Temperature-to-Voltage (Celsius) for Thermocouple - Type K, from 0 in steps of 10
    /// </summary>
    double[] temperatureC2K = new double[] { 0, 397, 798, 1203, 1611, 2022, 2436, 2850, 3266, 3681, 4095, 4508, 4919, 5327, 5733, 6137, 6539, 6939, 7338, 7737, 8137, 8537, 8938, 9341, 9745, 10151, 10560, 10969, 11381, 11793, 12207, 12623, 13039, 13456, 13874, 14292, 14712, 15132, 15552, 15974, 16395, 16818, 17241, 17664, 18088, 18513, 18938, 19363, 19788, 20214, 20640, 21066, 21493, 21919, 22346, 22772, 23198, 23624, 24050, 24476, 24902, 25327, 25751, 26176, 26599, 27022, 27445, 27867, 28288, 28709, 29128, 29547, 29965, 30383, 30799, 31214, 31629, 32042, 32455, 32866, 33277, 33686, 34095, 34502, 34909, 35314, 35718, 36121, 36524, 36925, 37325, 37724, 38122, 38519, 38915, 39310, 39703, 40096, 40488, 40879, 41269, 41657, 42045, 42432, 42817, 43202, 43585, 43968, 44349, 44729, 45108, 45486, 45863, 46238, 46612, 46985, 47356, 47726, 48095, 48462, 48828, 49192, 49555, 49916, 50276, 50633, 50990, 51344, 51697, 52049, 52398, 52747, 53093, 53439, 53782, 54125, 54466, 54807 };
    /// <summary>
    /// Temperature-to-Voltage (Celsius) for Thermocouple - Type R, from 0 in steps of 10
    /// </summary>
    double[] temperatureC2R = new double[] { 0, 54, 111, 171, 232, 296, 363, 431, 501, 573, 647, 723, 800, 879, 959, 1041, 1124, 1208, 1294, 1380, 1468, 1557, 1647, 1738, 1830, 1923, 2017, 2111, 2207, 2303, 2400, 2498, 2596, 2695, 2795, 2896, 2997, 3099, 3201, 3304, 3407, 3511, 3616, 3721, 3826, 3933, 4039, 4146, 4254, 4362, 4471, 4580, 4689, 4799, 4910, 5021, 5132, 5244, 5356, 5469, 5582, 5696, 5810, 5925, 6040, 6155, 6272, 6388, 6505, 6623, 6741, 6860, 6979, 7098, 7218, 7339, 7460, 7582, 7703, 7826, 7949, 8072, 8196, 8320, 8445, 8570, 8696, 8822, 8949, 9076, 9203, 9331, 9460, 9589, 9718, 9848, 9978, 10109, 10240, 10371, 10503, 10636, 10768, 10902, 11035, 11170, 11304, 11439, 11574, 11710, 11846, 11983, 12119, 12257, 12394, 12532, 12669, 12808, 12946, 13085, 13224, 13363, 13502, 13642, 13782, 13922, 14062, 14202, 14343, 14483, 14624, 14765, 14906, 15047, 15188, 15329, 15470, 15611, 15752, 15893, 16035, 16176, 16317, 16458, 16599, 16741, 16882, 17022, 17163, 17304, 17445, 17585, 17726, 17866, 18006, 18146, 18286, 18425, 18564, 18703, 18842, 18981, 19119, 19257, 19395, 19533, 19670, 19807, 19944, 20080, 20215, 20350, 20483, 20616, 20748, 20878, 21006 };
    /// <summary>
    /// Temperature-to-Voltage (Celsius) for Thermocouple - Type T, from -100 in steps of 5
    /// </summary>
    double[] temperatureC2T = new double[] { -3378, -3235, -3089, -2939, -2788, -2633, -2475, -2315, -2152, -1987, -1819, -1648, -1475, -1299, -1121, -940, -757, -571, -383, -193, 0, 195, 391, 589, 789, 992, 1196, 1403, 1611, 1822, 2035, 2250, 2467, 2687, 2908, 3131, 3357, 3584, 3813, 4044, 4277, 4512, 4749, 4987, 5227, 5469, 5712, 5957, 6204, 6452, 6702, 6954, 7207, 7462, 7718, 7975, 8235, 8495, 8757, 9021, 9286, 9553, 9820, 10090, 10360, 10632, 10905, 11180, 11456, 11733, 12011, 12291, 12572, 12854, 13137, 13421, 13707, 13993, 14281, 14570, 14860, 15151, 15443, 15736, 16030, 16325, 16621, 16919, 17217, 17516, 17816, 18118, 18420, 18723, 19027, 19332, 19638, 19945, 20252, 20560, 20869 };
    /// <summary>
    /// Temperature-to-Voltage (Celsius) for Thermocouple - Type T, from -270 in steps of 5
    /// </summary>
    double[] temperatureC2TExtended = new double[] { -6258, -6248, -6232, -6209, -6180, -6146, -6105, -6059, -6007, -5950, -5888, -5823, -5753, -5680, -5603, -5523, -5439, -5351, -5261, -5167, -5070, -4969, -4865, -4759, -4648, -4535, -4419, -4300, -4177, -4052, -3923, -3791, -3657, -3519, -3379, -3235, -3089, -2939, -2788, -2633, -2475, -2315, -2152, -1987, -1819, -1648, -1475, -1299, -1121, -940, -757, -571, -383, -193, 0, 195, 391, 589, 789, 992, 1196, 1403, 1611, 1822, 2036, 2250, 2467, 2687, 2908, 3131, 3357, 3584, 3813, 4044, 4277, 4512, 4749, 4987, 5227, 5469, 5712, 5957, 6204, 6452, 6704, 6954, 7207, 7462, 7718, 7975, 8235, 8495, 8757, 9021, 9288, 9553, 9820, 10090, 10360, 10632, 10905, 11180, 11456, 11733, 12013, 12291, 12572, 12854, 13137, 13421, 13707, 13993, 14281, 14570, 14860, 15151, 15443, 15736, 16030, 16325, 16621, 16919, 17217, 17516, 17819, 18118, 18420, 18723, 19027, 19332, 19638, 19945, 20252, 20560, 20872 };
    /// <summary>
    /// Temperature-to-Voltage (Celsius) for Thermocouple - Type K, from -100 in steps of 10
    /// </summary>
    double[] temperatureC2KExtended = new double[] { -3554, -3243, -2920, -2587, -2243, -1889, -1527, -1156, -778, -392, 0, 397, 798, 1203, 1611, 2022, 2436, 2850, 3266, 3681, 4095, 4508, 4919, 5327, 5733, 6137, 6539, 6939, 7338, 7737, 8137, 8537, 8938, 9341, 9745, 10151, 10560, 10969, 11381, 11793, 12207, 12623, 13039, 13456, 13874, 14292, 14712, 15132, 15552, 15974, 16395, 16818, 17241, 17664, 18088, 18513, 18938, 19363, 19788, 20214, 20640, 21066, 21493, 21919, 22346, 22772, 23198, 23624, 24050, 24476, 24902, 25327, 25751, 26176, 26599, 27022, 27445, 27867, 28288, 28709, 29128, 29547, 29965, 30383, 30799, 31214, 31629, 32042, 32455, 32866, 33277, 33686, 34095, 34502, 34909, 35314, 35718, 36121, 36524, 36925, 37325, 37724, 38122, 38519, 38915, 39310, 39703, 40096, 40488, 40879, 41269, 41657, 42045, 42432, 42817, 43202, 43585, 43968, 44349, 44729, 45108, 45486, 45863, 46238, 46612, 46985, 47356, 47726, 48095, 48462, 48828, 49192, 49555, 49916, 50276, 50633, 50990, 51344, 51697, 52049, 52398, 52747, 53093, 53439, 53782, 54125, 54466, 54807 };

    /// <summary>
    /// Linear interpolation in temperatureC2KExtended. Below -100 gives 0, and an index at or past
    /// the last table point gives 32767, so exactly the last point returns 32767 rather than its
    /// table value. Results are not clamped, so temperatures below 0 give negative numbers.
    /// Example: 25 gives index 12.5, halfway between 798 and 1203, i.e. 1000.5, which rounds to
    /// even as 1000.
    /// </summary>
    private int getThermocoupleRawKExtended(double temp)
    {
        if (temp < TC_START_K_EXT)
        {
            return 0;
        }
        // temp is at least the start value here, so the int cast truncates toward zero and acts as
        // a floor; rest is the fraction between two table points.
        int a = (int)((temp - TC_START_K_EXT) / TC_STEP_K_EXT);
        if (a >= temperatureC2KExtended.Length - 1)
        {
            return 32767;
        }
        double rest = (temp - TC_START_K_EXT) / TC_STEP_K_EXT - a;
        return (int)Math.Round(temperatureC2KExtended[a] + rest * (temperatureC2KExtended[a + 1] - temperatureC2KExtended[a]));
    }

    /// <summary>
    /// The same interpolation over temperatureC2TExtended, from -270 in steps of 5. Example: 2.5
    /// gives index 54.5 between 0 and 195, i.e. 97.5, which rounds to 98.
    /// </summary>
    private int getThermocoupleRawTExtended(double temp)
    {
        if (temp < TC_START_T_EXT)
        {
            return 0;
        }
        int a = (int)((temp - TC_START_T_EXT) / TC_STEP_T_EXT);
        if (a >= temperatureC2TExtended.Length - 1)
        {
            return 32767;
        }
        double rest = (temp - TC_START_T_EXT) / TC_STEP_T_EXT - a;
        return (int)Math.Round(temperatureC2TExtended[a] + rest * (temperatureC2TExtended[a + 1] - temperatureC2TExtended[a]));
    }

    /// <summary>
    /// get the raw sample from the temperature.
    /// </summary>
    private int getSonicRawValue(double temp, int SensNo, int ChanNo)
    {
        // factor defaults to 1 and the thermocouple type to T; both can come from calibration
        // data, with the stored type number cast to int, which drops any fraction.
        double factor = 1;
        int temperatureRaw;
        THERMOCOUPLETYPE eType = THERMOCOUPLETYPE.TypeT;
        try
        {
            Dictionary<int, double> calData = channelCalibration.CalData(SensNo, ChanNo);
            if (calData.ContainsKey(ChannelIndexByName[ResourceStrings.ako(18708)]))
            {
                factor = calData[ChannelIndexByName[ResourceStrings.ako(18708)]];
            }
            if (calData.ContainsKey(ChannelIndexByName[ResourceStrings.ako(23672)]))
            {
                // ArgumentOutOfRangeException derives from ArgumentException, so an undefined type
                // number ends in the ArgumentException handler with int.MinValue.
                // KeyNotFoundException from an unknown name is caught by neither handler and
                // propagates to the caller.
                if (!Enum.IsDefined(typeof(THERMOCOUPLETYPE), (int)calData[ChannelIndexByName[ResourceStrings.ako(23672)]]))
                    throw new ArgumentOutOfRangeException(ResourceStrings.ako(23657));
                eType = (THERMOCOUPLETYPE)(int)calData[ChannelIndexByName[ResourceStrings.ako(23672)]];
            }

            // Each type's table is scaled with a 4096-step resolution, and the result is clamped
            // to 0..4095 afterwards.
            switch (eType)
            {
                case THERMOCOUPLETYPE.TypeJ:
                    temperatureRaw = getThermocoupleRawTemperatureJ(temp, factor, Math.Pow(2, 12));
                    break;
                case THERMOCOUPLETYPE.TypeK:
                    temperatureRaw = getThermocoupleRawTemperatureK(temp, factor, Math.Pow(2, 12));
                    break;
                case THERMOCOUPLETYPE.TypeR:
                    temperatureRaw = getThermocoupleRawTemperatureR(temp, factor, Math.Pow(2, 12));
                    break;
                case THERMOCOUPLETYPE.TypeT:
                    temperatureRaw = getThermocoupleRawTemperatureT(temp, factor, Math.Pow(2, 12));
                    break;
                default:
                    throw new ArgumentException(ResourceStrings.ako(24041));
            }
            if (temperatureRaw < 0)
            {
                return 0;
            }
            else if (temperatureRaw > 4095)
            {
                return 4095;
            }
            else
            {
                return temperatureRaw;
            }
        }
        catch (ArithmeticException arEx)
        {
            CLogIF.WriteEventLogEntry(arEx.Message, EventLogEntryType.Error, 6057);
            return int.MinValue;
        }
        catch (ArgumentException aex)
        {
            CLogIF.WriteEventLogEntry(aex.Message, EventLogEntryType.Error, 6057);
            return int.MinValue;
        }
    }

    /// <summary>
    /// Interpolates temperatureC2K in 10-degree steps from 0, rounds the interpolated entry, then
    /// scales it by TVcc / 1000 / 2500 * Resolution. Negative temperatures give 0, and an index at
    /// or past the last table point gives 4095. Example: 25 with TVcc 1000 and Resolution 4096
    /// interpolates to 1000.5, rounds to 1000 and scales to 1638.4, returned as 1638.
    /// </summary>
    private int getThermocoupleRawTemperatureK(double temp, double TVcc, double Resolution)
    {
        double t1 = (temp - 0) / 10;
        double rawValue = 0.0d;

        if (temp >= 0)
        {
            int a = (int)t1;

            if (a >= temperatureC2K.Length - 1)
            {
                return 4095;
            }
            double a1 = temperatureC2K[a];
            double rest = (temp - 0) / 10 - a;
            a1 = Math.Round(a1 + rest * (temperatureC2K[a + 1] - a1));

            rawValue = Math.Round((a1 * TVcc) / 1000 / 2500 * Resolution);
        }
        else
        {
            rawValue = 0;
        }
        return (int)rawValue;
    }
    /// <summary>
    /// The same scheme as the K variant over temperatureC2J. Example: 10 hits index 1 exactly,
    /// entry 507; with TVcc 1 the scaled value 507 / 1000 / 2500 * 4096, about 0.83, rounds to 1.
    /// </summary>
    private int getThermocoupleRawTemperatureJ(double temp, double TVcc, double Resolution)
    {
        double t1 = (temp - 0) / 10;
        double rawValue = 0.0d;

        if (temp >= 0)
        {
            int a = (int)t1;

            if (a >= temperatureC2J.Length - 1)
            {
                return 4095;
            }
            double a1 = temperatureC2J[a];
            double rest = (temp - 0) / 10 - a;
            a1 = Math.Round(a1 + rest * (temperatureC2J[a + 1] - a1));

            rawValue = Math.Round((a1 * TVcc) / 1000 / 2500 * Resolution);
        }
        else
        {
            rawValue = 0;
        }
        return (int)rawValue;
    }
    /// <summary>
    /// The same scheme as the K variant over temperatureC2R.
    /// </summary>
    private int getThermocoupleRawTemperatureR(double temp, double TVcc, double Resolution)
    {
        double t1 = (temp - 0) / 10;
        double rawValue = 0.0d;

        if (temp >= 0)
        {
            int a = (int)t1;

            if (a >= temperatureC2R.Length - 1)
            {
                return 4095;
            }
            double a1 = temperatureC2R[a];
            double rest = (temp - 0) / 10 - a;
            a1 = Math.Round(a1 + rest * (temperatureC2R[a + 1] - a1));

            rawValue = Math.Round((a1 * TVcc) / 1000 / 2500 * Resolution);
        }
        else
        {
            rawValue = 0;
        }
        return (int)rawValue;
    }
    /// <summary>
    /// The same scheme over temperatureC2T, starting at -100 in 5-degree steps, so temperatures
    /// between -100 and 0 interpolate negative entries and the result can be negative;
    /// getSonicRawValue clamps that to 0.
    /// </summary>
    private int getThermocoupleRawTemperatureT(double temp, double TVcc, double Resolution)
    {
        // Subtracting -100 adds 100: -100 maps to index 0 and 0 maps to index 20, the table's zero
        // entry.
        double t1 = (temp - -100) / 5;
        double rawValue = 0.0d;

        if (temp >= -100)
        {
            int a = (int)t1;

            if (a >= temperatureC2T.Length - 1)
            {
                return 4095;
            }
            double a1 = temperatureC2T[a];
            double rest = (temp - -100) / 5 - a;
            a1 = Math.Round(a1 + rest * (temperatureC2T[a + 1] - a1));

            rawValue = Math.Round((a1 * TVcc) / 1000 / 2500 * Resolution);
        }
        else
        {
            rawValue = 0;
        }
        return (int)rawValue;
    }

    /// <summary>
    /// getSonicRawValue casts a calibration entry to this enum and accepts only these four numbers.
    /// </summary>
    internal enum THERMOCOUPLETYPE : int
    {
        TypeJ = 74,
        TypeK = 75,
        TypeR = 82,
        TypeT = 84,
    }
    #endregion
}
