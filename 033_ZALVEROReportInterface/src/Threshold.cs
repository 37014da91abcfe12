using System;
using System.Globalization;
using System.Resources;
using ZALVERO.WebLogDatabaseTypes;
using Newtonsoft.Json;
using ServiceLogging;
using Newtonsoft.Json.Linq;
using static ZALVERO.WebLogDatabaseTypes.CommonDataAccess;

namespace ZALVERO.ReportInterface
{
    /// <summary>
    /// A class to represent a threshold, either being climatemoir threshold or
    /// battery UPS capacity/duration thresholds.
    /// </summary>
    public class Threshold
    {
        /// <summary>
        /// The value fo the threshold value in its raw format.
        /// </summary>
        [JsonProperty("value")]
        public float Value { get; set; }

        /// <summary>
        /// The duration for the climate moir pereiod. Null
        /// if not in use.
        /// </summary>
        [JsonProperty("period")]
        public int Period { get; set; }

        /// <summary>
        /// The change amount for the climatemoir period.
        /// Null if not in use.
        /// </summary>
        [JsonProperty("change")]
        public float Change { get; set; }

        /// <summary>
        /// The digital threshold type for the alarm.
        /// </summary>
        [JsonProperty("digital")]
        public string DigitalThreshold { get; set; }

        /// <summary>
        /// Digital thresholds are recognised by having a "digital" value in the JSON.
        /// </summary>
        public bool IsDigital => DigitalThreshold != null;
    }

    public static class DisplayFormat
    {
        public static string Value(float input, ParameterUnits units, int decimalPlaces = 2, bool relative = false)
        {
            string unitName = null;

            if (units != null)
            {
                unitName = CReport.GetUnits(units);

                // The value is converted before being formatted, so the decimal places apply to
                // the converted value.
                if (CReport.NeedUnitsCenversion(units))
                {
                    input = CReport.UnitConversion(input, units, relative); //false is for a true/operational value, true would be for operational change
                }
            }

            // Formats with a fixed number of decimals in the current culture, e.g. 21.456 with 2
            // places gives "21.46".
            string inputString = input.ToString("F" + decimalPlaces.ToString());

            if (!String.IsNullOrWhiteSpace(unitName))
            {
                return inputString + " " + unitName;
            }
            else
            {
                return inputString;
            }
        }

        public static string Threshold(DBAlarmlogAlarmType alarmType, string raw, ParameterUnits units)
        {
            var rm = new ResourceManager(
                baseName: "ZALVERO.ReportInterface.ReportInterfaceStrings",
                assembly: typeof(CReport).Assembly);
            // "Unknown" is returned for empty input or JSON that fails to deserialize.
            var thresholdText = rm.GetString("Unknown");

            if (!string.IsNullOrWhiteSpace(raw))
            {
                try
                {
                    Threshold threshold = JsonConvert.DeserializeObject<Threshold>(raw);

                    switch (alarmType)
                    {
                        case DBAlarmlogAlarmType.OnOff:
                            thresholdText = rm.GetString("UnitSet");
                            break;

                        case DBAlarmlogAlarmType.ClimatemoirThreshold:
                            // Shows the change with its units over the period in minutes, e.g.
                            // "1.50 °C / 30 Mins". relative is true so the change is converted as
                            // a difference, not an absolute reading.
                            thresholdText = string.Format(CultureInfo.InvariantCulture, "{0} / {1} {2}", Value(threshold.Change, units, 2, true), threshold.Period, rm.GetString("Mins"));
                            break;

                        case DBAlarmlogAlarmType.HighCommsLatencyThreshold:
                            // Latency is shown with no units and no decimals, e.g. 15 gives "15
                            // Mins".
                            thresholdText = DisplayFormat.Value(threshold.Value, null, 0, false) + " " + rm.GetString("Mins");
                            break;

                        case DBAlarmlogAlarmType.IAQThreshold:
                        case DBAlarmlogAlarmType.SoundPressureThreshold:
                        case DBAlarmlogAlarmType.RIORef:
                        case DBAlarmlogAlarmType.UPSLowBatCapacity:
                        case DBAlarmlogAlarmType.UPSLowBatDuration:
                            // A digital threshold shows its resource string looked up by name;
                            // others show the value with units.
                            thresholdText = threshold.IsDigital ? rm.GetString(threshold.DigitalThreshold) : Value(threshold.Value, units);
                            break;

                        default:
                            thresholdText = threshold.Value.ToString();
                            break;
                    }
                }
                catch(JsonException e)
                {
                    // JSON reader and serialization errors are logged and the Unknown text is
                    // returned.
                    CLogIF.WriteEventLogEntry(e.Message, System.Diagnostics.EventLogEntryType.Error, 34005);
                }
            }
            
            return thresholdText;
        }
    }
}
