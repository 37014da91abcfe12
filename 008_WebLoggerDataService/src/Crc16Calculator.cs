using System;
using System.Text;

/// <summary>
/// CRC-16 of the CR2 link (reflected polynomial 0xA001, start 0xFFFF, the same sum
/// SensorDecoder.calcCheckSum makes) and the command frames sent to a CR2 device.
/// </summary>
internal class Crc16Calculator
{
    /// <summary>
    /// Command bytes of the CR2 link.
    /// </summary>
    internal enum CommandCode : byte
    {
        Upload = (byte)'R',
        Config = (byte)'C',
        Eeprom = (byte)'E',
        ReadData = 0x63,
        ReadStatus = 0x50
    }

    private const int POLYNOMIAL = 0xA001;
    private const ushort INITIALVALUE = 0xFFFF;

    private readonly bool lowByteFirst;
    private readonly bool startAllOnes;

    /// <param name="lowByteFirst">a CRC is sent and read low byte first</param>
    /// <param name="startAllOnes">the sum starts at 0xFFFF (else 0)</param>
    internal Crc16Calculator(bool lowByteFirst, bool startAllOnes)
    {
        this.lowByteFirst = lowByteFirst;
        this.startAllOnes = startAllOnes;
    }

    internal static ushort Compute(byte[] data)
    {
        return Compute(data, 0, data.Length, INITIALVALUE);
    }

    private static ushort Compute(byte[] data, int offset, int count, ushort start)
    {
        int acc = start;
        for (int j = offset; j < offset + count; j++)
        {
            acc ^= data[j];
            for (int i = 0; i < 8; i++)
            {
                int lobit = acc & 0x0001;
                acc >>= 1;
                if (lobit == 1)
                    acc ^= POLYNOMIAL;
            }
        }
        return (ushort)acc;
    }

    /// <summary>
    /// True when the last two of count bytes from offset hold the CRC of the bytes before them.
    /// </summary>
    internal bool IsValid(byte[] data, int offset, int count)
    {
        if (count < 3)
            return false;

        ushort crc = Compute(data, offset, count - 2, this.startAllOnes ? INITIALVALUE : (ushort)0);
        byte first = data[offset + count - 2];
        byte second = data[offset + count - 1];
        ushort sent = this.lowByteFirst ? (ushort)(first | (second << 8)) : (ushort)((first << 8) | second);
        return crc == sent;
    }

    /// <summary>
    /// The data request: the checksum of the configuration the service holds (low byte first),
    /// the request text, and with appendCrc the CRC of all that, low byte first.
    /// </summary>
    internal static byte[] BuildRequest(ushort checksum, bool appendCrc, string request)
    {
        byte[] text = Encoding.ASCII.GetBytes(request ?? string.Empty);
        byte[] frame = new byte[2 + text.Length + (appendCrc ? 2 : 0)];
        frame[0] = (byte)(checksum & 0xFF);
        frame[1] = (byte)(checksum >> 8);
        Array.Copy(text, 0, frame, 2, text.Length);
        if (appendCrc)
        {
            ushort crc = Compute(frame, 0, 2 + text.Length, INITIALVALUE);
            frame[frame.Length - 2] = (byte)(crc & 0xFF);
            frame[frame.Length - 1] = (byte)(crc >> 8);
        }
        return frame;
    }

    /// <summary>
    /// Announces a transfer: the command byte, the number of chunks (low byte first), and 1 for an
    /// upload of data blocks, 0 for a settings write.
    /// </summary>
    internal static byte[] BuildUploadHeader(CommandCode command, int chunks, bool isUpload)
    {
        return new byte[] { (byte)command, (byte)(chunks & 0xFF), (byte)((chunks >> 8) & 0xFF), (byte)(isUpload ? 1 : 0) };
    }

    /// <summary>
    /// Asks the device to confirm the last transfer; it answers 'X'.
    /// </summary>
    internal static byte[] BuildHandshake()
    {
        return new byte[] { (byte)'X' };
    }

    /// <summary>
    /// Asks the device whether it is listening; it answers 'K'.
    /// </summary>
    internal static byte[] BuildAck()
    {
        return new byte[] { (byte)'K' };
    }

    /// <summary>
    /// A read: the command byte and the length asked for (0 = all).
    /// </summary>
    internal static byte[] BuildReadCommand(CommandCode command, byte length)
    {
        return new byte[] { (byte)command, length };
    }
}
