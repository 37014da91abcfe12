/*
 * Tests the JSON layer of the device connection: cutting one JSON object out of the received
 * bytes, mapping its "cd" code to a command, and encoding replies the device can read.
 */
using System.Net.Sockets;
using System.Text;
using ZALVERO.NotionConnectionLib;
using ZALVERO.NotionProJsonLib;
using Xunit;

namespace ProductTests
{
    public class NotionJsonTests
    {
        [Fact]
        public void CommandsDecodeFromWireCodesToTheListenersNames()
        {
            var encoding = new JSONEncoding();
            // ExtractJSON keeps only the braced object and drops the "AT+OK" prefix and the
            // trailing text; the code "id" maps to INTERVAL.
            Assert.True(encoding.ExtractJSON("AT+OK{\"cd\":\"id\",\"sn\":\"A1\",\"d\":[{\"v\":1}]}trailing"));
            Assert.Equal("{\"cd\":\"id\",\"sn\":\"A1\",\"d\":[{\"v\":1}]}", encoding.JSON);
            Assert.Equal(JsonCommand.INTERVAL, encoding.GetCommand());

            Assert.True(encoding.ExtractJSON("{\"cd\":\"pu\",\"sn\":\"A1\"}"));
            Assert.Equal(JsonCommand.POWERUP, encoding.GetCommand());
            // An unlisted code still extracts but maps to Unknown.
            Assert.True(encoding.ExtractJSON("{\"cd\":\"zz\"}"));
            Assert.Equal(JsonCommand.Unknown, encoding.GetCommand());
        }

        [Fact]
        public void PartialFrameWaitsForMoreBytes()
        {
            using (var socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
            {
                var conn = new NotionConnection(socket);
                Encoding.ASCII.GetBytes("{\"cd\":\"pu\",\"sn\":").CopyTo(conn.rxData, 0);
                // While rxData holds only part of an object, no command is seen.
                Assert.Equal(JsonCommand.NONE, conn.command);
                // The whole frame is written over the partial one from offset 0, so a complete
                // object is now there.
                Encoding.ASCII.GetBytes("{\"cd\":\"pu\",\"sn\":\"A1\"}").CopyTo(conn.rxData, 0);
                Assert.Equal(JsonCommand.POWERUP, conn.command);
            }
        }

        [Fact]
        public void RepliesAreEncodedAsTheDeviceReadsThem()
        {
            var encoding = new JSONEncoding();
            string array = encoding.EncodeArray("d", new System.Collections.Generic.List<string> { "1", "2" });
            string body = JSONEncoding.EncodeObjects(new System.Collections.Generic.List<string>
            {
                JSONEncoding.HexEncodeNumber("sn", 255, 4), JSONEncoding.EncodeObject("n", 3), array
            });
            // HexEncodeNumber writes 255 as four quoted hex digits ("00FF"), while EncodeObject
            // leaves a number unquoted.
            Assert.Equal("{\"sn\":\"00FF\",\"n\":3,\"d\":[1,2]}", body);
            Assert.Equal("{\"r\":\"nack\"}", JSONEncoding.NackResponse);
        }
    }
}
