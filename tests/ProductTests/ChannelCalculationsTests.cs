/*
 * Calls the unit conversion and channel calculation routines directly, with fixed inputs, and
 * compares the values they return.
 */
using ZALVERO.ChannelCalculations;
using Xunit;

namespace ProductTests
{
    public class ChannelCalculationsTests
    {
        [Fact]
        public void UnitConversionsFromStoredUnits()
        {
            // 20 C gives 68 F. With relativeConversion the offset is dropped, so a difference of
            // 10 gives 18. An unknown unit such as furlongs returns the value unchanged.
            Assert.Equal(68f, UnitsConversions.UnitsConversion(20f, "F"), 3);
            Assert.Equal(18f, UnitsConversions.UnitsConversion(10f, "F", relativeConversion: true), 3);
            Assert.Equal(293.15f, UnitsConversions.UnitsConversion(20f, "K"), 3);
            Assert.Equal(1013.25f, UnitsConversions.UnitsConversion(101325f, "milliBar"), 3);
            Assert.Equal(7f, UnitsConversions.UnitsConversion(7f, "furlongs"));
        }

        [Fact]
        public void ThermocoupleWithoutTypeGivesNoValue()
        {
            var calcs = new ChannelCalcs();
            Assert.True(double.IsNaN(calcs.CalcsThermocouple(1000, ChannelCalcs.THERMOCOUPLETYPE.MIX_TC, 100.0, 0.0)));
            Assert.False(double.IsNaN(calcs.CalcsThermocouple(1000, ChannelCalcs.THERMOCOUPLETYPE.K, 100.0, 0.0)));
            Assert.Equal(8.0, calcs.CalcsLinear(10, 2, 1), 6);
        }
    }
}
