namespace WebLoggerDataService
{
    /// <summary>
    /// How a logger packed a record: the first two bytes of every record hold this code twice.
    /// One byte on the wire, so the enum is byte-based (PacketParser tests a byte against it).
    /// </summary>
    internal enum PACKINGCODE : byte
    {
        INVALID = 0,
        GID_ID1,
        EXT_TIM,
        EXT_REG,
        EXT_CNT,
        STD_REG,
        STD_TIM,
        UTIL_CNT,
        STD_HEX,
        EXT_HEX,
        STS_REQ,
        CC_TIM
    }
}
