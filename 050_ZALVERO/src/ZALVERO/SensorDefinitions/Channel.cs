using System;
using ServiceLogging;

namespace ZALVERO.SensorDefinitions
{
    public enum ChannelType : int
    {
        Unknown, Humidity, Thermistor, PT100, Thermocouple, Linear, Lux, UV,
        PrecisionTC, DiffPressure, Digital, PrecisionKTC, ReferenceReal,
        Counter, CurrentClamp, WoodWatch, AbsoluteHumidity, DewPointMargin,
        PT1000, GenericTemperature, Door, GenericHumidity
    };

    public class Channel : ICloneable
    {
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

    
        public bool Compensation
        {
            get
            {
                return compensation != CompensationState.None;
            }

            set
            {
                // Setting true always restarts from AwaitingCalculation, even if the value was
                // already Calculated.
                compensation = value ? CompensationState.AwaitingCalculation : CompensationState.None;
            }
        }

        public bool CompensationCalculated { get { return compensation == CompensationState.Calculated; } }

        /// <summary>
        /// Only a channel with compensation enabled can be marked calculated; otherwise the state
        /// stays None and an error is logged.
        /// </summary>
        public void SetCompensationCalculated()
        {
            if (compensation != CompensationState.None)
                compensation = CompensationState.Calculated;
            else
                CLogIF.WriteEventLogEntry("Attempt to set none compensation channel to CompensationCalculated state.", System.Diagnostics.EventLogEntryType.Error, 6100);
        }

        /// <summary>
        /// Shallow copy; all fields are value types, so the clone is independent.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
