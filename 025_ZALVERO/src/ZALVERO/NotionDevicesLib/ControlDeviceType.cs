namespace ZALVERO.NotionDevicesLib
{
    /// <summary>
    /// The dbo.controldevice.controlDeviceType values of the bases that talk to the Notion
    /// listener.
    /// </summary>
    internal enum ControlDeviceType : byte
    {
        NOTION = WebLogDatabaseTypes.CONTROLDEVICETYPE.NotionBase,
        ET1 = 9,
        BT1 = 10,
        ETM = 11
    }
}
