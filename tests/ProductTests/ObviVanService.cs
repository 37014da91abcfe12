using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ProductTests
{
    /// <summary>
    /// The ObviVan data service (008) started as its start command starts it: `mono-service
    /// ObviVan.exe` from a folder holding the built program (links to bin/) with its own
    /// ObviVan.exe.config, against a database of the SQL Server stand-in. Its app data folder
    /// (/usr/share/ObviVan) is a new folder mounted there for this process alone (a mount
    /// namespace, where `unshare -m` is allowed; else the shared folder with its log and spool
    /// emptied), holding its settings (server.cnf with PINGTIME 1, Setup.xml, SensorDefs), log
    /// and spool. Disposing ends the service as its stop does (SIGTERM).
    /// </summary>
    internal sealed class ObviVanService : IDisposable
    {
        private readonly Process process;
        private readonly string folder;
        private readonly StringBuilder output = new StringBuilder();
        private static readonly Lazy<bool> Isolated = new Lazy<bool>(() => Run("unshare", "-m true") == 0);

        public string Db { get; }
        public int WcfPort { get; }
        public string Reports { get; }

        /// <summary>The service's app data folder, as seen from outside its process.</summary>
        public string AppData { get; }

        private string LogFile => Path.Combine(AppData, "VerboseLog.txt");

        /// <param name="routingAddress">the GPRS data routing service's address for the program's
        /// client endpoint; null keeps the shipped one</param>
        public ObviVanService(string db, string reports, string routingAddress = null)
        {
            Db = db;
            Reports = reports;
            WcfPort = FreePort();
            Directory.CreateDirectory(reports);

            string mountPoint = IsolatedApp.AppData("ObviVan");
            string appData = AppData = Isolated.Value ? Path.Combine(Path.GetTempPath(), "obvivan_appdata_" + Guid.NewGuid().ToString("N")) : mountPoint;
            Directory.CreateDirectory(appData);
            string spool = Path.Combine(appData, "ConvertXML");
            if (!Isolated.Value && Directory.Exists(spool))
            {
                foreach (string f in Directory.GetFiles(spool))
                    File.Delete(f);
            }
            if (!Isolated.Value && File.Exists(LogFile))
                File.Delete(LogFile);
            File.WriteAllText(Path.Combine(appData, "server.cnf"),
                "<SERVER><PINGTIME>1</PINGTIME><DBCONNECT>" + db + "</DBCONNECT><CULTURE>en-GB</CULTURE><DBSERVER>" + reports + "</DBSERVER><PORT>" + WcfPort + "</PORT></SERVER>");
            string setup = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<Setup>\n  <Debug x=\"false\">\n    <VerboseLog>true</VerboseLog>\n  </Debug>\n  <ReportsFolder>" + reports + "</ReportsFolder>\n</Setup>\n";
            File.WriteAllText(Path.Combine(appData, "Setup.xml"), setup);
            if (!File.Exists(Path.Combine(appData, "Setup.XML")))
                File.WriteAllText(Path.Combine(appData, "Setup.XML"), setup);
            string bin = Path.Combine(IsolatedApp.RepoRoot, "bin");
            foreach (string file in new[] { "SensorDefs.XML", "SensorDefs.xsd" })
                File.Copy(Path.Combine(IsolatedApp.RepoRoot, "050_ZALVERO", "data", file), Path.Combine(appData, file), true);

            folder = Path.Combine(Path.GetTempPath(), "obvivan_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Run("sh", "-c \"ln -s '" + bin + "'/* '" + folder + "'/ && rm '" + folder + "/ObviVan.exe.config'\"");
            string config = File.ReadAllText(Path.Combine(bin, "ObviVan.exe.config"));
            if (routingAddress != null)
                config = config.Replace("http://127.0.0.1:8090/DataRoutingService/", routingAddress);
            File.WriteAllText(Path.Combine(folder, "ObviVan.exe.config"), config);

            string start = "mono-service --no-daemon -l:" + Path.Combine(folder, "service.lock") + " ObviVan.exe";
            var psi = Isolated.Value
                ? new ProcessStartInfo("unshare", "-m sh -c \"mount --bind '" + appData + "' '" + mountPoint + "' && exec " + start + "\"")
                : new ProcessStartInfo("sh", "-c \"exec " + start + "\"");
            psi.UseShellExecute = false;
            psi.WorkingDirectory = folder;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            process = Process.Start(psi);
            process.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
            process.ErrorDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();

            // The web service opens after the data collector's listeners: once it accepts, the
            // service is up.
            DateTime until = DateTime.UtcNow.AddSeconds(90);
            while (!Accepts(WcfPort))
            {
                if (process.HasExited || DateTime.UtcNow > until)
                {
                    Dispose();
                    throw new InvalidOperationException("ObviVan did not start: " + Output);
                }
                Thread.Sleep(200);
            }
        }

        public string Output
        {
            get { lock (output) return output.ToString(); }
        }

        /// <summary>What the service wrote to its log.</summary>
        public string Log
        {
            get
            {
                if (!File.Exists(LogFile))
                    return string.Empty;
                using (var stream = new FileStream(LogFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    return new StreamReader(stream).ReadToEnd();
            }
        }

        public void Dispose()
        {
            if (!process.HasExited)
            {
                Run("kill", "-TERM " + process.Id);
                if (!process.WaitForExit(30000))
                    process.Kill();
            }
            Run("rm", "-rf '" + folder + "'" + (Isolated.Value ? " '" + AppData + "'" : ""));
        }

        internal static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int p = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return p;
        }

        internal static bool Accepts(int port)
        {
            try
            {
                using (var c = new TcpClient())
                {
                    c.Connect(IPAddress.Loopback, port);
                    return true;
                }
            }
            catch (SocketException)
            {
                return false;
            }
        }

        private static int Run(string file, string arguments)
        {
            try
            {
                using (var p = Process.Start(new ProcessStartInfo(file, arguments) { UseShellExecute = false, RedirectStandardError = true }))
                {
                    p.StandardError.ReadToEnd();
                    p.WaitForExit();
                    return p.ExitCode;
                }
            }
            catch (System.ComponentModel.Win32Exception)
            {
                return -1;
            }
        }

        /// <summary>Sends one message framed as a logger frames it (or between the start and end
        /// markers given) and returns the reply.</summary>
        public static string SendFramed(IPAddress address, int port, string xml, string start = "EasiLog", string end = "EasiLogEnd")
        {
            using (var client = new Socket(address.AddressFamily, SocketType.Stream, ProtocolType.Tcp))
            {
                client.Connect(new IPEndPoint(address, port));
                client.Send(Encoding.ASCII.GetBytes(start + xml + end));
                client.ReceiveTimeout = 20000;
                byte[] reply = new byte[256];
                int n = client.Receive(reply);
                return Encoding.ASCII.GetString(reply, 0, n);
            }
        }

        /// <summary>Runs one statement with @p0, @p1, ... bound to the values.</summary>
        public static void Exec(string db, string sql, params object[] values)
        {
            using (var conn = new SqlConnection(db))
            using (var cmd = new SqlCommand(sql, conn))
            {
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
                conn.Open();
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>The rows of a query, each as its column values.</summary>
        public static List<object[]> Rows(string db, string sql)
        {
            var rows = new List<object[]>();
            using (var conn = new SqlConnection(db))
            using (var cmd = new SqlCommand(sql, conn))
            {
                conn.Open();
                using (SqlDataReader r = cmd.ExecuteReader())
                {
                    while (r.Read())
                    {
                        var row = new object[r.FieldCount];
                        r.GetValues(row);
                        rows.Add(row);
                    }
                }
            }
            return rows;
        }

        /// <summary>Waits until the condition holds or the time is up; returns whether it held.</summary>
        public static bool WaitFor(Func<bool> condition, int seconds)
        {
            DateTime until = DateTime.UtcNow.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.UtcNow > until)
                    return false;
                Thread.Sleep(250);
            }
            return true;
        }
    }
}
