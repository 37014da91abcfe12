using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using WebLoggerDataService;
using Xunit;

namespace ProductTests
{
    /// <summary>
    /// The rules ObviVan's (008) decoding of logger records rests on: packing codes, the record
    /// fields and timestamps (PacketParser), and the unpacking of raw samples into channels
    /// (SensorDecoder).
    /// </summary>
    public class ObviVanDecodingTests
    {
        /// <summary>serial 16-00005, 15 min CCAC, index 3, two channels, period 10 s, 2024-01-10 06:30:45</summary>
        private static readonly int[] Fields = { 0, 0, 16, 1, 15, 0, 3, 0x15, 24, 1, 10, 6, 30, 45 };

        private static SensorRecord Parse(byte[] record)
        {
            return PacketParser.ParseRecord(ref record, record.Length);
        }

        [Fact]
        public void PackingCodeIsTheFirstByteWhenDoubledAndDefined()
        {
            Assert.Equal(PACKINGCODE.STD_TIM, PacketParser.GetPackingCode(new byte[] { 6, 6, 48 }));
            Assert.Equal(PACKINGCODE.CC_TIM, PacketParser.GetPackingCode(new byte[] { 11, 11 }));
            Assert.Equal(PACKINGCODE.INVALID, PacketParser.GetPackingCode(new byte[] { 6, 5, 48 }));
            Assert.Equal(PACKINGCODE.INVALID, PacketParser.GetPackingCode(new byte[] { 0x41, 0x41, 48 }));
            Assert.Equal(PACKINGCODE.INVALID, PacketParser.GetPackingCode(new byte[] { 6 }));
            Assert.True(PacketParser.HasPackingCode(new byte[] { 7, 7 }));
            Assert.False(PacketParser.HasPackingCode(new byte[] { 0, 0 }));
        }

        [Fact]
        public void RecordFieldsAndTimestampAreDecodedFromOneCharacterEach()
        {
            SensorRecord r = Parse(ObviVanTests.HealthRecord((byte)PACKINGCODE.STD_TIM, Fields, Encoding.ASCII.GetBytes("0000")));

            Assert.Equal(PACKINGCODE.STD_TIM, r.PackingCode);
            Assert.False(r.IsExtended);
            Assert.Equal("16-00005", r.SerialNo);
            Assert.Equal(15 * 60, r.CcacInSec);
            Assert.Equal(3, r.Index);
            Assert.Equal(2, r.ChannelCount);
            Assert.Equal(10, r.Period);
            Assert.Equal(new DateTime(2024, 1, 10, 6, 30, 45), r.Timestamp);

            // a GID_ID1 record carries no time; an impossible date decodes as no time
            Assert.Equal(DateTime.MinValue, Parse(ObviVanTests.HealthRecord((byte)PACKINGCODE.GID_ID1, Fields, new byte[0])).Timestamp);
            int[] badMonth = (int[])Fields.Clone();
            badMonth[9] = 13;
            Assert.Equal(default(DateTime), Parse(ObviVanTests.HealthRecord((byte)PACKINGCODE.STD_TIM, badMonth, new byte[0])).Timestamp);

            // too short for the time fields
            Assert.Equal(PACKINGCODE.INVALID, Parse(ObviVanTests.HealthRecord((byte)PACKINGCODE.STD_TIM, new[] { 0, 0, 16, 1, 15 }, new byte[0])).PackingCode);
        }

        [Fact]
        public void CharactersFrom114StandFor24LessExceptInHexRecords()
        {
            byte[] plain = ObviVanTests.HealthRecord((byte)PACKINGCODE.STD_TIM, Fields, new byte[0]);
            byte[] shifted = (byte[])plain.Clone();
            shifted[2 + 12] = (byte)('0' + 42 + 24); // the minute 42, written 24 higher ('r')
            Assert.Equal(new DateTime(2024, 1, 10, 6, 42, 45), Parse(shifted).Timestamp);

            byte[] hex = (byte[])shifted.Clone();
            hex[0] = hex[1] = (byte)PACKINGCODE.STD_HEX;
            Assert.Equal(default(DateTime), Parse(hex).Timestamp);
        }

        [Fact]
        public void ExtensionBlockCarriesAlarmLimitsAndTimes()
        {
            string block = "0100FF" + "000ABC" + "123456" + "000FFF" + "00F" + "030" + "005" + "021";
            block = block.PadRight(64, '0');
            byte[] head = ObviVanTests.HealthRecord((byte)PACKINGCODE.STD_TIM, Fields, new byte[0]);
            var record = new byte[head.Length - 3 + 64 + 3];
            Array.Copy(head, record, head.Length - 3);
            Encoding.ASCII.GetBytes(block).CopyTo(record, head.Length - 3);
            record[record.Length - 3] = 4;
            record[record.Length - 2] = (byte)'\r';
            record[record.Length - 1] = (byte)'\n';

            SensorRecord r = Parse(record);

            Assert.True(r.IsExtended);
            Assert.Equal(new[,] { { 0x010, 0x0FF }, { 0x000, 0xABC }, { 0x123, 0x456 }, { 0x000, 0xFFF } }, r.AlarmLimits);
            Assert.Equal(0x00F, r.SampleTime);
            Assert.Equal(0x030, r.TotalTime);
            Assert.Equal(5, r.Ccac);
            Assert.Equal(3.3, r.SampleT);
            Assert.Equal(new DateTime(2024, 1, 10, 6, 30, 45), r.Timestamp);
        }

        /// <summary>A decoder made as the service makes it, on the domain's database; it unpacks raw bytes for a sensor type.</summary>
        private static Func<int[], int, bool, double[]> Decoder()
        {
            var decoder = new SensorDecoder(null, (string)AppDomain.CurrentDomain.GetData("db"));
            MethodInfo decode = typeof(SensorDecoder).GetMethod("DecodeRawValues", BindingFlags.NonPublic | BindingFlags.Instance);
            return (raw, type, pass) => (double[])decode.Invoke(decoder, new object[] { raw, type, pass });
        }

        /// <summary>Unpacks raw bytes in a domain named like a program.</summary>
        private static void Unpack()
        {
            Func<int[], int, bool, double[]> run = Decoder();
            AppDomain.CurrentDomain.SetData("result", string.Join(";",
                string.Join(",", run(new[] { 0x12, 0x34, 0x56 }, 2, false)),
                string.Join(",", run(new[] { 0x12, 0x34, 0x56 }, 1, false)),
                string.Join(",", run(new[] { 0x12, 0x34, 0x56 }, 2, true))));
        }

        [Fact]
        public void RawSamplesUnpackIntoTwelveBitChannels()
        {
            object result = InProgramDomain(TestDatabase.NewDatabase(), "", Unpack);
            // channel 1: byte 1 and the low nibble of byte 2; channel 2: byte 0 and the high
            // nibble of byte 2; pass-through copies the bytes
            Assert.Equal(string.Join(";", (0x34 << 4) + 0x6 + "," + ((0x12 << 4) + 0x5), (0x34 << 4) + 0x6, "18,52"), result);
        }

        /// <summary>Runs the action in a domain named like a program whose app data holds SensorDefs (with extra sensors).</summary>
        private static object InProgramDomain(string db, string extraSensors, CrossAppDomainDelegate action)
        {
            string appData = IsolatedApp.AppData("ObviVanBlocks");
            File.Copy(Path.Combine(IsolatedApp.RepoRoot, "050_ZALVERO", "data", "SensorDefs.xsd"), Path.Combine(appData, "SensorDefs.xsd"), true);
            File.WriteAllText(Path.Combine(appData, "SensorDefs.XML"), File.ReadAllText(Path.Combine(IsolatedApp.RepoRoot, "050_ZALVERO", "data", "SensorDefs.XML")).Replace("<CalDefs>", extraSensors + "<CalDefs>"));
            AppDomain domain = AppDomain.CreateDomain("ObviVanBlocks.exe", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
            try
            {
                domain.SetData("db", db);
                domain.DoCallBack(action);
                return domain.GetData("result");
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        private static void UnpackFourChannels()
        {
            AppDomain.CurrentDomain.SetData("result", Decoder()(new[] { 0x12, 0x34, 0x56, 0x78, 0x9A, 0xBC }, 9, false));
        }

        [Fact]
        public void SixRawBytesUnpackIntoFourChannels()
        {
            // laid out as SensorDefs.XML is: its reader steps over the white space between elements
            string channel = "\n <Channel Compensation=\"false\" ControlChannel=\"false\" Removable=\"false\" Parameter=\"Temperature\">\n <OutputChannel>{0}</OutputChannel>\n <Type>Thermistor</Type>\n <SensorChannel>{0}</SensorChannel>\n </Channel>";
            string sensor = "<Sensor Name=\"Four Temperatures\">\n <TypeCode>9</TypeCode>" + string.Format(channel, 1) + string.Format(channel, 2) + string.Format(channel, 3) + string.Format(channel, 4)
                + "\n <CR2>\n <PackCode>1</PackCode>\n <AdditionalBlocks>0</AdditionalBlocks>\n <ConnectionType>0</ConnectionType>\n <LogEverything>false</LogEverything>\n </CR2>\n </Sensor>\n ";
            var values = (double[])InProgramDomain(TestDatabase.NewDatabase(), sensor, UnpackFourChannels);
            // channels 3 and 4: bytes 3 and 5 with the high and the low nibble of byte 4
            Assert.Equal(new double[] { (0x34 << 4) + 0x6, (0x12 << 4) + 0x5, (0x78 << 4) + 0x9, (0xBC << 4) + 0xA }, values);
        }

        private static void BuildBlocks()
        {
            AppDomain.CurrentDomain.SetData("result", new CCR2Data((string)AppDomain.CurrentDomain.GetData("db")).BuildDataBlocks(5));
        }

        private static void ParseSensorFile()
        {
            int year = DateTime.UtcNow.Year;
            var record = new byte[64];
            record[0] = 1; // rule 1
            BitConverter.GetBytes((ushort)new DateTime(year, 3, 1).DayOfYear).CopyTo(record, 14);
            BitConverter.GetBytes((ushort)new DateTime(year, 11, 30).DayOfYear).CopyTo(record, 16);
            record[19] = 1; // with a date range
            BitConverter.GetBytes((ushort)new DateTime(year, 1, 1).DayOfYear).CopyTo(record, 20);
            BitConverter.GetBytes((ushort)new DateTime(year, 12, 31).DayOfYear).CopyTo(record, 22);
            DeviceDataAccess.ScheduleSettings schedule = new CCR2Data((string)AppDomain.CurrentDomain.GetData("db")).ParseSensorFile(record);
            AppDomain.CurrentDomain.SetData("result", new[] { schedule.ValidFrom, schedule.ValidUntil, schedule.Rules[0].Since, schedule.Rules[0].Until });
        }

        /// <summary>
        /// A sensor file read back from a CR2 holds its validity and date-range days as days of the
        /// year (as BuildSensorFileBytes writes them); they are read as dates of the current year.
        /// </summary>
        [Fact]
        public void SensorFileDaysOfTheYearAreDatesOfThisYear()
        {
            int year = DateTime.UtcNow.Year;
            var dates = (DateTime[])InProgramDomain(TestDatabase.NewDatabase(), "", ParseSensorFile);
            Assert.Equal(new[] { new DateTime(year, 3, 1), new DateTime(year, 11, 30), new DateTime(year, 1, 1), new DateTime(year, 12, 31) }, dates);
        }

        /// <summary>
        /// The 256-byte block a CR2 gets for its configuration starts with a header from its CR2Data
        /// row (index 5, profile 9, log interval 10, category 1: one channel) and the hazardous
        /// timeout of its profile's recorder.
        /// </summary>
        [Fact]
        public void Cr2ConfigurationBlockComesFromItsRowAndProfile()
        {
            string db = TestDatabase.NewDatabase();
            ObviVanService.Exec(db, "CREATE TABLE CR2Data (iIndex int, strDevName nvarchar(50), iConfProfileID int, iLogInterval int, iCR2Category int)");
            ObviVanService.Exec(db, "INSERT INTO CR2Data VALUES (5, N'Cold room', 9, 10, 1)");
            ObviVanService.Exec(db, "CREATE TABLE CR2ALByCR2 (iCR2Index int, iBlockIndex int, iChannelProfileID int)");
            ObviVanService.Exec(db, "INSERT INTO CR2ALByCR2 VALUES (5, 5, 1)");
            ObviVanService.Exec(db, "CREATE TABLE DataRecorders (iConfProfileID int, iHazardousTimeOut int)");
            ObviVanService.Exec(db, "INSERT INTO DataRecorders VALUES (5, 30), (9, 45)");

            var block = (byte[])InProgramDomain(db, "", BuildBlocks);

            Assert.Equal(256, block.Length);
            Assert.Equal(new byte[] { 9, 0, 1, 0, 0, 45, 0, 10, 0, 1 }, block.Take(10));
            Assert.Equal("Cold room", Encoding.ASCII.GetString(block, 12, block[11]));
        }
    }
}
