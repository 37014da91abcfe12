using System;
using System.IO;

namespace ProductTests
{
    /// <summary>
    /// Runs code in an AppDomain named like a program ("Name.exe"), so the product's DataPaths
    /// (named after the AppDomain) point at that program's own app data folder.
    /// </summary>
    public static class IsolatedApp
    {
        public static string RepoRoot
        {
            get
            {
                var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                while (!File.Exists(Path.Combine(dir.FullName, "ZALVERO.slnx"))) dir = dir.Parent;
                return dir.FullName;
            }
        }

        public static string AppData(string appName)
        {
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), appName);
            Directory.CreateDirectory(path);
            return path;
        }

        public static object Run(string appName, CrossAppDomainDelegate action, string resultKey)
        {
            var setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory };
            AppDomain domain = AppDomain.CreateDomain(appName + ".exe", null, setup);
            try
            {
                domain.DoCallBack(action);
                return domain.GetData(resultKey);
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }
    }
}
