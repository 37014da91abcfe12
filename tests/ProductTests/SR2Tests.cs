/*
 * Drives the SR2 service end to end against fakes on loopback ports that the system picks. Each
 * test runs a job through IsolatedApp.Run and reads back a string array the job stored under
 * "result". A job starts FakeReceiver and FakeDataService instances, rewrites the shipped settings
 * to point at them, starts the service through Sr2Host, waits for an SRDATA block or for commands,
 * halts the service and packs what it saw into strings. Messages are built byte by byte with Msg,
 * Terminator and Concat, so the assertions compare against the exact times and values put on the
 * wire. Times cross the domain boundary as round-trip "o" strings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using WebLoggerSR2Service;
using Xunit;

namespace ProductTests
{
    /// <summary>
    /// The SR2 service (009) as mono-service runs it: OnStart, its timer polling receivers played
    /// here on 127.0.0.1, and its XML handed to a data service port also played here. Each job
    /// runs in an app domain named after it, so the service reads the shipped settings, pointed
    /// at these ports, from that job's own app data folder.
    /// </summary>
    public class SR2Tests
    {
        /// <summary>
        /// Msg counts message times in whole seconds from this UTC instant.
        /// </summary>
        private static readonly DateTime Epoch2000 = new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        [Fact]
        public void GroupIsPolledOnItsIntervalAndDataComesOutAsSrdata()
        {
            // The result holds the receiver's first command, the seconds from start to that
            // command, the SRDATA block, and the message time.
            string[] result = (string[])IsolatedApp.Run("SR2PollJob", PollJob, "result");

            Assert.Equal("D0000000000001", result[0]);
            double firstPollSeconds = double.Parse(result[1]);
            // PollJob writes a 2 s group interval, and the first poll must fall between 1.5 and 5
            // s after OnStart.
            Assert.InRange(firstPollSeconds, 1.5, 5.0);
            XElement srdata = XElement.Parse(result[2]);
            Assert.Equal("SRDATA", srdata.Name.LocalName);
            Assert.Equal("G1", (string)srdata.Element("SRGROUPID"));
            // RoundtripKind keeps the UTC kind from the "o" string, so Xml formats the same
            // instant that the message carried.
            DateTime t = DateTime.Parse(result[3], null, System.Globalization.DateTimeStyles.RoundtripKind);
            // Sorted, so the order in which the service writes DATA elements does not matter; each
            // entry is PID, time and first channel.
            Assert.Equal(new[] { "7|" + Xml(t) + "|42", "9|" + Xml(t.AddSeconds(10)) + "|200" },
                srdata.Elements("DATA").Select(d => d.Element("PID").Value + "|" + d.Element("T").Value + "|" + d.Element("C1").Value).OrderBy(s => s).ToArray());
            // Each message carried one channel byte, so no C2 may appear.
            Assert.Empty(srdata.Elements("DATA").SelectMany(d => d.Elements("C2")));
        }

        [Fact]
        public void ReceiverClockIsSetWhenItDrifts()
        {
            string[] result = (string[])IsolatedApp.Run("SR2ClockJob", ClockJob, "result");

            // The drifting receiver is read and then set to UTC; the one within 5 s is only read.
            Assert.Equal("t", result[0]);
            Assert.StartsWith("T", result[1]);
            Assert.Equal(13, result[1].Length);
            // Characters 1 to 12 are the yyMMddHHmmss time that the service sent, read as UTC.
            DateTime set = DateTime.ParseExact(result[1].Substring(1, 12), "yyMMddHHmmss", null,
                System.Globalization.DateTimeStyles.AssumeUniversal | System.Globalization.DateTimeStyles.AdjustToUniversal);
            DateTime sentAt = DateTime.Parse(result[2], null, System.Globalization.DateTimeStyles.RoundtripKind);
            // Compared with the moment the fake logged the set command: the sent time may be up to
            // 1 s after that moment or up to 3 s before it.
            Assert.InRange((sentAt - set).TotalSeconds, -1.0, 3.0);
            Assert.Equal("t", result[3]);
        }

        [Fact]
        public void DuplicateMessageIsDropped()
        {
            string[] result = (string[])IsolatedApp.Run("SR2DuplicateJob", DuplicateJob, "result");

            DateTime t = DateTime.Parse(result[1], null, System.Globalization.DateTimeStyles.RoundtripKind);
            XElement srdata = XElement.Parse(result[0]);
            // A repeat and a same-data copy 3 s later are dropped; other data 4 s later and the
            // same data 10 s later are kept.
            Assert.Equal(new[] { Xml(t) + "|10", Xml(t.AddSeconds(4)) + "|11", Xml(t.AddSeconds(10)) + "|10" },
                srdata.Elements("DATA").Select(d => d.Element("T").Value + "|" + d.Element("C1").Value).ToArray());
        }

        [Fact]
        public void DownloadFramingAndChecksumRules()
        {
            // result[2] is the number of commands received by the receiver that answers "NO".
            string[] result = (string[])IsolatedApp.Run("SR2FramingJob", FramingJob, "result");

            DateTime t = DateTime.Parse(result[1], null, System.Globalization.DateTimeStyles.RoundtripKind);
            XElement srdata = XElement.Parse(result[0]);
            // Split chunks and a split terminator are joined; the bad checksum, legacy and
            // unknown-type messages are skipped without losing the step to the next message;
            // the 16 byte status message gives 9 channels.
            Assert.Equal(new[] { "DATA|1|" + Xml(t) + "|5", "STATUS|2|" + Xml(t.AddSeconds(1)) + "|1,2,3,4,5,6,7,8,9" },
                srdata.Elements().Where(e => e.Name != "SRGROUPID").Select(e => e.Name + "|" + e.Element("PID").Value + "|" + e.Element("T").Value + "|"
                    + string.Join(",", e.Elements().Where(c => c.Name.LocalName.StartsWith("C")).Select(c => c.Value))).OrderBy(s => s).ToArray());
            // A reply without download data is asked again, three requests in all.
            Assert.Equal("3", result[2]);
        }

        /// <summary>
        /// Formats a time as the assertions expect it in T elements: an XML dateTime in UTC.
        /// </summary>
        private static string Xml(DateTime t)
        {
            return XmlConvert.ToString(t, XmlDateTimeSerializationMode.Utc);
        }

        // ---- jobs, each run in its own app domain ----

        private static void PollJob()
        {
            DateTime t = RecentSecond();
            using (var receiver = new FakeReceiver())
            using (var dataService = new FakeDataService())
            {
                // One data reply: "OK", two messages 10 s apart, and a terminator whose count, 2,
                // matches the number of messages.
                receiver.DataReply.Add(Concat(Encoding.ASCII.GetBytes("OK"), Msg(0x00, 7, t, 42), Msg(0x00, 9, t.AddSeconds(10), 200), Terminator(2)));
                WriteSettings(2, dataService.Port, receiver.Port);
                var service = new Sr2Host();
                // Local time, like the receiver's CommandTimes, so their difference is a true
                // interval.
                DateTime started = DateTime.Now;
                service.Start();
                string srdata = dataService.WaitFor("<SRDATA", 15000);
                service.Halt();
                // The command text lacks its trailing newline, because Record strips it.
                AppDomain.CurrentDomain.SetData("result", new[] { receiver.Commands.FirstOrDefault(),
                    (receiver.CommandTimes.First() - started).TotalSeconds.ToString(), srdata, t.ToString("o") });
            }
        }

        private static void ClockJob()
        {
            // One receiver's clock runs an hour ahead, the other 2 s ahead.
            using (var drifting = new FakeReceiver { ClockOffset = TimeSpan.FromHours(1) })
            using (var steady = new FakeReceiver { ClockOffset = TimeSpan.FromSeconds(2) })
            using (var dataService = new FakeDataService())
            {
                // A 600 s interval keeps regular polls out of the few seconds this job runs, so
                // the receivers should see only clock commands.
                WriteSettings(600, dataService.Port, drifting.Port, steady.Port);
                var service = new Sr2Host();
                service.Start();
                // The start-up sync falls 30 minutes after start; bring that time forward.
                object processor = typeof(EMSSR2Service).GetField("SR2CommandProcessor", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(service);
                FieldInfo startUpTime = processor.GetType().GetField("startUpTime", BindingFlags.NonPublic | BindingFlags.Instance);
                // Sets startUpTime 1.5 s ahead and waits 3 s for the read-clock command, retrying
                // up to five times while none arrives.
                for (int i = 0; i < 5 && drifting.Commands.Count == 0; i++)
                {
                    startUpTime.SetValue(processor, DateTime.Now.AddSeconds(1.5));
                    Wait(() => drifting.Commands.Count > 0, 3000);
                }
                // Waits for the drifting receiver's set command and the steady receiver's read.
                Wait(() => drifting.Commands.Count > 1 && steady.Commands.Count > 0, 10000);
                // Leaves time for any further command to be recorded before the lists are read.
                Thread.Sleep(500);
                service.Halt();
                // Results: the drifting receiver's first and second commands, when the second
                // arrived (in UTC "o" form), and the steady receiver's commands joined by commas.
                AppDomain.CurrentDomain.SetData("result", new[] { drifting.Commands.ElementAtOrDefault(0), drifting.Commands.ElementAtOrDefault(1),
                    drifting.CommandTimes.ElementAtOrDefault(1).ToUniversalTime().ToString("o"), string.Join(",", steady.Commands) });
            }
        }

        private static void DuplicateJob()
        {
            DateTime t = RecentSecond();
            using (var receiver = new FakeReceiver())
            using (var dataService = new FakeDataService())
            {
                byte[] a = Msg(0x00, 5, t, 10);
                // The terminator count of 5 includes the exact repeat, so it matches the messages
                // on the wire.
                receiver.DataReply.Add(Concat(Encoding.ASCII.GetBytes("OK"), a, a, Msg(0x00, 5, t.AddSeconds(3), 10),
                    Msg(0x00, 5, t.AddSeconds(4), 11), Msg(0x00, 5, t.AddSeconds(10), 10), Terminator(5)));
                WriteSettings(1, dataService.Port, receiver.Port);
                var service = new Sr2Host();
                service.Start();
                string srdata = dataService.WaitFor("<SRDATA", 15000);
                service.Halt();
                AppDomain.CurrentDomain.SetData("result", new[] { srdata, t.ToString("o") });
            }
        }

        private static void FramingJob()
        {
            DateTime t = RecentSecond();
            using (var receiver = new FakeReceiver())
            using (var empty = new FakeReceiver())
            using (var dataService = new FakeDataService())
            {
                byte[] data = Msg(0x00, 1, t, 5);
                byte[] badChecksum = Msg(0x00, 3, t, 6);
                // The message is 8 bytes (six leading bytes, one channel and the checksum), so
                // index 7 is its checksum, now one too high.
                badChecksum[7]++;
                // Five messages in all, matching Terminator(5); the 0x81 message is 6 + 9 + 1 = 16
                // bytes.
                byte[] all = Concat(Encoding.ASCII.GetBytes("OK"), data, badChecksum, Msg(0x40, 4, t, 7),
                    Msg(0x81, 2, t.AddSeconds(1), 1, 2, 3, 4, 5, 6, 7, 8, 9), Msg(0x05, 6, t, 8), Terminator(5));
                // The reply goes out in three chunks: "OK" with the first 5 bytes of the data
                // message, then everything up to the last 3 bytes, then those 3, which splits the
                // terminator after its third 0xFE.
                receiver.DataReply.Add(all.Take(7).ToArray());
                receiver.DataReply.Add(all.Skip(7).Take(all.Length - 10).ToArray());
                receiver.DataReply.Add(all.Skip(all.Length - 3).ToArray());
                // This receiver answers a data request only with "NO".
                empty.DataReply.Add(Encoding.ASCII.GetBytes("NO"));
                WriteSettings(1, dataService.Port, receiver.Port, empty.Port);
                var service = new Sr2Host();
                service.Start();
                string srdata = dataService.WaitFor("<SRDATA", 15000);
                service.Halt();
                AppDomain.CurrentDomain.SetData("result", new[] { srdata, t.ToString("o"), empty.Commands.Count.ToString() });
            }
        }

        // ---- helpers ----

        private static DateTime RecentSecond()
        {
            // Five minutes back and cut to whole seconds, so the time survives Msg's seconds count
            // unchanged and the assertions can compare it exactly.
            DateTime now = DateTime.UtcNow.AddMinutes(-5);
            return new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second, DateTimeKind.Utc);
        }

        /// <summary>
        /// The shipped settings (009_WebLoggerSR2Service/data), pointed at the played receivers
        /// and data service, in this app domain's app data folder.
        /// </summary>
        private static void WriteSettings(int interval, int dataServicePort, params int[] receiverPorts)
        {
            // The app name is the domain's friendly name up to its first dot; a name with no dot
            // would make Substring throw.
            string appName = AppDomain.CurrentDomain.FriendlyName.Substring(0, AppDomain.CurrentDomain.FriendlyName.IndexOf('.'));
            string appData = IsolatedApp.AppData(appName);
            string shipped = Path.Combine(IsolatedApp.RepoRoot, "009_WebLoggerSR2Service", "data");
            // File.Delete does nothing when the file is missing, so this just clears any
            // LastGroupData.XML left by an earlier job.
            File.Delete(Path.Combine(appData, "LastGroupData.XML"));
            File.Copy(Path.Combine(shipped, "WebLoggerSR2Settings.xsd"), Path.Combine(appData, "WebLoggerSR2Settings.xsd"), true);
            // The shipped group id 1 and interval 60 become G1 and the given interval, and the
            // shipped receiver address becomes one SR_IPv4 entry per port. If the shipped text did
            // not match exactly, Replace would leave it as it is and the service would keep the
            // shipped values.
            File.WriteAllText(Path.Combine(appData, "WebLoggerSR2Settings.XML"), File.ReadAllText(Path.Combine(shipped, "WebLoggerSR2Settings.XML"))
                .Replace("id=\"1\" interval=\"60\"", "id=\"G1\" interval=\"" + interval + "\"")
                .Replace("<SR_IPv4 protocol=\"0\">127.0.0.1:4001</SR_IPv4>", string.Concat(receiverPorts.Select(p => "<SR_IPv4 protocol=\"0\">127.0.0.1:" + p + "</SR_IPv4>"))));
            // Points the data service address at the fake's port and cuts the socket timeout from
            // 15 to 2.
            File.WriteAllText(Path.Combine(appData, "Setup.XML"), File.ReadAllText(Path.Combine(shipped, "Setup.XML"))
                .Replace("127.0.0.1:5000", "127.0.0.1:" + dataServicePort)
                .Replace("<SocketTimeOut>15</SocketTimeOut>", "<SocketTimeOut>2</SocketTimeOut>"));
        }

        /// <summary>An SR2 message: header, PID, seconds since 2000 UTC, channels, checksum.</summary>
        private static byte[] Msg(byte header, byte pid, DateTime t, params byte[] channels)
        {
            // Seconds since 2000 UTC, written below as four big-endian bytes.
            uint seconds = (uint)(t - Epoch2000).TotalSeconds;
            byte[] m = Concat(new[] { header, pid, (byte)(seconds >> 24), (byte)(seconds >> 16), (byte)(seconds >> 8), (byte)seconds }, channels, new byte[1]);
            // The checksum is the low byte of the sum of all preceding bytes; Sum adds them as
            // int, and the cast keeps only the last 8 bits.
            m[m.Length - 1] = (byte)m.Take(m.Length - 1).Sum(b => b);
            return m;
        }

        private static byte[] Terminator(int count)
        {
            // Four 0xFE bytes, then the message count as a big-endian 16-bit value; each job
            // passes the number of messages it sent.
            return new byte[] { 0xFE, 0xFE, 0xFE, 0xFE, (byte)(count >> 8), (byte)count };
        }

        private static byte[] Concat(params byte[][] parts)
        {
            return parts.SelectMany(p => p).ToArray();
        }

        /// <summary>
        /// Polls every 20 ms until the condition holds or time runs out, then returns one last
        /// check, so a condition met right at the deadline still counts.
        /// </summary>
        private static bool Wait(Func<bool> condition, int milliseconds)
        {
            DateTime until = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition() && DateTime.Now < until)
            {
                Thread.Sleep(20);
            }
            return condition();
        }

        /// <summary>
        /// Gives the jobs access to the service's protected OnStart and OnStop.
        /// </summary>
        private class Sr2Host : EMSSR2Service
        {
            internal void Start()
            {
                OnStart(new string[0]);
            }

            internal void Halt()
            {
                OnStop();
            }
        }

        /// <summary>
        /// Plays an SR2 receiver: answers the read clock command with its clock, acknowledges each
        /// byte of the other commands with 'A', and answers a data request with DataReply's chunks.
        /// </summary>
        private sealed class FakeReceiver : IDisposable
        {
            /// <summary>
            /// Port 0 lets the system pick a free port, which Port reads back after Start.
            /// </summary>
            private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            /// <summary>
            /// Added to UTC when answering a read-clock command.
            /// </summary>
            internal TimeSpan ClockOffset;
            internal readonly List<byte[]> DataReply = new List<byte[]>();
            /// <summary>
            /// Commands and CommandTimes are appended together under the Commands lock, so equal
            /// indexes belong to the same command.
            /// </summary>
            internal readonly List<string> Commands = new List<string>();
            internal readonly List<DateTime> CommandTimes = new List<DateTime>();

            internal FakeReceiver()
            {
                listener.Start();
                // A background thread, so it does not keep the process alive; the loop ends when
                // Dispose stops the listener and AcceptSocket throws SocketException.
                new Thread(Accept) { IsBackground = true }.Start();
            }

            internal int Port
            {
                get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
            }

            private void Accept()
            {
                try
                {
                    while (true)
                    {
                        Socket socket = listener.AcceptSocket();
                        // Each connection gets its own thread, so a connection held open does not
                        // block the next accept.
                        new Thread(() => Serve(socket)) { IsBackground = true }.Start();
                    }
                }
                catch (SocketException)
                {
                }
            }

            private void Serve(Socket socket)
            {
                try
                {
                    // A connection idle for 10 s ends through SocketException and is closed.
                    socket.ReceiveTimeout = 10000;
                    byte[] one = new byte[1];
                    // One connection may carry several commands (read clock, then set clock).
                    while (socket.Receive(one) > 0)
                    {
                        var command = new List<byte> { one[0] };
                        if (one[0] == 't')
                        {
                            // The byte after 't' is read and dropped with no 'A' acknowledgement;
                            // the reply is 12 ASCII digits in yyMMddHHmmss.
                            socket.Receive(one);
                            Record("t");
                            socket.Send(Encoding.ASCII.GetBytes(DateTime.UtcNow.Add(ClockOffset).ToString("yyMMddHHmmss")));
                            continue;
                        }
                        while (one[0] != '\n')
                        {
                            // Every byte before the newline, the first included, is acknowledged
                            // before the next is read; the newline itself gets no 'A'.
                            socket.Send(new[] { (byte)'A' });
                            if (socket.Receive(one) == 0)
                            {
                                return;
                            }
                            command.Add(one[0]);
                        }
                        // Count - 1 drops the newline from the recorded text.
                        Record(Encoding.ASCII.GetString(command.ToArray(), 0, command.Count - 1));
                        if (command[0] == 'D')
                        {
                            foreach (byte[] chunk in DataReply)
                            {
                                socket.Send(chunk);
                                // The pause spaces the chunks, so they are likely to reach the
                                // service in separate reads.
                                Thread.Sleep(50);
                            }
                        }
                    }
                }
                catch (SocketException)
                {
                }
                finally
                {
                    socket.Close();
                }
            }

            private void Record(string command)
            {
                lock (Commands)
                {
                    CommandTimes.Add(DateTime.Now);
                    Commands.Add(command);
                }
            }

            public void Dispose()
            {
                listener.Stop();
            }
        }

        /// <summary>
        /// Plays the data service's logger port: takes EasiLog ... EasiLogEnd packets and answers
        /// "HTTP/1.1 200 OK".
        /// </summary>
        private sealed class FakeDataService : IDisposable
        {
            private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            private readonly List<string> blocks = new List<string>();

            internal FakeDataService()
            {
                listener.Start();
                new Thread(Accept) { IsBackground = true }.Start();
            }

            internal int Port
            {
                get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
            }

            /// <summary>
            /// Returns the first stored block that begins with start, or null if none arrives
            /// before the timeout.
            /// </summary>
            internal string WaitFor(string start, int milliseconds)
            {
                string found = null;
                Wait(() => (found = Find(start)) != null, milliseconds);
                return found;
            }

            private string Find(string start)
            {
                lock (blocks)
                {
                    return blocks.FirstOrDefault(b => b.StartsWith(start));
                }
            }

            private void Accept()
            {
                try
                {
                    while (true)
                    {
                        // Connections are served one at a time on this thread; each carries one
                        // packet and is closed after the reply.
                        using (Socket socket = listener.AcceptSocket())
                        {
                            socket.ReceiveTimeout = 10000;
                            var received = new List<byte>();
                            byte[] buffer = new byte[4096];
                            string text = "";
                            // The whole received buffer is decoded again after each read, so a
                            // packet split over several reads is still seen whole; a closed
                            // connection ends the loop early.
                            while (!text.EndsWith("EasiLogEnd"))
                            {
                                int count = socket.Receive(buffer);
                                if (count == 0)
                                {
                                    break;
                                }
                                received.AddRange(buffer.Take(count));
                                text = Encoding.ASCII.GetString(received.ToArray());
                            }
                            // A packet that closes early or lacks the markers is not stored, but
                            // it still gets the reply.
                            if (text.StartsWith("EasiLog") && text.EndsWith("EasiLogEnd"))
                            {
                                lock (blocks)
                                {
                                    // Strips the 7-character "EasiLog" prefix and the 10-character
                                    // "EasiLogEnd" suffix, 17 characters in all.
                                    blocks.Add(text.Substring(7, text.Length - 17));
                                }
                            }
                            socket.Send(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\n"));
                        }
                    }
                }
                catch (SocketException)
                {
                }
            }

            public void Dispose()
            {
                listener.Stop();
            }
        }
    }
}
