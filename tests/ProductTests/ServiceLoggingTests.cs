/*
 * Checks the logging interface CLogIF inside isolated apps, each with its own data folder holding
 * a Setup.XML. Two tests turn the verbose log on and look for their lines in VerboseLog.txt; one
 * of them logs under an app name chosen with SetAppName before the first write. The third test
 * enables the debug port, connects as a viewer, hangs up and expects the service to close its
 * side. Each job reports back through AppDomain data, which IsolatedApp.Run reads.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using ServiceLogging;
using Xunit;

namespace ProductTests
{
    public class ServiceLoggingTests
    {
        /// <summary>Turns VerboseLog on in the Setup.XML of the app's data folder; returns its VerboseLog.txt, not yet written.</summary>
        private static string VerboseLogOf(string appName)
        {
            string appData = IsolatedApp.AppData(appName);
            string setup = "<?xml version=\"1.0\"?><Setup><Debug x=\"false\"><Port>10993</Port><VerboseLog>true</VerboseLog></Debug></Setup>";
            File.WriteAllText(Path.Combine(appData, "Setup.XML"), setup);
            string log = Path.Combine(appData, "VerboseLog.txt");
            // Deleting the old log means any text found afterwards was written by this run.
            if (File.Exists(log)) File.Delete(log);
            return log;
        }

        [Fact]
        public void VerboseLogWrittenWhenSetupEnablesIt()
        {
            string log = VerboseLogOf("LoggingJob");

            IsolatedApp.Run("LoggingJob", WriteEntries, "done");

            string text = File.ReadAllText(log);
            Assert.Contains("Start Log", text);
            Assert.Contains("debug line for the log", text);
        }

        [Fact]
        public void VerboseLogFollowsTheAppNameChosenBeforeLogging()
        {
            string log = VerboseLogOf("ChosenLoggingName");

            // The job runs under another app name. The log turns up in the prepared folder only if
            // SetAppName took effect before the first write.
            IsolatedApp.Run("RenamedLoggingJob", WriteUnderChosenName, "done");

            Assert.Contains("debug line under the chosen name", File.ReadAllText(log));
        }

        private static void WriteUnderChosenName()
        {
            CLogIF.SetAppName("ChosenLoggingName");
            CLogIF.WriteDebugLine("debug line under the chosen name");
            AppDomain.CurrentDomain.SetData("done", true);
        }

        [Fact]
        public void DebugViewerThatHangsUpIsClosed()
        {
            // The port is free when it is chosen. The job reads it back from Setup.XML.
            string setup = "<?xml version=\"1.0\"?><Setup><Debug x=\"true\"><Port>" + ObviVanService.FreePort() + "</Port></Debug></Setup>";
            File.WriteAllText(Path.Combine(IsolatedApp.AppData("DebugViewerJob"), "Setup.XML"), setup);

            Assert.Equal(true, IsolatedApp.Run("DebugViewerJob", HangUpViewer, "closed"));
        }

        private static void HangUpViewer()
        {
            string setup = File.ReadAllText(Path.Combine(IsolatedApp.AppData("DebugViewerJob"), "Setup.XML"));
            CLogIF.WriteDebugLine("debug on");
            using (var viewer = new TcpClient("127.0.0.1", int.Parse(Regex.Match(setup, "<Port>(\\d+)").Groups[1].Value)))
            {
                viewer.ReceiveTimeout = 5000;
                var buffer = new byte[1024];
                // Reads the first block the service sends, then shuts down only the sending side,
                // so the socket can still see the service close its end.
                viewer.GetStream().Read(buffer, 0, buffer.Length);
                viewer.Client.Shutdown(SocketShutdown.Send);
                // A Read that returns zero means the service has closed, which records true. If no
                // close comes within the five-second timeout, Read throws IOException and the job
                // records false.
                try
                {
                    // the service closes its side once the viewer has hung up
                    while (viewer.GetStream().Read(buffer, 0, buffer.Length) > 0) { }
                    AppDomain.CurrentDomain.SetData("closed", true);
                }
                catch (IOException)
                {
                    AppDomain.CurrentDomain.SetData("closed", false);
                }
            }
            CLogIF.Dispose();
        }

        private static void WriteEntries()
        {
            CLogIF.WriteEventLogEntry("event entry for the log", EventLogEntryType.Information, 3000);
            CLogIF.WriteDebugLine("debug line for the log");
            // The pause comes before done is set, so the job does not end the moment the write
            // calls return.
            System.Threading.Thread.Sleep(500);
            AppDomain.CurrentDomain.SetData("done", true);
        }
    }
}
