/*
 * Converts a float reading into a requested unit, but only when a parameter's default and global
 * units differ and the requested unit equals the global one. Unrecognised target units leave the
 * value unchanged and write a debug line. Display titles and unit strings prefer title and
 * availableGlobalUnits, falling back to propertyName and defaultUnits.
 */
using ServiceLogging;
using ZALVERO.WebLogDatabaseTypes;

namespace ZALVERO.ChannelCalculations
{
    public static class UnitsConversions
    {
        public static float UnitsConversion(float value, CommonDataAccess.ParameterUnits parameterUnits, string units, bool relativeConversion = false, string inputUnit = null)
        {
            // Conversion is skipped if either unit field is blank, both are equal, or the caller
            // asked for anything other than the global unit.
            if (! NeedUnitsCenversion(parameterUnits, units))
            {
                return value;
            }

            return UnitsConversion(value, units, relativeConversion, inputUnit);
        }

        public static float UnitsConversion(float value, string unit, bool relativeConversion = false, string inputUnit = null)
        {

            // Matching is exact and case-sensitive, so "f" falls through to the log-and-return
            // path.
            switch (unit)
            {
                case "F": return Farenheit(value, relativeConversion);
                case "K": return Kelvin(value, relativeConversion);
                case "Pa": return Pascal(value);
                case "milliBar": return MilliBar(value);
            }

            // The blank check only keeps the log message readable.
            if (string.IsNullOrWhiteSpace(inputUnit))
            {
                inputUnit = string.Empty;
            }

            CLogIF.WriteDebugLine("UnitConversion: un-coded conversion "+ inputUnit + " to " + unit);

            return value;
        }


        private static float MilliBar(float value)
        {
            // Example: 1013 becomes 10.13 here, or 101300 through Pascal.
            return value / 100F;
        }

        private static float Pascal(float value)
        {
            return value * 100F;
        }


        public static float Farenheit(float celcius, bool relativeConversion)
        {
            // A relative conversion drops the offset so differences only scale: 10 becomes 18
            // rather than 50.
            return celcius * 1.8F + (relativeConversion ? 0 : 32); 
        }

        public static float Kelvin(float value, bool relativeConversion)
        {
            // A relative value is returned unchanged, since only absolute readings get the 273.15
            // offset.
            if (! relativeConversion)
            {
                return value + 273.15f;
            }
            return value;
        }

        public static string GetTitle(CommonDataAccess.ParameterUnits parameterUnits)
        {
            if (!string.IsNullOrWhiteSpace(parameterUnits.title))
            {
                return parameterUnits.title;
            }

            return parameterUnits.propertyName;
        }

        public static string GetUnits(CommonDataAccess.ParameterUnits parameterUnits)
        {
            if (!string.IsNullOrWhiteSpace(parameterUnits.availableGlobalUnits))
            {
                return parameterUnits.availableGlobalUnits;
            }

            return parameterUnits.defaultUnits;
        }

        public static bool NeedUnitsCenversion(CommonDataAccess.ParameterUnits parameterUnits, string units)
        {
            // Example: default "C", global "F" and units "F" gives true; units "C" gives false.
            return  (!string.IsNullOrWhiteSpace(parameterUnits.availableGlobalUnits)) &&
                    (!string.IsNullOrWhiteSpace(parameterUnits.defaultUnits)) &&
                    (parameterUnits.defaultUnits != parameterUnits.availableGlobalUnits) &&
                    (!string.IsNullOrWhiteSpace(units)) &&
                    (units == parameterUnits.availableGlobalUnits);
        }
    }
}
