using System;
using System.Collections.Generic;
using System.IO;
using ServiceLogging;
using WebLoggerDataService;

/// <summary>
/// Splits the record stream a CR2 device returns into its packed records (each begins with a
/// packing code and ends CR LF) and turns the valid ones into the message the data handler
/// stores.
/// </summary>
internal abstract class RecordProcessorBase
{
    /// <summary>
    /// The records found in one stream, and how many pieces were rejected.
    /// </summary>
    internal class PacketBuffer
    {
        internal List<byte[]> Records = new List<byte[]>();
        internal int Rejected;
        internal DateTime Received;
    }

    protected Crc16Calculator checksumCalculator;

    /// <summary>
    /// The device's configured blocks (block index, additional blocks).
    /// </summary>
    protected CR2Data.CAdditionalBlocks blocks = new CR2Data.CAdditionalBlocks();

    /// <summary>
    /// Splits length bytes of data into buffer; true when nothing was rejected.
    /// </summary>
    internal bool CheckBuffer(byte[] data, int length, ref PacketBuffer buffer)
    {
        if (buffer == null)
            buffer = new PacketBuffer();
        Split(data, length, buffer);
        return buffer.Rejected == 0;
    }

    internal PacketBuffer CheckRecord(byte[] data, DateTime utc)
    {
        PacketBuffer buffer = new PacketBuffer { Received = utc };
        if (data != null)
            Split(data, data.Length, buffer);
        return buffer;
    }

    /// <summary>
    /// The message for the data handler holding the buffer's records, or null when there is
    /// nothing to report. Rejected pieces are logged with the device's address.
    /// </summary>
    internal MemoryStream BuildChecksumError(PacketBuffer buffer, string address)
    {
        if (buffer == null)
            return null;
        if (buffer.Rejected > 0)
            CLogIF.WriteDebugLine("Rejected " + buffer.Rejected + " records from " + address);
        if (buffer.Records.Count == 0)
            return null;
        return PacketBuilder.BuildXmlStream(buffer.Records);
    }

    internal void SetBitToByteArrayForListOfCtrls(CR2Data.CAdditionalBlocks deviceBlocks)
    {
        LoadBlocks(deviceBlocks);
    }

    internal void LoadBlocks(CR2Data.CAdditionalBlocks deviceBlocks)
    {
        this.blocks = deviceBlocks ?? new CR2Data.CAdditionalBlocks();
    }

    private static void Split(byte[] data, int length, PacketBuffer buffer)
    {
        int offset = 0;
        while (offset < length)
        {
            byte[] rest = new byte[length - offset];
            Array.Copy(data, offset, rest, 0, rest.Length);
            int end = PacketParser.FindLineEnd(rest);
            if (end < 0)
            {
                // A piece without CR LF is incomplete.
                buffer.Rejected++;
                return;
            }

            byte[] record = new byte[end];
            Array.Copy(rest, record, end);
            if (PacketParser.HasPackingCode(record))
                buffer.Records.Add(record);
            else if (end > 2)
                buffer.Rejected++;
            offset += end;
        }
    }
}
