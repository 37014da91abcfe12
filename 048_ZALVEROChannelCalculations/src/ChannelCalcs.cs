/*
 * Converts raw analog-to-digital counts from measurement channels into temperatures, humidity, dew
 * point margin, differential pressure and clamped scaled readings, and the inverse methods map
 * values back to raw counts or microvolts. Thermocouple conversions share the private lookup
 * tables: the forward methods turn counts into microvolts and search a table, and the inverse
 * methods interpolate inside the same table and rescale to counts. The precision path chains a
 * two-point count-to-microvolt scaling, a cold-junction term from the inverse lookup, a table
 * search and a three-point temperature correction. The PT100, PT1000 and thermistor wrappers
 * compute an uncorrected temperature and then apply an error interpolated between three
 * calibration points. No method writes to any field, so calls need no particular order.
 */
using System;
using System.Globalization;

namespace ZALVERO.ChannelCalculations
{
    /// <summary>
    /// The tables and delegates are only read by the methods below, so one instance can convert
    /// values for many channels.
    /// </summary>
    public class ChannelCalcs
    {
        /// <summary>
        /// Added to a kelvin result from the thermistor fits to give Celsius, and subtracted from
        /// Celsius in CalcsAbsoluteHumidity to give kelvin: 20 − (−273.15) = 293.15.
        /// </summary>
        public const double ABSOLUTE_ZERO = -273.15;
        /// <summary>
        /// Fraction of full scale used as the thermistor validity window: a raw count is accepted
        /// only from (1 − limit) × max to limit × max, so at 12 bits (max 4095) it spans 204.75 to
        /// 3890.25 counts.
        /// </summary>
        public const double STD_THERM_RANGE_LIMIT = 0.95;
        /// <summary>
        /// Wider window for the rangeLimit parameter of CalcThermistor and CalcsThermistor; at 12
        /// bits it accepts 32.76 to 4062.24 counts.
        /// </summary>
        public const double DP_THERM_RANGE_LIMIT = 0.992;
        /// <summary>
        /// First and last zeroOffsets indices read by the differential pressure methods; the
        /// entries at these indices apply at or beyond the ends of the temperature grid.
        /// </summary>
        private const int ZERO_OFFSETS_MIN_INDEX = 0;
        private const int ZERO_OFFSETS_MAX_INDEX = 10;
        /// <summary>
        /// Entry i of zeroOffsets belongs to temperature 10 + 2i, so index 0 is 10, index 5 is 20
        /// and index 10 is 30; the methods can read up to index 10, so the array needs at least
        /// eleven entries once any entry is non-zero.
        /// </summary>
        private const int ZERO_OFFSETS_MIN_TEMP = 10;
        private const int ZERO_OFFSETS_MAX_TEMP = 30;
        private const int ZERO_OFFSETS_TEMP_STEP = 2;

        #region Thermocouple Calculations
        // key values used in determining thermocouple.
        private const double VREF = 2500;
        private const double ADNOM = 6125;
        private const double OFFSET_BREAK = 500d; // offset above this value 
        // signifies that the offset is actually Ambient Count

        private const double JSTEP = 10;
        private const double JSTART = 0;

        // used for all other thermocouple types
        private const int CJ_THERMISTOR_MAX = 3108;
        private const int CJ_THERMISTOR_MIN = 427;

        /// <summary>
        /// Same spacing rule for KTable and RTable: entry i is the value at 10 × i degrees,
        /// starting from 0.
        /// </summary>
        private const double KSTEP = 10;
        private const double KSTART = 0;
        private const double RSTEP = 10;
        private const double RSTART = 0;
        /// <summary>
        /// TTable starts at −100 with 5 degree steps, so entry 20 is the 0 degree entry and holds
        /// 0.
        /// </summary>
        private const double TSTEP = 5;
        private const double TSTART = -100;
        private const double ADFS = 12500;
        /// <summary>
        /// PTTable entry i is the value at −270 + 5i degrees; entry 54 is 0 degrees and holds 0.
        /// </summary>
        private const double PTSTEP = 5;
        private const double PTSTART = -270;
        /// <summary>
        /// PKTable entry i is the value at −100 + 10i degrees; entry 10 is 0 degrees and holds 0.
        /// </summary>
        private const double PKSTEP = 10;
        private const double PKSTART = -100;

#pragma warning disable IDE1006 // Naming Styles
        // Tables for Thermocouple
        //    typeJ
        private double[] JTable = { /* 0  */ 0, 507, 1019, 1536, 2058, 2585, 3115, 3649, 4186, 4725,
                               /* to */ 5268, 5812, 6359, 6907, 7457, 8008, 8560, 9113, 9667, 10222,
                               /* 101 */ 10777, 11332, 11887, 12442, 12998, 13553, 14108, 14663, 15217,
                               /* to  */ 15771, 16325, 16879, 17432, 17984, 18537, 19089, 19640, 20192, 20743,
                               /* 200 */ 21295, 21846, 22397, 22949, 23501, 24054, 24607, 25161, 25716, 26272,
                               /* to  */ 26829, 27388, 27949, 28511, 29075, 29642, 30210, 30782, 31356, 31933,
                               /* 301 */ 32513, 33096, 33683, 34273, 34867, 35464, 36066, 36671, 37280, 37893,
                               /* to */ 38510, 39130, 39754, 40382, 41013, 41647, 42283, 42922, 43563, 44207,
                               /* 401 */ 44852, 45498, 46144, 46790, 47434, 48076, 48716, 49354, 49989, 50621,
                               /* to */ 51249, 51875, 52496, 53115, 53729, 54341, 54948, 55553, 56155, 56753,
                               /* 501 */ 57349, 57942, 58533, 59121, 59708, 60293, 60876, 61459, 62039, 62619,
                               /* to */ 63199, 63777, 64355, 64933, 65510, 66087, 66664, 67240, 67815, 68390,
                               /* 601 */ 68964, 69536};


        //    typeK
        private double[] KTable = { /* 0  */  0, 397, 798, 1203, 1611, 2022, 2436, 2850, 3266, 3681,
                               /* to */ 4095, 4508, 4919, 5327, 5733, 6137, 6539, 6939, 7338, 7737, 8137,
                               /* 101 */ 8537, 8938, 9341, 9745, 10151, 10560, 10969, 11381, 11793, 12207,
                               /* to  */ 12623, 13039, 13456, 13874, 14292, 14712, 15132, 15552, 15974, 16395,
                               /* 201 */ 16818, 17241, 17664, 18088, 18513, 18938, 19363, 19788, 20214, 20640,
                               /* to  */ 21066, 21493, 21919, 22346, 22772, 23198, 23624, 24050, 24476, 24902,
                               /* 300 */ 25327, 25751, 26176, 26599, 27022, 27445, 27867, 28288, 28709, 29128,
                               /* to  */ 29547, 29965, 30383, 30799, 31214, 31629, 32042, 32455, 32866, 33277,
                               /* 401 */ 33686, 34095, 34502, 34909, 35314, 35718, 36121, 36524, 36925, 37325,
                               /* to  */ 37724, 38122, 38519, 38915, 39310, 39703, 40096, 40488, 40879, 41269,
                               /* 501 */ 41657, 42045, 42432, 42817, 43202, 43585, 43968, 44349, 44729, 45108,
                               /* to  */ 45486, 45863, 46238, 46612, 46985, 47356, 47726, 48095, 48462, 48828,
                               /* 502 */ 49192, 49555, 49916, 50276, 50633, 50990, 51344, 51697, 52049, 52398,
                               /* to  */ 52747, 53093, 53439, 53782, 54125, 54466, 54807};

        //    typeR
        private double[] RTable = { /* 0  */  0, 54, 111, 171, 232, 296, 363, 431, 501, 573,
                               /* to */ 647, 723, 800, 879, 959, 1041, 1124, 1208, 1294, 1380,
                               /* 101 */ 1468, 1557, 1647, 1738, 1830, 1923, 2017, 2111, 2207, 2303,
                               /* to  */ 2400, 2498, 2596, 2695, 2795, 2896, 2997, 3099, 3201, 3304,
                               /* 201 */ 3407, 3511, 3616, 3721, 3826, 3933, 4039, 4146, 4254, 4362,
                               /* to  */ 4471, 4580, 4689, 4799, 4910, 5021, 5132, 5244, 5356, 5469,
                               /* 301 */ 5582, 5696, 5810, 5925, 6040, 6155, 6272, 6388, 6505, 6623,
                               /* to */ 6741, 6860, 6979, 7098, 7218, 7339, 7460, 7582, 7703, 7826,
                               /* 401 */ 7949, 8072, 8196, 8320, 8445, 8570, 8696, 8822, 8949, 9076,
                               /* to */ 9203, 9331, 9460, 9589, 9718, 9848, 9978, 10109, 10240, 10371,
                               /* 501 */ 10503, 10636, 10768, 10902, 11035, 11170, 11304, 11439, 11574, 11710,
                               /* to */ 11846, 11983, 12119, 12257, 12394, 12532, 12669, 12808, 12946, 13085,
                               /* 601 */ 13224, 13363, 13502, 13642, 13782, 13922, 14062, 14202, 14343, 14483,
                               /* to */ 14624, 14765, 14906, 15047, 15188, 15329, 15470, 15611, 15752, 15893,
                               /* 701 */ 16035, 16176, 16317, 16458, 16599, 16741, 16882, 17022, 17163, 17304,
                               /* to  */ 17445, 17585, 17726, 17866, 18006, 18146, 18286, 18425, 18564, 18703,
                               /* 801 */ 18842, 18981, 19119, 19257, 19395, 19533, 19670, 19807, 19944, 20080,
                               /* to  */ 20215, 20350, 20483, 20616, 20748, 20878, 21006};

        //    typeT
        private double[] TTable = { /* -100*/ -3378, -3235, -3089, -2939, -2788, -2633, -2475, -2315, -2152, -1987,
                               /* to  */ -1819, -1648, -1475, -1299, -1121, -940, -757, -571, -383, -193,
                               /*    0 */ 0, 195, 391, 589, 789, 992, 1196, 1403, 1611, 1822,
                               /* to  */ 2035, 2250, 2467, 2687, 2908, 3131, 3357, 3584, 3813, 4044,
                               /* 101 */ 4277, 4512, 4749, 4987, 5227, 5469, 5712, 5957, 6204, 6452,
                               /* to  */ 6702, 6954, 7207, 7462, 7718, 7975, 8235, 8495, 8757, 9021,
                               /* 201 */ 9286, 9553, 9820, 10090, 10360, 10632, 10905, 11180, 11456, 11733,
                               /* to  */ 12011, 12291, 12572, 12854, 13137, 13421, 13707, 13993, 14281, 14570,
                               /* 301 */ 14860, 15151, 15443, 15736, 16030, 16325, 16621, 16919, 17217, 17516,
                               /* to */ 17816, 18118, 18420, 18723, 19027, 19332, 19638, 19945, 20252, 20560,
                               /* 401 */ 20869};

        //  tables for precision thermocouple, laid out with 1 entry for every step.
        //    typePrecisionT
        //                              each index = (value - PTSTART) / PTSTEP   
        private double[] PTTable = { /* -270  */ -6258, -6248, -6232, -6209, -6180, -6146, -6105, -6059, -6007, -5950,
                               /* to  */ -5888, -5823, -5753, -5680, -5603, -5523, -5439, -5351, -5261, -5167,
                               /* -170  */ -5070, -4969, -4865, -4759, -4648, -4535, -4419, -4300, -4177, -4052,
                               /* to  */ -3923, -3791, -3657, -3519, -3379, -3235, -3089, -2939, -2788, -2633,
                               /* 100 */ -2475, -2315, -2152, -1987, -1819, -1648, -1475, -1299, -1121, -940,
                               /* 100  */ -757, -571, -383, -193, 0, 195, 391, 589, 789, 992,
                               /* 100 */ 1196, 1403, 1611, 1822, 2036, 2250, 2467, 2687, 2908, 3131,
                               /* 100  */ 3357, 3584, 3813, 4044, 4277, 4512, 4749, 4987, 5227, 5469,
                               /* 300 */ 5712, 5957, 6204, 6452, 6704, 6954, 7207, 7462, 7718, 7975,
                               /* to  */ 8235, 8495, 8757, 9021, 9288, 9553, 9820, 10090, 10360, 10632,
                               /* 400 */ 10905, 11180, 11456, 11733, 12013, 12291, 12572, 12854, 13137, 13421,
                               /* 400  */ 13707, 13993, 14281, 14570, 14860, 15151, 15443, 15736, 16030, 16325,
                               /* 500 */ 16621, 16919, 17217, 17516, 17819, 18118, 18420, 18723, 19027, 19332,
                               /* 500 */ 19638, 19945, 20252, 20560, 20872};

        //    typePrecisionK
        private double[] PKTable = { /*  -100 */ -3554, -3243, -2920, -2587, -2243, -1889, -1527, -1156, -778, -392,
                               /* to  */ 0, 397, 798, 1203, 1611, 2022, 2436, 2850, 3266, 3681,
                               /* 101 */ 4095, 4508, 4919, 5327, 5733, 6137, 6539, 6939, 7338, 7737, 8137,
                               /* to  */ 8537, 8938, 9341, 9745, 10151, 10560, 10969, 11381, 11793, 12207,
                               /* 201 */ 12623, 13039, 13456, 13874, 14292, 14712, 15132, 15552, 15974, 16395,
                               /* to  */ 16818, 17241, 17664, 18088, 18513, 18938, 19363, 19788, 20214, 20640,
                               /* 300 */ 21066, 21493, 21919, 22346, 22772, 23198, 23624, 24050, 24476, 24902,
                               /* to  */ 25327, 25751, 26176, 26599, 27022, 27445, 27867, 28288, 28709, 29128,
                               /* 401 */ 29547, 29965, 30383, 30799, 31214, 31629, 32042, 32455, 32866, 33277,
                               /* to  */ 33686, 34095, 34502, 34909, 35314, 35718, 36121, 36524, 36925, 37325,
                               /* 501 */ 37724, 38122, 38519, 38915, 39310, 39703, 40096, 40488, 40879, 41269,
                               /* to  */ 41657, 42045, 42432, 42817, 43202, 43585, 43968, 44349, 44729, 45108,
                               /* 502 */ 45486, 45863, 46238, 46612, 46985, 47356, 47726, 48095, 48462, 48828,
                               /* to  */ 49192, 49555, 49916, 50276, 50633, 50990, 51344, 51697, 52049, 52398,
                               /* 501 */ 52747, 53093, 53439, 53782, 54125, 54466, 54807};
#pragma warning restore IDE1006 // Naming Styles

        #endregion

        #region CJ values

        public enum THERMOCOUPLETYPE
        {
            MIX_TC = 0,      // no type in the calibration data: no conversion
            /// <summary>
            /// Members other than MIX_TC take the character codes of their letters, so casting a
            /// type letter such as 'K' to this enum yields the matching member.
            /// </summary>
            J = (int)'J',
            K = (int)'K',
            R = (int)'R',
            T = (int)'T'
        }
        #endregion

        #region SensorCalcs

        /// <summary>Absolute Humidity equation needs two different parameters.</summary>
        private Func<double, double> AHConstA = Temperature => (Temperature > 0) ? 17.25 : 22.27;
        /// <summary>Absolute Humidity equation needs two different parameters.</summary>
        private Func<double, double> AHConstB = Temperature => (Temperature > 0) ? 236.9 : 270.8;
        /// <summary>
        /// Celsius to Fahrenheit: 100 gives 100 × 9 / 5 + 32 = 212.
        /// </summary>
        private static Func<double, double> CtoF = Temperature => (((Temperature * 9.0) / 5.0) + 32.0);
        /// <summary>
        /// Celsius to kelvin by adding 273.16, so 25 gives 298.16.
        /// </summary>
        private static Func<double, double> CtoK = Temperature => (Temperature + 273.16);
        #endregion

        /// <summary>
        /// Converts Relative Humidity into Absolute Humidity.
        /// </summary>
        public double CalcsAbsoluteHumidity(double humidity, double temperature)
        {
            // The coefficient pair switches on the sign of the temperature: above 0 it is 17.25
            // and 236.9, at 0 or below it is 22.27 and 270.8, both used in the Magnus-form
            // exponent a × T / (b + T).
            var abConstA = AHConstA(temperature);
            var abConstB = AHConstB(temperature);

            // Humidity percent times the saturation term 0.6105 × exp(a × T / (b + T)), divided by
            // 100 and by 0.4614 times the kelvin temperature, then times 1000. Example at 50 and
            // 20: exp(17.25 × 20 / 256.9) = 3.830, × 0.6105 = 2.338, × 0.5 = 1.169, then / (0.4614
            // × 293.15 = 135.26) × 1000 ≈ 8.64.
            return humidity * .6105 * Math.Exp(abConstA * temperature / (abConstB + temperature)) / 100d / (.4614 * ((temperature) - ABSOLUTE_ZERO)) * 1000;
        }
        /// <summary>
        /// Converts Relative Humidity into Dew Point Margin.
        /// </summary>
        public double CalcsDewPointMargin(double humidity, double temperature)
        {
            // Takes the same coefficient pair as CalcsAbsoluteHumidity, chosen by the air
            // temperature and not by the dew point being solved for.
            var dpConstants = AHConstA(temperature);
            var dpExponent = AHConstB(temperature);

            // Humidity-scaled saturation term, the same quantity CalcsAbsoluteHumidity divides by
            // temperature; at 50 and 20 it is about 1.169.
            var hExponent = humidity * .6105 * Math.Exp(dpConstants * temperature / (dpExponent + temperature)) / 100.0;

            // Inverts the Magnus form: with L = ln(term / 0.6105), the dew point is b × L / (a −
            // L). At humidity 100, L equals a × T / (b + T) and the dew point equals the
            // temperature exactly, so the margin is 0.
            var dewPoint = dpExponent * Math.Log(hExponent / .6105) / (dpConstants - Math.Log(hExponent / .6105));

            // Example at 50 and 20: L = ln(1.169 / 0.6105) = 0.650, dew point = 236.9 × 0.650 /
            // 16.600 ≈ 9.27, margin ≈ 10.73. A humidity of 0 makes the log negative infinity and
            // the margin NaN.
            return (temperature - dewPoint);
        }

        /// <summary>Uses a linear equation to calculate a differential pressure value.
        /// <para>Equation: (RAW - OFFSET) * GAIN</para></summary>
        /// <param name="raw">The sensor's raw data to be converted.</param>
        public double CalcslDifferentialPressure(double raw, double temperature, double gain, double offset, double refTemp, double[] zeroOffsets)
        {
            // When every zeroOffsets entry is 0 the caller's offset is kept; any non-zero entry
            // switches to the temperature-indexed offsets.
            var useTempOffsets = false;
            foreach (var offSet in zeroOffsets)
            {
                if (offSet != 0.0)
                {
                    useTempOffsets = true;
                    break;
                }
            }

            // Temperatures at or below 10 take entry 0 and those at or above 30 take entry 10
            // without interpolation; between them the loop below picks the bracketing pair of
            // entries.
            if (useTempOffsets && temperature != double.NaN)
            {
                if (temperature <= ZERO_OFFSETS_MIN_TEMP)
                {
                    offset = zeroOffsets[ZERO_OFFSETS_MIN_INDEX];
                }
                else if (temperature >= ZERO_OFFSETS_MAX_TEMP)
                {
                    offset = zeroOffsets[ZERO_OFFSETS_MAX_INDEX];
                }
                else
                {
                    // Finds the first grid point 10 + 2 × iTempStep above the temperature and
                    // interpolates from the point before it, rounding to a whole number
                    // (Math.Round rounds halves to even). Example: temperature 15 stops at
                    // iTempStep 3 (16 > 15), fraction (15 − 14) / 2 = 0.5, so entries 100 and 110
                    // give 105. A temperature of exactly 14 gives fraction 0 and entry 2.
                    for (var iTempStep = 1; iTempStep <= (ZERO_OFFSETS_MAX_TEMP - ZERO_OFFSETS_MIN_TEMP) / ZERO_OFFSETS_TEMP_STEP; iTempStep++)
                    {
                        if (ZERO_OFFSETS_MIN_TEMP + (iTempStep * ZERO_OFFSETS_TEMP_STEP) > temperature)
                        {
                            // Equal neighbours return that entry directly, so a non-integer entry
                            // is used unrounded here, unlike the interpolated path.
                            if (zeroOffsets[iTempStep] == zeroOffsets[iTempStep - 1])
                            {
                                offset = zeroOffsets[iTempStep];
                                break;
                            }
                            // Y = [(X - Xo) / (X1 - X0)] * (Y1 - Y0) + Y0
                            offset = Math.Round((temperature - (ZERO_OFFSETS_MIN_TEMP + (ZERO_OFFSETS_TEMP_STEP * (iTempStep - 1)))) / ZERO_OFFSETS_TEMP_STEP *
                                (zeroOffsets[iTempStep] - zeroOffsets[(iTempStep - 1)]) + zeroOffsets[iTempStep - 1]);
                            break;
                        }
                    }
                }
            }
            // Example: raw 2600, offset 2500, gain 0.05 gives 5; the offset is either the argument
            // or the one chosen above.
            return (raw - offset) * gain;
        }

        /// <summary>Returns If Raw value is > 160 then 100 else 0.</summary>
        /// <param name="raw">The sensor's raw data to be converted.</param>
        public double CalcsDigital(double raw)
        {
            // NaN passes through; the threshold is strict, so 160 gives 0 and 160.5 gives 100.
            return double.IsNaN(raw) ? double.NaN : (raw > 160) ? 100 : 0;
        }
        /// <summary>Converts Humidity</summary>
        /// <param name="raw">The sensor's raw data to be converted.</param>
        /// <param name="calH">calibration of the original high value to associate with ADC value</param>
        /// <param name="calM">calibration of original mid-range value to associated with ADC value</param>
        /// <param name="calL">calibration of original low value to associate with ADC value</param>
        /// <param name="rawH">raw value from module to associate with Humidity percentage</param>
        /// <param name="rawM">raw value from module to associate with Humidity percentage</param>
        /// <param name="rawL">raw value from module to associate with Humidity percentage</param>
        public double CalcsHumidity(double raw, double calH, double calM, double calL, double rawH, double rawM, double rawL)
        {
            double humidity = double.NaN;
            // Slopes are raw counts per calibrated unit for the upper (mid to high) and lower (low
            // to mid) segments.
            double hiSlope = (rawH - rawM) / (calH - calM);
            double lowSlope = (rawM - rawL) / (calM - calL);

            // A zero slope, from equal raw calibration points, would divide by zero below, so NaN
            // is returned instead.
            if (hiSlope == 0 || lowSlope == 0)
            {
                return double.NaN;
            }
            // Raw equal to rawM takes the lower branch and returns calM exactly; raw outside rawL
            // to rawH is extrapolated along the end segment without clamping.
            if (raw > rawM)
            {
                // Example: cal 10, 50 and 90 at raw 500, 2000 and 3500 give slopes of 37.5 each,
                // so raw 2750 returns 50 + 750 / 37.5 = 70.
                humidity = calM + ((raw - rawM) / hiSlope);
            }
            else
            {
                humidity = calM - ((rawM - raw) / lowSlope);
            }
            return humidity;
        }

        /// <summary>
        /// Uses A linear equation to calculate a temperature value.
        /// <para>Equation: (RAW - OFFSET) * GAIN</para>
        /// </summary>
        /// <param name="raw">The sensor's raw data to be converted.</param>
        public double CalcsLinear(double raw, double offset, double gain)
        {
            // Example: raw 1500, offset 1000, gain 0.1 gives 50; InvCalcsLinear reverses it as
            // value / gain + offset.
            return (raw - offset) * gain;
        }
        /// <summary>Calculates the PT100</summary>
        /// <param name="raw">The sensor's raw data to be converted.</param>
        /// <param name="calH">calibration of the original high value to associate with ADC value</param>
        /// <param name="calM">calibration of original mid-range value to associated with ADC value</param>
        /// <param name="calL">calibration of original low value to associate with ADC value</param>
        /// <param name="rawH">raw value from module to associate with temperature</param>
        /// <param name="rawM">raw value from module to associate with temperature</param>
        /// <param name="rawL">raw value from module to associate with temperature</param>
        public double CalcsPT100(double raw, double calH, double calM, double calL, double rawH, double rawM, double rawL, double ACoef, double BCoef, double CCoef, double refResK)
        {
            double modH, modM, modL;
            double conversion = double.NaN;
            // Scales the count against a 4095 full scale to the resistance form CalcPT100 takes:
            // raw 4095 gives refResK × 100, and half scale gives half of that.
            double valueToCalculate = (raw / 4095d * (refResK * 100));
            conversion = CalcPT100(valueToCalculate, ACoef, BCoef, CCoef);

            valueToCalculate = (rawH / 4095d * (refResK * 100));
            // Each mod is the calibrated reference minus the uncorrected result at that
            // calibration point, so adding it moves the result onto the reference.
            modH = calH - CalcPT100(valueToCalculate, ACoef, BCoef, CCoef);

            valueToCalculate = (rawM / 4095d * (refResK * 100));
            modM = calM - CalcPT100(valueToCalculate, ACoef, BCoef, CCoef);

            valueToCalculate = (rawL / 4095d * (refResK * 100));
            modL = calL - CalcPT100(valueToCalculate, ACoef, BCoef, CCoef);

            // The correction applies only between rawL − 10 and rawH + 10 counts, exclusive at
            // both ends; outside that window the uncorrected CalcPT100 result is returned. Raw
            // equal to rawM uses the lower segment, whose weight is 1 there, giving modM.
            if (raw > rawM && raw < rawH + 10.0)
            {
                // Interpolates the correction between mid and high. Example: rawM 2000, rawH 3000,
                // modM 0.5, modH 1.5 and raw 2500 add 0.5 × 1.0 + 0.5 = 1.0.
                conversion += ((raw - rawM) / (rawH - rawM) * (modH - modM) + modM);
            }
            else if (raw <= rawM && raw > rawL - 10.0)
            {
                conversion += ((raw - rawL) / (rawM - rawL) * (modM - modL) + modL);
            }
            return conversion;
        }

        /// <summary>Calculates PT100</summary>
        /// <param name="raw">The sensor's raw data to be converted.</param>
        public double CalcPT100(double raw, double ACoef, double BCoef, double CCoef)
        {
            var conversion = double.NaN; //temp declared for readability

            var ONE_HUNDRED = 100.0;
            // Inverts the Callendar–Van Dusen relation R = 100 × (1 + A t + B t² + C (t − 100)
            // t³); value is 1 − R / 100, the constant term of the quadratic B t² + A t + value =
            // 0.
            var value = 1.0 - (raw / ONE_HUNDRED);

            conversion = (ACoef * ACoef) - (4.0 * BCoef * value);
            // Quadratic root (−A + √(A² − 4B × value)) / (2B), exact when C is 0. Example with A
            // 3.9083e-3, B −5.775e-7 and raw 138.5: value −0.385, discriminant 1.4385e-5, root ≈
            // (−3.9083e-3 + 3.7928e-3) / −1.155e-6 ≈ 100.
            conversion = (-ACoef + Math.Sqrt(conversion)) / (2.0 * BCoef);

            // For results below zero with a non-zero C, the quadratic root is only a starting
            // point that the loop refines.
            if (CCoef != 0.0 && conversion < 0.0)
            {
                var iter = 0;
                // Steps the temperature by 0.01 until the forward equation lands within 0.01 of
                // the input; with a negative C the step is upward, otherwise downward.
                while (Math.Abs((ONE_HUNDRED * (1.0 + ACoef * conversion + BCoef * conversion * conversion + CCoef * Math.Pow(conversion, 3.0) * (conversion - ONE_HUNDRED))) - raw) > .01)
                {
                    iter++;
                    if (CCoef < 0.0)
                    {
                        conversion += .01;
                    }
                    else
                    {
                        conversion -= .01;
                    }
                }
            }
            return conversion;
        }

        /// <summary>
        /// Computes an uncorrected thermistor temperature and subtracts an error interpolated from
        /// three calibration points (high, ambient, low); if the raw is out of range,
        /// CalcThermistor returns NaN and the subtraction keeps the result NaN.
        /// </summary>
        public double CalcsThermistor(double raw, int resolution, double calH, double calAmb, double calL, double rawH, double rawAmb, double rawL, double loadRes, double rangeLimit)
        {
            double conversion = double.NaN;
            conversion = CalcThermistor(resolution, raw, loadRes, rangeLimit);
            if (conversion != double.NaN)
            {
                double modAmb = double.NaN, modL = double.NaN;
                double value_2 = double.NaN;
                // These errors are uncorrected minus calibrated, the opposite sign to the PT100
                // mods, which is why they are subtracted at the end.
                value_2 = CalcThermistor(resolution, rawH, loadRes, rangeLimit) - calH;
                modAmb = CalcThermistor(resolution, rawAmb, loadRes, rangeLimit) - calAmb;
                modL = CalcThermistor(resolution, rawL, loadRes, rangeLimit) - calL;

                // Raw below rawAmb interpolates toward the high point; raw at or above it
                // interpolates toward the low point.
                if (raw < rawAmb)
                {
                    // Weight runs from 0 at rawAmb to 1 at rawH and scales the high-minus-ambient
                    // error. Example: raw equal to rawH gives weight 1, so modAmb + (errH −
                    // modAmb) removes the full high error.
                    value_2 = ((rawAmb - raw) / (rawAmb - rawH)) * (value_2 - modAmb);
                }
                else
                {
                    // Weight runs from 0 at rawAmb to 1 at rawL; at raw equal to rawAmb this gives
                    // 0, so only modAmb is removed.
                    value_2 = ((raw - rawAmb) / (rawL - rawAmb)) * (modL - modAmb);
                }
                conversion -= (modAmb + value_2);
            }
            return conversion;
        }
        /// <summary>Return thermistor value in C.</summary>
        /// <param name="adcResolution">Worst Case A to D resolution. Passed in to determine Max RAW Thermistor.</param>
        /// <param name="raw">That sensor's raw data to be converted.</param>
        public double CalcThermistor(int adcResolution, double raw, double loadRes, double rangeLimit = STD_THERM_RANGE_LIMIT)
        {
            double conversion = double.NaN;
            double A = 0.001099331906776;
            double B = 0.0002439893739912;
            double C = -0.000001050659585392;
            double D = 0.0000001237648584252;

            int maxADC;

            // Maps the bit count to the full-scale count. Any other resolution leaves maxADC at 0,
            // and then every raw ends as NaN: negative or positive counts fail the window and 0
            // gives 0 / 0.
            switch (adcResolution)
            {
                case 8:
                    maxADC = 255;
                    break;
                case 10:
                    maxADC = 1023;
                    break;
                case 12:
                    maxADC = 4095;
                    break;
                case 16:
                    maxADC = 65535;
                    break;
                default:
                    maxADC = 0;
                    break;
            }

            // Rejects counts outside the rangeLimit window. Example: 12 bits with 0.95 accepts
            // 204.75 to 3890.25, so raw 200 returns NaN.
            if (raw < ((1 - rangeLimit) * maxADC) || raw > (rangeLimit * maxADC))
            {
                conversion = double.NaN; // Thermistor temperature out of range.
            }
            else
            {
                conversion = maxADC / raw;
                // Divider relation R = loadRes / (max / raw − 1): at half scale, raw 2047.5 on 12
                // bits, max / raw is 2 and R equals loadRes.
                conversion = (loadRes) / (conversion - 1);
                // Steinhart–Hart-style fit 1/T = A + B L + C L² + D L³ with L = ln(R × 1000),
                // giving kelvin that ABSOLUTE_ZERO shifts to Celsius.
                var logR = Math.Log(conversion * 1000);
                conversion = 1 / (A + (B * logR) + (C * logR * logR) + (D * logR * logR * logR)) + ABSOLUTE_ZERO;
            }
            return conversion;
        }

        /// <summary>Converts the raw counts value to resistance and then calculates using the PT100 functions.</summary>
        /// <param name="raw">The sensor's raw data to be converted.</param>
        /// <param name="calH">calibration of the original high value to associate with ADC value</param>
        /// <param name="calM">calibration of original mid-range value to associated with ADC value</param>
        /// <param name="calL">calibration of original low value to associate with ADC value</param>
        /// <param name="rawH">raw value from module to associate with temperature</param>
        /// <param name="rawM">raw value from module to associate with temperature</param>
        /// <param name="rawL">raw value from module to associate with temperature</param>
        /// <param name="loadRes">ohms load resistor</param>
        /// <param name="resolution">Resolution of the A/D</param>
        public double CalcsPT1000(double raw, double calH, double calM, double calL, double rawH, double rawM, double rawL, double ACoef, double BCoef, double CCoef, double loadRes, int resolution = 4096)
        {
            double modL = double.NaN, modM = double.NaN, modH = double.NaN;
            double conversion = double.NaN;
            // Unlike CalcThermistor, resolution here is a count (default 4096), not a bit number.
            // Divider form: raw 2048 gives 4096 / 2048 − 1 = 1, so the resistance equals loadRes;
            // raw 0 gives a resistance of 0.
            double resistance = loadRes / ((resolution / raw) - 1);
            
            conversion = CalcPT100(resistance, ACoef, BCoef, CCoef);

            resistance = (loadRes / ((resolution / rawH) - 1));
            // Same correction scheme as CalcsPT100: each mod is calibrated minus uncorrected at
            // its point.
            modH = calH - CalcPT100(resistance, ACoef, BCoef, CCoef);

            resistance = loadRes / ((resolution / rawM) - 1);
            modM = calM - CalcPT100(resistance, ACoef, BCoef, CCoef);

            resistance = loadRes / ((resolution / rawL) - 1);
            modL = calL - CalcPT100(resistance, ACoef, BCoef, CCoef);

            // The correction window and interpolation match CalcsPT100: between rawL − 10 and rawH
            // + 10 counts, with raw equal to rawM using the lower segment.
            if (raw > rawM && raw < rawH + 10.0)
            {
                conversion = conversion + ((raw - rawM) / (rawH - rawM) * (modH - modM) + modM);
            }
            else if (raw <= rawM && raw > rawL - 10.0)
            {
                conversion = conversion + ((raw - rawL) / (rawM - rawL) * (modM - modL) + modL);
            }
            return conversion;
        }

        public double CalcNotionPT100(double raw)
        {
            double resistance;
            if (raw >= 0)
            {
                // Non-negative counts scale linearly: raw 16384 gives 0.5 × 143 × 10 / 11 = 65.
                resistance = ((raw / 32768.0) * 143.0 * 10.0 / 11.0);
            }
            else
            {
                // Negative counts map to 130 plus the scaled distance from −32768: raw −16384
                // gives 65 + 130 = 195, and raw −32768 gives 130.
                resistance = ((32768.0 - Math.Abs(raw)) / 32768.0) * 143.0 * 10.0 / 11.0 + 130.0;
            }
            // Fixed coefficients for CalcPT100; because C is negative, results below zero are
            // refined by stepping upward.
            return CalcPT100(resistance, 3.90803e-3, -5.775e-7, -4.183e-12);
        }
        public double CalcNotionInternalThermistor(double raw)
        {
            // Rounds, then reinterprets the value as a signed 16-bit number: raw 250 gives 25.0,
            // while raw 65535 becomes −1 and gives −0.1.
            return (Int16)(UInt16)Math.Round(raw) * 0.1;
        }
        public double CalcNotionExternalThermistor(double raw)
        {
            // Divider against a 16383 full scale: raw 8191.5 gives 10 / (2 − 1) = 10.
            var resistance = (10.0 / ((16383.0 / raw) - 1.0));
            // Removes a parallel 15000 from the measured value: if R = X × 15000 / (X + 15000),
            // then X = R × 15000 / (15000 − R), which is passed on as the resistance.
            return CalcsTewaThermistor(resistance * 15000.0 / (15000.0 - resistance));
        }
        public double CalcsTewaThermistor(double raw)
        {
            double A = 0.1287369e-2;
            double B = 0.235756e-3;
            double D = 0.095e-6;

            // The input is treated as a resistance, multiplied by 1000 before the log and fitted
            // as 1/T = A + B L + D L³ with no squared term; the kelvin result is shifted to
            // Celsius.
            var logR = Math.Log(raw * 1000.0);
            return 1.0 / (A + B * logR + D * logR * logR * logR) + ABSOLUTE_ZERO;
        }
        public double CalcNotion1Volt(double raw)
        {
            // Scales, then clamps to 0 through 1: raw 20000 gives 0.62498.
            return LimitNotionVoltage(raw * .0000312490, 1);
        }
        public double CalcNotion5Volt(double raw)
        {
            return LimitNotionVoltage(raw * .000159382, 5);
        }
        public double CalcNotion10Volt(double raw)
        {
            // Example: raw 20000 gives 6.394, while raw 40000 gives 12.79 and is clamped to 10.
            return LimitNotionVoltage(raw * .000319714, 10);
        }
        private double LimitNotionVoltage(double volts, double range)
        {
            // Negative results become 0 and results above range become range; NaN fails both tests
            // and is returned as NaN.
            if (volts < 0)
            {
                return 0;
            }
            return volts > range ? range : volts;
        }
        public double CalcNotionFourToTwenty(double raw)
        {
            // Same clamping as LimitNotionVoltage but to 0 through 20, so the floor is 0: raw
            // 16000 gives 10.02, and raw 40000 gives 25.05 and returns 20.
            var fourToTwentyValue = raw * .000626253;
            if (fourToTwentyValue < 0)
            {
                return 0;
            }
            return fourToTwentyValue > 20 ? 20 : fourToTwentyValue;
        }

        /// <summary>Convert thermocouple and Cold Junction RAW data and converts to a temperature value.</summary>
        /// <param name="raw">The sensor's raw data to be converted.</param>
        /// <param name="thermType">The type of thermocouple</param>
        public double CalcsThermocouple(double raw, THERMOCOUPLETYPE thermType, double gain, double offset)
        {
            double conversion = double.NaN;
            // Offsets above 500 are treated as counts, rounded and removed from raw before the
            // table lookup, so 612.4 removes 612. Smaller offsets are subtracted from the
            // converted temperature instead.
            if (offset > OFFSET_BREAK)
            {
                raw -= Math.Round(offset);
            }

            // MIX_TC and any other value match no case and leave NaN, which the later subtraction
            // keeps as NaN.
            switch (thermType)
            {
                case THERMOCOUPLETYPE.J:
                    conversion = CalcJType(raw, gain);
                    break;
                case THERMOCOUPLETYPE.K:
                    conversion = CalcKType(raw, gain);
                    break;
                case THERMOCOUPLETYPE.R:
                    conversion = CalcRType(raw, gain);
                    break;
                case THERMOCOUPLETYPE.T:
                    conversion = CalcTType(raw, gain);
                    break;
            }
            // Example: offset 1.5 turns a table result of 100 into 98.5.
            if (offset <= OFFSET_BREAK && conversion != double.NaN)
            {
                conversion -= offset;
            }
            return conversion;
        }

        public double CalcJType(double raw, double gain)
        {
            double conversion = double.NaN;
            bool bSearch = false;

            // Counts above 4080 return NaN.
            if (raw <= 4080)
            {
                // Counts to microvolts against a 4096 full scale and VREF, divided by the gain:
                // raw 2048 with gain 100 gives 0.5 × 2500 / 100 × 1000 = 12500.
                var microVolts = (raw / 4096.0) * VREF / gain * 1000.0;
                var iIndex = 2;
                // Searches from index 2 for the first entry at or above the microvolts. The last
                // entry is never tested, so a value beyond the second-to-last entry leaves the
                // result NaN.
                for (; iIndex < JTable.Length - 1 && !bSearch; iIndex++)
                {
                    bSearch = JTable[iIndex] >= microVolts;
                }
                if (bSearch)
                {  // IF found then interpolate range. Otherwise its out of range.
                    conversion = JSTART + (JSTEP * (iIndex - 1)) + ((microVolts - JTable[iIndex - 1]) / (JTable[iIndex] - JTable[iIndex - 1])) * JSTEP;
                }
            }
            return conversion;
        }

        public double CalcKType(double raw, double gain)
        {
            var bSearch = false;
            double conversion = double.NaN;
            // Same count limit, microvolt scaling and search as CalcJType, over KTable with 10
            // degree steps from 0.
            if (raw <= 4080)
            {
                var microVolts = (raw / 4096.0) * VREF / gain * 1000.0;
                var iIndex = 2;
                for (; iIndex < KTable.Length - 1 && !bSearch; iIndex++)
                {
                    bSearch = KTable[iIndex] >= microVolts;
                }
                if (bSearch)
                { // IF found then interpolate range. Otherwise its out of range.
                    conversion = KSTART + (KSTEP * (iIndex - 1)) + ((microVolts - KTable[iIndex - 1]) / (KTable[iIndex] - KTable[iIndex - 1])) * KSTEP;
                }
            }
            return conversion;
        }
        public double CalcRType(double raw, double gain)
        {
            double conversion = double.NaN;
            var bSearch = false;

            // Same count limit, scaling and search as CalcJType, over RTable.
            if (raw <= 4080)
            {
                var microVolts = (raw / 4096.0) * VREF / gain * 1000.0;
                var iIndex = 2;
                for (; iIndex < RTable.Length - 1 && !bSearch; iIndex++)
                {
                    bSearch = RTable[iIndex] >= microVolts;
                }
                if (bSearch)
                {  // IF found then interpolate range. Otherwise its out of range.
                    conversion = RSTART + (RSTEP * (iIndex - 1)) + ((microVolts - RTable[iIndex - 1]) / (RTable[iIndex] - RTable[iIndex - 1]) * RSTEP);
                }
            } else
            {
                // Counts above 4080 return 0 here, where the J, K and T forms return NaN.
                conversion = 0;
            }
            return conversion;
        }

        public double CalcTType(double raw, double gain)
        {
            // Guards the count range, converts to microvolts exactly as the J form does and hands
            // them to the microvolt overload.
            if (raw <= 4080)
            {
                var microVolts = (raw / 4096.0) * VREF / gain * 1000.0;
                return CalcTType(microVolts);
            }
            return double.NaN;
        }
        public double CalcTType(double microVolts)
        {
            var bSearch = false;
            double conversion = double.NaN;
            // Only microvolts between the first and last TTable entries are searched; anything
            // else returns NaN.
            if (microVolts >= TTable[0] && microVolts <= TTable[TTable.Length - 1])
            {
                var iIndex = 2;
                // The test and the index step sit in the iteration clause, so this tests index 2
                // up to the second-to-last entry, as the J form does.
                for (; iIndex < TTable.Length - 1 && !bSearch; bSearch = TTable[iIndex] >= microVolts, iIndex++) ;

                if (bSearch)
                { // IF found then interpolate range. Otherwise its out of range.
                    conversion = TSTART + (TSTEP * (iIndex - 1)) + ((microVolts - TTable[iIndex - 1]) / (TTable[iIndex] - TTable[iIndex - 1]) * TSTEP);
                }
            }
            return conversion;
        }

        public double CalcPrecisionType(THERMOCOUPLETYPE eType, int iResolution, double raw, double coldJunction, double countZero, double countHi,
            double measHi, double calHi, double measMid, double calMid, double measLo, double calLo, double duVCal)
        {
            // A NaN cold junction returns NaN before any scaling.
            if (double.IsNaN(coldJunction))
            {
                return double.NaN;
            }

            raw -= countZero;

            // Two-point scaling in which countZero maps to 0 and countHi to duVCal. Example:
            // countZero 100, countHi 8100, duVCal 40000 and raw 4100 give 4000 × 40000 / 8000 =
            // 20000.
            double duV = duVCal / (countHi - countZero) * raw;

            double conversion;
            // NOTE conversion is in Celsius
            switch (eType)
            {
                case THERMOCOUPLETYPE.K:
                    // Adds the microvolts the table gives for the cold-junction temperature, so
                    // the lookup sees a total referenced to the table's 0 degree entry; the raw
                    // passed on is already zero-shifted.
                    duV = duV + InversePrecisionKType(coldJunction);
                    conversion = PKTheory(raw, duV);
                    break;
                case THERMOCOUPLETYPE.T:
                    duV = duV + InversePrecisionTType(coldJunction);
                    conversion = PTTheory(raw, duV);
                    break;
                default:
                    // Only K and T have precision tables, so J, R and MIX_TC throw
                    // ArgumentException.
                    throw new ArgumentException("No Precision calculations exist for type: " + eType + " thermocouple.");
            }
            if (double.IsNaN(conversion))
            {
                return double.NaN;
            }

            // temperature calibration of hot junctions at a max, mid, and low scale
            var temphighdiff = measHi - calHi;
            // Each diff is measured minus calibrated at one point; the correction subtracts a diff
            // interpolated by where the result lies.
            var tempmiddiff = measMid - calMid;
            var templowdiff = measLo - calLo;

            // calculate the part where temp calibration needs to be calculated for expected values that sides of span
            // factor temperature by the difference of temps, on either side of span, which sides that temp falls. iXXXdiff represents that mid value of that span 
            // hot calibration often will be the highest diff, depending on how location of sensors affect the calibration

            // if conversion is greater than mid calibration then it is in the range of high calibration
            if (conversion >= measMid)
            {
                // if the hi range and mid range calibration offsets are the same then just pick one.
                if (temphighdiff == tempmiddiff)
                {
                    return conversion - tempmiddiff;
                }
                else
                {
                    // Interpolates between the mid and high diffs; results above measHi are
                    // extrapolated along the same line.
                    return conversion - ((((conversion - measMid) / (measHi - measMid)) * (temphighdiff - tempmiddiff)) + tempmiddiff);
                }
            } else
            {
                if (templowdiff == tempmiddiff)
                {
                    return conversion - tempmiddiff;
                }
                else
                {
                    // Example: measLo 0 with calLo 0.2 (diff −0.2), measMid 100 with calMid 100
                    // (diff 0) and a result of 50 give weight 0.5 and a diff of −0.1, so the
                    // result becomes 50 − (−0.1) = 50.1.
                    return conversion - ((((conversion - measLo) / (measMid - measLo)) * (tempmiddiff - templowdiff)) + templowdiff);
                }
            }
        }

        public double PKTheory(double raw, double duV)
        {
            // A zero-shifted raw of exactly −8192 returns NaN.
            if (raw == -8192.0)
            {
                return double.NaN;
            }
            var iIndex = 1;
            // Finds the first entry at or above duV and interpolates from the entry before it.
            // Example: duV 200 stops at index 11 (397), giving −100 + 100 + 200 / 397 × 10 ≈ 5.04.
            for (; iIndex < PKTable.Length; iIndex++)
            {
                if (PKTable[iIndex] >= duV)
                {
                    break;
                }
            }
            // Above the last entry this returns NaN. Below PKTable[1] the index stays 1 and the
            // first segment is extrapolated, so −4000 gives about −114.3.
            if (iIndex >= PKTable.Length)
            {
                return double.NaN;
            }
            return PKSTART + (PKSTEP * (iIndex - 1)) + ((duV - PKTable[iIndex - 1]) / (PKTable[iIndex] - PKTable[iIndex - 1])) * PKSTEP;
        }

        /// <summary>
        /// Does not work for Cold Junction negative calibration points. Regular "P_" negative readings work as normal. (Subject to change, Support to be added)
        /// doing Cold Junction calibrations with Precision Thermocouples use the (Pre_Thermocouple+Ref_CJ calibration ) as Cold Junction inputs.
        /// </summary>
        public int InversePrecisionKType(double temperature)
        {
            // Temperature to microvolts, the inverse of PKTheory; below −100 it returns the first
            // entry.
            if (temperature < PKSTART)
                return (int)PKTable[0];
            var lower = (int)((temperature - PKSTART) / PKSTEP);
            // At or beyond the last entry's temperature it returns 32767.
            if (lower >= PKTable.Length - 1)
                return 32767;
            var upper = (temperature - PKSTART) / PKSTEP - lower;
            // Example: 25 gives lower 12 and fraction 0.5, so 798 + 0.5 × 405 = 1000.5, which
            // Math.Round takes to the even 1000.
            return (int)Math.Round(PKTable[lower] + (upper) * (PKTable[lower + 1] - PKTable[lower]));
        }

        public double PTTheory(double raw, double duV)
        {
            if (raw == -8192.0) return double.NaN;
            // Same search as PKTheory, over PTTable with 5 degree steps from −270.
            var iIndex = 1;
            for (; iIndex < PTTable.Length; iIndex++)
            {
                if (PTTable[iIndex] >= duV)
                {
                    break;
                }
            }
            if (iIndex >= PTTable.Length)
                return double.NaN;
            // Example: duV 100 stops at index 55 (195), giving −270 + 270 + 100 / 195 × 5 ≈ 2.56.
            return PTSTART + (PTSTEP * (iIndex - 1)) + ((duV - PTTable[iIndex - 1]) / (PTTable[iIndex] - PTTable[iIndex - 1]) * PTSTEP);
        }

        /// <summary>
        /// Does not work for Cold Junction negative calibration points. Regular "P_" negative readings work as normal. (Subject to change, Support to be added)
        /// doing Cold Junction calibrations with Precision Thermocouples use the (Pre_Thermocouple+Ref_CJ calibration ) as Cold Junction inputs 
        /// </summary>
        public int InversePrecisionTType(double temperature)
        {
            if (temperature < PTSTART)
                return (int)PTTable[0];
            // Limits mirror InversePrecisionKType. Example: 10 gives lower 56 and fraction 0,
            // returning PTTable[56] = 391.
            var lower = (int)((temperature - PTSTART) / PTSTEP);
            if (lower >= PTTable.Length - 1)
                return 32767;
            var upper = (temperature - PTSTART) / PTSTEP - lower;
            return (int)Math.Round(PTTable[lower] + (upper) * (PTTable[lower + 1] - PTTable[lower]));
        }

        public int InvCalcJType(double value, double gain, double maxADC)
        {
            if (value < JSTART)
                return 0;
            // Interpolates microvolts from the J table, rounds them, then rescales to counts with
            // the gain, VREF and the caller's maxADC. Example: 100 gives JTable[10] = 5268, and
            // with gain 100 and maxADC 4095 that is 5268 × 100 / 1000 / 2500 × 4095 ≈ 863.
            // Temperatures below the table start give 0.
            var lower = (int)((value - JSTART) / JSTEP);
            // Past the last entry this gives 4095 whatever maxADC is.
            if (lower >= JTable.Length - 1)
                return 4095;
            var upper = (value - JSTART) / JSTEP - lower;
            upper = Math.Round(JTable[lower] + (upper) * (JTable[lower + 1] - JTable[lower]));
            return (int)Math.Round(upper * gain / 1000.0 / VREF * maxADC);
        }

        public int InvCalcKType(double value, double gain, double maxADC)
        {
            if (value < KSTART)
                return 0;
            // Same inverse as InvCalcJType, over KTable.
            var lower = (int)((value - KSTART) / KSTEP);
            if (lower >= KTable.Length - 1)
                return 4095;
            var upper = (value - KSTART) / KSTEP - lower;
            upper = Math.Round(KTable[lower] + (upper) * (KTable[lower + 1] - KTable[lower]));
            return (int)Math.Round(upper * gain / 1000.0 / VREF * maxADC);
        }

        public int InvCalcRType(double value, double gain, double maxADC)
        {
            if (value < RSTART)
                return 0;
            // Same inverse as InvCalcJType, over RTable.
            var lower = (int)((value - RSTART) / RSTEP);
            if (lower >= RTable.Length - 1)
                return 4095;
            var upper = (value - RSTART) / RSTEP - lower;
            upper = Math.Round(RTable[lower] + (upper) * (RTable[lower + 1] - RTable[lower]));
            return (int)Math.Round(upper * gain / 1000.0 / VREF * maxADC);
        }

        public int InvCalcTType(double value, double gain, double maxADC)
        {
            // Below −100 this returns 0; a NaN from the microvolt overload, past the table end,
            // becomes 4095.
            if (value < TSTART) return 0;
            var microVolts = InvCalcTType(value);
            if (double.IsNaN(microVolts)) return 4095;
            return (int)Math.Round(microVolts * gain / 1000.0 / VREF * maxADC);
        }
        public double InvCalcTType(double value)
        {
            // Has no lower bound check of its own; the three-argument overload screens values
            // below TSTART. Example: 25 gives lower 25, fraction 0 and TTable[25] = 992.
            var lower = (int)((value - TSTART) / TSTEP);
            if (lower >= TTable.Length - 1)
                return double.NaN;
            var upper = (value - TSTART) / TSTEP - lower;
            return Math.Round(TTable[lower] + (upper) * (TTable[lower + 1] - TTable[lower]));
        }

        public double CalcScout(double raw)
        {
            // Example: raw 22500 gives 25, and raw 20000 gives 0.
            return (raw - 20000) / 100;
        }

        public int InvCalcslDifferentialPressure(double value, double temperature, double gain, double offset, double refTemp, double[] zeroOffsets)
        {
            var useTempOffsets = false;
            double defaultOffset = double.NaN;
            int iTempStep;
            foreach (var offSet in zeroOffsets)
            {
                if (offSet != 0.0)
                {
                    useTempOffsets = true;
                    break;
                }
            }

            // Offset selection repeats CalcslDifferentialPressure, so for the same temperature and
            // zeroOffsets both directions use the same offset.
            if (useTempOffsets && temperature != double.NaN)
            {
                if (temperature <= ZERO_OFFSETS_MIN_TEMP)
                {
                    offset = zeroOffsets[ZERO_OFFSETS_MIN_INDEX];
                }
                else if (temperature >= ZERO_OFFSETS_MAX_TEMP)
                {
                    offset = zeroOffsets[ZERO_OFFSETS_MAX_INDEX];
                }
                else
                {
                    for (iTempStep = 1; iTempStep <= (ZERO_OFFSETS_MAX_TEMP - ZERO_OFFSETS_MIN_TEMP) / ZERO_OFFSETS_TEMP_STEP; iTempStep++)
                    {
                        if (ZERO_OFFSETS_MIN_TEMP + (iTempStep * ZERO_OFFSETS_TEMP_STEP) > temperature)
                        {
                            if (zeroOffsets[iTempStep] == zeroOffsets[iTempStep - 1])
                            {
                                offset = zeroOffsets[iTempStep];
                                break;
                            }
                            // Y = [(X - Xo) / (X1 - X0)] * (Y1 - Y0) + Y0
                            offset = Math.Round((temperature - (ZERO_OFFSETS_MIN_TEMP + (ZERO_OFFSETS_TEMP_STEP * (iTempStep - 1)))) / ZERO_OFFSETS_TEMP_STEP *
                                    (zeroOffsets[iTempStep] - zeroOffsets[(iTempStep - 1)]) + zeroOffsets[iTempStep - 1]);
                            break;
                        }
                    }
                }
            }

            // Example: value 50, gain 0.1 and offset 2000 give 2500 counts; the int cast truncates
            // toward zero and the result is clamped to 0 through 4095.
            defaultOffset = value / gain + offset;
            return defaultOffset < 0 ? 0 : defaultOffset > 4095 ? 4095 : (int)defaultOffset;
        }

        public int InvCalcsHumidity(double value, double calH, double rawH)
        {
            // Uses only the high calibration point, as a line through zero: calH 90 with rawH 3600
            // is 40 counts per unit, so value 50 gives 2000, rounded and clamped to 0 through
            // 4095.
            var iVal = rawH / calH;
            var iReturn = (int)Math.Round(value * iVal);
            return iReturn < 0 ? 0 : (iReturn > 4095 ? 4095 : iReturn);
        }

        public int InvCalcsLinear(double value, double offset, double gain)
        {
            // Inverse of CalcsLinear, truncated by the cast rather than rounded: value 25, gain
            // 0.1 and offset 100 give 350, clamped to 0 through 4095.
            var iReturn = (int)((value / gain) + offset);
            return iReturn < 0 ? 0 : (iReturn > 4095 ? 4095 : iReturn);
        }

        public double InverseCalcsPT100(double value, double ACoef, double BCoef, double CCoef)
        {
            double iReturn;
            // Forward Callendar–Van Dusen: above 0 only A and B apply, and at 0 or below the C
            // term is added; it vanishes at 0, which gives 100. Example with 3.9083e-3 and
            // −5.775e-7 at 100: 100 × (1 + 0.39083 − 0.005775) ≈ 138.51. The result stays a
            // double, clamped to 0 through 4095.
            if (value > 0)
            {
                iReturn = 100 * (1 + ACoef * value + BCoef * Math.Pow(value, 2));
            }
            else
            {
                iReturn = 100 * (1 + ACoef * value + BCoef * Math.Pow(value, 2) + CCoef * Math.Pow(value, 3) * (value - 100));
            }
            return iReturn < 0 ? 0 : (iReturn > 4095 ? 4095 : iReturn);
        }

        public int InvCalcsThermistor(double value, double dLoadRes, int resolution)
        {
            double delta = double.MaxValue;
            double temp;
            int iIndex, max;

            int index = int.MinValue;

            // Scans counts from one twentieth of 2^resolution upward, 204 to 4095 at 12 bits, and
            // skips NaN from the 0.95 window. The scan keeps the count with the smallest
            // difference from the target and returns it the first time the difference grows.
            max = (int)Math.Pow(2, resolution);
            for (iIndex = max / 20; iIndex < max; iIndex++)
            {
                temp = CalcThermistor(resolution, iIndex, dLoadRes, STD_THERM_RANGE_LIMIT);
                if (!double.IsNaN(temp))
                {
                    temp = Math.Abs(temp - value);
                    if (temp < delta)
                    {
                        delta = temp;
                        index = iIndex;
                    }
                    else
                    {
                        return index;
                    }
                }
            }
            // Reached when the difference never grows before the end of the scan, including a
            // resolution CalcThermistor does not map, where every count is NaN.
            throw new ArithmeticException("Raw Thermistor value not found for value: " + value.ToString(CultureInfo.InvariantCulture));
        }

        public int InvCalcsCounter(double[] value, double gain, double offset)
        {
            // Only the first array element is used; NaN returns int.MinValue as a marker.
            if (double.IsNaN(value[0]))
            {
                return int.MinValue;
            }

            // Example: value 500, gain 2 and offset 10 give 240, truncated by the cast and clamped
            // to 0 through 4095.
            var conversion = value[0] / gain - offset;
            return conversion < 0 ? 0 : (conversion > 4095 ? 4095 : (int)conversion);
        }

        public static double GlobalValueConversion(string parameter, string units, double value)
        {
            // Both strings are upper-cased with the invariant culture, so matching ignores case; a
            // null string throws here or on the next line.
            units = units.ToUpper(CultureInfo.InvariantCulture);

            // Only the temperature parameter is converted, from Celsius: units K or F pick a
            // converter, and anything else returns the value unchanged. Example: ("temperature",
            // "f", 100) returns 212.
            if (parameter.ToUpper(CultureInfo.InvariantCulture) == "TEMPERATURE")
            {
                if (units == "K")
                {
                    return CtoK(value);
                }
                if (units == "F")
                {
                    return CtoF(value);
                }
                return value;
            }
            return value;
        }
    }
}
