using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace ProductTests
{
    /// <summary>
    /// Starts the SQL Server stand-in (stubs/SqlServer) once per test run on a free port of
    /// 127.0.0.1, with its databases in a new temporary folder, each made from database/*.sql
    /// when first used. The process is ended when the run ends, and ends itself if this process dies.
    /// </summary>
    public static class TestDatabase
    {
        private static readonly object sync = new object();
        private static Process server;
        private static int port;
        private static string dataFolder;
        private static int counter;

        /// <summary>SqlClient connection string of the named database on the stand-in.</summary>
        public static string ConnectionString(string database = "TELLERA")
        {
            EnsureStarted();
            return "Data Source=127.0.0.1," + port + ";Initial Catalog=" + database + ";User ID=sa;Password=StandIn-1;";
        }

        /// <summary>Connection string of a new database (unique name) made from the schema script.</summary>
        public static string NewDatabase()
        {
            int n = Interlocked.Increment(ref counter);
            return ConnectionString("TEST" + n + "_" + Guid.NewGuid().ToString("N").Substring(0, 8));
        }

        public static string RepoRoot
        {
            get
            {
                foreach (string start in new[] { AppDomain.CurrentDomain.BaseDirectory, Path.GetDirectoryName(new Uri(typeof(TestDatabase).Assembly.CodeBase).LocalPath), Environment.CurrentDirectory })
                {
                    for (var dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
                    {
                        if (File.Exists(Path.Combine(dir.FullName, "ZALVERO.slnx")))
                            return dir.FullName;
                    }
                }
                throw new InvalidOperationException("ZALVERO.slnx not found above the test assembly");
            }
        }

        private static void EnsureStarted()
        {
            lock (sync)
            {
                if (server != null && !server.HasExited)
                    return;

                string root = RepoRoot;
                string project = Path.Combine(root, "stubs", "SqlServer");
                string dll = Path.Combine(project, "bin", "SqlServer.dll");
                if (!File.Exists(dll))
                    RunDotnet("build \"" + Path.Combine(project, "SqlServer.csproj") + "\" -nologo -v q", root);

                dataFolder = Path.Combine(Path.GetTempPath(), "sqlstandin_" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(dataFolder);

                var psi = new ProcessStartInfo("dotnet",
                    "\"" + dll + "\" --port 0 --data \"" + dataFolder + "\" --schema \"" + Path.Combine(root, "database") + "\" --parent " + Process.GetCurrentProcess().Id)
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    WorkingDirectory = root,
                };
                server = Process.Start(psi);
                server.ErrorDataReceived += (s, e) => { if (e.Data != null) Console.Error.WriteLine("[SqlServer stand-in] " + e.Data); };
                server.BeginErrorReadLine();

                // The stand-in prints "Listening on 127.0.0.1:PORT" once it accepts connections.
                string line;
                while ((line = server.StandardOutput.ReadLine()) != null)
                {
                    int at = line.IndexOf("Listening on 127.0.0.1:", StringComparison.Ordinal);
                    if (at >= 0)
                    {
                        port = int.Parse(line.Substring(at + "Listening on 127.0.0.1:".Length).Trim());
                        break;
                    }
                }
                if (port == 0)
                    throw new InvalidOperationException("SQL Server stand-in did not start");
                var output = server.StandardOutput;
                new Thread(() => { while (output.ReadLine() != null) { } }) { IsBackground = true }.Start();

                AppDomain.CurrentDomain.ProcessExit += (s, e) => Stop();
                AppDomain.CurrentDomain.DomainUnload += (s, e) => Stop();
            }
        }

        private static void Stop()
        {
            lock (sync)
            {
                try
                {
                    if (server != null && !server.HasExited)
                        server.Kill();
                }
                catch (InvalidOperationException)
                {
                }
                server = null;
                try
                {
                    if (dataFolder != null)
                        Directory.Delete(dataFolder, true);
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
        }

        private static void RunDotnet(string arguments, string folder)
        {
            var psi = new ProcessStartInfo("dotnet", arguments) { UseShellExecute = false, WorkingDirectory = folder };
            using (var p = Process.Start(psi))
            {
                p.WaitForExit();
            }
        }
    }
}
