/*
 * Holds one control device's settings (enable flag, type, index, label, endpoints) and asks
 * DatabaseTypes whether its type is a network device.
 */
using ZALVERO.WebLogDatabaseTypes;
using System.Collections.Generic;
using System.Net;

internal class DeviceEntry
{
    internal bool Enabled;
    internal CONTROLDEVICETYPE DeviceType;
    internal int Index;
    internal string Label;

    internal bool IsNetworkDevice
    {
        get { return DatabaseTypes.IsNetworkDevice(DeviceType); }
    }

    internal List<IPEndPoint> EndPoints = new List<IPEndPoint>();
}
