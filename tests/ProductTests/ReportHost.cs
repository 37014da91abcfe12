using System;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using ZALVERO.ReportHandlerLib;

namespace ProductTests
{
    /// <summary>
    /// Runs 012's CReportHandler the way the data service hosts it: in an AppDomain named after
    /// its exe, whose entry assembly is an exe in bin/, so the handler loads the report plug-ins
    /// (ZALVERO.Report.*.DLL) from bin/ and the reports read Setup.XML from
    /// %ProgramData%\ReportTestHost\. The exe is an empty program emitted here for that purpose.
    /// </summary>
    public static class ReportHost
    {
        public const string Name = "ReportTestHost";
        private static readonly object sync = new object();
        private static string hostExe;

        public static string BinDir => Path.Combine(TestDatabase.RepoRoot, "bin");

        public static string AppData => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Name);

        /// <summary>Writes Setup.XML with the given reports folder.</summary>
        public static void SetReportsFolder(string folder)
        {
            Directory.CreateDirectory(AppData);
            File.WriteAllText(Path.Combine(AppData, "Setup.XML"),
                "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<Setup>\n  <ReportsFolder>" + folder + "</ReportsFolder>\n</Setup>\n");
        }

        private static string HostExe()
        {
            lock (sync)
            {
                if (hostExe != null)
                    return hostExe;
                string exe = Path.Combine(BinDir, Name + ".exe");
                var name = new AssemblyName(Name);
                AssemblyBuilder builder = AppDomain.CurrentDomain.DefineDynamicAssembly(name, AssemblyBuilderAccess.Save, BinDir);
                ModuleBuilder module = builder.DefineDynamicModule(Name, Name + ".exe");
                TypeBuilder program = module.DefineType("Program", TypeAttributes.Public | TypeAttributes.Class);
                MethodBuilder main = program.DefineMethod("Main", MethodAttributes.Public | MethodAttributes.Static, typeof(void), Type.EmptyTypes);
                main.GetILGenerator().Emit(OpCodes.Ret);
                program.CreateType();
                builder.SetEntryPoint(main, PEFileKinds.ConsoleApplication);
                builder.Save(Name + ".exe");
                // The runner is loaded from a copy beside the exe. Mono shares an assembly's image, with
                // the references it has resolved, among the domains that load it from one path: through
                // the test folder's copy, the host would mix that folder's assemblies with bin/'s, and
                // methods naming their types would not bind (MissingMethodException), by test order.
                File.Copy(typeof(Runner).Assembly.Location, Path.Combine(BinDir, "ProductTests.dll"), true);
                return hostExe = exe;
            }
        }

        /// <summary>Runs the action on a runner inside a new host domain, then unloads it.</summary>
        public static T Run<T>(Func<Runner, T> action)
        {
            string exe = HostExe();
            AppDomain domain = AppDomain.CreateDomain(Name + ".exe", null, new AppDomainSetup { ApplicationBase = BinDir });
            try
            {
                domain.ExecuteAssembly(exe);
                var runner = (Runner)domain.CreateInstanceFromAndUnwrap(Path.Combine(BinDir, "ProductTests.dll"), typeof(Runner).FullName);
                return action(runner);
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        /// <summary>Lives in the host domain; each call makes the handler as 052 and 008 do.</summary>
        public class Runner : MarshalByRefObject
        {
            public bool RunReportNow(string dbConnection, int idReport, int idReportType)
            {
                using (var handler = new CReportHandler(dbConnection, true))
                {
                    return handler.RunReportNow(idReport, idReportType);
                }
            }

            public bool Start(string dbConnection)
            {
                using (new CReportHandler(dbConnection, true))
                {
                    return true;
                }
            }

            /// <summary>The pass of the data service's 301 s report timer.</summary>
            public bool Tick(string dbConnection)
            {
                using (var handler = new CReportHandler(dbConnection, true))
                {
                    typeof(CReportHandler).GetMethod("timerReports_Elapsed", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(handler, new object[] { null, null });
                    return true;
                }
            }

            public bool UpdateRunReports(string dbConnection, DateTime time)
            {
                using (var handler = new CReportHandler(dbConnection, true))
                {
                    handler.UpdateRunReports(time);
                    return true;
                }
            }
        }

        /// <summary>Runs one statement with @p0, @p1, ... bound to the values.</summary>
        public static void Exec(string dbConnection, string sql, params object[] values)
        {
            using (var conn = new SqlConnection(dbConnection))
            using (var cmd = new SqlCommand(sql, conn))
            {
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
                conn.Open();
                cmd.ExecuteNonQuery();
            }
        }

        public static object Scalar(string dbConnection, string sql, params object[] values)
        {
            using (var conn = new SqlConnection(dbConnection))
            using (var cmd = new SqlCommand(sql, conn))
            {
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
                conn.Open();
                return cmd.ExecuteScalar();
            }
        }
    }
}
