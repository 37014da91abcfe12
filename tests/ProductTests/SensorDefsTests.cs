/*
 * Loads the shipped sensor definitions inside an isolated app. The XML file and its schema are
 * copied into that app's data folder, LoadDefinitions runs there and stores a one-line summary
 * under a key, and the test compares that summary with the expected text.
 */
using System;
using System.IO;
using ZALVERO.SensorDefinitions;
using Xunit;

namespace ProductTests
{
    public class SensorDefsTests
    {
        [Fact]
        public void ShippedSensorDefinitionsLoad()
        {
            string appData = IsolatedApp.AppData("SensorDefsJob");
            // Overwrites any copy left in the folder by an earlier run.
            foreach (string file in new[] { "SensorDefs.XML", "SensorDefs.xsd" })
                File.Copy(Path.Combine(IsolatedApp.RepoRoot, "050_ZALVERO", "data", file), Path.Combine(appData, file), true);

            string summary = (string)IsolatedApp.Run("SensorDefsJob", LoadDefinitions, "summary");

            Assert.Equal("types=True;2:Temperature and Humidity,out=2,True,pack=2;4:comp=True", summary);
        }

        private static void LoadDefinitions()
        {
            var defs = new SensorDefs();
            Channels th = defs[2];
            string summary = "types=" + (defs.ContainsKey(1) && defs.ContainsKey(7)) + ";2:" + th.sSensorName + ",out=" + th.iNumberOfOutputChannels + ","
                + (th[0].type == ChannelType.Thermistor && th[1].type == ChannelType.Humidity) + ",pack=" + defs.CR2Data(2).iPackCode + ";4:comp=" + defs[4][1].Compensation;
            AppDomain.CurrentDomain.SetData("summary", summary);
        }
    }
}
