/*
 * Produces two outputs. One is an ASCII XML document that wraps each byte record as base64 beside
 * a boolean element. The other is a 64-byte ASCII record of a device's per-channel alarm limits,
 * sample time and interval, read from SQL Server. BuildSensorRecord queries two result sets over
 * one connection and converts the limits through a shared SensorDecoder. It then swaps limits on
 * inverted channels, clamps them and writes fixed-width fields. The field positions match those
 * PacketParser reads from a record's extension block.
 */
using ServiceLogging;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

internal class PacketBuilder
{
    /// <summary>
    /// Created on the first BuildSensorRecord call with that call's connection string and shared by
    /// every later call, whatever connection string they pass.
    /// </summary>
    private static SensorDecoder decoder;

    /// <summary>
    /// ToArray copies the whole buffer whatever the stream position is, so the result is all bytes
    /// written, or an empty array when XML writing failed.
    /// </summary>
    internal static byte[] ToByteArray(List<byte[]> records)
    {
        return BuildXmlStream(records).ToArray();
    }

    internal static MemoryStream BuildXmlStream(List<byte[]> records)
    {
        try
        {
            var stream = new MemoryStream();
            // The output has no XML declaration, ASCII encoding and newlines replaced by a
            // resource string; CloseOutput keeps its default of false, so disposing the writer
            // leaves the stream open for the return.
            var settings = new XmlWriterSettings
            {
                ConformanceLevel = ConformanceLevel.Document,
                OmitXmlDeclaration = true,
                NewLineChars = ResourceStrings.ako(24450),
                NewLineHandling = NewLineHandling.Replace,
                Encoding = Encoding.ASCII
            };

            using (XmlWriter writer = XmlWriter.Create(stream, settings))
            {
                writer.WriteStartDocument();
                // Two nested wrapper elements enclose all records; an empty list yields just the
                // wrappers.
                writer.WriteStartElement(ResourceStrings.ako(24449));
                writer.WriteStartElement(ResourceStrings.ako(24504));
                foreach (byte[] record in records)
                {
                    // Each record becomes one element holding a base64 child and a second child
                    // always written as true.
                    writer.WriteStartElement(ResourceStrings.ako(24501));
                    writer.WriteStartElement(ResourceStrings.ako(24497));
                    writer.WriteBase64(record, 0, record.Length);
                    writer.WriteEndElement();
                    writer.WriteStartElement(ResourceStrings.ako(24490));
                    writer.WriteValue(true);
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndDocument();
                writer.Flush();
            }
            // The stream position is left at the end after writing, so a caller reading the stream
            // must rewind it first.
            return stream;
        }
        catch (XmlException e)
        {
            // An XmlException is logged with event id 41010 and an empty stream is returned
            // instead of a partial document.
            CLogIF.WriteEventLogEntry(e.ToString() + ResourceStrings.ako(27857) + e.Message, EventLogEntryType.Error, 41010);
            return new MemoryStream();
        }
    }

    /// <summary>
    /// Returns null when a SqlException occurs; other exceptions reach the caller.
    /// </summary>
    internal static byte[] BuildSensorRecord(int deviceId, string connectionString)
    {
        // NaN marks a channel with no limit found in the database; these arrays are handed to the
        // decoder unchanged for such channels.
        double[] highLimits = { double.NaN, double.NaN, double.NaN, double.NaN };
        double[] lowLimits = { double.NaN, double.NaN, double.NaN, double.NaN };
        // Default layout per channel: low value at channel*6, high at channel*6+3, each 3
        // characters, the same offsets DecodeAlarmLimits reads.
        int maxValue = 4095;
        string valueFormat = ResourceStrings.ako(24482);
        int valueWidth = 3;
        int channelStride = 6;
        int sampleTime;
        int sensorType;
        int interval;
        bool hasLargeValues;

        try
        {
            if (decoder == null)
                decoder = new SensorDecoder(null, connectionString);

            using (var conn = new SqlConnection(connectionString))
            using (var cmd = new SqlCommand(ResourceStrings.ako(24481) + deviceId.ToString(CultureInfo.InvariantCulture), conn))
            {
                conn.Open();
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Column 6 holds a 1-based channel number; rows outside channels 1 to 4,
                        // or whose column 0 flag is false, are ignored.
                        int channel = reader.GetInt32(6) - 1;
                        if (channel >= 0 && channel < lowLimits.Length && reader.GetBoolean(0))
                        {
                            // The row's own low limit (column 2) wins; only when it is null and
                            // the column 3 flag is set is column 5 used instead. High limits
                            // follow the same rule with columns 1 and 4.
                            if (!reader.IsDBNull(2))
                                lowLimits[channel] = reader.GetFloat(2);
                            else if (reader.GetBoolean(3) && !reader.IsDBNull(5))
                                lowLimits[channel] = reader.GetFloat(5);

                            if (!reader.IsDBNull(1))
                                highLimits[channel] = reader.GetFloat(1);
                            else if (reader.GetBoolean(3) && !reader.IsDBNull(4))
                                highLimits[channel] = reader.GetFloat(4);
                        }
                    }
                }

                // The first reader is disposed before this point, so the same command and open
                // connection can run the second query.
                cmd.CommandText = ResourceStrings.ako(24400) + deviceId.ToString(CultureInfo.InvariantCulture) + ResourceStrings.ako(27920);
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    reader.Read();
                    // A null sample time defaults to 15 and is raised to at least 5; a null
                    // interval is derived from it, e.g. 15 gives 720/15 = 48 and 5 gives 144, and
                    // a value such as 1000 gives 0, which is raised to 1.
                    sampleTime = reader.IsDBNull(0) ? 15 : reader.GetInt32(0);
                    if (sampleTime < 5)
                        sampleTime = 5;
                    sensorType = reader.GetInt32(1);
                    interval = reader.IsDBNull(2) ? 720 / sampleTime : reader.GetInt32(2);
                    if (interval < 1)
                        interval = 1;
                }

                // When the device has any value above 4095, the record switches to the wider
                // layout below.
                hasLargeValues = SiteDataAccess.HasValueAbove(connectionString, deviceId, maxValue);
            }

            int[] low = decoder.ConvertAllChannels(lowLimits, deviceId, sensorType, true);
            int[] high = decoder.ConvertAllChannels(highLimits, deviceId, sensorType, true);

            // Wide layout: values up to 65535 in 4 characters, channel stride 8, so channel 1's
            // low starts at 8 and its high at 12.
            if (hasLargeValues)
            {
                maxValue = 65535;
                valueFormat = ResourceStrings.ako(20663);
                valueWidth = 4;
                channelStride = 8;
            }

            for (int channel = 0; channel < 4; channel++)
            {
                // The swap happens before clamping, so each clamp applies to the limit after
                // inversion.
                if (decoder.GetInvertAlarmsForChannel(channel, sensorType, true))
                {
                    int swap = low[channel];
                    low[channel] = high[channel];
                    high[channel] = swap;
                }

                // Low limits are clamped to 0..maxValue, e.g. -3 becomes 0 and 5000 becomes 4095
                // in the default layout.
                if (low[channel] < 0)
                    low[channel] = 0;
                else if (low[channel] > maxValue)
                    low[channel] = maxValue;

                // A high limit of int.MinValue becomes maxValue rather than 0; any other high
                // value is clamped like the low one.
                if (high[channel] == int.MinValue)
                    high[channel] = maxValue;
                else if (high[channel] < 0)
                    high[channel] = 0;
                else if (high[channel] > maxValue)
                    high[channel] = maxValue;
            }

            CLogIF.WriteDebugLine(string.Format(ResourceStrings.ako(20658),
                deviceId.ToString(CultureInfo.InvariantCulture),
                low[0].ToString(CultureInfo.InvariantCulture),
                low[1].ToString(CultureInfo.InvariantCulture),
                low[2].ToString(CultureInfo.InvariantCulture),
                low[3].ToString(CultureInfo.InvariantCulture)));
            CLogIF.WriteDebugLine(string.Format(ResourceStrings.ako(20497),
                deviceId.ToString(CultureInfo.InvariantCulture),
                high[0].ToString(CultureInfo.InvariantCulture),
                high[1].ToString(CultureInfo.InvariantCulture),
                high[2].ToString(CultureInfo.InvariantCulture),
                high[3].ToString(CultureInfo.InvariantCulture)));

            byte[] record = new byte[64];
            for (int channel = 0; channel < 4; channel++)
            {
                int offset = channel * channelStride;
                // Only the first valueWidth characters of each formatted number are copied into
                // the record.
                Array.Copy(Encoding.ASCII.GetBytes(low[channel].ToString(valueFormat)), 0, record, offset, valueWidth);
                Array.Copy(Encoding.ASCII.GetBytes(high[channel].ToString(valueFormat)), 0, record, offset + valueWidth, valueWidth);
            }

            // Sample time goes to offset 24 and interval to offset 27, 3 characters each in the
            // fixed format whatever the layout; GetMessageSampleTime and GetMessageTotalTime read
            // these offsets.
            Array.Copy(Encoding.ASCII.GetBytes(sampleTime.ToString(ResourceStrings.ako(24482))), 0, record, 24, 3);
            Array.Copy(Encoding.ASCII.GetBytes(interval.ToString(ResourceStrings.ako(24482))), 0, record, 27, 3);
            // Bytes 30 to 63 are filled with ASCII '0'.
            for (int i = 30; i < record.Length; i++)
            {
                record[i] = (byte)'0';
            }

            CLogIF.WriteDebugLine(ResourceStrings.ako(20589) + Encoding.ASCII.GetString(record));
            return record;
        }
        catch (SqlException e)
        {
            CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 41011);
            return null;
        }
    }
}
