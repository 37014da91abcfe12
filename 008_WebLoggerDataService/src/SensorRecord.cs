using System;

/// <summary>
/// Kind of a packed record, the high nibble of its kind/index digit.
/// </summary>
internal enum RecordKind : byte
{
    None = 0
}

/// <summary>
/// One packed sensor record as PacketParser decodes it. CXMLDataHandler reads the same record under
/// its own names (packingMethod, controlDevMId, capTime, ...), which are views of the parsed fields.
/// </summary>
internal struct SensorRecord
{
    internal WebLoggerDataService.PACKINGCODE PackingCode;
    internal bool IsExtended;
    internal int[,] AlarmLimits;
    internal int Ccac;
    internal double SampleT;
    internal int SampleTime;
    internal int TotalTime;
    internal string SerialNo;
    internal int CcacInSec;
    internal RecordKind Kind;
    internal int Index;
    internal int ChannelCount;
    internal DateTime Timestamp;
    internal int Period;

    /// <summary>Set from the DigData element that follows the record.</summary>
    internal bool digData;

    internal WebLoggerDataService.PACKINGCODE packingMethod { get { return PackingCode; } set { PackingCode = value; } }

    /// <summary>The logger serial, the key of the Device row (MId).</summary>
    internal string controlDevMId { get { return SerialNo; } set { SerialNo = value; } }

    /// <summary>Time of the current sample; advanced by secsbtwpkts for each one.</summary>
    internal DateTime capTime { get { return Timestamp; } set { Timestamp = value; } }

    internal int scanRate { get { return Period; } set { Period = value; } }

    internal int numPackets { get { return ChannelCount; } set { ChannelCount = value; } }

    /// <summary>The logging interval, in seconds.</summary>
    internal int secsbtwpkts { get { return CcacInSec; } set { CcacInSec = value; } }

    /// <summary>The record carries the status block.</summary>
    internal bool status { get { return IsExtended; } set { IsExtended = value; } }

    internal int deviceStatus { get { return Ccac; } set { Ccac = value; } }
}

/// <summary>
/// What a sensor's message reports when it is not a reading.
/// </summary>
internal enum SensorKind
{
    None = 0,
    Unknown,
    CustomEngP,
    CustomEngJ,
    ManualP,
    ManualE,
    ManualC,
    ManualJ,
    Manual8,
    SonicTest,
    Skid,
    Joined,
    Left,
    Restarted,
    Deactivated,
    BatteryLevel,
    SerialNumber,
    LostComms,
    LostCommsExtended,
    LostCommsRelay,
    Reconnected,
    ReconnectedExtended,
    ReconnectedRelay
}
