/*
 * Holds per-channel values, control flags and channel types for one sensor. Setting
 * NumberOfChannels replaces the value and type arrays, so set it before filling values.
 */
using System;
using ZALVERO.SensorDefinitions;

namespace ZALVERO.Sensors
{
	public class SensorData
	{
		public double[] dataValues = new double[] { double.NaN };
		public bool[] controlValues = new bool[] { };
        public int cumlativeDoorOpenTime = 0;
		public ChannelType[] channeltypes;
		public int NumberOfChannels
		{
			set
			{
				// Zero or negative counts throw before any array is replaced, leaving the old
				// arrays in place.
				if (value < 1)
				{
					throw new ArgumentOutOfRangeException("Number of channels in Sensor data must be greater than zero.");
				}

				dataValues = new double[value];
                channeltypes = new ChannelType[value];
                for (int i = 0; i < channeltypes.Length; i++)
                    channeltypes[i] = ChannelType.Temperature; // default to temperature!
            }
		}
	}
}
