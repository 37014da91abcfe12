using System;
using System.Globalization;
using System.Text;
using ReceiverMessage;
using ServiceLogging;

namespace SR2Command
{
    /// <summary>
    /// Builds the commands sent to an SR2 receiver and reads its replies.
    ///
    /// Commands are ASCII and end with LF. A command sent one byte at a time has every byte but
    /// the LF answered by 'A'. Times are UTC, written as the 12 digits yyMMddHHmmss.
    ///   Read clock:   't' LF, sent whole. Reply: the receiver's time, 12 digits.
    ///   Set clock:    'T' time LF.
    ///   Request data: 'D' time '1'|'0' LF. The time is the newest message already held
    ///                 ("000000000000" for none); only newer messages are sent. '1' asks for
    ///                 status messages as well as data.
    ///                 Reply: "OK" then the messages then FE FE FE FE and a two byte count of
    ///                 the messages; any other two bytes mean there is nothing to send.
    ///
    /// A message is 8 bytes, or 16 when extended:
    ///   byte 0      bit 7 extended, bit 6 legacy transmitter, bits 0-5 MessageType
    ///   byte 1      PID
    ///   bytes 2-5   time heard, seconds since 2000-01-01 00:00:00 UTC, most significant first
    ///   bytes 6-n   channel bytes (1 in an 8 byte message, 9 in a 16 byte one)
    ///   last byte   checksum, the low byte of the sum of all the bytes before it
    /// </summary>
    internal class CSR2Command
    {
        private const byte LF = 0x0A;
        private const string TIME_FORMAT = "yyMMddHHmmss";
        private static readonly DateTime dtEpoch = new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Messages of legacy transmitters are only read when this is set.
        /// </summary>
        private readonly bool bAcceptLegacy;

        internal CSR2Command(bool acceptLegacy)
        {
            bAcceptLegacy = acceptLegacy;
        }

        internal byte[] BuildReadClockCommand()
        {
            return new byte[] { (byte)'t', LF };
        }

        internal byte[] BuildSetClockCommand()
        {
            return BuildCommand('T', FormatTime(DateTime.UtcNow));
        }

        internal byte[] BuildDataReqCommand(DateTime dtLastData, bool bIncludeStatus)
        {
            string sFrom = dtLastData < dtEpoch ? "000000000000" : FormatTime(dtLastData);
            return BuildCommand('D', sFrom + (bIncludeStatus ? "1" : "0"));
        }

        /// <summary>
        /// The receiver's time from the reply to the read clock command, or DateTime.MinValue
        /// when the reply is not a time, so that the clock is then set.
        /// </summary>
        internal DateTime GetDate(byte[] bytRx)
        {
            DateTime dtSR2;
            if (bytRx == null || bytRx.Length < TIME_FORMAT.Length ||
                !DateTime.TryParseExact(Encoding.ASCII.GetString(bytRx, 0, TIME_FORMAT.Length), TIME_FORMAT, CultureInfo.InvariantCulture,
                    DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out dtSR2))
            {
                return DateTime.MinValue;
            }
            return dtSR2;
        }

        /// <summary>
        /// True when the reply to a data request starts with "OK", so messages follow.
        /// </summary>
        internal bool HasDownloadData(byte[] bytRx)
        {
            return bytRx != null && bytRx.Length >= 2 && bytRx[0] == 'O' && bytRx[1] == 'K';
        }

        /// <summary>
        /// Reads the message at iOffset. The message always comes back with bExtendedData set
        /// from its first byte, so the caller can step to the next one; the return value says
        /// whether it is a valid message to use.
        /// </summary>
        internal bool ReadMessage(byte[] bytRx, int iOffset, string sIP, int iPort, out CReceiverMessage.Message message)
        {
            message = new CReceiverMessage.Message();
            message.bExtendedData = (bytRx[iOffset] & 0x80) != 0;
            int iLength = message.bExtendedData ? 16 : 8;

            if (iOffset + iLength > bytRx.Length)
            {
                CLogIF.WriteDebugLine("SR2 " + sIP + ":" + iPort.ToString(CultureInfo.InvariantCulture) + " message at " + iOffset.ToString(CultureInfo.InvariantCulture) + " is cut short.");
                return false;
            }

            byte bytSum = 0;
            for (int i = iOffset; i < iOffset + iLength - 1; i++)
            {
                bytSum += bytRx[i];
            }
            if (bytSum != bytRx[iOffset + iLength - 1])
            {
                CLogIF.WriteDebugLine("SR2 " + sIP + ":" + iPort.ToString(CultureInfo.InvariantCulture) + " checksum error in message at " + iOffset.ToString(CultureInfo.InvariantCulture));
                return false;
            }

            if ((bytRx[iOffset] & 0x40) != 0 && !bAcceptLegacy)
            {
                CLogIF.WriteDebugLine("SR2 " + sIP + ":" + iPort.ToString(CultureInfo.InvariantCulture) + " legacy message from PID " + bytRx[iOffset + 1].ToString(CultureInfo.InvariantCulture) + " ignored.");
                return false;
            }

            byte bytType = (byte)(bytRx[iOffset] & 0x3F);
            if (!Enum.IsDefined(typeof(CReceiverMessage.MessageType), bytType))
            {
                CLogIF.WriteDebugLine("SR2 " + sIP + ":" + iPort.ToString(CultureInfo.InvariantCulture) + " unknown message type " + bytType.ToString(CultureInfo.InvariantCulture));
                return false;
            }

            message.eMessageType = (CReceiverMessage.MessageType)bytType;
            message.iID = bytRx[iOffset + 1];
            uint uSeconds = ((uint)bytRx[iOffset + 2] << 24) | ((uint)bytRx[iOffset + 3] << 16) | ((uint)bytRx[iOffset + 4] << 8) | bytRx[iOffset + 5];
            message.dateTime = dtEpoch.AddSeconds(uSeconds);
            message.bytData = new byte[iLength - 7];
            Array.Copy(bytRx, iOffset + 6, message.bytData, 0, message.bytData.Length);
            return true;
        }

        private static string FormatTime(DateTime dt)
        {
            return dt.ToString(TIME_FORMAT, CultureInfo.InvariantCulture);
        }

        private static byte[] BuildCommand(char cCommand, string sArguments)
        {
            byte[] bytCmd = new byte[sArguments.Length + 2];
            bytCmd[0] = (byte)cCommand;
            Encoding.ASCII.GetBytes(sArguments, 0, sArguments.Length, bytCmd, 1);
            bytCmd[bytCmd.Length - 1] = LF;
            return bytCmd;
        }
    }
}
