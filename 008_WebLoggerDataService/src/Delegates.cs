using System.Net;

/// <summary>
/// Receives one complete message from a logger or device; the bytes returned are the reply sent
/// back on the socket.
/// </summary>
internal delegate byte[] DataHandler(byte[] data);

/// <summary>
/// Receives a status notification (a log manager's configuration request) with the address it came
/// from.
/// </summary>
internal delegate void StatusProvider(IPAddress address, byte[] data);

/// <summary>
/// The framing a connected client was recognised by from its first bytes.
/// </summary>
internal enum ProtocolKind
{
    NotConnected = 0,
    Backup,
    EasiLog,
    EasiConfig,
    EasiEventLogger,
    WebLogger
}
