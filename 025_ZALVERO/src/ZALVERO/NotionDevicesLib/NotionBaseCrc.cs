using System;
using System.Text;

namespace ZALVERO.NotionDevicesLib
{
    /// <summary>
    /// Calculate checksums for the base
    /// </summary>
    public class NotionBaseCrc
    {
        /// <summary>
        /// CRC-32
        /// </summary>
        private const uint Polynomial = 0xEDB88320;

        /// <summary>
        /// Initial CRC value
        /// </summary>
        private const uint Seed = 0xF342DB5E;

        /// <summary>
        /// Preceeding Salt value
        /// </summary>
        private const string Salt1 = "Z1G2";

        /// <summary>
        /// Trailing Salt Value
        /// </summary>
        private const string Salt2 = "Qr7y";
        
        /// <summary>
        /// Crc Std Table
        /// </summary>
        private readonly uint[] CrcTable;

        /// <summary>
        /// Running value of the crc
        /// </summary>
        private uint Crc { get; set; }

        /// <summary>
        /// Create a Crc calculator
        /// </summary>
        public NotionBaseCrc()
        {
            this.CrcTable = new uint[256];

            for (int i = 0; i < this.CrcTable.Length; i++)
            {
                uint value = (uint)i;
                for (int j = 0; j < 8; j++)
                {
                    if ((value & 1) > 0)
                    {
                        value = (value >> 1) ^ Polynomial;
                    }
                    else
                    {
                        value >>= 1;
                    }
                }

                this.CrcTable[i] = value;
            }

            this.Crc = Seed;
        }

        /// <summary>
        /// Add a byte to the crc calculator
        /// </summary>
        /// <param name="newByte">Add Byte</param>
        public void AddByte(byte newByte)
        {
            uint abyte = 0xFFu & newByte;
            uint register = this.Crc ^ abyte;
            this.Crc = (this.Crc >> 8) ^ this.CrcTable[register & 0xFF];
        }

        /// <summary>
        /// Add a string to the calculator
        /// </summary>
        /// <param name="data">Add String</param>
        public void AddString(string data)
        {
            foreach (byte b in Encoding.UTF8.GetBytes(data))
            {
                this.AddByte(b);
            }
        }
        
        /// <summary>
        /// Add a short to the calculator
        /// </summary>
        /// <param name="value">Add Short</param>
        public void AddShort(short value)
        {
            foreach (byte b in BitConverter.GetBytes(value))
            {
                this.AddByte(b);
            }
        }

        /// <summary>
        /// Add a uint to the calculator
        /// </summary>
        /// <param name="value">Add An Unsigned Integer</param>
        public void AddUInt(uint value)
        {
            foreach (byte b in BitConverter.GetBytes(value))
            {
                this.AddByte(b);
            }
        }

        /// <summary>
        /// Starts the CRC algorithm
        /// </summary>
        public void StartMessage()
        {
            this.Crc = Seed;
            this.AddString(Salt1);
        }

        /// <summary>
        /// Completes the CRC Computation
        /// </summary>
        public void EndMessage()
        {
            this.AddString(Salt2);
        }

        /// <summary>
        /// Get the Crc as a string
        /// </summary>
        /// <returns></returns>
        public string GetCrcString()
        {
            return this.Crc.ToString("X8");
        }

        /// <summary>
        /// CommonToString
        /// </summary>
        /// <returns>GetCrcString</returns>
        public override string ToString()
        {
            return this.GetCrcString();
        }
    }
}
