using System;
using System.Diagnostics;
using System.IO;
using ServiceLogging;
using Xunit;

namespace ProductTests
{
    public class ServiceLoggingTests
    {
        [Fact]
        public void VerboseLogWrittenWhenSetupEnablesIt()
        {
            string appData = IsolatedApp.AppData("LoggingJob");
            string setup = "<?xml version=\"1.0\"?><Setup><Debug x=\"false\"><Port>10993</Port><VerboseLog>true</VerboseLog></Debug></Setup>";
            File.WriteAllText(Path.Combine(appData, "Setup.XML"), setup);
            string log = Path.Combine(appData, "VerboseLog.txt");
            if (File.Exists(log)) File.Delete(log);

            IsolatedApp.Run("LoggingJob", WriteEntries, "done");

            string text = File.ReadAllText(log);
            Assert.Contains("Start Log", text);
            Assert.Contains("debug line for the log", text);
        }

        private static void WriteEntries()
        {
            CLogIF.WriteEventLogEntry("event entry for the log", EventLogEntryType.Information, 3000);
            CLogIF.WriteDebugLine("debug line for the log");
            System.Threading.Thread.Sleep(500);
            AppDomain.CurrentDomain.SetData("done", true);
        }
    }
}
