/*
 * Alarm kinds, each with the EnumMember name that data-contract serialization uses.
 */
using System.Runtime.Serialization;

namespace TELLERA.MobileApp.WebAccess
{
	public enum AlarmType
	{
		[EnumMember(Value = "High High")]
		HighHigh = 1,
		[EnumMember(Value = "Low Low")]
		LowLow = 2,
		[EnumMember(Value = "High")]
		High = 3,
		[EnumMember(Value = "Low")]
		Low = 4,
		[EnumMember(Value = "Rate of Change")]
		RateOfChange = 5,
		[EnumMember(Value = "Digital")]
		Digital = 6,
		[EnumMember(Value = "Elapsed Time")]
		Elapsed = 7,
		[EnumMember(Value = "Battery")]
		BatteryWarn = 8,
		/// <summary>
		/// An alias of Low with the same value 4, so either name gives one value.
		/// </summary>
		[EnumMember(Value = "Low")]
		LOW = Low,
		[EnumMember(Value = "All Clear")]
		AllClear = 0,
		[EnumMember(Value = "Baseline")]
		Baseline = 100,
	}
}
