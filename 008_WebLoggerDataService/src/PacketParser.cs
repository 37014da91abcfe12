/*
 * Turns one received line buffer into a SensorRecord. The first two bytes give the packing code.
 * The last three bytes form a trailer, and when the first trailer byte is 4 a 64-byte extension
 * block sits just before it, carrying alarm limits and timing fields as hex text. The body is
 * unpacked byte by byte, and header fields are read from digits that ToDigit offsets from '0'.
 * Further helpers find CR LF line ends and compare records by their first 30 bytes. They also
 * derive a sensor level from SampleT, using one formula or another depending on how a
 * serial-derived date compares with a fixed cutoff.
 */
using ZALVERO.Sensors;
using ServiceLogging;
using System;
using System.Diagnostics;
using System.Globalization;
using System.Text;

internal class PacketParser
{
    /// <summary>
    /// Upper clamp for GetSensorLevel.
    /// </summary>
    internal const int MaxLevel = 5;
    internal const int MaxVersion = 5;
    /// <summary>
    /// Size of the extension block and the minimum length IsDifferentRecord accepts.
    /// </summary>
    private const int LINE_LEN = 64;
    /// <summary>
    /// Cutoff compared against the date from the serial number; dates on or before it take the
    /// legacy rules.
    /// </summary>
    private static readonly DateTime TD_BIT_CHECK = new DateTime(2019, 07, 01);

    /// <summary>
    /// On return arBuf refers to a new array holding only the unpacked body. Example: an extended
    /// record with arLength 83 has body bytes 0..15, extension 16..79 and trailer 80..82, where
    /// byte 80 equals 4.
    /// </summary>
    internal static SensorRecord ParseRecord(ref byte[] arBuf, int arLength)
    {
        SensorRecord cRecord = default(SensorRecord);
        // A null buffer, fewer than 3 bytes or a length beyond the array yields an INVALID record.
        if (arBuf == null || arLength < 3 || arLength > arBuf.Length)
            return IncompleteRecord(arLength);
        cRecord.PackingCode = GetPackingCode(arBuf);
        cRecord.IsExtended = arBuf[arLength - 3] == 4;
        int cBodyLen = cRecord.IsExtended ? arLength - 67 : arLength - 3;
        // Packing codes with CCAC need 16 body bytes because the timestamp reads bytes 10 to 15;
        // others need 10 for bytes 0 to 9. A short extended record gives a negative body length
        // and also fails here.
        if (cBodyLen < (HasCCAC(cRecord.PackingCode) ? 16 : 10))
            return IncompleteRecord(arLength);
        if (cRecord.IsExtended)
        {
            byte[] cExtArr = new byte[LINE_LEN];
            Array.Copy(arBuf, arLength - 67, cExtArr, 0, LINE_LEN);
            cRecord.AlarmLimits = DecodeAlarmLimits(cExtArr);
            cRecord.Ccac = DecodeCCAC(cExtArr);
            cRecord.SampleT = DecodeSampleT(cExtArr);
            cRecord.SampleTime = GetMessageSampleTime(cExtArr);
            cRecord.TotalTime = GetMessageTotalTime(cExtArr);
        }
        arBuf = GetBit3Messages(arBuf, arLength, cRecord.IsExtended, cRecord.PackingCode);
        cRecord.SerialNo = DecodeIM34SerialNo(arBuf);
        cRecord.CcacInSec = DecodeCCACInSec(arBuf);
        // Kind comes from the high nibble of byte 8's digit and Index from its low 3 bits. Bits 4
        // and 5 of byte 9 plus one give 1 to 4 channels, e.g. a digit value of 0x25 gives 3
        // channels and a Period of 5 << 1 = 10.
        cRecord.Kind = (RecordKind)(byte)(ToDigit(arBuf[8]) & 0xF0);
        cRecord.Index = ToDigit(arBuf[8]) & 0x07;
        cRecord.ChannelCount = ((ToDigit(arBuf[9]) & 0x30) >> 4) + 1;
        // Codes without CCAC get no timestamp and keep Period at its default of 0.
        if (HasCCAC(cRecord.PackingCode))
        {
            cRecord.Timestamp = GetTimeStamp(cRecord.PackingCode, arBuf);
            cRecord.Period = (ToDigit(arBuf[9]) & 0x0F) << 1;
        }
        else
        {
            cRecord.Timestamp = DateTime.MinValue;
        }
        return cRecord;
    }

    /// <summary>
    /// Logs the length with event id 13002; all fields other than code and timestamp stay at their
    /// defaults.
    /// </summary>
    private static SensorRecord IncompleteRecord(int arLength)
    {
        CLogIF.WriteEventLogEntry("Incomplete:" + arLength, EventLogEntryType.Information, 13002);
        SensorRecord cRecord = default(SensorRecord);
        cRecord.PackingCode = WebLoggerDataService.PACKINGCODE.INVALID;
        cRecord.Timestamp = DateTime.MinValue;
        return cRecord;
    }

    /// <summary>
    /// Both leading bytes must be equal and form a defined enum value; otherwise INVALID.
    /// ArgumentOutOfRangeException derives from ArgumentException, so a short array lands in the
    /// catch below.
    /// </summary>
    internal static WebLoggerDataService.PACKINGCODE GetPackingCode(byte[] arPack) // NOSONAR Medium Complexity
    {
        try
        {
            int cArLen = arPack.Length;
            if (cArLen < 2)
                throw (new ArgumentOutOfRangeException("Incomplete:" + arPack.Length));
            if (arPack[0] == arPack[1])
            {
                if (Enum.IsDefined(typeof(WebLoggerDataService.PACKINGCODE), arPack[0]))
                {
                    return ((WebLoggerDataService.PACKINGCODE)arPack[0]);
                }
            }
            return (WebLoggerDataService.PACKINGCODE.INVALID);
        }
        catch (ArgumentException e)
        {
            CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Information, 13002);
            return (WebLoggerDataService.PACKINGCODE.INVALID);
        }
    }

    /// <summary>
    /// True when the parsed code's numeric value is nonzero.
    /// </summary>
    internal static bool HasPackingCode(byte[] con)
    {
        return (byte)GetPackingCode(con) != 0;
    }


    internal static bool ContainsNewLine(byte[] arBuf, int offset, int arLength)
    {
        return IndexOfCrLf(arBuf, offset, arLength) != -1;
    }

    #region CCAC 
    /// <summary>
    /// Extension characters 30 to 32 as hex, e.g. "01A" gives 26; -1 when they do not parse.
    /// </summary>
    private static int DecodeCCAC(byte[] arBuf)
    {
        int cCCAC;
        bool bOk = Int32.TryParse(Encoding.ASCII.GetString(arBuf, 30, 3), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out cCCAC);
        if (!bOk)
        {
            cCCAC = -1;
            CLogIF.WriteEventLogEntry("DecodeCCAC invalid " + Encoding.ASCII.GetString(arBuf, 30, 3), EventLogEntryType.Error, 13003);
        }
        return cCCAC;
    }


    /// <summary>
    /// Extension characters 33 to 35 hold tenths in hex, e.g. "02D" = 45 gives 4.5; NaN when they
    /// do not parse.
    /// </summary>
    private static double DecodeSampleT(byte[] arBuf)
    {
        int cSampleT;
        bool bOk = Int32.TryParse(Encoding.ASCII.GetString(arBuf, 33, 3), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out cSampleT);
        if (!bOk)
        {
            CLogIF.WriteEventLogEntry("DecodeCCAC invalid " + Encoding.ASCII.GetString(arBuf, 33, 3), EventLogEntryType.Error, 13004);
            return double.NaN;
        }
        return System.Math.Round((cSampleT / 10.0), 1);
    }
    #endregion 

    /// <summary>
    /// Byte 7's digit times 64 plus byte 6's digit, multiplied by 60, e.g. digits 1 and 2 give (64
    /// + 2) * 60 = 3960.
    /// </summary>
    private static int DecodeCCACInSec(byte[] arBuf)
    {
        int cCCACInSec = ((ToDigit(arBuf[7]) << 6) + //NOSONAR
            ToDigit(arBuf[6])) * 60; //NOSONAR
        return cCCACInSec;
    }

    /// <summary>
    /// Combines 6-bit digits from bytes 2 to 5 into a month index and a 12-bit serial. The index
    /// gives year 6 + index/12 and month index%12 + 1, so index 30 with serial 123 yields
    /// "78-00123". A two-digit month makes the text longer.
    /// </summary>
    private static string DecodeIM34SerialNo(byte[] arBuf)
    {
        int[] cIDs = { ((ToDigit(arBuf[2]) + ((ToDigit(arBuf[4]) & 3) << 6)) & 0x0F) << 4,
            ((ToDigit(arBuf[3]) & 0x3C) >> 2) + ((ToDigit(arBuf[4]) & 0x0F) << 4),
            ((ToDigit(arBuf[4]) & 0x30) >> 4) + ((ToDigit(arBuf[5]) & 0x3F) << 2)
        };
        cIDs[0] += cIDs[1] >> 4;
        int cYear = 6 + cIDs[0] / 12;                     //NOSONAR
        int cMonth = cIDs[0] % 12 + 1;                    //NOSONAR
        int cSerial = ((cIDs[1] & 0x0F) << 8) + cIDs[2];  //NOSONAR
        return cMonth.ToString("0", CultureInfo.InvariantCulture) + cYear.ToString("0", CultureInfo.InvariantCulture) + '-' + cSerial.ToString("00000", CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Bytes 10 to 14 give year after 2000, month, day, hour and minute; GID_ID1 has no seconds
    /// byte. An impossible date is logged and returns default(DateTime), the same as
    /// DateTime.MinValue.
    /// </summary>
    private static DateTime GetTimeStamp(WebLoggerDataService.PACKINGCODE cCommand, byte[] bs)
    {
        int seconds;
        if (cCommand == WebLoggerDataService.PACKINGCODE.GID_ID1)
            seconds = 0;
        else
            seconds = ToDigit(bs[15]);

        try
        {
            DateTime timestamp = new DateTime(ToDigit(bs[10]) + 2000, ToDigit(bs[11]),
                ToDigit(bs[12]), ToDigit(bs[13]), ToDigit(bs[14]), seconds);
            return timestamp;
        }
        catch (ArgumentException e)
        {
            String errorMsg = e.Message;
            CLogIF.WriteEventLogEntry(errorMsg, EventLogEntryType.Error, 13005);
            return new DateTime();
        }
    }

    /// <summary>
    /// Extension characters 24 to 26 in hex, where BuildSensorRecord writes the sample time; -1 on
    /// failure.
    /// </summary>
    private static int GetMessageSampleTime(byte[] data)
    {
        bool ok = Int32.TryParse((Encoding.ASCII.GetString(data, 24, 3)), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out int sampletime);
        if (!ok)
        {
            CLogIF.WriteEventLogEntry("GetMessageSampleTime invalid " + Encoding.ASCII.GetString(data, 24, 3), EventLogEntryType.Error, 13006);
            return -1;
        }
        return sampletime;
    }

    /// <summary>
    /// Extension characters 27 to 29 in hex, where BuildSensorRecord writes the interval; -1 on
    /// failure.
    /// </summary>
    private static int GetMessageTotalTime(byte[] data)
    {
        bool ok = Int32.TryParse((Encoding.ASCII.GetString(data, 27, 3)), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out int ccac);
        if (!ok)
        {
            CLogIF.WriteEventLogEntry("invalid ccac" + Encoding.ASCII.GetString(data, 27, 3), EventLogEntryType.Error, 13007);
            return -1;
        }
        return ccac;
    }

    /// <summary>
    /// These eight codes carry the timestamp and period fields read in ParseRecord.
    /// </summary>
    private static bool HasCCAC(WebLoggerDataService.PACKINGCODE e)
    {
        return e == WebLoggerDataService.PACKINGCODE.EXT_TIM || e == WebLoggerDataService.PACKINGCODE.EXT_REG
            || e == WebLoggerDataService.PACKINGCODE.EXT_CNT
            || e == WebLoggerDataService.PACKINGCODE.STD_REG || e == WebLoggerDataService.PACKINGCODE.STD_TIM
            || e == WebLoggerDataService.PACKINGCODE.UTIL_CNT || e == WebLoggerDataService.PACKINGCODE.STD_HEX || e == WebLoggerDataService.PACKINGCODE.EXT_HEX;
    }

    /// <summary>
    /// Returns the index just past the first CR LF, e.g. "AB\r\n" gives 4, or -1 if there is none.
    /// </summary>
    internal static int FindLineEnd(byte[] arBuf)
    {
        return IndexOfCrLf(arBuf, 0, arBuf.Length);
    }

    internal static int IndexOfCrLf(byte[] arBuf, int offset, int arLength)
    {
        int cArLen = arBuf.Length;
        if (cArLen < 2)
            return -1;

        // The scan stops at the smaller of arLength and the array length, and a CR in the last
        // scanned byte is not matched.
        int cEnd = Math.Min(arLength, cArLen);
        for (int arIdx = 0; arIdx < cEnd - 1; arIdx++)
        {
            byte cByte1 = arBuf[arIdx];
            if (cByte1 == (byte)'\r')
            {
                if (arBuf[arIdx + 1] == (byte)'\n')
                {
                    return arIdx + 2;
                }
            }
        }

        return -1;
    }


    /// <summary>
    /// Copies the body without extension and trailer; outside the two hex codes, each byte of 114
    /// or more is reduced by 24, e.g. 114 becomes 90.
    /// </summary>
    private static byte[] GetBit3Messages(byte[] arBuf, int arLength, bool cHasExtension, WebLoggerDataService.PACKINGCODE e)
    {
        int cLengthToCheck = cHasExtension ? arLength - 67 : arLength - 3;
        byte[] cNewArr = new byte[cLengthToCheck];
        for (int arIdx = 0; arIdx < cLengthToCheck; arIdx++)
        {
            if (arBuf[arIdx] >= 114 && e != WebLoggerDataService.PACKINGCODE.STD_HEX && e != WebLoggerDataService.PACKINGCODE.EXT_HEX)
            {
                cNewArr[arIdx] = (byte)(arBuf[arIdx] - 24);
            }
            else
            {
                // not packed
                cNewArr[arIdx] = arBuf[arIdx];
            }
        }
        return cNewArr;
    }


    /// <summary>
    /// Subtracts ASCII '0' without range checks, so 'A' (65) gives 17 and bytes below '0' give
    /// negative values.
    /// </summary>
    internal static int ToDigit(byte arPack)
    {
        int cNum = arPack - 48;
        return cNum;
    }

    /// <summary>
    /// All limits start as int.MinValue, so when a channel fails to parse, the channels before it
    /// keep their values and the rest stay int.MinValue. Per channel, low is at channel*6 and high
    /// 3 characters later, in hex.
    /// </summary>
    private static int[,] DecodeAlarmLimits(byte[] arBuf)
    {
        int[,] cLimits = new int[4, 2];
        for (int cChannel = 0; cChannel < 4; cChannel++)
        {
            cLimits[cChannel, 0] = int.MinValue;
            cLimits[cChannel, 1] = int.MinValue;
        }

        try
        {
            for (int cChannel = 0; cChannel < 4; cChannel++)
            {
                cLimits[cChannel, 0] = int.Parse(Encoding.ASCII.GetString(arBuf, cChannel * 6, 3), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                cLimits[cChannel, 1] = int.Parse(Encoding.ASCII.GetString(arBuf, cChannel * 6 + 3, 3), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            }
            return cLimits;
        }
        catch (System.ArgumentException)
        {
            CLogIF.WriteEventLogEntry(ResourceStrings.ako(24070) + Encoding.ASCII.GetString(arBuf, 0, 24), EventLogEntryType.Error, 13009);
            return cLimits;
        }
        catch (System.FormatException)
        {
            CLogIF.WriteEventLogEntry(ResourceStrings.ako(24070) + Encoding.ASCII.GetString(arBuf, 0, 24), EventLogEntryType.Error, 13009);
            return cLimits;
        }
        catch (System.OverflowException)
        {
            CLogIF.WriteEventLogEntry(ResourceStrings.ako(24070) + Encoding.ASCII.GetString(arBuf, 0, 24), EventLogEntryType.Error, 13009);
            return cLimits;
        }
    }

    /// <summary>
    /// Only bytes 0 to 29 are compared: the limits plus the sample time and interval fields. A null
    /// or short input is logged and counts as different.
    /// </summary>
    internal static bool IsDifferentRecord(byte[] cFirst, byte[] cSecond)
    {
        try
        {
            if (cFirst == null)
                throw new ArgumentException(ResourceStrings.ako(24105));
            if (cSecond == null)
                throw new ArgumentException(ResourceStrings.ako(24149));
            if (cFirst.Length < LINE_LEN)
                throw new ArgumentException(ResourceStrings.ako(24188));
            if (cSecond.Length < LINE_LEN)
                throw new ArgumentException(ResourceStrings.ako(24161));

            for (int arIdx = 0; arIdx < 30; arIdx++)
            {
                if (cFirst[arIdx] != cSecond[arIdx])
                    return true;
            }
            return false;
        }
        catch (ArgumentException e)
        {
            CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 13010);
            return true;
        }
    }

    /// <summary>
    /// The cutoff date itself counts as before.
    /// </summary>
    internal static bool IsBeforeCutoff(DateTime cDate)
    {
        return cDate <= TD_BIT_CHECK;
    }

    /// <summary>
    /// Example: legacy SampleT 2.5 gives (0.4 * 5) = 2; the newer formula at 3.0 gives 6.4,
    /// truncated to 6 and clamped to 5.
    /// </summary>
    internal static int GetSensorLevel(SensorRecord cRecord)
    {
        int cLevel = IsBeforeCutoff(Sensor.YearMonthFromSerailNumber(cRecord.SerialNo))
            ? GetLegacyLevel(cRecord.SampleT)
            : GetLevel(cRecord.SampleT);
        if (cLevel < 0)
            return 0;
        if (cLevel > MaxLevel)
            return MaxLevel;
        return cLevel;
    }

    /// <summary>
    /// Two linear ranges split at 4.1; the int cast truncates toward zero, so 1.5 gives -0.74 and
    /// thus 0, not -1.
    /// </summary>
    private static int GetLevel(double cValue)
    {
        if (cValue > 4.1)
            return (int)((cValue - 5.5) * 5.0);
        return (int)((cValue - 1.655) * 4.76);
    }

    private static int GetLegacyLevel(double cValue)
    {
        return (int)((cValue - 2.1) * 5.0);
    }

    /// <summary>
    /// Before the cutoff, Ccac must be at most 5. After it, GetLevel must be at most 1: e.g.
    /// SampleT 2.0 gives 1.64, so 1 (valid), while 2.1 gives 2.12, so 2 (invalid).
    /// </summary>
    internal static bool IsValidRecord(SensorRecord cRecord)
    {
        if (IsBeforeCutoff(Sensor.YearMonthFromSerailNumber(cRecord.SerialNo)))
            return cRecord.Ccac <= 5;
        return GetLevel(cRecord.SampleT) <= 1;
    }
}
