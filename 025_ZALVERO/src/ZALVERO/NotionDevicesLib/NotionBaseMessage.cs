/*
 * Checks a wrapped batch of transmitter readings against the CRC text it carries. Each field goes
 * into one NotionBaseCrc between StartMessage and EndMessage, and the result is compared as
 * eight-digit uppercase hex. The field order and byte widths must match the sender's exactly.
 */
using ZALVERO.NotionProJsonLib;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace ZALVERO.NotionDevicesLib
{
    internal class NotionBaseMessage
    {
        /// <summary>
        /// Check the crcs are valid
        /// </summary>
        /// <param name="data">Data</param>
        /// <returns>True if valid</returns>
        internal static bool IsValidDataMessage(
            SecurityWrapper<IEnumerable<TransmitterData>> data)
        {
            // Only OverflowException is caught, so a hex value too large for its type gives false.
            try
            {
                NotionBaseCrc crc = new NotionBaseCrc();
                crc.StartMessage();

                foreach (TransmitterData tData in data.Message)
                {
                    TranmitterSNObject sn = (TranmitterSNObject)tData;
                    // The hex serial is fed as four bytes in BitConverter order.
                    crc.AddUInt(
                        uint.Parse(
                            sn.RawSerialNumber,
                            NumberStyles.HexNumber,
                            CultureInfo.InvariantCulture));
                    // The time is hashed as UTF-8 text, so its offset format affects the CRC.
                    crc.AddString(
                        tData.DeviceTime.ToString(
                            "yyyy-MM-ddTHH:mm:ssK",
                            CultureInfo.InvariantCulture));
                    // Each of these is cut to 16 bits and adds two bytes.
                    crc.AddShort((short)tData.Battery);
                    crc.AddShort((short)tData.SignalStrength); // Signal
                    foreach (ChannelData cData in tData.Channels)
                    {
                        crc.AddShort((short)cData.ChannelType);
                        // For example, "7FFF" parses, but "10000" overflows short and makes the
                        // method return false.
                        crc.AddShort(
                            short.Parse(
                                cData.Data,
                                NumberStyles.HexNumber,
                                CultureInfo.InvariantCulture));
                    }
                }

                crc.EndMessage();

                // This is a case-sensitive match against the uppercase hex from GetCrcString.
                return data.Crc == crc.ToString();
            }
            catch (OverflowException)
            {
                return false;
            }
        }
    }
}
