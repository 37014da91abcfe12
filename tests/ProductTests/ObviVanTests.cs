using System;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using Xunit;

namespace ProductTests
{
    /// <summary>
    /// ObviVan (008): the service started as mono-service starts it, in an AppDomain named
    /// "ObviVan.exe" whose entry assembly is ObviVan.exe, against the SQL Server stand-in.
    /// </summary>
    public class ObviVanTests
    {
        internal static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int p = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return p;
        }

        /// <summary>
        /// Writes the service's server.cnf (PINGTIME 0: start at once) and its SensorDefs into its
        /// app data folder.
        /// </summary>
        internal static void WriteSettings(string conn, string reports, int wcfPort)
        {
            string dir = IsolatedApp.AppData("ObviVan");
            File.WriteAllText(Path.Combine(dir, "server.cnf"),
                "<SERVER><PINGTIME>0</PINGTIME><DBCONNECT>" + conn + "</DBCONNECT><CULTURE>en-GB</CULTURE><DBSERVER>" + reports + "</DBSERVER><PORT>" + wcfPort + "</PORT></SERVER>");
            File.Copy(Path.Combine(IsolatedApp.RepoRoot, "bin", "SensorDefs.XML"), Path.Combine(dir, "SensorDefs.XML"), true);
            File.Copy(Path.Combine(IsolatedApp.RepoRoot, "bin", "SensorDefs.xsd"), Path.Combine(dir, "SensorDefs.xsd"), true);
        }

        internal static void Execute(string conn, string sql)
        {
            using (var c = new SqlConnection(conn))
            using (var cmd = new SqlCommand(sql, c))
            {
                c.Open();
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Runs action in an AppDomain named like the service, whose entry assembly is ObviVan.exe
        /// as under mono-service.
        /// </summary>
        internal static AppDomain ServiceDomain(string configFile)
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            var setup = new AppDomainSetup { ApplicationBase = bin, ConfigurationFile = configFile ?? Path.Combine(bin, "ObviVan.exe.config") };
            AppDomain domain = AppDomain.CreateDomain("ObviVan.exe", null, setup);
            domain.ExecuteAssembly(Path.Combine(bin, "ObviVan.exe"));
            return domain;
        }

        [Fact]
        public void ServiceOpensItsListenersAndAnswersALogger()
        {
            string conn = TestDatabase.NewDatabase();
            int port = FreePort();
            Execute(conn, "INSERT INTO dbo.dbloggerservice (dbLoggerPortNo) VALUES (" + port + ")");
            WriteSettings(conn, Path.GetTempPath(), FreePort());

            AppDomain domain = ServiceDomain(null);
            try
            {
                domain.SetData("port", port);
                domain.DoCallBack(StartAndSendLogMsg);
                Assert.Null(domain.GetData("error"));
                Assert.Equal("HTTP/1.1 200 OK\r\n", domain.GetData("reply4"));
                Assert.Equal("HTTP/1.1 200 OK\r\n", domain.GetData("reply6"));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        private static object StartService()
        {
            var service = new WebLoggerDataService.ObviVan();
            try
            {
                typeof(WebLoggerDataService.ObviVan).GetMethod("OnStart", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(service, new object[] { new string[0] });
            }
            catch (TargetInvocationException e) when (e.InnerException is ArgumentException && e.InnerException.StackTrace.Contains("Cr2Ethernet"))
            {
                // The CR2 poller needs the hidden ResourceStrings: its start fails there, after
                // everything else is up.
            }
            return service;
        }

        private static string SendFramed(IPAddress address, int port, string xml)
        {
            using (var client = new Socket(address.AddressFamily, SocketType.Stream, ProtocolType.Tcp))
            {
                client.Connect(new IPEndPoint(address, port));
                client.Send(Encoding.ASCII.GetBytes("EasiLog" + xml + "EasiLogEnd"));
                client.ReceiveTimeout = 20000;
                byte[] reply = new byte[256];
                int n = client.Receive(reply);
                return Encoding.ASCII.GetString(reply, 0, n);
            }
        }

        private static void StartAndSendLogMsg()
        {
            object service = StartService();
            try
            {
                int port = (int)AppDomain.CurrentDomain.GetData("port");
                string msg = "<LOGMSG><IMEI>NOSUCHLOGGER</IMEI><MSGBODY><LASTSENSED>2024-01-01T10:00:00Z</LASTSENSED><Configind>1</Configind><Sens1>1</Sens1><Sens2>2</Sens2><Sens3>3</Sens3></MSGBODY></LOGMSG>";
                AppDomain.CurrentDomain.SetData("reply4", SendFramed(IPAddress.Loopback, port, msg));
                AppDomain.CurrentDomain.SetData("reply6", SendFramed(IPAddress.IPv6Loopback, port, msg));
            }
            catch (Exception e)
            {
                AppDomain.CurrentDomain.SetData("error", e.ToString());
            }
            finally
            {
                typeof(WebLoggerDataService.ObviVan).GetMethod("OnStop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(service, null);
            }
        }
    }
}
