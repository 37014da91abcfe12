/*
 * Checks that ChannelCalibration reads calibration rows from a fresh test database and uses them
 * in its channel calculations. Setup creates nine calibration descriptions, keys their ids in
 * upper case, and writes rows for sensor 7: channel 1 gets an offset, a gain and a number of
 * decimal places, and channel 2 gets only its high and mid points. One test traces the
 * current-clamp formula with stored values and with defaults. The other checks that a missing
 * required point yields NaN.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using ZALVERO.SensorDecode;
using Xunit;

namespace ProductTests
{
    /// <summary>049's ChannelCalibration: calibration rows from the database used in its maths.</summary>
    public class SensorDecodeTests
    {
        /// <summary>
        /// Inserts one description and returns its new identity, read back in the same batch
        /// through scope_identity.
        /// </summary>
        static int AddDescription(SqlConnection c, string description)
        {
            using (var cmd = new SqlCommand("INSERT INTO dbo.calibrationdescription (description) VALUES (@d); SELECT CAST(scope_identity() AS int)", c))
            {
                cmd.Parameters.AddWithValue("@d", description);
                return (int)cmd.ExecuteScalar();
            }
        }

        static void AddPoint(SqlConnection c, int sensor, int channel, int description, float value)
        {
            using (var cmd = new SqlCommand("INSERT INTO dbo.calibrationdata (Sensor_sensorSerialNo, idCalibrationDescription, channelNo, value) VALUES (@s, @d, @c, @v)", c))
            {
                cmd.Parameters.AddWithValue("@s", sensor);
                cmd.Parameters.AddWithValue("@d", description);
                cmd.Parameters.AddWithValue("@c", channel);
                cmd.Parameters.AddWithValue("@v", value);
                cmd.ExecuteNonQuery();
            }
        }

        static string Setup(out Dictionary<string, int> ids)
        {
            string cs = TestDatabase.NewDatabase();
            ids = new Dictionary<string, int>();
            using (var c = new SqlConnection(cs))
            {
                c.Open();
                // The keys are upper-cased to match the upper-case keys the test uses against
                // CalDescs, while the stored description text is mixed case.
                foreach (var d in new[] { "Offset", "Gain", "DecimalPlaces", "HighCalibration", "HighRaw", "MidCalibration", "MidRaw", "LowCalibration", "LowRaw" })
                    ids[d.ToUpperInvariant()] = AddDescription(c, d);
                // sensor 7 channel 1: a current clamp; channel 2: humidity with its low point missing
                AddPoint(c, 7, 1, ids["OFFSET"], 100f);
                AddPoint(c, 7, 1, ids["GAIN"], 0.25f);
                AddPoint(c, 7, 1, ids["DECIMALPLACES"], 1f);
                AddPoint(c, 7, 2, ids["HIGHCALIBRATION"], 90f);
                AddPoint(c, 7, 2, ids["HIGHRAW"], 3500f);
                AddPoint(c, 7, 2, ids["MIDCALIBRATION"], 50f);
                AddPoint(c, 7, 2, ids["MIDRAW"], 2000f);
            }
            return cs;
        }

        [Fact]
        public void CalibrationRowsDriveTheChannelMaths()
        {
            string cs = Setup(out var ids);
            var cal = new ChannelCalibration(cs, 4096);

            Assert.Equal(ids["GAIN"], cal.CalDescs["GAIN"]);
            // CalData returns a channel's values keyed by description id. Traced through: raw 1234
            // with offset 100 and gain 0.25 gives 283.5 at one place. Channel 3 has no rows, so
            // 1234 × 0.05 gives 61.7.
            Assert.Equal(0.25, cal.CalData(7, 1)[ids["GAIN"]], 6);
            // (raw - offset) * gain, rounded to the stored decimal places
            Assert.Equal(Math.Round((1234.0 - 100.0) * 0.25, 1), cal.CalcsCurrentClamp(1234, 7, 1), 6);
            // no rows for the channel: the defaults (gain 0.05, offset 0, 3 places)
            Assert.Equal(Math.Round(1234 * 0.05, 3), cal.CalcsCurrentClamp(1234, 7, 3), 6);
        }

        [Fact]
        public void MissingRequiredCalibrationPointGivesNaN()
        {
            string cs = Setup(out _);
            var cal = new ChannelCalibration(cs, 4096);
            // Channel 2 has high and mid points but no low ones, so both the humidity and the
            // PT1000 calculations return NaN instead of throwing.
            Assert.True(double.IsNaN(cal.CalcsHumidity(2500, 7, 2)));
            Assert.True(double.IsNaN(cal.CalcsPT1000(2500, 7, 2)));
        }
    }
}
