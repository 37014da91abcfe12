using System;
using System.Diagnostics;

internal class BcdTimestampCodec
{
    /// <summary>
    /// Defines data status and point to packet data
    /// </summary>
    internal struct DecodedFrame
    {
        /// <summary>
        /// True if the frame is valid
        /// </summary>
        internal bool isValid;
        /// <summary>
        /// True if the frame has been fully received
        /// </summary>
        internal bool isComplete;
        /// <summary>
        /// Packet buffer
        /// </summary>
        internal byte[] payload;
        /// <summary>
        /// Packet timestamp 
        /// </summary>
        internal DateTime timestamp;
        /// <summary>
        /// Packet format type
        /// </summary>
        internal FrameType frameType;
        /// <summary>
        /// packet size in number of byte
        /// </summary>
        internal int length;

        internal enum FrameType
        {
            None = 0,
            Short = 1,
            Sync = 2,
            Long = 3,
            Invalid = 4,
        }
    }

    protected const byte SyncByte1 = 0xAA;
    protected const byte SyncByte2 = 0xBB;

    internal const int HeaderLength = 8;
    internal const int FrameLength = 12;

    bool blnMPanelConnected;

    protected bool IsSynchronized
    {
        get
        {
            return blnMPanelConnected;
        }

        set
        {
            blnMPanelConnected = value;
        }
    }

    /// <summary>
    /// Only an already synchronized link is checked. It needs at least 3 bytes, and three 0xAA
    /// bytes mean Sync while three 0xBB bytes mean Long.
    /// </summary>
    protected DecodedFrame.FrameType DetectFrameType(byte[] byBuf)
    {
        if (IsSynchronized)
        {
            if ((byBuf[0] == SyncByte1) && (byBuf[1] == SyncByte1) && (byBuf[2] == SyncByte1))
            {
                return DecodedFrame.FrameType.Sync;
            }
            else if ((byBuf[0] == SyncByte2) && (byBuf[1] == SyncByte2) && (byBuf[2] == SyncByte2))
            {
                return DecodedFrame.FrameType.Long;
            }
        }
        return DecodedFrame.FrameType.None;
    }

    /// <summary>
    /// Converts a BCD byte into a number
    /// </summary>
    /// <param name="input">BCD value to convert</param>
    /// <returns>[0-99] for valid BCD input</returns>
    protected int DecodeBcd(byte input)
    {
        // Each nibble is one decimal digit. For example, 0x47 decodes to 7 + 40 = 47. Nibbles
        // above 9 are not rejected, so 0xFF decodes to 165.
        return ((input & 0x0F) + (10 * (input >> 4)));
    }

    /// <summary>
    /// Converts a number from 0 to 99 into a BCD number
    /// </summary>
    /// <param name="input">Value To converted into BCD</param>
    /// <returns>BCD byte; throws if Input is out of range</returns>
    protected byte EncodeBcd(int input)
    {
        if (input < 0 || input > 99)
        {
            throw (new ArgumentOutOfRangeException("input: " + input.ToString()));
        }

        // For example, 47 encodes to (4 << 4) + 7 = 0x47.
        return (byte)(((input / 10) << 4) + (input % 10));
    }

    /// <summary>
    /// Decode a 7 byte BCD to standard DateTime
    /// </summary>
    /// <param name="input">7 Byte BCD timestamp</param>
    /// <returns></returns>
    internal DateTime DecodeTimestamp(byte[] input)
    {
        if (input.Length < 7)
        {
            throw new ArgumentOutOfRangeException("input");
        }

        // Byte 3 is skipped. Byte order is second, minute, hour, then (at 4, 5, 6) day, month, and
        // the year offset from 2000. Invalid values throw from the DateTime constructor.
        return (new DateTime(DecodeBcd(input[6]) + 2000, DecodeBcd(input[5]), DecodeBcd(input[4]), DecodeBcd(input[2]), DecodeBcd(input[1]), DecodeBcd(input[0]), DateTimeKind.Utc));
    }

    /// <summary>
    /// Converts 4 bytes into a TimeStamp
    /// </summary>
    /// <param name="input"></param>
    /// <returns></returns>
    internal DateTime ReadTimestamp(byte[] input)
    {
        return ReadTimestampAt(input, 0);
    }

    /// <summary>
    /// Converts 4 bytes starting from passed offset into a TimeStamp
    /// </summary>
    /// <param name="input"></param>
    /// <param name="iOffset"></param>
    /// <returns></returns>
    internal DateTime ReadTimestampAt(byte[] input, int iOffset)
    {
        try
        {
            if ((input.Length - iOffset) < 4)
            {
                throw new ArgumentOutOfRangeException(input.ToString(), "Invalid Array Length " + input.Length.ToString());
            }

            // Packed layout over 32 bits: 5-bit year, 4-bit month, 5-bit day, 5-bit hour, 6-bit
            // minute and 6-bit second. Hour, minute and second are stored plus 1.
            int iYear = (input[iOffset] & 0x7F) >> 2;

            iYear += 2000;

            int iMonth = (((input[iOffset]) & 0x3) << 2) + (input[iOffset + 1] >> 6);

            int iDay = (input[iOffset + 1] & 0x3E) >> 1;
            if (iDay == 0)
            {
                iDay = 31;      // some frames have this bit mismatched
            }

            // The stored value is 1-based. For example, a field value of 1 gives hour 0, while 0
            // gives -1 and DateTime throws, which the catch below turns into default(DateTime).
            int iHour = (((input[iOffset + 1] & 0x1) << 4) + (input[iOffset + 2] >> 4)) - 1;
            int iMin = (((input[iOffset + 2] & 0xF) << 2) + (input[iOffset + 3] >> 6)) - 1;
            int iSecond = (input[iOffset + 3] & 0x3F) - 1;

            // The result has DateTimeKind.Unspecified, unlike DecodeTimestamp, which marks its
            // result as UTC.
            return (new DateTime(iYear, iMonth, iDay, iHour, iMin, iSecond));
        }
        catch (ArgumentException ex)
        {
            // Any out-of-range field returns default(DateTime) instead of throwing, so callers
            // must check for DateTime.MinValue.
            ServiceLogging.CLogIF.WriteEventLogEntry(ex.ToString() + "\t" + ex.Message + System.Text.Encoding.ASCII.GetString(input), EventLogEntryType.Warning, (int)EventIDs.General_DataError);
            return default(DateTime);
        }
    }
}
