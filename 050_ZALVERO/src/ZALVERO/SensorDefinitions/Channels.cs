/*
 * Holds one sensor type's channels keyed by channel index, together with its name and channel
 * counts.
 */
namespace ZALVERO.SensorDefinitions
{
    public class Channels : System.Collections.Concurrent.ConcurrentDictionary<int, Channel>
    {
        public string sSensorName;
        public int iNumberOfOutputChannels;
        public int iNumberOfSensorChannels;
    }
}
