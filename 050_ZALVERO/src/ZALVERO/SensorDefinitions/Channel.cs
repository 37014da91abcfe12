/*
 * Defines the channel types a sensor definition can name, and the settings read for each channel.
 * ChannelType gives several spellings the same numeric value, so Enum.Parse maps different names
 * onto one shared type. Names with no match get values of their own from 22 upward. Because
 * aliases share values, turning a value back into text may give any of its names. Channel tracks
 * compensation through three states, so a channel can be marked calculated only after compensation
 * was switched on.
 */
using System;
using ServiceLogging;

namespace ZALVERO.SensorDefinitions
{
    public enum ChannelType : int
    {
        Unknown, Humidity, Thermistor, PT100, Thermocouple, Linear, Lux, UV,
        PrecisionTC, DiffPressure, Digital, PrecisionKTC, ReferenceReal,
        Counter, CurrentClamp, WoodWatch, AbsoluteHumidity, DewPointMargin,
        PT1000, GenericTemperature, Door, GenericHumidity,
        // Names 020, 022, 025 and 047 use: aliases of the types above, and the types they add.
        NONE = Unknown, DIGITAL = Digital, DIGITAL_INPUT = Digital, DIGITAL_OUTPUT = 22, RELAYSTATUS = DIGITAL_OUTPUT,
        CounterFunction = Counter, CalcDifferentialPressure = DiffPressure, PrecisionThermocoupleK = PrecisionKTC,
        PrecisionThermocoupleT = PrecisionTC, AbsoluteHumidity_Virtual = AbsoluteHumidity, DewPointMargin_Virtual = DewPointMargin,
        DOOR_TIMER = Door, Temp = GenericTemperature, Temperature = GenericTemperature, GENERAL_TEMPERATURE_CTN = GenericTemperature,
        TMP_PROBE = GenericTemperature, RH = GenericHumidity, HUMIDITY_RH = Humidity, NTC_2K_CELSIUS = Thermistor, PT100_CELSIUS = PT100,
        TEMP_CELSIUS = 23, TEMP_CELSIUS_EXT = 24, TEMP_FAHRENHEIT = 25, TEMP_FAHRENHEIT_EXT = 26, TEMP_FAHRENHEIT_EXT_UCAL = 27,
        HUMIDITY_RH_EXT = 28, HUMIDITY_RH_EXT_UCAL = 29,
        // Names 008 uses: aliases where a type above has the same meaning, else the types they add.
        RelativeHumidity = GenericHumidity, DifferentialPressure = DiffPressure, DiffPressureInput = DiffPressure,
        ABSOLUTEHUMIDITY = AbsoluteHumidity, DewpointDeficitCalc = DewPointMargin, DigitalInput = Digital,
        KThermocouplePrecision = PrecisionKTC, KThermocouple = Thermocouple, KThermistor = Thermistor, Luxmeter = Lux,
        PressureTransducer = Linear, TotalizedPulses = Counter,
        /// <summary>
        /// Values 30 to 46 follow the 23 to 29 block, so no added type reuses a value.
        /// </summary>
        DewPointTemp = 30, DewPointTempRH = 31, ExtendedRelativeHumidity = 32, PH = 33, VOC = 34, CO2PPM = 35,
        Pyranometer = 36, PrecipitationIntensity = 37, FLOWRATE = 38, SPECIFICHUMIDITY = 39, TTH = 40,
        KThermistorCS = 41, Review = 42, TThermocouple = 43, GasCO = 44, CH2OSensor = 45, SystemPressureTransducer = 46
    };

    public class Channel : ICloneable
    {
        /// <summary>
        /// None means no compensation. Setting Compensation to true enters AwaitingCalculation, and
        /// only SetCompensationCalculated reaches Calculated.
        /// </summary>
        private enum CompensationState
        {
            None, AwaitingCalculation, Calculated
        }

        private CompensationState compensation;

        public bool controlChannel;
        public bool invertAlarms;
        public bool removable;

        public int outChannelNo;
        public ChannelType type;
        public int sensorChannelNo;

        // Used to set the alarm limits offset index.
        public int OutChannelIndex { get { return outChannelNo - 1; } }

        // Empty stats need to be identifiable so use an index (-1).
        public int SensorChannelIndex { get { return sensorChannelNo - 1; } }

    
        /// <summary>
        /// Reads true in both the awaiting and the calculated state.
        /// </summary>
        public bool Compensation
        {
            get
            {
                return compensation != CompensationState.None;
            }

            set
            {
                // Setting true always resets to AwaitingCalculation, even from Calculated; setting
                // false returns to None.
                compensation = value ? CompensationState.AwaitingCalculation : CompensationState.None;
            }
        }

        public bool CompensationCalculated { get { return compensation == CompensationState.Calculated; } }

        public void SetCompensationCalculated()
        {
            // When compensation is off, the state stays None and an error event is logged; nothing
            // is thrown.
            if (compensation != CompensationState.None)
                compensation = CompensationState.Calculated;
            else
                CLogIF.WriteEventLogEntry("Attempt to set none compensation channel to CompensationCalculated state.", System.Diagnostics.EventLogEntryType.Error, 6100);
        }

        public object Clone()
        {
            // Every field is a value type, so the copy shares nothing with the source and keeps
            // its compensation state.
            return MemberwiseClone();
        }
    }
}
